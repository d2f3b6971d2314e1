using FenreRel.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using System.Runtime.CompilerServices;
#if ANDROID
using Android.Content;
#elif IOS
using UIKit;
#elif WINDOWS
using Microsoft.UI.Xaml.Controls;
#endif



namespace FenreRel;

public partial class TopLevelPage : ContentPage
{
	public TopLevelPage()
	{
		InitializeComponent();
	}

    
}
