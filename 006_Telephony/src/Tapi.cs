// The TAPI types that the provider hands to TAPI and gets from it, as the Windows headers tapi.h
// and tspi.h define them (32-bit TAPI 2.x): opaque handles, the status structures that the TSPI
// bodies of Module1 fill, and the message, state and mode constants.
using System.Runtime.InteropServices;

/// <summary>TAPI's handle of a line (HTAPILINE).</summary>
internal struct HTAPILINE__
{
    /// <summary>
    /// The field is never read and only gives the struct a size. Code passes pointers to this type,
    /// and the pointer's value is the handle itself, as Line.Open stores tapiHandle as given.
    /// </summary>
    internal int unused;
}

/// <summary>TAPI's handle of a call (HTAPICALL).</summary>
internal struct HTAPICALL__
{
    internal int unused;
}

/// <summary>The provider's handle of a line (HDRVLINE), the line handle of LineManager.</summary>
internal struct HDRVLINE__
{
    /// <summary>
    /// The pointer's value is LineManager's key, as ht casts hdLine to nint to index it.
    /// LineManager numbers lines from ++m_LineCounter, so the first line gets handle 1 and a handle
    /// from it is never a null pointer.
    /// </summary>
    internal int unused;
}

/// <summary>The provider's handle of a call (HDRVCALL), the call handle of CallManager.</summary>
internal struct HDRVCALL__
{
    /// <summary>
    /// CallManager is indexed by this pointer cast to IntPtr, as io and ip do.
    /// </summary>
    internal int unused;
}

internal struct HWND__
{
    internal int unused;
}

/// <summary>
/// Sequential layout of 22 uint fields keeps tapi.h's order with no padding, so each field sits at
/// 4 times its position. For example, dwNumActiveCalls is sixth, so it is at byte 20, and the fixed
/// part is 88 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct linedevstatus_tag
{
    /// <summary>
    /// These follow TAPI's variable-size convention: dwTotalSize is the buffer TAPI supplied,
    /// dwNeededSize what the full data takes, and dwUsedSize what was filled.
    /// </summary>
    internal uint dwTotalSize;
    internal uint dwNeededSize;
    internal uint dwUsedSize;
    internal uint dwNumOpens;
    internal uint dwOpenMediaModes;
    /// <summary>
    /// These three counts match what ht, hu and hv read from a line through LineManager.
    /// </summary>
    internal uint dwNumActiveCalls;
    internal uint dwNumOnHoldCalls;
    internal uint dwNumOnHoldPendCalls;
    internal uint dwLineFeatures;
    internal uint dwNumCallCompletions;
    internal uint dwRingMode;
    internal uint dwSignalLevel;
    internal uint dwBatteryLevel;
    internal uint dwRoamMode;
    internal uint dwDevStatusFlags;
    /// <summary>
    /// Each Size/Offset pair points into the variable part after the fixed fields, with the offset
    /// counted in bytes from the start of the structure.
    /// </summary>
    internal uint dwTerminalModesSize;
    internal uint dwTerminalModesOffset;
    internal uint dwDevSpecificSize;
    internal uint dwDevSpecificOffset;
    internal uint dwAvailableMediaModes;
    internal uint dwAppInfoSize;
    internal uint dwAppInfoOffset;
}

/// <summary>
/// The struct has 57 uint fields, so the fixed part is 228 bytes. As with every structure here,
/// field order must not change or TAPI reads the wrong values.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct lineaddresscaps_tag
{
    internal uint dwTotalSize;
    internal uint dwNeededSize;
    internal uint dwUsedSize;
    internal uint dwLineDeviceID;
    internal uint dwAddressSize;
    internal uint dwAddressOffset;
    internal uint dwDevSpecificSize;
    internal uint dwDevSpecificOffset;
    internal uint dwAddressSharing;
    internal uint dwAddressStates;
    internal uint dwCallInfoStates;
    internal uint dwCallerIDFlags;
    internal uint dwCalledIDFlags;
    internal uint dwConnectedIDFlags;
    internal uint dwRedirectionIDFlags;
    internal uint dwRedirectingIDFlags;
    internal uint dwCallStates;
    internal uint dwDialToneModes;
    internal uint dwBusyModes;
    internal uint dwSpecialInfo;
    internal uint dwDisconnectModes;
    internal uint dwMaxNumActiveCalls;
    internal uint dwMaxNumOnHoldCalls;
    internal uint dwMaxNumOnHoldPendingCalls;
    internal uint dwMaxNumConference;
    internal uint dwMaxNumTransConf;
    internal uint dwAddrCapFlags;
    internal uint dwCallFeatures;
    internal uint dwRemoveFromConfCaps;
    internal uint dwRemoveFromConfState;
    internal uint dwTransferModes;
    internal uint dwParkModes;
    internal uint dwForwardModes;
    internal uint dwMaxForwardEntries;
    internal uint dwMaxSpecificEntries;
    internal uint dwMinFwdNumRings;
    internal uint dwMaxFwdNumRings;
    internal uint dwMaxCallCompletions;
    internal uint dwCallCompletionConds;
    internal uint dwCallCompletionModes;
    internal uint dwNumCompletionMessages;
    internal uint dwCompletionMsgTextEntrySize;
    internal uint dwCompletionMsgTextSize;
    internal uint dwCompletionMsgTextOffset;
    internal uint dwAddressFeatures;
    internal uint dwPredictiveAutoTransferStates;
    internal uint dwNumCallTreatments;
    internal uint dwCallTreatmentListSize;
    internal uint dwCallTreatmentListOffset;
    internal uint dwDeviceClassesSize;
    internal uint dwDeviceClassesOffset;
    internal uint dwMaxCallDataSize;
    internal uint dwCallFeatures2;
    internal uint dwMaxNoAnswerTimeout;
    internal uint dwConnectedModes;
    internal uint dwOfferingModes;
    internal uint dwAvailableMediaModes;
}

[StructLayout(LayoutKind.Sequential)]
internal struct lineaddressstatus_tag
{
    internal uint dwTotalSize;
    internal uint dwNeededSize;
    internal uint dwUsedSize;
    internal uint dwNumInUse;
    internal uint dwNumActiveCalls;
    internal uint dwNumOnHoldCalls;
    internal uint dwNumOnHoldPendCalls;
    internal uint dwAddressFeatures;
    internal uint dwNumRingsNoAnswer;
    internal uint dwForwardNumEntries;
    internal uint dwForwardSize;
    internal uint dwForwardOffset;
    internal uint dwTerminalModesSize;
    internal uint dwTerminalModesOffset;
    internal uint dwDevSpecificSize;
    internal uint dwDevSpecificOffset;
}

/// <summary>
/// Eight ushorts make 16 bytes, as in Win32's SYSTEMTIME, and the struct is embedded by value in
/// linecallstatus_tag.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct _SYSTEMTIME
{
    internal ushort wYear;
    internal ushort wMonth;
    internal ushort wDayOfWeek;
    internal ushort wDay;
    internal ushort wHour;
    internal ushort wMinute;
    internal ushort wSecond;
    internal ushort wMilliseconds;
}

/// <summary>
/// dwCallState and dwCallStateMode take what ip reads from a Call's State and CallStateMode.
/// tStateEntryTime follows ten uints, so it starts at byte 40 and the structure is 56 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct linecallstatus_tag
{
    internal uint dwTotalSize;
    internal uint dwNeededSize;
    internal uint dwUsedSize;
    internal uint dwCallState;
    internal uint dwCallStateMode;
    internal uint dwCallPrivilege;
    internal uint dwCallFeatures;
    internal uint dwDevSpecificSize;
    internal uint dwDevSpecificOffset;
    internal uint dwCallFeatures2;
    internal _SYSTEMTIME tStateEntryTime;
}

/// <summary>
/// The messages a provider sends through TAPI's LINEEVENT procedures (tapi.h; LINE_NEWCALL is
/// tspi.h's TSPI_MESSAGE_BASE).
/// </summary>
internal enum LINE_MESSAGE : uint
{
    /// <summary>
    /// tapi.h fixes these values. AddLine sends LINE_CREATE with null line and call handles, the
    /// provider handle as param1 and the new line handle as param2. UpdateLine sends
    /// LINE_LINEDEVSTATE with a LINEDEVSTATE value as param1.
    /// </summary>
    LINE_CALLINFO = 1,
    LINE_CALLSTATE = 2,
    LINE_GENERATE = 7,
    LINE_LINEDEVSTATE = 8,
    LINE_CREATE = 19,
    /// <summary>
    /// This message's param2 is a pointer, which Line's FireEvent overload passes on cast to nuint.
    /// </summary>
    LINE_NEWCALL = 500,
}

/// <summary>
/// The values are single-bit flags. UpdateLine sends INSERVICE for a registered or changed client
/// and OUTOFSERVICE for an unregistered one.
/// </summary>
internal enum LINEDEVSTATE : uint
{
    LINEDEVSTATE_INSERVICE = 0x00000040,
    LINEDEVSTATE_OUTOFSERVICE = 0x00000080,
    LINEDEVSTATE_TRANSLATECHANGE = 0x00400000,
}

internal enum LINEDISCONNECTMODE : uint
{
    LINEDISCONNECTMODE_NORMAL = 0x00000001,
    LINEDISCONNECTMODE_CANCELLED = 0x00080000,
}

/// <summary>
/// These disconnect modes are also single bits, held as plain uint constants, so they need no cast
/// where a uint is expected.
/// </summary>
internal static class TapiConstants
{
    internal const uint LINEDISCONNECTMODE_BUSY = 0x00000020;
    internal const uint LINEDISCONNECTMODE_NOANSWER = 0x00000040;
    internal const uint LINEDISCONNECTMODE_BADADDRESS = 0x00000080;
    internal const uint LINEDISCONNECTMODE_UNREACHABLE = 0x00000100;
    internal const uint LINEDISCONNECTMODE_INCOMPATIBLE = 0x00000400;
    internal const uint LINEDISCONNECTMODE_TEMPFAILURE = 0x00008000;
    internal const uint LINEDISCONNECTMODE_BLOCKED = 0x00020000;

    /// <summary>The media mode of every call of this provider: voice.</summary>
    internal const uint LINEMEDIAMODE_INTERACTIVEVOICE = 0x00000004;
}
