using System;
using System.Text;
using CommsLibNetX;
namespace CommsLibNetX;

/// <summary>
/// Utilizes the DXM Protocol as described in the 
/// DXM Parameters User Manual (Document Number: 185217).
/// </summary>
[ConnectionTypes(new Comms.ConnectionType[] {Comms.ConnectionType.Serial, Comms.ConnectionType.TCP}, DisplayName="DXM")]
public class DXMProtocol : IMessage
{
    // Each instance sends through the Comms passed to its own constructor.
    private Comms _commsIfc;

    public enum Commands
    {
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
    public string TXMessage { get; set; }
    public int TXCommand { get; set; }
    public int PercentDone { get; set; }
    public string Transport { get; set; } = "";
    public List<byte> TXMessageBin { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
    public bool ExpectsResponse { get; set; } = false;
    public string RXMessage { get; set; }
    public List<byte> RXMessageBin { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
    public Comms.Errors TXStatus { get; set; } = Comms.Errors.Unknown;
    public Comms.Errors RXStatus { get; set; } = Comms.Errors.Unknown;
    public Comms.PacketFormat MessageFormat { get; set; } = Comms.PacketFormat.DXMMode;
    public bool LegacyMessage { get; set; }
    // With no Comms given, a fresh Comms is created. Transport is fixed here from the connection
    // type: anything other than Serial is treated as "Ethernet".
    public DXMProtocol(Comms curComms = null)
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
        if (_commsIfc.Connection == Comms.ConnectionType.Serial)
        {
            Transport = "Serial";
        }
        else
        {
            Transport = "Ethernet";
        }
    }
    public void Disconnect()
    {
        if (Transport.Contains("Serial"))
            _commsIfc.DisposeSerialPort();
        else if (Transport.Contains("Ethernet"))
            _commsIfc.DisposeTcpConn();
    }
    // Each message is cast to DXMProtocol, so the list must hold only DXMProtocol. The return
    // value reflects only whether the connection opened, not per-message TX or RX status. The
    // connection is disposed on every path, including after a caught exception.
    public bool Send(List<IMessage> msgs, int delayTime = 25, bool removeEcho = false)
    {
        bool success = false;; ;

        List<IMessage> sendList = new List<IMessage>();

        try
        {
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
                    // Messages go one at a time, so each DXMTransmitRecSync call sees a
                    // single-item list.
                    sendList.Clear();

                    DXMProtocol dxmp = (DXMProtocol)msgs[i];

                    StringBuilder msg = new StringBuilder();

                    //// Create command as 
                    //[CMD][FOUR DIGIT COMMAND NUMBER][COMMAND PARAMETERS][CARRIAGE RETURN] 
                    msg.AppendFormat("CMD{0:D4}{1}\r", dxmp.TXCommand, dxmp.TXMessage);

                    // Append a carriage return if the length is nearly a multiple of 64
                    // so that the trailing carriage return will not be counted in the 
                    // transactional count. #define TRANSACTIONAL_COUNT_SIZE
                    if (msg.Length % 64 == 63)
                    {
                        msg.Append("\r");
                    }
                    // TXMessage is overwritten with the framed text, so sending the same object
                    // again frames the already framed text a second time.
                    dxmp.TXMessage = msg.ToString();

                    sendList.Add(dxmp);

                    // Transmit this one
                    _commsIfc.DXMTransmitRecSync(sendList, delayTime,removeEcho);
                }
                
            }
        }
        catch (Exception e)
        {
            _commsIfc.AddToCommsBuffer(e.Message);
        }

        // This runs whether or not setup or transmission succeeded.
        _commsIfc.DisposeConnection();

        return success;
    }
    // Same framing and disposal as Send; only the delay has no default.
    public bool Send_wDelay(List<IMessage> msgs, int delay, bool removeEcho)
    {
        bool success = false; ;

        List<IMessage> sendList = new List<IMessage>();

        try
        {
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

                    DXMProtocol dxmp = (DXMProtocol)msgs[i];

                    StringBuilder msg = new StringBuilder();

                    //// Create command as 
                    //[CMD][FOUR DIGIT COMMAND NUMBER][COMMAND PARAMETERS][CARRIAGE RETURN] 
                    msg.AppendFormat("CMD{0:D4}{1}\r", dxmp.TXCommand, dxmp.TXMessage);

                    // Append a carriage return if the length is nearly a multiple of 64
                    // so that the trailing carriage return will not be counted in the 
                    // transactional count. #define TRANSACTIONAL_COUNT_SIZE
                    if (msg.Length % 64 == 63)
                    {
                        msg.Append("\r");
                    }
                    dxmp.TXMessage = msg.ToString();

                    sendList.Add(dxmp);

                    // Transmit this one
                    _commsIfc.DXMTransmitRecSync(sendList, delay, removeEcho);
                }

            }
        }
        catch (Exception e)
        {
            _commsIfc.AddToCommsBuffer(e.Message);
        }

        _commsIfc.DisposeConnection();

        return success;
    }
    // Text is ASCII-encoded before the CRC, so any non-ASCII character becomes '?' and is checked
    // as that byte.
    private int GetCRCForString(string curSubStr)
    {
        byte[] toCalc = System.Text.Encoding.ASCII.GetBytes(curSubStr);

        return CRCHelper.Calc_CRC(toCalc);
    }
    
}
