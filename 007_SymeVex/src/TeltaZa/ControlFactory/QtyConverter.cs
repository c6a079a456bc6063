/*
 * Formats a quantity with the user's quantity decimal places through the preferred numeric format
 * string, with no US or India grouping step.
 */
using CalroVio.Enums;
using FI_SessionLib.Helpers;
using System;
using System.Globalization;
using System.Windows.Data;

namespace TeltaZa.ControlFactory
{
    public class QtyConverter : IValueConverter
    {
        public Object Convert(object value, System.Type targetType, object parameter, CultureInfo cultuer)
        {
            string empVal = string.Empty;
            if (value != null)
            {
                string val = value.ToString();
                if (!string.IsNullOrEmpty(val))
                {
                    empVal = new VoucherDataHelper().GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._qtyDecimalPlaces);
                    // Double.Parse throws on non-numeric text; null or empty input returns an
                    // empty string instead.
                    return Double.Parse(val).ToString(empVal);
                }
            }
            return empVal;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultuer)
        {
            string val = value.ToString();
            string empVal = new VoucherDataHelper().GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._qtyDecimalPlaces);
            double retVal = 0;
            if (Double.TryParse(val, out retVal))
            {
                // Text that does not parse returns the format string itself rather than a number.
                return retVal.ToString(empVal);
            }
            return empVal;
        }
    }
}
