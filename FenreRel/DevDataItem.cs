/*
 * Describes one device data item as a table row: identity, value and units, Modbus address and
 * register count, access, endianness, limits, scale, bit position and display format, plus the
 * data types it references and its single-value lookups.
 */
using System.Collections.Generic;

namespace FenreRel;

//single row of table
public class DevDataItem
{
    public string ID { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string Value { get; set; }

    public string Units { get; set; }
    public uint ModbusAddr { get; set; }
    public string AccessRights { get; set; }
    public string AccessLevel { get; set; }
    public string Endian { get; set; }
    public double MaxVal { get; set; }
    public double MinVal { get; set; }

    public double ScaleFactor { get; set; }


    public List<DataTypeRef> DataTypes { get; set; }


    public ushort BitLen { get; set; }
    public ushort NumRegs { get; set; }
    public int BitPos { get; set; }
    public string DispFormat { get; set; }
    public Dictionary<string, int> SingleValuesDict { get; set; }
    public List<string> SingleValDispStrs { get; set; }
    public string GroupName { get; set; }

    /// <summary>
    /// All three collections start empty, so the item can be filled without null checks.
    /// </summary>
    public DevDataItem()
    {
        SingleValuesDict = new Dictionary<string, int>();
        SingleValDispStrs = new List<string>();
        DataTypes = new List<DataTypeRef>();
    }

    ~DevDataItem()
    {
        ;
    }
}
