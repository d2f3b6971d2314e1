/*
 * Builds the page from its XAML, gives it a title and binds it to a new TrafficWatchVM.
 */
using FenreRel.ViewModels;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;


namespace FenreRel;

public partial class TrafficWatcher : ContentPage
{
	public TrafficWatcher()
	{
		InitializeComponent();
  
        this.Title = "TrafficWatcher";

        // Each constructed page gets its own view model instance.
        this.BindingContext= new TrafficWatchVM();
	}
}
