/*
 * Maps true to Visible and false to Collapsed, and back again, so both Hidden and Collapsed
 * convert back to false.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace TeltaZa.ControlFactory
{

    public class BooleanToVisibilityConverter : IValueConverter
    {
        public Object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed bool; null or any other type throws on the cast.
            return (bool)(value) ? Visibility.Visible : Visibility.Collapsed;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((Visibility)value) == Visibility.Visible;
        }
    }
}
