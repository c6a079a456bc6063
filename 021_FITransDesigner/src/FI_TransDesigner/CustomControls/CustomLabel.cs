/*
 * Provides a TextBlock used as a field label: 25 high with top padding and 115 wide. Its weight,
 * size and family come from the session, and it is widened when the chosen size is larger.
 */
using CalroVio.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FI_TransDesigner.CustomControls
{
    public class CustomLabel : TextBlock
    {
        /// <summary>The views set the label text as Content, as on a Label; it is the text block's Text.</summary>
        public object Content { get { return Text; } set { Text = value == null ? string.Empty : value.ToString(); } }

        public CustomLabel()
        {
            this.Height = 25;
            this.Padding = new Thickness(0, 4, 0, 0);
            this.Width = 115;
            #region font Styles
            String _fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;

            // Any style other than Bold, UltraBold or Regular, null included, gives Normal.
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
            // Only session sizes 13 and 14 are kept; anything else, such as 11 or 16, becomes 12.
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
            this.FontFamily = new FontFamily(CalroVio.Enums.LoginUserSessionForDataLib._appFontType);
            #endregion
            // Width follows the final size: 13 gives 120, 14 gives 125, and 12 keeps the 115 set
            // above.
            switch (this.FontSize)
            {
                case 13:
                    this.Width = 120;
                    break;
                case 14:
                    this.Width = 125;
                    break;
                default:
                    break;
            }
        }
    }
}
