/*
 * Links an item to a data type by id and name, with an optional condition that defaults to null.
 */
namespace FenreRel;

public class DataTypeRef
{
    public string ID { get; set; }
    public string Name { get; set; }
    public ItemCondition Cond { get; set; }


    public DataTypeRef(string id = "", string name = "", ItemCondition cond=null) 
    { 
       ID = id; Name = name; Cond = cond;
    }

}
