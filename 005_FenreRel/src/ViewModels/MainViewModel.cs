using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using CommsLibNetX;

namespace FenreRel.ViewModels;

/// <summary>
/// The app's one view model: holds the one Comms and the connection settings, and every name the
/// connect, top, config, all-params and demo pages bind.
/// </summary>
public class MainViewModel : INotifyPropertyChanged
{
    private readonly MainModel _theModel;
    private ObservableCollection<string> _serialPortList = new();
    private string _commPort;
    private string _baudRate = "19200";
    private string _paritySelection = "None";
    private bool _singleWireChecked;
    private string _userSID = "1";
    private string _findButtonText = "Find SID";
    private bool _findingSID;
    private bool _showConnectButton = true;
    private bool _connectingToDev;
    private bool _showBTLoadProgBar;
    private IDispatcherTimer _trafficTimer;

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
        BackFromConfigPageCMD = new Command(() => Shell.Current.GoToAsync(".."));
        AdvDetailsConfigPageCMD = new Command(() => Shell.Current.GoToAsync(nameof(AllParams)));
        AdvDetailsAllParamsPageCMD = new Command(() => Shell.Current.GoToAsync(nameof(TrafficWatcher)));
        RefreshPorts();
    }

    private void RefreshPorts()
    {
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
        var bus = new SeldenorBus(CommsIfc, CommPort, BaudRate, Utils.StrToParity(ParitySelection), 1, SingleWireChecked);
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
        if (int.TryParse(UserSID, out int slaveID))
        {
            var device = new SnapSignalDev.Device(CommsIfc);
            status = await device.ConnectAsync((byte)slaveID, Utils.StrToParity(ParitySelection), 1, int.Parse(BaudRate), 1, "Serial",
                                               CommPort, "", 0, slaveID, SingleWireChecked, "", new List<float>());
        }
        ConnectingToDev = false;
        ShowConnectButton = true;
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
    /// Runs the action on the UI thread.
    /// </summary>
    public void ExeOnMainThread(Action action)
    {
        Application.Current.Dispatcher.Dispatch(action);
    }

    /// <summary>
    /// Starts a timer that calls refresh on the UI thread every half second, for the boot-load page's traffic list.
    /// </summary>
    public void TurnOnTrafficTimer(Action refresh)
    {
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

    private void SetField<T>(ref T field, T value, [CallerMemberName] string name = "")
    {
        field = value;
        OnPropertyChanged(name);
    }

    public void OnPropertyChanged([CallerMemberName] string name = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
}
