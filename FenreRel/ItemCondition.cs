/*
 * Pairs a referenced item id with a value, forming a condition that data type references and item
 * sets can carry.
 */
namespace FenreRel;

public class ItemCondition
{
    public string IDRef   { get; set; }
    public string Value { get; set; }

}
