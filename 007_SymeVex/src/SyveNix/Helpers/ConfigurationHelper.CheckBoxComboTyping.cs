/*
 * Handles typing into an editable ComboBox by re-querying its master data on each character and
 * replacing the drop-down items with the matches. The element type of the current ItemsSource
 * picks the query: item, party, master-type, common master or report-selection lists. Each branch
 * assigns back a list of that same type, so later keystrokes take the same branch. The search text
 * comes from where the caret is: a first character into an empty box, a character typed inside
 * existing text, or a character appended at the end. When matches exist, the first one is
 * selected, the inner TextBox text and selection are rewritten, and the keystroke is marked
 * handled so the TextBox does not insert the character again.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using RalsaZa.DataModels;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;


namespace SyveNix.Helpers
{
public partial struct ConfigurationHelper
{
		/// <summary>
		/// Intended for a ComboBox PreviewTextInput handler: typeIdList and masterType are passed
		/// through to the queries, and the LoginUserOptions.AdvMasterFiltering setting is read on
		/// every branch. With AdvMasterFiltering on, the search text is wrapped in % on both sides
		/// and the TextBox keeps what was typed. With it off, the text gets only a trailing % and
		/// the TextBox shows the text of the first match. Any exception is swallowed, so the
		/// control keeps whatever state it had reached when the failure happened.
		/// </summary>
		public void ComboBoxPreviewTextInputEventProcess(List<int> typeIdList, ComboBox senderCB, TextCompositionEventArgs e, MasterType masterType)
        {
			// Only the party-list branches use this helper; a new one is created on every
			// keystroke.
			MastersHelper mHelper = new MastersHelper();

            #region UI ComboBox PreviewTextInput for Text Search with TextBox

            // The empty catch at the end means a failed query or selection call does not escape
            // the input event. Whatever ItemsSource, text or Handled value was already set stays
            // as it is.
            try
            {
                string innerText;
                // A carriage return from Enter is left alone, so confirming a choice never starts
                // a search.
                if (e.Text != "\r")
                {
                    // Set when the finished text should have its selection forced to start at
                    // index 1 after the drop-down opens. It is set on first-character input, and
                    // on input at caret 0 that leaves a one-character search text.
                    bool flag = false;
                    innerText = string.Empty;
                    innerText += e.Text;
                    // The editable ComboBox's inner TextBox is found through the visual tree. When
                    // no TextBox is found, for example on a non-editable combo, nothing happens
                    // and the character is processed normally.
                    var textBox = DataGridHelper.GetVisualChild<TextBox>(senderCB);
                    var itemsSource = senderCB.ItemsSource;

                    if (textBox != null && !string.IsNullOrEmpty(e.Text))
                    {
                        var existText = textBox.Text;

                        // This removes the last character of the typed text, not of the box text.
                        // For a single typed character "a" it gives "", so the test below matches
                        // only when the box is still empty. For a composed input "ab" it gives
                        // "a".
                        var newText = innerText.Remove(innerText.Length - 1).ToString();

                        // Caret index before the new character is inserted. Every branch below
                        // moves it one place to the right when it sets the text itself.
                        int cursorPosition = textBox.SelectionStart;
                        // First case: the box holds only what precedes the typed input, normally
                        // nothing, so the search text is just the typed text.
                        if (newText == existText)
                        {
                            // The runtime type of the current list decides which query runs. A
                            // source of any other type, or a null one, runs no query and keeps its
                            // items.
                            if (itemsSource is List<ItemMstData>)
                            {
                                List<ItemMstData> itemMstDataList = new List<ItemMstData>();
                                // With advanced filtering, typing "a" searches "%a%"; otherwise it
                                // searches "a%".
                                if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                {
                                    itemMstDataList = GetItemMstDataListByItemMstDataFormat(MstTypeId.Item_Master, masterType, "%" + innerText + "%", 0);
                                }
                                else
                                {
                                    itemMstDataList = GetItemMstDataListByItemMstDataFormat(MstTypeId.Item_Master, masterType, innerText + "%", 0);
                                }

                                // Replacing ItemsSource with a new list of the same element type
                                // keeps this branch selected for the next keystroke.
                                senderCB.ItemsSource = itemMstDataList;
                            }
                            else if (itemsSource is List<PartyMstData>)
                            {
                                List<PartyMstData> partyMstDataList = new List<PartyMstData>();

                                if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                {
                                    partyMstDataList = mHelper.GetPartyMstListWithProperties(typeIdList, masterType, "%" + innerText + "%");
                                }
                                else
                                {
                                    partyMstDataList = mHelper.GetPartyMstListWithProperties(typeIdList, masterType, innerText + "%");
                                }

                                senderCB.ItemsSource = partyMstDataList;
                            }
                            else if (itemsSource is List<MstType>)
                            {
                                List<MstType> mstTypeDataList = new List<MstType>();

                                if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                {
                                    mstTypeDataList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, "%" + innerText + "%", 0);
                                }
                                else
                                {
                                    mstTypeDataList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, innerText + "%", 0);
                                }

                                senderCB.ItemsSource = mstTypeDataList;
                            }
                            else if (itemsSource is List<CommonMstData>)
                            {
                                List<CommonMstData> mstDataList = new List<CommonMstData>();
                                if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                {
                                    mstDataList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, "%" + innerText + "%", 0);
                                }
                                else
                                {
                                    mstDataList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, innerText + "%", 0);
                                }
                                
                                // For voucher series the query result is narrowed again: only
                                // entries whose VoucherSeriesText starts with the typed text,
                                // ignoring case under the current culture, and at most the first
                                // 50. For example, "ab" keeps "ABC-1" but drops "XAB-2", even when
                                // advanced filtering matched both.
                                if (masterType.Equals(MasterType.VoucherSeries_Master))
                                {
                                    senderCB.ItemsSource = mstDataList.Where(x => x.VoucherSeriesText.StartsWith(innerText, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50).ToList();
                                }
                                else
                                {
                                    senderCB.ItemsSource = mstDataList;
                                }
                            }
                            else if (itemsSource is List<ReportSelectionCommonMstData>)
                            {
                                // The entries the user has already ticked are copied out of the
                                // list before it is replaced, so the re-query does not lose them.
                                var allData = (itemsSource as List<ReportSelectionCommonMstData>).Where(x => x.Selected.Equals(true)).ToList();
                                
                                // Fresh query results are converted into the report-selection item
                                // format so they can be merged with the ticked entries.
                                var filtedrdata = new List<ReportSelectionCommonMstData>();
                                if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                {
                                    filtedrdata = GetReportSelectionCommonMstDataFormat(GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, "%" + innerText + "%", 0));
                                }
                                else
                                {
                                    filtedrdata = GetReportSelectionCommonMstDataFormat(GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, innerText + "%", 0));
                                }
                                // The merge skips query results whose Id is already among the
                                // ticked entries, and how it orders the rest depends on whether an
                                // entry named "All" is ticked. With "All" ticked, the ticked
                                // entries come first and new results follow: ticked [All, X] and
                                // query [X, Y] give [All, X, Y]. Otherwise new results come first
                                // and ticked entries go last: ticked [X] and query [X, Y] give [Y,
                                // X].
                                if (allData != null && allData.Count() > 0)
                                {
                                    if (allData.Where(x => x.Name.Equals("All")).Count() > 0)
                                    {
                                        // allData is a new list built by ToList, so the Add calls
                                        // below do not change the list currently bound to the
                                        // combo.
                                        itemsSource = allData;
                                        foreach (var rsdata in filtedrdata)
                                        {
                                            if (allData.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                ((List<ReportSelectionCommonMstData>)itemsSource).Add(rsdata);
                                        }
                                    }
                                    else
                                    {
                                        var tempList = new List<ReportSelectionCommonMstData>();
                                        foreach (var rsdata in filtedrdata)
                                        {
                                            if (allData.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                tempList.Add(rsdata);
                                        }
                                        // Ticked entries that the search text no longer matches
                                        // stay in the list, appended after the new results.
                                        tempList.AddRange(allData);
                                        itemsSource=tempList;
                                    }
                                }
                                else
                                {
                                    // With nothing ticked, the combo simply shows the converted
                                    // query results.
                                    itemsSource = filtedrdata;
                                }
                                senderCB.ItemsSource = itemsSource;
                            }
                            // With no matches, nothing below runs and Handled stays false, so the
                            // TextBox inserts the character itself.
                            if (senderCB.HasItems == true)
                            {
                                // The first match becomes the selection, which also changes the
                                // ComboBox Text read in the non-advanced branch.
                                senderCB.SelectedIndex = 0;

                                if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                {
                                    // The typed text is kept because, with %text% matching, the
                                    // first match need not begin with it.
                                    textBox.Text = innerText.Trim();
                                }
                                else
                                {
                                    // The box takes the selected item's display text, which
                                    // autocompletes the entry from the first prefix match.
                                    textBox.Text = senderCB.Text.Trim();

                                    // When the combo's text contains the report-selection type
                                    // name instead of a readable value, the selected item's Name
                                    // is shown instead.
                                    if (textBox.Text.Contains("ReportSelectionCommonMstData"))
                                    {
                                        var vitem = senderCB.SelectedItem as ReportSelectionCommonMstData;
                                        if (vitem != null)
                                        {
                                            textBox.Text = vitem.Name;
                                        }
                                    }
                                }

                                // The selection starts after the first character, and the caret
                                // moves just past the input. Handled stops the TextBox from
                                // inserting the character a second time.
                                textBox.SelectAll();
                                textBox.Select(1, textBox.Text.Length);
                                textBox.SelectionStart = cursorPosition + 1;
                                e.Handled = true;
                                flag = true;
                            }
                        }
                        else
                        {
                            // innerText is not read again on this path; the search text is built
                            // from existText and e.Text instead.
                            innerText = string.Empty;
                            // Second case: the caret is inside the existing text. Only the text
                            // before the caret plus the new character is searched, and anything
                            // after the caret is dropped. Example: "apple" with the caret at 2 and
                            // "x" typed gives filterText "ap" and search "apx%".
                            if (cursorPosition < existText.Length)
                            {
                                var filterText = existText.Remove(cursorPosition);
                                if (itemsSource is List<ItemMstData>)
                                {
                                    List<ItemMstData> itemMstDataList = new List<ItemMstData>();
                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                    {
                                        // Same dispatch as for the first character, but the
                                        // pattern is built from the text before the caret plus the
                                        // typed character.
                                        itemMstDataList = GetItemMstDataListByItemMstDataFormat(MstTypeId.Item_Master, masterType, "%" + filterText + e.Text + "%", 0);
                                    }
                                    else
                                    {
                                        itemMstDataList = GetItemMstDataListByItemMstDataFormat(MstTypeId.Item_Master, masterType, filterText + e.Text + "%", 0);
                                    }

                                    senderCB.ItemsSource = itemMstDataList;
                                }
                                else if (itemsSource is List<PartyMstData>)
                                {
                                    List<PartyMstData> partyMstDataList = new List<PartyMstData>();

                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                    {
                                        partyMstDataList = mHelper.GetPartyMstListWithProperties(typeIdList, masterType, "%" + filterText + e.Text + "%");
                                    }
                                    else
                                    {
                                        partyMstDataList = mHelper.GetPartyMstListWithProperties(typeIdList, masterType, filterText + e.Text + "%");
                                    }
                                    senderCB.ItemsSource = partyMstDataList;
                                }
                                else if (itemsSource is List<MstType>)
                                {
                                    List<MstType> mstTypeDataList = new List<MstType>();

                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                    {
                                        mstTypeDataList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, "%" + filterText + e.Text + "%", 0);
                                    }
                                    else
                                    {
                                        mstTypeDataList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, filterText + e.Text + "%", 0);
                                    }

                                    senderCB.ItemsSource = mstTypeDataList;
                                }
                                else if (itemsSource is List<CommonMstData>)
                                {
                                    List<CommonMstData> mstDataList = new List<CommonMstData>();
                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                    {
                                        mstDataList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, "%" + filterText + e.Text + "%", 0);
                                    }
                                    else
                                    {
                                        mstDataList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, filterText + e.Text + "%", 0);
                                    }
                                    
                                    if (masterType.Equals(MasterType.VoucherSeries_Master))
                                    {
                                        // Same voucher-series narrowing as above, here on the
                                        // prefix before the caret plus the typed character, capped
                                        // at 50.
                                        senderCB.ItemsSource = mstDataList.Where(x => x.VoucherSeriesText.StartsWith(filterText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50).ToList();
                                    }
                                    else
                                    {
                                        senderCB.ItemsSource = mstDataList;
                                    }
                                }
                                else if (itemsSource is List<ReportSelectionCommonMstData>)
                                {
                                    // Ticked report-selection entries are kept and merged by Id in
                                    // the same way as for a first character.
                                    var allData = (itemsSource as List<ReportSelectionCommonMstData>).Where(x => x.Selected.Equals(true)).ToList();

                                    var filtedrdata = new List<ReportSelectionCommonMstData>();
                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                    {
                                        filtedrdata = GetReportSelectionCommonMstDataFormat(GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, "%" + filterText + e.Text + "%", 0));
                                    }
                                    else
                                    {
                                        filtedrdata = GetReportSelectionCommonMstDataFormat(GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, filterText + e.Text + "%", 0));
                                    }

                                    if (allData != null && allData.Count() > 0)
                                    {
                                        if (allData.Where(x => x.Name.Equals("All")).Count() > 0)
                                        {
                                            itemsSource = allData;
                                            foreach (var rsdata in filtedrdata)
                                            {
                                                if (allData.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                    ((List<ReportSelectionCommonMstData>)itemsSource).Add(rsdata);
                                            }
                                        }
                                        else
                                        {
                                            var tempList = new List<ReportSelectionCommonMstData>();
                                            foreach (var rsdata in filtedrdata)
                                            {
                                                if (allData.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                    tempList.Add(rsdata);
                                            }
                                            tempList.AddRange(allData);
                                            itemsSource = tempList;
                                        }
                                    }
                                    else
                                    {
                                        itemsSource = filtedrdata;
                                    }
                                    senderCB.ItemsSource = itemsSource;
                                }
                                // When matches exist, the box text is rewritten and the caret is
                                // placed just after the inserted character.
                                if (senderCB.HasItems == true)
                                {
                                    senderCB.SelectedIndex = 0;
                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                    {
                                        // Only e.Text is trimmed here, not the joined string. In
                                        // the "apple" example the box becomes "apx", with the text
                                        // after the caret gone.
                                        textBox.Text = filterText + e.Text.Trim();
                                    }
                                    else
                                    {
                                        textBox.Text = senderCB.Text.Trim();

                                        if (textBox.Text.Contains("ReportSelectionCommonMstData"))
                                        {
                                            var vitem = senderCB.SelectedItem as ReportSelectionCommonMstData;
                                            if (vitem != null)
                                            {
                                                textBox.Text = vitem.Name;
                                            }
                                        }
                                    }
                                    textBox.SelectAll();
                                    // The selection and caret start at cursorPosition + 1, just
                                    // after the character that was placed at the caret.
                                    textBox.Select(cursorPosition + 1, textBox.Text.Length);
                                    textBox.SelectionStart = cursorPosition + 1;
                                    e.Handled = true;
                                    // A one-character search text means the caret was at 0, so the
                                    // selection reset after opening the drop-down applies as it
                                    // does for a first character.
                                    if ((filterText + e.Text).Length == 1)
                                    {
                                        flag = true;
                                    }
                                }
                                else if ((cursorPosition + 1) == existText.Length)
                                {
                                    var lastChar = existText[existText.Length - 1].ToString();
                                    if (e.Text != lastChar)
                                    {
                                        if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                        {
                                            // The text becomes the prefix plus the new character,
                                            // "applx" in the example, dropping the old last
                                            // character.
                                            textBox.Text = filterText + e.Text;
                                        }
                                        else
                                        {
                                            // Unlike the branches above, no item was newly
                                            // selected here, so the ComboBox text comes from
                                            // whatever selection it already had.
                                            textBox.Text = senderCB.Text.Trim();

                                            if (textBox.Text.Contains("ReportSelectionCommonMstData"))
                                            {
                                                var vitem = senderCB.SelectedItem as ReportSelectionCommonMstData;
                                                if (vitem != null)
                                                {
                                                    textBox.Text = vitem.Name;
                                                }
                                            }
                                        }
                                        // The box text was set here, so the caret is placed after
                                        // the new character and the event is handled to prevent a
                                        // second insertion.
                                        textBox.SelectionStart = cursorPosition + 1;
                                        e.Handled = true;
                                    }
                                }
                                else
                                {
                                    // This keeps the text up to and including the character right
                                    // after the caret, so its last character is the one the caret
                                    // sits before. For "apple" with the caret at 1 that is "ap",
                                    // and the character checked is "p".
                                    var checkChar = existText.Remove(cursorPosition + 1);

                                    // Typing the same character that already follows the caret is
                                    // left to the TextBox. A different character replaces the box
                                    // with the prefix plus that character, "ax" in the example.
                                    if (checkChar[checkChar.Length - 1].ToString() != e.Text)
                                    {
                                        if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                        {
                                            textBox.Text = filterText + e.Text;
                                        }
                                        else
                                        {
                                            textBox.Text = senderCB.Text.Trim();

                                            if (textBox.Text.Contains("ReportSelectionCommonMstData"))
                                            {
                                                var vitem = senderCB.SelectedItem as ReportSelectionCommonMstData;
                                                if (vitem != null)
                                                {
                                                    textBox.Text = vitem.Name;
                                                }
                                            }
                                        }
                                        textBox.SelectionStart = cursorPosition + 1;
                                        e.Handled = true;
                                    }
                                }
                            }
                            else
                            {
                                // Third case: the caret is at the end, so the whole existing text
                                // plus the typed character is searched. For example, "app"
                                // followed by "l" searches "appl%".
                                if (itemsSource is List<ItemMstData>)
                                {
                                    List<ItemMstData> itemMstDataList = new List<ItemMstData>();

                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                    {
                                        itemMstDataList = GetItemMstDataListByItemMstDataFormat(MstTypeId.Item_Master, masterType, "%" + existText + e.Text + "%", 0);
                                    }
                                    else
                                    {
                                        itemMstDataList = GetItemMstDataListByItemMstDataFormat(MstTypeId.Item_Master, masterType, existText + e.Text + "%", 0);
                                    }

                                    senderCB.ItemsSource = itemMstDataList;
                                }
                                else if (itemsSource is List<PartyMstData>)
                                {
                                    List<PartyMstData> partyMstDataList = new List<PartyMstData>();

                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                    {
                                        partyMstDataList = mHelper.GetPartyMstListWithProperties(typeIdList, masterType, "%" + existText + e.Text + "%");
                                    }
                                    else
                                    {
                                        partyMstDataList = mHelper.GetPartyMstListWithProperties(typeIdList, masterType, existText + e.Text + "%");
                                    }
                                    senderCB.ItemsSource = partyMstDataList;
                                }
                                else if (itemsSource is List<MstType>)
                                {
                                    List<MstType> mstTypeDataList = new List<MstType>();

                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                    {
                                        mstTypeDataList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, "%" + existText + e.Text + "%", 0);
                                    }
                                    else
                                    {
                                        mstTypeDataList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, existText + e.Text + "%", 0);
                                    }

                                    senderCB.ItemsSource = mstTypeDataList;
                                }
                                else if (itemsSource is List<CommonMstData>)
                                {
                                    List<CommonMstData> mstDataList = new List<CommonMstData>();
                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                    {
                                        mstDataList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, "%" + existText + e.Text + "%", 0);
                                    }
                                    else
                                    {
                                        mstDataList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, existText + e.Text + "%", 0);
                                    }
                                    
                                    if (masterType.Equals(MasterType.VoucherSeries_Master))
                                    {
                                        // Voucher series results are again kept only when they
                                        // start with the full typed text, ignoring case, and at
                                        // most 50 are kept.
                                        senderCB.ItemsSource = mstDataList.Where(x => x.VoucherSeriesText.StartsWith(existText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50).ToList();
                                    }
                                    else
                                    {
                                        senderCB.ItemsSource = mstDataList;
                                    }
                                }
                                else if (itemsSource is List<ReportSelectionCommonMstData>)
                                {
                                    // Ticked report-selection entries survive the re-query and are
                                    // merged by Id as in the other cases.
                                    var allData = (itemsSource as List<ReportSelectionCommonMstData>).Where(x => x.Selected.Equals(true)).ToList();
                                    var filtedrdata = new List<ReportSelectionCommonMstData>();
                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                    {
                                        filtedrdata = GetReportSelectionCommonMstDataFormat(GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, "%" + existText + e.Text + "%", 0));
                                    }
                                    else
                                    {
                                        filtedrdata = GetReportSelectionCommonMstDataFormat(GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, existText + e.Text + "%", 0));
                                    }

                                    if (allData != null && allData.Count() > 0)
                                    {
                                        if (allData.Where(x => x.Name.Equals("All")).Count() > 0)
                                        {
                                            itemsSource = allData;
                                            foreach (var rsdata in filtedrdata)
                                            {
                                                if (allData.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                    ((List<ReportSelectionCommonMstData>)itemsSource).Add(rsdata);
                                            }
                                        }
                                        else
                                        {
                                            var tempList = new List<ReportSelectionCommonMstData>();
                                            foreach (var rsdata in filtedrdata)
                                            {
                                                if (allData.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                                    tempList.Add(rsdata);
                                            }
                                            tempList.AddRange(allData);
                                            itemsSource = tempList;
                                        }
                                    }
                                    else
                                    {
                                        itemsSource = filtedrdata;
                                    }
                                    senderCB.ItemsSource = itemsSource;
                                }
                                // The matching rules are the same as for a first character, except
                                // that the caret and selection move to one past the old caret
                                // position.
                                if (senderCB.HasItems)
                                {
                                    senderCB.SelectedIndex = 0;
                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                    {
                                        // Only the new character is trimmed; existText is kept as
                                        // it stands.
                                        textBox.Text = existText + e.Text.Trim();
                                    }
                                    else
                                    {
                                        textBox.Text = senderCB.Text.Trim();

                                        if (textBox.Text.Contains("ReportSelectionCommonMstData"))
                                        {
                                            var vitem = senderCB.SelectedItem as ReportSelectionCommonMstData;
                                            if (vitem != null)
                                            {
                                                textBox.Text = vitem.Name;
                                            }
                                        }
                                    }
                                    textBox.SelectAll();
                                    // Selecting from cursorPosition + 1 leaves the part added by
                                    // autocompletion highlighted after the typed characters.
                                    textBox.Select(cursorPosition + 1, textBox.Text.Length);
                                    textBox.SelectionStart = cursorPosition + 1;
                                    e.Handled = true;
                                }
                                else
                                {
                                    // With no matches, the typed character is still appended to
                                    // the box and the event is handled, so the box keeps the typed
                                    // text even though the list has nothing to show.
                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering == true)
                                    {
                                        textBox.Text = existText + e.Text.Trim();
                                    }
                                    else
                                    {
                                        // senderCB.Text may still hold the earlier selection when
                                        // nothing matched, so the typed text is kept instead.
                                        textBox.Text = existText + e.Text;

                                        if (textBox.Text.Contains("ReportSelectionCommonMstData"))
                                        {
                                            var vitem = senderCB.SelectedItem as ReportSelectionCommonMstData;
                                            if (vitem != null)
                                            {
                                                textBox.Text = vitem.Name;
                                            }
                                        }
                                    }
                                    // The caret moves past the character that was appended by
                                    // hand.
                                    textBox.SelectionStart = cursorPosition + 1;
                                    e.Handled = true;
                                }
                            }
                        }
                        // The drop-down opens after every typed character once a TextBox was
                        // found, even when the list ended up empty.
                        senderCB.IsDropDownOpen = true;
                        // Opening the drop-down can change the TextBox selection. The reset here
                        // places the selection and caret after the first character for the
                        // first-character and caret-at-0 paths marked by flag.
                        if (flag)
                        {
                            textBox.Select(1, textBox.Text.Length);
                            textBox.SelectionStart = 1;
                            flag = false;
                        }
                    }
                }
            }
            catch { }
            #endregion
        }		

	}
}
