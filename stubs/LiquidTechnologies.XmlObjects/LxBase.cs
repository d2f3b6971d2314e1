// Stand-in for the LiquidTechnologies XmlObjects runtime: the base class and the dateTime value of the object model.
using System.Xml;

namespace LiquidTechnologies.XmlObjects
{
    /// <summary>
    /// Base of every element class. The shape of an element is read from its attributes.
    /// </summary>
    public abstract class LxBase
    {
    }

    /// <summary>
    /// An XSD dateTime value. It keeps the kind of the text it came from (no zone, Z or local).
    /// </summary>
    public readonly struct LxDateTime
    {
        public LxDateTime(DateTime value)
        {
            Value = value;
        }

        public DateTime Value { get; }

        public static LxDateTime Parse(string text) => new LxDateTime(XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind));
    }
}
