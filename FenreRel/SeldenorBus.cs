/*
 * Reads and writes configuration on a serial device through the Comms library: slave ID, a
 * baud-rate code, parity, a 16-bit value at a caller-given address, and two reset commands. Each
 * exchange follows the same sequence. It reconfigures _comms for a serial link using the stored
 * port, baud rate, parity and echo setting, then builds one SeldenorBusProto message in Modbus
 * format from a command code, a data code and two data bytes, and sends it. Success is judged from
 * the transmit and receive status and, for most operations, a response of at least five bytes. The
 * only state is the six fields set by the constructor or UpdateComms, so changing them affects the
 * next exchange.
 */
using CommsLibNetX;
using System.IO.Ports;


namespace FenreRel
{
    public class SeldenorBus 
    {
        /// <summary>
        /// Dereferenced without a null check by every operation, so it must be non-null before any
        /// of them is called, even though the constructor and UpdateComms default it to null.
        /// </summary>
        private Comms _comms;
        private string _commPort;
        /// <summary>
        /// Kept as text and run through int.Parse on each exchange, so a non-numeric value throws
        /// FormatException before anything is sent. SetBaudRate also reads it as a code from 0 to
        /// 3.
        /// </summary>
        private string _baudRate;
        private Parity _parity;
        /// <summary>
        /// Only reaches the device through SetSlaveID, where it is cast to a byte, so only the low
        /// eight bits are sent.
        /// </summary>
        private int     _slaveID;
        private bool _removeEcho;

        /// <summary>
        /// Only stores the settings. No port is opened here; the link is configured afresh at the
        /// start of each operation.
        /// </summary>
        public SeldenorBus(Comms commsIfc = null, string commPort = "COM3", string baudRate="19200", Parity paritySel = Parity.None, int slaveID = 1, bool removeEcho=false)
        {
            _comms = commsIfc;
            _commPort = commPort;
            _baudRate = baudRate;
            _parity = paritySel;
            _slaveID = slaveID;
            _removeEcho = removeEcho;
        }

        /// <summary>
        /// Replaces all six settings at once. Any argument left out reverts to its default rather
        /// than keeping the previous value, so a caller changing only the port must pass the other
        /// settings again.
        /// </summary>
        public void UpdateComms(Comms commsIfc = null, string commPort = "COM3", string baudRate = "19200", Parity paritySel = Parity.None, int slaveID = 1, bool removeEcho = false)
        {
            _comms = commsIfc;
            _commPort = commPort;
            _baudRate = baudRate;
            _parity = paritySel;
            _slaveID = slaveID;
            _removeEcho = removeEcho;
        }


        /// <summary>
        /// read the slave ID
        /// </summary>
        /// <returns>
        /// return the list of bytes that contains the ID and the CRC
        /// </returns>
        public List<byte>? ReadSlaveID()
        {
            // Stays null unless the send succeeds, both statuses are NoError and at least five
            // bytes came back.
            List<byte>? retval = null;
            CancellationTokenSource cts = new CancellationTokenSource();
            CancellationToken token = cts.Token;

            // Timeout policy, port, baud rate, parity and echo removal are applied before every
            // message, so a setting changed through UpdateComms takes effect on the next call. The
            // token comes from a fresh source that nothing here cancels.
            _comms.ConfigureCommsWEcho(Comms.TimeoutPolicy.OK_on_CharTimeout, 0, _commPort, Comms.ConnectionType.Serial, 1, int.Parse(_baudRate), new List<int>() { 500 }, _parity, token, "", 0, _removeEcho);
            SeldenorBusProto msg = new SeldenorBusProto(_comms);
            msg.MessageFormat = Comms.PacketFormat.Modbus;
            // A read request carries zero in both data bytes. The data code alone selects which
            // setting the device reports.
            msg.CommandCode = (byte)SeldenorBusProto.Commands.ReadConfig;
            msg.DataCode = SeldenorBusProto.SeldenorBusSlidDataCode;
            msg.Data1 = 0x00;
            msg.Data0 = 0x00;
            List<IMessage> msgs = new List<IMessage>();
            msgs.Add(msg);
            // The message is sent as a one-item list. Status is read from the same msg object
            // afterwards.
            if (msg.Send(msgs,25, _removeEcho))
            {//check txstatus and read response
                if (msg.TXStatus == Comms.Errors.NoError && msg.RXStatus == Comms.Errors.NoError && msg.RXMessageBin.Count >= 5)
                {
                    // The whole received byte list is returned as is, with no decoding.
                    retval = msg.RXMessageBin;
                }
            }
            return retval;
        }

        /// <summary>
        /// Success only means the device answered cleanly with at least five bytes. The reply
        /// content is not compared with the ID that was sent.
        /// </summary>
        public bool SetSlaveID()
        {
            bool retval = false;
            CancellationTokenSource cts = new CancellationTokenSource();
            CancellationToken token = cts.Token;

            _comms.ConfigureCommsWEcho(Comms.TimeoutPolicy.OK_on_CharTimeout, 0, _commPort, Comms.ConnectionType.Serial, 1, int.Parse(_baudRate), new List<int>() { 500 }, _parity, token, "", 0, _removeEcho);
            SeldenorBusProto msg = new SeldenorBusProto(_comms);
            msg.MessageFormat = Comms.PacketFormat.Modbus;
            msg.CommandCode = (byte)SeldenorBusProto.Commands.WriteConfig;
            msg.DataCode = SeldenorBusProto.SeldenorBusSlidDataCode;
            msg.Data1 = 0x00;
            // The ID goes in the low data byte with the high byte zero. For example, _slaveID 257
            // is sent as 1.
            msg.Data0 = (byte)_slaveID;
            List<IMessage> msgs = new List<IMessage>();
            msgs.Add(msg);
            if (msg.Send(msgs, 25, _removeEcho))
            {//check txstatus and read response
                if (msg.TXStatus == Comms.Errors.NoError && msg.RXStatus == Comms.Errors.NoError && msg.RXMessageBin.Count >= 5)
                {
                    retval = true;
                }
            }
            return retval;
        }


        /// <summary>
        /// Returns the device's code from 0 to 3, or -1 when the exchange fails or the decoded
        /// value falls outside that range.
        /// </summary>
        public int GetBaudRate()
        {
            int retval = -1;
            CancellationTokenSource cts = new CancellationTokenSource();
            CancellationToken token = cts.Token;

            _comms.ConfigureCommsWEcho(Comms.TimeoutPolicy.OK_on_CharTimeout, 0, _commPort, Comms.ConnectionType.Serial, 1, int.Parse(_baudRate), new List<int>() { 500 }, _parity, token, "", 0, _removeEcho);
            SeldenorBusProto msg = new SeldenorBusProto(_comms);
            msg.MessageFormat = Comms.PacketFormat.Modbus;
            msg.CommandCode = (byte)SeldenorBusProto.Commands.ReadConfig;
            msg.DataCode = SeldenorBusProto.SeldenorBusBaudRateDataCode;
            msg.Data1 = 0x00;
            msg.Data0 = 0x00;
            List<IMessage> msgs = new List<IMessage>();
            msgs.Add(msg);
            if (msg.Send(msgs, 25, _removeEcho))
            {//check txstatus and read response
                if (msg.TXStatus == Comms.Errors.NoError && msg.RXStatus == Comms.Errors.NoError && msg.RXMessageBin.Count >= 5)
                {
                    // Decodes the first four received bytes as one Int32 in machine byte order.
                    // The earlier check for at least five bytes ensures ToInt32 has enough input.
                    int val = BitConverter.ToInt32(msg.RXMessageBin.ToArray());
                    if (val >= 0 && val <= 3)
                    {
                        retval = val;
                    }
                }
            }
            return retval;
        }


        /// <summary>
        /// Sends the text in _baudRate as a numeric code, not as a bit rate, and returns false
        /// without any traffic when it does not parse to 0 through 3.
        /// </summary>
        public bool SetBaudRate()
        {
            int br = int.Parse(_baudRate);
            if (br >= 0 && br < 4)//we have a valid baud rate
            {

                CancellationTokenSource cts = new CancellationTokenSource();
                CancellationToken token = cts.Token;

                // The same string is also parsed here as the link's baud rate for this exchange.
                _comms.ConfigureCommsWEcho(Comms.TimeoutPolicy.OK_on_CharTimeout, 0, _commPort, Comms.ConnectionType.Serial, 1, int.Parse(_baudRate), new List<int>() { 500 }, _parity, token, "", 0, _removeEcho);
                SeldenorBusProto msg = new SeldenorBusProto(_comms);
                msg.MessageFormat = Comms.PacketFormat.Modbus;
                msg.CommandCode = (byte)SeldenorBusProto.Commands.WriteConfig;
                msg.DataCode = SeldenorBusProto.SeldenorBusBaudRateDataCode;
                // On a little-endian machine vals[0] is the low byte. For example, code 2 gives
                // {0x02, 0x00}, so Data0 = 0x00 and Data1 = 0x02.
                byte[] vals = BitConverter.GetBytes(Convert.ToUInt16(_baudRate));
                msg.Data0 = vals[1];
                msg.Data1 = vals[0];
                List<IMessage> msgs = new List<IMessage>();
                msgs.Add(msg);
                if (msg.Send(msgs, 25, _removeEcho))
                {//check txstatus and read response
                    if (msg.TXStatus == Comms.Errors.NoError && msg.RXStatus == Comms.Errors.NoError && msg.RXMessageBin.Count >= 5)
                    {
                        return true;
                    }
                }

            }
            return false;
        }


        /// <summary>
        /// Unlike GetBaudRate, the decoded value is returned without a range check. Only a failed
        /// exchange yields -1.
        /// </summary>
        public int GetParity()
        {
            int retval = -1;
            CancellationTokenSource cts = new CancellationTokenSource();
            CancellationToken token = cts.Token;

            _comms.ConfigureCommsWEcho(Comms.TimeoutPolicy.OK_on_CharTimeout, 0, _commPort, Comms.ConnectionType.Serial, 1, int.Parse(_baudRate), new List<int>() { 500 }, _parity, token, "", 0, _removeEcho);
            SeldenorBusProto msg = new SeldenorBusProto(_comms);
            msg.MessageFormat = Comms.PacketFormat.Modbus;
            msg.CommandCode = (byte)SeldenorBusProto.Commands.ReadConfig;
            msg.DataCode = SeldenorBusProto.SeldenorBusParityDataCode;
            msg.Data1 = 0x00;
            msg.Data0 = 0x00;
            List<IMessage> msgs = new List<IMessage>();
            msgs.Add(msg);
            if (msg.Send(msgs, 25, _removeEcho))
            {//check txstatus and read response
                if (msg.TXStatus == Comms.Errors.NoError && msg.RXStatus == Comms.Errors.NoError && msg.RXMessageBin.Count >= 5)
                {
                    retval = BitConverter.ToInt32(msg.RXMessageBin.ToArray());
                }
            }
            return retval;
        }

        public bool SetParity()
        {
            bool retval = false;
            // The first comparison always holds for a byte, so only the upper bound filters.
            // Parity.None, Odd and Even (0, 1, 2) are sent, while Mark and Space (3, 4) return
            // false with no traffic.
            if((byte)_parity >= 0 && (byte)_parity < 3)
            {

                CancellationTokenSource cts = new CancellationTokenSource();
                CancellationToken token = cts.Token;

                _comms.ConfigureCommsWEcho(Comms.TimeoutPolicy.OK_on_CharTimeout, 0, _commPort, Comms.ConnectionType.Serial, 1, int.Parse(_baudRate), new List<int>() { 500 }, _parity, token, "", 0, _removeEcho);
                SeldenorBusProto msg = new SeldenorBusProto(_comms);
                msg.MessageFormat = Comms.PacketFormat.Modbus;
                msg.CommandCode = (byte)SeldenorBusProto.Commands.WriteConfig;
                msg.DataCode = SeldenorBusProto.SeldenorBusParityDataCode;
                // Same byte split as SetBaudRate. For example, Parity.Even becomes 2, giving Data0
                // = 0x00 and Data1 = 0x02.
                byte[] vals = BitConverter.GetBytes(Convert.ToUInt16((byte)_parity));
                msg.Data0 = vals[1];
                msg.Data1 = vals[0];
                List<IMessage> msgs = new List<IMessage>();
                msgs.Add(msg);
                if (msg.Send(msgs, 25, _removeEcho))
                {//check txstatus and read response
                    if (msg.TXStatus == Comms.Errors.NoError && msg.RXStatus == Comms.Errors.NoError && msg.RXMessageBin.Count >= 5)
                    {
                        retval = true;
                    }
                }
            }
            return retval;
        }


        /// <summary>
        /// Reads the value stored at addr by using addr directly as the data code of a read
        /// request. The out value stays 0 whenever false is returned.
        /// </summary>
        public bool ReadEEProm(byte addr, out ushort retval)
        {
            retval = 0;
            CancellationTokenSource cts = new CancellationTokenSource();
            CancellationToken token = cts.Token;

            _comms.ConfigureCommsWEcho(Comms.TimeoutPolicy.OK_on_CharTimeout, 0, _commPort, Comms.ConnectionType.Serial, 1, int.Parse(_baudRate), new List<int>() { 500 }, _parity, token, "", 0, _removeEcho);
            SeldenorBusProto msg = new SeldenorBusProto(_comms);
            msg.MessageFormat = Comms.PacketFormat.Modbus;
            msg.CommandCode = (byte)SeldenorBusProto.Commands.ReadConfig;
            msg.DataCode = addr;
            msg.Data1 = 0x00;
            msg.Data0 = 0x00;
            List<IMessage> msgs = new List<IMessage>();
            msgs.Add(msg);
            if (msg.Send(msgs, 25, _removeEcho))
            {//check txstatus and read response
                if (msg.TXStatus == Comms.Errors.NoError && msg.RXStatus == Comms.Errors.NoError && msg.RXMessageBin.Count >= 5)
                {
                    // Casting the Int32 to ushort keeps its low 16 bits, which on a little-endian
                    // machine are the first two received bytes.
                    retval = (ushort)BitConverter.ToInt32(msg.RXMessageBin.ToArray());
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes data to addr. Unlike the other setters, success does not depend on the reply
        /// length; only the two statuses count.
        /// </summary>
        public bool WriteEEProm(byte addr, ushort data)
        {
            bool retval = false;
            CancellationTokenSource cts = new CancellationTokenSource();
            CancellationToken token = cts.Token;

            _comms.ConfigureCommsWEcho(Comms.TimeoutPolicy.OK_on_CharTimeout, 0, _commPort, Comms.ConnectionType.Serial, 1, int.Parse(_baudRate), new List<int>() { 500 }, _parity, token, "", 0, _removeEcho);
            SeldenorBusProto msg = new SeldenorBusProto(_comms);
            msg.MessageFormat = Comms.PacketFormat.Modbus;
            msg.CommandCode = (byte)SeldenorBusProto.Commands.WriteConfig;
            msg.DataCode = addr;
            // On a little-endian machine the high byte of data goes to Data0 and the low byte to
            // Data1. For example, 0x1234 gives Data0 = 0x12 and Data1 = 0x34.
            byte[] vals = BitConverter.GetBytes(data);
            msg.Data0 = vals[1];
            msg.Data1 = vals[0];
            List<IMessage> msgs = new List<IMessage>();
            msgs.Add(msg);
            if (msg.Send(msgs, 25, _removeEcho))
            {//check txstatus and read response
                if (msg.TXStatus == Comms.Errors.NoError && msg.RXStatus == Comms.Errors.NoError)
                {
                    retval = true;
                }
            }
            return retval;
        }

        /// <summary>
        /// Shares the reset data code with ResetDefault. Only Data1 distinguishes them: 0x01 here
        /// and 0x02 there.
        /// </summary>
        public bool ResetDevice()
        {
            bool retval = false;
            CancellationTokenSource cts = new CancellationTokenSource();
            CancellationToken token = cts.Token;

            _comms.ConfigureCommsWEcho(Comms.TimeoutPolicy.OK_on_CharTimeout, 0, _commPort, Comms.ConnectionType.Serial, 1, int.Parse(_baudRate), new List<int>() { 500 }, _parity, token, "", 0, _removeEcho);
            SeldenorBusProto msg = new SeldenorBusProto(_comms);
            msg.MessageFormat = Comms.PacketFormat.Modbus;
            msg.CommandCode = (byte)SeldenorBusProto.Commands.WriteConfig;
            msg.DataCode = SeldenorBusProto.SeldenorBusResetDataCode;
            msg.Data1 = 0x01;
            msg.Data0 = 0x00;
            List<IMessage> msgs = new List<IMessage>();
            msgs.Add(msg);
            if (msg.Send(msgs, 25, _removeEcho))
            {//check txstatus and read response
                if (msg.TXStatus == Comms.Errors.NoError && msg.RXStatus == Comms.Errors.NoError)
                {
                    retval = true;
                }
            }
            return retval;
        }

        /// <summary>
        /// Blocks the calling thread for six seconds, but only when the command was acknowledged
        /// cleanly. A failed send returns false at once.
        /// </summary>
        public bool ResetDefault()
        {
            bool retval = false;
            CancellationTokenSource cts = new CancellationTokenSource();
            CancellationToken token = cts.Token;

            _comms.ConfigureCommsWEcho(Comms.TimeoutPolicy.OK_on_CharTimeout, 0, _commPort, Comms.ConnectionType.Serial, 1, int.Parse(_baudRate), new List<int>() { 500 }, _parity, token, "", 0, _removeEcho);
            SeldenorBusProto msg = new SeldenorBusProto(_comms);
            msg.MessageFormat = Comms.PacketFormat.Modbus;
            msg.CommandCode = (byte)SeldenorBusProto.Commands.WriteConfig;
            msg.DataCode = SeldenorBusProto.SeldenorBusResetDataCode;
            msg.Data1 = 0x02;
            msg.Data0 = 0x00;
            List<IMessage> msgs = new List<IMessage>();
            msgs.Add(msg);
            if (msg.Send(msgs, 25, _removeEcho))
            {//check txstatus and read response
                if (msg.TXStatus == Comms.Errors.NoError && msg.RXStatus == Comms.Errors.NoError)
                {
                    retval = true;
                    Thread.Sleep(6000); //wait 6 seconds at least for the reset      
                }
            }
            return retval;
        }
    }
}
