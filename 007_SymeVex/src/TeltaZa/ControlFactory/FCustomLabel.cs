/*
 * A TextBlock caption built from a TransColumnPropertiesData column. It shows the caption, or the
 * column name when the caption is empty, uses the session font, widens for larger fonts, and
 * carries the column tooltip when one is set. The parameterless constructor leaves every default
 * untouched.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TeltaZa.ControlFactory
{
   public class FCustomLabel :TextBlock
    {
        public FCustomLabel()
        {

        }
        public FCustomLabel(TransColumnPropertiesData colData)
        {
            // Only string.Empty falls back to ColumnName; a null caption is used as it is.
            Text = colData.Caption == string.Empty ? colData.ColumnName : colData.Caption;
            Height = 25;
            Margin = new Thickness(5, 1, 1, 1);
            this.Padding = new Thickness(0, 4, 0, 0);
            Width = 80;
            string _fontstyle = LoginUserSessionForDataLib._appFontStyle;
            FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);
            switch (LoginUserSessionForDataLib._appFontStyle)
            {
                case "Bold": FontWeight = FontWeights.Bold; break;
                case "UltraBold": FontWeight = FontWeights.UltraBold; break;
                case "Regular": FontWeight = FontWeights.Regular; break;
                default: FontWeight = FontWeights.Normal; break;
            }
            switch (LoginUserSessionForDataLib._appFontSize)
            {
                case 13: FontSize = LoginUserSessionForDataLib._appFontSize; break;
                case 14: FontSize = LoginUserSessionForDataLib._appFontSize; break;
                default: FontSize = 12; break;
            }
            // Width follows the final font size: 80 at 12, 120 at 13 and 125 at 14.
            if (FontSize == 13)
            {
                Width = 120;
            }
            else if (FontSize == 14)
            {
                Width = 125;
            }
            if (!string.IsNullOrEmpty(colData.ToolTip))
            {
                ToolTip = colData.ToolTip;
            }
        }
    }
}
