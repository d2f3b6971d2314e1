/*
 * Runs the comms library against a device on a serial port and against a loopback TCP listener.
 * Line builds a Comms for the port at 19200 baud with no parity and a timeout list of 500, and
 * Modbus and Boot build ModbusProto and ExtendedBannerBus messages bound to that Comms. Several
 * messages go out in one list, and after the send each message's reply is checked in its own RX
 * fields. The Collection attribute stops xUnit from running these tests in parallel with other
 * serial tests.
 */
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using CommsLibNetX;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The comms library against the device stand-in, run under stubs/serial-line.sh (default slave ID 1,
    /// part number 70001, block size 128).
    /// </summary>
    [Collection("SerialLine")]
    public class SerialLineTests
    {
        public const string Port = "/dev/ttyUSB0";

        /// <summary>
        /// Each call gives a new Comms. The retries argument is passed straight through, and the
        /// retry test uses 2 so it can count the transmissions.
        /// </summary>
        public static Comms Line(int retries = 1)
        {
            Comms comms = new Comms();
            comms.ConfigureComms(Comms.TimeoutPolicy.None, 0, Port, Comms.ConnectionType.Serial, retries, 19200, new List<int> { 500 }, Parity.None, CancellationToken.None);
            return comms;
        }

        public static ModbusProto Modbus(Comms comms, byte slaveID, int function, params byte[] payload)
        {
            ModbusProto msg = new ModbusProto(comms) { SlaveID = slaveID, TXCommand = function };
            msg.Payload.AddRange(payload);
            return msg;
        }

        /// <summary>
        /// TXData is set only when bytes are given, so commands without data keep the message's own
        /// default.
        /// </summary>
        public static ExtendedBannerBus Boot(Comms comms, ExtendedBannerBus.Commands command, params byte[] data)
        {
            ExtendedBannerBus msg = new ExtendedBannerBus(comms) { TXAddress = ExtendedBannerBus.BootAddress, TXCommand = (byte)command };
            if (data.Length > 0)
            {
                msg.TXData = data.ToList();
            }
            return msg;
        }

        [Fact]
        public void ModbusWritesThenReadsRegisters()
        {
            Comms comms = Line();
            // Function 16 with payload 0x01 0x10, count 0 1, byte count 2 and data 0x12 0x34
            // writes the register at 0x0110. The function 3 read of that register then returns
            // slave 1, function 3, byte count 2 and 0x12 0x34; Take(5) leaves off the trailing
            // CRC.
            ModbusProto write = Modbus(comms, 1, 16, 0x01, 0x10, 0, 1, 2, 0x12, 0x34);
            ModbusProto read = Modbus(comms, 1, 3, 0x01, 0x10, 0, 1);
            write.Start();
            Assert.True(write.Send_NoOpenDispose(new List<IMessage> { write, read }));
            write.Stop();
            Assert.Equal(new byte[] { 1, 3, 2, 0x12, 0x34 }, read.RXMessageBin.Take(5));

            write = Modbus(comms, 1, 16, 0x01, 0x10, 0, 1, 2, 0x56, 0x78);
            read = Modbus(comms, 1, 3, 0x01, 0x10, 0, 1);
            Assert.True(write.Send(new List<IMessage> { write, read }));
            Assert.Equal(new byte[] { 1, 3, 2, 0x56, 0x78 }, read.RXMessageBin.Take(5));

            ModbusProto other = Modbus(comms, 2, 3, 0x01, 0x10, 0, 1);
            // The device answers only slave ID 1, so a request to slave 2 gets no reply and ends
            // with Timeout.
            Assert.False(other.Send(new List<IMessage> { other }));
            Assert.Equal(Comms.Errors.Timeout, other.RXStatus);

            // A Comms set up through its properties, and a message built later on another Comms.
            ModbusProto byProperties = Modbus(new Comms { CommPort = Port, Timeout = 500, Retries = 1 }, 1, 3, 0x01, 0x10, 0, 1);
            new ModbusProto();
            Assert.True(byProperties.Send(new List<IMessage> { byProperties }));
        }

        [Fact]
        public void SeldenorBusCommandGetsItsReply()
        {
            Comms comms = Line();
            SeldenorBusProto write = new SeldenorBusProto(comms) { CommandCode = 3, DataCode = 0x10, Data1 = 0x34, Data0 = 0x12 };
            Assert.True(write.Send());
            // The reply carries Data1, Data0, two zero bytes, and a last byte of 90 XOR 0x34 XOR
            // 0x12, which is 0x7C.
            Assert.Equal(new byte[] { 0x34, 0x12, 0, 0, 90 ^ 0x34 ^ 0x12 }, write.RXMessageBin);

            SeldenorBusProto read = new SeldenorBusProto(comms) { CommandCode = 4, DataCode = 0x10 };
            new SeldenorBusProto();
            Assert.True(read.Send());
            // Command 4 on the same data code must return the same five bytes, showing that the
            // value from command 3 was stored.
            Assert.Equal(write.RXMessageBin, read.RXMessageBin);
        }

        [Fact]
        public void SyncTXRXReceivesBannerBusFramesByLengthAndRetriesUnanswered()
        {
            Comms comms = Line(2);
            ExtendedBannerBus jump = Boot(comms, ExtendedBannerBus.Commands.AppJumpToBootProg);
            new ExtendedBannerBus();
            // The jump to the boot program must succeed before the connection is disposed and
            // SyncTXRX is driven directly.
            Assert.True(jump.Send(new List<IMessage> { jump }, 5, false) && jump.RXStatus == Comms.Errors.Success);
            comms.DisposeConnection();
            ExtendedBannerBus write = Boot(comms, ExtendedBannerBus.Commands.WriteAuxNVM, new byte[] { 1, 0, 0xAB, 0xCD });
            ExtendedBannerBus read = Boot(comms, ExtendedBannerBus.Commands.ReadAuxNVM, 1, 0);
            ExtendedBannerBus noReply = new ExtendedBannerBus(comms) { TXAddress = ExtendedBannerBus.StartAddressRange, TXCommand = (byte)ExtendedBannerBus.Commands.Ping, ExpectsResponse = false };
            // noReply has ExpectsResponse false, and the write and read queued after it must still
            // get their replies. The read returns a full 128-byte block whose first two bytes are
            // the ones written, followed by 0xFF.
            comms.SyncTXRX(new List<IMessage> { noReply, write, read, Boot(comms, ExtendedBannerBus.Commands.ExitBootProgram) });
            Assert.Equal(Comms.Errors.Success, read.RXStatus);
            Assert.Equal(128, read.RXData.Count);
            Assert.Equal(new byte[] { 0xAB, 0xCD, 0xFF }, read.RXData.Take(3));

            ExtendedBannerBus unanswered = new ExtendedBannerBus(comms) { TXAddress = ExtendedBannerBus.StartAddressRange, TXCommand = (byte)ExtendedBannerBus.Commands.Ping };
            // The log is cleared so that the count below sees only this exchange.
            comms.CommsBuffer.Clear();
            comms.SyncTXRX(new List<IMessage> { unanswered });
            Assert.NotEqual(Comms.Errors.Success, unanswered.RXStatus);
            // With two retries, an unanswered Ping is transmitted twice.
            Assert.Equal(2, comms.CommsBuffer.Count(line => line.StartsWith("Entering SerialTX")));
        }

        [Fact]
        public void DXMSendOverTcpFramesTheCommandAndTakesTheReply()
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint at
            // configuration time.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The listener blocks no pool thread: Comms waits for its connect on one (two cores here).
            Task<string> server = Task.Run(async () =>
            {
                using TcpClient client = await listener.AcceptTcpClientAsync();
                NetworkStream stream = client.GetStream();
                byte[] buffer = new byte[64];
                // A single read of up to 64 bytes is expected to hold the whole request.
                string request = Encoding.ASCII.GetString(buffer, 0, await stream.ReadAsync(buffer));
                await stream.WriteAsync(Encoding.ASCII.GetBytes("SUCCESS\r"));
                return request;
            });
            Comms comms = new Comms();
            comms.ConfigureCommsWEth(Comms.TimeoutPolicy.None, 0, "", Comms.ConnectionType.TCP, 1, 19200, new List<int> { 2000 }, Parity.None, CancellationToken.None, "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            DXMProtocol msg = new DXMProtocol(comms) { TXCommand = 103, TXMessage = "1,2" };
            new DXMProtocol();
            Assert.True(msg.Send(new List<IMessage> { msg }));
            listener.Stop();
            // The frame is CMD, the command as four digits, the message and a carriage return: 103
            // and "1,2" give "CMD01031,2\r".
            Assert.Equal("CMD01031,2\r", server.Result);
            Assert.Equal("SUCCESS\r", msg.RXMessage);

            // Refused, then dropped by the other side: each next send connects anew.
            Assert.False(comms.SetupConnection(Comms.ConnectionType.TCP));
            // The new listener reuses the port that Comms holds, so the next sends reach it.
            listener = new TcpListener(IPAddress.Loopback, comms.IPPort);
            listener.Start();
            Task dropThenReply = Task.Run(async () =>
            {
                using (TcpClient dropped = await listener.AcceptTcpClientAsync())
                {
                    await dropped.GetStream().ReadAsync(new byte[64]);
                    // A zero timeout closes the first connection at once after its request is
                    // read.
                    dropped.Client.Close(0);
                }
                using TcpClient client = await listener.AcceptTcpClientAsync();
                await client.GetStream().ReadAsync(new byte[64]);
                await client.GetStream().WriteAsync(Encoding.ASCII.GetBytes("SUCCESS\r"));
            });
            DXMProtocol first = new DXMProtocol(comms) { TXCommand = 103, TXMessage = "" };
            // The first send's result is not checked; only the second, sent over a fresh
            // connection, must get the reply.
            first.Send(new List<IMessage> { first });
            DXMProtocol second = new DXMProtocol(comms) { TXCommand = 103, TXMessage = "" };
            second.Send(new List<IMessage> { second });
            // Waiting for the server task makes sure both connections were handled before the
            // listener stops.
            dropThenReply.Wait();
            listener.Stop();
            Assert.Equal("SUCCESS\r", second.RXMessage);
        }
    }
}
