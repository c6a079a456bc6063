/*
 * The same editable combo box as FCustomComboBox, but backed by XAML markup and without loading
 * the shared style. Free-typed text that matches no list item is cleared when focus leaves.
 */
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
    /// <summary>
    /// Interaction logic for FCustomComboBox.xaml
    /// </summary>
    public partial class FCustomComboBox1 : ComboBox
    {
        public FCustomComboBox1()
        {
            // Runs first so the property assignments below override any of the same values set in
            // the XAML.
            InitializeComponent();

            this.Height = 25;
            this.Width = 150;
            this.FontSize = 12;
            this.Padding = new Thickness(2, 4, 0, 0);
            var fontStyleType = LoginUserSessionForDataLib._appFontStyle;
            // Replaces the fixed size 12 with the session font size.
            this.FontSize = LoginUserSessionForDataLib._appFontSize;
            if (LoginUserSessionForDataLib._appFontType != null)
            {
                this.FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);
            }
            if (fontStyleType == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }

            this.IsTextSearchEnabled = true;
            this.IsEnabled = true;
            StaysOpenOnEdit = true;
            IsEditable = true;
            LostFocus += CustomComboBox_LostFocus;
            
        }

        private void CustomComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when the typed text matches no item, so unmatched text is
            // discarded.
            if (SelectedIndex < 0)
            {
                this.Text = string.Empty;
            }
        }
    }
}
