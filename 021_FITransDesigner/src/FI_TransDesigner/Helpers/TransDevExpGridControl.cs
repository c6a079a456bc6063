/*
 * A DevExpress GridControl subclass that serves as the body grid of a transaction screen. It adds
 * keyboard navigation between editable cells, per-column right-click menus, and a focus hand-off
 * to the header controls when the user leaves the grid. Rows come from _viewModel.Source as
 * FTransDynamicData. Column rules come from the _bfd settings and from the
 * TransColumnPropertiesData stored in each GridColumn's Tag. The constructor wires the mouse,
 * filter, grouping, focus and unbound-column events itself, but it does not subscribe the public
 * key handlers, so a caller must attach them for the Tab, arrow and Ctrl logic to run.
 * degc_KeyDown and degc_KeyUp keep shiftClicked and ctrlClicked current, PreviewKeydownProcess
 * reads those flags, and the Get...EditableColumns helpers walk VisibleColumns to choose the
 * target cell.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Most working state lives in public fields that are set from outside after construction;
    /// _bfd, configDataForFocus, _ifctrls and _baseTrans drive the key and menu handlers below.
    /// </summary>
    public class TransDevExpGridControl : GridControl
    {
        /// <summary>
        /// Has the same shape as the grid's own CustomUnboundColumnData handler, so
        /// _FiCustomUnboundColumnDataEvent can pass the grid's arguments on unchanged.
        /// </summary>
        public delegate void CustomUnboundColumnDataEventHandler(object sender, GridColumnDataEventArgs e);

        public FIAdvGridControlViewModel _viewModel;
        public DataTable dt;

        /// <summary>
        /// Raised for every unbound-cell request the grid makes; subscribers must supply or store
        /// the cell value themselves.
        /// </summary>
        public event CustomUnboundColumnDataEventHandler _FiCustomUnboundColumnDataEvent;

        /// <summary>
        /// Template of row values keyed by column name; the constructor seeds four keys, each with
        /// TValue 0.
        /// </summary>
        public Dictionary<string, FTransValuesData> _bodyDict;
        public CustomContextMenu bodyContextMenu;
        public List<FTransDynamicData> deletedRowsList;

        public double MinDevExpGridHeight = 0;
        public int ShowFilterRow = 0;

        public int DonotRequiredRowDelete = 0;
        public int DonotRequiredRowModify = 0;
        public int RequiredDefaultRow = 0;
        /// <summary>
        /// Its HeaderColsList is where focus goes when Tab leaves the last row or the grid has no
        /// rows; the focus handlers read it without a null check on the object itself.
        /// </summary>
        public FTransFeaturesData configDataForFocus;
        /// <summary>
        /// Row remembered by Ctrl+C and reused by Ctrl+V in PreviewKeydownProcess; stays null until
        /// a copy is made while _bfd.EnableCopyPasteRows is on.
        /// </summary>
        public FTransDynamicData copyRowData = null;

        /// <summary>
        /// Supplies RequiredDefaultRow, EnableCopyPasteRows and bodyColsList to the key and menu
        /// handlers.
        /// </summary>
        public BFD _bfd = default;
        /// <summary>
        /// Starts null; the Button, CheckBox, Ctrl+K and forwarded-key paths check it before use.
        /// </summary>
        public IFControls _ifctrls = null;
        /// <summary>
        /// Used for F2 printing through its design screen and for the menus of columns with
        /// RequiredContextMenu.
        /// </summary>
        public LandevelBaseTrans _baseTrans = null;

        public Dictionary<int, int> rnovalues = new Dictionary<int, int>();


        public TransDevExpGridControl()
            : base()
        {
            dt = new DataTable();
            _bodyDict = new Dictionary<string, FTransValuesData>();
            // The ContainsKey guards keep Add from throwing if FCols.GridRNo.ToString() equals one
            // of the literal keys, such as "RNo".
            if (!_bodyDict.ContainsKey("RNo"))
            {
                _bodyDict.Add("RNo", new FTransValuesData() { TValue = 0, DataType = FDataTypes.Number.ToString() });
            }
            if (!_bodyDict.ContainsKey(FCols.GridRNo.ToString()))
            {
                _bodyDict.Add(FCols.GridRNo.ToString(), new FTransValuesData() { TValue = 0, DataType = FDataTypes.Number.ToString() });
            }
            if (!_bodyDict.ContainsKey("PendingId"))
            {
                _bodyDict.Add("PendingId", new FTransValuesData() { TValue = 0, DataType = FDataTypes.Id.ToString() });
            }
            if (!_bodyDict.ContainsKey("PendingTypeId"))
            {
                _bodyDict.Add("PendingTypeId", new FTransValuesData() { TValue = 0, DataType = FDataTypes.Number.ToString() });
            }
            bodyContextMenu = new CustomContextMenu();
            // Columns are not generated from the data, so they must be added by the code that
            // builds the grid.
            AutoGenerateColumns = AutoGenerateColumnsMode.None;
            this.EnableSmartColumnsGeneration = true;
            this.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            this.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            this.SelectionMode = MultiSelectMode.Cell;
            this.FilterChanged += TransDevExpGridControl_FilterChanged;
            this.PreviewMouseRightButtonDown += TransDevExpGridControl_PreviewMouseRightButtonDown;
            this.PreviewMouseLeftButtonDown += TransDevExpGridControl_PreviewMouseLeftButtonDown;

            this.GroupRowExpanded += dgReport_GroupRowExpanded;
            deletedRowsList = new List<FTransDynamicData>();
            this.CustomUnboundColumnData += TransDevExpGridControl_CustomUnboundColumnData;
            this.EndGrouping += dgReport_EndGrouping;
            this.GotFocus += TransDevExpGridControl_GotFocus;
        }
        #region Events
        /// <summary>
        /// The handler is attached to this grid in the constructor, so sender is the grid itself;
        /// totals are recomputed each time it gains focus.
        /// </summary>
        private void TransDevExpGridControl_GotFocus(object sender, RoutedEventArgs e)
        {
            TransDevExpGridControl ts = sender as TransDevExpGridControl;
            if (ts != null)
            {
                ts.UpdateTotalSummary();
            }
        }

        /// <summary>
        /// When the grid has no rows and _bfd.RequiredDefaultRow is 0, a left click sends focus to
        /// the screen's first control through FControlsFocusHelper. The flag is read from _bfd, not
        /// from this control's own RequiredDefaultRow field.
        /// </summary>
        private void TransDevExpGridControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TransDevExpGridControl ts = sender as TransDevExpGridControl;
            if (ts != null && ts._viewModel != null && ts._viewModel.Source != null && ts._viewModel.Source.Count == 0 && _bfd.RequiredDefaultRow == 0 && configDataForFocus.HeaderColsList != null)
            {
                FControlsFocusHelper hlpr = new FControlsFocusHelper();
                hlpr.FirstControlFocusToScreen(configDataForFocus);
            }
        }
        /// <summary>
        /// Every group is collapsed after grouping ends, so only group rows show until the user
        /// expands one.
        /// </summary>
        private void dgReport_EndGrouping(object sender, RoutedEventArgs e)
        {
            this.CollapseAllGroups();
        }

        /// <summary>
        /// Passes the grid's unbound-column request to _FiCustomUnboundColumnDataEvent; with no
        /// subscriber, this class gives the cell no value.
        /// </summary>
        private void TransDevExpGridControl_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            if (sender!=null)
            {
                if (_FiCustomUnboundColumnDataEvent != null)
                {
                    _FiCustomUnboundColumnDataEvent(sender, e);
                }
            }
        }

        /// <summary>
        /// Renumbers the children of an expanded group by setting each child's "RNo" cell to its
        /// position within that group, starting at 0. For example, a group of three rows gets 0, 1
        /// and 2, whatever the rows held before.
        /// </summary>
        private void dgReport_GroupRowExpanded(object sender, RowEventArgs e)
        {
            if (this.IsGroupRowHandle(e.RowHandle))
            {
                for (int iRow = 0; iRow < this.GetChildRowCount(e.RowHandle); iRow++)
                {
                    int rowHandle = this.GetChildRowHandle(e.RowHandle, iRow);
                    this.SetCellValue(rowHandle, "RNo", iRow);
                }
            }
        }

        /// <summary>
        /// Recomputes the total summary after each filter change, so the footer follows the rows
        /// the filter leaves.
        /// </summary>
        private void TransDevExpGridControl_FilterChanged(object sender, RoutedEventArgs e)
        {
            if (sender is TransDevExpGridControl)
            {
                var exp = sender as TransDevExpGridControl;
                exp.UpdateTotalSummary();
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Chooses the context menu from the clicked column's field name. Only the part before the
        /// first '.' is compared, so nested bindings like "AccountId.Name" match "AccountId".
        /// </summary>
        private void TransDevExpGridControl_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A click outside any column leaves gridCol null, and then the current ContextMenu is
            // not touched.
            GridControl ts = sender as GridControl;
            if (ts != null && ts.View is TableView tableView)
            {
                // The clicked cell is found by hit test, since focus has not moved yet.
                TableViewHitInfo hitInfo = tableView.CalcHitInfo(e.OriginalSource as DependencyObject);
                // For a hit that is not a data row, clickedItem comes back null; each branch below
                // checks it before building a menu.
                object clickedItem = ts.GetRow(hitInfo.RowHandle);
                var gridCol = hitInfo.Column as GridColumn;
                if (gridCol != null)
                {
                    string[] names = gridCol.FieldName.Split('.');
                    if (names != null && names.Count() > 0)
                    {
                        // The RNo column shows the shared row menu, but only when a row is
                        // clicked.
                        if (names[0] == "RNo")
                        {
                            if (clickedItem != null)
                            {
                                ts.ContextMenu = bodyContextMenu;
                                ts.ContextMenu.Visibility = Visibility.Visible;
                            }
                        }
                        else if (names[0].Equals(FCols.StockLedgerMstId.ToString()))
                        {
                            if (clickedItem != null)
                            {
                                var currentRowData = clickedItem as FTransDynamicData;
                                if (currentRowData != null)
                                {
                                    // For master-data columns a menu is built only when the row's
                                    // stored record has an Id above 0. A zero or lower Id leaves
                                    // whatever ContextMenu was set by an earlier click.
                                    CommonMstData StockLederName = currentRowData.GetCMDTValue(FCols.StockLedgerMstId.ToString());
                                    if (StockLederName.Id > 0)
                                    {
                                        string name = StockLederName.Name;
                                        // A new ContextMenuHelper builds the menu from the
                                        // record's Name on each right click.
                                        ts.ContextMenu = new ContextMenuHelper().ApplyContextMenuForStockLeder(name);
                                        ts.ContextMenu.Visibility = Visibility.Visible;
                                    }
                                }

                            }
                        }
                        else if (names[0] == FCols.VehicleModelId.ToString())
                        {
                            if (clickedItem != null)
                            {
                                var currentRowData = clickedItem as FTransDynamicData;
                                if (currentRowData != null)
                                {
                                    CommonMstData VehicleModel = currentRowData.GetCMDTValue(FCols.VehicleModelId.ToString());
                                    if (VehicleModel.Id > 0)
                                    {
                                        string name = VehicleModel.Name;
                                        ts.ContextMenu = new ContextMenuHelper().ApplyContextMenuForASMVehicleModel(name);
                                        ts.ContextMenu.Visibility = Visibility.Visible;
                                    }
                                }

                            }
                        }
                        else if (names[0] == FCols.ContraAccountId.ToString())
                        {
                            if (clickedItem != null)
                            {
                                var currentRowData = clickedItem as FTransDynamicData;
                                if (currentRowData != null)
                                {
                                    // ContraAccountId, AccountId and BAccountId all use
                                    // ApplyContextMenuForLeder, each with the record name from its
                                    // own column.
                                    CommonMstData ledger = currentRowData.GetCMDTValue(FCols.ContraAccountId.ToString());
                                    if (ledger.Id > 0)
                                    {
                                        string name = ledger.Name;
                                        ts.ContextMenu = new ContextMenuHelper().ApplyContextMenuForLeder(name);
                                        ts.ContextMenu.Visibility = Visibility.Visible;
                                    }
                                }
                            }
                        }
                        else if (names[0] == FCols.AccountId.ToString())
                        {
                            if (clickedItem != null)
                            {
                                var currentRowData = clickedItem as FTransDynamicData;
                                if (currentRowData != null)
                                {
                                    CommonMstData ledger = currentRowData.GetCMDTValue(FCols.AccountId.ToString());
                                    if (ledger.Id > 0)
                                    {
                                        string name = ledger.Name;
                                        ts.ContextMenu = new ContextMenuHelper().ApplyContextMenuForLeder(name);
                                        ts.ContextMenu.Visibility = Visibility.Visible;
                                    }
                                }

                            }
                        }
                        else if (names[0] == FCols.BAccountId.ToString())
                        {
                            if (clickedItem != null)
                            {
                                var currentRowData = clickedItem as FTransDynamicData;
                                if (currentRowData != null)
                                {
                                    CommonMstData ledger = currentRowData.GetCMDTValue(FCols.BAccountId.ToString());
                                    if (ledger.Id > 0)
                                    {
                                        string name = ledger.Name;
                                        ts.ContextMenu = new ContextMenuHelper().ApplyContextMenuForLeder(name);
                                        ts.ContextMenu.Visibility = Visibility.Visible;
                                    }
                                }
                            }
                        }
                        else if (names[0] == FCols.Narration.ToString())
                        {
                            if (clickedItem != null)
                            {
                                var item = clickedItem;
                                FTransDynamicData currentRowData = item as FTransDynamicData;
                                if (currentRowData != null)
                                {
                                    // The narration text is read at right-click time and captured
                                    // by the click lambda. The Notepad dialog therefore opens with
                                    // that value even if the cell changes before the item is
                                    // clicked.
                                    string colVal = currentRowData.GetStringTValue(FCols.Narration.ToString());
                                    // A new one-item menu is created on every right click in this
                                    // column and replaces the previous menu.
                                    ContextMenu menu = new ContextMenu();
                                    menu.Background = Brushes.LightYellow;
                                    MenuItem menuItem = new MenuItem();
                                    menuItem.Name = "Notepad";
                                    menuItem.Header = "Notepad";
                                    menuItem.Tag = colVal;
                                    menuItem.Click += (s, ee) => NarrationMenuClickProcess(s, ee, colVal, currentRowData);
                                    menu.Items.Add(menuItem);
                                    ts.ContextMenu = menu;
                                    ts.ContextMenu.Visibility = Visibility.Visible;
                                }
                            }
                        }
                        else
                        {
                            // Any other column is looked up by name in _bfd.bodyColsList; only
                            // entries with RequiredContextMenu get a menu, which
                            // _baseTrans.BodyColumnContextMenu builds for the clicked row.
                            var col = _bfd.bodyColsList.Where(x => x.ColumnName.Equals(names[0])).FirstOrDefault();
                            if (col != null && col.RequiredContextMenu)
                            {
                                if (clickedItem != null)
                                {
                                    var currentRowData = clickedItem as FTransDynamicData;
                                    if (currentRowData != null)
                                    {
                                        var menu = _baseTrans.BodyColumnContextMenu(col, _bfd, currentRowData);
                                        // A null result leaves the previous menu as it was, and
                                        // the return below also skips the hiding step.
                                        if (menu != null)
                                        {
                                            ts.ContextMenu = menu;
                                            ts.ContextMenu.Visibility = Visibility.Visible;
                                        }
                                        return;
                                    }
                                }
                                // Reached when no data row is clicked; the old menu is hidden
                                // instead of removed, so a later branch can make it visible again.
                                if (ts.ContextMenu != null)
                                {
                                    ts.ContextMenu.Visibility = Visibility.Hidden;
                                }
                            }
                            else if (ts.ContextMenu != null)
                            {
                                ts.ContextMenu.Visibility = Visibility.Hidden;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens NarrationShortCutBodyUC on the captured text and reads its OK state as soon as the
        /// constructor returns. Only when OK is set is the dialog's Narration1 written into the
        /// row's Narration key through AssignKeyValue; otherwise the row stays unchanged.
        /// </summary>
        private void NarrationMenuClickProcess(object sender, RoutedEventArgs e, string colVal, FTransDynamicData rowData)
        {
            if (rowData!=null)
            {
                NarrationShortCutBodyUC narrationWin = new NarrationShortCutBodyUC(colVal, FCols.Narration.ToString());
                if (narrationWin.win.OKClicked)
                {
                    rowData.AssignKeyValue(FCols.Narration.ToString(), narrationWin._narrationData.Narration1);
                }
            }
        }

        /// <summary>
        /// Clears the modifier flags when Shift or Ctrl is released; this method and degc_KeyDown
        /// must both be attached for the flags to follow the keyboard.
        /// </summary>
        public void degc_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.LeftShift || e.Key == Key.RightShift)
            {
                shiftClicked = false;
            }
            else if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                ctrlClicked = false;
            }
        }

        /// <summary>
        /// Sets the flags on press; PreviewKeydownProcess reads them to tell Shift+Tab from Tab and
        /// to route Ctrl+C, Ctrl+V and Ctrl+K.
        /// </summary>
        public void degc_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.LeftShift || e.Key == Key.RightShift)
            {
                shiftClicked = true;
            }
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                ctrlClicked = true;
            }
        }

        /// <summary>
        /// Public modifier state kept between key events; the Shift+Tab exit path also clears
        /// shiftClicked directly.
        /// </summary>
        public bool shiftClicked = false;
        public bool ctrlClicked = false;

        #region GridFocusProcess
        /// <summary>
        /// Thin wrapper so the same logic can run from this event or be called with any sender; the
        /// constructor does not subscribe it.
        /// </summary>
        public void TransDevExpGridControl_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            PreviewKeydownProcess(sender, e);
        }

        /// <summary>
        /// Main key dispatcher. With rows present, the key is matched in a fixed order: Tab, Left,
        /// Right, Return or Space, Up or Down, F2, OemMinus, then any key while ctrlClicked is set,
        /// then all other keys. Because the Ctrl test comes after the named keys, Ctrl+Left or
        /// Ctrl+F2 take the plain Left or F2 path. With no rows, the final else branch may move
        /// focus to the header.
        /// </summary>
        public void PreviewKeydownProcess(object sender, System.Windows.Input.KeyEventArgs e)
        {
            TransDevExpGridControl grid = sender as TransDevExpGridControl;
            if (grid != null && grid._viewModel != null && grid._viewModel.Source != null && grid._viewModel.Source.Count > 0)
            {
                TableView view = grid.View as TableView;
                if (view != null)
                {
                    // Tab is only taken over at the grid's edges: Shift+Tab on the first row and
                    // Tab on the last row, when no editable column remains in that direction. In
                    // every other case e.Handled stays false and the grid moves between cells
                    // itself.
                    if (e.Key == System.Windows.Input.Key.Tab)
                    {
                        if (grid.CurrentItem != null && grid._viewModel != null && grid._viewModel.Source != null)
                        {
                            if (shiftClicked)
                            {
                                // IndexOf with an "as FTransDynamicData" cast gives -1 for items
                                // of any other type, so such rows never count as the first or last
                                // row.
                                if (grid._viewModel.Source.IndexOf(grid.CurrentItem as FTransDynamicData) == 0)
                                {
                                    GridColumn editableColumn = null;
                                    if (grid.CurrentItem != null)
                                    {
                                        editableColumn = GetLeftClickEditableColumns(view, grid.CurrentColumn.VisibleIndex);
                                    }
                                    else
                                    {
                                        editableColumn = GetLeftClickEditableColumnsForSP(view, grid.CurrentColumn.VisibleIndex);
                                    }
                                    if (editableColumn == null)
                                    {
                                        FV2DesignerHelper _FV2DesignerHelper = new FV2DesignerHelper();
                                        // After focus moves to the screen's last control,
                                        // shiftClicked is cleared here directly instead of waiting
                                        // for degc_KeyUp.
                                        _FV2DesignerHelper.LastControlFocus(configDataForFocus);
                                        shiftClicked = false;
                                        e.Handled = true;
                                    }
                                }
                            }
                            else
                            {
                                int i = grid._viewModel.Source.IndexOf(grid.CurrentItem as FTransDynamicData);
                                // Only the last source row qualifies; for example, with 4 rows i
                                // must be 3.
                                if (i >= 0 && grid._viewModel.Source.Count - 1 == i)
                                {
                                    GridColumn editableColumn = null;
                                    if (grid.CurrentItem != null)
                                    {
                                        editableColumn = GetRightClickEditableColumns(view, grid.CurrentColumn.VisibleIndex);
                                    }
                                    else
                                    {
                                        editableColumn = GetRightClickEditableColumnsForSP(view, grid.CurrentColumn.VisibleIndex);
                                    }
                                    // Leaving forward to the header also needs a header list and
                                    // _bfd.RequiredDefaultRow of 0; otherwise Tab stays inside the
                                    // grid.
                                    if (editableColumn == null && configDataForFocus.HeaderColsList != null && _bfd.RequiredDefaultRow == 0)
                                    {
                                        FV2DesignerHelper _FV2DesignerHelper = new FV2DesignerHelper();
                                        _FV2DesignerHelper.FirstControlFocus(configDataForFocus.HeaderColsList.ToArray());
                                        e.Handled = true;
                                    }
                                }
                            }
                        }
                    }
                    else if (e.Key == System.Windows.Input.Key.Left)
                    {
                        // Arrow moves between columns happen only when the user option is on; Left
                        // at visible index 0 is left to the grid.
                        if (LoginUserOptions.EnableLeftRightArrowsToMoveNextOrPreviousColumns && grid.CurrentColumn != null && grid.CurrentColumn.VisibleIndex > 0)
                        {
                            GridColumn column = null;
                            if (grid.CurrentItem != null)
                            {
                                column = GetLeftClickEditableColumns(view, grid.CurrentColumn.VisibleIndex);
                            }
                            else
                            {
                                column = GetLeftClickEditableColumnsForSP(view, grid.CurrentColumn.VisibleIndex);
                            }
                            if (column != null)
                            {
                                grid.CurrentColumn = column;
                            }
                            else if (grid._viewModel != null && grid._viewModel.Source != null && grid._viewModel.Source.Count > 0)
                            {
                                int j = grid._viewModel.Source.IndexOf(grid.CurrentItem as FTransDynamicData);
                                if (j > 0)
                                {
                                    // With no editable column to the left, focus goes to the
                                    // previous row. Passing VisibleColumns.Count starts the search
                                    // at the last visible column; with 6 columns it checks index 5
                                    // first and moves left past read-only ones. The key is handled
                                    // even when nothing moves, as on the first row.
                                    grid.CurrentItem = grid._viewModel.Source[j - 1];
                                    grid.CurrentColumn = null;
                                    GridColumn previousRowColumn = GetLeftClickEditableColumns(view, view.VisibleColumns.Count());
                                    grid.CurrentColumn = previousRowColumn;
                                }
                            }
                            e.Handled = true;
                        }
                    }
                    else if (e.Key == System.Windows.Input.Key.Right)
                    {
                        if (LoginUserOptions.EnableLeftRightArrowsToMoveNextOrPreviousColumns)
                        {
                            // Right within the row picks the next editable column; if none
                            // remains, the key is still handled and the cell stays where it is.
                            if (grid.CurrentColumn != null && grid.CurrentColumn.VisibleIndex < view.VisibleColumns.Count() - 1)
                            {
                                GridColumn column = null;
                                if (grid.CurrentItem != null)
                                {
                                    column = GetRightClickEditableColumns(view, grid.CurrentColumn.VisibleIndex);
                                }
                                else
                                {
                                    column = GetRightClickEditableColumnsForSP(view, grid.CurrentColumn.VisibleIndex);
                                }

                                if (column != null)
                                {
                                    grid.CurrentColumn = column;
                                }
                                e.Handled = true;
                            }
                            else if (grid._viewModel != null && grid._viewModel.Source != null && grid._viewModel.Source.Count > 0)
                            {
                                int j = grid._viewModel.Source.IndexOf(grid.CurrentItem as FTransDynamicData);
                                if (j >= 0 && grid._viewModel.Source.Count > j + 1)
                                {
                                    grid.CurrentItem = grid._viewModel.Source[j + 1];
                                    // FocusedRowHandle is set to the same index j + 1 as the new
                                    // CurrentItem.
                                    view.FocusedRowHandle = j + 1;
                                    grid.CurrentColumn = null;
                                    GridColumn column = null;
                                    if (grid.CurrentItem != null)
                                    {
                                        column = GetRightClickEditableColumns(view, -1);
                                    }
                                    if (column != null)
                                    {
                                        grid.CurrentColumn = column;
                                    }
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                    else if (e.Key == Key.Return || e.Key == Key.Space)
                    {
                        // Neither path below sets e.Handled, so the grid still receives Enter or
                        // Space afterwards.
                        if (grid.CurrentColumn != null)
                        {
                            // A templated column is treated as a button: LoadContent makes a new
                            // element from the template, not the one on screen. That element goes
                            // to ButtonProcess only if it is a Button and the column Tag holds
                            // TransColumnPropertiesData.
                            if (grid.CurrentColumn.CellTemplate != null)
                            {
                                UIElement elem = grid.CurrentColumn.CellTemplate.LoadContent() as UIElement;
                                if (elem != null)
                                {
                                    var obj = grid.CurrentItem as FTransDynamicData;
                                    if (grid.CurrentColumn.Tag != null)
                                    {
                                        var bfdProp = (grid.CurrentColumn.Tag as TransColumnPropertiesData);
                                        if (bfdProp != null && elem is Button && _ifctrls != null)
                                        {
                                            _ifctrls.ButtonProcess(elem, bfdProp, obj);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                var bfdProp = (grid.CurrentColumn.Tag as TransColumnPropertiesData);
                                // The member the DataType means is compared with the literal
                                // "CheckBox"; Enter or Space toggles the checkbox through
                                // _ifctrls.
                                if (bfdProp != null && FDataTypeNames.Meant(bfdProp.DataType).Equals("CheckBox"))
                                {
                                    var obj = grid.CurrentItem as FTransDynamicData;
                                    if (obj != null && _ifctrls != null)
                                    {
                                        _ifctrls.CheckBoxProcess(sender, bfdProp, obj);
                                    }
                                }
                            }
                        }
                    }
                    else if (e.Key == Key.Up || e.Key == Key.Down)
                    {
                        // Up and Down are left to the grid's own row navigation.
                    }
                    else if (e.Key == System.Windows.Input.Key.F2)
                    {
                        // F2 prints from the owning design screen by calling the click handlers of
                        // whichever print buttons are visible, with null sender and arguments.
                        // When both buttons are visible, both run, print first.
                        if (_baseTrans != null && _baseTrans._FTransInterfaceDesign != null && _baseTrans._FTransInterfaceDesign is FTransInterfaceDesign)
                        {
                            FTransInterfaceDesign design = _baseTrans._FTransInterfaceDesign as FTransInterfaceDesign;
                            if (design.btnPrint != null && design.btnPrint.Visibility == Visibility.Visible)
                            {
                                design.BtnPrint_Click(null, null);
                            }
                            if (design.btnUpdatePrint != null && design.btnUpdatePrint.Visibility == Visibility.Visible)
                            {
                                design.BtnUpdatePrint_Click(null, null);
                            }
                        }
                    }
                    else if (e.Key == System.Windows.Input.Key.OemMinus)
                    {
                        if (grid.CurrentItem != null && grid.CurrentColumn != null)
                        {
                            GridColumn gridCol = grid.CurrentColumn;
                            if (gridCol != null)
                            {
                                if (gridCol.Tag != null && gridCol.Tag is TransColumnPropertiesData)
                                {
                                    TransColumnPropertiesData bfdColpropData = gridCol.Tag as TransColumnPropertiesData;                                   
                                    // Minus is swallowed for number-like columns: Number, Numeric
                                    // and Quantity are compared with the raw DataType, while
                                    // Decimal and Amount are compared with the name
                                    // FDataTypeNames.Meant returns. Other column types let the key
                                    // through.
                                    if (bfdColpropData.DataType.Equals(FDataTypes.Number.ToString()) || bfdColpropData.DataType.Equals(FDataTypes.Numeric.ToString()) || FDataTypeNames.Meant(bfdColpropData.DataType).Equals(FDataTypes.Decimal.ToString()) || FDataTypeNames.Meant(bfdColpropData.DataType).Equals(FDataTypes.Amount.ToString()) || bfdColpropData.DataType.Equals(FDataTypes.Quantity.ToString()))
                                    {
                                        e.Handled = true;
                                    }
                                }
                            }
                        }
                    }
                    else if (ctrlClicked)
                    {
                        if (e.Key == Key.C && grid.CurrentItem != null)
                        {
                            if (_bfd.EnableCopyPasteRows)
                            {
                                // This branch only stores the current row in copyRowData and does
                                // not set e.Handled.
                                copyRowData = grid.CurrentItem as FTransDynamicData;
                            }
                        }
                        else if (e.Key == Key.V)
                        {
                            // Paste needs a remembered row and at least one row already in the
                            // grid; FIDevExpHelper.PasteCopyRowInGridControl does the work using
                            // the grid, _bfd and _ifctrls.
                            if (_bfd.EnableCopyPasteRows && copyRowData != null && grid._viewModel != null && grid._viewModel.Source != null && grid._viewModel.Source.Count > 0)
                            {
                                FIDevExpHelper guiFillData = new FIDevExpHelper();
                                guiFillData.PasteCopyRowInGridControl(grid, _bfd, copyRowData, _ifctrls);
                            }
                        }
                        else if (e.Key == Key.K)
                        {
                            // Ctrl+K runs the row-modify process; any exception from it is caught
                            // and dropped, so the key press ends without an error.
                            try
                            {
                                if (_ifctrls != null)
                                {
                                    if (grid._viewModel != null && grid._viewModel.Source != null && grid._viewModel.Source.Count > 0)
                                    {
                                        FIDevExpHelper guiFillData = new FIDevExpHelper();
                                        guiFillData.RowModifyProcessInDevExpGrid(_bfd, _ifctrls);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    else
                    {
                        // All other keys go to a new FIControlEvents built on _ifctrls with the
                        // grid as sender, so the screen's shared key handling also applies inside
                        // the grid.
                        if (_ifctrls != null)
                        {
                            FIControlEvents _FIControlEvents = new FIControlEvents(_ifctrls);
                            _FIControlEvents.txt_PreviewKeyDown(grid, e);
                        }
                    }
                }
            }
            else
            {
                // No rows, or a sender that is not this grid type: when _bfd.RequiredDefaultRow is
                // 0 and a header list exists, any key sends focus to the first header control and
                // is consumed.
                if (_bfd.RequiredDefaultRow == 0 && configDataForFocus.HeaderColsList != null)
                {
                    FV2DesignerHelper _FV2DesignerHelper = new FV2DesignerHelper();
                    _FV2DesignerHelper.FirstControlFocus(configDataForFocus.HeaderColsList.ToArray());
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Full Tab walk across cells that wraps between rows: Shift moves left, otherwise right.
        /// With a current row, read-only columns are skipped; with none, the ...ForSP helpers move
        /// to the neighbouring column whether it is read-only or not.
        /// </summary>
        public void TabClickFocusToNextControl(TransDevExpGridControl grid, TableView view, System.Windows.Input.KeyEventArgs e)
        {
            if (grid.CurrentItem != null)
            {
                if (shiftClicked)
                {
                    if (grid.CurrentColumn != null && grid.CurrentColumn.VisibleIndex > 0)
                    {
                        GridColumn columncon = GetLeftClickEditableColumns(view, grid.CurrentColumn.VisibleIndex);
                        if (columncon != null)
                        {
                            grid.CurrentColumn = columncon;
                        }
                        else if (grid._viewModel != null && grid._viewModel.Source != null && grid._viewModel.Source.Count > 0)
                        {
                            // When no editable column is left in the row, focus moves to the
                            // previous row's last editable column, the same way the Left arrow
                            // does.
                            int i = grid._viewModel.Source.IndexOf(grid.CurrentItem as FTransDynamicData);
                            if (i > 0)
                            {
                                grid.CurrentItem = grid._viewModel.Source[i - 1];
                                grid.CurrentColumn = null;
                                if (shiftClicked)
                                {
                                    GridColumn gridcolumn = GetLeftClickEditableColumns(view, view.VisibleColumns.Count());
                                    grid.CurrentColumn = gridcolumn;
                                }
                            }
                        }
                        e.Handled = true;
                    }
                }
                else
                {
                    // Handled even when no editable column is found to the right, so focus stays
                    // in the current cell.
                    if (grid.CurrentColumn.VisibleIndex < view.VisibleColumns.Count() - 1)
                    {
                        GridColumn column = GetRightClickEditableColumns(view, grid.CurrentColumn.VisibleIndex);
                        if (column != null)
                        {
                            grid.CurrentColumn = column;
                        }
                        e.Handled = true;
                    }
                    else if (grid.VisibleRowCount == view.FocusedRowHandle + 1 && view.VisibleColumns.Count() == grid.CurrentColumn.VisibleIndex + 1)
                    {
                        if (configDataForFocus.HeaderColsList != null)
                        {
                            FV2DesignerHelper _FV2DesignerHelper = new FV2DesignerHelper();
                            _FV2DesignerHelper.FirstControlFocus(configDataForFocus.HeaderColsList.ToArray());
                        }
                        e.Handled = true;
                    }
                }
            }
            else
            {
                if (shiftClicked)
                {
                    if (grid.CurrentColumn.VisibleIndex > 0)
                    {
                        GridColumn columncon = GetLeftClickEditableColumnsForSP(view, grid.CurrentColumn.VisibleIndex);
                        if (columncon != null)
                        {
                            grid.CurrentColumn = columncon;
                        }
                        e.Handled = true;
                    }
                }
                else
                {
                    if (grid.CurrentColumn.VisibleIndex < view.VisibleColumns.Count() - 1)
                    {
                        GridColumn column = GetRightClickEditableColumnsForSP(view, grid.CurrentColumn.VisibleIndex);
                        if (column != null)
                        {
                            grid.CurrentColumn = column;
                            // Opens the editor in the new cell right away.
                            view.ShowEditor();
                        }
                        e.Handled = true;
                    }
                    else if (grid._viewModel != null && grid._viewModel.Source != null && grid._viewModel.Source.Count > 0)
                    {
                        grid.CurrentItem = grid._viewModel.Source[0];
                        grid.CurrentColumn = null;
                        GridColumn gridcolumn = GetRightClickEditableColumns(view, -1);
                        if (gridcolumn != null)
                        {
                            grid.CurrentColumn = gridcolumn;
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        
        /// <summary>
        /// Walks left from visibleIndex - 1 and returns the first column whose ReadOnly is false,
        /// or null once the index drops below 0. An index past the end steps down until it is in
        /// range. Example: with 5 columns and visibleIndex 5, column 4 read-only and column 3
        /// editable, it checks 4, then 3, and returns column 3.
        /// </summary>
        GridColumn GetLeftClickEditableColumns(TableView view, int visibleIndex)
        {
            if (visibleIndex - 1 >= 0)
            {
                if (view.VisibleColumns.Count() > visibleIndex - 1)
                {
                    GridColumn column = view.VisibleColumns[visibleIndex - 1];
                    if (column.ReadOnly == false)
                    {
                        return column;
                    }
                    else
                    {
                        return GetLeftClickEditableColumns(view, visibleIndex = visibleIndex - 1);
                    }
                }
                else
                {
                    return GetLeftClickEditableColumns(view, visibleIndex = visibleIndex - 1);
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Mirror walk to the right from visibleIndex + 1; -1 is allowed and starts at column 0,
        /// and null comes back at the end. Example: column 0 read-only and column 1 editable,
        /// called with -1, returns column 1.
        /// </summary>
        public GridColumn GetRightClickEditableColumns(TableView view, int visibleIndex)
        {
            if (visibleIndex >= -1 && view.VisibleColumns.Count() > visibleIndex + 1)
            {
                GridColumn column = view.VisibleColumns[visibleIndex + 1];
                if (column.ReadOnly == false)
                {
                    return column;
                }
                else
                {
                    return GetRightClickEditableColumns(view, visibleIndex = visibleIndex + 1);
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the column just left of visibleIndex without checking ReadOnly, or null at index
        /// 0 or below.
        /// </summary>
        GridColumn GetLeftClickEditableColumnsForSP(TableView view, int visibleIndex)
        {
            if (visibleIndex - 1 >= 0)
            {
                return view.VisibleColumns[visibleIndex - 1];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the next column to the right without checking ReadOnly. Unlike
        /// GetRightClickEditableColumns, it rejects -1, and it returns null at the last column.
        /// </summary>
        GridColumn GetRightClickEditableColumnsForSP(TableView view, int visibleIndex)
        {
            if (visibleIndex >= 0 && view.VisibleColumns.Count() > visibleIndex + 1)
            {
                return view.VisibleColumns[visibleIndex + 1];
            }
            else
            {
                return null;
            }
        }
        #endregion
        #endregion
    }

}
