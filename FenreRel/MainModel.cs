/*
 * Gathers the parsed model: data type definitions, Modbus register lists for reading, for writing
 * and for the read-write page, and a lookup of ids to code-to-text maps.
 */
using System.Collections.Generic;

namespace FenreRel;

public class MainModel
{
    public List<DataTypeCls> DataTypes { get; set; }

    public List<ModbusRegItem> ModbusRegReadItems { get; set; }
    public List<ModbusRegItem> ModbusRegWriteItems { get; set; }
    public List<ModbusRegItem> RWPageModbusRegItems { get; set; }

    /// <summary>
    /// Keyed by id; each inner map turns an integer code into its text.
    /// </summary>
    public Dictionary<string,Dictionary<int,string>> refListByID { get; set; } 


    /// <summary>
    /// All lists and the lookup start empty.
    /// </summary>
    public MainModel()
    {
        DataTypes = new List<DataTypeCls>();
        ModbusRegReadItems = new List<ModbusRegItem>();
        ModbusRegWriteItems = new List<ModbusRegItem>();
        RWPageModbusRegItems = new List<ModbusRegItem>();
        refListByID = new Dictionary<string,Dictionary<int,string>>();
    }
}
