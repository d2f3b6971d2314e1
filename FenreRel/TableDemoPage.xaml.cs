/*
 * A MAUI page whose constructor only loads its XAML-defined layout.
 */
using Telerik.Maui.Controls.DataGrid;
using System.Collections.Immutable;

namespace FenreRel;

public partial class TableDemoPage : ContentPage
{

    public TableDemoPage()
    {
        // Builds the controls declared in XAML for this page.
        InitializeComponent();
    }

}
