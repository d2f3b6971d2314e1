/*
 * Chooses one of three templates for each DataItemDispRow by its EditorType string; it has no
 * empty-editor case, so "emptyeditor" rows get null here.
 */
using Microsoft.Maui.Controls;

namespace FenreRel;

public class AllParamsTempSelTelerik : DataTemplateSelector
{
    public DataTemplate TextEditTemplate { get; set; }
    public DataTemplate ComboTemplate { get; set; }
    public DataTemplate LabelTemplate { get; set; }

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        // Any item that is not a DataItemDispRow makes this cast throw.
        var thisItem = (DataItemDispRow)item;

        DataTemplate retTemplate = null;
        // An unknown, null or differently cased EditorType returns null.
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
