/*
 * Shows a disabled, left-aligned text box with a last-voucher tooltip, placed by a margin that
 * depends on the session screen size.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FI_SessionLib.Constants;

namespace TeltaZa.ControlFactory
{
    public class VoucherTextBox : TextBox
    {
        public VoucherTextBox()
        {
            
            this.HorizontalAlignment = HorizontalAlignment.Left;
            this.Height = 18;
            this.FontSize = 12;
            this.MinWidth = 75;
            string strAppFontType = LoginUserSessionForDataLib._appFontType;
           
            IsEnabled = false;
            ToolTip = "Last Voucher No";

            // The session font family is used only when it is set.
            if (!string.IsNullOrEmpty(strAppFontType))
            {
                this.FontFamily = new FontFamily(strAppFontType);
            }

            // The left margin is 658 for Small, 728 for Large and 672 for Medium or any other
            // value; the -23 top margin pulls the box up by 23 units.
            var screenSize = LoginUserSession._appScreenSize;
            if (screenSize == "Small")
            {
                this.Margin = new Thickness(658, -23, 0, 1);
            }
            else if (screenSize == "Large")
            {
                this.Margin = new Thickness(728, -23, 0, 0);
            }
            else if (screenSize == "Medium")
            {
                this.Margin = new Thickness(672, -23, 0, 1);
            }
            else
            {
                this.Margin = new Thickness(672, -23, 0, 1);
            }
        }
    }
}
