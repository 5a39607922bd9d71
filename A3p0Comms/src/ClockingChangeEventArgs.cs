/*
 * Decodes a received USB buffer into clocking settings: the reference source from byte 4, the PLL
 * frequency from bytes 5–8, playback and record channel maps from bytes 9–16, the DAI source and
 * mode from bytes 17–18, and the enables from byte 19. The parameterless constructor leaves every
 * property at its default, including null maps.
 */
using System;

namespace A3p0Comms
{
    public class ClockingChangeEventArgs : EventArgs
    {
        public int PllFrequency { get; set; }
        public byte ReferenceSource { get; set; }
        public DAIChannelMap PlaybackMap { get; set; }
        public DAIChannelMap RecordMap { get; set; }
        public DAIMode DaiMode { get; set; }
        public DAIPlaybackSource DaiSource { get; set; }
        public byte DaiEnables { get; set; }

        public ClockingChangeEventArgs()
        {

        }

        public ClockingChangeEventArgs(byte[] usbRxBuf)
        {
            ReferenceSource = usbRxBuf[4];
            // Little-endian: for example, bytes 0x00, 0x77, 0x01, 0x00 give 0x017700 = 96000.
            PllFrequency = usbRxBuf[5] | usbRxBuf[6] << 8 | usbRxBuf[7] << 16 | usbRxBuf[8] << 24;

            PlaybackMap = new DAIChannelMap();
            RecordMap = new DAIChannelMap();

            // Each map takes four consecutive buffer bytes, passed in order as byte indexes 0 to
            // 3.
            PlaybackMap.SetByte(0, usbRxBuf[9]);
            PlaybackMap.SetByte(1, usbRxBuf[10]);
            PlaybackMap.SetByte(2, usbRxBuf[11]);
            PlaybackMap.SetByte(3, usbRxBuf[12]);
            RecordMap.SetByte(0, usbRxBuf[13]);
            RecordMap.SetByte(1, usbRxBuf[14]);
            RecordMap.SetByte(2, usbRxBuf[15]);
            RecordMap.SetByte(3, usbRxBuf[16]);
            DaiEnables = usbRxBuf[19];

            try
            {
                DaiSource = (DAIPlaybackSource)usbRxBuf[17];
                DaiMode = (DAIMode)usbRxBuf[18];
            }
            catch
            {

            }
        }
    }
}
