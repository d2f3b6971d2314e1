/*
 * Builds, in code, one horizontal row that shows a parameter's name, an editable value inside a
 * bordered entry, its units and an address label. Each control binds by property name, so the row
 * shows data only once it gets a binding context that has those properties.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace FenreRel;

public partial class AllParams
{
    private static View LoadTextEditorTemplate()
    {
        var row = new HorizontalStackLayout
        {
            Margin = new Thickness(10d, 1d, 1d, 1d),
            Spacing = 10d,
            VerticalOptions = LayoutOptions.Center
        };

        var nameLabel = new Label
        {
            WidthRequest = 150d,
            HeightRequest = 40d,
            VerticalTextAlignment = TextAlignment.Center
        };
        nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
        row.Children.Add(nameLabel);

        var valueBorder = new Border
        {
            StrokeThickness = 1d
        };
        var valueEntry = new Entry
        {
            WidthRequest = 200d,
            HeightRequest = 40d,
            VerticalOptions = LayoutOptions.Center
        };
        // Entry.Text binds two-way by default, so typing in the entry writes back to Value on the
        // bound object.
        valueEntry.SetBinding(Entry.TextProperty, new Binding("Value"));
        valueBorder.Content = valueEntry;
        row.Children.Add(valueBorder);

        var unitsLabel = new Label
        {
            VerticalTextAlignment = TextAlignment.Center
        };
        unitsLabel.SetBinding(Label.TextProperty, new Binding("Units"));
        row.Children.Add(unitsLabel);

        var modBusAddrLabel = new Label
        {
            WidthRequest = 150d,
            HeightRequest = 40d,
            VerticalTextAlignment = TextAlignment.Center
        };
        modBusAddrLabel.SetBinding(Label.TextProperty, new Binding("ModBusAddrDisp"));
        // Visibility follows the bound ModBusAddrDispEnable value, so the address can be hidden
        // per row while the other three controls stay.
        modBusAddrLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ModBusAddrDispEnable"));
        row.Children.Add(modBusAddrLabel);

        return row;
    }
}
