using System.Collections.Generic;

namespace FenreRel;

/// <summary>
/// One named group of data items, with an optional condition that applies to the whole group.
/// </summary>
public class DevDataItems
{
    //these items are the entire BannerMODD file
    //reason for classes-multiple items  BannerMODD dataItems contain a group
    //group container will make it easy to group by button presses, etc.

    public List<DevDataItem> DataItems { get; set; }
    public ItemCondition itemCond { get; set; }
    public string Name { get; set; }
    public string Id { get; set; }
    public string Description { get; set; }


    public DevDataItems()
    {
        DataItems = new List<DevDataItem>();
    }

    /// <summary>
    /// Appends without checking for duplicates or null.
    /// </summary>
    public void AddItems(DevDataItem itemToAdd)
    {
        this.DataItems.Add(itemToAdd);
    }

    public void AddCond(ItemCondition cond)
    {
        // Replaces any earlier condition; only one condition is kept per group.
        itemCond = cond;
    }
}
