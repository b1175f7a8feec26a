// Stand-in for the colour, sound, volume and pulse types of the Busylight SDK.

namespace Busylight
{
    public class BusylightColor
    {
        public static readonly BusylightColor Off = new BusylightColor();
        public static readonly BusylightColor Red = new BusylightColor { RedRgbValue = 255 };
        public static readonly BusylightColor Green = new BusylightColor { GreenRgbValue = 255 };

        public int RedRgbValue { get; set; }
        public int GreenRgbValue { get; set; }
        public int BlueRgbValue { get; set; }
    }

    /// <summary>
    /// Sounds, from None up to TimerE.
    /// </summary>
    public enum BusylightSoundClip
    {
        None,
        PhoneFastA,
        TimerE
    }

    /// <summary>
    /// Volume in percent.
    /// </summary>
    public enum BusylightVolume
    {
        VOLUME_MUTED = 0,
        VOLUME_MAX = 100
    }

    public class PulseSequence
    {
        public BusylightColor Color { get; set; }
        public byte Step1 { get; set; }
        public byte Step2 { get; set; }
        public byte Step3 { get; set; }
        public byte Step4 { get; set; }
        public byte Step5 { get; set; }
        public byte Step6 { get; set; }
        public byte Step7 { get; set; }
    }
}
