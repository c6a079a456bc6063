/*
 * A plain TextEdit with a fixed size of 150 by 25 and a small inner padding, which takes its font
 * family, weight and size from the login session.
 */
using DevExpress.Xpf.Editors;
using CalroVio.Enums;
using System.Windows.Media;

namespace TeltaZa.ControlFactory
{
    public class FDevExpTextBox: TextEdit
    {
        #region Constructor
        public FDevExpTextBox()
        {
            this.Height = 25;
            this.Width = 150;
            this.Padding = new System.Windows.Thickness(2, 3, 0, 0);

            string fontType = LoginUserSessionForDataLib._appFontType;
            string fontStyle = LoginUserSessionForDataLib._appFontStyle;
            int appFontSize = LoginUserSessionForDataLib._appFontSize;
            if (!string.IsNullOrEmpty(fontType))
            {
                this.FontFamily = new FontFamily(fontType);
            }

            // Known style names map to the matching weight, and null or any other value gives
            // Normal.
            if (fontStyle == "Bold")
            {
                this.FontWeight = System.Windows.FontWeights.Bold;
            }
            else if (fontStyle == "UltraBold")
            {
                this.FontWeight = System.Windows.FontWeights.UltraBold;
            }
            else if (fontStyle == "Regular")
            {
                this.FontWeight = System.Windows.FontWeights.Regular;
            }
            else
            {
                this.FontWeight = System.Windows.FontWeights.Normal;
            }

            // Only sizes 13 and 14 are used as given, so a session size of 16 still produces 12.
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
        #endregion
    }
}
