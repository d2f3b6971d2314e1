using System.Globalization;

namespace FenreRel;

/// <summary>
/// Turns true into false and false into true, both ways.
/// </summary>
public class InvBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return !(bool)value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return !(bool)value;
    }
}
