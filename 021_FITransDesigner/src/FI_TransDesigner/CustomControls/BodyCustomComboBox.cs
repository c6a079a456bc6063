/*
 * Editable combo box that takes its font from the session values in LoginUserSessionForDataLib;
 * they are read once at construction, so later session changes do not restyle an existing
 * instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CalroVio.Enums;

namespace FI_TransDesigner.CustomControls
{
    public class BodyCustomComboBox : ComboBox
    {
        string oldFilter = string.Empty,
            currentFilter = string.Empty;

        #region  Body Custom Combo Box
        public BodyCustomComboBox()
        {
            this.Height = 25;
            this.IsEditable = true;
            this.FontSize = 12;
            this.Padding = new Thickness(2, 4, 0, 0);
            String fontStyle = LoginUserSessionForDataLib._appFontStyle;
            // Replaces the 12 set a few lines up, so that fixed size never takes effect.
            this.FontSize = LoginUserSessionForDataLib._appFontSize;

            if (LoginUserSessionForDataLib._appFontType != null)
            {
                this.FontFamily = new System.Windows.Media.FontFamily(LoginUserSessionForDataLib._appFontType);
            }
            
            // Only the exact string "Bold" changes the weight; any other style keeps the default.
            if (fontStyle == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }
        }
        #endregion
    }
}
