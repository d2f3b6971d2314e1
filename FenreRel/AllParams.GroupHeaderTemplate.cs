/*
 * Returns a data template for group headers: each header is a light grey grid, 40 units high. The
 * first column shows a font glyph, and the second shows the group's text. The glyph changes while
 * the bound IsExpanded value matches the trigger.
 */
namespace FenreRel;

public partial class AllParams : ContentPage
{
    private static DataTemplate LoadGroupHeaderTemplate()
    {
        // The factory runs once for each header it creates, so every header gets its own grid,
        // labels and trigger.
        return new DataTemplate(() =>
        {
            var grid = new Grid
            {
                HeightRequest = 40,
                BackgroundColor = Color.FromRgb(241, 242, 245),
            };
            // The Auto column fits the icon's width, and the second column takes all the remaining
            // width.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());

            var expandIcon = new Label
            {
                Text = "\uF106",
                Margin = new Thickness(0, 0, 0, 0),
                TextColor = Colors.Black,
                FontFamily = "TelerikFontEx",
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                VerticalOptions = LayoutOptions.Center,
            };
            // While the bound IsExpanded matches the value "True", the setter swaps in the second
            // glyph. Otherwise the label keeps its base Text.
            var expandedTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsExpanded"),
                Value = "True",
            };
            expandedTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uF107" });
            expandIcon.Triggers.Add(expandedTrigger);
            grid.Children.Add(expandIcon);

            var headerLabel = new Label
            {
                Margin = new Thickness(8, 0, 0, 0),
                TextColor = Colors.DarkGray,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                VerticalOptions = LayoutOptions.Center,
            };
            // The "." path binds to the binding context itself, not to one of its properties.
            headerLabel.SetBinding(Label.TextProperty, new Binding("."));
            // This places the text beside the icon, which stays in column 0 by default.
            Grid.SetColumn(headerLabel, 1);
            grid.Children.Add(headerLabel);

            return grid;
        });
    }
}
