/*
 * Defines a .NET MAUI content page whose controls are declared in XAML.
 */
using Microsoft.Maui.Controls;

namespace FenreRel
{
	public partial class DataViews : ContentPage
	{
		public DataViews()
		{
			// Loads the page's XAML-declared controls.
			InitializeComponent();
		}
	}
}
