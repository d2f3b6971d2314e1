using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using Microsoft.VisualBasic;

namespace IntellHexCS16 {
  [DataContract]
  public class IntelHex16 {

    [DataMember]
    private byte[]? memoryByteArray;
    public byte[]? ByteArray {
	  get { return memoryByteArray; }
      set { memoryByteArray = value; }
	}
    private Exception? eClassException;
    public Exception? ClassException {
      get { return eClassException; }
      private set { eClassException = value; }
      }
    public string XmlFilename {
      get { return strFilename; }
      set { strFilename = value; }
    }
    public int EepromSize {
      get { return iEepromSize; }
      set { iEepromSize = value; }
    }
    public bool GenericDx80Eep {
      get { return bGenericDx80Eep; }
      set { bGenericDx80Eep = value; }
    }
    [DataMember]
    private int iEepromSize = 0;
    [DataMember]
    private bool bGenericDx80Eep = false;
    private string strFilename = "";

    public IntelHex16() {
    }

    public bool ParseIntelHexStream(ref Stream rIntelHexStream, int blockSize, uint rStartAddress = 0, uint rStopAddress = 0xffffffff) {
      var memoryByteStream = new MemoryStream();
      bool bParseIntoBytes = this.ParseIntoBytes(ref memoryByteStream, rIntelHexStream, blockSize, rStartAddress, rStopAddress);
      memoryByteArray = memoryByteStream.ToArray();
      memoryByteStream.Dispose();
      return bParseIntoBytes;
    }

    /// <summary>
    /// Opens the file for reading and parses it through the stream overload, whose reader closes the
    /// FileStream, also when a record throws.
    /// </summary>
    public bool ParseIntelHexStream(ref string rIntelHexPath, int blockSize, uint rStartAddress = 0, uint rStopAddress = 0xffffffff) {
      FileStream fileStream = new FileStream(rIntelHexPath, FileMode.Open, FileAccess.Read);
      // Keeps the full path of the opened file so binaryFileGenerator can derive the .bin name
      // from it.
      strFilename = fileStream.Name;
      Stream stream = fileStream;
      return this.ParseIntelHexStream(ref stream, blockSize, rStartAddress, rStopAddress);
    }

    bool ParseIntoBytes(ref MemoryStream rByteStream, Stream rIntelHexStream, int blockSize, uint rStartAddress = 0, uint rStopAddress = 0xffffffff) {
      using var strStreamReader = new StreamReader(rIntelHexStream);
      string content = strStreamReader.ReadToEnd();
      string[] allRecords = content.Split(':');
      bool bReturn = false;
      try {

        uint uOffset = 0;

        rByteStream.Flush();

        foreach (string rLineRecord in allRecords) {
          if (string.IsNullOrEmpty(rLineRecord)) {
            continue; // Skip empty strings and inital empty array positiion
          }

          var trimmedRecord = rLineRecord.Trim();
          // The split on ':' leaves the first field as record length, then a 4-digit address and a
          // 2-digit record type at offset 6; the type drives the switch below.
          byte byRecordType = Convert.ToByte(trimmedRecord.Substring(6, 2), 16); // record type
          var byteCount = Convert.ToByte(trimmedRecord.Substring(0, 2), 16);
          ushort iAddress = Convert.ToUInt16(trimmedRecord.Substring(2, 4), 16);


          var strData = trimmedRecord.Substring(8, byteCount * 2);
          // iAddress used in all Records except extended addressing
          // send iOffset instead to keep the current offset for extended addressing
          // iOffset used as the passed in value for just extended address records
          var uCorrectedAddress = uOffset + iAddress;
          bool bEndOfFile = false;

          switch (byRecordType) { // use record type
            case 00: // record data

              // Gaps between data records are filled with zeros up to the record's corrected
              // address. If the address is below the current length, nothing is filled and the
              // bytes are appended at the end, not at that address.
              for (int i = (int)uCorrectedAddress; rByteStream.Length < i; rByteStream.WriteByte(0x00)) ; // add 0's to bytestream until address of next data line is met
              for (int iRecordLoop = 0, iRecordLoopEnd = byteCount - 1; iRecordLoop <= iRecordLoopEnd; iRecordLoop++) {
                // combine every two bytes into one to get a byte as the data
                rByteStream.WriteByte(Convert.ToByte(strData[2 * iRecordLoop] + strData[2 * iRecordLoop + 1].ToString(), 16));
              }
              break;

            case 01:
              // use this to pad the ByteArray to fill next block 
              while (rByteStream.Length % (blockSize * 2) != 0) {
                rByteStream.WriteByte(0x00); // ++ is not needed as it is done automatically
              }

            bEndOfFile = true;

            break;

            case 02:

            // take the current AddressRecord data line and move to the new position
            uOffset = Convert.ToUInt16(strData, 16) * 16u;

            break;

          }

          // An end-of-file record ends parsing before its own checksum is checked, and bReturn
          // keeps the value set by the previous record.
          if (bEndOfFile) { break; } // the above byte copy until End-Of-File has been reached. Break;

          // The checksum is checked only after the record has been applied, so a data record with
          // a bad checksum has already been written into the byte stream when parsing stops and
          // returns false.
          var byRecordChecksum = Convert.ToByte(trimmedRecord.Substring(trimmedRecord.Length - 2, 2), 16); // last two characters of record are the checksum
          var strRecord = trimmedRecord.Substring(0, trimmedRecord.Length - 2); // everything execpt checksum
          var byCalcChecksum = CalculateRecordChecksum(strRecord); // calculate the checksum using the record

          if (byRecordChecksum != byCalcChecksum) // if the two checksums do not match exit the parse
          {
            bReturn = false;
            break;
          };

          bReturn = true;

        }

        // Trims the stream to the current write position, dropping any stale bytes beyond what
        // this parse wrote.
        rByteStream.SetLength(rByteStream.Position);
        strStreamReader.Close();
      }
      catch (Exception e) {
        ClassException = e;
        bReturn = false;
      }

      // Returns true only if the last checked record matched its checksum and no exception was
      // thrown; a stream with no records at all returns false.
      return !bReturn ? false : true;
    }

    public bool BuildIntelHexStream(ref string rHexFilename, uint rStartAddress = 0x0, uint rStopAddress = 0xffffffff) {
      return this.BuildFromByteArray(ref rHexFilename, rStartAddress, rStopAddress);
    }

    bool BuildFromByteArray(ref string rHexFilename, uint rStartAddress = 0x0, uint rStopAddress = 0xffffffff) {
      FileStream? fsHexFile;
      StreamWriter? writeIntelHexStream;
      uint uLineNumLoop = 0;
      uint extAddress = 0;
      uint lineNum = 0;
      string strExtAdd = "";
      string strLineRecord = "";
      uint i16bit = 0;
      int array_length;
      // Throws if no array has been parsed, loaded or generated, because this call is outside the
      // try block.
      array_length = memoryByteArray.GetLength(0);

      try {
        // Any existing file is deleted first, so the check that follows always finds no file and
        // takes the create branch.
        if (File.Exists(rHexFilename)) {
          File.Delete(rHexFilename);
        }

        if (File.Exists(rHexFilename)) {
          fsHexFile = new FileStream(rHexFilename, FileMode.Open, FileAccess.Write);
          writeIntelHexStream = new StreamWriter(fsHexFile);
          writeIntelHexStream.BaseStream.Seek(0, SeekOrigin.End);
        }
        else {
          fsHexFile = new FileStream(rHexFilename, FileMode.Create, FileAccess.Write);
          writeIntelHexStream = new StreamWriter(fsHexFile);
          writeIntelHexStream.BaseStream.Seek(0, SeekOrigin.Begin);
        }

        // Check size to see if it is bigger than 64k, IF YES then write an Extended Address Record at starting address
        if (array_length > 0x10000) {
          // Process Extended Address Record at starting address: 02 0000 02 0000 F4
          strLineRecord = "020000020000";
          strLineRecord += Conversion.Hex(CalculateRecordChecksum(strLineRecord)).PadLeft(2, '0');
          strLineRecord = ":" + strLineRecord;
          writeIntelHexStream.Write(strLineRecord);
          writeIntelHexStream.Write(Environment.NewLine);
          strLineRecord = "";

          // Write data sets until extended address is 0x1000
          for (lineNum = 0; lineNum <= (0xffff); lineNum += 0x10) {
            // Write 16 bytes of data at a time, IF not the end of the array
            if (((((lineNum + 0xf)))) <= (array_length - 1)) {
              for (int rLoop = (int)(lineNum), rLoopEnd = (int)((lineNum + 0xf)); rLoop <= rLoopEnd; rLoop += 1)
                strLineRecord += Conversion.Hex(memoryByteArray.GetValue(rLoop)).PadLeft(2, '0');
              strLineRecord = "10" + Conversion.Hex(uLineNumLoop).PadLeft(4, '0') + "00" + strLineRecord;
              strLineRecord += Conversion.Hex(CalculateRecordChecksum(strLineRecord)).PadLeft(2, '0');
              strLineRecord = ":" + strLineRecord;
              writeIntelHexStream.Write(strLineRecord);
              writeIntelHexStream.Write(Environment.NewLine);
              strLineRecord = "";
              uLineNumLoop += 0x10;
            }
          }
          // After the loop lineNum is 0x10000, which gives the starting value for the segment
          // check below.
          i16bit = lineNum;

          // Begin at the start of the data looking at all segments of 64k and updating the extended address record
          // to match the i16bit multples of 64k.  Write each segment in multples of 16 bytes, except the last line
          // of the segment will have as many bytes as needed to get us to the 0x10000 offset boundary, so the next
          // calculation of the extended address record will be correct.

          for (int segment = 0x10000; segment <= (array_length - 1); segment += 0x10000) {

            // Sets up the next extended address record
            extAddress = (uint)(Math.Round((uLineNumLoop / 16.0)));

            // Process the next extended address record at the starting address
            strLineRecord = "02000002";
            strLineRecord += Conversion.Hex(extAddress).PadLeft(4, '0');
            strLineRecord += Conversion.Hex(CalculateRecordChecksum(strLineRecord)).PadLeft(2, '0');
            strLineRecord = ":" + strLineRecord;
            writeIntelHexStream.Write(strLineRecord);
            writeIntelHexStream.Write(Environment.NewLine);
            strLineRecord = "";

            // Write data sets until end of array
            if (((((i16bit + 0xffff)))) <= (array_length - 1)) {
              for (i16bit = (uint)(segment); i16bit <= ((((segment + 0xffff)))); i16bit += 0x10) {
                if (((((i16bit + 0xf)))) <= (array_length - 1)) {
                  for (int rLoop = (int)(i16bit), rLoopEnd = (int)((i16bit + 0xf)); rLoop <= rLoopEnd; rLoop += 1)
                    strLineRecord += Conversion.Hex(memoryByteArray.GetValue(rLoop)).PadLeft(2, '0');

                  // Extended address will always be four characters since it is preceded by a 0
                  strExtAdd = Conversion.Hex(uLineNumLoop);
                  // Strings.Right keeps only the low four hex digits, so the address field
                  // restarts at 0000 inside each 64 KiB segment while uLineNumLoop keeps counting
                  // up.
                  strLineRecord = "10" + Strings.Right(strExtAdd, 4) + "00" + strLineRecord;
                  strLineRecord += Conversion.Hex(CalculateRecordChecksum(strLineRecord)).PadLeft(2, '0');
                  strLineRecord = ":" + strLineRecord;
                  writeIntelHexStream.Write(strLineRecord);
                  writeIntelHexStream.Write(Environment.NewLine);
                  strLineRecord = "";
                  uLineNumLoop += 0x10;
                }
                else {

                  // Create and write the last record of the array
                  var iLastDataLineCount = 0;
                  for (int rLoop = (int)(i16bit), rLoopEnd = array_length - 1; rLoop <= rLoopEnd; rLoop += 1) {
                    strLineRecord += Conversion.Hex(memoryByteArray.GetValue(rLoop)).PadLeft(2, '0');
                    iLastDataLineCount++;
                  }

                  strExtAdd = Conversion.Hex(uLineNumLoop);
                  // The length field of the last record holds only the remaining bytes, for
                  // example 5 bytes left gives 05.
                  strLineRecord = Conversion.Hex(iLastDataLineCount).PadLeft(2, '0') + Strings.Right(strExtAdd, 4) + "00" + strLineRecord;
                  strLineRecord += Conversion.Hex(CalculateRecordChecksum(strLineRecord)).PadLeft(2, '0');
                  strLineRecord = ":" + strLineRecord;
                  writeIntelHexStream.Write(strLineRecord);
                  writeIntelHexStream.Write(Environment.NewLine);
                  strLineRecord = "";
                }
              }
            }
            else {

              // Create and write last (only) set of data segments
              for (i16bit = (uint)(segment); i16bit <= (array_length - 1); i16bit += 0x10) {
                if (((((i16bit + 0xf)))) <= (array_length - 1)) {
                  for (int rLoop = (int)(i16bit), rLoopEnd = (int)((i16bit + 0xf)); rLoop <= rLoopEnd; rLoop += 1)
                    strLineRecord += Conversion.Hex(memoryByteArray.GetValue(rLoop)).PadLeft(2, '0');
                  strExtAdd = Conversion.Hex(uLineNumLoop);
                  strLineRecord = "10" + Strings.Right(strExtAdd, 4) + "00" + strLineRecord;
                  strLineRecord += Conversion.Hex(CalculateRecordChecksum(strLineRecord)).PadLeft(2, '0');
                  strLineRecord = ":" + strLineRecord;
                  writeIntelHexStream.Write(strLineRecord);
                  writeIntelHexStream.Write(Environment.NewLine);
                  strLineRecord = "";
                  uLineNumLoop += 0x10;
                }
                else {
                  var iLastDataLineCount = 0;
                  for (int rLoop = (int)(i16bit), rLoopEnd = array_length - 1; rLoop <= rLoopEnd; rLoop += 1) {
                    strLineRecord += Conversion.Hex(memoryByteArray.GetValue(rLoop)).PadLeft(2, '0');
                    iLastDataLineCount++;
                  }
                  strExtAdd = Conversion.Hex(uLineNumLoop);
                  strLineRecord = Conversion.Hex(iLastDataLineCount).PadLeft(2, '0') + Strings.Right(strExtAdd, 4) + "00" + strLineRecord;
                  strLineRecord += Conversion.Hex(CalculateRecordChecksum(strLineRecord)).PadLeft(2, '0');
                  strLineRecord = ":" + strLineRecord;
                  writeIntelHexStream.Write(strLineRecord);
                  writeIntelHexStream.Write(Environment.NewLine);
                  strLineRecord = "";
                }
              }
            }
          }
        }
        else // Array size is less than 64k, so simply write out the data list
            {
          // uLineNumLoop is still zero on this path, so the record written is always an extended
          // address of 0000.
          extAddress = (uint)(Math.Round((uLineNumLoop / 16.0)));

          // Process the next extended address record at the starting address
          strLineRecord = "02000002";
          strLineRecord += Conversion.Hex(extAddress).PadLeft(4, '0');
          strLineRecord += Conversion.Hex(CalculateRecordChecksum(strLineRecord)).PadLeft(2, '0');
          strLineRecord = ":" + strLineRecord;
          writeIntelHexStream.Write(strLineRecord);
          writeIntelHexStream.Write(Environment.NewLine);
          strLineRecord = "";

          for (i16bit = 0; i16bit <= (array_length - 1); i16bit += 0x10) {
            // Write 16 bytes of data at a time, IF not the end of the array
            if (((((i16bit + 0xf)))) <= (array_length - 1)) {
              for (int rLoop = (int)(i16bit), rLoopEnd = (int)((i16bit + 0xf)); rLoop <= rLoopEnd; rLoop += 1)
                strLineRecord += Conversion.Hex(memoryByteArray.GetValue(rLoop)).PadLeft(2, '0');
              strLineRecord = "10" + Conversion.Hex(uLineNumLoop).PadLeft(4, '0') + "00" + strLineRecord;
              strLineRecord += Conversion.Hex(CalculateRecordChecksum(strLineRecord)).PadLeft(2, '0');
              strLineRecord = ":" + strLineRecord;
              writeIntelHexStream.Write(strLineRecord);
              writeIntelHexStream.Write(Environment.NewLine);
              strLineRecord = "";
              uLineNumLoop += 0x10;
            }
            else {
              // Create and write the last record of the array
              var iLastDataLineCount = 0;
              for (int rLoop = (int)(i16bit), rLoopEnd = array_length - 1; rLoop <= rLoopEnd; rLoop += 1) {
                strLineRecord += Conversion.Hex(memoryByteArray.GetValue(rLoop)).PadLeft(2, '0');
                iLastDataLineCount++;
              }

              strLineRecord = Conversion.Hex(iLastDataLineCount).PadLeft(2, '0') + Conversion.Hex(uLineNumLoop).PadLeft(4, '0') + "00" + strLineRecord;
              strLineRecord += Conversion.Hex(CalculateRecordChecksum(strLineRecord)).PadLeft(2, '0');
              strLineRecord = ":" + strLineRecord;
              writeIntelHexStream.Write(strLineRecord);
              writeIntelHexStream.Write(Environment.NewLine);
              strLineRecord = "";
            }
          }
        }

        // Write EOF to hex file and close file
        strLineRecord = ":00000001FF";
        writeIntelHexStream.Write(strLineRecord);
        strLineRecord = "";
        writeIntelHexStream.Close();
        writeIntelHexStream.Dispose();

      }
      catch (Exception e) {
        ClassException = e;
        return false;
      }
      return true;
    }

    public bool binaryFileGenerator() {
      string strBinFilename = "";
      try {
        // Binary file using same name as hex but with bin extension
        strBinFilename = Strings.Left(strFilename, strFilename.Length - 4) + ".bin";

        File.WriteAllBytes(strBinFilename, memoryByteArray);
      }
      catch (Exception ex) {
        Interaction.MsgBox(ex.Message, MsgBoxStyle.ApplicationModal);
        return false;
      }

      return true;
    }

    public void generateRandomArray(decimal dRandomByteArraySize) {
      var rng = new Random(); // Used to generate a random byte array

      // The decimal size is rounded to an int, so 10.6 gives 11 bytes.
      var randomByteArray = new byte[(int)(Math.Round(dRandomByteArraySize - 1 + 1))];
      var memStream = new MemoryStream();

      rng.NextBytes(randomByteArray);

      //Step 2: Write Random Byte Array - ready for testing.
      var writeBinaryStream = new BinaryWriter(memStream);
      Console.WriteLine("Writing the data.");

      writeBinaryStream.Write(randomByteArray);

      //Step 3: Read the data from the stream, and compare it against the original value.
      var readBinaryStream = new BinaryReader(writeBinaryStream.BaseStream);
      // set the position to the begging of the stream.
      readBinaryStream.BaseStream.Position = 0;

      // read the bytes back, make sure we have the right number
      byte[] verifyByteArray = readBinaryStream.ReadBytes(randomByteArray.Length);
      if (verifyByteArray.Length != randomByteArray.Length) {
        Console.WriteLine("Error writing the data.");
        return;
      }

      // make sure the values are the same.
      for (int i = 0, loopTo = (int)(Math.Round(dRandomByteArraySize - 1)); i <= loopTo; i++) {

        if (verifyByteArray[i] != randomByteArray[i]) {
          Console.WriteLine("Error writing the data.");
          return;
        }
      }

      Console.WriteLine("The data was written and verified.");
      memoryByteArray = randomByteArray;
    }

    public void SerializeToXML(string rFilename) {
      var xws = new XmlWriterSettings();
      xws.Indent = true;
      xws.NamespaceHandling = NamespaceHandling.OmitDuplicates;
      var intelHexXmlWriter = XmlWriter.Create(rFilename, xws);
      var intelHexXmlSerializer = new DataContractSerializer(typeof(IntelHex16));
      // The filename is stored before writing, but it is not a DataMember, so it is not part of
      // the XML. Only the byte array, the EEPROM size and the flag are serialized.
      strFilename = rFilename;
      intelHexXmlSerializer.WriteObject(intelHexXmlWriter, this);
      intelHexXmlWriter.Close();
    }

    public static IntelHex16 DeserializeFromXML(string rFilename) {      
      var objXMLreader = XmlReader.Create(rFilename);

      IntelHex16 objIntelHex16 = null;

      try {
        var objDeserializer = new DataContractSerializer(typeof(IntelHex16));
        objIntelHex16 = (IntelHex16)objDeserializer.ReadObject(objXMLreader, true);
        // strFilename is set to the file that was read, because it is not stored in the XML.
        objIntelHex16.strFilename = rFilename;
      }
      catch (System.Runtime.Serialization.SerializationException ex) {
        // A malformed or mismatched document is reported as InvalidDataException. The original
        // serialization details are dropped.
        throw new System.IO.InvalidDataException();
      }
      finally {
        objXMLreader.Close();
      }

      return objIntelHex16;
    }

    byte CalculateRecordChecksum(string rRecord) {
      ushort uTotal = 0;
      // Steps two hex characters per byte, incrementing once in the header and once in the body;
      // the record string must have an even length.
      for (int rLoop = 0, rLoopEnd = rRecord.Length - 1; rLoop <= rLoopEnd; rLoop++) {
        var bByte = Convert.ToByte(rRecord[rLoop] + rRecord[rLoop + 1].ToString(), 16);
        // The ushort total wraps past 0xFFFF, but only its low byte matters for the checksum, so
        // the wrap has no effect.
        uTotal += bByte;
        rLoop++;
      }

      // Two's complement of the byte sum: for bytes 02 00 00 02 00 00, the sum 0x04 gives 0xFF -
      // 0x04 + 1 = 0xFC.
      return (byte)((((((0xff - uTotal)) & 0xff) + 1))); // checksum math formula!
    }
  }
}
