/*
 * Drives the boot-load page end to end through the console host and the device on the serial line.
 * It covers getting bootloader settings, reading versions from files and from the device, reading
 * images back to files, writing new images with progress, and the traffic list. BootPage connects,
 * opens the page and exposes its view model. Run executes one command on the UI thread, answers
 * any file picker, and waits until the progress bar is hidden, so each step ends before the next
 * starts. Seed loads an image into the device before a read, and Dispose sends ExitBootProgram so
 * the next test finds the device in its application.
 */
using System.Text;
using System.Windows.Input;
using CommsLibNetX;
using FenreRel;
using IntellHexCS16;
using MauiHost;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The boot-load page as MauiProgram builds it, on the console host, opened from the top page after
    /// connecting, against the device stand-in.
    /// </summary>
    public class BootPage : IDisposable
    {
        /// <summary>
        /// The host writes to a StringWriter that is never read here; tests inspect the screen
        /// through CurrentPage and Render instead.
        /// </summary>
        public readonly ConsoleHost Host = new ConsoleHost(new StringWriter());
        public readonly BootLoadVM VM;

        /// <summary>
        /// Every BootPage connects afresh from the start page, so each test begins on a newly
        /// opened boot-load page.
        /// </summary>
        public BootPage(bool singleWire = false)
        {
            Host.Start();
            if (singleWire)
            {
                // Sends the check command for the line showing the unticked box, so single-wire is
                // set before Submit.
                Tap("check [ ]", "check");
            }
            Tap("[Submit]");
            // Navigation completes asynchronously, so each tap is followed by a wait until the
            // expected page is current before the next tap.
            Assert.True(Host.WaitFor(() => Host.CurrentPage is TopLevelPage));
            Tap("tplIbtnBootload");
            Assert.True(Host.WaitFor(() => Host.CurrentPage is BootloadPg));
            // The view model is read on the dispatcher because the page belongs to the UI thread.
            VM = Host.Dispatcher.Invoke(() => (BootLoadVM)Host.CurrentPage.BindingContext);
        }

        /// <summary>
        /// Builds a host command from a verb and the line that AppTests.Line finds for the text,
        /// for example "tap" with the line of "[Submit]".
        /// </summary>
        public void Tap(string text, string command = "tap") => Host.Execute(command + " " + AppTests.Line(Host, text));

        /// <summary>
        /// Runs a command of the page on the UI thread, answers its file picker with the path if one is
        /// given, and waits until the work is done.
        /// </summary>
        public void Run(ICommand command, string path = null)
        {
            // Execute only starts the work. The next host input is the path, as the reply to a
            // file picker, or "show" when no picker is expected.
            Host.Dispatcher.Invoke(() => command.Execute(null));
            Host.Execute(path ?? "show");
            // A command counts as finished once the progress bar is hidden; 30000 is passed as the
            // wait limit, because reads and writes of whole images take a while.
            Assert.True(Host.WaitFor(() => !VM.ShowBTLoadProgBar, 30000));
        }

        /// <summary>
        /// Takes the device out of the boot program that Get settings leaves it in, for the tests that follow.
        /// </summary>
        public void Dispose()
        {
            Comms comms = SerialLineTests.Line();
            // The exit frame goes out over its own Comms line rather than through the page.
            comms.SyncTXRX(new List<IMessage> { SerialLineTests.Boot(comms, ExtendedBannerBus.Commands.ExitBootProgram) });
        }

        /// <summary>
        /// An Intel HEX file of the image, in the working folder.
        /// </summary>
        public static string HexFile(string name, byte[] image)
        {
            // The name is turned into a full path in the working folder; BuildIntelHexStream takes
            // the path by ref, and its value after the call is what gets returned.
            string path = Path.GetFullPath(name);
            Assert.True(new IntelHex16 { ByteArray = image }.BuildIntelHexStream(ref path));
            return path;
        }
    }

    [Collection("SerialLine")]
    public class BootloadTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test opens its own page, and Dispose
        /// exits the boot program after it.
        /// </summary>
        private readonly BootPage _page = new BootPage();

        public void Dispose() => _page.Dispose();

        /// <summary>
        /// Two blocks; the version (ascii "Vn.2" at 16 of block 0, or bin n.2.3.4 at 0 of the EEPROM's block 0) in it.
        /// </summary>
        private static byte[] Image(bool eeprom, int n)
        {
            // The image is 256 bytes, two 128-byte blocks, where byte i holds i*n truncated to a
            // byte; for n=7, byte 3 is 21 and byte 40 is 280 & 0xFF = 24. The version is then
            // copied over it: "Vn.2" with a zero at offset 16, or n,2,3,4 at offset 0.
            byte[] image = Enumerable.Range(0, 256).Select(i => (byte)(i * n)).ToArray();
            (eeprom ? new byte[] { (byte)n, 2, 3, 4 } : Encoding.ASCII.GetBytes($"V{n}.2\0")).CopyTo(image, eeprom ? 0 : 16);
            return image;
        }

        /// <summary>
        /// Gives the stand-in the image from block 0, in the library's own boot frames.
        /// </summary>
        private static void Seed(ExtendedBannerBus.Commands write, byte[] image)
        {
            // Enters the boot program, writes one frame per 128-byte block, then exits, all in one
            // SyncTXRX batch.
            Comms comms = SerialLineTests.Line();
            List<IMessage> msgs = new List<IMessage> { SerialLineTests.Boot(comms, ExtendedBannerBus.Commands.AppJumpToBootProg) };
            // Each frame's data is the block number, a zero byte, then that block's 128 bytes; a
            // 256-byte image gives blocks 0 and 1.
            msgs.AddRange(Enumerable.Range(0, image.Length / 128).Select(n => SerialLineTests.Boot(comms, write, new byte[] { (byte)n, 0 }.Concat(image.Skip(n * 128).Take(128)).ToArray())));
            msgs.Add(SerialLineTests.Boot(comms, ExtendedBannerBus.Commands.ExitBootProgram));
            comms.SyncTXRX(msgs);
            // Every frame must get Success back; otherwise later reads would be compared against
            // an unseeded device.
            Assert.All(msgs, m => Assert.Equal(Comms.Errors.Success, m.RXStatus));
        }

        private static byte[] Parse(string name)
        {
            IntelHex16 hex = new IntelHex16();
            string path = Path.GetFullPath(name);
            // 128 is passed as the block size to the parser.
            Assert.True(hex.ParseIntelHexStream(ref path, 128));
            return hex.ByteArray;
        }

        [Fact]
        public void GetSettingsShowsThePartNumberAndNoCommandThrowsBeforeIt()
        {
            // Both file commands run before Get settings, while no chip is known yet.
            string file = BootPage.HexFile("settings.hex", Image(false, 1));
            _page.Run(_page.VM.GetFWVersFromFileCMD, file);
            _page.Run(_page.VM.GetEEVersFromFileCMD, file);
            // Dispatcher.Errors must still be empty after the two file commands, so neither one
            // raised on the UI thread without settings.
            Assert.Empty(_page.Host.Dispatcher.Errors);

            _page.Run(_page.VM.GetBootloaderSettingsCMD);
            // The device reports 70001, and the chip list has that part, so CurrentBootloader
            // carries the same number.
            Assert.Equal(70001, _page.VM.DevicePartNum);
            Assert.Equal(70001, _page.VM.Bootloader.CurrentBootloader.PartNumber);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FirmwareOrEEPROMVersionReadFileVersionAndWrite(bool eeprom)
        {
            BootLoadVM vm = _page.VM;
            // The firmware case writes version 7 with WriteAppMem, and the EEPROM case writes it
            // with WriteAuxNVM.
            Seed(eeprom ? ExtendedBannerBus.Commands.WriteAuxNVM : ExtendedBannerBus.Commands.WriteAppMem, Image(eeprom, 7));
            _page.Run(eeprom ? vm.GetEEVersFromDevCMD : vm.GetFWVersFromDevCMD);
            Assert.Equal(eeprom ? "7.2.3.4" : "V7.2", eeprom ? vm.EEVersFromDev_txt : vm.FWVersFromDev_txt);

            ICommand read = eeprom ? vm.ReadEEFileFromDevCMD : vm.ReadFWFileFromDevCMD;
            string readFile = eeprom ? "eeprom.eep" : "hexfile.hex";
            // The read saves to the fixed name in readFile, and the status text reports it.
            _page.Run(read);
            Assert.Equal("Success: " + readFile, eeprom ? vm.EEFileRead_txt : vm.FWFileRead_txt);
            byte[] image = Parse(readFile);
            // The whole area is read back, 0x400 bytes for EEPROM and 0x2000 for firmware; only
            // the first 256 bytes, the seeded ones, are compared.
            Assert.Equal(eeprom ? 0x400 : 0x2000, image.Length);
            Assert.Equal(Image(eeprom, 7), image.Take(256));

            string file = BootPage.HexFile(eeprom ? "new.eep" : "new.hex", Image(eeprom, 9));
            _page.Run(eeprom ? vm.GetEEVersFromFileCMD : vm.GetFWVersFromFileCMD, file);
            Assert.Equal(eeprom ? "9.2.3.4" : "V9.2", eeprom ? vm.EEFileVers_txt : vm.FWFileVers_txt);

            List<(int, string)> progress = new List<(int, string)>();
            // Records the progress value and text at every property change, to check each step of
            // the write.
            vm.PropertyChanged += (s, e) => progress.Add((vm.BtLoadProgBarVal, vm.ProgText));
            _page.Run(eeprom ? vm.WriteEEFileToDevCMD : vm.WriteFWFileToDevCMD, file);
            Assert.Equal("Success: " + Path.GetFileName(file), eeprom ? vm.EEWriteFile_txt : vm.FWWriteFile_txt);
            // With two blocks, block 1 of 2 reports 50 and block 2 of 2 reports 100; the last
            // change resets to 0 and empty text.
            Assert.Contains((50, "Writing block 1 of 2"), progress);
            Assert.Contains((100, "Writing block 2 of 2"), progress);
            Assert.Equal((0, ""), progress.Last());

            // Reading again proves the device now holds the version 9 image.
            _page.Run(read);
            Assert.Equal(Image(eeprom, 9), Parse(readFile).Take(256));
        }

        [Fact]
        public void AfterGetSettingsTheDeviceGoesBackToItsApplicationForAllParamsRead()
        {
            // After Get settings and Back, the device must have left the boot program, or All
            // params could not read values from it.
            _page.Run(_page.VM.GetBootloaderSettingsCMD);
            _page.Tap("[Back]");
            Assert.True(_page.Host.WaitFor(() => _page.Host.CurrentPage is TopLevelPage));
            Thread.Sleep(1100);
            _page.Tap("tplIbtnAllParams");
            Assert.True(_page.Host.WaitFor(() => _page.Host.CurrentPage is AllParams));
            _page.Tap("[Read]");
            var main = _page.Host.Dispatcher.Invoke(() => (FenreRel.ViewModels.MainViewModel)Shell.Current.BindingContext);
            // The Read button is shown again once reading ends, and by then every row must hold a
            // value.
            Assert.True(_page.Host.WaitFor(() => main.ShowReadButton, 15000));
            Assert.DoesNotContain(main.AllParamsData, r => r.Value == null);
        }

        [Fact]
        public void TrafficListCopiesTheLogWhileTheCommsThreadsAddToIt()
        {
            // The traffic view model is built on the UI thread, and its refresh runs on this
            // thread while another task adds 20000 lines to the comms buffer.
            var watcher = _page.Host.Dispatcher.Invoke(() => new FenreRel.ViewModels.TrafficWatchVM());
            Comms comms = _page.Host.Dispatcher.Invoke(() => ((FenreRel.ViewModels.MainViewModel)Shell.Current.BindingContext).CommsIfc);
            Task adds = Task.Run(() => Enumerable.Range(0, 20000).ToList().ForEach(n => comms.AddToCommsBuffer("line " + n)));
            // Refreshing repeatedly for as long as lines are being added makes copying the log
            // overlap with adding to it.
            while (!adds.IsCompleted)
            {
                Assert.NotNull(_page.VM.TrafficData);
                watcher.RefreshCommsLogCMD.Execute(null);
            }
            // Once adding is done, the boot page's list holds all 20000 added lines.
            Assert.Equal(20000, _page.VM.TrafficData.Count(l => l.StartsWith("line ")));
        }

        [Fact]
        public void TrafficListShowsTheBootTrafficAndBackStopsItsTimer()
        {
            _page.Run(_page.VM.GetBootloaderSettingsCMD);
            // The rendered screen must show a logged send line from the Get settings traffic.
            Assert.True(_page.Host.WaitFor(() => _page.Host.Render().Any(l => l.Contains("- Entering SerialTX. Sending: f440260000a5fe"))));

            _page.Tap("[Back]");
            Assert.True(_page.Host.WaitFor(() => _page.Host.CurrentPage is TopLevelPage));
            // Counts only TrafficData changes. Any change within 1200 after leaving would mean the
            // page's refresh timer still runs.
            int refreshes = 0;
            _page.VM.PropertyChanged += (s, e) => refreshes += e.PropertyName == nameof(BootLoadVM.TrafficData) ? 1 : 0;
            Thread.Sleep(1200);
            Assert.Equal(0, refreshes);
        }
    }

    /// <summary>
    /// Runs with the stand-in echoing and reporting part number 12345, which the chip list lacks
    /// (serial-line.sh --echo --part 12345).
    /// </summary>
    [Collection("SerialLine")]
    [Trait("Line", "Echo")]
    public class BootloadOtherChipTests
    {
        [Fact]
        public void GetSettingsFindsNoChipSoWritesOnlyClearTheBusyStateAndReadFails()
        {
            using BootPage page = new BootPage(singleWire: true);
            // The device reports 12345, which the chip list lacks, so CurrentBootloader keeps
            // PartNumber 0.
            page.Run(page.VM.GetBootloaderSettingsCMD);
            Assert.Equal(12345, page.VM.DevicePartNum);
            Assert.Equal(0, page.VM.Bootloader.CurrentBootloader.PartNumber);

            // A 256-byte image of zeros is used, since its content is never written.
            string file = BootPage.HexFile("other.hex", new byte[256]);
            page.Run(page.VM.WriteFWFileToDevCMD, file);
            page.Run(page.VM.WriteEEFileToDevCMD, file);
            // Neither write sets its status text, so both stay null.
            Assert.Null(page.VM.FWWriteFile_txt ?? page.VM.EEWriteFile_txt);
            page.Run(page.VM.ReadFWFileFromDevCMD);
            // The read fails with "Failed Read" and still hides the progress bar.
            Assert.Equal("Failed Read", page.VM.FWFileRead_txt);
            Assert.False(page.VM.ShowBTLoadProgBar);
            List<string> log = page.Host.Dispatcher.Invoke(() => ((FenreRel.ViewModels.MainViewModel)Shell.Current.BindingContext).CommsIfc.CommsBuffer.ToList());
            // No send starting f44021, the WriteAppMem frame start shown in FrameTests, or f44023
            // may appear in the comms log.
            Assert.DoesNotContain(log, l => l.Contains("Sending: f44021") || l.Contains("Sending: f44023"));
            Assert.Empty(page.Host.Dispatcher.Errors);
        }
    }
}
