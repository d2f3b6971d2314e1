using System.Reflection.Metadata;
using System.Runtime.CompilerServices;


namespace FenreRel;

public partial class ConfigPage : ContentPage
{

    //Set the code behind data items to respectively correlate with what is in ConfigPage.Xaml
    public ConfigPage()
    {
        // Builds the XAML tree, including templates, selector and the Loaded behavior, before
        // bindings apply.
        InitializeComponent();
    }
}
