/*
 * Horizontal StackPanel whose margin is chosen once, in the constructor, from the session's screen
 * size and font size. The screen-size string must match "Small", "Medium" or "Large" exactly. Any
 * other value, including null, gets a left margin of 45 whatever the font size. Within each size,
 * fonts 13 and 14 get narrower left margins than other font sizes. Only "Large" uses a right
 * margin of 10.
 */
using CalroVio.Enums;
using FI_SessionLib.Constants;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.CustomControls
{
    public class HorizontalStackPanel : System.Windows.Controls.StackPanel
    {
        public HorizontalStackPanel()
        {
            this.Orientation = System.Windows.Controls.Orientation.Horizontal;
            int fontSize = LoginUserSessionForDataLib._appFontSize;
            string screenSize = LoginUserSession._appScreenSize;
            // Example: "Large" with font 14 gives a margin of 50, 5, 10, 5. "Small" with font 12
            // reaches the inner else and gets 40, 5, 5, 5.
            if (screenSize == "Small")
            {
                if (fontSize == 13)
                {
                    this.Margin = new Thickness(35, 5, 5, 5);
                }
                else if (fontSize == 14)
                {
                    this.Margin = new Thickness(30, 5, 5, 5);
                }
                else
                {
                    this.Margin = new Thickness(40, 5, 5, 5);
                }
            }
            else if (screenSize == "Large")
            {
                if (fontSize == 13)
                {
                    this.Margin = new Thickness(55, 5, 10, 5);
                }
                else if (fontSize == 14)
                {
                    this.Margin = new Thickness(50, 5, 10, 5);
                }
                else
                {
                    this.Margin = new Thickness(60, 5, 10, 5);
                }
            }
            else if (screenSize == "Medium")
            {
                if (fontSize == 13)
                {
                    this.Margin = new Thickness(40, 5, 5, 5);
                }
                else if (fontSize == 14)
                {
                    this.Margin = new Thickness(35, 5, 5, 5);
                }
                else
                {
                    this.Margin = new Thickness(45, 5, 5, 5);
                }
            }
            else
            {
                this.Margin = new Thickness(45, 5, 5, 5);
            }
        }
    }
}
