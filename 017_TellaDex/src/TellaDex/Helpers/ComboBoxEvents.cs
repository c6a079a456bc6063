/*
 * Filters the drop-down list of editable WPF ComboBoxes as the user types or deletes, using the
 * column settings kept in each combo's Tag. The handlers find the combo's inner TextBox through
 * DataGridHelper.GetVisualChild and work out the search text from its text, its caret and the key
 * pressed. They fetch matches through GetComboboxListByTypeId, which filters branches locally and
 * sends every other group through GetMstListByName to GetMstListHelper. The checkbox variants
 * rebuild the list so that items already marked Selected stay in it. Ctrl+N can create a new
 * master entry from the typed text, and Return on key-up writes the chosen item's text back into
 * the box. Every Custom handler swallows any exception it raises.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using CalveRel.Constants;
using CalroVio.Enums;
using FI_SessionLib.Constants;


namespace TellaDex.Helpers
{
    /// <summary>
    /// Declares no fields, so a default instance works like any other and nothing carries over
    /// between events. The caret, the selection and the current list exist only in the ComboBox and
    /// its TextBox, and each handler reads them again on every call.
    /// </summary>
    public struct ComboBoxEvents
    {
        #region PRIVATE METHODS

        /// <summary>
        /// A simpler filter that runs only when Tag holds a TransColumnPropertiesData. It calls
        /// GetMstListByName directly, so branch groups skip the in-memory branch filter in
        /// GetComboboxListByTypeId. It never sets e.Handled, so WPF still inserts the typed
        /// character into the box after the list is swapped.
        /// </summary>
        internal void combo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            ComboBox list = sender as ComboBox;
            if (list != null)
            {
                if (list.Tag != null)
                {
                    TransColumnPropertiesData colData = list.Tag as TransColumnPropertiesData;
                    if (colData != null)
                    {
                       // When GetVisualChild returns no TextBox, the method leaves the list as it
                       // is.
                       TextBox TB = DataGridHelper.GetVisualChild<TextBox>(list);
                        if (TB != null)
                        {
                            // The typed character is always appended at the end, whatever the
                            // caret position. With "ab" in the box and "c" typed, the search text
                            // is "abc" even when the caret is at the start.
                            string text = TB.Text + e.Text;

                            if (!string.IsNullOrEmpty(text))
                            {
                                List<CommonMstData> mstList = GetMstListByName(colData, text);
                                list.ItemsSource = mstList;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives the match list for a column and a search text. The branch group is matched in
        /// memory against the current user's branch list. Every other group is passed to
        /// GetMstListByName, which sends the text to the helper queries. MstTypeGroup is read at
        /// once, so a column whose MstTypeGroup is null throws here. The Custom handlers then
        /// swallow that exception.
        /// </summary>
        public List<CommonMstData> GetComboboxListByTypeId(TransColumnPropertiesData colData, string text)
        {
            if (colData.MstTypeGroup.Id.Equals((long)MstTypeGroups.Branches))
            {
                List<CommonMstData> links = new List<CommonMstData>();
                GetMstListHelper helper = new GetMstListHelper();
                links = helper.GetUserWiseBranchesListInCommonMstDataFormat();
                // Both tests lowercase the name and the text, so they ignore case. With
                // AdvMasterFiltering set, "ind" matches "North India" anywhere in the name.
                // Without it, only names that begin with "ind" match, such as "Indore".
                if (LoginUserOptions.AdvMasterFiltering)
                    return links.Where(x => x.Name.ToLower().Contains(text.ToLower())).ToList();
                else
                    return links.Where(x => x.Name.ToLower().StartsWith(text.ToLower())).ToList();
            }


            // Any group other than branches ends up here, including the default column settings a
            // handler builds when Tag holds no TransColumnPropertiesData.
            return GetMstListByName(colData, text);
        }

        #endregion

        #region Custom Combo Scripts

        /// <summary>
        /// Autocompletes a single-select combo. Whenever it changes the box it writes TextBox.Text
        /// itself and sets e.Handled, so WPF does not insert the character a second time. The
        /// search text depends on where the caret is. An empty box searches the typed character
        /// alone. A caret inside the text searches the text before the caret plus the character. A
        /// caret at the end searches the whole text plus the character.
        /// </summary>
        public void CustomComboPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                ComboBox list = sender as ComboBox;

                if (list != null)
                {
                    // Default column settings are used when Tag is missing or holds another type,
                    // so later lookups never see a null column.
                    TransColumnPropertiesData colData = new TransColumnPropertiesData();
                    if (list.Tag != null)
                    {
                        if (list.Tag is TransColumnPropertiesData)
                            colData = list.Tag as TransColumnPropertiesData;
                    }
                    // Return arrives here as the text "\r" and is skipped, so the key-up handler
                    // can commit the selection.
                    if (e.Text != "\r")
                    {
                        // Set in the cases where the search text is a single character. It
                        // triggers the selection reset at the end of the method, which starts the
                        // selection at index 1.
                        bool IsUpperCase = false;
                        string searchtext = string.Empty;
                        searchtext = searchtext + e.Text;
                        TextBox TB = DataGridHelper.GetVisualChild<TextBox>(list);
                        if (TB != null && !string.IsNullOrEmpty(e.Text))
                        {

                            string currenttext = TB.Text;
                            // searchtext holds only the typed text, so comparetext is that text
                            // without its last character. For a single character comparetext is
                            // empty, so this first branch runs only while the box is empty. For
                            // example, typing "m" into an empty box gives "" == "" and searches
                            // for "m".
                            string comparetext = searchtext.Remove(searchtext.Length - 1).ToString();
                            // The caret position before any rewrite. Each branch puts the caret at
                            // i + 1, just after the character that was typed.
                            int i = TB.SelectionStart;
                            if (comparetext == currenttext)
                            {
                                List<CommonMstData> Matchedmstlist = GetComboboxListByTypeId(colData, searchtext);
                                list.ItemsSource = Matchedmstlist;
                                if (Matchedmstlist != null && Matchedmstlist.Count > 0)
                                {
                                    if (list.HasItems)
                                    {
                                        // Selecting the first match sets list.Text to that item's
                                        // text, and in plain mode that text is copied into the
                                        // box. Typing "m" with "Mumbai" as the first match turns
                                        // the box into "Mumbai". With AdvMasterFiltering, matches
                                        // may contain the text anywhere, so the box keeps only
                                        // what was typed.
                                        list.SelectedIndex = 0;
                                        if (LoginUserOptions.AdvMasterFiltering)
                                            TB.Text = searchtext.Trim();
                                        else
                                            TB.Text = list.Text.Trim();
                                        // This sequence selects the completed part after the typed
                                        // prefix, with the caret just after the typed character,
                                        // so the next keystroke can replace the suggested tail.
                                        TB.SelectAll();
                                        TB.Select(1, TB.Text.Length);
                                        TB.SelectionStart = i + 1;
                                        // The box text has already been written here, so handling
                                        // the event stops WPF from inserting the character again.
                                        e.Handled = true;
                                        IsUpperCase = true;
                                        list.IsDropDownOpen = true;
                                    }
                                }
                                else
                                {
                                    // With no match, the typed character is appended by hand so
                                    // free text is still accepted. Because of Trim, typing a space
                                    // adds nothing, and since the event is handled the space is
                                    // dropped altogether.
                                    TB.Text = currenttext + e.Text.Trim();
                                    TB.SelectionStart = i + 1;
                                    e.Handled = true;
                                }
                            }
                            else
                            {
                                searchtext = string.Empty;
                                // The caret sits inside the text, so everything after the caret is
                                // left out of the search. With "Delhi", the caret at 2 and "n"
                                // typed, texttocompare is "De" and the search text is "Den".
                                if (i < currenttext.Length)
                                {
                                    string texttocompare = currenttext.Remove(i);
                                    List<CommonMstData> Matchedmstlist = GetComboboxListByTypeId(colData, texttocompare + e.Text);
                                    list.ItemsSource = Matchedmstlist;
                                    if (Matchedmstlist != null && Matchedmstlist.Count > 0)
                                    {
                                        if (list.HasItems)
                                        {
                                            // Completes the text the same way as the empty-box
                                            // case, but keeps the prefix before the caret.
                                            list.SelectedIndex = 0;
                                            if (LoginUserOptions.AdvMasterFiltering)
                                                TB.Text = texttocompare + e.Text.Trim();
                                            else
                                                TB.Text = list.Text.Trim();
                                            TB.SelectAll();
                                            // The selection starts at i + 1, so the prefix typed
                                            // so far stays unselected and only the suggested tail
                                            // is highlighted.
                                            TB.Select(i + 1, TB.Text.Length);
                                            TB.SelectionStart = i + 1;
                                            e.Handled = true;
                                            // The search text has length 1 only when the caret was
                                            // at 0. In that case the final reset moves the
                                            // selection to start after the first character.
                                            if ((texttocompare + e.Text).Length == 1)
                                                IsUpperCase = true;
                                            list.IsDropDownOpen = true;
                                        }
                                        else if (i + 1 == currenttext.Length)
                                        {
                                            // Reached when matches were found but the combo
                                            // reports no items, with the caret just before the
                                            // last character. The box is rewritten only when the
                                            // typed character differs from that last character.
                                            // Retyping the same character leaves the event
                                            // unhandled, and WPF inserts it normally.
                                            string lastchar = (currenttext[currenttext.Length - 1]).ToString();
                                            if (e.Text != lastchar)
                                            {
                                                if (LoginUserOptions.AdvMasterFiltering)
                                                    TB.Text = texttocompare + e.Text;
                                                else
                                                    TB.Text = list.Text.Trim();
                                                TB.SelectionStart = i + 1;
                                                e.Handled = true;
                                                list.IsDropDownOpen = true;
                                            }
                                        }
                                        else
                                        {
                                            // prevtext keeps the first i + 1 characters, so its
                                            // last character is the one right after the caret.
                                            // With "Delhi", the caret at 1 and "e" typed, prevtext
                                            // is "De", and no rewrite happens because "e" matches.
                                            string prevtext = currenttext.Remove(i + 1);
                                            if (prevtext[prevtext.Length - 1].ToString() != e.Text)
                                            {
                                                if (LoginUserOptions.AdvMasterFiltering)
                                                    TB.Text = texttocompare + e.Text;
                                                else
                                                    TB.Text = list.Text.Trim();
                                                TB.SelectionStart = i + 1;
                                                e.Handled = true;
                                                list.IsDropDownOpen = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With no match, the box becomes the prefix plus the typed
                                        // character, and the text after the caret is dropped.
                                        // "Delhi" with the caret at 2 and "x" typed becomes "Dex".
                                        TB.Text = texttocompare + e.Text.Trim();
                                        TB.SelectionStart = i + 1;
                                        e.Handled = true;
                                    }
                                }
                                else
                                {
                                    // Caret at the end: the whole box text plus the typed
                                    // character is searched.
                                    List<CommonMstData> Matchedmstlist = GetComboboxListByTypeId(colData, currenttext + e.Text);
                                    list.ItemsSource = Matchedmstlist;
                                    if (Matchedmstlist != null && Matchedmstlist.Count > 0)
                                    {
                                        if (list.HasItems)
                                        {
                                            // Clearing to -1 first makes the assignment of 0 a
                                            // real change of SelectedIndex, even when it was
                                            // already 0.
                                            list.SelectedIndex = -1;
                                            list.SelectedIndex = 0;
                                            if (LoginUserOptions.AdvMasterFiltering)
                                                TB.Text = currenttext + e.Text.Trim();
                                            else
                                                TB.Text = list.Text.Trim();
                                            TB.SelectAll();
                                            TB.Select(i + 1, TB.Text.Length);
                                            TB.SelectionStart = i + 1;
                                            e.Handled = true;
                                            list.IsDropDownOpen = true;


                                        }
                                    }
                                    else
                                    {
                                        // Same free-text append as the empty-box case, with the
                                        // typed character trimmed.
                                        TB.Text = currenttext + e.Text.Trim();
                                        TB.SelectionStart = i + 1;
                                        e.Handled = true;
                                    }
                                }
                            }

                            // Applies to the single-character cases. It keeps the first character
                            // out of the selection and puts the caret at index 1.
                            if (IsUpperCase)
                            {
                                TB.Select(1, TB.Text.Length);
                                TB.SelectionStart = 1;
                                IsUpperCase = false;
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
        /// Multi-select variant for checkbox combos. It never writes the box text and never sets
        /// e.Handled, so WPF still inserts the character. It only rebuilds ItemsSource around the
        /// items whose Selected flag is set. If the current source is not a
        /// List&lt;CommonMstData&gt;, the list is left untouched but the drop-down still opens.
        /// </summary>
        public void CustomComboCheckboxPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                ComboBox list = sender as ComboBox;

                if (list != null)
                {
                    TransColumnPropertiesData colData = new TransColumnPropertiesData();
                    if (list.Tag != null)
                    {
                        if (list.Tag is TransColumnPropertiesData)
                            colData = list.Tag as TransColumnPropertiesData;
                    }
                    if (e.Text != "\r")
                    {
                        string searchtext = string.Empty;
                        searchtext = searchtext + e.Text;
                        TextBox TB = DataGridHelper.GetVisualChild<TextBox>(list);
                        if (TB != null && !string.IsNullOrEmpty(e.Text))
                        {
                            // The current source is read before any change, because the checked
                            // items have to be carried over from it.
                            object listSource = list.ItemsSource;
                            string currenttext = TB.Text;
                            // As in the single-select handler, this branch runs only while the box
                            // is empty, and the search text is the typed character alone.
                            string comparetext = searchtext.Remove(searchtext.Length - 1).ToString();
                            int i = TB.SelectionStart;
                            if (comparetext == currenttext)
                            {
                                List<CommonMstData> mstList = listSource as List<CommonMstData>;
                                if (mstList != null)
                                {
                                    // The items the user has ticked. They must survive the new
                                    // search even when they no longer match.
                                    List<CommonMstData> prevSelctedData = mstList.Where(x => x.Selected.Equals(true)).ToList();
                                    List<CommonMstData> Matchedmstlist = new List<CommonMstData>();
                                    Matchedmstlist = GetComboboxListByTypeId(colData, searchtext);
                                    if (prevSelctedData != null && prevSelctedData.Count() > 0)
                                    {
                                        // When an "All" item is ticked, the ticked items come
                                        // first and then the new matches whose Id is not already
                                        // present. mstList and prevSelctedData are the same list
                                        // here, so each added match joins the Id check, and a
                                        // repeated Id among the matches is added only once.
                                        if (prevSelctedData.Where(x => x.Name.Equals("All")).Count() > 0)
                                        {
                                            mstList = prevSelctedData;
                                            foreach (var rsdata in Matchedmstlist)
                                            {
                                                if (prevSelctedData.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                    mstList.Add(rsdata);
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise the new matches come first, minus any Id
                                            // already ticked, and the ticked items follow at the
                                            // end. Ticked {A(1)} with matches {B(2), A(1)} gives
                                            // [B, A].
                                            mstList = new List<CommonMstData>();
                                            foreach (var rsdata in Matchedmstlist)
                                            {
                                                if (prevSelctedData.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                    mstList.Add(rsdata);
                                            }
                                            mstList.AddRange(prevSelctedData);
                                        }
                                    }
                                    else
                                        mstList = Matchedmstlist;
                                    // When nothing is ticked, mstList is simply the match list.
                                    list.ItemsSource = mstList;
                                }
                                // The drop-down opens even when the source was not a list and
                                // nothing was replaced.
                                list.IsDropDownOpen = true;
                            }
                            else
                            {
                                searchtext = string.Empty;
                                // The caret is inside the text. As in the single-select handler,
                                // the search text is the text before the caret plus the typed
                                // character.
                                if (i < currenttext.Length)
                                {
                                    string texttocompare = currenttext.Remove(i);
                                    List<CommonMstData> mstList = listSource as List<CommonMstData>;
                                    if (mstList != null)
                                    {
                                        List<CommonMstData> prevSelctedData = mstList.Where(x => x.Selected.Equals(true)).ToList();
                                        List<CommonMstData> Matchedmstlist = new List<CommonMstData>();
                                        // With "Delhi", the caret at 2 and "n" typed, this
                                        // searches "Den". The merge below is the same as in the
                                        // empty-box branch.
                                        Matchedmstlist = GetComboboxListByTypeId(colData, texttocompare + e.Text);
                                        if (prevSelctedData != null && prevSelctedData.Count() > 0)
                                        {
                                            if (prevSelctedData.Where(x => x.Name.Equals("All")).Count() > 0)
                                            {
                                                mstList = prevSelctedData;
                                                foreach (var rsdata in Matchedmstlist)
                                                {
                                                    if (prevSelctedData.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                        mstList.Add(rsdata);
                                                }
                                            }
                                            else
                                            {
                                                mstList = new List<CommonMstData>();
                                                foreach (var rsdata in Matchedmstlist)
                                                {
                                                    if (prevSelctedData.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                        mstList.Add(rsdata);
                                                }
                                                mstList.AddRange(prevSelctedData);
                                            }
                                        }
                                        else
                                            mstList = Matchedmstlist;
                                        list.ItemsSource = mstList;
                                    }
                                    list.IsDropDownOpen = true;
                                }
                                else
                                {
                                    // The caret is at the end, so the full box text plus the typed
                                    // character is searched, and the same merge keeps the ticked
                                    // items.
                                    List<CommonMstData> mstList = listSource as List<CommonMstData>;
                                    if (mstList != null)
                                    {
                                        List<CommonMstData> prevSelctedData = mstList.Where(x => x.Selected.Equals(true)).ToList();
                                        List<CommonMstData> Matchedmstlist = new List<CommonMstData>();
                                        Matchedmstlist = GetComboboxListByTypeId(colData, currenttext + e.Text);
                                        if (prevSelctedData != null && prevSelctedData.Count() > 0)
                                        {
                                            if (prevSelctedData.Where(x => x.Name.Equals("All")).Count() > 0)
                                            {
                                                mstList = prevSelctedData;
                                                foreach (var rsdata in Matchedmstlist)
                                                {
                                                    if (prevSelctedData.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                        mstList.Add(rsdata);
                                                }
                                            }
                                            else
                                            {
                                                mstList = new List<CommonMstData>();
                                                foreach (var rsdata in Matchedmstlist)
                                                {
                                                    if (prevSelctedData.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                        mstList.Add(rsdata);
                                                }
                                                mstList.AddRange(prevSelctedData);
                                            }
                                        }
                                        else
                                            mstList = Matchedmstlist;

                                        list.ItemsSource = mstList;
                                    }
                                    list.IsDropDownOpen = true;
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
        /// Escape is swallowed. Backspace works out the text as it will be after the deletion,
        /// filters the list on it, and keeps the ticked items. Backspace is never marked handled,
        /// so WPF still performs the deletion itself.
        /// </summary>
        public void CustomComboCheckboxPreviewKeyDown(object sender, KeyEventArgs e, bool ctrlClicked)
        {
            try
            {
                if (e.Key == Key.Escape)
                    e.Handled = true;
                else if (e.Key == Key.Back)
                {

                    ComboBox list = sender as ComboBox;
                    if (list != null)
                    {
                        TransColumnPropertiesData colData = new TransColumnPropertiesData();
                        if (list.Tag != null)
                        {
                            if (list.Tag is TransColumnPropertiesData)
                                colData = list.Tag as TransColumnPropertiesData;
                        }
                        TextBox TB = DataGridHelper.GetVisualChild<TextBox>(list);
                        string compareText = TB.Text;
                        int oldIndex = TB.SelectionStart;
                        if (TB != null)
                        {
                            // With a selection, everything from the selection start onward counts
                            // as removed. "Mumbai" with the selection starting at 2 gives "Mu". A
                            // selection starting at 0 gives an empty search text.
                            if (!string.IsNullOrEmpty(TB.SelectedText))
                            {
                                if (oldIndex > 0)
                                    compareText = compareText.Remove(oldIndex).ToString();
                                else
                                    compareText = string.Empty;

                            }
                            else
                            {
                                // With nothing selected, the character before the caret is
                                // dropped. With the caret at the start Remove throws, and the
                                // catch ignores it.
                                compareText = compareText.Remove(oldIndex - 1, 1).ToString();
                            }
                            // The rebuild happens only when the current source is a
                            // List<CommonMstData>, so the ticked items can be read from it.
                            List<CommonMstData> mstList = list.ItemsSource as List<CommonMstData>;
                            if (mstList != null)
                            {
                                List<CommonMstData> prevSelctedData = mstList.Where(x => x.Selected).ToList();
                                List<CommonMstData> Matchedmstlist = new List<CommonMstData>();
                                Matchedmstlist = GetComboboxListByTypeId(colData, compareText);
                                if (prevSelctedData != null && prevSelctedData.Count() > 0)
                                {
                                    // When "All" is ticked, the ticked items come first, followed
                                    // by new matches with new Ids, as in the text-input handler.
                                    if (prevSelctedData.Where(x => x.Name.Equals("All")).Count() > 0)
                                    {
                                        mstList = prevSelctedData;
                                        foreach (var rsdata in Matchedmstlist)
                                        {
                                            if (prevSelctedData.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                mstList.Add(rsdata);
                                        }
                                    }
                                    else
                                    {
                                        // When the search text becomes empty, a new "All" item is
                                        // put at the top. It carries only a name, and its other
                                        // fields keep their defaults. The new matches follow, then
                                        // the ticked items.
                                        mstList = new List<CommonMstData>();
                                        if (string.IsNullOrEmpty(compareText))
                                        {
                                            CommonMstData item = new CommonMstData();
                                            item.Name = "All";
                                            mstList.Add(item);
                                        }
                                        foreach (var rsdata in Matchedmstlist)
                                        {
                                            if (prevSelctedData.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                mstList.Add(rsdata);
                                        }
                                        mstList.AddRange(prevSelctedData);
                                    }
                                }
                                else
                                {
                                    // With nothing ticked, the list is the optional "All" item
                                    // followed by all matches.
                                    mstList = new List<CommonMstData>();
                                    if (string.IsNullOrEmpty(compareText))
                                    {
                                        CommonMstData item = new CommonMstData();
                                        item.Name = "All";
                                        mstList.Add(item);
                                    }
                                    mstList.AddRange(Matchedmstlist);
                                }
                                list.ItemsSource = mstList;
                            }
                            // The drop-down opens after every Backspace, even when the source was
                            // not a list.
                            list.IsDropDownOpen = true;

                        }
                    }
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Key handler for single-select combos. Escape is swallowed. Backspace performs the
        /// deletion itself and refilters the list. N with ctrlClicked, which the caller supplies,
        /// can add a new master entry.
        /// </summary>
        public void CustomComboPreviewKeyDown(object sender, KeyEventArgs e, bool ctrlClicked)
        {
            try
            {
                if (e.Key == Key.Escape)
                    e.Handled = true;
                else if (e.Key == Key.Back)
                {

                    ComboBox list = sender as ComboBox;
                    if (list != null)
                    {
                        TransColumnPropertiesData colData = new TransColumnPropertiesData();
                        if (list.Tag != null)
                        {
                            if (list.Tag is TransColumnPropertiesData)
                                colData = list.Tag as TransColumnPropertiesData;
                        }
                        TextBox TB = DataGridHelper.GetVisualChild<TextBox>(list);
                        string compareText = TB.Text;
                        int oldIndex = TB.SelectionStart;
                        if (TB != null)
                        {
                            // A selection starting at 0 empties the search text. Otherwise the
                            // text from the selection start onward is dropped.
                            if (!string.IsNullOrEmpty(TB.SelectedText))
                            {
                                if (oldIndex > 0)
                                    compareText = compareText.Remove(oldIndex).ToString();
                                else
                                    compareText = string.Empty;

                            }
                            else
                            {
                                // Removes the character before the caret. oldIndex is lowered by 2
                                // so that oldIndex + 1 later lands where that character was.
                                // "Delhi" with the caret at 3 gives "Dehi", oldIndex 1 and a caret
                                // at 2.
                                compareText = compareText.Remove(oldIndex - 1, 1).ToString();
                                oldIndex -= 2;
                            }
                            // A null result keeps the old list.
                            List<CommonMstData> Matchedmstlist = GetComboboxListByTypeId(colData, compareText);
                            if (Matchedmstlist != null)
                                list.ItemsSource = Matchedmstlist;
                            // Item 0 is selected before the text is written, so any text the
                            // selection puts in the box is replaced by the shortened text. The
                            // event is handled so WPF does not delete a second time.
                            if (list.HasItems)
                            {
                                list.SelectedIndex = -1;
                                list.SelectedIndex = 0;
                                TB.Text = compareText;
                                TB.SelectAll();
                                TB.Select(oldIndex + 1, TB.Text.Length);
                                TB.SelectionStart = oldIndex + 1;
                                e.Handled = true;
                            }
                            else
                            {
                                // With no items, the combo's own Text gets the shortened text.
                                list.Text = compareText;
                                TB.SelectionStart = oldIndex + 1;
                                e.Handled = true;
                            }
                            list.IsDropDownOpen = true;


                        }
                    }
                }
                else if (e.Key == Key.N)
                {
                    // All of the checks below must pass before an entry is created: the Tag holds
                    // column settings, the group Id is at least 1000, the group is not one of the
                    // excluded groups, and the combo text is not empty.
                    if (ctrlClicked && sender is ComboBox)
                    {
                        ComboBox comboBox = sender as ComboBox;
                        if (comboBox != null)
                        {
                            if (comboBox.Tag != null)
                            {
                                if (comboBox.Tag is TransColumnPropertiesData)
                                {
                                    TransColumnPropertiesData colData = comboBox.Tag as TransColumnPropertiesData;
                                    if (colData != null)
                                    {
                                        if (colData.MstTypeGroup != null)
                                        {
                                            if (colData.MstTypeGroup.Id >= 1000)
                                            {
                                                //1119-Unit Of Measurements, 1101-Branch Types, 1102-CustomerSupplier Type, 1147-Country Of Origin, 117 -STATE, 119 -Zip Code
                                                if (!colData.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeId.UnitOfMeasurements)))
                                                {
                                                    if (!colData.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeId.BranchTypes)))
                                                    {
                                                        if (!colData.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeId.CustomerSupplierType)))
                                                        {
                                                            if (!colData.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeId.CountryOfOrigin)))
                                                            {
                                                                if (!colData.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeGroups.STATE)))
                                                                {
                                                                    if (!colData.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeGroups.ZIPCODE)) && !string.IsNullOrEmpty(comboBox.Text))
                                                                    {

                                                                        CommonHelper helper = new CommonHelper();
                                                                        // MasterCreation receives the group Id and the typed
                                                                        // text. A result above 0 is taken as the new entry's
                                                                        // Id, and anything else leaves the combo unchanged.
                                                                        long Curmstid = helper.MasterCreation(colData.MstTypeGroup.Id, comboBox.Text);
                                                                        if (Curmstid > 0)
                                                                        {
                                                                            List<CommonMstData> mstList = null;
                                                                            if (comboBox.ItemsSource != null)
                                                                                mstList = comboBox.ItemsSource as List<CommonMstData>;
                                                                            // The new entry is added only when the current
                                                                            // source is a List<CommonMstData>.
                                                                            if (mstList != null)
                                                                            {
                                                                                // The new item carries the returned Id and the combo
                                                                                // text.
                                                                                CommonMstData newField = new CommonMstData(Curmstid, comboBox.Text);
                                                                                mstList.Add(newField);
                                                                                comboBox.ItemsSource = mstList;
                                                                                int index = mstList.IndexOf(newField);
                                                                                comboBox.SelectedIndex = index;

                                                                                // A List<T> raises no change notification, and the
                                                                                // same list instance is assigned again, so
                                                                                // Items.Refresh makes the view show the added item.
                                                                                comboBox.Items.Refresh();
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
        /// On Return, writes the selected item's display text into the box and selects all of it.
        /// It uses Alias when DisplayMemberPath is "Alias" and Name otherwise.
        /// </summary>
        public void CustomComboPreviewKeyUP(object sender, KeyEventArgs e)
        {
            try
            {
                ComboBox comboBox = sender as ComboBox;
                if (comboBox != null && e.Key == Key.Return)
                {
                    int i = 0;
                    string TextToCompatre = string.Empty;
                    // The index read here is assigned back to the combo before the text is
                    // written.
                    i = comboBox.SelectedIndex;
                    TransColumnPropertiesData colData = new TransColumnPropertiesData();
                    if (comboBox.Tag != null)
                    {
                        if (comboBox.Tag is TransColumnPropertiesData)
                            colData = comboBox.Tag as TransColumnPropertiesData;
                    }
                    // If SelectedValue is not a CommonMstData, TextToCompatre stays empty and the
                    // box is cleared.
                    CommonMstData selectedMstData = comboBox.SelectedValue as CommonMstData;
                    if (selectedMstData != null)
                    {
                        if (!string.IsNullOrEmpty(colData.DisplayMemberPath))
                        {
                            if (colData.DisplayMemberPath.Equals("Alias"))
                            {
                                TextToCompatre = selectedMstData.Alias;
                            }
                            else
                            {
                                TextToCompatre = selectedMstData.Name;
                            }
                        }
                        else
                        {
                            TextToCompatre = selectedMstData.Name;
                        }
                    }
                    TextBox currTextBox = DataGridHelper.GetVisualChild<TextBox>(comboBox);
                    if (currTextBox != null)
                    {
                        comboBox.SelectedIndex = i;
                        currTextBox.Text = TextToCompatre.Trim();
                        currTextBox.SelectAll();
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Chooses one of four GetMstListHelper queries and passes on the text and
        /// DisplayMemberPath. A DataType equal to the name of FDataTypes.MstLookUp picks the lookup
        /// variants, and a non-empty GroupValue picks the config-group variants. A group Id of 0 or
        /// less skips every query and returns an empty list. A null MstTypeGroup throws on the
        /// first check.
        /// </summary>
        public List<CommonMstData> GetMstListByName(TransColumnPropertiesData colData, string text)
        {
            List<CommonMstData> mstList = new List<CommonMstData>();
            if (colData.MstTypeGroup.Id > 0)
            {
                if (colData.DataType.Equals(FDataTypes.MstLookUp.ToString()))
                {
                    if (!string.IsNullOrEmpty(colData.GroupValue))
                    {
                        GetMstListHelper helper = new GetMstListHelper();
                        mstList = helper.GetAllCommonMstDataByConfigGroupValueforLookup(colData.GroupValue, colData.MstTypeGroup.Id, text, colData.DisplayMemberPath);
                    }
                    else
                    {
                        GetMstListHelper helper = new GetMstListHelper();
                        mstList = helper.GetAllCommonMstDataByTypeIdForLookup(colData.MstTypeGroup.Id, text, colData.DisplayMemberPath);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(colData.GroupValue))
                    {
                        GetMstListHelper helper = new GetMstListHelper();
                        mstList = helper.GetAllCommonMstDataByConfigGroupValue(colData.GroupValue, colData.MstTypeGroup.Id, text, colData.DisplayMemberPath);
                    }
                    else
                    {
                        GetMstListHelper helper = new GetMstListHelper();
                        mstList = helper.GetAllCommonMstDataByTypeId(colData.MstTypeGroup.Id, text, colData.DisplayMemberPath);
                    }
                }

            }
            // This is the new empty list when no query ran. Otherwise it is whatever the chosen
            // helper query returned.
            return mstList;
        }
        #endregion
    }

}
