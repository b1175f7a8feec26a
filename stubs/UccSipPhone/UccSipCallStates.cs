// Stand-in for the state codes and callback type of the UccSipPhone library (the managed wrapper
// of the pjsua SIP user agent). Values are the ones UccAPI compares with: a connected call is
// state 4 and a ringing call is state 3 with reason 180.

namespace UccSipPhone
{
    /// <summary>
    /// Registration callback: account, registered or not, SIP status code and text.
    /// </summary>
    public delegate void SipRegistrationStateChangedEventHandler(int accountId, bool registered, int statusCode, string statusMessage);

    /// <summary>
    /// Call states as reported in UccSipCallInfo.PjSuaCallState.
    /// </summary>
    public static class UccCallProcess
    {
        public const int UccCallProcessNull = 0;
        public const int UccCallProcessConnecting = 1;
        public const int UccCallProcessIncoming = 2;
        public const int UccCallProcessRinging = 3;
        public const int UccCallProcessEstablished = 4;
        public const int UccCallProcessConfirmed = 5;
    }

    /// <summary>
    /// SIP status codes as reported in UccSipCallInfo.PjSuaCallReason.
    /// </summary>
    public static class UccCallStatusCode
    {
        public const int UccCallStatusInfoRinging = 180;
    }

    /// <summary>
    /// The same call states as an enum.
    /// </summary>
    public enum UccSipClientCallState
    {
        Incoming = UccCallProcess.UccCallProcessIncoming,
        Connected = UccCallProcess.UccCallProcessEstablished,
        Confirmed = UccCallProcess.UccCallProcessConfirmed
    }
}
