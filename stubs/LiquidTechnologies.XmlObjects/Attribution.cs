// Stand-in for the LiquidTechnologies XmlObjects runtime: the attributes that map classes and properties to XML.
using LiquidTechnologies.XmlObjects.Runtime;

namespace LiquidTechnologies.XmlObjects.Attribution
{
    public enum ElementScopeType
    {
        Global,
        Local,
    }

    /// <summary>
    /// The element name and namespace of a class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class LxSimpleElementDefinitionAttribute : Attribute
    {
        public LxSimpleElementDefinitionAttribute(string name, string ns, ElementScopeType scope)
        {
            Name = name;
            Namespace = ns;
            Scope = scope;
        }

        public string Name { get; }
        public string Namespace { get; }
        public ElementScopeType Scope { get; }
    }

    /// <summary>
    /// Maps a property to an XML attribute, read and written as the given XSD type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class LxAttributeAttribute : Attribute
    {
        public LxAttributeAttribute(string name, string ns, LxValueType valueType, XsdType xsdType)
        {
            Name = name;
            Namespace = ns;
            ValueType = valueType;
            XsdType = xsdType;
        }

        public string Name { get; }
        public string Namespace { get; }
        public LxValueType ValueType { get; }
        public XsdType XsdType { get; }
        public bool Required { get; set; }
    }

    /// <summary>
    /// Maps a property to child elements; the element name comes from the property's class (or list item class).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class LxElementRefAttribute : Attribute
    {
        public LxElementRefAttribute(int index)
        {
            Index = index;
        }

        public int Index { get; }
        public int MinOccurs { get; set; }
        public int MaxOccurs { get; set; }
    }
}
