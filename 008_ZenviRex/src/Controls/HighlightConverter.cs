/*
 * Bolds the first case-insensitive, culture-aware match of the converter parameter inside a bound
 * string by returning a TextBlock of three runs. If either string is null or empty, or there is no
 * match, the original value comes back unchanged; ConvertBack always yields an empty string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;


namespace ZenviRex.Controls
{
    public class HighlightConverter : System.Windows.Data.IValueConverter
    {
        public HighlightConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var substr = parameter as string;
            var str = value as string;
            if (!string.IsNullOrEmpty(substr) && !string.IsNullOrEmpty(str))
            {
                var startInd = str.IndexOf(substr, StringComparison.CurrentCultureIgnoreCase);
                if (startInd >= 0)
                {
                    // For "Hello World" with parameter "wor", the runs are "Hello ", bold "Wor"
                    // and "ld"; the bold text keeps the casing of the source string.
                    var part1 = str.Substring(0, startInd);
                    var part2 = str.Substring(startInd, substr.Length);
                    var part3 = str.Substring(startInd + substr.Length);
                    return
                        new TextBlock()
                        {
                            Inlines =
                                {
                                    new Run(part1),
                                    new Run(part2) { FontWeight = FontWeights.Bold },
                                    new Run(part3)
                                }
                        };
                }
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
