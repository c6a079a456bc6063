/*
 * Three button types. CustomButton takes its font family, weight and size from the session values
 * in LoginUserSessionForDataLib. TransButton and KeyBoardButton use fixed bold styling that no
 * session value changes. Every setting is applied once in the constructor, so a button created
 * before the session values are set keeps the defaults.
 */
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Core;
using CalroVio.Enums;

namespace FI_TransDesigner.CustomControls
{
    public class CustomButton : Button
    {
        #region Custom Button
        public CustomButton()
        {
            this.Height = 25;
            string fontFamily = LoginUserSessionForDataLib._appFontType;
            string fontStyle = LoginUserSessionForDataLib._appFontStyle;
            int fontSize = LoginUserSessionForDataLib._appFontSize;
            // A null or empty family leaves the inherited font in place.
            if (!string.IsNullOrEmpty(fontFamily))
            {
                this.FontFamily = new FontFamily(fontFamily);
            }
            this.Margin = new System.Windows.Thickness(5, 0, 0, 0);
            if (!string.IsNullOrEmpty(LoginUserSessionForDataLib._appFontType))
            {
                this.FontFamily = new System.Windows.Media.FontFamily(LoginUserSessionForDataLib._appFontType);
            }
            this.Margin = new System.Windows.Thickness(5, 0, 0, 0);
            // Maps the style text to a weight; any unrecognised or null style, such as "Italic",
            // falls to Normal.
            switch (LoginUserSessionForDataLib._appFontStyle)
            {
                case "Bold":
                    this.FontWeight = System.Windows.FontWeights.Bold;
                    break;
                case "UltraBold":
                    this.FontWeight = System.Windows.FontWeights.UltraBold;
                    break;
                case "Regular":
                    this.FontWeight = System.Windows.FontWeights.Regular;
                    break;
                default:
                    this.FontWeight = System.Windows.FontWeights.Normal;
                    break;
            }


            // Only sizes 13 and 14 are kept; every other value is forced to 12, so session sizes
            // of 16 and 10 both render at 12.
            switch (LoginUserSessionForDataLib._appFontSize)
            {
                case 13:
                    this.FontSize = LoginUserSessionForDataLib._appFontSize;
                    break;
                case 14:
                    this.FontSize = LoginUserSessionForDataLib._appFontSize;
                    break;
                default:
                    this.FontSize = 12;
                    break;
            }
        }
        #endregion
    }

    public class TransButton : SimpleButton
    {
        #region Custom Button
        /// <summary>
        /// Styling is fixed whatever the session font settings: corner radius 5, bold size 14 and a
        /// 5-unit left margin.
        /// </summary>
        public TransButton()
        {
            string fontFamily = LoginUserSessionForDataLib._appFontType;
            string fontStyle = LoginUserSessionForDataLib._appFontStyle;
            this.CornerRadius = new System.Windows.CornerRadius(5);
            this.FontWeight = System.Windows.FontWeights.Bold;
            this.FontSize = 14;
            this.Margin = new System.Windows.Thickness(5, 0, 0, 0);
        }
        #endregion
    }

    public class KeyBoardButton : SimpleButton
    {
        #region Custom Button
        /// <summary>
        /// Fixed Verdana bold with a 2-unit border and a 1-unit left margin, so every keyboard key
        /// looks the same whatever the session font settings.
        /// </summary>
        public KeyBoardButton()
        {
            string fontFamily = LoginUserSessionForDataLib._appFontType;
            string fontStyle = LoginUserSessionForDataLib._appFontStyle;
            this.CornerRadius = new System.Windows.CornerRadius(3);
            this.FontWeight = System.Windows.FontWeights.Bold;
            this.BorderThickness = new System.Windows.Thickness(2);
            this.FontFamily = new FontFamily("Verdana");
            this.Margin = new System.Windows.Thickness(1, 0, 0, 0);
        }
        #endregion
    }
}
