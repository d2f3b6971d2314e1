using FenreRel.ViewModels;

namespace FenreRel;

/// <summary>
/// Opens on the connect page; the other pages are reached by their routes.
/// </summary>
public class AppShell : Shell
{
    public AppShell(MainViewModel vm)
    {
        Routing.RegisterRoute(nameof(TopLevelPage), typeof(TopLevelPage));
        Routing.RegisterRoute(nameof(ConfigPage), typeof(ConfigPage));
        Routing.RegisterRoute(nameof(AllParams), typeof(AllParams));
        Routing.RegisterRoute(nameof(TableDemoPage), typeof(TableDemoPage));
        Routing.RegisterRoute(nameof(BootloadPg), typeof(BootloadPg));
        Routing.RegisterRoute(nameof(TrafficWatcher), typeof(TrafficWatcher));
        Items.Add(new ShellContent { Route = nameof(ConnectDlg), ContentTemplate = new DataTemplate(typeof(ConnectDlg)) });
        BindingContext = vm;
    }
}
