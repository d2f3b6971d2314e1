///****************************
/// 
/// This file contains object model definitions within a namespace based on the 'targetNamespace' of the XSD schema
/// 
///****************************



namespace LiquidXmlObjects.GalneDex.Tns
{
  using System; 
  using System.Collections.Generic;
  using LiquidTechnologies.XmlObjects;
  using LiquidTechnologies.XmlObjects.Attribution;
  using LiquidTechnologies.XmlObjects.Runtime;
  

  // LxModel - [{"name":"Modd","startType":1,"sType":0,"schemaGrouping":[{"uri":"http://www.zaldefen.com/MODD_v1.0","startType":1,"sType":14,"targetNamespace":true}],"useArrayModel":true}]
  [LxSimpleElementDefinitionAttribute("Modd", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Global)]
  public class ModdElm : LxBase
  {

    /// <summary>
    /// The root is the only class here declared with global scope; every nested class is declared
    /// local, so each one maps only to an element inside its parent. A new instance has all five
    /// attributes null. Seven of its eight child element properties are null, and the eighth,
    /// Dataitemss, is an empty list. Until a caller fills it in, the root carries no content.
    /// </summary>
    public ModdElm()
    {
    }
    
    
      /// <summary>
      /// The five root attributes take the first five member positions. The element reference
      /// indexes below therefore continue from 5 to 12, and inserting a member here shifts that
      /// running count.
      /// </summary>
      [LxAttribute("copyright", "", LxValueType.Value, XsdType.XSD_string)]
      public string Copyright { get; set; } // SType:String11
    
      /// <summary>
      /// This maps to an XSD dateTime through the library's LxDateTime rather than System.DateTime.
      /// Being nullable, it can stay unset, which a non-nullable date could not.
      /// </summary>
      [LxAttribute("timestamp", "", LxValueType.Value, XsdType.XSD_dateTime)]
      public LxDateTime? Timestamp { get; set; } // SType:String22
    
      /// <summary>
      /// This is a plain optional string. Null leaves it unset, and nothing in this class checks
      /// its content.
      /// </summary>
      [LxAttribute("filename", "", LxValueType.Value, XsdType.XSD_string)]
      public string Filename { get; set; } // SType:String11
    
      [LxAttribute("revision", "", LxValueType.Value, XsdType.XSD_string)]
      public string Revision { get; set; } // SType:String11
    
      [LxAttribute("author", "", LxValueType.Value, XsdType.XSD_string)]
      public string Author { get; set; } // SType:String11
    
    ///<summary> Element : 'Icon' </summary>
    [LxElementRef(5, MinOccurs = 0, MaxOccurs = 1)]
    public IconElm Icon { get; set; }// Element( SType:Aggregate15, Optional )
    
    ///<summary> Element : 'Deviceids' </summary>
    [LxElementRef(6, MinOccurs = 0, MaxOccurs = 1)]
    public DeviceidsElm Deviceids { get; set; }// Element( SType:Aggregate28, Optional )
    
    ///<summary> Element : 'Deviceinfo' </summary>
    [LxElementRef(7, MinOccurs = 0, MaxOccurs = 1)]
    public DeviceinfoElm Deviceinfo { get; set; }// Element( SType:Aggregate35, Optional )
    
    ///<summary> Element : 'Settings' </summary>
    [LxElementRef(8, MinOccurs = 0, MaxOccurs = 1)]
    public SettingsElm Settings { get; set; }// Element( SType:Aggregate82, Optional )
    
    ///<summary> Element : 'Datatypecollection' </summary>
    [LxElementRef(9, MinOccurs = 0, MaxOccurs = 1)]
    public DatatypecollectionElm Datatypecollection { get; set; }// Element( SType:Aggregate109, Optional )
    
    ///<summary> Starts Array - Element : 'Dataitems' </summary>
    [LxElementRef(10, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
    public List<DataitemsElm> Dataitemss { get; } = new List<DataitemsElm>(); // Element( SType:Aggregate148, Unbounded, Optional )
    
    ///<summary> Element : 'Uielements' </summary>
    [LxElementRef(11, MinOccurs = 0, MaxOccurs = 1)]
    public UielementsElm Uielements { get; set; }// Element( SType:Aggregate274, Optional )
    
    ///<summary> Element : 'Demo' </summary>
    [LxElementRef(12, MinOccurs = 0, MaxOccurs = 1)]
    public DemoElm Demo { get; set; }// Element( SType:Aggregate293, Optional )
    

    /// <summary>
    /// XML attribute names are case-sensitive. This class maps a capitalised "Name", while most
    /// sibling classes map a lowercase "name", so an icon element whose attribute is spelled in
    /// lowercase would leave Name null.
    /// </summary>
    [LxSimpleElementDefinitionAttribute("icon", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
    public class IconElm : LxBase
    {
      public IconElm()
      {
      }
    
    
      /// <summary>
      /// All four icon attributes are optional strings, so an icon element with no attributes maps
      /// to an instance whose properties are all null.
      /// </summary>
      [LxAttribute("id", "", LxValueType.Value, XsdType.XSD_string)]
      public string Id { get; set; } // SType:String11
    
      [LxAttribute("Name", "", LxValueType.Value, XsdType.XSD_string)]
      public string Name { get; set; } // SType:String11
    
      [LxAttribute("description", "", LxValueType.Value, XsdType.XSD_string)]
      public string Description { get; set; } // SType:String11
    
      [LxAttribute("filename", "", LxValueType.Value, XsdType.XSD_string)]
      public string Filename { get; set; } // SType:String11
    
    }

    /// <summary>
    /// This wrapper holds only the list of deviceid children. It has no attributes, so its single
    /// element reference is index 0. The list is get-only and starts empty: callers add to it
    /// rather than replace it, and it is never null.
    /// </summary>
    [LxSimpleElementDefinitionAttribute("deviceids", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
    public class DeviceidsElm : LxBase
    {
      public DeviceidsElm()
      {
      }
    
      ///<summary> Starts Array - Element : 'Deviceid' </summary>
      [LxElementRef(0, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
      public List<DeviceidElm> Deviceids { get; } = new List<DeviceidElm>(); // Element( SType:Aggregate29, Unbounded, Optional )
    

      /// <summary>
      /// Each deviceid carries a numeric value and a free-text type string. Both are optional and
      /// independent of each other.
      /// </summary>
      [LxSimpleElementDefinitionAttribute("deviceid", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
      public class DeviceidElm : LxBase
      {
        public DeviceidElm()
        {
        }
      
      
        /// <summary>
        /// This maps to XSD unsignedInt, held as uint?, with a range of 0 to 4294967295. Null means
        /// the attribute is unset, which is distinct from a value of 0.
        /// </summary>
        [LxAttribute("val", "", LxValueType.Value, XsdType.XSD_unsignedInt)]
        public uint? Val { get; set; } // SType:UnsignedInt9
      
        [LxAttribute("type", "", LxValueType.Value, XsdType.XSD_string)]
        public string Type { get; set; } // SType:String11
      
      }

    }

    /// <summary>
    /// This class has no attributes, so its four optional child references are numbered 0 to 3.
    /// Each child is a separate class that holds one string attribute. Any of them may be null
    /// independently.
    /// </summary>
    [LxSimpleElementDefinitionAttribute("deviceinfo", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
    public class DeviceinfoElm : LxBase
    {
      public DeviceinfoElm()
      {
      }
    
      ///<summary> Element : 'Category' </summary>
      [LxElementRef(0, MinOccurs = 0, MaxOccurs = 1)]
      public CategoryElm Category { get; set; }// Element( SType:Aggregate36, Optional )
      
      ///<summary> Element : 'Capabilities' </summary>
      [LxElementRef(1, MinOccurs = 0, MaxOccurs = 1)]
      public CapabilitiesElm Capabilities { get; set; }// Element( SType:Aggregate43, Optional )
      
      ///<summary> Element : 'Shortdesc' </summary>
      [LxElementRef(2, MinOccurs = 0, MaxOccurs = 1)]
      public ShortdescElm Shortdesc { get; set; }// Element( SType:Aggregate50, Optional )
      
      ///<summary> Element : 'Longdesc' </summary>
      [LxElementRef(3, MinOccurs = 0, MaxOccurs = 1)]
      public LongdescElm Longdesc { get; set; }// Element( SType:Aggregate57, Optional )
      

      /// <summary>
      /// This holds one optional string attribute, "cat". Its content is not constrained by this
      /// class.
      /// </summary>
      [LxSimpleElementDefinitionAttribute("category", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
      public class CategoryElm : LxBase
      {
        public CategoryElm()
        {
        }
      
      
        [LxAttribute("cat", "", LxValueType.Value, XsdType.XSD_string)]
        public string Cat { get; set; } // SType:String11
      
      }

      /// <summary>
      /// This holds one optional string attribute, "caps". It is kept as raw text, and nothing here
      /// splits or parses it.
      /// </summary>
      [LxSimpleElementDefinitionAttribute("capabilities", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
      public class CapabilitiesElm : LxBase
      {
        public CapabilitiesElm()
        {
        }
      
      
        [LxAttribute("caps", "", LxValueType.Value, XsdType.XSD_string)]
        public string Caps { get; set; } // SType:String11
      
      }

      /// <summary>
      /// This class has the same shape as LongdescElm, with one "desc" attribute. The two are still
      /// separate classes tied to their own element names, so an instance of one cannot be assigned
      /// where the other is expected.
      /// </summary>
      [LxSimpleElementDefinitionAttribute("shortdesc", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
      public class ShortdescElm : LxBase
      {
        public ShortdescElm()
        {
        }
      
      
        [LxAttribute("desc", "", LxValueType.Value, XsdType.XSD_string)]
        public string Desc { get; set; } // SType:String11
      
      }

      /// <summary>
      /// This mirrors ShortdescElm but maps to the "longdesc" element. Its "desc" attribute is
      /// likewise an optional string.
      /// </summary>
      [LxSimpleElementDefinitionAttribute("longdesc", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
      public class LongdescElm : LxBase
      {
        public LongdescElm()
        {
        }
      
      
        [LxAttribute("desc", "", LxValueType.Value, XsdType.XSD_string)]
        public string Desc { get; set; } // SType:String11
      
      }

    }

    /// <summary>
    /// The settings element can hold at most one deviceheader. With Deviceheader left null, it maps
    /// to an empty settings element.
    /// </summary>
    [LxSimpleElementDefinitionAttribute("settings", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
    public class SettingsElm : LxBase
    {
      public SettingsElm()
      {
      }
    
      ///<summary> Element : 'Deviceheader' </summary>
      [LxElementRef(0, MinOccurs = 0, MaxOccurs = 1)]
      public DeviceheaderElm Deviceheader { get; set; }// Element( SType:Aggregate83, Optional )
    

      /// <summary>
      /// This is a container for an unbounded list of header items. The list is get-only and
      /// initialised empty, so iterating it never needs a null check.
      /// </summary>
      [LxSimpleElementDefinitionAttribute("deviceheader", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
      public class DeviceheaderElm : LxBase
      {
        public DeviceheaderElm()
        {
        }
      
        ///<summary> Starts Array - Element : 'Devicehdritem' </summary>
        [LxElementRef(0, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
        public List<DevicehdritemElm> Devicehdritems { get; } = new List<DevicehdritemElm>(); // Element( SType:Aggregate84, Unbounded, Optional )
      

        /// <summary>
        /// Six of the twelve attributes in this class are marked Required: id, name, datatype,
        /// modbusAddr, numregs, accessRights and accesslevel, counted as they appear. The required
        /// string attributes are initialised to an empty string, and the required numeric ones are
        /// non-nullable. Because of this, a freshly built item always carries a value for each
        /// required attribute, even before a caller sets one.
        /// </summary>
        [LxSimpleElementDefinitionAttribute("devicehdritem", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
        public class DevicehdritemElm : LxBase
        {
          public DevicehdritemElm()
          {
          }
        
        
          /// <summary>
          /// This is a required attribute. It starts as an empty string rather than null, so a new
          /// item holds an id value even if none is assigned.
          /// </summary>
          [LxAttribute("id", "", LxValueType.Value, XsdType.XSD_string, Required = true)]
          public string Id { get; set; } = ""; // SType:String11
        
          /// <summary>
          /// This maps to XSD unsignedByte, held as byte?, with a range of 0 to 255. A value such
          /// as 300 cannot be stored here, unlike the ushort value of the nested singlevalue class.
          /// </summary>
          [LxAttribute("val", "", LxValueType.Value, XsdType.XSD_unsignedByte)]
          public byte? Val { get; set; } // SType:UnsignedByte7
        
          [LxAttribute("name", "", LxValueType.Value, XsdType.XSD_string, Required = true)]
          public string Name { get; set; } = ""; // SType:String11
        
          [LxAttribute("datatype", "", LxValueType.Value, XsdType.XSD_string, Required = true)]
          public string Datatype { get; set; } = ""; // SType:String11
        
          /// <summary>
          /// The trailing underscore keeps the property name clear of the C# keyword default. The
          /// XML attribute it maps to is still "default".
          /// </summary>
          [LxAttribute("default", "", LxValueType.Value, XsdType.XSD_unsignedByte)]
          public byte? Default_ { get; set; } // SType:UnsignedByte7
        
          /// <summary>
          /// This is a required attribute held as a non-nullable ushort, with a range of 0 to
          /// 65535. A new item holds 0 here, not an unset value, so the address must be assigned
          /// before the item is used.
          /// </summary>
          [LxAttribute("modbusAddr", "", LxValueType.Value, XsdType.XSD_unsignedShort, Required = true)]
          public ushort ModbusAddr { get; set; } // SType:UnsignedShort5
        
          /// <summary>
          /// This is a required unsignedByte, with a range of 0 to 255. Like ModbusAddr, it
          /// defaults to 0 on a new instance.
          /// </summary>
          [LxAttribute("numregs", "", LxValueType.Value, XsdType.XSD_unsignedByte, Required = true)]
          public byte Numregs { get; set; } // SType:UnsignedByte7
        
          [LxAttribute("format", "", LxValueType.Value, XsdType.XSD_string)]
          public string Format { get; set; } // SType:String11
        
          /// <summary>
          /// MinVal and MaxVal are independent nullable bytes, each from 0 to 255. Either one can
          /// be set without the other, and this class does not compare them.
          /// </summary>
          [LxAttribute("minVal", "", LxValueType.Value, XsdType.XSD_unsignedByte)]
          public byte? MinVal { get; set; } // SType:UnsignedByte7
        
          [LxAttribute("maxVal", "", LxValueType.Value, XsdType.XSD_unsignedByte)]
          public byte? MaxVal { get; set; } // SType:UnsignedByte7
        
          /// <summary>
          /// This is required and starts as an empty string. Note the camel-case XML name
          /// "accessRights", against the all-lowercase "accesslevel" below: each spelling must
          /// match the XML exactly.
          /// </summary>
          [LxAttribute("accessRights", "", LxValueType.Value, XsdType.XSD_string, Required = true)]
          public string AccessRights { get; set; } = ""; // SType:String11
        
          /// <summary>
          /// This is required and starts empty. Its XML attribute name is all lowercase, unlike
          /// accessRights above.
          /// </summary>
          [LxAttribute("accesslevel", "", LxValueType.Value, XsdType.XSD_string, Required = true)]
          public string Accesslevel { get; set; } = ""; // SType:String11
        
        ///<summary> Starts Array - Element : 'Singlevalue' </summary>
        [LxElementRef(12, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
        public List<SinglevalueElm> Singlevalues { get; } = new List<SinglevalueElm>(); // Element( SType:Aggregate256, Unbounded, Optional )
        

          /// <summary>
          /// This nested singlevalue holds its "val" as ushort? (0 to 65535). The singlevalue
          /// classes under datatype and dataitem hold it as byte? (0 to 255), so a value of 1000
          /// fits here only. Its element reference is index 12 because the twelve attributes above
          /// take indexes 0 to 11.
          /// </summary>
          [LxSimpleElementDefinitionAttribute("singlevalue", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
          public class SinglevalueElm : LxBase
          {
            public SinglevalueElm()
            {
            }
          
          
            /// <summary>
            /// This is an optional unsignedShort. Null means unset, which is distinct from a value
            /// of 0.
            /// </summary>
            [LxAttribute("val", "", LxValueType.Value, XsdType.XSD_unsignedShort)]
            public ushort? Val { get; set; } // SType:UnsignedShort5
          
            [LxAttribute("text", "", LxValueType.Value, XsdType.XSD_string)]
            public string Text { get; set; } // SType:String11
          
          }

        }

      }

    }

    /// <summary>
    /// This is a container for an unbounded list of datatype definitions. The list is get-only and
    /// starts empty.
    /// </summary>
    [LxSimpleElementDefinitionAttribute("datatypecollection", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
    public class DatatypecollectionElm : LxBase
    {
      public DatatypecollectionElm()
      {
      }
    
      ///<summary> Starts Array - Element : 'Datatype' </summary>
      [LxElementRef(0, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
      public List<DatatypeElm> Datatypes { get; } = new List<DatatypeElm>(); // Element( SType:Aggregate110, Unbounded, Optional )
    

      /// <summary>
      /// Five optional attributes take the first member positions, so the three child references
      /// are numbered 5, 6 and 7. A datatype may carry a valuerange, record items and single
      /// values, all at the same time or none.
      /// </summary>
      [LxSimpleElementDefinitionAttribute("datatype", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
      public class DatatypeElm : LxBase
      {
        public DatatypeElm()
        {
        }
      
      
        [LxAttribute("id", "", LxValueType.Value, XsdType.XSD_string)]
        public string Id { get; set; } // SType:String11
      
        [LxAttribute("name", "", LxValueType.Value, XsdType.XSD_string)]
        public string Name { get; set; } // SType:String11
      
        [LxAttribute("type", "", LxValueType.Value, XsdType.XSD_string)]
        public string Type { get; set; } // SType:String11
      
        /// <summary>
        /// This is an optional unsignedByte, with a range of 0 to 255. It is nullable here, whereas
        /// dataitem's bitlength is required and non-nullable.
        /// </summary>
        [LxAttribute("bitlength", "", LxValueType.Value, XsdType.XSD_unsignedByte)]
        public byte? Bitlength { get; set; } // SType:UnsignedByte7
      
        [LxAttribute("description", "", LxValueType.Value, XsdType.XSD_string)]
        public string Description { get; set; } // SType:String11
      
      ///<summary> Element : 'Valuerange' </summary>
      [LxElementRef(5, MinOccurs = 0, MaxOccurs = 1)]
      public ValuerangeElm Valuerange { get; set; }// Element( SType:Aggregate111, Optional )
      
      ///<summary> Starts Array - Element : 'RecordItem' </summary>
      [LxElementRef(6, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
      public List<RecordItemElm> RecordItems { get; } = new List<RecordItemElm>(); // Element( SType:Aggregate116, Unbounded, Optional )
      
      ///<summary> Starts Array - Element : 'Singlevalue' </summary>
      [LxElementRef(7, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
      public List<SinglevalueElm> Singlevalues { get; } = new List<SinglevalueElm>(); // Element( SType:Aggregate120, Unbounded, Optional )
      

        /// <summary>
        /// The bounds use different types: Min is a byte (0 to 255) and Max is a ushort (0 to
        /// 65535). A range of 0 to 1000 is therefore representable, but a minimum of 1000 is not.
        /// </summary>
        [LxSimpleElementDefinitionAttribute("valuerange", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
        public class ValuerangeElm : LxBase
        {
          public ValuerangeElm()
          {
          }
        
        
          [LxAttribute("id", "", LxValueType.Value, XsdType.XSD_string)]
          public string Id { get; set; } // SType:String11
        
          [LxAttribute("min", "", LxValueType.Value, XsdType.XSD_unsignedByte)]
          public byte? Min { get; set; } // SType:UnsignedByte7
        
          [LxAttribute("max", "", LxValueType.Value, XsdType.XSD_unsignedShort)]
          public ushort? Max { get; set; } // SType:UnsignedShort5
        
        }

        /// <summary>
        /// The XML element name is capitalised, "RecordItem", unlike most of its lowercase
        /// siblings, so the case must match exactly.
        /// </summary>
        [LxSimpleElementDefinitionAttribute("RecordItem", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
        public class RecordItemElm : LxBase
        {
          public RecordItemElm()
          {
          }
        
        
          /// <summary>
          /// This is an optional unsignedByte offset, from 0 to 255. It is the record item's only
          /// attribute, which is why DatatypeRef below takes index 1.
          /// </summary>
          [LxAttribute("bitOffset", "", LxValueType.Value, XsdType.XSD_unsignedByte)]
          public byte? BitOffset { get; set; } // SType:UnsignedByte7
        
          ///<summary> Element : 'DatatypeRef' </summary>
          [LxElementRef(1, MinOccurs = 0, MaxOccurs = 1)]
          public DatatypeRefElm DatatypeRef { get; set; }// Element( SType:Aggregate117, Optional )
          

          /// <summary>
          /// The element name here is "DatatypeRef", with capitals. The similar class under
          /// dataitem's datatype maps "datatyperef" in lowercase, so the two are not
          /// interchangeable.
          /// </summary>
          [LxSimpleElementDefinitionAttribute("DatatypeRef", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
          public class DatatypeRefElm : LxBase
          {
            public DatatypeRefElm()
            {
            }
          
          
            /// <summary>
            /// This holds the referenced id as plain text only. Nothing in this class looks it up
            /// among the datatypes in the collection.
            /// </summary>
            [LxAttribute("datatypeId", "", LxValueType.Value, XsdType.XSD_string)]
            public string DatatypeId { get; set; } // SType:String11
          
          }

        }

        /// <summary>
        /// This singlevalue holds "val" as byte? (0 to 255) and has no "default" attribute. That
        /// makes it narrower than both the header-item version and the dataitem version.
        /// </summary>
        [LxSimpleElementDefinitionAttribute("singlevalue", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
        public class SinglevalueElm : LxBase
        {
          public SinglevalueElm()
          {
          }
        
        
          [LxAttribute("val", "", LxValueType.Value, XsdType.XSD_unsignedByte)]
          public byte? Val { get; set; } // SType:UnsignedByte7
        
          [LxAttribute("text", "", LxValueType.Value, XsdType.XSD_string)]
          public string Text { get; set; } // SType:String11
        
        }

      }

    }

    /// <summary>
    /// This is a group of data items. It has three optional attributes, an optional condition at
    /// index 3, and an unbounded list of dataitem children at index 4.
    /// </summary>
    [LxSimpleElementDefinitionAttribute("dataitems", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
    public class DataitemsElm : LxBase
    {
      public DataitemsElm()
      {
      }
    
    
      [LxAttribute("name", "", LxValueType.Value, XsdType.XSD_string)]
      public string Name { get; set; } // SType:String11
    
      [LxAttribute("id", "", LxValueType.Value, XsdType.XSD_string)]
      public string Id { get; set; } // SType:String11
    
      /// <summary>
      /// The XML attribute name is capitalised, "Description", while IconElm maps a lowercase
      /// "description". Each class only matches its own spelling.
      /// </summary>
      [LxAttribute("Description", "", LxValueType.Value, XsdType.XSD_string)]
      public string Description { get; set; } // SType:String11
    
    ///<summary> Element : 'Condition' </summary>
    [LxElementRef(3, MinOccurs = 0, MaxOccurs = 1)]
    public ConditionElm Condition { get; set; }// Element( SType:Aggregate149, Optional )
    
    ///<summary> Starts Array - Element : 'Dataitem' </summary>
    [LxElementRef(4, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
    public List<DataitemElm> Dataitems { get; } = new List<DataitemElm>(); // Element( SType:Aggregate151, Unbounded, Optional )
    

      /// <summary>
      /// This pairs an id reference string with an optional byte value. Nothing in this class
      /// evaluates the condition or resolves the idref.
      /// </summary>
      [LxSimpleElementDefinitionAttribute("condition", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
      public class ConditionElm : LxBase
      {
        public ConditionElm()
        {
        }
      
      
        [LxAttribute("idref", "", LxValueType.Value, XsdType.XSD_string)]
        public string Idref { get; set; } // SType:String11
      
        /// <summary>
        /// This property maps the XML attribute "value". It is an optional unsignedByte from 0 to
        /// 255.
        /// </summary>
        [LxAttribute("value", "", LxValueType.Value, XsdType.XSD_unsignedByte)]
        public byte? Value1 { get; set; } // SType:UnsignedByte7
      
      }

      /// <summary>
      /// Nineteen attributes take indexes 0 to 18, so the datatype list and singlevalue list are
      /// element references 19 and 20. Eight of the attributes are required. The required ones that
      /// are value types (modbusAddr, numregs, bitlength and scale) start at 0 on a new instance
      /// rather than being unset.
      /// </summary>
      [LxSimpleElementDefinitionAttribute("dataitem", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
      public class DataitemElm : LxBase
      {
        public DataitemElm()
        {
        }
      
      
        /// <summary>
        /// This is required and initialised to an empty string, so a new data item never holds null
        /// here.
        /// </summary>
        [LxAttribute("id", "", LxValueType.Value, XsdType.XSD_string, Required = true)]
        public string Id { get; set; } = ""; // SType:String11
      
        [LxAttribute("name", "", LxValueType.Value, XsdType.XSD_string, Required = true)]
        public string Name { get; set; } = ""; // SType:String11
      
        /// <summary>
        /// This is a required unsignedShort from 0 to 65535. It defaults to 0 until assigned.
        /// </summary>
        [LxAttribute("modbusAddr", "", LxValueType.Value, XsdType.XSD_unsignedShort, Required = true)]
        public ushort ModbusAddr { get; set; } // SType:UnsignedShort5
      
        /// <summary>
        /// This is a required unsignedByte, from 0 to 255. It defaults to 0.
        /// </summary>
        [LxAttribute("numregs", "", LxValueType.Value, XsdType.XSD_unsignedByte, Required = true)]
        public byte Numregs { get; set; } // SType:UnsignedByte7
      
        /// <summary>
        /// This is a free-text optional string. This class does not restrict it to any fixed set of
        /// values.
        /// </summary>
        [LxAttribute("endian", "", LxValueType.Value, XsdType.XSD_string)]
        public string Endian { get; set; } // SType:String11
      
        [LxAttribute("appliesTo", "", LxValueType.Value, XsdType.XSD_string)]
        public string AppliesTo { get; set; } // SType:String11
      
        [LxAttribute("Description", "", LxValueType.Value, XsdType.XSD_string)]
        public string Description { get; set; } // SType:String11
      
        [LxAttribute("accessRights", "", LxValueType.Value, XsdType.XSD_string, Required = true)]
        public string AccessRights { get; set; } = ""; // SType:String11
      
        [LxAttribute("accesslevel", "", LxValueType.Value, XsdType.XSD_string, Required = true)]
        public string Accesslevel { get; set; } = ""; // SType:String11
      
        [LxAttribute("datatype", "", LxValueType.Value, XsdType.XSD_string)]
        public string Datatype { get; set; } // SType:String11
      
        /// <summary>
        /// Here bitlength is required and a non-nullable byte. In DatatypecollectionElm's
        /// DatatypeElm, the same attribute name is an optional byte?.
        /// </summary>
        [LxAttribute("bitlength", "", LxValueType.Value, XsdType.XSD_unsignedByte, Required = true)]
        public byte Bitlength { get; set; } // SType:UnsignedByte7
      
        [LxAttribute("units", "", LxValueType.Value, XsdType.XSD_string)]
        public string Units { get; set; } // SType:String11
      
        [LxAttribute("unitLocale", "", LxValueType.Value, XsdType.XSD_string)]
        public string UnitLocale { get; set; } // SType:String11
      
        /// <summary>
        /// MaxVal and MinVal here are doubles, while the header item uses bytes for the same
        /// attribute names. A maximum such as 99.5 is valid in this class only.
        /// </summary>
        [LxAttribute("maxVal", "", LxValueType.Value, XsdType.XSD_double)]
        public double? MaxVal { get; set; } // SType:Double12
      
        [LxAttribute("minVal", "", LxValueType.Value, XsdType.XSD_double)]
        public double? MinVal { get; set; } // SType:Double12
      
        /// <summary>
        /// This is a required double, so a new item carries 0. A caller that forgets to set it will
        /// produce a scale of 0 rather than an unset value.
        /// </summary>
        [LxAttribute("scale", "", LxValueType.Value, XsdType.XSD_double, Required = true)]
        public double Scale { get; set; } // SType:Double12
      
        /// <summary>
        /// This is an optional unsignedByte from 0 to 255. It is independent of Bitlength, and
        /// nothing here checks one against the other.
        /// </summary>
        [LxAttribute("bitposition", "", LxValueType.Value, XsdType.XSD_unsignedByte)]
        public byte? Bitposition { get; set; } // SType:UnsignedByte7
      
        [LxAttribute("format", "", LxValueType.Value, XsdType.XSD_string)]
        public string Format { get; set; } // SType:String11
      
        /// <summary>
        /// The trailing underscore avoids the C# keyword. Here the default is a uint?, from 0 to
        /// 4294967295, while the header item's default is only a byte?.
        /// </summary>
        [LxAttribute("default", "", LxValueType.Value, XsdType.XSD_unsignedInt)]
        public uint? Default_ { get; set; } // SType:UnsignedInt9
      
      ///<summary> Starts Array - Element : 'Datatype' </summary>
      [LxElementRef(19, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
      public List<DatatypeElm> Datatypes1 { get; } = new List<DatatypeElm>(); // Element( SType:Aggregate152, Unbounded, Optional )
      
      ///<summary> Starts Array - Element : 'Singlevalue' </summary>
      [LxElementRef(20, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
      public List<SinglevalueElm> Singlevalues { get; } = new List<SinglevalueElm>(); // Element( SType:Aggregate265, Unbounded, Optional )
      

        /// <summary>
        /// This class shares the element name "datatype" with the datatype collection's entries but
        /// is a different class. It carries only a name attribute, an optional condition and an
        /// optional datatyperef.
        /// </summary>
        [LxSimpleElementDefinitionAttribute("datatype", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
        public class DatatypeElm : LxBase
        {
          public DatatypeElm()
          {
          }
        
        
          [LxAttribute("name", "", LxValueType.Value, XsdType.XSD_string)]
          public string Name { get; set; } // SType:String11
        
        ///<summary> Element : 'Condition' </summary>
        [LxElementRef(1, MinOccurs = 0, MaxOccurs = 1)]
        public ConditionElm Condition { get; set; }// Element( SType:Aggregate153, Optional )
        
        ///<summary> Element : 'Datatyperef' </summary>
        [LxElementRef(2, MinOccurs = 0, MaxOccurs = 1)]
        public DatatyperefElm Datatyperef { get; set; }// Element( SType:Aggregate159, Optional )
        

          /// <summary>
          /// This has the same shape as DataitemsElm's ConditionElm but is a separate nested type.
          /// An instance of one cannot be assigned to a property typed as the other.
          /// </summary>
          [LxSimpleElementDefinitionAttribute("condition", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
          public class ConditionElm : LxBase
          {
            public ConditionElm()
            {
            }
          
          
            [LxAttribute("idref", "", LxValueType.Value, XsdType.XSD_string)]
            public string Idref { get; set; } // SType:String11
          
            [LxAttribute("value", "", LxValueType.Value, XsdType.XSD_unsignedByte)]
            public byte? Value1 { get; set; } // SType:UnsignedByte7
          
          }

          /// <summary>
          /// This maps the all-lowercase "datatyperef" element. By contrast, record items use
          /// "DatatypeRef".
          /// </summary>
          [LxSimpleElementDefinitionAttribute("datatyperef", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
          public class DatatyperefElm : LxBase
          {
            public DatatyperefElm()
            {
            }
          
          
            [LxAttribute("datatypeId", "", LxValueType.Value, XsdType.XSD_string)]
            public string DatatypeId { get; set; } // SType:String11
          
          }

        }

        /// <summary>
        /// This singlevalue adds an optional boolean "default" on top of "val" and "text". Its
        /// "val" is a byte, from 0 to 255.
        /// </summary>
        [LxSimpleElementDefinitionAttribute("singlevalue", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
        public class SinglevalueElm : LxBase
        {
          public SinglevalueElm()
          {
          }
        
        
          [LxAttribute("val", "", LxValueType.Value, XsdType.XSD_unsignedByte)]
          public byte? Val { get; set; } // SType:UnsignedByte7
        
          [LxAttribute("text", "", LxValueType.Value, XsdType.XSD_string)]
          public string Text { get; set; } // SType:String11
        
          /// <summary>
          /// This maps to XSD boolean as bool?. Null means the attribute is unset, as distinct from
          /// false.
          /// </summary>
          [LxAttribute("default", "", LxValueType.Value, XsdType.XSD_boolean)]
          public bool? Default_ { get; set; } // SType:Boolean5
        
        }

      }

    }

    /// <summary>
    /// This is the root-level UI container. DemoElm defines its own UielementsElm with a different
    /// structure, so objects of the two classes are not interchangeable.
    /// </summary>
    [LxSimpleElementDefinitionAttribute("uielements", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
    public class UielementsElm : LxBase
    {
      public UielementsElm()
      {
      }
    
      ///<summary> Starts Array - Element : 'Uielement' </summary>
      [LxElementRef(0, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
      public List<UielementElm> Uielements { get; } = new List<UielementElm>(); // Element( SType:Aggregate275, Unbounded, Optional )
    

      /// <summary>
      /// Three optional attributes take indexes 0 to 2. The x-axis, y-axis and input list therefore
      /// follow as element references 3, 4 and 5.
      /// </summary>
      [LxSimpleElementDefinitionAttribute("uielement", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
      public class UielementElm : LxBase
      {
        public UielementElm()
        {
        }
      
      
        [LxAttribute("name", "", LxValueType.Value, XsdType.XSD_string)]
        public string Name { get; set; } // SType:String11
      
        [LxAttribute("type", "", LxValueType.Value, XsdType.XSD_string)]
        public string Type { get; set; } // SType:String11
      
        /// <summary>
        /// The XML attribute name is capitalised, "Title", here and in the axis and series classes,
        /// unlike the lowercase "name" and "type".
        /// </summary>
        [LxAttribute("Title", "", LxValueType.Value, XsdType.XSD_string)]
        public string Title { get; set; } // SType:String11
      
      ///<summary> Element : 'Xaxis' </summary>
      [LxElementRef(3, MinOccurs = 0, MaxOccurs = 1)]
      public XaxisElm Xaxis { get; set; }// Element( SType:Aggregate276, Optional )
      
      ///<summary> Element : 'Yaxis' </summary>
      [LxElementRef(4, MinOccurs = 0, MaxOccurs = 1)]
      public YaxisElm Yaxis { get; set; }// Element( SType:Aggregate283, Optional )
      
      ///<summary> Starts Array - Element : 'Input' </summary>
      [LxElementRef(5, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
      public List<InputElm> Inputs { get; } = new List<InputElm>(); // Element( SType:Aggregate289, Unbounded, Optional )
      

        /// <summary>
        /// This x-axis holds a title and at most one options element. It has no list of option
        /// children directly, unlike the y-axis.
        /// </summary>
        [LxSimpleElementDefinitionAttribute("xaxis", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
        public class XaxisElm : LxBase
        {
          public XaxisElm()
          {
          }
        
        
          [LxAttribute("Title", "", LxValueType.Value, XsdType.XSD_string)]
          public string Title { get; set; } // SType:String11
        
        ///<summary> Element : 'Options' </summary>
        [LxElementRef(1, MinOccurs = 0, MaxOccurs = 1)]
        public OptionsElm Options { get; set; }// Element( SType:Aggregate277, Optional )
        

          /// <summary>
          /// This options wrapper holds a single optional option (MaxOccurs 1). The y-axis options
          /// wrapper holds an unbounded list instead.
          /// </summary>
          [LxSimpleElementDefinitionAttribute("options", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
          public class OptionsElm : LxBase
          {
            public OptionsElm()
            {
            }
            
            
            /// <summary>
            /// MinOccurs 0 and MaxOccurs 1 make this a single nullable child. A second option
            /// element has no property to map to.
            /// </summary>
            [LxElementRef(0, MinOccurs = 0, MaxOccurs = 1)]
            public OptionElm Option { get; set; }// Element( SType:Aggregate278 )
          
          /// <summary>
          /// This holds one optional string "val". It is a separate class from the y-axis option
          /// classes of the same shape.
          /// </summary>
          [LxSimpleElementDefinitionAttribute("option", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
            public class OptionElm : LxBase
            {
              public OptionElm()
              {
              }
            
            
              [LxAttribute("val", "", LxValueType.Value, XsdType.XSD_string)]
              public string Val { get; set; } // SType:String11
            
            }

          }

        }

        /// <summary>
        /// This y-axis can hold option children in two places. They can sit inside an options
        /// wrapper, reached through Options, or directly under the y-axis, reached through
        /// Options1, which sits at index 2. The two collections are filled independently.
        /// </summary>
        [LxSimpleElementDefinitionAttribute("yaxis", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
        public class YaxisElm : LxBase
        {
          public YaxisElm()
          {
          }
        
        
          [LxAttribute("Title", "", LxValueType.Value, XsdType.XSD_string)]
          public string Title { get; set; } // SType:String11
        
        ///<summary> Element : 'Options' </summary>
        [LxElementRef(1, MinOccurs = 0, MaxOccurs = 1)]
        public OptionsElm Options { get; set; }// Element( SType:Aggregate284, Optional )
        
        ///<summary> Starts Array - Element : 'Option' </summary>
        [LxElementRef(2, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
        public List<OptionElm> Options1 { get; } = new List<OptionElm>(); // Element( SType:Aggregate286, Unbounded, Optional )
        

          /// <summary>
          /// Unlike the x-axis wrapper, this wrapper holds an unbounded, get-only list of options
          /// that starts empty.
          /// </summary>
          [LxSimpleElementDefinitionAttribute("options", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
          public class OptionsElm : LxBase
          {
            public OptionsElm()
            {
            }
            
            ///<summary> Starts Array </summary>
            [LxElementRef(0, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
            public List<OptionElm> Options { get; } = new List<OptionElm>(); // Element( SType:Aggregate285, Unbounded )
          /// <summary>
          /// This is the option class used inside the y-axis options wrapper. It is identical in
          /// shape to the direct-child option class, but the two are distinct types.
          /// </summary>
          [LxSimpleElementDefinitionAttribute("option", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
            public class OptionElm : LxBase
            {
              public OptionElm()
              {
              }
            
            
              [LxAttribute("val", "", LxValueType.Value, XsdType.XSD_string)]
              public string Val { get; set; } // SType:String11
            
            }

          }

          /// <summary>
          /// This is the option class for options placed directly under the y-axis, stored in
          /// Options1. It cannot be added to the wrapper's Options list, which expects the other
          /// nested type.
          /// </summary>
          [LxSimpleElementDefinitionAttribute("option", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
          public class OptionElm : LxBase
          {
            public OptionElm()
            {
            }
          
          
            [LxAttribute("val", "", LxValueType.Value, XsdType.XSD_string)]
            public string Val { get; set; } // SType:String11
          
          }

        }

        /// <summary>
        /// This holds one optional string "val". The demo version of input instead has three
        /// required attributes.
        /// </summary>
        [LxSimpleElementDefinitionAttribute("input", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
        public class InputElm : LxBase
        {
          public InputElm()
          {
          }
        
        
          [LxAttribute("val", "", LxValueType.Value, XsdType.XSD_string)]
          public string Val { get; set; } // SType:String11
        
        }

      }

    }

    /// <summary>
    /// The demo section holds at most one uielements child. That child is DemoElm's own nested
    /// class, not the root's UielementsElm.
    /// </summary>
    [LxSimpleElementDefinitionAttribute("demo", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
    public class DemoElm : LxBase
    {
      public DemoElm()
      {
      }
    
      ///<summary> Element : 'Uielements' </summary>
      [LxElementRef(0, MinOccurs = 0, MaxOccurs = 1)]
      public UielementsElm Uielements { get; set; }// Element( SType:Aggregate294, Optional )
    

      /// <summary>
      /// This is a container for an unbounded list of demo UI elements. The list is get-only and
      /// starts empty.
      /// </summary>
      [LxSimpleElementDefinitionAttribute("uielements", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
      public class UielementsElm : LxBase
      {
        public UielementsElm()
        {
        }
      
        ///<summary> Starts Array - Element : 'Uielement' </summary>
        [LxElementRef(0, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
        public List<UielementElm> Uielements { get; } = new List<UielementElm>(); // Element( SType:Aggregate295, Unbounded, Optional )
      

        /// <summary>
        /// This UI element has only two attributes, "type" and "Title", with no "name". Its child
        /// references therefore start at index 2, not 3 as in the root version.
        /// </summary>
        [LxSimpleElementDefinitionAttribute("uielement", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
        public class UielementElm : LxBase
        {
          public UielementElm()
          {
          }
        
        
          [LxAttribute("type", "", LxValueType.Value, XsdType.XSD_string)]
          public string Type { get; set; } // SType:String11
        
          [LxAttribute("Title", "", LxValueType.Value, XsdType.XSD_string)]
          public string Title { get; set; } // SType:String11
        
        ///<summary> Element : 'Xaxis' </summary>
        [LxElementRef(2, MinOccurs = 0, MaxOccurs = 1)]
        public XaxisElm Xaxis { get; set; }// Element( SType:Aggregate296, Optional )
        
        ///<summary> Element : 'Yaxis' </summary>
        [LxElementRef(3, MinOccurs = 0, MaxOccurs = 1)]
        public YaxisElm Yaxis { get; set; }// Element( SType:Aggregate328, Optional )
        
        ///<summary> Starts Array - Element : 'Input' </summary>
        [LxElementRef(4, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
        public List<InputElm> Inputs { get; } = new List<InputElm>(); // Element( SType:Aggregate345, Unbounded, Optional )
        

          /// <summary>
          /// This is the only class here with a required child element. Series is initialised to a
          /// new SeriesElm, so a freshly built demo x-axis already holds one series instead of
          /// null.
          /// </summary>
          [LxSimpleElementDefinitionAttribute("xaxis", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
          public class XaxisElm : LxBase
          {
            public XaxisElm()
            {
            }
          
          
            [LxAttribute("Title", "", LxValueType.Value, XsdType.XSD_string)]
            public string Title { get; set; } // SType:String11
          
          ///<summary> Element : 'Series' </summary>
          [LxElementRef(1, MinOccurs = 1, MaxOccurs = 1)]
          public SeriesElm Series { get; set; } = new SeriesElm(); // Element( SType:Aggregate297, Required )
          

            /// <summary>
            /// This is the single required series of a demo x-axis. It has optional "val" and
            /// "Title" strings but no range attributes.
            /// </summary>
            [LxSimpleElementDefinitionAttribute("series", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
            public class SeriesElm : LxBase
            {
              public SeriesElm()
              {
              }
            
            
              [LxAttribute("val", "", LxValueType.Value, XsdType.XSD_string)]
              public string Val { get; set; } // SType:String11
            
              [LxAttribute("Title", "", LxValueType.Value, XsdType.XSD_string)]
              public string Title { get; set; } // SType:String11
            
            }

          }

          /// <summary>
          /// The y-axis holds an unbounded list of series, at index 1 after its one attribute. It
          /// differs from the x-axis, which holds exactly one series.
          /// </summary>
          [LxSimpleElementDefinitionAttribute("yaxis", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
          public class YaxisElm : LxBase
          {
            public YaxisElm()
            {
            }
          
          
            [LxAttribute("Title", "", LxValueType.Value, XsdType.XSD_string)]
            public string Title { get; set; } // SType:String11
          
          ///<summary> Starts Array - Element : 'Series' </summary>
          [LxElementRef(1, MinOccurs = 0, MaxOccurs = Int32.MaxValue)]
          public List<SeriesElm> Seriess { get; } = new List<SeriesElm>(); // Element( SType:Aggregate329, Unbounded, Optional )
          

            /// <summary>
            /// This y-axis series adds optional float range bounds to "val" and "Title". The two
            /// bounds are independent, and neither is checked against the other.
            /// </summary>
            [LxSimpleElementDefinitionAttribute("series", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
            public class SeriesElm : LxBase
            {
              public SeriesElm()
              {
              }
            
            
              [LxAttribute("val", "", LxValueType.Value, XsdType.XSD_string)]
              public string Val { get; set; } // SType:String11
            
              /// <summary>
              /// This maps to XSD float, held as single-precision float?. A value such as 0.1 is
              /// stored as the nearest float, not exactly.
              /// </summary>
              [LxAttribute("rangemax", "", LxValueType.Value, XsdType.XSD_float)]
              public float? Rangemax { get; set; } // SType:Float3
            
              [LxAttribute("rangemin", "", LxValueType.Value, XsdType.XSD_float)]
              public float? Rangemin { get; set; } // SType:Float3
            
              [LxAttribute("Title", "", LxValueType.Value, XsdType.XSD_string)]
              public string Title { get; set; } // SType:String11
            
            }

          }

          /// <summary>
          /// All three attributes are required, so a new instance has "val" and "states" as empty
          /// strings and "numstates" as 0.
          /// </summary>
          [LxSimpleElementDefinitionAttribute("input", "http://www.zaldefen.com/MODD_v1.0", ElementScopeType.Local)]
          public class InputElm : LxBase
          {
            public InputElm()
            {
            }
          
          
            [LxAttribute("val", "", LxValueType.Value, XsdType.XSD_string, Required = true)]
            public string Val { get; set; } = ""; // SType:String11
          
            /// <summary>
            /// This is a required unsignedInt, from 0 to 4294967295, which defaults to 0. Nothing
            /// in this class ties it to the content of States.
            /// </summary>
            [LxAttribute("numstates", "", LxValueType.Value, XsdType.XSD_unsignedInt, Required = true)]
            public uint Numstates { get; set; } // SType:UnsignedInt9
          
            /// <summary>
            /// This is required and starts as an empty string. It is held as raw text, and nothing
            /// in this class parses it.
            /// </summary>
            [LxAttribute("states", "", LxValueType.Value, XsdType.XSD_string, Required = true)]
            public string States { get; set; } = ""; // SType:String11
          
          }

        }

      }

    }
  }

}
