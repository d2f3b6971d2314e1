/*
 * Drives the connect, top, config, all-params and demo pages from one shared state. The
 * constructor wires each command and reads the MODD file into lists of header elements, data item
 * groups, table items and indicators. Those lists are not changed afterwards. Device reads and
 * writes run on a worker thread under _deviceLock and fill _deviceValues. The display collections
 * are then rebuilt from that cache on the UI thread through MakeHeaderItem and MakeRow. Entries go
 * the other way through ToRaw, and for bit fields through a read-modify-write of the whole
 * register block.
 */
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using CommsLibNetX;
using LiquidTechnologies.XmlObjects;
using LiquidXmlObjects.GalneDex.Tns;

namespace FenreRel.ViewModels;

/// <summary>
/// The app's one view model: holds the one Comms and the connection settings, and every name the
/// connect, top, config, all-params and demo pages bind. The device's MODD file, read at start, gives the
/// config page's header items, the all-params rows and the demo page's table and indicators.
/// </summary>
public class MainViewModel : INotifyPropertyChanged
{
    /// <summary>
    /// The Snap Signal device's description, shipped beside the program.
    /// </summary>
    public static readonly string ModdFile = Path.Combine(AppContext.BaseDirectory, "SnapSignal.modd");

    private readonly MainModel _theModel;
    private ObservableCollection<string> _serialPortList = new();
    private string _commPort;
    /// <summary>
    /// These defaults are entries of BaudRateList and ParityList, so the pickers open on a valid
    /// choice. StartConnect parses BaudRate with int.Parse.
    /// </summary>
    private string _baudRate = "19200";
    private string _paritySelection = "None";
    private bool _singleWireChecked;
    /// <summary>
    /// StartConnect parses this text as a byte, 0 to 255. SlaveID parses it again as an int for
    /// every later request.
    /// </summary>
    private string _userSID = "1";
    private string _findButtonText = "Find SID";
    private bool _findingSID;
    private bool _showConnectButton = true;
    private bool _connectingToDev;
    private bool _showBTLoadProgBar;
    /// <summary>
    /// Created by TurnOnTrafficTimer and null until then.
    /// </summary>
    private IDispatcherTimer _trafficTimer;
    /// <summary>
    /// These four lists are filled once by LoadModd, and the display collections are rebuilt from
    /// them on each refresh.
    /// </summary>
    private readonly List<ModdElm.SettingsElm.DeviceheaderElm.DevicehdritemElm> _headerElms = new();
    private readonly List<DevDataItems> _dataItemGroups = new();
    private readonly List<DevDataItem> _tableItems = new();
    /// <summary>
    /// Pairs each indicator's data item, whose value picks the state, with its template
    /// IndItemData. ShowState clones the template, so the template itself never takes a colour.
    /// </summary>
    private readonly List<(DevDataItem Item, IndItemData Ind)> _indicators = new();
    /// <summary>
    /// The value of each register block as last read from the device, by its Modbus address.
    /// </summary>
    private readonly ConcurrentDictionary<uint, ulong> _deviceValues = new();
    /// <summary>
    /// Held while the config, all-params or demo page talks to the device, so that their requests do not cross.
    /// </summary>
    private readonly object _deviceLock = new();
    /// <summary>
    /// Empty until the config page's loaded command runs. The three collections below are set by
    /// LoadModd.
    /// </summary>
    private ObservableCollection<DeviceHeaderItem> _configData = new();
    private ObservableCollection<DataItemDispRow> _allParamsData;
    private ObservableCollection<DataItemDispRow> _tableData;
    private ObservableCollection<IndItemData> _indData;
    private bool _usingTable;
    private bool _showSpinnerOnConfigPage;
    private bool _showStopPollingButton;

    public event PropertyChangedEventHandler PropertyChanged;

    public Comms CommsIfc { get; } = new Comms();

    public List<string> BaudRateList { get; } = new() { "1200", "2400", "9600", "19200", "38400", "57600", "115200" };
    public List<string> ParityList { get; } = new() { "None", "Odd", "Even" };

    public ObservableCollection<string> SerialPortList { get => _serialPortList; set => SetField(ref _serialPortList, value); }
    public string CommPort { get => _commPort; set => SetField(ref _commPort, value); }
    public string BaudRate { get => _baudRate; set => SetField(ref _baudRate, value); }
    public string ParitySelection { get => _paritySelection; set => SetField(ref _paritySelection, value); }
    /// <summary>
    /// A single-wire bus hears its own requests, so checking it removes that echo.
    /// </summary>
    public bool SingleWireChecked { get => _singleWireChecked; set => SetField(ref _singleWireChecked, value); }
    public string UserSID { get => _userSID; set => SetField(ref _userSID, value); }
    public string FindButtonText { get => _findButtonText; set => SetField(ref _findButtonText, value); }
    public bool FindingSID { get => _findingSID; set => SetField(ref _findingSID, value); }
    public bool ShowConnectButton { get => _showConnectButton; set => SetField(ref _showConnectButton, value); }
    public bool ConnectingToDev { get => _connectingToDev; set => SetField(ref _connectingToDev, value); }
    public bool ShowBootLoadTile { get; set; } = true;
    public bool ShowBTLoadProgBar { get => _showBTLoadProgBar; set => SetField(ref _showBTLoadProgBar, value); }

    public ObservableCollection<DeviceHeaderItem> ConfigData { get => _configData; set => SetField(ref _configData, value); }
    public ObservableCollection<DataItemDispRow> AllParamsData { get => _allParamsData; set => SetField(ref _allParamsData, value); }
    public ObservableCollection<DataItemDispRow> TableData { get => _tableData; set => SetField(ref _tableData, value); }
    public ObservableCollection<IndItemData> IndData { get => _indData; set => SetField(ref _indData, value); }
    public bool UsingTable { get => _usingTable; set => SetField(ref _usingTable, value); }
    /// <summary>
    /// True while the config or all-params page talks to the device: the spinner runs and its buttons wait.
    /// </summary>
    public bool ShowSpinnerOnConfigPage { get => _showSpinnerOnConfigPage; set { SetField(ref _showSpinnerOnConfigPage, value); OnPropertyChanged(nameof(ShowReadButton)); OnPropertyChanged(nameof(ShowWriteButton)); OnPropertyChanged(nameof(ShowFactoryReset)); OnPropertyChanged(nameof(ShowDisConnButton)); } }
    /// <summary>
    /// These four are derived and have no setter, so ShowSpinnerOnConfigPage's setter raises their
    /// change notices by hand.
    /// </summary>
    public bool ShowReadButton => !_showSpinnerOnConfigPage;
    public bool ShowWriteButton => !_showSpinnerOnConfigPage;
    public bool ShowFactoryReset => !_showSpinnerOnConfigPage;
    public bool ShowDisConnButton => !_showSpinnerOnConfigPage;
    /// <summary>
    /// True while the demo page polls the device.
    /// </summary>
    public bool ShowStopPollingButton { get => _showStopPollingButton; set { SetField(ref _showStopPollingButton, value); OnPropertyChanged(nameof(ShowStartPollingButton)); OnPropertyChanged(nameof(PollOnceVis)); } }
    /// <summary>
    /// Derived from _showStopPollingButton, whose setter raises these notices.
    /// </summary>
    public bool ShowStartPollingButton => !_showStopPollingButton;
    public bool PollOnceVis => !_showStopPollingButton;

    public ICommand RefreshPortsCMD { get; }
    public ICommand FindSIDCMD { get; }
    public ICommand StartConnectCMD { get; }
    public ICommand OpenSetupCommand { get; }
    public ICommand OpenDemoCommand { get; }
    public ICommand OpenParamsCommand { get; }
    public ICommand BootLoadCommand { get; }
    public ICommand BackFromConfigPageCMD { get; }
    public ICommand AdvDetailsConfigPageCMD { get; }
    public ICommand AdvDetailsAllParamsPageCMD { get; }
    public ICommand LoadedConfigPage { get; }
    public ICommand ReadConfigDataCMD { get; }
    public ICommand WriteConfigDataCMD { get; }
    public ICommand WriteDataItemsCMD { get; }
    public ICommand FactoryResetCMD { get; }
    public ICommand DisconnectCMD { get; }
    public ICommand PollOnceCMD { get; }
    public ICommand StartPollingCMD { get; }
    public ICommand StopPollingCMD { get; }

    /// <summary>
    /// The commands below navigate by the route names that AppShell registers.
    /// </summary>
    public MainViewModel(MainModel theModel)
    {
        _theModel = theModel;
        RefreshPortsCMD = new Command(RefreshPorts);
        FindSIDCMD = new Command(FindSID);
        StartConnectCMD = new Command(StartConnect);
        OpenSetupCommand = new Command(() => Shell.Current.GoToAsync(nameof(ConfigPage)));
        OpenDemoCommand = new Command(() => Shell.Current.GoToAsync(nameof(TableDemoPage)));
        OpenParamsCommand = new Command(() => Shell.Current.GoToAsync(nameof(AllParams)));
        BootLoadCommand = new Command(() => Shell.Current.GoToAsync(nameof(BootloadPg)));
        // Setting ShowStopPollingButton to false ends the StartPolling loop after its current
        // pass, so leaving the page also stops polling.
        BackFromConfigPageCMD = new Command(() => { ShowStopPollingButton = false; Shell.Current.GoToAsync(".."); });
        AdvDetailsConfigPageCMD = new Command(() => Shell.Current.GoToAsync(nameof(AllParams)));
        AdvDetailsAllParamsPageCMD = new Command(() => Shell.Current.GoToAsync(nameof(TrafficWatcher)));
        // Rebuilds the header items from cached values only, with no device read. Items not read
        // yet show no value.
        LoadedConfigPage = new Command(() => ConfigData = new ObservableCollection<DeviceHeaderItem>(_headerElms.Select(MakeHeaderItem)));
        // A read is TalkToDevice with no work, because TalkToDevice always ends with a full read
        // of every block.
        ReadConfigDataCMD = new Command(() => TalkToDevice(() => { }));
        WriteConfigDataCMD = new Command(WriteConfigData);
        WriteDataItemsCMD = new Command(WriteDataItems);
        FactoryResetCMD = new Command(() => TalkToDevice(() => NewSeldenorBus().ResetDefault()));
        // Polling stops before the connection is disposed. The "//" prefix makes the connect page
        // the new root instead of pushing it onto the stack.
        DisconnectCMD = new Command(() => { ShowStopPollingButton = false; CommsIfc.DisposeConnection(); Shell.Current.GoToAsync("//" + nameof(ConnectDlg)); });
        PollOnceCMD = new Command(async () => await Poll());
        StartPollingCMD = new Command(StartPolling);
        StopPollingCMD = new Command(() => ShowStopPollingButton = false);
        // The MODD file is read synchronously here, before the view model is handed out.
        RefreshPorts();
        LoadModd(ModdFile);
    }

    private void RefreshPorts()
    {
        // Keeps the chosen port if it is still present. Otherwise it picks the first port, or null
        // when no port exists.
        SerialPortList = new ObservableCollection<string>(SerialPort.GetPortNames());
        if (CommPort == null || !SerialPortList.Contains(CommPort))
        {
            CommPort = SerialPortList.FirstOrDefault();
        }
    }

    private async void FindSID()
    {
        FindingSID = true;
        FindButtonText = "Finding...";
        // The search bus uses slave ID 1, not UserSID. The first byte of the ReadSlaveID reply
        // becomes the new UserSID.
        var bus = new SeldenorBus(CommsIfc, CommPort, BaudRate, Utils.StrToParity(ParitySelection), 1, SingleWireChecked);
        // Task.Run keeps the blocking bus request off the UI thread, and the code after the await
        // resumes on the UI thread.
        List<byte> reply = await Task.Run(() => bus.ReadSlaveID());
        if (reply != null)
        {
            UserSID = reply[0].ToString();
        }
        else
        {
            CommsIfc.AddToCommsBuffer(string.Format("Find SID: no device answered on {0}", CommPort));
        }
        FindButtonText = "Find SID";
        FindingSID = false;
    }

    private async void StartConnect()
    {
        ShowConnectButton = false;
        ConnectingToDev = true;
        string status = "Failed";
        // A SID that is not a number from 0 to 255 skips the connect attempt and leaves status
        // "Failed", which is logged below.
        if (byte.TryParse(UserSID, out byte slaveID))
        {
            var device = new SnapSignalDev.Device(CommsIfc);
            status = await device.ConnectAsync(slaveID, Utils.StrToParity(ParitySelection), 1, int.Parse(BaudRate), 1, "Serial",
                                               CommPort, "", 0, slaveID, SingleWireChecked, "", new List<float>());
        }
        ConnectingToDev = false;
        ShowConnectButton = true;
        // Only a status of exactly "Success" opens the top page.
        if (status == "Success")
        {
            await Shell.Current.GoToAsync(nameof(TopLevelPage));
        }
        else
        {
            CommsIfc.AddToCommsBuffer(string.Format("Connect: no answer from SID {0} on {1}", UserSID, CommPort));
        }
    }

    /// <summary>
    /// Maps the MODD file onto the model: header items, data item groups, data types, and the demo's
    /// table items and indicators.
    /// </summary>
    private void LoadModd(string path)
    {
        ModdElm modd = new LxSerializer<ModdElm>().Deserialize(path);
        // A missing settings, header or data type section becomes an empty list.
        _headerElms.AddRange(modd.Settings?.Deviceheader?.Devicehdritems ?? new());
        foreach (var elm in modd.Datatypecollection?.Datatypes ?? new())
        {
            // Data types are stored first, so the data items below can borrow their single values
            // by Id.
            var type = new DataTypeCls { Id = elm.Id };
            type.SingleValues.AddRange(elm.Singlevalues.Select(v => new SingleValue { Name = v.Text, Val = v.Val.ToString() }));
            _theModel.DataTypes.Add(type);
        }
        foreach (var group in modd.Dataitemss)
        {
            var items = new DevDataItems();
            foreach (var elm in group.Dataitems)
            {
                // A missing min or max widens to the full double range, and a missing bit position
                // becomes 0.
                var item = new DevDataItem
                {
                    ID = elm.Id,
                    Name = elm.Name,
                    Units = elm.Units,
                    ModbusAddr = elm.ModbusAddr,
                    AccessRights = elm.AccessRights,
                    MaxVal = elm.MaxVal ?? double.MaxValue,
                    MinVal = elm.MinVal ?? double.MinValue,
                    ScaleFactor = elm.Scale,
                    BitLen = elm.Bitlength,
                    NumRegs = elm.Numregs,
                    BitPos = elm.Bitposition ?? 0,
                    GroupName = group.Name
                };
                // An item's own single values win, and only when it has none are those of the data
                // type with a matching Id used. A null value counts as 0.
                var singleValues = elm.Singlevalues.Count > 0 ? elm.Singlevalues.Select(v => (v.Text, (int)(v.Val ?? 0)))
                    : _theModel.DataTypes.Where(t => t.Id == elm.Datatype).SelectMany(t => t.SingleValues).Select(v => (v.Name, int.Parse(v.Val)));
                foreach (var (text, val) in singleValues)
                {
                    // The dictionary maps display text to number. A repeated text keeps its last
                    // number but is listed again in SingleValDispStrs.
                    item.SingleValuesDict[text] = val;
                    item.SingleValDispStrs.Add(text);
                }
                items.AddItems(item);
            }
            _dataItemGroups.Add(items);
        }
        // Data item IDs must be unique across all groups, because ToDictionary rejects duplicate
        // keys.
        var byID = DataItems.ToDictionary(i => i.ID);
        foreach (var ui in modd.Demo?.Uielements?.Uielements ?? new())
        {
            // Demo inputs that name no known data item are skipped, and UI types other than table
            // and indicator are ignored.
            foreach (var input in ui.Inputs.Where(i => byID.ContainsKey(i.Val)))
            {
                DevDataItem item = byID[input.Val];
                if (ui.Type == "table")
                {
                    _tableItems.Add(item);
                }
                else if (ui.Type == "indicator")
                {
                    var ind = new IndItemData { Name = item.Name };
                    // States is a comma list of colours indexed from 0. For example, "red, green"
                    // makes value 0 red and value 1 green, with the spaces trimmed.
                    string[] states = input.States.Split(',');
                    for (int state = 0; state < states.Length; state++)
                    {
                        ind.IndStates[state] = states[state].Trim();
                    }
                    _indicators.Add((item, ind));
                }
            }
        }
        // Tells the demo page whether any table items exist.
        UsingTable = _tableItems.Count > 0;
        // These rows are built before any read, so they show names but no values.
        AllParamsData = new ObservableCollection<DataItemDispRow>(DataItems.Select(MakeRow));
        TableData = new ObservableCollection<DataItemDispRow>(_tableItems.Select(MakeRow));
        IndData = new ObservableCollection<IndItemData>(_indicators.Select(x => x.Ind));
    }

    /// <summary>
    /// Flattened in group order. WriteDataItems zips AllParamsData with this sequence by position,
    /// so both must keep the same order.
    /// </summary>
    private IEnumerable<DevDataItem> DataItems => _dataItemGroups.SelectMany(g => g.DataItems);

    /// <summary>
    /// An item with no "w" in its access rights, or with no rights at all, is a read-only label. A
    /// writable item gets a combo box when it has single values, otherwise a text box.
    /// </summary>
    private static string EditorFor(string accessRights, int singleValues) =>
        accessRights?.Contains('w') != true ? "labeleditor" : singleValues > 0 ? "comboeditor" : "texteditor";

    /// <summary>
    /// The text shown for a raw value: its single value's text, else the value times the scale factor.
    /// </summary>
    private static string DisplayValue(ulong raw, Dictionary<string, int> singleValues, double scale)
    {
        // When no entry matches, FirstOrDefault on the dictionary returns a default pair with a
        // null Key, and the value falls through to the scaled number. For example, raw 250 with
        // scale 0.1 shows "25", since G15 hides tiny binary rounding errors.
        string text = singleValues.FirstOrDefault(v => (ulong)v.Value == raw).Key;
        return text ?? (raw * scale).ToString("G15", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A field narrower than its block is shifted down by BitPos and masked to BitLen bits, and a
    /// field as wide as the block is taken whole. For example, BitLen 3, BitPos 4, one register and
    /// raw 0xF0 give (0xF0 &gt;&gt; 4) &amp; 7 = 7.
    /// </summary>
    private static ulong BitField(ulong raw, DevDataItem item) =>
        item.BitLen < item.NumRegs * 16 ? (raw >> item.BitPos) & ((1UL << item.BitLen) - 1) : raw;

    private DeviceHeaderItem MakeHeaderItem(ModdElm.SettingsElm.DeviceheaderElm.DevicehdritemElm elm)
    {
        var item = new DeviceHeaderItem
        {
            Name = elm.Name,
            ModBusAddrDisp = elm.ModbusAddr.ToString()
        };
        foreach (var v in elm.Singlevalues)
        {
            // A single value with no number is stored as 0.
            item.SingleValuesDict[v.Text] = v.Val ?? 0;
            item.SingleValDispStrs.Add(v.Text);
        }
        item.EditorType = EditorFor(elm.AccessRights, item.SingleValDispStrs.Count);
        if (_deviceValues.TryGetValue(elm.ModbusAddr, out ulong raw))
        {
            // Header items use scale 1 and are never bit fields, so the whole block is shown.
            item.Value = DisplayValue(raw, item.SingleValuesDict, 1);
            // SelectedValue is set only when the text is one of the combo's choices, so a plain
            // number leaves the combo blank.
            item.SelectedValue = item.SingleValDispStrs.Contains(item.Value) ? item.Value : null;
        }
        return item;
    }

    private DataItemDispRow MakeRow(DevDataItem item)
    {
        var row = new DataItemDispRow
        {
            Name = item.Name,
            ModBusAddrDisp = item.ModbusAddr.ToString(),
            Units = item.Units,
            GroupName = item.GroupName,
            SingleValDispStrs = new ObservableCollection<string>(item.SingleValDispStrs),
            EditorType = EditorFor(item.AccessRights, item.SingleValDispStrs.Count)
        };
        if (_deviceValues.TryGetValue(item.ModbusAddr, out ulong raw))
        {
            // OrigValue records the shown text, so WriteDataItems can tell which rows were edited.
            row.Value = row.OrigValue = DisplayValue(BitField(raw, item), item.SingleValuesDict, item.ScaleFactor);
        }
        // IndexOf gives -1 when the value is not a choice or was never read.
        row.SelectedValueIdx = row.SingleValDispStrs.IndexOf(row.Value);
        return row;
    }

    /// <summary>
    /// The raw value of an entry: a single value's number, or the entry's number, within min and max,
    /// divided by the scale factor. False, and logged, when the entry is neither.
    /// </summary>
    private bool ToRaw(string name, string text, Dictionary<string, int> singleValues, double scale, double min, double max, out ulong raw)
    {
        raw = 0;
        // A single value's text is checked before number parsing, so a choice name always maps to
        // its own number.
        if (text != null && singleValues.TryGetValue(text, out int val))
        {
            raw = (ulong)val;
            return true;
        }
        if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) || value < min || value > max)
        {
            CommsIfc.AddToCommsBuffer(string.Format("Write: {0} \"{1}\" is not a number from {2} to {3}; not written", name, text, min, max));
            return false;
        }
        // Min and max are checked against the entry itself, and the stored value is the entry
        // divided by scale and rounded. For example, entry 12.5 with scale 0.1 gives raw 125.
        // Going through long, a negative entry becomes that long's two's-complement bits.
        raw = (ulong)(long)Math.Round(value / scale);
        return true;
    }

    /// <summary>
    /// Parsed anew on each request, so it follows later edits of UserSID.
    /// </summary>
    private int SlaveID => int.Parse(UserSID);

    private SeldenorBus NewSeldenorBus() => new SeldenorBus(CommsIfc, CommPort, BaudRate, Utils.StrToParity(ParitySelection), SlaveID, SingleWireChecked);

    /// <summary>
    /// Reads each register block (first register high) into _deviceValues; a block with no reply is dropped.
    /// </summary>
    private void ReadDevice(IEnumerable<(uint Addr, byte NumRegs)> blocks)
    {
        // Distinct drops repeated (address, count) pairs, so a block shared by several bit-field
        // items is read once. The same address with a different count is read again, and the later
        // read wins.
        foreach (var (addr, numRegs) in blocks.Distinct())
        {
            List<byte> reply = Utils.ReadModbus(CommsIfc, CommPort, BaudRate, Utils.StrToParity(ParitySelection), addr, numRegs, SlaveID, SingleWireChecked);
            if (reply == null)
            {
                // A failed read removes the cached value, so no stale value is shown and
                // WriteConfigData treats that item as not yet read.
                _deviceValues.TryRemove(addr, out _);
                continue;
            }
            ulong raw = 0;
            for (int i = 0; i < numRegs * 2; i++)
            {
                // The data bytes start at reply index 3, after the reply's address, function and
                // byte-count bytes, and are packed most significant first. For example, 2
                // registers holding 0x12 0x34 0x56 0x78 give 0x12345678. Only the low 64 bits are
                // kept.
                raw = raw << 8 | reply[3 + i];
            }
            _deviceValues[addr] = raw;
        }
    }

    private void WriteBlock(uint addr, byte numRegs, ulong raw)
    {
        // Splits raw into numRegs*2 bytes, most significant first, which is the reverse of
        // ReadDevice's packing. For example, 0x1234 with one register gives 0x12, 0x34.
        var bytes = Enumerable.Range(0, numRegs * 2).Select(i => (byte)(raw >> (8 * (numRegs * 2 - 1 - i)))).ToList();
        if (Utils.WriteModbus(CommsIfc, CommPort, BaudRate, Utils.StrToParity(ParitySelection), addr, numRegs, SlaveID, bytes, SingleWireChecked))
        {
            // The cache is updated only when the write succeeds, so a failed write keeps the old
            // value.
            _deviceValues[addr] = raw;
        }
    }

    /// <summary>
    /// Header blocks come first, then data item blocks. ReadDevice removes any repeats.
    /// </summary>
    private IEnumerable<(uint, byte)> AllBlocks =>
        _headerElms.Select(e => ((uint)e.ModbusAddr, e.Numregs)).Concat(DataItems.Select(i => (i.ModbusAddr, (byte)i.NumRegs)));

    /// <summary>
    /// Busy while the work runs off the UI thread; then reads every block and shows the device's values on
    /// the config and all-params pages.
    /// </summary>
    private async void TalkToDevice(Action work)
    {
        ShowSpinnerOnConfigPage = true;
        // The lock is taken on the worker thread, so the UI thread never waits on it. The work and
        // the read-back form one locked step, so a poll cannot run between a write and its read.
        await Task.Run(() =>
        {
            lock (_deviceLock)
            {
                work();
                ReadDevice(AllBlocks);
            }
        });
        // After the await, execution is back on the UI thread, and the collections are replaced
        // whole rather than edited.
        ConfigData = new ObservableCollection<DeviceHeaderItem>(_headerElms.Select(MakeHeaderItem));
        AllParamsData = new ObservableCollection<DataItemDispRow>(DataItems.Select(MakeRow));
        ShowSpinnerOnConfigPage = false;
    }

    /// <summary>
    /// Writes the header items whose entries differ from the device's values, or whose values are not read
    /// yet; read-only items, empty entries and entries that are not numbers within the item's MinVal/MaxVal
    /// are not written.
    /// </summary>
    private void WriteConfigData()
    {
        var writes = new List<(uint, byte, ulong)>();
        // The zip by position holds because ConfigData is always built from _headerElms in order.
        // Before the config page loads, ConfigData is empty and nothing is written.
        foreach (var (row, elm) in ConfigData.Zip(_headerElms))
        {
            string text = row.EditorType == "comboeditor" ? row.SelectedValue : row.Value;
            // An entry equal to the cached device value is skipped, while an item with no cached
            // value is always written.
            if (row.EditorType != "labeleditor" && !string.IsNullOrEmpty(text) &&
                ToRaw(row.Name, text, row.SingleValuesDict, 1, elm.MinVal ?? double.MinValue, elm.MaxVal ?? double.MaxValue, out ulong raw) &&
                !(_deviceValues.TryGetValue(elm.ModbusAddr, out ulong old) && raw == old))
            {
                writes.Add((elm.ModbusAddr, elm.Numregs, raw));
            }
        }
        // The list is built from the bound rows on the UI thread before the worker starts, so
        // later edits do not change what is written.
        TalkToDevice(() => writes.ForEach(w => WriteBlock(w.Item1, w.Item2, w.Item3)));
    }

    /// <summary>
    /// Writes the all-params rows whose values changed since the last read, never a read-only one; a bit
    /// field keeps the other bits of its register block, which is read first when it is not read yet.
    /// </summary>
    private void WriteDataItems()
    {
        // A combo row compares the text of its chosen item with OrigValue. A row never read has a
        // null OrigValue, so any entry counts as a change.
        var changed = AllParamsData.Zip(DataItems).Where(x => x.First.EditorType != "labeleditor" && RowText(x.First) != x.First.OrigValue).ToList();
        TalkToDevice(() =>
        {
            foreach (var (row, item) in changed)
            {
                // A bit field needs the other bits of its block, so a block missing from the cache
                // is read first. If that read fails, the row is not written.
                if (!_deviceValues.ContainsKey(item.ModbusAddr))
                {
                    ReadDevice(new[] { (item.ModbusAddr, (byte)item.NumRegs) });
                }
                if (_deviceValues.TryGetValue(item.ModbusAddr, out ulong old) &&
                    ToRaw(row.Name, RowText(row), item.SingleValuesDict, item.ScaleFactor, item.MinVal, item.MaxVal, out ulong raw))
                {
                    // For example, BitLen 3, BitPos 4, old 0xFF and raw 2 give mask 0x70, and
                    // (0xFF & ~0x70) | (0x20 & 0x70) = 0xAF. Any bits of raw above BitLen are
                    // dropped by the mask.
                    ulong mask = item.BitLen < item.NumRegs * 16 ? ((1UL << item.BitLen) - 1) << item.BitPos : ulong.MaxValue;
                    WriteBlock(item.ModbusAddr, (byte)item.NumRegs, old & ~mask | raw << item.BitPos & mask);
                }
            }
        });
    }

    /// <summary>
    /// ElementAtOrDefault returns null for index -1, so a combo with nothing chosen gives null
    /// text.
    /// </summary>
    private static string RowText(DataItemDispRow row) =>
        row.EditorType == "comboeditor" ? row.SingleValDispStrs.ElementAtOrDefault(row.SelectedValueIdx) : row.Value;

    /// <summary>
    /// Reads the demo's items, then shows them in the table and each indicator in its state's colour.
    /// </summary>
    private async Task Poll()
    {
        await Task.Run(() =>
        {
            lock (_deviceLock)
            {
                // Indicator items are read together with table items, and ReadDevice reads a block
                // they share only once.
                ReadDevice(_tableItems.Concat(_indicators.Select(x => x.Item)).Select(i => (i.ModbusAddr, (byte)i.NumRegs)));
            }
        });
        TableData = new ObservableCollection<DataItemDispRow>(_tableItems.Select(MakeRow));
        IndData = new ObservableCollection<IndItemData>(_indicators.Select(x => ShowState(x.Item, x.Ind)));
    }

    private IndItemData ShowState(DevDataItem item, IndItemData ind)
    {
        IndItemData shown = ind.Clone();
        // The clone keeps its fill unchanged when the value was not read or has no listed state.
        if (_deviceValues.TryGetValue(item.ModbusAddr, out ulong raw) && ind.IndStates.TryGetValue((int)BitField(raw, item), out string colour))
        {
            shown.FillColor = new SolidColorBrush(Color.Parse(colour));
        }
        return shown;
    }

    private async void StartPolling()
    {
        // Each pass waits for its poll and then 500 ms, so polls never overlap. The flag is
        // checked between passes, so stopping ends the loop after the current pass.
        ShowStopPollingButton = true;
        while (ShowStopPollingButton)
        {
            await Poll();
            await Task.Delay(500);
        }
    }

    /// <summary>
    /// Runs the action on the UI thread.
    /// </summary>
    public void ExeOnMainThread(Action action)
    {
        // Dispatch queues the action and returns without waiting for it to run.
        Application.Current.Dispatcher.Dispatch(action);
    }

    /// <summary>
    /// Starts a timer that calls refresh on the UI thread every half second, for the boot-load page's traffic list.
    /// </summary>
    public void TurnOnTrafficTimer(Action refresh)
    {
        // Any earlier timer is stopped first, so only the newest refresh action keeps running.
        TurnOffTrafficTimer();
        _trafficTimer = Application.Current.Dispatcher.CreateTimer();
        _trafficTimer.Interval = TimeSpan.FromMilliseconds(500);
        _trafficTimer.Tick += (s, e) => refresh();
        _trafficTimer.Start();
    }

    /// <summary>
    /// Stops the timer that refreshes the boot-load page's traffic list.
    /// </summary>
    public void TurnOffTrafficTimer()
    {
        _trafficTimer?.Stop();
    }

    /// <summary>
    /// Always raises PropertyChanged, even when the value is unchanged.
    /// </summary>
    private void SetField<T>(ref T field, T value, [CallerMemberName] string name = "")
    {
        field = value;
        OnPropertyChanged(name);
    }

    public void OnPropertyChanged([CallerMemberName] string name = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
}
