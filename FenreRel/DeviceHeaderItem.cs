/*
 * Holds one device header field for the configuration view; ConfigTemplateSelector reads its
 * EditorType to pick a text, combo or label template, and SelectedValue, the value dictionary and
 * the display strings support combo editing.
 */
using System;
using System.Collections.Generic;

namespace FenreRel;

public class DeviceHeaderItem
{
    public string Name { get; set; }
    public string Value { get; set; }
    public DateTime TimeVal { get; set; }
    public string ModBusAddr { get; set; }
    public string ModBusAddrDisp { get; set; }
    public bool ModBusAddrDispEnable { get; set; }
    public string AccessRights { get; set; }

    public string ValueType { get; set; }

    public string DispFormat { get; set; }
    public byte NumRegs { get; set; }
    public string EditorType { get; set; }
    public Dictionary<string, int> SingleValuesDict { get; set; }

    public List<string> SingleValDispStrs { get; set; }

    public string SelectedValue { get; set; }


    /// <summary>
    /// Both lookups start empty rather than null.
    /// </summary>
    public DeviceHeaderItem()
    {
        SingleValDispStrs = new List<string>();
        SingleValuesDict = new Dictionary<string, int>();
    }
}
