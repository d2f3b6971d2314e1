/*
 * Starts the app by loading its XAML resources, then setting the root page to an AppShell that
 * receives the main view model.
 */
using FenreRel.ViewModels;
using Microsoft.Maui.Controls;
namespace FenreRel
{
    public partial class App : Application
    {
        public App(MainViewModel vm)
        {
            InitializeComponent();

            MainPage = new AppShell(vm); // AppShell
         }
    }
}
