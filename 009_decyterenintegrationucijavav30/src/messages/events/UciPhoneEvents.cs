using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
	/// <summary>
	/// Phone events: a soft phone registered for the user, the user's phone ids changed, or the
	/// primary phone changed.
	/// </summary>
	[UciService("uci.v30.events.phone")]
	[RpcInterface("uci.v30.events.phone")]
	[RpcValueTranslation(version = 30)]
	public interface UciPhoneEvents
	{
		void newSoftPhoneRegisteredEvent(SoftPhoneRegistrationInfo softPhoneRegistrationInfo);

		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		void phonesChangedEvent(global::java.util.List phoneIds);

		void primaryPhoneChangedEvent(string phoneId);
	}
}
