/*
 * Formats report footer values for display in the user's amount style. A value that is wholly
 * numeric is formatted directly. A value of the form "number word", such as "1234.5 Kg", has only
 * the number formatted and keeps the second word. ReturnPreferedValue works in two passes: first
 * it applies the numeric format string VoucherDataHelper builds for the session's amount decimal
 * places, then it reparses that text and regroups it for the "US" or "India" amount format.
 * ConvertBack skips the first pass and groups the parsed double directly.
 */
using FI_SessionLib.Helpers;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace GarbeVik.Converters
{
    public class ReportFooterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string stringValue = string.Empty;
            if (value != null)
            {             
                double numValue = 0;
                string stValue = value.ToString();
                // A wholly numeric string goes straight to formatting.
                if (double.TryParse(stValue, out numValue))
                    stringValue = ReturnPreferedValue(stValue);
                else
                {
                    string[] temp = stValue.Split(' ');
                    if (temp != null && temp.Count() >= 1)
                    {
                        double rtnValu = 0;
                        // Only the first token is formatted and only the second is appended, so
                        // "10 Kg net" becomes the formatted 10 followed by " Kg".
                        if (double.TryParse(temp[0], out rtnValu))
                        {
                            stringValue = ReturnPreferedValue(temp[0]);
                            stringValue = stringValue + " " + temp[1];
                        }
                        else
                            return stValue;
                    }
                    else
                        return stValue;
                }
            }
            // A null value gives an empty string.
            return stringValue;
        }
        /// <summary>
        /// Callers here only pass text that has already parsed as a double.
        /// </summary>
        private string ReturnPreferedValue(string _stringvalue)
        {
            string PreferedValue = string.Empty;

            VoucherDataHelper vch = new VoucherDataHelper();
            PreferedValue = vch.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces);
            double numValue = 0;
            if (double.TryParse(_stringvalue, out numValue))
                PreferedValue = numValue.ToString(PreferedValue);
            System.Globalization.NumberFormatInfo numberFormatInfo = new System.Globalization.NumberFormatInfo();
            numberFormatInfo.CurrencyGroupSeparator = ",";
            numberFormatInfo.CurrencySymbol = "";
            if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat != null)
            {
                // Equals is case-sensitive; any other non-null format leaves the first-pass text
                // as is.
                if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("US"))
                {
                    decimal localDecimal;
                    // With 2 decimal places, "1234.5" becomes "1,234.50".
                    if (decimal.TryParse(PreferedValue, out localDecimal))
                        PreferedValue = localDecimal.ToString("N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), numberFormatInfo);
                }
                else if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("India"))
                {
                    decimal localDecimal;
                    if (decimal.TryParse(PreferedValue, out localDecimal))
                    {
                        // The hi-IN currency format with its symbol blanked gives Indian grouping,
                        // so 1234567.5 with 2 places becomes "12,34,567.50".
                        System.Globalization.CultureInfo cultureInfoIndian = new System.Globalization.CultureInfo("hi-IN");
                        cultureInfoIndian.NumberFormat.CurrencySymbol = "";
                        PreferedValue = localDecimal.ToString("c" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), cultureInfoIndian);
                    }
                }
            }
            return PreferedValue;
        }

        /// <summary>
        /// A null value throws on ToString. For a numeric value the result is a string under "US"
        /// or "India" and a double under any other or a null format.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {            
            string value1 = value.ToString();
            VoucherDataHelper vch = new VoucherDataHelper();
            string PreferedValue = vch.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces);
            double num = 0;
            if (double.TryParse(value1, out num))
            {
                System.Globalization.NumberFormatInfo numberFormatInfo = new System.Globalization.NumberFormatInfo();
                numberFormatInfo.CurrencyGroupSeparator = ",";
                numberFormatInfo.CurrencySymbol = "";
                if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat != null)
                {
                    if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("US"))
                        return PreferedValue = num.ToString("N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), numberFormatInfo);
                    else if (CalroVio.Enums.LoginUserSessionForDataLib._amountFormat.Equals("India"))
                    {
                        System.Globalization.CultureInfo cultureInfoIndian = new System.Globalization.CultureInfo("hi-IN");
                        cultureInfoIndian.NumberFormat.CurrencySymbol = "";
                        return PreferedValue = num.ToString("c" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), cultureInfoIndian);
                    }
                    else
                        return num;
                }
                else
                    return num;

            }
            // Reached only when the value does not parse, in which case the format string itself
            // is returned rather than the input.
            return PreferedValue;
        }
    }
}
