// Stand-in for the Snap Signal device: answers Modbus RTU, the Seldenor bus and the Extended Banner Bus
// boot protocol on the other end of a serial line (the pty that stubs/serial-line.sh makes). Its boot program
// goes back to the application after 1000 ms with no boot frame (the shipped chip list's bootloading_timeout).
using System.IO.Ports;

namespace SnapDevice
{
    /// <summary>
    /// A request is what arrives before the line goes quiet. Frames in it are told apart by their own
    /// layout and check: F4 header, 16-bit length and sum checksum (Banner Bus); function 3 or 16 and
    /// CRC-16 (Modbus); five bytes, command 3 or 4 and the XOR byte (Seldenor bus).
    /// </summary>
    public static class Program
    {
        private const string Usage = "usage: SnapDevice --port PATH [--slave ID] [--echo] [--part N] [--block N] [--firmware FILE] [--eeprom FILE]";
        private const int QuietMs = 10;
        private const byte BannerHeader = 0xF4;
        private const byte BootAddress = 0x40;
        private const int BootTimeoutMs = 1000;

        private static SerialPort _port;
        private static bool _echo;
        private static bool _inBoot;
        private static long _bootFrameAt;
        private static byte _defaultSlaveID = 1;
        private static byte _slaveID;
        private static int _baudCode;
        private static int _parityCode;
        private static uint _partNumber = 70001;
        private static int _blockSize = 128;
        private static ushort[] _regs = new ushort[65536];
        private static List<byte> _firmware = new List<byte>();
        private static List<byte> _eeprom = new List<byte>();

        public static int Main(string[] args)
        {
            string portName = null;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--port": portName = args[++i]; break;
                        case "--slave": _defaultSlaveID = byte.Parse(args[++i]); break;
                        case "--echo": _echo = true; break;
                        case "--part": _partNumber = uint.Parse(args[++i]); break;
                        case "--block": _blockSize = int.Parse(args[++i]); break;
                        case "--firmware": _firmware = File.ReadAllBytes(args[++i]).ToList(); break;
                        case "--eeprom": _eeprom = File.ReadAllBytes(args[++i]).ToList(); break;
                        default: throw new ArgumentException("unknown option " + args[i]);
                    }
                }
                if (portName == null || _blockSize < 1)
                {
                    throw new ArgumentException("--port is required and --block must be positive");
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException || e is IndexOutOfRangeException || e is IOException)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine(Usage);
                return 2;
            }
            _slaveID = _defaultSlaveID;
            _port = new SerialPort(portName);
            _port.Open();
            Console.WriteLine("SnapDevice ready on {0}: slave ID {1}, part number {2}, block size {3}{4}", portName, _slaveID, _partNumber, _blockSize, _echo ? ", echo" : "");
            while (true)
            {
                List<byte> request = new List<byte> { (byte)_port.ReadByte() };
                do
                {
                    Thread.Sleep(QuietMs);
                    byte[] more = new byte[_port.BytesToRead];
                    request.AddRange(more.Take(_port.Read(more, 0, more.Length)));
                }
                while (_port.BytesToRead > 0);
                if (_inBoot && Environment.TickCount64 - _bootFrameAt > BootTimeoutMs)
                {
                    _inBoot = false;
                }
                if (_echo)
                {
                    _port.Write(request.ToArray(), 0, request.Count);
                }
                for (int at = 0; at < request.Count;)
                {
                    int used = Banner(request, at);
                    if (used == 0) used = Modbus(request, at);
                    if (used == 0) used = Seldenor(request, at);
                    at += Math.Max(used, 1);
                }
            }
        }

        /// <summary>
        /// Extended Banner Bus: F4, address, command, length (2 bytes LE), data, checksum (2 bytes LE).
        /// Only the boot address is answered; the reply has the request's address and command.
        /// </summary>
        private static int Banner(List<byte> rx, int at)
        {
            if (rx[at] != BannerHeader || rx.Count - at < 7)
                return 0;
            int length = rx[at + 3] | rx[at + 4] << 8;
            int size = length + 7;
            if (rx.Count - at < size || !BannerChecksum(rx.GetRange(at, size - 2)).SequenceEqual(rx.GetRange(at + size - 2, 2)))
                return 0;
            if (rx[at + 1] != BootAddress)
                return size;
            _bootFrameAt = Environment.TickCount64;
            List<byte> data = rx.GetRange(at + 5, length);
            List<byte> reply = null;
            byte command = rx[at + 2];
            if (command == 0xF4)                // AppJumpToBootProg
            {
                _inBoot = true;
                reply = new List<byte>();
            }
            else if (_inBoot)
            {
                switch (command)
                {
                    case 0x26:                  // ReadChipID
                        reply = BitConverter.GetBytes(_partNumber).ToList();
                        break;
                    case 0x20:                  // ReadAppMem
                        reply = ReadBlock(_firmware, data);
                        break;
                    case 0x22:                  // ReadAuxNVM
                        reply = ReadBlock(_eeprom, data);
                        break;
                    case 0x21:                  // WriteAppMem
                        reply = WriteBlock(_firmware, data);
                        break;
                    case 0x23:                  // WriteAuxNVM
                        reply = WriteBlock(_eeprom, data);
                        break;
                    case 0x2F:                  // ExitBootProgram
                        _inBoot = false;
                        reply = new List<byte>();
                        break;
                }
            }
            if (reply != null)
            {
                List<byte> frame = new List<byte> { BannerHeader, rx[at + 1], command, (byte)reply.Count, (byte)(reply.Count >> 8) };
                frame.AddRange(reply);
                frame.AddRange(BannerChecksum(frame));
                _port.Write(frame.ToArray(), 0, frame.Count);
            }
            return size;
        }

        /// <summary>
        /// Block n of an image starts at n * block size; bytes past the image read as erased (FF).
        /// </summary>
        private static List<byte> ReadBlock(List<byte> image, List<byte> data)
        {
            if (data.Count < 2)
                return null;
            int start = (data[0] | data[1] << 8) * _blockSize;
            return Enumerable.Range(start, _blockSize).Select(a => a < image.Count ? image[a] : (byte)0xFF).ToList();
        }

        private static List<byte> WriteBlock(List<byte> image, List<byte> data)
        {
            if (data.Count < 2)
                return null;
            int start = (data[0] | data[1] << 8) * _blockSize;
            for (int i = 2; i < data.Count; i++)
            {
                SetByte(image, start + i - 2, data[i]);
            }
            return new List<byte>();
        }

        private static void SetByte(List<byte> image, int address, byte value)
        {
            while (image.Count <= address)
            {
                image.Add(0xFF);
            }
            image[address] = value;
        }

        private static List<byte> BannerChecksum(List<byte> bytes)
        {
            ushort sum = 0;
            foreach (byte b in bytes)
            {
                sum += b;
            }
            sum = (ushort)~sum;
            return new List<byte> { (byte)sum, (byte)(sum >> 8) };
        }

        /// <summary>
        /// Modbus RTU functions 3 and 16 on 65536 holding registers. Function 16 to slave 0 is a
        /// broadcast: written, not answered.
        /// </summary>
        private static int Modbus(List<byte> rx, int at)
        {
            int left = rx.Count - at;
            if (left < 8)
                return 0;
            byte function = rx[at + 1];
            int size = function == 3 ? 8 : function == 16 ? 9 + rx[at + 6] : 0;
            if (size == 0 || left < size || Crc(rx.GetRange(at, size - 2)) != (rx[at + size - 2] | rx[at + size - 1] << 8))
                return 0;
            byte id = rx[at];
            if (_inBoot || (id != _slaveID && !(id == 0 && function == 16)))
                return size;
            int address = rx[at + 2] << 8 | rx[at + 3];
            int count = rx[at + 4] << 8 | rx[at + 5];
            List<byte> reply = new List<byte> { id, function };
            if (count < 1 || count > (function == 3 ? 125 : 123) || (function == 16 && rx[at + 6] != count * 2))
            {
                reply[1] |= 0x80;
                reply.Add(3);                   // illegal data value
            }
            else if (address + count > _regs.Length)
            {
                reply[1] |= 0x80;
                reply.Add(2);                   // illegal data address
            }
            else if (function == 3)
            {
                reply.Add((byte)(count * 2));
                for (int i = 0; i < count; i++)
                {
                    reply.Add((byte)(_regs[address + i] >> 8));
                    reply.Add((byte)_regs[address + i]);
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    _regs[address + i] = (ushort)(rx[at + 7 + 2 * i] << 8 | rx[at + 8 + 2 * i]);
                }
                reply.AddRange(rx.GetRange(at + 2, 4));
            }
            if (id != 0)
            {
                int crc = Crc(reply);
                reply.Add((byte)crc);
                reply.Add((byte)(crc >> 8));
                _port.Write(reply.ToArray(), 0, reply.Count);
            }
            return size;
        }

        private static int Crc(List<byte> bytes)
        {
            int crc = 0xFFFF;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
                }
            }
            return crc;
        }

        /// <summary>
        /// Seldenor bus: command (3 write, 4 read), data code, Data1, Data0, XOR of the four seeded
        /// with 90. A value is Data0 high, Data1 low; the slave ID is Data0. Codes A5 slave ID, A0 baud
        /// code, A1 parity code, FF reset (Data1 1 restart, 2 factory defaults); any other code is the
        /// address of an EEPROM word (little-endian in the EEPROM image). The reply is the value, 4
        /// bytes LE, then their XOR seeded with 90.
        /// </summary>
        private static int Seldenor(List<byte> rx, int at)
        {
            if (rx.Count - at < 5 || (rx[at] != 3 && rx[at] != 4) || SeldenorCheck(rx.GetRange(at, 4)) != rx[at + 4])
                return 0;
            if (_inBoot)
                return 5;
            byte code = rx[at + 1];
            int value = rx[at + 3] << 8 | rx[at + 2];
            if (rx[at] == 4)
            {
                value = code == 0xA5 ? _slaveID : code == 0xA0 ? _baudCode : code == 0xA1 ? _parityCode : EEPromWord(code);
            }
            else if (code == 0xA5)
            {
                _slaveID = rx[at + 3];
                value = _slaveID;
            }
            else if (code == 0xA0)
            {
                _baudCode = value;
            }
            else if (code == 0xA1)
            {
                _parityCode = value;
            }
            else if (code == 0xFF)
            {
                value = rx[at + 2];
                if (value == 2)
                {
                    Array.Clear(_regs);
                    _slaveID = _defaultSlaveID;
                    _baudCode = 0;
                    _parityCode = 0;
                }
                else if (value != 1)
                {
                    return 5;
                }
            }
            else
            {
                SetByte(_eeprom, code * 2, (byte)value);
                SetByte(_eeprom, code * 2 + 1, (byte)(value >> 8));
            }
            List<byte> reply = BitConverter.GetBytes(value).ToList();
            reply.Add(SeldenorCheck(reply));
            _port.Write(reply.ToArray(), 0, reply.Count);
            return 5;
        }

        private static int EEPromWord(int address)
        {
            byte Byte(int a) => a < _eeprom.Count ? _eeprom[a] : (byte)0xFF;
            return Byte(address * 2) | Byte(address * 2 + 1) << 8;
        }

        private static byte SeldenorCheck(List<byte> bytes)
        {
            byte check = 90;
            foreach (byte b in bytes)
            {
                check ^= b;
            }
            return check;
        }
    }
}
