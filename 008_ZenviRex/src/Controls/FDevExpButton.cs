/*
 * Creates a read-only DevExpress ButtonEdit, 25 units high, that uses the session font family when
 * one is set.
 */
using DevExpress.Xpf.Editors;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using System.Windows;
using System.Windows.Media;

namespace ZenviRex.Controls
{
    public class FDevExpButton : ButtonEdit
    {
        public FDevExpButton() : base()
        {
            this.Height = 25;
            this.IsReadOnly = true;
            var fonttype = CalroVio.Enums.LoginUserSessionForDataLib._appFontType;
            var fontstyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            var fontsize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            // The font family changes only for a non-empty type name, so the default font remains
            // otherwise.
            if (!string.IsNullOrEmpty(fonttype))
            {
                this.FontFamily = new FontFamily(fonttype);
            }
            this.Margin = new Thickness(5, 0, 0, 0);
            // The size is fixed at 12 whatever the session font size.
            this.FontSize = 12;
            // Each branch assigns UltraBold, so the weight is the same for every session style.
            if (fontstyle == "Bold")
            {
                this.FontWeight = FontWeights.UltraBold;
            }
            else if (fontstyle == "UltraBold")
            {
                this.FontWeight = FontWeights.UltraBold;
            }
            else if (fontstyle == "Regular")
            {
                this.FontWeight = FontWeights.UltraBold;
            }
            else
            {
                this.FontWeight = FontWeights.UltraBold;
            }

        }
    }
}
