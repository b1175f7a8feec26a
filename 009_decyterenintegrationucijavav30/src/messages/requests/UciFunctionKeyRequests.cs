/*
 * Declares the remote procedures a client calls for function keys, and any server failure surfaces
 * as UciException. A key id from getFunctionKeys is the argument both for pressing a key and for
 * the per-key lookups. A searchId given with a search ties that search to its later events and to
 * terminateSearchRequest.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// Requests on the function keys of the logged-in user: the keys, pressing one, what a key
	/// shows, and searches for keys. Results of a search that go on after the call arrive through
	/// UciFunctionKeyEvents.
	/// </summary>
	[UciService("uci.v30.requests.functionkey")]
	[RpcInterface("uci.v30.requests.functionkey")]
	[RpcValueTranslation(version = 30)]
	public interface UciFunctionKeyRequests
	{
		/// <summary>
		/// The Signature attribute keeps the Java generic type, so the raw java.util.List holds
		/// FunctionKey objects.
		/// </summary>
		[Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/FunctionKey;>;")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		global::java.util.List getFunctionKeys();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void pressKey(string functionKeyId);

		/// <summary>
		/// This overload is marked with its own procedure name, pressKeyWithParameter, which keeps
		/// it apart from the one-argument pressKey that shares its C# name.
		/// </summary>
		[RpcProcedure("pressKeyWithParameter")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void pressKey(string functionKeyId, string parameter);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		Image getImageForKey(string functionKeyId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		ContactInfo getContactInfoForKey(string functionKeyId);

		[Signature("(Ljava/lang/String;)Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/RedirectSetting;>;")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		global::java.util.List getRedirectSettingsForKey(string functionKeyId);

		[Signature("(Ljava/lang/String;)Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/CallInfo;>;")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		global::java.util.List getCallInfoForKey(string functionKeyId);

		/// <summary>
		/// The three search methods share one shape: a term, a searchId and a
		/// FunctionKeySearchResult as the answer.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		FunctionKeySearchResult searchFunctionKeys(string searchTerm, string searchId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		FunctionKeySearchResult searchFunctionKeysByEmail(string searchTerm, string searchId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		FunctionKeySearchResult searchFunctionKeysByJabberId(string searchTerm, string searchId);

		/// <summary>
		/// Pass the same searchId that started the search in order to end it.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void terminateSearchRequest(string searchId);
	}
}
