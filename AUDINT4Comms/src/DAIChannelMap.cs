/*
 * Packs eight 4-bit channel selections into one 32-bit word, with channel n in bits 4n to 4n+3.
 * The word can be read and written per channel, per byte or whole. The properties ch0 to ch7 and
 * GetChannel/SetChannel work on the same nibbles, and GetByte/SetByte slice the same word into
 * bytes with byte 0 lowest, so every view stays consistent. Example: ch0 = 3 and ch1 = 5 give byte
 * 0 = 0x53.
 */
namespace AUDINT4Comms
{
    public class DAIChannelMap
    {
        /// <summary>
        /// The packed word; it starts at zero, so every channel reads 0 until set.
        /// </summary>
        uint val;
        public byte ch0
        {
            get
            {
                return (byte)(val & 15);
            }
            set
            {
                // A value above 15 does not fit in a nibble, so the channel is set to 15 instead;
                // other channels are untouched.
                if (value > 15)
                    val |= 15;
                else
                {
                    // The nibble is cleared before OR-ing so old bits cannot mix with the new
                    // value. Example: ch0 at 12, then set to 3, reads 3 rather than 15.
                    val &= ~(15u);
                    val |= value;
                }
            }
        }

        public byte ch1
        {
            get
            {
                return (byte)((val >> 4) & 15);
            }
            set
            {
                // Same saturation as ch0, applied to bits 4 to 7. ch2 through ch7 repeat the
                // pattern at shifts 8 through 28.
                if (value > 15)
                    val |= 240;
                else
                {
                    val &= ~(15u << 4);
                    val |= (uint)(value << 4);
                }
            }
        }

        public byte ch2
        {
            get
            {
                return (byte)((val >> 8) & 15);
            }
            set
            {
                if (value > 15)
                    val |= 0xF00u;
                else
                {
                    val &= ~(15u << 8);
                    val |= (uint)(value << 8);
                }
            }
        }

        public byte ch3
        {
            get
            {
                return (byte)((val >> 12) & 15);
            }
            set
            {
                if (value > 15)
                    val |= 0xF000u;
                else
                {
                    val &= ~(15u << 12);
                    val |= (uint)(value << 12);
                }
            }
        }

        public byte ch4
        {
            get
            {
                return (byte)((val >> 16) & 15);
            }
            set
            {
                if (value > 15)
                    val |= 0xF0000u;
                else
                {
                    val &= ~(15u << 16);
                    val |= (uint)(value << 16);
                }
            }
        }

        public byte ch5
        {
            get
            {
                return (byte)((val >> 20) & 15);
            }
            set
            {
                if (value > 15)
                    val |= 0xF00000u;
                else
                {
                    val &= ~(15u << 20);
                    val |= (uint)(value << 20);
                }
            }
        }

        public byte ch6
        {
            get
            {
                return (byte)((val >> 24) & 15);
            }
            set
            {
                if (value > 15)
                    val |= 0xF000000u;
                else
                {
                    val &= ~(15u << 24);
                    val |= (uint)(value << 24);
                }
            }
        }

        public byte ch7
        {
            get
            {
                return (byte)((val >> 28) & 15);
            }
            set
            {
                if (value > 15)
                    val |= 0xF0000000u;
                else
                {
                    val &= ~(15u << 28);
                    // value is promoted to int before the shift, so for ch7 a value of 8 or more
                    // sets the sign bit; the uint cast keeps the bit pattern.
                    val |= (uint)(value << 28);
                }
            }
        }

        public byte GetChannel(int ch) {
            // Channel numbers outside 0 to 7 read as 0 rather than throwing.
            if (ch < 0 || ch > 7)
                return 0;
            return (byte)((val >> (ch * 4)) & 15);
        }

        public void SetChannel(int ch, byte data)
        {
            // Channel numbers outside 0 to 7 are ignored.
            if (ch < 0 || ch > 7)
                return;
            val &= ~(15u << (ch * 4));
            val |= (uint)(data << (ch * 4));
        }

        public byte GetByte(int indx) { 
            // Byte indexes outside 0 to 3 read as 0; SetByte ignores them the same way.
            if(indx > 3 || indx < 0)
                return 0;
            return (byte)((val >> ( indx * 8 )) & 0xFF);
        }

        public void SetByte(int indx, byte data) { 
            if(indx < 0 || indx > 3)
                return;
            // Replaces one byte, which is two adjacent channels: byte k holds channel 2k in its
            // low nibble and channel 2k+1 in its high nibble.
            val &= ~((uint)0xFF << (indx * 8));
            val |= (uint)((uint)data << (indx*8));
        }

        public uint GetWord()
        {
            return val;
        }

        /// <summary>
        /// Overwrites all eight channels at once. Example: 0x76543210 maps each channel n to the
        /// value n.
        /// </summary>
        public void SetWord(uint data)
        {
            val = data;
        }

        public DAIChannelMap()
        {
            val = 0;
        }
    }
}
