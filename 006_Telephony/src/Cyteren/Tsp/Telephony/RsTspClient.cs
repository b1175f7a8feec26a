/*
 * Keeps a duplex WCF connection over a named pipe to a local registry service, passing in the
 * callback object so that the service can call back. Callers can ask the service for the list of
 * connected clients. The constructor connects once and starts a timer that checks the link every
 * minute with KeepAlive and reconnects through Connect when the link is missing or reset. Connect,
 * Disconnect, KeepAlive, GetClients and the timer handler all lock on this object; Monitor locks
 * are reentrant, so Connect may call Disconnect while holding the lock. Failures are logged rather
 * than thrown, so an unreachable service leaves the client detached until a later tick succeeds.
 */
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Timers;
using NLog;
using UccWrapper.UccRegistryServiceReference;

namespace Cyteren.Tsp.Telephony
{
    internal class RsTspClient : IDisposable 
    {
        private static Logger log = LogManager.GetLogger("RsTspClient");

        /// <summary>
        /// Callback object wrapped in the InstanceContext of each proxy that Connect creates; it
        /// must be set before Connect runs.
        /// </summary>
        private IUccClientRegistryCallback _client;
        private UccClientRegistryClient m_server = null;
        private Timer _reconnectTimer = null;
        /// <summary>
        /// Set true only at the end of a successful Connect, and cleared when Disconnect runs or
        /// KeepAlive finds the callback gone.
        /// </summary>
        private bool m_attached = false;

        private void OnReconnectTimer(object sender, ElapsedEventArgs e)
        {
            lock (this)
            {
                try
                {
                    // Short-circuit order means KeepAlive is asked only when a proxy exists and is
                    // attached, so a detached client reconnects without a service round trip.
                    if (m_server == null || !m_attached || !KeepAlive())
                    {
                        Connect();
                    }
                }
                catch (Exception exception)
                {
                    // Errors are only logged; the next tick tries again.
                    log.ErrorException("OnReconnectTimer: Error while checking TSP registry service connection.", exception);
                }
            }
        }

        private void Connect()
        {
            NetNamedPipeBinding pipeBinding = null;
            EndpointAddress pointAddress = null;
            InstanceContext instancecontext = null;

            lock (this)
            {
                Exception exception = null;
                try
                {
                    log.Trace("Connect: Connecting to the TSP registry service...");

                    var pipeFactoryDestination = new Uri("net.pipe://localhost/cyteren/UccApiRegistryService");
                    log.Trace("CreateProxy: Creating proxy for WCF service at {0}", pipeFactoryDestination);

                    instancecontext = new InstanceContext(_client);

                    // new binding
                    pipeBinding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport);
                    // The pipe uses transport security with messages both encrypted and signed;
                    // the service's binding must match for the channel to open.
                    pipeBinding.Security.Transport.ProtectionLevel = ProtectionLevel.EncryptAndSign;

                    var addrHeaders =  new AddressHeader[] { };
                    pointAddress = new EndpointAddress(pipeFactoryDestination, addrHeaders);
                    // An existing proxy is closed before a new one replaces it, so at most one
                    // proxy is held at a time.
                    if (m_server != null)
                    {
                        Disconnect();
                    }
                    var client = new UccClientRegistryClient(instancecontext, pipeBinding, pointAddress);
                    m_server = client;
                    
                    // RegisterCallback is sent only when the service reports no callback
                    // registered for this channel.
                    if (!client.IsCallbackRegistered())
                    {
                        m_server.RegisterCallback();
                    }
                    m_attached = true;
                }
                catch (Exception ex)
                {
                    exception = ex;
                    log.ErrorException("Connect: Failed to connect to TSP registry service.", exception);
                    // On any failure the half-built proxy is dropped and m_server is set to null,
                    // so the next timer tick calls Connect again.
                    Disconnect();
                }
            }
        }

        private void Disconnect()
        {
            lock (this)
            {
                Exception exception = null;
                try
                {
                    log.Trace("Disconnect: Disconnecting from TSP registry service...");
                    // Cleared first, so the client counts as detached even if closing fails.
                    m_attached = false;
                    if (m_server != null)
                    {
                        try
                        {
                            m_server.Close();
                        }
                        catch (Exception)
                        {
                            // Close can throw on a faulted channel; Abort then tears the channel
                            // down without the closing handshake.
                            m_server.Abort();
                        }
                    }
                    m_server = null;
                }
                catch (Exception ex)
                {
                    exception = ex;
                    log.ErrorException("Disconnect: Failed to disconnect from TSP registry service.", exception);
                }
            }
        }

        // Checks if the connection is alive
        private bool KeepAlive()
        {
            lock (this)
            {
                Exception exception = null;
                try
                {
                    if (m_server != null)
                    {
                        // A false result marks the client detached, and OnReconnectTimer then
                        // calls Connect.
                        m_attached = m_server.IsCallbackRegistered();

                        if (!m_attached)
                        {
                            log.Info("KeepAlive: Connection to TSP registry service has been reset.");
                        }
                    }
                    else
                    {
                        m_attached = false;
                    }
                }
                catch (Exception ex)
                {
                    exception = ex;
                    log.ErrorException("KeepAlive: Failure communicating with the TSP registry service.", exception);
                    m_attached = false;
                }
            }

            // Returns false when no proxy exists or when the service call failed.
            return m_attached;
        }

        public RsTspClient(IUccClientRegistryCallback client)
        {
            log.Trace("RsTspClient: RsTspClient initializing...");

            _client = client;
            // A failed first connect is logged and swallowed, so construction still succeeds and
            // the timer retries after 60 seconds.
            Connect();

            // Elapsed runs on a thread pool thread; the handler's lock(this) serializes it with
            // the other members.
            _reconnectTimer = new Timer(60000); // Perform a healthcheck every minute
            _reconnectTimer.Elapsed += OnReconnectTimer;
            _reconnectTimer.Enabled = true;

            log.Trace("RsTspClient: RsTspClient initialized.");
        }

        private void Shutdown()
        {
            log.Trace("RsTspClient: RsTspClient going down...");

            // The timer is stopped and closed before Disconnect drops the proxy.
            _reconnectTimer.Enabled = false;
            _reconnectTimer.Close();
            _reconnectTimer = null;

            Disconnect();

            log.Trace("RsTspClient: RsTspClient is down.");
        }
        
        public List<UccClientInformation> GetClients()
        {
            lock (this)
            {
                Exception exception = null;
                // Always returns a list: empty when not connected or when the service call fails,
                // otherwise a copy of the entries in the returned array.
                var uccClientInformations = new List<UccClientInformation>();
                try
                {
                    if (m_server != null)
                    {
                        var clientInformations = m_server.GetClients();
                        for (var index = 0; index < clientInformations.Length; index++)
                        {
                            var clientInformation = clientInformations[index];
                            uccClientInformations.Add(clientInformation);
                        }
                    }
                    else
                    {
                        log.Trace("GetClients: Called while not connected.");
                    }
                }
                catch (Exception ex)
                {
                    exception = ex;
                    log.ErrorException("GetClients: Failure calling TSP registry service.", exception);
                }

                return uccClientInformations;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the disposing path shuts down; no finalizer is declared.
                Shutdown();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
