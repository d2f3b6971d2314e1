/*
 * Builds the MAUI app and its service container. MainModel, MainViewModel and BootLoadVM are
 * singletons, so every resolution returns one shared instance of each. Each page is transient, so
 * a new instance is made for each resolution.
 */
using FenreRel.ViewModels;

namespace FenreRel;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder.UseMauiApp<App>();
        builder.Services.AddSingleton<MainModel>();
        builder.Services.AddSingleton<MainViewModel>();
        builder.Services.AddSingleton<BootLoadVM>();
        builder.Services.AddTransient<ConnectDlg>();
        builder.Services.AddTransient<TopLevelPage>();
        builder.Services.AddTransient<ConfigPage>();
        builder.Services.AddTransient<AllParams>();
        builder.Services.AddTransient<TableDemoPage>();
        builder.Services.AddTransient<BootloadPg>();
        builder.Services.AddTransient<TrafficWatcher>();
        return builder.Build();
    }
}
