/*
 * An editable WPF combo box whose items are drawn as check boxes bound to each item's Selected and
 * Name, so several values can be ticked at once. Typing or deleting in its edit box builds a
 * search pattern from the current text plus "%" and asks ReportListHelper for matching masters. It
 * then rebuilds the item list so ticked items are kept and matches not already present are added,
 * and writes that list to both the column data's combocheckBoxList and ItemsSource. Check box
 * clicks go to IReportBtnClick, and mouse movement writes a summary of ticked names into an
 * optional ReportTextBox. The combo's own selection is cleared on every change, so tick state
 * lives only in each item's Selected flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using GarbeVik.Models;
using CalroVio.Enums;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// The typing handlers rebuild the list only when ItemsSource is a
    /// List&lt;ReportSelectionCMD&gt;. With any other source the text is still edited, but the
    /// items stay as they are.
    /// </summary>
    public class ReportComboWithCheckBoxAdv : ComboBox
    {
        /// <summary>
        /// Supplies the master rows that match the typed text. A new helper is created for each
        /// combo.
        /// </summary>
        ReportListHelper _rlh;
        /// <summary>
        /// Target for the summary of ticked names. While it is null, MouseMove does nothing.
        /// </summary>
        public ReportTextBox comboSelectedText = null;
        /// <summary>
        /// Receives every check box click. When it is null, a click only toggles the bound Selected
        /// value.
        /// </summary>
        IReportBtnClick _btnClick;
        private int masterTypeId = 0;
        private int typeId = 0;
        public ReportComboWithCheckBoxAdv(IReportBtnClick btnClick, LandevelReportColumnsData data)
        {
            _btnClick = btnClick;
            _rlh = new ReportListHelper();
            this.Height = 25;
            this.Width = 150;
            // Editable mode gives the template an inner TextBox, which the key and text handlers
            // look up. If it is not found, PreviewTextInput does nothing.
            this.IsEditable = true;
            // The fixed size 12 is replaced three lines later by the session font size.
            this.FontSize = 12;
            this.Padding = new Thickness(2, 4, 0, 0);
            string s = LoginUserSessionForDataLib._appFontStyle;
            this.FontSize = LoginUserSessionForDataLib._appFontSize;
            this.FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);
            // Only the exact string "Bold" changes the weight. Any other style value leaves the
            // default weight.
            if (s == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }

            // The factory becomes the item template, so each item in the drop-down is rendered as
            // its own CheckBox.
            FrameworkElementFactory chbMulticheckedFactory = GetFrameWorkFactoryForCheckBox();
            chbMulticheckedFactory.Name = "dgcomboSelected";
            // A two-way binding with PropertyChanged writes a tick to the item at once. The typing
            // handlers and MouseMove read that Selected flag to decide which items to keep and
            // show.
            Binding bindingdgcomboSelected = new Binding("Selected");
            bindingdgcomboSelected.Mode = BindingMode.TwoWay;
            bindingdgcomboSelected.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            chbMulticheckedFactory.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, bindingdgcomboSelected);
            Binding checkBoxBinding = new Binding("Name");
            checkBoxBinding.Mode = BindingMode.TwoWay;
            checkBoxBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            chbMulticheckedFactory.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, bindingdgcomboSelected);
            // The check box label comes from the item's Name, the same field the "All" checks
            // compare against.
            chbMulticheckedFactory.SetBinding(System.Windows.Controls.Primitives.ButtonBase.ContentProperty, checkBoxBinding);
            // Every check box built from this template gets the same column data object in its
            // Tag, and Cb_Click reads it back from there.
            chbMulticheckedFactory.SetValue(FrameworkElement.TagProperty, data);
            // Enter, leave and click are wired on every generated check box, not on the combo
            // itself.
            chbMulticheckedFactory.AddHandler(CheckBox.MouseEnterEvent, new MouseEventHandler(chbx_MouseEnter));
            chbMulticheckedFactory.AddHandler(CheckBox.MouseLeaveEvent, new MouseEventHandler(chbx_MouseLeave));
            chbMulticheckedFactory.AddHandler(CheckBox.ClickEvent, new RoutedEventHandler(Cb_Click));

            DataTemplate chbMulticheckedTempate = new DataTemplate();
            chbMulticheckedTempate.VisualTree = chbMulticheckedFactory;
            this.ItemTemplate = chbMulticheckedTempate;
            // Each mouse move over the combo refreshes the summary text in comboSelectedText.
            this.MouseMove += new MouseEventHandler(CustomComboWithCheckBoxAdv_MouseMove);
            this.LostKeyboardFocus += ReportComboBox_LostKeyboardFocus;
            // Together with the handler below, this keeps SelectedItem empty, so choosing a row
            // never replaces the edit text with the item.
            this.SelectionChanged += CustomComboWithCheckBoxAdv_SelectionChanged;
            // The preview events run before the editor's own handling. The handlers can therefore
            // set the text themselves and mark the event handled to suppress the default insert or
            // delete.
            this.PreviewTextInput += comboCheckBox_PreviewTextInput;
            this.PreviewKeyDown += comboCheckBox_PreviewKeyDown;
            // A new ResourceDictionary is loaded from the application's pack URI for every
            // instance, and its "comboboxStyle" entry becomes this combo's style.
            ResourceDictionary dictionary = new ResourceDictionary();
            dictionary.Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportGridStyles.xaml", UriKind.RelativeOrAbsolute);
            this.Style = (Style)dictionary["comboboxStyle"];
        }
        /// <summary>
        /// On losing focus, the edit text is reset to the Name of a selected ReportCMD. With no
        /// selection, or an item of another type, the typed text is left unchanged.
        /// </summary>
        private void ReportComboBox_LostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            System.Windows.Controls.ComboBox c = sender as System.Windows.Controls.ComboBox;
            if (c != null)
            {
                if (c.SelectedItem != null)
                {
                    if (c.SelectedItem is ReportCMD)
                    {
                        c.Text = (c.SelectedItem as ReportCMD).Name;
                    }
                }
            }
        }
        /// <summary>
        /// Forwards a check box click with the column data from the box's Tag and the row from its
        /// DataContext. Nothing is forwarded when _btnClick is null.
        /// </summary>
        private void Cb_Click(object sender, RoutedEventArgs e)
        {
            CheckBox o = sender as CheckBox;
            if (o != null)
            {
                LandevelReportColumnsData data = o.Tag as LandevelReportColumnsData;
                // A template-built check box has the item it shows as its DataContext. The cast
                // yields null unless that item is a DynamicReportDataObject.
                DynamicReportDataObject dr = o.DataContext as DynamicReportDataObject;
                if (_btnClick != null)
                {
                    _btnClick.HeaderCheckBoxProcess(o, e, data, dr);
                }
            }
        }

        /// <summary>
        /// Clears the selection whenever it changes, so tick state is carried only by the items'
        /// Selected values.
        /// </summary>
        private void CustomComboWithCheckBoxAdv_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ReportComboWithCheckBoxAdv m = sender as ReportComboWithCheckBoxAdv;
            if (m != null)
            {
                // Setting null raises SelectionChanged once more. The selection is already null at
                // that point, so the handler sets the same value and the chain stops.
                m.SelectedItem = null;
            }
        }

        /// <summary>
        /// Filters the list as the user types, handling three cases: an empty box, a caret inside
        /// existing text, and a caret at the end. Any exception, including a missing column data
        /// Tag, is swallowed by the catch.
        /// </summary>
        private void comboCheckBox_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            try
            {
                ReportComboWithCheckBoxAdv m = sender as ReportComboWithCheckBoxAdv;
                if (m != null)
                {
                    // Enter arrives as "\r" and is left to the default handling without any
                    // lookup.
                    if (e.Text != "\r")
                    {
                        // The column data is read from the combo's own Tag, which the constructor
                        // does not set. It must be assigned before typing, or data.MstType throws
                        // and the catch ends the handler.
                        LandevelReportColumnsData data = m.Tag as LandevelReportColumnsData;
                        bool isACheck = false;
                        string text = string.Empty;
                        text += e.Text;
                        TextBox textbox = ReportDataGridHelper.GetVisualChild<TextBox>(m);
                        var itemSource = m.ItemsSource;
                        if (textbox != null)
                        {
                            if (!String.IsNullOrEmpty(e.Text))
                            {
                                string item = textbox.Text;
                                // This removes the last character of the typed input. For a single
                                // character such as "a", id becomes "", so the next test holds
                                // only when the box is empty.
                                string id = text.Remove(text.Length - 1).ToString();
                                int curpos = textbox.SelectionStart;
                                // Empty box case: the search pattern is just the typed character,
                                // for example "a%".
                                if (id == item)
                                {
                                    var originalItemSource = itemSource as List<ReportSelectionCMD>;
                                    if (originalItemSource != null)
                                    {
                                        // Ticked items are always kept, whatever the new search
                                        // returns.
                                        var sourceList = originalItemSource.Where(x => x.Selected.Equals(true)).ToList();
                                        List<ReportSelectionCMD> mastersList = new List<ReportSelectionCMD>();
                                        mastersList = _rlh.GetAllMastersByTypeIds(data.MstType, text + "%", data.Orderby);
                                        if (sourceList != null && sourceList.Count() > 0)
                                        {
                                            // When "All" is ticked, the list is the ticked items
                                            // followed by new matches. Here originalItemSource and
                                            // sourceList are the same list, so each added match is
                                            // also seen by later Id checks, and an Id repeated in
                                            // mastersList is added only once.
                                            if (sourceList.Where(x => x.Name.Equals("All")).Count() > 0)
                                            {
                                                originalItemSource = sourceList;
                                                foreach (ReportSelectionCMD rsdata in mastersList)
                                                {
                                                    if (sourceList.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                    {
                                                        originalItemSource.Add(rsdata);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Without "All", matches not already ticked come
                                                // first and the ticked items are appended at the
                                                // end.
                                                originalItemSource = new List<ReportSelectionCMD>();
                                                foreach (ReportSelectionCMD rsdata in mastersList)
                                                {
                                                    if (sourceList.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                    {
                                                        originalItemSource.Add(rsdata);
                                                    }
                                                }
                                                originalItemSource.AddRange(sourceList);
                                            }
                                        }
                                        else
                                        {
                                            // With nothing ticked, the list is just the search
                                            // result, so an empty result empties the drop-down.
                                            originalItemSource = mastersList;
                                        }
                                        // The list is stored on the column data as well as bound
                                        // here, so the column data keeps the last filtered list.
                                        data.combocheckBoxList = originalItemSource;
                                        m.ItemsSource = data.combocheckBoxList;
                                    }
                                    if (m.HasItems)
                                    {
                                        textbox.Text = text.Trim();
                                        textbox.SelectAll();
                                        // Everything from index 1 to the end is selected. The
                                        // length argument is the whole text length, which reaches
                                        // past the end.
                                        textbox.Select(1, textbox.Text.Length);
                                        textbox.SelectionStart = curpos + 1;
                                        // The text was already set above, so the default insert is
                                        // suppressed to avoid typing the character twice.
                                        e.Handled = true;
                                        isACheck = true;
                                    }
                                }
                                else
                                {
                                    // From here on, the pattern is built from the existing text
                                    // and the typed character rather than from text.
                                    text = string.Empty;
                                    // The caret, or the start of a selection, lies before the end
                                    // of the existing text.
                                    if (curpos < item.Length)
                                    {
                                        // Text after the caret is dropped. For "abc" with the
                                        // caret at 1, mtext is "a", and typing "x" searches "ax%".
                                        var mtext = item.Remove(curpos);
                                        var originalItemSource = itemSource as List<ReportSelectionCMD>;
                                        if (originalItemSource != null)
                                        {
                                            var sourceList = originalItemSource.Where(x => x.Selected.Equals(true)).ToList();
                                            List<ReportSelectionCMD> mastersList = new List<ReportSelectionCMD>();
                                            mastersList = _rlh.GetAllMastersByTypeIds(data.MstType, mtext + e.Text + "%", data.Orderby);
                                            if (sourceList != null && sourceList.Count() > 0)
                                            {
                                                if (sourceList.Where(x => x.Name.Equals("All")).Count() > 0)
                                                {
                                                    originalItemSource = sourceList;
                                                    foreach (ReportSelectionCMD rsdata in mastersList)
                                                    {
                                                        if (sourceList.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                        {
                                                            originalItemSource.Add(rsdata);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    originalItemSource = new List<ReportSelectionCMD>();
                                                    foreach (ReportSelectionCMD rsdata in mastersList)
                                                    {
                                                        if (sourceList.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                        {
                                                            originalItemSource.Add(rsdata);
                                                        }
                                                    }
                                                    originalItemSource.AddRange(sourceList);
                                                }
                                            }
                                            else
                                            {
                                                originalItemSource = mastersList;
                                            }
                                            data.combocheckBoxList = originalItemSource;
                                            m.ItemsSource = data.combocheckBoxList;
                                        }
                                        if (m.HasItems)
                                        {
                                            // Continuing the example, the box shows "ax" with the
                                            // caret at 2. The old tail "bc" is gone.
                                            textbox.Text = mtext + e.Text.Trim();
                                            textbox.SelectAll();
                                            textbox.Select(curpos + 1, textbox.Text.Length);
                                            textbox.SelectionStart = curpos + 1;
                                            e.Handled = true;
                                            // A resulting one-character text means the caret was
                                            // at 0. The final selection fix-up then puts the caret
                                            // after that first character.
                                            if ((mtext + e.Text).Length == 1)
                                            {
                                                isACheck = true;
                                            }
                                        }
                                        else
                                        {
                                            // No matches and the caret just before the last
                                            // character: the last character is replaced only when
                                            // the typed one differs from it. Otherwise the event
                                            // is left unhandled and the default input applies.
                                            if (curpos + 1 == item.Length)
                                            {
                                                string mstr = item[item.Length - 1].ToString();
                                                if (e.Text != mstr)
                                                {
                                                    textbox.Text = mtext + e.Text;
                                                    textbox.SelectionStart = curpos + 1;
                                                    e.Handled = true;
                                                }
                                            }
                                            else
                                            {
                                                // The prefix here includes the character right after
                                                // the caret. With "abcd", the caret at 1 and "b"
                                                // typed, modevalue is "ab", the characters match,
                                                // and the event is left to the default input.
                                                var modevalue = item.Remove(curpos + 1);
                                                if (modevalue[modevalue.Length - 1].ToString() != e.Text)
                                                {
                                                    textbox.Text = mtext + e.Text;
                                                    textbox.SelectionStart = curpos + 1;
                                                    e.Handled = true;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Caret at the end: the search uses the whole existing
                                        // text plus the typed character, for example "ab" plus "c"
                                        // gives "abc%".
                                        var originalItemSource = itemSource as List<ReportSelectionCMD>;
                                        if (originalItemSource != null)
                                        {
                                            var sourceList = originalItemSource.Where(x => x.Selected.Equals(true)).ToList();

                                            List<ReportSelectionCMD> mastersList = new List<ReportSelectionCMD>();
                                            mastersList = _rlh.GetAllMastersByTypeIds(data.MstType, item + e.Text + "%", data.Orderby);
                                            if (sourceList != null && sourceList.Count() > 0)
                                            {
                                                if (sourceList.Where(x => x.Name.Equals("All")).Count() > 0)
                                                {
                                                    originalItemSource = sourceList;
                                                    foreach (ReportSelectionCMD rsdata in mastersList)
                                                    {
                                                        if (sourceList.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                        {
                                                            originalItemSource.Add(rsdata);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    originalItemSource = new List<ReportSelectionCMD>();
                                                    foreach (ReportSelectionCMD rsdata in mastersList)
                                                    {
                                                        if (sourceList.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                        {
                                                            originalItemSource.Add(rsdata);
                                                        }
                                                    }
                                                    originalItemSource.AddRange(sourceList);
                                                }
                                            }
                                            else
                                            {
                                                originalItemSource = mastersList;
                                            }
                                            data.combocheckBoxList = originalItemSource;
                                            m.ItemsSource = data.combocheckBoxList;
                                        }

                                        if (m.HasItems)
                                        {
                                            textbox.Text = item + e.Text.Trim();
                                            textbox.SelectAll();
                                            // The selection starts at the new end of the text, so
                                            // nothing is highlighted and the caret sits after the
                                            // typed character.
                                            textbox.Select(curpos + 1, textbox.Text.Length);
                                            textbox.SelectionStart = curpos + 1;
                                            e.Handled = true;
                                        }
                                        else
                                        {
                                            // Even with no matches, the character is appended, so
                                            // the user can keep typing text that matches nothing.
                                            textbox.Text = item + e.Text.Trim();
                                            textbox.SelectionStart = curpos + 1;
                                            e.Handled = true;
                                        }
                                    }
                                }
                                // The drop-down is opened after every handled character so the
                                // rebuilt list is visible.
                                m.IsDropDownOpen = true;
                                if (isACheck)
                                {
                                    // Runs for the empty-box case and the one-character case
                                    // above. It leaves the caret after the first character,
                                    // whatever the earlier selection calls set.
                                    textbox.Select(1, textbox.Text.Length);
                                    textbox.SelectionStart = 1;
                                    isACheck = false;
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Performs Backspace and Delete itself: it computes the shortened text, reruns the master
        /// search, rebuilds the list and marks the key handled, so the editor never deletes on its
        /// own.
        /// </summary>
        private void comboCheckBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Delete takes the same path as Backspace, so it also removes the character before
                // the caret rather than after it.
                if (e.Key == Key.Back || e.Key == Key.Delete)
                {
                    ReportComboWithCheckBoxAdv m = sender as ReportComboWithCheckBoxAdv;
                    if (m != null)
                    {
                        // As in PreviewTextInput, the column data must be in the combo's Tag, or
                        // the lookup below throws into the catch.
                        LandevelReportColumnsData data = m.Tag as LandevelReportColumnsData;
                        TextBox textbox = ReportDataGridHelper.GetVisualChild<TextBox>(m);
                        string text = textbox.Text;
                        int curpos = textbox.SelectionStart;
                        if (textbox != null)
                        {
                            // With a selection, everything from the caret onward is removed. For
                            // "abcd" with "cd" highlighted and the caret at 2, the text becomes
                            // "ab".
                            if (!String.IsNullOrEmpty(textbox.SelectedText))
                            {
                                if (curpos > 0)
                                {
                                    text = text.Remove(curpos).ToString();
                                }
                                else
                                {
                                    text = String.Empty;
                                }
                            }
                            else
                            {
                                // With no selection the character before the caret is removed,
                                // and the caret is moved back to where it was. With the caret at
                                // the start Remove(-1) throws, and the catch swallows that.
                                text = text.Remove(curpos - 1, 1).ToString();
                                // Later code places the caret at curpos + 1. Deleting from "abcd"
                                // with the caret at 3 gives "abd" and curpos 1, so the caret ends
                                // at 2, right after "b".
                                curpos -= 2;
                            }

                            var itemSource = m.ItemsSource as List<ReportSelectionCMD>;
                            if (itemSource != null)
                            {
                                var sourceList = itemSource.Where(x => x.Selected == true).ToList();
                                List<ReportSelectionCMD> mastersList = new List<ReportSelectionCMD>();
                                // Deleting uses GetMastersByTypeIds, while typing uses
                                // GetAllMastersByTypeIds, so the two paths can return different
                                // rows for the same pattern.
                                mastersList = _rlh.GetMastersByTypeIds(data.MstType, text + "%", data.Orderby);
                                if (sourceList != null && sourceList.Count() > 0)
                                {
                                    // The same merge as in typing: with "All" ticked, new matches
                                    // are appended to the ticked list, which also de-duplicates
                                    // repeated Ids.
                                    if (sourceList.Where(x => x.Name.Equals("All")).Count() > 0)
                                    {
                                        itemSource = sourceList;
                                        foreach (ReportSelectionCMD rsdata in mastersList)
                                        {
                                            if (sourceList.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                            {
                                                itemSource.Add(rsdata);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        itemSource = new List<ReportSelectionCMD>();
                                        // When the box has been cleared, an "All" entry is placed
                                        // first so it can be ticked again.
                                        if (String.IsNullOrEmpty(text))
                                        {
                                            // The new entry has only Name set. Id and Selected
                                            // keep their defaults, so it starts unticked.
                                            ReportSelectionCMD rsdata1 = new ReportSelectionCMD();
                                            rsdata1.Name = "All";
                                            itemSource.Add(rsdata1);
                                        }
                                        foreach (ReportSelectionCMD rsdata in mastersList)
                                        {
                                            if (sourceList.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                            {
                                                itemSource.Add(rsdata);
                                            }
                                        }
                                        itemSource.AddRange(sourceList);
                                    }
                                }
                                else
                                {
                                    itemSource = new List<ReportSelectionCMD>();
                                    if (String.IsNullOrEmpty(text))
                                    {
                                        ReportSelectionCMD rsdata1 = new ReportSelectionCMD();
                                        rsdata1.Name = "All";
                                        itemSource.Add(rsdata1);
                                    }
                                    itemSource.AddRange(mastersList);
                                }
                                data.combocheckBoxList = itemSource;
                                m.ItemsSource = data.combocheckBoxList;

                            }
                            // This block inside the null check sets the trimmed text and a
                            // selection from index 1. The block below runs right after and sets
                            // the text and caret again, so the values set there are the ones the
                            // user sees.
                            if (m.HasItems)
                            {
                                textbox.Text = text.Trim();
                                textbox.SelectAll();
                                textbox.Select(1, textbox.Text.Length);
                                textbox.SelectionStart = curpos + 1;
                                e.Handled = true;
                            }
                        }
                        if (m.HasItems)
                        {
                            // Setting index 0 raises SelectionChanged, and its handler clears the
                            // selection again. Only the text and caret set below remain.
                            m.SelectedIndex = 0;
                            textbox.Text = text;
                            textbox.SelectAll();
                            // Text after the caret is highlighted. For "abd" with curpos 1, "d" is
                            // selected and the caret sits at 2.
                            textbox.Select(curpos + 1, textbox.Text.Length);
                            textbox.SelectionStart = curpos + 1;
                            e.Handled = true;
                        }
                        else
                        {
                            // With an empty list, the text is set on the combo itself and the
                            // caret is placed after the kept prefix.
                            m.Text = text;
                            textbox.SelectionStart = curpos + 1;
                            e.Handled = true;
                        }
                        // The drop-down opens after each Backspace or Delete, including when it is
                        // empty.
                        m.IsDropDownOpen = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rewrites comboSelectedText from the ticked items on every mouse move. Any non-list
        /// source, empty list or empty tick set gives an empty string.
        /// </summary>
        private void CustomComboWithCheckBoxAdv_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (comboSelectedText != null)
            {
                try
                {
                    string text = String.Empty;
                    ReportComboWithCheckBoxAdv s = sender as ReportComboWithCheckBoxAdv;
                    if (s != null)
                    {
                        var itemSource = s.ItemsSource as List<ReportSelectionCMD>;
                        if (itemSource != null && itemSource.Count() > 0)
                        {
                            // Only items with Selected true contribute a name, in list order.
                            List<string> strList = itemSource.Where(x => x.Selected.Equals(true)).Select(x => x.Name).ToList();

                            if (strList != null && strList.Count() > 0)
                            {
                                text = String.Empty;
                                // A ticked "All" wins: the summary is just "All", whatever else is
                                // ticked.
                                if (strList.Contains("All"))
                                {
                                    text = "All";
                                }
                                else
                                {
                                    // Each name is put in front of the text built so far, so
                                    // ticked "A", "B", "C" give "C,B,A".
                                    foreach (string item in strList)
                                    {
                                        if (!String.IsNullOrEmpty(text))
                                        {
                                            text = item + "," + text;
                                        }
                                        else
                                        {
                                            text = item;
                                        }
                                    }
                                }
                                comboSelectedText.Text = text;
                            }
                            else
                            {
                                text = String.Empty;
                                comboSelectedText.Text = text;
                            }
                        }
                        else
                        {
                            text = String.Empty;
                            comboSelectedText.Text = text;
                        }
                    }
                    else
                    {
                        text = String.Empty;
                        comboSelectedText.Text = text;
                    }
                }
                catch
                {
                }
            }
        }


        private void chbx_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void chbx_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Returns a fresh CheckBox factory. The template built from it creates a new CheckBox for
        /// every item.
        /// </summary>
        private FrameworkElementFactory GetFrameWorkFactoryForCheckBox()
        {
            FrameworkElementFactory chbMulticheckedFactory =
                  new FrameworkElementFactory(typeof(CheckBox));
            return chbMulticheckedFactory;
        }


        public int MasterTypeId
        {
            get { return this.masterTypeId; }
            set { this.masterTypeId = value; }
        }

        public int TypeId
        {
            get { return this.typeId; }
            set { this.typeId = value; }
        }

    }
}
