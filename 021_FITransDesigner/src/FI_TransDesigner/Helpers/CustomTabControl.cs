/*
 * Tab control whose constructor stops the control itself from taking keyboard focus and applies
 * the application font settings read from LoginUserSessionForDataLib.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Ink;

namespace FI_TransDesigner.Helpers
{
    public class CustomTabControl : TabControl
    {
        public CustomTabControl()
        {
            string appFontType = LoginUserSessionForDataLib._appFontType;
            string appFontStyle = LoginUserSessionForDataLib._appFontStyle;
            int appFontSize = LoginUserSessionForDataLib._appFontSize;
            this.Focusable = false;
            // An empty or null font name keeps the inherited font family.
            if (!string.IsNullOrEmpty(appFontType))
            {
                this.FontFamily = new FontFamily(appFontType);
            }
            // Unrecognised or missing style names fall back to Normal weight.
            if (appFontStyle == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }
            else if (appFontStyle == "UltraBold")
            {
                this.FontWeight = FontWeights.UltraBold;
            }
            else if(appFontStyle == "Regular")
            {
                this.FontWeight = FontWeights.Regular;
            }
            else
            {
                this.FontWeight = FontWeights.Normal;
            }
            // Only sizes 13 and 14 are taken; any other value, such as 0 or 16, gives 12.
            if (appFontSize == 13)
            {
                this.FontSize = appFontSize;
            }
            else if (appFontSize == 14)
            {
                this.FontSize = appFontSize;
            }
            else
            {
                this.FontSize = 12;
            }
        }           
    }
}
