/*
 * Shows an element when the value is false and hides it when the value is true. Null gives
 * Collapsed, and a value that is not a bool counts as false, which gives Visible.
 */
namespace OutlookConnector.Converters; 

using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

public class InvertedBooleanToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if(value == null)
        {
            return Visibility.Collapsed;
        }

        var val = false;
        if (value is bool)
        {
            val = (bool)value;
        }

        return val ? Visibility.Collapsed : Visibility.Visible;
    }

    /// <summary>
    /// Only one-way bindings work; converting back throws.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
