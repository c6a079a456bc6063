/*
 * Builds an editable, searchable WPF ComboBox. It takes its font from the session settings and its
 * style, "comboboxStyle", from the shared grid style dictionary. Text that does not match an item
 * is cleared when the box loses focus.
 */
using CalroVio.Enums;
using FI_SessionLib.Constants;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZenviRex.Controls
{
    public class FCustomComboBox : System.Windows.Controls.ComboBox
    {

        public FCustomComboBox()
        {
            this.Height = 25;
            this.Width = 150;
            this.FontSize = 12;
            this.Padding = new System.Windows.Thickness(2, 4, 0, 0);
            var fontstyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            // The session font size replaces the 12 set above. The font family changes only when a
            // type name is set.
            this.FontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            if (CalroVio.Enums.LoginUserSessionForDataLib._appFontType != null)
                this.FontFamily = new FontFamily(CalroVio.Enums.LoginUserSessionForDataLib._appFontType);
            if (fontstyle == "Bold")
            {
                this.FontWeight = System.Windows.FontWeights.Bold;
            }
            this.IsTextSearchEnabled = true;
            this.IsEnabled = true;
            this.StaysOpenOnEdit = true;
            // Making the box editable lets the user type freely, which is why the LostFocus
            // handler is needed.
            this.IsEditable = true;
            this.LostFocus += CustomComboBox_LostFocus;

            // The style is assigned last, so any setters in "comboboxStyle" take precedence over
            // the property values set above.
            ResourceDictionary styledictionary = new ResourceDictionary();
            styledictionary.Source = new Uri("pack://application:,,,/ZenviRex;component/Resources/MstGridStyles.xaml", UriKind.RelativeOrAbsolute);

            this.Style = (Style)styledictionary["comboboxStyle"];

        }

        /// <summary>
        /// SelectedIndex is negative when the typed text matches no item, so the box never keeps
        /// unmatched text after focus leaves.
        /// </summary>
        private void CustomComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (this.SelectedIndex < 0)
            {
                this.Text = string.Empty;
            }
        }


    }
}
