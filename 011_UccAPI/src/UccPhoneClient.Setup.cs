/*
 * Sets up and tears down a phone client that links a SIP user agent with a UCI server proxy. The
 * constructor builds the SIP client, the sound players, the device wrappers and empty caches, and
 * routes their events and timers to handlers of this class. ConnectToUci takes a proxy, fetches a
 * request object for each request interface it provides and subscribes to the matching events
 * where the code does so. GetInitialData then uses those request objects to load mailboxes,
 * groups, line configuration, calls and conferences, and to start the remaining cache loads.
 * DisconnectFromUci reverses the subscriptions, stops timers and players, deletes downloaded
 * files, optionally hangs up calls and clears the request references, while dial settings from any
 * source all land in the one phone number converter.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Timers;
using System.Collections.Generic;
using System.Threading;

using de.cyteren.integration.uci.v30.client;
using System.Security.Cryptography.X509Certificates;

using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.messages.events;

using de.cyteren.integration.uci.java.v30.types;

using NLog;

using UccSipPhone;

namespace UccAPI
{
	public partial class UccPhoneClient : UciCallEvents, UciVoicemailListEvents, UciConferenceCallEvents, UciCdrDataEvents, UciGroupEvents, UciFaxListEvents, UciFaxEvents, UciRedirectEvents, UciPhoneEvents, UciCcbsCallEvents
	{
		/// <summary>
		/// Fires every 2000 ms once started. DisconnectFromUci also locks on this timer object
		/// while it resets the pending CDR event count, the oldest start date and the running flag,
		/// so those three values are changed together.
		/// </summary>
		private System.Timers.Timer m_cdrRefreshTimer = new System.Timers.Timer(2000);
		/// <summary>
		/// DateTime.MaxValue means no new entry is pending. DisconnectFromUci resets it to this
		/// value together with the event count.
		/// </summary>
		private DateTime m_oldestNewCdrEntryStartDate = DateTime.MaxValue;

		private BusyLightWrapper m_busyLightWrapper = new BusyLightWrapper();

		private UccRecordingFileType m_currentVoicemailPlaybackFileType = UccRecordingFileType.None;
		private TimeSpan m_currentVoicemailPlaybackTotalTime = new TimeSpan();
		private TimeSpan m_currentVoicemailPlaybackCurrentTime = new TimeSpan();
		/// <summary>
		/// No interval is given, so the System.Timers.Timer default of 100 ms applies until the
		/// interval is set elsewhere.
		/// </summary>
		private System.Timers.Timer m_voicemailPlaybackProgressTimer = new System.Timers.Timer();

		/// <summary>
		/// DisconnectFromUci stops this timer before it stops voicemail playback.
		/// </summary>
		private System.Timers.Timer m_AudioLinkDelayTimer = new System.Timers.Timer();

		/// <summary>
		/// These initial values hold until a ringing call is tracked.
		/// </summary>
		private int m_longestRingingCallId = -1;
		private int m_longestRingingAccountId = -1;
		private String m_longestRingingSipCallId = String.Empty;

		/// <summary>
		/// Fires every 2000 ms once started. As with the CDR timer, the timer object is the lock
		/// that guards its running flag and the set of boxes waiting to be cached.
		/// </summary>
		private System.Timers.Timer m_voicemailListRefreshTimer = new System.Timers.Timer(2000);
		private object m_voicemailListLoadCritSection = new object();

		/// <summary>
		/// These constructor arguments are only defaults. SetDialParameters and
		/// SetLineConfiguration overwrite the converter's properties later.
		/// </summary>
		private UccPhoneNumberConverter m_phoneNumberConverter = new UccPhoneNumberConverter( string.Empty, "721", "DE", 3);

		private object m_activeCallsLock = new Object();

		/// <summary>
		/// The logger is static, so every instance writes to the one logger that NLog names after
		/// this class.
		/// </summary>
		private static Logger m_logger = LogManager.GetCurrentClassLogger();

		public UccPhoneClient(UccServerConnection serverConnection, int logLevel, bool logSipMessages, bool recordAudio, string applicationName, Version applicationVersion)
		{
			m_logger.Trace( "");
			m_serverConnection = serverConnection;
			m_jabraDeviceServiceWrapper = new JabraDeviceServiceWrapper( applicationName, applicationVersion);
			m_proxy = null;
			m_allRequestsInitialized = false;

			// The SIP client must exist before the three sound players below, which are built on
			// it, and before its user agent events are wired up.
			m_sipClient = new UccSipClient( logLevel, logSipMessages, recordAudio);
			m_primaryPhone = string.Empty;
			m_phoneIds = new List<string>();

			m_ringingSoundPlayer = new UccSoundPlayer(m_sipClient);
			m_voicemailRecordingsPlayer = new UccSoundPlayer(m_sipClient);
			m_notificationSoundPlayer = new UccSoundPlayer(m_sipClient);
			m_downloadedRecordings = new Dictionary<string, string>();
			m_downloadedFaxes = new Dictionary<string, string>();

			// The busylight starts switched off, so no state from an earlier session stays lit.
			m_busyLightWrapper.BusyLightMode = UccBusyLightMode.UccBusylightOff;
			m_busyLightWrapper.LightOffAsync();

			// The user agent's call, registration, audio, TLS and video notifications reach this
			// class only through these handlers.
			m_sipClient.SipUserAgent.IncomingSipCallEvent += OnIncomingSipCall;
			m_sipClient.SipUserAgent.SipCallStateChangedEvent += OnSipCallStateChanged;
			m_sipClient.SipUserAgent.SipRegistrationStateChangedEvent += OnSipRegistrationStateChanged;
			m_sipClient.SipUserAgent.SipAudioStateChangedEvent += OnSipAudioStateChanged;
			m_sipClient.SipUserAgent.TlsStateChangedEvent += OnTlsStateChanged;
			m_sipClient.SipUserAgent.SipVideoStateChangedEvent += SipUserAgent_SipVideoStateChangedEvent;

			m_jabraDeviceServiceWrapper.HookPressed += OnJabraHookPressedEvent;
			m_jabraDeviceServiceWrapper.DeviceListChanged += OnJabraDeviceListChanged;

			m_mailboxInfos = new List<UccMailbox>();
			m_groupSettings = new List<UccGroupSetting>();
			m_groupIds = new HashSet<Int32>();
			m_groupNameDictionary = new Dictionary<string, string>();
			m_cdrs = new List<UccCallListEntry>();
			m_redialList = new List<UccRedialInfo>();
			m_voicemails = new List<UccVoicemailListEntry>();
			m_voicemailBoxesToCache = new HashSet<string>();
			// The handler is attached here, but the timer is not started in this constructor.
			m_voicemailListRefreshTimer.Elapsed += OnVoicemailListRefreshTimer_Elapsed;
			m_monitorings = new List<UccMonitorListEntry>();
			m_faxes = new List<UccFaxListEntry>();
			m_redirections = new List<RedirectSetting>();
			m_activeUciCalls = new List<UccCallInternal>();

			m_uciCallIdDictionary = new Dictionary<string, UccCallInternal>();
			m_activeSipCalls = new List<UccSipCallInfo>();

			m_sipCallId2SipCallInfoDictionary = new Dictionary<string, UccSipCallInfo>();
			m_uciCallId2SipCallInfoDictionary = new Dictionary<string, UccSipCallInfo>();

			m_conferenceRooms = new List<UccConferenceRoomInternal>();
			m_conferenceRoomDictionary = new Dictionary<string, UccConferenceRoomInternal>();

			m_sentFaxes = new Dictionary<string, UccFax>();

			m_tempFaxPdfFiles = new Dictionary<string, string>();
			m_tempFaxTextFiles = new Dictionary<string, string>();

			

			// This is the same default path that SetRingingSound falls back to.
			m_ringingSound = UccUtils.ApplicationPath() + "Ringing.wav";
			m_isRinging = false;

			m_voicemailRecordingsPlayer.PlaybackStopped += OnVoicemailRecordingsPlayer_PlaybackStopped;
			m_voicemailPlaybackProgressTimer.Elapsed += OnVoicemailPlaybackProgressTimer_Elapsed;

			m_AudioLinkDelayTimer.Elapsed += OnAudioLinkDelayTimer_Elapsed;

			m_cdrRefreshTimer.Elapsed += m_cdrRefreshTimer_Elapsed;

			// Runs last, after the SIP client, the sound players and the device wrappers all
			// exist.
			ReadAndApplyVoiceDeviceSettings();
		}

		public void Dispose()
		{
			// Each teardown step has its own try block, so a failure in one still lets the later
			// ones run.
			try
			{
				m_busyLightWrapper.BusyLightMode = UccBusyLightMode.UccBusylightOff;
				m_busyLightWrapper.UseBusylight = false;
				m_busyLightWrapper.Dispose();
			}
			catch( Exception e)
			{
				m_logger.ErrorException( "", e);
			}

			// The wrapper is set to null after disposal, so a second Dispose call skips this
			// block.
			if (m_jabraDeviceServiceWrapper != null)
			{
				try
				{
					m_jabraDeviceServiceWrapper.HookPressed -= OnJabraHookPressedEvent;
					m_jabraDeviceServiceWrapper.UnLockAsync();
					m_jabraDeviceServiceWrapper.Dispose();
					m_jabraDeviceServiceWrapper = null;
				}
				catch (Exception e2)
				{
					m_logger.ErrorException("", e2);
				}
			}

			try
			{
				TerminateSennheiserSdkConnection();
			}
			catch (Exception e3)
			{
				m_logger.ErrorException("", e3);
			}
		}


		internal void ConfigureLogging( int logLevel, bool logSipMessagegs, bool recordAudio)
		{
			m_sipClient.ConfigureLogging( logLevel, logSipMessagegs, recordAudio);
		}

		internal void SetRingingSound( bool playRingingSound, string soundFile)
		{
			// There are three outcomes. Disabled gives an empty path. An existing file ending in
			// .wav (checked without regard to case, so "Bell.WAV" passes) is used as given.
			// Anything else, including a null or empty name, falls back to the default file.
			if (playRingingSound == false)
			{
				m_ringingSound = String.Empty;
				m_logger.Trace( "Ringing: Disabled by configuration");
			}
			else
			{
				if (String.IsNullOrEmpty( soundFile) == false)
				{
					string soundFileLower = soundFile.ToLower();

					if (soundFileLower.EndsWith( ".wav") == false)
					{
						m_logger.Trace( "Ringing: configured sound file is not a wav file. Ignore {0}", soundFile);
						soundFile = String.Empty;
					}
					else
					{
						// A .wav name that does not exist only logs a warning and then takes the
						// default path below.
						if (File.Exists( soundFile))
						{
							m_logger.Trace( "Ringing: Use configured sound file {0}", soundFile);
							m_ringingSound = soundFile;
							return;
						}
						else
						{
							m_logger.Warn( "Ringing: Did not find configured sound file {0}", soundFile);
						}
					}
				}

				m_ringingSound = UccUtils.ApplicationPath() + "Ringing.wav";

				m_logger.Trace( "Ringing: Use default sound file {0}", m_ringingSound);
			}
		}

		public void StartBusylightAlertTest( string ringingSoundName, int ringingVolume)
		{
			m_busyLightWrapper.StartAlertSampleAsync( ringingSoundName, ringingVolume);
		}

		public void StopAlertSample()
		{
			m_busyLightWrapper.StopAlertSampleAsync();
		}


		internal void SetDialParameters( string publicAccessPrefix, string areaCode, string languageCode, int internalNumberLength)
		{
			// Only the converter's properties change here. Nothing is queued for the clients.
			m_logger.Info( "Public access prefix: {0}, area code: {1}, country code: {2}, internal number length: {3}",
																		   publicAccessPrefix, areaCode, languageCode, internalNumberLength);

			m_phoneNumberConverter.AreaCode = areaCode;
			m_phoneNumberConverter.InternalNumberLength = internalNumberLength;
			m_phoneNumberConverter.PublicAccessPrefix = publicAccessPrefix;
			m_phoneNumberConverter.LanguageCode = languageCode;
		}

		internal void SetServiceNumbers(List<string> serviceNumbers)
		{
			m_phoneNumberConverter.SetServiceNumbers( serviceNumbers);
		}

		/// <summary>
		/// Dials with the server's line configuration and tells the clients of it. The internal
		/// number length is the longest range end of the local blocks. Without a configuration the
		/// dial parameters stay as they are.
		/// </summary>
		private void SetLineConfiguration(GlobalLineConfiguration lineConfig)
		{
			// With no configuration, nothing is changed and no change event is queued.
			if (lineConfig == null)
				return;

			m_logger.Info( "Line configuration: {0}", lineConfig);
			// Local blocks come first and are marked as not federation. Federation blocks are
			// appended after them with the flag set.
			List<UccLineConfigNumberRange> numberRanges = ConvertEntries( lineConfig.getLocalInternalNumberBlocks(), block => ToNumberRange( block, false));
			numberRanges.AddRange( ConvertEntries( lineConfig.getFederationInternalNumberBlocks(), block => ToNumberRange( block, true)));
			int internalNumberLength = 0;
			// The old ranges are cleared first, so a repeated configuration replaces the ranges
			// instead of adding to them.
			m_phoneNumberConverter.ClearInternalNumberRanges();
			foreach (UccLineConfigNumberRange numberRange in numberRanges)
			{
				m_phoneNumberConverter.AddInternalNumberRange( numberRange.Prefix, numberRange.StartRange, numberRange.EndRange, numberRange.IsFederation);
				// Only local ranges count toward the length. For example, local ends "299" and
				// "4999" give 4, and a federation end such as "123456" is ignored.
				if (!numberRange.IsFederation)
					internalNumberLength = Math.Max( internalNumberLength, numberRange.EndRange.Length);
			}
			// If there are no local blocks, the length stays 0 and the converter keeps its current
			// InternalNumberLength. A null prefix or area code becomes an empty string.
			SetDialParameters( lineConfig.getExternalPrefix() ?? string.Empty, lineConfig.getAreaCode() ?? string.Empty, lineConfig.getCountry(),
				(internalNumberLength > 0) ? internalNumberLength : m_phoneNumberConverter.InternalNumberLength);
			// The country code is set after SetDialParameters, because that method does not take
			// it.
			m_phoneNumberConverter.CountryCode = lineConfig.getCountryCode();
			SetServiceNumbers( ConvertEntries( lineConfig.getServiceNumbers(), number => (string)number));

			// The event reads its values back from the converter, so it carries the kept length
			// when no local block set one.
			UccEventQueue.Enqueue( new UccLineConfigChangedEvent( m_phoneNumberConverter.PublicAccessPrefix, m_phoneNumberConverter.CountryCode,
				lineConfig.getCountry(), m_phoneNumberConverter.AreaCode, m_phoneNumberConverter.InternalNumberLength, true, numberRanges));
		}

		private static UccLineConfigNumberRange ToNumberRange( object entry, bool isFederation)
		{
			// An entry that is not an InternalNumberBlock makes this cast throw
			// InvalidCastException. The exception goes to the caller of SetLineConfiguration.
			InternalNumberBlock block = (InternalNumberBlock)entry;
			return new UccLineConfigNumberRange( block.getPrefix() ?? string.Empty, block.getInternalNumberRangeStart(), block.getInternalNumberRangeEnd(), isFederation);
		}

		internal List<UccCountryInfo> CountryInfos
		{
			get
			{
				return m_phoneNumberConverter.CountryInfos;
			}
		}

		public void ConvertPhoneNumber( string phoneNumber, UccPhoneNumberSource phoneNumberSource, out string numberWithoutPublicAccessPrefix, out string numberWithoutOwnCountryCode, out string canonicalNumber)
		{
			m_phoneNumberConverter.ConvertPhoneNumber( phoneNumber, phoneNumberSource, out numberWithoutPublicAccessPrefix, out numberWithoutOwnCountryCode, out canonicalNumber);
		}

		public string CleanAndFixDialstring( string phoneNumber, UccPhoneNumberSource phoneNumberSource)
		{
			return m_phoneNumberConverter.CleanAndFixDialstring( phoneNumber, phoneNumberSource);
		}

		internal bool ConnectToUci( UciProxy proxy)
		{
			m_logger.Trace( "");

			// A null proxy is refused without touching the current connection.
			if( proxy == null)
				return false;

			// If the same proxy is already fully set up, the method returns success without
			// subscribing again. Equality is whatever the proxy's Equals defines.
			if( proxy.Equals( m_proxy) && m_allRequestsInitialized)
			{
				m_logger.Trace( "Already connected to proxy -> ignore");
				return true;
			}

			// The previous subscriptions, timers, files and request references are cleared, but
			// calls are not dropped, before the new proxy is taken.
			DisconnectFromUci( false);

			m_proxy = proxy;

			try
			{
				m_logger.Trace( "UciCallRequests");
				// Each service follows one pattern: only if the proxy provides the request
				// interface are its events subscribed and its request object fetched.
				if (m_proxy.providesRequests( typeof(UciCallRequests)))
				{
					m_proxy.subscribeEventsAsync( this, typeof(UciCallEvents));
					m_callRequests = (UciCallRequests)m_proxy.getRequests( typeof(UciCallRequests));
				}

				if( m_proxy.providesRequests( typeof( UciCcbsCallRequests)))
				{
					m_proxy.subscribeEventsAsync( this, typeof( UciCcbsCallEvents));
					m_ccbsCallRequests = (UciCcbsCallRequests)m_proxy.getRequests( typeof( UciCcbsCallRequests));
				}

				m_logger.Trace( "UciPhoneRequests");
				if (m_proxy.providesRequests( typeof(UciPhoneRequests)))
				{
					try
					{
						// A failed phone event subscription is caught here, so the phone requests
						// are still fetched. The flag records success, and DisconnectFromUci
						// unsubscribes only when it is set.
						if( m_proxy.providesEvents( typeof( UciPhoneEvents)))
						{
							m_proxy.subscribeEventsAsync( this, typeof(UciPhoneEvents));
							m_registeredPhoneEvents = true;
						}
					}
					catch( Exception e)
					{
						m_logger.ErrorException( "subscribeEventsAsync UciPhoneEvents", e);
					}
					
					m_phoneRequests = (UciPhoneRequests)m_proxy.getRequests( typeof(UciPhoneRequests));
				}

				m_logger.Trace( "UciVoicemailListRequests");
				if (m_proxy.providesRequests( typeof(UciVoicemailListRequests)))
				{
					m_proxy.subscribeEventsAsync( this, typeof(UciVoicemailListEvents));
					m_voicemailListRequests = (UciVoicemailListRequests)m_proxy.getRequests( typeof(UciVoicemailListRequests));
				}

				m_logger.Trace( "UciMonitorListRequests");
				// Monitor list, file download and file upload get request objects only. No events
				// are subscribed for them.
				if (m_proxy.providesRequests( typeof(UciMonitorListRequests)))
					m_monitorListRequests = (UciMonitorListRequests)m_proxy.getRequests( typeof(UciMonitorListRequests));

				m_logger.Trace( "UciFaxListRequests");
				if (m_proxy.providesRequests( typeof(UciFaxListRequests)))
				{
					m_proxy.subscribeEventsAsync( this, typeof(UciFaxListEvents));
					m_faxListRequests = (UciFaxListRequests)m_proxy.getRequests( typeof(UciFaxListRequests));
				}

				m_logger.Trace( "UciFaxRequests");
				if (m_proxy.providesRequests( typeof(UciFaxRequests)))
				{
					m_proxy.subscribeEventsAsync( this, typeof(UciFaxEvents));
					m_faxRequests = (UciFaxRequests)m_proxy.getRequests( typeof(UciFaxRequests));
				}

				m_logger.Trace( "UciFileDownloadRequests");
				if (m_proxy.providesRequests( typeof(UciFileDownloadRequests)))
					m_fileDownloadRequests = (UciFileDownloadRequests)m_proxy.getRequests( typeof(UciFileDownloadRequests));

				m_logger.Trace( "UciFileUploadRequests");
				if (m_proxy.providesRequests( typeof(UciFileUploadRequests)))
					m_fileUploadRequests = (UciFileUploadRequests)m_proxy.getRequests( typeof(UciFileUploadRequests));

				m_logger.Trace( "UciCallListRequests");
				if (m_proxy.providesRequests( typeof(UciCallListRequests)))
				{
					m_proxy.subscribeEventsAsync( this, typeof(UciCdrDataEvents));
					m_callListRequests = (UciCallListRequests)m_proxy.getRequests( typeof(UciCallListRequests));
				}

				m_logger.Trace( "UciGroupRequests");
				if (m_proxy.providesRequests( typeof(UciGroupRequests)))
				{
					m_proxy.subscribeEventsAsync( this, typeof(UciGroupEvents));
					m_groupRequests = (UciGroupRequests)m_proxy.getRequests( typeof(UciGroupRequests));
				}

				m_logger.Trace( "UciRedirectRequests");
				if (m_proxy.providesRequests( typeof(UciRedirectRequests)))
				{
					m_proxy.subscribeEventsAsync( this, typeof(UciRedirectEvents));
					m_redirectRequests = (UciRedirectRequests)m_proxy.getRequests( typeof(UciRedirectRequests));
				}

				m_logger.Trace( "UciConferenceCallRequests");
				if (m_proxy.providesRequests( typeof(UciConferenceCallRequests)))
				{
					m_proxy.subscribeEventsAsync( this, typeof(UciConferenceCallEvents));
					m_conferenceCallRequests = (UciConferenceCallRequests)m_proxy.getRequests(typeof(UciConferenceCallRequests));
				}

				// This flag is set only after every step has succeeded. After an exception it
				// stays false while m_proxy holds the new proxy, so a later call with the same
				// proxy runs the whole setup again.
				m_allRequestsInitialized = true;

				return true;
			}
			catch( Exception e)
			{
				m_logger.ErrorException( "ConnectToUci failed", e);
			}

			return false;
		}

		internal bool GetInitialData()
		{
			m_logger.Trace( "");

			// Failures in the group settings and line configuration are logged and tolerated. An
			// exception from any other step makes the method return false.
			try
			{
				m_logger.Trace( "Get mailboxes");
				CacheMailboxesFromServer();
				try 
				{
					// Each call needs its request object. If ConnectToUci found no such interface,
					// the step is skipped.
					if (m_groupRequests != null)
						GetGroupSettingsFromServer( m_groupRequests.getGroupSettings());
				}
				catch( Exception e) 
				{
					m_logger.ErrorException( "getGroupSettings", e);
				}
				try
				{
					if (m_phoneRequests != null)
						SetLineConfiguration( m_phoneRequests.getGlobalLineConfiguration());
				}
				catch( Exception e)
				{
					m_logger.ErrorException( "getGlobalLineConfiguration", e);
				}

				// Running conferences are fetched before running calls, and RemoveTrashConferences
				// runs only after both.
				GetRunningConferences(); // #521468
				GetRunningCalls();
				RemoveTrashConferences(); // #521468
				// These remaining loads are started, and the method returns true without checking
				// their results.
				GetPhoneIdsFromServerAsync();

				CacheCdrFromServerAsync();
				EnQueueAsyncVoicemailBoxRefresh("*");
				CacheMonitoringsFromServerAsync();
				CacheFaxListFromServerAsync();
				GetAllRedirectSettingsFromServerAsync();

				return true;
			}
			catch( Exception e)
			{
				m_logger.ErrorException( "GetInitialData failed", e);
			}

			return false;
		}

		internal void DisconnectFromUci( bool dropCalls)
		{
			// The unsubscribe step needs a proxy, but the cleanup after it runs even without one.
			if (m_proxy != null)
			{
				m_logger.Trace( "");

				// Cleared first so that a later ConnectToUci, even with the same proxy, does not
				// take the already-connected shortcut.
				m_allRequestsInitialized = false;

				try
				{
					m_logger.Trace( "Unsubscribe events");

					// An event interface is unsubscribed only when its request object is set.
					// ConnectToUci sets the request object together with the subscription for most
					// services.
					if ((m_proxy != null) && (m_callRequests != null))
						m_proxy.unsubscibeEvents(this, typeof(UciCallEvents));

					if ((m_proxy != null) && (m_ccbsCallRequests != null))
						m_proxy.unsubscibeEvents( this, typeof( UciCcbsCallEvents));

					if ((m_proxy != null) && (m_voicemailListRequests != null))
						m_proxy.unsubscibeEvents(this, typeof(UciVoicemailListEvents));

					if ((m_proxy != null) && (m_phoneRequests != null) && m_registeredPhoneEvents)
					{
						m_registeredPhoneEvents = false;
						m_proxy.unsubscibeEvents(this, typeof(UciPhoneEvents));
					}

					if ((m_proxy != null) && (m_faxListRequests != null))
						m_proxy.unsubscibeEvents(this, typeof(UciFaxListEvents));

					if ((m_proxy != null) && (m_redirectRequests != null))
						m_proxy.unsubscibeEvents(this, typeof(UciRedirectEvents));

					if ((m_proxy != null) && (m_faxRequests != null))
						m_proxy.unsubscibeEvents(this, typeof(UciFaxEvents));

					if ((m_proxy != null) && (m_callListRequests != null))
						m_proxy.unsubscibeEvents(this, typeof(UciCdrDataEvents));

					if ((m_proxy != null) && (m_groupRequests != null))
						m_proxy.unsubscibeEvents(this, typeof(UciGroupEvents));

					if ((m_proxy != null) && (m_conferenceCallRequests != null))
						m_proxy.unsubscibeEvents( this, typeof(UciConferenceCallEvents));

				}
				catch( Exception e)
				{
					m_logger.ErrorException( "DisconnectFromUci", e);
				}
			}


			try
			{
				// Resetting under the timer locks keeps these resets from interleaving with other
				// code that takes the same locks. Emptying the box set also drops any refreshes
				// still waiting.
				lock (m_cdrRefreshTimer)
				{
					m_newCdrEventsCount = 0;
					m_oldestNewCdrEntryStartDate = DateTime.MaxValue;
					m_cdrRefreshTimerRunning = false;
					m_cdrRefreshTimer.Stop();
				}

				lock( m_voicemailListRefreshTimer)
				{
					m_voicemailListRefreshTimerRunning = false;
					m_voicemailListRefreshTimer.Stop();
					m_voicemailBoxesToCache.Clear();
				}
			}
			catch( Exception e)
			{
				m_logger.ErrorException( "", e);
			}


			try
			{
				m_logger.Trace( "Stop sound player");

				// Stop playback of voicemails/faxes
				m_AudioLinkDelayTimer.Stop();
				// The delay timer is stopped first, so its handler cannot start audio while
				// playback is being stopped.
				StopVoicemailPlayback( true);
				StopNotificationSound();
				
				m_ringingSoundPlayer.Stop();
				m_voicemailRecordingsPlayer.Stop();
			}
			catch( Exception e)
			{
				m_logger.ErrorException( "SoundPlayer", e);
			}


			try
			{
				m_logger.Trace( "Delete temp files");

				// Each delete has its own try block, so one file that cannot be removed does not
				// stop the rest.
				foreach( string fileName in m_downloadedRecordings.Values)
				{
					try
					{
						File.Delete( fileName);
					} 
					catch( Exception) {}
				}

				foreach( string fileName in m_downloadedFaxes.Values)
				{
					try
					{
						File.Delete( fileName);
					} 
					catch( Exception) {}
				}
			}
			catch( Exception e)
			{
				m_logger.ErrorException( "Deleting files", e);
			}
			finally
			{
				// The dictionaries are emptied in the finally block, so entries are cleared even
				// for files that could not be deleted.
				m_downloadedRecordings.Clear();
				m_downloadedFaxes.Clear();
			}


			try
			{
				// Hang-ups use m_callRequests before it is set to null below. Each failed hang-up
				// is logged, and the loop goes on to the next call.
				if( dropCalls == true)
				{
					m_logger.Trace( "Drop calls");

					// Drop all active calls
					foreach( UccCallInternal call in m_activeUciCalls)
					{
						m_logger.Info( "Hangup call {0}", call.UciCallId);

						try
						{
							m_logger.Info( "hangupCall({0})", call.UciCallId);

							m_callRequests.hangupCall( call.UciCallId);
						}
						catch( Exception e)
						{
							m_logger.ErrorException( "hangupCall", e);
						}
					}
				}
			}
			catch( Exception e)
			{
				m_logger.ErrorException( "Drop calls", e);
			}


			// These request references are set to null on every path through this method, so code
			// using them after a disconnect sees null.
			m_phoneRequests = null;
			m_callRequests = null;
			m_redirectRequests = null;
			m_voicemailListRequests = null;
			m_monitorListRequests = null;
			m_faxListRequests = null;
			m_faxRequests = null;
			m_fileDownloadRequests = null;
			m_fileUploadRequests = null;
			m_groupRequests = null;
		}
	}
}
