/*
 * Turns a MyControlProperties record into the displayed text and layout of a MyPrintableLabel.
 * SetAdditionalPropertiesOfPrintableLabel drives the path: MemberValue is rounded to the requested
 * decimal places, then shaped as a date, time or grouped amount, wrapped in prefix and suffix, has
 * its underscores doubled, and is placed as plain or wrapping content. Amount grouping comes from
 * DateFormat or, when that is blank, from the session-wide
 * LoginUserSessionForDataLib._amountFormat. Errors during formatting are shown in a message box
 * and the value reached so far is used.
 */
using CalroVio.Enums;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace IxneTor
{
    public class FieldPropertiesHelper
    {
        public FieldPropertiesHelper()
        {

        }

        public void SetAdditionalPropertiesOfPrintableLabel(MyPrintableLabel lb, MyControlProperties lblData)
        {

            var memberVal = GetFormatedValueOfTheFieldByDecimalPlacesConsideration(lblData);

            lb.Width = lblData.Width;
            lb.Height = lblData.Height;

            this.SetFieldAlignment(lblData, lb);

            var prefix = lblData.Prefix;
            var suffix = lblData.Suffix;
            if (lblData.AmountInWords == 1)
            {
                prefix = string.Empty;
                suffix = string.Empty;
            }
            // With DoNotPrintIfNoValue at 1 an empty value stays empty instead of printing a bare
            // prefix and suffix; e.g. prefix "No. " and an empty value give "" rather than "No. ".
            if (lblData.DoNotPrintIfNoValue == 1)
            {
                if (!string.IsNullOrEmpty(memberVal))
                {
                    memberVal = prefix + memberVal + suffix;
                }
            }
            else
            {
                memberVal = prefix + memberVal + suffix;
            }

            this.SetFieldWordWrapContent(lblData, lb, memberVal);
        }

        public void SetFieldAlignment(MyControlProperties lblData, MyPrintableLabel lb)
        {
            // Only the exact strings "Right" and "Center" are recognised; anything else, null
            // included, aligns left.
            if (lblData.Alignment == "Right")
            {
                lb.HorizontalContentAlignment = HorizontalAlignment.Right;
            }
            else if (lblData.Alignment == "Center")
            {
                lb.HorizontalContentAlignment = HorizontalAlignment.Center;
            }
            else
            {
                lb.HorizontalContentAlignment = HorizontalAlignment.Left;
            }
        }
        /// <summary>
        /// A WordWrap above zero puts the text in a TextBlock so it can break across lines within
        /// the label width; otherwise the string is the label content directly.
        /// </summary>
        private void SetFieldWordWrapContent(MyControlProperties lblData, MyPrintableLabel lb, string text)
        {
            text = this.GetTextValue(text);

            if (lblData.WordWrap > 0)
            {
                lb.Content = new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap };
            }
            else
            {
                lb.Content = text;
            }
        }
        /// <summary>
        /// Doubles every underscore because a Label treats a single underscore in string content as
        /// an access-key marker and hides it; "A_B_C" splits into A, B, C and is rebuilt as
        /// "A__B__C". Null, empty or underscore-free text is returned unchanged.
        /// </summary>
        private string GetTextValue(string text)
        {
            string result = string.Empty;
            result = text;
            if (!string.IsNullOrEmpty(result) && result.Contains('_'))
            {
                string[] listItems = result.Split('_');
                if (listItems != null && listItems.Count() > 0)
                {
                    string strResult = string.Empty;
                    int pos = 0;
                    foreach (var item in listItems)
                    {
                        pos++;
                        // pos counts from 1, so only the last piece gets no separator after it;
                        // "A_" splits into "A" and "" and becomes "A__".
                        if (pos < listItems.Count())
                        {
                            strResult = strResult + item + "__";
                        }
                        else
                        {
                            strResult += item;
                        }
                    }
                    result = strResult;
                }
            }

            return result;
        }
        /// <summary>
        /// A DecimalPlaces that is null, empty or a single space means zero places, so a numeric
        /// "12.6" becomes "13" before any amount format. When places are given but MemberValue does
        /// not parse as a double, the raw value is returned and no date or amount format is
        /// applied. An unparsable DecimalPlaces counts as zero.
        /// </summary>
        public string GetFormatedValueOfTheFieldByDecimalPlacesConsideration(MyControlProperties lblData)
        {

            var result = lblData.MemberValue;
            if (!string.IsNullOrEmpty(lblData.DecimalPlaces) && lblData.DecimalPlaces != " ")
            {
                double decimalPlaces = 0;
                double.TryParse(lblData.DecimalPlaces, out decimalPlaces);
                double convertedValue;
                if (double.TryParse(result, out convertedValue))
                {
                    return GetAdditionalFormatsforPrinting(lblData, decimalPlaces);
                }
            }
            else
            {
                return GetAdditionalFormatsforPrinting(lblData, 0);
            }

            return result;
        }


        /// <summary>
        /// Steps run in a fixed order: rounding first, then either date handling or amount
        /// grouping, so grouping sees the already rounded text. DateFormat "Text" skips the
        /// rounding. DateFormat must not be null: Trim would throw and the catch would return
        /// MemberValue unchanged.
        /// </summary>
        private string GetAdditionalFormatsforPrinting(MyControlProperties lblData, double decimalPlaces)
        {
            string finalValue = string.Empty;
            try
            {
                finalValue = lblData.MemberValue;
                bool isNumericValue = true;
                if (!string.IsNullOrEmpty(lblData.DateFormat.Trim()) && lblData.DateFormat.Equals("Text"))
                {
                    isNumericValue = false;
                }
                double convertedValue;
                if (isNumericValue && double.TryParse(finalValue, out convertedValue))
                {
                    finalValue = GetFieldValuesInSpecifiedDecimalPlaces(decimalPlaces, convertedValue);
                }

                if (!string.IsNullOrEmpty(lblData.DateFormat.Trim()))
                {
                    string format = lblData.DateFormat;

                    // Any DateFormat other than these three named modes is used as a .NET date
                    // format string, applied only when the value parses as a date.
                    if (lblData.DateFormat != "Text" && lblData.DateFormat != "Amount Format US" && lblData.DateFormat != "Amount Format India")
                    {
                        if (!string.IsNullOrEmpty(finalValue))
                        {
                            DateTime parsedDate = DateTime.Now;
                            if (DateTime.TryParse(finalValue, out parsedDate))
                            {
                                if (!string.IsNullOrEmpty(format.Trim()))
                                {
                                    if (!format.Contains("Hr:Min:Sec"))
                                    {
                                        // In a custom format "/" stands for the culture's date
                                        // separator; invariant info keeps it a literal slash,
                                        // while formats without one use the current culture.
                                        if (format.Contains("/"))
                                        {
                                            finalValue = parsedDate.ToString(format, DateTimeFormatInfo.InvariantInfo);
                                        }
                                        else
                                        {
                                            finalValue = parsedDate.ToString(format);
                                        }
                                    }
                                    else
                                    {
                                        // The token "Hr:Min:Sec" means a 24-hour HH:mm:ss time:
                                        // alone it gives just the time, otherwise it is removed
                                        // and the rest of the format is followed by a space and
                                        // the time.
                                        if (format.Equals("Hr:Min:Sec"))
                                        {
                                            finalValue = string.Format("{0:HH:mm:ss}", parsedDate);
                                        }
                                        else
                                        {
                                            format = format.Replace("Hr:Min:Sec", "");
                                            if (format.Contains("/"))
                                            {
                                                finalValue = parsedDate.ToString(format, DateTimeFormatInfo.InvariantInfo) + " " + string.Format("{0:HH:mm:ss}", parsedDate);
                                            }
                                            else
                                            {
                                                finalValue = parsedDate.ToString(format) + " " + string.Format("{0:HH:mm:ss}", parsedDate);
                                            }
                                        }
                                    }

                                    if (lblData.AmountInWords == 1)
                                    {
                                        // Here AmountInWords turns the formatted date into words
                                        // through PrintFunctionsManager.
                                        finalValue = new PrintFunctionsManager().GetDateInWordFormat(finalValue);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        switch (format)
                        {
                            case "Amount Format US":
                                finalValue = GetAmountInUSFormat(finalValue, decimalPlaces);
                                break;
                            case "Amount Format India":
                                finalValue = GetAmountInIndiaFormat(finalValue, decimalPlaces);
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    // With no DateFormat the session setting chooses grouping: "US" or "India"
                    // apply, while null, "None" or any other value leave the rounded text as is.
                    if (string.IsNullOrEmpty(lblData.DateFormat.Trim()) && LoginUserSessionForDataLib._amountFormat != null && !LoginUserSessionForDataLib._amountFormat.Equals("None"))
                    {

                        if (LoginUserSessionForDataLib._amountFormat.Equals("US"))
                        {
                            finalValue = GetAmountInUSFormat(finalValue, decimalPlaces);
                        }
                        else if (LoginUserSessionForDataLib._amountFormat.Equals("India"))
                        {
                            finalValue = GetAmountInIndiaFormat(finalValue, decimalPlaces);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


            return finalValue;
        }

        /// <summary>
        /// Uses the hi-IN currency format with the symbol blanked to get Indian grouping, last
        /// three digits then pairs, so 1234567 with two places has digits 12,34,567.00. Text that
        /// is not a decimal is returned unchanged.
        /// </summary>
        private string GetAmountInIndiaFormat(string finalValue, double decimalPlaces)
        {
            var convertedValue = new decimal();
            if (decimal.TryParse(finalValue, out convertedValue))
            {
                var cultureInfo = new System.Globalization.CultureInfo("hi-IN");
                cultureInfo.NumberFormat.CurrencySymbol = "";
                finalValue = convertedValue.ToString("c" + decimalPlaces.ToString(), cultureInfo);
            }

            return finalValue;
        }

        /// <summary>
        /// The "N" format with a fresh NumberFormatInfo groups thousands with "," and uses "." for
        /// decimals: 1234567.5 with two places gives "1,234,567.50". Non-decimal text is returned
        /// unchanged.
        /// </summary>
        private string GetAmountInUSFormat(string finalValue, double decimalPlaces)
        {
            var convertedValue = new decimal();
            NumberFormatInfo ni = new NumberFormatInfo();
            ni.CurrencyGroupSeparator = ",";
            ni.CurrencySymbol = "";
            if (decimal.TryParse(finalValue, out convertedValue))
            {
                finalValue = convertedValue.ToString("N" + decimalPlaces.ToString(), ni);
            }
            return finalValue;
        }

        /// <summary>
        /// Only 0 to 4 places are handled; any other count, such as 5, returns an empty string. The
        /// custom formats round and use the current culture's decimal separator, e.g. 3.14159 with
        /// 2 places gives "3.14".
        /// </summary>
        public string GetFieldValuesInSpecifiedDecimalPlaces(double decimalPlaces, double convertedValue)
        {
            string result = string.Empty;

            if (decimalPlaces == 0D)
            {
                result = convertedValue.ToString("0");
            }
            else if (decimalPlaces == 1)
            {
                result = convertedValue.ToString("0.0");
            }
            else if (decimalPlaces == 2)
            {
                result = convertedValue.ToString("0.00");
            }
            else if (decimalPlaces == 3)
            {
                result = convertedValue.ToString("0.000");
            }
            else if (decimalPlaces == 4)
            {
                result = convertedValue.ToString("0.0000");
            }

            return result;
        }
    }

}
