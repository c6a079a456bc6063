/*
 * WPF value converter that turns a value into an amount string, using the decimal places and
 * amount format held in LoginUserSessionForDataLib. Convert first formats the number with the
 * preferred numeric format string, then, for the US or India setting, reformats it with digit
 * grouping. ConvertBack parses the text the same way and returns either a formatted string, the
 * parsed double, or the format string itself.
 */
using CalroVio.Enums;
using FI_SessionLib.Helpers;
using System;
using System.Globalization;
using System.Windows.Data;

namespace TeltaZa.ControlFactory
{
    public class AmountConverter : IValueConverter
    {
        public Object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Null input yields an empty string.
            string empVal = string.Empty;
            if (value != null)
            {
                string val = value.ToString();
                empVal = new VoucherDataHelper().GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._amountDecimalPlaces);
                double retVal = 0;
                // If the text does not parse as a double, empVal keeps the format string itself,
                // and that string is returned unless the later decimal parse of it succeeds.
                if (Double.TryParse(val, out retVal))
                {
                    empVal = retVal.ToString(empVal);
                }

                NumberFormatInfo info = new NumberFormatInfo();
                info.CurrencyGroupSeparator = ",";
                info.CurrencySymbol = "";
                // Any other setting, including None or null, keeps the output of the preferred
                // format string.
                if (LoginUserSessionForDataLib._amountFormat != null && !LoginUserSessionForDataLib._amountFormat.Equals("None"))
                {
                    if (LoginUserSessionForDataLib._amountFormat.Equals("US"))
                    {
                        decimal dec;
                        // Example with 2 decimal places: 1234567.5 becomes 1,234,567.50, using the
                        // defaults of a new NumberFormatInfo, which give a comma group separator
                        // and a period decimal separator.
                        if (decimal.TryParse(empVal, out dec))
                        {
                            //usa culture
                            empVal = dec.ToString("N" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), info);
                        }
                    }
                    else if (LoginUserSessionForDataLib._amountFormat.Equals("India"))
                    {
                        decimal dec;
                        if (decimal.TryParse(empVal, out dec))
                        {
                            // A newly created hi-IN culture is writable, so its currency symbol
                            // can be cleared. The c format then groups digits the Indian way, so
                            // 1234567.5 with 2 places becomes 12,34,567.50.
                            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("hi-IN");
                            ci.NumberFormat.CurrencySymbol = "";
                            empVal = dec.ToString("c" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), ci);
                        }
                    }
                }
            }
            return empVal;
        }

        /// <summary>
        /// Returns a string for the US and India settings and the parsed double for any other
        /// setting. When the text is not a number, it returns the preferred format string.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string val = value.ToString();
            string empVal = new VoucherDataHelper().GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._amountDecimalPlaces);
            double retVal = 0;
            if (Double.TryParse(val, out retVal))
            {
                NumberFormatInfo info = new NumberFormatInfo();
                info.CurrencyGroupSeparator = ",";
                info.CurrencySymbol = "";
                if (LoginUserSessionForDataLib._amountFormat != null && !LoginUserSessionForDataLib._amountFormat.Equals("None"))
                {
                    if (LoginUserSessionForDataLib._amountFormat.Equals("US"))
                    {
                        //usa culture
                        return empVal = retVal.ToString("N" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), info);

                    }
                    else if (LoginUserSessionForDataLib._amountFormat.Equals("India"))
                    {
                        System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("hi-IN");
                        ci.NumberFormat.CurrencySymbol = "";
                        return empVal = retVal.ToString("c" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), ci);
                    }
                }
                return retVal;
            }
            return empVal;
        }
    }
}
