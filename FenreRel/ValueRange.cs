/*
 * A named range whose upper and lower bounds are kept as strings.
 */
namespace FenreRel;

public class ValueRange
{
    public string Name { get; set; }

    public string Upper { get; set; }

    public string Lower { get; set; }

    public ValueRange()
    {
        ;
    }
}
