using System;
using System.Collections.Generic;
using NLog;
using UccWrapper.UccRegistryServiceReference;

namespace Cyteren.Tsp.Telephony
{
    /// <summary>
    /// Holds one line per Windows user whose UC Client the registry service knows. It gets the
    /// clients from the registry through RsTspClient and, as the registry's callback, hears of
    /// clients that register, change or go away. TAPI learns of a new line by LINE_CREATE and
    /// of a client going away by its line going out of service.
    /// </summary>
    internal class LineManager : IUccClientRegistryCallback, IDisposable
    {
        private static Logger log = LogManager.GetLogger("LineManager");

        private CallManager m_CallManager;
        /// <summary>
        /// TAPI's LINEEVENT procedure for LINE_CREATE and its handle of this provider.
        /// </summary>
        private nint m_LineCreateProc;
        private nint m_ProviderHandle;
        /// <summary>
        /// Shared by all lines, so TAPI callbacks are serialized across them.
        /// </summary>
        private object m_CallbackMonitor = new object();
        private IDictionary<nint, Line> m_Lines = new Dictionary<nint, Line>();
        private uint m_LineCounter;
        private RsTspClient m_RsTspClient;

        public LineManager(CallManager callManager, nint lineCreateProc, nint providerHandle)
        {
            m_CallManager = callManager;
            m_LineCreateProc = lineCreateProc;
            m_ProviderHandle = providerHandle;
            m_RsTspClient = new RsTspClient(this);

            foreach (UccClientInformation wcInfo in m_RsTspClient.GetClients())
            {
                AddLine(wcInfo);
            }
        }

        /// <summary>
        /// Gets a line by its handle (HDRVLINE).
        /// </summary>
        public Line this[nint lineHandle]
        {
            get
            {
                lock (this)
                {
                    if (!m_Lines.ContainsKey(lineHandle))
                    {
                        throw new TapiException($"Invalid line handle 0x{lineHandle:X8}", TapiException.Result.InvalidLineHandle);
                    }
                    return m_Lines[lineHandle];
                }
            }
        }

        private unsafe Line AddLine(UccClientInformation wcInfo)
        {
            nint lineHandle = (nint)(++m_LineCounter);
            Line line = new Line(lineHandle, wcInfo, m_CallbackMonitor, m_CallManager, m_RsTspClient);
            m_Lines.Add(lineHandle, line);

            // TAPI answers LINE_CREATE with TSPI_providerCreateLineDevice, which gives the line
            // its device id.
            if (m_LineCreateProc != 0)
            {
                Module1.LineEvent(m_LineCreateProc, null, null, (uint)LINE_MESSAGE.LINE_CREATE, (nuint)m_ProviderHandle, (nuint)lineHandle, 0);
            }
            return line;
        }

        private Line FindLine(UccClientInformation wcInfo)
        {
            foreach (Line line in m_Lines.Values)
            {
                if (string.Equals(line.WcInfo.WindowsUserName, wcInfo.WindowsUserName, StringComparison.OrdinalIgnoreCase))
                {
                    return line;
                }
            }
            return null;
        }

        private unsafe void UpdateLine(UccClientInformation wcInfo, bool clientStarted)
        {
            lock (this)
            {
                Line line = FindLine(wcInfo);
                if (line == null)
                {
                    if (clientStarted)
                    {
                        AddLine(wcInfo);
                    }
                    return;
                }
                line.UpdateWcInfo(wcInfo, clientStarted);
                line.FireEvent(null, (uint)LINE_MESSAGE.LINE_LINEDEVSTATE,
                    (uint)(clientStarted ? LINEDEVSTATE.LINEDEVSTATE_INSERVICE : LINEDEVSTATE.LINEDEVSTATE_OUTOFSERVICE), 0, 0);
            }
        }

        public void ClientRegistered(UccClientInformation UccClientInformation)
        {
            log.Trace("ClientRegistered: {0}", UccClientInformation);
            UpdateLine(UccClientInformation, true);
        }

        public void ClientChanged(UccClientInformation UccClientInformation)
        {
            log.Trace("ClientChanged: {0}", UccClientInformation);
            UpdateLine(UccClientInformation, true);
        }

        public void ClientUnregistered(UccClientInformation UccClientInformation)
        {
            log.Trace("ClientUnregistered: {0}", UccClientInformation);
            UpdateLine(UccClientInformation, false);
        }

        /// <summary>
        /// Stops the registry connection and closes the lines, which drops their connections to
        /// the UC Clients. A line keeps its call table, which a reset still running may clear.
        /// </summary>
        public void Dispose()
        {
            m_RsTspClient.Dispose();
            lock (this)
            {
                foreach (Line line in m_Lines.Values)
                {
                    line.Close();
                }
                m_Lines.Clear();
            }
        }
    }
}
