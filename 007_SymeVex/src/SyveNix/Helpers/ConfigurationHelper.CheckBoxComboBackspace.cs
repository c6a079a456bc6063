/*
 * Handles Backspace in an editable ComboBox whose suggestions come from master data. The method
 * works out the text that will remain after the deletion, then reloads suggestions with that text
 * as a search term. The reload method is chosen by the element type of the list already bound to
 * the combo, so the new list keeps the same element type. It then rebinds the list, restores the
 * text and caret, opens the drop-down and marks the key as handled.
 * GetReportSelectionCommonMstDataFormat converts common master rows into report-selection rows for
 * one of those branches.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using RalsaZa.DataModels;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace SyveNix.Helpers
{
    public partial struct ConfigurationHelper
    {
        /// <summary>
        /// Reacts only to Backspace, by comparing numeric key values. The whole body is wrapped in
        /// an empty catch, so any exception leaves the key unhandled. For example, Backspace with
        /// the caret at 0 and no selection makes Remove(-1, 1) throw, and WPF then performs its
        /// default Backspace.
        /// </summary>
        public void ComboBoxPreviewKeyDownEventProcess(List<int> typeIdList, ComboBox senderCB, KeyEventArgs e, MasterType masterType, long parentId)
        {
            try
            {
                // A new helper is built on every call but is used only by the party branch.
                MastersHelper mastersHelper = new MastersHelper();
                if (Convert.ToInt32(e.Key).Equals(Convert.ToInt32(Key.Back))) // Check if Backspace button is pressed
                {
                    // Looks up the TextBox inside the ComboBox, which holds the typed text and the
                    // caret position.
                    var senderCBTextbox = DataGridHelper.GetVisualChild<TextBox>(senderCB);
                    string textTerm = senderCBTextbox.Text;
                    var selectionStart = senderCBTextbox.SelectionStart;
                    if (senderCBTextbox != null)
                    {
                        // When text is selected, everything from the selection start to the end is
                        // dropped, not just the selected part. For example, "Cash" with selection
                        // start 2 becomes "Ca". With no selection, only the character before the
                        // caret is removed, so "Cash" with the caret at 2 becomes "Csh", and
                        // selectionStart moves back so the caret lands where that character was.
                        if (!String.IsNullOrEmpty(senderCBTextbox.SelectedText))
                        {
                            // A selection that starts at 0 clears the whole term.
                            if (selectionStart > 0)
                                textTerm = textTerm.Remove(selectionStart).ToString();
                            else
                                textTerm = string.Empty;
                        }
                        else
                        {
                            textTerm = textTerm.Remove(selectionStart - 1, 1).ToString();
                            // Two is subtracted because the caret code below adds one back. For
                            // example, the caret at 2 gives 0 here and a final caret at 1.
                            selectionStart -= 2;
                        }

                        // The branches test the runtime type of the current ItemsSource. A source
                        // of any other type is left as it is, but the text, caret and drop-down
                        // are still updated below.
                        var dataListSource = senderCB.ItemsSource;
                        if (dataListSource is List<PartyMstData>)
                        {
                            var partyList = new List<PartyMstData>();
                            var resultList = new List<PartyMstData>();
                            // The wildcard pattern depends on the user option. With the option on,
                            // "ca" becomes "%ca%" and matches anywhere; with it off, it becomes
                            // "ca%" and matches only at the start. Every branch below builds its
                            // pattern the same way.
                            if (LoginUserOptions.AdvMasterFiltering)
                                resultList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, "%" + textTerm + "%");
                            else
                                resultList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, textTerm + "%");
                            partyList = resultList;
                            // Replaces the bound list with the freshly queried one rather than
                            // filtering the old list.
                            senderCB.ItemsSource = partyList;
                        }
                        else if (dataListSource is List<MstType>)
                        {
                            var itemsList = new List<MstType>();
                            var resultList = new List<MstType>();
                            if (LoginUserOptions.AdvMasterFiltering)
                                resultList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, "%" + textTerm + "%", 0L);
                            else
                                resultList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, textTerm + "%", 0L);
                            itemsList = resultList;
                            senderCB.ItemsSource = itemsList;
                        }
                        else if (dataListSource is List<CommonMstData>)
                        {
                            var commondataList = new List<CommonMstData>();
                            var resultList = new List<CommonMstData>();
                            if (LoginUserOptions.AdvMasterFiltering)
                                resultList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, "%" + textTerm + "%", parentId);
                            else
                                resultList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, textTerm + "%", parentId);
                            commondataList = resultList;
                            if (masterType.Equals(MasterType.Voucher))
                            {
                                // For vouchers, the rows are filtered again by a case-insensitive
                                // prefix match on VoucherSeriesText, and at most the first 50 are
                                // kept.
                                senderCB.ItemsSource = commondataList.Where(x => x.VoucherSeriesText.StartsWith(textTerm, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50).ToList();
                            }
                            else
                            {
                                senderCB.ItemsSource = commondataList;
                            }

                        }
                        else if (dataListSource is List<ItemMstData>)
                        {
                            var itmList = new List<ItemMstData>();
                            var resultList = new List<ItemMstData>();
                            if (LoginUserOptions.AdvMasterFiltering)
                                resultList = GetItemMstDataListByItemMstDataFormat(MstTypeId.GeneralLedger, masterType, "%" + textTerm + "%", 0L);
                            else
                                resultList = GetItemMstDataListByItemMstDataFormat(MstTypeId.GeneralLedger, masterType, textTerm + "%", 0L);
                            itmList = resultList;
                            senderCB.ItemsSource = itmList;

                        }
                        else if (dataListSource is List<ReportSelectionCommonMstData>)
                        {
                            var commondataList = dataListSource as List<ReportSelectionCommonMstData>;
                            // Captures the rows the user has already ticked before the list is
                            // rebuilt, so the new search does not lose them.
                            var selectedItems = commondataList.Where(x => x.Selected.Equals(true)).ToList();
                            var resultList = new List<ReportSelectionCommonMstData>();
                            if (LoginUserOptions.AdvMasterFiltering)
                                resultList = GetReportSelectionCommonMstDataFormat(GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, "%" + textTerm + "%", parentId));
                            else
                                resultList = GetReportSelectionCommonMstDataFormat(GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, textTerm + "%", parentId));
                            if (selectedItems != null && selectedItems.Count() > 0)
                            {
                                // If a ticked "All" row exists, the ticked rows stay at the top.
                                // New results follow, skipping any whose Id is already ticked, so
                                // no row appears twice.
                                if (selectedItems.Where(x => x.Name.Equals("All")).Count() > 0)
                                {
                                    commondataList = new List<ReportSelectionCommonMstData>();
                                    commondataList.AddRange(selectedItems);
                                    foreach (var rsdata in resultList)
                                    {
                                        if (selectedItems.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                            commondataList.Add(rsdata);
                                    }
                                }
                                else
                                {
                                    commondataList = new List<ReportSelectionCommonMstData>();
                                    // With no "All" ticked, an "All" row is offered only when the
                                    // term is empty. Unticked results come next and the ticked
                                    // rows go last.
                                    if (string.IsNullOrEmpty(textTerm))
                                    {
                                        // The synthetic "All" row sets only Name; its other
                                        // members keep their default values.
                                        var rdata = new ReportSelectionCommonMstData();
                                        rdata.Name = "All";
                                        commondataList.Add(rdata);
                                    }
                                    foreach (var rsdata in resultList)
                                    {
                                        if (selectedItems.Where(x => x.Id.Equals(rsdata.Id)).Count() == 0)
                                            commondataList.Add(rsdata);
                                    }
                                    commondataList.AddRange(selectedItems);
                                }
                            }
                            else
                            {
                                // With nothing ticked, the list is the optional "All" row, shown
                                // only for an empty term, followed by every result.
                                commondataList = new List<ReportSelectionCommonMstData>();
                                if (string.IsNullOrEmpty(textTerm))
                                {
                                    var rdata = new ReportSelectionCommonMstData();
                                    rdata.Name = "All";
                                    commondataList.Add(rdata);
                                }
                                
                                commondataList.AddRange(resultList);
                            }

                            senderCB.ItemsSource = commondataList;

                        }
                        // Selecting index 0 can replace the combo's text with the first item's
                        // text, so the computed term is written back afterwards.
                        if (senderCB.HasItems)
                        {
                            senderCB.SelectedIndex = 0; // Set selection to first in drop down list
                            senderCBTextbox.Text = textTerm;
                            senderCBTextbox.SelectAll();
                            // Selects from the caret to the end, so the rest of the suggestion is
                            // highlighted after the caret. For example, "Cash" with the caret at 2
                            // gives "Csh" with the caret at 1.
                            senderCBTextbox.Select(selectionStart + 1, senderCBTextbox.Text.Length);
                            senderCBTextbox.SelectionStart = selectionStart + 1;
                            // Marking the event handled stops WPF from running its own Backspace,
                            // which would otherwise delete a second character.
                            e.Handled = true;
                        }
                        else
                        {
                            // With no matches, the combo keeps just the typed term and the caret
                            // is placed one past selectionStart.
                            senderCB.Text = textTerm;
                            senderCBTextbox.SelectionStart = selectionStart + 1;
                            e.Handled = true;
                        }
                        // The drop-down is opened whether or not any suggestions were found.
                        senderCB.IsDropDownOpen = true;
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Copies Name, Id, Group, GroupId, Code and Description from each row, one output row per
        /// input row and in the same order. A null input gives an empty list, and Selected keeps
        /// its default value, so converted rows start unticked.
        /// </summary>
        private List<ReportSelectionCommonMstData> GetReportSelectionCommonMstDataFormat(List<CommonMstData> commonMstDatalist)
        {
            var reportSelectionCommonmstData = new List<ReportSelectionCommonMstData>();
            if (commonMstDatalist != null)
            {
                foreach (var item in commonMstDatalist)
                {
                    var rData = new ReportSelectionCommonMstData();
                    rData.Name = item.Name;
                    rData.Id = item.Id;
                    rData.Group = item.Group;
                    rData.GroupId = item.GroupId;
                    rData.Code = item.Code;
                    rData.Description = item.Description;
                    reportSelectionCommonmstData.Add(rData);
                }
            }
            return reportSelectionCommonmstData;
        }

    }
}
