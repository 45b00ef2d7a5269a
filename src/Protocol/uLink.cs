using System;

namespace IAPTool.Protocol
{
    /// <summary>
    /// uLink, the board's register protocol. One frame:
    ///   SOF(0xA5) id addr(2) len(2) data(len) check
    /// addr and len are byte counts, low byte first. Only WRITE (0x20) and its read reply RACK
    /// (0x11) carry data; READ (0x10) and WACK (0x21) end after len. check is the low byte of the
    /// sum of every byte from id to the end of data.
    /// </summary>
    public class uLink
    {
        public const byte SOF = 0xA5;

        const byte ID_RACK = 0x11;
        const byte ID_WRITE = 0x20;
        const int HEAD_SIZE = 6;

        public class Message
        {
            public byte id;
            public ushort addr;
            public ushort len;
            public byte[] data = new byte[0];
        }

        /// <summary>
        /// The last frame that Parse accepted.
        /// </summary>
        public Message msg = new Message();

        static bool CarriesData(byte id)
        {
            return (id == ID_WRITE) || (id == ID_RACK);
        }

        static byte Check(byte[] buf, int start, int end)
        {
            byte sum = 0;
            for (int i = start; i < end; i++)
            {
                sum += buf[i];
            }
            return sum;
        }

        public int Packet(byte[] buf, byte id, ushort addr, ushort len)
        {
            return Packet(buf, id, addr, len, null);
        }

        public int Packet(byte[] buf, byte id, ushort addr, ushort len, byte[] data)
        {
            buf[0] = SOF;
            buf[1] = id;
            buf[2] = (byte)addr;
            buf[3] = (byte)(addr >> 8);
            buf[4] = (byte)len;
            buf[5] = (byte)(len >> 8);

            int end = HEAD_SIZE;
            if (data != null)
            {
                Buffer.BlockCopy(data, 0, buf, HEAD_SIZE, len);
                end += len;
            }
            buf[end] = Check(buf, 1, end);
            return end + 1;
        }

        /// <summary>
        /// Looks through the first len bytes of buf for a whole frame whose check holds, and
        /// stores the first one found in msg.
        /// </summary>
        public bool Parse(byte[] buf, int len)
        {
            for (int start = 0; start + HEAD_SIZE < len; start++)
            {
                if (buf[start] != SOF)
                {
                    continue;
                }

                byte id = buf[start + 1];
                ushort dlen = (ushort)(buf[start + 4] | (buf[start + 5] << 8));
                int end = start + HEAD_SIZE + (CarriesData(id) ? dlen : 0);
                if ((end >= len) || (buf[end] != Check(buf, start + 1, end)))
                {
                    continue;
                }

                Message m = new Message();
                m.id = id;
                m.addr = (ushort)(buf[start + 2] | (buf[start + 3] << 8));
                m.len = dlen;
                m.data = new byte[end - start - HEAD_SIZE];
                Buffer.BlockCopy(buf, start + HEAD_SIZE, m.data, 0, m.data.Length);
                msg = m;
                return true;
            }
            return false;
        }
    }
}
