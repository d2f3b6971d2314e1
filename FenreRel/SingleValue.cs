/*
 * A named value of a data type with a display flag that starts false.
 */
namespace FenreRel;

public class SingleValue
{
    public bool Display { get; set; }
    public string Name { get; set; }

    public string Val { get; set; }

    public SingleValue()
    {
        Display = false;
    }
}
