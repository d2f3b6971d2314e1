/*
 * Holds one bindable display row of a device value: its name, current and original value, Modbus
 * address and register layout, scaling, access rights, units, group, and the editor kind the
 * template selectors read. Only ModBusAddrDispEnable and SelectedValueIdx go through UpdateValue
 * of the Telerik NotifyPropertyChangedBase, which raises change notification; the other properties
 * are plain and notify nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Telerik.Maui.Controls;

namespace FenreRel;


public class DataItemDispRow : NotifyPropertyChangedBase
{
    private bool _modBusAddrDispEnable;
    private int _selValIdx;

    public string Name { get; set; }
    public string Value { get; set; }
    public string OrigValue { get; set; }
    public DateTime TimeVal { get; set; }
    public string ModBusAddr { get; set; }
    public string ModBusAddrDisp { get; set; }

    public bool ModBusAddrDispEnable
    {
        get => _modBusAddrDispEnable;
        set => UpdateValue(ref _modBusAddrDispEnable , value);
    }

    public ushort BitLen { get; set; }
    public int BitPos { get; set; }
    public bool WroteChgs { get; set; }
    public string AccessRights { get; set; }
    public string ValueType { get; set; }
    public double ScaleFactor { get; set; }
    public byte NumRegs { get; set; }
    public string EditorType { get; set; }
    public Dictionary<string, int> SingleValuesDict { get; set; }

    public ObservableCollection<string> SingleValDispStrs { get; set; }
    public string SelectedValue { get; set; }

    /// <summary>
    /// Static, so it applies to every row at once: while it is true, each SelectedValueIdx setter
    /// returns without storing the value or notifying, and it stays that way until it is set back
    /// to false.
    /// </summary>
    public static bool SuppressSelectedValueUpdate;

    public int SelectedValueIdx
    {
        get => _selValIdx;
        set {
            if (SuppressSelectedValueUpdate) return;

            UpdateValue(ref _selValIdx, value);
        }
    }
    public string Units { get; set; }
    public string GroupName { get; set; }

    public DataItemDispRow()
    {
        // Collections start empty rather than null, so callers can add entries without checks, and
        // WroteChgs starts false.
        SingleValuesDict = new Dictionary<string, int>();
        SingleValDispStrs = new ObservableCollection<string>();
        WroteChgs = false;
    }
}
