/*
 * Formats rate values for report cells by the same two-pass scheme the footer converter uses for
 * amounts: a VoucherDataHelper format string first rounds the value, and then the text is reparsed
 * as decimal and regrouped. Both passes use the session's rate decimal places, while the choice of
 * grouping follows the session's amount format. ConvertBack parses the value and groups it in one
 * step.
 */
using CalroVio;
using FI_SessionLib.Helpers;
using System;
using System.Globalization;
using System.Windows.Data;

namespace GarbeVik.Converters
{
    /// <summary>
    /// Rounds rates to the rate decimal places, then regroups them in the amount format, keeping the
    /// rate decimal places.
    /// </summary>
    public class ReportRateConverter : IValueConverter
    {
        /// <summary>
        /// Returns an empty string for null. A non-null value that does not parse keeps the format
        /// string in Value rather than the input, and only the grouping step below can replace it.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultuer)
        {
            string Value = string.Empty;
            if (value != null)
            {
                string ReportRate = value.ToString();
                VoucherDataHelper vch = new VoucherDataHelper();
                Value = vch.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._rateDecimalPlaces);
                double numValue = 0;
                // The first pass uses the current culture, which decimal.TryParse below also uses,
                // so the rounded text parses back.
                if (double.TryParse(ReportRate, out numValue))
                    Value = numValue.ToString(Value);                
                // The N format takes its separators from this fresh NumberFormatInfo, so US output
                // uses "," and "." whatever the thread culture.
                System.Globalization.NumberFormatInfo numberFormatInfo = new System.Globalization.NumberFormatInfo();
                numberFormatInfo.CurrencyGroupSeparator = ",";
                numberFormatInfo.CurrencySymbol = "";
                if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat != null)
                {
                    // The comparison is case-sensitive; any other non-null format keeps the
                    // first-pass text.
                    if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("US"))
                    {
                        decimal localDecimal;
                        // With 2 rate places, 1234.567 becomes "1234.57" and then "1,234.57".
                        if (decimal.TryParse(Value, out localDecimal))
                            Value = localDecimal.ToString("N" + CalroVio.Enums.LoginUserSessionForDataLib._rateDecimalPlaces.ToString(), numberFormatInfo);
                    }
                    else if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("India"))
                    {
                        decimal localDecimal;
                        // Indian grouping comes from the hi-IN culture with its currency symbol
                        // blanked, so 123456.7 with 2 rate places gives "1,23,456.70".
                        if (decimal.TryParse(Value, out localDecimal))
                        {
                            System.Globalization.CultureInfo cultureInfoIndian = new System.Globalization.CultureInfo("hi-IN");
                            cultureInfoIndian.NumberFormat.CurrencySymbol = "";
                            Value = localDecimal.ToString("c" + CalroVio.Enums.LoginUserSessionForDataLib._rateDecimalPlaces.ToString(), cultureInfoIndian);
                        }
                    }
                }
            }
            return Value;
        }

        /// <summary>
        /// Uses the rate decimal places for grouped output; other formats return the raw double, and
        /// null input throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultuer)
        {
            string value1 = value.ToString();
            VoucherDataHelper vch = new VoucherDataHelper();
            string PreferedValue = vch.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._rateDecimalPlaces);
            double num = 0;
            if (double.TryParse(value1, out num))
            {
                System.Globalization.NumberFormatInfo numberFormatInfo = new System.Globalization.NumberFormatInfo();
                numberFormatInfo.CurrencyGroupSeparator = ",";
                numberFormatInfo.CurrencySymbol = "";
                if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat != null)
                {
                    if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("US"))
                    {
                        // The N specifier rounds by itself, so no separate rounding pass is needed
                        // here.
                        return PreferedValue = num.ToString("N" + CalroVio.Enums.LoginUserSessionForDataLib._rateDecimalPlaces.ToString(), numberFormatInfo);
                    }
                    else if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("India"))
                    {
                        System.Globalization.CultureInfo cultureInfoIndian = new System.Globalization.CultureInfo("hi-IN");
                        cultureInfoIndian.NumberFormat.CurrencySymbol = "";
                        return PreferedValue = num.ToString("c" + CalroVio.Enums.LoginUserSessionForDataLib._rateDecimalPlaces.ToString(), cultureInfoIndian);
                    }
                    else
                        return num;
                }
                else
                    return num;
            }
            // Reached only when the value does not parse; the format string is returned, not the
            // input.
            return PreferedValue;
        }
    }
}
