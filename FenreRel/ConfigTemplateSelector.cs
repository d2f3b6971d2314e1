/*
 * Chooses among three settable templates for each DeviceHeaderItem by its EditorType string, using
 * the same text, combo and label mapping as the row selectors.
 */
using Microsoft.Maui.Controls;

namespace FenreRel;

public class ConfigTemplateSelector : DataTemplateSelector
{
    public DataTemplate TextEditTemplate { get; set; }
    public DataTemplate ComboTemplate { get; set; }
    public DataTemplate LabelTemplate { get; set; }

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        // Throws InvalidCastException for any item that is not a DeviceHeaderItem.
        DeviceHeaderItem thisItem = (DeviceHeaderItem)item;

        DataTemplate retTemplate = null;
        // An unmatched or null EditorType yields null.
        switch (thisItem.EditorType)
        {
            case "texteditor":
                retTemplate = TextEditTemplate;
                break;
            case "comboeditor":
                retTemplate = ComboTemplate;
                break;
            case "labeleditor":
                retTemplate = LabelTemplate;
                break;
        }

        return retTemplate;
    }
}
