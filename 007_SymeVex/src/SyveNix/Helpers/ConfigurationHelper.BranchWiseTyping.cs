/*
 * Turns keystrokes in an editable ComboBox into prefix lookups of master records, and for common
 * master data the lookup is limited to one branch. The two public handlers pass their arguments,
 * apart from branch, on to PartyComboBoxPreviewTextInputNew and
 * PartyComboBoxPreviewTextInputNewForAuto. The branch-wise path starts at the single-type
 * overload, which wraps the type id in a list for the list overload. That overload builds a search
 * prefix from the caret position and the typed text, and fetches up to 50 matches through
 * MastersHelper, choosing the source by the runtime type of objList. It then shows the matches as
 * the ItemsSource, fills the text box from the first match and opens the drop-down.
 */
using CalroVio;
using TellaDex.Helpers;
using RalsaZa.DataModels;
using CalveRel.Constants;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace SyveNix.Helpers
{
    public partial struct ConfigurationHelper
    {
        /// <summary>
        /// The branch argument is not used here; the other arguments are handed unchanged to
        /// PartyComboBoxPreviewTextInputNew, so this handler applies no branch filter.
        /// </summary>
        public void comboCommonMstPreviewTextInput(Enums.MstTypeId mstType, ComboBox senderCB, TextCompositionEventArgs e, IEnumerable<object> objList, Enums.MasterType masterType, CommonMstData branch)
        {
            PartyComboBoxPreviewTextInputNew(mstType, senderCB, e, objList, masterType);
        }
        /// <summary>
        /// Puts the single type id into a one-element list so that both overloads share the same
        /// lookup code.
        /// </summary>
        private void PartyComboBoxPreviewTextInputForBranchWise(Enums.MstTypeId mstType, ComboBox senderCB, TextCompositionEventArgs e, IEnumerable<object> objList, Enums.MasterType masterType, CommonMstData branch)
        {
            List<int> typeIdList = new List<int>();
            typeIdList.Add(Convert.ToInt32(mstType));
            PartyComboBoxPreviewTextInputForBranchWise(typeIdList, senderCB, e, objList, masterType, branch);
        }
        /// <summary>
        /// Sets e.Handled to true whenever it writes the combo box text itself, so the typed
        /// character is not also inserted by the text box. When it leaves e.Handled false, the text
        /// box's default input handling applies.
        /// </summary>
        private void PartyComboBoxPreviewTextInputForBranchWise(List<int> typeIdList, ComboBox senderCB, TextCompositionEventArgs e, IEnumerable<object> objList, Enums.MasterType masterType, CommonMstData branch)
        {
            // Any exception is swallowed by the empty catch, so the keystroke carries on with
            // whatever ItemsSource, text and Handled state had been set before the failure.
            try
            {
                // A carriage return (Enter) is not treated as search text and passes through
                // untouched.
                if (e.Text != "\r")
                {
                    // Set only when the match leaves just the first character typed, so that the
                    // block after the drop-down opens can select everything after index 1.
                    bool false_for = false;
                    String text = string.Empty;
                    text += e.Text;
                    // The TextBox found inside the combo box's visual tree holds the caret and the
                    // selection; when none is found, nothing is done.
                    TextBox senderTB = DataGridHelper.GetVisualChild<TextBox>(senderCB);
                    if (senderTB != null && !string.IsNullOrEmpty(e.Text))
                    {
                        String existText = senderTB.Text;
                        // Because text holds only e.Text, dropping its last character gives an
                        // empty string for a single typed character, so the comparison below is
                        // true when the box is still empty.
                        var compareString = text.Remove(text.Length - 1).ToString();
                        int currentCaretIndex = senderTB.SelectionStart;
                        // Example: typing "a" into an empty box gives compareString "" ==
                        // existText "", so the prefix searched is just "a".
                        if (compareString == existText) // this is first alphabet
                        {
                            // objList only decides which source is queried; its contents are
                            // replaced by the fetched list and never read.
                            if ((objList as List<PartyMstData>) != null)
                            {
                                List<PartyMstData> partyMstData = (objList as List<PartyMstData>);
                                partyMstData = new List<PartyMstData>();
                                MastersHelper mastersHelper = new MastersHelper();
                                // The prefix with a trailing "%" goes to the lookup, and the
                                // result is filtered again by a case-insensitive StartsWith on the
                                // name.
                                partyMstData = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, text + "%");
                                // Take(50) limits the drop-down to the first 50 matches in the
                                // order the lookup returned them.
                                senderCB.ItemsSource = partyMstData.Where(x => x.BaseData.Name.StartsWith(text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take<PartyMstData>(50);
                            }
                            else if ((objList as List<MstType>) != null)
                            {
                                List<MstType> itemMstTypeData = (objList as List<MstType>);
                                itemMstTypeData = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, text + "%", 0);
                                senderCB.ItemsSource = itemMstTypeData.Where(x => x.Name.StartsWith(text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take<MstType>(50);
                            }
                            else if ((objList as List<CommonMstData>) != null && branch != null && branch.Id > 0)
                            {
                                List<CommonMstData> itemCommonmasterData = (objList as List<CommonMstData>);
                                itemCommonmasterData = GetItemMstDataListByCommonMstDataFormatForBranchWise(typeIdList, masterType, text + "%", 0, branch.Id);
                                // Voucher series are matched on VoucherSeriesText; every other
                                // master type is matched on Name.
                                if (masterType.Equals(Enums.MasterType.VoucherSeries))
                                {

                                    senderCB.ItemsSource = itemCommonmasterData.Where(x => x.VoucherSeriesText.StartsWith(text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take<CommonMstData>(50);

                                }
                                else
                                {
                                    senderCB.ItemsSource = itemCommonmasterData.Where(x => x.Name.StartsWith(text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take<CommonMstData>(50);
                                }
                            }
                            // Selecting index 0 makes the combo box text the first match's text,
                            // which is trimmed and copied into the text box.
                            if (senderCB.HasItems)
                            {
                                senderCB.SelectedIndex = 0;
                                senderTB.Text = senderCB.Text.Trim();
                                senderTB.SelectAll();
                                // Highlights from index 1 to the end, so the typed first character
                                // stays and the rest of the suggestion is selected and is replaced
                                // by the next keystroke.
                                senderTB.Select(1, senderTB.Text.Length);
                                senderTB.SelectionStart = currentCaretIndex + 1;
                                e.Handled = true;
                                false_for = true;
                            }
                        }
                        else
                        {
                            // For a non-empty box the prefix is rebuilt from existText and e.Text,
                            // so the first-character text is cleared.
                            text = string.Empty; //For second alphabet onward
                            // Example: existText "Apple" with the caret at 2 and "r" typed
                            // searches for "Apr"; characters after the caret are ignored for the
                            // search.
                            if (currentCaretIndex < existText.Length) // caret is before the end of the text
                            {
                                // Keeps only the characters before the caret.
                                string existTextToCaretIndex = existText.Remove(currentCaretIndex);
                                if ((objList as List<PartyMstData>) != null)
                                {
                                    List<PartyMstData> partyMstData = (objList as List<PartyMstData>);
                                    partyMstData = new List<PartyMstData>();
                                    MastersHelper mastersHelper = new MastersHelper();
                                    partyMstData = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, existTextToCaretIndex + e.Text + "%");
                                    senderCB.ItemsSource = partyMstData.Where(x => x.BaseData.Name.StartsWith(existTextToCaretIndex + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take<PartyMstData>(50);
                                }
                                else if ((objList as List<MstType>) != null)
                                {
                                    List<MstType> itemMstTypeData = (objList as List<MstType>);
                                    itemMstTypeData = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, existTextToCaretIndex + e.Text + "%", 0);
                                    senderCB.ItemsSource = itemMstTypeData.Where(x => x.Name.StartsWith(existTextToCaretIndex + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take<MstType>(50);
                                }
                                else if ((objList as List<CommonMstData>) != null && branch != null && branch.Id > 0)
                                {
                                    List<CommonMstData> itemCommonmasterData = (objList as List<CommonMstData>);
                                    itemCommonmasterData = GetItemMstDataListByCommonMstDataFormatForBranchWise(typeIdList, masterType, existTextToCaretIndex + e.Text + "%", 0, branch.Id);
                                    if (masterType.Equals(Enums.MasterType.VoucherSeries))
                                    {
                                        senderCB.ItemsSource = itemCommonmasterData.Where(x => x.VoucherSeriesText.StartsWith(existTextToCaretIndex + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take<CommonMstData>(50);
                                    }
                                    else
                                    {
                                        senderCB.ItemsSource = itemCommonmasterData.Where(x => x.Name.StartsWith(existTextToCaretIndex + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take<CommonMstData>(50);
                                    }
                                }
                                // On a match, the text after the new caret position (caret plus
                                // one) is selected so that the completion can be overtyped.
                                if (senderCB.HasItems)
                                {
                                    senderCB.SelectedIndex = 0;
                                    senderTB.Text = senderCB.Text.Trim();
                                    senderTB.SelectAll();
                                    senderTB.Select((currentCaretIndex + 1), senderTB.Text.Length);
                                    senderTB.SelectionStart = currentCaretIndex + 1;
                                    e.Handled = true;
                                    // A one-character prefix means the caret was at 0, which is
                                    // handled like a first character.
                                    if ((existTextToCaretIndex + e.Text).Length == 1)
                                    {
                                        false_for = true;
                                    }

                                }
                                else
                                {
                                    // The caret sits just before the last character, so that last
                                    // character is the one to compare.
                                    if ((currentCaretIndex + 1) == existText.Length)
                                    {
                                        string lastIndexValue = existText[existText.Length - 1].ToString();
                                        if (e.Text != lastIndexValue)
                                        {
                                            senderCB.Text = existTextToCaretIndex + e.Text;
                                            senderTB.SelectionStart = currentCaretIndex + 1;
                                            e.Handled = true;
                                        }
                                    }
                                    else
                                    {
                                        // Example: "Apple", caret 1, typed "x": removeText is "Ap"
                                        // and duplicateValue is "p", which differs, so the text
                                        // becomes "Ax" with the caret at 2.
                                        string removeText = existText.Remove((currentCaretIndex + 1));
                                        string duplicateValue = removeText[removeText.Length - 1].ToString();
                                        if (duplicateValue != e.Text)
                                        {
                                            senderCB.Text = existTextToCaretIndex + e.Text;
                                            senderTB.SelectionStart = currentCaretIndex + 1;
                                            e.Handled = true;
                                        }

                                    }
                                }
                            }
                            else
                            {
                                if ((objList as List<PartyMstData>) != null)
                                {
                                    List<PartyMstData> partyMstData = (objList as List<PartyMstData>);
                                    partyMstData = new List<PartyMstData>();
                                    MastersHelper mastersHelper = new MastersHelper();
                                    partyMstData = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, existText + e.Text + "%");
                                    senderCB.ItemsSource = partyMstData.Where(x => x.BaseData.Name.StartsWith(existText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take<PartyMstData>(50);
                                }
                                else if ((objList as List<MstType>) != null)
                                {
                                    List<MstType> itemCommonmasterData = (objList as List<MstType>);
                                    itemCommonmasterData = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, existText + e.Text + "%", 0);
                                    senderCB.ItemsSource = itemCommonmasterData.Where(x => x.Name.StartsWith(existText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take<MstType>(50);
                                }
                                else if ((objList as List<CommonMstData>) != null && branch != null && branch.Id > 0)
                                {
                                    List<CommonMstData> itemCommonmasterData = (objList as List<CommonMstData>);
                                    itemCommonmasterData = GetItemMstDataListByCommonMstDataFormatForBranchWise(typeIdList, masterType, existText + e.Text + "%", 0, branch.Id);
                                    if (masterType.Equals(Enums.MasterType.VoucherSeries))
                                    {
                                        senderCB.ItemsSource = itemCommonmasterData.Where(x => x.VoucherSeriesText.StartsWith(existText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take<CommonMstData>(50);
                                    }
                                    else
                                    {
                                        senderCB.ItemsSource = itemCommonmasterData.Where(x => x.Name.StartsWith(existText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take<CommonMstData>(50);
                                    }
                                }
                                // Matches are completed the same way as in the mid-text case, with
                                // the selection starting one past the old caret.
                                if (senderCB.HasItems)
                                {
                                    senderCB.SelectedIndex = 0;
                                    senderTB.Text = senderCB.Text.Trim();
                                    senderTB.SelectAll();
                                    senderTB.Select((currentCaretIndex + 1), senderTB.Text.Length);
                                    senderTB.SelectionStart = currentCaretIndex + 1;
                                    e.Handled = true;
                                }
                                else
                                {
                                    // With no match the typed character is simply appended and the
                                    // caret moved past it, so free text can still be typed.
                                    senderCB.Text = existText + e.Text;
                                    senderTB.SelectionStart = currentCaretIndex + 1;
                                    e.Handled = true;
                                }
                            }
                        }
                        // Opens the drop-down after every character that reached this point,
                        // whether or not anything matched.
                        senderCB.IsDropDownOpen = true;
                        // Repeats the first-character selection after the drop-down opens, from
                        // index 1 to the end with the caret at 1.
                        if (false_for)
                        {
                            senderTB.Select(1, senderTB.Text.Length);
                            senderTB.SelectionStart = 1;
                            false_for = false;
                        }

                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Fetches common master records of the given types whose text matches the pattern, limited
        /// to branchId, through MastersHelper. Every caller shown passes 0 as parentId. The empty
        /// list created first is replaced by the returned list.
        /// </summary>
        private List<CommonMstData> GetItemMstDataListByCommonMstDataFormatForBranchWise(List<int> mstTypeList, Enums.MasterType productType, string text, long parentId, long branchId)
        {
            List<CommonMstData> dataList = new List<CommonMstData>();
            MastersHelper mastersHelper;
            mastersHelper = new MastersHelper();
            dataList = mastersHelper.GetCommonMasterListInCommonMstDataFormatForBranchWise(mstTypeList, productType, text, parentId, branchId);
            return dataList;
        }
        /// <summary>
        /// The branch argument is not used; the type id list and the other arguments go unchanged
        /// to PartyComboBoxPreviewTextInputNewForAuto.
        /// </summary>
        public void comboCommonMstPreviewTextInputForAuto(List<int> typeIdList, ComboBox senderCB, TextCompositionEventArgs e, IEnumerable<object> objList, Enums.MasterType masterType, CommonMstData branch)
        {
            PartyComboBoxPreviewTextInputNewForAuto(typeIdList, senderCB, e, objList, masterType);
        }
    }
}
