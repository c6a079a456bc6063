/*
 * A horizontal stack panel whose left and right margins come from the session screen size and font
 * size, while the top and bottom margins are always 5.
 */
using CalroVio.Enums;
using FI_SessionLib.Constants;
using System.Windows.Controls;

namespace TeltaZa.ControlFactory
{
    public class HorizontalStackPanel : StackPanel
    {
        #region Constructor
        public HorizontalStackPanel()
        {
            Orientation = Orientation.Horizontal;
            int appFontSize = LoginUserSessionForDataLib._appFontSize;
            string appScreenSize = LoginUserSession._appScreenSize;
            // With the default font the left margin is 40 for Small, 45 for Medium and 60 for
            // Large. It shrinks by 5 for size 13 and by 10 for size 14, so Large with 14 gives 50.
            // Only Large uses a right margin of 10, and the others use 5.
            if (appScreenSize == "Small")
            {
                if (appFontSize == 13)
                {
                    this.Margin = new System.Windows.Thickness(35, 5, 5, 5);
                }
                else if (appFontSize == 14)
                {
                    this.Margin = new System.Windows.Thickness(30, 5, 5, 5);
                }
                else
                {
                    this.Margin = new System.Windows.Thickness(40, 5, 5, 5);
                }
            }
            else if (appScreenSize == "Large")
            {
                if (appFontSize == 13)
                {
                    this.Margin = new System.Windows.Thickness(55, 5, 10, 5);
                }
                else if (appFontSize == 14)
                {
                    this.Margin = new System.Windows.Thickness(50, 5, 10, 5);
                }
                else
                {
                    this.Margin = new System.Windows.Thickness(60, 5, 10, 5);
                }
            }
            else if (appScreenSize == "Medium")
            {
                if (appFontSize == 13)
                {
                    this.Margin = new System.Windows.Thickness(40, 5, 5, 5);
                }
                else if (appFontSize == 14)
                {
                    this.Margin = new System.Windows.Thickness(35, 5, 5, 5);
                }
                else
                {
                    this.Margin = new System.Windows.Thickness(45, 5, 5, 5);
                }
            }
            else
            {
                // Any other screen value, including null, uses 45 whatever the font size is.
                this.Margin = new System.Windows.Thickness(45, 5, 5, 5);
            }
        }
        #endregion
    }
}
