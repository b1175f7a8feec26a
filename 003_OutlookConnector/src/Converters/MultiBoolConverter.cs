/*
 * Feeds a WPF MultiBinding: the result is true only when at least one value is bound and every
 * value is true. It works one way only.
 */
namespace OutlookConnector.Converters {
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;

    public class MultiBoolConverter : IMultiValueConverter {

        public virtual object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            // An empty array gives false. A value that is not a bool makes the cast throw.
            return values.Length > 0 && values.All(value => (bool) value);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
