/*
 * A read-only ButtonEdit, 25 high with a 5-unit left margin, that takes its font family from the
 * login session when one is set.
 */
using DevExpress.Xpf.Editors;
using CalroVio.Enums;
using System.Windows;
using System.Windows.Media;

namespace TeltaZa.ControlFactory
{
    public class FDevExpButton : ButtonEdit
    {
        #region Constructor
        public FDevExpButton()
        {
            this.Height = 25;
            this.IsReadOnly = true;

            string appFontType = LoginUserSessionForDataLib._appFontType;
            string appFontStyle = LoginUserSessionForDataLib._appFontStyle;
            int appFontSize = LoginUserSessionForDataLib._appFontSize;
            if (!string.IsNullOrEmpty(appFontType))
            {
                this.FontFamily = new FontFamily(appFontType);
            }

            this.Margin = new System.Windows.Thickness(5, 0, 0, 0);
            // The size stays at 12 here, and the session size read above is not applied.
            this.FontSize = 12;

            // Every branch ends with UltraBold, including an unknown or null style, so the session
            // style does not change the weight.
            if (appFontStyle == "Bold")
            {
                this.FontWeight = System.Windows.FontWeights.UltraBold;
            }
            else if (appFontStyle == "UltraBold")
            {
                this.FontWeight = System.Windows.FontWeights.UltraBold;
            }
            else if (appFontStyle == "Regular")
            {
                this.FontWeight = System.Windows.FontWeights.UltraBold;
            }
            else
            {
                this.FontWeight = System.Windows.FontWeights.UltraBold;
            }
        }
        #endregion
    }
}
