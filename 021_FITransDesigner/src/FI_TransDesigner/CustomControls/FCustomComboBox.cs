/*
 * An editable, text-searchable combo box whose size, font and style come from fixed defaults, the
 * logged-in session's font settings and a style in a shared XAML resource dictionary. When focus
 * leaves and the text matches no list item, the typed text is cleared, so free text never stays as
 * the value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using CalveRel.Constants;
using CalroVio.Enums;
using System.Windows.Controls.Primitives;
using TellaDex.Helpers;
using System.Windows.Threading;
using DevExpress.Utils;

namespace FI_TransDesigner.CustomControls
{
    public class FCustomComboBox : ComboBox
    {
        public FCustomComboBox()
        {
            this.Height = 25;
            this.Width = 150;
            this.FontSize = 12;
            this.Padding=new Thickness(2, 4, 0, 0);
            var fontStyleType = LoginUserSessionForDataLib._appFontStyle;
            // Replaces the 12 set above with the session's font size.
            FontSize = LoginUserSessionForDataLib._appFontSize;
            if (LoginUserSessionForDataLib._appFontType != null)
            {
                this.FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);
            }
            // Only the exact string "Bold" changes the weight; any other style keeps the default.
            if (fontStyleType == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }

            this.IsTextSearchEnabled = true;
            this.IsEnabled = true;
            StaysOpenOnEdit = true;
            IsEditable = true;
            LostFocus += CustomComboBox_LostFocus;
            var rd = new ResourceDictionary();
            // A new resource dictionary is loaded from this pack URI for every combo box created,
            // and its "comboboxStyle" entry becomes the control's style.
            rd.Source = new System.Uri("pack://application:,,,/GarbeVik;component/FI_TransDesigner/Resources/TransGridStyles.xaml", System.UriKind.RelativeOrAbsolute);
            this.Style = (Style)(rd["comboboxStyle"]);
        }

        private void CustomComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (SelectedIndex < 0)
            {
                this.Text = string.Empty;
            }
        }
    }
}
