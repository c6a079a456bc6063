/*
 * A plain report text box with the same fixed size, padding and session-driven font settings as
 * CustomComboReportTextBox. It has no style lookup and no button event.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Media;

namespace GarbeVik.Helpers
{
    public class ReportTextBox : System.Windows.Controls.TextBox
    {
        public ReportTextBox()
        {
            Height = 25;
            Width = 150;
            Padding = new Thickness(2, 3, 0, 0);

            string fontType = LoginUserSessionForDataLib._appFontType;
            string fontStyle = LoginUserSessionForDataLib._appFontStyle;
            int fontsize = LoginUserSessionForDataLib._appFontSize;
            if (!string.IsNullOrEmpty(fontType))
            {
                FontFamily = new System.Windows.Media.FontFamily(fontType);
            }

            // Any value other than Bold, UltraBold or Regular, including null, gives Normal.
            if (fontStyle == "Bold")
            {
                FontWeight = System.Windows.FontWeights.Bold;
            }
            else if (fontStyle == "UltraBold")
            {
                FontWeight = System.Windows.FontWeights.UltraBold;
            }
            else if (fontStyle == "Regular")
            {
                FontWeight = System.Windows.FontWeights.Regular;

            }
            else // "Normal"
            {
                FontWeight = System.Windows.FontWeights.Normal;
            }

            // Only 13 and 14 are honoured. Any other session size, for example 16, becomes 12.
            if (fontsize == 13)
            {
                FontSize = fontsize;
            }
            else if (fontsize == 14)
            {
                FontSize = fontsize;
            }
            else
            {
                FontSize = 12;
            }




        }
    }
}
