/*
 * Formats report amounts for display in a WPF binding, using the decimal-place count and amount
 * style held in the static session settings of LoginUserSessionForDataLib. Both directions first
 * build a numeric format string from the helper. Then, when the session style is "US" or "India",
 * they re-render the number with fixed decimals and that style's digit grouping.
 */
using CalroVio.Enums;
using System;
using System.Globalization;
using System.Windows.Data;

namespace GarbeVik.Converters
{
    public class ReportAmountConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null binding value skips all formatting and yields an empty string.
            string formattedValue = string.Empty;
            if (value != null)
            {
                string valueString = value.ToString();
                FI_SessionLib.Helpers.VoucherDataHelper voucherDataHelper = default(FI_SessionLib.Helpers.VoucherDataHelper);
                string numStringFormat = voucherDataHelper.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces);
                formattedValue = numStringFormat;

                double valueDbl = 0;

                if (double.TryParse(valueString, out valueDbl))
                {
                    formattedValue = valueDbl.ToString(numStringFormat);
                }

                // A new NumberFormatInfo starts from invariant defaults, so "N" formatting with it
                // groups thousands with commas and uses a period for decimals whatever the binding
                // culture is.
                System.Globalization.NumberFormatInfo numberFormat1 = new System.Globalization.NumberFormatInfo();
                numberFormat1.CurrencyGroupSeparator = ",";
                numberFormat1.CurrencySymbol = "";

                if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat != null) 
                {
                    if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("US"))
                    {
                        // The earlier formatted string is parsed back to decimal with the current
                        // culture. For example, 1234567.5 with 2 decimal places becomes
                        // "1,234,567.50". If this parse fails, the earlier string is kept.
                        decimal dcVal = 0;
                        if (decimal.TryParse(formattedValue, out dcVal))
                        {
                            formattedValue = dcVal.ToString("N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), numberFormat1);
                        }

                    }
                    else if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("India"))
                    {
                        decimal dcVal = 0;
                        if (decimal.TryParse(formattedValue, out dcVal))
                        {
                            // The hi-IN culture groups digits in the Indian style, so with the
                            // currency symbol blanked, 1234567.5 at 2 places shows its digits as
                            // 12,34,567.50.
                            CultureInfo cInfo = new CultureInfo("hi-IN");
                            cInfo.NumberFormat.CurrencySymbol = "";
                            formattedValue = dcVal.ToString("c" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), cInfo);
                        }

                    }
                }

            }
            return (formattedValue);
        }

        /// <summary>
        /// The reverse direction also produces display text. A parsable value is reformatted for
        /// the US or India style, and for any other style or a null style the parsed double itself
        /// is returned.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {          
            string valueString = value.ToString();
            FI_SessionLib.Helpers.VoucherDataHelper voucherDataHelper = default(FI_SessionLib.Helpers.VoucherDataHelper);
            string formattedValue = voucherDataHelper.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces);

            double valueDbl = 0;

            if (double.TryParse(valueString, out valueDbl))
            {
                System.Globalization.NumberFormatInfo numberFormat1 = new System.Globalization.NumberFormatInfo();
                numberFormat1.CurrencyGroupSeparator = ",";
                numberFormat1.CurrencySymbol = "";

                if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat != null)
                {
                    if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("US"))
                    {
                        return formattedValue = valueDbl.ToString("N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), numberFormat1);
                    }
                    else if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("India"))
                    {
                        CultureInfo cInfo = new CultureInfo("hi-IN");
                        cInfo.NumberFormat.CurrencySymbol = "";
                        return formattedValue = valueDbl.ToString("c" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), cInfo);
                    }
                }
                return valueDbl;
            }

            return formattedValue;

        }
    }
}
