// Stand-in for Add-in Express (AddinExpress.MSO), the framework that loads an Office add-in into
// its host. The host (Outlook) is not rebuilt: ConnectToHost and DisconnectFromHost do what the
// host does when it loads and unloads the add-in, raising the module's start-up and shut-down
// events in the framework's order. An exception that a handler throws goes to OnError.
using System;
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);

    public delegate void ADXError_EventHandler(ADXErrorEventArgs e);

    public class ADXErrorEventArgs : EventArgs
    {
        public ADXErrorEventArgs(Exception error)
        {
            ADXError = error;
        }

        public Exception ADXError { get; private set; }
        public bool Handled { get; set; }
    }

    public class ADXAddinModule : Component
    {
        public ADXAddinModule()
        {
            CurrentInstance = this;
        }

        /// <summary>The module the host loaded last.</summary>
        public static ADXAddinModule CurrentInstance { get; private set; }

        /// <summary>The host's application object, set while the host has the add-in loaded.</summary>
        public object HostApplication { get; private set; }

        public event ADXEvents_EventHandler AddinInitialize;
        public event ADXEvents_EventHandler AddinStartupComplete;
        public event ADXEvents_EventHandler AddinBeginShutdown;
        public event ADXEvents_EventHandler AddinFinalize;
        public event ADXError_EventHandler OnError;

        /// <summary>The host loads the add-in: initialize, then start-up complete.</summary>
        public void ConnectToHost(object hostApplication)
        {
            HostApplication = hostApplication;
            Raise(AddinInitialize);
            Raise(AddinStartupComplete);
        }

        /// <summary>The host unloads the add-in: begin shutdown, then finalize.</summary>
        public void DisconnectFromHost()
        {
            Raise(AddinBeginShutdown);
            Raise(AddinFinalize);
            HostApplication = null;
        }

        private void Raise(ADXEvents_EventHandler handler)
        {
            if (handler == null)
                return;
            try
            {
                handler(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                var onError = OnError;
                if (onError == null)
                    throw;
                onError(new ADXErrorEventArgs(e));
            }
        }
    }
}
