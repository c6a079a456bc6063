/*
 * Builds the DevExpress grid for a data-table report from its column definitions.
 * GetDataTableDevExpGridControlByColumns unpacks the report settings into GetReportGridControl.
 * That method loads template and style dictionaries, has the grid's view model build its columns,
 * binds the rows, and then fits either a flat TableView or a TreeListView with its styles, editing
 * and conditional formats. TotalSummary adds count and sum footers and group sums from each
 * column's Tag data while the view is built, and degc_Loaded can refresh the totals when a grid
 * loads. Errors are shown in a message box rather than thrown.
 */
using CalroVio.Enums;
using GarbeVik.Helpers;
using GarbeVik.Models;
using IxneTor.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Xml.Linq;
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.Xpf.Grid;

namespace GarbeVik.ReportByDataTable
{
    public class ReportsDataTableAdvGridControl
    {
        /// <summary>
        /// Button-click handler passed through to the view model when it builds the grid columns.
        /// </summary>
        private IReportBtnClick _ifControls;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportsDataTableAdvGridControl"/> class.
        /// </summary>
        /// <param name="ifControls"></param>
        public ReportsDataTableAdvGridControl(IReportBtnClick ifControls)
        {
            _ifControls = ifControls;
        }

        /// <summary>
        /// Degs the loaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void degc_Loaded(object sender, RoutedEventArgs e)
        {
            // Only a ReportDataTableDevExpGridControl sender has its total summary recalculated;
            // other senders are ignored.
            ReportDataTableDevExpGridControl gc = sender as ReportDataTableDevExpGridControl;
            if (gc != null)
            {
                gc.UpdateTotalSummary();
            }
        }

        /// <summary>
        /// Gets the data table dev exp grid control by columns.
        /// </summary>
        /// <param name="gridControl">The grid control.</param>
        /// <param name="reportData">The report data.</param>
        /// <returns></returns>
        public ReportDataTableDevExpGridControl GetDataTableDevExpGridControlByColumns(ReportDataTableDevExpGridControl gridControl, LandevelUserReportData reportData)
        {
            // The int flags are passed on unchanged. GetReportGridControl treats exactly 1 as on
            // for the hide and sort flags, and any non-zero tree flag as a request for the tree
            // view.
            return GetReportGridControl(gridControl, reportData.reportColumnsList,reportData.RequiredTreeView,reportData.TreeKeyName,reportData.TreeParentName, reportData.AllColorColsXEle, reportData.HideFilterRow, reportData.HideGroupPanel, reportData.DisableSorting);
        }

        /// <summary>
        /// Gets the report grid control.
        /// </summary>
        /// <param name="gridControl">The grid control.</param>
        /// <param name="reportColumnsList">The report columns list.</param>
        /// <returns></returns>
        public ReportDataTableDevExpGridControl GetReportGridControl(ReportDataTableDevExpGridControl gridControl, List<LandevelReportColumnsData> reportColumnsList,int requiredTreeView,string treeKeyName,string treeParentName, XElement allColorColsXEle,int hideFilterRow, int hideGroupPanel, int disableSorting)
        {
            try
            {
                // The template dictionary supplies the column generator selector here and the
                // footer summary template later, so a missing key throws and ends up in the catch
                // below.
                ResourceDictionary Dict = new ResourceDictionary() { Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportDataTableGridTemplates.xaml", UriKind.RelativeOrAbsolute) };
                gridControl.ColumnGeneratorTemplateSelector = (DataTemplateSelector)Dict["ColumnTemplateSelector"];
                // The grid's DataContext must already be a ReportDataTableViewModel. Otherwise
                // _viewModel is null, the next call throws, and the grid is returned without
                // columns or a new view.
                gridControl._viewModel = gridControl.DataContext as ReportDataTableViewModel;
                // Columns go to the view model in Position order; for example, positions 3, 1, 2
                // are handed over as 1, 2, 3.
                List<LandevelReportColumnsData> resultRcid = reportColumnsList.OrderBy(x => x.Position).ToList(); ;
                gridControl._viewModel.GetGridColumnsList(resultRcid, this._ifControls, requiredTreeView);
                // A QtyToPrint column makes the rows binding two-way, writing back on every
                // property change. Without that column the binding is one-way.
                if (resultRcid.Where(x => x.ColumnName.Equals("QtyToPrint")).ToList().Count > 0)
                {
                    Binding itemSourceBinding = new Binding("bodyDataSource");
                    itemSourceBinding.Mode = BindingMode.TwoWay;
                    itemSourceBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    gridControl.SetBinding(DevExpress.Xpf.Grid.GridControl.ItemsSourceProperty, itemSourceBinding);
                }
                else
                {
                    Binding itemSourceBinding = new Binding("bodyDataSource");
                    itemSourceBinding.Mode = BindingMode.OneWay;
                    gridControl.SetBinding(DevExpress.Xpf.Grid.GridControl.ItemsSourceProperty, itemSourceBinding);
                }
                // ColumnsSource reads the view model's Columns after GetGridColumnsList has run on
                // the sorted list.
                gridControl.ItemsSource = gridControl._viewModel.bodyDataSource;
                gridControl.ColumnsSource = gridControl._viewModel.Columns;
                gridControl.VerticalAlignment = VerticalAlignment.Stretch;
                // 0 selects the flat table view; any other value builds a tree view from the key
                // and parent field names.
                if (requiredTreeView == 0)
                {
                    TableView tableView = new TableView();
                    tableView.Name = "tableView1";
                    tableView.AllowPerPixelScrolling = true;
                    tableView.AllowChangeColumnParent = true;
                    tableView.ShowGroupedColumns = true;
                    tableView.GroupSummaryDisplayMode = GroupSummaryDisplayMode.AlignByColumns;
                    // Only a value of exactly 1 hides the group panel, and likewise the filter row
                    // below; 0 or any other number shows them.
                    if(hideGroupPanel==1)
                    {
                        tableView.ShowGroupPanel = false;
                    }
                    else
                    {
                        tableView.ShowGroupPanel = true;
                    }
                    tableView.UseEvenRowBackground = false;
                    tableView.ShowTotalSummary = true;
                    if(hideFilterRow==1)
                    {
                        tableView.ShowAutoFilterRow = false;
                    }
                    else
                    {
                        tableView.ShowAutoFilterRow = true;
                    }
                    
                    // Asks for the row-count footer on the second column in addition to the
                    // per-column summaries.
                    TotalSummary(gridControl, true);
                    tableView.VerticalScrollbarVisibility = ScrollBarVisibility.Visible;
                    tableView.HorizontalScrollbarVisibility = ScrollBarVisibility.Visible;
                    tableView.UseLightweightTemplates = DevExpress.Xpf.Grid.UseLightweightTemplates.None;
                    tableView.EditorButtonShowMode = DevExpress.Xpf.Grid.EditorButtonShowMode.ShowAlways;
                    // Editable checkbox columns are matched by data type name, ignoring case. When
                    // there is at least one, editors open as soon as the mouse button is pressed
                    // on a cell.
                    var cols = resultRcid.Where(x => x.DataType.ToString().ToLower().Equals(LandevelDataTypes.Checkbox.ToString().ToLower()) && x.ReadOnly == false).ToList();
                    if (cols != null)
                    {
                        // Sorting is turned off only for a value of 1, whether or not any checkbox
                        // column exists.
                        if(disableSorting==1)
                        {
                            tableView.AllowSorting = false;
                        }
                        if (cols.Count > 0)
                        {

                            tableView.EditorShowMode = DevExpress.Xpf.Core.EditorShowMode.MouseDown;
                        }

                    }
                    // Row recycling and horizontal virtualization keep large reports from creating
                    // visuals for every cell, and best-fit sizing measures at most 20 rows.
                    tableView.AllowHorizontalScrollingVirtualization = true;
                    VirtualizingPanel.SetIsVirtualizing(gridControl, true);
                    VirtualizingPanel.SetVirtualizationMode(gridControl, VirtualizationMode.Recycling);
                    tableView.AutoScrollOnSorting = true;
                    tableView.BestFitMaxRowCount = 20;
                    ResourceDictionary Dict1 = new ResourceDictionary() { Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportDataTableGridStyles.xaml", UriKind.RelativeOrAbsolute) };
                    tableView.DataRowTemplate = (DataTemplate)Dict1["GridControlFocusedRowStyle"];
                    // The color-aware row and cell styles are chosen only when the color-column
                    // XML has at least one child element; a null or empty element gets the plain
                    // styles.
                    if (allColorColsXEle != null && allColorColsXEle.HasElements)
                    {
                        GarbeVik.Helpers.DynamicReportColumnsColorConverter drColRuleConverter = new GarbeVik.Helpers.DynamicReportColumnsColorConverter();
                        tableView.RowStyle = (Style)Dict1["unoptimizedRowStyleWithColors"];
                        tableView.CellStyle = (Style)Dict1["MstReportingGridControlCellStyleWithColors"];
                    }
                    else
                    {
                        tableView.RowStyle = (Style)Dict1["unoptimizedRowStyle"];
                        tableView.CellStyle = (Style)Dict1["MstReportingGridControlCellStyle"];
                    }
                    tableView.ColumnHeaderStyle = (Style)Dict1["gridColumnHeaderStyle"];
                    tableView.TotalSummaryItemTemplate = (DataTemplate)Dict["footerConverterApply"];
                    // Group rows show their value in a TextBlock bound to Value with a 10-unit
                    // left margin, built in code rather than taken from a dictionary.
                    var dtFinalFooterValue = new DataTemplate();
                    FrameworkElementFactory tpElement = new FrameworkElementFactory(typeof(TextBlock));
                    tpElement.SetBinding(TextBlock.TextProperty, new Binding("Value"));
                    tpElement.SetValue(Control.MarginProperty, new Thickness(10, 0, 0, 0));
                    dtFinalFooterValue.VisualTree = tpElement;
                    tableView.GroupValueTemplate = dtFinalFooterValue;
                    gridControl.View = tableView;
                }
                else
                {
                    // The tree view ignores the hide and sort flags: its filter row is always
                    // shown, and no second-column row count is added.
                    TreeListView tableView = new TreeListView();
                    tableView.KeyFieldName = treeKeyName;
                    tableView.ParentFieldName = treeParentName;
                    tableView.ShowAutoFilterRow = true;

                    ResourceDictionary Dict1 = new ResourceDictionary() { Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportDataTableGridStyles.xaml", UriKind.RelativeOrAbsolute) };
                    tableView.RowStyle = (Style)Dict1["TreeListViewRowStyle"];
                    tableView.ColumnHeaderStyle = (Style)Dict1["gridColumnHeaderStyle"];
                    var cols = resultRcid.Where(x => x.DataType.ToString().ToLower().Equals(LandevelDataTypes.Checkbox.ToString().ToLower()) && x.ReadOnly == false).ToList();
                    if (cols != null && cols.Count > 0)
                    {
                        tableView.EditorShowMode = DevExpress.Xpf.Core.EditorShowMode.MouseDown;

                    }
                    tableView.ShowTotalSummary = true;
                    TotalSummary(gridControl, false);
                    // Rows whose IsBold field is 1 are shown in bold, and rows whose RedZone field
                    // is 1 get red bold text.
                    FormatCondition cond2 = new FormatCondition();
                    cond2.Expression = "IsBold == 1";
                    Format f = new Format();
                    f.FontWeight = FontWeights.Bold;
                    cond2.Format = f;
                    tableView.FormatConditions.Add(cond2);
                    FormatCondition cond1 = new FormatCondition();
                    cond1.Expression = "RedZone == 1";
                    Format format = new Format();
                    format.Foreground = Brushes.Red;
                    format.FontWeight = FontWeights.Bold;
                    cond1.Format = format;
                    tableView.FormatConditions.Add(cond1);
                    gridControl.View = tableView;
                }
                // Gives the view model a reference back to the grid it feeds.
                gridControl._viewModel.Tag = gridControl;
            }
            catch(Exception ex)
            {
                // Any failure above shows the full exception text, and the grid is still returned
                // as configured so far.
                MessageBox.Show(ex.ToString());
            }
            return gridControl;
        }
        

        /// <summary>
        /// Totals the summary.
        /// </summary>
        /// <param name="gc">The gc.</param>
        public void  TotalSummary(ReportDataTableDevExpGridControl gc,bool requiredrowCount)
        {
            // Each call appends summary items and clears none, so calling it again on the same
            // grid adds them again. Columns are read by index from gc.Columns, so only columns
            // present at call time are covered.
            try
            {
                for (int i = 0; i < gc.Columns.Count; i++)
                {
                    // With requiredrowCount set, the second column (index 1) gets a row-count
                    // footer; a grid with fewer than two columns gets none.
                    if (i == 1)
                    {
                        if(requiredrowCount)
                        {
                            GridSummaryItem summaryItem = new GridSummaryItem();
                            summaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
                            summaryItem.FieldName = gc.Columns[i].FieldName.ToString();
                            // A Count summary counts rows, so the field name only decides which
                            // column shows it.
                            summaryItem.ShowInColumn = gc.Columns[i].FieldName.ToString();
                            summaryItem.Visible = true;
                            gc.TotalSummary.Add(summaryItem);
                        }
                        
                    }
                    // Columns without LandevelReportColumnsData in their Tag get no further
                    // summaries.
                    if (gc.Columns[i].Tag != null)
                    {
                        LandevelReportColumnsData fld = gc.Columns[i].Tag as LandevelReportColumnsData;
                        if (fld != null)
                        {
                            // An RNo column always gets a count footer, whatever its data type and
                            // sum flags, and a second one if it is also the second column.
                            if(fld.ColumnName.Equals("RNo"))
                            {
                                GridSummaryItem summaryItem = new GridSummaryItem();
                                summaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
                                summaryItem.FieldName = fld.ColumnName;
                                summaryItem.ShowInColumn = fld.ColumnName;
                                summaryItem.Visible = true;
                                gc.TotalSummary.Add(summaryItem);
                            }
                            else if (fld.DataType.Equals("Qty") || fld.DataType.Equals("Amount")||fld.DataType.Equals("Int"))
                            {
                                // TotalSum and GroupSum are independent, so a column can have both
                                // a footer total and per-group sums.
                                if(fld.TotalSum)
                                {
                                    GridSummaryItem summaryItem = new GridSummaryItem();
                                    summaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                                    summaryItem.FieldName = fld.ColumnName;
                                    summaryItem.ShowInColumn = fld.ColumnName;
                                    if (fld.DataType == "Amount")
                                    {
                                       // Amounts use the session's amount decimal places. With 2
                                       // places the format is "N2", and a total of 1234.5 shows as
                                       // 1,234.50 in a culture with comma grouping. Qty uses the
                                       // quantity places and Int uses "N0".
                                       summaryItem.DisplayFormat = "N" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
                                    }
                                    else if (fld.DataType == "Qty")
                                    {
                                        summaryItem.DisplayFormat = "N" + LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
                                    }
                                    else if (fld.DataType == "Int")
                                    {
                                        summaryItem.DisplayFormat = "N0" ;
                                    }
                               
                                    gc.TotalSummary.Add(summaryItem);
                                }
                                if (fld.GroupSum)
                                {
                                    GridSummaryItem summaryItem = new GridSummaryItem();
                                    summaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                                    summaryItem.FieldName = fld.ColumnName;
                                    summaryItem.ShowInColumn = fld.ColumnName;
                                    if (fld.DataType == "Amount")
                                    {
                                        summaryItem.DisplayFormat = "N" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
                                    }
                                    else if (fld.DataType == "Qty")
                                    {
                                        summaryItem.DisplayFormat = "N" + LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
                                    }
                                    else if (fld.DataType == "Int")
                                    {
                                        summaryItem.DisplayFormat = "N0";
                                    }
                                    // Group sums use the same display formats as the footer
                                    // totals.
                                    gc.GroupSummary.Add(summaryItem);
                                }
                            }
                            else if (fld.DataType.Equals(LandevelDataTypes.Int.ToString()) || fld.DataType.Equals(LandevelDataTypes.Amount.ToString()) || fld.DataType.Equals(LandevelDataTypes.Qty.ToString()))
                            {
                                // This branch is reached only when DataType is none of the literal
                                // strings above, so it matters only if the LandevelDataTypes names
                                // differ from them. It applies the same sum rules.
                                if (fld.TotalSum)
                                {
                                    GridSummaryItem summaryItem = new GridSummaryItem();
                                    summaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                                    summaryItem.FieldName = fld.ColumnName;
                                    summaryItem.ShowInColumn = fld.ColumnName;
                                    if (fld.DataType == LandevelDataTypes.Amount.ToString())
                                    {
                                        summaryItem.DisplayFormat = "N" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
                                    }
                                    else if (fld.DataType == LandevelDataTypes.Qty.ToString())
                                    {
                                        summaryItem.DisplayFormat = "N" + LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
                                    }
                                    else if (fld.DataType == LandevelDataTypes.Int.ToString())
                                    {
                                        summaryItem.DisplayFormat = "N0";
                                    }

                                    gc.TotalSummary.Add(summaryItem);
                                }
                                if (fld.GroupSum)
                                {
                                    GridSummaryItem summaryItem = new GridSummaryItem();
                                    summaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                                    summaryItem.FieldName = fld.ColumnName;
                                    summaryItem.ShowInColumn = fld.ColumnName;
                                    if (fld.DataType == LandevelDataTypes.Amount.ToString())
                                    {
                                        summaryItem.DisplayFormat = "N" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
                                    }
                                    else if (fld.DataType == LandevelDataTypes.Qty.ToString())
                                    {
                                        summaryItem.DisplayFormat = "N" + LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
                                    }
                                    else if (fld.DataType == LandevelDataTypes.Int.ToString())
                                    {
                                        summaryItem.DisplayFormat = "N0";
                                    }
                                    gc.GroupSummary.Add(summaryItem);
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop and is shown in a message box; items added before it
                // stay on the grid.
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
