// Stand-in for the audio and video device records of the UccSipPhone library (the managed wrapper
// of the pjsua SIP user agent).

namespace UccSipPhone
{
    /// <summary>
    /// One sound device. A device built from a name alone is not plugged in and has no id.
    /// </summary>
    public class UccSipAudioDevice
    {
        public UccSipAudioDevice(string name)
        {
            Name = name;
            FriendlyName = name;
            DeviceId = -1;
        }

        public int DeviceId { get; set; }

        public string Name { get; set; }

        public string FriendlyName { get; set; }

        public bool HasMicrophone { get; set; }

        public bool HasSpeaker { get; set; }

        public bool IsPluggedIn { get; set; }
    }

    /// <summary>
    /// One camera.
    /// </summary>
    public class UccSipVideoDevice
    {
        public string Name { get; set; }
    }
}
