/*
 * Formats quantities with the user's quantity decimal places, taking the .NET numeric format
 * string from VoucherDataHelper and the setting from the login session.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using CalroVio.Enums;
using FI_SessionLib.Helpers;

namespace ZenviRex.Controls
{
    public class QtyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultuer)
        {
            string decimalPlaces = string.Empty;
               
            if (value != null)
            {
                string val = value.ToString();
                if (!string.IsNullOrEmpty(val))
                {
                    VoucherDataHelper voucherDataHelper = new VoucherDataHelper();
                    decimalPlaces = voucherDataHelper.GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._qtyDecimalPlaces);
                    // double.Parse throws FormatException on non-numeric text, and the converter
                    // does not catch it; a null value returns the empty string.
                    return double.Parse(val).ToString(decimalPlaces);
                }
            }
            return decimalPlaces;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultuer)
        {
            string val = value.ToString();
            VoucherDataHelper voucherDataHelper = new VoucherDataHelper();
            string decimalPlaces = voucherDataHelper.GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._qtyDecimalPlaces);
            double x;
            // Numeric text is reformatted and handed back as a string; text that does not parse
            // returns the format string itself.
            if (double.TryParse(val, out x))
            {
                return x.ToString(decimalPlaces);
            }
            return decimalPlaces;
        }
    }
}
