/*
 * Builds and parses Extended BannerBus frames held as byte lists, either in the extended layout
 * (header, address, command, two length bytes low then high, data) or in the legacy layout with a
 * single length byte, and passes them to a Comms object to send. The TX buffer is edited in place
 * by offset through the setter helpers, which pad it with zeros. The checksum is appended only
 * when TXMessageBin is read, so it always matches the current bytes. Bytes assigned to
 * RXMessageBin are read back through the RX properties, using the same offsets as the TX side. The
 * constructor chooses the layout once.
 */
using System;
using System.Linq;
using System.Text;

namespace CommsLibNetX
{
    /// <summary>
    /// Utilizes the Extended Banner Bus data format and supplies methods to transmit/receive/manipulate messages
    /// </summary>
    public class ExtendedBannerBus : IMessage
    {
        /// <summary>
        /// Defines the Extended Banner Bus message interface. 
        /// This interface is separate from the logic for queueing / transmitting / receiving messages.
        /// </summary>
        #region Member Data
        public static readonly byte StartOfHeader = 0xF4;
        /// <summary>
        /// Node addresses lie between StartAddressRange and EndAddressRange inclusive; nothing in
        /// this class checks TXAddress against them.
        /// </summary>
        public static readonly byte StartAddressRange = 0x41;//'A';
        public static readonly byte EndAddressRange = 0x7A;//'z';
        public static readonly byte BootAddress = 0x40;//'@';
        public static readonly byte BroadcastAddress = 0x2A;//'*';
        /// <summary>
        /// The Comms given to this instance's constructor, which it sends through.
        /// </summary>
        private Comms _commsIfc;

        /// <summary>
        /// Fixed-length beginning of the BannerBus frame.
        /// </summary>
        private enum CommandIndex : int
        {
            /// <summary>
            /// LengthLower and LengthUpper hold the data length little-endian, so 300 data bytes
            /// are stored as 0x2C then 0x01, and data begins at offset 5.
            /// </summary>
            Header = 0,
            Address = 1,
            Command = 2,
            LengthLower = 3,
            LengthUpper = 4,
            DataStart = 5
        }
        /// <summary>
        /// Master Commands for the Extended BannerBus
        /// </summary>
        public enum Commands : byte
        {
            ReadAppMem = 0x20,
            WriteAppMem = 0x21,
            ReadAuxNVM = 0x22,
            WriteAuxNVM = 0x23,
            ReadAppCS = 0x24,
            WriteAppCS = 0x25,
            ReadChipID = 0x26,
            ExitBootProgram = 0x2F,
            ReadModelInfo = 0x30,
            WriteModelInfo = 0x31,
            CopyFactoryPSFToUserPSF = 0x3A,
            CopyUserPSFToFactoryPSF = 0x3B,
            ReadUserPSF = 0x3C,
            WriteUserPSF = 0x3D,
            Ping = 0x3E,
            WritePassword = 0x3F,
            ReadFirmwareID = 0x40,
            ReadFactoryTestFlags = 0x8C,
            ReadFactoryPSF = 0x8D,
            ReadDateCode = 0x8E,
            WriteFactoryTestFlags = 0xCC,
            WriteFactoryPSF = 0xCD,
            WriteDateCode = 0xCE,
            DiagMode = 0xDF,
            AppJumpToBootProg = 0xF4
        }
        /// <summary>
        /// Fixed-length beginning of the BannerBus frame.
        /// </summary>
        /// 
        private enum LegacyCommandIndex : int
        {
            /// <summary>
            /// The single Length byte caps data at 255 bytes and moves DataStart to offset 4.
            /// </summary>
            Header = 0,
            Address = 1,
            Command = 2,
            Length = 3,
            DataStart = 4
        }
        /// <summary>
        /// The message transmit buffer in binary form.
        /// </summary>
        #endregion
        #region Members
        #region Private Members

        private List<byte> _TXbinaryCommand;

        /// <summary>
        /// The binary command that has been received from a module.
        /// </summary>
        private List<byte> _RXbinaryCommand;
        #endregion

        #region Public Members
        #region Interface Members
        /// <summary>
        /// The constructor sets this to "Ethernet" or "Serial". The Send overloads test it with
        /// Contains to choose which connection to open, so a value holding neither word opens
        /// nothing and Send returns false.
        /// </summary>
        public string Transport { get; set; } = "";
        /// <summary>
        /// Gives the full frame, checksum included, as two uppercase hex digits per byte; for
        /// example, F4 41 20 00 00 AA FE becomes "F441200000AAFE".
        /// </summary>
        public string TXMessage
        {
            get
            {
                StringBuilder msg = new StringBuilder();
                foreach (byte val in TXMessageBin)
                {
                    msg.Append(val.ToString("X2"));
                }
                return msg.ToString();
            }
        }
        /// <summary>
        /// Returns a fresh copy of the header and data with the two checksum bytes appended.
        /// _TXbinaryCommand itself never holds the checksum, so edits through the other properties
        /// cannot leave a stale one.
        /// </summary>
        public List<byte> TXMessageBin
        {
            get
            {
                List<byte> fullData = new List<byte>();
                // With four or fewer bytes buffered, the length field may be missing or partial,
                // so it is written as zero, and the setter helpers pad the buffer. In the extended
                // layout, [F4, 41, 20] becomes [F4, 41, 20, 00, 00] before the checksum is taken.
                if (_TXbinaryCommand.Count <= Convert.ToInt32(CommandIndex.LengthUpper))
                {
                    TXDataLength = 0;
                }
                fullData.AddRange(_TXbinaryCommand);
                fullData.AddRange(CalculateChecksum(_TXbinaryCommand));
                return fullData;
            }
            // The list is stored by reference as given, so it should hold header and data without
            // a checksum, because the getter appends one again.
            set => _TXbinaryCommand = value;
        }
        public bool ExpectsResponse { get; set; }
        /// <summary>
        /// Hex form of the received bytes exactly as stored, including their trailing checksum.
        /// </summary>
        public string RXMessage
        {
            get
            {
                StringBuilder msg = new StringBuilder();
                foreach (byte val in _RXbinaryCommand)
                {
                    msg.Append(val.ToString("X2"));
                }
                return msg.ToString();
            }
            set => throw new NotImplementedException();
        }
        public List<byte> RXMessageBin { get => _RXbinaryCommand; set => _RXbinaryCommand = value; }
        /// <summary>
        /// Reports the layout chosen in the constructor; there is no setter.
        /// </summary>
        public bool LegacyMessage { get => LegacyCommand; }
        public Comms.Errors TXStatus { get; set; }
        public Comms.Errors RXStatus { get; set; }
        public Comms.PacketFormat MessageFormat { get; set; }
        #endregion
        /// <summary>
        /// The address sits at offset 1 in both layouts. Reading returns 0 while the buffer is
        /// shorter than that, and writing pads any gap with zeros.
        /// </summary>
        public byte TXAddress
        {
            get
            {
                if (!LegacyCommand)
                    return CommandGetter(CommandIndex.Address);
                return LegacyCommandGetter(LegacyCommandIndex.Address);
            }
            set
            {
                if (!LegacyCommand)
                    CommandSetter(CommandIndex.Address, value);
                else
                    LegacyCommandSetter(LegacyCommandIndex.Address, value);
            }
        }
        public byte TXCommandEnum
        {
            get => CommandGetter(CommandIndex.Command);
            set
            {
                if (!LegacyCommand)
                    CommandSetter(CommandIndex.Command, value);
                else
                    LegacyCommandSetter(LegacyCommandIndex.Command, value);
            }
        }
        /// <summary>
        /// Reads through the getter that matches the layout; writing goes through TXCommandEnum,
        /// which picks the layout the same way.
        /// </summary>
        public byte TXCommand
        {
            get
            {
                if (!LegacyCommand)
                    return CommandGetter(CommandIndex.Command);
                return LegacyCommandGetter(LegacyCommandIndex.Command);
            }
            set => TXCommandEnum = value;
        }
        /// <summary>
        /// Decodes the length field from the TX buffer; in the extended layout, upper 0x01 and
        /// lower 0x2C give 0x012C = 300.
        /// </summary>
        public ushort TXDataLength
        {
            get
            {
                if (!LegacyCommand)
                    return (ushort)(CommandGetter(CommandIndex.LengthUpper) << 8 | CommandGetter(CommandIndex.LengthLower));
                return LegacyCommandGetter(LegacyCommandIndex.Length);
            }
            // The setter is private so that TXData keeps the length in step with the bytes it
            // appends. Writing upper before lower makes CommandSetter pad the buffer out to offset
            // 4 in one pass.
            private set
            {
                if (!LegacyCommand)
                {
                    CommandSetter(CommandIndex.LengthUpper, Convert.ToByte((value & 0xFF00) >> 8));
                    CommandSetter(CommandIndex.LengthLower, Convert.ToByte(value & 0xFF));
                }
                else
                {
                    // The legacy field is one byte, so the cast keeps only the low eight bits;
                    // TXData caps legacy data at 255 bytes, so its count fits.
                    LegacyCommandSetter(LegacyCommandIndex.Length, (byte)value);
                }
            }
        }
        /// <summary>
        /// Copies TXDataLength bytes starting at DataStart; GetRange throws ArgumentException if
        /// the buffer holds fewer than that.
        /// </summary>
        public List<byte> TXData
        {
            get
            {
                List<byte> data = new List<byte>();
                if (TXDataLength > 0)
                {
                    int dataStart = LegacyCommand ? Convert.ToInt32(LegacyCommandIndex.DataStart) : Convert.ToInt32(CommandIndex.DataStart);
                    data.AddRange(_TXbinaryCommand.GetRange(dataStart, Convert.ToInt32(TXDataLength)));
                }
                return data;
            }
            set
            {
                // Zeroing the length first makes sure the header exists up to the length field, so
                // the Take below keeps a complete header. When value is null, only this step runs,
                // and any bytes after the header stay in place.
                TXDataLength = 0;
                if (value != null)
                {
                    int dataStart = LegacyCommand ? Convert.ToInt32(LegacyCommandIndex.DataStart) : Convert.ToInt32(CommandIndex.DataStart);
                    // Old data is dropped before the new bytes are appended, so assigning TXData
                    // replaces rather than extends: 10 old bytes followed by 3 new ones leave a
                    // 5-byte extended header plus those 3.
                    if (_TXbinaryCommand.Count > dataStart)
                    {
                        _TXbinaryCommand = _TXbinaryCommand.Take(dataStart).ToList();
                    }
                    // Data longer than the length field holds (65535 bytes, or 255 in the legacy
                    // format) is truncated to fit it.
                    int dataCount = Math.Min(value.Count, LegacyCommand ? byte.MaxValue : ushort.MaxValue);
                    _TXbinaryCommand.AddRange(value.Take(dataCount));
                    TXDataLength = Convert.ToUInt16(dataCount);
                }
            }
        }
        /// <summary>
        /// The RX properties read RXMessageBin at the same offsets as TX and return 0 for any
        /// offset the received frame does not reach, as when it is empty.
        /// </summary>
        public byte RXStartOfHeader
        {
            get
            {
                if (!LegacyCommand)
                    return CommandGetter(CommandIndex.Header, false);
                return LegacyCommandGetter(LegacyCommandIndex.Header, false);
            }
        }
        public byte RXAddress
        {
            get
            {
                if (!LegacyCommand)
                    return CommandGetter(CommandIndex.Address, false);
                return LegacyCommandGetter(LegacyCommandIndex.Address, false);
            }
        }
        public byte RXCommand
        {
            get
            {
                if (!LegacyCommand)
                    return CommandGetter(CommandIndex.Command, false);
                return LegacyCommandGetter(LegacyCommandIndex.Command, false);
            }
        }
        public ushort RXDataLength
        {
            get
            {
                if (!LegacyCommand)
                    return (ushort)(CommandGetter(CommandIndex.LengthUpper, false) << 8 | CommandGetter(CommandIndex.LengthLower, false));
                return LegacyCommandGetter(LegacyCommandIndex.Length, false);
            }
        }
        public List<byte> RXData
        {
            get
            {
                List<byte> data = new List<byte>();
                if (RXDataLength > 0)
                {
                    int dataStart = LegacyCommand ? Convert.ToInt32(LegacyCommandIndex.DataStart) : Convert.ToInt32(CommandIndex.DataStart);
                    // GetRange throws if the received frame is shorter than its own length field
                    // claims.
                    data.AddRange(_RXbinaryCommand.GetRange(dataStart, Convert.ToInt32(RXDataLength)));
                }
                return data;
            }
        }
        /// <summary>
        /// Recomputes the checksum over all but the last two received bytes; comparing the result
        /// with those two bytes is left to the caller. A frame of three bytes or fewer gives an
        /// empty list.
        /// </summary>
        public List<byte> RXChecksum
        {
            get
            {
                List<byte> checksum = new List<byte>();
                if (_RXbinaryCommand.Count > 3)
                {
                    checksum = CalculateChecksum(_RXbinaryCommand.GetRange(0, _RXbinaryCommand.Count - 2));
                }
                return checksum;
            }
        }
        #endregion
        #endregion
        #region Consturctors
        /// <summary>
        /// The TX buffer starts with only the header byte. Address, command and length are filled
        /// in by the setters, and TXMessageBin pads a header-only buffer before it is sent.
        /// </summary>
        public ExtendedBannerBus(Comms curComms = null, bool useLegacyFormat = false)
        {
            if (curComms == null)
            {
                _commsIfc = new Comms();
            }
            else
            {
                _commsIfc = curComms;
            }
            // Clear the TX and RX buffers
            _TXbinaryCommand = new List<byte>();
            _RXbinaryCommand = new List<byte>();
            MessageFormat = Comms.PacketFormat.Binary;

            ExpectsResponse = true;
            _TXbinaryCommand.Add(StartOfHeader);
            // LegacyCommand has a private setter and is assigned only here, so the layout is fixed
            // for the life of the instance.
            LegacyCommand = useLegacyFormat;
            // Only a TCP connection maps to Ethernet; every other connection type maps to Serial.
            if (_commsIfc.Connection == Comms.ConnectionType.TCP)
            {
                Transport = "Ethernet";
            }
            else
            {
                Transport = "Serial";
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Forwards serial settings to this instance's Comms with TimeoutPolicy.None, so they reach
        /// every message that was constructed with the same Comms object.
        /// </summary>
        public void ConfigureComms(int lineSil, string commport, int retries, int baud, List<int> timeouts, System.IO.Ports.Parity parity, System.Threading.CancellationToken token)
        {
             _commsIfc.ConfigureComms(Comms.TimeoutPolicy.None,lineSil, commport, Comms.ConnectionType.Serial, retries, baud, timeouts, parity, token);

        }
        /// <summary>
        /// Start listening for any response from one or more sensor heads.
        /// Receives the next available response inside the given timeout.
        /// </summary>
        /// <returns></returns>
        public bool Send(int delayTime = 25, int numMatches = 3, bool removeEcho = false)
        {
            // Wraps this message in a one-item list and sends it over the link chosen by
            // Transport. The return value reports only whether SetupConnection succeeded, so the
            // exchange itself is judged by TXStatus and RXStatus. The connection is left open.
            bool success = false;

            List<IMessage> sendList = new List<IMessage>();

            // Add this to the end of the send buffer.
            sendList.Add(this);

            // Open communication if we are not already open
            if (Transport.Contains("Ethernet"))
            {
                success = _commsIfc.SetupConnection(Comms.ConnectionType.TCP);
            }
            else if (Transport.Contains("Serial"))
            {
                success = _commsIfc.SetupConnection(Comms.ConnectionType.Serial);
            }

            if (success)
            {
                // Transmit this one
                _commsIfc.DXMTransmitRecSync(sendList, delayTime,removeEcho);
            }

            return success;
        }
        /// <summary>
        /// Start listening for any response from one or more sensor heads.
        /// Receives the next available response inside the given timeout.
        /// </summary>
        /// <param name="delayTime"></param>
        /// <returns></returns>
        public bool Send(List<IMessage> msgs, int delayTime, bool removeEcho = false)
        {
            // Passes the whole list to DXMTransmitRecSync in one call rather than one message at a
            // time, and leaves the connection open.
            bool success = false;

            // Open communication if we are not already open
            if (Transport.Contains("Ethernet"))
            {
                success = _commsIfc.SetupConnection(Comms.ConnectionType.TCP);
            }
            else if (Transport.Contains("Serial"))
            {
                success = _commsIfc.SetupConnection(Comms.ConnectionType.Serial);
            }

            if (success)
            {
                // Transmit this one
                _commsIfc.DXMTransmitRecSync(msgs,delayTime, removeEcho);
            }
            return success;
        }
        public bool Send(List<IMessage> msgs, int delayTime, bool removeEcho = false, int numMatches = 3)
        {
            bool success = false;

            // Open communication if we are not already open
            if (Transport.Contains("Ethernet"))
            {
                success = _commsIfc.SetupConnection(Comms.ConnectionType.TCP);
            }
            else if (Transport.Contains("Serial"))
            {
                success = _commsIfc.SetupConnection(Comms.ConnectionType.Serial);
            }

            if (success)
            {
                // Transmit this one
                _commsIfc.DXMTransmitRecSync(msgs, delayTime, removeEcho);
            }
            return success;
        }

        #endregion
        #region Private Methods
        private bool LegacyCommand { get; set; }
        /// <summary>
        /// Writes one byte at a header offset, first appending zeros until that offset exists; on a
        /// one-byte buffer, setting LengthLower (3) adds three zeros and then writes offset 3.
        /// </summary>
        private void CommandSetter(CommandIndex cid, byte val)
        {
            while (_TXbinaryCommand.Count < Convert.ToInt32(cid) + 1)
            {
                _TXbinaryCommand.Add(0);
            }
            _TXbinaryCommand[Convert.ToInt32(cid)] = val;
        }
        private void LegacyCommandSetter(LegacyCommandIndex cid, byte val)
        {
            while (_TXbinaryCommand.Count < Convert.ToInt32(cid) + 1)
            {
                _TXbinaryCommand.Add(0);
            }
            _TXbinaryCommand[Convert.ToInt32(cid)] = val;
        }
        /// <summary>
        /// Reads one header byte from the TX buffer, or from RXMessageBin when UseTX is false. A
        /// null list or an offset past the end yields 0 instead of throwing.
        /// </summary>
        private byte CommandGetter(CommandIndex cid, bool UseTX = true)
        {
            byte retVal = 0;
            List<byte> workingList = UseTX ? _TXbinaryCommand : _RXbinaryCommand;

            if (workingList != null && workingList.Count >= Convert.ToInt32(cid) + 1)
            {
                retVal = workingList[Convert.ToInt32(cid)];
            }

            return retVal;
        }
        private byte LegacyCommandGetter(LegacyCommandIndex cid, bool UseTX = true)
        {
            byte retVal = 0;
            List<byte> workingList = UseTX ? _TXbinaryCommand : _RXbinaryCommand;

            if (workingList != null && workingList.Count >= Convert.ToInt32(cid) + 1)
            {
                retVal = workingList[Convert.ToInt32(cid)];
            }

            return retVal;
        }
        #endregion
        #region Methods
        #region Static Methods

        /// <summary>
        /// Sums the bytes into a 16-bit total that wraps past 0xFFFF, then returns its bitwise
        /// complement, low byte first. For example, F4 41 20 00 00 sums to 0x0155, which
        /// complements to 0xFEAA and is returned as AA FE.
        /// </summary>
        private static List<byte> CalculateChecksum(List<byte> message)
        {
            ushort rawSum = 0;

            // Sum all message token values.
            foreach (byte token in message)
            {
                rawSum += token;
            }

            // Two's complement so that a simple summation of all message octets would result in 0
            return new List<byte>
            {
                (byte)(~rawSum & 0xFF),
                (byte)(~rawSum >> 8)
            };

        }
        /// <summary>
        /// Accepts a frame of at least five bytes whose last two bytes equal the checksum of the
        /// rest, low byte before high byte, which is the order TXMessageBin appends them in.
        /// </summary>
        private static bool ValidateChecksum(List<byte> message)
        {
            bool retval = false;

            if (message.Count >= 5)
            {
                //  Two's complement so that a simple summation of all message octets would result in 0
                List<byte> calcedChecksum = CalculateChecksum(message.GetRange(0, message.Count - 2));

                // Compare the calculated sum to the received sum.
                if ((calcedChecksum != null) &&
                    (calcedChecksum.Count == 2) &&
                    calcedChecksum[1] == message.Last() &&
                    calcedChecksum[0] == message[message.Count - 2])
                {
                    retval = true;
                }
            }

            return retval;
        }
        #endregion
        #endregion


    }
}
