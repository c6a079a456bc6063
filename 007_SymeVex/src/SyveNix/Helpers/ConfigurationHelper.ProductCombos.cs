/*
 * Drives type-ahead product search in editable WPF combo boxes. Two preview-text handlers
 * intercept each typed character. Each works out a search prefix from the caret position and the
 * text in the combo box's inner TextBox, fetches matching products, merges them into the caller's
 * ProductList by Id, and binds up to 50 entries whose names start with that prefix. When something
 * matches, the first entry is selected and the rest of its name is highlighted after the typed
 * character. The caller-owned ProductList acts as a cache that persists across keystrokes. The
 * loaded-event helper binds a window of up to 50 entries starting at a given product.
 */
using BelveLin.Helpers;
using CalroVio;
using TellaDex.Helpers;
using RalsaZa.DataModels;
using FI_SessionLib.Constants;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;
using CalroVio.Enums;
 

namespace SyveNix.Helpers 
{
    public partial struct ConfigurationHelper 
    {
        /// <summary>
        /// Invokes when entering characters in combobox after the 1st character entering.
        /// </summary>
        public void UnscrapedFinishedGoodComboBox_PreviewTextInput(ComboBox senderCB, System.Windows.Input.TextCompositionEventArgs e, List<ItemMstData> ProductList, string text, MstTypeId Type)
        {
            // Enter arrives as a carriage return and is left to default handling, so no search
            // runs and the event stays unhandled.
            if (e.Text != "\r")
            {
                bool IsFirstChar = false;
                // text is the prefix the caller tracked before this keystroke, and appending the
                // typed character gives the candidate prefix. The parameter is passed by value, so
                // the caller never sees changes made to it here.
                text = text + e.Text;
                // The editable ComboBox's text lives in a TextBox inside its template; if that
                // TextBox cannot be found, the handler does nothing.
                TextBox txtReportName = DataGridHelper.GetVisualChild<TextBox>(senderCB);
                if (txtReportName != null && !string.IsNullOrEmpty(e.Text))
                {
                    string existText = txtReportName.Text;
                    // textPrevious is the caller's prefix again. It equals the box's text only
                    // when the tracked text matches what is shown: for example, text "ab", box
                    // "ab" and typed "c" give the search prefix "abc". Otherwise the prefix is
                    // rebuilt from the caret position below.
                    string textPrevious = text.Remove(text.Length - 1).ToString();
                    // The caret is read before any text is replaced, because every selection set
                    // afterwards uses caretPosition + 1, the position just past the typed
                    // character.
                    int caretPosition = txtReportName.SelectionStart;
                    if (textPrevious == existText)
                    {
                        List<ItemMstData> nextElements = UnScrapProductsListLoadingForSearch(GetInputXEleForProductsMst(Type, text));

                        if (nextElements != null && nextElements.Count > 0)
                            foreach (ItemMstData data in nextElements)
                            {
                                // Merge by Id. A product not yet cached is appended; for one
                                // already cached, its first matching entry is removed and the
                                // fetched copy appended, so the entry is refreshed and moves to
                                // the end. ProductList is the caller's list, so these changes
                                // persist across keystrokes.
                                List<ItemMstData> list = ProductList.Where(x => x.BaseData.Id.Equals(data.BaseData.Id)).ToList();
                                if (list != null && list.Count == 0)
                                {
                                    ProductList.Add(data);
                                }
                                else
                                {
                                    ProductList.Remove(list[0]);
                                    ProductList.Add(data);
                                }
                            }
                        // Only cached products whose names start with the prefix, ignoring case
                        // under the current culture, are bound, in list order and capped at 50.
                        senderCB.ItemsSource = ProductList.Where(x => x.BaseData.Name.StartsWith(text, System.StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                        if (senderCB.HasItems)
                        {
                            // Selecting the first match puts its full name into the combo box. The
                            // TextBox then gets that name with everything after the typed
                            // character selected: typing "c" at caret 2 in "ab" with match "Abcd"
                            // highlights "d". Handled stops WPF from inserting the character a
                            // second time.
                            senderCB.SelectedIndex = 0;
                            txtReportName.Text = senderCB.Text.Trim();
                            txtReportName.SelectAll();
                            txtReportName.Select(caretPosition + 1, txtReportName.Text.Length);
                            txtReportName.SelectionStart = (caretPosition + 1);
                            e.Handled = true;
                            // Remembered so that, once the drop-down is open, the selection can be
                            // reset to start after the first character.
                            IsFirstChar = text.Length == 1;
                        }
                    }
                    else
                    {
                        text = string.Empty;

                        // Caret inside the text: the prefix is the part before the caret plus the
                        // typed character, and anything after the caret is ignored. For example,
                        // "abcd" with caret 1 and "x" typed searches "ax".
                        if (caretPosition < existText.Length)
                        {
                            string filterText = existText.Remove(caretPosition);
                            List<ItemMstData> nextElements = UnScrapProductsListLoadingForSearch(GetInputXEleForProductsMst(Type, filterText + e.Text));

                            if (nextElements != null && nextElements.Count > 0)
                                foreach (ItemMstData data in nextElements)
                                {
                                    List<ItemMstData> list = ProductList.Where(x => x.BaseData.Id.Equals(data.BaseData.Id)).ToList();
                                    if (list != null && list.Count == 0)
                                    {
                                        ProductList.Add(data);
                                    }
                                    else
                                    {
                                        ProductList.Remove(list[0]);
                                        ProductList.Add(data);
                                    }
                                }
                            // Filters on the same caret-based prefix that was sent to the search.
                            senderCB.ItemsSource = ProductList.Where(x => x.BaseData.Name.StartsWith(filterText + e.Text, System.StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                            if (senderCB.HasItems)
                            {
                                senderCB.SelectedIndex = 0;
                                txtReportName.Text = senderCB.Text.Trim();
                                txtReportName.SelectAll();
                                txtReportName.Select(caretPosition + 1, txtReportName.Text.Length);
                                txtReportName.SelectionStart = (caretPosition + 1);
                                e.Handled = true;
                            }
                            else
                            {
                                // No match. Both branches compare the typed text with the
                                // character just right of the caret. If they differ, the box text
                                // becomes the prefix alone and the caret moves past the typed
                                // character: "abcd", caret 1, "x" gives "ax". If they are equal,
                                // the event stays unhandled and WPF inserts the character
                                // normally.
                                if (caretPosition + 1 == existText.Length)
                                {
                                    string subStringLast = existText[existText.Length - 1].ToString();
                                    if (e.Text != subStringLast)
                                    {
                                        senderCB.Text = filterText + e.Text;
                                        txtReportName.SelectionStart = (caretPosition + 1);
                                        e.Handled = true;
                                    }
                                }
                                else
                                {
                                    // Remove(caretPosition + 1) keeps the text up to and including
                                    // the character at the caret, so its last character is that
                                    // character.
                                    string subString = existText.Remove(caretPosition + 1);
                                    if (subString[subString.Length - 1].ToString() != e.Text)
                                    {
                                        senderCB.Text = filterText + e.Text;
                                        txtReportName.SelectionStart = (caretPosition + 1);
                                        e.Handled = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Caret at the end: the whole current text plus the typed character is
                            // the prefix.
                            List<ItemMstData> nextElements = UnScrapProductsListLoadingForSearch(GetInputXEleForProductsMst(Type, existText + e.Text));

                            if (nextElements != null && nextElements.Count > 0)
                                foreach (ItemMstData data in nextElements)
                                {
                                    List<ItemMstData> list = ProductList.Where(x => x.BaseData.Id.Equals(data.BaseData.Id)).ToList();
                                    if (list != null && list.Count == 0)
                                    {
                                        ProductList.Add(data);
                                    }
                                    else
                                    {
                                        ProductList.Remove(list[0]);
                                        ProductList.Add(data);
                                    }
                                }

                            senderCB.ItemsSource = ProductList.Where(x => x.BaseData.Name.StartsWith(existText + e.Text, System.StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                            if (senderCB.HasItems)
                            {
                                senderCB.SelectedIndex = 0;
                                txtReportName.Text = senderCB.Text.Trim();
                                txtReportName.SelectAll();
                                txtReportName.Select(caretPosition + 1, txtReportName.Text.Length);
                                txtReportName.SelectionStart = (caretPosition + 1);
                                e.Handled = true;
                            }
                            else
                            {
                                // Nothing matches, so the typed character is appended directly and
                                // the caret placed after it; the event is still marked handled.
                                senderCB.Text = existText + e.Text;
                                txtReportName.SelectionStart = (caretPosition + 1);
                                e.Handled = true;
                            }
                        }
                    }

                    // The drop-down opens after every non-Enter keystroke that reaches here,
                    // whether or not anything matched.
                    senderCB.IsDropDownOpen = true;
                    if (IsFirstChar)
                    {
                        // For a one-character prefix, the selection is reset to start at index 1,
                        // leaving the first character unselected.
                        txtReportName.Select(1, txtReportName.Text.Length);
                        txtReportName.SelectionStart = 1;
                        IsFirstChar = false;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the search request: an Mst root with one MstData element carrying the item type
        /// id as an integer and, as Name, the typed text followed by %. For example, "ab" becomes
        /// Name="ab%".
        /// </summary>
        public XElement GetInputXEleForProductsMst(string text)
        {
            return new XElement("Mst",
                   new XElement("MstData",
                   new XAttribute("TypeId", (int)MstTypeId.Item_Type),
                   new XAttribute("Name", text + "%")
                   ));
        }

        /// <summary>
        /// Runs the search and converts each child element of the response into an ItemMstData
        /// through MastersHelper. Returns an empty list, not null, when the response is missing or
        /// has no children.
        /// </summary>
        public List<ItemMstData> ProductsListLoadingForSearch(XElement inputXEle)
        {
            List<ItemMstData> list = new List<ItemMstData>();
            XElement outPutXElement = GetProductXEle(inputXEle);
            if (outPutXElement != null && outPutXElement.HasElements)
            {
                foreach (XElement ele in outPutXElement.Elements())
                {
                    ItemMstData _ItemMstData = new MastersHelper().GetItemMstData(ele);
                    list.Add(_ItemMstData);
                }
            }
            return list;
        }
        /// <summary>
        /// Passes the request to the database helper, with the stored-procedure name and
        /// transaction type given as enum names, and parses the reply as XML. A null or empty reply
        /// yields null; a reply that is not well-formed XML makes XElement.Parse throw.
        /// </summary>
        private XElement GetProductXEle(XElement inputXEle)
        {
            string response = new DataConnHelper().GetResultFromDataBase(OldSPNames.MCServiceSP.ToString(), inputXEle, OldTransTypes.EDGetProductsListForConfigurationScreen.ToString());
            if (!string.IsNullOrEmpty(response))
                return XElement.Parse(response);
            else
                return null;
        }

        /// <summary>
        /// Follows the same keystroke logic as UnscrapedFinishedGoodComboBox_PreviewTextInput. It
        /// differs in fetching through ProductsListLoadingForSearch with the request built above,
        /// and in also flagging the first-character case when the caret was at 0.
        /// </summary>
        public void ProductComboBox_PreviewTextInput(ComboBox senderCB, System.Windows.Input.TextCompositionEventArgs e, List<ItemMstData> ProductList, string text)
        {
            if (e.Text != "\r")
            {
                bool IsFirstChar = false;
                text = text + e.Text;
                TextBox txtReportName = DataGridHelper.GetVisualChild<TextBox>(senderCB);
                if (txtReportName != null && !string.IsNullOrEmpty(e.Text))
                {
                    string existText = txtReportName.Text;
                    string textPrevious = text.Remove(text.Length - 1).ToString();
                    int caretPosition = txtReportName.SelectionStart;
                    if (textPrevious == existText)
                    {
                        // The request built here always carries MstTypeId.Item_Type as the type
                        // id.
                        List<ItemMstData> nextElements = ProductsListLoadingForSearch(GetInputXEleForProductsMst(text));

                        if (nextElements != null && nextElements.Count > 0)
                            foreach (ItemMstData data in nextElements)
                            {
                                // Same Id merge as in the other handler: new products are
                                // appended, and cached ones are replaced and moved to the end.
                                List<ItemMstData> list = ProductList.Where(x => x.BaseData.Id.Equals(data.BaseData.Id)).ToList();
                                if (list != null && list.Count == 0)
                                {
                                    ProductList.Add(data);
                                }
                                else
                                {
                                    ProductList.Remove(list[0]);
                                    ProductList.Add(data);
                                }
                            }
                        senderCB.ItemsSource = ProductList.Where(x => x.BaseData.Name.StartsWith(text, System.StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                        if (senderCB.HasItems)
                        {
                            senderCB.SelectedIndex = 0;
                            txtReportName.Text = senderCB.Text.Trim();
                            txtReportName.SelectAll();
                            txtReportName.Select(caretPosition + 1, txtReportName.Text.Length);
                            txtReportName.SelectionStart = (caretPosition + 1);
                            e.Handled = true;
                            IsFirstChar = text.Length == 1;
                        }
                    }
                    else
                    {
                        text = string.Empty;

                        if (caretPosition < existText.Length)
                        {
                            string filterText = existText.Remove(caretPosition);
                            List<ItemMstData> nextElements = ProductsListLoadingForSearch(GetInputXEleForProductsMst(filterText + e.Text));

                            if (nextElements != null && nextElements.Count > 0)
                                foreach (ItemMstData data in nextElements)
                                {
                                    List<ItemMstData> list = ProductList.Where(x => x.BaseData.Id.Equals(data.BaseData.Id)).ToList();
                                    if (list != null && list.Count == 0)
                                    {
                                        ProductList.Add(data);
                                    }
                                    else
                                    {
                                        ProductList.Remove(list[0]);
                                        ProductList.Add(data);
                                    }
                                }
                            senderCB.ItemsSource = ProductList.Where(x => x.BaseData.Name.StartsWith(filterText + e.Text, System.StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                            if (senderCB.HasItems)
                            {
                                senderCB.SelectedIndex = 0;
                                txtReportName.Text = senderCB.Text.Trim();
                                txtReportName.SelectAll();
                                txtReportName.Select(caretPosition + 1, txtReportName.Text.Length);
                                txtReportName.SelectionStart = (caretPosition + 1);
                                e.Handled = true;
                                // A caret at position 0 with one character typed also counts as
                                // the first character: caret 0 in "bolt" with "n" typed gives the
                                // prefix "n".
                                if ((filterText + e.Text).Length == 1)
                                {
                                    IsFirstChar = true;
                                }
                            }
                            else
                            {
                                // As in the other handler, the typed text is compared with the
                                // character right of the caret; only a differing character
                                // replaces the box text with the prefix.
                                if (caretPosition + 1 == existText.Length)
                                {
                                    string subStringLast = existText[existText.Length - 1].ToString();
                                    if (e.Text != subStringLast)
                                    {
                                        senderCB.Text = filterText + e.Text;
                                        txtReportName.SelectionStart = (caretPosition + 1);
                                        e.Handled = true;
                                    }
                                }
                                else
                                {
                                    string subString = existText.Remove(caretPosition + 1);
                                    if (subString[subString.Length - 1].ToString() != e.Text)
                                    {
                                        senderCB.Text = filterText + e.Text;
                                        txtReportName.SelectionStart = (caretPosition + 1);
                                        e.Handled = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Caret at the end: the search prefix is the full box text plus the
                            // typed character.
                            List<ItemMstData> nextElements = ProductsListLoadingForSearch(GetInputXEleForProductsMst(existText + e.Text));

                            if (nextElements != null && nextElements.Count > 0)
                                foreach (ItemMstData data in nextElements)
                                {
                                    List<ItemMstData> list = ProductList.Where(x => x.BaseData.Id.Equals(data.BaseData.Id)).ToList();
                                    if (list != null && list.Count == 0)
                                    {
                                        ProductList.Add(data);
                                    }
                                    else
                                    {
                                        ProductList.Remove(list[0]);
                                        ProductList.Add(data);
                                    }
                                }

                            senderCB.ItemsSource = ProductList.Where(x => x.BaseData.Name.StartsWith(existText + e.Text, System.StringComparison.CurrentCultureIgnoreCase)).ToList().Take(50);
                            if (senderCB.HasItems)
                            {
                                senderCB.SelectedIndex = 0;
                                txtReportName.Text = senderCB.Text.Trim();
                                txtReportName.SelectAll();
                                txtReportName.Select(caretPosition + 1, txtReportName.Text.Length);
                                txtReportName.SelectionStart = (caretPosition + 1);
                                e.Handled = true;
                            }
                            else
                            {
                                senderCB.Text = existText + e.Text;
                                txtReportName.SelectionStart = (caretPosition + 1);
                                e.Handled = true;
                            }
                        }
                    }

                    // Opens the list after each handled or unhandled keystroke that reached this
                    // point.
                    senderCB.IsDropDownOpen = true;
                    if (IsFirstChar)
                    {
                        txtReportName.Select(1, txtReportName.Text.Length);
                        txtReportName.SelectionStart = 1;
                        IsFirstChar = false;
                    }
                }
            }
        }

        /// <summary>
        /// Binds a combo box to the product being loaded and up to 49 entries that follow it in
        /// ProductList. product and its BaseData are dereferenced, so neither may be null.
        /// </summary>
        public void GetProductsListInProductLoadedEvent(ComboBox cb, ItemMstData product, List<ItemMstData> ProductList)
        {
            if (!string.IsNullOrEmpty(product.BaseData.Name))
            {
                // A product not yet cached is appended to the caller's list. If it is cached,
                // ProductList is replaced by a new one-item list; that reassignment is local, so
                // the caller's list is unchanged and only the product itself is bound.
                List<ItemMstData> list = ProductList.Where(x => x.BaseData.Id.Equals(product.BaseData.Id)).ToList();
                if (list != null && list.Count == 0)
                {
                    ProductList.Add(product);
                }
                else
                {
                    ProductList = new List<ItemMstData>();
                    ProductList.Add(product);
                }
                int start = 0;
                // start is the index of the first entry with the product's Id; both branches above
                // guarantee that such an entry exists.
                List<ItemMstData> selectedEle = ProductList.Where(x => x.BaseData.Id.Equals(product.BaseData.Id)).ToList();
                if (selectedEle != null && selectedEle.Count > 0)
                {
                    start = ProductList.IndexOf(selectedEle[0]);
                }
                int count = 1;
                int total = ProductList.Count;
                // The window holds at most 50 items from start. For example, 120 items with the
                // product at index 30 bind items 30 to 79, while a product just appended at the
                // end binds a single item.
                if ((total - start) > 50)
                {
                    count = 50;
                }
                else
                {
                    count = total - start;
                }
                cb.ItemsSource = ProductList.GetRange(start, count);
                if (cb.HasItems)
                {
                    // The product is first in the window, so index 0 selects it.
                    cb.SelectedIndex = 0;
                }
            }
            else
            {
                // With no name, a default list is loaded only when products are not fetched on
                // demand: the top 50 item-type products from MastersHelper are bound. The new list
                // replaces ProductList only locally, so the caller's cache is untouched.
                if (!LoginUserOptions.GetProductsOnDemand)
                {
                    ProductList = new MastersHelper().GetTop50ItemMstDataList(MstTypeId.Item_Type);
                    cb.ItemsSource = ProductList;
                }
            }
        }
    }
}
