/*
 * A TextBox that takes its font family, weight and size from the login session and applies the
 * shared "textboxStyle". It selects all of its text on getting focus, so typing replaces the whole
 * value.
 */
using System;

namespace ZenviRex.Controls
{
    #region CustomTextBox

    public class CustomTextBox : System.Windows.Controls.TextBox
    {
        public CustomTextBox()
        {
            Height = 25;
            Width = 200;
            this.Padding = new System.Windows.Thickness(2, 3, 0, 0);

            if (!string.IsNullOrEmpty(CalroVio.Enums.LoginUserSessionForDataLib._appFontType))
            {
                FontFamily = new System.Windows.Media.FontFamily(CalroVio.Enums.LoginUserSessionForDataLib._appFontType);
            }

            // Styles other than Bold, UltraBold and Regular, including null, fall back to Normal.
            switch (CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle)
            {
                case "Bold":
                    FontWeight = System.Windows.FontWeights.Bold;
                    break;
                case "UltraBold":
                    FontWeight = System.Windows.FontWeights.UltraBold;
                    break;
                case "Regular":
                    FontWeight = System.Windows.FontWeights.Regular;
                    break;
                default:
                    FontWeight = System.Windows.FontWeights.Normal;
                    break;
            }

            // Only sizes 13 and 14 are kept; anything else, such as 11 or 16, becomes 12.
            switch (CalroVio.Enums.LoginUserSessionForDataLib._appFontSize)
            {
                case 13:
                    FontSize = (int)CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
                    break;
                case 14:
                    FontSize = (int)CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
                    break;
                default:
                    FontSize = 12;
                    break;
            }

            // The style is assigned after the local values above, and local values outrank style
            // setters, so the style cannot override the size, padding or font set here.
            System.Windows.ResourceDictionary resourceDict = new System.Windows.ResourceDictionary();
            resourceDict.Source = new Uri("pack://application:,,,/ZenviRex;component/Resources/MstGridStyles.xaml", UriKind.RelativeOrAbsolute);

            var _Styles = (System.Windows.Style)(resourceDict["textboxStyle"]);
            this.Style = _Styles;

            this.GotFocus += CustomTextBox_GotFocus;

        }

        /// <summary>
        /// Text is checked for null before SelectAll; a sender that is not a TextBox does nothing.
        /// </summary>
        private void CustomTextBox_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            var txtBox = sender as System.Windows.Controls.TextBox;
            if (txtBox != null && txtBox.Text != null)
            {
                txtBox.SelectAll();
            }
        }
    }

    #endregion
}
