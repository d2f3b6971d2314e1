using System.Xml.Linq;
using IntellHexCS16;
using LiquidTechnologies.XmlObjects;
using LiquidXmlObjects.GalneDex.Tns;
using PelveRa;

// Shows what a file for the Snap Signal tools holds:
//   FileTools <file.hex> [out.hex]  prints the image size and writes the image back out as Intel HEX
//   FileTools <chips.xml>           lists the boot loader chips
//   FileTools <device MODD file>    prints the device header items and the data items
if (args.Length == 0)
{
    Console.WriteLine("usage: FileTools <file.hex> [out.hex] | <chips.xml> | <MODD file>");
    return 1;
}
string path = args[0];
if (Path.GetExtension(path).Equals(".hex", StringComparison.OrdinalIgnoreCase))
{
    var hex = new IntelHex16();
    string outPath = args.Length > 1 ? args[1] : Path.ChangeExtension(path, ".out.hex");
    if (!hex.ParseIntelHexStream(ref path, 1) || !hex.BuildIntelHexStream(ref outPath))
    {
        Console.WriteLine($"{path}: not read or written ({hex.ClassException?.Message})");
        return 1;
    }
    Console.WriteLine($"{path}: {hex.ByteArray.Length} bytes, written to {outPath}");
}
else if (XDocument.Load(path).Root.Name.LocalName == "Modd")
{
    ModdElm modd = new LxSerializer<ModdElm>().Deserialize(path);
    foreach (var item in modd.Settings?.Deviceheader?.Devicehdritems ?? new())
        Console.WriteLine($"header  {item.Id,-12} {item.Name} ({item.Datatype}) at {item.ModbusAddr}");
    foreach (var group in modd.Dataitemss)
        foreach (var item in group.Dataitems)
            Console.WriteLine($"{group.Name,-7} {item.Id,-12} {item.Name} at {item.ModbusAddr}, {item.Numregs} reg(s)");
}
else
{
    var chips = new XMLToBootLoaders(path);
    if (chips.ExceptionsCaughtOnLoad != null)
        Console.WriteLine($"{path}: load stopped: {chips.ExceptionsCaughtOnLoad.Message}");
    foreach (BootLoaderInformation chip in chips.BootLoaders?.Values ?? Enumerable.Empty<BootLoaderInformation>())
        Console.WriteLine($"{chip.PartNumber} {chip.ChipName}: firmware 0x{chip.MinFWAddress:X}-0x{chip.MaxFWAddress:X}, "
            + $"EEPROM 0x{chip.MinEEPAddress:X}-0x{chip.MaxEEPAddress:X}, blocks of {chip.Blocksize}");
}
return 0;
