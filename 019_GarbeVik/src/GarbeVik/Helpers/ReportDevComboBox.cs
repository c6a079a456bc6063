/*
 * Editable combo box that narrows a list of ReportCMD entries as the user types, working directly
 * on the TextBox inside its template. The full list stays in ComboBoxList. The preview handlers
 * for text input and for one key rebuild ItemsSource from that list through GetFilterComboList,
 * select the first match, and rewrite the text, caret and selection by hand. They usually mark the
 * event handled so the TextBox does not apply the keystroke itself. A session flag chooses
 * substring or prefix matching throughout, Enter writes the selected entry's name back, and on
 * focus loss the text shows the selected name or, with no selection, is cleared.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GarbeVik.Helpers
{
    public class ReportDevComboBox : ComboBox
    {
        /// <summary>
        /// Unfiltered source list, filled by the caller; filtering never changes it, and
        /// ItemsSource gets a new filtered list each time, so it holds only the current matches.
        /// While this is null or empty every filter gives an empty list.
        /// </summary>
        public List<ReportCMD> ComboBoxList;

        public ReportDevComboBox()
        {
            this.Height = 25;
            this.Width = 150;
          IsEditable = true;
            // This size is replaced by the session font size a few lines below.
            this.FontSize = 12;
            this.LostFocus += CustomComboBox_LostFocus;
            this.Padding = new System.Windows.Thickness(2, 4, 0, 0);
            string fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            this.FontSize = (double)CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            if (CalroVio.Enums.LoginUserSessionForDataLib._appFontType != null)
            {
                this.FontFamily = new System.Windows.Media.FontFamily(CalroVio.Enums.LoginUserSessionForDataLib._appFontType);
            }
            // Bold applies only when the session style is exactly "Bold"; any other value keeps
            // the default weight.
            if (fontStyle == "Bold")
            {
                this.FontWeight = System.Windows.FontWeights.Bold;
            }
            ResourceDictionary resourceDictionary = new ResourceDictionary();
            resourceDictionary.Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportGridStyles.xaml", UriKind.RelativeOrAbsolute);
            // If the dictionary has no comboboxStyle entry, the indexer gives null and Style is
            // cleared.
            this.Style = resourceDictionary["comboboxStyle"] as Style;
            this.PreviewKeyDown += ReportDevComboBox_PreviewKeyDown;
            this.PreviewTextInput += ReportDevComboBox_PreviewTextInput;
            this.PreviewKeyUp += ReportDevComboBox_PreviewKeyUp;
            this.LostKeyboardFocus += ReportComboBox_LostKeyboardFocus;
            
        }
        /// <summary>
        /// On keyboard focus loss the text is reset to the selected ReportCMD's Name, dropping any
        /// partial text typed since that selection; with no selection the text is left for the
        /// LostFocus handler to clear.
        /// </summary>
        private void ReportComboBox_LostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            var comboBox = sender as System.Windows.Controls.ComboBox;
            if (comboBox != null)
            {
                var item = comboBox.SelectedItem;
                if (item != null)
                {
                    if (item is ReportCMD)
                    {
                        comboBox.Text = ((ReportCMD)item).Name;
                    }
                }
            }
        }
        private void ReportDevComboBox_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            CustomComboPreviewKeyUP(sender, e);
        }

        private void ReportDevComboBox_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            CustomComboPreviewTextInput(sender, e);
        }

        private void ReportDevComboBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            CustomComboPreviewKeyDown(sender, e);
        }

        /// <summary>
        /// Case-insensitive match of Name against text, by Contains when AdvMasterFiltering is on
        /// and by StartsWith otherwise. For names Abc and Cab and text "ab", Contains keeps both
        /// and StartsWith keeps only Abc. A null or empty source gives a new empty list.
        /// </summary>
        private List<ReportCMD> GetFilterComboList(List<ReportCMD> combolist, string text)
        {
            if (combolist != null && combolist.Count > 0)
            {
                if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                {
                    var List = combolist.Where(x => x.Name.ToLower().Contains(text.ToLower())).ToList();
                    if (List != null)
                    {
                        return List;
                    }
                }
                else
                {
                    var List = combolist.Where(x => x.Name.ToLower().StartsWith(text.ToLower())).ToList();
                    if (List != null)
                    {
                        return List;
                    }
                }
            }
            return new List<ReportCMD>();
        }
        /// <summary>
        /// Handles each typed character itself, choosing one of three cases from the inner TextBox:
        /// an empty box, a caret before the end, or a caret at the end. Each case filters on the
        /// text before the caret plus the new character, then writes text and caret back.
        /// </summary>
        public void CustomComboPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                var senderCombo = sender as ReportDevComboBox;
                if (senderCombo != null)
                {
                    LandevelReportColumnsData selectedColumn = new LandevelReportColumnsData();
                    if (senderCombo.Tag != null && senderCombo.Tag is LandevelReportColumnsData)
                        selectedColumn = (LandevelReportColumnsData)senderCombo.Tag;
                    // Enter arrives here as "\r" and is left to the key-up handler.
                    if (e.Text != "\r")
                    {
                        bool IsMovedBetween = false;
                        string input = string.Empty;
                        input = input + e.Text;
                        TextBox txt = DataGridHelper.GetVisualChild<TextBox>(senderCombo);
                        if (txt != null && !string.IsNullOrEmpty(e.Text))
                        {
                            var text = txt.Text;
                            // For a one-character e.Text, originalText is empty, so the first case
                            // below is taken only when the box is empty.
                            var originalText = input.Remove(input.Length - 1).ToString();
                            int index = txt.SelectionStart;
                            if (originalText == text)
                            {
                                // Empty box: the typed character alone is the filter. In prefix
                                // mode the box is refilled from the combo's Text once the first
                                // match is selected; in substring mode it keeps just the typed
                                // character.
                                var list = GetFilterComboList(senderCombo.ComboBoxList, input);
                                senderCombo.ItemsSource = list;
                                if (senderCombo.HasItems)
                                {
                                    senderCombo.SelectedIndex = 0;
                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                    {
                                        txt.Text = input.Trim();
                                    }
                                    else
                                        txt.Text = senderCombo.Text.Trim();
                                    txt.SelectAll();
                                    // The selection is set from position 1 to the end and its
                                    // start moved to index + 1, leaving the typed character before
                                    // it so the filled-in rest can be typed over.
                                    txt.Select(1, txt.Text.Length);
                                    txt.SelectionStart = index + 1;
                                    e.Handled = true;
                                    IsMovedBetween = true;
                                }
                            }
                            else
                            {
                                // The box already has text and the caret is before its end, which
                                // includes a selected auto-filled tail, since SelectionStart then
                                // sits at the start of that tail. The text from the caret onward
                                // is dropped and the filter is what precedes the caret plus the
                                // new character.
                                input = string.Empty;
                                if (index < text.Length)
                                {
                                    // Example: Apple with pple selected has index 1, so
                                    // updatedText is "A" and typing p filters on "Ap".
                                    var updatedText = text.Remove(index);
                                    var list = GetFilterComboList(senderCombo.ComboBoxList, updatedText + e.Text);
                                    senderCombo.ItemsSource = list;
                                   
                                    if (senderCombo.HasItems)
                                    {
                                        senderCombo.SelectedIndex = 0;
                                        if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                        {
                                            txt.Text = updatedText + e.Text.Trim();
                                        }
                                        else
                                            txt.Text = senderCombo.Text.Trim();
                                        txt.SelectAll();
                                        txt.Select(index + 1, txt.Text.Length);
                                        txt.SelectionStart = index + 1;
                                        e.Handled = true;
                                        // A one-character filter means the caret was at the start;
                                        // IsMovedBetween then re-applies the position-1 selection
                                        // at the end.
                                        if ((updatedText + e.Text).Length == 1)
                                        {
                                            IsMovedBetween = true;
                                        }
                                    }
                                    else if (index + 1 == text.Length)
                                    {
                                        var currentlastChar = text[text.Length - 1].ToString();
                                        if (e.Text != currentlastChar)
                                        {
                                            if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                            {
                                                txt.Text = updatedText + e.Text;
                                            }
                                            else
                                                txt.Text = senderCombo.Text.Trim();
                                            txt.SelectionStart = index + 1;
                                            e.Handled = true;
                                        }
                                    }
                                    else
                                    {
                                        // Caret further left: updatedText1 ends with the character
                                        // at the caret, and when it differs from the typed one,
                                        // substring mode cuts the text at the caret, appends the
                                        // new character and drops the rest.
                                        var updatedText1 = text.Remove(index + 1);
                                        if (updatedText1[updatedText1.Length - 1].ToString() != e.Text)
                                        {
                                            if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                            {
                                                txt.Text = updatedText + e.Text;
                                            }
                                            else
                                                txt.Text = senderCombo.Text.Trim();
                                            txt.SelectionStart = index + 1;
                                            e.Handled = true;
                                        }
                                    }
                                   
                                }
                                else
                                {
                                    // Caret at the end: the whole text plus the new character is
                                    // the filter.
                                    var list = GetFilterComboList(senderCombo.ComboBoxList, text + e.Text);
                                    senderCombo.ItemsSource = list;
                                    if (senderCombo.HasItems)
                                    {
                                        // Going through -1 makes selecting index 0 a real change
                                        // even when index 0 was already selected.
                                        senderCombo.SelectedIndex = -1;
                                        senderCombo.SelectedIndex = 0;
                                        if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                        {
                                            txt.Text = text + e.Text.Trim();
                                        }
                                        else
                                            txt.Text = senderCombo.Text.Trim();
                                        txt.SelectAll();
                                        txt.Select(index + 1, txt.Text.Length);
                                        txt.SelectionStart = index + 1;
                                        e.Handled = true;
                                    }
                                    else
                                    {
                                        // No match at the end: substring mode still appends the
                                        // character, while prefix mode replaces the box with the
                                        // combo's Text instead of appending.
                                        if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                        {
                                            txt.Text = text + e.Text.Trim();
                                        }
                                        else
                                            txt.Text = senderCombo.Text.Trim();
                                        txt.SelectionStart = index + 1;
                                        e.Handled = true;
                                    }
                                }

                            }
                            // Reached for every non-empty character once the TextBox is found, so
                            // the filtered list is shown.
                            senderCombo.IsDropDownOpen = true;
                            if (IsMovedBetween)
                            {
                                txt.Select(1, txt.Text.Length);
                                txt.SelectionStart = 1;
                                IsMovedBetween = false;
                            }

                        }

                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Handles one key by removing text itself and refiltering. With selected text the text
        /// from the caret onward is cut; otherwise the character before the caret is removed and
        /// the caret moves back one. The remaining text becomes the filter, and the key is marked
        /// handled whether or not anything matches.
        /// </summary>
        public void CustomComboPreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only the key whose Key value converts to 2 is handled; other keys pass through.
                if (Convert.ToInt32(e.Key).Equals(2))
                {
                    var senderCombo = sender as ReportDevComboBox;
                    if (senderCombo != null)
                    {
                        LandevelReportColumnsData selectedColumn = new LandevelReportColumnsData();
                        if (senderCombo.Tag != null && senderCombo.Tag is LandevelReportColumnsData)
                            selectedColumn = (LandevelReportColumnsData)senderCombo.Tag;
                        TextBox txt = DataGridHelper.GetVisualChild<TextBox>(senderCombo);
                        string input = txt.Text;
                        int index = txt.SelectionStart;
                        // Default caret after the edit; the branch without a selection moves it
                        // back to index - 1.
                        int caret = index + 1;
                        if (txt != null)
                        {
                            if (!string.IsNullOrEmpty(txt.SelectedText))
                            {
                                // With a selection, the text from the caret onward is removed.
                                // Without one, the character before the caret is removed, and a
                                // caret at the start throws at that removal.
                                if (index != 0)
                                {
                                    input = input.Remove(index).ToString();
                                }
                                else
                                {
                                    input = string.Empty;
                                }
                            }
                            else
                            {
                                // Example: Apple with the caret at 3 and no selection gives Aple,
                                // with the caret at 2.
                                input = input.Remove(index - 1, 1).ToString();
                                caret = index - 1;
                            }

                            var list = GetFilterComboList(senderCombo.ComboBoxList, input);
                            if (list != null) senderCombo.ItemsSource = list;
                            if (senderCombo.HasItems)
                            {
                                senderCombo.SelectedIndex = -1;
                                senderCombo.SelectedIndex = 0;
                                // With matches the text is set to the cut input, not to the first
                                // match's name, and the caret is placed with nothing selected.
                                txt.Text = input;
                                txt.SelectAll();
                                txt.Select(caret, 0);
                                e.Handled = true;
                            }
                            else
                            {
                                // Without matches the combo's Text is set instead, and ItemsSource
                                // stays the empty list.
                                senderCombo.Text = input;
                                txt.SelectionStart = caret;
                                e.Handled = true;
                            }
                            senderCombo.IsDropDownOpen = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// On Enter key-up the text becomes the trimmed Name of the selected ReportCMD, fully
        /// selected; if the selected value is not a ReportCMD the text becomes empty. The saved
        /// SelectedIndex is written back first.
        /// </summary>
        public void CustomComboPreviewKeyUP(object sender, KeyEventArgs e)
        {
            try
            {
                var senderCombo = sender as ReportDevComboBox;
                if (senderCombo != null && e.Key == Key.Return)
                {
                    int index = 0;
                    string input = string.Empty;
                    index = senderCombo.SelectedIndex;
                    LandevelReportColumnsData selectedColumn = new LandevelReportColumnsData();
                    if (senderCombo.Tag != null && senderCombo.Tag is LandevelReportColumnsData)
                        selectedColumn = (LandevelReportColumnsData)senderCombo.Tag;
                    var selectedItem = senderCombo.SelectedValue as ReportCMD;
                    if (selectedItem != null)
                    {
                        input = selectedItem.Name;
                    }
                    TextBox txt = DataGridHelper.GetVisualChild<TextBox>(senderCombo);
                    if (txt != null)
                    {
                        senderCombo.SelectedIndex = index;
                        txt.Text = input.Trim();
                        txt.SelectAll();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Logical focus loss with nothing selected clears any unmatched typed text.
        /// </summary>
        private void CustomComboBox_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.SelectedIndex < 0)
            {
                this.Text = string.Empty;
            }
        }
        /// <summary>
        /// Same Enter handling as CustomComboPreviewKeyUP for any ComboBox passed in, finding its
        /// TextBox through ReportDataGridHelper instead of DataGridHelper.
        /// </summary>
        public void ComboMastersPreviewKeyUPForAuto(System.Windows.Controls.ComboBox senderCB, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return)
                {
                    int index = 0;
                    string input = string.Empty;
                    System.Windows.Controls.ComboBox senderCombo = senderCB;
                    if (senderCombo != null)
                    {
                        index = senderCombo.SelectedIndex;

                        var selectedItem = senderCombo.SelectedValue as ReportCMD;
                        if (selectedItem != null)
                        {
                            input = selectedItem.Name;
                        }
                    }
                    TextBox txt = ReportDataGridHelper.GetVisualChild<TextBox>(senderCB);
                    if (txt != null)
                    {
                        senderCombo.SelectedIndex = index;
                        txt.Text = input.Trim();
                        txt.SelectAll();
                    }
                }
            }
            catch (Exception)
            {
            }
        }


    }
}
