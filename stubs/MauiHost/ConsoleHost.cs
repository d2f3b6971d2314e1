// Stand-in for the MAUI platform host: runs the app's window on a console, as numbered text lines.
using System.Collections;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace MauiHost;

/// <summary>
/// Does what the platform does for the app and no more: a UI thread and its dispatcher, the
/// application and its window, Appearing and Loaded of the page shown, and the platform services
/// that have no implementation off-platform. Shows the current page as numbered lines and takes
/// typed commands against those numbers.
/// </summary>
public sealed class ConsoleHost
{
    private readonly List<(BindableObject Control, object Item)> _targets = new();
    private readonly ConditionalWeakTable<Element, ConditionalWeakTable<object, View>> _itemViews = new();

    public ConsoleDispatcher Dispatcher { get; } = new();
    public TextWriter Out { get; }
    public MauiApp App { get; private set; }
    public Application Application { get; private set; }
    public Window Window { get; private set; }

    /// <summary>Set while the file picker waits for a path; the next typed line answers it.</summary>
    internal TaskCompletionSource<string> PendingPick;

    public ConsoleHost(TextWriter output = null) => Out = output ?? Console.Out;

    /// <summary>The page shown: a Shell's current page.</summary>
    public Page CurrentPage
    {
        get
        {
            var page = Window?.Page;
            return page switch
            {
                // A Shell's section builds its content page when shown, as its platform view does.
                Shell s => s.CurrentPage ?? (s.CurrentItem?.CurrentItem?.CurrentItem as IShellContentController)?.GetOrCreateContent(),
                _ => page,
            };
        }
    }

    /// <summary>Starts the app as the platform does: dispatcher, services, application, window.</summary>
    public void Start()
    {
        DispatcherProvider.SetCurrent(Dispatcher);
        ConsoleServices.Install(this);
        Dispatcher.Invoke(() =>
        {
            App = FenreRel.MauiProgram.CreateMauiApp();
            var context = new MauiContext(App.Services);
            Application = (Application)App.Services.GetRequiredService<IApplication>();
            Window = (Window)((IApplication)Application).CreateWindow(new ActivationState(context));
            // With a handler in place, the window's pages raise Appearing and Loaded themselves.
            Window.Handler = new ContextHandler(Window, context);
            ((IWindow)Window).Created();
            ((IWindow)Window).Activated();
            _ = CurrentPage;
        });
        Dispatcher.Settle();
    }

    /// <summary>Waits until the condition, checked on the UI thread, holds; false if it did not within ms.</summary>
    public bool WaitFor(Func<bool> condition, int ms = 10000)
    {
        var end = Environment.TickCount64 + ms;
        while (!Dispatcher.Invoke(condition))
        {
            if (Environment.TickCount64 > end) return false;
            Thread.Sleep(50);
        }
        return true;
    }

    /// <summary>Reads commands until quit or the end of input, printing the page after each
    /// command and whenever another page is shown.</summary>
    public void Run(TextReader input)
    {
        var lines = new BlockingCollection<string>();
        new Thread(() => { string l; while ((l = input.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); })
            { IsBackground = true }.Start();
        Print(Render());
        var shown = Dispatcher.Invoke(() => CurrentPage);
        while (!lines.IsCompleted)
        {
            if (lines.TryTake(out var line, 250))
            {
                if (line.Trim() == "quit") return;
                Print(Execute(line));
            }
            else if (Dispatcher.Invoke(() => CurrentPage) != shown)
            {
                Dispatcher.Settle();
                Print(Render());
            }
            shown = Dispatcher.Invoke(() => CurrentPage);
        }
    }

    private void Print(IEnumerable<string> lines)
    {
        lock (Out) foreach (var line in lines) Out.WriteLine(line);
    }

    /// <summary>
    /// Runs one command (tap N, set N text, pick N index, check N, show, back) on the UI thread, waits for
    /// the work to settle and returns the page as rendered then. A line typed while the file picker
    /// waits is the path it asked for.
    /// </summary>
    public IReadOnlyList<string> Execute(string command)
    {
        if (Interlocked.Exchange(ref PendingPick, null) is { } pick)
            pick.SetResult(command.Trim());
        else
        {
            var parts = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            var error = Dispatcher.Invoke(() => Apply(parts));
            if (error != null) return new[] { error };
        }
        Dispatcher.Settle();
        return Render();
    }

    private string Apply(string[] parts)
    {
        if (parts.Length == 0 || parts[0] == "show") return null;
        if (parts[0] == "back")
        {
            // The Shell's navigation bar shows no back arrow where the page's BackButtonBehavior hides or disables it.
            if (Shell.GetBackButtonBehavior(CurrentPage) is { IsVisible: false } or { IsEnabled: false })
                return $"{CurrentPage.GetType().Name} has no back arrow.";
            Shell.Current.GoToAsync("..");
            return null;
        }
        if (parts.Length < 2 || !int.TryParse(parts[1], out var n) || n < 1 || n > _targets.Count)
            return "Commands: tap N, set N text, pick N index, check N, show, back, quit (N: a line number).";
        var (control, item) = _targets[n - 1];
        var arg = parts.Length > 2 ? parts[2] : "";
        if (control is VisualElement { IsEnabled: false }) return $"{n} is disabled.";
        switch (parts[0])
        {
            case "tap" when item != null:
                Set(control, "SelectedItem", item);
                return null;
            case "tap" when control is IButton button:
                button.Clicked();
                return null;
            case "tap" when Get(control, "Command") is ICommand command:
                var parameter = Get(control, "CommandParameter");
                if (!command.CanExecute(parameter)) return $"{n} is disabled.";
                command.Execute(parameter);
                return null;
            case "set" when Prop(control, "Text") != null:
                Set(control, "Text", arg);
                return null;
            case "pick" when Prop(control, "SelectedIndex") != null && int.TryParse(arg, out var index):
                Set(control, "SelectedIndex", index);
                return null;
            case "check" when Get(control, "IsChecked") is bool isChecked:
                Set(control, "IsChecked", !isChecked);
                return null;
        }
        return $"{n}: cannot {parts[0]} that.";
    }

    /// <summary>The current page as numbered lines; the numbers are the ones the commands take.</summary>
    public IReadOnlyList<string> Render() => Dispatcher.Invoke(() =>
    {
        _targets.Clear();
        var lines = new List<string>();
        var page = CurrentPage;
        lines.Add($"== {page?.GetType().Name} {page?.Title}".TrimEnd() + " ==");
        if (page != null) Walk(page, 0, lines);
        return lines;
    });

    private void Walk(Element element, int depth, List<string> lines)
    {
        if (element is VisualElement { IsVisible: false }) return;
        var text = Describe(element);
        if (text != null)
        {
            if (element is VisualElement { IsEnabled: false }) text += " (disabled)";
            Add(lines, depth, text, element, null);
        }
        // The platform realizes MAUI's own lists; the Telerik stand-ins build their rows as child views.
        if (element is ItemsView or ItemsView<Cell>)
            WalkItems(element, depth + 1, lines);
        else
            foreach (var child in ((IVisualTreeElement)element).GetVisualChildren().OfType<Element>())
                Walk(child, text == null ? depth : depth + 1, lines);
    }

    private void Add(List<string> lines, int depth, string text, BindableObject control, object item)
    {
        _targets.Add((control, item));
        lines.Add($"{_targets.Count,3} {new string(' ', depth * 2)}{text}");
    }

    /// <summary>One line for each control the user can read or use; null for layouts.</summary>
    private static string Describe(Element e)
    {
        var text = Get(e, "Text") as string;
        if (Prop(e, "SelectedIndex") != null && Get(e, "ItemsSource") is IEnumerable items)
        {
            var names = items.Cast<object>().Select((x, i) => $"{i}:{x}");
            return $"pick [{Get(e, "SelectedItem")}] of {string.Join(", ", names)}";
        }
        if (e is Label) return text;
        if (e is InputView || Prop(e, "Placeholder") != null) return $"entry [{text}]";
        if (Get(e, "IsChecked") is bool isChecked) return $"check [{(isChecked ? "x" : " ")}] {text}".TrimEnd();
        if (e is IButton || Prop(e, "Command") != null)
            return $"button [{text ?? Get(e, "AutomationId") ?? Source(Get(e, "Source"))}]";
        if (Get(e, "IsRunning") is true || Get(e, "IsBusy") is true) return "busy...";
        if (Get(e, "Progress") is double progress) return $"progress {progress:P0}";
        if (e is Microsoft.Maui.Controls.Shapes.Shape { Fill: SolidColorBrush fill }) return $"fill {fill.Color.ToArgbHex()}";
        if (Prop(e, "ItemsSource") != null) return "list";
        return null;
    }

    private static string Source(object source) => source switch
    {
        FileImageSource file => file.File,
        FontImageSource font => font.Glyph,
        _ => source?.ToString(),
    };

    private void WalkItems(Element list, int depth, List<string> lines)
    {
        if (Get(list, "ItemsSource") is not IEnumerable items) return;
        foreach (var item in items)
        {
            if (ItemView(list, item) is { } view)
            {
                Add(lines, depth, "- item", list, item);
                Walk(view, depth + 1, lines);
                continue;
            }
            Add(lines, depth, "- " + Summary(item), list, item);
            if (item is IEnumerable group and not string)
                foreach (var x in group) Add(lines, depth + 1, "- " + Summary(x), list, x);
        }
    }

    /// <summary>The item's view from the list's item template, made once, as a platform list realizes it.</summary>
    private View ItemView(Element list, object item)
    {
        var views = _itemViews.GetOrCreateValue(list);
        if (item == null) return null;
        if (views.TryGetValue(item, out var view)) return view;
        var template = Get(list, "ItemTemplate") as DataTemplate;
        var content = (template is DataTemplateSelector s ? s.SelectTemplate(item, list) : template)?.CreateContent();
#pragma warning disable CS0618 // ListView's cells: obsolete, still in use
        view = content is ViewCell cell ? cell.View : content as View;
#pragma warning restore CS0618
        if (view != null)
        {
            view.BindingContext = item;
            view.Parent = list;
        }
        views.Add(item, view);
        return view;
    }

    /// <summary>An item's text, or its public property values when it has no text of its own.</summary>
    private static string Summary(object item)
    {
        var text = item?.ToString();
        if (item == null || text != item.GetType().ToString()) return text;
        return string.Join(", ", item.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0)
            .Select(p => $"{p.Name}={p.GetValue(item)}"));
    }

    private static BindableProperty Prop(object o, string name) =>
        o?.GetType().GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
            ?.GetValue(null) as BindableProperty;

    private static object Get(object o, string name) =>
        Prop(o, name) is { } p ? ((BindableObject)o).GetValue(p) : null;

    private static void Set(BindableObject o, string name, object value) => o.SetValue(Prop(o, name), value);

    /// <summary>Holds the MauiContext where the platform's handlers would, so that pages and routes
    /// are built from the app's services.</summary>
    private sealed class ContextHandler : IElementHandler
    {
        public ContextHandler(IElement view, IMauiContext context) { VirtualView = view; MauiContext = context; }
        public IElement VirtualView { get; private set; }
        public IMauiContext MauiContext { get; private set; }
        public object PlatformView => null;
        public void SetMauiContext(IMauiContext mauiContext) => MauiContext = mauiContext;
        public void SetVirtualView(IElement view) => VirtualView = view;
        public void UpdateValue(string property) { }
        public void Invoke(string command, object args = null) { }
        public void DisconnectHandler() { }
    }
}
