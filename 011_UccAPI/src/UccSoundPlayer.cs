using System;
using System.IO;
using NLog;
using System.Media;
using UccSipPhone;

namespace UccAPI
{
    /// <summary>
    /// Player for applications to play sounds during session, e.g.
    /// For ringtones etc.
    /// </summary>
    public class UccSoundPlayer: IDisposable
    {
        #region Attributes

        private object m_playerLock = new object();

        /// <summary>
        /// Timespan representing the total length of the sound in h/m/s format
        /// (only one requested seconds)
        /// </summary>
        private TimeSpan m_totalTime;

        /// <summary>
        /// Flag to indicate, if the sound is to be played in a loop
        /// </summary>
        private bool m_looping;

        /// <summary>
        /// Flag to indicate, if the sound is being paused.
        /// </summary>
        private bool m_paused;

        /// <summary>
        /// Flag to indicate, if the sound is being playing.
        /// </summary>
        private bool m_playing;

        /// <summary>
        /// Hold the last paused position
        /// </summary>
        private uint m_pausePosition;

        /// <summary>
        /// Size of original wave file data in samples
        /// </summary>
        private uint m_sizeSamples;

        /// <summary>
        /// Size of original wav file data in bytes
        /// </summary>
        private uint m_sizeBytes;

        /// <summary>
        /// The clock rate IN Hz, e.g. 48000
        /// </summary>
        private uint m_clockRate;

        /// <summary>
        /// Number of wave channels, i.e. 1
        /// </summary>
        private int m_channels;

        /// <summary>
        /// Bits used in wave file, i.e. 16 bit, etc
        /// </summary>
        private int m_bitsPerSample;

        /// <summary>
        /// The current player
        /// </summary>
        private string m_playerGuid = String.Empty;

        /// <summary>
        /// A player for the error sound
        /// </summary>
        private System.Media.SoundPlayer m_errorSoundPlayer = new SoundPlayer();

        /// <summary>
        /// The device id
        /// </summary>
        private int m_deviceId = -1;

        /// <summary>
        /// The underlying sip client
        /// </summary>
        private UccSipClient m_sipClient;

        private string m_fileName;
        #endregion

        private static object m_intializationLock = new object();
        private static Logger m_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sipClient"></param>
        internal UccSoundPlayer(UccSipClient sipClient)
        {
            m_sipClient = sipClient;
            m_fileName = "";
            m_deviceId = -1;
            // The subscription is never removed, so the user agent keeps a reference to this
            // player even after Dispose.
            m_sipClient.SipUserAgent.WavePlaybackStoppedEvent += SipUserAgent_WavePlaybackStoppedEvent;
            m_totalTime = new TimeSpan();

            // default wave file
            var path = Environment.ExpandEnvironmentVariables(@"%windir%\Media\Windows Error.wav");
            if (File.Exists(path))
            {
                m_errorSoundPlayer.SoundLocation = path;
            }
        }


        /// <summary>
        /// Occurs, when playback has finished
        /// </summary>
        public event EventHandler PlaybackStopped;

        /// <summary>
        /// Occurs, when Wave playback has stopped
        /// </summary>
        /// <param name="guid"></param>
        private void SipUserAgent_WavePlaybackStoppedEvent(string guid)
        {
            lock (m_playerLock)
            {
                // Stop, Pause and Start all replace m_playerGuid, so a stopped event from an
                // earlier playback is ignored here instead of clearing the flag or notifying
                // listeners for the current one.
                if (guid != m_playerGuid)
                {
                    return;
                }
                m_playing = false;
            }
            // The handler is copied and raised outside m_playerLock. A subscriber that calls
            // Start, Stop or Pause from this event is then not running inside this player's lock.
            EventHandler handler = PlaybackStopped;
            if (handler == null)
            {
                return;
            }
            handler(this, new EventArgs());
        }

        /// <summary>
        /// Get current state of playback
        /// </summary>
        /// <returns></returns>
        internal UccAPI.UccWavePlaybackState GetState()
        {
            // Read without the lock. Playing takes precedence over paused, although Pause and Stop
            // never leave both flags set.
            if (m_playing)
                return UccAPI.UccWavePlaybackState.Playing;
            if (m_paused)
                return UccAPI.UccWavePlaybackState.Paused;
            return UccAPI.UccWavePlaybackState.PlaybackStopped;
        }


        # region Public Interface

        /// <summary>
        /// Start playing the sound file on the specified device
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="deviceId"></param>
        /// <param name="playLoop"></param>
        public void Start(string fileName, int deviceId, bool playLoop)
        {
            try
            {
                lock (m_playerLock)
                {
                    // Any previous playback is stopped first so that its guid is dropped and its
                    // stopped event will not match the new one.
                    Stop();
                    m_fileName = fileName;
                    m_deviceId = deviceId;
                    m_looping = playLoop;
                    // Every start gets a fresh guid, which is what lets the stopped-event handler
                    // tell this playback apart from older ones.
                    m_playerGuid = Guid.NewGuid().ToString();
                    m_totalTime = new TimeSpan();
                    m_playing = true;
                    m_paused = false;
                    m_sizeSamples = 0;
                    m_clockRate = 0;
                    var ret = m_sipClient.SipUserAgent.PlayWaveFile(m_playerGuid, m_fileName, m_deviceId, m_looping, 0, ref m_sizeSamples, ref m_sizeBytes, ref m_clockRate, ref m_channels, ref m_bitsPerSample);
                    // A zero clock rate means nothing usable was reported, so the total time stays
                    // zero rather than dividing by zero. Whole seconds only: 100000 samples at
                    // 48000 Hz gives 2 seconds.
                    if (m_clockRate != 0)
                    {
                    uint totalSeconds = m_sizeSamples / m_clockRate;
                    m_totalTime = new TimeSpan(0, 0, (int)totalSeconds);
                }
                // Only a zero return counts as success. Any other value, or an exception, falls
                // through to the error sound.
                if (ret == 0)
                {
                    return;
                }
            }
            }
            catch (Exception e)
            {
                m_logger.ErrorException("", e);
            }
            // This runs outside the lock on every failed start.
            m_playing = false;
            try
            {
                // Set in the constructor only when the Windows error wave exists. Otherwise the
                // system exclamation sound is played.
                if (!string.IsNullOrEmpty(m_errorSoundPlayer.SoundLocation))
                {
                    m_errorSoundPlayer.Play();
                    return;
                }

                SystemSounds.Exclamation.Play();
            }
            catch (Exception e)
            {
                m_logger.ErrorException("", e);
            }
        }

        /// <summary>
        /// Get current time stamp, maximum update granularity is on second
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetCurrentTime()
        {

            TimeSpan currentTimeSpan;

            uint currentTime = 0;
            lock (m_playerLock)
            {
                if (!String.IsNullOrEmpty(m_playerGuid) && m_clockRate != 0 && m_sizeBytes != 0)
                {
                    var pos = m_sipClient.SipUserAgent.GetWaveFilePos(m_playerGuid);
                    // Position and size are both scaled to hundredths, so the result moves in
                    // steps of 1% of the file. With 480000 bytes, 240000 samples at 48000 Hz and
                    // pos 240000: 240000 / 4800 = 50, then 50 * 2400 / 48000 = 2 seconds. If the
                    // file is under 100 bytes, m_sizeBytes / 100 is zero and this division throws.
                    uint quotient = pos / (m_sizeBytes / 100);
                    currentTime = quotient*(m_sizeSamples / 100)/ m_clockRate;
                }
            }
            currentTimeSpan = new TimeSpan(0,0, (int)currentTime);

            return currentTimeSpan;

        }

        /// <summary>
        /// Get total length of sound file in seconds
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetTotalTime()
        {
            return m_totalTime;
        }


        /// <summary>
        /// Get current play state
        /// </summary>
        /// <returns></returns>
        public bool IsPlaying()
        {
            lock (m_playerLock)
            {
                return m_playing;
            }
        }

        /// <summary>
        /// Get current paus state
        /// </summary>
        /// <returns></returns>
        public bool IsPaused()
        {
            lock (m_playerLock)
            {
                return m_paused;
            }
        }


        /// <summary>
        /// Pause playback
        /// </summary>
        public void Pause()
        {
            lock (m_playerLock)
            {
                if (String.IsNullOrEmpty(m_playerGuid))
                {
                    return;
                }

                // The position must be read before Stop, because Stop clears m_playerGuid and the
                // position could no longer be queried.
                m_pausePosition = m_sipClient.SipUserAgent.GetWaveFilePos(m_playerGuid);
                Stop();
                // Set after Stop, since Stop always clears m_paused.
                m_paused = true;

            }
        }


        /// <summary>
        /// Resume playback
        /// </summary>
        public void Resume()
        { 
            lock (m_playerLock)
            {

                // Only a player left paused by Pause can resume. Stop and Start both clear
                // m_paused.
                if (!m_paused)
                {
                    return;
                }

                // Playback restarts as a new session from the saved position under a new guid. The
                // size and rate outputs go to locals, so m_totalTime and the values used by
                // GetCurrentTime are kept from Start.
                m_paused = false;
                m_playing = true;
                m_playerGuid = Guid.NewGuid().ToString();
                UInt32 sizeSamples = 0, sizeBytes = 0, clockRate = 0;
                int ch = 0, bits = 0;
                m_sipClient.SipUserAgent.PlayWaveFile(m_playerGuid, m_fileName, m_deviceId, m_looping, m_pausePosition, ref sizeSamples, ref sizeBytes, ref clockRate, ref ch, ref bits);

            }
        }

        /// <summary>
        /// Stop playback
        /// </summary>
        public void Stop()
        {

            lock (m_playerLock)
            {
                m_playing = false;
                m_paused = false;

                // no player?
                if (String.IsNullOrEmpty(m_playerGuid))
                    return;

                // stop any sound
                m_sipClient.SipUserAgent.StopWaveFile(m_playerGuid);

                // Clearing the guid makes a repeated Stop do nothing. Pause and GetCurrentTime
                // also skip their work while it is empty.
                m_playerGuid = String.Empty;
            }
        }


        public void Dispose()
        {
            Stop();            
        }
        #endregion
    }


}
