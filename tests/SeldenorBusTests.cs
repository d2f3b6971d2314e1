using System.IO.Ports;
using FenreRel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// SeldenorBus against the device stand-in (slave ID 1, baud and parity codes 0). Each test puts
    /// those back before it asserts, since the other tests in the collection share the stand-in.
    /// </summary>
    [Collection("SerialLine")]
    public class SeldenorBusTests
    {
        private static SeldenorBus Bus(string baudRate = "19200", Parity parity = Parity.None, int slaveID = 1)
        {
            return new SeldenorBus(SerialLineTests.Line(), SerialLineTests.Port, baudRate, parity, slaveID);
        }

        [Fact]
        public void SlaveIDIsSetAndReadBack()
        {
            bool set = Bus(slaveID: 7).SetSlaveID();
            List<byte> id = Bus().ReadSlaveID();
            bool restored = Bus().SetSlaveID();

            Assert.True(set);
            Assert.Equal(new byte[] { 7, 0, 0, 0, 90 ^ 7 }, id);
            Assert.True(restored);
        }

        [Fact]
        public void BaudAndParityCodesAreSetAndReadBack()
        {
            // The baud string is both the port speed and the code, so only "0" to "3" are sent.
            bool baudSet = Bus("2").SetBaudRate();
            int baud = Bus().GetBaudRate();
            bool paritySet = Bus(parity: Parity.Odd).SetParity();
            int parity = Bus().GetParity();
            bool baudRestored = Bus("0").SetBaudRate();
            bool parityRestored = Bus().SetParity();

            Assert.True(baudSet);
            Assert.Equal(2, baud);
            Assert.True(paritySet);
            Assert.Equal((int)Parity.Odd, parity);
            Assert.True(baudRestored && parityRestored);
            Assert.False(Bus().SetBaudRate());
            Assert.False(Bus(parity: Parity.Mark).SetParity());
            Assert.Equal(0, Bus().GetBaudRate());
            Assert.Equal(0, Bus().GetParity());
        }

        [Fact]
        public void EEPromWordIsWrittenAndReadBack()
        {
            SeldenorBus bus = Bus();
            Assert.True(bus.ReadEEProm(0x30, out ushort original));
            Assert.True(bus.WriteEEProm(0x30, 0x1234));
            Assert.True(bus.ReadEEProm(0x30, out ushort word));
            Assert.True(bus.WriteEEProm(0x30, original));
            Assert.Equal(0x1234, word);
        }

        [Fact]
        public void ResetDeviceIsAnswered()
        {
            Assert.True(Bus().ResetDevice());
        }
    }
}
