/*
 * An editable ComboBox with text search and the session font, which throws away typed text that
 * matches no item once focus leaves it.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TeltaZa.ControlFactory
{
    public class FCustomComboBox : ComboBox
    {
        public FCustomComboBox()
        {
            Height = 25;
            Width = 150;
            this.FontSize = 12;
            this.Padding = new Thickness(2, 4, 0, 0);
            string _fontstyle = LoginUserSessionForDataLib._appFontStyle;
            // The session size replaces the 12 set above as is, without the 13-or-14 check the
            // text boxes apply. Only "Bold" changes the weight.
            FontSize = LoginUserSessionForDataLib._appFontSize;
            if (LoginUserSessionForDataLib._appFontType != null) FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);
            if (_fontstyle == "Bold") FontWeight = FontWeights.Bold;
            IsTextSearchEnabled = true;
            IsEnabled = true;
            StaysOpenOnEdit = true;
            IsEditable = true;
            LostFocus += CustomComboBox_LostFocus;
        }
        private void CustomComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // A negative index means the typed text matched no item.
            if (this.SelectedIndex < 0)
                this.Text = string.Empty;
        }
    }
}
