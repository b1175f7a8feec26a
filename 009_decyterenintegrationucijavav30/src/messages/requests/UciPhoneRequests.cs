using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// Requests about the phones of the logged-in user: its phone ids, the primary phone, the
	/// registration of a SIP soft phone, and the line configuration its numbers are dialled with.
	/// </summary>
	[UciService("uci.v30.requests.phone")]
	[RpcInterface("uci.v30.requests.phone")]
	[RpcValueTranslation(version = 30)]
	public interface UciPhoneRequests
	{
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		global::java.util.List getPhoneIds();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getPrimaryPhoneId();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void setPrimaryPhoneId(string phoneId);

		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		global::java.util.List getAvailableServerAddresses();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		SoftPhoneConfig registerSipPhone(SoftPhoneSetting setting);

		/// <summary>
		/// The line configuration of the user's account, or null when the server has none for it.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		GlobalLineConfiguration getGlobalLineConfiguration();
	}
}
