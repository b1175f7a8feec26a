/*
 * Wraps a UccSipUserAgent so that it registers one SIP account and keeps trying other server
 * addresses when registration fails. Login builds an ordered list of candidate addresses and
 * registers with the first one. The agent's registration callback then moves through that list on
 * timeout-like failures, for up to three full passes, re-creating the account each time and
 * passing each state change on to SipRegistrationChanged subscribers. The trial list doubles as
 * the lock shared by Login, Logout and that callback. The remaining members forward call, DTMF and
 * device operations to the agent, and the chosen camera is stored by name in the application
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using System.Net;
using System.Net.NetworkInformation;

using UccSipPhone;
using NLog;

namespace UccAPI
{
  internal class UccSipClient
  {
    private static Logger m_logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Number of full passes over the trial list before the search gives up. With two addresses
    /// this allows six registration attempts in total.
    /// </summary>
    private const int maxLoopCount = 3;

    internal UccSipClient(int logLevel, bool logSipMessages, bool recordAudio)
    {
      m_logger.Info("Create SIP User Agent, rtp start port {0}, rtp port range {1}", 10000, 10000);

      string userAgent = string.Format("CYTEREN UCC (win) v{0}", AssemblyInfo.versionStringExt);

      // The RTP start port and port range are both 10000, the same literals the log line above
      // reports. If either is changed, the log message must be changed with it.
      m_sipUserAgent = new UccSipUserAgent(10000, 10000, logLevel, logSipMessages, recordAudio, userAgent);
      this.m_accountId = 0;
      this.m_registered = false;
      this.m_usingTls = false;

      this.m_sipDeviceName = "";

      // Runs after the agent exists because it queries the agent for cameras. It applies the
      // camera saved in the settings before any call can start.
      ReadAndApplyVideoDeviceSettings();

      // The handler is attached after construction, so no registration can start before Login adds
      // an account.
      m_sipUserAgent.SipRegistrationStateChangedEvent += new UccSipPhone.SipRegistrationStateChangedEventHandler(SipRegistrationStateChangedEvent);
    }

    internal void ConfigureLogging(int logLevel, bool logSipMessages, bool recordAudio)
    {
      m_sipUserAgent.ConfigureLogging(logLevel, logSipMessages, recordAudio);
    }

    // serveraddress from UccSipLoginTrial
    public delegate void SipRegistrationStateChangedEventHandler(bool registered, int statusCode, string statusMessage, string serverAddress);
    /// <summary>
    /// Raised with the address that was being tried, so a caller can later pass a successful
    /// address back into Login as lastSuccessfulServerAddress.
    /// </summary>
    internal event SipRegistrationStateChangedEventHandler SipRegistrationChanged;

    /// <summary>
    /// Ordered candidates built by Login. The list is also the lock object, which keeps Login,
    /// Logout and the registration callback from interleaving.
    /// </summary>
    private List<UccSipLoginTrial> m_loginTrials = new List<UccSipLoginTrial>();
    /// <summary>
    /// Index into m_loginTrials of the address currently being registered.
    /// </summary>
    private int m_currentLoginTrial;
    /// <summary>
    /// Number of completed passes over m_loginTrials during the current search, compared with
    /// maxLoopCount.
    /// </summary>
    private int m_loopCount;

    /// <summary>
    /// Called by the user agent. While m_searchingServerAddress is set, failures with a
    /// timeout-like status move on to the next candidate instead of being reported as final. Every
    /// other case is forwarded unchanged to SipRegistrationChanged.
    /// </summary>
    private void SipRegistrationStateChangedEvent(int accountId, bool registered, int statusCode, string statusMessage)
    {
      // Holds the same lock as Login and Logout, so a callback cannot see a half-built trial list
      // or an account id that is being replaced.
      lock (m_loginTrials)
      {
        m_logger.Info("SIP registration changed for account {0}. Registered: {1}. Status code: {2}. Message: {3}", accountId, registered, statusCode, statusMessage);

        // Ignore remaining events of deleted accounts
        if (accountId != m_accountId)
          return;

        m_registered = registered;

        if (m_registered)
        {
          // The first success ends the search, so later registration changes are forwarded without
          // any retry handling. m_currentServerAddress still names the address that succeeded and
          // is the one reported below.
          if (m_searchingServerAddress) // 200 OK
          {
            m_searchingServerAddress = false;

            m_logger.Info("Success: Server: {0}, port: {1}, realm: {2}, user: {3}, TLS: {4}",
                          m_loginTrials[m_currentLoginTrial].ServerAddress, m_connectionSettings.SipPort, m_connectionSettings.SipRealm, m_connectionSettings.PhoneName, m_loginTrials[m_currentLoginTrial].UseTls);
          }
        }
        else if (m_searchingServerAddress)
        {
          // Abort if answer to registration was NOT simply a timeout

          bool isTimeoutResponse = false;

          // Only these four codes lead to trying another address. Any other failure, such as a
          // rejected password, falls through and is reported as final while the search flag stays
          // set.
          switch (statusCode)
          {
            case /* Not Found     */ 404:
            case /* Request Timeout */ 408:
            case /* Service Unavailable */ 503:
            case /* Gateway Timeout */ 504:
              isTimeoutResponse = true;
              break;
          }

          if (!isTimeoutResponse)
          {
            m_logger.Trace("Abort retry loop");
          }
          else
          {
            // With a single candidate there is nothing else to try, so the failure falls through
            // to the forward at the end.
            if (m_loginTrials.Count > 1)
            {
              m_currentLoginTrial++;
              // Wrapping to index 0 completes one pass. For example, with two addresses the search
              // gives up on the sixth failure, when m_loopCount reaches 3.
              if (m_currentLoginTrial >= m_loginTrials.Count)
              {
                m_currentLoginTrial = 0;

                m_loopCount++;
                if (m_loopCount >= maxLoopCount)
                {
                  m_logger.Warn("Could not register SIP client on any server address.");
                  m_searchingServerAddress = false;
                  // The search flag is cleared before the failure is reported, so any later events
                  // for this account are forwarded directly.
                  SipRegistrationChanged(registered, statusCode, statusMessage, this.m_currentServerAddress);
                  return;
                }
              }

              // The old account is removed before the next one is added. Setting the id to 0 makes
              // any late events from the removed account fail the accountId check above.
              m_sipUserAgent.RemoveAccount(m_accountId);
              m_accountId = 0;
              m_usingTls = false;

              m_currentServerAddress = m_loginTrials[m_currentLoginTrial].ServerAddress;
              m_usingTls = m_loginTrials[m_currentLoginTrial].UseTls;

              m_logger.Info("Try server address {0} ({1}/{2}, loop {3}/{4})",
                            m_loginTrials[m_currentLoginTrial].ServerAddress, 
                            m_currentLoginTrial + 1, 
                            m_loginTrials.Count,
                            m_loopCount + 1,
                            maxLoopCount);

              m_logger.Info("Add SIP account. Server: {0}, port: {1}, realm: {2}, user: {3}, TLS: {4}", 
                            m_loginTrials[m_currentLoginTrial].ServerAddress, 
                            m_connectionSettings.SipPort, 
                            m_connectionSettings.SipRealm, 
                            m_connectionSettings.PhoneName, 
                            m_loginTrials[m_currentLoginTrial].UseTls);

              // find the correct own IP first
              string ownIp = string.Empty;
              try
              {
                // If this lookup throws, ownIp stays an empty string and is still passed to
                // SetOwnIp below.
                ownIp = NetworkInterfaceHelper.GetBestOwnIp(m_loginTrials[m_currentLoginTrial].ServerAddress);
              }
              catch (Exception e)
              {
                m_logger.ErrorException("GetBestInterface", e);
              }

              m_logger.Info("Set own IP for transport: {0}", ownIp);
              m_sipUserAgent.SetOwnIp(ownIp, m_loginTrials[m_currentLoginTrial].UseTls);


              // AddAccount writes the new id into m_accountId through the ref parameter, and that
              // id is what later callbacks are matched against.
              m_sipUserAgent.AddAccount(m_connectionSettings.PhoneName,
                                        m_loginTrials[m_currentLoginTrial].ServerAddress,
                                        m_connectionSettings.SipRealm,
                                        m_connectionSettings.PhonePassword,
                                        m_connectionSettings.SipPort,
                                        ref m_accountId,
                                        m_loginTrials[m_currentLoginTrial].UseTls);


              // Raises the event with the fixed code 700, an empty message and the address now
              // being tried, instead of the failure's own code. The return skips the final forward
              // below.
              SipRegistrationChanged(registered, 700, string.Empty, m_loginTrials[m_currentLoginTrial].ServerAddress);
              return;
            }
          } // if (!isTimeoutResponse)
        } // if (m_searchingServerAddress)...

        // Reached on success, on a failure that is not a timeout, when only one address exists,
        // and whenever no search is running.
        SipRegistrationChanged(registered, statusCode, statusMessage, this.m_currentServerAddress);
      } // lock (m_loginTrials)
    }

    internal UccSipUserAgent SipUserAgent { get { return m_sipUserAgent; } }

    /// <summary>
    /// Replaces any existing account and starts a new search. It returns true once the first
    /// registration request has been issued, not when registration succeeds. The outcome arrives
    /// later through SipRegistrationChanged.
    /// </summary>
    internal bool Login(UccConnectionSettings settings, string lastSuccessfulServerAddress)
    {
      lock (m_loginTrials)
      {
        // Logout takes the same lock again, which is allowed because Monitor locks are reentrant.
        Logout();

        AdapterInfo.RefreshAdapterInfos();

        this.m_connectionSettings = settings;

        this.m_sipDeviceName = "SIP/" + m_connectionSettings.PhoneName;

        m_loginTrials.Clear();

        string ipOfHost = null;
        IPAddress ipv4 = null;
        // If NetworkHost is a literal IP address it is used as is. Otherwise the first address
        // from DNS is used, and a failed lookup leaves ipOfHost null, so no host-based priority is
        // applied.
        if (IPAddress.TryParse(settings.NetworkHost, out ipv4))
        {
          ipOfHost = settings.NetworkHost;
          m_logger.Info("Configured UCI network host IP: {0}", ipOfHost);
        }
        else
        {
          try
          {
            m_logger.Info("Resolve: {0}", settings.NetworkHost);
            IPHostEntry entry = Dns.GetHostEntry(settings.NetworkHost);
            if (entry.AddressList != null)
            {
              ipOfHost = entry.AddressList[0].ToString();
              m_logger.Info("IP of UCI network host: {0}", ipOfHost);
            }
            else
              m_logger.Warn("Could not resolve host address {0}.", settings.NetworkHost);
          }
          catch (Exception e)
          {
            m_logger.Warn("Could not resolve host address {0}. Exception: {1}", settings.NetworkHost, e);
          }
        }

        if (m_connectionSettings.AvailableServerAddresses != null)
        {
          HashSet<string> preferedSipAddresses = new HashSet<string>();
          HashSet<string> alreadyUsedAddresses = new HashSet<string>();

          int count = 1;
          foreach (string serverAddress in m_connectionSettings.AvailableServerAddresses)
          {
            preferedSipAddresses.Add(serverAddress);
          }

          // Builds the priority order. The host's own IP comes first, then the last successful
          // address, then the remaining addresses in their given order. For example, given the
          // list [B, A, C], a host resolving to A and last success C, the order becomes A, C, B.
          if (preferedSipAddresses.Contains(ipOfHost))
          {
            m_logger.Info("Prio {0}: IP of UCI host address: {1}", count++, ipOfHost);
            m_loginTrials.Add(new UccSipLoginTrial(ipOfHost, m_connectionSettings.UseSoftPhoneEncryption));
            alreadyUsedAddresses.Add(ipOfHost);
          }

          // The alreadyUsed check stops the host IP from being listed twice when it is also the
          // last successful address.
          if (preferedSipAddresses.Contains(lastSuccessfulServerAddress) && !alreadyUsedAddresses.Contains(lastSuccessfulServerAddress))
          {
            m_logger.Info("Prio {0}: Last successful address: {1}", count++, lastSuccessfulServerAddress);
            m_loginTrials.Add(new UccSipLoginTrial(lastSuccessfulServerAddress, m_connectionSettings.UseSoftPhoneEncryption));
            alreadyUsedAddresses.Add(lastSuccessfulServerAddress);
          }

          foreach (string serverAddress in m_connectionSettings.AvailableServerAddresses)
          {
            if (alreadyUsedAddresses.Contains(serverAddress) == false)
            {
              m_logger.Info("Prio {0}: Provided address: {1}", count++, serverAddress);
              m_loginTrials.Add(new UccSipLoginTrial(serverAddress, m_connectionSettings.UseSoftPhoneEncryption));
            }
          }
        }
        else
        {
          // Without a list of addresses, the configured host name itself is the only candidate. In
          // that case a timeout-like failure is reported immediately.
          m_loginTrials.Add(new UccSipLoginTrial(m_connectionSettings.NetworkHost, m_connectionSettings.UseSoftPhoneEncryption));
        }

        // Resets the search state that the registration callback advances.
        m_currentLoginTrial = 0;
        m_loopCount = 0;
        m_searchingServerAddress = true;

        m_currentServerAddress = m_loginTrials[m_currentLoginTrial].ServerAddress;
        m_usingTls = m_loginTrials[m_currentLoginTrial].UseTls;

        m_logger.Info("Try server address {0} ({1}/{2}, loop {3}/{4})",
                      m_loginTrials[m_currentLoginTrial].ServerAddress,
                      m_currentLoginTrial + 1,
                      m_loginTrials.Count,
                      m_loopCount + 1,
                      maxLoopCount);

        m_logger.Info("Add SIP account. Server: {0}, port: {1}, realm: {2}, user: {3}, TLS: {4}",
                      m_loginTrials[m_currentLoginTrial].ServerAddress,
                      m_connectionSettings.SipPort,
                      m_connectionSettings.SipRealm,
                      m_connectionSettings.PhoneName,
                      m_loginTrials[m_currentLoginTrial].UseTls);

        // find the correct own IP first
        string ownIp = string.Empty;
        // This block mirrors the retry path in the callback, which does the same steps for later
        // candidates.
        try
        {
          ownIp = NetworkInterfaceHelper.GetBestOwnIp(m_loginTrials[m_currentLoginTrial].ServerAddress);
        }
        catch (Exception e)
        {
          m_logger.ErrorException("GetBestInterface", e);
        }

        m_logger.Info("Set own IP for transport: {0}", ownIp);
        m_sipUserAgent.SetOwnIp(ownIp, m_loginTrials[m_currentLoginTrial].UseTls);


        m_sipUserAgent.AddAccount(m_connectionSettings.PhoneName,
                                  m_loginTrials[m_currentLoginTrial].ServerAddress,
                                  m_connectionSettings.SipRealm,
                                  m_connectionSettings.PhonePassword,
                                  m_connectionSettings.SipPort,
                                  ref m_accountId,
                                  m_loginTrials[m_currentLoginTrial].UseTls);
      }

      return true;
    }

    internal string SipDeviceNameWithPrefix { get { return m_sipDeviceName; } }
    internal string SipUserId { get { return m_connectionSettings.PhoneName; } }

    internal bool IsRegistered { get { return m_registered; } }

    internal bool IsUsingTLS { get { return m_usingTls; } }

    /// <summary>
    /// Does nothing when no account exists (id 0), which leaves the trial list and the other state
    /// untouched.
    /// </summary>
    internal void Logout()
    {
      lock (m_loginTrials)
      {
        if (this.m_accountId == 0)
          return;

        m_logger.Trace("Remove account");
        m_sipUserAgent.RemoveAccount(this.m_accountId);

        this.m_accountId = 0;
        this.m_registered = false;
        this.m_usingTls = false;

        this.m_sipDeviceName = string.Empty;

        // Clearing the search state here keeps a late callback from resuming the retry loop.
        this.m_loginTrials.Clear();
        this.m_currentLoginTrial = 0;
        this.m_loopCount = 0;
        this.m_searchingServerAddress = false;
      }
    }

    internal void AcceptCall(int accountId, int callId)
    {
      m_sipUserAgent.AnswerIncomingCall(accountId, callId);
    }

    internal void PlaceCall(string phoneNumber, bool videoCall)
    {
      // Builds the dial target from the number and the realm. For example, number 1234 with realm
      // R gives "1234@R". It uses the current account id even if registration has not completed.
      string dialAddress = phoneNumber + "@" + m_connectionSettings.SipRealm;
      m_sipUserAgent.PlaceCall(m_accountId, dialAddress, videoCall);
    }

    internal void Play2ndCallNotification(int accountId, int callId)
    {
      m_sipUserAgent.Play2ndCallNotification(accountId, callId);
    }

    internal void PlayDtmf(int callId, string dtmfString)
    {
      m_sipUserAgent.PlayDtmf(callId, dtmfString);
    }

    internal void HangupCall(int accountId, int callId)
    {
      m_sipUserAgent.HangupCall(accountId, callId);
    }

    internal void AddVideo(int callId, int width, int height, int fpsNum, int fpsDenum, uint bpsAverage, uint bpsMax)
    {
      m_sipUserAgent.AddVideo(callId, width, height, fpsNum, fpsDenum, bpsAverage, bpsMax);
    }

    internal void RemoveVideo(int callId)
    {
      m_sipUserAgent.RemoveVideo(callId);
    }

    internal void NextCallIsVideoCall(bool isVideoCall)
    {
      m_sipUserAgent.NextCallIsVideoCall(isVideoCall);
    }

    /// <summary>
    /// Exceptions from the agent are logged and swallowed here.
    /// </summary>
    internal void RefreshVoiceDevices()
    {
      m_logger.Trace("");
      try
      {
        m_sipUserAgent.RefreshVoiceDevices();
      }
      catch (Exception e)
      {
        m_logger.ErrorException("", e);
      }
    }

    /// <summary>
    /// Chooses the camera whose name matches the saved setting and falls back to index 0. The index
    /// stays 0 until a name match sets it. Once it holds a non-zero position, later matches are
    /// ignored.
    /// </summary>
    internal void ReadAndApplyVideoDeviceSettings()
    {
      List<UccSipVideoDevice> videoDevices = null;
      // The agent fills the list through the ref parameter. A null result means no devices, and
      // the method then changes nothing.
      this.m_sipUserAgent.GetAvailableVideoDevices(ref videoDevices);

      if (videoDevices == null)
        return; // no video device available

      int index = 0; // index of first device

      for (var i = 0; i < videoDevices.Count; i++)
      {
        var device = videoDevices[i];
        if (index == 0 && device.Name == Properties.Settings.Default.VideoCameraDevice)
          index = i;
      }

      // Applied even when nothing matched, so the first device becomes the active camera.
      m_sipUserAgent.SetVideoDevice(/* device index */ index);
    }


    /// <summary>
    /// Stores the active camera by name rather than by index, so the choice still holds if device
    /// order changes. The settings are written to the "audio.config" file under "UccClient".
    /// </summary>
    internal void SaveVideoDeviceSettings()
    {
      List<UccSipVideoDevice> videoDevices = null;
      this.m_sipUserAgent.GetAvailableVideoDevices(ref videoDevices);

      int currentDeviceId = 0;

      if (videoDevices.Count == 0)
        return; // no video devices available

      this.m_sipUserAgent.GetCurrentVideoDevice(ref currentDeviceId);

      // The range check keeps an out-of-range id from the agent from indexing past the list. In
      // that case the previously saved name is kept but the settings are still saved.
      if (currentDeviceId >= 0 && currentDeviceId < videoDevices.Count)
        Properties.Settings.Default.VideoCameraDevice = videoDevices[currentDeviceId].Name;

      UccSettingsUtils.UccSettingsLoader.SaveSettings(Properties.Settings.Default, "UccClient", "audio.config");
    }

    internal void GetCurrentVoiceDevices(ref int microphoneId, ref int speakersId)
    {
      this.m_sipUserAgent.GetCurrentVoiceDevices(ref microphoneId, ref speakersId);
    }

    /// <summary>
    /// The device is switched first and then persisted. Any exception from either step is logged
    /// and not passed to the caller.
    /// </summary>
    internal void SetVideoDevice(int videoDeviceId)
    {
      try
      {
        this.m_sipUserAgent.SetVideoDevice(/* device index */ videoDeviceId);

        SaveVideoDeviceSettings();
      }
      catch (Exception e)
      {
        m_logger.ErrorException("", e);
      }
    }

    internal void GetAvailableVideoDevices(ref List<UccSipVideoDevice> videoDevices)
    {
      try
      {
        this.m_sipUserAgent.GetAvailableVideoDevices(ref videoDevices);
      }
      catch (Exception e)
      {
        m_logger.ErrorException("", e);
      }
    }

    internal void GetCurrentVideoDevice(ref int videoDeviceId)
    {
      this.m_sipUserAgent.GetCurrentVideoDevice(ref videoDeviceId);
    }

    /// <summary>
    /// Returns the agent's result. If the agent throws, it returns 0, and width and height keep
    /// whatever values they held at that point.
    /// </summary>
    internal int ShowPreviewWindow(int captureDeviceId, ref int width, ref int height)
    {
      try
      {
        return this.m_sipUserAgent.ShowPreviewWindow(captureDeviceId, ref width, ref height);
      }
      catch (Exception e)
      {
        m_logger.ErrorException("", e);
      }
      return 0;
    }

    internal void ClosePreviewWindow(int captureDeviceId)
    {
      try
      {
        this.m_sipUserAgent.ClosePreviewWindow(captureDeviceId);
      }
      catch (Exception e)
      {
        m_logger.ErrorException("", e);
      }
    }
    internal void ClosePreviewWindow()
    {
      try
      {
        this.m_sipUserAgent.ClosePreviewWindow();
      }
      catch (Exception e)
      {
        m_logger.ErrorException("", e);
      }
    }


    #region private members

    private UccConnectionSettings m_connectionSettings;
    /// <summary>
    /// True from Login until the first success, a final failure, or Logout. It controls whether
    /// failures trigger the retry logic.
    /// </summary>
    private bool m_searchingServerAddress;
    private UccSipUserAgent m_sipUserAgent;
    /// <summary>
    /// 0 means no account. AddAccount assigns the real id, and the callback compares against it to
    /// drop stale events.
    /// </summary>
    private int m_accountId;
    private bool m_usingTls;
    private string m_sipDeviceName;
    private bool m_registered;
    /// <summary>
    /// The address reported with forwarded events. It starts empty, so an event that arrives before
    /// any Login reports an empty address.
    /// </summary>
    private string m_currentServerAddress = string.Empty;

    #endregion
  }
}
