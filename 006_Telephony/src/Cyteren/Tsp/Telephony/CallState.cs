namespace Cyteren.Tsp.Telephony
{
    /// <summary>
    /// The state of a call as TAPI knows it; each value is TAPI's LINECALLSTATE_ constant, so the
    /// order of the values is TAPI's order of the states.
    /// </summary>
    internal enum CallState : uint
    {
        Idle = 0x00000001,
        Offering = 0x00000002,
        Accepted = 0x00000004,
        RingBack = 0x00000020,
        Busy = 0x00000040,
        Connected = 0x00000100,
        Proceeding = 0x00000200,
        OnHold = 0x00000400,
        Conferenced = 0x00000800,
        OnHoldPendConf = 0x00001000,
        OnHoldPendTransfer = 0x00002000,
        Disconnected = 0x00004000,
        Unknown = 0x00008000,
    }

    /// <summary>
    /// Whether the user placed the call (outbound) or receives it (inbound).
    /// </summary>
    internal enum CallOrigin
    {
        Inbound,
        Outbound,
    }
}
