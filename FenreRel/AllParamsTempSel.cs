/*
 * Picks the editor template for each DataItemDispRow in a MAUI list by matching its EditorType
 * string against four templates that are set from markup or code.
 */
using Microsoft.Maui.Controls;

namespace FenreRel;

public class AllParamsTempSel : DataTemplateSelector
{
    public DataTemplate TextEditTemplate { get; set; }
    public DataTemplate ComboTemplate { get; set; }
    public DataTemplate LabelTemplate { get; set; }
    public DataTemplate EmptyTemplate { get; set; }

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        // The cast throws InvalidCastException for any item that is not a DataItemDispRow.
        var thisItem = (DataItemDispRow)item;

        DataTemplate retTemplate = null;
        // Matching is exact and case-sensitive, so any other EditorType, including null or
        // different case, leaves the result null.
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
            case "emptyeditor":
                retTemplate = EmptyTemplate;
                break;
        }

        return retTemplate;
    }
}
