// Stand-in for the LiquidTechnologies XmlObjects runtime: reads an object model by its Lx attributes.
using System.Collections;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using LiquidTechnologies.XmlObjects.Attribution;
using LiquidTechnologies.XmlObjects.Runtime;

namespace LiquidTechnologies.XmlObjects
{
    /// <summary>
    /// Loads an XML document into an object model of type T. Classes give the element
    /// names, properties with LxAttribute the attributes, properties with LxElementRef the children
    /// (a List property holds repeated children, in document order).
    /// </summary>
    public class LxSerializer<T> where T : LxBase
    {
        public T Deserialize(string filename)
        {
            using var reader = File.OpenText(filename);
            return Deserialize(reader);
        }

        public T Deserialize(TextReader reader)
        {
            return (T)Read(XDocument.Load(reader).Root, typeof(T));
        }

        private static XName ElementName(Type type)
        {
            var def = type.GetCustomAttribute<LxSimpleElementDefinitionAttribute>();
            return XName.Get(def.Name, def.Namespace);
        }

        /// <summary>
        /// The mapped properties of a class, in the order they are declared.
        /// </summary>
        private static IEnumerable<PropertyInfo> Properties(Type type) => type.GetProperties().OrderBy(p => p.MetadataToken);

        private static object Read(XElement element, Type type)
        {
            var obj = Activator.CreateInstance(type);
            foreach (var prop in Properties(type))
            {
                var attr = prop.GetCustomAttribute<LxAttributeAttribute>();
                if (attr != null)
                {
                    var xattr = element.Attribute(XName.Get(attr.Name, attr.Namespace));
                    if (xattr != null)
                        prop.SetValue(obj, Parse(xattr.Value, attr.XsdType));
                }
                else if (prop.IsDefined(typeof(LxElementRefAttribute)))
                {
                    var list = prop.GetValue(obj) as IList;
                    var itemType = list != null ? prop.PropertyType.GetGenericArguments()[0] : prop.PropertyType;
                    foreach (var child in element.Elements(ElementName(itemType)))
                    {
                        if (list == null)
                        {
                            prop.SetValue(obj, Read(child, itemType));
                            break;
                        }
                        list.Add(Read(child, itemType));
                    }
                }
            }
            return obj;
        }

        private static object Parse(string text, XsdType type) => type switch
        {
            XsdType.XSD_boolean => XmlConvert.ToBoolean(text),
            XsdType.XSD_dateTime => LxDateTime.Parse(text),
            XsdType.XSD_double => XmlConvert.ToDouble(text),
            XsdType.XSD_float => XmlConvert.ToSingle(text),
            XsdType.XSD_unsignedByte => XmlConvert.ToByte(text),
            XsdType.XSD_unsignedShort => XmlConvert.ToUInt16(text),
            XsdType.XSD_unsignedInt => XmlConvert.ToUInt32(text),
            _ => text,
        };
    }
}
