// Stand-in for the LiquidTechnologies XmlObjects runtime: the value kinds the attributes name.
namespace LiquidTechnologies.XmlObjects.Runtime
{
    public enum LxValueType
    {
        Value,
    }

    public enum XsdType
    {
        XSD_string,
        XSD_boolean,
        XSD_dateTime,
        XSD_double,
        XSD_float,
        XSD_unsignedByte,
        XSD_unsignedShort,
        XSD_unsignedInt,
    }
}
