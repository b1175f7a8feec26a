// Stand-in for the service factory and the device and integration services of the Jabra HID
// telephony API. No headset is attached: the device list stays empty and no device is ever added
// or removed. The integration service keeps what a client sets.
using System;
using System.Collections.Generic;

namespace JabraHidTelephonyApi
{
    public enum ClientStateId
    {
        STATE_NOT_READY,
        STATE_IDLE
    }

    public interface IDeviceService
    {
        IEnumerable<IHidTelephonyDevice> AvailableDevices { get; }
        event EventHandler<DeviceAddedEventArgs> DeviceAdded;
        event EventHandler<DeviceRemovedEventArgs> DeviceRemoved;
    }

    public interface IIntegrationService
    {
        void ConnectClient(Guid clientId, string applicationName, Version applicationVersion);
        void DisconnectClient(Guid clientId);
        ClientStateId ClientState { get; set; }
        bool IsInFocus { get; }
        event EventHandler FocusChanged;
        string AudioInputDeviceName { get; set; }
        string AudioOutputDeviceName { get; set; }
        string CallControlDeviceName { get; set; }
    }

    public static class ServiceFactory
    {
        public static IDeviceService CreateDeviceService()
        {
            return new DeviceService();
        }

        public static IIntegrationService CreateIntegrationService()
        {
            return new IntegrationService();
        }

        private class DeviceService : IDeviceService, IDisposable
        {
            public IEnumerable<IHidTelephonyDevice> AvailableDevices
            {
                get { return new IHidTelephonyDevice[0]; }
            }

            public event EventHandler<DeviceAddedEventArgs> DeviceAdded;
            public event EventHandler<DeviceRemovedEventArgs> DeviceRemoved;

            public void Dispose()
            {
            }
        }

        private class IntegrationService : IIntegrationService
        {
            private Guid? m_client;

            public void ConnectClient(Guid clientId, string applicationName, Version applicationVersion)
            {
                m_client = clientId;
            }

            public void DisconnectClient(Guid clientId)
            {
                if (m_client == clientId)
                {
                    m_client = null;
                }
            }

            public ClientStateId ClientState { get; set; }

            /// <summary>
            /// The only connected client always has the focus.
            /// </summary>
            public bool IsInFocus
            {
                get { return m_client.HasValue; }
            }

            public event EventHandler FocusChanged;

            public string AudioInputDeviceName { get; set; }
            public string AudioOutputDeviceName { get; set; }
            public string CallControlDeviceName { get; set; }
        }
    }
}
