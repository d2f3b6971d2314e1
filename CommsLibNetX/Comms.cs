/*
 * Sends lists of IMessage requests over a serial port or a TCP connection, and fills in each
 * message's transmit status, receive status and reply. Settings go through lock-guarded
 * properties, usually set together by one of the Configure methods, and SetupConnection or
 * StartSerialPortSetup opens the link. The SyncTXRX entry points bind SerialTX and SerialRX into
 * the _SendData and _ReceiveData delegates and let TXRX apply the retry, back-off and line-silence
 * rules. The SyncTXRX_DXM entry points instead call SerialTX with SerialDXM_RX2, or TcpTX with
 * TcpDXM_RX, directly. Progress lines go into CommsBuffer, and unless IgnoreCancellation is set, a
 * cancelled StopTraffic token ends traffic early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.IO.Ports;
using System.Threading;

namespace CommsLibNetX
{
    /// <summary>
    /// One instance owns at most one serial port and one TCP client at a time, held in _thePort and
    /// _tcpClient. The send and receive methods read these fields rather than taking a port as an
    /// argument, so the connection must be set up on the same instance before any traffic is sent.
    /// </summary>
    public class Comms : ISyncComms
    {
        private string _commPort;
        private int _baudRate;
        private int _timeOut;
        /// <summary>
        /// Holds the entries after the first in a Configure call's timeouts list. SerialDXM_RX2
        /// uses entry 0 as the wait for the first reply byte and entry 1 as the wait once bytes are
        /// pending, both counted from the start of the receive.
        /// </summary>
        private List<int> _rxTimeouts;
        private Parity _parity;
        private ConnectionType _connectionType;
        private int _retries;
        private SerialPort? _thePort;
        private TcpClient? _tcpClient;
        private NetworkStream? _tcpStream;
        /// <summary>
        /// SynchronousTXRX and its NoDispose twin set these to SerialTX and SerialRX, and TXRX only
        /// invokes them, so TXRX itself never names a transport.
        /// </summary>
        private TransmitFunction? _SendData;
        private RecieveFunction? _ReceiveData;
        /// <summary>
        /// Becomes true only when the PersistentComms setter has opened a fresh serial port, which
        /// is then kept open between calls.
        /// </summary>
        private bool _Persistent;
        private Stopwatch? _VPNTimer;
        /// <summary>
        /// Milliseconds of quiet that SleepIfNecessary keeps between a received reply and the next
        /// transmit; TXRX also scales it for the pause after a transmit timeout.
        /// </summary>
        private int _LineSilence;
        /// <summary>
        /// Random source for the LinearBackOff sleep choices in TXRX.
        /// </summary>
        private Random _BackOff;
        /// <summary>
        /// TXRX restarts this right after each reply is logged, so SleepIfNecessary can tell how
        /// long ago that reply ended.
        /// </summary>
        private Stopwatch _RXProcesingTimer;
        /// <summary>
        /// Static, so every Comms instance shares this one lock, and a property access on one
        /// instance waits for the others. Setters that call other properties, such as Connection
        /// turning PersistentComms off, take the lock again on the same thread, which Monitor
        /// allows.
        /// </summary>
        private static readonly object _PropLock = new object();
        public CancellationToken StopTraffic { get; set; }
        /// <summary>
        /// When true, the StopTraffic checks in TXRX and DXMTransmitRecSync are skipped and waits
        /// use Thread.Sleep, which cannot be cut short. The receive methods still test the token
        /// before reading.
        /// </summary>
        public bool IgnoreCancellation { get; set; }
        private bool _removeEcho;
        private delegate void TransmitFunction(IMessage themessage);
        private delegate void RecieveFunction(IMessage themessage);
        /// <summary>
        /// Default for Timeout, and the base sleep in milliseconds for a QFULL reply and for the
        /// LinearBackOff schedule in TXRX.
        /// </summary>
        public const int SERIAL_TIMEOUT = 5000;
        private const int DXMBaseboardSLID = 200;
        private const int DXMLCDSLID = 201;
        /// <summary>
        /// Host and port that SetupTCPConn passes to ConnectAsync; they are read only when a new
        /// client is created.
        /// </summary>
        public string IPAddress { get; set; }
        public int IPPort { get; set; }
        public enum ConnectionType
        {
            None,
            Serial,
            TCP,
            /// <summary>
            /// CommsHalfDuplex has the same value as Serial, so a setting made with it behaves as
            /// Serial everywhere, including in the Connection setter.
            /// </summary>
            CommsHalfDuplex = Serial
        }
        /// <summary>
        /// TXRX acts on only two of these: LinearBackOff sleeps by its schedule, and None logs and
        /// retries at once. With any other value, a receive timeout moves straight to the next
        /// attempt with no sleep and no Timeout log line.
        /// </summary>
        public enum TimeoutPolicy
        {
            LinearBackOff,
            None,
            GUIINTERRUPT,
            OK_on_CharTimeout,
            TOOnTimePerByte
        }
        public enum Errors
        {
            None,
            BadData,
            Timeout,
            TXFail,
            FailedToOpenPort,
            InvalidOperation,
            NoResponse,
            QFull,
            Success,
            /// <summary>
            /// NoError is another name for Success, not for None. TXRX treats an RXStatus of None
            /// as a good reply and then reports Success, while the DXM receive paths set Success
            /// directly.
            /// </summary>
            NoError = Success,
            Unknown
        }
        public enum PacketFormat
        {
            Binary,
            ASCII,
            /// <summary>
            /// DXMMode has the same value as ASCII, so it takes the ASCII branch in every format
            /// check.
            /// </summary>
            DXMMode = ASCII,
            HEX,
            Modbus,
            Asynchronous
        }

        /// <summary>
        /// The outcome of one attempt in TXRX: Proceed moves on to the next message, Repeat tries
        /// again, and Stop ends the attempts. Once the attempts are used up, any outcome other than
        /// Proceed ends the whole list.
        /// </summary>
        public enum ConnectionAction
        {
            None,
            Proceed,
            Stop,
            Repeat
        }

        public int LineSilence
        {
            get
            {
                lock (_PropLock)
                {
                    return _LineSilence;
                }
            }
            set
            {
                lock (_PropLock)
                {
                    _LineSilence = value;
                }
            }
        }
        public string CommPort
        {
            get
            {
                lock (_PropLock)
                {
                    return _commPort;
                }
            }
            set
            {
                lock (_PropLock)
                {
                    _commPort = value;
                }
            }
        }
        public int BaudRate
        {
            get
            {
                lock (_PropLock)
                {
                    return _baudRate;
                }
            }
            set
            {
                lock (_PropLock)
                {
                    // Rounds up to the next rate in the series 1200, 2400, 9600, 19200, 38400,
                    // 57600, 115200, and zero or negative gives 19200. For example, 4800 becomes
                    // 9600 and 100000 becomes 115200. An open port is not touched; SetupSerialPort
                    // copies the value on the next open.
                    if (value > 0 && value <= 1200)
                    {
                        _baudRate = 1200;
                    }
                    else if (value > 1200 && value <= 2400)
                    {
                        _baudRate = 2400;
                    }
                    else if (value > 2400 && value <= 9600)
                    {
                        _baudRate = 9600;
                    }
                    else if (value > 9600 && value <= 19200)
                    {
                        _baudRate = 19200;
                    }
                    else if (value > 19200 && value <= 38400)
                    {
                        _baudRate = 38400;
                    }
                    else if (value > 38400 && value <= 57600)
                    {
                        _baudRate = 57600;
                    }
                    else if (value > 57600)
                    {
                        _baudRate = 115200;
                    }
                    else
                    {
                        _baudRate = 19200;
                    }
                }
            }
        }
        public Parity Parity
        {
            get
            {
                lock (_PropLock)
                {
                    return _parity;
                }
            }
            set
            {
                lock (_PropLock)
                {
                    _parity = value;
                }
            }
        }
        public int Retries
        {
            get
            {
                lock (_PropLock)
                {
                    return _retries;
                }
            }
            set
            {
                lock (_PropLock)
                {
                    // Zero or less becomes 1, so each message always gets at least one attempt.
                    if (value > 0)
                    {
                        _retries = value;
                    }
                    else
                    {
                        _retries = 1;
                    }
                }
            }
        }
        public ConnectionType Connection
        {
            get
            {
                lock (_PropLock)
                {
                    return _connectionType;
                }
            }
            set
            {
                lock (_PropLock)
                {
                    if (_VPNTimer is not null)
                    {
                        if (_VPNTimer.IsRunning)
                        {
                            _VPNTimer.Stop();
                        }
                    }
                    // Changing the type while persistent closes the serial port through the
                    // PersistentComms setter. Any value other than Serial or TCP, including an
                    // out-of-range cast, becomes None.
                    if ((value != _connectionType) && (PersistentComms))
                    {
                        PersistentComms = false;
                    }

                    if ((value == ConnectionType.Serial) || (value == ConnectionType.TCP))
                    {
                        _connectionType = value;
                    }
                    else
                    {
                        _connectionType = ConnectionType.None;
                    }
                }
            }
        }
        public bool PersistentComms
        {
            get
            {
                lock (_PropLock)
                {
                    return _Persistent;
                }
            }
            set
            {
                lock (_PropLock)
                {
                    if (value != _Persistent)
                    {
                        // Persistence is enabled only if a fresh serial port actually opens; a port
                        // that is already open is closed first. For TCP, or when the open fails,
                        // the flag stays false.
                        if (value)
                        {
                            if (Connection == ConnectionType.Serial)
                            {
                                _thePort?.Close();
                                // A new object replaces the one closed just above, because
                                // SetupSerialPort reuses any non-null _thePort instead of creating
                                // one.
                                _thePort = new SerialPort();
                                SetupSerialPort();
                                if (_thePort.IsOpen)
                                {
                                    _Persistent = value;
                                }

                            }

                        }
                        else
                        {
                            // Turning persistence off acts only while Connection is Serial. An
                            // open port is closed and disposed, with a 150 ms pause afterwards,
                            // and the flag is cleared. Under TCP or None the flag is left as it
                            // is.
                            if (Connection == ConnectionType.Serial)
                            {
                                if (_thePort is not null)
                                {
                                    if (_thePort.IsOpen)
                                    {
                                        AddToCommsBuffer(string.Format("Closing " + _commPort));
                                        _thePort.Close();
                                        _thePort.Dispose();
                                        Thread.Sleep(150);
                                    }
                                }
                                _Persistent = value;
                            }
                        }
                    }
                }
            }
        }
        public int Timeout
        {
            get
            {
                lock (_PropLock)
                {
                    return _timeOut;
                }
            }
            set
            {
                lock (_PropLock)
                {
                    
                    // Clamped to 1..900000 ms, so 0 becomes 1 and 1000000 becomes 900000. Only a
                    // persistent serial port gets the new value at once. A TCP link keeps the
                    // timeouts set when it connected, and a non-persistent port picks the value up
                    // on its next open.
                    if (value < 1)
                    {
                        _timeOut = 1;
                    }
                    else if (value > 900000)
                    {
                        _timeOut = 900000;
                    }
                    else
                    {
                        _timeOut = value;
                    }
                    if ((PersistentComms) && (Connection == ConnectionType.Serial))
                    {
                        if (_thePort is not null)
                        {
                            _thePort.ReadTimeout = _timeOut;
                            _thePort.WriteTimeout = _timeOut;
                        }
                    }
                }
            }
        }
        public TimeoutPolicy HandleTimeouts { get; set; }
        public ObservableCollection<String> CommsBuffer { get; set; }
        public List<int> RXTimeouts { get { return _rxTimeouts; } set { _rxTimeouts = value; } }
        /// <summary>
        /// The defaults are a serial link at 19200 baud, no parity, a 5000 ms timeout, 4 attempts
        /// per message, 55 ms line silence and no persistence. The port name and IP address start
        /// empty, so they must be set before connecting.
        /// </summary>
        public Comms()
        {
            CommsBuffer = new ObservableCollection<String>();
            _commPort = "";
            _baudRate = 19200;
            _parity = Parity.None;
            _connectionType = ConnectionType.Serial;
            _timeOut = SERIAL_TIMEOUT;
            _rxTimeouts = new List<int>();
            _retries = 4;
            _Persistent = false;
            _VPNTimer = new Stopwatch();
            _RXProcesingTimer = new Stopwatch();
            LineSilence = 55;
            _BackOff = new Random();
            IgnoreCancellation = false;
            IPAddress = "";
            IPPort = 0;
            _removeEcho = false;
        }
        /// <summary>
        /// Besides the settings ConfigureComms applies, this also stores the TCP endpoint and the
        /// echo-removal flag.
        /// </summary>
        public void ConfigureCommsWEcho(TimeoutPolicy handleTimeouts, int lineSil, string commport, ConnectionType con, int retries, int baud, List<int> timeouts, Parity parity, CancellationToken token, string ipAddr, int ipPort, bool removeEcho)
        {
            HandleTimeouts = handleTimeouts;
            LineSilence = lineSil;
            CommPort = commport;
            // Connection is set before the serial settings, so a change of type closes a
            // persistent port first. BaudRate and Parity reach the port only when it is next
            // opened.
            Connection = con;
            Retries = retries;
            BaudRate = baud;
            // An empty list throws here, after the earlier settings have already been applied and
            // before Parity, the token and the endpoint are set.
            Timeout = timeouts[0];
            // A new list replaces the old one, so a list reference a caller took from RXTimeouts
            // earlier no longer follows the settings.
            RXTimeouts = new List<int>();


            Parity = parity;
            StopTraffic = token;
            IPAddress = ipAddr;
            IPPort = ipPort;
            _removeEcho = removeEcho;

            // The first entry is the general timeout and the rest are receive timeouts: {5000,
            // 200, 3000} gives Timeout 5000 and RXTimeouts [200, 3000].
            if (timeouts.Count > 1)
            {
                for (int i = 1; i < timeouts.Count; i++)
                {
                    RXTimeouts.Add(timeouts[i]);
                }
            }

        }
        /// <summary>
        /// The same as ConfigureCommsWEcho except that the echo-removal flag keeps whatever value
        /// it had.
        /// </summary>
        public void ConfigureCommsWEth(TimeoutPolicy handleTimeouts, int lineSil, string commport, ConnectionType con, int retries, int baud, List<int> timeouts, Parity parity, CancellationToken token, string ipAddr, int ipPort)
        {
            HandleTimeouts = handleTimeouts;
            LineSilence = lineSil;
            CommPort = commport;
            Connection = con;
            Retries = retries;
            BaudRate = baud;
            Timeout = timeouts[0];
            RXTimeouts = new List<int>();


            Parity = parity;
            StopTraffic = token;
            IPAddress = ipAddr;
            IPPort = ipPort;

            if (timeouts.Count > 1)
            {
                for (int i = 1; i < timeouts.Count; i++)
                {
                    RXTimeouts.Add(timeouts[i]);
                }
            }

        }
        /// <summary>
        /// Sets only the serial-side settings; IPAddress, IPPort and the echo-removal flag keep
        /// their values.
        /// </summary>
        public void ConfigureComms(TimeoutPolicy handleTimeouts, int lineSil, string commport, ConnectionType con, int retries, int baud, List<int> timeouts, Parity parity, CancellationToken token)
        {
            HandleTimeouts = handleTimeouts;
            LineSilence = lineSil;
            CommPort = commport;
            Connection = con;
            Retries = retries;
            BaudRate = baud;
            Timeout = timeouts[0];
            RXTimeouts = new List<int>();
            Parity = parity;
            StopTraffic = token;
            if (timeouts.Count > 1)
            {
                for (int i = 1; i < timeouts.Count; i++)
                {
                    RXTimeouts.Add(timeouts[i]);
                }
            }
        }
        /// <summary>
        /// Sends each message and waits for its reply on a link that is already open. This method
        /// never opens a port or a connection itself.
        /// </summary>
        public void DXMTransmitRecSync(IEnumerable<IMessage> messageList, int delayTime, bool removeEcho)
        {
            _removeEcho = removeEcho;
            // The port name must appear in the list the system reports at this moment. If it does
            // not and the type is Serial, the call returns without sending or logging anything.
            if ((_connectionType == ConnectionType.Serial) && (SerialPort.GetPortNames().Contains(_commPort)))
            {
                //Check if port is open
                if ((_thePort is not null) && (_thePort.IsOpen))
                {
                    foreach (IMessage currentMessage in messageList)
                    {
                        bool gotResponse = false;
                        // A message is sent again until SerialDXM_RX2 reports Success or the
                        // attempts reach _retries. A cancel breaks only this attempt loop, and
                        // each later message then stops at the same check before it is sent.
                        for (int attemptNum = 0; (attemptNum < _retries) && (!gotResponse); attemptNum++)
                        {
                            Stopwatch messageTimeTimer = new Stopwatch();
                            messageTimeTimer.Start();
                            if (IgnoreCancellation == false)
                            {
                                if (StopTraffic.IsCancellationRequested == true)
                                {
                                    break;
                                }
                            }
                            SerialTX(currentMessage);
                            if ((currentMessage.TXStatus == Errors.Success) && (currentMessage.ExpectsResponse))
                            {
                                SerialDXM_RX2(currentMessage, delayTime, _removeEcho);

                                if (currentMessage.RXStatus == Errors.Success)
                                {
                                    gotResponse = true;
                                }
                            }
                            messageTimeTimer.Stop();
                            messageTimeTimer = null;
                        }
                    }
                }
                else
                {
                    AddToCommsBuffer("Serial port closed");
                }
            }
            else if (_connectionType == ConnectionType.TCP)
            {
                // Over TCP, each message gets one attempt with no retry. A missing or disconnected
                // client means nothing is sent or logged.
                if ((_tcpClient is not null) && (_tcpClient.Connected))
                {
                    foreach (IMessage currentMessage in messageList)
                    {
                        if (IgnoreCancellation == false)
                        {
                            if (StopTraffic.IsCancellationRequested == true)
                            {
                                break;
                            }
                        }
                        TcpTX(currentMessage);
                        if ((currentMessage.TXStatus == Errors.Success) && (currentMessage.ExpectsResponse))
                        {
                            TcpDXM_RX(currentMessage);
                        }
                    }
                }
            }
            else if (_connectionType == ConnectionType.None)
            {
                AddToCommsBuffer("Not connected to a device yet.");
            }
        }
        /// <summary>
        /// Serial only: a TCP connection gets no traffic and no log line on this path.
        /// </summary>
        public void SyncTXRX(IEnumerable<IMessage> messageList)
        {
            SynchronousTXRX(messageList);
        }

        public void SyncTXRX_NoDispose(IEnumerable<IMessage> messageList)
        {
            SynchronousTXRX_NoDispose(messageList);
        }
        /// <summary>
        /// Polls every 5 ms and does no echo removal.
        /// </summary>
        public void SyncTXRX_DXM(IEnumerable<IMessage> messageList)
        {
            DXMTransmitRecSync(messageList, 5, false);
        }
        public void SyncTXRX_DXM(IEnumerable<IMessage> messageList, int delayTime, bool removeEcho)
        {
            DXMTransmitRecSync(messageList, delayTime, removeEcho);
        }
        private void SynchronousTXRX(IEnumerable<IMessage> messageList)
        {
            if ((_connectionType == ConnectionType.Serial) && (SerialPort.GetPortNames().Contains(_commPort)))
            {
                _SendData = SerialTX;
                _ReceiveData = SerialRX;
                // Without persistence, the port is created, opened, used and disposed inside this
                // using block, so each call pays for one open and one close.
                if (PersistentComms == false)
                {
                    using (_thePort = new SerialPort())
                    {
                        SetupSerialPort();
                        if ((_thePort is not null) && (_thePort.IsOpen))
                        {
                            TXRX(messageList);
                            AddToCommsBuffer(string.Format("Closing " + _commPort));
                        }
                        else
                        {
                            AddToCommsBuffer("Failed to open serial port");
                        }
                    }
                }
                else
                {
                    if ((_thePort is not null) && (_thePort.IsOpen))
                    {
                        TXRX(messageList);
                    }
                    else
                    {
                        AddToCommsBuffer("Serial port closed");
                    }
                        
                }
            }
            else if (_connectionType == ConnectionType.None)
            {
                AddToCommsBuffer("Connect to a device first!");
            }
        }
        /// <summary>
        /// Neither branch opens or closes the port. Both need it already open, for example after
        /// SetupConnection or StartSerialPortSetup, and both leave it open for the next call.
        /// </summary>
        private void SynchronousTXRX_NoDispose(IEnumerable<IMessage> messageList)
        {
            if ((_connectionType == ConnectionType.Serial) && (SerialPort.GetPortNames().Contains(_commPort)))
            {
                _SendData = SerialTX;
                _ReceiveData = SerialRX;
                if (PersistentComms == false)
                {
                    if ((_thePort is not null) && (_thePort.IsOpen))
                    {
                        TXRX(messageList);
                        AddToCommsBuffer(string.Format("Closing " + _commPort));
                    }
                    else
                    {
                        AddToCommsBuffer("Failed to open serial port");
                    }
                }
                else
                {
                    if ((_thePort is not null) && (_thePort.IsOpen))
                    {
                        TXRX(messageList);
                    }
                    else
                    {
                        AddToCommsBuffer("Serial port closed");
                    }
                        
                }
            }
            else if (_connectionType == ConnectionType.None)
            {
                AddToCommsBuffer("Connect to a device first!");
            }
        }
        /// <summary>
        /// Runs on whichever thread is driving the traffic, and ObservableCollection raises its
        /// change events on that same thread.
        /// </summary>
        public void AddToCommsBuffer(string str)
        {
            // A copy of the log, taken under the same lock, does not race the adds from the comms threads.
            lock (CommsBuffer)
            {
                CommsBuffer.Add(str);
            }
        }
        /// <summary>
        /// Returns whether the chosen link is usable: the port's IsOpen for Serial, the connect
        /// result for TCP, and true for None, which opens nothing.
        /// </summary>
        public bool SetupConnection(ConnectionType curType)
        {
            bool returnVal = true;
            // Connection is set first, so a change of type ends serial persistence before the new
            // link opens.
            Connection = curType;
            if (curType == ConnectionType.Serial)
            {
                SetupSerialPort();
                returnVal = _thePort.IsOpen;
            }
            else if (curType == ConnectionType.TCP)
            {
                returnVal = SetupTCPConn();
            }
            return returnVal;
        }
        /// <summary>
        /// Any type other than Serial, None included, goes to DisposeTcpConn, which does nothing
        /// when no client exists.
        /// </summary>
        public void DisposeConnection()
        {
            if (Connection == ConnectionType.Serial)
            {
                DisposeSerialPort();
            }
            else
            {
                DisposeTcpConn();
            }
        }
        private bool SetupTCPConn()
        {
            bool returnVal = true;
            // An existing client is kept, and true is returned without checking that it is still
            // connected. DisposeTcpConn clears the client to force a new connect.
            if (_tcpClient is null)
            {
                _tcpClient = new TcpClient();
                _tcpClient.ReceiveTimeout = 1000;
                // The connect attempt gets 1 second. On failure (a timeout, a refused connection or
                // an address that does not resolve) the client is discarded, so a later call
                // retries from scratch.
                Task connect = _tcpClient.ConnectAsync(IPAddress, IPPort);
                if (Task.WaitAny(new[] { connect }, 1000) == 0 && connect.IsCompletedSuccessfully)
                {
                    // On success, the 1 s receive timeout used while connecting is replaced by
                    // Timeout on both the client and its stream.
                    _tcpClient.ReceiveTimeout = Timeout;
                    _tcpClient.SendTimeout = Timeout;
                    _tcpStream = _tcpClient.GetStream();
                    _tcpStream.ReadTimeout = Timeout;
                    _tcpStream.WriteTimeout = Timeout;
                    AddToCommsBuffer(string.Format("Connected to {0} on port {1}", IPAddress, IPPort));
                }
                else
                {
                    _tcpClient.Close();
                    _tcpClient.Dispose();
                    _tcpClient = null;
                    returnVal = false;
                }
            }
            return returnVal;
        }

        //Public method to startup serial port
        public void StartSerialPortSetup()
        {
            SetupSerialPort();
        }
        //This will setup our serial port based on the current parameters        
        private void SetupSerialPort()
        {
            // Failures, such as a busy or unknown port name, are logged rather than thrown, and
            // callers check _thePort.IsOpen. On a port that is already open, setting PortName
            // throws, so none of the new settings is applied and only the exception text is
            // logged.
            try
            {
                if (_thePort is null)
                {
                    _thePort = new SerialPort();
                }
                _thePort.PortName = CommPort;
                _thePort.BaudRate = BaudRate;
                _thePort.Parity = Parity;
                _thePort.ReadTimeout = Timeout;
                _thePort.WriteTimeout = Timeout;
                _thePort.Open();
                AddToCommsBuffer(string.Format("Opened " + CommPort));
            }
            catch (Exception e)
            {
                AddToCommsBuffer(e.Message);
            }
        }
        /// <summary>
        /// Closes and disposes the port but leaves _thePort set; after this the DXM and NoDispose
        /// paths see the port as not open.
        /// </summary>
        public void DisposeSerialPort()
        {
            if (_thePort is not null)
            {
                _thePort.Close();
                _thePort.Dispose();
                AddToCommsBuffer(string.Format("Closed " + CommPort));
            }
        }
        public void DisposeTcpConn()
        {
            if (_tcpClient is not null)
            {
                // A dropped client is closed and cleared too, so SetupTCPConn connects anew.
                _tcpClient.Close();
                _tcpClient = null;
                AddToCommsBuffer(string.Format("Closed IP: " + IPAddress + ":" + IPPort.ToString()));
            }
        }
        /// <summary>
        /// Gives each message up to Retries attempts, sending with _SendData and, when a reply is
        /// expected, receiving with _ReceiveData. A message that ends with Proceed lets the list go
        /// on. Any other final outcome ends the whole list, so the later messages are not sent.
        /// </summary>
        private void TXRX(IEnumerable<IMessage> messageList)
        {
            bool done = false;
            int currentConsecutiveError;
            foreach (IMessage currentMessage in messageList)
            {
                // The consecutive-error count restarts for each message and is shared by transmit
                // timeouts and receive timeouts.
                currentConsecutiveError = 0;
                // outCome carries over between attempts of the same message. An attempt that sets
                // nothing, such as a QFULL reply or a receive timeout, keeps the value from the
                // attempt before.
                ConnectionAction outCome = ConnectionAction.None;
                for (int attemptNum = 0; attemptNum < Retries; attemptNum++)
                {
                    if (IgnoreCancellation == false)
                    {
                        if (StopTraffic.IsCancellationRequested == true)
                        {
                            break;
                        }
                    }
                    if (_SendData is not null)
                    {
                        _SendData.Invoke(currentMessage);
                    }
                    if (currentMessage.TXStatus == Errors.Success)
                    {
                        AddToCommsBuffer(DateTime.Now.ToString("HH:mm:ss.fff") + " TX: " + currentMessage.TXMessage);
                        if (currentMessage.ExpectsResponse)
                        {
                            if (IgnoreCancellation == false)
                            {
                                if (StopTraffic.IsCancellationRequested == true)
                                {
                                    break;
                                }
                            }
                            // The timer is zeroed before the receive and started after the reply
                            // is logged, so SleepIfNecessary measures from the end of the reply.
                            if (_RXProcesingTimer.IsRunning)
                            {
                                _RXProcesingTimer.Stop();
                            }
                            _RXProcesingTimer.Reset();
                            if (_ReceiveData is not null)
                            {
                                _ReceiveData.Invoke(currentMessage);
                            }
                            AddToCommsBuffer(DateTime.Now.ToString("HH:mm:ss.fff") + " RX: " + currentMessage.RXMessage);
                            _RXProcesingTimer.Start();

                            // SerialRX marks a complete frame with None, so None here means a good
                            // reply.
                            if (currentMessage.RXStatus == Errors.None)
                            {
                                outCome = ConnectionAction.Proceed;
                            }
                            else if (currentMessage.RXStatus == Errors.QFull)
                            {
                                if (IgnoreCancellation == false)
                                {
                                    if (StopTraffic.IsCancellationRequested == true)
                                    {
                                        break;
                                    }
                                }
                                // A QFULL reply waits 5 s, clears both statuses and leaves outCome
                                // unchanged. The next attempt then resends the same message, so
                                // the wait uses up one attempt.
                                int curSleep = Comms.SERIAL_TIMEOUT;
                                AddToCommsBuffer(string.Format("QFULL - sleep for {0}s", curSleep / 1000.0));
                                if ((StopTraffic.IsCancellationRequested == false) && (!IgnoreCancellation))
                                {
                                    StopTraffic.WaitHandle.WaitOne(curSleep);
                                }
                                else
                                {
                                    System.Threading.Thread.Sleep(curSleep);
                                }
                                currentMessage.RXStatus = Errors.None;
                                currentMessage.TXStatus = Errors.None;
                            }
                            else if (currentMessage.RXStatus == Errors.Timeout)
                            {
                                if (HandleTimeouts == TimeoutPolicy.LinearBackOff)
                                {
                                    int curSleep = Comms.SERIAL_TIMEOUT;
                                    // Sleep schedule by consecutive timeout: the first sleeps 1500
                                    // ms, the second 5000 or 10000 ms at random, and later ones
                                    // 5000 ms times a random value from 0 up to, but not
                                    // including, the error count. For example, the third timeout
                                    // sleeps 0 or 5000 ms.
                                    switch (currentConsecutiveError)
                                    {
                                        case 1:
                                            //random
                                            curSleep = curSleep * (_BackOff.Next(2) == 1 ? 1 : 2);
                                            break;
                                        case 0:
                                            curSleep = 1500;
                                            break;
                                        case 2:
                                        default:
                                            curSleep = curSleep * _BackOff.Next(currentConsecutiveError);
                                            break;
                                    }
                                    if (IgnoreCancellation == false)
                                    {
                                        if (StopTraffic.IsCancellationRequested == true)
                                        {
                                            break;
                                        }
                                    }
                                    AddToCommsBuffer(string.Format("Timeout, sleeping {0}s", curSleep / 1000.0));
                                    if ((StopTraffic.IsCancellationRequested == false) && (!IgnoreCancellation))
                                    {
                                        StopTraffic.WaitHandle.WaitOne(curSleep);
                                    }
                                    else
                                    {
                                        System.Threading.Thread.Sleep(curSleep);
                                    }
                                    // The count rises only after the sleep, so the first timeout
                                    // of a message takes case 0, the 1500 ms sleep.
                                    currentConsecutiveError++;
                                    currentMessage.RXStatus = Errors.None;
                                    currentMessage.TXStatus = Errors.None;

                                }
                                else if (HandleTimeouts == TimeoutPolicy.None)
                                {
                                    //do nothing, no waiting for naks...
                                    currentMessage.RXStatus = Errors.None;
                                    currentMessage.TXStatus = Errors.None;
                                    AddToCommsBuffer("Timeout");
                                }
                            }
                        }
                        else
                        {
                            // A message that expects no reply leaves the attempt loop at once with
                            // RXStatus None. This break skips the Proceed handling below, so there
                            // is no line-silence sleep and RXStatus stays None.
                            currentMessage.RXStatus = Errors.None;
                            outCome = ConnectionAction.Proceed;
                            break;
                        }
                    }
                    else if (currentMessage.TXStatus == Errors.Timeout)
                    {
                        // _thePort is used directly here. The sleep is (2 + errors) × LineSilence,
                        // so with 55 ms the first transmit timeout waits 165 ms and the second
                        // waits 220 ms.
                        _thePort.DiscardOutBuffer();
                        currentConsecutiveError++;
                        if (IgnoreCancellation == false)
                        {
                            if (StopTraffic.IsCancellationRequested == true)
                            {
                                break;
                            }
                        }
                        int curSleep = (2 + currentConsecutiveError) * LineSilence;
                        AddToCommsBuffer(string.Format("TX Fail sleeping: {0}s", curSleep / 1000.0));
                        if ((StopTraffic.IsCancellationRequested == false) && (!IgnoreCancellation))
                        {
                            StopTraffic.WaitHandle.WaitOne(curSleep);
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(curSleep);
                        }
                        outCome = ConnectionAction.Repeat;
                    }
                    else
                    {
                        // Any other transmit status, such as TXFail, BadData, or None when the
                        // port was missing or closed, stops this message and, below, the rest of
                        // the list.
                        outCome = ConnectionAction.Stop;
                    }
                    if (IgnoreCancellation == false)
                    {
                        if (StopTraffic.IsCancellationRequested == true)
                        {
                            break;
                        }
                    }
                    if (outCome == ConnectionAction.Proceed)
                    {
                        // Proceed keeps line silence before the next message and reports RXStatus
                        // Success to the caller.
                        SleepIfNecessary(currentMessage);
                        currentMessage.RXStatus = Errors.Success;
                        break;
                    }
                    else if (outCome == ConnectionAction.Repeat)
                    {
                        SleepIfNecessary(currentMessage);
                        continue;
                    }
                    else if (outCome == ConnectionAction.Stop)
                    {
                        break;
                    }
                }
                // None is what remains when every attempt hit a receive timeout or QFULL, or when
                // a cancel came before any outcome was set, so those cases end the list just as
                // Stop and Repeat do.
                if ((outCome == ConnectionAction.None) || (outCome == ConnectionAction.Stop) || (outCome == ConnectionAction.Repeat))
                {
                    done = true;
                }
                if (done)
                {
                    break;
                }
                if (IgnoreCancellation == false)
                {
                    if (StopTraffic.IsCancellationRequested == true)
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// On serial links, keeps at least LineSilence ms between the end of a reply and the next
        /// transmit, and never sleeps less than 25 ms once it sleeps at all. With LineSilence 55,
        /// 10 ms elapsed gives a 45 ms sleep, 40 ms elapsed gives 15, raised to 25, and 60 ms
        /// elapsed gives no sleep.
        /// </summary>
        private void SleepIfNecessary(IMessage currentMessage)
        {
            _RXProcesingTimer.Stop();
            if ((Connection == ConnectionType.Serial) && (currentMessage.TXStatus == Errors.Success) && (_RXProcesingTimer.ElapsedMilliseconds < LineSilence))
            {
                int workAroundCurSleep = LineSilence - (int)_RXProcesingTimer.ElapsedMilliseconds;
                if (workAroundCurSleep < 25)
                {
                    workAroundCurSleep = 25;
                }
                // The token's wait handle ends the sleep early on a cancel. When the token is
                // already cancelled or cancellation is ignored, a plain sleep runs in full; the
                // other waits in this class use the same pattern.
                if ((StopTraffic.IsCancellationRequested == false) && (!IgnoreCancellation))
                {
                    StopTraffic.WaitHandle.WaitOne(workAroundCurSleep);
                }
                else
                {
                    System.Threading.Thread.Sleep(workAroundCurSleep);
                }
            }
        }
        private void SerialTX(IMessage theMessage)
        {
            Errors SendResult = Errors.None;
            // A missing or closed port leaves TXStatus None, which TXRX treats as Stop.
            if (_thePort is not null)
            {
                if (_thePort.IsOpen)
                {
                    try
                    {
                        //DiscardInBuffer
                        if (_thePort.BytesToRead > 0)
                        {
                            // Bytes left from an earlier exchange are dropped, so the receive that
                            // follows counts only what arrives after this send.
                            _thePort.DiscardInBuffer();
                        }
                        //DiscardOutBuffer
                        if (_thePort.BytesToWrite > 0)
                        {
                            _thePort.DiscardOutBuffer();
                        }
                        // Only ASCII writes the TXMessage string. Binary and every other format
                        // write the TXMessageBin bytes.
                        switch (theMessage.MessageFormat)
                        {
                            case PacketFormat.ASCII:
                                    string msg = theMessage.TXMessage.TrimEnd(new[] { '\r' });
                                    string str = string.Format("Entering SerialTX. Sending: {0}, at {1}:{2}", msg, DateTime.Now.Second, DateTime.Now.Millisecond);
                                    AddToCommsBuffer(str);
                                    _thePort.Write(theMessage.TXMessage);
                                break;
                            case PacketFormat.Binary:
                            default:
                                    var byteStrBuilder = new System.Text.StringBuilder();
                                    // Logged as two lowercase hex digits per byte, so bytes 0x01
                                    // and 0xAB appear as 01ab.
                                    foreach (byte t in theMessage.TXMessageBin)
                                        byteStrBuilder.AppendFormat("{0:x2}", t);
                                    str = string.Format("Entering SerialTX. Sending: {0}, at {1}:{2}", byteStrBuilder, DateTime.Now.Second, DateTime.Now.Millisecond);
                                    AddToCommsBuffer(str);
                                    _thePort.Write(theMessage.TXMessageBin.ToArray(), 0, theMessage.TXMessageBin.Count);
                                break;
                        }
                        SendResult = Errors.Success;
                    }
                    catch (TimeoutException)
                    {
                        // The statuses steer TXRX. Timeout leads to a retry after a pause, while
                        // TXFail from InvalidOperationException and BadData from any other
                        // exception stop the list.
                        SendResult = Errors.Timeout;
                        AddToCommsBuffer("TX Timeout");
                    }
                    catch (InvalidOperationException)
                    {
                        SendResult = Errors.TXFail;
                        AddToCommsBuffer("TX Port isn't open");
                    }
                    catch
                    {
                        SendResult = Errors.BadData;
                        AddToCommsBuffer("TX Fail");
                    }
                }
            }
            theMessage.TXStatus = SendResult;
        }
        private void SerialRX(IMessage theMessage)
        {
            // RXMessageBin is cleared first, so a retry reads its length and data from its own
            // reply, not from bytes an earlier attempt left.
            theMessage.RXMessageBin.Clear();
            theMessage.RXStatus = Errors.None;
            // Reading needs an open port and an uncancelled token even when IgnoreCancellation is
            // set. In that case a cancelled token falls to the last branch and is reported as
            // FailedToOpenPort.
            if ((_thePort is not null) && (_thePort.IsOpen) && (StopTraffic.IsCancellationRequested == false))
            {
                int bytesToRecieve = 0;
                int bytesExpected = 0;
                int actualBytesRead = 0;
                bool recopDone = false;
                Stopwatch timeoutTimer = new Stopwatch();
                timeoutTimer = Stopwatch.StartNew();
                // Polls every 2 ms until the frame is complete, the port fails, _timeOut runs out
                // or the token is cancelled.
                do
                {
                    try
                    {
                        bytesToRecieve = _thePort.BytesToRead;
                        if (bytesToRecieve > 0)
                        {
                            byte[] buffer = new byte[bytesToRecieve];
                            int actualInBuffer = _thePort.Read(buffer, 0, bytesToRecieve);
                            if (actualInBuffer != bytesToRecieve)
                            {
                                // This plain Exception is not caught by the
                                // InvalidOperationException handler below, so it propagates out
                                // through TXRX to its caller.
                                throw new Exception("Port read failed to read all bytes.");
                            }
                            actualBytesRead += actualInBuffer;
                            bytesToRecieve = 0;
                            theMessage.RXMessageBin.AddRange(buffer);
                            // The length field can be read once 5 bytes have arrived for the
                            // current frame layout, or 4 for LegacyMessage.
                            if ((!theMessage.LegacyMessage) && (actualBytesRead >= 5) || (theMessage.LegacyMessage && actualBytesRead >= 4))
                            {
                                // Current frames carry a 16-bit length in byte 3 (low) and byte 4
                                // (high), plus 7 bytes around it, so 0x10 and 0x00 give 16 + 7 =
                                // 23. Legacy frames use byte 3 plus 6, so 0x08 gives 14. The size
                                // is fixed by the first read that reaches the header, and the
                                // frame is complete only when the running count equals it exactly.
                                if (bytesExpected == 0)
                                {
                                    
                                    if (!theMessage.LegacyMessage)
                                    {
                                        bytesExpected = ((theMessage.RXMessageBin[4] << 8) | (theMessage.RXMessageBin[3])) + 7;
                                    }
                                    else
                                    {
                                        bytesExpected = theMessage.RXMessageBin[3] + 6;
                                    }
                                    
                                }
                                if (actualBytesRead == bytesExpected)
                                {
                                    recopDone = true;
                                    // A good frame is marked None here; TXRX turns it into
                                    // Success.
                                    theMessage.RXStatus = Errors.None;
                                    var str = string.Format("RX: {0}, at {1}:{2}", theMessage.RXMessage, DateTime.Now.Second, DateTime.Now.Millisecond);
                                    AddToCommsBuffer(str);
                                    break;
                                }
                            }
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // A port closed mid-read ends the loop, and the method then reports a
                        // timeout.
                        bytesToRecieve = 0;
                        break;
                    }
                    //added this to slow the loop down a bit for USB serial and long length data
                    System.Threading.Thread.Sleep(2);
                }
                while ((timeoutTimer.ElapsedMilliseconds < _timeOut) && (StopTraffic.IsCancellationRequested == false));
                if (recopDone == false)
                {
                    // For ASCII messages the reply text becomes the status word. Binary messages
                    // keep whatever bytes arrived.
                    RXMessageUpdate(theMessage, "Timeout");
                    theMessage.RXStatus = Errors.Timeout;
                }
            }
            else
            {
                if (IgnoreCancellation == false)
                {
                    if (StopTraffic.IsCancellationRequested == true)
                    {
                        AddToCommsBuffer("Operation cancelled");
                        RXMessageUpdate(theMessage, "InvalidOperation");
                        theMessage.RXStatus = Errors.InvalidOperation;
                        return;
                    }
                }
                AddToCommsBuffer("Failed to recieve, port is closed.");
                RXMessageUpdate(theMessage, "PortClosed");
                theMessage.RXStatus = Errors.FailedToOpenPort;
            }
        }

        /// <summary>
        /// Takes the reply as complete once the count of waiting bytes is nonzero and equal over
        /// three polls in a row, then reads it all at once. Three slots hold the last counts in
        /// rotation. Starting from zeros, counts of 12, 12, 12 fill them, and the third poll reads
        /// 12 bytes, two delayTime sleeps after the first 12 was seen. A delayTime of 0 polls with
        /// no pause.
        /// </summary>
        private void SerialDXM_RX(IMessage theMessage, int delayTime)
        {
            theMessage.RXStatus = Errors.None;

            if ((_thePort is not null) && (_thePort.IsOpen) && (StopTraffic.IsCancellationRequested == false))
            {
                //time to delay to ensure DXM has enough time to send a response
                int curSleep = delayTime;
                bool recopDone = false;
                bool receiving = false;
                int[] bytesBuffer = new int[3];
                int curBuffer = 0;

                Stopwatch timeoutTimer = new Stopwatch();
                timeoutTimer = Stopwatch.StartNew();
                do
                {
                    try
                    {
                        bytesBuffer[curBuffer] = _thePort.BytesToRead;
                        curBuffer = (curBuffer + 1) % 3;
                        receiving = true;
                        for (int i = 1; i < bytesBuffer.Length; i++)
                        {
                            if (bytesBuffer[0] != bytesBuffer[i])
                            {
                                receiving = false;
                            }
                        }
                        if (receiving && bytesBuffer[0] > 0)
                        {
                            byte[] buffer = new byte[bytesBuffer[0]];
                            if (_thePort.Read(buffer, 0, bytesBuffer[0]) != bytesBuffer[0])
                            {
                                Exception abort = new Exception("Port read failed to read all bytes.");
                                // BadData is set before the throw, and the plain Exception is not
                                // caught here, so it leaves the method with that status.
                                theMessage.RXStatus = Errors.BadData;
                                throw abort;
                            }
                            recopDone = true;
                            // Unlike SerialRX, a good reply is marked Success here, which is what
                            // DXMTransmitRecSync checks for.
                            theMessage.RXStatus = Errors.Success;
                            char[] charsToTrim = { '#', '\n', '\r', ' ' };
                            // ASCII replies are decoded and trimmed of '#', line feed, carriage
                            // return and space at both ends. Other formats replace RXMessageBin
                            // with the raw bytes.
                            if (theMessage.MessageFormat == PacketFormat.ASCII)
                            {
                                theMessage.RXMessage = System.Text.Encoding.ASCII.GetString(buffer).TrimEnd(charsToTrim).TrimStart(charsToTrim);
                            }
                            else
                            {
                                theMessage.RXMessageBin = new List<byte>(buffer);
                            }
                            AddToCommsBuffer("Leaving SerialDXM_RX. Received: " + theMessage.RXMessage);
                            break;
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(curSleep);
                }
                while ((timeoutTimer.ElapsedMilliseconds < _timeOut) && (recopDone == false) && (StopTraffic.IsCancellationRequested == false));
                if (recopDone == false)
                {
                    RXMessageUpdate(theMessage, "Timeout");
                    theMessage.RXStatus = Errors.Timeout;
                }
            }
            else
            {
                if (IgnoreCancellation == false)
                {
                    if (StopTraffic.IsCancellationRequested == true)
                    {
                        AddToCommsBuffer("Operation cancelled");
                        RXMessageUpdate(theMessage, "InvalidOperation");
                        theMessage.RXStatus = Errors.InvalidOperation;
                        return;
                    }
                }
                AddToCommsBuffer("Failed to recieve, port is closed.");
                RXMessageUpdate(theMessage, "PortClosed");
                theMessage.RXStatus = Errors.FailedToOpenPort;
            }
        }

        /// <summary>
        /// Uses the same stable-count reception as SerialDXM_RX, adding optional echo removal and a
        /// two-stage timeout taken from RXTimeouts.
        /// </summary>
        private void SerialDXM_RX2(IMessage theMessage, int delayTime, bool removeEcho)
        {
            _removeEcho = removeEcho;

            theMessage.RXStatus = Errors.None;
            if ((_thePort is not null) && (_thePort.IsOpen) && (StopTraffic.IsCancellationRequested == false))
            {
                //time to delay to ensure DXM has enough time to send a response
                int curSleep = delayTime;
                bool recopDone = false;
                bool receiving = false;
                int[] bytesBuffer = new int[3];
                int curBuffer = 0;
                bool firstByte = false;
                int tempTimeout = Timeout;
                // With RXTimeouts set, RXTimeouts[0] bounds the wait for a first byte, and once
                // bytes are waiting after a poll, RXTimeouts[1] becomes the limit. Both count from
                // the timer's start. From {5000, 200, 3000}, no byte within 200 ms ends in
                // Timeout; otherwise the reply may take up to 3000 ms in all. The list then needs
                // at least two entries, and without it Timeout alone is the limit.
                if (RXTimeouts.Count > 0)
                {
                    firstByte = true;
                    tempTimeout = RXTimeouts[0];

                }

                // The echo of the sent bytes is read off the port before polling, so it is not
                // taken as the reply. Its length is taken from TXMessageBin.Count.
                if (_removeEcho)
                {
                    PerformEchoCancellation(theMessage.TXMessageBin.Count);
                }

                Stopwatch timeoutTimer = new Stopwatch();
                timeoutTimer = Stopwatch.StartNew();
                do
                {
                    try
                    {
                        bytesBuffer[curBuffer] = _thePort.BytesToRead;
                        curBuffer = (curBuffer + 1) % 3;
                        receiving = true;
                        for (int i = 1; i < bytesBuffer.Length; i++)
                        {
                            if (bytesBuffer[0] != bytesBuffer[i])
                            {
                                receiving = false;
                            }
                        }
                        if (receiving && bytesBuffer[0] > 0)
                        {
                            byte[] buffer = new byte[bytesBuffer[0]];
                            if (_thePort.Read(buffer, 0, bytesBuffer[0]) != bytesBuffer[0])
                            {
                                Exception abort = new Exception("Port read failed to read all bytes.");
                                theMessage.RXStatus = Errors.BadData;
                                throw abort;
                            }

                            recopDone = true;
                            theMessage.RXStatus = Errors.Success;
                            char[] charsToTrim = { '#', '\n', '\r', ' ' };
                            if (theMessage.MessageFormat == PacketFormat.ASCII)
                            {
                                theMessage.RXMessage = System.Text.Encoding.ASCII.GetString(buffer).TrimEnd(charsToTrim).TrimStart(charsToTrim);
                            }
                            else
                            {
                                theMessage.RXMessageBin = new List<byte>(buffer);
                            }
                            AddToCommsBuffer("Leaving SerialDXM_RX. Received: " + theMessage.RXMessage);
                            break;
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(curSleep);
                    // Checked after each sleep, so the longer limit applies from the first poll
                    // after bytes start arriving.
                    if ((_thePort.BytesToRead > 0) & firstByte)
                    {
                        tempTimeout = RXTimeouts[1];
                    }

                }
                while ((timeoutTimer.ElapsedMilliseconds < tempTimeout) && (recopDone == false) && (StopTraffic.IsCancellationRequested == false));
                if (recopDone == false)
                {
                    RXMessageUpdate(theMessage, "Timeout");
                    theMessage.RXStatus = Errors.Timeout;
                }
            }
            else
            {
                if (IgnoreCancellation == false)
                {
                    if (StopTraffic.IsCancellationRequested == true)
                    {
                        AddToCommsBuffer("Operation cancelled");
                        RXMessageUpdate(theMessage, "InvalidOperation");
                        theMessage.RXStatus = Errors.InvalidOperation;
                        return;
                    }
                }
                AddToCommsBuffer("Failed to recieve, port is closed.");
                RXMessageUpdate(theMessage, "PortClosed");
                theMessage.RXStatus = Errors.FailedToOpenPort;
            }
        }

        /// <summary>
        /// Polls once per millisecond, up to 100 times, until at least numBytesSent bytes are
        /// waiting, then reads and discards that many. An 8-byte echo that is waiting after three 1
        /// ms sleeps leaves count at 3, and 8 bytes are dropped. If the bytes show up only at count
        /// 99 or 100, or never, nothing is read.
        /// </summary>
        private void PerformEchoCancellation(int numBytesSent)
        {
            int count = 0;
            while (_thePort.BytesToRead < numBytesSent)
            {
                if (count >= 100)
                {
                    break;
                }
                else
                {
                    count++;
                    Thread.Sleep(1);
                }
            }
            if (count < 99)
            {
                _thePort.Read(new byte[numBytesSent], 0, numBytesSent);
            }
        }

        /// <summary>
        /// Always sends TXMessage as ASCII bytes, whatever MessageFormat says. _tcpClient must
        /// exist, as it does after a successful SetupConnection for TCP, and DXMTransmitRecSync
        /// checks this before calling.
        /// </summary>
        private void TcpTX(IMessage theMessage)
        {
            Errors SendResult = Errors.None;
            if (_tcpClient.Connected)
            {
                try
                {
                    byte[] toSend = System.Text.Encoding.ASCII.GetBytes(theMessage.TXMessage);
                    _tcpStream.Write(toSend, 0, toSend.Length);
                    System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                    strBuilder.Append(string.Format("{0}:{1}:{2} Sent: ", DateTime.Now.Minute, DateTime.Now.Second, DateTime.Now.Millisecond));
                    for (int i = 0; i < toSend.Length; i++)
                    {
                        // In the log a carriage return (13) shows as the letter r; the bytes sent
                        // are unchanged.
                        char c = toSend[i] != 13 ? (char)toSend[i] : 'r';
                        strBuilder.Append(c);
                    }
                    strBuilder.Append(":");
                    AddToCommsBuffer(strBuilder.ToString());
                    SendResult = Errors.Success;
                }
                catch (TimeoutException)
                {
                    SendResult = Errors.Timeout;
                    AddToCommsBuffer("TCPTX Write Timeout");
                }
                catch (InvalidOperationException)
                {
                    SendResult = Errors.TXFail;
                    AddToCommsBuffer("TCPTX Port isn't open");
                }
                catch (Exception)
                {
                    SendResult = Errors.BadData;
                    AddToCommsBuffer("TCPTX Fail");
                }
            }
            else
            {
                AddToCommsBuffer("TCP TX Not connected yet.");
                SendResult = Errors.TXFail;
            }
            theMessage.TXStatus = SendResult;
        }

        /// <summary>
        /// Takes whatever a single Read returns, up to ReceiveBufferSize bytes, as the whole reply,
        /// with no framing and no trimming.
        /// </summary>
        private void TcpDXM_RX(IMessage theMessage)
        {
            // Success is the default, and only the exception paths lower it to None.
            theMessage.RXStatus = Errors.Success;

            string tcpTemp;
            int length = 0;
            Byte[] thebytes = new Byte[_tcpClient.ReceiveBufferSize];

            try
            {
                length = _tcpStream.Read(thebytes, 0, _tcpClient.ReceiveBufferSize);
            }
            catch (SocketException e)
            {
                // On this path length stays 0, so the reply text comes out empty whatever the
                // buffer holds.
                if (e.InnerException.ToString().Contains("timeout"))
                {
                    thebytes = System.Text.Encoding.ASCII.GetBytes("TIME");
                }
                theMessage.RXStatus = Errors.None;
            }
            catch (System.IO.IOException)
            {
                // An IOException, which is how a NetworkStream read timeout surfaces, makes the
                // reply the text TIME with RXStatus None.
                string temp = "TIME";
                thebytes = System.Text.Encoding.ASCII.GetBytes(temp);
                length = temp.Length;
                theMessage.RXStatus = Errors.None;
            }
            // Decodes the whole buffer and keeps the first length characters. A Read that returns
            // 0 gives an empty reply that is still marked Success.
            tcpTemp = System.Text.Encoding.ASCII.GetString(thebytes).Substring(0, length);
            AddToCommsBuffer(string.Format("{0}:{1}:{2} Received: {3}", DateTime.Now.Minute, DateTime.Now.Second, DateTime.Now.Millisecond, tcpTemp));
            theMessage.RXMessage = tcpTemp;
        }
        /// <summary>
        /// Only ASCII messages get the status word as reply text. Binary messages keep their bytes,
        /// so binary traffic must be judged by RXStatus alone.
        /// </summary>
        private void RXMessageUpdate(IMessage Message, string statusString)
        {
            if (Message.MessageFormat == PacketFormat.ASCII)
            {
                Message.RXMessage = statusString;
            }
        }
        /// <summary>
        /// Each Description text matches its member name except TXFAIL, described as TX_FAIL, and
        /// IPC_TIME, described as IPC_TIMEOUT. Looking these two up by name and by description
        /// therefore gives different results.
        /// </summary>
        public enum DXMErrors
        {
            [Description("QFULL")]
            QFULL,
            [Description("IPC_PARAMS")]
            IPC_PARAMS,
            [Description("TIME_OUT")]
            TIME_OUT,
            [Description("UNSUPPORTED")]
            UNSUPPORTED,
            [Description("BAD_COMMAND")]
            BAD_COMMAND,
            [Description("BAD_SYNTAX")]
            BAD_SYNTAX,
            [Description("BAD_DATA")]
            BAD_DATA,
            [Description("NO_PAYLOAD")]
            NO_PAYLOAD,
            [Description("PARAM_ERROR")]
            PARAM_ERROR,
            [Description("BAD_SEQUENCE")]
            BAD_SEQUENCE,
            [Description("FILE_ALREADY_OPEN")]
            FILE_ALREADY_OPEN,
            [Description("NO_MEMORY")]
            NO_MEMORY,
            [Description("INVALID_FILESIZE")]
            INVALID_FILESIZE,
            [Description("NONE")]
            NONE,
            [Description("SUCCESS")]
            SUCCESS,
            [Description("NO_FILE")]
            NO_FILE,
            [Description("NO_RESPONSE")]
            NO_RESPONSE,
            [Description("OOM")]
            OOM,
            [Description("TX_FAIL")]
            TXFAIL,
            [Description("IPC_TIMEOUT")]
            IPC_TIME
        }
    }
}
