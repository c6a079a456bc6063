/*
 * Editable combo box with a fixed height of 25 and small padding, whose font is taken at
 * construction from the static session settings in LoginUserSessionForDataLib.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using CalroVio.Enums;

namespace ZenviRex.Controls
{
    public class BodyCustomComboBox : ComboBox
    {
        private string oldFilter = string.Empty;
        private string currentFilter = string.Empty;

          public BodyCustomComboBox()
            : base()
        {
            this.Height =25;
            this.IsEditable = true;
            this.FontSize = 12;
            this.Padding = new Thickness(2, 4, 0, 0);
          
         var stl = LoginUserSessionForDataLib._appFontStyle;
         // Replaces the size 12 set above, so the session font size is the one that applies.
         this.FontSize = LoginUserSessionForDataLib._appFontSize;

         if (LoginUserSessionForDataLib._appFontType != null)
                this.FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType); 
            // Only the exact string "Bold" changes the weight.
            if (stl == "Bold")
               this.FontWeight = FontWeights.Bold;
        
        }
    }
}
