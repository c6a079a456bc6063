using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Caption of a report option, styled from the session's font settings. The screens set its
    /// caption through Text in code and through Content in XAML; both are the same text.
    /// </summary>
    public class ReportLabel : TextBlock
    {
        public ReportLabel()
        {
            Height = 25;
            Padding = new Thickness(2, 4, 0, 0);

            string fontType = LoginUserSessionForDataLib._appFontType;
            if (!string.IsNullOrEmpty(fontType))
            {
                FontFamily = new System.Windows.Media.FontFamily(fontType);
            }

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

            int fontSize = LoginUserSessionForDataLib._appFontSize;
            FontSize = (fontSize == 13 || fontSize == 14) ? fontSize : 12;
        }

        public object Content
        {
            get { return Text; }
            set { Text = value == null ? string.Empty : value.ToString(); }
        }
    }
}
