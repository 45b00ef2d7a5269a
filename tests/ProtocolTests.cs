/*
 * Checks uLink framing and the Registers byte layout: a frame built by Packet parses back even
 * after stray text, and damaged, cut-short or text-only input is refused. Byte writes are checked
 * to leave neighbouring registers alone. Parallel runs are off for the assembly, and
 * Registers.regTable is one static table every test shares.
 */
using System.Linq;
using System.Text;
using IAPTool.Protocol;
using IAPTool.RegistersX;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IAPTool.Tests
{
    public class ProtocolTests
    {
        static byte[] WriteFrame(out int length)
        {
            byte[] frame = new byte[64];
            // Eleven bytes: six of header, four of data and the check 0x9F, the low byte of the
            // sum 415.
            length = new uLink().Packet(frame, 0x20, 8, 4, new byte[] { 192, 168, 1, 10 });
            return frame;
        }

        [Fact]
        public void PacketParsesBackToTheSameFrame()
        {
            byte[] frame = WriteFrame(out int length);
            // The frame starts after four bytes of text, so Parse must skip ahead to the SOF.
            byte[] rx = Encoding.ASCII.GetBytes("OK\r\n").Concat(frame.Take(length)).ToArray();

            uLink parser = new uLink();
            Assert.True(parser.Parse(rx, rx.Length));
            Assert.Equal(0x20, parser.msg.id);
            Assert.Equal(8, parser.msg.addr);
            Assert.Equal(4, parser.msg.len);
            Assert.Equal(new byte[] { 192, 168, 1, 10 }, parser.msg.data);

            // A READ carries no data, so its 28 is only a count and the frame is seven bytes long.
            length = parser.Packet(frame, 0x10, 0, 28);
            Assert.True(parser.Parse(frame, length));
            Assert.Equal(0x10, parser.msg.id);
            Assert.Equal(28, parser.msg.len);
            Assert.Empty(parser.msg.data);
        }

        [Fact]
        public void DamagedShortAndStrayInputIsRefused()
        {
            uLink parser = new uLink();
            byte[] frame = WriteFrame(out int length);

            // Without the check byte, end equals len and the frame is refused.
            Assert.False(parser.Parse(frame, length - 1));

            // Turns the data byte 168 into 169, so the sum no longer matches the check.
            frame[7] ^= 0x01;
            Assert.False(parser.Parse(frame, length));

            byte[] text = Encoding.ASCII.GetBytes("\r\n+CFUN: 1\r\n\r\nOK\r\n");
            Assert.False(parser.Parse(text, text.Length));
            Assert.False(parser.Parse(text, 0));
        }

        [Fact]
        public void AddressBytesComeBackAndNeighboursStay()
        {
            Registers.Reg16Write(Registers.REG_PARAM_UART2_BPS, 0x1111);
            Registers.Reg16Write(Registers.REG_PARAM_UART2_LPT, 0x2222);

            byte[] ip = { 10, 0, 200, 7 };
            Registers.BytesWrite(ip, Registers.REG_PARAM_UART_LIP, 4);
            Registers.BytesWrite(ip, Registers.REG_PARAM_UART2_RIP, 4);

            byte[] back = new byte[4];
            Registers.BytesRead(back, Registers.REG_PARAM_UART2_RIP, 4);
            Assert.Equal(ip, back);

            // Only register 6 changes, to 0x34 low and 0x12 high; register 7 keeps 200 and 7.
            Registers.BytesWrite(new byte[] { 0x34, 0x12 }, Registers.REG_PARAM_UART2_RIP, 2);
            Assert.Equal(0x1234, Registers.regTable[Registers.REG_PARAM_UART2_RIP]);
            Assert.Equal(0x1111, Registers.regTable[Registers.REG_PARAM_UART2_BPS]);
            Assert.Equal(0x2222, Registers.regTable[Registers.REG_PARAM_UART2_LPT]);
            Registers.BytesRead(back, Registers.REG_PARAM_UART_LIP, 4);
            Assert.Equal(ip, back);
        }
    }
}
