/*
 * Pairs a Telerik chart series with its title, variable reference and an optional fixed Y-axis
 * range, which RangeSetForYAxis turns on.
 */
using Telerik.Maui.Controls.Compatibility.Chart;

namespace FenreRel;

public class SeriesData
{
    public CartesianSeries theSeries;
    public bool RangeSetForYAxis;
    public float rangeMax;
    public float rangeMin;
    public string Title;
    public string VarRef;

    public SeriesData()
    {
    }
}
