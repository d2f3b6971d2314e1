/*
 * Builds a fresh single-row view for one parameter that has a list of choices. The row holds a
 * name label, then a bordered combo box of display strings whose selection is bound two-way, then
 * a units label, then an address label shown only when its flag allows. Every value comes through
 * a binding given by property name, so it resolves against the binding context the returned grid
 * receives. These names are plain strings and are not checked when the code compiles.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Telerik.Maui.Controls;


namespace FenreRel
{
    public partial class AllParams : global::Microsoft.Maui.Controls.ContentPage
    {
        /// <summary>
        /// Each call creates a new control tree, so separate rows never share controls.
        /// </summary>
        private static object LoadComboTemplate()
        {
            MyGrid grid = new MyGrid();
            // The single Auto row sizes to its content, which is at least 42 units tall: the
            // 40-unit controls plus the 1-unit top and bottom margin.
            grid.RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Auto));

            HorizontalStackLayout row = new HorizontalStackLayout
            {
                Margin = new Thickness(10d, 1d, 1d, 1d),
                Spacing = 10d,
                VerticalOptions = LayoutOptions.Center
            };

            Label nameLabel = new Label
            {
                WidthRequest = 150d,
                HeightRequest = 40d,
                VerticalTextAlignment = TextAlignment.Center
            };
            nameLabel.SetBinding(Label.TextProperty, "Name");
            row.Children.Add(nameLabel);

            Border valueBorder = new Border
            {
                StrokeThickness = 1d
            };

            RadComboBox valueComboBox = new RadComboBox();
            valueComboBox.SetBinding(RadComboBox.ItemsSourceProperty, "SingleValDispStrs");
            // TwoWay writes the user's pick back to SelectedValueIdx as a position in
            // SingleValDispStrs. That index only means something while the list's order matches
            // what the bound item expects.
            valueComboBox.SetBinding(RadComboBox.SelectedIndexProperty, "SelectedValueIdx", BindingMode.TwoWay);
            valueComboBox.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
            valueComboBox.SetValue(VisualElement.WidthRequestProperty, 200d);
            valueComboBox.SetValue(VisualElement.HeightRequestProperty, 40d);
            // With the clear button hidden, the UI offers no built-in way to empty the selection.
            valueComboBox.SetValue(RadComboBox.IsClearButtonVisibleProperty, false);

            Grid valueGrid = new Grid();
            valueGrid.Children.Add(valueComboBox);
            valueBorder.Content = valueGrid;
            row.Children.Add(valueBorder);

            Label unitsLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center
            };
            unitsLabel.SetBinding(Label.TextProperty, "Units");
            row.Children.Add(unitsLabel);

            Label modBusAddrLabel = new Label
            {
                WidthRequest = 150d,
                HeightRequest = 40d,
                VerticalTextAlignment = TextAlignment.Center
            };
            modBusAddrLabel.SetBinding(Label.TextProperty, "ModBusAddrDisp");
            // Visibility is bound to its own flag, so the address text can be set and still stay
            // hidden.
            modBusAddrLabel.SetBinding(VisualElement.IsVisibleProperty, "ModBusAddrDispEnable");
            row.Children.Add(modBusAddrLabel);

            grid.Children.Add(row);
            return grid;
        }
    }
}
