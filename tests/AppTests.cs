using FenreRel;
using FenreRel.ViewModels;
using MauiHost;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The app as MauiProgram joins it, on the console host, against the device stand-in (slave ID 1).
    /// </summary>
    [Collection("SerialLine")]
    public class AppTests
    {
        private readonly StringWriter _out = new();
        private readonly ConsoleHost _host;

        public AppTests()
        {
            _host = new ConsoleHost(_out);
            _host.Start();
        }

        private MainViewModel VM => _host.Dispatcher.Invoke(() => (MainViewModel)Shell.Current.BindingContext);

        /// <summary>The number of the first line of the current page that holds the text.</summary>
        private int Line(string text) =>
            int.Parse(_host.Render().First(l => l.Contains(text) && !l.StartsWith("==")).Substring(0, 4));

        private void Tap(string text) => _host.Execute("tap " + Line(text));

        private void Connect()
        {
            Tap("[Submit]");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is TopLevelPage));
        }

        [Fact]
        public void ConnectPageListsPortBaudParityAndSID()
        {
            var page = _host.Render();
            Assert.Equal("== ConnectDlg ==", page[0]);
            Assert.Contains(page, l => l.Contains("pick [/dev/ttyUSB0] of 0:/dev/ttyUSB0"));
            Assert.Contains(page, l => l.Contains("pick [19200] of") && l.Contains("115200"));
            Assert.Contains(page, l => l.Contains("pick [None] of 0:None, 1:Odd, 2:Even"));
            Assert.Contains(page, l => l.Contains("entry [1]"));
        }

        [Fact]
        public void FindSIDReadsTheDeviceIDOrKeepsTheEntryWhenNoneAnswers()
        {
            _host.Execute($"set {Line("entry [")} 5");
            Tap("[Find SID]");
            Assert.True(_host.WaitFor(() => VM.UserSID == "1" && !VM.FindingSID));

            _host.Execute($"set {Line("entry [")} 5");
            _host.Dispatcher.Invoke(() => VM.CommPort = null);
            Tap("[Find SID]");
            Assert.True(_host.WaitFor(() => !VM.FindingSID && VM.FindButtonText == "Find SID"));
            Assert.Equal("5", VM.UserSID);
            Assert.Contains(VM.CommsIfc.CommsBuffer, l => l.Contains("no device answered"));
            Assert.Empty(_host.Dispatcher.Errors);
        }

        [Fact]
        public void SubmitWithAWrongSIDStaysOnTheConnectPage()
        {
            _host.Execute($"set {Line("entry [")} 9");
            Tap("[Submit]");
            Assert.True(_host.WaitFor(() => VM.ShowConnectButton && !VM.ConnectingToDev));
            Assert.IsType<ConnectDlg>(_host.CurrentPage);
            Assert.DoesNotContain(_host.Render(), l => l.Contains("[Submit] (disabled)"));
            Assert.Contains(VM.CommsIfc.CommsBuffer, l => l.Contains("no answer from SID 9"));
        }

        [Fact]
        public void TopPageTilesOpenTheirPagesAndBackReturns()
        {
            Connect();
            foreach (var (tile, page) in new (string, Type)[] { ("tplIbtnSetup", typeof(ConfigPage)), ("tplIbtnDemo", typeof(TableDemoPage)),
                                                                 ("tplIbtnAllParams", typeof(AllParams)), ("tplIbtnBootload", typeof(BootloadPg)) })
            {
                Tap(tile);
                Assert.True(_host.WaitFor(() => _host.CurrentPage.GetType() == page), page.Name);
                Assert.NotNull(_host.CurrentPage.BindingContext);
                Tap("[Back]");
                Assert.True(_host.WaitFor(() => _host.CurrentPage is TopLevelPage), page.Name);
            }
            Assert.Empty(_host.Dispatcher.Errors);
        }

        [Fact]
        public void TrafficWatcherShowsClearsRefreshesAndOpensTheLog()
        {
            Connect();
            Tap("tplIbtnAllParams");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is AllParams));
            Tap("[Adv Details]");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is TrafficWatcher));
            var log = VM.CommsIfc.CommsBuffer.ToList();
            Assert.NotEmpty(log);
            Assert.Contains(_host.Render(), l => l.Contains("- " + log[^1]));

            Tap("[Clear log]");
            Assert.Empty(VM.CommsIfc.CommsBuffer);
            Assert.DoesNotContain(_host.Render(), l => l.Contains("- "));

            _host.Dispatcher.Invoke(() => VM.CommsIfc.AddToCommsBuffer("one more line"));
            Tap("[Refresh]");
            Assert.Contains(_host.Render(), l => l.Contains("- one more line"));

            Tap("[Open in Notepad]");
            var opened = _out.ToString().Split('\n').Last(l => l.StartsWith("Launcher opens: ")).Substring(16).Trim();
            Assert.Equal(new[] { "one more line" }, File.ReadAllLines(opened));
            Assert.Empty(_host.Dispatcher.Errors);
        }
    }

    /// <summary>
    /// The connect page against a stand-in that echoes each request, as a single-wire bus does.
    /// </summary>
    [Collection("SerialLine")]
    [Trait("Line", "Echo")]
    public class AppSingleWireTests
    {
        [Fact]
        public void SubmitWithSingleWireCheckedConnects()
        {
            var host = new ConsoleHost(new StringWriter());
            host.Start();
            var page = host.Render();
            host.Execute("check " + page.First(l => l.Contains("check [ ]")).Substring(0, 4).Trim());
            host.Execute("tap " + page.First(l => l.Contains("[Submit]")).Substring(0, 4).Trim());
            Assert.True(host.WaitFor(() => host.CurrentPage is TopLevelPage));
        }
    }
}
