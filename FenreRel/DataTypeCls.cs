/*
 * Describes one data type: its id, name, kind, bit length and encoding, with lists of named single
 * values, value ranges and record fields.
 */
using System.Collections.Generic;

namespace FenreRel;


public class DataTypeCls
{
    public string Id { get; set; }
    public string Name { get; set; }
    public string Type { get; set; }
    public string Description { get; set; }
    public int BitLen { get; set; }
    public string Encoding { get; set; }

    public List<SingleValue> SingleValues { get; set; }
    public List<ValueRange> ValueRanges { get; set; }
    public List<RecordItem> RecordItems { get; set; }

    /// <summary>
    /// All three lists start empty, so a new type can be filled without null checks.
    /// </summary>
    public DataTypeCls()
    {
        SingleValues = new List<SingleValue>();
        ValueRanges = new List<ValueRange>();
        RecordItems = new List<RecordItem>();
    }
}
