using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelleNo;
using CommsLibNetX;
using System.Threading;
using System.Collections.ObjectModel;
using System.IO.Ports;

namespace SnapSignalDev
{
    /// <summary>
    /// This is a Sensonix device driver template with sample implementations of the
    /// required device driver interface functions.   The template can be modified to
    /// create a driver for any device expected to be managed by a Sensonix Server.
    /// </summary>
    public class Device : IDeviceEx, IModbusIOLDevice
    {
        // Replacement code for device driver:
        private static object CommsLock = new ();    // start new comms lock object

        // Common code for each developer:
        private const string _devName = "SnapSignal_Generic_Device";      // Internal name for this device driver
        protected Comms _commsInterface;
        private CancellationTokenSource _source;
        private CancellationToken _token;
        private bool _connected;
        private int _percentDone;
        private List<IMessage> _sendList;    // holds messages to send, normally 1
        private bool _removeEcho = false;



        /// <summary>
        /// Initialize a new Device instance with default values for Connected and PercentDone.
        /// </summary>
        public Device(Comms commIfc = null)     // optional Comms ref
        {
            // Falls back to a new Comms when none is injected, so tests can pass their own.
            _commsInterface = commIfc == null ? new () : commIfc;       // set default comm if null
            _sendList = new ();
            Connected = false;
        }

        /// <summary>
        /// Determines whether the communications channel is connected to an external device.
        /// </summary>
        /// <value><c>true</c> if connected; otherwise, <c>false</c>.</value>
        public bool Connected
        {
            get => _connected;
            set => _connected = value;
        }

        /// <summary>
        /// Configures the driver using the driver string configuration save in the device driver.
        /// </summary>
        /// <param name="configStr"></param>
        /// <returns>returns true if configured</returns>
        public bool Configure(string configStr)
        {
            return true;
        }

        /// <summary>
        /// Connect to device asynchronous.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="parity">The parity.</param>
        /// <param name="TimeoutSecs">The timeout seconds.</param>
        /// <param name="baudRate">The baud rate.</param>
        /// <param name="retries">The retries.</param>
        /// <param name="connectionType">Type of the connection.serial/tcp.</param>
        /// <param name="commPort">The comm port.</param>
        /// <param name="ipAddr">The ip addr.</param>
        /// <param name="ipPort">The ip port.</param>
        /// <param name="slaveID">The slave identifier.</param>
        /// <param name="removeEcho">if set to <c>true</c> [remove echo].</param>
        /// <param name="extraStr">The extra string.</param>
        /// <param name="extraNums">The extra nums.</param>
        /// <returns></returns>
        public Task<string> ConnectAsync(byte address, Parity parity, int TimeoutSecs, int baudRate, int retries, string connectionType,
                                       string commPort, string ipAddr, int ipPort, int slaveID, bool removeEcho, string extraStr,
                                       List<float> extraNums)      // the send is a task; sendMessages will be executed from within the lambda expression 
        {
            // Kept so later register reads and writes use the same echo handling chosen at connect
            // time.
            _removeEcho = removeEcho;
            return Task.Run(() =>     // start ASYNC SEND Lambda expression - asynchronous mess
            {
                string retStatus = "Failed";    // default is comm error
                // Any type containing "serial" (case-insensitive) maps to Serial; everything else,
                // including null-free unknown strings, is treated as TCP. A null
                // connectionType throws inside the task.
                Comms.ConnectionType connType = connectionType.ToLower().Contains("serial") ? Comms.ConnectionType.Serial : Comms.ConnectionType.TCP;

                // The timeout is passed in milliseconds, so 5 seconds becomes 5000. _token is
                // never assigned from _source here, so it is the default token.
                _commsInterface.ConfigureCommsWEcho(Comms.TimeoutPolicy.GUIINTERRUPT, 0, commPort, connType, retries,
                                      baudRate, new List<int> { TimeoutSecs * 1000 }, parity, _token,
                                      ipAddr, ipPort, removeEcho);

                var sendPackets = new List<IMessage>();

                // Probe message: function 3 reading 2 registers from address 0, only to confirm
                // the device answers.
                ModbusProto msg = new (_commsInterface); // ESL3310 Acquisition request Modbus functiin Code 3
                // Start must run before any send on this message.
                msg.Start();        // all comms classes must call start before send
                msg.MessageFormat = Comms.PacketFormat.HEX;
                msg.SlaveID = (byte)slaveID;
                msg.TXCommand = (int)ModbusProto.Commands.ReadHoldingRegs;
                msg.Payload.Add((byte)0);
                msg.Payload.Add((byte)0);
                msg.Payload.Add((byte)0);
                msg.Payload.Add((byte)2);          // read 2 regs
                sendPackets.Clear();
                sendPackets.Add(msg);

                // The shared comms channel is assumed to be open already; this call neither opens
                // nor disposes it.
                bool retb = msg.Send_NoOpenDispose(sendPackets, 25, removeEcho);     // assume not needed to open/close in the typical case

                // process response
                if (retb)
                {
                    // Reply layout is slave ID, function code, then byte count. For the probe read
                    // of 2 registers the count is 4 (2 × 2 bytes), so any other count leaves the
                    // status as "Failed".
                    byte resp = msg.RXMessageBin[2];     // address, fcode, byte
                    if (resp == 4)
                        retStatus = "Success";
                }

                return retStatus;
            });     // end lambda
        }



        // ********************************************************
        // The following functions are mandatory
        // ********************************************************

        /// <summary>
        /// Returns the internal fixed device driver string name.
        /// </summary>
        public string DeviceName()
        {
            return _devName;        // this name should never changge
        }



        // The rest of the functions are device specific and must be customized for new devices.

        /// <summary>
        /// Return the communications subsystem traffic capture file for diagnostic.
        /// Used by the IFC Controls to troubleshoot communications issues.
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<string> GetCommsTraffic()
        {
            // Returns the live collection owned by the comms layer, so callers see traffic as it
            // is added.
            return _commsInterface.CommsBuffer;
        }

        /// <summary>
        /// Reads the configuration from the device and returns it as a string.
        /// </summary>
        /// <returns></returns>
        public string ReadConfiguration()
        {
            string retStr = "";       // string to store the configuration string for the device - optional

            return retStr;
        }

        /// <summary>
        /// Percentage % complete (used for prompting during potentially long read operations).
        /// </summary>
        /// <returns></returns>
        public int PercentDone()
        {
            // Operations here finish before returning, so progress is always reported as complete.
            return 100;     // always report 100%  for the time being
        }



        /// <summary>
        /// Reading modbus holding registers.
        /// </summary>
        /// <param name="slaveID">The slave unit identifier.</param>
        /// <param name="startAddr">The starting address of the register block.</param>
        /// <param name="numRegs">The number to regs, a number 125 or less.</param>
        /// <returns></returns>
        public List<byte> ReadModbusHoldingRegs(int slaveID, int startAddr, byte numRegs)
        {
            ModbusProto msg = new (_commsInterface); // ESL3310 Acquisition request Modbus functiin Code 3
            List<IMessage> sendPackets = new ();
            msg.MessageFormat = Comms.PacketFormat.HEX;
            msg.SlaveID = (byte)slaveID;
            msg.TXCommand = (int)ModbusProto.Commands.ReadHoldingRegs;
            // Splits the address big-endian into two bytes. Example: 300 gives high 1 and low 44
            // (1 × 256 + 44). Addresses above 65535 or below 0 do not fit the two bytes.
            int reg_high = startAddr / 256;
            int reg_low = startAddr - reg_high * 256;
            msg.Payload.Clear();
            msg.Payload.Add((byte)reg_high);
            msg.Payload.Add((byte)reg_low);
            // The register count's high byte is always 0, so numRegs is limited to a byte; Modbus
            // caps a read at 125 registers.
            msg.Payload.Add((byte)0);       // nums regs can't be greater than 125
            msg.Payload.Add(numRegs);
            sendPackets.Add(msg);

            msg.Send_NoOpenDispose(sendPackets, 25, _removeEcho);     // assume not needed to open/close in the typical case
            // Returned whether or not the send succeeded, since the send result is not checked;
            // callers must validate the reply themselves.
            return msg.RXMessageBin;
        }

        /// <summary>
        /// Reading modbus holding registers on a task; the comms lock keeps tasks run together from mixing their replies.
        /// </summary>
        public Task<List<byte>> ReadModbusHoldingRegsAsync(int slaveID, int startAddr, byte numRegs)
        {
            return Task.Run(() => { lock (CommsLock) return ReadModbusHoldingRegs(slaveID, startAddr, numRegs); });
        }

        /// <summary>
        /// Modbus function 16 - write holding registers on a task, under the comms lock.
        /// </summary>
        public Task<string> WriteModbusHoldingRegsAsync(int slaveID, int startAddr, byte numRegs, List<byte> byteData)
        {
            return Task.Run(() => { lock (CommsLock) return WriteModbusHoldingRegs(slaveID, startAddr, numRegs, byteData); });
        }

        /// <summary>
        /// Modbus function 16 - write holding registers.
        /// </summary>
        /// <param name="slaveID">The slave unit identifier.</param>
        /// <param name="startAddr">The starting address.</param>
        /// <param name="numRegs">The number regs.</param>
        /// <param name="byteData">The byte data.</param>
        /// <returns></returns>
        public string WriteModbusHoldingRegs(int slaveID, int startAddr, byte numRegs, List<byte> byteData)
        {
            string retStatus = "Failed";    // default is comm error 

            ModbusProto msg = new (_commsInterface);
            List<IMessage> sendPackets = new();
            msg.MessageFormat = Comms.PacketFormat.HEX;
            msg.SlaveID = (byte)slaveID;
            msg.TXCommand = (int)ModbusProto.Commands.WriteHoldingRegs;
            int reg_high = startAddr / 256;
            int reg_low = startAddr - reg_high * 256;
            msg.Payload.Clear();
            msg.Payload.Add((byte)reg_high);
            msg.Payload.Add((byte)reg_low);
            msg.Payload.Add((byte)0);       // nums regs can't be greater than 125
            msg.Payload.Add(numRegs);
            // Byte count for function 16 is two bytes per register. Example: 10 registers gives
            // 20. byteData is appended as given, so its length must equal this count for the frame
            // to be consistent.
            msg.Payload.Add((byte)(numRegs * 2));

            foreach (byte b in byteData)
            {
                msg.Payload.Add(b);       // add user variable payload 
            }

            sendPackets.Add(msg);

            // "Success" means only that the send reported true; the reply content is not
            // inspected.
            if (msg.Send_NoOpenDispose(sendPackets, 25, _removeEcho))
            {
                retStatus = "Success";
            }
            return retStatus;
        }

        /// <summary>
        /// Modbus function 16 - write with no response, use for broadcast. We still do a send for the timer event handling compatibility.
        /// </summary>
        public string WriteModbusHoldingRegsNoResponse(int slaveID, int startAddr, byte numRegs, List<byte> byteData)
        {
            string retStatus = "Failed";    // default is comm error 

            ModbusProto msg = new(_commsInterface);
            List<IMessage> sendPackets = new();
            msg.MessageFormat = Comms.PacketFormat.HEX;
            msg.SlaveID = (byte)slaveID;
            msg.TXCommand = (int)ModbusProto.Commands.WriteHoldingRegs;
            int reg_high = startAddr / 256;
            int reg_low = startAddr - reg_high * 256;
            msg.Payload.Clear();
            msg.Payload.Add((byte)reg_high);
            msg.Payload.Add((byte)reg_low);
            msg.Payload.Add((byte)0);       // nums regs can't be greater than 125
            msg.Payload.Add(numRegs);
            msg.Payload.Add((byte)(numRegs * 2));

            foreach (byte b in byteData)
            {
                msg.Payload.Add(b);       // add user variable payload 
            }

            // With no reply expected the send only transmits, as with a broadcast to every slave;
            // "Success" then reflects the transmit, not an acknowledgement.
            msg.ExpectsResponse = false;      // disable response
            sendPackets.Add(msg);

            if (msg.Send_NoOpenDispose(sendPackets, 25, _removeEcho))
            {
                retStatus = "Success";
            }
            return retStatus;
        }

    }
}
