/*
 * Sets up a DevExpress SimpleButton for reports: 25 high with font size 12, a 5-pixel left margin
 * and rounded corners. The font family and weight come from the logged-in user's session settings.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Media;

namespace GarbeVik.Helpers
{
    public class ReportButton : DevExpress.Xpf.Core.SimpleButton
    {
        public ReportButton()
        {
            this.Height = 25;

            string fontType = LoginUserSessionForDataLib._appFontType;
            string fontStyle = LoginUserSessionForDataLib._appFontStyle;
            int fontSize = LoginUserSessionForDataLib._appFontSize;

            // A null or empty font name keeps the inherited family.
            if (!string.IsNullOrEmpty(fontType))
            {
                this.FontFamily = new FontFamily(fontType);
            }


            double FontSize = 12;

            this.Margin = new Thickness(5, 0, 0, 0);
            this.FontSize = FontSize;

            // Only "Bold" and "UltraBold" change the weight; any other style, including null,
            // gives Regular.
            if (fontStyle == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }
            else if (fontStyle == "UltraBold")
            {
                this.FontWeight = FontWeights.UltraBold;
            }
            else if (fontStyle == "Regular")
            {
                this.FontWeight = FontWeights.Regular;
            }
            else
            {
                this.FontWeight = FontWeights.Regular;
            }

            this.CornerRadius = new CornerRadius(4);
        }
    }
}
