/*
 * Two WPF value converters turn numeric values into display text using session settings: the
 * number of decimal places and an amount format name compared against AmountFormat values. Each
 * first formats the number with the string that VoucherDataHelper returns for the session's
 * decimal places. For the US format it then reformats with "N" and invariant separators, and for
 * the India format with the hi-IN culture's currency pattern with its symbol blanked.
 * MstFooterConverter also accepts a number followed by a space and a trailing word, and formats
 * only the number. Both read the static LoginUserSessionForDataLib fields on every call, so
 * changes to them show on the next conversion.
 */
using CalroVio.Enums;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace ZenviRex.Controls
{
    public class AmountConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null input skips every step and yields an empty string.
            string returnValue = string.Empty;
            if (value != null)
            {
                string _stringvalue = value.ToString();
                returnValue = new FI_SessionLib.Helpers.VoucherDataHelper().GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._amountDecimalPlaces);
                double dVal = 0;
                // Parsing uses the current culture, and the text built here is parsed again as a
                // decimal below. If the format string produces text the current culture cannot
                // read back, the US and India reformatting is skipped and this text is returned.
                if (double.TryParse(_stringvalue, out dVal))
                {
                    returnValue = dVal.ToString(returnValue);
                }
                // The N format takes its group and decimal separators from this NumberFormatInfo,
                // which starts with invariant defaults. US output therefore always uses ',' for
                // groups and '.' for decimals, whatever the machine culture.
                NumberFormatInfo nfi = new NumberFormatInfo();
                nfi.CurrencyGroupSeparator = ",";
                nfi.CurrencySymbol = "";
                // A null format, or one equal to AmountFormat.None, keeps the text produced by the
                // preferred format string.
                if (LoginUserSessionForDataLib._amountFormat != null && !LoginUserSessionForDataLib._amountFormat.Equals(AmountFormat.None.ToString()))
                {
                    if (LoginUserSessionForDataLib._amountFormat.Equals(AmountFormat.US.ToString()))
                    {
                        decimal d;
                        if (decimal.TryParse(returnValue, out d))
                        {
                            // Example with 2 decimal places: 1234567.5 becomes "1,234,567.50".
                            returnValue = d.ToString("N" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), nfi);
                        }
                    }
                    else if (LoginUserSessionForDataLib._amountFormat.Equals(AmountFormat.India.ToString()))
                    {
                        decimal d;
                        if (decimal.TryParse(returnValue, out d))
                        {
                            // hi-IN groups digits in twos after the first three, so with 2 decimal
                            // places 1234567.5 becomes "12,34,567.50". Blanking the currency
                            // symbol on this new CultureInfo instance leaves only the digits in
                            // the culture's currency layout.
                            CultureInfo indian = new CultureInfo("hi-IN");
                            indian.NumberFormat.CurrencySymbol = "";
                            returnValue = d.ToString("c" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), indian);
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Turns edited text back for the binding source. With the US or India format set it
        /// returns formatted text rather than a number. With no format, or None, it returns the
        /// parsed double. Text that is not a double yields the helper's format string.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string returnValue1 = value.ToString();
            string returnValue = new FI_SessionLib.Helpers.VoucherDataHelper().GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._amountDecimalPlaces);
            double dVal = 0;
            if (double.TryParse(returnValue1, out dVal))
            {
                NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
                nfi.CurrencyGroupSeparator = ",";
                nfi.CurrencySymbol = "";
                if (LoginUserSessionForDataLib._amountFormat != null && !LoginUserSessionForDataLib._amountFormat.Equals(AmountFormat.None.ToString()))
                {
                    if (LoginUserSessionForDataLib._amountFormat.Equals(AmountFormat.US.ToString()))
                    {
                        return returnValue = dVal.ToString("N" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), nfi);
                    }
                    else if (LoginUserSessionForDataLib._amountFormat.Equals(AmountFormat.India.ToString()))
                    {
                        CultureInfo indian = new CultureInfo("hi-IN");
                        indian.NumberFormat.CurrencySymbol = "";
                        return returnValue = dVal.ToString("c" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), indian);
                    }
                }
                return dVal;
            }
            return returnValue;
        }
    }
    /// <summary>
    /// Applies the same formatting as AmountConverter, but its format check has no None test. None
    /// matches neither branch, so it still leaves the preferred-format text and gives the same
    /// result.
    /// </summary>
    public class MstFooterConverter : IValueConverter
    {
        public MstFooterConverter()
        {

        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string returnValue = string.Empty;
            double returnVal;
            if (value != null)
            {
                returnVal = 0;
                string interVal = value.ToString();
                // A plain number such as "2500" is formatted directly.
                if (double.TryParse(interVal, out returnVal))
                {
                    returnValue = ReturnPreferedValue(interVal);
                }
                else
                {
                    // Otherwise the text is split on single spaces, so "2500 X" gives ["2500",
                    // "X"]. Only the first two tokens are used, so "2500 X Y" drops "Y".
                    string[] strArrayVal = interVal.Split(' ');
                    if (strArrayVal != null && strArrayVal.Count() >= 1)
                    {
                        returnVal = 0;
                        if (double.TryParse(strArrayVal[0], out returnVal))
                        {
                            returnValue = ReturnPreferedValue(strArrayVal[0]);
                            returnValue = returnValue + " " + strArrayVal[1];
                        }
                        else
                        {
                            // A first token that is not a number returns the input unchanged.
                            return interVal;
                        }
                    }
                    else
                    {
                        return interVal;
                    }
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Serves Convert for both plain and suffixed values, repeating AmountConverter.Convert's
        /// steps on a string.
        /// </summary>
        private string ReturnPreferedValue(string _stringvalue)
        {
            string returnValue = string.Empty;
            returnValue = new FI_SessionLib.Helpers.VoucherDataHelper().GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._amountDecimalPlaces);
            double dVal = 0;
            if (double.TryParse(_stringvalue, out dVal))
            {
                returnValue = dVal.ToString(returnValue);
            }
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.CurrencyGroupSeparator = ",";
            nfi.CurrencySymbol = "";
            if (LoginUserSessionForDataLib._amountFormat != null)
            {
                if (LoginUserSessionForDataLib._amountFormat.Equals(AmountFormat.US.ToString()))
                {
                    decimal d;
                    if (decimal.TryParse(returnValue, out d))
                    {
                        returnValue = d.ToString("N" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), nfi);
                    }
                }
                else if (LoginUserSessionForDataLib._amountFormat.Equals(AmountFormat.India.ToString()))
                {
                    decimal d;
                    if (decimal.TryParse(returnValue, out d))
                    {
                        CultureInfo indian = new CultureInfo("hi-IN");
                        indian.NumberFormat.CurrencySymbol = "";
                        returnValue = d.ToString("c" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), indian);
                    }
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Mirrors AmountConverter.ConvertBack, except that None is treated like any unrecognised
        /// format and returns the double.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string returnValue1 = value.ToString();
            string returnValue = new FI_SessionLib.Helpers.VoucherDataHelper().GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._amountDecimalPlaces);
            double dVal = 0;
            if (double.TryParse(returnValue1, out dVal))
            {
                NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
                nfi.CurrencyGroupSeparator = ",";
                nfi.CurrencySymbol = "";
                if (LoginUserSessionForDataLib._amountFormat != null)
                {
                    if (LoginUserSessionForDataLib._amountFormat.Equals(AmountFormat.US.ToString()))
                    {
                        return returnValue = dVal.ToString("N" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), nfi);
                    }
                    else if (LoginUserSessionForDataLib._amountFormat.Equals(AmountFormat.India.ToString()))
                    {
                        CultureInfo indian = new CultureInfo("hi-IN");
                        indian.NumberFormat.CurrencySymbol = "";
                        return returnValue = dVal.ToString("c" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString(), indian);
                    }
                }
                return dVal;
            }
            return returnValue;
        }
    }
}
