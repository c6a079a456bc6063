/*
 * Supplies the standard single-line input: 150 by 25, with font family, weight and size from the
 * session, the "textboxStyle" look from the shared dictionary, and all text selected on focus.
 * CustomComboWithCheckBoxAdv writes its ticked-item summary into one of these.
 */
using CalroVio.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;

namespace FI_TransDesigner.CustomControls
{
    public class CustomTextBox : TextBox
    {
        public CustomTextBox()
        {
            this.Height = 25;
            this.Width = 150;
            this.Padding = new Thickness(2, 3, 0, 0);

            #region font Styles
            // An empty or null font name keeps the inherited family.
            if (!String.IsNullOrEmpty(CalroVio.Enums.LoginUserSessionForDataLib._appFontType))
            {
                this.FontFamily = new FontFamily(CalroVio.Enums.LoginUserSessionForDataLib._appFontType);
            }
            String _fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;

            // Any other style, null included, falls to Normal.
            switch (_fontStyle)
            {
                case "Bold":
                    this.FontWeight = FontWeights.Bold;
                    break;
                case "UltraBold":
                    this.FontWeight = FontWeights.UltraBold;
                    break;
                case "Regular":
                    this.FontWeight = FontWeights.Regular;
                    break;
                default:
                    this.FontWeight = FontWeights.Normal;
                    break;
            }
            int _fontsize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            // Sizes other than 13 or 14, such as 16, fall back to 12.
            switch (_fontsize)
            {
                case 13:
                    this.FontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
                    break;
                case 14:
                    this.FontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
                    break;
                default:
                    this.FontSize = 12;
                    break;
            }
            #endregion

            // The dictionary is loaded again for every new box; a missing key leaves the default
            // style.
            var resources = new ResourceDictionary();
            resources.Source = new Uri("pack://application:,,,/GarbeVik;component/FI_TransDesigner/Resources/TransGridStyles.xaml", UriKind.RelativeOrAbsolute);

            this.Style = (Style)resources["textboxStyle"];

            GotFocus += CustomTextBox_GotFocus;

        }

        /// <summary>
        /// Selecting all on focus means the first keystroke replaces the old value.
        /// </summary>
        private void CustomTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            this.SelectAll();
        }

    }
}
