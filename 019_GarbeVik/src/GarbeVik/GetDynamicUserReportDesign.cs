/*
 * Wraps one report grid and its options panel. A constructor first builds the grid's columns from
 * report column definitions through a ReportsDataTableAdvGridControl. Design then places a new
 * options panel above the grid in a two-row layout, and the SetBodyDataSource overloads bind rows
 * to the grid. Reads go back through the grid: GetBodyDataSource returns the rows the grid shows,
 * and the dictionary methods turn tables or rows into column-name maps for forms and printing.
 * _gridControl is the state shared by every method, and reportOptionsUC exists only once Design
 * has run, so HideOptionsGroupboxPanel needs Design to run first.
 */
using DevExpress.Xpf.Grid;
using CalroVio;
using CalroVio.Enums;
using TellaDex;
using GarbeVik.Models;
using GarbeVik.ReportByDataTable;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using GarbeVik.Helpers;

namespace GarbeVik
{
    /// <summary>
    /// Common one to four grid foots with config 
    /// </summary>
    public class GetDynamicUserReportDesign
    {
        /// <summary>
        /// The grid built by the constructor; the other methods bind and read it through
        /// ItemsSource and _viewModel, and other instances reach it directly, as
        /// GetGridControlForStaticReports does.
        /// </summary>
        public ReportDataTableDevExpGridControl _gridControl;
        /// <summary>
        /// Builder created with the click handler; only the constructors use it, to set up the
        /// grid's columns.
        /// </summary>
        private ReportsDataTableAdvGridControl gc;
        public ReportOptionsPanelUC reportOptionsUC;
        /// <summary>
        /// Column definitions kept so that GetDataTableDictionaryListForPrinting can find combo and
        /// lookup columns by their DataType.
        /// </summary>
        List<LandevelReportColumnsData> _reportColsList;
        /// <summary>
        /// The menu and the field name it belongs to, both set by AddContextMenuToGrid and read by
        /// the right-click handler.
        /// </summary>
        ContextMenu _contextMenu;
        string _bindingMem;
        /// <summary>
        /// Header, body
        /// </summary>
        /// <param name="ifClick"></param>
        /// <param name="reportData"></param>
        public GetDynamicUserReportDesign(IReportBtnClick ifClick, LandevelUserReportData reportData)
        {
            // A new control is handed to the builder, and the control it returns replaces it as
            // _gridControl.
            _gridControl = GetReportDataTableDevExpGridControl();
            gc = new ReportsDataTableAdvGridControl(ifClick);
            // Columns keep the order reportData gives them; only the other constructor sorts them
            // by Position.
            _reportColsList = reportData.reportColumnsList;
            _gridControl = gc.GetDataTableDevExpGridControlByColumns(_gridControl, reportData);
        }
        //requiredTreeView,
        // 0 - No Tree
        // 1 - ShowGrpGenDScrptnSymNameUid
        public GetDynamicUserReportDesign(IReportBtnClick ifClick, List<LandevelReportColumnsData> systemDefinedColumns, int requiredTreeView, string treeKeyName, string treeParentName, XElement allColorColsXEle)
        {
            _gridControl = GetReportDataTableDevExpGridControl();
            gc = new ReportsDataTableAdvGridControl(ifClick);
            #region OrderBy Requires
            // Sorting makes both the grid and _reportColsList follow Position; for example,
            // Positions 2, 0, 1 come out as 0, 1, 2.
            systemDefinedColumns = systemDefinedColumns.OrderBy(x => x.Position).ToList();
            #endregion
            _reportColsList = systemDefinedColumns;
            _gridControl = gc.GetReportGridControl(_gridControl, systemDefinedColumns, requiredTreeView, treeKeyName, treeParentName, allColorColsXEle, 0, 0, 0);
        }

        /// <summary>
        /// Both constructors create the control here, so the concrete ReportUserControl type is
        /// chosen in one place.
        /// </summary>
        public ReportDataTableDevExpGridControl GetReportDataTableDevExpGridControl()
        {
            return new ReportUserControl();
        }
        /// <summary>
        /// Throws NullReferenceException before Design has run, because reportOptionsUC is only
        /// created there.
        /// </summary>
        public void HideOptionsGroupboxPanel()
        {
            reportOptionsUC.gbOptions.Visibility = System.Windows.Visibility.Collapsed;
        }
        /// <summary>
        /// Each call builds a new container and a new options panel, and reportOptionsUC then
        /// points at the newest panel.
        /// </summary>
        public System.Windows.Controls.Grid Design()
        {
            System.Windows.Controls.Grid grdContainer = new System.Windows.Controls.Grid();
            // Tab wraps from the last element in the container back to the first.
            System.Windows.Input.KeyboardNavigation.SetTabNavigation(grdContainer, KeyboardNavigationMode.Cycle);

            grdContainer.RowDefinitions.Add(new RowDefinition());
            grdContainer.RowDefinitions.Add(new RowDefinition());
            // With GridUnitType.Auto the 20 is ignored and the row takes the height of the options
            // panel.
            grdContainer.RowDefinitions[0].Height = new GridLength(20, GridUnitType.Auto);
            // This is the only star row, so it takes all the remaining height whatever the 80.
            grdContainer.RowDefinitions[1].Height = new GridLength(80, GridUnitType.Star);

            reportOptionsUC = new ReportOptionsPanelUC();
            reportOptionsUC.SetValue(Grid.RowProperty, 0);
            grdContainer.Children.Add(reportOptionsUC);

            // The grid is added only when it has two or more columns; with zero or one column,
            // only the options panel shows.
            if (_gridControl.Columns.Count > 1)
            {
                _gridControl.SetValue(Grid.RowProperty, 1);
                _gridControl.Margin = new System.Windows.Thickness() { Left = 5, Top = 2, Right = 1, Bottom = 5 };
                grdContainer.Children.Add(_gridControl);
            }
            return grdContainer;
        }
        /// <summary>
        /// Does nothing when _viewModel is null. Any exception is swallowed, so a failure after
        /// ItemsSource is cleared leaves the grid unbound.
        /// </summary>
        public void SetBodyDataSource(System.Data.DataTable dt)
        {
            try
            {
                if (_gridControl._viewModel != null)
                {
                    // The grid is unbound before dt gets new columns and is bound again below.
                    _gridControl.ItemsSource = null;
                    #region To set the code type as bool
                    // Columns drawn as ticks that are not ReadOnly are editable checkboxes, so each
                    // needs a bool column in the table.
                    var isCheckBoxCol = _gridControl._viewModel.Columns.Where(x => _gridControl._viewModel.GetSettingsType(x.DataType) == FISettingsType.CheckBox && !x.ReadOnly).ToList();
                    // For example, an editable tick column "Select" that dt lacks gets a bool
                    // column, whose cells start as DBNull. Columns dt already has keep their type.
                    if (isCheckBoxCol != null && isCheckBoxCol.Count > 0)
                    {
                        for (int i = 0; i < isCheckBoxCol.Count; i++)
                        {
                            if (!dt.Columns.Contains(isCheckBoxCol[i].FieldName) && !dt.Columns.Contains(isCheckBoxCol[i].FieldName))
                            {
                                dt.Columns.Add(isCheckBoxCol[i].FieldName, typeof(bool));
                            }
                        }
                    }
                    #endregion
                    // Storing the table in the view model is what SetBodyDataSource(object) and
                    // BodyClearProcess check before they act.
                    _gridControl._viewModel.bodyDataSource = dt;
                    _gridControl.ItemsSource = _gridControl._viewModel.bodyDataSource;
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Rebinds only after a table has been set through the DataTable overload; otherwise the
        /// call is ignored. bodyDataSource keeps the earlier table, and exceptions are swallowed.
        /// </summary>
        public void SetBodyDataSource(object obj)
        {

            try
            {
                if (_gridControl._viewModel != null && _gridControl._viewModel.bodyDataSource != null)
                {
                    _gridControl.ItemsSource = null;
                    _gridControl.ItemsSource = obj;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Cursor focus first filter in search. We set the datasource null. See ReportDataTableDevExpGridControl.xaml.cs
        /// </summary>
        public void SetBodyDataSourceNull()
        {
            // After this, SetBodyDataSource(object) and BodyClearProcess do nothing until a table
            // is set again.
            _gridControl.ItemsSource = null;
            _gridControl._viewModel.bodyDataSource = null;
        }
        /// <summary>
        /// Works only when the grid is bound to a DataView or a DataTable; a list binding returns
        /// an empty table. For example, with 10 rows and a filter that shows 4, the result is a new
        /// table with those 4 rows in visible order.
        /// </summary>
        public DataTable GetBodyDataSource()
        {
            DataView dataView = null;
            if (_gridControl.ItemsSource is DataView dataView1)
            {
                dataView = dataView1;
            }
            else
            {
                if (_gridControl.ItemsSource is DataTable dt)
                {
                    dataView = dt.DefaultView;
                }
            }
            if (dataView == null)
            {
                return new DataTable();
            }

            // Clone copies the schema without any rows.
            var filteredDataTable = dataView.Table.Clone();
            var visibleRowCount = _gridControl.VisibleRowCount;
            // When the counts are equal, the bound table itself is returned rather than a copy.
            if (visibleRowCount == dataView.Table.Rows.Count)
            {
                return dataView.Table;
            }
            else
            {
                for (var i = 0; i < visibleRowCount; i++)
                {
                    var rowHandle = _gridControl.GetRowHandleByVisibleIndex(i);
                    // Handles that are invalid, or whose row is not a DataRowView, add nothing to
                    // the result.
                    if (!_gridControl.IsValidRowHandle(rowHandle))
                    {
                        continue;
                    }
                    var dataRowView = _gridControl.GetRow(rowHandle) as DataRowView;
                    if (dataRowView == null)
                    {
                        continue;
                    }
                    // ItemArray copies the values, so rows added here do not share DataRow objects
                    // with the grid's table.
                    filteredDataTable.Rows.Add(dataRowView.Row.ItemArray);
                }
                return filteredDataTable;
            }
        }
        /// <summary>
        /// Returns the bound table itself, ignoring any grid filter. A DataView or list binding
        /// gives an empty table.
        /// </summary>
        public DataTable GetBodyDataSourceWithoutFilter()
        {
            if (_gridControl.ItemsSource != null && _gridControl.ItemsSource is DataTable)
            {
                return _gridControl.ItemsSource as DataTable;
            }
            return new DataTable();
        }
        public void BodyClearProcess()
        {
            if (_gridControl != null && _gridControl._viewModel != null && _gridControl._viewModel.bodyDataSource != null)
            {
                _gridControl._viewModel.DisposeBodyDataSource();
                // The grid is rebound to whatever bodyDataSource holds once DisposeBodyDataSource
                // has run.
                _gridControl.ItemsSource = _gridControl._viewModel.bodyDataSource;
            }
        }
        public Dictionary<string, object> GetBodyDataSourceByDict(DataTable dt)
        {
            // Column 0 must hold strings and becomes the key; column 1 becomes the value. Rows
            // ("A",1) and ("B",2) give {A:1, B:2}. A duplicate or null key throws.
            return dt.AsEnumerable().ToDictionary(row => row.Field<string>(0), row => row.Field<object>(1));
        }
        public List<Dictionary<string, object>> GetDataTableDictionaryList(DataTable dt)
        {
            // Gives one dictionary per row, keyed by column name, with empty cells as
            // DBNull.Value. Column names are unique in a DataTable, so keys never clash.
            return dt.AsEnumerable()
                                .Select(row => dt.Columns.Cast<DataColumn>()
                                .ToDictionary(column => column.ColumnName, column => row[column])).ToList();
        }
        /// <summary>
        /// Starts from the raw values of each row. For combo and lookup columns it then puts in the
        /// value the grid returns for that cell, unless the grid returns null or "#Err". For
        /// example, a raw 7 in a ComboBox column is replaced by whatever GetCellValue gives for
        /// that row.
        /// </summary>
        public List<Dictionary<string, object>> GetDataTableDictionaryListForPrinting(DataTable dt)
        {
            List<Dictionary<string, object>> dictionaryForSource = new List<Dictionary<string, object>>();
            // Built once for all rows; null when the grid is not bound to dt itself.
            Dictionary<DataRow, int> listIndexMap = GetGridListIndexMap(dt);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Dictionary<string, object> keyValues = new Dictionary<string, object>();
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    string columns = dt.Columns[j].ColumnName;
                    object cellValue = dt.Rows[i][j];
                    if (keyValues.ContainsKey(columns))
                    {
                        keyValues[columns] = cellValue;
                    }
                    else
                    {
                        keyValues.Add(columns, cellValue);
                    }
                }
                if(_reportColsList != null && _reportColsList.Count > 0)
                {
                    // DataType is a string, so the columns are picked by comparing it with the
                    // names of the four combo and lookup types.
                    var isSmartType = _reportColsList.Where(x => x.DataType == LandevelDataTypes.SmartCombobox.ToString() || x.DataType == LandevelDataTypes.ComboBox.ToString() || x.DataType == LandevelDataTypes.MultiSelectionCombobox.ToString() || x.DataType == LandevelDataTypes.SmartLookUp.ToString()).ToList();
                    if(isSmartType != null && isSmartType.Count > 0)
                    {
                        // A row of dt that the grid's view does not contain gets InvalidRowHandle.
                        int rowHandle = listIndexMap != null
                            ? (listIndexMap.TryGetValue(dt.Rows[i], out int listIndex) ? _gridControl.GetRowHandleByListIndex(listIndex) : GridControl.InvalidRowHandle)
                            : _gridControl.GetRowHandleByVisibleIndex(i);
                        foreach(var iRow in isSmartType)
                        {
                            // Row i of the table is matched to its grid row: by its position in the
                            // grid's source when it is the bound table, else by visible order.
                            object value = _gridControl.GetCellValue(rowHandle, iRow.ColumnName);
                            if (value != null)
                            {
                                // For "#Err" the raw table value is kept.
                                if (!value.ToString().Equals("#Err"))
                                {
                                    if (keyValues.ContainsKey(iRow.ColumnName))
                                    {
                                        keyValues[iRow.ColumnName] = value;
                                    }
                                    else
                                    {
                                        keyValues.Add(iRow.ColumnName, value);
                                    }
                                }
                            }
                        }
                    }
                }
                dictionaryForSource.Add(keyValues);
            }
            return dictionaryForSource;
        }
        /// <summary>
        /// Maps each DataRow to its index in the grid's bound view; a row the view places third
        /// maps to 2. Returns null when the view's table is a different object from dt, and the
        /// caller then matches rows by visible index.
        /// </summary>
        private Dictionary<DataRow, int> GetGridListIndexMap(DataTable dt)
        {
            DataView view = _gridControl.ItemsSource as DataView ?? (_gridControl.ItemsSource as DataTable)?.DefaultView;
            if (view == null || view.Table != dt)
            {
                return null;
            }
            var map = new Dictionary<DataRow, int>();
            for (int k = 0; k < view.Count; k++)
            {
                // Indexer assignment, so a row seen twice overwrites its entry instead of
                // throwing.
                map[view[k].Row] = k;
            }
            return map;
        }
        /// <summary>
        /// To pass query value to components in form. This will used directly to do some edit operations.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<Dictionary<string, object>> GetDataRowDictionaryList(DataRow dt) 
        {
            // The list holds a single dictionary with one entry per column of the row's table.
            List<Dictionary<string, object>> dictionaryForSource = new List<Dictionary<string, object>>();
            Dictionary<string, object> dictDataRows = dt.Table.Columns.Cast<DataColumn>()
                                .ToDictionary(x => x.ColumnName, x => dt[x]);
            if (dictDataRows != null)
            {
                dictionaryForSource.Add(dictDataRows);
            }
            return dictionaryForSource;
        }
        
        /// <summary>
        /// 'TransactionReport' and 'BudgetTransactionReport'. Steps:
        /// 1) Datarow to dictionary
        /// 2) Query executed from any of grid cell
        /// 3) Pass dictionary to form load
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public Dictionary<string, object> GetDataRowAsDict(DataRow dr)
        {
            // Empty cells come through as DBNull.Value, keyed by the table's column names.
            Dictionary<string, object> dictDataRows = dr.Table.Columns.Cast<DataColumn>()
                                .ToDictionary(x => x.ColumnName, x => dr[x]);
            if (dictDataRows != null)
            {
                return dictDataRows;
            }
            return new Dictionary<string, object>();
        }
        /// <summary>
        /// To assign body data source
        /// </summary>
        /// <param name="bodyDataSource"></param>
        public void SetBodyDataSource(List<DynamicReportDataObject> bodyDataSource)
        {
            // Sets only ItemsSource and leaves bodyDataSource as it was. With this binding,
            // GetBodyDataSource returns an empty table.
            _gridControl.ItemsSource = bodyDataSource;
        }
        public void UpdateSummary()
        {
            // Asks the grid to recompute its total summary values.
            _gridControl.UpdateTotalSummary();
        }
        public void AddContextMenuToGrid(ContextMenu contextMenu, string bindingMem)
        {
            this._contextMenu = contextMenu;
            _bindingMem = bindingMem;
            // Each call adds the handler again and replaces the menu and field name it uses.
            _gridControl.PreviewMouseRightButtonDown += dgReport_PreviewMouseRightButtonDown;
        }
        void dgReport_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is GridControl gridControl && gridControl.View is TableView tableView)
            {
                // The clicked cell is found by hit test, since focus has not moved yet.
                var hitInfo = tableView.CalcHitInfo(e.OriginalSource as DependencyObject);
                if (hitInfo.Column is GridColumn column)
                {
                    var infoOfFieldName = string.Empty;
                    // A field such as "Account.Name" is matched by its first part, "Account"; a
                    // name without a dot is matched whole, with case counting.
                    var columnFieldName = column.FieldName.Split('.');
                    if (columnFieldName != null && columnFieldName.Count() > 1) { infoOfFieldName = columnFieldName[0]; }
                    else { infoOfFieldName = column.FieldName; }
                    if (infoOfFieldName.Equals(_bindingMem))
                    {
                        var clickedItem = gridControl.GetRow(hitInfo.RowHandle);
                        if (clickedItem != null)
                        {
                            // The menu's Tag carries the clicked row object, so menu handlers can
                            // read the row.
                            gridControl.ContextMenu = _contextMenu;
                            gridControl.ContextMenu.Tag = clickedItem;
                            gridControl.ContextMenu.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    else
                    {
                        // Clicking another column hides the menu but leaves it attached. A click
                        // on no column leaves the menu as it was.
                        if (gridControl.ContextMenu != null)
                        {
                            gridControl.ContextMenu.Visibility = System.Windows.Visibility.Collapsed;
                        }
                    }
                }
            }
        }
        public void EnableQtyToPrintToEditMode()
        {
            #region QtyToPrint Edit Mode
            // Only a DXReportGridTextColumn whose FieldName is exactly "Qty" becomes editable.
            for (int i = 0; i < _gridControl.Columns.Count; i++)
            {
                if (_gridControl.Columns[i] is DXReportGridTextColumn)
                {
                    var col = _gridControl.Columns[i] as DXReportGridTextColumn;
                    if (col != null && col.FieldName == "Qty")
                    {
                        col.ReadOnly = false;
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// For get Grid Control and edit the properties  or add for specific usercontrol
        /// </summary>
        public System.Windows.Controls.Grid GetGridControlForStaticReports(GetDynamicUserReportDesign gcDesign)
        {
            // Wraps another instance's grid in a new Grid without the options panel.
            var grd = new System.Windows.Controls.Grid();
            if (gcDesign != null && gcDesign._gridControl != null)
            {
                grd.Children.Add(gcDesign._gridControl);
            }
            return grd;
        }
        /// <summary>
        /// The GSTR-2A/2B reconciliations: an invoice whose Status is Matched shows green; one that
        /// does not match, or is missing on one side, shows red.
        /// </summary>
        public void AssignFormatConditionsForGSTR2Reconcilation()
        {
            if (_gridControl != null && _gridControl.View is TableView tView)
            {
                // Each call adds both rules again. A blank Status meets neither rule and keeps the
                // default colour.
                tView.FormatConditions.Add(new DevExpress.Xpf.Core.ConditionalFormatting.FormatCondition { Expression = "Status == 'Matched'", Format = new DevExpress.Xpf.Core.ConditionalFormatting.Format { Foreground = System.Windows.Media.Brushes.Green } });
                tView.FormatConditions.Add(new DevExpress.Xpf.Core.ConditionalFormatting.FormatCondition { Expression = "Status != 'Matched' And Status != ''", Format = new DevExpress.Xpf.Core.ConditionalFormatting.Format { Foreground = System.Windows.Media.Brushes.Red } });
            }
        }
        /// <summary>
        /// Changes gcDesign's grid, not this instance's, hiding its group panel and total summary
        /// footer.
        /// </summary>
        public void SetGridControlPropertiesForEditedVouchers(GetDynamicUserReportDesign gcDesign)
        {
            if (gcDesign != null && gcDesign._gridControl != null)
            {
                if(gcDesign._gridControl.View is TableView tView)
                {
                    tView.ShowGroupPanel = false;
                    tView.ShowTotalSummary = false;
                }
            }
            
        }
    }
}
