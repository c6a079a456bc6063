/*
 * Drives type-ahead autocomplete for editable WPF combo boxes and builds the XML used to query
 * master records. The two preview-text-input handlers catch each typed character and work out a
 * search prefix from the inner TextBox's text and caret. They fetch matching records, show up to
 * 50 whose name starts with that prefix, select the first one and fill the text box with it,
 * leaving the completed tail selected so the next keystroke overwrites it. The party handler also
 * merges each fetch into the caller's party list, so that list grows across keystrokes. The
 * remaining methods set a one-party source on load, turn a database XML reply into product
 * records, and build the product query element.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using RalsaZa.DataModels;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

namespace SyveNix.Helpers
{
    public partial struct ConfigurationHelper
    {
        #region MasterComboBoxes

        #region Preview Event

        /// <summary>
        /// Enter ('\r') passes through untouched. Which fetch runs depends only on the runtime type
        /// of objList. If it is none of the three list types, ItemsSource stays as it was and the
        /// HasItems check below acts on the old items. Any exception is swallowed, so a failing
        /// fetch leaves whatever changes were already made to the box.
        /// </summary>
        public void MasterComboBoxPreviewTextInputNew(MstTypeId mstType, ComboBox senderCB, TextCompositionEventArgs e, IEnumerable<object> objList, MasterType productType, long parentId)
        {

            try
            {
                if (e.Text != "\r")
                {
                    var isSearch = false;
                    string inputtext = string.Empty;
                    // inputtext starts empty, so it holds only the typed text. For a single
                    // character, replacedText is then empty, and the first branch runs only while
                    // the text box is empty.
                    inputtext = inputtext + e.Text;
                    TextBox textBox = DataGridHelper.GetVisualChild<TextBox>(senderCB);
                    if (textBox != null && !string.IsNullOrEmpty(e.Text))
                    {
                        string existText = textBox.Text;
                        string replacedText = inputtext.Remove(inputtext.Length - 1).ToString();
                        // selectedIndex is the caret position before this keystroke, and every
                        // selection set below is offset from it.
                        int selectedIndex = textBox.SelectionStart;
                        if (replacedText == existText)
                        {
                            if (objList is List<ItemMstData>)
                            {
                                List<ItemMstData> itemList = GetItemMstDataListByItemMstDataFormat(mstType, productType, inputtext + "%", parentId);
                                // The fetch gets the prefix plus '%'. The result is filtered again
                                // in memory by a case-insensitive StartsWith on the name, keeping
                                // at most 50 entries. For example, typing 'a' into an empty box
                                // sends 'a%' and keeps names such as 'Apple' or 'apricot'.
                                senderCB.ItemsSource = itemList.Where(x => x.BaseData.Name.StartsWith(inputtext, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                            }
                            else if (objList is List<MstType>)
                            {
                                List<MstType> typeList = GetItemMstDataListByMstTypeDataFormat(mstType, productType, inputtext + "%", parentId);
                                senderCB.ItemsSource = typeList.Where(x => x.Name.StartsWith(inputtext, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                            }
                            else if (objList is List<CommonMstData>)
                            {
                                List<CommonMstData> commonList = GetItemMstDataListByCommonMstDataFormat(mstType, productType, inputtext + "%", parentId);
                                // Voucher masters are matched on their series text rather than on
                                // Name.
                                if (productType.Equals(MasterType.Vouchers))
                                    senderCB.ItemsSource = commonList.Where(x => x.VoucherSeriesText.StartsWith(inputtext, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                else
                                    senderCB.ItemsSource = commonList.Where(x => x.Name.StartsWith(inputtext, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                            }
                            // On a hit the first entry fills the box, and selecting from index 1
                            // leaves only the first character unselected, so 'a' becomes 'Apple'
                            // with 'pple' selected. Marking the event handled stops the typed
                            // character from also being inserted.
                            if (senderCB.HasItems)
                            {
                                senderCB.SelectedIndex = 0;
                                textBox.Text = senderCB.Text.Trim();
                                textBox.SelectAll();
                                textBox.Select(1, textBox.Text.Length);
                                textBox.SelectionStart = selectedIndex + 1;
                                e.Handled = true;
                                isSearch = true;
                            }
                        }
                        else
                        {
                            // For a non-empty box the prefix comes from the existing text and the
                            // caret, not from inputtext.
                            inputtext = string.Empty;
                            if (selectedIndex < existText.Length)
                            {
                                // With the caret inside the text, everything after the caret is
                                // dropped and the typed character is appended. For example,
                                // 'Apple' with the caret after 'Ap' and 'r' typed searches for
                                // 'Apr'.
                                string filterText = existText.Remove(selectedIndex);
                                if (objList is List<ItemMstData>)
                                {
                                    List<ItemMstData> itemList = GetItemMstDataListByItemMstDataFormat(mstType, productType, filterText + e.Text + "%", parentId);
                                    senderCB.ItemsSource = itemList.Where(x => x.BaseData.Name.StartsWith(filterText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                }
                                else if (objList is List<MstType>)
                                {
                                    List<MstType> typeList = GetItemMstDataListByMstTypeDataFormat(mstType, productType, filterText + e.Text + "%", parentId);
                                    senderCB.ItemsSource = typeList.Where(x => x.Name.StartsWith(filterText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                }
                                else if (objList is List<CommonMstData>)
                                {
                                    List<CommonMstData> commonList = GetItemMstDataListByCommonMstDataFormat(mstType, productType, filterText + e.Text + "%", parentId);
                                    if (productType.Equals(MasterType.Vouchers))
                                        senderCB.ItemsSource = commonList.Where(x => x.VoucherSeriesText.StartsWith(filterText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                    else
                                        senderCB.ItemsSource = commonList.Where(x => x.Name.StartsWith(filterText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                }
                                if (senderCB.HasItems)
                                {
                                    senderCB.SelectedIndex = 0;
                                    textBox.Text = senderCB.Text.Trim();
                                    textBox.SelectAll();
                                    // The selection starts just after the typed character, so the
                                    // suggested remainder stays selected for overwriting.
                                    textBox.Select(selectedIndex + 1, textBox.Text.Length);
                                    textBox.SelectionStart = selectedIndex + 1;
                                    e.Handled = true;
                                    // Only a one-character prefix gets the index-1 reselection at
                                    // the end, the same as the empty-box case.
                                    if ((filterText + e.Text).Length == 1)
                                        isSearch = true;
                                }
                                else
                                {
                                    // No match, and the caret sits before the last character. The
                                    // text is cut to prefix plus typed character only when the
                                    // typed character differs from that last character. If they
                                    // are equal, the event stays unhandled and the box's default
                                    // input runs.
                                    if (selectedIndex + 1 == existText.Length)
                                    {
                                        string lastChar = existText[existText.Length - 1].ToString();
                                        if (e.Text != lastChar)
                                        {
                                            senderCB.Text = filterText + e.Text;
                                            textBox.SelectionStart = selectedIndex + 1;
                                            e.Handled = true;
                                        }
                                    }
                                    else
                                    {
                                        // result ends with the character just after the caret, and
                                        // the same compare-then-truncate rule is applied to it.
                                        string result = existText.Remove(selectedIndex + 1);
                                        if (result[result.Length - 1].ToString() != e.Text)
                                        {
                                            senderCB.Text = filterText + e.Text;
                                            textBox.SelectionStart = selectedIndex + 1;
                                            e.Handled = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With the caret at the end, the whole existing text plus the
                                // typed character forms the prefix.
                                if (objList is List<ItemMstData>)
                                {
                                    List<ItemMstData> itemList = GetItemMstDataListByItemMstDataFormat(mstType, productType, existText + e.Text + "%", parentId);
                                    senderCB.ItemsSource = itemList.Where(x => x.BaseData.Name.StartsWith(existText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                }
                                else if (objList is List<MstType>)
                                {
                                    List<MstType> typeList = GetItemMstDataListByMstTypeDataFormat(mstType, productType, existText + e.Text + "%", parentId);
                                    senderCB.ItemsSource = typeList.Where(x => x.Name.StartsWith(existText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                }
                                else if (objList is List<CommonMstData>)
                                {
                                    List<CommonMstData> commonList = GetItemMstDataListByCommonMstDataFormat(mstType, productType, existText + e.Text + "%", parentId);
                                    if (productType.Equals(MasterType.Vouchers))
                                        senderCB.ItemsSource = commonList.Where(x => x.VoucherSeriesText.StartsWith(existText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                    else
                                        senderCB.ItemsSource = commonList.Where(x => x.Name.StartsWith(existText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                }
                                if (senderCB.HasItems)
                                {
                                    senderCB.SelectedIndex = 0;
                                    textBox.Text = senderCB.Text.Trim();
                                    textBox.SelectAll();
                                    textBox.Select(selectedIndex + 1, textBox.Text.Length);
                                    textBox.SelectionStart = selectedIndex + 1;
                                    e.Handled = true;
                                }
                                else
                                {
                                    // With no match the typed character is appended by hand and
                                    // the caret is placed after it, because the event is marked
                                    // handled and default input will not run.
                                    senderCB.Text = existText + e.Text;
                                    textBox.SelectionStart = selectedIndex + 1;
                                    e.Handled = true;
                                }
                            }
                        }
                        // The drop-down opens whether or not anything matched.
                        senderCB.IsDropDownOpen = true;
                        // After a first-character completion the selection restarts at index 1 and
                        // the caret moves to 1, so only the first character stays fixed.
                        if (isSearch)
                        {
                            textBox.Select(1, textBox.Text.Length);
                            textBox.SelectionStart = 1;
                            isSearch = false;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Preview Event

        /// <summary>
        /// Follows the same keystroke flow as the handler above, but for parties and with no try
        /// block, so exceptions from the search or the UI calls reach the caller. For a single
        /// typed character, the first branch runs when the caller's text equals the box text, and
        /// text then holds the whole prefix.
        /// </summary>
        public void PartyComboBox_PreviewTextInput(ComboBox senderCB, TextCompositionEventArgs e, List<PartyMstData> PartyList, string text, MstTypeId typeId)
        {
            if (e.Text != "\r")
            {
                bool isSearch = false;
                text = text + e.Text;
                TextBox textBox = DataGridHelper.GetVisualChild<TextBox>(senderCB);
                if (textBox != null && !string.IsNullOrEmpty(e.Text))
                {
                    string existText = textBox.Text;
                    string replacedText = text.Remove(text.Length - 1).ToString();
                    int selectedIndex = textBox.SelectionStart;
                    if (replacedText == existText)
                    {

                        // Each fetched party whose Id is not already in PartyList is appended to
                        // it. The caller's list therefore keeps growing across keystrokes, and
                        // duplicates by Id are skipped.
                        var list = PartyListLoadingForSearch(text, typeId);
                        if (list != null && list.Count > 0)
                        {
                            foreach (PartyMstData data in list)
                            {
                                var partyData4 = PartyList.Where(x => x.BaseData.Id.Equals(data.BaseData.Id)).ToList();
                                if (partyData4 != null && partyData4.Count == 0)
                                {
                                    PartyList.Add(data);
                                }
                            }
                        }
                        // Filtering the merged list rather than the fetch result means parties
                        // fetched for earlier keystrokes still show if they match the new prefix.
                        senderCB.ItemsSource = PartyList.Where(x => x.BaseData.Name.StartsWith(text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                        if (senderCB.HasItems)
                        {
                            senderCB.SelectedIndex = 0;
                            textBox.Text = senderCB.Text.Trim();
                            textBox.SelectAll();
                            textBox.Select(1, textBox.Text.Length);
                            textBox.SelectionStart = selectedIndex + 1;
                            e.Handled = true;
                            isSearch = true;
                        }
                    }
                    else
                    {
                        // Clearing text affects only this local parameter. The prefixes below come
                        // from the box text and the caret.
                        text = string.Empty;
                        if (selectedIndex < existText.Length)
                        {
                            string filterText = existText.Remove(selectedIndex);
                            // The caret-inside case sends prefix up to the caret plus the typed
                            // character, as in the master handler.
                            var list = PartyListLoadingForSearch(filterText + e.Text, typeId);
                            if (list != null && list.Count > 0)
                            {
                                foreach (PartyMstData data in list)
                                {
                                    var partyData4 = PartyList.Where(x => x.BaseData.Id.Equals(data.BaseData.Id)).ToList();
                                    if (partyData4 != null && partyData4.Count == 0)
                                    {
                                        PartyList.Add(data);
                                    }
                                }
                            }
                            senderCB.ItemsSource = PartyList.Where(x => x.BaseData.Name.StartsWith(filterText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);

                            if (senderCB.HasItems)
                            {
                                senderCB.SelectedIndex = 0;
                                textBox.Text = senderCB.Text.Trim();
                                textBox.SelectAll();
                                textBox.Select(selectedIndex + 1, textBox.Text.Length);
                                textBox.SelectionStart = selectedIndex + 1;
                                e.Handled = true;
                                if ((filterText + e.Text).Length == 1)
                                    isSearch = true;
                            }
                            else
                            {
                                // Same no-match rule as the master handler: truncate to prefix
                                // plus typed character only when it differs from the character at
                                // that position.
                                if (selectedIndex + 1 == existText.Length)
                                {
                                    string lastChar = existText[existText.Length - 1].ToString();
                                    if (e.Text != lastChar)
                                    {
                                        senderCB.Text = filterText + e.Text;
                                        textBox.SelectionStart = selectedIndex + 1;
                                        e.Handled = true;
                                    }
                                }
                                else
                                {
                                    string result = existText.Remove(selectedIndex + 1);
                                    if (result[result.Length - 1].ToString() != e.Text)
                                    {
                                        senderCB.Text = filterText + e.Text;
                                        textBox.SelectionStart = selectedIndex + 1;
                                        e.Handled = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With the caret at the end, the whole existing text plus the typed
                            // character is searched and merged.
                            var list = PartyListLoadingForSearch(existText + e.Text, typeId);
                            if (list != null && list.Count > 0)
                            {
                                foreach (PartyMstData data in list)
                                {
                                    var partyData4 = PartyList.Where(x => x.BaseData.Id.Equals(data.BaseData.Id)).ToList();
                                    if (partyData4 != null && partyData4.Count == 0)
                                    {
                                        PartyList.Add(data);
                                    }
                                }
                            }
                            senderCB.ItemsSource = PartyList.Where(x => x.BaseData.Name.StartsWith(existText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                            if (senderCB.HasItems)
                            {
                                senderCB.SelectedIndex = 0;
                                textBox.Text = senderCB.Text.Trim();
                                textBox.SelectAll();
                                textBox.Select(selectedIndex + 1, textBox.Text.Length);
                                textBox.SelectionStart = selectedIndex + 1;
                                e.Handled = true;
                            }
                            else
                            {
                                senderCB.Text = existText + e.Text;
                                textBox.SelectionStart = selectedIndex + 1;
                                e.Handled = true;
                            }
                        }
                    }
                    senderCB.IsDropDownOpen = true;
                    if (isSearch)
                    {
                        textBox.Select(1, textBox.Text.Length);
                        textBox.SelectionStart = 1;
                        isSearch = false;
                    }
                }
            }
        }

        #endregion

        #region Create

        /// <summary>
        /// When the party has a name, the combo shows a window of up to 50 entries of PartiesList
        /// starting at that party. Otherwise it shows comboBoxesList as it is.
        /// </summary>
        public void GetPartiesListInLoadedEvent(ComboBox cb, PartyMstData party, List<PartyMstData> PartiesList, List<PartyMstData> comboBoxesList)
        {
            if (!string.IsNullOrEmpty(party.BaseData.Name))
            {
                // If the party's Id is absent, the party is appended to the caller's list. If
                // present, PartiesList is rebound to a new one-item list, which leaves the
                // caller's list unchanged because only the parameter is reassigned.
                var data = PartiesList.Where(x => x.BaseData.Id.Equals(party.BaseData.Id)).ToList();
                if (data != null && data.Count == 0)
                    PartiesList.Add(party);
                else
                {
                    PartiesList = new List<PartyMstData>();
                    PartiesList.Add(party);
                }
                // In either branch the party is the only entry with its Id and is the last entry,
                // so dataId ends up as Count - 1.
                int dataId = 0;
                var lst = PartiesList.Where(x => x.BaseData.Id.Equals(party.BaseData.Id)).ToList();
                if (lst != null && lst.Count > 0)
                {
                    dataId = PartiesList.IndexOf(lst[0]);
                }
                // range counts the entries from dataId to the end, capped at 50, so GetRange never
                // runs past the list. With dataId at Count - 1 it works out to 1.
                int range = 1;
                int count = PartiesList.Count;
                if ((count - dataId) > 50)
                {
                    range = 50;
                }
                else
                {
                    range = (count - dataId);
                }
                cb.ItemsSource = PartiesList.GetRange(dataId, range);
                if (cb.HasItems)
                {
                    cb.SelectedIndex = 0;
                }
            }
            else
            {
                // A party with an empty name shows the full fallback list. Assigning it to
                // PartiesList does not reach the caller.
                PartiesList = comboBoxesList;
                cb.ItemsSource = PartiesList;
            }
        }

        #endregion

        #region Scrap OR UnScrap Product

        /// <summary>
        /// Each child element of the database reply becomes one ItemMstData through a new
        /// MastersHelper. A missing or childless reply gives an empty list, never null.
        /// </summary>
        public List<ItemMstData> UnScrapProductsListLoadingForSearch(XElement inputXEle)
        {
            List<ItemMstData> tempItemMstDatas = new List<ItemMstData>();
            var resultXEle = GetUnScrapProductXEle(inputXEle);
            if (resultXEle != null && resultXEle.HasElements)
            {
                foreach (XElement ele in resultXEle.Elements())
                {
                    ItemMstData mstData = new MastersHelper().GetItemMstData(ele);
                    tempItemMstDatas.Add(mstData);
                }
            }
            return tempItemMstDatas;
        }

        /// <summary>
        /// Runs the stored-procedure call with the input XML and the Select transaction type, and
        /// returns null for an empty reply.
        /// </summary>
        private XElement GetUnScrapProductXEle(XElement inputXEle)
        {
            var queryResults = new BelveLin.Helpers.DataConnHelper()
                .GetResultFromDataBase(CalroVio.Enums.OldSPNames.sp_results.ToString(), inputXEle,
                    OldTransTypes.Select.ToString());
            // A non-empty reply that is not well-formed XML makes XElement.Parse throw, and
            // nothing in this class catches it.
            if (!string.IsNullOrEmpty(queryResults))
                return XElement.Parse(queryResults);
            else
                return null;
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Builds the query element for product masters. The '%' after text matches the prefix
        /// pattern the search handlers pass.
        /// </summary>
        public XElement GetInputXEleForProductsMst(MstTypeId Type, string text)
        {
            XElement inXEle = new XElement("Mst");
            inXEle.Add(new XElement("MstData", new XAttribute("Name", text + "%")));
            // Two ProductData elements are added, one for each of the two serial-number group enum
            // values, both converted to long.
            inXEle.Add(new XElement("ProductData",
                new XAttribute("IsSerialNoProductId",
                    Convert.ToInt64(CalroVio.Enums.MstIdsEnum.PRODUCT_IS_SERIAL_NO_GROUP_ID_PLUS_ONE))));
            inXEle.Add(new XElement("ProductData",
                new XAttribute("IsSerialNoProductId",
                    Convert.ToInt64(CalroVio.Enums.MstIdsEnum.PRODUCT_IS_SERIAL_NO_GROUP_ID_MINUS_ONE))));
            // GroupId is always 0, and TypeId carries the integer value of the type passed in.
            inXEle.Add(new XElement("GroupData", new XAttribute("GroupId", 0)));
            inXEle.Add(new XElement("GroupData", new XAttribute("TypeId", Convert.ToInt32(Type))));
            return inXEle;
        }
        #endregion

        #endregion
    }
}
