/*
 * Drives type-ahead filtering for master-data pickers. Keys reach either a WPF ComboBox or a
 * DevExpress LookUpEdit, and the handlers work out the search text the key will produce. They
 * fetch matching CommonMstData through GetComboboxListByTypeId, which forwards to
 * GetMstListByName. Each control carries its column settings as an FMstColumnPropertiesData in
 * Tag, and its editing TextBox is found with DataGridHelper.GetVisualChild. For a ComboBox the
 * results replace ItemsSource, the first match is selected, the text and caret are rewritten and
 * the key is marked handled. For a LookUpEdit the results are merged by Id into the row's
 * HComboItemsList collection for that column, and the key is left to the control.
 */
using DevExpress.Xpf.Grid.LookUp;
using TellaDex.Helpers;
using ZenviRex.MastersData;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZenviRex.Helpers
{
    public struct FMstComboBoxEvents
    {
        /// <summary>
        /// Simpler filter that always appends the typed text to the end of the box, ignoring caret
        /// and selection: with "ab" in the box and "c" typed it searches "abc". It only replaces
        /// ItemsSource and leaves the event unhandled, so the control still inserts the character
        /// itself, and it does nothing unless Tag holds column settings.
        /// </summary>
        internal void combo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox != null && comboBox.Tag != null)
            {
                FMstColumnPropertiesData colData = comboBox.Tag as FMstColumnPropertiesData;

                if (colData != null)
                {
                    TextBox tb = DataGridHelper.GetVisualChild<TextBox>(comboBox);

                    if (tb != null)
                    {
                        string existingText = tb.Text + e.Text;

                        if (!string.IsNullOrEmpty(existingText))
                        {
                            // Calls GetMstListByName directly; when the column's MstTypeGroup.Id
                            // is zero or less the result is an empty list, which still replaces
                            // and clears the current items.
                            List<CommonMstData> comboList = GetMstListByName(colData, existingText);
                            comboBox.ItemsSource = comboList;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Main type-ahead handler. Comparing the keystroke with the box contents picks one of
        /// three search strings: the typed character alone when the box is empty, the text before
        /// the caret plus the character when the caret is inside the text, or the whole text plus
        /// the character when the caret is at the end. LoginUserOptions.AdvMasterFiltering decides
        /// whether the box then shows the typed text or the first match's text.
        /// </summary>
        public void CustomComboPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Any exception, including one from the master lookup, is swallowed by the empty
            // catch; e.Handled keeps whatever value it had at that point, so the control may still
            // insert the character itself.
            try
            {
                if (sender is ComboBox)
                {
                    ComboBox comboBox = sender as ComboBox;

                    if (comboBox != null)
                    {
                        // When Tag holds no column settings a new default object is used, so the
                        // code below never works with a null colData.
                        FMstColumnPropertiesData colData = new FMstColumnPropertiesData();

                        if (comboBox.Tag != null && comboBox.Tag is FMstColumnPropertiesData)
                        {
                            colData = comboBox.Tag as FMstColumnPropertiesData;
                        }

                        // Enter arrives here as a carriage return and is not filtered;
                        // CustomComboPreviewKeyUP writes the chosen item's text on Enter instead.
                        if (e.Text != "\r")
                        {
                            bool selectTextAgain = false;
                            string existingText = string.Empty;
                            // existingText holds only this keystroke's text, not the box contents.
                            existingText += e.Text;

                            TextBox tb = DataGridHelper.GetVisualChild<TextBox>(comboBox);

                            if (tb != null && !string.IsNullOrEmpty(e.Text))
                            {
                                string currentValue = tb.Text;

                                // Drops the last character of the keystroke text: for a single
                                // character such as "a" this gives "", so the test below is true
                                // exactly when the box is empty.
                                string tempExistingText = existingText.Remove(existingText.Length - 1).ToString();

                                // Caret position before this key is applied; each branch that
                                // rewrites the box puts the caret one past it, where the typed
                                // character lands.
                                int selectionStartIndex = tb.SelectionStart;

                                if (tempExistingText == currentValue)
                                {
                                    // Empty box: the search is the typed character alone.
                                    List<CommonMstData> comboList = GetComboboxListByTypeId(colData, existingText);
                                    comboBox.ItemsSource = comboList;
                                    if (comboBox.HasItems)
                                    {
                                        // Selecting the first match changes comboBox.Text to that
                                        // item's text, which the non-advanced branch below copies
                                        // into the box.
                                        comboBox.SelectedIndex = 0;

                                        if (LoginUserOptions.AdvMasterFiltering)
                                        {
                                            tb.Text = existingText.Trim();
                                        }
                                        else
                                        {
                                            tb.Text = comboBox.Text.Trim();
                                        }

                                        // The text from position 1 on is selected, highlighting
                                        // the suggested remainder after the typed character;
                                        // e.Handled stops the control from inserting the character
                                        // a second time.
                                        tb.SelectAll();
                                        tb.Select(1, tb.Text.Length);
                                        tb.SelectionStart = selectionStartIndex + 1;
                                        e.Handled = true;

                                        // Makes the selection from position 1 be applied again
                                        // after IsDropDownOpen is set below.
                                        selectTextAgain = true;
                                    }
                                }
                                else
                                {
                                    existingText = string.Empty;

                                    // Caret inside the text: everything from the caret on is left
                                    // out of the search. For "abcd" with the caret at 2 and "x"
                                    // typed, string1 is "ab" and the search is "abx".
                                    if (selectionStartIndex < currentValue.Length)
                                    {
                                        string string1 = currentValue.Remove(selectionStartIndex);

                                        List<CommonMstData> comboList = GetComboboxListByTypeId(colData, string1 + e.Text);
                                        comboBox.ItemsSource = comboList;
                                        if (comboBox.HasItems)
                                        {
                                            comboBox.SelectedIndex = 0;

                                            if (LoginUserOptions.AdvMasterFiltering)
                                            {
                                                tb.Text = string1 + e.Text.Trim();
                                            }
                                            else
                                            {
                                                tb.Text = comboBox.Text.Trim();
                                            }

                                            tb.SelectAll();
                                            // Selection starts just after the typed character and
                                            // covers the suggested tail; with the caret at 2 it
                                            // starts at 3.
                                            tb.Select(selectionStartIndex + 1, tb.Text.Length);
                                            tb.SelectionStart = selectionStartIndex + 1;
                                            e.Handled = true;

                                            // The search string has length 1 only when the caret
                                            // was at the start, and then the same reselection from
                                            // position 1 as for an empty box is done.
                                            if ((string1 + e.Text).Length == 1)
                                            {
                                                selectTextAgain = true;
                                            }
                                        }
                                        else
                                        {
                                            // No match: the box is rewritten only when the typed
                                            // character differs from the one right after the
                                            // caret. Here the caret is just before the last
                                            // character, so that last character is the one
                                            // compared.
                                            if (selectionStartIndex + 1 == currentValue.Length)
                                            {
                                                string lastChar = currentValue[currentValue.Length - 1].ToString();
                                                // When the typed character equals it, the event
                                                // stays unhandled and the control's own text input
                                                // applies.
                                                if (e.Text != lastChar)
                                                {
                                                    if (LoginUserOptions.AdvMasterFiltering)
                                                    {
                                                        // In advanced mode the text after the caret is
                                                        // dropped: "abc" with the caret at 2 and "d" typed
                                                        // gives "abd".
                                                        tb.Text = string1 + e.Text;
                                                    }
                                                    else
                                                    {
                                                        tb.Text = comboBox.Text.Trim();
                                                    }

                                                    tb.SelectionStart = selectionStartIndex + 1;
                                                    e.Handled = true;
                                                }
                                            }
                                            else
                                            {
                                                // Keeps the text up to and including the character
                                                // after the caret, so lastChar is that character:
                                                // "abcd" with the caret at 1 gives "ab" and lastChar
                                                // "b".
                                                string substring = currentValue.Remove(selectionStartIndex + 1);
                                                string lastChar = substring[substring.Length - 1].ToString();
                                                if (lastChar != e.Text)
                                                {
                                                    if (LoginUserOptions.AdvMasterFiltering)
                                                    {
                                                        // Typing "x" in that case leaves "ax", cutting
                                                        // everything after the caret.
                                                        tb.Text = string1 + e.Text;
                                                    }
                                                    else
                                                    {
                                                        tb.Text = comboBox.Text.Trim();
                                                    }

                                                    tb.SelectionStart = selectionStartIndex + 1;
                                                    e.Handled = true;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Caret at the end: the search is the whole box plus the
                                        // typed character, so "ab" followed by "c" searches "abc".
                                        List<CommonMstData> comboList = GetComboboxListByTypeId(colData, currentValue + e.Text);
                                        comboBox.ItemsSource = comboList;
                                        if (comboBox.HasItems)
                                        {
                                            // Resetting to -1 first makes selecting index 0 a real
                                            // change even when the first item was already
                                            // selected, so the selection change is raised again
                                            // for the new list.
                                            comboBox.SelectedIndex = -1;
                                            comboBox.SelectedIndex = 0;

                                            if (LoginUserOptions.AdvMasterFiltering)
                                            {
                                                // Trim applies to the typed text only, so a typed
                                                // space is dropped in advanced mode.
                                                tb.Text = currentValue + e.Text.Trim();
                                            }
                                            else
                                            {
                                                tb.Text = comboBox.Text.Trim();
                                            }

                                            tb.SelectAll();
                                            tb.Select(selectionStartIndex + 1, tb.Text.Length);
                                            tb.SelectionStart = selectionStartIndex + 1;
                                            e.Handled = true;
                                        }
                                        else
                                        {
                                            // With no matches the typed character is still
                                            // appended in advanced mode; otherwise the box gets
                                            // comboBox.Text, whatever it holds at that moment.
                                            if (LoginUserOptions.AdvMasterFiltering)
                                            {
                                                tb.Text = currentValue + e.Text.Trim();
                                            }
                                            else
                                            {
                                                tb.Text = comboBox.Text.Trim();
                                            }

                                            tb.SelectionStart = selectionStartIndex + 1;
                                            e.Handled = true;
                                        }
                                    }
                                }

                                // The drop-down opens whenever a TextBox was found and the
                                // keystroke had text, whether or not anything matched.
                                comboBox.IsDropDownOpen = true;

                                if (selectTextAgain)
                                {
                                    // Repeats the selection from position 1, with the caret at 1,
                                    // for searches that began from an empty box or from the caret
                                    // at the start.
                                    tb.Select(1, tb.Text.Length);
                                    tb.SelectionStart = 1;

                                    selectTextAgain = false;
                                }
                            }
                        }
                    }
                }
                else if (sender is LookUpEdit)
                {
                    // For a LookUpEdit the item list is not replaced: new matches are added to the
                    // row's own collection for this column, and e.Handled is never set.
                    LookUpEdit comboBox = sender as LookUpEdit;

                    if (comboBox != null && comboBox.DataContext != null && comboBox.DataContext is FMstDynamicData)
                    {
                        FMstColumnPropertiesData colData = null;

                        if (comboBox.Tag != null && comboBox.Tag is FMstColumnPropertiesData)
                        {
                            colData = comboBox.Tag as FMstColumnPropertiesData;
                        }

                        if (e.Text != "\r")
                        {
                            FMstDynamicData rowObj = comboBox.DataContext as FMstDynamicData;
                            ObservableCollection<CommonMstData> itemsList = null;
                            // The row keeps one collection per column, keyed by ColumnName;
                            // itemsList stays null when the row has no entry for the column, and
                            // then nothing is added below.
                            if(rowObj.HComboItemsList != null && rowObj.HComboItemsList.Count > 0 && rowObj.HComboItemsList.ContainsKey(colData.ColumnName))
                            {
                                itemsList = rowObj.HComboItemsList[colData.ColumnName];
                            }

                            string existingText = string.Empty;
                            existingText += e.Text;

                            TextBox tb = DataGridHelper.GetVisualChild<TextBox>(comboBox);

                            if (tb != null && !string.IsNullOrEmpty(e.Text))
                            {
                                string currentValue = tb.Text;

                                string tempExistingText = existingText.Remove(existingText.Length - 1).ToString();

                                int selectionStartIndex = tb.SelectionStart;

                                // Same three-way choice of search text as the ComboBox branch: the
                                // typed character alone, the text before the caret plus it, or the
                                // whole text plus it.
                                if (tempExistingText == currentValue)
                                {
                                    FMstComboBoxEvents rowData = new FMstComboBoxEvents();
                                    // Results are merged by Id. A match is added only when no item
                                    // with that Id is present and the collection already holds at
                                    // least one item. Items are never removed, so the collection
                                    // only grows while typing.
                                    foreach (var rowdata in rowData.GetComboboxListByTypeId(colData, existingText))
                                    {
                                        if(itemsList != null && itemsList.Count > 0)
                                        {
                                            var existingRecord = itemsList.Where(x => x.Id.Equals(rowdata.Id)).ToList();
                                            if(existingRecord != null && existingRecord.Count == 0)
                                            {
                                                // Each added item copies the match's Id into both Id
                                                // and MstId and takes its Name; no other field of
                                                // the match is copied.
                                                itemsList.Add(new CommonMstData
                                                {
                                                    Id = rowdata.Id,
                                                    MstId = rowdata.Id,
                                                    Name = rowdata.Name
                                                });
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    existingText = string.Empty;

                                    if (selectionStartIndex < currentValue.Length)
                                    {
                                        string string1 = currentValue.Remove(selectionStartIndex);

                                        FMstComboBoxEvents rowData = new FMstComboBoxEvents();
                                        foreach (var rowdata in rowData.GetComboboxListByTypeId(colData, string1 + e.Text))
                                        {
                                            if (itemsList != null && itemsList.Count > 0)
                                            {
                                                var existingRecord = itemsList.Where(x => x.Id.Equals(rowdata.Id)).ToList();
                                                if (existingRecord != null && existingRecord.Count == 0)
                                                {
                                                    itemsList.Add(new CommonMstData
                                                    {
                                                        Id = rowdata.Id,
                                                        MstId = rowdata.Id,
                                                        Name = rowdata.Name
                                                    });
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        FMstComboBoxEvents rowData = new FMstComboBoxEvents();
                                        foreach (var rowdata in rowData.GetComboboxListByTypeId(colData, currentValue + e.Text))
                                        {
                                            if (itemsList != null && itemsList.Count > 0)
                                            {
                                                var existingRecord = itemsList.Where(x => x.Id.Equals(rowdata.Id)).ToList();
                                                if (existingRecord != null && existingRecord.Count == 0)
                                                {
                                                    itemsList.Add(new CommonMstData
                                                    {
                                                        Id = rowdata.Id,
                                                        MstId = rowdata.Id,
                                                        Name = rowdata.Name
                                                    });
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles Backspace before the control deletes anything. For a ComboBox it works out the
        /// text left after deletion, filters again, and marks the key handled so the default
        /// deletion does not run. For a LookUpEdit it only merges matches into the row's list and
        /// lets the key through.
        /// </summary>
        public void CustomComboPreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Back)
                {
                    if (sender is ComboBox)
                    {
                        ComboBox comboBox = sender as ComboBox;
                        FMstColumnPropertiesData colData = new FMstColumnPropertiesData();

                        if (comboBox.Tag != null && comboBox.Tag is FMstColumnPropertiesData)
                        {
                            colData = comboBox.Tag as FMstColumnPropertiesData;
                        }

                        TextBox tb = DataGridHelper.GetVisualChild<TextBox>(comboBox);
                        string text = tb.Text;
                        int selectionStartIndex = tb.SelectionStart;

                        if (tb != null)
                        {
                            // With a selection, everything from the selection start on is
                            // discarded, not only the selected part: "abcd" with "bc" selected
                            // from 1 gives "a", and a selection starting at 0 empties the text.
                            if (!string.IsNullOrEmpty(tb.SelectedText))
                            {
                                if (selectionStartIndex > 0)
                                {
                                    text = text.Remove(selectionStartIndex).ToString();
                                }
                                else
                                {
                                    text = string.Empty;
                                }
                            }
                            else
                            {
                                // With no selection the character before the caret goes, and the
                                // caret is moved back to where it was; with the caret at the start
                                // Remove(-1) throws and the catch ends the handler.
                                text = text.Remove(selectionStartIndex - 1, 1).ToString();
                                // For "abcd" with the caret at 3, the text becomes "abd" and the
                                // index drops to 1, so the later +1 puts the caret at 2, where the
                                // removed "c" was.
                                selectionStartIndex -= 2;
                            }

                            // The remaining text is searched as it is, so an empty text becomes an
                            // empty filter for the master lookup.
                            List<CommonMstData> comboList = GetComboboxListByTypeId(colData, text);

                            // ItemsSource is replaced unless the lookup returns null, so an empty
                            // result clears the list.
                            if (comboList != null)
                            {
                                comboBox.ItemsSource = comboList;
                            }

                            if (comboBox.HasItems)
                            {
                                // The first match is selected again through -1 and then 0. The box
                                // is then overwritten with the remaining typed text, not the
                                // item's text, whatever AdvMasterFiltering says.
                                comboBox.SelectedIndex = -1;
                                comboBox.SelectedIndex = 0;
                                tb.Text = text;
                                tb.SelectAll();
                                tb.Select(selectionStartIndex + 1, tb.Text.Length);
                                tb.SelectionStart = selectionStartIndex + 1;
                                e.Handled = true;
                            }
                            else
                            {
                                // With no matches the combo's Text is set directly, and the caret
                                // is placed with the same +1 rule.
                                comboBox.Text = text;
                                tb.SelectionStart = selectionStartIndex + 1;
                                e.Handled = true;
                            }
                            comboBox.IsDropDownOpen = true;
                        }
                    }
                    else if (sender is LookUpEdit)
                    {
                        LookUpEdit comboBox = sender as LookUpEdit;

                        if (comboBox != null)
                        {
                            FMstColumnPropertiesData colData = null;

                            if (comboBox.Tag != null && comboBox.Tag is FMstColumnPropertiesData)
                            {
                                colData = comboBox.Tag as FMstColumnPropertiesData;
                            }

                            // Both column settings and a row object are needed, because the row's
                            // item collection is looked up by colData.ColumnName.
                            if (colData != null && comboBox.DataContext != null && comboBox.DataContext is FMstDynamicData)
                            {
                                TextBox tb = DataGridHelper.GetVisualChild<TextBox>(comboBox);
                                string text = tb.Text;
                                int selectionStartIndex = tb.SelectionStart;

                                if (tb != null)
                                {
                                    // Only a selection changes the text here. Without one, the
                                    // full current text is searched, since the character has not
                                    // been deleted yet.
                                    if (!string.IsNullOrEmpty(tb.SelectedText))
                                    {
                                        if (selectionStartIndex > 0)
                                        {
                                            text = text.Remove(selectionStartIndex).ToString();
                                        }
                                        else
                                        {
                                            text = string.Empty;
                                        }
                                    }
                                    ObservableCollection<CommonMstData> itemsList = null;
                                    FMstDynamicData rowObj = comboBox.DataContext as FMstDynamicData;
                                    if (rowObj != null && rowObj.HComboItemsList != null && rowObj.HComboItemsList.Count > 0 && rowObj.HComboItemsList.ContainsKey(colData.ColumnName))
                                    {
                                        itemsList = rowObj.HComboItemsList[colData.ColumnName];
                                    }

                                    // Same Id-based merge into the row's collection as on text
                                    // input; e.Handled is not set, so the LookUpEdit still
                                    // performs the deletion.
                                    FMstComboBoxEvents rowData = new FMstComboBoxEvents();
                                    foreach (var rowdata in rowData.GetComboboxListByTypeId(colData, text))
                                    {
                                        if (itemsList != null && itemsList.Count > 0)
                                        {
                                            var existingRecord = itemsList.Where(x => x.Id.Equals(rowdata.Id)).ToList();
                                            if (existingRecord != null && existingRecord.Count == 0)
                                            {
                                                itemsList.Add(new CommonMstData
                                                {
                                                    Id = rowdata.Id,
                                                    MstId = rowdata.Id,
                                                    Name = rowdata.Name
                                                });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs when the key is released. For a ComboBox only Enter matters, and it writes the
        /// selected item's display text into the box. For a LookUpEdit only Backspace matters: it
        /// searches with the control's AutoSearchText and merges matches into the row's list.
        /// </summary>
        public void CustomComboPreviewKeyUP(object sender, KeyEventArgs e)
        {
            try
            {
                if (sender is ComboBox)
                {
                    ComboBox comboBox = sender as ComboBox;
                    if (comboBox != null && e.Key == Key.Return)
                    {
                        int selectedIndex = 0;
                        string selectedMstName = string.Empty;
                        // The selected index is read before the text box is looked up and is set
                        // again before the text is written.
                        selectedIndex = comboBox.SelectedIndex;

                        FMstColumnPropertiesData colData = new FMstColumnPropertiesData();

                        if (comboBox.Tag != null && comboBox.Tag is FMstColumnPropertiesData)
                        {
                            colData = comboBox.Tag as FMstColumnPropertiesData;
                        }

                        CommonMstData re = comboBox.SelectedValue as CommonMstData;
                        // When the selected value is not a CommonMstData, selectedMstName stays
                        // empty and the box is cleared below.
                        if (re != null)
                        {
                            // The shown name follows the column's DisplayMemberPath: exactly
                            // "Alias" picks Alias, while any other path or no path picks Name.
                            if (!string.IsNullOrEmpty(colData.DisplayMemberPath))
                            {
                                if (colData.DisplayMemberPath.Equals("Alias"))
                                {
                                    selectedMstName = re.Alias;
                                }
                                else
                                {
                                    selectedMstName = re.Name;
                                }
                            }
                            else
                            {
                                selectedMstName = re.Name;
                            }
                        }
                        TextBox tb = DataGridHelper.GetVisualChild<TextBox>(comboBox);

                        if (tb != null)
                        {
                            comboBox.SelectedIndex = selectedIndex;
                            tb.Text = selectedMstName.Trim();
                            // The written text is fully selected.
                            tb.SelectAll();
                        }
                    }
                }
                else if (sender is LookUpEdit)
                {
                    LookUpEdit cmb = sender as LookUpEdit;

                    if (cmb != null)
                    {
                        FMstColumnPropertiesData colData = null;

                        if (cmb.Tag != null && cmb.Tag is FMstColumnPropertiesData)
                        {
                            colData = cmb.Tag as FMstColumnPropertiesData;
                        }

                        switch (e.Key)
                        {
                            case Key.Back:
                                ObservableCollection<CommonMstData> itemsList = null;
                                if (cmb.DataContext != null && cmb.DataContext is FMstDynamicData)
                                {
                                    FMstDynamicData rowObj = cmb.DataContext as FMstDynamicData;
                                    if (rowObj != null && rowObj.HComboItemsList != null && rowObj.HComboItemsList.Count > 0 && rowObj.HComboItemsList.ContainsKey(colData.ColumnName))
                                    {
                                        itemsList = rowObj.HComboItemsList[colData.ColumnName];
                                    }
                                }

                                FMstComboBoxEvents rowData = new FMstComboBoxEvents();
                                // Backspace searches by the control's AutoSearchText and merges
                                // matches into the row's collection by Id, in the same way as the
                                // other LookUpEdit paths.
                                foreach (var rowdata in rowData.GetComboboxListByTypeId(colData, cmb.AutoSearchText))
                                {
                                    if (itemsList != null && itemsList.Count > 0)
                                    {
                                        var existingRecord = itemsList.Where(x => x.Id.Equals(rowdata.Id)).ToList();
                                        if (existingRecord != null && existingRecord.Count == 0)
                                        {
                                            itemsList.Add(new CommonMstData
                                            {
                                                Id = rowdata.Id,
                                                MstId = rowdata.Id,
                                                Name = rowdata.Name
                                            });
                                        }
                                    }
                                }
                                break;
                            // Enter and every other key do nothing for a LookUpEdit.
                            case Key.Return:
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every handler in this struct searches through this wrapper except
        /// combo_PreviewTextInput, which calls GetMstListByName directly.
        /// </summary>
        public List<CommonMstData> GetComboboxListByTypeId(FMstColumnPropertiesData colData, string text)
        {
           return GetMstListByName(colData, text);
        }

        /// <summary>
        /// Returns an empty list unless the column's master type group Id is above zero. Otherwise
        /// a GetMstListHelper query runs with the search text and the column's DisplayMemberPath:
        /// by group value and type id when GroupValue is set, and by type id alone when it is not.
        /// </summary>
        public List<CommonMstData> GetMstListByName(FMstColumnPropertiesData colData, string text)
        {
            List<CommonMstData> rv_Result = new List<CommonMstData>();

            if (colData.MstTypeGroup.Id > 0)
            {
                if (!string.IsNullOrEmpty(colData.GroupValue))
                {
                    rv_Result = new GetMstListHelper().GetAllCommonMstDataByConfigGroupValue(colData.GroupValue, colData.MstTypeGroup.Id, text, colData.DisplayMemberPath);
                }
                else
                {
                    rv_Result = new GetMstListHelper().GetAllCommonMstDataByTypeId(colData.MstTypeGroup.Id, text, colData.DisplayMemberPath);
                }
            }
            return rv_Result;
        }
    }
}
