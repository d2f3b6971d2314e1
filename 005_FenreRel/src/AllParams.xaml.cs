using Microsoft.Maui.Controls;

namespace FenreRel;

public partial class AllParams : ContentPage
{
    private bool isInitializing;
    public AllParams()
    {
        // Builds the controls from the XAML, so named elements are null before this call.
        InitializeComponent();
    }
	void ListViewAllParams_Loaded(object sender, System.EventArgs e)
	{
        
    }
}
