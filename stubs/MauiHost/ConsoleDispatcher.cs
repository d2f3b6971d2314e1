// Stand-in for the MAUI platform host: the dispatcher of its one UI thread.
using System.Collections.Concurrent;

namespace MauiHost;

/// <summary>
/// Runs posted work in order on one UI thread, which also has a SynchronizationContext that posts
/// here, so an await on the UI thread comes back to it. Timers tick on the UI thread.
/// </summary>
public sealed class ConsoleDispatcher : IDispatcher, IDispatcherProvider
{
    private readonly BlockingCollection<(Action Work, bool Counts)> _queue = new();
    private readonly Thread _thread;
    private long _lastWork = Environment.TickCount64;
    private int _pending;

    /// <summary>Exceptions that escaped the work (a platform would end the app on them).</summary>
    public List<Exception> Errors { get; } = new();

    public ConsoleDispatcher()
    {
        _thread = new Thread(Loop) { IsBackground = true, Name = "UI" };
        _thread.Start();
    }

    private void Loop()
    {
        SynchronizationContext.SetSynchronizationContext(new Context(this));
        foreach (var (work, counts) in _queue.GetConsumingEnumerable())
        {
            try { work(); }
            catch (Exception e) { Errors.Add(e); Console.Error.WriteLine("Unhandled on the UI thread: " + e); }
            if (counts) { _lastWork = Environment.TickCount64; Interlocked.Decrement(ref _pending); }
        }
    }

    public bool IsDispatchRequired => Thread.CurrentThread != _thread;

    public bool Dispatch(Action action) => Post(action, true);

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Task.Delay(delay).ContinueWith(_ => Dispatch(action));
        return true;
    }

    public IDispatcherTimer CreateTimer() => new Timer(this);

    /// <summary>Only the UI thread has a dispatcher, as on the platforms.</summary>
    public IDispatcher GetForCurrentThread() => IsDispatchRequired ? null : this;

    private bool Post(Action action, bool counts)
    {
        if (counts) Interlocked.Increment(ref _pending);
        _queue.Add((action, counts));
        return true;
    }

    /// <summary>Runs the function on the UI thread and waits for its result.</summary>
    public T Invoke<T>(Func<T> func)
    {
        if (!IsDispatchRequired) return func();
        var done = new TaskCompletionSource<T>();
        Post(() => { try { done.SetResult(func()); } catch (Exception e) { done.SetException(e); } }, true);
        return done.Task.GetAwaiter().GetResult();
    }

    public void Invoke(Action action) => Invoke(() => { action(); return 0; });

    /// <summary>Waits until no work (timer ticks aside) has been queued or run for quietMs, at most maxMs.</summary>
    public void Settle(int quietMs = 300, int maxMs = 10000)
    {
        var end = Environment.TickCount64 + maxMs;
        while (Environment.TickCount64 < end &&
               (Volatile.Read(ref _pending) > 0 || Environment.TickCount64 - Volatile.Read(ref _lastWork) < quietMs))
            Thread.Sleep(20);
    }

    private sealed class Context : SynchronizationContext
    {
        private readonly ConsoleDispatcher _dispatcher;
        public Context(ConsoleDispatcher dispatcher) => _dispatcher = dispatcher;
        public override void Post(SendOrPostCallback d, object state) => _dispatcher.Dispatch(() => d(state));
        public override void Send(SendOrPostCallback d, object state) => _dispatcher.Invoke(() => d(state));
        public override SynchronizationContext CreateCopy() => this;
    }

    private sealed class Timer : IDispatcherTimer
    {
        private readonly ConsoleDispatcher _dispatcher;
        private System.Threading.Timer _timer;
        public Timer(ConsoleDispatcher dispatcher) => _dispatcher = dispatcher;

        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning { get; private set; }
        public event EventHandler Tick;

        public void Start()
        {
            if (IsRunning) return;
            IsRunning = true;
            var due = Interval > TimeSpan.Zero ? Interval : TimeSpan.FromMilliseconds(1);
            _timer = new System.Threading.Timer(_ => _dispatcher.Post(OnTick, false), null, due,
                IsRepeating ? due : Timeout.InfiniteTimeSpan);
        }

        public void Stop()
        {
            IsRunning = false;
            _timer?.Dispose();
            _timer = null;
        }

        private void OnTick()
        {
            if (!IsRunning) return;
            if (!IsRepeating) Stop();
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }
}
