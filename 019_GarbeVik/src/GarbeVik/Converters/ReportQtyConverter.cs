/*
 * Formats quantity values with the numeric format string that VoucherDataHelper builds for the
 * session's quantity decimal places, with no further grouping step. Convert and ConvertBack apply
 * the same formatting.
 */
using CalroVio;
using FI_SessionLib.Helpers;
using System;
using System.Globalization;
using System.Windows.Data;

namespace GarbeVik.Converters
{
    public class ReportQtyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultuer)
        {
            string Value = string.Empty;
            if (value != null)
            {
                string ReportQty = value.ToString();
                VoucherDataHelper vch = new VoucherDataHelper();
                Value = vch.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._qtyDecimalPlaces);
                double num = 0;
                if (double.TryParse(ReportQty, out num))
                    return num.ToString(Value);
            }
            return Value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultuer)
        {
            // A null value throws here.
            string value1 = value.ToString();
            VoucherDataHelper vch = new VoucherDataHelper();
            string PreferedValue = vch.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._qtyDecimalPlaces);
            double num = 0;
            if (double.TryParse(value1, out num))
            {
                return num.ToString(PreferedValue);
            }
            return PreferedValue;
        }       
    }
}
