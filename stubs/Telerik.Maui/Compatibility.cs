// Stand-in for Telerik UI for MAUI: the older list-view style and chart types the app names.
namespace Telerik.Maui.Controls.Compatibility.DataControls
{
    /// <summary>How a list item looks: its background colour.</summary>
    public class ItemStyle : BindableObject
    {
        public static readonly BindableProperty BackgroundColorProperty =
            BindableProperty.Create("BackgroundColor", typeof(Color), typeof(ItemStyle), null);
    }
}

namespace Telerik.Maui.Controls.Compatibility.DataControls.ListView
{
    /// <summary>How a list's group header looks.</summary>
    public class ListViewGroupStyle : ItemStyle
    {
    }
}

namespace Telerik.Maui.Controls.Compatibility.Chart
{
    /// <summary>A chart series on x/y axes; the app only declares a field of this type.</summary>
    public class CartesianSeries
    {
    }
}
