using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
	/// <summary>
	/// Function key events: the state of one key, the changed list of keys, and the end of a
	/// search.
	/// </summary>
	[UciService("uci.v30.events.functionkey")]
	[RpcInterface("uci.v30.events.functionkey")]
	[RpcValueTranslation(version = 30)]
	public interface UciFunctionKeyEvents
	{
		void receiveFunctionKeyState(FunctionKey functionKey);

		[Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/FunctionKey;>;)V")]
		void functionKeysChanged(global::java.util.List functionKeys);

		void functionKeySearchTerminates(string searchId);
	}
}
