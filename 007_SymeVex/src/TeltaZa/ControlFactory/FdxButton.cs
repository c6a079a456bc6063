/*
 * A rounded SimpleButton, 25 high with a 5-unit left margin, that takes its font family, weight
 * and size from the login session.
 */
using DevExpress.Xpf.Core;
using CalroVio.Enums;
using System.Windows;
using System.Windows.Media;

namespace TeltaZa.ControlFactory
{
    public class FdxButton : SimpleButton
    {
        #region Constructor
        public FdxButton()
        {
            this.Height = 25;
            this.CornerRadius = new System.Windows.CornerRadius(3);
            if (!string.IsNullOrEmpty(LoginUserSessionForDataLib._appFontType))
            {
                this.FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);
            }
            
            this.Margin = new System.Windows.Thickness(5, 0, 0, 0);
            // A null style falls to the default case, so the weight is Normal unless the style is
            // exactly Bold, UltraBold or Regular.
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
            // Sizes 13 and 14 are applied as they are, and any other value, including 0, sets 12.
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
}
