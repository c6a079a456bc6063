/*
 * Formats rates in the same two steps as the amount converter, but uses the rate decimal places
 * for the place count. Whether the US or the India grouping applies still depends on the amount
 * format setting. ConvertBack returns a formatted string, the parsed double, or a format string,
 * depending on the setting and on whether the text parses.
 */
using CalroVio.Enums;
using FI_SessionLib.Helpers;
using System;
using System.Globalization;
using System.Windows.Data;

namespace TeltaZa.ControlFactory
{
    public class RateConverter : IValueConverter
    {
        public Object Convert(object value, System.Type targetType, object parameter, CultureInfo cultuer)
        {
            string empVal = string.Empty;
            if (value != null)
            {
                string val = value.ToString();
                empVal = new VoucherDataHelper().GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._rateDecimalPlaces);
                double retVal = 0;
                if (Double.TryParse(val, out retVal))
                {
                    // On a parse failure empVal stays as the format string, and the decimal
                    // reparse below works on that string.
                    empVal = retVal.ToString(empVal);
                }

                NumberFormatInfo info = new NumberFormatInfo();
                info.CurrencyGroupSeparator = ",";
                info.CurrencySymbol = "";
                // Any setting other than US or India, including None or null, returns the output
                // of the preferred format string unchanged.
                if (LoginUserSessionForDataLib._amountFormat != null && !LoginUserSessionForDataLib._amountFormat.Equals("None"))
                {
                    if (LoginUserSessionForDataLib._amountFormat.Equals("US"))
                    {
                        decimal dec;
                        // Example with 4 rate places: 2.5 becomes 2.5000, and 12345.678 becomes
                        // 12,345.6780 with the comma group separator.
                        if (decimal.TryParse(empVal, out dec))
                        {
                            //usa culture
                            empVal = dec.ToString("N" + LoginUserSessionForDataLib._rateDecimalPlaces.ToString(), info);
                        }
                    }
                    else if (LoginUserSessionForDataLib._amountFormat.Equals("India"))
                    {
                        decimal dec;
                        if (decimal.TryParse(empVal, out dec))
                        {
                            // The new hi-IN culture is writable, so clearing its symbol is
                            // allowed; with 2 places, 150000 is grouped as 1,50,000.00.
                            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("hi-IN");
                            ci.NumberFormat.CurrencySymbol = "";
                            empVal = dec.ToString("c" + LoginUserSessionForDataLib._rateDecimalPlaces.ToString(), ci);
                        }
                    }
                }
            }
            return empVal;
        }

        /// <summary>
        /// Returns a string for the US and India settings, the parsed double otherwise, and the
        /// fallback format string when the text is not a number.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultuer)
        {
            string val = value.ToString();
            // The fallback format string is built from the amount decimal places, while the
            // formatted outputs below use the rate decimal places.
            string empVal = new VoucherDataHelper().GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._amountDecimalPlaces);
            double retVal = 0;
            if (Double.TryParse(val, out retVal))
            {
                NumberFormatInfo info = new NumberFormatInfo();
                info.CurrencyGroupSeparator = ",";
                info.CurrencySymbol = "";
                if (LoginUserSessionForDataLib._amountFormat != null && !LoginUserSessionForDataLib._rateDecimalPlaces.Equals("None"))
                {
                    if (LoginUserSessionForDataLib._amountFormat.Equals("US"))
                    {
                        //usa culture
                        return empVal = retVal.ToString("N" + LoginUserSessionForDataLib._rateDecimalPlaces.ToString(), info);

                    }
                    else if (LoginUserSessionForDataLib._amountFormat.Equals("India"))
                    {
                        System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("hi-IN");
                        ci.NumberFormat.CurrencySymbol = "";
                        return empVal = retVal.ToString("c" + LoginUserSessionForDataLib._rateDecimalPlaces.ToString(), ci);
                    }
                }
                return retVal;
            }
            return empVal;
        }
    }
}
