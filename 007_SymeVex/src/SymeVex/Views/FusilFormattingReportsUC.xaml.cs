/*
 * Hosts a window where a user describes a spreadsheet-backed report (a file path, a grid of sheets
 * and a grid of report columns) and saves it as a row of dbo.UserReports. Each grid keeps a
 * trailing blank row for new entries. The constructor adds one to an empty list, the row-edit
 * handlers append another once every row is filled, and the delete handlers put one back when the
 * last row is removed. Save runs ID allocation, a name-uniqueness query and three validations in
 * that order. It then turns the header data and every grid row except the last into one XElement
 * and runs an INSERT that reads it, while Update sends the same XElement to an UPDATE keyed by
 * MenuItemId. A successful save or update clears the view model and closes the window with
 * OKClicked set.
 */
using TeltaZa.ControlFactory.CustomControls;
using CalroVio.Enums;
using TellaDex.Helpers;
using RalsaZa.ToolModels;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using SymeVex.ViewModels;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml.Linq;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for FusilFormattingReportsUC.xaml
    /// </summary>
    public partial class FusilFormattingReportsUC : UserControl
    {
        /// <summary>
        /// Owns headerData and the two grid lists; the constructor binds the grids straight to
        /// these lists, so every add or remove here changes what the grids show.
        /// </summary>
        FormattedReportViewModel _viewModel;
        /// <summary>
        /// Supplies MenuItem, SubModule and Position for the Header element; GetMaxMenuItemId
        /// writes a fresh MenuItem.Id into it before an insert.
        /// </summary>
        UserReportDetailsData _userReportHeaderData;
        /// <summary>
        /// Public window hosting this control; save and update set its OKClicked to true before
        /// closing it, which is how a successful result is signalled.
        /// </summary>
        public CustomWindow win;
        /// <summary>
        /// Used for every message and yes/no prompt in this control.
        /// </summary>
        MSGHelper _msgh;
        public FusilFormattingReportsUC(UserReportDetailsData userReportHeaderData, FormattedReportViewModel viewModel)
        {
            InitializeComponent();
            // Wraps this control in its own window; the size caps follow.
            win = new CustomWindow(this, "", "Close ", "Formatting Reports");
            win.MaxHeight = 600;
            win.MaxWidth = 750;
            _userReportHeaderData = userReportHeaderData;
            _viewModel = viewModel;
            // The header panel binds to headerData, the same object btnBrowse_Click writes
            // FilePath into and headerValidation reads.
            wpheader1.DataContext = _viewModel.headerData;
            ComboItemSources();
            // Each grid must start with one blank row, because the save validations and the XML
            // builder treat the last row as the empty new-entry row and skip it; without it the
            // first real row would be dropped.
            if (_viewModel.dgSheetDetailsList.Count == 0)
            {
                _viewModel.dgSheetDetailsList.Add(new FusilFormattingReportsData());
            }
            dgSheetDetails.ItemsSource = _viewModel.dgSheetDetailsList;
            if (_viewModel.dgReportColumnslist.Count == 0)
            {
                _viewModel.dgReportColumnslist.Add(new FusilFormattingReportsData());
            }
            dgReportColumns.ItemsSource = _viewModel.dgReportColumnslist;
            // Rows are numbered as they load, and the end of a row edit is where a new blank row
            // may be appended.
            dgReportColumns.LoadingRow += new EventHandler<DataGridRowEventArgs>(dgReportColumns_LoadingRow);
            dgReportColumns.RowEditEnding += new EventHandler<DataGridRowEditEndingEventArgs>(dgReportColumns_RowEditEnding);
            dgSheetDetails.LoadingRow += new EventHandler<DataGridRowEventArgs>(dgSheetDetails_LoadingRow);
            dgSheetDetails.RowEditEnding += new EventHandler<DataGridRowEditEndingEventArgs>(dgSheetDetails_RowEditEnding);
        }

        /// <summary>
        /// Fills the data-type column's drop-down with the name of each FusilDataTypes value except
        /// None and Numeric, compared by their string names, in enum order.
        /// </summary>
        private void ComboItemSources()
        {
            List<string> list = new List<string>();
            foreach (FusilDataTypes d in Enum.GetValues(typeof(FusilDataTypes)))
            {
                if (!d.ToString().Equals(FusilDataTypes.None.ToString()))
                {
                    if (!d.ToString().Equals(FusilDataTypes.Numeric.ToString()))
                    {
                        list.Add(d.ToString());
                    }
                }
            }
            dgtcRepColDataType.ItemsSource = list;
        }

        /// <summary>
        /// Appends a new blank row, and moves focus to its first cell, only when every sheet row,
        /// the one just edited included, has a SheetName.
        /// </summary>
        private void dgSheetDetails_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            var rowval = dgSheetDetailRowEditValidation();
            if (rowval)
            {
                _viewModel.dgSheetDetailsList.Add(new FusilFormattingReportsData());
                if (e != null)
                {
                    DataGridHelper.DataGridRowEditEnding_SettingFocusToTheFirstCellOfTheNewRow(dgSheetDetails, e);
                }
            }
        }

        /// <summary>
        /// Checks every row, the last included, since the index test holds for each item; it
        /// returns false at the first empty SheetName and false for an empty list. Example:
        /// "A","B","" gives false; "A","B" gives true.
        /// </summary>
        private bool dgSheetDetailRowEditValidation()
        {
            bool val = false;
            if (_viewModel.dgSheetDetailsList != null && _viewModel.dgSheetDetailsList.Count() > 0)
            {
                int i = 0;
                foreach (var item in _viewModel.dgSheetDetailsList)
                {
                    if (i <= _viewModel.dgSheetDetailsList.Count() - 1)
                    {
                        if (!string.IsNullOrEmpty(item.SheetName))
                        {
                            val = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    i++;
                }
            }
            return val;

        }


        private void dgSheetDetails_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row headers are 1-based: the row at index 0 shows "1".
            e.Row.Header = ((int)(e.Row.GetIndex() + 1)).ToString();
        }


        /// <summary>
        /// Same as the sheet grid's handler, but a new blank row needs ColumnName, DataType and
        /// SheetName filled on every row.
        /// </summary>
        private void dgReportColumns_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            var rowVal = dgReportColumnsRowEditValidation();
            if (rowVal)
            {
                _viewModel.dgReportColumnslist.Add(new FusilFormattingReportsData());
                if (e != null)
                {
                    DataGridHelper.DataGridRowEditEnding_SettingFocusToTheFirstCellOfTheNewRow(dgReportColumns, e);
                }
            }
        }

        /// <summary>
        /// Like dgSheetDetailRowEditValidation, every row including the last must have all three
        /// fields, so a row missing any of them blocks adding another blank row.
        /// </summary>
        private bool dgReportColumnsRowEditValidation()
        {
            bool val = false;
            if (_viewModel.dgReportColumnslist != null && _viewModel.dgReportColumnslist.Count() > 0)
            {
                int i = 0;
                foreach (var item in _viewModel.dgReportColumnslist)
                {

                    if (i <= _viewModel.dgReportColumnslist.Count() - 1)
                    {
                        if (!string.IsNullOrEmpty(item.ColumnName) && (!string.IsNullOrEmpty(item.DataType)) && (!string.IsNullOrEmpty(item.SheetName)))
                        {
                            val = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    i++;
                }
            }
            return val;


        }


        private void dgReportColumns_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row headers are 1-based, as in the sheet grid.
            e.Row.Header = ((int)(e.Row.GetIndex() + 1)).ToString();

        }

        /// <summary>
        /// Leaves FilePath unchanged when the dialog returns no file name.
        /// </summary>
        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            var filePath = OpenDialogBox();
            if (!string.IsNullOrEmpty(filePath))
            {
                _viewModel.headerData.FilePath = filePath;
            }
        }

        /// <summary>
        /// The ShowDialog result is not checked; on cancel a fresh dialog's FileName is still the
        /// empty string, which the caller treats as no choice.
        /// </summary>
        public string OpenDialogBox()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                DefaultExt = ".xls",
                Filter = "Excel WorkSheet(.xls)|*.xls|" + "Excel WorkSheet(.xlsx)|*.xlsx"
            };
            openFileDialog.ShowDialog();
            return openFileDialog.FileName;
        }
        /// <summary>
        /// Returns true when no dbo.UserReports row already has this menu item name; otherwise
        /// shows a message and returns false.
        /// </summary>
        private bool MenuItemNameValidation()
        {
            // A null name becomes empty, and each single quote is doubled so it stays inside the
            // SQL literal, e.g. a'b becomes a''b.
            string menuItemName = (_userReportHeaderData.MenuItem.Name ?? string.Empty).Replace("'", "''");
            string query = "select * from dbo.UserReports where MenuItemName ='" + menuItemName + "' for xml raw('Data'),root('Root')";
            // An empty result means the FOR XML query matched no row, so the name is free.
            if (string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query)))
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Success, "Report Name Already Exist.");
            return false;


        }

        /// <summary>
        /// Sets MenuItem.Id to one above the highest stored MenuItemId, or to 7000000 when there is
        /// none.
        /// </summary>
        private void GetMaxMenuItemId()
        {
            string query = "select ISNULL(MAX(MenuItemId),0) MenuItemId from dbo.UserReports";
            var resulyt = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(resulyt))
            {
                var val = 0;
                // If the result is not an integer, MenuItem.Id is left as it was.
                if (int.TryParse(resulyt, out val))
                {
                    if (val == 0)
                    {
                        // ISNULL turns the MAX of an empty table into 0, so the first report gets
                        // 7000000.
                        _userReportHeaderData.MenuItem.Id = 7000000;
                    }
                    else
                    {
                        // Example: a stored maximum of 7000004 gives 7000005.
                        _userReportHeaderData.MenuItem.Id = (val + 1);
                    }
                }
            }
            else
            {
                _userReportHeaderData.MenuItem.Id = 7000000;
            }
        }

        /// <summary>
        /// Allocates the ID, then checks name uniqueness, file path, sheet rows and column rows in
        /// that order; the first failing check shows its message and nothing is written.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Runs before any check, so the Id is overwritten even when the save is rejected; it
            // must precede InputXEleForSave, which writes the Id into the Header.
            GetMaxMenuItemId();
            if (MenuItemNameValidation())
            {
                if (headerValidation())
                {
                    if (SheetDetialsDataValidation())
                    {
                        if (ReportColumnsDataValidation())
                        {
                            var inputXele = InputXEleForSave();
                            var inputQry = InsertQueryForSave();
                            var result = new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryWithXML(inputXele, inputQry);
                            // An empty result is taken as success; any returned text is treated as
                            // a failure and the window stays open.
                            if (string.IsNullOrEmpty(result))
                            {
                                _msgh.MessageBox(MessageType.Success, " Formatted Report Saved Successfully.");
                                _viewModel.Clear();
                                win.OKClicked = true;
                                win.Close();
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Success, "Please Check Details.");
                            }

                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Success, "Please Enter Formatting Report Columns Data.");
                        }

                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Success, "Please Enter Formatting Sheet Details.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Success, "Please Enter File Path.");
                }
            }

        }

        /// <summary>
        /// Builds UserReports with Header attributes, empty ReportQuery and ReportOptions elements,
        /// and ReportColumns wrapping FormattedReports, which holds the file path, the sheet rows
        /// and the column rows. InsertQueryForSave and UpdateQuery read exactly these element
        /// paths.
        /// </summary>
        private XElement InputXEleForSave()
        {
            XElement mainEle = new XElement("UserReports");
            XElement header = new XElement("Header",
                                new XAttribute("MenuItemId", _userReportHeaderData.MenuItem.Id),
                                new XAttribute("MenuItemName", _userReportHeaderData.MenuItem.Name),
                                new XAttribute("SubModule", _userReportHeaderData.SubModule.Id),
                                new XAttribute("Position", _userReportHeaderData.Position)
                                );
            // Kept empty so the Query and ReportOptions columns still receive an element.
            XElement reportQuery = new XElement("ReportQuery");
            XElement reportOptions = new XElement("ReportOptions");

            XElement repcols = new XElement("ReportColumns");

            XElement forRepGriRoot = new XElement("FormattedReports");

            // The file path is stored inside the ReportColumns XML rather than as its own column.
            XElement filePath = new XElement("FilePathData", new XAttribute("FilePath", _viewModel.headerData.FilePath));
            forRepGriRoot.Add(filePath);

            XElement sheetDetails = new XElement("SheetDetails");
            // The j < Count - 1 test leaves out the last row, the blank new-entry row. Example:
            // with 3 rows, indices 0 and 1 are written and 2 is skipped.
            int j = 0;
            foreach (var d in _viewModel.dgSheetDetailsList)
            {
                if (j < _viewModel.dgSheetDetailsList.Count() - 1)
                {
                    XElement framework = new XElement("SheetDetailsData", new XAttribute("SheetName", d.SheetName)
                                                                            , new XAttribute("Caption", d.Caption)
                                                                            , new XAttribute("Address", d.Address)
                                                                            , new XAttribute("Query", d.Query));
                    sheetDetails.Add(framework);
                }
                j++;
            }
            forRepGriRoot.Add(sheetDetails);


            // Column rows skip their last row the same way the sheet rows do.
            XElement ReportColumns = new XElement("FormattedReportColumns");
            int i = 0;
            foreach (var d in _viewModel.dgReportColumnslist)
            {
                if (i < _viewModel.dgReportColumnslist.Count() - 1)
                {
                    XElement framework = new XElement("FormattedReportColumnsData", new XAttribute("ColumnName", d.ColumnName)
                                                                            , new XAttribute("Caption", d.Caption)
                                                                            , new XAttribute("DataType", d.DataType)
                                                                            , new XAttribute("SheetName", d.SheetName)
                                                                            , new XAttribute("Address", d.Address)
                                                                            , new XAttribute("Query", d.Query));
                    ReportColumns.Add(framework);
                }
                i++;
            }
            forRepGriRoot.Add(ReportColumns);


            // Nesting FormattedReports under ReportColumns means the whole structure lands in the
            // single ReportColumns column.
            repcols.Add(forRepGriRoot);
            mainEle.Add(header);
            mainEle.Add(reportQuery);
            mainEle.Add(reportOptions);
            mainEle.Add(repcols);
            return mainEle;
        }

        private string InsertQueryForSave()
        {
            // The INSERT names no columns, so the order of the selected values (MenuItemId,
            // MenuItemName, SubModule, Query, ReportOptions, ReportColumns, Position) must match
            // the table's column order.
            var insertQry = @"Begin   Declare @xmlCount int  " + Environment.NewLine +

                             " exec sp_xml_preparedocument @xmlCount output, @input  " + Environment.NewLine +


                                            @" Insert Into dbo.UserReports   " + Environment.NewLine +
                                                @" Select  " + Environment.NewLine +
                                                                " (Select C.value('@MenuItemId','int') From @input.nodes('/UserReports/Header') T(C)) as MenuItemId,  " + Environment.NewLine +
                                                                @" (Select C.value('@MenuItemName','nvarchar(250)') From @input.nodes('/UserReports/Header') T(C)) as MenuItemName,  " + Environment.NewLine +
                                                                @" (Select C.value('@SubModule','int') From @input.nodes('/UserReports/Header') T(C)) as SubModule," + Environment.NewLine +
                                                                @" (Select T.c.query('.') AS Query from @input.nodes('/UserReports/ReportQuery')T(c))," + Environment.NewLine +
                                                                @" (Select T.c.query('.') AS ReportOptions from @input.nodes('/UserReports/ReportOptions')T(c))," + Environment.NewLine +
                                                                @" (Select T.c.query('.') AS ReportColumns from @input.nodes('/UserReports/ReportColumns')T(c))," + Environment.NewLine +
                                                                @" (Select C.value('@Position', 'int') From @input.nodes('/UserReports/Header') T(C)) as Position " + Environment.NewLine +

                                            @" End  ";
            return insertQry;
        }

        /// <summary>
        /// Only the file path is required in the header; it counts as missing when null or empty.
        /// </summary>
        private bool headerValidation()
        {
            if (!string.IsNullOrEmpty(_viewModel.headerData.FilePath))
            {
                return true;

            }
            return false;
        }

        /// <summary>
        /// Unlike the row-edit check, this skips the last, blank row. Each other row needs
        /// ColumnName, SheetName and DataType. A grid holding only its blank row gives false, so at
        /// least one filled row is needed to save.
        /// </summary>
        private bool ReportColumnsDataValidation()
        {
            bool val = false;
            if (_viewModel.dgReportColumnslist != null && _viewModel.dgReportColumnslist.Count() > 0)
            {
                var i = 0;
                foreach (var item in _viewModel.dgReportColumnslist)
                {
                    // Counting before the test makes i run from 1 to Count, so i <= Count - 1
                    // fails only for the last row. Example: with 3 rows, rows 1 and 2 are checked
                    // and row 3 is not.
                    i++;
                    if (i <= _viewModel.dgReportColumnslist.Count() - 1)//(Excluding one Row OfAddNew)
                    {
                        if (!string.IsNullOrEmpty(item.ColumnName) && !string.IsNullOrEmpty(item.SheetName) && !string.IsNullOrEmpty(item.DataType))
                        {
                            val = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return val;


        }

        /// <summary>
        /// Same rule as ReportColumnsDataValidation, requiring only SheetName on each row except
        /// the last, and at least one such row.
        /// </summary>
        private bool SheetDetialsDataValidation()
        {
            bool val = false;
            if (_viewModel.dgSheetDetailsList != null && _viewModel.dgSheetDetailsList.Count() > 0)
            {
                var i = 0;
                foreach (var item in _viewModel.dgSheetDetailsList)
                {
                    i++;
                    if (i <= _viewModel.dgSheetDetailsList.Count() - 1)//(Excluding one Row OfAddNew)
                    {
                        if (!string.IsNullOrEmpty(item.SheetName))
                        {
                            val = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return val;
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Clearing is left entirely to the view model.
            _viewModel.Clear();
        }

        /// <summary>
        /// Deletes the row holding the current cell after a yes/no prompt, keeping one trailing
        /// blank row in the grid.
        /// </summary>
        private void miDeleteRepCol_Click(object sender, RoutedEventArgs e)
        {
            DataGridCellInfo cellInfo = dgReportColumns.CurrentCell;
            FusilFormattingReportsData deleteData = dgReportColumns.CurrentCell.Item as FusilFormattingReportsData;
            if (deleteData != null)
            {
                var result = _msgh.MessageBox(MessageType.Success, "Are you sure, want to delete the Row?", "Yes", "No");
                if (result)
                {
                    // Compared by reference, so only the exact trailing object counts as last, not
                    // an equal-looking row.
                    bool wasLast = ReferenceEquals(deleteData, _viewModel.dgReportColumnslist.Last());
                    _viewModel.dgReportColumnslist.Remove(deleteData);
                    if (wasLast)
                    {
                        // Re-adding a blank row after removing the last one keeps the
                        // skip-last-row rule in validation and XML building pointed at an empty
                        // row.
                        _viewModel.dgReportColumnslist.Add(new FusilFormattingReportsData());
                    }
                    // Renumbers the row headers, since removing a row shifts the indices of those
                    // after it.
                    DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(dgReportColumns, _viewModel.dgReportColumnslist.Count);
                    _msgh.MessageBox(MessageType.Success, "Row deleted successfully.");
                }
            }
            // Runs whether or not a row was deleted.
            dgReportColumns.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
        }

        /// <summary>
        /// Same delete flow as miDeleteRepCol_Click, for the sheet grid.
        /// </summary>
        private void miDeleteSheet_Click(object sender, RoutedEventArgs e)
        {
            DataGridCellInfo cellInfo = dgSheetDetails.CurrentCell;
            FusilFormattingReportsData deleteData = dgSheetDetails.CurrentCell.Item as FusilFormattingReportsData;
            if (deleteData != null)
            {
                var result = _msgh.MessageBox(MessageType.Success, "Are you sure, want to delete the Row?", "Yes", "No");
                if (result)
                {
                    bool wasLast = ReferenceEquals(deleteData, _viewModel.dgSheetDetailsList.Last());
                    _viewModel.dgSheetDetailsList.Remove(deleteData);
                    if (wasLast)
                    {
                        _viewModel.dgSheetDetailsList.Add(new FusilFormattingReportsData());
                    }
                    DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(dgSheetDetails, _viewModel.dgSheetDetailsList.Count);
                    _msgh.MessageBox(MessageType.Success, "Row deleted successfully.");
                }
            }
            dgSheetDetails.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
        }

        private void miNotepad_Click(object sender, RoutedEventArgs e)
        {
            // Edits the current sheet row's Query in a separate editor.
            NotepadCallingProcess();
        }

        /// <summary>
        /// Opens the narration editor on the current sheet row's Query and copies the edited text
        /// back.
        /// </summary>
        private void NotepadCallingProcess()
        {
            try
            {
                DataGridCellInfo celinfo = dgSheetDetails.CurrentCell;
                if (dgSheetDetails.CurrentCell.Item != null)
                {
                    FusilFormattingReportsData selRow = dgSheetDetails.CurrentCell.Item as FusilFormattingReportsData;
                    if (selRow != null)
                    {
                        var NarrationForBody = new NarrationShortCutKeyForBodyUC(selRow.Query, "Query");
                        // OKClicked is read right after the editor is constructed; the Query
                        // changes only when it is true.
                        if (NarrationForBody.win.OKClicked)
                        {
                            selRow.Query = NarrationForBody._narrationData.Narration1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown as a message instead of propagating out of the menu
                // handler.
                _msgh.MessageBox(MessageType.Information, ex.Message);
            }
        }

        private void miRepColNotepad_Click(object sender, RoutedEventArgs e)
        {
            // Edits the current report-column row's Query in a separate editor.
            NotepadCallingProcessForRepColumn();

        }

        /// <summary>
        /// Same as NotepadCallingProcess, but for the report-column grid.
        /// </summary>
        private void NotepadCallingProcessForRepColumn()
        {
            try
            {
                DataGridCellInfo celinfo = dgReportColumns.CurrentCell;
                if (dgReportColumns.CurrentCell.Item != null)
                {
                    FusilFormattingReportsData selRow = dgReportColumns.CurrentCell.Item as FusilFormattingReportsData;
                    if (selRow != null)
                    {
                        var NarrationForBody = new NarrationShortCutKeyForBodyUC(selRow.Query, "Query");
                        if (NarrationForBody.win.OKClicked)
                        {

                            selRow.Query = NarrationForBody._narrationData.Narration1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Information, ex.Message);
            }
        }


        /// <summary>
        /// Only checks the file path, with no name or row validation and no ID allocation. It
        /// updates the row whose MenuItemId matches the Id already held in _userReportHeaderData.
        /// </summary>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (headerValidation())
            {
                var inputXele = InputXEleForSave();
                var inputQry = UpdateQuery();
                // As with save, an empty result is taken as success.
                var result = new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryWithXML(inputXele, inputQry);
                if (string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Success, " Formatted Report Updated Successfully.");
                    _viewModel.Clear();
                    win.OKClicked = true;
                    win.Close();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Success, "Please Check Details.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Success, " Check Details In Formatted Report.");
            }
        }

        /// <summary>
        /// Overwrites every column but MenuItemId from the same XML layout, matching on the
        /// Header's MenuItemId; if no row matches, nothing is changed.
        /// </summary>
        private string UpdateQuery()
        {
            var updateQry = @"Begin   Declare @xmlCount int  " + Environment.NewLine +

                             " exec sp_xml_preparedocument @xmlCount output, @input  " + Environment.NewLine +

                                            @" Update dbo.UserReports " + Environment.NewLine +
                                                @" SET MenuItemName = (Select C.value('@MenuItemName','nvarchar(250)') From @input.nodes('/UserReports/Header') T(C)) , " + Environment.NewLine +
                                                 " SubModule =  (Select C.value('@SubModule','int') From @input.nodes('/UserReports/Header') T(C)) , " + Environment.NewLine +
                                                  " Query = (Select T.c.query('.') AS Query from @input.nodes('/UserReports/ReportQuery')T(c)), " + Environment.NewLine +
                                                  " ReportOptions = (Select T.c.query('.') from @input.nodes('/UserReports/ReportOptions')T(c)), " + Environment.NewLine +
                                                  " ReportColumns = (Select T.c.query('.') from @input.nodes('/UserReports/ReportColumns')T(c)), " + Environment.NewLine +
                                                  " Position = (Select C.value('@Position', 'int') From @input.nodes('/UserReports/Header') T(C)) " + Environment.NewLine +
                                                  " Where MenuItemId = (Select C.value('@MenuItemId','int') From @input.nodes('/UserReports/Header') T(C)) " + Environment.NewLine +

                                            @" End";
            return updateQry;
        }

        /// <summary>
        /// Returns true when each character is a letter or digit; an empty string returns true.
        /// </summary>
        private bool AllAreValidLettersNumericValues(string text)
        {

            var textVal = text;
            for (int i = 0; i < textVal.Length; i++)
            {
                if (!char.IsLetterOrDigit(textVal[i]))
                {

                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Blocks the space bar at the key level for the report column name, in addition to the
        /// character filter in PreviewTextInput.
        /// </summary>
        private void dgtcReportColName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void dgtcReportColName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the input handled rejects it, so only letters and digits can be typed into
            // the column name.
            e.Handled = !AllAreValidLettersNumericValues(e.Text);
        }
    }
}
