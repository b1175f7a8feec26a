/*
 * Remote request interface for call control, bound to uci.v30.requests.call. Every method declares
 * the checked UciException, which the caller must handle. getCallState returns the same Call type
 * that UciCallEvents pushes, so a client can either ask for a call's state or receive it as an
 * event.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// Requests that place and handle the calls of the logged-in user. Calls are named by their
	/// call id; methods that place a call take the id the client wants and return the id the server
	/// uses.
	/// </summary>
	[UciService("uci.v30.requests.call")]
	[RpcInterface("uci.v30.requests.call")]
	[RpcValueTranslation(version = 30)]
	public interface UciCallRequests
	{
		/// <summary>
		/// The Signature shows that the raw list holds String call ids, the keys the other methods
		/// take.
		/// </summary>
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		global::java.util.List getCallIds();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		Call getCallState(string callId);

		/// <summary>
		/// Looks up an image by its hash string alone; no call id is needed.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		Image getImageOfHash(string hash);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string placeCallWithPhone(string number, string phoneId, string callId);

		/// <summary>
		/// Differs from placeCallWithPhone by naming an originating number instead of a phone id.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string placeCallWithNumber(string number, string originatingNumber, string callId);

		/// <summary>
		/// consultedCallId names the call already in progress; the other arguments match
		/// placeCallWithPhone.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string placeConsultationCallWithPhone(string number, string phoneId, string callId, string consultedCallId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void hangupCall(string callId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void hold(string callId);

		/// <summary>
		/// Unlike hold, resume takes a phoneId, so the held call can come back on a chosen phone.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void resume(string callId, string phoneId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void parkAndOrbit(string callId, string parkAndOrbitNumber, string phoneId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void playDtmf(string callId, string dtmfDigits);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void monitor(string callId);

		/// <summary>
		/// Takes only a phone id; no call id is involved.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void callVoicemailBox(string phoneId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void grabVoicemailBoxCallerWithPhone(string callId, string phoneId);

		/// <summary>
		/// The target is a mailbox id, the same kind of id that UciVoicemailListEvents reports.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void transferToVoicemailBox(string callId, string mailboxId);

		/// <summary>
		/// Argument order matters: the first id is the active call and the second is the held one.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void transfer(string activeCallId, string heldCallId);

		/// <summary>
		/// destination is a plain string, not a call id or a phone id.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void forward(string callId, string destination);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void transferConsultationCall(string callId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void transferToConferenceConsultationCall(string callId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void switchPhone(string callId);

		/// <summary>
		/// Brings the calls listed by id into one conference on phoneId; the Signature shows that
		/// the raw list holds String ids.
		/// </summary>
		[Signature("(Ljava/util/List<Ljava/lang/String;>;Ljava/lang/String;)V")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void conference(global::java.util.List callIds, string phoneId);

		/// <summary>
		/// The message waiting indication of each voice mailbox of the user (MessageWaitingIndicationInfo).
		/// </summary>
		[Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/MessageWaitingIndicationInfo;>;")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		global::java.util.List getCurrentMessageWaitingState();
	}
}
