// Stand-in for the Busylight SDK (USB status light with sounds). No Busylight is attached: the
// device list stays empty, nothing is lit and no attach or detach is ever reported.
using System;

namespace Busylight
{
    public class SDK
    {
        public event EventHandler BusyLightChanged;

        public BusylightDevice[] GetAttachedBusylightDeviceList()
        {
            return new BusylightDevice[0];
        }

        /// <summary>
        /// True when an attached device can play sounds.
        /// </summary>
        public bool IsSoundSupported
        {
            get
            {
                foreach (BusylightDevice device in GetAttachedBusylightDeviceList())
                {
                    if (device.IsSoundSupported)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public void Light(BusylightColor color)
        {
        }

        public void Alert(BusylightColor color, BusylightSoundClip soundClip, BusylightVolume volume)
        {
        }

        public void Terminate()
        {
        }
    }

    public class BusylightDevice
    {
        public bool IsLightSupported { get; set; }
        public bool IsSoundSupported { get; set; }
    }
}
