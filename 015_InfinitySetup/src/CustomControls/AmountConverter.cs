/*
 * Formats numbers for WPF bindings. Convert parses the bound value's text as a double and renders
 * it with two decimal places, and ConvertBack parses the user's text back into a double. Both get
 * their pattern from GetUserPreferedNumericFormatString with a fixed length of 2, so the parameter
 * argument is never read.
 */
using System;
using System.Windows.Data;

namespace InfinitySetup.CustomControls
{
    public class AmountConverter : IValueConverter
    {

        #region '    Get User Prefered Format  '
        /// <summary>
        /// Maps a decimal-place count from 0 to 6 onto a pattern with that many zeros after the
        /// point. For example, 3 gives "0.000", so 2.5 shows as "2.500". Any other count, including
        /// a negative one, falls back to two places.
        /// </summary>
        public string GetUserPreferedNumericFormatString(int userPreferedFormatLength)
        {
            string format = string.Empty;
            switch (userPreferedFormatLength)
            {
                case 0:
                    format = "0";
                    break;
                case 1:
                    format = "0.0";
                    break;
                case 2:
                    format = "0.00";
                    break;
                case 3:
                    format = "0.000";
                    break;
                case 4:
                    format = "0.0000";
                    break;
                case 5:
                    format = "0.00000";
                    break;
                case 6:
                    format = "0.000000";
                    break;
                default:
                    format = "0.00";
                    break;
            }
            return format;
        }
        #endregion

        #region '   Convert     '
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value throws here, and text that is not a number makes double.Parse throw, so
            // the source must always hold a parseable number. For example, "12.3" comes back as
            // "12.30".
            string val = value.ToString();
            string format = GetUserPreferedNumericFormatString(2);
            return double.Parse(val).ToString(format);
        }
        #endregion

        #region '   ConvertBack     '
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            string val = value.ToString();
            string format = GetUserPreferedNumericFormatString(2);
            double v = 0;
            // TryParse keeps bad input from throwing. A successful parse goes back to the source
            // as a boxed double.
            if (double.TryParse(val, out v))
                return v;
            else
                return format;
        }
        #endregion
    }
}
