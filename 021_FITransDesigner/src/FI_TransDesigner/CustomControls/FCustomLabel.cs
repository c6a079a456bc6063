/*
 * A text block that labels a transaction column, built from the column's properties plus a
 * shortcut suffix, then sized and styled from the session font settings. The parameterless
 * constructor leaves every default untouched.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.CustomControls
{
    public class FCustomLabel : TextBlock
    {
        public FCustomLabel()
        {

        }

        public FCustomLabel(TransColumnPropertiesData colData, string shotcut)
        {
            // Caption is used unless it is exactly the empty string, in which case the column name
            // is shown.
            string labelNm = colData.Caption == string.Empty ? colData.ColumnName : colData.Caption;
            this.Text = labelNm+shotcut;
            this.Height = 25;
            this.Margin = new System.Windows.Thickness(5, 1, 1, 1);
            this.Padding = new System.Windows.Thickness(0,4,0,0);
            this.Width = 80;            
            // The tooltip starts as the label text and is replaced below only by a non-empty
            // column tooltip.
            this.ToolTip = Text;
                
            this.FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);                            
                // Unrecognised style names fall back to Normal weight.
                switch (LoginUserSessionForDataLib._appFontStyle)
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
                // Only sizes 13 and 14 are kept; anything else becomes 12. For example, a session
                // size of 16 yields 12 and the default width of 80.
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

                // The label widens from 80 to 120 at size 13 and to 125 at size 14.
                if (this.FontSize == 13)
                {
                    this.Width = 120;
                }
                else if (this.FontSize == 14)
                {
                    this.Width = 125;
                }

            if (!string.IsNullOrEmpty(colData.ToolTip))
                  this.ToolTip = colData.ToolTip;

        }
    }
}
