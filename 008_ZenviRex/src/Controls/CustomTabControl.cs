/*
 * Tab control that cannot take focus and reads its font family, weight and size once, at
 * construction, from the static session settings.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;


namespace ZenviRex.Controls
{
    public class CustomTabControl : TabControl
    {
        public CustomTabControl()
        {


             var _appFontType = CalroVio.Enums.LoginUserSessionForDataLib._appFontType;
            var _appFontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            var _appFontSize =  CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            this.Focusable= false;

            // An empty or null family name keeps the inherited font.
            if (!string.IsNullOrEmpty(_appFontType))
                this.FontFamily = new FontFamily(_appFontType);
            // Unrecognised or null styles fall back to Normal weight.
            if (_appFontStyle == "Bold")
                this.FontWeight = FontWeights.Bold;
            else if (_appFontStyle == "UltraBold")
                this.FontWeight = FontWeights.UltraBold;
            else if (_appFontStyle == "Regular")
                this.FontWeight = FontWeights.Regular;
            else
                this.FontWeight = FontWeights.Normal;

            // Only sizes 13 and 14 are honoured; any other value, such as 16 or 0, becomes 12.
            if (_appFontSize == 13)
                this.FontSize = _appFontSize;
            else if (_appFontSize == 14)
                this.FontSize = _appFontSize;
            else
                this.FontSize = 12;

        }
    }
  }
