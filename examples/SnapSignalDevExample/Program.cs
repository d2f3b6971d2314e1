/*
 * Parses a port, slave ID, start address and register values from the arguments, then connects a
 * Device over serial at 19200 baud. After a successful connect it writes the values as holding
 * registers, reads the same range back, and prints each register decoded from the reply. It then
 * prints the recorded comms traffic and exits with 0 on success, 1 on a failed connect, or 2 on
 * too few arguments.
 */
using System.IO.Ports;
using SnapSignalDev;

namespace SnapSignalDevExample
{
    /// <summary>
    /// Does the driver's host's part: connects to the device on a port, writes holding registers,
    /// reads them back and prints the replies and the comms traffic.
    /// </summary>
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: SnapSignalDevExample PORT SLAVEID STARTADDR VALUE [VALUE...]");
                return 2;
            }
            string port = args[0];
            int slaveID = int.Parse(args[1]);
            int startAddr = int.Parse(args[2]);
            List<ushort> values = args.Skip(3).Select(ushort.Parse).ToList();
            byte numRegs = (byte)values.Count;

            Device device = new Device();
            string status = await device.ConnectAsync(0, Parity.None, 1, 19200, 3, "Serial", port, "", 0, slaveID, false, "", null);
            Console.WriteLine("Connect: " + status);
            if (status == "Success")
            {
                // Each value becomes two bytes, high first, so 0x1234 gives 12 34.
                List<byte> data = values.SelectMany(v => new[] { (byte)(v >> 8), (byte)v }).ToList();
                Console.WriteLine("Write: " + device.WriteModbusHoldingRegs(slaveID, startAddr, numRegs, data));
                List<byte> reply = device.ReadModbusHoldingRegs(slaveID, startAddr, numRegs);
                Console.WriteLine("Read reply: " + (reply == null ? "none" : Convert.ToHexString(reply.ToArray())));
                // Registers are decoded only when the reply holds the three header bytes, two
                // bytes per register and two trailing bytes, for example 9 bytes for two
                // registers.
                for (int i = 0; reply != null && reply.Count >= 5 + 2 * numRegs && i < numRegs; i++)
                {
                    // Register i is read big-endian from bytes 3+2i and 4+2i, so register 0 comes
                    // from bytes 3 and 4.
                    Console.WriteLine("Register {0}: {1}", startAddr + i, reply[3 + 2 * i] << 8 | reply[4 + 2 * i]);
                }
            }
            Console.WriteLine("Traffic:");
            foreach (string line in device.GetCommsTraffic())
            {
                Console.WriteLine("  " + line);
            }
            return status == "Success" ? 0 : 1;
        }
    }
}
