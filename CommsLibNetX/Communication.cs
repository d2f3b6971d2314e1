/*
 * Declares the contract for a configurable synchronous link over a serial port or an IP address,
 * and the contract for messages that carry text and binary payloads with separate transmit and
 * receive status. ReadWriteState bundles a port, a message and an event for one serial exchange,
 * and CRCHelper computes the two checksums used to frame binary packets.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace CommsLibNetX
{
    public interface ISyncComms
    {
        /// <summary>
        /// This is the widest configuration overload: it takes everything ConfigureCommsWEth takes
        /// plus an echo-removal flag, while ConfigureComms leaves out the IP address and port
        /// entirely.
        /// </summary>
        void ConfigureCommsWEcho(Comms.TimeoutPolicy handleTimeouts, int lineSil, string commport, Comms.ConnectionType con, int retries, int baud, List<int> timeouts, Parity parity, CancellationToken token, string ipAddr, int ipPort, bool removeEcho);
        void ConfigureCommsWEth(Comms.TimeoutPolicy handleTimeouts, int lineSil, string commport, Comms.ConnectionType con, int retries, int baud, List<int> timeouts, Parity parity, CancellationToken token, string ipAddr, int ipPort);
        void ConfigureComms(Comms.TimeoutPolicy handleTimeouts, int lineSil, string commport, Comms.ConnectionType con, int retries, int baud, List<int> timeouts, Parity parity, CancellationToken token);
        void SyncTXRX(IEnumerable<IMessage> messageList);
        void SyncTXRX_DXM(IEnumerable<IMessage> messageList);
        Comms.TimeoutPolicy HandleTimeouts { get; set; }
        int LineSilence { get; set; }
        string CommPort { get; set; }
        Comms.ConnectionType Connection { get; set; }
        int Retries { get; set; }
        int BaudRate { get; set; }
        int Timeout { get; set; }
        List<int> RXTimeouts { get; set; }
        Parity Parity { get; set; }
        CancellationToken StopTraffic { get; set; }
        ObservableCollection<string> CommsBuffer { get; set; }
    };

    public class ReadWriteState
    {
        private SerialPort thePort;
        private IMessage theMessage;
        private byte[] writeArray;
        private byte[] readArray;
        private ManualResetEvent manEvent;

        public ReadWriteState(SerialPort port, IMessage msg, ManualResetEvent evt)
        {
            thePort = port;
            theMessage = msg;
            manEvent = evt;
            // ToArray copies the list, so later edits to TXMessageBin do not change the bytes held
            // here.
            writeArray = theMessage.TXMessageBin.ToArray();
            // The receive buffer is fixed at 1000 bytes whatever the message expects, so a longer
            // reply cannot fit in it.
            readArray = new byte[1000];
        }

        public byte[] ReadArray
        {
            get { return readArray; }
        }

        public SerialPort Port
        {
            get { return thePort; }
        }

        public IMessage Message
        {
            get { return theMessage; }
        }

        public ManualResetEvent ManualEvent
        {
            get { return manEvent; }
        }
    };

    public interface IMessage
    {
        string TXMessage { get; }
        List<byte> TXMessageBin { get; set; }
        bool ExpectsResponse { get; set; }
        string RXMessage { get; set; }
        List<byte> RXMessageBin { get; set; }
        bool Send(List<IMessage> msgs, int delayTime, bool removeEcho);
        Comms.Errors TXStatus { get; set; }
        Comms.Errors RXStatus { get; set; }
        Comms.PacketFormat MessageFormat { get; set; }
        bool LegacyMessage { get; }
    };

    public static class CRCHelper
    {
        /// <summary>
        /// This is CRC-16/MODBUS: start value 0xFFFF, reflected polynomial 0xA001, and no final
        /// XOR. The result always lies in 0 to 65535, and an empty buffer returns 65535.
        /// </summary>
        public static int Calc_CRC(byte[] buf)
        {
            ushort sum = 0xFFFF;
            for (int i = 0; i < buf.Length; i++)
            {
                sum ^= buf[i];
                // Each byte is shifted out one bit at a time, least significant bit first, and the
                // polynomial is XORed in whenever a 1 bit drops off.
                for (ushort j = 8; j > 0; j--)
                {
                    if ((sum & 1) != 0)
                    {
                        sum >>= 1;
                        sum ^= 0xA001;
                    }
                    else
                    {
                        sum >>= 1;
                    }
                }
            }
            return sum;
        }

        public static int Calc_SeldenorBusXORVal(byte[] buf)
        {
            // The running XOR starts at 90, so an empty buffer returns 90 and the single byte 90
            // returns 0.
            byte sum = 90;

            for (int i = 0; i < buf.Length; i++)
            {
                sum ^= buf[i];
            }

            return sum;
        }
    }
};
