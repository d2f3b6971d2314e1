/*
 * Checks IntelHex16 in several ways. Hex built from bytes must parse back to the same bytes, and
 * an extended address record places data past a zero-filled gap. A bad checksum fails the parse,
 * and the XML form keeps bytes, EEPROM size and flag while XML of another shape is refused. A .bin
 * file must be written beside a parsed hex file. Input comes from files in a per-test temporary
 * folder, written with BootPage.HexFile, or from hex text in memory.
 */
using IntellHexCS16;
using Xunit;

namespace Tests
{
    public class IntelHexTests : IDisposable
    {
        private readonly string dir = Directory.CreateTempSubdirectory().FullName;

        public void Dispose() => Directory.Delete(dir, true);

        private static byte[] Data(int size)
        {
            var data = new byte[size];
            // The generator is seeded with the size, so the same size always gives the same bytes;
            // this is why Data(40) and Data(64) can be called twice and compared.
            new Random(size).NextBytes(data);
            return data;
        }

        [Theory]
        [InlineData(0x40A)]
        [InlineData(0x2000A)] // over 64 KiB: a full extra segment, then a short one
        public void BuiltHexParsesBackToTheSameBytes(int size)
        {
            byte[] data = Data(size);
            Stream stream = File.OpenRead(BootPage.HexFile(Path.Combine(dir, "img.hex"), data));
            var hex = new IntelHex16();

            // With block size 1, padding is to multiples of 2, which both even sizes already are,
            // so the parsed array must equal the data exactly.
            Assert.True(hex.ParseIntelHexStream(ref stream, 1));
            Assert.Equal(data, hex.ByteArray);
        }

        [Fact]
        public void ExtendedAddressPlacesDataPastAZeroFilledGap()
        {
            // The type 02 record sets segment 0x1000, a base of 0x1000*16 = 0x10000; the data
            // record then puts 0x55 at offset 0.
            Stream stream = new MemoryStream("""
                :020000021000EC
                :0100000055AA
                :00000001FF
                """u8.ToArray());
            var hex = new IntelHex16();

            Assert.True(hex.ParseIntelHexStream(ref stream, 1));
            // The single byte at 0x10000 needs 0x10001 bytes, which padding rounds up to 0x10002
            // for block size 1.
            Assert.Equal(0x10002, hex.ByteArray.Length); // padded to whole blocks of 2 * blockSize
            Assert.Equal(0x55, hex.ByteArray[0x10000]);
            Assert.All(hex.ByteArray.Take(0x10000), b => Assert.Equal(0, b));
        }

        [Fact]
        public void RecordWithWrongChecksumFailsTheParse()
        {
            // The record bytes 04+00+00+00+01+02+03+04 sum to 0x0E, so its checksum should be
            // 0xF2, not F3.
            Stream stream = new MemoryStream("""
                :0400000001020304F3
                :00000001FF
                """u8.ToArray());

            Assert.False(new IntelHex16().ParseIntelHexStream(ref stream, 1));
        }

        [Fact]
        public void XmlRoundTripKeepsBytesSizeAndFlag()
        {
            string xml = Path.Combine(dir, "img.xml");
            // Bytes, EEPROM size and flag are set through the initializer and written to XML
            // together.
            new IntelHex16 { ByteArray = Data(40), EepromSize = 512, GenericDx80Eep = true }.SerializeToXML(xml);

            IntelHex16 back = IntelHex16.DeserializeFromXML(xml);

            Assert.Equal(Data(40), back.ByteArray);
            Assert.Equal(512, back.EepromSize);
            Assert.True(back.GenericDx80Eep);
        }

        [Fact]
        public void XmlOfAnotherKindThrowsInvalidData()
        {
            string xml = Path.Combine(dir, "chips.xml");
            File.WriteAllText(xml, "<chips><chip /></chips>");

            // A file with a chips root is refused with InvalidDataException rather than read into
            // empty fields.
            Assert.Throws<InvalidDataException>(() => IntelHex16.DeserializeFromXML(xml));
        }

        [Fact]
        public void BinFileIsWrittenBesideTheParsedHexFile()
        {
            string path = BootPage.HexFile(Path.Combine(dir, "fw.hex"), Data(64));
            var hex = new IntelHex16();

            Assert.True(hex.ParseIntelHexStream(ref path, 1));
            // The .bin file is written from the parsed bytes, beside fw.hex under the same name.
            Assert.True(hex.binaryFileGenerator());
            Assert.Equal(Data(64), File.ReadAllBytes(Path.Combine(dir, "fw.bin")));
        }
    }
}
