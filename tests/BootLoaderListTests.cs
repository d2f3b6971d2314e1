/*
 * Checks that XMLToBootLoaders turns a chip list XML file into BootLoaderInformation entries keyed
 * by part number. It also checks that a load failure is recorded instead of thrown, and that the
 * older element layout converts into one that loads. Each test builds chips with NewChip or Chip,
 * writes them into a per-test temporary folder with Save, and loads the file through the
 * constructor; Dispose deletes the folder. Sizes and addresses are written as hex text and
 * asserted as parsed numbers, while blocks, indexes and counts are written as decimal integers.
 */
using System.Xml.Linq;
using PelveRa;
using Xunit;

namespace Tests
{
    public class BootLoaderListTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own folder and
        /// the fixed names chips.xml and new.xml never collide between tests.
        /// </summary>
        private readonly string dir = Directory.CreateTempSubdirectory().FullName;

        /// <summary>
        /// The recursive delete removes the written XML files together with the folder.
        /// </summary>
        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// Builds one chip element whose children are named and ordered as given; each value is
        /// written as its text, so ints come out as decimal and strings are kept as they are.
        /// </summary>
        private static XElement Chip(params (string Name, object Value)[] values) =>
            new XElement("chip", values.Select(v => new XElement(v.Name, v.Value)));

        /// <summary>
        /// Builds a complete chip in the current layout. Skip names one element to leave out; the
        /// empty default matches no name, so nothing is dropped.
        /// </summary>
        private static XElement NewChip(int partNumber, int blocksize, string format, string skip = "") => Chip(new[] {
            ("part_number", (object)partNumber), ("name", "Chip" + partNumber), ("firmware_size", "1A000"),
            ("min_firmware_address", "800"), ("max_firmware_adress", "197FF"), ("eeprom_size", "400"),
            ("min_ee_address", "10"), ("max_ee_address", "40F"), ("blocksize", blocksize),
            ("hex_ver_block", 3), ("hex_ver_index", 20), ("hex_ver_format", format),
            ("ee_ver_block", 1), ("ee_ver_index", 4), ("ee_ver_format", format),
            ("ee_part_num_bytes", 4), ("bootloading_timeout", 3000), ("is_framework_software", "true") }
            .Where(v => v.Item1 != skip).ToArray());

        /// <summary>
        /// Writes all chips under a single chips root; a second call in the same test overwrites
        /// the same file.
        /// </summary>
        private string Save(params XElement[] chips)
        {
            string path = Path.Combine(dir, "chips.xml");
            new XElement("chips", chips).Save(path);
            return path;
        }

        [Fact]
        public void ChipFileLoadsEveryChipWithItsValues()
        {
            // The two chips differ in blocksize and format, which shows that each entry keeps its
            // own values.
            var list = new XMLToBootLoaders(Save(NewChip(1234, 128, "ascii"), NewChip(77, 64, "bin")));

            // Null means no exception was caught while loading the file.
            Assert.Null(list.ExceptionsCaughtOnLoad);
            BootLoaderInformation a = list.BootLoaders[1234], b = list.BootLoaders[77];
            // Hex text is parsed as hex: "1A000" gives 0x1A000 and "800" gives 0x800, while
            // blocksize 128 and the indexes stay decimal.
            Assert.Equal(("Chip1234", 0x1A000, 0x800, 0x197FF), (a.ChipName, a.FirmwareSize, a.MinFWAddress, a.MaxFWAddress));
            Assert.Equal((0x400, 0x10, 0x40F), (a.EEPSize, a.MinEEPAddress, a.MaxEEPAddress));
            Assert.Equal((128, 3, 20, 1, 4), (a.Blocksize, a.HexVersionBlock, a.HexVersionIndex, a.EEPROMVersionBlock, a.EEPROMVersionIndex));
            Assert.Equal((4, 3000, true), (a.EEPROMPartNumberBytes, a.BootloadingTimeout, a.IsFrameworkSoftware));
            // The format text "ascii" maps to VersionFormat.ascii for both the hex version and the
            // EEPROM version.
            Assert.Equal((VersionFormat.ascii, VersionFormat.ascii), (a.HexVersionFormat, a.EEPROMVersionFormat));
            Assert.Equal((64, VersionFormat.bin, VersionFormat.bin), (b.Blocksize, b.HexVersionFormat, b.EEPROMVersionFormat));
        }

        [Fact]
        public void MissingElementIsKeptAsTheLoadError()
        {
            // Chip 77 is written without its blocksize element, while chip 1234 is complete.
            var list = new XMLToBootLoaders(Save(NewChip(1234, 128, "ascii"), NewChip(77, 64, "bin", skip: "blocksize")));

            // The loader keeps the caught exception in a property instead of throwing it; a
            // missing element surfaces as ArgumentOutOfRangeException.
            Assert.IsType<ArgumentOutOfRangeException>(list.ExceptionsCaughtOnLoad);
            // The chip whose load failed is not added to the dictionary.
            Assert.False(list.BootLoaders.ContainsKey(77));
        }

        [Fact]
        public void OldFormatFileConvertsToOneThatLoads()
        {
            // The old layout uses other element names (min_firmware, rf_block_num, blck_size and
            // so on) and has no format, timeout or framework elements at all.
            string oldFile = Save(Chip(("part_number", 55), ("name", "Old"), ("firmware_size", "8000"), ("min_firmware", "0"),
                ("max_firmware", "7FFF"), ("eeprom_size", "200"), ("min_ee", "0"), ("max_ee", "1FF"), ("rf_block_num", 2),
                ("rf_block_index", 8), ("ee_block_num", 1), ("ee_block_index", 6), ("blck_size", 128)));
            string newFile = Path.Combine(dir, "new.xml");

            // The conversion runs on an instance built without a file; it reads oldFile and writes
            // newFile, which is then loaded like any current file.
            new XMLToBootLoaders().OldFormatToNewFormat(oldFile, newFile);
            var list = new XMLToBootLoaders(newFile);

            Assert.Null(list.ExceptionsCaughtOnLoad);
            BootLoaderInformation c = list.BootLoaders[55];
            // Values carry over: "8000" becomes 0x8000, "1FF" becomes 0x1FF, and blck_size becomes
            // Blocksize 128.
            Assert.Equal(("Old", 0x8000, 0x7FFF, 0x200, 0x1FF, 128), (c.ChipName, c.FirmwareSize, c.MaxFWAddress, c.EEPSize, c.MaxEEPAddress, c.Blocksize));
            // The rf_block values become the hex version block and index. With no format in the
            // old file, the converted chip gets ascii.
            Assert.Equal((2, 8, 1, 6, VersionFormat.ascii), (c.HexVersionBlock, c.HexVersionIndex, c.EEPROMVersionBlock, c.EEPROMVersionIndex, c.HexVersionFormat));
        }
    }
}
