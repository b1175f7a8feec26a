/*
 * Remote request interface for conference rooms, bound to uci.v30.requests.conferencecall, and
 * every method declares UciException. roomId and callId appear together only in
 * transferToConference. The ConferenceCall entries returned here are the same type that
 * UciConferenceCallEvents pushes.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// Requests about conferences: the ids of the conference rooms in use and the ConferenceCall
	/// entries of one room, moving, joining and calling calls into a room, the flags of a call in
	/// a room and the room's modes, leaving and ending a conference.
	/// </summary>
	[UciService("uci.v30.requests.conferencecall")]
	[RpcInterface("uci.v30.requests.conferencecall")]
	[RpcValueTranslation(version = 30)]
	public interface UciConferenceCallRequests
	{
		/// <summary>
		/// Returns String room ids, per the Signature; each id can be passed to
		/// getAllConferenceCallsInRoom.
		/// </summary>
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		global::java.util.List getAllConferences();

		/// <summary>
		/// A raw list whose elements are ConferenceCall, per the Signature.
		/// </summary>
		[Signature("(Ljava/lang/String;)Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/ConferenceCall;>;")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		global::java.util.List getAllConferenceCallsInRoom(string roomId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void leaveConference(string roomId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void transferToConference(string roomId, string callId);

		/// <summary>
		/// Joins by phone id rather than by an existing call id, as startManagedConferenceById also
		/// does.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void joinToConference(string roomId, string phoneId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void startManagedConferenceById(string roomId, string phoneId);

		/// <summary>
		/// Dials a number straight into the room, with no call id needed beforehand.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void callNumberToConference(string roomId, string number);

		/// <summary>
		/// The bool sets or clears the flag for one call; listenToConference works the same way.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void muteToConference(string callId, bool mute);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void listenToConference(string callId, bool listen);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void wantToTalkToConference(string callId);

		/// <summary>
		/// Ends one call in a conference by its call id, whereas leaveConference and quitConference
		/// take a room id.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void hangupConferenceCall(string callId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void quitConference(string roomId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void allHearInRoom(string roomId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void allCanSpeakInRoom(string roomId);

		/// <summary>
		/// Unlike allHearInRoom and allCanSpeakInRoom, this mode is set through a call id, not a
		/// room id.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void onlyOneCanSpeakInRoom(string callId);
	}
}
