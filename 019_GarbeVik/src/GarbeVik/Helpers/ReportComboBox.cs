/*
 * Configures an editable WPF ComboBox with a fixed size, the session font settings and a style
 * loaded from the report grid resource dictionary, and keeps its text in step with the selection.
 * When focus leaves, typed text with no selection is cleared, and a selected ReportCMD item's Name
 * is written back. ComboMastersPreviewKeyUPForAuto does the same on Enter for a combo passed in by
 * the caller.
 */
using GarbeVik.Models;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace GarbeVik.Helpers
{
    public class ReportComboBox : ComboBox
    {
        public ReportComboBox()
        {
            this.Height = 25;
            this.Width = 150;
            IsEditable = true;


            this.FontSize = 12;

            this.LostFocus += new System.Windows.RoutedEventHandler(CustomComboBox_LostFocus);
            this.LostKeyboardFocus += ReportComboBox_LostKeyboardFocus;
            this.Padding = new Thickness(2, 4, 0, 0);

            string fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            
            // The session font size replaces the 12 set above.
            this.FontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;

            if (CalroVio.Enums.LoginUserSessionForDataLib._appFontType != null)
            {
                this.FontFamily =
                    new FontFamily(CalroVio.Enums.LoginUserSessionForDataLib._appFontType);
            }
            if (fontStyle == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }

            // Each instance loads the dictionary from its pack URI and takes the "comboboxStyle"
            // entry; a missing key yields a null Style.
            ResourceDictionary reportStyles = new ResourceDictionary();

            reportStyles.Source = new System.Uri("pack://application:,,,/GarbeVik;component/Resources/ReportGridStyles.xaml", System.UriKind.RelativeOrAbsolute);

            this.Style = (Style)reportStyles["comboboxStyle"];
        }

        private void ReportComboBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb != null && cb.SelectedItem != null && cb.SelectedItem is ReportCMD)
            {
                cb.Text = ((ReportCMD)cb.SelectedItem).Name;
            }
        }

        /// <summary>
        /// With no selected item the editable text is cleared, so text that matches no entry does
        /// not remain after focus leaves.
        /// </summary>
        private void CustomComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (this.SelectedIndex < 0)
            {
                this.Text = string.Empty;
            }
        }



        /// <summary>
        /// On Return, sets the inner TextBox of the given combo to the trimmed Name of its selected
        /// ReportCMD, or to empty text if the selection is not a ReportCMD, then selects all the
        /// text. Any exception is caught and ignored.
        /// </summary>
        public void ComboMastersPreviewKeyUPForAuto(ComboBox senderCB, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return)
                {

                    int selectedIndex = 0;
                    string cm = string.Empty;
                    ComboBox cb = senderCB;
                    if (cb != null)
                    {
                        selectedIndex = cb.SelectedIndex;
                        ReportCMD cmd = cb.SelectedValue as ReportCMD;
                        if (cmd != null)
                        {
                            cm = cmd.Name;
                        }
                    }
                    TextBox _textBox = ReportDataGridHelper.GetVisualChild<TextBox>(cb);
                    if (_textBox != null)
                    {
                        cb.SelectedIndex = selectedIndex;
                        _textBox.Text = cm.Trim();
                        _textBox.SelectAll();
                    }
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
