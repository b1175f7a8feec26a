/*
 * Connects the application's call state to Jabra telephony devices and reports hook presses and
 * device-list changes back. Except on a remotely used Windows server, the constructor queues
 * Initialize on the inherited single worker. Initialize fills m_knownDevices keyed by serial
 * number, subscribes to device add and remove events, and connects an integration client. Each
 * Async method queues a private step that runs on the worker and walks the known wrappers under a
 * lock on m_knownDevices, so device commands run one at a time in the order they were requested.
 * Calls on the integration service are serialized by m_integrationServiceLock. When the device
 * list or the ready state changes, the first known device's names are sent to that service.
 */
using JabraHidTelephonyApi;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace UccAPI
{
    /// <summary>
    /// Inherits the worker queue: every Async method goes through EnqueueSequentialAction, and the
    /// isEssential flag it passes decides whether the step still runs once Dispose has begun.
    /// </summary>
    class JabraDeviceServiceWrapper : UccSequentialActionProcessor
    {
        #region Events
        internal event EventHandler HookPressed;
        internal event EventHandler DeviceListChanged;
        #endregion

        #region Fields
        private static NLog.Logger m_logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Serializes calls on m_integrationService between the worker and the FocusChanged
        /// callback; the Async methods only null-check the field without taking it.
        /// </summary>
        private object m_integrationServiceLock = new object();
       
        private IDeviceService m_deviceService;
        private IIntegrationService m_integrationService;

        /// <summary>
        /// Maps a device serial number to its wrapper; the dictionary object itself is the lock for
        /// every read and write except AnyDeviceConnected.
        /// </summary>
        private Dictionary<string, JabraDeviceWrapper> m_knownDevices = new Dictionary<string, JabraDeviceWrapper>();

        /// <summary>
        /// Client identifier passed to ConnectClient and again to DisconnectClient, so both calls
        /// use this same value.
        /// </summary>
        private Guid guid = new Guid("9383D20F-7DD7-4904-9C7B-FE34D774984D");
        /// <summary>
        /// Refreshed from IsInFocus when the client connects and on every FocusChanged event.
        /// </summary>
        private bool m_isSoftPhoneInFocus = true;
        /// <summary>
        /// Last state sent by SetSoftPhoneReady; it starts false to match the STATE_NOT_READY that
        /// Initialize sets, so a first SetSoftPhoneReady(false) sends nothing.
        /// </summary>
        private bool m_isSoftPhoneReady;
        #endregion


        #region Internal

        internal JabraDeviceServiceWrapper(String applicationName, Version applicationVersion)
            : base()
        {
            m_logger.Trace("");

            // In this case nothing is queued, so both service fields stay null and every Async
            // method returns at its null check.
            if (UccUtils.IsWindowsServer() && !UccUtils.IsRunningLocally())
            {
                m_logger.Info("Running remotely on terminal server, do not initialize Jabra SDK");
                return;
            }

            // Initialization runs on the worker, not the caller's thread, and is queued as
            // non-essential, so a Dispose that begins before it runs causes it to be skipped.
            EnqueueSequentialAction(() =>
            {
                Initialize(applicationName, applicationVersion);
            }, "Initialize Jabra SDK", false);
        }

        private void Initialize(string applicationName, Version applicationVersion)
        {
            try
            {
                // Once this field is non-null the Async methods accept work, even if the
                // integration service below later fails to connect.
                m_deviceService = ServiceFactory.CreateDeviceService();

                //Get currently connected devices
                foreach (IHidTelephonyDevice device in m_deviceService.AvailableDevices)
                {
                    // Seeds m_knownDevices with devices already present; later arrivals come
                    // through OnDeviceAdded.
                    AddDevice(device);
                }

                //Register to device added/removed events
                m_deviceService.DeviceAdded += new EventHandler<DeviceAddedEventArgs>(OnDeviceAdded);
                // The handlers are attached after the initial scan; AddDevice ignores a serial
                // number it already holds, so a device reported by both paths is kept once.
                m_deviceService.DeviceRemoved += new EventHandler<DeviceRemovedEventArgs>(OnDeviceRemoved);


                // If this throws, the outer catch logs it and the device service stays in use
                // without an integration client.
                m_integrationService = ServiceFactory.CreateIntegrationService();

                lock (m_integrationServiceLock)
                {
                    try
                    {
                        // Copied to a local so the null check and the calls below use the same
                        // reference even if Dispose clears the field meanwhile.
                        var integrationService = m_integrationService;
                        if (integrationService == null)
                            return;

                        m_logger.Trace("Integration service: Connect client and set client state");
                        integrationService.ConnectClient(guid, applicationName, applicationVersion);
                        integrationService.ClientState = ClientStateId.STATE_NOT_READY;//Set non-ready by default
                        m_isSoftPhoneInFocus = integrationService.IsInFocus;
                        integrationService.FocusChanged += new EventHandler(OnItegrationService_FocusChanged);
                        m_logger.Trace("Integration service: Connect client and set client state done");

                        m_logger.Trace("SoftPhone in focus: {0}", m_isSoftPhoneInFocus);

                        // Monitor locks are reentrant, so this call, which takes m_knownDevices
                        // and then m_integrationServiceLock again, does not block on the lock
                        // already held here.
                        SetSoftPhoneAudioDevices();
                    }
                    catch (Exception ex)
                    {
                        //ClientStateId.RINGING fails if settings are not set on jabra control panel
                        //ClientStateId.IN_CALL may fail on last devices. And fails sometimes for first call, though  IN_CALL is probably not even mandatory
                        m_logger.ErrorException("Jabra integration service", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Hides the base Dispose. The worker is stopped first, so queued essential actions still
        /// reach the devices; then the integration client is disconnected and device events are
        /// removed. Failures at each step are swallowed so the base cleanup still runs.
        /// </summary>
        public new void Dispose()
        {
            // Because this method hides rather than overrides the base Dispose, a call through a
            // UccSequentialActionProcessor or IDisposable reference runs only the base version.
            UnInitializeActionProcessor();

            try
            {
                IIntegrationService integrationService = m_integrationService;
                if (integrationService != null)
                {
                    integrationService.DisconnectClient(guid);
                }
                m_integrationService = null;
            }
            catch (Exception)
            {
            }

            try
            {
                if (m_deviceService != null)
                {
                    //Un-register events and clean up resources since we done with the device service
                    m_deviceService.DeviceAdded -= new EventHandler<DeviceAddedEventArgs>(OnDeviceAdded);
                    // Removal works because a new delegate to the same instance method compares
                    // equal to the one added in Initialize.
                    m_deviceService.DeviceRemoved -= new EventHandler<DeviceRemovedEventArgs>(OnDeviceRemoved);
                    ((IDisposable)m_deviceService).Dispose();
                    m_deviceService = null;
                }
            }
            catch (Exception)
            {
            }

            // The base call runs UnInitializeActionProcessor again, which returns early because
            // the task reference was already cleared.
            base.Dispose();
        }

        void OnItegrationService_FocusChanged(object sender, EventArgs e)
        {
            try
            {
                // Raised by the integration service rather than through the queue, so the lock
                // keeps it from interleaving with worker-side calls on the same service.
                lock (m_integrationServiceLock)
                {
                    IIntegrationService integrationService = m_integrationService;
                    if (integrationService == null)
                        return;

                    m_isSoftPhoneInFocus = integrationService.IsInFocus;
                    m_logger.Trace("SoftPhone Focus chanded. In focus: {0}", m_isSoftPhoneInFocus);
                }
            }
            catch (Exception)
            {
            }
        }

        void OnDeviceAdded(object sender, DeviceAddedEventArgs e)
        {
            m_logger.Trace("");

            // Runs outside the worker queue; DeviceListChanged is raised even when AddDevice
            // ignored the device as null or already known.
            AddDevice(e.Device);

            EventHandler handler = DeviceListChanged;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }

            // Points the integration service at the first known device; queued as non-essential,
            // so it is dropped during shutdown.
            SetSoftPhoneAudioDevicesAsync();
        }

        private void AddDevice(IHidTelephonyDevice device)
        {
            try
            {
                if (device == null)
                    return;

                m_logger.Info("Name: {0}, Product ID: {1}, Serial: {2}, Firmware: {3}", device.Name, device.ProductId, device.SerialNumber, device.FirmwareVersion);

                lock (m_knownDevices)
                {
                    // A second report of the same serial number keeps the existing wrapper; a new
                    // wrapper is given this instance along with the device.
                    if (m_knownDevices.ContainsKey(device.SerialNumber))
                        return;

                    m_knownDevices.Add(device.SerialNumber, new JabraDeviceWrapper(device, this));

                }
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        void OnDeviceRemoved(object sender, DeviceRemovedEventArgs e)
        {
            m_logger.Trace("");

            if (e.Device == null)
                return;

            m_logger.Trace("Name: {0}, Product ID: {1}, Serial: {2}, Firmware: {3}",
                   e.Device.Name, e.Device.ProductId, e.Device.SerialNumber, e.Device.FirmwareVersion);


            lock (m_knownDevices)
            {
                // Unknown serial numbers return here, so DeviceListChanged fires only for an
                // actual removal, and its handlers run while m_knownDevices is still locked.
                if (!m_knownDevices.ContainsKey(e.Device.SerialNumber))
                    return;

                m_knownDevices.Remove(e.Device.SerialNumber);

                EventHandler handler = DeviceListChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }

            // Sends the names of whichever device is now first; if none remain, the names set
            // earlier are left unchanged.
            SetSoftPhoneAudioDevicesAsync();
        }

        internal void SendHardwareHookEvent(int productId, bool hookOff)
        {
            // HookPressed is raised synchronously on the calling thread, with productId and
            // hookOff passed through unchanged in a GnNetcomHookEventArgs.
            EventHandler handler = HookPressed;
            if (handler != null)
            {
                handler(this, new GnNetcomHookEventArgs(productId, hookOff));
            }
        }

        internal void SetCommunicationLinkStateAsync(bool linkState)
        {
            if (m_deviceService == null)
                return;

            // The essential flag is !linkState: a request to turn the link off still runs after
            // Dispose begins, while a request to turn it on is dropped. The audio link, ringer,
            // hook state and ready state follow the same rule.
            EnqueueSequentialAction(() =>
            {
                SetCommunicationLinkState(linkState);
            }, "SetCommunicationLinkState", !linkState);
        }
        
        private void SetCommunicationLinkState(bool linkState)
        {
            if (m_deviceService == null)
                return;

            lock (m_knownDevices)
            {
                foreach (JabraDeviceWrapper device in m_knownDevices.Values)
                {
                    // Devices without communication-link support are skipped rather than sent the
                    // command.
                    if (device.IsCommunicationLinkSupported)
                    {
                        device.SetCommunicationLinkState(linkState);
                    }
                }
            }
        }

        internal void SetAudioLinkStateAsync(bool linkState)
        {
            if (m_deviceService == null)
                return;

            EnqueueSequentialAction(() =>
            {
                SetAudioLinkState(linkState);
            }, "SetAudioLinkState", !linkState);
        }

        private void SetAudioLinkState(bool linkState)
        {
            if (m_deviceService == null)
                return;

            lock (m_knownDevices)
            {

                foreach (JabraDeviceWrapper device in m_knownDevices.Values)
                {
                    if (device.IsAudioLinkSupported)
                    {
                        device.SetAudioLinkState(linkState);
                    }
                }
            }
        }

        internal void SetRingerAsync(bool ringing)
        {
            if (m_deviceService == null)
                return;

            EnqueueSequentialAction(() =>
            {
                SetRinger(ringing);
            }, "SetRinger", !ringing);
        }

        private void SetRinger(bool ringing)
        {
            if (m_deviceService == null)
                return;

            lock (m_knownDevices)
            {
                foreach (JabraDeviceWrapper device in m_knownDevices.Values)
                {
                    // Unlike the link setters, the ringer command goes to every device without a
                    // support check.
                    device.SetRinger(ringing);
                }
            }
        }

        internal void SetCallerIdAsync(string callerId)
        {
            if (m_deviceService == null)
                return;

            // Caller id is always non-essential, so it is never sent once shutdown has begun.
            EnqueueSequentialAction(() =>
            {
                SetCallerId(callerId);
            }, "SetCallerId", false);
        }

        private void SetCallerId(string callerId)
        {
            if (m_deviceService == null)
                return;

            lock (m_knownDevices)
            {
                foreach (JabraDeviceWrapper device in m_knownDevices.Values)
                {
                    device.SetCallerId(callerId);
                }
            }
        }

        internal void SetHookStateAsync(bool hookState)
        {
            if (m_deviceService == null)
                return;

            EnqueueSequentialAction(() =>
            {
                SetHookState(hookState);
            }, "SetHookState", !hookState);
        }

        private void SetHookState(bool hookState)
        {
            if (m_deviceService == null)
                return;

            lock (m_knownDevices)
            {
                foreach (JabraDeviceWrapper device in m_knownDevices.Values)
                {
                    device.SetHookState(hookState);
                }
            }
        }

        internal void LockAsync()
        {
            if (m_deviceService == null)
                return;

            // Locking and unlocking are always queued as essential, so they still reach the
            // devices during shutdown.
            EnqueueSequentialAction(() =>
            {
                Lock();
            }, "Lock", true);
        }

        /// <summary>
        /// Locks the devices
        /// </summary>
        /// <returns>true if there is a device to be locked, false otherwise</returns>
        internal bool Lock()
        {
            // Can also be called directly for a synchronous answer; it then runs on the caller's
            // thread and is serialized with the worker only by the m_knownDevices lock.
            if (m_deviceService == null)
                return false;

            bool result = false;
            lock (m_knownDevices)
            {
                foreach (JabraDeviceWrapper device in m_knownDevices.Values)
                {
                    // Every device is asked to lock even after one succeeds; result is true if any
                    // returned true, so two devices returning false and then true give true.
                    if (device.Lock())
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        internal void UnLockAsync()
        {
            if (m_deviceService == null)
                return;

            EnqueueSequentialAction(() =>
            {
                UnLock();
            }, "UnLock", true);
        }

        /// <summary>
        /// UnLocks the devices
        /// </summary>
        private void UnLock() {
            if (m_deviceService == null)
                return;

            lock (m_knownDevices)
            {
                foreach (JabraDeviceWrapper device in m_knownDevices.Values)
                {
                    device.UnLock();
                }
            }
        }

        internal bool AnyDeviceConnected
        {
            get
            {
                // Reads Count without the m_knownDevices lock; it is false when there are no
                // devices, including before Initialize has run.
                return (m_knownDevices.Count != 0);
            }
        }

        internal void SetSoftPhoneReadyAsync(bool isReady)
        {
            // Checks the integration service rather than the device service, because this step
            // only changes the client state.
            if (m_integrationService == null)
                return;

            EnqueueSequentialAction(() =>
            {
                SetSoftPhoneReady(isReady);
            }, "SetSoftPhoneReadyAsync", !isReady);
        }

        private void SetSoftPhoneReady(bool isReady)
        {
            lock (m_integrationServiceLock)
            {
                try
                {
                    var integrationService = m_integrationService;
                    if (integrationService == null)
                        return;

                    // A repeated request for the current state sends nothing.
                    if (m_isSoftPhoneReady == isReady)
                        return;

                    m_isSoftPhoneReady = isReady;

                    // Ready maps to STATE_IDLE and not ready to STATE_NOT_READY; no other client
                    // state is set here.
                    var clientState = isReady ? ClientStateId.STATE_IDLE : ClientStateId.STATE_NOT_READY;

                    m_logger.Trace("Integration service: Set client state");
                    integrationService.ClientState = clientState;                    
                    m_logger.Trace("Integration service: Set client state done");
                    
                    // The device names are sent again after each real state change.
                    SetSoftPhoneAudioDevices();
                }
                catch (Exception ex)
                {
                    //ClientStateId.RINGING fails if settings are not set on jabra control panel
                    //ClientStateId.IN_CALL may fail on last devices. And fails sometimes for first call, though  IN_CALL is probably not even mandatory
                    m_logger.ErrorException("Jabra integration service", ex);
                }
            }
        }

        private void SetSoftPhoneAudioDevicesAsync()
        {
            if (m_integrationService == null)
                return;

            EnqueueSequentialAction(() =>
            {
                SetSoftPhoneAudioDevices();
            }, "SetSoftPhoneAudioDevices", false);
        }

        private void SetSoftPhoneAudioDevices()
        {
            if (m_integrationService == null)
                return;

            lock (m_knownDevices)
            {
                foreach (var device in m_knownDevices.Values)
                {
                    //In OmniCallMe we assume that there is just one jabra device (Actually we do not really support multiple parallel devices).
                    //In principal Jabra allows to attach multiple devices.
                    //In that case the phone would need to select the set of devices according to the user selection.

                    SetSoftPhoneAudioDevices(device.AudioDeviceName, device.AudioDeviceName, device.Name);
                    // Uses the first device the dictionary enumerates, with its audio device name
                    // for both input and output and its own name for call control; with no devices
                    // nothing is sent.
                    break; //Just hit first known device. 
                }
            }
        }

        private void SetSoftPhoneAudioDevicesAsync(string audioInputDeviceName, string audioOutputDeviceName, string callControllDeviceName)
        {
            if (m_integrationService == null)
                return;

            // Queues the three-name update as non-essential, so it is skipped once shutdown
            // begins.
            EnqueueSequentialAction(() =>
            {
                SetSoftPhoneAudioDevices(audioInputDeviceName, audioOutputDeviceName, callControllDeviceName);
            }, "SetSoftPhoneAudioDevices", false);
        }

        private void SetSoftPhoneAudioDevices(string audioInputDeviceName, string audioOutputDeviceName, string callControllDeviceName)
        {
            // This unlocked check only avoids taking the lock; the calls below use the local copy
            // taken under the lock.
            if (m_integrationService == null)
                return;

            lock (m_integrationServiceLock)
            {
                try
                {
                    var integrationService = m_integrationService;
                    if (integrationService == null)
                        return;

                    m_logger.Trace("Integration service: Set devices");                   

                    integrationService.AudioInputDeviceName = audioInputDeviceName;
                    integrationService.AudioOutputDeviceName = audioOutputDeviceName;
                    integrationService.CallControlDeviceName = callControllDeviceName;

                    m_logger.Trace("Integration service: Set devices done");
                }
                catch (Exception ex)
                {
                    //ClientStateId.RINGING fails if settings are not set on jabra control panel
                    //ClientStateId.IN_CALL may fail on last devices. And fails sometimes for first call, though  IN_CALL is probably not even mandatory
                    m_logger.ErrorException("Jabra integration service", ex);
                }
            }
        }

        internal bool IsSoundDeviceConnected(string soundDeviceName)
        {
            lock (m_knownDevices)
            {
                foreach (JabraDeviceWrapper device in m_knownDevices.Values)
                {
                    // Empty names are skipped because every string contains the empty string,
                    // which would make every device match.
                    if (!String.IsNullOrEmpty(device.AudioDeviceName))
                    {
                        // Matching is a case-sensitive substring test: a name of "ABC" matches
                        // "Headset (ABC)" but not "headset (abc)".
                        if (soundDeviceName.Contains(device.AudioDeviceName))
                        {
                            return true;
                        }
                    }
                    // The device's own name is tried as a second match when its audio device name
                    // is empty or does not occur.
                    if (!String.IsNullOrEmpty(device.Name))
                    {
                        if (soundDeviceName.Contains(device.Name))
                        {
                            return true;
                        }
                    }
                }
            }
            // Reached when no known device's names occur in soundDeviceName, including when no
            // devices are known.
            return false;
        }
        #endregion

    }

    #region EventArgs
    /// <summary>
    /// Event data for HookPressed: the reporting device's product id and whether its hook is off,
    /// both set by the constructor.
    /// </summary>
    class GnNetcomHookEventArgs : EventArgs
    {
        internal GnNetcomHookEventArgs(int productId, bool hookOff)
        {
            ProductId = productId;
            HookOff = hookOff;
        }

        internal int ProductId
        {
            get;
            set;
        }

        internal bool HookOff
        {
            get;
            set;
        }
    }
    #endregion

}
