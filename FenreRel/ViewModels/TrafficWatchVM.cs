/*
 * Gives the traffic page a snapshot of the shared Comms log. The constructor takes the Comms from
 * the Shell's binding context, so it must run after AppShell has set that to the MainViewModel.
 * Each refresh copies CommsBuffer under a lock on the buffer, so the page binds a fixed List and
 * never the live buffer.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using CommsLibNetX;

namespace FenreRel.ViewModels;

/// <summary>
/// Shows the comms log of the app's one Comms (the Shell's MainViewModel).
/// </summary>
public class TrafficWatchVM : INotifyPropertyChanged
{
    private readonly Comms _comms;
    private List<string> _commsTraffic;

    public event PropertyChangedEventHandler PropertyChanged;

    public ICommand ClearCommsLogCMD { get; }
    public ICommand RefreshCommsLogCMD { get; }
    public ICommand OpenInNotepadCMD { get; }

    public List<string> CommsTraffic
    {
        get => _commsTraffic;
        set { _commsTraffic = value; OnPropertyChanged(); }
    }

    public TrafficWatchVM()
    {
        _comms = ((MainViewModel)Shell.Current.BindingContext).CommsIfc;
        ClearCommsLogCMD = new Command(() => { _comms.CommsBuffer.Clear(); RefreshCommsLog(); });
        RefreshCommsLogCMD = new Command(RefreshCommsLog);
        OpenInNotepadCMD = new Command(async () =>
        {
            string path = Path.Combine(Path.GetTempPath(), "CommsTraffic.txt");
            // The lines are copied and written under the lock, and the file is then opened with
            // the platform's default handler.
            lock (_comms.CommsBuffer) File.WriteAllLines(path, _comms.CommsBuffer.ToList());
            await Launcher.Default.OpenAsync(new OpenFileRequest("Comms traffic", new ReadOnlyFile(path)));
        });
        RefreshCommsLog();
    }

    private void RefreshCommsLog()
    {
        // Replacing the whole list raises PropertyChanged so the view reloads. Later log lines
        // appear only after the next refresh.
        lock (_comms.CommsBuffer) CommsTraffic = _comms.CommsBuffer.ToList();
    }

    public void OnPropertyChanged([CallerMemberName] string name = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
}
