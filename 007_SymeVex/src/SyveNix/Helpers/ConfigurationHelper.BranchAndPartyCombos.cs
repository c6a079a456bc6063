/*
 * Adds type-ahead search to editable WPF combo boxes that list branches, parties and other
 * masters. Each handler reads the text box inside the combo, works out the text being searched,
 * and asks the database for matching rows through the loader methods below. It then caps the
 * matches at 50, loads them into the combo, selects the first one and resets the caret and
 * selection. Last it opens the dropdown. The branch handler adds new rows to the caller's
 * BranchList, so that list grows across keystrokes, while the party handler swaps in a fresh list
 * each time and leaves the caller's list as it was.
 */
namespace SyveNix.Helpers
{
    using System.Collections.Generic;
    using System.Linq;
    using CalroVio.Enums;
    using TellaDex.Helpers;
    using System;
    using System.Windows.Controls;
    using System.Windows.Input;
    using CalveRel.Constants;
    using FI_SessionLib.Constants;
    using RalsaZa.DataModels;
    using System.Xml.Linq;

    /// <summary>
    /// Configuration Helper Class
    /// </summary>
    public partial struct ConfigurationHelper
    {
        /// <summary>
        /// branch combobox preview key down event
        /// </summary>
        /// <param name="typeIdList">combobox type id list</param>
        /// <param name="senderCB">combobox sender control</param>
        /// <param name="e">key event arguments</param>
        /// <param name="objList">passing object(Branch)</param>
        /// <param name="masterType">passing Branch Mst Type</param>
        /// <param name="parentId">passing parentId</param>
        /// <param name="branch">default selected branch</param>
        public void ComboMastersPreviewKeyDownForBranchWiseForAuto(List<int> typeIdList, ComboBox senderCB, KeyEventArgs e, System.Collections.Generic.IEnumerable<object> objList, MasterType masterType, long parentId, CommonMstData branch)
        {
            // The helper is used only in the party branch below; the other branches call loaders
            // on this struct.
            MastersHelper masterHelper = new MastersHelper();
            try
            {
                // Only Backspace is handled here; every other key passes through untouched, and
                // any exception inside is caught and ignored.
                if (e.Key.Equals(Key.Back))
                {
                    // The editable TextBox in the combo's template holds the typed text and caret,
                    // and both are captured before the edit is applied to the local copy.
                    TextBox tb = DataGridHelper.GetVisualChild<TextBox>(senderCB);
                    string save = tb.Text;
                    int selIndex = tb.SelectionStart;

                    if (tb != null)
                    {
                        if (!string.IsNullOrEmpty(tb.SelectedText))
                        {
                            if (selIndex > 0)
                            {
                                // Remove(selIndex) cuts everything from the selection start to the
                                // end, not just the selected span: "Delhi" with the caret at 3 and
                                // "hi" selected gives "Del", and selIndex stays 3.
                                save = save.Remove(selIndex).ToString();
                            }
                            else
                            {
                                save = string.Empty;
                            }
                        }
                        else
                        {
                            // Without a selection the character before the caret is dropped, and
                            // selIndex is moved back so the caret lands where that character was.
                            // A caret at the start makes Remove(-1, 1) throw, and the catch
                            // swallows that too.
                            save = save.Remove(selIndex - 1, 1).ToString();
                            // Example: "Delhi" with the caret at 3 and no selection becomes
                            // "Dehi", selIndex drops to 1, and the later selIndex + 1 puts the
                            // caret at 2.
                            selIndex -= 2;
                        }

                        // Which reload runs depends only on the runtime list type of objList; its
                        // contents are never read, so an empty list of the right type still picks
                        // its branch.
                        if (objList as List<PartyMstData> != null)
                        {
                            List<PartyMstData> PartyList = new List<PartyMstData>();
                            List<PartyMstData> FiltredPartyList = new List<PartyMstData>();
                            // With advanced filtering the pattern has % on both sides, so it
                            // matches the text anywhere in the name; otherwise only the trailing %
                            // is added, so names must start with the text.
                            if (LoginUserOptions.AdvMasterFiltering)
                            {
                                FiltredPartyList = masterHelper.GetPartyMstListWithProperties(typeIdList, masterType, "%" + save + "%");
                            }
                            else
                            {
                                FiltredPartyList = masterHelper.GetPartyMstListWithProperties(typeIdList, masterType, save + "%");
                            }
                            PartyList = FiltredPartyList;
                            senderCB.ItemsSource = PartyList;
                        }
                        else if (objList as List<MstType> != null)
                        {
                            List<MstType> ItemList = new List<MstType>();
                            List<MstType> FiltredItemList = new List<MstType>();
                            if (LoginUserOptions.AdvMasterFiltering)
                            {
                                // Item masters are reloaded through the MstType loader with 0 as
                                // its last argument, using the same two pattern rules.
                                FiltredItemList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, "%" + save + "%", 0L);
                            }
                            else
                            {
                                FiltredItemList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, save + "%", 0L);
                            }
                            ItemList = FiltredItemList;
                            senderCB.ItemsSource = ItemList;
                        }
                        else if ((objList as List<CommonMstData> != null) && (branch != null) && (branch.Id > 0))
                        {
                            List<CommonMstData> list = new List<CommonMstData>();
                            List<CommonMstData> list2 = new List<CommonMstData>();
                            if (LoginUserOptions.AdvMasterFiltering)
                            {
                                list2 = this.GetItemMstDataListByCommonMstDataFormatForBranchWise(typeIdList, masterType, "%" + save + "%", 0L, branch.Id);
                            }
                            else
                            {
                                list2 = this.GetItemMstDataListByCommonMstDataFormatForBranchWise(typeIdList, masterType, save + "%", 0L, branch.Id);
                            }
                            list = list2;
                            if (masterType.Equals(MasterType.Voucher))
                            {
                                // Voucher rows are filtered again so their VoucherSeriesText
                                // starts with the edited text, ignoring case, and capped at 0x32,
                                // which is 50 rows.
                                senderCB.ItemsSource = Enumerable.Take<CommonMstData>(Enumerable.ToList<CommonMstData>(Enumerable.Where<CommonMstData>(list, x => x.VoucherSeriesText.StartsWith(save, StringComparison.CurrentCultureIgnoreCase))), 0x32);
                            }
                            else
                            {
                                senderCB.ItemsSource = list;
                            }
                        }
                    }

                    // HasItems reflects whichever ItemsSource is now set, whether it was just
                    // reloaded or left from before.
                    if (senderCB.HasItems)
                    {
                        senderCB.SelectedIndex = 0;

                        // Selecting the first item can rewrite the combo's text, so the edited
                        // text is written back over it before the caret is placed.
                        tb.Text = save;
                        tb.SelectAll();
                        tb.Select(selIndex + 1, tb.Text.Length);
                        tb.SelectionStart = selIndex + 1;

                        // Marking the key handled stops the TextBox from running its own
                        // Backspace, which would delete a second character.
                        e.Handled = true;
                    }
                    else
                    {
                        senderCB.Text = save;
                        tb.SelectionStart = selIndex + 1;
                        e.Handled = true;
                    }

                    // The dropdown is opened whether or not any rows matched.
                    senderCB.IsDropDownOpen = true;
                }

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Branch Combobox preview text input
        /// </summary>
        /// <param name="senderCB">sender combobox control</param>
        /// <param name="e">text combposition event arguments</param>
        /// <param name="BranchList">List of branches</param>
        public void BranchComboBox_PreviewTextInput(System.Windows.Controls.ComboBox senderCB, System.Windows.Input.TextCompositionEventArgs e, List<RalsaZa.DataModels.PartyMstData> BranchList)
        {
            string textsave;
            // Enter arrives as "\r" and is let through unchanged, so it can confirm the current
            // choice.
            if (e.Text != "\r")
            {
                textsave = string.Empty;
                bool isFocused = false;
                textsave += e.Text;
                TextBox tb = DataGridHelper.GetVisualChild<TextBox>(senderCB);

                if (tb != null && !string.IsNullOrEmpty(e.Text))
                {
                    string existText = tb.Text;

                    // textsave holds only the new input, so for a single typed character
                    // selectedKey is empty. The first branch therefore runs only when the box is
                    // empty: typing "m" into "" searches "m".
                    string selectedKey = textsave.Remove(textsave.Length - 1).ToString();

                    int selIndex = tb.SelectionStart;
                    if (selectedKey == existText)
                    {
                        // Rows from the database are added to the caller's BranchList unless a row
                        // with the same BaseData.Id is already there, so the list keeps everything
                        // loaded so far.
                        var FilteredListValue = this.UserWiseBranchListLoadingForSearch(textsave);
                        if (FilteredListValue != null && FilteredListValue.Count > 0)
                        {
                            foreach (var data in FilteredListValue)
                            {
                                var dupType = BranchList.Where(x => x.BaseData.Id.Equals(data.BaseData.Id)).ToList();

                                if (dupType != null && dupType.Count == 0)
                                {
                                    BranchList.Add(data);
                                }
                            }
                        }
                        // The filter runs over the whole merged list, so earlier loads count too.
                        // Names must start with the text, ignoring case, and the result is capped
                        // at 50.
                        senderCB.ItemsSource = BranchList.Where(x => x.BaseData.Name.StartsWith(textsave, System.StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                        if (senderCB.HasItems)
                        {
                            senderCB.SelectedIndex = 0;
                            // The box takes the first match's trimmed name. Selecting from index 1
                            // leaves the typed first letter unselected, so the next keystroke
                            // replaces the completed tail.
                            tb.Text = senderCB.Text.Trim();
                            tb.SelectAll();
                            tb.Select(1, tb.Text.Length);
                            tb.SelectionStart = selIndex + 1;
                            e.Handled = true;
                            isFocused = true;
                        }
                    }
                    else
                    {
                        // textsave is not read again after this point; the branches below build
                        // their search text from the box text and e.Text.
                        textsave = string.Empty;

                        // The caret sits before the end, usually because the rest of an
                        // auto-completed name is selected. Only the text before the caret counts
                        // as typed.
                        if (selIndex < existText.Length)
                        {
                            // Example: box "Mumbai", caret 3, typed "x" gives filterText "Mum",
                            // and the search text is "Mumx".
                            string filterText = existText.Remove(selIndex);
                            var FilteredListValue = this.UserWiseBranchListLoadingForSearch(filterText + e.Text);
                            if (FilteredListValue != null && FilteredListValue.Count > 0)
                            {
                                foreach (var data in FilteredListValue)
                                {
                                    var dupType = BranchList.Where(x => x.BaseData.Id.Equals(data.BaseData.Id)).ToList();

                                    if (dupType != null && dupType.Count == 0)
                                    {
                                        BranchList.Add(data);
                                    }
                                }
                            }
                            senderCB.ItemsSource = BranchList.Where(x => x.BaseData.Name.StartsWith(filterText + e.Text, System.StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                            if (senderCB.HasItems)
                            {
                                senderCB.SelectedIndex = 0;
                                tb.Text = senderCB.Text.Trim();
                                tb.SelectAll();
                                tb.Select(selIndex + 1, tb.Text.Length);
                                tb.SelectionStart = selIndex + 1;
                                e.Handled = true;
                                // A one-character search text means the caret was at 0, so the
                                // same select-from-index-1 rule is applied at the end.
                                if ((filterText + e.Text).Length == 1)
                                {
                                    isFocused = true;
                                }
                            }
                            else
                            {
                                // No match: the handler writes the text itself only when the typed
                                // character differs from the one just after the caret. If they are
                                // the same, the event is left unhandled and the TextBox inserts
                                // the character itself.
                                if (selIndex + 1 == existText.Length)
                                {
                                    string lastKey = existText[existText.Length - 1].ToString();
                                    if (e.Text != lastKey)
                                    {
                                        senderCB.Text = filterText + e.Text;
                                        tb.SelectionStart = selIndex + 1;
                                        e.Handled = true;
                                    }
                                }
                                else
                                {
                                    // Cutting at selIndex + 1 makes the last character equal
                                    // existText[selIndex]. For "Mumbai" with the caret at 3 that
                                    // is "b", so typing "b" is left to the TextBox.
                                    string removeLastKey = existText.Remove(selIndex + 1);
                                    if (removeLastKey[removeLastKey.Length - 1].ToString() != e.Text)
                                    {
                                        senderCB.Text = filterText + e.Text;
                                        tb.SelectionStart = selIndex + 1;
                                        e.Handled = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With the caret at the end, the new character is appended to the
                            // whole box text for the search.
                            var FilteredListValue = this.UserWiseBranchListLoadingForSearch(existText + e.Text);
                            if (FilteredListValue != null && FilteredListValue.Count > 0)
                            {
                                foreach (var data in FilteredListValue)
                                {
                                    var dupType = BranchList.Where(x => x.BaseData.Id.Equals(data.BaseData.Id)).ToList();

                                    if (dupType != null && dupType.Count == 0)
                                    {
                                        BranchList.Add(data);
                                    }
                                }
                            }
                            senderCB.ItemsSource = BranchList.Where(x => x.BaseData.Name.StartsWith(existText + e.Text, System.StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                            if (senderCB.HasItems)
                            {
                                senderCB.SelectedIndex = 0;
                                tb.Text = senderCB.Text.Trim();
                                tb.SelectAll();
                                tb.Select(selIndex + 1, tb.Text.Length);
                                tb.SelectionStart = selIndex + 1;
                                e.Handled = true;
                            }
                            else
                            {
                                // With no match the typed text still goes into the box, and the
                                // caret is set one past its old position so typing can go on.
                                senderCB.Text = existText + e.Text;
                                tb.SelectionStart = selIndex + 1;
                                e.Handled = true;
                            }
                        }
                    }

                    senderCB.IsDropDownOpen = true;

                    // This runs after the dropdown opens, so the final selection starts at index 1
                    // whatever opening the dropdown did to it.
                    if (isFocused)
                    {
                        tb.Select(1, tb.Text.Length);
                        tb.SelectionStart = 1;
                        isFocused = false;
                    }
                }
            }
        }
        /// <summary>
        /// user wise branch list loading for search combobox
        /// </summary>
        /// <param name="text">searching text</param>
        /// <returns>list of branches</returns>
        private List<RalsaZa.DataModels.PartyMstData> UserWiseBranchListLoadingForSearch(string text)
        {
            // The list starts empty, so an empty reply, a parse error or a database error all
            // return an empty list.
            List<RalsaZa.DataModels.PartyMstData> list = new List<RalsaZa.DataModels.PartyMstData>();
            try
            {
                // The request is a Mst element holding one MstData element with the user-wise type
                // id, the session's user id, and the search text with a trailing % wildcard.
                var mstData1 = new XElement("MstData",
                new XAttribute("TypeId", System.Convert.ToInt32(CalroVio.Enums.MstTypeId.UserWiseTie)),
                new XAttribute("UserId", CalroVio.Enums.LoginUserSessionForDataLib._userId),
                new XAttribute("Name", text + "%"));

                var mst = new XElement("Mst", mstData1);

                // The stored procedure name and transaction type are passed as the names of their
                // enum values.
                string resultxml = new BelveLin.Helpers.DataConnHelper().GetResultFromDataBase(CalroVio.Enums.OldSPNames.GetMstTieRelationByMstDataForFilter.ToString(), mst, CalroVio.Enums.OldTransTypes.Tdm.ToString());
                if (!string.IsNullOrEmpty(resultxml))
                {
                    var xele = XElement.Parse(resultxml);

                    if (xele != null && xele.HasElements)
                    {
                        if (xele != null && xele.HasElements)
                        {
                            MastersHelper masterHelper = new MastersHelper();
                            // AddPartyMstDataToList turns the reply's child elements into
                            // PartyMstData rows.
                            list = masterHelper.AddPartyMstDataToList(xele);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return list;
        }

        /// <summary>
        /// party combobox preview text input
        /// </summary>
        /// <param name="senderCB">sender combobox control</param>
        /// <param name="e">text combposition event arguments</param>
        /// <param name="PartyList">List of parties</param>
        public void PartyComboBox_PreviewTextInput(System.Windows.Controls.ComboBox senderCB, System.Windows.Input.TextCompositionEventArgs e, List<RalsaZa.DataModels.PartyMstData> PartyList, string text, List<int> typeIdList)
        {
            // This follows the branch handler, with two differences. The caller supplies the
            // current text, and each search replaces the list rather than adding to it.
            if (e.Text != "\r")
            {
                bool isFocused = false;
                text += e.Text;

                TextBox tb = DataGridHelper.GetVisualChild<TextBox>(senderCB);

                if (tb != null && !string.IsNullOrEmpty(e.Text))
                {
                    string existText = tb.Text;

                    // After the += , removing the last character gives back the caller's text. The
                    // first branch therefore runs when the caller's text equals what the box
                    // shows.
                    string selectedKey = text.Remove(text.Length - 1).ToString();

                    int selIndex = tb.SelectionStart;
                    if (selectedKey == existText)
                    {
                        // Reassigning the parameter changes only the local reference. The caller's
                        // PartyList is left as it was, and each keystroke queries the database
                        // again.
                        PartyList = PartyListLoadingForSearch(text, typeIdList);

                        // The database match is filtered again by a case-insensitive prefix on the
                        // name, capped at 50, and turned into a list.
                        senderCB.ItemsSource = PartyList.Where(x => x.BaseData.Name.StartsWith(text, System.StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50).ToList();
                        if (senderCB.HasItems)
                        {
                            senderCB.SelectedIndex = 0;
                            tb.Text = senderCB.Text.Trim();
                            tb.SelectAll();
                            tb.Select(1, tb.Text.Length);
                            tb.SelectionStart = selIndex + 1;
                            e.Handled = true;
                            isFocused = true;
                        }
                    }
                    else
                    {
                        // text is not read again; the search text below comes from the box text
                        // and e.Text.
                        text = string.Empty;

                        if (selIndex < existText.Length)
                        {
                            string filterText = existText.Remove(selIndex);
                            // Only the text before the caret plus the new character is searched,
                            // as in the branch handler.
                            PartyList = PartyListLoadingForSearch(filterText + e.Text, typeIdList);
                            senderCB.ItemsSource = PartyList.Where(x => x.BaseData.Name.StartsWith(filterText + e.Text, System.StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50).ToList();
                            if (senderCB.HasItems)
                            {
                                senderCB.SelectedIndex = 0;
                                tb.Text = senderCB.Text.Trim();
                                tb.SelectAll();
                                tb.Select(selIndex + 1, tb.Text.Length);
                                tb.SelectionStart = selIndex + 1;
                                e.Handled = true;
                                if ((filterText + e.Text).Length == 1)
                                {
                                    isFocused = true;
                                }
                            }
                            else
                            {
                                // No match: the same last-character rule as in the branch handler
                                // decides whether the TextBox inserts the character itself.
                                if (selIndex + 1 == existText.Length)
                                {
                                    string lastKey = existText[existText.Length - 1].ToString();
                                    if (e.Text != lastKey)
                                    {
                                        senderCB.Text = filterText + e.Text;
                                        tb.SelectionStart = selIndex + 1;
                                        e.Handled = true;
                                    }
                                }
                                else
                                {
                                    string removeLastKey = existText.Remove(selIndex + 1);
                                    if (removeLastKey[removeLastKey.Length - 1].ToString() != e.Text)
                                    {
                                        senderCB.Text = filterText + e.Text;
                                        tb.SelectionStart = selIndex + 1;
                                        e.Handled = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With the caret at the end, the new character is appended to the
                            // whole box text for the search.
                            PartyList = PartyListLoadingForSearch(existText + e.Text, typeIdList);
                            senderCB.ItemsSource = PartyList.Where(x => x.BaseData.Name.StartsWith(existText + e.Text, System.StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50).ToList();
                            if (senderCB.HasItems)
                            {
                                senderCB.SelectedIndex = 0;
                                tb.Text = senderCB.Text.Trim();
                                tb.SelectAll();
                                tb.Select(selIndex + 1, tb.Text.Length);
                                tb.SelectionStart = selIndex + 1;
                                e.Handled = true;
                            }
                            else
                            {
                                senderCB.Text = existText + e.Text;
                                tb.SelectionStart = selIndex + 1;
                                e.Handled = true;
                            }
                        }
                    }

                    senderCB.IsDropDownOpen = true;

                    // Selection is reset from index 1 after the dropdown opens, as in the branch
                    // handler.
                    if (isFocused)
                    {
                        tb.Select(1, tb.Text.Length);
                        tb.SelectionStart = 1;
                        isFocused = false;
                    }
                }
            }
        }
        /// <summary>
        /// party list loading for search
        /// </summary>
        /// <param name="text">searching text</param>
        /// <param name="typeId">searching type id</param>
        /// <returns>list of party</returns>
        public List<PartyMstData> PartyListLoadingForSearch(string text, MstTypeId typeId)
        {
            List<RalsaZa.DataModels.PartyMstData> list = new List<RalsaZa.DataModels.PartyMstData>();
            try
            {
                // The request is a Mst element whose Name is the text with a trailing % wildcard,
                // holding one MstData child for the given type id.
                XElement part = new XElement("Mst", new XAttribute("Name", text + "%"));
                XElement xmlDatalist = new XElement("MstData", new XAttribute("TypeId", System.Convert.ToInt32(typeId)));
                part.Add(xmlDatalist);

                // This overload and the list overload call the same procedure with the same
                // transaction type, and differ only in how many MstData children they send.
                string resultxml = new BelveLin.Helpers.DataConnHelper().GetResultFromDataBase(CalroVio.Enums.OldSPNames.GetPartyMstFromTypeIdListWithProperties.ToString(), part, CalroVio.Enums.OldTransTypes.Mtm.ToString());
                if (!string.IsNullOrEmpty(resultxml))
                {
                    var xele = XElement.Parse(resultxml);

                    if (xele != null && xele.HasElements)
                    {
                        if (xele != null && xele.HasElements)
                        {
                            MastersHelper masterHelper = new MastersHelper();
                            list = masterHelper.AddPartyMstDataToList(xele);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return list;
        }
        /// <summary>
        /// party list loading for search
        /// </summary>
        /// <param name="text">searching text</param>
        /// <param name="typeList">searching type id list</param>
        /// <returns>list of party</returns>
        public List<PartyMstData> PartyListLoadingForSearch(string text, List<int> typeList)
        {
            List<RalsaZa.DataModels.PartyMstData> list = new List<RalsaZa.DataModels.PartyMstData>();
            try
            {
                XElement part = new XElement("Mst", new XAttribute("Name", text + "%"));
                // One MstData child is added per type id. An empty typeList sends a request with a
                // name and no type ids.
                foreach (int type in typeList)
                {
                    XElement xmlDatalist = new XElement("MstData", new XAttribute("TypeId", type));
                    part.Add(xmlDatalist);
                }


                string resultxml = new BelveLin.Helpers.DataConnHelper().GetResultFromDataBase(CalroVio.Enums.OldSPNames.GetPartyMstFromTypeIdListWithProperties.ToString(), part, CalroVio.Enums.OldTransTypes.Mtm.ToString());
                if (!string.IsNullOrEmpty(resultxml))
                {
                    var xele = XElement.Parse(resultxml);

                    if (xele != null && xele.HasElements)
                    {
                        if (xele != null && xele.HasElements)
                        {
                            MastersHelper masterHelper = new MastersHelper();
                            list = masterHelper.AddPartyMstDataToList(xele);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
            // Any failure inside the try is swallowed, so callers get an empty list rather than an
            // exception.
            return list;
        }
    }
}
