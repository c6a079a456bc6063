/*
 * Refills a lookup editor's dropdown items while the user types in its search box, by calling
 * ComboBoxEvents.GetComboboxListByTypeId with the text the box will hold once the keystroke is
 * applied. The key-down handler deals with Escape, Backspace and Space, the text-input handler
 * deals with typed characters, and the key-up handler deals with Return. Space and typed
 * characters go through the private routine, and Backspace has its own copy of the same
 * clear-and-refill steps. Each handler reads the column properties from the LookUpEdit's Tag and
 * the row from its DataContext. The item list is the row's HComboItemsList entry for that column
 * and is changed in place. The public handlers swallow any exception.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using CalveRel;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TellaDex.Helpers;
using DevExpress.Xpf.Editors;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Holds no fields, so a default instance works for every call. The first argument of each
    /// handler is the SearchControl and the second is the LookUpEdit that owns it.
    /// </summary>
    public struct LookupComboHelper
    {
        /// <summary>
        /// Runs on key-down, so the search box does not yet reflect the key. For Backspace it works
        /// out the resulting text from the box text and caret, then rebuilds the item list from
        /// that text. An exception thrown after the list is cleared leaves it empty, because the
        /// empty catch ends the work there.
        /// </summary>
        public void LookupSearchControlPreviewKeyDown(object searchControlsender, object sender, KeyEventArgs e)
        {
            try
            {
                SearchControl searchControl = searchControlsender as SearchControl;
                if (searchControl != null)
                {
                    if (e.Key == Key.Escape)
                    {
                        // Escape is only marked handled so it goes no further along the event
                        // route, and nothing else is done with it.
                        e.Handled = true;
                    }
                    else if (e.Key == Key.Back)
                    {
                        LookUpEdit lookUpEdit = sender as LookUpEdit;
                        if (lookUpEdit != null)
                        {
                            // When the Tag holds no column properties, this fresh default instance
                            // is kept, so the null test below passes and the MstTypeGroup Id test
                            // decides whether anything happens.
                            TransColumnPropertiesData transColumnPropertiesData = new TransColumnPropertiesData();
                            if (lookUpEdit.Tag != null && lookUpEdit.Tag is TransColumnPropertiesData)
                            {
                                transColumnPropertiesData = lookUpEdit.Tag as TransColumnPropertiesData;
                            }

                            FTransDynamicData rowData = null;
                            if (lookUpEdit.DataContext != null && lookUpEdit.DataContext is FTransDynamicData)
                            {
                                rowData = lookUpEdit.DataContext as FTransDynamicData;
                            }

                            // Only columns tied to a master type group, meaning an Id above zero,
                            // and bound to row data get a refreshed list.
                            if (rowData != null && transColumnPropertiesData != null && transColumnPropertiesData.MstTypeGroup.Id > 0)
                            {
                                ObservableCollection<CommonMstData> commonMstDataList = null;
                                // The list is looked up by ColumnName in the row's own dictionary,
                                // so each row's items are rebuilt independently of the other rows.
                                if (rowData.HComboItemsList != null && rowData.HComboItemsList.Count > 0 && rowData.HComboItemsList.ContainsKey(transColumnPropertiesData.ColumnName))
                                {
                                    commonMstDataList = rowData.HComboItemsList[transColumnPropertiesData.ColumnName];
                                }
                                // The text and caret come from the TextBox found inside the
                                // SearchControl's visual tree, not from the LookUpEdit's value.
                                TextBox myTextBox = DataGridHelper.GetVisualChild<TextBox>(searchControl);
                                var text = myTextBox.Text;
                                var TextBoxCursorPosition = myTextBox.SelectionStart;
                                if (myTextBox != null)
                                {
                                    if (!string.IsNullOrEmpty(myTextBox.SelectedText))
                                    {
                                        // SelectionStart is where the selection begins, and Remove
                                        // keeps only what comes before it. For example, "Cash"
                                        // with "as" selected has start 1 and yields "C", so the
                                        // selection and everything after it are dropped.
                                        if (TextBoxCursorPosition > 0)
                                        {
                                            text = text.Remove(TextBoxCursorPosition).ToString();
                                        }
                                        else
                                        {
                                            text = string.Empty;
                                        }
                                    }
                                    else
                                    {
                                        // With no selection, the character before the caret is
                                        // dropped, so "Cash" with the caret at the end searches
                                        // "Cas". A caret at the start makes Remove throw, and the
                                        // outer catch absorbs it.
                                        text = text.Remove(TextBoxCursorPosition - 1, 1).ToString();
                                    }
                                    // The collection is emptied and refilled rather than replaced,
                                    // so anything observing this ObservableCollection sees the new
                                    // items.
                                    commonMstDataList.Clear();
                                    var cmbDetails = new ComboBoxEvents();
                                    // Each result is copied into a new CommonMstData, and its Id
                                    // is written to both Id and MstId.
                                    foreach (var cmdData in cmbDetails.GetComboboxListByTypeId(transColumnPropertiesData, text))
                                    {
                                        if (commonMstDataList != null)
                                        {
                                            // The list was just cleared, so this Id check only
                                            // skips repeat Ids inside the same query result.
                                            var result = commonMstDataList.Where(x => x.Id.Equals(cmdData.Id)).ToList();
                                            if (result != null && result.Count == 0)
                                            {
                                                commonMstDataList.Add(new CommonMstData
                                                {
                                                    Id = cmdData.Id,
                                                    MstId = cmdData.Id,
                                                    Name = cmdData.Name,
                                                    Code = cmdData.Code,
                                                    Description = cmdData.Description,
                                                    Alias = cmdData.Alias
                                                });
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                    else if(e.Key == Key.Space)
                    {
                        // Space is sent through the same routine as typed text, with a single
                        // space as the inserted text.
                        PrievewTextInputProcess(searchControlsender, sender, " ");
                    }

                }
            }
            catch { }
        }

        /// <summary>
        /// On Return, writes the selected item's display text into the search box and selects it
        /// all. Other keys do nothing.
        /// </summary>
        public void LookupSearchControlPreviewKeyUP(object searchControlsender, object sender, KeyEventArgs e)
        {
            try
            {
                SearchControl searchControl = searchControlsender as SearchControl;
                if (searchControl != null)
                {
                    LookUpEdit lookUpEdit = sender as LookUpEdit;
                    if (lookUpEdit != null)
                    {
                        if (e.Key == Key.Return)
                        {
                            // The index is read before the box text is changed and assigned back
                            // afterwards, so the selection made before Return is the one kept.
                            int SelectedIndex = 0;
                            string lookupText = string.Empty;
                            SelectedIndex = lookUpEdit.SelectedIndex;
                            TransColumnPropertiesData transColumnPropertiesData = new TransColumnPropertiesData();
                            if (lookUpEdit.Tag != null && lookUpEdit.Tag is TransColumnPropertiesData)
                            {
                                transColumnPropertiesData = lookUpEdit.Tag as TransColumnPropertiesData;
                            }

                            if (transColumnPropertiesData != null && transColumnPropertiesData.MstTypeGroup.Id > 0 && lookUpEdit.SelectedItem != null)
                            {
                                var selectedItemData = lookUpEdit.SelectedItem as CommonMstData;
                                if (selectedItemData != null)
                                {
                                    if (!string.IsNullOrEmpty(transColumnPropertiesData.DisplayMemberPath))
                                    {
                                        // Only an exact, case-sensitive "Alias" picks the Alias
                                        // field. Any other non-empty path, or an empty path, uses
                                        // Name.
                                        if (transColumnPropertiesData.DisplayMemberPath.Equals("Alias"))
                                        {
                                            lookupText = selectedItemData.Alias;
                                        }
                                        else
                                        {
                                            lookupText = selectedItemData.Name;
                                        }
                                    }
                                    else
                                    {
                                        lookupText = selectedItemData.Name;
                                    }
                                }
                                // If SelectedItem is not a CommonMstData, lookupText stays empty
                                // and the box is cleared.
                                var tBox = DataGridHelper.GetVisualChild<TextBox>(searchControl);
                                if (tBox != null)
                                {
                                    lookUpEdit.SelectedIndex = SelectedIndex;
                                    tBox.Text = lookupText.Trim();
                                    // Selecting all means the next typed character replaces the
                                    // whole text. In the text routine that character then has a
                                    // caret of 0 below the text length, so the search becomes that
                                    // one character.
                                    tBox.SelectAll();
                                }
                            }
                        }

                    }

                }
            }
            catch { }
        }

        /// <summary>
        /// A carriage return is skipped because Return is handled on key-up. All other text is
        /// passed to the shared routine.
        /// </summary>
        public void LookupSearchControlPreviewTextInput(object searchControlsender, object sender, TextCompositionEventArgs e)
        {
            try
            {
                if (e.Text != "\r")
                {
                    PrievewTextInputProcess(searchControlsender, sender, e.Text);
                }
            }
            catch { }
        }

        /// <summary>
        /// Has no try block, so exceptions go to the calling handler's catch. It builds the search
        /// text as it will read once eText is inserted at the caret, then clears and refills the
        /// row's list for the column. Unlike the key-down path, it requires no Id above zero from a
        /// default instance, because the properties start as null and must come from the Tag.
        /// </summary>
        private void PrievewTextInputProcess(object searchControlsender, object sender, string eText)
        {
            SearchControl searchControl = searchControlsender as SearchControl;
            if (searchControl != null)
            {
                LookUpEdit lookUpEdit = sender as LookUpEdit;
                if (lookUpEdit != null)
                {
                    TransColumnPropertiesData transColumnPropertiesData = null;
                    if (lookUpEdit.Tag != null && lookUpEdit.Tag is TransColumnPropertiesData)
                    {
                        transColumnPropertiesData = lookUpEdit.Tag as TransColumnPropertiesData;
                    }

                    FTransDynamicData rowData = null;
                    if (lookUpEdit.DataContext != null && lookUpEdit.DataContext is FTransDynamicData)
                    {
                        rowData = lookUpEdit.DataContext as FTransDynamicData;
                    }

                    if (rowData != null && transColumnPropertiesData != null && transColumnPropertiesData.MstTypeGroup.Id > 0)
                    {
                        ObservableCollection<CommonMstData> commonMstDataList = null;
                        if (rowData.HComboItemsList != null && rowData.HComboItemsList.Count > 0 && rowData.HComboItemsList.ContainsKey(transColumnPropertiesData.ColumnName))
                        {
                            commonMstDataList = rowData.HComboItemsList[transColumnPropertiesData.ColumnName];
                        }
                        // myNewText is eText without its last character. For a single typed
                        // character it is empty, so the first branch runs only when the box is
                        // empty.
                        var text = string.Empty;
                        text += eText;
                        TextBox myTextBox = DataGridHelper.GetVisualChild<TextBox>(searchControl);

                        if (myTextBox != null && !string.IsNullOrEmpty(eText))
                        {
                            var myText = myTextBox.Text;
                            var myNewText = text.Remove(text.Length - 1).ToString();
                            var TextBoxCursorPosition = myTextBox.SelectionStart;
                            if (myNewText == myText)
                            {
                                // Empty box example: typing "C" searches for "C".
                                commonMstDataList.Clear();
                                var cmbDetails = new ComboBoxEvents();
                                foreach (var cmdData in cmbDetails.GetComboboxListByTypeId(transColumnPropertiesData, text))
                                {
                                    if (commonMstDataList != null)
                                    {
                                        var result = commonMstDataList.Where(x => x.Id.Equals(cmdData.Id)).ToList();
                                        if (result != null && result.Count == 0)
                                        {
                                            commonMstDataList.Add(new CommonMstData
                                            {
                                                Id = cmdData.Id,
                                                MstId = cmdData.Id,
                                                Name = cmdData.Name,
                                                Code = cmdData.Code,
                                                Description = cmdData.Description,
                                                Alias = cmdData.Alias
                                            });
                                        }
                                    }
                                }
                            }

                            else
                            {
                                text = string.Empty;
                                // Caret inside the text: the text after the caret is ignored. For
                                // example, "Cash" with the caret at 2 and "r" typed searches for
                                // "Car".
                                if (TextBoxCursorPosition < myText.Length)
                                {
                                    var myNewText1 = myText.Remove(TextBoxCursorPosition);
                                    commonMstDataList.Clear();
                                    var cmbDetails = new ComboBoxEvents();
                                    foreach (var cmdData in cmbDetails.GetComboboxListByTypeId(transColumnPropertiesData, myNewText1 + eText))
                                    {
                                        if (commonMstDataList != null)
                                        {
                                            var result = commonMstDataList.Where(x => x.Id.Equals(cmdData.Id)).ToList();
                                            if (result != null && result.Count == 0)
                                            {
                                                commonMstDataList.Add(new CommonMstData
                                                {
                                                    Id = cmdData.Id,
                                                    MstId = cmdData.Id,
                                                    Name = cmdData.Name,
                                                    Code = cmdData.Code,
                                                    Description = cmdData.Description,
                                                    Alias = cmdData.Alias
                                                });
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Caret at the end: the typed text is appended, so "Cas" plus
                                    // "h" searches for "Cash". When nothing matches, the list
                                    // stays empty after the Clear.
                                    commonMstDataList.Clear();
                                    var cmbDetails = new ComboBoxEvents();
                                    var customLookupList = cmbDetails.GetComboboxListByTypeId(transColumnPropertiesData, myText + eText);
                                    if (customLookupList.Count > 0)
                                    {
                                        foreach (var cmdData in customLookupList)
                                        {
                                            if (commonMstDataList != null)
                                            {
                                                var result = commonMstDataList.Where(x => x.Id.Equals(cmdData.Id)).ToList();
                                                if (result != null && result.Count == 0)
                                                {
                                                    commonMstDataList.Add(new CommonMstData
                                                    {
                                                        Id = cmdData.Id,
                                                        MstId = cmdData.Id,
                                                        Name = cmdData.Name,
                                                        Code = cmdData.Code,
                                                        Description = cmdData.Description,
                                                        Alias = cmdData.Alias
                                                    });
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
