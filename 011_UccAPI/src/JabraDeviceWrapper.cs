/*
 * Wraps one HID telephony device and keeps a cached copy of its state. The constructor reads the
 * device's name, product ID and audio device name, and for each optional feature it reads whether
 * the feature is supported and its current state, then subscribes to the button, removal and
 * state-change events. The event handlers keep the cached flags current and forward hook-button
 * presses to the device service along with the product ID. The setter methods write to the device
 * only after Lock has succeeded and while the device is not removed, and UnLock makes later
 * setters return without writing. The getter properties return cached fields and never query the
 * device.
 */
using System;
using JabraHidTelephonyApi;
using NLog;

namespace UccAPI
{
    internal class JabraDeviceWrapper
    {
        private static Logger m_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Receives the hardware hook events raised from OnButtonInput, tagged with m_productId.
        /// </summary>
        private JabraDeviceServiceWrapper m_deviceService;
        private IHidTelephonyDevice m_device;

        private string m_audioDeviceName;
        private string m_productName;
        private int m_productId;
        /// <summary>
        /// Last hook value reported by the handset hook button.
        /// </summary>
        private bool m_isHardwareOffHook;

        private bool m_supportsDeviceRinging;
        private bool m_supportsCallerId;
        /// <summary>
        /// Last caller ID written to the device; SetCallerId compares against it to skip unchanged
        /// writes.
        /// </summary>
        private string m_callerId = string.Empty;

        private bool m_supportsLineBusy;
        private bool m_isLineBusy;

        private bool m_supportsAudioLink;
        private bool m_isAudioLinkOpen;

        private bool m_supportsCommunicationLink;
        private bool m_isCommunicationLinkOpen;

        private bool m_supportsOutOfRange;
        private bool m_isOutOfRange;
        private bool m_supportsQDConnected;
        /// <summary>
        /// Starts true and is read from the device only when QD connection state is supported, so a
        /// device without that support keeps reporting connected.
        /// </summary>
        private bool m_isQDConnected = true;

        private bool m_isDocked;

        /// <summary>
        /// Changed only by IdleBusyState events.
        /// </summary>
        private bool m_isIdleBusy;
        private bool m_isRinging;
        private bool m_isOffHook;

        /// <summary>
        /// Set once by the removal event and never cleared; every setter returns early once it is
        /// true.
        /// </summary>
        private bool m_isDeviceRemoved;
        /// <summary>
        /// True only after the device's Lock call returned true; every setter returns early while
        /// it is false.
        /// </summary>
        private bool m_isLocked;

        internal JabraDeviceWrapper(IHidTelephonyDevice device, JabraDeviceServiceWrapper deviceService)
        {
            // Assigned before the try, so the wrapper holds the device and service even if every
            // read below throws.
            m_device = device;
            m_deviceService = deviceService;

            try
            {
                m_productName = device.Name;
                m_productId = device.ProductId;

                m_logger.Trace("Name: {0}, ID: {1}", m_productName, m_productId);
                // A separate try, so a failing AudioDeviceName read leaves that name null while
                // the capability reads below still run.
                try
                {
                    // check if this device has an audio device
                    m_audioDeviceName = m_device.AudioDeviceName;
                    m_logger.Trace("Audio device: {0}", m_audioDeviceName);
                }
                catch (Exception exception)
                {
                    m_logger.ErrorException("AudioDeviceName", exception);
                }

                // Each state is read only when its feature is supported, so unsupported states
                // keep their field defaults. An exception part way through skips the remaining
                // reads, leaving those fields at their defaults, but the event subscriptions below
                // still run.
                try
                {
                    m_supportsLineBusy = m_device.IsLineBusySupported;
                    if (m_supportsLineBusy == true)
                        m_isLineBusy = m_device.IsLineBusy;
                    m_logger.Trace("Supports line busy: {0}, state: {1}", m_supportsLineBusy, m_isLineBusy);

                    m_supportsAudioLink = m_device.IsAudioLinkSupported;
                    if (m_supportsAudioLink == true)
                        m_isAudioLinkOpen = m_device.IsAudioLinkOpen;
                    m_logger.Trace("Supports audio link: {0}, state: {1}", m_supportsAudioLink, m_isAudioLinkOpen);

                    m_supportsCommunicationLink = m_device.IsCommunicationLinkSupported;
                    if (m_supportsCommunicationLink == true)
                        m_isCommunicationLinkOpen = m_device.IsCommunicationLinkOpen;
                    m_logger.Trace("Supports communication link: {0}, state: {1}", m_supportsCommunicationLink, m_isCommunicationLinkOpen);

                    m_supportsOutOfRange = m_device.IsOutOfRangeSupported;
                    if (m_supportsOutOfRange == true)
                        m_isOutOfRange = m_device.IsOutOfRange;
                    m_logger.Trace("Supports out of range: {0}, state: {1}", m_supportsOutOfRange, m_isOutOfRange);

                    m_supportsQDConnected = m_device.IsQDConnectionStateSupported;
                    if (m_supportsQDConnected == true)
                        m_isQDConnected = m_device.IsHeadsetQDConnected;
                    m_logger.Trace("Supports QD connection state: {0}, state: {1}", m_supportsQDConnected, m_isQDConnected);

                    // Ringing, off-hook and docked are read without a support check.
                    m_isRinging = m_device.IsRinging;
                    m_logger.Trace("IsRinging: {0}", m_isRinging);

                    m_isOffHook = m_device.IsOffHook;
                    m_logger.Trace("IsOffHook: {0}", m_isOffHook);

                    m_isDocked = m_device.IsHeadsetDocked;
                    m_logger.Trace("IsDocked: {0}", m_isDocked);

                    m_supportsCallerId = m_device.IsCallerIdSupported;
                    m_logger.Trace("Supports caller id: {0}", m_supportsCallerId);
                }
                catch (Exception exception)
                {
                    m_logger.ErrorException("Get supported parameters", exception);
                }

                // These handlers are attached only if reading Name and ProductId did not throw;
                // otherwise the outer catch skips them and the wrapper never sees device events.
                m_device.ButtonInput += new EventHandler<ButtonInputEventArgs>(OnButtonInput);
                m_device.DeviceRemoved += new EventHandler(OnDeviceRemoved);
                m_device.StateChanged += new EventHandler<StateChangeEventArgs>(OnDeviceStateChanged);
            }
            catch (Exception exception)
            {
                m_logger.ErrorException("", exception);
            }
        }

        /// <summary>
        /// Copies the event value into the matching cached flag; state ids not listed here are only
        /// logged. Ringing and off-hook are never updated here, only in the constructor and in
        /// SetRinger and SetHookState.
        /// </summary>
        private void OnDeviceStateChanged(object sender, StateChangeEventArgs e)
        {
            m_logger.Trace("State changed: {0} : {1}", e.State, e.Value);
            switch (e.State)
            {
                case StateId.AudioLinkState:
                    m_isAudioLinkOpen = e.Value;
                    break;

                case StateId.CommunicationLinkState:
                    m_isCommunicationLinkOpen = e.Value;
                    break;

                case StateId.IdleBusyState:
                    m_isIdleBusy = e.Value;
                    break;

                case StateId.LineBusyState:
                    m_isLineBusy = e.Value;
                    break;

                case StateId.OutOfRangeState:
                    m_isOutOfRange = e.Value;
                    break;

                case StateId.HeadsetDockedState:
                    m_isDocked = e.Value;
                    break;

                case StateId.HeadsetQDConnectionState:
                    m_isQDConnected = e.Value;
                    break;
            }
        }

        internal string Name
        {
            get { return m_productName; }
        }

        internal string AudioDeviceName
        {
            get { return m_audioDeviceName; }
        }

        internal bool IsAudioLinkSupported
        {
            get { return m_supportsAudioLink; }
        }

        internal bool IsAudioLinkOpen
        {
            get { return m_isAudioLinkOpen; }
        }

        internal bool IsCommunicationLinkSupported
        {
            get { return m_supportsCommunicationLink; }
        }

        internal bool IsCommunicationLinkOpen
        {
            get { return m_isCommunicationLinkOpen; }
        }

        internal bool IsLineBusySupported
        {
            get { return m_supportsLineBusy; }
        }

        internal bool IsLineBusy
        {
            get { return m_isLineBusy; }
        }

        internal bool IsRinging
        {
            get { return m_isRinging; }
        }

        internal bool IsOffHook
        {
            get { return m_isOffHook; }
        }

        internal bool IsOutOfRange
        {
            get { return m_isOutOfRange; }
        }

        internal bool IsDeviceRemoved
        {
            get { return m_isDeviceRemoved; }
        }

        internal bool IsLocked
        {
            get { return m_isLocked; }
        }

        /// <summary>
        /// After this runs, every setter returns before touching the device.
        /// </summary>
        private void OnDeviceRemoved(object sender, EventArgs e)
        {
            m_logger.Trace("");
            m_isDeviceRemoved = true;
        }

        private void OnButtonInput(object sender, ButtonInputEventArgs e)
        {
            m_logger.Trace("Button input: {0} : {1}", e.Button, e.Value);
            // A button event with no value counts as true, so for HandsetHookState it is reported
            // as off-hook.
            bool buttonValue = (e.Value == null) ? true : e.Value.Value;

            switch (e.Button)
            {
                case ButtonId.HandsetHookState:
                    m_isHardwareOffHook = buttonValue;
                    m_deviceService.SendHardwareHookEvent(m_productId, buttonValue);
                    break;

                // The toggle always reports false (on-hook) to the service, whatever the button
                // value.
                case ButtonId.IdleBusyToggle:
                    m_deviceService.SendHardwareHookEvent(m_productId, false);
                    break;
            }
        }

        /// <summary>
        /// The checks run in a fixed order: locked, then not removed, then supported. The cached
        /// flag is set before the device write, so a write that throws still leaves the cache at
        /// the requested state.
        /// </summary>
        internal void SetCommunicationLinkState(bool linkState)
        {
            try
            {
                if (!m_isLocked)
                    return;
                if (m_isDeviceRemoved)
                    return;
                if (!m_supportsCommunicationLink)
                    return;

                m_logger.Trace("Requested communication link state: {0}", linkState);
                // For example, requesting true while the cache already says open logs the request
                // and writes nothing.
                if (linkState == m_isCommunicationLinkOpen)
                {
                    m_logger.Trace("No change -> ignore");
                    return;
                }

                m_isCommunicationLinkOpen = linkState;
                m_logger.Trace("Write to device");
                m_device.SetCommunicationLinkState(linkState);
            }
            catch (Exception exception)
            {
                m_logger.ErrorException("", exception);
            }
        }

        /// <summary>
        /// Follows the same guards, skip-if-unchanged rule and cache-before-write order as
        /// SetCommunicationLinkState, but for the audio link.
        /// </summary>
        internal void SetAudioLinkState(bool linkState)
        {
            try
            {
                if (!m_isLocked)
                    return;
                if (m_isDeviceRemoved)
                    return;
                if (!m_supportsAudioLink)
                    return;

                m_logger.Trace("Requested audio link state: {0}", linkState);
                if (linkState == m_isAudioLinkOpen)
                {
                    m_logger.Trace("No change -> ignore");
                    return;
                }

                m_isAudioLinkOpen = linkState;
                m_logger.Trace("Write to device");
                m_device.SetAudioLinkState(linkState);
            }
            catch (Exception exception)
            {
                m_logger.ErrorException("", exception);
            }
        }

        /// <summary>
        /// Uses the same guards as the link setters, with a string equality comparison against the
        /// last written ID.
        /// </summary>
        internal void SetCallerId(string callerId)
        {
            try
            {
                if (!m_isLocked)
                    return;
                if (m_isDeviceRemoved)
                    return;
                if (!m_supportsCallerId)
                    return;

                m_logger.Trace("Requested callelr id: {0}", callerId);
                if (callerId == m_callerId)
                {
                    m_logger.Trace("No change -> ignore");
                    return;
                }

                m_callerId = callerId;
                m_logger.Trace("Write to device");
                m_device.SetCallerId(m_callerId);
            }
            catch (Exception exception)
            {
                m_logger.ErrorException("", exception);
            }
        }

        /// <summary>
        /// There is no support check and no skip when the value is unchanged. IsRinging is read
        /// before and after the write, so the cache holds what the device reports rather than the
        /// requested value.
        /// </summary>
        internal void SetRinger(bool ringing)
        {
            try
            {
                if (!m_isLocked)
                    return;
                if (m_isDeviceRemoved)
                    return;

                m_logger.Trace("Requested ringer state: {0}", ringing);

                m_isRinging = m_device.IsRinging;
                m_logger.Trace("IsRinging: {0}", m_isRinging);

                m_logger.Trace("Write to device");
                m_device.SetRinger(ringing);

                m_isRinging = m_device.IsRinging;
                m_logger.Trace("IsRinging: {0}", m_isRinging);
            }
            catch (Exception exception)
            {
                m_logger.ErrorException("", exception);
            }
        }

        /// <summary>
        /// Works like SetRinger: there is no support check, and the cache is refreshed from the
        /// device's IsOffHook before and after the write.
        /// </summary>
        internal void SetHookState(bool hookState)
        {
            try
            {
                if (!m_isLocked)
                    return;
                if (m_isDeviceRemoved)
                    return;

                m_logger.Trace("Requested hook state: {0}", hookState);

                m_isOffHook = m_device.IsOffHook;
                m_logger.Trace("IsOffHook: {0}", m_isOffHook);

                m_logger.Trace("Write to device");
                m_device.SetHookState(hookState);

                m_isOffHook = m_device.IsOffHook;
                m_logger.Trace("IsOffHook: {0}", m_isOffHook);
            }
            catch (Exception exception)
            {
                m_logger.ErrorException("", exception);
            }
        }

        /// <summary>
        /// The device's Lock is called only while not locked, so repeated calls return true without
        /// touching the device. If the call throws, the current flag is returned, which is false on
        /// a first attempt.
        /// </summary>
        internal bool Lock()
        {
            try
            {
                if (!m_isLocked)
                    m_isLocked = m_device.Lock();
            }
            catch (Exception exception)
            {
                m_logger.ErrorException("", exception);
            }
            return m_isLocked;
        }

        /// <summary>
        /// The flag is cleared before the device's Unlock is called, so the wrapper counts as
        /// unlocked even if Unlock throws.
        /// </summary>
        internal void UnLock()
        {
            try
            {
                if (!m_isLocked)
                    return;

                m_isLocked = false;
                m_device.Unlock();
            }
            catch (Exception exception)
            {
                m_logger.ErrorException("", exception);
            }
        }
    }
}
