/*
 * Describes one field of a record type: bit offset, name, description, data type id and read/write
 * text.
 */
namespace FenreRel;

public class RecordItem
{
    public int BitOffset { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string DataTypeRef { get; set; }

    public string ReadWrite { get; set; }
}
