/*
 * A named list of DataItemDispRow used as one group for grouped display; the constructor copies
 * the given rows into the list, and only GroupIcon changes raise PropertyChanged.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenreRel;

public class DataItemDispRowGrp : List<DataItemDispRow>, System.ComponentModel.INotifyPropertyChanged
{
    private string _groupIcon;
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    public string Name { get; private set; }
    public string GroupIcon 
    { 
        get => _groupIcon; 
        set { _groupIcon = value; OnPropertyChanged(nameof(GroupIcon)); }
    }

    public DataItemDispRowGrp(string name,List<DataItemDispRow> dataRows) : base(dataRows)
    {    
        Name = name;
    }

    /// <summary>
    /// Because of CallerMemberName, a call with no argument reports the calling member's name.
    /// </summary>
    public void OnPropertyChanged([CallerMemberName] string name = "") =>  PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));

}
