/*
 * Formats rates for display with the user's rate decimal places and the session's amount format:
 * "US" adds comma grouping, and "India" uses hi-IN currency grouping with the symbol blanked.
 * Convert returns text, or the empty string for null. ConvertBack returns text for those two
 * formats, the parsed double for any other format, or a format string when parsing fails. Both
 * read the settings from LoginUserSessionForDataLib at conversion time rather than caching them.
 */
using System.Windows.Data;
using System;
using System.Globalization;
using CalroVio.Enums;
using FI_SessionLib.Helpers;
using DevExpress.Xpf.Editors;

namespace ZenviRex.Controls
{
    public class RateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultuer)
        {
            // decimalPlaces holds the format string first, then the formatted number, then the
            // grouped result; each step reparses the text from the step before.
            string decimalPlaces = string.Empty;

            if (value != null)
            {
                string val = value.ToString();
                VoucherDataHelper voucherDataHelper = new VoucherDataHelper();
                double num;
                decimalPlaces = voucherDataHelper.GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._rateDecimalPlaces);
                num = 0;
                if (double.TryParse(val, out num))
                {
                    decimalPlaces = num.ToString(decimalPlaces);
                }
                NumberFormatInfo numFormat = new NumberFormatInfo();
                numFormat.CurrencyGroupSeparator = ",";
                numFormat.CurrencySymbol = "";
                if (LoginUserSessionForDataLib._amountFormat != null && !LoginUserSessionForDataLib._amountFormat.Equals("None"))
                {
                    if (LoginUserSessionForDataLib._amountFormat.Equals("US"))
                    {
                        decimal number;
                        number = 0;
                        if (decimal.TryParse(decimalPlaces, out number))
                        {
                            // A new NumberFormatInfo is culture-invariant, so N gives comma groups
                            // and a dot decimal: 1234567.5 with 2 places becomes "1,234,567.50".
                            decimalPlaces = number.ToString("N" + LoginUserSessionForDataLib._rateDecimalPlaces, numFormat);
                        }
                    }
                    else if (LoginUserSessionForDataLib._amountFormat.Equals("India"))
                    {
                        decimal number;
                        number = 0;
                        if (decimal.TryParse(decimalPlaces, out number))
                        {
                            // hi-IN groups digits as 3 then 2, so 1234567.5 with 2 places reads
                            // 12,34,567.50 once the currency symbol is set to empty.
                            CultureInfo cultureInfo = new CultureInfo("hi-IN");
                            cultureInfo.NumberFormat.CurrencySymbol = "";
                            decimalPlaces = number.ToString("c" + LoginUserSessionForDataLib._rateDecimalPlaces, cultureInfo);
                        }
                    }
                }
            }
            return decimalPlaces;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultuer)
        {
            string val = value.ToString();
            VoucherDataHelper voucherDataHelper;
            string decimalPlaces;
            double num;
            voucherDataHelper = new VoucherDataHelper();
            // The fallback text uses the amount decimal places, while the US and India branches
            // below format with the rate decimal places.
            decimalPlaces = voucherDataHelper.GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._amountDecimalPlaces);
            num = 0;
            if (double.TryParse(val, out num))
            {
                NumberFormatInfo numFormat;
                numFormat = new NumberFormatInfo();
                numFormat.CurrencyGroupSeparator = ",";
                numFormat.CurrencySymbol = "";
                if (LoginUserSessionForDataLib._amountFormat != null && !LoginUserSessionForDataLib._rateDecimalPlaces.Equals("None"))
                {
                    if (LoginUserSessionForDataLib._amountFormat.Equals("US"))
                    {
                        decimalPlaces = num.ToString("N" + LoginUserSessionForDataLib._rateDecimalPlaces, numFormat);
                        return decimalPlaces;
                    }
                    else if (LoginUserSessionForDataLib._amountFormat.Equals("India"))
                    {
                        CultureInfo cultureInfo;
                        cultureInfo = new CultureInfo("hi-IN");
                        cultureInfo.NumberFormat.CurrencySymbol = "";
                        decimalPlaces = num.ToString("c" + LoginUserSessionForDataLib._rateDecimalPlaces, cultureInfo);
                        return decimalPlaces;
                    }
                }
                // With no amount format, or one other than US or India, the parsed double itself
                // is returned rather than text.
                return num;
            }
            // Text that does not parse as a double returns the amount format string.
            return decimalPlaces;
        }
    }
}
