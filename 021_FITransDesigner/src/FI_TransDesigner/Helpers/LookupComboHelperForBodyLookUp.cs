/*
 * Does the same search-as-you-type refill as LookupComboHelper, for lookups whose data context can
 * be a grid cell. The LookUpEdit's DataContext may be the row itself or an EditGridCellData. In
 * the second case the row comes from RowData.Row, and the column properties come from the cell
 * column's Tag when the editor's Tag has none. The item list comes from the
 * FIAdvGridControlViewModel held in the editor's Tag, keyed by column name, rather than from the
 * row. Backspace clears the list and refills it, while typed characters and Space add matches to
 * the existing list without clearing it. Return writes the selected item's Name or Alias into the
 * box.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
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
    /// Has no fields, so a default instance serves every call. The arguments are the SearchControl,
    /// the owning LookUpEdit and the key or text event.
    /// </summary>
    public struct LookupComboHelperForBodyLookUp
    {
        /// <summary>
        /// Key-down handler for the search box. Escape is stopped from going further. Backspace
        /// rebuilds the view model's list for the column from the text left after the deletion.
        /// Space is treated as typed text. Any exception is swallowed, and one thrown after Clear
        /// leaves the list empty.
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
                        e.Handled = true;
                    }
                    else if (e.Key == Key.Back)
                    {
                        LookUpEdit lookUpEdit = sender as LookUpEdit;
                        if (lookUpEdit != null)
                        {
                            // This starts as null, so the column Tag fallback further down, which
                            // requires transColumnPropertiesData to be null, can supply the
                            // properties when the lookup's own Tag does not.
                            TransColumnPropertiesData transColumnPropertiesData = null;
                            if (lookUpEdit.Tag != null && lookUpEdit.Tag is TransColumnPropertiesData)
                            {
                                transColumnPropertiesData = lookUpEdit.Tag as TransColumnPropertiesData;
                            }

                            FTransDynamicData rowData = null;
                            // Two data-context shapes are accepted. An FTransDynamicData is the
                            // row directly, and an EditGridCellData carries the row in RowData.Row
                            // and may supply column properties.
                            if (lookUpEdit.DataContext != null)
                            {
                                if (lookUpEdit.DataContext is FTransDynamicData)
                                {
                                    rowData = lookUpEdit.DataContext as FTransDynamicData;
                                }
                                else if (lookUpEdit.DataContext is EditGridCellData)
                                {
                                    var EditGridCelldata = lookUpEdit.DataContext as EditGridCellData;
                                    if (EditGridCelldata != null && EditGridCelldata.RowData != null && EditGridCelldata.RowData.Row != null)
                                    {
                                        if (EditGridCelldata.Column.Tag != null && EditGridCelldata.Column.Tag is TransColumnPropertiesData && transColumnPropertiesData == null)
                                        {
                                            transColumnPropertiesData = EditGridCelldata.Column.Tag as TransColumnPropertiesData;
                                        }
                                        // A Row of any other type gives null here, and the
                                        // condition below then stops the work.
                                        rowData = EditGridCelldata.RowData.Row as FTransDynamicData;
                                    }
                                }

                            }

                            // The Tag must be a FIAdvGridControlViewModel for this to proceed. A
                            // Tag of that type is not column properties, so the properties used
                            // here then come from the cell column.
                            if (rowData != null && transColumnPropertiesData != null && lookUpEdit.Tag != null && transColumnPropertiesData.MstTypeGroup.Id > 0 && lookUpEdit.Tag is FIAdvGridControlViewModel)
                            {
                                ObservableCollection<CommonMstData> commonMstDataList = null;
                                // The list is shared through the view model rather than held by
                                // the row. rowData is only required to be non-null and is not read
                                // again.
                                FIAdvGridControlViewModel viewModel = lookUpEdit.Tag as FIAdvGridControlViewModel;
                                if (viewModel != null && viewModel.ComboItemsList != null && viewModel.ComboItemsList.ContainsKey(transColumnPropertiesData.ColumnName))
                                {
                                    commonMstDataList = viewModel.ComboItemsList[transColumnPropertiesData.ColumnName];
                                }
                                // A missing list ends the work here, before anything is cleared.
                                if (commonMstDataList != null)
                                {
                                    // Key-down runs before the deletion, so the box text and caret
                                    // are read as they were before Backspace.
                                    TextBox myTextBox = DataGridHelper.GetVisualChild<TextBox>(searchControl);
                                    var text = myTextBox.Text;
                                    var cursorPosition = myTextBox.SelectionStart;
                                    if (myTextBox != null)
                                    {
                                        if (!string.IsNullOrEmpty(myTextBox.SelectedText))
                                        {
                                            if (cursorPosition > 0)
                                            {
                                                // Same as the header helper: a selection truncates
                                                // at the caret, and no selection drops the
                                                // character before the caret. Backspace with the
                                                // caret at the start throws and is swallowed.
                                                text = text.Remove(cursorPosition).ToString();
                                            }
                                            else
                                            {
                                                // A selection that starts at position 0 makes the
                                                // search text empty.
                                                text = string.Empty;
                                            }
                                        }
                                        else
                                        {
                                            text = text.Remove(cursorPosition - 1, 1).ToString();
                                        }
                                        // The existing collection is emptied and refilled in
                                        // place, so anything observing it sees the change.
                                        commonMstDataList.Clear();
                                        var cmbDetails = new ComboBoxEvents();
                                        // Each match becomes a new CommonMstData whose Id is also
                                        // copied into MstId.
                                        foreach (var cmdData in cmbDetails.GetComboboxListByTypeId(transColumnPropertiesData, text))
                                        {
                                            if (commonMstDataList != null)
                                            {
                                                // Right after Clear, this check only drops repeat
                                                // Ids from the same query result.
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
                    else if (e.Key == Key.Space)
                    {
                        // Space is passed to the text routine as a single space.
                        PrievewTextInputProcess(searchControlsender, sender, " ");
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// On Return, copies the selected item's Name or Alias into the search box and selects it
        /// all. Unlike the other handlers, it needs no row data and no view model in the Tag.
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
                            int SelectedIndex = 0;
                            string lookupText = string.Empty;
                            SelectedIndex = lookUpEdit.SelectedIndex;
                            TransColumnPropertiesData transColumnPropertiesData = null;
                            if (lookUpEdit.Tag != null && lookUpEdit.Tag is TransColumnPropertiesData)
                            {
                                transColumnPropertiesData = lookUpEdit.Tag as TransColumnPropertiesData;
                            }
                            // The cell Tag fallback requires transColumnPropertiesData to be null,
                            // so it applies only when the lookup's own Tag did not supply the
                            // properties.
                            if (lookUpEdit.DataContext is EditGridCellData)
                            {
                                var EditGridCelldata = lookUpEdit.DataContext as EditGridCellData;
                                if (EditGridCelldata != null && EditGridCelldata.RowData != null && EditGridCelldata.RowData.Row != null)
                                {
                                    if (EditGridCelldata.Column.Tag != null && EditGridCelldata.Column.Tag is TransColumnPropertiesData && transColumnPropertiesData == null)
                                    {
                                        transColumnPropertiesData = EditGridCelldata.Column.Tag as TransColumnPropertiesData;
                                    }
                                }
                            }

                            // Only an Id above zero and a non-null selected item let the box be
                            // rewritten.
                            if (transColumnPropertiesData != null && transColumnPropertiesData.MstTypeGroup.Id > 0 && lookUpEdit.SelectedItem != null)
                            {
                                var selectedItemData = lookUpEdit.SelectedItem as CommonMstData;
                                if (selectedItemData != null)
                                {
                                    if (!string.IsNullOrEmpty(transColumnPropertiesData.DisplayMemberPath))
                                    {
                                        // Only an exact, case-sensitive "Alias" uses the Alias
                                        // field. Any other value, or none, falls back to Name.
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
                                // When the selected item is not a CommonMstData, lookupText is
                                // still empty, so the box is cleared.
                                var tBox = DataGridHelper.GetVisualChild<TextBox>(searchControl);
                                if (tBox != null)
                                {
                                    // The index captured before the text change is assigned back
                                    // after it, keeping the selection made before Return.
                                    lookUpEdit.SelectedIndex = SelectedIndex;
                                    tBox.Text = lookupText.Trim();
                                    // With everything selected, the next typed character replaces
                                    // the text and becomes the whole search.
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
        /// A carriage return is ignored here because the key-up handler deals with Return. Other
        /// input goes to the shared routine.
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
        /// Works out the search text as it will read after eText is inserted at the caret, then
        /// adds matching items to the view model's list for the column. It has no try block of its
        /// own, so its exceptions reach the caller's catch.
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
                    if (lookUpEdit.DataContext != null)
                    {
                        if (lookUpEdit.DataContext is FTransDynamicData)
                        {
                            rowData = lookUpEdit.DataContext as FTransDynamicData;
                        }
                        else if (lookUpEdit.DataContext is EditGridCellData)
                        {
                            var EditGridCelldata = lookUpEdit.DataContext as EditGridCellData;
                            if (EditGridCelldata != null && EditGridCelldata.RowData != null && EditGridCelldata.RowData.Row != null)
                            {
                                // The column Tag is used only when the editor's Tag held no column
                                // properties.
                                if (EditGridCelldata.Column.Tag != null && EditGridCelldata.Column.Tag is TransColumnPropertiesData && transColumnPropertiesData == null)
                                {
                                    transColumnPropertiesData = EditGridCelldata.Column.Tag as TransColumnPropertiesData;
                                }
                                rowData = EditGridCelldata.RowData.Row as FTransDynamicData;
                            }
                        }
                    }

                    // The same gate as the Backspace path applies: the Tag must be the view model,
                    // so the properties here come from the cell column.
                    if (rowData != null && transColumnPropertiesData != null && lookUpEdit.Tag != null && transColumnPropertiesData.MstTypeGroup.Id > 0 && lookUpEdit.Tag is FIAdvGridControlViewModel)
                    {
                        ObservableCollection<CommonMstData> commonMstDataList = null;
                        FIAdvGridControlViewModel viewModel = lookUpEdit.Tag as FIAdvGridControlViewModel;
                        if (viewModel != null && viewModel.ComboItemsList != null && viewModel.ComboItemsList.ContainsKey(transColumnPropertiesData.ColumnName))
                        {
                            commonMstDataList = viewModel.ComboItemsList[transColumnPropertiesData.ColumnName];
                        }
                        // Without a list for the column, the typed text changes nothing.
                        if (commonMstDataList != null)
                        {
                            var text = string.Empty;
                            text += eText;
                            TextBox myTextBox = DataGridHelper.GetVisualChild<TextBox>(searchControl);
                            if (myTextBox != null && !string.IsNullOrEmpty(eText))
                            {
                                var myText = myTextBox.Text;
                                // eText minus its last character is compared with the box text.
                                // For a single character that is the empty string, so the first
                                // branch runs only for an empty box.
                                var myNewText = text.Remove(text.Length - 1).ToString();
                                var TextBoxCursorPosition = myTextBox.SelectionStart;
                                if (myNewText == myText)
                                {
                                    var cmbDetails = new ComboBoxEvents();
                                    // No Clear comes first on these paths, so new matches are
                                    // appended to the items already shown and the Id check keeps
                                    // each Id once. For example, typing "C" in an empty box adds
                                    // the results for "C" to the current list.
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
                                    // Caret inside the text: the text after the caret is dropped.
                                    // For example, "Cash" with the caret at 2 and "r" typed
                                    // searches for "Car".
                                    if (TextBoxCursorPosition < myText.Length)
                                    {
                                        var myNewText1 = myText.Remove(TextBoxCursorPosition);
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
                                        var cmbDetails = new ComboBoxEvents();
                                        // Caret at the end: the typed text is appended, so "Cas"
                                        // plus "h" searches for "Cash". No matches leave the list
                                        // as it was.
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
}
