/*
 * Checks the bytes that each protocol class builds in TXMessageBin: Modbus with a CRC-16, Seldenor
 * bus with an XOR check seeded with 90, and Extended Banner Bus with a 16-bit length or a single
 * length byte in legacy mode. Each test sets the frame fields and compares the whole frame byte
 * for byte.
 */
using CommsLibNetX;
using Xunit;

namespace Tests
{
    public class FrameTests
    {
        [Fact]
        public void ModbusFrameEndsWithCrc16LowByteFirst()
        {
            // Slave '1', function '2', payload "3456789": the CRC covers "123456789", 0x4B37.
            var mb = new ModbusProto { SlaveID = 0x31, TXCommand = 0x32, Payload = "3456789"u8.ToArray().ToList() };

            // The frame is slave, function and payload, then the CRC low byte 0x37 before the high
            // byte 0x4B.
            Assert.Equal("123456789"u8.ToArray().Concat(new byte[] { 0x37, 0x4B }), mb.TXMessageBin);
            Assert.Equal(0x4B37, CRCHelper.Calc_CRC("123456789"u8.ToArray()));
        }

        [Fact]
        public void SeldenorFrameIsFourBytesThenXorSeededWith90()
        {
            var sb = new SeldenorBusProto { CommandCode = 3, DataCode = 0xA5, Data1 = 0x12, Data0 = 7 };

            // The check byte is 90 XORed with the four frame bytes in order.
            Assert.Equal(new byte[] { 3, 0xA5, 0x12, 7, 90 ^ 3 ^ 0xA5 ^ 0x12 ^ 7 }, sb.TXMessageBin);
        }

        [Fact]
        public void BannerBusFrameHas16BitLengthAndComplementedSum()
        {
            var empty = new ExtendedBannerBus { TXAddress = 0x41, TXCommand = 0x21 };
            // Start 0xF4, address, command, length 0 as two bytes, then the check: 0xF4+0x41+0x21
            // = 0x156, and 0xFFFF-0x156 = 0xFEA9, sent low byte first.
            Assert.Equal(new byte[] { 0xF4, 0x41, 0x21, 0, 0, 0xA9, 0xFE }, empty.TXMessageBin);

            var data = Enumerable.Range(0, 0x102).Select(i => (byte)i).ToList();
            var eb = new ExtendedBannerBus { TXAddress = ExtendedBannerBus.BootAddress, TXCommand = (byte)ExtendedBannerBus.Commands.WriteAppMem, TXData = data };
            List<byte> frame = eb.TXMessageBin;

            // 0x102 data bytes give the length bytes 0x02, 0x01, low byte first.
            Assert.Equal(new byte[] { 0xF4, 0x40, 0x21, 0x02, 0x01 }, frame.Take(5));
            Assert.Equal(data, frame.Skip(5).Take(0x102));
            Assert.Equal(0x102 + 7, frame.Count);
            // Adding the 16-bit check to the sum of all other bytes gives 0xFFFF in the low 16
            // bits.
            int sum = frame.Take(frame.Count - 2).Sum(b => b) + (frame[^2] | frame[^1] << 8);
            Assert.Equal(0xFFFF, sum & 0xFFFF);
        }

        [Fact]
        public void LegacyBannerBusFrameHasOneLengthByte()
        {
            var eb = new ExtendedBannerBus(null, true) { TXAddress = 0x41, TXCommand = 0x21, TXData = new List<byte> { 9 } };
            // Setting TXData a second time replaces the first data rather than adding to it.
            eb.TXData = new List<byte> { 1, 2, 3 };

            // One length byte, 3; the check is 0xF4+0x41+0x21+3+1+2+3 = 0x15F, and 0xFFFF-0x15F =
            // 0xFEA0, sent as A0 FE.
            Assert.Equal(new byte[] { 0xF4, 0x41, 0x21, 3, 1, 2, 3, 0xA0, 0xFE }, eb.TXMessageBin);
        }
    }
}
