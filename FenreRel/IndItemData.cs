/*
 * Holds an indicator's value, state count, state labels, units and fill brush; a new item starts
 * with a red brush and no states, and Clone gives a second object with the same property values.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace FenreRel;

public class IndItemData
{
    public string Name { get; set; }
    public string Value { get; set; }
    public int NumStates { get; set; }
    public string OrigValue { get; set; }
    public DateTime TimeVal { get; set; }
    public string ModBusAddr { get; set; }
    public string AccessRights { get; set; }
    public string ValueType { get; set; }
    public string EditorType { get; set; }

    public Brush FillColor { get; set; }

    public string Units { get; set; }
    public Dictionary<int, string> IndStates { get; set; }

    public IndItemData()
    {
        // Each new item gets its own red brush.
        FillColor = new SolidColorBrush(Colors.Red);
        IndStates = new Dictionary<int, string>();
    }

    /// <summary>
    /// Shallow copy: the new item shares the same FillColor brush and IndStates dictionary, so
    /// adding or changing a state label through one item shows up in the other, while replacing a
    /// property on either does not.
    /// </summary>
    public IndItemData Clone()
    {
        var newItem = new IndItemData()
        {
            Name = Name,
            Value = Value,
            NumStates = NumStates,
            OrigValue = OrigValue,
            TimeVal= TimeVal,
            ModBusAddr= ModBusAddr,
            AccessRights= AccessRights,
            ValueType= ValueType,
            EditorType= EditorType,
            FillColor= FillColor,
            Units= Units,
            IndStates = IndStates
        };

        return newItem;
    }
}
