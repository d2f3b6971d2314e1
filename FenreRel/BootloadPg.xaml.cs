/*
 * Page that hands its injected view model the page dispatcher, then binds to it.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Layouts;
using Telerik.Maui.Controls;

namespace FenreRel;

public partial class BootloadPg : ContentPage
{
	public BootloadPg(BootLoadVM vm)
	{
		InitializeComponent();
        // The dispatcher lets the view model run updates on the UI thread.
        vm.TheDispatcher = this.Dispatcher;
        BindingContext = vm;

    }
}
