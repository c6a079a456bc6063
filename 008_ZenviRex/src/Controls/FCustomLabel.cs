/*
 * Builds a caption label for one column from its column properties. Font family, weight and size
 * come from static settings in LoginUserSessionForDataLib, and the width depends on the font size
 * chosen.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZenviRex.Controls
{
    public class FCustomLabel : TextBlock
    {
        public FCustomLabel()
        {

        }

        public FCustomLabel(FMstColumnPropertiesData colData)
        {
            // An empty Caption falls back to ColumnName.
            Text = colData.Caption == string.Empty ? colData.ColumnName : colData.Caption;
            Height = 25;
            Margin = new Thickness(5, 1, 1, 1);
            Padding = new Thickness(0, 4, 0, 0);
            Width = 120;
            FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);
            // An unknown style name, including null, falls to the default case and gives Normal
            // weight.
            switch (LoginUserSessionForDataLib._appFontStyle)
            {
                case "Bold":
                    FontWeight = FontWeights.Bold;
                    break;
                case "UltraBold":
                    FontWeight = FontWeights.UltraBold;
                    break;
                case "Regular":
                    FontWeight = FontWeights.Regular;
                    break;
                default:
                    FontWeight = FontWeights.Normal;
                    break;
            }

            // Only 13 and 14 are taken from the settings; any other value, for example 16 or 0,
            // becomes 12.
            switch (LoginUserSessionForDataLib._appFontSize)
            {
                case 13:
                    FontSize = (double)LoginUserSessionForDataLib._appFontSize;
                    break;
                case 14:
                    FontSize = (double)LoginUserSessionForDataLib._appFontSize;
                    break;
                default:
                    FontSize = 12;
                    break;
            }

            // Size 14 widens the label to 125; sizes 12 and 13 keep the width of 120 set above.
            if (FontSize == 13)
            {
                Width = 120;
            }
            else if (FontSize == 14)
            {
                Width = 125;
            }

            // A tooltip is set only when the column supplies non-empty text.
            if (!string.IsNullOrEmpty(colData.ToolTip))
            {
                ToolTip = colData.ToolTip;
            }
        }
    }
}
