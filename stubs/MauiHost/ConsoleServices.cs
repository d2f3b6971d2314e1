// Stand-in for the MAUI platform host: the file picker and launcher, which have no implementation off-platform.
using System.Reflection;

namespace MauiHost;

/// <summary>Puts the console's file picker and launcher in place of the platform's defaults.</summary>
internal static class ConsoleServices
{
    public static void Install(ConsoleHost host)
    {
        SetDefault(typeof(FilePicker), new ConsoleFilePicker(host));
        SetDefault(typeof(Launcher), new ConsoleLauncher(host));
        DependencyService.RegisterSingleton<Microsoft.Maui.Controls.Internals.IFontNamedSizeService>(new ConsoleFontSizes());
    }

    /// <summary>The Essentials classes take their implementation through an internal SetDefault.</summary>
    private static void SetDefault(Type type, object implementation) =>
        type.GetMethod("SetDefault", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
            .Invoke(null, new[] { implementation });

    /// <summary>Asks for a path on the console; the next typed line answers, an empty one cancels.</summary>
    private sealed class ConsoleFilePicker : IFilePicker
    {
        private readonly ConsoleHost _host;
        public ConsoleFilePicker(ConsoleHost host) => _host = host;

        public async Task<FileResult> PickAsync(PickOptions options = null)
        {
            var answer = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            _host.PendingPick = answer;
            lock (_host.Out) _host.Out.WriteLine($"File picker{(options?.PickerTitle is { } t ? " (" + t + ")" : "")}: type a path, or an empty line to cancel.");
            var path = await answer.Task;
            return path.Length == 0 ? null : new FileResult(Path.GetFullPath(path));
        }

        public async Task<IEnumerable<FileResult>> PickMultipleAsync(PickOptions options = null) =>
            await PickAsync(options) is { } result ? new[] { result } : Array.Empty<FileResult>();
    }

    /// <summary>Prints what it is asked to open.</summary>
    private sealed class ConsoleLauncher : ILauncher
    {
        private readonly ConsoleHost _host;
        public ConsoleLauncher(ConsoleHost host) => _host = host;

        private Task<bool> Open(string what)
        {
            lock (_host.Out) _host.Out.WriteLine("Launcher opens: " + what);
            return Task.FromResult(true);
        }

        public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);
        public Task<bool> OpenAsync(Uri uri) => Open(uri.IsFile ? uri.LocalPath : uri.ToString());
        public Task<bool> OpenAsync(OpenFileRequest request) => Open(request.File.FullPath);
        public Task<bool> TryOpenAsync(Uri uri) => OpenAsync(uri);
    }

    /// <summary>Named font sizes, in points, for the obsolete Device.GetNamedSize.</summary>
#pragma warning disable CS0612, CS0618
    private sealed class ConsoleFontSizes : Microsoft.Maui.Controls.Internals.IFontNamedSizeService
    {
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 12,
            NamedSize.Large => 18,
            _ => 14,
        };
    }
#pragma warning restore CS0612, CS0618
}
