/*
 * Exercises the Device driver over a Comms serial connection to slave 1. It covers connecting, and
 * writing and reading holding registers with the blocking, async and no-reply calls. It also
 * checks that several async requests in flight together each get their own reply. Each test makes
 * its own Comms and Device, connects on SerialLineTests.Port at 19200 with no parity, and ends
 * with DisposeConnection. Replies are compared as raw Modbus frames: slave, function 3, byte
 * count, then each register high byte first.
 */
using System.IO.Ports;
using CommsLibNetX;
using SnapSignalDev;
using Device = SnapSignalDev.Device;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The device driver as its host uses it, against the device stand-in (slave ID 1).
    /// </summary>
    [Collection("SerialLine")]
    public class DeviceDriverTests
    {
        [Fact]
        public async Task DeviceConnectsWritesAndReadsBackRegisters()
        {
            Comms comms = new Comms();
            Device device = new Device(comms);
            // The two connect calls differ only in the argument set to 2 and then 1, and only the
            // call with 1 succeeds.
            Assert.Equal("Failed", await device.ConnectAsync(0, Parity.None, 1, 19200, 1, "Serial", SerialLineTests.Port, "", 0, 2, false, "", null));
            Assert.Equal("Success", await device.ConnectAsync(0, Parity.None, 1, 19200, 1, "Serial", SerialLineTests.Port, "", 0, 1, false, "", null));

            Assert.Equal("Success", device.WriteModbusHoldingRegs(1, 300, 2, new List<byte> { 0, 1, 0, 2 }));
            // The reply is 1, 3, 4, then 0,1,0,2: slave, function, byte count for two registers,
            // then the values; Take(7) ignores anything after them.
            Assert.Equal(new byte[] { 1, 3, 4, 0, 1, 0, 2 }, device.ReadModbusHoldingRegs(1, 300, 2).Take(7));
            Assert.Equal("Success", await device.WriteModbusHoldingRegsAsync(1, 302, 1, new List<byte> { 0, 3 }));
            // This write goes to slave 0 and waits for no reply; the later read shows that
            // register 303 holds 4 anyway.
            Assert.Equal("Success", device.WriteModbusHoldingRegsNoResponse(0, 303, 1, new List<byte> { 0, 4 }));
            List<byte> regs = await device.ReadModbusHoldingRegsAsync(1, 300, 4);
            comms.DisposeConnection();

            // Registers 300 to 303 hold 1, 2, 3 and 4, so the byte count is 8.
            Assert.Equal(new byte[] { 1, 3, 8, 0, 1, 0, 2, 0, 3, 0, 4 }, regs.Take(11));
            // The log holds the read request in hex: slave 01, function 03, address 012c (300),
            // count 0004.
            Assert.Contains(device.GetCommsTraffic(), line => line.Contains("Sending: 0103012c0004"));
        }

        [Fact]
        public async Task AsyncReadAndWriteAwaitedTogetherGetTheirOwnReplies()
        {
            Comms comms = new Comms();
            Device device = new Device(comms);
            Assert.Equal("Success", await device.ConnectAsync(0, Parity.None, 1, 19200, 1, "Serial", SerialLineTests.Port, "", 0, 1, false, "", null));
            // Enough pool threads that the tasks run at once, as on a host with more cores.
            ThreadPool.SetMinThreads(8, 8);
            // Four reads of register 310 and four writes to 311 are started before any is awaited.
            var reads = Enumerable.Range(0, 4).Select(n => device.ReadModbusHoldingRegsAsync(1, 310, 1)).ToList();
            var writes = Enumerable.Range(0, 4).Select(n => device.WriteModbusHoldingRegsAsync(1, 311, 1, new List<byte> { 0, (byte)n })).ToList();
            await Task.WhenAll(reads.Concat<Task>(writes));
            Assert.All(writes, w => Assert.Equal("Success", w.Result));
            // Each read gets a one-register reply of 7 bytes that starts 1, 3, 2, never a write's
            // reply.
            Assert.All(reads, r => Assert.Equal(new byte[] { 1, 3, 2 }, r.Result.Take(3)));
            Assert.All(reads, r => Assert.Equal(7, r.Result.Count));
            comms.DisposeConnection();
        }
    }
}
