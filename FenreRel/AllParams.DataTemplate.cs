using Microsoft.Maui;
using Microsoft.Maui.Controls;

#pragma warning disable IDE0060 // Remove unused parameter
namespace FenreRel
{
    public class MyGrid : Grid
    {
        /// <summary>
        /// The flag is cleared afterwards whether or not the new context is null.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            if (BindingContext != null)
            {
                // Temporarily suppress SelectedValue updates
                DataItemDispRow.SuppressSelectedValueUpdate = true;
            }

            // Children get the new context inside this call, so their bindings re-run while the
            // flag is still set.
            base.OnBindingContextChanged();

            // Re-enable updates after restoring SelectedValue
            DataItemDispRow.SuppressSelectedValueUpdate = false;
        }
    }

    public partial class AllParams : ContentPage
    {
        //Item template for the ComboBox: shows the item's Key as bold, vertically centred text.
        private DataTemplate LoadDataTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label();
                label.SetBinding(Label.TextProperty, new Binding("Key"));
                label.FontSize = 18;
                label.FontAttributes = FontAttributes.Bold;
                label.VerticalTextAlignment = TextAlignment.Center;
                return label;
            });
        }

    }
}
