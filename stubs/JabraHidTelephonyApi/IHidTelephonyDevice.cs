// Stand-in for the headset device interface of the Jabra HID telephony API, with the states,
// buttons and event arguments it reports. No device is ever attached, so nothing implements it.
using System;

namespace JabraHidTelephonyApi
{
    public interface IHidTelephonyDevice
    {
        string Name { get; }
        int ProductId { get; }
        string SerialNumber { get; }
        string FirmwareVersion { get; }
        string AudioDeviceName { get; }

        bool IsLineBusySupported { get; }
        bool IsLineBusy { get; }
        bool IsAudioLinkSupported { get; }
        bool IsAudioLinkOpen { get; }
        bool IsCommunicationLinkSupported { get; }
        bool IsCommunicationLinkOpen { get; }
        bool IsOutOfRangeSupported { get; }
        bool IsOutOfRange { get; }
        bool IsQDConnectionStateSupported { get; }
        bool IsHeadsetQDConnected { get; }
        bool IsCallerIdSupported { get; }
        bool IsRinging { get; }
        bool IsOffHook { get; }
        bool IsHeadsetDocked { get; }

        event EventHandler<ButtonInputEventArgs> ButtonInput;
        event EventHandler DeviceRemoved;
        event EventHandler<StateChangeEventArgs> StateChanged;

        bool Lock();
        void Unlock();
        void SetCommunicationLinkState(bool linkState);
        void SetAudioLinkState(bool linkState);
        void SetCallerId(string callerId);
        void SetRinger(bool ringing);
        void SetHookState(bool hookState);
    }

    public enum StateId
    {
        AudioLinkState,
        CommunicationLinkState,
        IdleBusyState,
        LineBusyState,
        OutOfRangeState,
        HeadsetDockedState,
        HeadsetQDConnectionState
    }

    public enum ButtonId
    {
        HandsetHookState,
        IdleBusyToggle
    }

    public class StateChangeEventArgs : EventArgs
    {
        public StateId State { get; set; }
        public bool Value { get; set; }
    }

    public class ButtonInputEventArgs : EventArgs
    {
        public ButtonId Button { get; set; }

        /// <summary>
        /// Null for a button that reports no value.
        /// </summary>
        public bool? Value { get; set; }
    }

    public class DeviceAddedEventArgs : EventArgs
    {
        public IHidTelephonyDevice Device { get; set; }
    }

    public class DeviceRemovedEventArgs : EventArgs
    {
        public IHidTelephonyDevice Device { get; set; }
    }
}
