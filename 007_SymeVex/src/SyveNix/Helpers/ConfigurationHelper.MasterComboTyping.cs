/*
 * Fills and filters WPF combo boxes that list master records, handling four record shapes
 * (ItemMstData, CommonMstData, PartyMstData, MstType) by testing which concrete List type the
 * caller passed. When a combo loads, GetMastersListInMasterLoadedEventForAllTypes either narrows
 * the items source to the record being shown or binds a full fallback list, depending on
 * LoginUserOptions.GetProductsOnDemand. The public comboCommonMstPreviewTextInput overloads send
 * every keystroke to PartyComboBoxPreviewTextInputNew. That method queries MastersHelper with the
 * typed prefix plus a trailing '%', filters the rows again by case-insensitive StartsWith, binds
 * at most 50 and auto-completes the combo's inner TextBox. In the typing path objList only decides
 * the record shape; the rows shown come from the query.
 */
using CalroVio;
using TellaDex.Helpers;
using RalsaZa.DataModels;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using CalroVio.Enums;

namespace SyveNix.Helpers
{
    public partial struct ConfigurationHelper
    {
        /// <summary>
        /// Getting master loaded list in new config helper based on user options for all types
        /// </summary>
        public void GetMastersListInMasterLoadedEventForAllTypes(ComboBox cb, object obj, IEnumerable<object> objList, IEnumerable<object> comboBoxesItemsSourcesObjList)
        {
            // Casting objList picks one of four list shapes. obj is the record to show, and
            // comboBoxesItemsSourcesObjList is the full source bound as a fallback. Any exception
            // is caught and discarded, so the combo keeps whatever ItemsSource and selection it
            // had reached when the failure happened.
            try
            {
                //For Products and accounts and other mstType_A,G,SU,CU all transactions
                int indexPosition = 0;
                //Product
                List<ItemMstData> itemList = objList as List<ItemMstData>;
                // Product branch. When the record has a name, the combo is narrowed to that
                // record. When it has no name, the full fallback source is bound only if products
                // are not loaded on demand.
                if (itemList != null)
                {
                    ItemMstData itemData = obj as ItemMstData;
                    if (!string.IsNullOrEmpty(itemData.BaseData.Name))
                    {
                        // Finds entries already in the list with the same Id; an empty result
                        // means the record is new to the list.
                        List<ItemMstData> itemMstData = itemList.Where(x => x.BaseData.Id.Equals(itemData.BaseData.Id)).ToList();
                        if (itemMstData != null && itemMstData.Count == 0)
                        {
                            // itemList is the same reference as the caller's objList, so this Add
                            // also grows the caller's list.
                            itemList.Add(itemData);
                        }
                        else
                        {
                            //Removing same entries of same product from itemList
                            itemList = new List<ItemMstData>();
                            // Only the local variable is replaced here; the caller's list keeps
                            // all its entries, and the combo is bound to a new one-element list
                            // instead.
                            itemList.Add(itemData);
                        }
                        // Locates the shown record so the range below starts at it. In the add
                        // branch it is the element just appended, so with 120 existing items it
                        // sits at index 120; in the replace branch it is at index 0.
                        List<ItemMstData> existsItemMstData = itemList.Where(x => x.BaseData.Id.Equals(itemData.BaseData.Id)).ToList();
                        if (existsItemMstData != null && existsItemMstData.Count > 0)
                        {
                            indexPosition = itemList.IndexOf(existsItemMstData[0]);
                        }
                        // The range is capped at 50 entries counted from indexPosition. Traced:
                        // total 121 and index 120 give 121 - 120 = 1, so takeItemsCount is 1. In
                        // the replace branch 1 - 0 also gives 1. GetRange cannot run past the end,
                        // because the count comes from the remaining length.
                        int takeItemsCount = 1;
                        int totalItemsCount = itemList.Count;
                        if (totalItemsCount - indexPosition > 50)
                        {
                            takeItemsCount = 50;
                        }
                        else
                        {
                            takeItemsCount = totalItemsCount - indexPosition;
                        }
                        // Binding the range rather than the whole list keeps the combo to the
                        // shown record until typing loads more.
                        cb.ItemsSource = itemList.GetRange(indexPosition, takeItemsCount);
                        if (cb.HasItems)
                        {
                            // The record is the first entry of the range, so index 0 selects it.
                            cb.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        // With on-demand loading on, nothing is bound here, and the combo keeps
                        // its current ItemsSource.
                        if (!LoginUserOptions.GetProductsOnDemand)
                        {
                            objList = comboBoxesItemsSourcesObjList;
                            cb.ItemsSource = objList;
                        }
                    }
                }
                else
                {
                    //CommonMstData Type
                    List<CommonMstData> commonList = objList as List<CommonMstData>;
                    if (commonList != null)
                    {
                        CommonMstData commonData = obj as CommonMstData;
                        // Same narrowing as the product branch, keyed on CommonMstData.Id and
                        // Name, with a null check on the cast record.
                        if (commonData != null && !string.IsNullOrEmpty(commonData.Name))
                        {
                            List<CommonMstData> commoDataList = commonList.Where(x => x.Id.Equals(commonData.Id)).ToList();
                            if (commoDataList != null && commoDataList.Count == 0)
                            {
                                // As with products, this Add grows the caller's list because the
                                // reference is shared.
                                commonList.Add(commonData);
                            }
                            else
                            {
                                //Removing same entries of same product from commonList
                                commonList = new List<CommonMstData>();
                                commonList.Add(commonData);
                            }
                            List<CommonMstData> existsCommonMstData = commonList.Where(x => x.Id.Equals(commonData.Id)).ToList();
                            if (existsCommonMstData != null && existsCommonMstData.Count > 0)
                            {
                                indexPosition = commonList.IndexOf(existsCommonMstData[0]);
                            }
                            int takeItemsCount = 1;
                            int totalItemsCount = commonList.Count;
                            if (totalItemsCount - indexPosition > 50)
                            {
                                takeItemsCount = 50;
                            }
                            else
                            {
                                takeItemsCount = totalItemsCount - indexPosition;
                            }
                            cb.ItemsSource = commonList.GetRange(indexPosition, takeItemsCount);
                            if (cb.HasItems)
                            {
                                cb.SelectedIndex = 0;
                            }
                        }
                        else
                        {
                            // Without on-demand loading, the full source is always bound.
                            if (!LoginUserOptions.GetProductsOnDemand)
                            {
                                objList = comboBoxesItemsSourcesObjList;
                                cb.ItemsSource = objList;
                            }
                            else
                            {
                                //If user options are on for loading all accounts on demand, automatically it loads cost_categories and cost_centres dates from config helpers
                                //So cost_category and cost_centre are not typeId 1119
                                List<CommonMstData> cbFiltertedList = commonList.Where(x => x.TypeId.Equals(Convert.ToInt32(MstTypeId.CREDIT_ACCOUNT))).ToList();
                                // With on-demand loading, the full source is bound only when the
                                // current list holds no entry whose TypeId equals
                                // MstTypeId.CREDIT_ACCOUNT. If any such entry is present, the
                                // combo is left unchanged.
                                if (cbFiltertedList != null && cbFiltertedList.Count == 0)
                                {
                                    objList = comboBoxesItemsSourcesObjList;
                                    cb.ItemsSource = objList;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached only when objList is neither a product nor a common list. Party
                        // records match on BaseData.Id and are tested for a name on BaseData.Name.
                        List<PartyMstData> partyList = objList as List<PartyMstData>;
                        if (partyList != null)
                        {
                            //Account
                            PartyMstData partyData = obj as PartyMstData;
                            if (partyData != null && !string.IsNullOrEmpty(partyData.BaseData.Name))
                            {
                                List<PartyMstData> partyMstData = partyList.Where(x => x.BaseData.Id.Equals(partyData.BaseData.Id)).ToList();
                                if (partyMstData != null && partyMstData.Count == 0)
                                {
                                    // This Add also reaches the caller's list through the shared
                                    // reference.
                                    partyList.Add(partyData);
                                }
                                else
                                {
                                    //Removing same entries of same product from partyList
                                    partyList = new List<PartyMstData>();
                                    partyList.Add(partyData);
                                }
                                List<PartyMstData> existsPartyMstData = partyList.Where(x => x.BaseData.Id.Equals(partyData.BaseData.Id)).ToList();
                                if (existsPartyMstData != null && existsPartyMstData.Count > 0)
                                {
                                    indexPosition = partyList.IndexOf(existsPartyMstData[0]);
                                }
                                int takeItemsCount = 1;
                                int totalItemsCount = partyList.Count;
                                if (totalItemsCount - indexPosition > 50)
                                {
                                    takeItemsCount = 50;
                                }
                                else
                                {
                                    takeItemsCount = totalItemsCount - indexPosition;
                                }
                                cb.ItemsSource = partyList.GetRange(indexPosition, takeItemsCount);
                                if (cb.HasItems)
                                {
                                    cb.SelectedIndex = 0;
                                }
                            }
                            else
                            {
                                if (!LoginUserOptions.GetProductsOnDemand)
                                {
                                    objList = comboBoxesItemsSourcesObjList;
                                    cb.ItemsSource = objList;
                                }
                                else
                                {
                                    //If user options are on for loading all accounts on demand, automatically it loads cost_categories and cost_centres from config helpers
                                    //So cost_category and cost_centre are not typeId 1119
                                    List<PartyMstData> cbFiltertedList = partyList.Where(x => x.BaseData.TypeId.Equals(Convert.ToInt32(MstTypeId.CREDIT_ACCOUNT))).ToList();
                                    // Same fallback rule as the common branch, but tested on
                                    // BaseData.TypeId.
                                    if (cbFiltertedList != null && cbFiltertedList.Count == 0)
                                    {
                                        objList = comboBoxesItemsSourcesObjList;
                                        cb.ItemsSource = objList;
                                    }
                                }
                            }
                        }
                        // This test is not an else of the party branch, and objList may already
                        // have been replaced by the fallback source in the assignments above. The
                        // cast therefore tests whichever list objList now holds.
                        List<MstType> mstList = objList as List<MstType>;
                        if (mstList != null)
                        {
                            MstType mstTypeData = obj as MstType;
                            if (mstTypeData != null && !string.IsNullOrEmpty(mstTypeData.Name))
                            {
                                List<MstType> mstListData = mstList.Where(x => x.Id.Equals(mstTypeData.Id)).ToList();
                                if (mstListData != null && mstListData.Count == 0)
                                {
                                    mstList.Add(mstTypeData);
                                }
                                else
                                {
                                    //Removing same entries of same product from partyList
                                    mstList = new List<MstType>();
                                    mstList.Add(mstTypeData);
                                }
                                List<MstType> existsMstTypeData = mstList.Where(x => x.Id.Equals(mstTypeData.Id)).ToList();
                                if (existsMstTypeData != null && existsMstTypeData.Count > 0)
                                {
                                    indexPosition = mstList.IndexOf(existsMstTypeData[0]);
                                }
                                int takeItemsCount = 1;
                                int totalItemsCount = mstList.Count;
                                if (totalItemsCount - indexPosition > 50)
                                {
                                    takeItemsCount = 50;
                                }
                                else
                                {
                                    takeItemsCount = totalItemsCount - indexPosition;
                                }
                                cb.ItemsSource = mstList.GetRange(indexPosition, takeItemsCount);
                                if (cb.HasItems)
                                {
                                    cb.SelectedIndex = 0;
                                }
                            }
                            else
                            {
                                // For MstType lists, on-demand loading skips the fallback
                                // outright, with no credit-account check.
                                if (!LoginUserOptions.GetProductsOnDemand)
                                {
                                    objList = comboBoxesItemsSourcesObjList;
                                    cb.ItemsSource = objList;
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

        public void comboCommonMstPreviewTextInput(CalroVio.Enums.MstTypeId mstType, ComboBox senderCB, TextCompositionEventArgs e, IEnumerable<object> objList, MasterType masterType)
        {
            // Public entry for a single master type. The private overload wraps the type into a
            // one-element id list.
            PartyComboBoxPreviewTextInputNew(mstType, senderCB, e, objList, masterType);
        }

        public void comboCommonMstPreviewTextInput(List<int> typeIdList, ComboBox senderCB, TextCompositionEventArgs e, IEnumerable<object> objList, MasterType masterType)
        {
            // Public entry for several type ids at once; they are forwarded unchanged.
            PartyComboBoxPreviewTextInputNew(typeIdList, senderCB, e, objList, masterType);
        }

        private void PartyComboBoxPreviewTextInputNew(CalroVio.Enums.MstTypeId mstType, ComboBox senderCB, TextCompositionEventArgs e, IEnumerable<object> objList, MasterType masterType)
        {
            // Converts the enum to its int value so both entry points end in the list-based
            // handler.
            List<int> mstTypeList = new List<int>();
            mstTypeList.Add(Convert.ToInt32(mstType));
            PartyComboBoxPreviewTextInputNew(mstTypeList, senderCB, e, objList, masterType);
        }

        /// <summary>
        /// Handles one PreviewTextInput event of an editable combo. It builds the prefix from the
        /// inner TextBox text, the caret position and the typed character, then fetches rows for
        /// that prefix plus '%'. It binds up to 50 case-insensitive prefix matches, selects the
        /// first and writes its text back with the untyped tail selected. Setting e.Handled keeps
        /// the TextBox from inserting the character a second time. Exceptions are caught and
        /// discarded.
        /// </summary>
        private void PartyComboBoxPreviewTextInputNew(List<int> typeIdList, ComboBox senderCB, TextCompositionEventArgs e, IEnumerable<object> objList, MasterType masterType)
        {
            try
            {
                // A carriage return (Enter) skips all of this and is left to the control.
                if (e.Text != "\r")
                {
                    bool firstTimeValidation = false;
                    string text = string.Empty;
                    text += e.Text;
                    // The editable part of the combo is its templated TextBox. If none is found,
                    // or the event carries no text, the keystroke gets normal handling.
                    TextBox txtBox = DataGridHelper.GetVisualChild<TextBox>(senderCB);
                    if (txtBox != null && !string.IsNullOrEmpty(e.Text))
                    {
                        string existText = txtBox.Text;
                        // For a single typed character this is the empty string, so the comparison
                        // below holds only when the TextBox is empty: the first-character case.
                        // Example: the box is empty and the user types "a"; "" equals "", and the
                        // query runs for "a%".
                        string textExceptLastChar = text.Remove(text.Length - 1).ToString();
                        int selectionPosition = txtBox.SelectionStart;
                        if (textExceptLastChar == existText)
                        {
                            List<PartyMstData> itemMstData = objList as List<PartyMstData>;
                            if (itemMstData != null)
                            {
                                itemMstData = new List<PartyMstData>();
                                MastersHelper helper = new MastersHelper();
                                // Party rows come straight from MastersHelper, and the empty list
                                // created just above is discarded.
                                itemMstData = helper.GetPartyMstListWithProperties(typeIdList, masterType, text + "%");
                                senderCB.ItemsSource = itemMstData.Where(x => x.BaseData.Name.StartsWith(text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                            }
                            else
                            {
                                List<MstType> itemMstData1 = objList as List<MstType>;
                                if (itemMstData1 != null)
                                {
                                    // MstType rows come from the local wrapper with parent id 0.
                                    itemMstData1 = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, text + "%", 0);
                                    senderCB.ItemsSource = itemMstData1.Where(x => x.Name.StartsWith(text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                }
                                else
                                {
                                    List<CommonMstData> itemMstData2 = objList as List<CommonMstData>;
                                    if (itemMstData2 != null)
                                    {
                                        itemMstData2 = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, text + "%", 0);
                                        if (masterType.Equals(MasterType.ER))
                                        {
                                            // For MasterType.ER the match is on VoucherSeriesText
                                            // instead of Name.
                                            senderCB.ItemsSource = itemMstData2.Where(x => x.VoucherSeriesText.StartsWith(text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                        }
                                        else
                                        {
                                            senderCB.ItemsSource = itemMstData2.Where(x => x.Name.StartsWith(text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                        }
                                    }
                                }
                            }
                            // Auto-complete step. The box receives the first match's text, the
                            // range from index 1 onward is selected so the next keystroke
                            // overwrites the suggested tail, and the selection start moves past
                            // the typed character. For "a" and a record named "Apple", the box
                            // shows "Apple" with "pple" selected.
                            if (senderCB.HasItems)
                            {
                                senderCB.SelectedIndex = 0;
                                txtBox.Text = senderCB.Text.Trim();
                                txtBox.SelectAll();
                                txtBox.Select(1, txtBox.Text.Length);  // Select from character index 1 to the end
                                txtBox.SelectionStart = selectionPosition + 1;
                                e.Handled = true;
                                // Marks the first-character case so the selection from index 1 is
                                // applied again after the drop-down opens.
                                firstTimeValidation = true;
                            }
                        }
                        else
                        {
                            // From here on the prefix is built from existText and e.Text, not from
                            // text.
                            text = string.Empty;

                            //When selected a character in text box and trying to type a character, then it should be concatenated with remaining text
                            if (selectionPosition < existText.Length)
                            {
                                string newText = existText.Remove(selectionPosition);

                                List<PartyMstData> itemMstData = objList as List<PartyMstData>;
                                if (itemMstData != null)
                                {
                                    itemMstData = new List<PartyMstData>();
                                    MastersHelper helper = new MastersHelper();
                                    itemMstData = helper.GetPartyMstListWithProperties(typeIdList, masterType, newText + e.Text + "%");
                                    senderCB.ItemsSource = itemMstData.Where(x => x.BaseData.Name.StartsWith(newText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                }
                                else
                                {
                                    List<MstType> itemMstData1 = objList as List<MstType>;
                                    if (itemMstData1 != null)
                                    {
                                        itemMstData1 = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, newText + e.Text + "%", 0);
                                        senderCB.ItemsSource = itemMstData1.Where(x => x.Name.StartsWith(newText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                    }
                                    else
                                    {
                                        List<CommonMstData> itemMstData2 = objList as List<CommonMstData>;
                                        if (itemMstData2 != null)
                                        {
                                            itemMstData2 = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, newText + e.Text + "%", 0);
                                            if (masterType.Equals(MasterType.ER))
                                            {
                                                senderCB.ItemsSource = itemMstData2.Where(x => x.VoucherSeriesText.StartsWith(newText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                            }
                                            else
                                            {
                                                senderCB.ItemsSource = itemMstData2.Where(x => x.Name.StartsWith(newText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                            }
                                        }
                                    }
                                }
                                if (senderCB.HasItems)
                                {
                                    senderCB.SelectedIndex = 0;
                                    txtBox.Text = senderCB.Text.Trim();
                                    txtBox.SelectAll();
                                    // The selection starts after the typed character, so "Car"
                                    // matching "Cargo" leaves "go" selected.
                                    txtBox.Select(selectionPosition + 1, txtBox.Text.Length);
                                    txtBox.SelectionStart = selectionPosition + 1;
                                    e.Handled = true;
                                    // Only when the caret was at 0, so the prefix is just the
                                    // typed character, is the index-1 selection applied again
                                    // below.
                                    if ((newText + e.Text).Length == 1)
                                    {
                                        firstTimeValidation = true;
                                    }
                                }
                                else
                                {
                                    //If character is last character
                                    if (selectionPosition + 1 == existText.Length)
                                    {
                                        string lastChar = existText[existText.Length - 1].ToString();
                                        if (e.Text != lastChar)
                                        {
                                            senderCB.Text = newText + e.Text;
                                            txtBox.SelectionStart = selectionPosition + 1;
                                            e.Handled = true;
                                        }
                                    }
                                    else
                                    {
                                        // This is existText up to and including the character at
                                        // the caret, so its last character is the one the typed
                                        // character would replace. Example: "Cash", caret 1,
                                        // typing "a" equals existText[1] and nothing changes;
                                        // typing "o" sets the text to "Co" with the caret at 2.
                                        string lastChar = existText.Remove(selectionPosition + 1);
                                        if (lastChar[lastChar.Length - 1].ToString() != e.Text)
                                        {
                                            senderCB.Text = newText + e.Text;
                                            txtBox.SelectionStart = selectionPosition + 1;
                                            e.Handled = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The caret is at the end, so the prefix is the whole current text
                                // plus the typed character.
                                List<PartyMstData> itemMstData = objList as List<PartyMstData>;
                                if (itemMstData != null)
                                {
                                    itemMstData = new List<PartyMstData>();
                                    MastersHelper helper = new MastersHelper();
                                    itemMstData = helper.GetPartyMstListWithProperties(typeIdList, masterType, existText + e.Text + "%");
                                    senderCB.ItemsSource = itemMstData.Where(x => x.BaseData.Name.StartsWith(existText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                }
                                else
                                {
                                    List<MstType> itemMstData1 = objList as List<MstType>;
                                    if (itemMstData1 != null)
                                    {
                                        itemMstData1 = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, existText + e.Text + "%", 0);
                                        senderCB.ItemsSource = itemMstData1.Where(x => x.Name.StartsWith(existText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                    }
                                    else
                                    {
                                        List<CommonMstData> itemMstData2 = objList as List<CommonMstData>;
                                        if (itemMstData2 != null)
                                        {
                                            itemMstData2 = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, existText + e.Text + "%", 0);
                                            if (masterType.Equals(MasterType.ER))
                                            {
                                                senderCB.ItemsSource = itemMstData2.Where(x => x.VoucherSeriesText.StartsWith(existText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                            }
                                            else
                                            {
                                                senderCB.ItemsSource = itemMstData2.Where(x => x.Name.StartsWith(existText + e.Text, StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                            }
                                        }
                                    }
                                }
                                // The selection again starts just after the typed character,
                                // leaving the suggested tail selected.
                                if (senderCB.HasItems)
                                {
                                    senderCB.SelectedIndex = 0;
                                    txtBox.Text = senderCB.Text.Trim();
                                    txtBox.SelectAll();
                                    txtBox.Select(selectionPosition + 1, txtBox.Text.Length);
                                    txtBox.SelectionStart = selectionPosition + 1;
                                    e.Handled = true;
                                }
                                else
                                {
                                    // With no match the typed character is still appended by hand
                                    // and the keystroke marked handled, so the box shows what was
                                    // typed even though the list is empty.
                                    senderCB.Text = existText + e.Text;
                                    txtBox.SelectionStart = selectionPosition + 1;
                                    e.Handled = true;
                                }
                            }
                        }
                        // The drop-down opens on every keystroke that reached this point, whether
                        // or not matches were found.
                        senderCB.IsDropDownOpen = true;
                        if (firstTimeValidation)
                        {
                            // Applies the index-1 selection again after the drop-down is opened,
                            // for the first-character cases marked above.
                            txtBox.Select(1, txtBox.Text.Length);  // Select from character index 1 to the end
                            txtBox.SelectionStart = 1;
                            firstTimeValidation = false;
                        }
                    }
                }
            }
            catch { }
        }

        private List<CommonMstData> GetItemMstDataListByCommonMstDataFormat(MstTypeId mstType, MasterType productType, string text, long parentId)
        {
            // Single-type overload: wraps the type id into a one-element list for the list-based
            // version.
            List<int> mstTypeList = new List<int>();
            mstTypeList.Add(Convert.ToInt32(mstType));
            return GetItemMstDataListByCommonMstDataFormat(mstTypeList, productType, text, parentId);
        }

        private List<CommonMstData> GetItemMstDataListByCommonMstDataFormat(List<int> mstTypeList, MasterType productType, string text, long parentId)
        {
            // A new MastersHelper is created on each call, so each keystroke that queries common
            // rows builds one. The helper's result is returned as given.
            List<CommonMstData> itemMstDataList = new List<CommonMstData>();
            MastersHelper helper = new MastersHelper();
            return helper.GetCommonMasterListInCommonMstDataFormat(mstTypeList, productType, text, parentId);
        }

        private List<MstType> GetItemMstDataListByMstTypeDataFormat(List<int> mstTypeList, MasterType productType, string text, long parentId)
        {
            List<MstType> itemMstDataList = new List<MstType>();
            // MstType-shaped rows are fetched from MastersHelper with the type ids, master type
            // and pattern, and returned as given.
            MastersHelper helper = new MastersHelper();
            return helper.GetCommonMasterListInMstTypeDataFormat(mstTypeList, productType, text);
        }
    }
}
