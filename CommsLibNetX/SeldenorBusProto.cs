using System;
using System.Text;
using CommsLibNetX;

namespace CommsLibNetX;

/// <summary>
/// Holds the communications for the Seldenor Bus Protocol.
/// </summary> 

[ConnectionTypes(new Comms.ConnectionType[] { Comms.ConnectionType.Serial, Comms.ConnectionType.TCP }, DisplayName = "SeldenorBus")]
public class SeldenorBusProto : IMessage
{
    private List<Byte> _rxMessageBin;
    public static Byte SeldenorBusParityDataCode { get => GBParity; }
    public static Byte SeldenorBusBaudRateDataCode { get => GBBaudRate; }
    public static Byte SeldenorBusSlidDataCode { get => GBSlid; }
    public static Byte SeldenorBusResetDataCode { get => GBReset; }

    // Each SeldenorBusProto uses the Comms it was constructed with.
    private Comms _commsIfc;
    public string TXMessage
    {
        get
        {
            StringBuilder value = new StringBuilder();
            
            // "X2" gives two hex digits per byte. CommandCode 1 and DataCode 0xA5 give "01" then
            // "A5".
            value.AppendFormat("{0}{1}{2}{3}", this.CommandCode.ToString("X2"), this.DataCode.ToString("X2"), this.Data1.ToString("X2"), this.Data0.ToString("X2"));
            List<byte> bytes = new List<byte>();
            bytes.Add(this.CommandCode);
            bytes.Add(this.DataCode);
            bytes.Add(this.Data1);
            bytes.Add(this.Data0);
            // The check value covers the four raw bytes, not the hex text.
            int checkValue = GetCheckValue(bytes);

            value.Append(checkValue.ToString("X2"));

            return value.ToString();
        }
        set
        { throw new NotImplementedException(); }
    }

    public int TXCommand { get; set; }
    public int PercentDone { get; set; }
    public string Transport { get; set; } = "";
    // The frame is always five bytes: command, data code, Data1, Data0, then the check byte. It is
    // rebuilt on every read.
    public List<Byte> TXMessageBin
    {
        get
        {
            List<byte> bytes = new List<byte>();
            bytes.Add(this.CommandCode);
            bytes.Add(this.DataCode);
            bytes.Add(this.Data1);
            bytes.Add(this.Data0);
            int checkValue = GetCheckValue(bytes);
            // The cast keeps only the low 8 bits of the check value.
            bytes.Add((byte)checkValue);
            return bytes;
        }
        set => throw new NotImplementedException();
    }
    public bool ExpectsResponse { get; set; } = false;
    // Hex rendering of RXMessageBin, two upper-case digits per byte. RXMessageBin must be set
    // before this is read.
    public string RXMessage
    {
        get
        {
            StringBuilder msg = new StringBuilder();
            foreach (byte val in RXMessageBin)
            {
                msg.Append(val.ToString("X2"));
            }
            return msg.ToString();
        }
        set => throw new NotImplementedException();
    }
    public List<byte> RXMessageBin { get => _rxMessageBin; set => _rxMessageBin = value; }
    public Comms.Errors TXStatus { get; set; } = Comms.Errors.Unknown;
    public Comms.Errors RXStatus { get; set; } = Comms.Errors.Unknown;
    /// <summary>
    /// CommandCode uses the first byte of the 2 command code bytes to differentiate different 
    /// Types of commands that can be sent. Here is an example:
    /// 01xx: Write IO / Output A
    /// 501x: Write IO / Output B
    /// 01xx: Flag outputs 
    /// 
    /// in comparison, the second byte is what specifies which output the command uses.
    /// </summary>
    public byte CommandCode { get; set; }
    /// <summary>
    /// The data being sent in this command.
    /// </summary>
    public byte DataCode { get; set; }
    /// <summary>
    /// Highest 8-bit value we normally want to send. Used for the value of outputs, 
    /// the baudrate, and the first in the parity bytes.
    /// </summary>
    public byte Data1 { get; set; }
    /// <summary>
    /// Lowest 8-bit value we normally want to send. Used for the slid bytes, 
    /// and second in the parity bytes.
    /// </summary>
    public byte Data0 { get; set; }
    public Comms.PacketFormat MessageFormat { get; set; } = Comms.PacketFormat.Binary;
    public bool LegacyMessage { get; set; }
    public enum Commands : int
    {
        WriteIO = 1,
        ReadIO = 2,
        WriteConfig = 3,
        ReadConfig = 4,
        DX80InputUnits = 11,
        DX80OutputUnits = 12,
        WriteCalByte = 13,
        ReadCalByte = 14,
        WriteManufactureByte = 23,
        TestInfo = 30,
        Read32bitIO = 42,
        /// <summary>
        /// Get firmware version. Request: None. Response: Device type (byte), Firmware version major revision (byte), Firmware version minor revision (byte), null character (0x00)
        /// </summary>
        GetFWVers = 103,

        Reboot = 200,

        IsPasswdSet = 449,

        /// <summary>
        /// Close currently open file. Response: Status byte (see table above) + EOD (0xFE)
        /// </summary>
        CloseFile = 1003,

        /// <summary>
        /// Open file. Request: File name (up to 64 chars). Response: Status byte (see table above) + EOD (0xFE)
        /// </summary>
        OpenFile = 1001,

        /// <summary>
        /// Send file. Request: File contents (up to 64 chars).Response: Status byte (see table above) + EOD (0xFE)
        /// </summary>
        SendFile = 1002
    }
    private const byte GBParity = 0xA1;            //!< Command Code for Parity code parameters
    private const byte GBBaudRate = 0xA0;          //!< Command Code for BaudRate parameters
    private const byte GBSlid = 0xA5;				//!< Command Code for setting the slave ID.
    private const byte GBReset = 0xFF;				//!< Command Code for reseting the device. 

    
    public SeldenorBusProto(Comms curComms = null)
    {
        if (curComms == null)
        {
            _commsIfc = new Comms();
        }
        else
        {
            _commsIfc = curComms;
        }
        ExpectsResponse = true;
        if (_commsIfc.Connection == Comms.ConnectionType.TCP)
        {
            Transport = "Ethernet";
        }
        else
        {
            Transport = "Serial";
        }
    }
   
    public void Disconnect()
    {
        if (Transport.Contains("Serial"))
            _commsIfc.DisposeSerialPort();
        else if (Transport.Contains("Ethernet"))
            _commsIfc.DisposeTcpConn();
    }
    /// <summary>
    /// Sends a list of GBP requests
    /// </summary>
    /// <param name="msgs"></param>
    /// <param name="delayTime"></param>
    /// <returns></returns>
    public bool Send(List<IMessage> msgs, int delayTime = 25, bool removeEcho = false)
    {
        bool success = false;

        List<IMessage> sendList = new List<IMessage>();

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
            for (int i = 0; i < msgs.Count; i++)
            {
                sendList.Clear();

                SeldenorBusProto gbp = (SeldenorBusProto)msgs[i];
                sendList.Add(gbp);

                // Transmit this one
                _commsIfc.DXMTransmitRecSync(sendList, delayTime, removeEcho);
                // Both statuses are required, even for messages whose ExpectsResponse is false.
                if (gbp.RXStatus != Comms.Errors.Success || gbp.TXStatus != Comms.Errors.Success)
                {
                    success = false;
                }
            }
        }
        _commsIfc.DisposeConnection();

        return success;
    }
    /// <summary>
    /// Sends a single seldenor bus protocol. Sort of defeats the purpose.
    /// </summary>
    /// <param name="delayTime"></param>
    /// <returns></returns>
    public bool Send(int delayTime = 25, bool removeEcho = false)
    {
        bool success = false;

        List<IMessage> sendList = new List<IMessage>();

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
            sendList.Add(this);
            // Transmit this one
            _commsIfc.DXMTransmitRecSync(sendList, delayTime, removeEcho);
            if (RXStatus != Comms.Errors.Success || TXStatus != Comms.Errors.Success)
            {
                success = false;
            }
        }
        _commsIfc.DisposeConnection();

        return success;
    }
    // Only the first four bytes are checked; extra bytes are ignored. Fewer than four bytes yields
    // 0 rather than an error.
    private int GetCheckValue(List<byte> vals)
    {
        List<byte> toTest = new List<byte>();
        if (vals.Count >= 4)
        {
            for (int j = 0; j < 4; j++)
            {
                toTest.Add(vals[j]);
            }
            return CRCHelper.Calc_SeldenorBusXORVal(toTest.ToArray());
        }
            return 0;
    }

}
