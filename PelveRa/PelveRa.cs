using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Xml.Linq;
using System.IO.Ports;
using System.Text;
using CommsLibNetX;
using FenreRel;
using FenreRel.ViewModels;
namespace PelveRa
{
// README!!!! This file must be in sync with the XML file (given in parameter on construction of the object)
     /* names & description of the parameters in the first part of the bootloader library are:-
      /* part_number     Decimal     PN of chip 
      /* name     String  maker & name of chip
      /* firmware_size    Hexadecimal representation of the TOTAL SIZE of addressable firmware space
      /* min_firmware_address    Hexadecimal representation of the MINIMUM FIRMWARE address 
      /* max_firmware_adress     Hexadecimal representation of the MAXIMUM FIRMWARE address
      /* eeprom_size     Hexadecimal representation of the TOTAL SIZE of addressable eeprom space
      /* min_ee_address  Hexadecimal representation of the MINIMUM EEPROM address
      /* max_ee_address  Hexadecimal representation of the MAXIMUM EEPROM address
      /* blocksize    Decimal Block Size used to read & write (not total MSG length, total PAYLOAD length
      /* hex_ver_block  Which page of memory the Main Flash Version Number is in
      /* hex_ver_index    Which index in the page the Main Flash Version Number is in
      /* hex_ver_format   Whether the version information is stored as ascii bytes or straight binary values. "ascii", "bin" are valid.
      /* ee_ver_block   Which page of memory the EE Version Number is in
      /* ee_ver_index     Which index in the page the EE Version Number is in
      /* ee_ver_format    Whether the version information is stored as ascii bytes or straight binary values. "ascii", "bin" are valid * 
      
   /* These are typically located at the first part of XML input. These define overall information for a chip / page. */
    
    /// <summary>
    ///  Rudimentary implementation of XML reading & writing.
    ///  This includes both the implementation and some restriction on configurations due to STM microcontroller; Boot loader protocol
    ///  This is the backbone of the program - all modifications from BannerBootloader should take place in this class.
    /// </summary>
    public class XMLToBootLoaders
    {
          
        //this property allows classes which invoke this library to get information about the specification for bootloaders

        Dictionary<int, BootLoaderInformation> _BootLoaders;
            
        /// <summary>
        /// This returns the live dictionary itself, not a copy. It is null when no file was given
        /// or when XDocument.Load failed.
        /// </summary>
        public Dictionary<int, BootLoaderInformation> BootLoaders
        {
            get
            {
                return _BootLoaders;
            }
        }
            
    


        Exception _Exception;

        /// <summary> 
        /// If exceptions were caught during the read process, they are stored here. 
        /// </summary> 
        public Exception ExceptionsCaughtOnLoad
        {
            get
            {
                // Only the one exception that stopped loading is kept. It is null after a full
                // load, or when no filename was given.
                return _Exception;
            }
        }

       //various data concerning file format.
       readonly string partnumber = "part_number";

       readonly string chipname = "name";

       readonly string firmwaresz = "firmware_size";

       readonly string minfwaddress = "min_firmware_address";//minimum address in hex

       /// <summary>
       /// The element name is spelled "max_firmware_adress", and the XML must use that exact
       /// spelling. Correcting it here alone would make every load fail.
       /// </summary>
       readonly string maxfwaddress = "max_firmware_adress";

       readonly string eepsze = "eeprom_size";
       readonly string min_eeaddr = "min_ee_address";
       readonly string max_eeaddr = "max_ee_address";

       readonly string blocksize = "blocksize";

       //in general, the 'memory address' for bootload messages is NOT actually the address
       //..e.g. in formats produced by AVR Studio. it is the PAGE of the word being addressed.
       readonly string hex_ver_block = "hex_ver_block";
       readonly string hex_ver_index = "hex_ver_index";
       readonly string hex_ver_format = "hex_ver_format";

       readonly string ee_ver_block = "ee_ver_block";
       readonly string ee_ver_index = "ee_ver_index";
       readonly string ee_ver_format = "ee_ver_format";
       /// <summary>
       /// The three settings from here down are required by the constructor just like the others. A
       /// file without them fails to load.
       /// </summary>
       readonly string ee_part_num_bytes = "ee_part_num_bytes";
       readonly string bootloading_timeout = "bootloading_timeout";
       readonly string is_framework_software = "is_framework_software";
  

       
        /// <summary>
        /// Loads configuration data for boot loaders from XML.
        /// </summary>
        /// <param name="filename">The filepath and name of the XML configuration data</param>
        public XMLToBootLoaders(string filename = "")
        {
            //only load when a filename was explicitly given
            if (!string.IsNullOrEmpty(filename))
            {
                // Every error from here on, whether a missing file, a missing element, a bad
                // number or a repeated part number, is caught below and kept in _Exception. It is
                // never thrown to the caller. Callers must check ExceptionsCaughtOnLoad, because a
                // failed load still returns a constructed object.
                try
                {
            //load filename as XML & get the root element of XML
            System.Xml.Linq.XDocument doc = System.Xml.Linq.XDocument.Load(filename);

           //using a dictionary of boot loaders rather than an array has better performance for access?
            _BootLoaders = new Dictionary<int, BootLoaderInformation>();

            //loop over the children of the root element..

            foreach(System.Xml.Linq.XElement xe in doc.Elements().Elements())
            {
                //create new boot loader information & initialize its properties

                BootLoaderInformation sd = new BootLoaderInformation();
                // Each setting is taken as the first element with this name anywhere under the
                // chip element, nested or not, so a repeated name uses its first match. If the
                // element is missing, [0] throws ArgumentOutOfRangeException and the load stops.
                sd.ChipName = Convert.ToString((from attr in xe.Descendants()
                                                where attr.Name == chipname
                                                select attr.Value).ToList()[0]);
                
                // Blocksize and the version block and index values are decimal. Only the sizes and
                // addresses further down are read as hex.
                sd.Blocksize = Convert.ToInt32(((from attr in xe.Descendants()
                                                where attr.Name == blocksize
                                                select attr.Value).ToList()[0]));
           
            
                sd.EEPROMVersionIndex = Convert.ToInt32(((from attr in xe.Descendants()
                                                         where attr.Name == ee_ver_index
                                                         select attr.Value).ToList()[0]));

                sd.EEPROMVersionBlock = Convert.ToInt32(((from attr in xe.Descendants()
                                                         where attr.Name == ee_ver_block
                                                         select attr.Value).ToList()[0]));

                sd.EEPROMPartNumberBytes = Convert.ToInt32(((from attr in xe.Descendants()
                                                         where attr.Name == ee_part_num_bytes
                                                         select attr.Value).ToList()[0]));

                sd.HexVersionIndex = Convert.ToInt32(((from attr in xe.Descendants()
                                                      where attr.Name == hex_ver_index
                                                      select attr.Value).ToList()[0]));

                sd.HexVersionBlock = Convert.ToInt32(((from attr in xe.Descendants()
                                              where attr.Name == hex_ver_block
                                              select attr.Value).ToList()[0]));

                // The part number is read as decimal, not hex, and it becomes the dictionary key.
                // Convert.ToInt32 throws FormatException on text such as "12A" and
                // OverflowException past int.MaxValue.
                sd.PartNumber = Convert.ToInt32(((from attr in xe.Descendants()
                                              where attr.Name == partnumber
                                              select attr.Value).ToList()[0]));

                sd.BootloadingTimeout = Convert.ToInt32(((from attr in xe.Descendants()
                                                  where attr.Name == bootloading_timeout
                                                          select attr.Value).ToList()[0]));

                // Convert.ToBoolean accepts only "true" or "false" in any letter case. Text such
                // as "1" or "yes" throws FormatException.
                sd.IsFrameworkSoftware = Convert.ToBoolean(((from attr in xe.Descendants()
                                                             where attr.Name == is_framework_software
                                                             select attr.Value).ToList()[0]));

                //en-string version format to data member variable 'VersionFormat'
                sd.HexVersionFormat = (VersionFormat) Enum.Parse(typeof(VersionFormat), Convert.ToString((from attr in xe.Descendants()
                                              where attr.Name == hex_ver_format
                                              select attr.Value).ToList()[0]), ignoreCase: true);

                // ignoreCase lets "ASCII" or "Bin" match. Enum.Parse also accepts a numeric
                // string, so "0" maps to bin and "1" to ascii. Any other name throws
                // ArgumentException.
                sd.EEPROMVersionFormat = (VersionFormat)Enum.Parse(typeof(VersionFormat),  Convert.ToString((from attr in xe.Descendants()
                                                          where attr.Name == ee_ver_format
                                                                       select attr.Value).ToList()[0]), ignoreCase:true);
                
                //sizes & addresses are given as hexadecimal
              sd.EEPSize = int.Parse(((from attr in xe.Descendants()
                                              where attr.Name == eepsze
                                              select attr.Value).ToList()[0]).ToString(), NumberStyles.HexNumber);

              sd.MaxEEPAddress = int.Parse(((from attr in xe.Descendants()
                                              where attr.Name == max_eeaddr
                                              select attr.Value).ToList()[0]).ToString(), NumberStyles.HexNumber);


              sd.MaxFWAddress = int.Parse(((from attr in xe.Descendants()
                                              where attr.Name == maxfwaddress
                                              select attr.Value).ToList()[0]).ToString(), NumberStyles.HexNumber);


              sd.MinEEPAddress = int.Parse(((from attr in xe.Descendants()
                                              where attr.Name == min_eeaddr
                                              select attr.Value).ToList()[0]).ToString(), NumberStyles.HexNumber);


              // A negative parsed value is clamped to 0 by the MinFWAddress setter. FirmwareSize
              // does the same, while the EEPROM and max-address setters keep negative values as
              // they are.
              sd.MinFWAddress = int.Parse(((from attr in xe.Descendants()
                                              where attr.Name == minfwaddress
                                              select attr.Value).ToList()[0]).ToString(), NumberStyles.HexNumber);


              // HexNumber does not accept a "0x" prefix, but it does allow surrounding white
              // space. For example, "08000000" gives 134217728. Values from "80000000" up wrap to
              // negative ints; "80000000" gives int.MinValue.
              sd.FirmwareSize = int.Parse(((from attr in xe.Descendants()
                                               where attr.Name == firmwaresz
                                               select attr.Value).ToList()[0]).ToString(), NumberStyles.HexNumber);
              


                //finally add this boot loader configuration to 'bootloader list' - dictionary which holds all configuration info
              _BootLoaders.Add(sd.PartNumber, sd);
            }
                }
                catch (Exception ex)
                {
                    // Loading stops at the first failure. Chips already added stay in
                    // _BootLoaders, so the lookup may be only partly filled. If XDocument.Load
                    // itself failed, _BootLoaders is still null.
                    _Exception = ex;
                }
            }

        }

       #region Unused

        /// <summary>
        /// This method will take an old XML file format for a boot loader & write
        /// it out in the new format.
        /// </summary>
        /// <param name="oldfile">Source XML file</param>
        /// <param name="newfile">New XML file</param>
       public void OldFormatToNewFormat(string oldfile, string newfile)
        {
            //loads the supplied file as an XDocument
            System.Xml.Linq.XDocument doc1 = System.Xml.Linq.XDocument.Load(oldfile);

           //new format - using overloaded  XElement constructor for element name & its children,
           System.Xml.Linq.XElement root = new System.Xml.Linq.XElement("chips");

           //add a comment - document the new file format
           System.Xml.Linq.XComment comment =  new System.Xml.Linq.XComment(
            "part_number Decimal PN of chip \r\n                           name  String maker & name of chip\r\n                           firmware_size Hexadecimal representation of the TOTAL SIZE of addressable firmware space\r\n                           min_firmware_address Hexadecimal representation of the MINIMUM FIRMWARE address \r\n                           max_firmware_adress Hexadecimal representation of the MAXIMUM FIRMWARE address\r\n                           eeprom_size  Hexadecimal representation of the TOTAL SIZE of addressable eeprom space\r\n                           min_ee_address  Hexadecimal representation of the MINIMUM EEPROM address\r\n                           max_ee_address  Hexadecimal representation of the MAXIMUM EEPROM address\r\n                           blocksize Decimal Block Size used to read & write (not total MSG length, total PAYLOAD length\r\n                           hex_ver_num Which page of memory the Main Flash Version Number is in\r\n                           hex_ver_index Which index in the page the Main Flash Version Number is in\r\n                           hex_ver_format Whether the version information is stored as ascii bytes or straight binary values. \r\n                           ee_ver_num Which page of memory the EE Version Number is in\r\n                           ee_ver_index Which index in the page the EE Version Number is in\r\n                           ee_ver_format  Whether the version information is stored as ascii bytes or straight binary values.");
            //loop over all the boot loader elements in the old format..

            foreach(System.Xml.Linq.XElement xe in doc1.Elements().Elements())
            {
               //create new XML member element of root <chips>...</chips>
               System.Xml.Linq.XElement xe1 = new System.Xml.Linq.XElement("chip", new System.Xml.Linq.XElement(partnumber,
                    (from attr in xe.Descendants() where attr.Name == "part_number" select attr.Value)),
               new System.Xml.Linq.XElement(chipname, (from attr in xe.Descendants() where attr.Name == "name" select attr.Value)),
               new System.Xml.Linq.XElement(firmwaresz, (from attr in xe.Descendants() where attr.Name == "firmware_size" select attr.Value)),
               new System.Xml.Linq.XElement(minfwaddress, (from attr in xe.Descendants() where attr.Name == "min_firmware" select attr.Value)),
               new System.Xml.Linq.XElement(maxfwaddress, (from attr in xe.Descendants() where attr.Name == "max_firmware" select attr.Value)),
               new System.Xml.Linq.XElement(eepsze, (from attr in xe.Descendants() where attr.Name == "eeprom_size" select attr.Value)),
               new System.Xml.Linq.XElement(min_eeaddr, (from attr in xe.Descendants() where attr.Name == "min_ee" select attr.Value)),
               new System.Xml.Linq.XElement(max_eeaddr, (from attr in xe.Descendants() where attr.Name == "max_ee" select attr.Value)),
               new System.Xml.Linq.XElement(hex_ver_block, (from attr in xe.Descendants() where attr.Name == "rf_block_num" select attr.Value)),
               new System.Xml.Linq.XElement(hex_ver_index, (from attr in xe.Descendants() where attr.Name == "rf_block_index" select attr.Value)),
               new System.Xml.Linq.XElement(ee_ver_block, (from attr in xe.Descendants() where attr.Name == "ee_block_num" select attr.Value)),
               new System.Xml.Linq.XElement(ee_ver_index, (from attr in xe.Descendants() where attr.Name == "ee_block_index" select attr.Value)),
               new System.Xml.Linq.XElement(blocksize, (from attr in xe.Descendants() where attr.Name == "blck_size" select attr.Value)),
               new System.Xml.Linq.XElement(hex_ver_format, VersionFormat.ascii),
               new System.Xml.Linq.XElement(ee_ver_format, VersionFormat.ascii),
               new System.Xml.Linq.XElement(ee_part_num_bytes, 0),
               new System.Xml.Linq.XElement(bootloading_timeout, 0),
               new System.Xml.Linq.XElement(is_framework_software, false)
               );
                
               //append this new document member to the root element
                root.Add(xe1);
            }

            //create the new XML file, add comment & save to filename supplied as parameter
            System.Xml.Linq.XDocument doc = new System.Xml.Linq.XDocument();
            // The comment goes before the root element, and only one root may be added. A second
            // top-level element would make XDocument throw.
            doc.Add(comment);
            doc.Add(root);
            // Save overwrites newfile if it exists. Errors from Load or Save are not caught here,
            // unlike in the constructor.
            doc.Save(newfile);
        
        }
        #endregion Unused
    }

    /// <summary>
    /// This is just for convenience for programmers using this program. Knowing the format of the versions
    /// in the firmware image will enable it determine whether the 'firmware instance' is legal given a certain
    /// selected version of framework. ASCII is derived from firmware, binary from programming in code
    /// </summary>
    public enum VersionFormat
    {
        /// <summary>
        /// bin is the zero value, so a BootLoaderInformation that was never loaded reports bin for
        /// both formats.
        /// </summary>
        bin, ascii
    }

    /// <summary>
    /// A 'virtual image' or encapsulation of information about boot loadable hardware - used to pass pertinent information around
    /// ..in framework without reference to fixed 'magic numbers'..the less of these we have, the better, but the 'physical
    /// context need to be incorporated into many APIs
    /// </summary>
    public class BootLoaderInformation
    {
        int _EEVerBlock;

        int _EEVerIndex;

        VersionFormat _EEVerFormat;

        int _EEPartNumBytes;

        VersionFormat _HexVerFormat;

        int _HexVerIndex;

        int _HexVerBlock;

        int _Blocksize;

        int _MaxEEPAddr;

        int _MinEEPAddr;

        int _EEPSize;

        int _MaxFWAddress;

        int _MinFWAddress;

        int _FirmWareSize;

        string _ChipName;

        int _PartNumber;

        int _BootloadingTimeout;

        bool _IsFrameworkSoftware;
        public int PartNumber
        {
            get
            {
                return _PartNumber;
            }
            // The part number is also the key in BootLoaders. Changing it after loading does not
            // move the entry.
            internal set
            {
                _PartNumber = value;
            }
        }

        public string ChipName
        {
            get
            {
                return _ChipName;
            }

            internal set
            {
                _ChipName = value;
            }
        }

        /// <summary>
        /// Get or set the firmware size (specific to type of boot load chip, could be program/flash memory image or eeprom for example)
        /// </summary>
        public int FirmwareSize
        {
            get
            {
                return _FirmWareSize;
            }
            internal set
            {
                //non-negative only
                _FirmWareSize = (value >= 0) ? value : 0 ;
            }
        }

        /// <summary>
        /// Get or set the minimum firmware address - again specific to type of boot-loadable chip, could be 0x0000 for AVR MCU or 0x08000000 for ARM MCU
        /// </summary>
        public int MinFWAddress
        {
            get
            {
                return _MinFWAddress;
            }
            internal set
            {
                _MinFWAddress = (value >= 0) ? value : 0;
            }
        }


        /// <summary>
        /// Get or set the maximum firmware address on boot loadable chip
        /// </summary>
        public int MaxFWAddress
        {
            get
            {
                return _MaxFWAddress;
            }
            internal set
            {
                _MaxFWAddress = value;
            }
        }

        /// <summary>
        /// Get or set the EEPROM size of boot loadable chip
        /// </summary>
        public int EEPSize
        {
            get
            {
                return _EEPSize;
            }
            internal set
            {
                _EEPSize = value;
            }
        }

        /// <summary>
        /// Get or set the minimum EEPROM address of boot loadable chip
        /// </summary>
        public int MinEEPAddress
        {
            get
            {
                return _MinEEPAddr;
            }
            internal set
            {
                _MinEEPAddr = value;
            }
        }

        /// <summary>
        /// Get or set the maximum addressable EEPROM address of boot loadable chip
        /// </summary>
        public int MaxEEPAddress
        {
            get
            {
                return _MaxEEPAddr;
            }
            internal set
            {
                _MaxEEPAddr = value;
            }
        }

        /// <summary>
        /// Get or set the size of a single block for this boot loadable chip - for most of our simple parts this is 128 bytes,
        ///  but AVR (old style) used 132 bytes, and the one odd STM chip in the framework uses 256 bytes
        /// </summary>
        public int Blocksize
        {
            get
            {
                return _Blocksize;
            }
            internal set
            {
                // The value is kept as given. No check is made for zero or a negative size.
                _Blocksize = value;
            }
        }

        /// <summary>
        /// Get or set the block containing the version information for the 'main software image' or firmware image for this boot-loadable chip
        /// </summary>
        public int HexVersionBlock
        {
            get
            {
                return _HexVerBlock;
            }
            internal set
            {
                _HexVerBlock = value;
            }
        }

        /// <summary>
        /// Get or set the index (i.e. NON-CASE-SENSITIVE array index (e.g. 54) relative to block of where the version information is stored \
        /// in the firmware image
        /// </summary>
        public int HexVersionIndex
        {
            get
            {
                return _HexVerIndex;
            }
            internal set
            {
                _HexVerIndex = value;
            }
        }



        /// <summary>
        /// Get or set the format for the version information in the firmware image - ascii (this what you would normally receive in the 
        /// code released to users - human readable version - or  bin which means that the firmware image was produced with
        /// a software revision management system (SRMS) such ans MKS or ClearCases in which case it will consist of a very strictly formatted
        /// set of bytes which can be read as an int16 or as 4 distinct bytes
        /// </summary>
        public VersionFormat HexVersionFormat
        {
            get
            {
                return _HexVerFormat;
            }
            internal set
            {
                _HexVerFormat = value;
            }
        }

        /// <summary>
        /// Get or set the block containing the version information for in EEPROM (e.g. .eep file in AVR chips, .se file in STM 8s)
        /// </summary>
        public int EEPROMVersionBlock
        {
            get
            {
                return _EEVerBlock;
            }
            internal set
            {
                _EEVerBlock = value;
            }
        }

        /// <summary>
        /// Get or set the index (i.e. NON-CASE-SENSITIVE array index (e.g. 54) relative to block of where the version information is stored \
        /// in the firmware image's .eep file  or .se file.
        /// </summary>
        public int EEPROMVersionIndex
        {
            get
            {
                return _EEVerIndex;
            }
            internal set
            {
                _EEVerIndex = value;
            }
        }

        /// <summary>
        /// Get or set the format for the version information in the firmware image - ascii (this what you would normally receive in the 
        /// code released to users - human readable version - or  bin which means that the firmware image was produced with
        /// a software revision management system (SRMS) such ans MKS or ClearCases in which case it will consist of a very strictly formatted
        /// set of bytes which can be read as an int16 or as 4 distinct bytes.
        /// </summary>
        public VersionFormat EEPROMVersionFormat
        {
            get
            {
                return _EEVerFormat;
            }
            internal set
            {
                _EEVerFormat = value;
            }
        }

        /// <summary>
        /// Get or set the number of bytes which constitute the part number for the EEPROM in this boot loadable chip
        /// </summary>
        public int EEPROMPartNumberBytes
        {
            get
            {
                return _EEPartNumBytes;
            }
            internal set
            {
                _EEPartNumBytes = value;
            }
        }

        /// <summary>
        /// Get or set the typical time-out for this boot loadable chip
        /// </summary>
        public int BootloadingTimeout
        {
            get
            {
                return _BootloadingTimeout;
            }
            internal set
            {
                _BootloadingTimeout = value;
            }
        }


        /// <summary>
        /// Is this boot-loadable chip a framework chip i.e. a chip on the framework board channels or is it a discrete chip, external for scanners, ProxD's e.g. ARM chips.

        /// </summary>
        public bool IsFrameworkSoftware
        {
            get
            {
                return _IsFrameworkSoftware;
            }
            internal set
            {
                _IsFrameworkSoftware = value;
            }
        }
        
        /// <summary>
        /// All fields start at their defaults: 0, null, false and bin. The setters are internal, so
        /// only this assembly can fill them in.
        /// </summary>
        public BootLoaderInformation() 
        {
        }


    }

    /// <summary>
    /// Boot loads the device over the Extended Banner Bus on the app's Comms: its part number picks the chip
    /// from the list shipped with the app, whose block size and ranges drive the block reads and writes of
    /// the firmware (app memory) and the EEPROM (aux NVM).
    /// </summary>
    public class Bootload
    {
        /// <summary>
        /// The chip list shipped with the app, beside the program.
        /// </summary>
        public static readonly string ChipFile = Path.Combine(AppContext.BaseDirectory, "bootloaders.xml");

        XMLToBootLoaders _chips;
        MainViewModel _mainViewModel;
        BootLoadVM _bootLoadVM;

        /// <summary>
        /// The chip of the device last asked for its part number; no chip (part number 0) when the list lacks it.
        /// </summary>
        public BootLoaderInformation CurrentBootloader { get; private set; } = new BootLoaderInformation();

        public Bootload(MainModel mod, MainViewModel mainViewModel, BootLoadVM bootLoadVM)
        {
            _mainViewModel = mainViewModel;
            _bootLoadVM = bootLoadVM;
            _chips = new XMLToBootLoaders(ChipFile);
            if (_chips.ExceptionsCaughtOnLoad != null)
            {
                mainViewModel.CommsIfc.AddToCommsBuffer("Chip list: " + _chips.ExceptionsCaughtOnLoad.Message);
            }
        }

        /// <summary>
        /// Reads the part number and leaves the device in its boot program.
        /// </summary>
        public bool BannerBus_ReadSignatureWithRestart(Comms comms, string commPort, string baudRate, Parity parity, out int partNum, bool restart)
        {
            return StartBoot(comms, commPort, baudRate, parity, out partNum, restart);
        }

        public bool BannerBus_GetHexFileNumberAndVersion(Comms comms, string commPort, string baudRate, Parity parity, out string version, bool restart)
        {
            return GetVersion(comms, commPort, baudRate, parity, out version, restart, false);
        }

        /// <summary>
        /// The whole firmware, FirmwareSize bytes from MinFWAddress; empty when the read failed.
        /// </summary>
        public List<byte> BannerBus_ReadEntireHex(Comms comms, string commPort, string baudRate, Parity parity, bool restart)
        {
            List<byte> image = StartBoot(comms, commPort, baudRate, parity, out int partNum, restart) ? ReadBlocks(comms, ExtendedBannerBus.Commands.ReadAppMem, CurrentBootloader.FirmwareSize) : null;
            EndBoot(comms);
            return image ?? new List<byte>();
        }

        public bool BannerBus_WriteHex(Comms comms, string commPort, string baudRate, Parity parity, List<byte> image, bool restart)
        {
            bool success = StartBoot(comms, commPort, baudRate, parity, out int partNum, restart) && WriteBlocks(comms, ExtendedBannerBus.Commands.WriteAppMem, image);
            EndBoot(comms);
            return success;
        }

        public bool BannerBus_GetEEPROMNumberAndVersion(Comms comms, string commPort, string baudRate, Parity parity, out string version, bool restart)
        {
            return GetVersion(comms, commPort, baudRate, parity, out version, restart, true);
        }

        /// <summary>
        /// The whole EEPROM, EEPSize bytes from MinEEPAddress.
        /// </summary>
        public bool BannerBus_ReadEntireEEPROM(Comms comms, string commPort, string baudRate, Parity parity, out List<byte> image, bool restart)
        {
            image = StartBoot(comms, commPort, baudRate, parity, out int partNum, restart) ? ReadBlocks(comms, ExtendedBannerBus.Commands.ReadAuxNVM, CurrentBootloader.EEPSize) : null;
            EndBoot(comms);
            return image != null;
        }

        public bool BannerBus_WriteEEPROM(Comms comms, string commPort, string baudRate, Parity parity, List<byte> image, bool restart)
        {
            bool success = StartBoot(comms, commPort, baudRate, parity, out int partNum, restart) && WriteBlocks(comms, ExtendedBannerBus.Commands.WriteAuxNVM, image);
            EndBoot(comms);
            return success;
        }

        public string GetHexNumberAndVersionFromFile(List<byte> image)
        {
            return Version(image.Skip(CurrentBootloader.HexVersionBlock * CurrentBootloader.Blocksize).Take(CurrentBootloader.Blocksize).ToList(),
                           CurrentBootloader.HexVersionIndex, CurrentBootloader.HexVersionFormat);
        }

        /// <summary>
        /// False when the image ends before the version.
        /// </summary>
        public bool GetEEPROMNumberAndVersionFromFile(out string version, List<byte> image)
        {
            int start = CurrentBootloader.EEPROMVersionBlock * CurrentBootloader.Blocksize;
            version = Version(image.Skip(start).Take(CurrentBootloader.Blocksize).ToList(), CurrentBootloader.EEPROMVersionIndex, CurrentBootloader.EEPROMVersionFormat);
            return image.Count > start + CurrentBootloader.EEPROMVersionIndex;
        }

        /// <summary>
        /// The size rounded up to whole blocks.
        /// </summary>
        public int GetNumPacketsWriteHexFileSize(int fileSize)
        {
            return (fileSize + CurrentBootloader.Blocksize - 1) / CurrentBootloader.Blocksize * CurrentBootloader.Blocksize;
        }

        public int GetNumPacketsWriteEEPROMFileSize(int fileSize)
        {
            return GetNumPacketsWriteHexFileSize(fileSize);
        }

        /// <summary>
        /// Sets up the line, jumps into the boot program when restart is given and reads the part number,
        /// which picks CurrentBootloader. True when the list holds the chip.
        /// </summary>
        bool StartBoot(Comms comms, string commPort, string baudRate, Parity parity, out int partNum, bool restart)
        {
            partNum = 0;
            new ExtendedBannerBus(comms).ConfigureComms(0, commPort, 3, int.Parse(baudRate), new List<int> { 1000 }, parity, new CancellationToken());
            if (restart)
            {
                Exchange(comms, ExtendedBannerBus.Commands.AppJumpToBootProg, new List<byte>());
            }
            List<byte> chipID = Exchange(comms, ExtendedBannerBus.Commands.ReadChipID, new List<byte>());
            if (chipID != null && chipID.Count == 4)
            {
                partNum = BitConverter.ToInt32(chipID.ToArray(), 0);
            }
            CurrentBootloader = (_chips.BootLoaders != null && _chips.BootLoaders.TryGetValue(partNum, out BootLoaderInformation chip)) ? chip : new BootLoaderInformation();
            return CurrentBootloader.PartNumber != 0;
        }

        void EndBoot(Comms comms)
        {
            Exchange(comms, ExtendedBannerBus.Commands.ExitBootProgram, new List<byte>());
        }

        /// <summary>
        /// Reads the block that holds the firmware's or the EEPROM's version and shows the version from it.
        /// </summary>
        bool GetVersion(Comms comms, string commPort, string baudRate, Parity parity, out string version, bool restart, bool eeprom)
        {
            version = "";
            List<byte> block = null;
            if (StartBoot(comms, commPort, baudRate, parity, out int partNum, restart))
            {
                BootLoaderInformation chip = CurrentBootloader;
                block = eeprom ? Exchange(comms, ExtendedBannerBus.Commands.ReadAuxNVM, BlockNumber(chip.EEPROMVersionBlock))
                               : Exchange(comms, ExtendedBannerBus.Commands.ReadAppMem, BlockNumber(chip.HexVersionBlock));
                if (block != null)
                {
                    version = eeprom ? Version(block, chip.EEPROMVersionIndex, chip.EEPROMVersionFormat) : Version(block, chip.HexVersionIndex, chip.HexVersionFormat);
                }
            }
            EndBoot(comms);
            return block != null;
        }

        /// <summary>
        /// ascii: the text at index up to a 0 byte; bin: 4 bytes shown as a.b.c.d.
        /// </summary>
        static string Version(List<byte> block, int index, VersionFormat format)
        {
            if (format == VersionFormat.ascii)
            {
                return Encoding.ASCII.GetString(block.Skip(index).TakeWhile(b => b != 0).ToArray());
            }
            return string.Join(".", block.Skip(index).Take(4));
        }

        /// <summary>
        /// Reads the blocks that hold size bytes; null when a block did not come back.
        /// </summary>
        List<byte> ReadBlocks(Comms comms, ExtendedBannerBus.Commands command, int size)
        {
            List<byte> image = new List<byte>();
            int blocks = GetNumPacketsWriteHexFileSize(size) / CurrentBootloader.Blocksize;
            for (int n = 0; n < blocks; n++)
            {
                List<byte> block = Exchange(comms, command, BlockNumber(n));
                if (block == null)
                {
                    return null;
                }
                image.AddRange(block);
                Progress("Reading", n + 1, blocks);
            }
            return image;
        }

        /// <summary>
        /// Writes the image block by block, the last block filled up with FF.
        /// </summary>
        bool WriteBlocks(Comms comms, ExtendedBannerBus.Commands command, List<byte> image)
        {
            int size = CurrentBootloader.Blocksize;
            int blocks = GetNumPacketsWriteHexFileSize(image.Count) / size;
            for (int n = 0; n < blocks; n++)
            {
                List<byte> data = BlockNumber(n);
                data.AddRange(image.Skip(n * size).Take(size));
                data.AddRange(Enumerable.Repeat((byte)0xFF, size + 2 - data.Count));
                if (Exchange(comms, command, data) == null)
                {
                    return false;
                }
                Progress("Writing", n + 1, blocks);
            }
            return true;
        }

        void Progress(string doing, int done, int blocks)
        {
            _bootLoadVM.UpdateBtLoadProgBar(done * 100 / blocks);
            _bootLoadVM.UpdateBtLoadProgBarLabel(string.Format("{0} block {1} of {2}", doing, done, blocks));
        }

        /// <summary>
        /// A block number as sent: 2 bytes, low byte first.
        /// </summary>
        static List<byte> BlockNumber(int n)
        {
            return new List<byte> { (byte)n, (byte)(n >> 8) };
        }

        /// <summary>
        /// Sends one request to the boot program and returns the data of its reply, or null when no good
        /// reply (whole frame, right checksum) came back. The line is opened for it and closed after, as
        /// the library's other buses do.
        /// </summary>
        List<byte> Exchange(Comms comms, ExtendedBannerBus.Commands command, List<byte> data)
        {
            ExtendedBannerBus msg = new ExtendedBannerBus(comms);
            msg.TXAddress = ExtendedBannerBus.BootAddress;
            msg.TXCommand = (byte)command;
            msg.TXData = data;
            bool success = msg.Send(new List<IMessage> { msg }, 5, _mainViewModel.SingleWireChecked) && msg.RXStatus == Comms.Errors.Success
                && msg.RXMessageBin.Count == msg.RXDataLength + 7 && msg.RXChecksum.SequenceEqual(msg.RXMessageBin.Skip(msg.RXMessageBin.Count - 2));
            comms.DisposeConnection();
            return success ? msg.RXData : null;
        }
    }
}
