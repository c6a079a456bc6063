/*
 * Builds a configured DevExpress grid for a master data table and handles its editing events.
 * GetDataTableDevExpGridControlByColumns takes the grid already held in the MstBFD and binds it to
 * its view model's data table and columns. It then creates a table view styled from two resource
 * dictionaries and wires that view's events back to handlers in this class. The handlers share the
 * IFBodyControls and MstBFD passed to the constructor. Validation and new-row creation go to
 * IFBodyControls, new DataTable rows get per-column defaults, and combo filter popups turn ids
 * into names with a query on dbo.Mst. ValidateRow stores its result in a field that
 * InvalidRowException reads later, so the two depend on being raised in that order.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using BelveLin;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.Rules;
using CalveRel.Constants;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace ZenviRex.MstByDataTables
{
    /// <summary>
    /// Each instance serves one grid. The IFBodyControls and MstBFD given to the constructor are
    /// kept and used by the event handlers it wires up.
    /// </summary>
    public class MstDataTableAdvGridControl
    {
        #region Variables

        IFBodyControls _ifControls;
        /// <summary>
        /// Holds the result of the last ValidateRow call, which TableView1_InvalidRowException
        /// reads to decide whether to suppress the grid's own error handling. It keeps its previous
        /// value whenever ValidateRow skips validation.
        /// </summary>
        bool isvalid;
        /// <summary>
        /// MstBFD is a value type, since it is unboxed with as MstBFD?, so this field and the copy
        /// boxed into the grid's Tag are separate copies.
        /// </summary>
        MstBFD _bfd;

        #endregion Variables

        #region Constructor

        public MstDataTableAdvGridControl(IFBodyControls ifControls, MstBFD bfd)
        {
            _ifControls = ifControls;
            this._bfd = bfd;
        }

        #endregion Constructor

        #region Generation
        private void degc_Loaded(object sender, RoutedEventArgs e)
        {
            MstDataTableDevExpGridControl sGridControl = sender as MstDataTableDevExpGridControl;
            if (sGridControl != null)
            {
                sGridControl.UpdateTotalSummary();
            }
        }
        /// <summary>
        /// Returns a CustomGrid that holds the configured grid. The CustomGrid comes back empty
        /// when _bfd.DevExpGC is not an MstDataTableDevExpGridControl or when any step throws,
        /// because the grid is added last and the exception text is only shown in a message box.
        /// </summary>
        public CustomGrid GetDataTableDevExpGridControlByColumns(List<FMstColumnPropertiesData> columnsList, FMstFeaturesData configData)
        {
            CustomGrid returnCustomGrid = new CustomGrid();
            try
            {
                if (_bfd.DevExpGC is MstDataTableDevExpGridControl)
                {
                    MstDataTableDevExpGridControl degc = _bfd.DevExpGC as MstDataTableDevExpGridControl;

                    // This dictionary is kept because it also supplies the footer template
                    // assigned further down, besides the column template selector.
                    var uri_ColumnGeneratorTemplateSelector = new ResourceDictionary();
                    uri_ColumnGeneratorTemplateSelector.Source =
                        new Uri("pack://application:,,,/ZenviRex;component/Resources/MstDataTableGridTemplates.xaml", UriKind.RelativeOrAbsolute);
                    degc.ColumnGeneratorTemplateSelector = uri_ColumnGeneratorTemplateSelector["ColumnTemplateSelector"] as DataTemplateSelector;


                    // The view model comes from the grid's DataContext. If that is not an
                    // MstDataTableViewModel, the next use throws and the catch shows the error.
                    degc._viewModel = degc.DataContext as MstDataTableViewModel;

                    // When custom menu items exist, an Options DropDownButton column, built from
                    // the bodyColsList count and the address, is appended to the caller's own
                    // columnsList unless one is already present.
                    if (_bfd._customMenuItemsList != null && _bfd._customMenuItemsList.Count > 0)
                    {
                        List<FMstColumnPropertiesData> ddbColumnsList = columnsList.Where(x => x.ColumnName.Equals("Options") && x.DataType.Equals("DropDownButton")).ToList();
                        if (ddbColumnsList != null && ddbColumnsList.Count == 0)
                        {
                            columnsList.Add(new FIMstdropDownButton(_bfd.bodyColsList.Count(), _bfd.address).colData);
                        }
                    }
                    // GetGridColumnsList receives the final list, including any appended Options
                    // column, before bodyDataSource and Columns are assigned to the grid.
                    // _screenConfigData is stored because the validation and new-row handlers pass
                    // it to IFBodyControls.
                    degc._viewModel.GetGridColumnsList(columnsList, _ifControls, configData);
                    degc._viewModel._screenConfigData = configData;
                    degc.ItemsSource = degc._viewModel.bodyDataSource;

                    degc.ColumnsSource = degc._viewModel.Columns;
                    degc.HorizontalAlignment = HorizontalAlignment.Stretch;
                    degc.VerticalAlignment = VerticalAlignment.Stretch;

                    DXMstTableView tblview = new DXMstTableView();
                    tblview.Name = "tableView1";
                    tblview.AllowPerPixelScrolling = true;
                    tblview.AllowChangeColumnParent = true;
                    tblview.ShowGroupedColumns = true;
                    tblview.GroupSummaryDisplayMode = GroupSummaryDisplayMode.AlignByColumns;
                    tblview.ShowGroupPanel = _bfd.ShowGroupPanel;
                    tblview.AllowEditing = true;
                    tblview.AllowSorting = true;
                    tblview.UseEvenRowBackground = true;
                    // A RequiredFooter of 1 turns on the footer and adds the Count and Sum summary
                    // items. Any other value hides the footer.
                    if (_bfd.RequiredFooter == 1)
                    {
                        tblview.ShowTotalSummary = true;
                        TotalSummary(degc);
                    }
                    else
                    {
                        tblview.ShowTotalSummary = false;
                    }
                    tblview.VerticalScrollbarVisibility = ScrollBarVisibility.Visible;
                    tblview.HorizontalScrollbarVisibility = ScrollBarVisibility.Visible;
                    tblview.EditorShowMode = DevExpress.Xpf.Core.EditorShowMode.MouseDown;
                    tblview.AllowHorizontalScrollingVirtualization = false;
                    tblview.UseLightweightTemplates = DevExpress.Xpf.Grid.UseLightweightTemplates.None;
                    tblview.EditorButtonShowMode = DevExpress.Xpf.Grid.EditorButtonShowMode.ShowAlways;

                    // ShowFilterRow is an int flag on the grid: 1 shows the auto-filter row, and
                    // any other value hides it.
                    if (degc.ShowFilterRow == 1)
                    { tblview.ShowAutoFilterRow = true; }
                    else
                    { tblview.ShowAutoFilterRow = false; }

                    tblview.ShowFilterPopup += TableView1_ShowFilterPopup;
                    tblview.ValidateRow += TableView1_ValidateRow;
                    tblview.InvalidRowException += TableView1_InvalidRowException;
                    tblview.GetActiveEditorNeedsKey += TableView1_GetActiveEditorNeedsKey;
                    // With a RequiredDefaultRow of 1, a new-item row sits at the bottom and
                    // AddingNewRow lets IFBodyControls supply the new object. Otherwise the view
                    // has no new-item row.
                    if (_bfd.RequiredDefaultRow == 1)
                    {
                        tblview.AddingNewRow += TableView1_AddingNewRow;
                        tblview.NewItemRowPosition = NewItemRowPosition.Bottom;
                    }
                    else
                    {
                        tblview.NewItemRowPosition = NewItemRowPosition.None;
                    }

                    tblview.IndicatorWidth = 40;

                    // Every DataRow created in the view model's table gets column defaults from
                    // BodyDataSource_TableNewRow, whether or not the new-item row is enabled.
                    degc._viewModel.bodyDataSource.TableNewRow += BodyDataSource_TableNewRow;

                    var uri = new ResourceDictionary();
                    uri.Source =
                        new Uri("pack://application:,,,/ZenviRex;component/Resources/MstGridStyles.xaml", UriKind.RelativeOrAbsolute);

                    // Styles and templates are fetched by key with as casts, so a value of the
                    // wrong type leaves the property null instead of throwing.
                    tblview.DataRowTemplate = uri["GridControlFocusedRowStyle"] as DataTemplate;

                    tblview.RowStyle = uri["unoptimizedRowStyle"] as Style;
                    tblview.CellStyle = uri["MstReportingGridControlCellStyle"] as Style;
                    tblview.ColumnHeaderStyle = uri["gridColumnHeaderStyle"] as Style;
                    tblview.RowIndicatorContentTemplate = uri["gcRNoTemplate"] as DataTemplate;

                    tblview.TotalSummaryItemTemplate = uri_ColumnGeneratorTemplateSelector["footerConverterApply"] as DataTemplate;
                    degc.View = tblview;
                    tblview.ShownEditor += TableView1_ShownEditor;
                    // The boxed MstBFD in Tag is what the validation, new-row and invalid-row
                    // handlers test with "is MstBFD" before they act.
                    degc.Tag = _bfd;
                    degc.View = tblview;
                    returnCustomGrid.Children.Add(degc);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return returnCustomGrid;
        }

        #endregion Generation

        #region Editor TransDe_Ref_TransType values

        /// <summary>
        /// For a CustomCombo column that depends on another column, this narrows the shown lookup
        /// editor's items to those whose Tag equals the Id of the base column's value in the
        /// current row. For the text, date, number and combo types listed below, it also selects
        /// the editor's text.
        /// </summary>
        private void TableView1_ShownEditor(object sender, EditorEventArgs e)
        {
            TableView tableView = sender as TableView;
            if (tableView != null)
            {
                MstDataTableDevExpGridControl tGridControl = tableView.Parent as MstDataTableDevExpGridControl;
                if (tGridControl != null && tGridControl.CurrentColumn != null && tGridControl.CurrentColumn.Tag != null)
                {
                    FMstColumnPropertiesData fTransBodyGridColumnProperties = tGridControl.CurrentColumn.Tag as FMstColumnPropertiesData;
                    if (fTransBodyGridColumnProperties != null)
                    {
                        if (fTransBodyGridColumnProperties.DataType.Equals(FDataTypes.CustomCombo.ToString()) && !string.IsNullOrEmpty(fTransBodyGridColumnProperties.BaseOnColumnName))
                        {
                            if (tGridControl != null && tGridControl != null && tGridControl.CurrentItem != null && tGridControl._viewModel.ComboItemsList != null && tGridControl._viewModel.ComboItemsList.ContainsKey(fTransBodyGridColumnProperties.ColumnName))
                            {
                                FMstDynamicData tData = tGridControl.CurrentItem as FMstDynamicData;
                                // Items are filtered only when the current item has a value for
                                // the base column; otherwise the editor's list is left as it is.
                                var baseData = tData != null ? tData.GetCMDTValue(fTransBodyGridColumnProperties.BaseOnColumnName) : null;
                                // Example: if the base column holds an item with Id 12, only combo
                                // items whose Tag converts to the string "12" stay in the list.
                                // With no base value, the filter step is skipped and the editor
                                // keeps its full items.
                                long basedColId = baseData != null ? baseData.Id : 0;

                                ObservableCollection<CommonMstData> transDeComboItems = tGridControl._viewModel.ComboItemsList[fTransBodyGridColumnProperties.ColumnName];
                                if (e.Editor != null && baseData != null)
                                {
                                    LookUpEditBase xGCombo = e.Editor as LookUpEditBase;
                                    if (xGCombo != null)
                                    {
                                        // A new list is assigned each time, so the collection
                                        // stored in ComboItemsList is not narrowed itself.
                                        xGCombo.ItemsSource = transDeComboItems.Where(x => x.Tag != null && x.Tag.ToString() == basedColId.ToString()).ToList();
                                    }
                                }
                            }
                        }
                        if (fTransBodyGridColumnProperties.DataType.Equals(FDataTypes.TextBox.ToString()) || fTransBodyGridColumnProperties.DataType.Equals(FDataTypes.LongTextBox.ToString()) || fTransBodyGridColumnProperties.DataType.Equals(FDataTypes.Date.ToString()) || fTransBodyGridColumnProperties.DataType.Equals(FDataTypes.Qty.ToString()) || fTransBodyGridColumnProperties.DataType.Equals(FDataTypes.Amount.ToString()) || fTransBodyGridColumnProperties.DataType.Equals(FDataTypes.CustomCombo.ToString()) || fTransBodyGridColumnProperties.DataType.Equals(FDataTypes.Combo.ToString()) || fTransBodyGridColumnProperties.DataType.Equals(FDataTypes.ComboWithGroup.ToString()))
                        {
                            // SelectAll is queued on the dispatcher at Input priority instead of
                            // being called here, so it runs after the current editor-showing
                            // handling returns. It acts only on a TextEdit with
                            // SelectAllOnGotFocus set.
                            tGridControl.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                            {
                                if (e.Editor is TextEdit && (e.Editor as TextEdit).SelectAllOnGotFocus)
                                    (e.Editor as TextEdit).SelectAll();
                            }));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Left and Right are kept for the active editor, so they move the caret inside the cell
        /// instead of moving focus to the neighbouring cell.
        /// </summary>
        private void TableView1_GetActiveEditorNeedsKey(object sender, GetActiveEditorNeedsKeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Left || e.Key == System.Windows.Input.Key.Right)
            {
                e.NeedsKey = true;
            }
        }

        #endregion Editor TransDe_Ref_TransType values

        #region Editor Filter values

        /// <summary>
        /// For combo-type columns, the filter popup's items carry ids as their EditValue. This
        /// replaces each item's DisplayValue with the matching Name from dbo.Mst, fetched in one
        /// query. Any exception is swallowed, which leaves the items as updated up to that point.
        /// </summary>
        private void TableView1_ShowFilterPopup(object sender, FilterPopupEventArgs e)
        {
            try
            {
                if (e.Column != null && e.Column.Tag != null && e.Column.Tag is FMstColumnPropertiesData)
                {
                    FMstColumnPropertiesData fTransBodyGridColumnProperties = e.Column.Tag as FMstColumnPropertiesData;
                    if (fTransBodyGridColumnProperties.DataType.Equals(FMstDataTypes.Combo.ToString()) || fTransBodyGridColumnProperties.DataType.Equals(FMstDataTypes.CustomCombo.ToString())
                    || fTransBodyGridColumnProperties.DataType.Equals(FMstDataTypes.ComboGroup.ToString()) || fTransBodyGridColumnProperties.DataType.Equals(FMstDataTypes.ComboWithGroup.ToString()))
                    {
                        if (e.ComboBoxEdit != null)
                        {
                            if (e.ComboBoxEdit != null)
                            {
                                IList<object> sourceFilterItems = e.ComboBoxEdit.ItemsSource as IList<object>;
                                if (sourceFilterItems != null)
                                {
                                    List<CommonMstData> allColData = new List<CommonMstData>();

                                    // Each popup item is cast to CustomComboBoxItem and its
                                    // EditValue is read. A different item type or a null EditValue
                                    // throws here, and the empty catch leaves all labels
                                    // unchanged.
                                    List<string> A2Strings = sourceFilterItems.Select(x => (x as CustomComboBoxItem).EditValue.ToString()).ToList();

                                    if (A2Strings != null && A2Strings.Count > 0)
                                    {
                                        // Only values that parse as long go into the query.
                                        // Example: the EditValues "5", "abc" and "0" give
                                        // numericIds "5" and "0".
                                        List<string> numericIds = A2Strings.Where(x => { long parsedId; return long.TryParse(x, out parsedId); }).ToList();
                                        if (numericIds.Count > 0)
                                        {
                                            string queryMst = "Select ISNULL(Name,'') as Name, ISNULL(MstId,0) as Id from dbo.Mst where MstId IN(" + new PrepareQueryHelper().list(numericIds) + ")";
                                            System.Data.DataTable dtblMst = new GetDataBaseResultHelper().GetDataTableByQuery(queryMst);
                                            if (dtblMst != null && dtblMst.Rows.Count > 0)
                                            {
                                                // Each result row becomes a CommonMstData. NULL
                                                // names and ids come back as '' and 0 because of
                                                // ISNULL.
                                                for (int i = 0; i < dtblMst.Rows.Count; i++)
                                                {
                                                    CommonMstData cmst = new CommonMstData();
                                                    cmst.Name = dtblMst.Rows[i]["Name"].ToString();
                                                    cmst.Id = Convert.ToInt64(dtblMst.Rows[i]["Id"]);
                                                    allColData.Add(cmst);
                                                }
                                            }
                                        }

                                        // Labels are applied per item. EditValue "0" gets an empty
                                        // label, a value found in the query results gets its Name,
                                        // and any other value, such as "abc" or an id with no row,
                                        // keeps its existing label.
                                        for (int i = 0; i < sourceFilterItems.Count; i++)
                                        {
                                            if (sourceFilterItems[i] is CustomComboBoxItem)
                                            {
                                                string displayval = (sourceFilterItems[i] as CustomComboBoxItem).EditValue.ToString();
                                                if (displayval != null && !string.IsNullOrEmpty(displayval))
                                                {
                                                    if (displayval.Equals("0"))
                                                    {
                                                        (sourceFilterItems[i] as CustomComboBoxItem).DisplayValue = string.Empty;
                                                    }
                                                    else
                                                    {
                                                        // Matching compares the Id's string form with
                                                        // EditValue, so "5" matches Id 5 but "05" does not.
                                                        CommonMstData cb = allColData.Where(x => x.Id.ToString().Equals(displayval)).FirstOrDefault();
                                                        if (cb != null)
                                                        {
                                                            (sourceFilterItems[i] as CustomComboBoxItem).DisplayValue = cb.Name;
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
            catch (Exception) { }
        }

        #endregion Editor Filter values

        #region New Row Add

        /// <summary>
        /// Fills each new DataRow with defaults. For every table column whose name matches an entry
        /// in _bfd.bodyColsList, the first match's CommonMst and DataType are passed to
        /// GetDefaultValue. Columns with no match keep the DataTable's own default, and an
        /// exception stops the loop silently while keeping the values already set.
        /// </summary>
        private void BodyDataSource_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            try
            {
                LandevelMstDesignerHelper fusilMstDesignerHelper = new LandevelMstDesignerHelper();
                DataTable dt = sender as DataTable;
                if (dt != null)
                {
                    if (e.Row.ItemArray != null)
                    {
                        for (int index = 0; index < dt.Columns.Count; index++)
                        {
                            string columnName = dt.Columns[index].ColumnName;
                            if (!(string.IsNullOrEmpty(columnName)))
                            {
                                List<FMstColumnPropertiesData> fBodyDgvBody = _bfd.bodyColsList.Where(x => x.ColumnName.Equals(columnName)).ToList();
                                if (fBodyDgvBody != null && fBodyDgvBody.Count > 0)
                                {
                                    e.Row[columnName] = fusilMstDesignerHelper.GetDefaultValue(fBodyDgvBody[0].CommonMst, fBodyDgvBody[0].DataType);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        #endregion New Row Add

        #region ValidateRow
        /// <summary>
        /// Delegates row validation to IFBodyControls, passing the unboxed MstBFD, the edited
        /// DataRowView and the stored screen config. The returned message becomes the error text,
        /// and the result is kept in isvalid for TableView1_InvalidRowException.
        /// </summary>
        private void TableView1_ValidateRow(object sender, GridRowValidationEventArgs e)
        {
            TableView tableView = sender as TableView;
            if (tableView != null)
            {
                string message = string.Empty;
                MstDataTableDevExpGridControl tGridControl = tableView.Parent as MstDataTableDevExpGridControl;

                if (_ifControls != null && tGridControl != null && tGridControl.Tag != null && tGridControl.Tag is MstBFD
                   && tGridControl._viewModel != null)
                {
                    // The grid's ItemsSource is a DataTable, so rows arrive as DataRowView. Any
                    // other row type would be passed on as null.
                    DataRowView dataRowView = e.Row as DataRowView;
                    isvalid = _ifControls.BCheckRowEditEndingData((tGridControl.Tag as MstBFD?).GetValueOrDefault(), dataRowView, out message, tGridControl._viewModel._screenConfigData);
                    e.ErrorContent = message;
                    e.IsValid = isvalid;
                }
            }
        }
        #endregion ValidateRow

        #region RowAdd
        /// <summary>
        /// Lets IFBodyControls create the object for the new-item row. A null response leaves
        /// e.NewObject unset, so the grid creates the row its own way.
        /// </summary>
        private void TableView1_AddingNewRow(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            TableView tableView = sender as TableView;
            if (tableView != null)
            {
                MstDataTableDevExpGridControl tGridControl = tableView.Parent as MstDataTableDevExpGridControl;

                if (_ifControls != null && tGridControl != null && tGridControl.Tag != null && tGridControl.Tag is MstBFD
                   && tGridControl._viewModel != null)
                {
                    object response = _ifControls.BDataGridRowEditEnding((tGridControl.Tag as MstBFD?).GetValueOrDefault(), tGridControl._viewModel._screenConfigData);
                    if (response != null)
                    {
                        e.NewObject = response;
                    }
                }
            }
        }
        #endregion RowAdd

        #region RowInvalid
        /// <summary>
        /// When the last validation failed, ExceptionMode.NoAction stops the grid from running its
        /// default invalid-row handling.
        /// </summary>
        private void TableView1_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            TableView tableView = sender as TableView;
            if (tableView != null)
            {
                MstDataTableDevExpGridControl tGridControl = tableView.Parent as MstDataTableDevExpGridControl;
                if (_ifControls != null && tGridControl != null && tGridControl.Tag != null && tGridControl.Tag is MstBFD && !isvalid)
                {
                    e.ExceptionMode = ExceptionMode.NoAction;
                }
            }
        }
        #endregion RowInvalid

        #region TotalSummary
        /// <summary>
        /// Adds a Count summary on the first column (index 0) when it carries column properties,
        /// and a Sum for each Qty or Amount column formatted with the session's decimal places. A
        /// first column of type Qty or Amount gets both. Example: with _amountDecimalPlaces of 2
        /// the format is "N2", so 1234.5 shows as 1,234.50, depending on culture. Items are
        /// appended to whatever TotalSummary already holds.
        /// </summary>
        public void TotalSummary(MstDataTableDevExpGridControl gc)
        {
            try
            {
                for (int i = 0; i < gc.Columns.Count; i++)
                {
                    if (gc.Columns[i].Tag != null)
                    {
                        FMstColumnPropertiesData FMstColumnProperties = gc.Columns[i].Tag as FMstColumnPropertiesData;

                        if (FMstColumnProperties != null)
                        {
                            if (i == 0)
                            {
                                DevExpGridSummaryItem totalSummaryFooter = new DevExpGridSummaryItem();
                                totalSummaryFooter.SummaryType = DevExpress.Data.SummaryItemType.Count;
                                totalSummaryFooter.FieldName = FMstColumnProperties.ColumnName;
                                totalSummaryFooter.ShowInColumn = FMstColumnProperties.ColumnName;
                                totalSummaryFooter.Visible = true;
                                gc.TotalSummary.Add(totalSummaryFooter);
                            }
                            if (FMstColumnProperties.DataType.Equals("Qty") || FMstColumnProperties.DataType.Equals("Amount"))
                            {
                                DevExpGridSummaryItem totalSummary = new DevExpGridSummaryItem();
                                totalSummary.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                                totalSummary.FieldName = FMstColumnProperties.ColumnName;
                                totalSummary.ShowInColumn = FMstColumnProperties.ColumnName;

                                if (FMstColumnProperties.DataType.Equals("Amount"))
                                {
                                    totalSummary.DisplayFormat = "N" + LoginUserSessionForDataLib._amountDecimalPlaces;

                                }
                                else if (FMstColumnProperties.DataType.Equals("Qty"))
                                {
                                    totalSummary.DisplayFormat = "N" + LoginUserSessionForDataLib._qtyDecimalPlaces;
                                }
                                gc.TotalSummary.Add(totalSummary);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }
        #endregion TotalSummary
    }
}
