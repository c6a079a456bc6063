/*
 * Runs type-ahead filtering for WPF ComboBoxes that list master data. On each typed character or
 * Backspace, the handlers build a search pattern from the text in the combo's inner TextBox. They
 * fetch a new list of the same element type as the list passed in and set it as ItemsSource, then
 * select the first item, open the drop-down and place the caret and selection. The key-down and
 * text-input handlers write the text themselves and mark the event handled, while the Enter key-up
 * handler copies the chosen item's name into the box. LoginUserOptions.AdvMasterFiltering is read
 * on every call and switches between a pattern wrapped in % and one with only a trailing %. All
 * three handlers swallow any exception through an empty catch.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using CalroVio.Enums;
using TellaDex.Helpers;

using RalsaZa.DataModels;
using CalveRel.Constants;
using System.Collections.Generic;
using System.Linq;
using System;
using FI_SessionLib.Constants;

namespace SyveNix.Helpers
{
    public partial struct ConfigurationHelper
    {
        /// <summary>
        /// Puts the single type id into a one-element list and calls the list overload, passing
        /// text and parentId through unchanged.
        /// </summary>
        private List<MstType> GetItemMstDataListByMstTypeDataFormat(Enums.MstTypeId mstType, Enums.MasterType productType,
            string text,
            long parentId)
        {

            List<int> typeIdList = new List<int>();
            typeIdList.Add(Convert.ToInt32(mstType));

            return GetItemMstDataListByMstTypeDataFormat(typeIdList, productType, text, parentId);
        }

        /// <summary>
        /// Creates a new MstListHelper on each call and returns its GetMasterId result, so nothing
        /// is cached on this struct.
        /// </summary>
        public long GetMasterId()
        {
            MstListHelper mstListHelper = new MstListHelper();
            return mstListHelper.GetMasterId();
        }

        /// <summary>
        /// Get columns header star label
        /// </summary>
        private Label GetStarLableForRequiredColumn(DataGridColumn dgBodyColumn, WrapPanel starWrapPanel)
        {
            // LoadContent builds a new copy of the template's visual tree on every call, so the
            // binding read below comes from that copy and not from the header shown on screen.
            DataTemplate headerTemplate = dgBodyColumn.HeaderTemplate;

            if (headerTemplate != null)
            {
                WrapPanel templateWrapPanel = headerTemplate.LoadContent() as WrapPanel;

                if (templateWrapPanel != null)
                {
                    // Child index 1 is read next, so a panel with fewer than two children has no
                    // star binding and the method falls through to null.
                    if (templateWrapPanel.Children.Count > 1)
                    {
                        string bindingMember = string.Empty;

                        // Only the Visibility binding of the second child is inspected; its
                        // ElementName is the key that links this column header to a Label in
                        // starWrapPanel.
                        BindingExpression bindingExpression = (templateWrapPanel.Children[1] as TextBlock).GetBindingExpression(TextBlock.VisibilityProperty);
                        if (bindingExpression != null)
                        {
                            if (bindingExpression.ParentBinding.ElementName != null)
                            {
                                bindingMember = Convert.ToString(bindingExpression.ParentBinding.ElementName);

                                // Children of starWrapPanel that are not Labels are skipped by
                                // OfType, so only Labels can be returned.
                                List<Label> starLabelList = starWrapPanel.Children.OfType<Label>().ToList();

                                if (starLabelList != null && starLabelList.Count > 0)
                                {
                                    // Names are matched with ordinal Equals; if several Labels
                                    // share the name, the first in child order is returned.
                                    List<Label> starLableFiltered = starLabelList.Where(x => x.Name.Equals(bindingMember)).ToList();
                                    if (starLableFiltered != null && starLableFiltered.Count > 0)
                                    {
                                        return starLableFiltered[0];
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reached when any link in the chain is missing: no template, no WrapPanel, too few
            // children, no binding, no ElementName or no Label with that name.
            return null;
        }

        /// <summary>
        /// Dynamic combobox DropDown open with automatically match
        /// </summary>
        public void MasterComboBoxPreviewTextInputNewForAuto(Enums.MstTypeId mstType, ComboBox senderCB, TextCompositionEventArgs e, IEnumerable<object> objList, Enums.MasterType productType,
            long parentId)
        {
            // tempText holds only the characters of this input event, not the box's full text,
            // which is read separately from the TextBox.
            string tempText;
            // Any exception raised inside is swallowed by the empty catch at the end, and the
            // event then stays unhandled unless Handled was already set.
            try
            {
                // Enter arrives as "\r" and is ignored here, leaving it to the key-up handler that
                // commits the selected item's name.
                if (e.Text != "\r")
                {
                    bool isTextInput;
                    isTextInput = false;
                    tempText = string.Empty;

                    // Because tempText was just set to empty, it equals e.Text after this line.
                    tempText += e.Text;

                    // Finds the editable TextBox inside the combo's template; if there is none, or
                    // the input is empty, nothing is changed.
                    TextBox tb = DataGridHelper.GetVisualChild<TextBox>(senderCB);

                    if (tb != null && !string.IsNullOrEmpty(e.Text))
                    {
                        string existText = tb.Text;
                        // currentText is e.Text minus its last character, so for a single typed
                        // character it is empty, and the test below is true only when the box is
                        // empty. Example: empty box, typing "a": currentText "" equals existText
                        // "", so the first branch searches for "a" alone.
                        string currentText = tempText.Remove(tempText.Length - 1).ToString();


                        // Caret position before the new character goes in; every caret placement
                        // below is this value plus one.
                        int selectIndex = tb.SelectionStart;

                        if (currentText == existText)
                        {
                            // The runtime type of objList decides which fetch runs and what
                            // element type the new ItemsSource has. objList itself is only tested
                            // for its type and never changed. If it is none of the three list
                            // types, ItemsSource is left as it was.
                            List<ItemMstData> itemMstList = objList as List<ItemMstData>;

                            if (itemMstList != null)
                            {
                                itemMstList = new List<ItemMstData>();
                                List<ItemMstData> tempItemMstList = new List<ItemMstData>();

                                if (LoginUserOptions.AdvMasterFiltering)
                                {
                                    // With AdvMasterFiltering the typed text gets % on both sides,
                                    // otherwise only a trailing %; typing "a" gives "%a%" or "a%".
                                    tempItemMstList = GetItemMstDataListByItemMstDataFormat(mstType, productType, "%" + tempText + "%", parentId);
                                }
                                else
                                {
                                    tempItemMstList = GetItemMstDataListByItemMstDataFormat(mstType, productType, tempText + "%", parentId);
                                }

                                itemMstList = tempItemMstList;

                                senderCB.ItemsSource = itemMstList;
                            }
                            else
                            {
                                List<MstType> mstTypeList = objList as List<MstType>;

                                if (mstTypeList != null)
                                {
                                    List<MstType> tempMstTypeList = new List<MstType>();

                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        // Goes through the single-id overload above, which wraps
                                        // mstType in a list.
                                        tempMstTypeList = GetItemMstDataListByMstTypeDataFormat(mstType, productType, "%" + tempText + "%", parentId);
                                    }
                                    else
                                    {
                                        tempMstTypeList = GetItemMstDataListByMstTypeDataFormat(mstType, productType, tempText + "%",
                                        parentId);
                                    }

                                    mstTypeList = tempMstTypeList;

                                    senderCB.ItemsSource = mstTypeList;
                                }
                                else
                                {
                                    List<CommonMstData> mstTypeList1 = objList as List<CommonMstData>;

                                    List<CommonMstData> tempmstTypeList1 = new List<CommonMstData>();
                                    if (mstTypeList1 != null)
                                    {
                                        if (LoginUserOptions.AdvMasterFiltering)
                                        {
                                            tempmstTypeList1 = GetItemMstDataListByCommonMstDataFormat(mstType, productType, "%" + tempText + "%",
                                                parentId);
                                        }
                                        else
                                        {
                                            tempmstTypeList1 = GetItemMstDataListByCommonMstDataFormat(mstType, productType, tempText + "%",
                                                parentId);
                                        }

                                        mstTypeList1 = tempmstTypeList1;

                                        // For InvPayment the fetched rows are narrowed again in
                                        // memory to those whose VoucherSeriesText starts with the
                                        // typed text, ignoring case under the current culture. At
                                        // most 50 are kept, and Take is deferred, so ItemsSource
                                        // gets a lazy sequence over the filtered list.
                                        if (productType.Equals(Enums.MasterType.InvPayment))
                                        {
                                            senderCB.ItemsSource = mstTypeList1.Where(x => x.VoucherSeriesText.StartsWith(tempText,
                                                StringComparison.CurrentCultureIgnoreCase))
                                            .ToList()
                                            .Take(50);
                                        }
                                        else
                                        {
                                            senderCB.ItemsSource = mstTypeList1;
                                        }
                                    }
                                }
                            }

                            // With at least one match the first item is selected. The box shows
                            // the typed text in advanced mode, or otherwise the combo's Text after
                            // that selection, so non-advanced mode fills the box with the first
                            // match.
                            if (senderCB.HasItems)
                            {
                                senderCB.SelectedIndex = 0;

                                if (LoginUserOptions.AdvMasterFiltering)
                                {
                                    tb.Text = tempText.Trim();
                                }
                                else
                                {
                                    tb.Text = senderCB.Text.Trim();
                                }

                                tb.SelectAll();
                                // Highlights from the second character to the end, so the next
                                // keystroke replaces the filled-in tail instead of appending to
                                // it.
                                tb.Select(1, tb.Text.Length);
                                tb.SelectionStart = selectIndex + 1;
                                // Marked handled because the text was already written above;
                                // letting the TextBox insert e.Text too would add the character
                                // twice.
                                e.Handled = true;
                                // Asks for the selection to be set again after the drop-down
                                // opens, at the end of this method.
                                isTextInput = true;
                            }
                        }
                        else
                        {
                            // The box already has text, so tempText is cleared and the searches
                            // below are built from the box text and e.Text instead.
                            tempText = string.Empty;

                            // The caret is inside the text, so only the part before the caret plus
                            // the typed character is searched, and the part after the caret is
                            // dropped. Example: existText "abcd", caret 2, typed "x": filterText
                            // "ab", search "abx%" or "%abx%".
                            if (selectIndex < existText.Length)
                            {
                                string filterText = existText.Remove(selectIndex);

                                List<ItemMstData> itemMstList = objList as List<ItemMstData>;

                                if (itemMstList != null)
                                {
                                    itemMstList = new List<ItemMstData>();

                                    List<ItemMstData> tempItemMstList = new List<ItemMstData>();

                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        tempItemMstList = GetItemMstDataListByItemMstDataFormat(mstType, productType, "%" + filterText + e.Text + "%",
                                        parentId);
                                    }
                                    else
                                    {
                                        tempItemMstList = GetItemMstDataListByItemMstDataFormat(mstType, productType, filterText + e.Text + "%",
                                        parentId);
                                    }

                                    itemMstList = tempItemMstList;

                                    senderCB.ItemsSource = itemMstList;
                                }
                                else
                                {
                                    List<MstType> mstTypeList = objList as List<MstType>;

                                    if (mstTypeList != null)
                                    {
                                        List<MstType> tempMstTypeList = new List<MstType>();

                                        if (LoginUserOptions.AdvMasterFiltering)
                                        {
                                            tempMstTypeList = GetItemMstDataListByMstTypeDataFormat(mstType, productType, "%" + filterText +
                                            e.Text + "%", parentId);
                                        }
                                        else
                                        {
                                            tempMstTypeList = GetItemMstDataListByMstTypeDataFormat(mstType, productType,
                                            filterText + e.Text + "%", parentId);
                                        }

                                        mstTypeList = tempMstTypeList;

                                        senderCB.ItemsSource = mstTypeList;
                                    }
                                    else
                                    {
                                        List<CommonMstData> mstTypeList1 = objList as List<CommonMstData>;

                                        List<CommonMstData> tempmstTypeList1 = new List<CommonMstData>();
                                        if (mstTypeList1 != null)
                                        {
                                            if (LoginUserOptions.AdvMasterFiltering)
                                            {
                                                tempmstTypeList1 = GetItemMstDataListByCommonMstDataFormat(mstType, productType,
                                                    "%" + filterText + e.Text + "%", parentId);
                                            }
                                            else
                                            {
                                                tempmstTypeList1 = GetItemMstDataListByCommonMstDataFormat(mstType, productType,
                                                    filterText + e.Text + "%", parentId);
                                            }

                                            mstTypeList1 = tempmstTypeList1;

                                            if (productType.Equals(Enums.MasterType.InvPayment))
                                            {
                                                // Same InvPayment voucher-series prefix filter and
                                                // cap of 50, using the text before the caret plus
                                                // the typed character.
                                                senderCB.ItemsSource = mstTypeList1.Where(x => x.VoucherSeriesText.StartsWith(filterText + e.Text,
                                                    StringComparison.CurrentCultureIgnoreCase))
                                                .ToList()
                                                .Take(50);
                                            }
                                            else
                                            {
                                                senderCB.ItemsSource = mstTypeList1;
                                            }
                                        }
                                    }
                                }

                                if (senderCB.HasItems)
                                {
                                    senderCB.SelectedIndex = 0;

                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        // In advanced mode the box keeps only the text up to and
                                        // including the new character, so any tail after the old
                                        // caret is discarded.
                                        tb.Text = filterText + e.Text;
                                    }
                                    else
                                    {
                                        tb.Text = senderCB.Text.Trim();
                                    }

                                    tb.SelectAll();
                                    // Selects from just after the inserted character to the end
                                    // and leaves the caret one past the old position.
                                    tb.Select(selectIndex + 1, tb.Text.Length);
                                    tb.SelectionStart = selectIndex + 1;
                                    e.Handled = true;

                                    // The combined text has one character only when the caret was
                                    // at 0; only then is the selection set again after the
                                    // drop-down opens.
                                    if ((filterText + e.Text).Length == 1)
                                    {
                                        isTextInput = true;
                                    }
                                }
                                else
                                {
                                    // Nothing matched and the caret is inside the text. The typed
                                    // character is written and the event handled only when it
                                    // differs from the character right after the caret; when they
                                    // are equal the event stays unhandled and the TextBox inserts
                                    // it normally. This branch covers a caret just before the last
                                    // character.
                                    if (selectIndex + 1 == existText.Length)
                                    {
                                        // The character right after the caret is here the last
                                        // one; for "abcd" with caret 3 it is "d".
                                        string existTextItem = existText[existText.Length - 1].ToString();

                                        if (e.Text != existTextItem)
                                        {
                                            if (LoginUserOptions.AdvMasterFiltering)
                                            {
                                                tb.Text = filterText + e.Text;
                                            }
                                            else
                                            {
                                                tb.Text = senderCB.Text.Trim();
                                            }

                                            tb.SelectionStart = selectIndex + 1;
                                            e.Handled = true;
                                        }
                                    }
                                    else
                                    {
                                        // existText cut after selectIndex + 1 ends with the
                                        // character right after the caret. For "abcd" with caret 1
                                        // this gives "ab", and "b" is compared with the typed
                                        // character.
                                        string tempString = existText.Remove(selectIndex + 1);

                                        if (tempString[tempString.Length - 1].ToString() != e.Text)
                                        {
                                            if (LoginUserOptions.AdvMasterFiltering)
                                            {
                                                tb.Text = filterText + e.Text;
                                            }
                                            else
                                            {
                                                tb.Text = senderCB.Text.Trim();
                                            }

                                            tb.SelectionStart = selectIndex + 1;
                                            e.Handled = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The caret is at the end, so the whole box text plus the typed
                                // character is searched; "ab" then "c" gives "abc%" or "%abc%".
                                List<ItemMstData> itemMstList = objList as List<ItemMstData>;

                                if (itemMstList != null)
                                {
                                    itemMstList = new List<ItemMstData>();

                                    List<ItemMstData> tempItemMstList = new List<ItemMstData>();

                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        tempItemMstList = GetItemMstDataListByItemMstDataFormat(mstType, productType, "%" + existText + e.Text + "%",
                                        parentId);
                                    }
                                    else
                                    {
                                        tempItemMstList = GetItemMstDataListByItemMstDataFormat(mstType, productType, existText + e.Text + "%",
                                        parentId);
                                    }

                                    itemMstList = tempItemMstList;

                                    senderCB.ItemsSource = itemMstList;
                                }
                                else
                                {
                                    List<MstType> mstTypeList = objList as List<MstType>;

                                    if (mstTypeList != null)
                                    {
                                        List<MstType> tempMstTypeList = new List<MstType>();

                                        if (LoginUserOptions.AdvMasterFiltering)
                                        {
                                            tempMstTypeList = GetItemMstDataListByMstTypeDataFormat(mstType, productType, "%" + existText +
                                            e.Text + "%", parentId);
                                        }
                                        else
                                        {
                                            tempMstTypeList = GetItemMstDataListByMstTypeDataFormat(mstType, productType,
                                            existText + e.Text + "%", parentId);
                                        }

                                        mstTypeList = tempMstTypeList;

                                        senderCB.ItemsSource = mstTypeList;
                                    }
                                    else
                                    {
                                        List<CommonMstData> mstTypeList1 = objList as List<CommonMstData>;

                                        List<CommonMstData> tempmstTypeList1 = new List<CommonMstData>();
                                        if (mstTypeList1 != null)
                                        {
                                            if (LoginUserOptions.AdvMasterFiltering)
                                            {
                                                tempmstTypeList1 = GetItemMstDataListByCommonMstDataFormat(mstType, productType,
                                                    "%" + existText + e.Text + "%", parentId);
                                            }
                                            else
                                            {
                                                tempmstTypeList1 = GetItemMstDataListByCommonMstDataFormat(mstType, productType,
                                                    existText + e.Text + "%", parentId);
                                            }

                                            mstTypeList1 = tempmstTypeList1;

                                            if (productType.Equals(Enums.MasterType.InvPayment))
                                            {
                                                // Same InvPayment prefix filter and cap of 50, here
                                                // on the full box text plus the new character.
                                                senderCB.ItemsSource = mstTypeList1.Where(x => x.VoucherSeriesText.StartsWith(existText + e.Text,
                                                    StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                            }
                                            else
                                            {
                                                senderCB.ItemsSource = mstTypeList1;
                                            }
                                        }
                                    }
                                }

                                if (senderCB.HasItems)
                                {
                                    senderCB.SelectedIndex = 0;

                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        tb.Text = existText + e.Text;
                                    }
                                    else
                                    {
                                        tb.Text = senderCB.Text.Trim();
                                    }

                                    tb.SelectAll();
                                    // Selects from just after the new character to the end,
                                    // matching the caret set on the next line.
                                    tb.Select(selectIndex + 1, tb.Text.Length);
                                    tb.SelectionStart = selectIndex + 1;
                                    e.Handled = true;
                                }
                                else
                                {
                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        tb.Text = existText + e.Text;
                                    }
                                    else
                                    {
                                        // Nothing matched, so the typed text is kept.
                                        tb.Text = existText + e.Text;
                                    }

                                    // Handled here as well, since the character is already in
                                    // tb.Text and the default insertion would double it.
                                    tb.SelectionStart = selectIndex + 1;
                                    e.Handled = true;
                                }
                            }
                        }

                        // The drop-down is opened after every processed character, whether or not
                        // anything matched.
                        senderCB.IsDropDownOpen = true;

                        if (isTextInput)
                        {
                            // Runs after the drop-down opens: selects from the second character
                            // onward and puts the caret after the first character.
                            tb.Select(1, tb.Text.Length);
                            tb.SelectionStart = 1;
                            isTextInput = false;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Dynamic combobox up down arrow automatically display match
        /// </summary>
        public void ComboMastersPreviewKeyDownForAuto(Enums.MstTypeId mstType,
            ComboBox senderCB, KeyEventArgs e,
            IEnumerable<object> objList,
            Enums.MasterType masterType,
            long parentId)
        {
            // Puts the single type id into a one-element list and calls the list overload below.
            List<int> typeIdList = new List<int>();
            typeIdList.Add(Convert.ToInt32(mstType));

            ComboMastersPreviewKeyDownForAuto(typeIdList, senderCB, e, objList, masterType, parentId);
        }

        public void ComboMastersPreviewKeyDownForAuto(List<int> typeIdList,
            ComboBox senderCB, KeyEventArgs e,
            IEnumerable<object> objList,
            Enums.MasterType masterType,
            long parentId)
        {
            try
            {
                // Only Backspace is processed, compared as integer key codes; every other key
                // passes through untouched.
                if (Convert.ToInt32(e.Key).Equals(Convert.ToInt32(Key.Back)))
                {
                    TextBox tb = DataGridHelper.GetVisualChild<TextBox>(senderCB);

                    string currentText = tb.Text;


                    // Caret position, or selection start, before the deletion; the caret is later
                    // set to this value plus one.
                    int selectIndex = tb.SelectionStart;

                    if (tb != null)
                    {
                        // With a selection, the text is cut at the selection start, which drops
                        // the selection and everything after it. For "Apple" with "pple" selected
                        // the result is "A"; a selection starting at 0 empties the text.
                        if (!string.IsNullOrEmpty(tb.SelectedText))
                        {
                            if (selectIndex > 0)
                            {
                                currentText = currentText.Remove(selectIndex).ToString();
                            }
                            else
                            {
                                currentText = string.Empty;
                            }
                        }
                        else
                        {
                            // With no selection the character before the caret is removed, and
                            // selectIndex is moved back so the caret lands where that character
                            // was. With the caret at 0 Remove(-1, 1) throws
                            // ArgumentOutOfRangeException, which the outer catch absorbs, and the
                            // key is then not marked handled.
                            currentText = currentText.Remove(selectIndex - 1, 1).ToString();
                            // Example: "abcd" with caret 3 gives "abd" and selectIndex 1, and the
                            // later +1 puts the caret at 2, right after "b".
                            selectIndex -= 2;
                        }

                        // The list types are tried in order: PartyMstData, MstType, CommonMstData,
                        // then ItemMstData. The party search goes through MastersHelper and
                        // ignores parentId, and ItemMstData uses
                        // GetCommonMasterListInItemMstDataFormat, a different fetch from the one
                        // the text-input handler uses.
                        List<PartyMstData> partyMstList = objList as List<PartyMstData>;

                        if (partyMstList != null)
                        {
                            partyMstList = new List<PartyMstData>();

                            MastersHelper mastersHelper = new MastersHelper();
                            List<PartyMstData> tempPartyMstList = new List<PartyMstData>();

                            if (LoginUserOptions.AdvMasterFiltering)
                            {
                                // Same pattern rule as for typed text: % on both sides with
                                // AdvMasterFiltering, otherwise only a trailing %.
                                tempPartyMstList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, "%" + currentText + "%");
                            }
                            else
                            {
                                tempPartyMstList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, currentText + "%");
                            }

                            partyMstList = tempPartyMstList;

                            senderCB.ItemsSource = partyMstList;
                        }
                        else
                        {
                            List<MstType> mstTypeList = objList as List<MstType>;

                            if (mstTypeList != null)
                            {
                                List<MstType> tempMstTypeList = new List<MstType>();

                                if (LoginUserOptions.AdvMasterFiltering)
                                {
                                    // MstType searches always pass 0 as parentId here, whatever
                                    // parentId was given.
                                    tempMstTypeList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, "%" + currentText + "%",
                                0);
                                }
                                else
                                {
                                    tempMstTypeList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, currentText + "%",
                                0);
                                }

                                mstTypeList = tempMstTypeList;

                                senderCB.ItemsSource = mstTypeList;
                            }
                            else
                            {
                                List<CommonMstData> mstStockTypeList = objList as List<CommonMstData>;

                                List<CommonMstData> tempmstStockTypeList = new List<CommonMstData>();
                                if (mstStockTypeList != null)
                                {
                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        tempmstStockTypeList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType,
                                            "%" + currentText + "%", parentId);
                                    }
                                    else
                                    {
                                        tempmstStockTypeList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType,
                                            currentText + "%", parentId);
                                    }

                                    mstStockTypeList = tempmstStockTypeList;

                                    // InvPayment results are narrowed to a case-insensitive
                                    // VoucherSeriesText prefix match and capped at 50, as in the
                                    // text-input handler.
                                    if (masterType.Equals(Enums.MasterType.InvPayment))
                                    {
                                        senderCB.ItemsSource = mstStockTypeList.Where(x => x.VoucherSeriesText.StartsWith(currentText,
                                            StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                    }
                                    else
                                    {
                                        senderCB.ItemsSource = mstStockTypeList;
                                    }
                                }
                                else
                                {

                                    List<ItemMstData> itemMstList = objList as List<ItemMstData>;

                                    if (itemMstList != null)
                                    {
                                        itemMstList = new List<ItemMstData>();
                                        List<ItemMstData> tempItemMstList = new List<ItemMstData>();

                                        MastersHelper helper = new MastersHelper();

                                        if (LoginUserOptions.AdvMasterFiltering)
                                        {
                                            tempItemMstList = helper.GetCommonMasterListInItemMstDataFormat(typeIdList, masterType, "%" + currentText + "%");
                                        }
                                        else
                                        {
                                            tempItemMstList = helper.GetCommonMasterListInItemMstDataFormat(typeIdList, masterType, currentText + "%");
                                        }

                                        itemMstList = tempItemMstList;

                                        senderCB.ItemsSource = itemMstList;
                                    }
                                }

                            }
                        }

                        // Both branches write the text themselves and mark the key handled, so the
                        // TextBox does not run its own Backspace and delete a second character.
                        if (senderCB.HasItems)
                        {
                            senderCB.SelectedIndex = 0;

                            // The box shows the edited text, not the first match's name; the part
                            // after the caret is then selected.
                            tb.Text = currentText;

                            tb.SelectAll();
                            tb.Select(selectIndex + 1, tb.Text.Length);
                            tb.SelectionStart = selectIndex + 1;
                            e.Handled = true;

                        }
                        else
                        {
                            // With no match the combo's Text is set rather than the inner
                            // TextBox's, and the caret is still placed one past selectIndex.
                            senderCB.Text = currentText;
                            tb.SelectionStart = selectIndex + 1;
                            e.Handled = true;
                        }

                        // The drop-down is opened after each Backspace, even when the new list is
                        // empty.
                        senderCB.IsDropDownOpen = true;
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Dynamic combobox final selected string automatically enters in combobox text box
        /// </summary>
        public void ComboMastersPreviewKeyUPForAuto(ComboBox senderCB, KeyEventArgs e)
        {
            try
            {
                // Acts only on Enter, which the text-input handler leaves alone; the event is
                // never marked handled here.
                if (e.Key == Key.Return)
                {
                    int selectedItemIndex = 0;
                    string composedString = string.Empty;

                    if (senderCB != null)
                    {
                        // The index is read before the box text is rewritten and applied again
                        // afterwards, so the chosen item stays selected.
                        selectedItemIndex = senderCB.SelectedIndex;

                        // The selected value is tried as party, common and item data in turn. For
                        // any other type, or no selection, composedString stays empty and the box
                        // is cleared.
                        PartyMstData party = senderCB.SelectedValue as PartyMstData;

                        if (party != null)
                        {
                            composedString = party.BaseData.Name;
                        }
                        else
                        {
                            CommonMstData commonMst = senderCB.SelectedValue as CommonMstData;

                            if (commonMst != null)
                            {
                                composedString = commonMst.Name;
                            }
                            else
                            {
                                ItemMstData itemMstData = senderCB.SelectedValue as ItemMstData;

                                if (itemMstData != null)
                                {
                                    composedString = itemMstData.BaseData.Name;
                                }
                            }
                        }

                        TextBox tb = DataGridHelper.GetVisualChild<TextBox>(senderCB);

                        if (tb != null)
                        {
                            senderCB.SelectedIndex = selectedItemIndex;

                            // The trimmed name is written and fully selected, so the next
                            // keystroke replaces the whole entry.
                            tb.Text = composedString.Trim();

                            tb.SelectAll();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        #region No Auto Filter

        /// <summary>
        /// Puts the single type id into a one-element list and calls the list overload below.
        /// </summary>
        public void ComboMastersPreviewKeyDown(Enums.MstTypeId mstType,
            ComboBox senderCB, KeyEventArgs e,
            IEnumerable<object> objList,
            Enums.MasterType masterType,
            long parentId)
        {

            List<int> typeIdList = new List<int>();
            typeIdList.Add(Convert.ToInt32(mstType));

            ComboMastersPreviewKeyDown(typeIdList, senderCB, e, objList, masterType, parentId);
        }

        public void ComboMastersPreviewKeyDown(List<int> typeIdList,
            ComboBox senderCB, KeyEventArgs e,
            IEnumerable<object> objList,
            Enums.MasterType masterType,
            long parentId)
        {
            try
            {
                // Same Backspace editing as the auto-filter version, but AdvMasterFiltering is
                // never read. The search always uses a trailing % only, and the results are then
                // filtered in memory to a case-insensitive prefix match capped at 50.
                if (Convert.ToInt32(e.Key).Equals(Convert.ToInt32(Key.Back)))
                {
                    TextBox tb = DataGridHelper.GetVisualChild<TextBox>(senderCB);

                    string currentText = tb.Text;


                    int selectIndex = tb.SelectionStart;

                    if (tb != null)
                    {
                        if (!string.IsNullOrEmpty(tb.SelectedText))
                        {
                            if (selectIndex > 0)
                            {
                                currentText = currentText.Remove(selectIndex).ToString();
                            }
                            else
                            {
                                currentText = string.Empty;
                            }
                        }
                        else
                        {
                            // With no selection the character before the caret is removed and
                            // selectIndex goes back by two, so that selectIndex + 1 later points
                            // to where that character was.
                            currentText = currentText.Remove(selectIndex - 1, 1).ToString();
                            selectIndex -= 2;
                        }

                        List<PartyMstData> partyMstList = objList as List<PartyMstData>;

                        if (partyMstList != null)
                        {
                            partyMstList = new List<PartyMstData>();

                            MastersHelper mastersHelper = new MastersHelper();
                            // Party rows are then filtered on BaseData.Name rather than on Name.
                            partyMstList = mastersHelper.GetPartyMstListWithProperties(typeIdList, masterType, currentText + "%");

                            senderCB.ItemsSource = partyMstList.Where(x => x.BaseData.Name.StartsWith(currentText,
                                StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                        }
                        else
                        {
                            List<MstType> mstTypeList = objList as List<MstType>;

                            if (mstTypeList != null)
                            {
                                // MstType searches pass 0 as parentId here too.
                                mstTypeList = GetItemMstDataListByMstTypeDataFormat(typeIdList, masterType, currentText + "%",
                                0);

                                senderCB.ItemsSource = mstTypeList.Where(x => x.Name.StartsWith(currentText,
                                    StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                            }
                            else
                            {
                                // There is no ItemMstData branch in this version. Any list type
                                // other than party, MstType or CommonMstData leaves ItemsSource
                                // unchanged, though the text and caret are still updated below.
                                List<CommonMstData> mstStockTypeList = objList as List<CommonMstData>;

                                if (mstStockTypeList != null)
                                {
                                    mstStockTypeList = GetItemMstDataListByCommonMstDataFormat(typeIdList, masterType, currentText + "%",
                                parentId);

                                    // For InvPayment the in-memory filter uses VoucherSeriesText
                                    // instead of Name.
                                    if (masterType.Equals(Enums.MasterType.InvPayment))
                                    {
                                        senderCB.ItemsSource = mstStockTypeList.Where(x => x.VoucherSeriesText.StartsWith(currentText,
                                            StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                    }
                                    else
                                    {
                                        senderCB.ItemsSource = mstStockTypeList.Where(x => x.Name.StartsWith(currentText,
                                            StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                                    }
                                }

                            }
                        }

                        // Same text, caret and Handled handling as the auto-filter version, with
                        // the box keeping the edited text.
                        if (senderCB.HasItems)
                        {
                            senderCB.SelectedIndex = 0;

                            tb.Text = currentText;
                            tb.SelectAll();
                            tb.Select(selectIndex + 1, tb.Text.Length);
                            tb.SelectionStart = selectIndex + 1;
                            e.Handled = true;

                        }
                        else
                        {
                            senderCB.Text = currentText;
                            tb.SelectionStart = selectIndex + 1;
                            e.Handled = true;
                        }

                        senderCB.IsDropDownOpen = true;
                    }
                }
            }
            catch
            {
            }

        }

        #endregion

    }
}
