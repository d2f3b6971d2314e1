/*
 * Builds the row layout for the parameter list: a horizontal stack whose labels show each item's
 * name, value, units and ModBus address through string-named bindings, so renaming those
 * properties on the bound item breaks the rows without a compile error.
 */
using Microsoft.Maui.Layouts;

namespace FenreRel;

public partial class AllParams : ContentPage{
	/// <summary>
	/// Shared by all instances; the template calls LoadLabelTemplate each time it needs a new row.
	/// </summary>
	private static readonly DataTemplate ParamRowTemplate = new DataTemplate(LoadLabelTemplate);

	private static View LoadLabelTemplate(){
		var row = new HorizontalStackLayout{
			Margin = new Thickness(10, 1, 1, 1),
			Spacing = 10,
			VerticalOptions = LayoutOptions.Center
		};

		var nameLabel = new Label{
			WidthRequest = 150,
			HeightRequest = 40,
			VerticalTextAlignment = TextAlignment.Center
		};
		nameLabel.SetBinding(Label.TextProperty, "Name");
		row.Children.Add(nameLabel);

		var valueLabel = new Label{
			VerticalTextAlignment = TextAlignment.Center,
			WidthRequest = 200,
			HeightRequest = 40,
			BackgroundColor = Colors.LightGray
		};
		valueLabel.SetBinding(Label.TextProperty, "Value");
		// The Border draws an outline around only the grey value cell.
		var valueBorder = new Border{
			StrokeThickness = 1,
			Content = valueLabel
		};
		row.Children.Add(valueBorder);

		var unitsLabel = new Label{
			VerticalTextAlignment = TextAlignment.Center
		};
		unitsLabel.SetBinding(Label.TextProperty, "Units");
		row.Children.Add(unitsLabel);

		var modBusAddrLabel = new Label{
			WidthRequest = 150,
			HeightRequest = 40,
			VerticalTextAlignment = TextAlignment.Center
		};
		modBusAddrLabel.SetBinding(Label.TextProperty, "ModBusAddrDisp");
		// Lets each item hide its own address label.
		modBusAddrLabel.SetBinding(VisualElement.IsVisibleProperty, "ModBusAddrDispEnable");
		row.Children.Add(modBusAddrLabel);

		return row;
	}
}
