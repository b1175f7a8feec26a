/*
 * Drives a Busylight device through the Busylight SDK, turning a call-state mode into a light
 * colour or a ringing alert with sound. Public setters and the Async methods do not touch the
 * device themselves. Each wraps a private worker in a delegate and hands it to
 * EnqueueSequentialAction from the base class. The workers share m_controller,
 * m_isBusyLightAttached and m_busyLightMode. Every device call first checks that a controller
 * exists and an attached device was found, so nothing reaches the SDK until SetUseBusylight has
 * created the controller and CheckForAttachedDevice has seen a device.
 */
using System;
using System.Collections.Generic;
using Busylight;

namespace UccAPI
{
    class BusyLightWrapper : UccSequentialActionProcessor
    {
        private static NLog.Logger m_logger = NLog.LogManager.GetCurrentClassLogger();

        private Busylight.SDK m_controller;

        /// <summary>
        /// Set by CheckForAttachedDevice and reset to false when a controller is created or fails
        /// to be created. True means at least one device supports both light and sound.
        /// </summary>
        private bool m_isBusyLightAttached;

        /// <summary>
        /// Last mode given to SetMode. It is stored even when no device is attached, and it lets
        /// SetMode skip a repeated mode unless forced.
        /// </summary>
        private UccBusyLightMode m_busyLightMode;

        private static Busylight.PulseSequence m_pulseSequence = null;

        private static Busylight.BusylightColor m_colorBusy = Busylight.BusylightColor.Red;
        private static Busylight.BusylightColor m_colorFree = Busylight.BusylightColor.Green;
        private static Busylight.BusylightColor m_colorRinging = new Busylight.BusylightColor { RedRgbValue = 245, GreenRgbValue = 155, BlueRgbValue = 0 };

        private Busylight.BusylightSoundClip m_busyLightRingingSound = Busylight.BusylightSoundClip.PhoneFastA;
        private Busylight.BusylightVolume m_busyLightRingingVolume;

        private bool m_showBusyLightForSoftPhoneOnly;

        /// <summary>
        /// Changed only inside the queued SetUseBusylight, so the UseBusylight getter shows the
        /// last applied value, not necessarily the last requested one.
        /// </summary>
        private bool m_useBusyLight;

        internal BusyLightWrapper()
        {
            // Builds the pulse sequence in the ringing colour. The field is static, so each new
            // instance replaces the sequence for all instances.
            m_pulseSequence = new Busylight.PulseSequence
                    {
                        Color = m_colorRinging,
                        Step1 = 0x00,
                        Step2 = 0x0A,
                        Step3 = 0x0F,
                        Step4 = 0x14,
                        Step5 = 0x14,
                        Step6 = 0x0F,
                        Step7 = 0x00,
                    };
        }

        public new void Dispose()
        {
            base.Dispose();
        }

        internal bool ShowBusyLightForSoftPhoneOnly
        {
            get { return m_showBusyLightForSoftPhoneOnly; }
            set { m_showBusyLightForSoftPhoneOnly = value; }
        }

        internal List<String> BusyLightRingingSounds
        {
            get
            {
                var result = new List<String>();
                // Steps the enum's underlying value by one from None to TimerE inclusive, so every
                // value in that range is listed; a value without a name would be listed as its
                // number.
                for(var i=BusylightSoundClip.None; i<=BusylightSoundClip.TimerE; i++)
                    result.Add(i.ToString());
                return result;
            }
        }

        /// <summary>
        /// Reverses BusyLightRingingSounds by comparing names over the same range. A null or
        /// unknown name falls back to PhoneFastA, the same default as m_busyLightRingingSound.
        /// </summary>
        private BusylightSoundClip SoundClipFromString(String soundClipName)
        {
            for(var i=BusylightSoundClip.None; i<=BusylightSoundClip.TimerE; i++)
            {
                if (i.ToString() == soundClipName)
                    return i;
            }
            return BusylightSoundClip.PhoneFastA;
        }

        /// <summary>
        /// Maps a level to 25 times its value. For example, 0 or less gives VOLUME_MUTED, 3 gives
        /// the enum value 75, 4 gives 100, and 5 or more (over 100) gives VOLUME_MAX.
        /// </summary>
        private BusylightVolume VolumeFromInt(int intVolume)
        {
            if (intVolume <= 0)
                return BusylightVolume.VOLUME_MUTED;
            if (intVolume * 25 > 100)
                return BusylightVolume.VOLUME_MAX;
            return (BusylightVolume)(intVolume * 25);
        }

        internal String BusyLightRingingSound
        {
            get { return m_busyLightRingingSound.ToString(); }
            set
            {
                m_busyLightRingingSound = SoundClipFromString(value);
            }
        }

        internal int BusyLightRingingVolume
        {
            // Reverses VolumeFromInt by integer division, so a stored 75 reads back as 3.
            get { return ((int)m_busyLightRingingVolume) / 25; }
            set
            {
                m_busyLightRingingVolume = VolumeFromInt(value);
            }
        }

        internal void StartAlertSampleAsync(String ringingSoundName, int ringingVolume)
        {
            // Queued with the last flag false. The stop, light-off and disable requests in this
            // class pass true for that flag.
            EnqueueSequentialAction(delegate
            {
                StartAlertSample(ringingSoundName, ringingVolume);
            }, "StartAlertSample", false);
        }

        /// <summary>
        /// Plays a one-off alert with the given sound and volume instead of the stored ringing
        /// settings. Setting UseBusylight only queues the enable, so the checks below see the state
        /// as it is when this worker runs.
        /// </summary>
        private void StartAlertSample(String ringingSoundName, int ringingVolume)
        {
            try
            {
                UseBusylight = true;

                if (m_controller == null)
                    return;

                if (!m_isBusyLightAttached)
                    return;

                // StopAlertSample forces the light off and leaves m_busyLightMode at
                // UccBusylightOff before the new alert starts.
                StopAlertSample();

                m_controller.Alert(m_colorRinging, SoundClipFromString(ringingSoundName), VolumeFromInt(ringingVolume));
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        internal void StopAlertSampleAsync()
        {
            EnqueueSequentialAction(delegate
            {
                StopAlertSample();
            }, "StopAlertSample", true);
        }

        /// <summary>
        /// Forces SetMode even when m_busyLightMode already reads Off. A sample alert plays without
        /// changing that field, so a non-forced Off would be skipped and the alert would keep
        /// going.
        /// </summary>
        private void StopAlertSample()
        {
            try
            {
                if (m_controller == null)
                    return;

                if (!m_isBusyLightAttached)
                    return;

                SetMode(UccBusyLightMode.UccBusylightOff, true);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        internal bool UseBusylight
        {
            get { return m_useBusyLight; }
            set
            {
                EnqueueSequentialAction(delegate
                {
                    SetUseBusylight(value);
                }, "SetUseBusylight", !value);
            }
        }

        /// <summary>
        /// Enabling creates the SDK controller once, subscribes to its device-change event, probes
        /// for a device and switches the light off. Disabling switches the light off if a device is
        /// attached, unsubscribes, terminates the controller and drops it. The flag is updated
        /// before this work, so it stays changed even if the work throws; the inner catch drops
        /// such errors without logging.
        /// </summary>
        private void SetUseBusylight(bool useBusylight)
        {
            try
            {
                if (useBusylight == m_useBusyLight)
                    return;

                m_useBusyLight = useBusylight;

                try
                {
                    if (m_useBusyLight)
                    {
                        try
                        {
                            if (m_controller == null)
                            {
                                m_controller = new Busylight.SDK();
                                m_controller.BusyLightChanged += m_controller_BusyLightChanged;
                                m_isBusyLightAttached = false;
                            }
                        }
                        catch (Exception)
                        {
                            // If the SDK constructor throws, m_controller stays null, and the
                            // calls after this then find no controller and do nothing.
                            m_controller = null;
                            m_isBusyLightAttached = false;
                        }

                        // The probe must run before LightOff, because LightOn does nothing while
                        // m_isBusyLightAttached is false.
                        CheckForAttachedDevice();
                        LightOff();
                    }
                    else
                    {
                        if (m_controller == null)
                            return;

                        if (m_isBusyLightAttached)
                            LightOff();

                        // The handler is removed before Terminate, so a device-change event raised
                        // after this point does not reach m_controller_BusyLightChanged.
                        m_controller.BusyLightChanged -= m_controller_BusyLightChanged;
                        m_controller.Terminate();
                        m_controller = null;
                    }
                }
                catch (Exception) {}
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("ShowMode", ex);
            }
        }

        internal UccBusyLightMode BusyLightMode
        {
            get { return m_busyLightMode; }
            set
            {
                // Reads m_useBusyLight when the setter is called, not when the queued action runs.
                // While it is false the request is dropped and m_busyLightMode keeps its old
                // value.
                if (!m_useBusyLight)
                    return;
                EnqueueSequentialAction(delegate
                {
                    SetMode(value, false);
                }, "SetMode", (value == UccBusyLightMode.UccBusylightOff));
            }
        }

        private void SetMode(UccBusyLightMode newBusyLightMode, bool force)
        {
            try
            {
                // With force false, a mode equal to the stored one returns at once. The mode is
                // recorded before the device checks, so with no controller or no attached device
                // it is stored but nothing is shown.
                if ((!force) && (m_busyLightMode == newBusyLightMode))
                    return;

                m_busyLightMode = newBusyLightMode;

                if (m_controller == null)
                    return;

                if (!m_isBusyLightAttached)
                    return;
                
                switch (newBusyLightMode)
                {
                    case UccBusyLightMode.UccBusylightOff:
                        LightOff();
                        break;
                    case UccBusyLightMode.UccBusylightBusy:
                        LightOn(m_colorBusy);
                        break;
                    case UccBusyLightMode.UccBusylightFree:
                        LightOn(m_colorFree);
                        break;
                    case UccBusyLightMode.UccBusyLightRinging:
                        Alert();
                        break;
                }
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("ShowMode", ex);
            }
        }

        private void CheckForAttachedDevice()
        {
            try
            {
                m_logger.Trace("");
                if (m_controller == null)
                {
                    m_isBusyLightAttached = false;
                    return;
                }
                // A device counts as attached only if it supports both light and sound, and an
                // empty list gives false. If the SDK call throws, the catch logs it and
                // m_isBusyLightAttached keeps its previous value.
                var devices = m_controller.GetAttachedBusylightDeviceList();
                var isAnyBusyLightAttached = false;
                foreach (var device in devices)
                {
                    if (device.IsLightSupported && device.IsSoundSupported)
                    {
                        m_logger.Info("Found busylight device supporting light and sound");
                        isAnyBusyLightAttached = true;
                        break;
                    }
                }
                m_isBusyLightAttached = isAnyBusyLightAttached;
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        private void m_controller_BusyLightChanged(object sender, EventArgs e)
        {
            m_logger.Info("");
            // Runs as the SDK's event handler and only queues the re-check, so the device probe
            // goes through the same queue as the other workers.
            EnqueueSequentialAction(delegate
            {
                CheckForAttachedDevice();
            }, "CheckForAttachedDevice", false);
        }

        private void Alert()
        {
            if (m_controller == null)
                return;

            if (!m_isBusyLightAttached)
                return;

            // Sound support is also required here; without it the call returns and the light is
            // left as it was.
            if (!m_controller.IsSoundSupported)
            {
                return;
            }

            m_controller.Alert(m_colorRinging, m_busyLightRingingSound, m_busyLightRingingVolume);
        }

        internal void LightOffAsync()
        {
            EnqueueSequentialAction(delegate
            {
                LightOff();
            }, "LightOff", true);
        }

        /// <summary>
        /// Calls the device without queueing; LightOffAsync is the queued form. Off is LightOn with
        /// BusylightColor.Off, so the same controller and attachment checks apply.
        /// </summary>
        internal void LightOff()
        {
            LightOn(BusylightColor.Off);
        }

        private void LightOn(BusylightColor color)
        {
            if (m_controller == null)
                return;

            if (!m_isBusyLightAttached)
                return;

            m_controller.Light(color);
        }
    }
}
