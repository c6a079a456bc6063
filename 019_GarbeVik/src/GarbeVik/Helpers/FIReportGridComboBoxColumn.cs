/*
 * Provides a ComboBoxEdit for report grid cells that filters as the user types, with the filter
 * mode taken from the logged-in user's options. Its Loaded handler fills the pivot-type editor.
 * When the editor has a Tag and its cell's column is tagged with a LandevelReportColumnsData named
 * PivotTypeCMD, the handler loads the pivot type list from LandevelUserReportsHelper, binds it and
 * reselects the item whose Id matches the row's PivotTypeCMD.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using FI_SessionLib;
using GarbeVik.Models;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Constants = FI_SessionLib.Constants;

namespace GarbeVik.Helpers
{
    public class FIReportGridComboBoxColumn : ComboBoxEdit
    {
        public FIReportGridComboBoxColumn()
        {
            AutoComplete = true;
            IncrementalFiltering = true;
            ImmediatePopup = true;
            ValidateOnTextInput = false;
            ClearSelectionOnBackspace = true;
            // Contains matches typed text anywhere in an item, and StartsWith matches it only at
            // the start; AdvMasterFiltering picks which one applies.
            if (Constants.LoginUserOptions.AdvMasterFiltering)
                FilterCondition = DevExpress.Data.Filtering.FilterCondition.Contains;
            else
                FilterCondition = DevExpress.Data.Filtering.FilterCondition.StartsWith;
            // Clearing the text sets the value to null instead of keeping the previous item.
            AssignNullValueOnClearingEditText = true;
            Loaded += FIComboBoxEditSettings_Loaded;
        }

        //Assign value to comboboxedit when it reloaded after user trying to sort the grid..
        private void FIComboBoxEditSettings_Loaded(object sender, RoutedEventArgs e)
        {
            // Editors without a Tag are left untouched, and only cells of the PivotTypeCMD column
            // are handled.
            if (sender is ComboBoxEdit && ((ComboBoxEdit)sender).Tag != null)
            {
                LandevelReportColumnsData rcd = null;
                if(((ComboBoxEdit)sender).DataContext != null)
                {
                    var data = ((ComboBoxEdit)sender).DataContext as EditGridCellData;
                    if(data != null && data.Column != null && data.Column.Tag != null)
                    {
                        rcd = data.Column.Tag as LandevelReportColumnsData;
                    }
                }
                if(rcd != null && rcd.ColumnName.Equals("PivotTypeCMD"))
                {
                    var editGridCellData = ((ComboBoxEdit)sender).DataContext as EditGridCellData;
                    if (editGridCellData != null)
                    {
                        var rowData = editGridCellData.Row as LandevelReportColumnsData;
                        if (rowData != null)
                        {
                            List<ReportCMD> TempList = null;
                            LandevelUserReportsHelper _fh = new LandevelUserReportsHelper();
                            TempList = _fh.GetPivotTypesList();

                            ((ComboBoxEdit)sender).ItemsSource = TempList;
                            // A negative Id leaves nothing selected; otherwise the first list item
                            // with the same Id is selected.
                            if (rowData.PivotTypeCMD.Id >= 0)
                            {
                                var postData = TempList.Where(x => x.Id.Equals(rowData.PivotTypeCMD.Id)).ToList();
                                if (postData != null && postData.Count() > 0)
                                {
                                    ((ComboBoxEdit)sender).SelectedItem = postData[0];
                                }
                            }
                            ((ComboBoxEdit)sender).ItemsSource = TempList;
                        }
                    }
                }
            }
        }
    }
}
