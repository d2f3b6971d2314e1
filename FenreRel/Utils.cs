/*
 * Static helpers for serial Modbus work: joining bytes into text, mapping parity names to Parity,
 * and one-shot reads and writes of holding registers. ReadModbus and WriteModbus take the same
 * path: turn the register number into a zero-based offset, configure the Comms interface for
 * half-duplex on the given port and baud rate, start a ModbusProto on it, fill its payload, send
 * one message, stop it and return the outcome.
 */
using FenreRel;
using CommsLibNetX;
using Telerik.Maui.Controls.Compatibility.Chart;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using Threading = System.Threading;

namespace FenreRel
{
    public class Utils
    {
        /// <summary>
        /// Appends each byte's decimal text with no separator, so {1, 23, 4} gives "1234"; an empty
        /// list gives an empty string and a null list throws.
        /// </summary>
        public static string ConvByteListToStr(List<byte>theList)
        {
           
            StringBuilder byteList = new StringBuilder();
            foreach (var item in theList)
            {
                byteList.Append(item.ToString());
            }
            return byteList.ToString();
        }

        /// <summary>
        /// Matches the exact Parity member names; any other text, including different case or null,
        /// falls back to Parity.None.
        /// </summary>
        public static Parity StrToParity(string strParity)
        {
            Parity paritySel = Parity.None;
            switch (strParity)
            {
                case "None":
                    paritySel= Parity.None;
                    break;
                case "Odd":
                    paritySel = Parity.Odd;
                    break;
                case "Even":
                    paritySel = Parity.Even;
                    break;
                case "Mark":
                    paritySel = Parity.Mark;
                    break;
                case "Space":
                    paritySel = Parity.Space;
                    break;
            }

            return paritySel;
        }

        /// <summary>
        /// Returns the reply bytes of a read-holding-registers request, or null when
        /// Send_NoOpenDispose reports failure; startAddr is a register number, not an offset.
        /// </summary>
        public static List<byte> ReadModbus(Comms commsIfc,string commPort,string baudRate,Parity paritySel,uint startAddr,byte numRegs,int slaveID,bool removeEcho)
        {
           
            List<byte> resultList=null;
            //assemble packet

            List<IMessage> MessageList = new List<IMessage>();
            System.Threading.CancellationTokenSource tokSource = new System.Threading.CancellationTokenSource();
            System.Threading.CancellationToken token = tokSource.Token;

            // Numbers above 40000 are treated as 4xxxx references, so 40001 becomes offset 0 and
            // 40010 becomes 9; lower numbers count from 1, so 1 becomes 0 and 40000 becomes 39999,
            // and 0 wraps the uint to 4294967295.
            if(startAddr> 40000)
            {
                startAddr -= 40001;
            }
            else
            {
                startAddr -= 1;
            }

            // Splits the offset into big-endian bytes and sends only its low 16 bits, so offset
            // 300 (0x012C) gives 0x01 and then 0x2C.
            byte regMSB = (byte)((startAddr & 0xff00) >> 8);
            byte regLSB = (byte)((startAddr & 0x00ff));

            // int.Parse throws FormatException on baud text that is not a number; removeEcho is
            // passed through to the configuration and to the send.
            commsIfc.ConfigureCommsWEcho(Comms.TimeoutPolicy.TOOnTimePerByte, 0,
               commPort, Comms.ConnectionType.CommsHalfDuplex, 0, int.Parse(baudRate),
               new List<int>() { 500 }, paritySel, token,
               "", 0, removeEcho);

            MessageList= new List<IMessage>();
            var thePack = new ModbusProto(commsIfc);
            thePack.Start();

            // Payload: offset high and low bytes, then a register count whose high byte is always
            // 0, so one read asks for at most 255 registers.
            thePack.MessageFormat = Comms.PacketFormat.Asynchronous;
            thePack.TXCommand = (int)ModbusProto.Commands.ReadHoldingRegs;
            thePack.Payload.Add(regMSB);
            thePack.Payload.Add(regLSB);
            thePack.Payload.Add(0);
            thePack.Payload.Add(numRegs);
            // The cast keeps only the low byte, so slave 256 is addressed as 0.
            thePack.SlaveID = (byte)slaveID;

            MessageList.Clear();
            MessageList.Add(thePack);

            //send it
            int readBufferTO = 25;
            // The 25 read-buffer timeout and the echo flag go to the send; on success the reply
            // bytes are read back from the same message object that was sent.
            if (thePack.Send_NoOpenDispose(MessageList,readBufferTO,removeEcho))
            {
                resultList = MessageList[0].RXMessageBin;
            }

            // Stop runs whether the send succeeded or failed.
            thePack.Stop();

            return (resultList);
        }


        /// <summary>
        /// Sends a write-holding-registers request and returns true only when Send_NoOpenDispose
        /// reports success. The byte-count field is computed from numRegs, not from databytes, so
        /// it matches the data only when the caller passes numRegs*2 bytes in wire order.
        /// </summary>
        public static bool WriteModbus(Comms commsIfc, string commPort, string baudRate, Parity paritySel, uint startAddr, byte numRegs, int slaveID, List<byte>databytes,bool removeEcho)
        {


            bool retVal=false;
            //assemble packet

            List<IMessage> MessageList = new List<IMessage>();
            Threading.CancellationTokenSource tokSource = new Threading.CancellationTokenSource();
            Threading.CancellationToken token = tokSource.Token;

            // Same conversion as ReadModbus: 40001 becomes 0 and 5 becomes 4.
            if (startAddr > 40000)
            {
                startAddr -= 40001;
            }
            else
            {
                startAddr -= 1;
            }

            // Only the low 16 bits of the offset are sent, high byte first.
            byte regMSB = (byte)((startAddr & 0xff00) >> 8);
            byte regLSB = (byte)((startAddr & 0x00ff));

            // A baud text that is not a number throws here before any packet is built.
            commsIfc.ConfigureCommsWEcho(Comms.TimeoutPolicy.TOOnTimePerByte, 0,
               commPort, Comms.ConnectionType.CommsHalfDuplex, 0, int.Parse(baudRate),
               new List<int>() { 500 }, paritySel, token,
               "", 0,removeEcho);

            MessageList = new List<IMessage>();
            var thePack = new ModbusProto(commsIfc);
            thePack.Start();

            thePack.MessageFormat = Comms.PacketFormat.Asynchronous;
            thePack.TXCommand = (int)ModbusProto.Commands.WriteHoldingRegs;

            // Only the low byte of slaveID is kept.
            thePack.SlaveID = (byte)slaveID;

            // Payload: offset high and low bytes, register count as 0 then numRegs, the byte
            // count, then the data; numRegs*2 is cast to byte, so 128 registers give a byte count
            // of 0.
            thePack.Payload.Add(regMSB);
            thePack.Payload.Add(regLSB);
            thePack.Payload.Add(0);
            thePack.Payload.Add(numRegs);
            thePack.Payload.Add((byte)(numRegs*2));

            // Data bytes are appended in the order given, and a null list throws here.
            foreach(var dataByte in databytes)
            {
                thePack.Payload.Add(dataByte);
            }
            

            MessageList.Clear();
            MessageList.Add(thePack);

            //send it
            int readBufferTO = 25;
            // On failure retVal stays false.
            if (thePack.Send_NoOpenDispose(MessageList, readBufferTO,removeEcho))
            {
                retVal = true;
            }

            // Stop runs on both outcomes of the send.
            thePack.Stop();

            return retVal;
        }

    }

}
