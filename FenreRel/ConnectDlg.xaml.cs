/*
 * Code-behind for a page whose constructor only builds its XAML-declared controls.
 */
using System.IO.Ports;

namespace FenreRel
{
    public partial class ConnectDlg : ContentPage
    {
        public ConnectDlg()
        {
            InitializeComponent();
        }
    }
}
