/*
 * Builds Modbus RTU request frames from a slave ID, a function code and a payload, appends the
 * CRC-16, and passes each message through a Comms object one at a time. Send opens the link named
 * by Transport, sends every message and then disposes the connection. Start, Send_NoOpenDispose
 * and Stop split those three steps so that several batches can share one open connection, and they
 * are meant to be called in that order. Each message's TXStatus and RXStatus decide the success
 * result.
 */
using System.Diagnostics;
using System.Text;

namespace CommsLibNetX;

[ConnectionTypes(new Comms.ConnectionType[] { Comms.ConnectionType.Serial, Comms.ConnectionType.TCP }, DisplayName = "Modbus")]
public class ModbusProto : IMessage
{
    // Stays null until RXMessageBin is assigned, so RXMessage throws on a message that has
    // received nothing.
    private List<Byte> _rxMessageBin;

    public enum Commands : int
    {
        ReadCoil = 1,
        ReadDiscreteInput = 2,
        ReadHoldingRegs = 3,
        ReadInputRegs = 4,
        WriteCoil = 5,
        WriteHoldingReg = 6,
        WriteCoils = 15,
        WriteHoldingRegs = 16
    }
    public byte SlaveID { get; set; }

    // Each ModbusProto sends through the Comms it was constructed with.
    private Comms _commsIfc;

    // Hex text of TXMessageBin with the CRC included; slave 1, function 3 and payload 00 00 00 01
    // give "010300000001840A".
    public string TXMessage
    {
        get {
            StringBuilder msg = new StringBuilder("");
            foreach (byte val in TXMessageBin)
            {
                msg.AppendFormat("{0:X2}", val);
            }
            return msg.ToString();
        }
        set
        { throw new NotImplementedException(); }
    }
    public int TXCommand { get; set; }
    public int PercentDone { get; set; }
    public string Transport { get; set; } = "";
    public List<Byte> Payload { get; set; }
    // Rebuilt on every read from SlaveID, the low byte of TXCommand and Payload, so Payload must
    // not be null. TXCommand 16 becomes 0x10, and values above 255 lose their upper bits.
    public List<Byte> TXMessageBin
    { 
        get {
            List<Byte> fullData = new List<Byte>();
            fullData.Add(this.SlaveID);
            fullData.Add((byte)this.TXCommand);
            for (int i = 0; i < Payload.Count; i++)
            {
                fullData.Add(Payload[i]);
            }
            // Appends the two CRC bytes to the new list only, so the stored Payload is unchanged.
            ModbusChecksum(fullData);
            return fullData; }
        set => throw new NotImplementedException(); 
    }
    public bool ExpectsResponse { get; set; } = false;
    public string RXMessage { get {
            StringBuilder msg = new StringBuilder("");
            foreach (byte val in RXMessageBin)
            {
                msg.AppendFormat("{0:X2}", val);
            }
            return msg.ToString();
        }
        set => throw new NotImplementedException();
    }
    public List<byte> RXMessageBin { get => _rxMessageBin; set => _rxMessageBin = value; }
    public Comms.Errors TXStatus { get; set; } = Comms.Errors.Unknown;
    public Comms.Errors RXStatus { get; set; } = Comms.Errors.Unknown;
    public Comms.PacketFormat MessageFormat { get; set; } = Comms.PacketFormat.Binary;
    public bool LegacyMessage { get; set; }
    public ModbusProto(Comms curComms = null)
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

        // An empty Payload still builds a valid two-byte request plus CRC.
        Payload = new List<byte>();
    }
    public void Disconnect()
    {
        if (Transport.Contains("Serial"))
            _commsIfc.DisposeSerialPort();
        else if (Transport.Contains("Ethernet"))
            _commsIfc.DisposeTcpConn();
    }
    // Opens the connection named by Transport without sending anything; the result of
    // SetupConnection is not returned to the caller.
    public void Start()
    {
        Stopwatch sw = new Stopwatch();
        sw.Start();
        // Open communication if we are not already open
        if (Transport.Contains("Ethernet"))
        {
            _commsIfc.SetupConnection(Comms.ConnectionType.TCP);
        }
        else if (Transport.Contains("Serial"))
        {
            _commsIfc.SetupConnection(Comms.ConnectionType.Serial);
        }
        sw.Stop();
    }
    /// <summary>
    /// Sends a list of Modbus requests
    /// </summary>
    /// <param name="msgs"></param>
    /// <param name="delayTime"></param>
    /// <returns></returns>
    public bool Send_NoOpenDispose(List<IMessage> msgs, int delayTime = 25, bool removeEcho = false)
    {
        Stopwatch sw = new Stopwatch();
        sw.Start();
        List<IMessage> sendList = new List<IMessage>();
        // Assumes Start has already opened the link. Success starts true, so an empty list returns
        // true.
        bool success = true;

        for (int i = 0; i < msgs.Count; i++)
        {
            sendList.Clear();

            ModbusProto mbp = (ModbusProto)msgs[i];
            sendList.Add(mbp);
            // Transmit this one
            _commsIfc.DXMTransmitRecSync(sendList, delayTime, removeEcho);
            string.Format("RXStatus: {0}, TXStatus: {1}", mbp.RXStatus, mbp.TXStatus);
            // A message that expects a reply needs both statuses to be Success; one that does not
            // is judged by TXStatus alone.
            if (mbp.ExpectsResponse)
            {
                if (mbp.RXStatus != Comms.Errors.Success || mbp.TXStatus != Comms.Errors.Success)
                {
                    success = false;
                }
            }
            else
            {
                if (mbp.TXStatus != Comms.Errors.Success)
                    success = false;
            }
        }
        sw.Stop();
        sw = null;
        return success;

    }
    /// <summary>
    /// Close any connection
    /// </summary>
    public void Stop()
    {
        Stopwatch sw = new Stopwatch();
        sw.Start();
        _commsIfc.DisposeConnection();
        sw.Stop();
    }
    /// <summary>
    /// Sends a list of Modbus requests
    /// </summary>
    /// <param name="msgs"></param>
    /// <param name="delayTime"></param>
    /// <returns></returns>
    public bool Send(List<IMessage> msgs, int delayTime = 25, bool removeEcho = false)
    {
        Stopwatch sw = new Stopwatch();
        sw.Start();
        // Unlike Send_NoOpenDispose, this requires both statuses to be Success for every message
        // whether or not it expects a reply. The connection is disposed even when opening it
        // failed.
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

                ModbusProto mbp = (ModbusProto)msgs[i];
                sendList.Add(mbp);
                // Transmit this one
                _commsIfc.DXMTransmitRecSync(sendList, delayTime, removeEcho);
                if (mbp.RXStatus != Comms.Errors.Success || mbp.TXStatus != Comms.Errors.Success)
                {
                    success = false;
                }
            }
        }
        _commsIfc.DisposeConnection();
        sw.Stop();
        sw = null;
        return success;
            
    }
    /// <summary>
    /// Calculate and append a Modbus checksum onto the message bytes.
    /// </summary>
    /// <param name="bytes"></param>
    public void ModbusChecksum(List<Byte> bytes)
    {
        // The CRC is appended low byte first, so 0x0A84 goes out as 84 0A.
        ushort crc = Checksum(bytes.ToArray());
        // Checksum is stored lower byte upper byte
        bytes.Add(System.Convert.ToByte(crc & 0x00FF));
        bytes.Add(System.Convert.ToByte(crc >> 8));
    }
    // Modbus CRC-16: start at 0xFFFF, XOR in each byte, then shift right eight times, XORing in
    // the reflected polynomial 0xA001 whenever the bit shifted out was 1. An empty array returns
    // 0xFFFF.
    private ushort Checksum(byte[] bytes)
    {
        /* Initialize the data */
        ushort crc = 0xFFFF;
        ushort polynomial = 0xa001;

        for (int pos = 0; pos < bytes.Length; pos++)
        {
            crc ^= (ushort)bytes[pos];

            for (int count = 0; count < 8; count++)
            {
                if ((crc & 1) != 0)
                {
                    crc >>= 1;
                    crc ^= polynomial;
                }
                else
                {
                    crc >>= 1;
                }
            }
        }

        return crc;
    }
    
}
