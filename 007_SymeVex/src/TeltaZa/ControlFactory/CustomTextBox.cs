/*
 * A TextBox base class that fixes its size at 150 by 25 and takes its font family, weight and size
 * from the session values in LoginUserSessionForDataLib when it is constructed. DecimalTextBox and
 * IntTextBox derive from it and add their own input handling on top.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TeltaZa.ControlFactory
{
    public class CustomTextBox : TextBox
    {
        /// <summary>The views mark the fields that must be filled; the screens check them when saving.</summary>
        public bool IsRequired { get; set; }

        public bool IsAllowBlankData { get; set; }

        public CustomTextBox()
        {
            Height = 25;
            Width = 150;
            Padding = new Thickness(2, 3, 0, 0);
            // An empty or null font name leaves the inherited font family in place.
            if (!string.IsNullOrEmpty(LoginUserSessionForDataLib._appFontType))
                FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);
            // Any other style string, null included, gives Normal weight.
            switch (LoginUserSessionForDataLib._appFontStyle)
            {
                case "Bold": FontWeight = FontWeights.Bold; break;
                case "UltraBold": FontWeight = FontWeights.UltraBold; break;
                case "Regular": FontWeight = FontWeights.Regular; break;
                default: FontWeight = FontWeights.Normal; break;
            }
            // Only sizes 13 and 14 are used as given. Any other session size, such as 16 or 0,
            // falls back to 12.
            switch (LoginUserSessionForDataLib._appFontSize)
            {
                case 13: FontSize = LoginUserSessionForDataLib._appFontSize; break;
                case 14: FontSize = LoginUserSessionForDataLib._appFontSize; break;
                default: FontSize = 12; break;
            }
        }
    }
}
