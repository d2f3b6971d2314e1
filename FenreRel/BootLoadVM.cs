/*
 * Backs a page that reads and writes firmware (FW) and EEPROM images on a device through a
 * Bootload object, using the main view model's comms interface, port, baud rate and parity, which
 * are read fresh on each command. The read commands first ask for a save path with FileSaver, then
 * pull the bytes on a worker thread and write them as Intel HEX within the current bootloader's
 * address range. The write commands pick a file, re-read the device signature, parse the HEX
 * within the range and send the bytes on a worker thread. Four Doing flags drive ShowBTLoadProgBar
 * here and mirror it into the main view model. ProgText and the bar value are set through
 * TheDispatcher, so it must be assigned before those commands run. Loading the page starts the
 * main view model's traffic timer, which refreshes TrafficData, and going back stops it.
 */
using PelveRa;
using Microsoft.Maui.Controls;
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using IntellHexCS16;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CommunityToolkit.Maui.Storage;
using Microsoft.Maui.Storage;
using FenreRel.ViewModels;
using Microsoft.Maui.Dispatching;

namespace FenreRel
{
    public class BootLoadVM : INotifyPropertyChanged
    {
        /// <summary>
        /// Created in the constructor with the model, the main view model and this instance; its
        /// CurrentBootloader supplies the Blocksize, address ranges and sizes that every file
        /// command passes to the HEX parser or builder.
        /// </summary>
        public Bootload Bootloader;

        /// <summary>
        /// Source of the comms settings, ExeOnMainThread and the traffic timer; it is never
        /// replaced after construction.
        /// </summary>
        private MainViewModel _mainViewModel;

        public event PropertyChangedEventHandler PropertyChanged;

        // Commands
        public ICommand GetBootloaderSettingsCMD { get; private set; }

        /// <summary>
        /// Each command is bound in the constructor to the matching Impl method; the private
        /// setters keep the bindings fixed after that.
        /// </summary>
        public ICommand GetFWVersFromDevCMD { get; private set; }

        public ICommand ReadFWFileFromDevCMD { get; private set; }

        public ICommand GetFWVersFromFileCMD { get; private set; }

        public ICommand WriteFWFileToDevCMD { get; private set; }

        public ICommand GetEEVersFromDevCMD { get; private set; }

        public ICommand ReadEEFileFromDevCMD { get; private set; }

        public ICommand GetEEVersFromFileCMD { get; private set; }

        public ICommand WriteEEFileToDevCMD { get; private set; }

        public ICommand BackFromBootLoadPageCMD { get; private set; }

        public ICommand LoadedBootLoadPageCMD { get; private set; }

        /// <summary>
        /// The comms log, refreshed by the traffic timer while the page is up.
        /// </summary>
        public List<string> TrafficData
        {
            // Returns a copy taken under the buffer's lock, so the binding enumerates a list the
            // comms layer cannot change mid-read; each get builds a new list.
            get { lock (_mainViewModel.CommsIfc.CommsBuffer) return _mainViewModel.CommsIfc.CommsBuffer.ToList(); }
        }

        // Properties
        private MainModel _theModel;
        public MainModel TheModel
        {
            get { return _theModel; }
            set
            {
                _theModel = value;
                OnPropertyChanged(nameof(TheModel));
            }
        }

        private string _progText;
        public string ProgText
        {
            get { return _progText; }
            set
            {
                _progText = value;
                OnPropertyChanged(nameof(ProgText));
            }
        }

        private int _btLoadProgBarVal;
        /// <summary>
        /// Set directly by ResetProgBar on the calling thread, or through the dispatcher by
        /// UpdateBtLoadProgBar.
        /// </summary>
        public int BtLoadProgBarVal
        {
            get { return _btLoadProgBarVal; }
            set
            {
                _btLoadProgBarVal = value;
                OnPropertyChanged(nameof(BtLoadProgBarVal));

            }
        }

        private IDispatcher _theDispatcher;
        /// <summary>
        /// Not set in the constructor; UpdateBtLoadProgBar, UpdateBtLoadProgBarLabel and every file
        /// read and write command call Dispatch on it, so it must be assigned first or those calls
        /// throw NullReferenceException.
        /// </summary>
        public IDispatcher TheDispatcher
        {
            get { return _theDispatcher; }
            set
            {
                _theDispatcher = value;
                OnPropertyChanged(nameof(TheDispatcher));
            }
        }

        private int _devicePartNum;
        /// <summary>
        /// Set only by GetBootloaderSettingsCMDImpl, from the part number that the signature read
        /// returns.
        /// </summary>
        public int DevicePartNum
        {
            get { return _devicePartNum; }
            set
            {
                _devicePartNum = value;
                OnPropertyChanged(nameof(DevicePartNum));
            }
        }
        // update progbar and text for fw read
        private bool _doingReadFWFile;
        /// <summary>
        /// Besides its own change, the setter raises ShowBTLoadProgBar, because that property has
        /// no field of its own. It also pushes this flag's value to the main view model on the main
        /// thread. The main view model's flag therefore follows the last Doing flag that was set,
        /// not all four; for example, a write that ends while a read runs sets it to false while
        /// the local ShowBTLoadProgBar stays true.
        /// </summary>
        public bool DoingReadFWFile
        {
            get { return _doingReadFWFile; }
            set
            {
                _doingReadFWFile = value;
                OnPropertyChanged(nameof(DoingReadFWFile));
                OnPropertyChanged(nameof(ShowBTLoadProgBar));
                if (_doingReadFWFile)
                {
                    _mainViewModel.ExeOnMainThread(() => _mainViewModel.ShowBTLoadProgBar = true);
                }
                else
                {
                    _mainViewModel.ExeOnMainThread(() => _mainViewModel.ShowBTLoadProgBar = false);
                }
            }
        }

        // update progbar and text for ee read
        private bool _doingReadEEFile;
        /// <summary>
        /// Same pattern as DoingReadFWFile: raises its own change and ShowBTLoadProgBar, then
        /// mirrors the value into the main view model on the main thread.
        /// </summary>
        public bool DoingReadEEFile
        {
            get { return _doingReadEEFile; }
            set
            {
                _doingReadEEFile = value;
                OnPropertyChanged(nameof(DoingReadEEFile));
                OnPropertyChanged(nameof(ShowBTLoadProgBar));
                if (_doingReadEEFile)
                {
                    _mainViewModel.ExeOnMainThread(() => _mainViewModel.ShowBTLoadProgBar = true);
                }
                else
                {
                    _mainViewModel.ExeOnMainThread(() => _mainViewModel.ShowBTLoadProgBar = false);
                }
            }
        }

        // for progbar and progtext
        private bool _doingWriteFWFile;
        /// <summary>
        /// Same pattern, set around the firmware write.
        /// </summary>
        public bool DoingWriteFWFile
        {
            get { return _doingWriteFWFile; }
            set
            {
                _doingWriteFWFile = value;
                OnPropertyChanged(nameof(DoingWriteFWFile));
                OnPropertyChanged(nameof(ShowBTLoadProgBar));
                if (_doingWriteFWFile)
                {
                    _mainViewModel.ExeOnMainThread(() => _mainViewModel.ShowBTLoadProgBar = true);
                }
                else
                {
                    _mainViewModel.ExeOnMainThread(() => _mainViewModel.ShowBTLoadProgBar = false);
                }
            }
        }

        // for progbar and progtext
        private bool _doingWriteEEFile;
        /// <summary>
        /// Same pattern, set around the EEPROM write.
        /// </summary>
        public bool DoingWriteEEFile
        {
            get { return _doingWriteEEFile; }
            set
            {
                _doingWriteEEFile = value;
                OnPropertyChanged(nameof(DoingWriteEEFile));
                OnPropertyChanged(nameof(ShowBTLoadProgBar));
                if (_doingWriteEEFile)
                {
                    _mainViewModel.ExeOnMainThread(() => _mainViewModel.ShowBTLoadProgBar = true);
                }
                else
                {
                    _mainViewModel.ExeOnMainThread(() => _mainViewModel.ShowBTLoadProgBar = false);
                }
            }
        }

        private string _fwVersFromDev_txt;
        /// <summary>
        /// Set only when the device version query returns true; on false the previous text stays
        /// shown.
        /// </summary>
        public string FWVersFromDev_txt
        {
            get { return _fwVersFromDev_txt; }
            set
            {
                _fwVersFromDev_txt = value;
                OnPropertyChanged("FWVersFromDev_txt");
            }
        }

        /// <summary>
        /// True while any of the four Doing flags is set; each of their setters raises this name so
        /// bindings re-evaluate it.
        /// </summary>
        public bool ShowBTLoadProgBar => _doingReadFWFile || _doingReadEEFile || _doingWriteFWFile || _doingWriteEEFile;

        private string _fwFileRead_txt;
        /// <summary>
        /// Holds "Success: " plus the saved file name, or "Failed Read".
        /// </summary>
        public string FWFileRead_txt
        {
            get { return _fwFileRead_txt; }
            set
            {
                _fwFileRead_txt = value;
                OnPropertyChanged("FWFileRead_txt");
            }
        }

        private string _fwFileVers_txt;
        /// <summary>
        /// Set only when the picked file parses within the firmware range.
        /// </summary>
        public string FWFileVers_txt
        {
            get { return _fwFileVers_txt; }
            set
            {
                _fwFileVers_txt = value;
                OnPropertyChanged("FWFileVers_txt");
            }
        }

        private string _fwWriteFile_txt;
        /// <summary>
        /// Holds "Success: " plus the picked file name, or "Failed"; it is left unchanged when the
        /// device is not identified or the file does not parse.
        /// </summary>
        public string FWWriteFile_txt
        {
            get { return _fwWriteFile_txt; }
            set
            {
                _fwWriteFile_txt = value;
                OnPropertyChanged("FWWriteFile_txt");
            }
        }

        private string _eeVersFromDev_txt;
        public string EEVersFromDev_txt
        {
            get { return _eeVersFromDev_txt; }
            set
            {
                _eeVersFromDev_txt = value;
                OnPropertyChanged("EEVersFromDev_txt");
            }
        }

        private string _eeFileRead_txt;
        public string EEFileRead_txt
        {
            get { return _eeFileRead_txt; }
            set
            {
                _eeFileRead_txt = value;
                OnPropertyChanged("EEFileRead_txt");
            }
        }

        private string _eeFileVers_txt;
        public string EEFileVers_txt
        {
            get { return _eeFileVers_txt; }
            set
            {
                _eeFileVers_txt = value;
                OnPropertyChanged("EEFileVers_txt");
            }
        }

        private string _eeWriteFile_txt;
        public string EEWriteFile_txt
        {
            get { return _eeWriteFile_txt; }
            set
            {
                _eeWriteFile_txt = value;
                OnPropertyChanged("EEWriteFile_txt");
            }
        }

        // Command impls
        private async void GetBootloaderSettingsCMDImpl()
        {
            // Runs synchronously on the calling thread. The restart flag is true here, and the
            // part number read from the signature is stored in DevicePartNum.
            int partNum;
            Bootloader.BannerBus_ReadSignatureWithRestart(_mainViewModel.CommsIfc, _mainViewModel.CommPort, _mainViewModel.BaudRate, Utils.StrToParity(_mainViewModel.ParitySelection), out partNum, true);
            DevicePartNum = partNum;
        }

        #region Constructors
        /// <summary>
        /// Assigns the backing fields directly, so no change events fire for them. Bootloader is
        /// created before the commands that use it are bound.
        /// </summary>
        public BootLoadVM(MainModel mod, MainViewModel mainViewModel)
        {
            _theModel = mod;
            _mainViewModel = mainViewModel;
            // Init progress bar
            BtLoadProgBarVal = 0;
            Bootloader = new Bootload(mod, mainViewModel, this);
            GetBootloaderSettingsCMD = new Command(GetBootloaderSettingsCMDImpl);
            GetFWVersFromDevCMD = new Command(GetFWVersFromDevCMDImpl);
            ReadFWFileFromDevCMD = new Command(ReadFWFileFromDevCMDImpl);
            GetFWVersFromFileCMD = new Command(GetFWVersFromFileCMDImpl);
            WriteFWFileToDevCMD = new Command(WriteFWFileToDevCMDImpl);
            GetEEVersFromDevCMD = new Command(GetEEVersFromDevCMDImpl);
            ReadEEFileFromDevCMD = new Command(ReadEEFileFromDevCMDImpl);
            GetEEVersFromFileCMD = new Command(GetEEVersFromFileCMDImpl);
            WriteEEFileToDevCMD = new Command(WriteEEFileToDevCMDImpl);
            BackFromBootLoadPageCMD = new Command(BackFromBootLoadPageCMDImpl);
            LoadedBootLoadPageCMD = new Command(LoadedBootLoadPageCMDImpl);
        }
        #endregion Constructors

        // Events

        public void OnPropertyChanged([CallerMemberName] string name = "")
        {
            // With no argument, CallerMemberName fills in the calling member's name; the setters
            // here pass names explicitly.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// The timer callback raises the TrafficData change, so the binding re-reads a fresh copy
        /// of the buffer on each tick.
        /// </summary>
        private void LoadedBootLoadPageCMDImpl()
        {
            // The traffic list is refreshed from the comms log while the page is up.
            _mainViewModel.TurnOnTrafficTimer(() => OnPropertyChanged(nameof(TrafficData)));
        }

        private void BackFromBootLoadPageCMDImpl()
        {
            // The timer is stopped before navigating, so its callback stops raising changes for
            // this page. ".." pops one level, and the call is not awaited.
            _mainViewModel.TurnOffTrafficTimer();
            Shell.Current.GoToAsync("..");
        }

        public void UpdateBtLoadProgBar(int progVal)
        {
            // Marshals onto the dispatcher's thread, so callers on a worker thread, such as code
            // inside Task.Run, can update the bar.
            _theDispatcher.Dispatch(() => BtLoadProgBarVal = progVal);
        }

        public void UpdateBtLoadProgBarLabel(string labelStr)
        {
            // Same marshalling as UpdateBtLoadProgBar, but for the text shown with the bar.
            TheDispatcher.Dispatch(() => ProgText = labelStr);
        }

        public void ResetProgBar()
        {
            // Sets the value directly on the calling thread with no dispatch; the read commands
            // call it after their await.
            BtLoadProgBarVal = 0;
        }

        private async void GetFWVersFromDevCMDImpl()
        {
            string versStr = "";
            // versStr is used only when the call returns true.
            if (Bootloader.BannerBus_GetHexFileNumberAndVersion(_mainViewModel.CommsIfc, _mainViewModel.CommPort, _mainViewModel.BaudRate, Utils.StrToParity(_mainViewModel.ParitySelection), out versStr, true))
            {
                FWVersFromDev_txt = versStr;
            }
        }

        private async void ReadFWFileFromDevCMDImpl()
        {
            // The empty MemoryStream is saved to create the chosen file, so its path can be handed
            // to the HEX builder. If the user cancels, IsSuccessful is false and nothing else
            // happens; the token is never cancelled.
            var cancellationTokenSource = new CancellationTokenSource();
            using var stream = new MemoryStream();
            var result = await FileSaver.Default.SaveAsync($"hexfile.hex", stream, cancellationTokenSource.Token);

            if (result.IsSuccessful)
            {
                TheDispatcher.Dispatch(() => ProgText = "Reading...");
                // Shows the progress bar for the length of the read.
                DoingReadFWFile = true; // we are now

                var savefileName = result.FilePath;

                // The whole firmware image is read on a worker thread; the call returns the bytes
                // directly with no success flag, and an empty list when the read failed.
                List<byte> hxFile = await Task.Run(() => Bootloader.BannerBus_ReadEntireHex(_mainViewModel.CommsIfc, _mainViewModel.CommPort, _mainViewModel.BaudRate, Utils.StrToParity(_mainViewModel.ParitySelection), true));

                // reset prog bar, msg area
                ResetProgBar();
                // savefile
                IntelHex16 fileToWrite = new IntelHex16();

                // EepromSize is given the firmware size here; the EEPROM read gives it EEPSize
                // instead.
                fileToWrite.ByteArray = hxFile.ToArray();
                fileToWrite.EepromSize = Bootloader.CurrentBootloader.FirmwareSize;
                // The Count check short-circuits, so an empty read is reported as "Failed Read"
                // without calling the builder. The builder receives the path by ref and writes
                // within MinFWAddress to MaxFWAddress.
                if (hxFile.Count > 0 && fileToWrite.BuildIntelHexStream(ref savefileName, Convert.ToUInt32(Bootloader.CurrentBootloader.MinFWAddress), Convert.ToUInt32(Bootloader.CurrentBootloader.MaxFWAddress)) == true)
                {
                    // Both branches clear the flag and the text, so the bar hides on success and
                    // on failure alike.
                    DoingReadFWFile = false;
                    string fileNameStr = Path.GetFileName(savefileName);
                    TheDispatcher.Dispatch(() => ProgText = "");
                    FWFileRead_txt = "Success: " + fileNameStr;
                }
                else
                {
                    DoingReadFWFile = false;
                    TheDispatcher.Dispatch(() => ProgText = "");
                    FWFileRead_txt = "Failed Read";
                }
            }
        }

        private async void GetFWVersFromFileCMDImpl()
        {
            // PickAsync returns null when the picker is dismissed, and the command then does
            // nothing.
            FileResult fileResult = await FilePicker.PickAsync(new PickOptions
            {
                PickerTitle = "Pick Bootload file"
            });

            if (fileResult is not null)
            {
                IntelHex16 hexFile = new IntelHex16();
                string hFileName = fileResult.FullPath;
                // Parses with the bootloader's Blocksize and firmware range; on false,
                // FWFileVers_txt keeps its old value.
                if (hexFile.ParseIntelHexStream(ref hFileName, Bootloader.CurrentBootloader.Blocksize, Convert.ToUInt32(Bootloader.CurrentBootloader.MinFWAddress), Convert.ToUInt32(Bootloader.CurrentBootloader.MaxFWAddress)) == true)
                {
                    // Extracts the number and version from a copy of the parsed bytes on a worker
                    // thread, and assigns the returned string after the await.
                    FWFileVers_txt = await Task.Run(() => Bootloader.GetHexNumberAndVersionFromFile(new List<byte>(hexFile.ByteArray)));
                }
            }
        }

        private async void WriteFWFileToDevCMDImpl()
        {
            // get the bootload file to write
            FileResult fileResult = await FilePicker.PickAsync(new PickOptions
            {
                PickerTitle = "Pick Bootload file"
            });

            if (fileResult is not null)
            {
                // The flag is set before the signature read, so the bar shows even if the device
                // is then not identified.
                DoingWriteFWFile = true;
                TheDispatcher.Dispatch(() => ProgText = "Writing...");
                // Get path of file to parse
                var fileToImport = fileResult.FullPath;

                int partNum;
                // Runs synchronously on the calling thread. Success is judged from
                // CurrentBootloader rather than partNum: a null bootloader or a PartNumber of 0
                // skips the write entirely, and the flag and text are cleared further down.
                Bootloader.BannerBus_ReadSignatureWithRestart(_mainViewModel.CommsIfc, _mainViewModel.CommPort, _mainViewModel.BaudRate, Utils.StrToParity(_mainViewModel.ParitySelection), out partNum, true);
                if (Bootloader.CurrentBootloader != null && Bootloader.CurrentBootloader.PartNumber != 0)
                {
                    // get the file
                    IntelHex16 hexFile = new IntelHex16();

                    // fileToImport is passed by ref, and after this call the same variable
                    // supplies the file name shown on success.
                    if (hexFile.ParseIntelHexStream(ref fileToImport, Bootloader.CurrentBootloader.Blocksize, Convert.ToUInt32(Bootloader.CurrentBootloader.MinFWAddress), Convert.ToUInt32(Bootloader.CurrentBootloader.MaxFWAddress)) == true)
                    {
                        List<byte> sendList = new List<byte>(hexFile.ByteArray);
                        // Integer division truncates; for example, if the call returns 4100 and
                        // Blocksize is 64, nPackets is 64.
                        int nPackets = Bootloader.GetNumPacketsWriteHexFileSize(sendList.Count) / Bootloader.CurrentBootloader.Blocksize;

                        // An exception thrown inside BannerBus_WriteHex on the worker thread
                        // surfaces at the await, so it is caught here.
                        try
                        {
                            // write the file
                            bool success = await Task.Run(() => Bootloader.BannerBus_WriteHex(_mainViewModel.CommsIfc, _mainViewModel.CommPort, _mainViewModel.BaudRate, Utils.StrToParity(_mainViewModel.ParitySelection), sendList, false));

                            if (success)
                            {
                                string fileNameStr = Path.GetFileName(fileToImport);
                                FWWriteFile_txt = "Success: " + fileNameStr;
                            }
                            else
                            {
                                FWWriteFile_txt = "Failed";
                            }
                            // The text and bar are reset on both success and failure.
                            TheDispatcher.Dispatch(() => ProgText = "");
                            TheDispatcher.Dispatch(() => BtLoadProgBarVal = 0); // reset
                        }
                        catch (Exception ex)
                        {
                            // On an exception the status becomes "Failed", and the text, bar and
                            // flag are reset.
                            FWWriteFile_txt = "Failed";
                            TheDispatcher.Dispatch(() => ProgText = "");
                            TheDispatcher.Dispatch(() => BtLoadProgBarVal = 0); // reset
                            DoingWriteFWFile = false;
                        }
                    }
                }
                // Reached on every path after a file is picked, including an unidentified device
                // or a file that does not parse, so the bar is always hidden here.
                TheDispatcher.Dispatch(() => ProgText = "");
                DoingWriteFWFile = false;
            }
        }

        private async void GetEEVersFromDevCMDImpl()
        {

            string versStr = "";
            // Same shape as the firmware query: the text is updated only when the call returns
            // true.
            if (Bootloader.BannerBus_GetEEPROMNumberAndVersion(_mainViewModel.CommsIfc, _mainViewModel.CommPort, _mainViewModel.BaudRate, Utils.StrToParity(_mainViewModel.ParitySelection), out versStr, true))
            {
                EEVersFromDev_txt = versStr;
            }
        }

        private async void ReadEEFileFromDevCMDImpl()
        {
            var cancellationTokenSource = new CancellationTokenSource();
            using var stream = new MemoryStream();
            // Same save-path step as the firmware read, with "eeprom.eep" as the suggested name.
            var result = await FileSaver.Default.SaveAsync($"eeprom.eep", stream, cancellationTokenSource.Token);
            if (result.IsSuccessful)
            {
                TheDispatcher.Dispatch(() => ProgText = "Reading...");
                DoingReadEEFile = true;

                var savefileName = result.FilePath;
                List<byte> eepFile = new List<byte>();
                // eepFile is captured by the lambda and filled by the out argument on the worker
                // thread; after the await it holds that list in place of the initial empty one.
                bool success = await Task.Run(() => Bootloader.BannerBus_ReadEntireEEPROM(_mainViewModel.CommsIfc, _mainViewModel.CommPort, _mainViewModel.BaudRate, Utils.StrToParity(_mainViewModel.ParitySelection), out eepFile, true));

                // reset prog bar, msg area
                ResetProgBar();

                // On a failed read, EEFileRead_txt is left unchanged and only the flag and text
                // are cleared.
                if (success)
                {
                    // savefile
                    IntelHex16 fileToWrite = new IntelHex16();

                    fileToWrite.ByteArray = eepFile.ToArray();
                    // The build uses EEPSize and the EEPROM address range, unlike the firmware
                    // read, which uses FirmwareSize and the firmware range.
                    fileToWrite.EepromSize = Bootloader.CurrentBootloader.EEPSize;
                    if (fileToWrite.BuildIntelHexStream(ref savefileName, Convert.ToUInt32(Bootloader.CurrentBootloader.MinEEPAddress), Convert.ToUInt32(Bootloader.CurrentBootloader.MaxEEPAddress)) == true)
                    {
                        string fileNameStr = Path.GetFileName(savefileName);
                        EEFileRead_txt = "Success: " + fileNameStr;
                    }
                    else
                    {
                        EEFileRead_txt = "Failed Read";
                    }
                }

                TheDispatcher.Dispatch(() => ProgText = "");
                DoingReadEEFile = false;
            }
        }

        /// <summary>
        /// Public, unlike the other command implementations, so it can also be called directly.
        /// </summary>
        public async void GetEEVersFromFileCMDImpl()
        {
            FileResult fileResult = await FilePicker.PickAsync(new PickOptions
            {
                PickerTitle = "Pick EEProm file"
            });

            if (fileResult is not null)
            {
                IntelHex16 eeFile = new IntelHex16();
                string fileName = fileResult.FullPath;
                // Parses with Blocksize and the EEPROM range; if parsing fails, EEFileVers_txt is
                // unchanged.
                if (eeFile.ParseIntelHexStream(ref fileName, Bootloader.CurrentBootloader.Blocksize, Convert.ToUInt32(Bootloader.CurrentBootloader.MinEEPAddress), Convert.ToUInt32(Bootloader.CurrentBootloader.MaxEEPAddress)) == true)
                {
                    string vers = "";
                    // vers is captured and set through the out argument on the worker thread, and
                    // it is read only after the await.
                    bool success = await Task.Run(() => Bootloader.GetEEPROMNumberAndVersionFromFile(out vers, new List<byte>(eeFile.ByteArray)));

                    if (success)
                    {
                        EEFileVers_txt = vers;
                    }
                }
            }
        }

        private async void WriteEEFileToDevCMDImpl()
        {
            // get the EEPROM file to write
            FileResult fileResult = await FilePicker.PickAsync(new PickOptions
            {
                PickerTitle = "Pick EEProm file"
            });

            if (fileResult is not null)
            {
                // Mirrors the firmware write: the flag and text are set first, then the signature
                // is re-read before anything is sent.
                DoingWriteEEFile = true;
                TheDispatcher.Dispatch(() => ProgText = "Writing...");
                // Get path of file to parse
                var fileToImport = fileResult.FullPath;

                int partNum;
                Bootloader.BannerBus_ReadSignatureWithRestart(_mainViewModel.CommsIfc, _mainViewModel.CommPort, _mainViewModel.BaudRate, Utils.StrToParity(_mainViewModel.ParitySelection), out partNum, true);
                // A null bootloader or a PartNumber of 0 skips the write, and the status text is
                // left as it was.
                if (Bootloader.CurrentBootloader != null && Bootloader.CurrentBootloader.PartNumber != 0)
                {
                    // get the file
                    IntelHex16 hexFile = new IntelHex16();

                    if (hexFile.ParseIntelHexStream(ref fileToImport, Bootloader.CurrentBootloader.Blocksize, Convert.ToUInt32(Bootloader.CurrentBootloader.MinEEPAddress), Convert.ToUInt32(Bootloader.CurrentBootloader.MaxEEPAddress)) == true)
                    {
                        // The packet count is the size-based figure divided by Blocksize,
                        // truncated by integer division.
                        List<byte> sendList = new List<byte>(hexFile.ByteArray);
                        // number of packets to send
                        int nPackets = Bootloader.GetNumPacketsWriteEEPROMFileSize(sendList.Count) / Bootloader.CurrentBootloader.Blocksize;
                        try
                        {
                            // The worker-thread write's exceptions surface at the await, and the
                            // catch below handles them.
                            bool success = await Task.Run(() => Bootloader.BannerBus_WriteEEPROM(_mainViewModel.CommsIfc, _mainViewModel.CommPort, _mainViewModel.BaudRate, Utils.StrToParity(_mainViewModel.ParitySelection), sendList, false));
                            if (success)
                            {
                                string fileNameStr = Path.GetFileName(fileToImport);
                                EEWriteFile_txt = "Success: " + fileNameStr;
                            }
                            else
                            {
                                EEWriteFile_txt = "Failed";
                            }
                            TheDispatcher.Dispatch(() => ProgText = "");
                            TheDispatcher.Dispatch(() => BtLoadProgBarVal = 0); // reset
                        }
                        catch (Exception ex)
                        {
                            EEWriteFile_txt = "Failed";
                            TheDispatcher.Dispatch(() => ProgText = "");
                            TheDispatcher.Dispatch(() => BtLoadProgBarVal = 0); // reset
                            DoingWriteEEFile = false;
                        }
                    }
                }
                // Runs after every picked file, so the bar is hidden whatever the outcome.
                TheDispatcher.Dispatch(() => ProgText = "");
                DoingWriteEEFile = false;
            }
        }


        /// <summary>
        /// Builds two lowercase hex digits per byte, with capacity preset to twice the length; for
        /// example, {0x0A, 0xFF} gives "0aff". An empty array gives an empty string, and a null
        /// array throws at ba.Length.
        /// </summary>
        public static String ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
            {
                hex.AppendFormat("{0:x2}", b);
            }
            return hex.ToString();
        }
    }
}
