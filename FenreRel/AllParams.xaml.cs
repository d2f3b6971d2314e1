/*
 * A .NET MAUI page that builds its XAML-declared layout on construction and can supply a blank
 * view as a row template.
 */
using Microsoft.Maui.Controls;

namespace FenreRel;

public partial class AllParams : ContentPage
{
    private bool isInitializing;
    private global::Telerik.Maui.Controls.RadCollectionView ListViewAllParams;

    public AllParams()
    {
        // Builds the controls declared in the page's XAML, so it must run before any of them are
        // used.
        InitializeComponent();
    }
    /// <summary>
    /// Rows of the "emptyeditor" type show nothing.
    /// </summary>
    private static View LoadEmptyTemplate()
    {
        // Returns a new ContentView with no content on each call, so no two rows share one view.
        return new ContentView();
    }

	void ListViewAllParams_Loaded(object sender, System.EventArgs e)
	{
        
    }
}
