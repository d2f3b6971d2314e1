using System.IO.Ports;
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

        /// <summary>The number of the first line of the host's current page that holds the text.</summary>
        public static int Line(ConsoleHost host, string text) =>
            int.Parse(host.Render().First(l => l.Contains(text) && !l.StartsWith("==")).Substring(0, 4));

        private int Line(string text) => Line(_host, text);

        private void Tap(string text) => _host.Execute("tap " + Line(text));

        private void Connect()
        {
            Tap("[Submit]");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is TopLevelPage));
        }

        /// <summary>Writes holding registers of the device stand-in from the test, through the app's Utils.</summary>
        private void Regs(uint addr, params ushort[] values) =>
            Assert.True(Utils.WriteModbus(VM.CommsIfc, SerialLineTests.Port, "19200", Parity.None, addr, (byte)values.Length, 1,
                                          values.SelectMany(v => new[] { (byte)(v >> 8), (byte)v }).ToList(), false));

        private int Reg(uint addr)
        {
            var reply = Utils.ReadModbus(VM.CommsIfc, SerialLineTests.Port, "19200", Parity.None, addr, 1, 1, false);
            return reply[3] << 8 | reply[4];
        }

        /// <summary>Taps a button of the config or all-params page and waits until the page is no longer busy.</summary>
        private void TapAndWait(string text)
        {
            Tap(text);
            Assert.True(_host.WaitFor(() => VM.ShowReadButton, 15000), text);
        }

        [Fact]
        public void ConnectPageListsTheSerialLineAndRefreshFindsItAgain()
        {
            Assert.Contains(_host.Render(), l => l.Contains("pick [/dev/ttyUSB0] of 0:/dev/ttyUSB0"));
            var vm = VM;
            _host.Dispatcher.Invoke(() => vm.SerialPortList = new());
            Assert.DoesNotContain(_host.Render(), l => l.Contains("0:/dev/ttyUSB0"));
            Tap("cdRefreshCommPorts");
            Assert.Contains(_host.Render(), l => l.Contains("pick [/dev/ttyUSB0] of 0:/dev/ttyUSB0"));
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

        /// <summary>9 is no device's; 257 is not a slave ID, though as a byte it would be the stand-in's 1.</summary>
        [Theory]
        [InlineData("9")]
        [InlineData("257")]
        public void SubmitWithAWrongSIDStaysOnTheConnectPage(string sid)
        {
            _host.Execute($"set {Line("entry [")} {sid}");
            Tap("[Submit]");
            Assert.True(_host.WaitFor(() => VM.ShowConnectButton && !VM.ConnectingToDev));
            Assert.IsType<ConnectDlg>(_host.CurrentPage);
            Assert.DoesNotContain(_host.Render(), l => l.Contains("[Submit] (disabled)"));
            Assert.Contains(VM.CommsIfc.CommsBuffer, l => l.Contains("no answer from SID " + sid));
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
        public void ConfigPageListsReadsWritesCheckedEntriesAndResets()
        {
            Connect();
            Regs(40001, 1, 5, 3);
            Tap("tplIbtnSetup");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is ConfigPage && VM.ConfigData.Count == 4));
            Assert.Equal(new[] { "Output Mode", "Brightness", "Flash Rate", "Serial Number" }, VM.ConfigData.Select(i => i.Name));
            TapAndWait("[Read]");
            Assert.Equal(new[] { "Steady", "5", "3", "0" }, VM.ConfigData.Select(i => i.Value));

            _host.Execute($"pick {Line("pick [Steady]")} 2");
            _host.Execute($"set {Line("Brightness") + 1} 55");
            _host.Execute($"set {Line("Flash Rate") + 1} 21");
            TapAndWait("[Write]");
            Assert.Equal(new[] { "Flash", "55", "3", "0" }, VM.ConfigData.Select(i => i.Value));
            Assert.Equal(new[] { 2, 55, 3 }, new[] { Reg(40001), Reg(40002), Reg(40003) });
            _host.Execute($"set {Line("Brightness") + 1} bright");
            TapAndWait("[Write]");
            Assert.Equal("55", VM.ConfigData[1].Value);
            Assert.Contains(VM.CommsIfc.CommsBuffer, l => l.Contains("Brightness \"bright\" is not a number"));

            Tap("[Factory Reset]");
            var busy = _host.Render();
            Assert.Contains(busy, l => l.Contains("busy..."));
            Assert.Contains(busy, l => l.Contains("[Read] (disabled)"));
            Assert.True(_host.WaitFor(() => VM.ShowReadButton, 15000));
            Assert.Equal(0, Reg(40002));
            Assert.Equal(new[] { "Off", "0", "0", "0" }, VM.ConfigData.Select(i => i.Value));

            Tap("[Adv Details]");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is AllParams));
            Tap("[Disconnect]");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is ConnectDlg));
            Assert.Empty(_host.Dispatcher.Errors);
        }

        [Fact]
        public void ConfigPageWritesTheEntriesBeforeAnyReadButNotAnEmptyOne()
        {
            Connect();
            Regs(40001, 1, 5, 3);
            Tap("tplIbtnSetup");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is ConfigPage && VM.ConfigData.Count == 4));
            _host.Execute($"pick {Line("pick [] of 0:Off")} 2");
            _host.Execute($"set {Line("Brightness") + 1} 55");
            TapAndWait("[Write]");
            Assert.Equal(new[] { 2, 55, 3 }, new[] { Reg(40001), Reg(40002), Reg(40003) });
            Assert.Equal(new[] { "Flash", "55", "3", "0" }, VM.ConfigData.Select(i => i.Value));
        }

        [Fact]
        public void DisconnectClosesTheLineSoFindSIDOpensItAnew()
        {
            Connect();
            Tap("tplIbtnSetup");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is ConfigPage));
            Tap("[Disconnect]");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is ConnectDlg));
            VM.CommsIfc.CommsBuffer.Clear();
            Tap("[Find SID]");
            Assert.True(_host.WaitFor(() => !VM.FindingSID));
            Assert.Contains(VM.CommsIfc.CommsBuffer, l => l.StartsWith("Opened "));
            Assert.DoesNotContain(VM.CommsIfc.CommsBuffer, l => l.Contains("while the port is open"));
        }

        [Fact]
        public void AllParamsWritesABitFieldBeforeAnyReadKeepingTheOtherBits()
        {
            Connect();
            Regs(40101, 2);
            Tap("tplIbtnAllParams");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is AllParams));
            _host.Execute($"pick {Line("pick [] of 0:Off")} 1");
            TapAndWait("[Write]");
            Assert.Equal(3, Reg(40101));
            Assert.Equal(new[] { "On", "On" }, VM.AllParamsData.Take(2).Select(r => r.Value));
        }

        [Fact]
        public void AllParamsGroupsShowsScaledBitAndTextValuesAndWritesChangedRows()
        {
            Connect();
            Regs(40101, 2, 2);
            Regs(40201, 215, 40, 1, 2);
            Tap("tplIbtnAllParams");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is AllParams));
            var texts = _host.Dispatcher.Invoke(() => _host.CurrentPage.GetVisualTreeDescendants().OfType<Label>().Select(l => l.Text).ToList());
            var order = new[] { "Outputs", "Light 1", "Colour", "Analog", "Temperature" }.Select(t => texts.IndexOf(t)).ToList();
            Assert.Equal(order.Order(), order);
            Assert.DoesNotContain(-1, order);
            TapAndWait("[Read]");
            Assert.Equal(new[] { "Off", "On", "Red", "21.5", "20", "65538" }, VM.AllParamsData.Select(r => r.Value));

            _host.Execute($"pick {Line("pick [Off]")} 1");
            _host.Execute($"set {Line("Level") + 1} 30");
            _host.Dispatcher.Invoke(() => VM.AllParamsData[3].Value = "99");
            TapAndWait("[Write]");
            Assert.Equal(new[] { 3, 215, 60 }, new[] { Reg(40101), Reg(40201), Reg(40202) });
            Assert.Equal(new[] { "On", "On", "Red", "21.5", "30", "65538" }, VM.AllParamsData.Select(r => r.Value));
            Assert.Empty(_host.Dispatcher.Errors);
        }

        [Fact]
        public void DemoPagePollsTheTableAndIndicatorsOnceAndUntilStopped()
        {
            Connect();
            Regs(40101, 1);
            Regs(40201, 100, 10, 0, 5);
            Tap("tplIbtnDemo");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is TableDemoPage));
            Assert.Contains(_host.Render(), l => l.Contains("[Stop Polling] (disabled)"));
            Tap("[Poll Once]");
            Assert.True(_host.WaitFor(() => VM.TableData[0].Value != null));
            Assert.Equal(new[] { "10", "5", "5" }, VM.TableData.Select(r => r.Value));
            Assert.Equal(new[] { Colors.Green, Colors.Gray }, VM.IndData.Select(i => ((SolidColorBrush)i.FillColor).Color));

            Tap("[Start Polling]");
            var polling = _host.Render();
            Assert.Contains(polling, l => l.Contains("[Start Polling] (disabled)"));
            Assert.DoesNotContain(polling, l => l.Contains("[Poll Once]") || l.Contains("[Stop Polling] (disabled)"));
            var table = VM.TableData;
            Assert.True(_host.WaitFor(() => VM.TableData != table));
            table = VM.TableData;
            Assert.True(_host.WaitFor(() => VM.TableData != table));
            Tap("[Stop Polling]");
            Thread.Sleep(1500);
            table = VM.TableData;
            Thread.Sleep(1500);
            Assert.Same(table, VM.TableData);
            Assert.Contains(_host.Render(), l => l.Contains("[Stop Polling] (disabled)"));
            Assert.Empty(_host.Dispatcher.Errors);
        }

        [Fact]
        public void BackFromTheDemoPageStopsPollingBeforeAnotherPageReads()
        {
            Connect();
            Regs(40201, 237, 40);
            Tap("tplIbtnDemo");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is TableDemoPage));
            Tap("[Start Polling]");
            Tap("[Back]");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is TopLevelPage));
            Tap("tplIbtnAllParams");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is AllParams));
            TapAndWait("[Read]");
            Assert.Equal(new[] { "23.7", "20" }, VM.AllParamsData.Skip(3).Take(2).Select(r => r.Value));
            var table = VM.TableData;
            Thread.Sleep(1200);
            Assert.Same(table, VM.TableData);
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
            _host.Execute("back");
            Assert.True(_host.WaitFor(() => _host.CurrentPage is AllParams));
            Assert.Empty(_host.Dispatcher.Errors);
        }
    }
}
