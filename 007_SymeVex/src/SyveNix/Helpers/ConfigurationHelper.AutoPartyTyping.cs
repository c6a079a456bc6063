/*
 * Provides type-ahead lookup for editable WPF combo boxes that list master records. The two
 * PreviewTextInput handlers take each typed character and find the combo box's inner TextBox. They
 * work out which part of its text is the search text, then requery the records with a pattern
 * built from it. The caret decides the search text: an empty box uses only the typed character, a
 * caret before the end keeps the text before the caret, and a caret at the end keeps the whole
 * text. The runtime type of objList picks one of three lookups, and
 * LoginUserOptions.AdvMasterFiltering picks between a %text% and a text% pattern. The branch-wise
 * handler limits CommonMstData lookups to a branch Id, and the last method hands key-down handling
 * to ComboMastersPreviewKeyDownForAuto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using CalveRel.Constants;
using CalroVio.Enums;
using RalsaZa.DataModels;
using System.Data;
using TellaDex.Helpers;
using System.Collections;
using DevExpress.XtraRichEdit;
using DevExpress.Xpf.RichEdit;
using static CalroVio.Enums.Enums;
using System.Xml.Linq;
using TellaDex;
using CalveRel;
using System.Net.Http;
using System.Net.Http.Headers;
using System.IO.Compression;
using Newtonsoft.Json;

using Microsoft.SqlServer.Dac;

namespace SyveNix.Helpers
{
    public partial struct ConfigurationHelper
    {
        #region Party Mst
        /// <summary>
        /// Handles one PreviewTextInput event for the combo box. It refreshes senderCB.ItemsSource
        /// from a fresh lookup, rewrites the inner TextBox text and selection, marks the event
        /// handled when it has placed the character itself, and opens the drop-down. CommonMstData
        /// lookups run only for a branch with a positive Id.
        /// </summary>
        public void PartyComboBoxPreviewTextInputForBranchWiseForAuto(List<int> typeIdList, ComboBox senderCB, TextCompositionEventArgs e, IEnumerable<object> objList, MasterType masterType, CommonMstData branch)
        {
            // Holds just the characters of the current event. It is the search text only in the
            // empty-box branch; the other branches build their pattern from filterText or
            // existText.
            string kText;
            // Created for each keystroke and used only for the PartyMstData lookup; the MstType
            // and CommonMstData lookups are methods of this struct.
            MastersHelper mastersHelper = new MastersHelper();
            try
            {
                // A carriage return (Enter) skips all of the lookup work below, so the event
                // passes through with Handled left as it was.
                if (e.Text != "\r")
                {
                    // Set only when the search text is a single first character. The block at the
                    // end of the method then puts the caret after that character and selects the
                    // rest.
                    Boolean a = false;
                    kText = string.Empty;
                    kText += e.Text;

                    // Finds the TextBox inside the combo box's visual tree. If none is found,
                    // nothing below runs and the drop-down is not opened.
                    TextBox tbo = TellaDex.Helpers.DataGridHelper.GetVisualChild<TextBox>(senderCB);
                    if (tbo != null && !string.IsNullOrEmpty(e.Text))
                    {
                        // PreviewTextInput runs before WPF inserts the character, so this is the
                        // box's text without the new input.
                        String existText = tbo.Text;
                        // kText holds only e.Text, so textExceptLastChar is e.Text without its last character. For
                        // a single typed character such as "a", textExceptLastChar is "". In that case the first
                        // branch below runs only when the box is still empty.
                        string textExceptLastChar = kText.Remove(kText.Length - 1).ToString();
                        // The caret position before the new input. The caret is later moved to
                        // this value plus one, just after the typed character.
                        int selectionStart = tbo.SelectionStart;

                        // This is the fresh-start path: the box holds nothing yet, so the typed
                        // character alone is the search text.
                        if (textExceptLastChar == existText)
                        {
                            // objList is read only for its runtime type, which chooses the lookup.
                            // The pattern variable is then pointed at the new result, so the
                            // caller's list is left as it was.
                            if (objList is List<PartyMstData> partyMstDataItemSourceList)
                            {
                                partyMstDataItemSourceList = new List<PartyMstData>();
                                List<PartyMstData> partyMstDataList = new List<PartyMstData>();

                                // With AdvMasterFiltering the typed text is wrapped as %text%,
                                // otherwise it is passed as text%. The same choice is repeated in
                                // every lookup below.
                                if (LoginUserOptions.AdvMasterFiltering)
                                {
                                    partyMstDataList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, $"%{kText}%");
                                }
                                else
                                {
                                    partyMstDataList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, $"{kText}%");
                                }

                                partyMstDataItemSourceList = partyMstDataList;
                                senderCB.ItemsSource = partyMstDataItemSourceList;
                            }
                            else if (objList is List<MstType> mstTypeItemSourceList)
                            {
                                List<MstType> mstTypeList = new List<MstType>();

                                if (LoginUserOptions.AdvMasterFiltering)
                                {
                                    mstTypeList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, $"%{kText}%", 0);
                                }
                                else
                                {
                                    mstTypeList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, $"{kText}%", 0);
                                }

                                mstTypeItemSourceList = mstTypeList;
                                senderCB.ItemsSource = mstTypeItemSourceList;
                            }
                            else if (objList is List<CommonMstData> commonMstDataItemSourceList)
                            {
                                // Without a branch with a positive Id, ItemsSource is not
                                // replaced. The HasItems check below then sees whatever list the
                                // combo box already held.
                                if (branch != null && branch.Id > 0)
                                {
                                    List<CommonMstData> commonMstDataList = new List<CommonMstData>();

                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        commonMstDataList = GetItemMstDataListByCommonMstDataFormatForBranchWise(typeIdList, masterType, $"%{kText}%", 0, branch.Id);
                                    }
                                    else
                                    {
                                        commonMstDataList = GetItemMstDataListByCommonMstDataFormatForBranchWise(typeIdList, masterType, $"{kText}%", 0, branch.Id);
                                    }

                                    commonMstDataItemSourceList = commonMstDataList;
                                    // For VoucherCode, the results are narrowed again to items
                                    // whose VoucherSeriesText starts with the typed text (current
                                    // culture, ignoring case) and cut to at most 50. This prefix
                                    // test applies even when AdvMasterFiltering asked for a %text%
                                    // pattern.
                                    if (masterType.Equals(MasterType.VoucherCode))
                                        senderCB.ItemsSource = commonMstDataItemSourceList.Where(x => x.VoucherSeriesText.StartsWith(kText, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                    else
                                        senderCB.ItemsSource = commonMstDataItemSourceList;
                                }
                            }

                            // With no match, nothing here touches the box or the event, so WPF
                            // inserts the character normally.
                            if (senderCB.HasItems)
                            {
                                // Picks the first match so that, in non-advanced mode, the combo
                                // box's Text becomes that item's display text.
                                senderCB.SelectedIndex = 0;
                                // Advanced mode keeps just the typed text in the box, and the
                                // match shows only in the drop-down. Otherwise the box takes the
                                // first match's full text.
                                if (LoginUserOptions.AdvMasterFiltering)
                                {
                                    tbo.Text = kText.Trim();
                                }
                                else
                                {
                                    tbo.Text = senderCB.Text.Trim();
                                }
                                // The later Select replaces the SelectAll: the selection starts at
                                // index 1, after the typed first character, and covers the
                                // suggested remainder.
                                tbo.SelectAll();
                                tbo.Select(1, tbo.Text.Length);
                                // The box was empty on this path, so selectionStart is 0 and the
                                // caret lands at 1.
                                tbo.SelectionStart = selectionStart + 1;
                                // The character has already been written into the box by code, so
                                // marking the event handled stops WPF from inserting it a second
                                // time.
                                e.Handled = true;
                                a = true;
                            }
                        }
                        else
                        {
                            // From here the pattern is built from filterText or existText instead
                            // of kText.
                            kText = string.Empty;
                            // A caret before the end means text, usually a suggested tail, follows
                            // it. Only the part before the caret, plus the new character, is
                            // searched, and the tail is dropped.
                            if (selectionStart < existText.Length)
                            {
                                // Cuts existText at the caret. For "abcd" with the caret at 1 this
                                // gives "a", and typing "x" searches "ax%" (or "%ax%").
                                string filterText = existText.Remove(selectionStart);
                                if (objList is List<PartyMstData> partyMstDataItemSourceList)
                                {
                                    partyMstDataItemSourceList = new List<PartyMstData>();
                                    List<PartyMstData> partyMstDataList = new List<PartyMstData>();

                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        partyMstDataList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, $"%{(filterText + e.Text)}%");
                                    }
                                    else
                                    {
                                        partyMstDataList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, $"{(filterText + e.Text)}%");
                                    }

                                    partyMstDataItemSourceList = partyMstDataList;
                                    senderCB.ItemsSource = partyMstDataItemSourceList;
                                }
                                else if (objList is List<MstType> mstTypeItemSourceList)
                                {
                                    List<MstType> mstTypeList = new List<MstType>();

                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        mstTypeList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, $"%{(filterText + e.Text)}%", 0);
                                    }
                                    else
                                    {
                                        mstTypeList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, $"{(filterText + e.Text)}%", 0);
                                    }

                                    mstTypeItemSourceList = mstTypeList;
                                    senderCB.ItemsSource = mstTypeItemSourceList;
                                }
                                else if (objList is List<CommonMstData> commonMstDataItemSourceList)
                                {
                                    if (branch != null && branch.Id > 0)
                                    {
                                        List<CommonMstData> commonMstDataList = new List<CommonMstData>();

                                        if (LoginUserOptions.AdvMasterFiltering)
                                        {
                                            commonMstDataList = GetItemMstDataListByCommonMstDataFormatForBranchWise(typeIdList, masterType, $"%{(filterText + e.Text)}%", 0, branch.Id);
                                        }
                                        else
                                        {
                                            commonMstDataList = GetItemMstDataListByCommonMstDataFormatForBranchWise(typeIdList, masterType, $"{(filterText + e.Text)}%", 0, branch.Id);
                                        }

                                        commonMstDataItemSourceList = commonMstDataList;
                                        if (masterType.Equals(MasterType.VoucherCode))
                                            senderCB.ItemsSource = commonMstDataItemSourceList.Where(x => x.VoucherSeriesText.StartsWith(filterText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                        else
                                            senderCB.ItemsSource = commonMstDataItemSourceList;
                                    }
                                }

                                // When something matched, the box is rebuilt around the first
                                // match and the selection starts just after the new character.
                                if (senderCB.HasItems)
                                {
                                    senderCB.SelectedIndex = 0;
                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        // Advanced mode writes only the prefix and the typed
                                        // character. For prefix "a" and input "x" the box holds
                                        // "ax", so nothing follows the caret at 2 to be selected.
                                        tbo.Text = filterText.Trim() + e.Text.Trim();
                                    }
                                    else
                                    {
                                        // Non-advanced mode takes the first match's text. For a
                                        // first match "axle", the box shows "axle" with "le"
                                        // selected after the caret at 2.
                                        tbo.Text = senderCB.Text.Trim();
                                    }
                                    tbo.SelectAll();
                                    tbo.Select(selectionStart + 1, tbo.Text.Length);
                                    tbo.SelectionStart = selectionStart + 1;
                                    e.Handled = true;

                                    // Only when the caret was at 0 and one character was typed
                                    // does the search text have length 1. The end block then
                                    // applies the same caret-at-1 selection as the empty-box path.
                                    if ((filterText + e.Text).Length == 1)
                                    {
                                        a = true;
                                    }
                                }
                                else
                                {
                                    // With no match, both inner branches compare the typed
                                    // character with the character right after the caret
                                    // (existText[selectionStart]). If they are equal, the event is
                                    // left unhandled and WPF inserts the character normally.
                                    if (selectionStart + 1 == existText.Length)
                                    {
                                        // The caret sits just before the last character here, so
                                        // the last character is the one after the caret.
                                        string lastTextString = existText[existText.Length - 1].ToString();
                                        if (e.Text != lastTextString)
                                        {
                                            // Replaces the whole text with the prefix plus the
                                            // typed character, dropping the old tail. For "abcd",
                                            // caret 3 and input "x", the box becomes "abcx" with
                                            // the caret at 4.
                                            senderCB.Text = filterText + e.Text;
                                            tbo.SelectionStart = selectionStart + 1;
                                            e.Handled = true;
                                        }
                                    }
                                    else
                                    {
                                        // textThroughCaret ends with the character just after the caret. For
                                        // example, "abcd" with the caret at 1 gives "ab", so the
                                        // compared character is "b".
                                        string textThroughCaret = existText.Remove(selectionStart + 1);
                                        if (textThroughCaret[textThroughCaret.Length - 1].ToString() != e.Text)
                                        {
                                            // Same replacement as above for a caret further back.
                                            // For "abcd", caret 1 and input "x", the result is
                                            // "ax".
                                            senderCB.Text = filterText + e.Text;
                                            tbo.SelectionStart = selectionStart + 1;
                                            e.Handled = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The caret is at or past the end, so the whole existing text plus
                                // the typed character is the search text.
                                if (objList is List<PartyMstData> partyMstDataItemSourceList)
                                {
                                    partyMstDataItemSourceList = new List<PartyMstData>();
                                    List<PartyMstData> partyMstDataList = new List<PartyMstData>();

                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        partyMstDataList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, $"%{(existText + e.Text)}%");
                                    }
                                    else
                                    {
                                        partyMstDataList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, $"{(existText + e.Text)}%");
                                    }

                                    partyMstDataItemSourceList = partyMstDataList;
                                    senderCB.ItemsSource = partyMstDataItemSourceList;
                                }
                                else if (objList is List<MstType> mstTypeItemSourceList)
                                {
                                    List<MstType> mstTypeList = new List<MstType>();

                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        mstTypeList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, $"%{(existText + e.Text)}%", 0);
                                    }
                                    else
                                    {
                                        mstTypeList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, $"{(existText + e.Text)}%", 0);
                                    }

                                    mstTypeItemSourceList = mstTypeList;
                                    senderCB.ItemsSource = mstTypeItemSourceList;
                                }
                                else if (objList is List<CommonMstData> commonMstDataItemSourceList)
                                {
                                    if (branch != null && branch.Id > 0)
                                    {
                                        List<CommonMstData> commonMstDataList = new List<CommonMstData>();

                                        if (LoginUserOptions.AdvMasterFiltering)
                                        {
                                            commonMstDataList = GetItemMstDataListByCommonMstDataFormatForBranchWise(typeIdList, masterType, $"%{(existText + e.Text)}%", 0, branch.Id);
                                        }
                                        else
                                        {
                                            commonMstDataList = GetItemMstDataListByCommonMstDataFormatForBranchWise(typeIdList, masterType, $"{(existText + e.Text)}%", 0, branch.Id);
                                        }

                                        commonMstDataItemSourceList = commonMstDataList;

                                        if (masterType.Equals(MasterType.VoucherCode))
                                            senderCB.ItemsSource = commonMstDataItemSourceList.Where(x => x.VoucherSeriesText.StartsWith(existText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                        else
                                            senderCB.ItemsSource = commonMstDataItemSourceList;
                                    }
                                }

                                // On a match the first item is selected and, outside advanced
                                // mode, its text replaces the box, with the part after the new
                                // character selected.
                                if (senderCB.HasItems)
                                {
                                    senderCB.SelectedIndex = 0;
                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        tbo.Text = existText.Trim() + e.Text.Trim();
                                    }
                                    else
                                    {
                                        tbo.Text = senderCB.Text.Trim();
                                    }
                                    tbo.SelectAll();
                                    tbo.Select(selectionStart + 1, tbo.Text.Length);
                                    tbo.SelectionStart = selectionStart + 1;
                                    e.Handled = true;
                                }
                                else
                                {
                                    // With no match, the typed character is appended by code and
                                    // the caret is put after it, so a value with no match can
                                    // still be typed out.
                                    senderCB.Text = existText + e.Text;
                                    tbo.SelectionStart = selectionStart + 1;
                                    e.Handled = true;
                                }
                            }
                        }
                        // The drop-down opens on every processed character, including when nothing
                        // matched.
                        senderCB.IsDropDownOpen = true;
                        // After a first-character match, this puts the caret at 1 with the rest
                        // selected. The next keystroke then fails the empty-box test and takes the
                        // caret-before-end path with filterText holding that first character.
                        if (a)
                        {
                            tbo.Select(1, tbo.Text.Length);
                            tbo.SelectionStart = 1;
                            a = false;
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }
        }


        /// <summary>
        /// Same keystroke flow as the branch-wise handler, but with no branch. The CommonMstData
        /// lookup has no branch scope, and when nothing matches the text is written to the inner
        /// TextBox rather than to the combo box's Text.
        /// </summary>
        public void PartyComboBoxPreviewTextInputNewForAuto(List<int> typeIdList, ComboBox senderCB, TextCompositionEventArgs e, IEnumerable<object> objList, MasterType masterType)
        {
            string kText;
            MastersHelper mastersHelper = new MastersHelper();
            try
            {
                // Enter skips all lookup work, as in the branch-wise handler.
                if (e.Text != "\r")
                {
                    Boolean a = false;
                    kText = string.Empty;
                    kText += e.Text;

                    // Without an inner TextBox the handler does nothing, including not opening the
                    // drop-down.
                    TextBox tbo = TellaDex.Helpers.DataGridHelper.GetVisualChild<TextBox>(senderCB);
                    if (tbo != null && !string.IsNullOrEmpty(e.Text))
                    {
                        String existText = tbo.Text;
                        // textExceptLastChar is e.Text minus its last character. For a single character it is "",
                        // so this branch means the box was empty.
                        string textExceptLastChar = kText.Remove(kText.Length - 1).ToString();
                        // Caret before the new input; every later caret move is this value plus
                        // one.
                        int selectionStart = tbo.SelectionStart;

                        // Empty-box path: the single typed character is the whole search text.
                        if (textExceptLastChar == existText)
                        {
                            // objList only selects which lookup runs; it is not changed.
                            if (objList is List<PartyMstData> partyMstDataItemSourceList)
                            {
                                partyMstDataItemSourceList = new List<PartyMstData>();
                                List<PartyMstData> partyMstDataList = new List<PartyMstData>();

                                // AdvMasterFiltering chooses %text% over text% here and in each
                                // lookup below.
                                if (LoginUserOptions.AdvMasterFiltering)
                                {
                                    partyMstDataList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, $"%{kText}%");
                                }
                                else
                                {
                                    partyMstDataList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, $"{kText}%");
                                }

                                partyMstDataItemSourceList = partyMstDataList;
                                senderCB.ItemsSource = partyMstDataItemSourceList;
                            }
                            else if (objList is List<MstType> mstTypeItemSourceList)
                            {
                                List<MstType> mstTypeList = new List<MstType>();

                                if (LoginUserOptions.AdvMasterFiltering)
                                {
                                    mstTypeList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, $"%{kText}%", 0);
                                }
                                else
                                {
                                    mstTypeList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, $"{kText}%", 0);
                                }

                                mstTypeItemSourceList = mstTypeList;
                                senderCB.ItemsSource = mstTypeItemSourceList;
                            }
                            else if (objList is List<CommonMstData> commonMstDataItemSourceList)
                            {
                                // There is no branch guard here, so a CommonMstData list always
                                // has its ItemsSource replaced by the new result.
                                List<CommonMstData> commonMstDataList = new List<CommonMstData>();

                                if (LoginUserOptions.AdvMasterFiltering)
                                {
                                    commonMstDataList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, $"%{kText}%", 0);
                                }
                                else
                                {
                                    commonMstDataList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, $"{kText}%", 0);
                                }

                                commonMstDataItemSourceList = commonMstDataList;
                                // For VoucherCode the results are narrowed to VoucherSeriesText
                                // prefix matches, ignoring case, and cut to at most 50.
                                if (masterType.Equals(MasterType.VoucherCode))
                                    senderCB.ItemsSource = commonMstDataItemSourceList.Where(x => x.VoucherSeriesText.StartsWith(kText, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                else
                                    senderCB.ItemsSource = commonMstDataItemSourceList;
                            }

                            // When the lookup returns nothing, the event is not handled and WPF
                            // inserts the character itself.
                            if (senderCB.HasItems)
                            {
                                senderCB.SelectedIndex = 0;
                                if (LoginUserOptions.AdvMasterFiltering)
                                {
                                    tbo.Text = kText.Trim();
                                }
                                else
                                {
                                    tbo.Text = senderCB.Text.Trim();
                                }
                                tbo.SelectAll();
                                // Selects from index 1 on, so the suggested remainder after the
                                // first character is highlighted.
                                tbo.Select(1, tbo.Text.Length);
                                tbo.SelectionStart = selectionStart + 1;
                                // Prevents WPF from inserting the character again after the code
                                // has already placed it.
                                e.Handled = true;
                                a = true;
                            }
                        }
                        else
                        {
                            // The remaining paths build their pattern from filterText or
                            // existText, not kText.
                            kText = string.Empty;
                            if (selectionStart < existText.Length)
                            {
                                // Keeps only the text before the caret; whatever followed the
                                // caret is not part of the search.
                                string filterText = existText.Remove(selectionStart);
                                if (objList is List<PartyMstData> partyMstDataItemSourceList)
                                {
                                    partyMstDataItemSourceList = new List<PartyMstData>();
                                    List<PartyMstData> partyMstDataList = new List<PartyMstData>();

                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        partyMstDataList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, $"%{(filterText + e.Text)}%");
                                    }
                                    else
                                    {
                                        partyMstDataList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, $"{(filterText + e.Text)}%");
                                    }

                                    partyMstDataItemSourceList = partyMstDataList;
                                    senderCB.ItemsSource = partyMstDataItemSourceList;
                                }
                                else if (objList is List<MstType> mstTypeItemSourceList)
                                {
                                    List<MstType> mstTypeList = new List<MstType>();

                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        mstTypeList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, $"%{(filterText + e.Text)}%", 0);
                                    }
                                    else
                                    {
                                        mstTypeList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, $"{(filterText + e.Text)}%", 0);
                                    }

                                    mstTypeItemSourceList = mstTypeList;
                                    senderCB.ItemsSource = mstTypeItemSourceList;
                                }
                                else if (objList is List<CommonMstData> commonMstDataItemSourceList)
                                {
                                    List<CommonMstData> commonMstDataList = new List<CommonMstData>();

                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        commonMstDataList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, $"%{(filterText + e.Text)}%", 0);
                                    }
                                    else
                                    {
                                        commonMstDataList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, $"{(filterText + e.Text)}%", 0);
                                    }

                                    commonMstDataItemSourceList = commonMstDataList;
                                    if (masterType.Equals(MasterType.VoucherCode))
                                        senderCB.ItemsSource = commonMstDataItemSourceList.Where(x => x.VoucherSeriesText.StartsWith(filterText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                    else
                                        senderCB.ItemsSource = commonMstDataItemSourceList;
                                }

                                if (senderCB.HasItems)
                                {
                                    senderCB.SelectedIndex = 0;
                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        // Advanced mode here trims only the typed text and leaves
                                        // filterText as it is, while the branch-wise handler trims
                                        // both.
                                        tbo.Text = filterText + e.Text.Trim();
                                    }
                                    else
                                    {
                                        tbo.Text = senderCB.Text.Trim();
                                    }
                                    tbo.SelectAll();
                                    // Selection starts right after the new character, so a
                                    // suggested remainder from the first match is highlighted.
                                    tbo.Select(selectionStart + 1, tbo.Text.Length);
                                    tbo.SelectionStart = selectionStart + 1;
                                    e.Handled = true;

                                    // A one-character search text means the caret was at 0. The
                                    // end block then moves the caret to 1 as in the empty-box
                                    // path.
                                    if ((filterText + e.Text).Length == 1)
                                    {
                                        a = true;
                                    }
                                }
                                else
                                {
                                    // With no match, the typed character is compared with the one
                                    // right after the caret. A different character replaces the
                                    // tail; the same character leaves the event to WPF.
                                    if (selectionStart + 1 == existText.Length)
                                    {
                                        string lastTextString = existText[existText.Length - 1].ToString();
                                        if (e.Text != lastTextString)
                                        {
                                            // Advanced mode writes the prefix plus the typed
                                            // character. Non-advanced mode writes the combo box's
                                            // current Text instead.
                                            if (LoginUserOptions.AdvMasterFiltering)
                                            {
                                                tbo.Text = filterText + e.Text;
                                            }
                                            else
                                            {
                                                tbo.Text = senderCB.Text.Trim();
                                            }
                                            tbo.SelectionStart = selectionStart + 1;
                                            e.Handled = true;
                                        }
                                    }
                                    else
                                    {
                                        // textThroughCaret ends with the character just after the caret, which
                                        // is compared with the typed one.
                                        string textThroughCaret = existText.Remove(selectionStart + 1);
                                        // Same comparison as the branch above, for a caret further
                                        // from the end.
                                        if (textThroughCaret[textThroughCaret.Length - 1].ToString() != e.Text)
                                        {
                                            
                                            if (LoginUserOptions.AdvMasterFiltering)
                                            {
                                                tbo.Text = filterText + e.Text;
                                            }
                                            else
                                            {
                                                tbo.Text = senderCB.Text.Trim();
                                            }
                                            tbo.SelectionStart = selectionStart + 1;
                                            e.Handled = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Caret at or past the end: the whole current text plus the typed
                                // character is searched.
                                if (objList is List<PartyMstData> partyMstDataItemSourceList)
                                {
                                    partyMstDataItemSourceList = new List<PartyMstData>();
                                    List<PartyMstData> partyMstDataList = new List<PartyMstData>();

                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        partyMstDataList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, $"%{(existText + e.Text)}%");
                                    }
                                    else
                                    {
                                        partyMstDataList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, $"{(existText + e.Text)}%");
                                    }

                                    partyMstDataItemSourceList = partyMstDataList;
                                    senderCB.ItemsSource = partyMstDataItemSourceList;
                                }
                                else if (objList is List<MstType> mstTypeItemSourceList)
                                {
                                    List<MstType> mstTypeList = new List<MstType>();

                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        mstTypeList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, $"%{(existText + e.Text)}%", 0);
                                    }
                                    else
                                    {
                                        mstTypeList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, $"{(existText + e.Text)}%", 0);
                                    }

                                    mstTypeItemSourceList = mstTypeList;
                                    senderCB.ItemsSource = mstTypeItemSourceList;
                                }
                                else if (objList is List<CommonMstData> commonMstDataItemSourceList)
                                {
                                    List<CommonMstData> commonMstDataList = new List<CommonMstData>();

                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        commonMstDataList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, $"%{(existText + e.Text)}%", 0);
                                    }
                                    else
                                    {
                                        commonMstDataList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, $"{(existText + e.Text)}%", 0);
                                    }

                                    commonMstDataItemSourceList = commonMstDataList;
                                    if (masterType.Equals(MasterType.VoucherCode))
                                        senderCB.ItemsSource = commonMstDataItemSourceList.Where(x => x.VoucherSeriesText.StartsWith(existText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                    else
                                        senderCB.ItemsSource = commonMstDataItemSourceList;
                                }

                                if (senderCB.HasItems)
                                {
                                    senderCB.SelectedIndex = 0;
                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        // Advanced mode keeps the typed text, trimming only the
                                        // new character. Otherwise the first match's text fills
                                        // the box.
                                        tbo.Text = existText + e.Text.Trim();
                                    }
                                    else
                                    {
                                        tbo.Text = senderCB.Text.Trim();
                                    }
                                    tbo.SelectAll();
                                    // Highlights whatever follows the newly typed character, such
                                    // as the rest of the first match's text.
                                    tbo.Select(selectionStart + 1, tbo.Text.Length);
                                    tbo.SelectionStart = selectionStart + 1;
                                    e.Handled = true;
                                }
                                else
                                {
                                    // As in the branch-wise variant, the typed text is kept when
                                    // nothing matched.
                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        // Both modes append the typed character; only advanced
                                        // mode trims it first.
                                        tbo.Text = existText + e.Text.Trim();
                                    }
                                    else
                                    {
                                        tbo.Text = existText + e.Text;
                                    }
                                    tbo.SelectionStart = selectionStart + 1;
                                    e.Handled = true;
                                }
                            }
                        }
                        // The drop-down opens after every processed character, whether or not
                        // anything matched.
                        senderCB.IsDropDownOpen = true;
                        // Applies the caret-at-1 selection after a first-character match, so the
                        // next keystroke searches from that first character.
                        if (a)
                        {
                            tbo.Select(1, tbo.Text.Length);
                            tbo.SelectionStart = 1;
                            a = false;
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        #endregion

        /// <summary>
        /// Key-down counterpart for these combo boxes. It forwards typeIdList, senderCB, e, objList
        /// and masterType to ComboMastersPreviewKeyDownForAuto with 0 as the last argument.
        /// </summary>
        public void comboCommonMstPreviewKeyDownForAuto(List<int> typeIdList, ComboBox senderCB, KeyEventArgs e, IEnumerable<object> objList, MasterType masterType, CommonMstData branch)
        {
            ComboMastersPreviewKeyDownForAuto(typeIdList, senderCB, e, objList, masterType, 0);
        }
    }
}
