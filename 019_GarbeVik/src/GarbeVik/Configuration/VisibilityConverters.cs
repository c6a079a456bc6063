using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace GarbeVik.Configuration
{
    /// <summary>
    /// Collapsed for a zero (or empty) number, Visible otherwise: the master properties button is
    /// shown only on columns of a master type (TypeId above 0).
    /// </summary>
    public class ZeroToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            decimal number;
            if (value == null || !decimal.TryParse(value.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out number) || number == 0)
                return Visibility.Collapsed;
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Visible only on the "ParentId" row (the master's group, itself a master) of a master
    /// properties picker, the one row whose properties can be picked in turn.
    /// </summary>
    public class MstGroupVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && value.ToString() == "ParentId" ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
