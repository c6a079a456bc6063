/*
 * Builds a DevExpress report grid entirely in code and fills its columns and summaries from an
 * array of report column definitions. The constructor creates the grid, its table view and a host
 * Grid, then hooks the grouping events. Callers then either add all columns with
 * AddDataGridColumns or build band columns and sum items one at a time with the two Get methods,
 * and pass rows in through SetItemssouceToBody. The text of each column's data type chooses its
 * display converter, alignment and summary number format, with decimal places read from shared
 * session values. Button columns forward each click, with its row and column definition, to a
 * click handler supplied along with the columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using GarbeVik.Helpers;
using GarbeVik.Models;

namespace GarbeVik
{
    /// <summary>
    /// Hosts one DXReportGridControl inside a plain Grid that becomes the control's Content; the
    /// three public fields are created once, by the constructor.
    /// </summary>
    public class DevExpReportGridControl:UserControl
    {
        /// <summary>
        /// Created in MainGridProcess before the constructor hooks its events, so the grouping
        /// handlers are attached to this first instance.
        /// </summary>
        public DXReportGridControl dgReport;
        /// <summary>
        /// View assigned to dgReport; it carries the row, cell, header and row-indicator styles.
        /// </summary>
        public DXReportTableView tableView1;
        /// <summary>
        /// Root panel set as the control's Content, with dgReport as its only child.
        /// </summary>
        public Grid mainGrid;

        /// <summary>
        /// MainGridProcess has to run first because it creates dgReport; subscribing to events
        /// before that would throw NullReferenceException.
        /// </summary>
        public DevExpReportGridControl()
        {            
            MainGridProcess();

            // Collapsing after each grouping change and renumbering on each expand work as a pair:
            // a group's child rows get their Rno values when that group is opened.
            this.dgReport.EndGrouping += new RoutedEventHandler(dgReport_EndGrouping);
            this.dgReport.GroupRowExpanded += new RowEventHandler(dgReport_GroupRowExpanded);
        }

        /// <summary>
        /// Runs when a grouping change finishes; collapsing every group means each group has to be
        /// expanded again, which fires dgReport_GroupRowExpanded and renumbers its rows.
        /// </summary>
        private void dgReport_EndGrouping(object sender, RoutedEventArgs e)
        {
            dgReport.CollapseAllGroups();
        }

        /// <summary>
        /// Writes each child's position within the expanded group into its Rno cell, counting from
        /// 0, so a group with three children gets 0, 1 and 2. Numbering restarts in each group, and
        /// expanding the same group again simply renumbers it.
        /// </summary>
        private void dgReport_GroupRowExpanded(object sender, RowEventArgs e)
        {
            // Only group rows have child rows to number; any other handle is left untouched.
            if (dgReport.IsGroupRowHandle(e.RowHandle))
            {
                int childRowCount = dgReport.GetChildRowCount(e.RowHandle);
                for (int i = 0; i < childRowCount; i++)
                {
                    // Child index i is turned into the child's row handle, and the value is
                    // written through that handle rather than through a position in the source
                    // list.
                    int childHandle = dgReport.GetChildRowHandle(e.RowHandle, i);
                    dgReport.SetCellValue(childHandle, "Rno", i);
                }
            }
        }

        /// <summary>
        /// Creates the grid, configures its view and styles, and mounts it in mainGrid; in the
        /// shown code it is called only from the constructor.
        /// </summary>
        private void MainGridProcess()
        {
            mainGrid = new Grid();
            dgReport = new DXReportGridControl();

            #region Datagrid
            dgReport.Name = "dgReport";
            // None turns off automatic column generation, so the grid shows only the columns added
            // through AddDataGridColumns or by callers.
            dgReport.AutoGenerateColumns = AutoGenerateColumnsMode.None;
            dgReport.EnableSmartColumnsGeneration = true;
            dgReport.HorizontalAlignment = HorizontalAlignment.Left;
            dgReport.VerticalAlignment = VerticalAlignment.Top;
            // A top margin of 10 paired with a bottom margin of -10 moves the grid down 10 pixels
            // without shrinking the space it is given.
            dgReport.Margin = new Thickness(0, 10, 0, -10);
            // Cell selection lets the user select individual cells rather than whole rows.
            dgReport.SelectionMode = MultiSelectMode.Cell;

            tableView1 = new DXReportTableView();
            tableView1.Name = "tableView1";
            // Reserves 50 pixels for the row indicator, whose content comes from the gcRNoTemplate
            // template set below.
            tableView1.IndicatorWidth = 50;
            ResourceDictionary resrc = new ResourceDictionary();
            // The styles are loaded by pack URI from the GarbeVik assembly every time a
            // control is constructed. Missing keys give null styles.
            resrc.Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportGridStyles.xaml", UriKind.RelativeOrAbsolute);
            tableView1.RowStyle = (Style)resrc["DevExpressDataGridTableViewRowHeightStyle"];

            tableView1.CellStyle = (Style)resrc["DevExpressReportDataGridCellStyle"];
            tableView1.ColumnHeaderStyle = (Style)resrc["gridColumnHeaderStyle"];

            tableView1.RowIndicatorContentTemplate = (DataTemplate)resrc["gcRNoTemplate"];

            // The styles and template set above take effect only through this view.
            dgReport.View = tableView1;
            #endregion            

            this.mainGrid.Children.Add(dgReport);
            // Replaces any earlier Content, so the control shows only mainGrid.
            this.Content= mainGrid;
        }

        /// <summary>
        /// Switches the grid from the Top alignment set in MainGridProcess to Stretch, so it fills
        /// the height its parent gives it; the horizontal alignment stays Left.
        /// </summary>
        public void SetMaxHeightOfGC(double maxHeight)
        {
            dgReport.HorizontalAlignment = HorizontalAlignment.Left;
            dgReport.VerticalAlignment = VerticalAlignment.Stretch;
        }

        /// <summary>
        /// Clearing ItemsSource first makes the grid rebind even when the same list instance is
        /// passed again, because setting a dependency property to its current value raises no
        /// change. A null bodySource leaves the grid empty.
        /// </summary>
        public void SetItemssouceToBody(List<DynamicReportDataObject> bodySource)
        {
            dgReport.ItemsSource = null;
            dgReport.ItemsSource = bodySource;
        }

        /// <summary>
        /// Builds one button column from a column definition and adds it to dgReport. The column's
        /// buttonClickEvent is routed to GridColumn_buttonClickEvent.
        /// </summary>
        private void ButtonDesignProcess(LandevelReportColumnsData data, IReportBtnClick ireportbtnClick)
        {
            DXReportButtonTemplateColumn gridColumn = new DXReportButtonTemplateColumn(data, ireportbtnClick);
            // TabName is changed on the passed definition only after the column has been
            // constructed from it.
            data.TabName = "B";
            // With Caption "Total" and ColumnName "Amt", the header reads Total and the field is
            // Amt; with Caption empty, both are Amt.
            if (!string.IsNullOrEmpty(data.Caption))
            {
                gridColumn.Header = data.Caption;
                gridColumn.FieldName = data.ColumnName;
            }
            else
            {
                gridColumn.FieldName = data.ColumnName;
                gridColumn.Header = data.ColumnName;
            }
            gridColumn.Width = data.Width;
            // Unlike text columns, the button binding uses the full ColumnName, dots included. It
            // is TwoWay, so a change in the cell goes back to the row as soon as the property
            // changes.
            System.Windows.Data.Binding bind = new System.Windows.Data.Binding(data.ColumnName);
            bind.Mode = System.Windows.Data.BindingMode.TwoWay;
            bind.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            gridColumn.Binding = bind;
            gridColumn.buttonClickEvent += new DXReportButtonTemplateColumn.ButtonClickEvent(GridColumn_buttonClickEvent);
            // CheckedList shows filter values as check boxes; setting
            // ShowAllTableValuesInCheckedFilterPopup to False limits the list to values still
            // shown under the other columns' filters.
            gridColumn.FilterPopupMode = FilterPopupMode.CheckedList;
            gridColumn.ShowAllTableValuesInCheckedFilterPopup = DevExpress.Utils.DefaultBoolean.False;
            dgReport.Columns.Add(gridColumn);            
        }

        /// <summary>
        /// Finds the clicked button's row and column definition and passes them to the
        /// IReportBtnClick handler. It goes ahead only when the sender is an FIDevExpGridButton,
        /// its DataContext is an EditGridCellData with a row, and its Tag is an object array with
        /// the column definition first and the handler second. Any other shape ends the call
        /// silently.
        /// </summary>
        private void GridColumn_buttonClickEvent(object sender, RoutedEventArgs e)
        {
            FIDevExpGridButton button = sender as FIDevExpGridButton;
            if (button != null)
            {
                LandevelReportColumnsData colField = null;
                IReportBtnClick ireportbtnClick = null;
                EditGridCellData editGridCell = button.DataContext as EditGridCellData;
                if (editGridCell != null && editGridCell.RowData != null && editGridCell.RowData.Row != null)
                {
                    // The grid row is expected to be a DataRowView. Any other row type gives
                    // null here, so the click does nothing.
                    DataRowView drView = editGridCell.RowData.Row as DataRowView;
                    if (drView != null)
                    {
                        // The handler receives the underlying DataRow, not the DataRowView.
                        DataRow row = drView.Row;                        
                        object[] tagObj = button.Tag as object[];
                        if (tagObj != null && tagObj.Count() > 0)
                        {
                            colField = tagObj[0] as LandevelReportColumnsData;
                            ireportbtnClick = tagObj[1] as IReportBtnClick;
                        }
                        if (row != null && colField != null && ireportbtnClick != null)
                        {
                            // The original sender and event args are passed on unchanged, together
                            // with the definition and the row.
                            ireportbtnClick.BodyButtonProcess(sender, e, colField, row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one grid column for each visible column definition, in array order, plus every
        /// group and total summary that definition asks for. Button-type definitions go through
        /// ButtonDesignProcess; all others become text columns whose editor, converter and
        /// alignment follow their data type. Nothing is cleared first, so a second call adds the
        /// columns again.
        /// </summary>
        public void AddDataGridColumns(LandevelReportColumnsData[] columnsList,IReportBtnClick ireportbtnClick)
        {
            try
            {
                // An exception from any definition, such as a null DataType, ends the loop.
                // Columns and summaries already added stay in place, and the empty catch keeps the
                // error from the caller; a null columnsList ends the same way.
                for (int i = 0; i < columnsList.Count(); i++)
                {
                    LandevelReportColumnsData data = columnsList[i];
                    // Hidden definitions get no column and no summaries.
                    if (!data.IsHidden)
                    {
                        // DataType is compared as text with the enum member's name, so the match
                        // is exact and case-sensitive.
                        if (data.DataType.Equals(CalroVio.Enums.LandevelDataTypes.Button.ToString()))
                        {
                            ButtonDesignProcess(data,ireportbtnClick);
                        }
                        else
                        {
                            // Each text column gets its own new editor settings object, built in
                            // one of the branches below.
                            DXReportGridTextColumn gridColumn = new DXReportGridTextColumn();
                            gridColumn.Width = data.Width;
                            if (!string.IsNullOrEmpty(data.Caption))
                            {
                                gridColumn.Header = data.Caption;
                                gridColumn.FieldName = data.ColumnName;
                            }
                            else
                            {
                                gridColumn.FieldName = data.ColumnName;
                                gridColumn.Header = data.ColumnName;
                            }
                            gridColumn.DataType = data.DataType;
                            string columnName = data.ColumnName;
                            // The binding and the summaries use the third dot-separated segment
                            // when the name has more than two: "a.b.c" and "a.b.c.d" both bind to
                            // "c", while "a.b" or "c" are used whole. FieldName above keeps the
                            // full name.
                            string[] strNames = columnName.Split('.');
                            if (strNames != null && strNames.Count() > 2)
                            {
                                columnName = strNames[2];
                            }
                            System.Windows.Data.Binding bind = new System.Windows.Data.Binding(columnName);
                            // Text columns bind OneWay, so the cell follows the row but edits are
                            // never written back.
                            bind.Mode = System.Windows.Data.BindingMode.OneWay;
                            bind.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
                            gridColumn.Binding = bind;

                            // The colour style is used only when colour settings exist. It is
                            // loaded from the GarbeVik assembly, which must be available at
                            // run time.
                            if (data.colorsColumnXEle != null && data.colorsColumnXEle.Count() > 0)
                            {
                                if (gridColumn != null)
                                {
                                    ResourceDictionary resrc = new ResourceDictionary();
                                    resrc.Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/DevExpDataGridCellStyle.xaml", UriKind.RelativeOrAbsolute);
                                    gridColumn.CellStyle = (Style)resrc["DevExpressDataGridCellStyleUsingColorConverter"];
                                }
                            }
                            // Amount, Rate and Qty columns get their own display converter and
                            // right alignment. Numeric gets right alignment with no converter.
                            // Every other type only wraps its text and keeps its default
                            // alignment.
                            if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Amount.ToString())
                            {
                                DevExpress.Xpf.Editors.Settings.TextEditSettings textEditSetting = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                                textEditSetting.DisplayTextConverter = new Converters.ReportAmountConverter();
                                textEditSetting.TextWrapping = TextWrapping.Wrap;
                                gridColumn.EditSettings = textEditSetting;
                                gridColumn.EditSettings.HorizontalContentAlignment = DevExpress.Xpf.Editors.Settings.EditSettingsHorizontalAlignment.Right;
                            }
                            else if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Rate.ToString())
                            {
                                DevExpress.Xpf.Editors.Settings.TextEditSettings textEditSetting = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                                textEditSetting.DisplayTextConverter = new Converters.ReportRateConverter();
                                textEditSetting.TextWrapping = TextWrapping.Wrap;
                                gridColumn.EditSettings = textEditSetting;
                                gridColumn.EditSettings.HorizontalContentAlignment = DevExpress.Xpf.Editors.Settings.EditSettingsHorizontalAlignment.Right;
                            }
                            else if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Qty.ToString())
                            {
                                DevExpress.Xpf.Editors.Settings.TextEditSettings textEditSetting = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                                textEditSetting.DisplayTextConverter = new Converters.ReportQtyConverter();
                                textEditSetting.TextWrapping = TextWrapping.Wrap;
                                gridColumn.EditSettings = textEditSetting;
                                gridColumn.EditSettings.HorizontalContentAlignment = DevExpress.Xpf.Editors.Settings.EditSettingsHorizontalAlignment.Right;
                            }
                            else if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Numeric.ToString())
                            {
                                DevExpress.Xpf.Editors.Settings.TextEditSettings textEditSetting = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                                textEditSetting.TextWrapping = TextWrapping.Wrap;
                                gridColumn.EditSettings = textEditSetting;
                                gridColumn.EditSettings.HorizontalContentAlignment = DevExpress.Xpf.Editors.Settings.EditSettingsHorizontalAlignment.Right;
                            }                            
                            else
                            {
                                DevExpress.Xpf.Editors.Settings.TextEditSettings textEditSetting = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                                textEditSetting.TextWrapping = TextWrapping.Wrap;
                                gridColumn.EditSettings = textEditSetting;
                            }
                            // Each summary flag adds its own item, so one column can show several
                            // summaries; for example, GroupSum and GroupCount both set give a sum
                            // and a count in that column's group rows.
                            if (data.GroupSum)
                            {
                                DXReportGridSummaryItem item = new DXReportGridSummaryItem();
                                item.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                                item.FieldName = columnName;
                                item.ShowInColumn = columnName;
                                if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Amount.ToString())
                                {
                                    // The format is "N" followed by the session's decimal places:
                                    // with 2 it reads N2, and 1234.5 shows as 1,234.50 in a
                                    // culture that groups digits with commas.
                                    item.DisplayFormat = "N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
                                }
                                else if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Qty.ToString())
                                {
                                    item.DisplayFormat = "N" + CalroVio.Enums.LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
                                }
                                dgReport.GroupSummary.Add(item);
                            }
                            // No DisplayFormat is set for count items.
                            if (data.GroupCount)
                            {
                                DXReportGridSummaryItem item = new DXReportGridSummaryItem();
                                item.SummaryType = DevExpress.Data.SummaryItemType.Count;
                                item.FieldName = columnName;
                                item.ShowInColumn = columnName;
                                dgReport.GroupSummary.Add(item);
                            }
                            // The average, max and min flags are numbers tested against 1, so any
                            // other value, such as 0 or 2, adds nothing. Of these three kinds,
                            // only Amount columns get a fixed decimal format.
                            if (data.GroupAverage == 1)
                            {
                                DXReportGridSummaryItem item = new DXReportGridSummaryItem();
                                item.SummaryType = DevExpress.Data.SummaryItemType.Average;
                                item.FieldName = columnName;
                                item.ShowInColumn = columnName;
                                if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Amount.ToString())
                                {
                                    item.DisplayFormat = "N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
                                }                                
                                dgReport.GroupSummary.Add(item);
                            }
                            if (data.GroupMax == 1)
                            {
                                DXReportGridSummaryItem item = new DXReportGridSummaryItem();
                                item.SummaryType = DevExpress.Data.SummaryItemType.Max;
                                item.FieldName = columnName;
                                item.ShowInColumn = columnName;
                                if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Amount.ToString())
                                {
                                    item.DisplayFormat = "N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
                                }
                                dgReport.GroupSummary.Add(item);
                            }
                            if (data.GroupMin == 1)
                            {
                                DXReportGridSummaryItem item = new DXReportGridSummaryItem();
                                item.SummaryType = DevExpress.Data.SummaryItemType.Min;
                                item.FieldName = columnName;
                                item.ShowInColumn = columnName;
                                if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Amount.ToString())
                                {
                                    item.DisplayFormat = "N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
                                }
                                dgReport.GroupSummary.Add(item);
                            }
                            // Total summaries follow the group ones but go to TotalSummary, which
                            // is shown once for the whole grid rather than once for each group.
                            if (data.TotalSum)
                            {
                                DXReportGridSummaryItem item = new DXReportGridSummaryItem();
                                item.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                                item.FieldName = columnName;
                                item.ShowInColumn = columnName;
                                if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Amount.ToString())
                                {
                                    item.DisplayFormat = "N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
                                }
                                else if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Qty.ToString())
                                {
                                    item.DisplayFormat = "N" + CalroVio.Enums.LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
                                }
                                dgReport.TotalSummary.Add(item);
                            }
                            if (data.TotalCount)
                            {
                                DXReportGridSummaryItem item = new DXReportGridSummaryItem();
                                item.SummaryType = DevExpress.Data.SummaryItemType.Count;
                                item.FieldName = columnName;
                                item.ShowInColumn = columnName;
                                dgReport.TotalSummary.Add(item);
                            }
                            if (data.TotalAverage == 1)
                            {
                                DXReportGridSummaryItem item = new DXReportGridSummaryItem();
                                item.SummaryType = DevExpress.Data.SummaryItemType.Average;
                                item.FieldName = columnName;
                                item.ShowInColumn = columnName;
                                if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Amount.ToString())
                                {
                                    item.DisplayFormat = "N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
                                }
                                dgReport.TotalSummary.Add(item);
                            }
                            if (data.TotalMax == 1)
                            {
                                DXReportGridSummaryItem item = new DXReportGridSummaryItem();
                                item.SummaryType = DevExpress.Data.SummaryItemType.Max;
                                item.FieldName = columnName;
                                item.ShowInColumn = columnName;
                                if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Amount.ToString())
                                {
                                    item.DisplayFormat = "N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
                                }
                                dgReport.TotalSummary.Add(item);
                            }
                            if (data.TotalMin == 1)
                            {
                                DXReportGridSummaryItem item = new DXReportGridSummaryItem();
                                item.SummaryType = DevExpress.Data.SummaryItemType.Min;
                                item.FieldName = columnName;
                                item.ShowInColumn = columnName;
                                if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Amount.ToString())
                                {
                                    item.DisplayFormat = "N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
                                }
                                dgReport.TotalSummary.Add(item);
                            }
                            // The column joins dgReport only after all its settings are applied,
                            // so a definition that throws partway adds no column, though summaries
                            // already added for it remain.
                            gridColumn.FilterPopupMode = FilterPopupMode.CheckedList;
                            gridColumn.ShowAllTableValuesInCheckedFilterPopup = DevExpress.Utils.DefaultBoolean.False;
                            dgReport.Columns.Add(gridColumn);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds one text column for a band from a definition, but takes FieldName and the header
        /// from the parameters rather than from the definition. The column is returned without
        /// being added to dgReport and carries no summaries; GetDataGridBandSummaryColumn supplies
        /// a sum item separately. The result is null for a hidden or null definition; an exception
        /// thrown after the column is created returns it partly configured.
        /// </summary>
        public DXReportGridTextColumn GetDataGridBandColumn(LandevelReportColumnsData column, string gridHeader, string gridFieldName)
        {
            DXReportGridTextColumn gridColumn = null;
            try
            {
                LandevelReportColumnsData data = column;
                if (!data.IsHidden)
                {                    
                    gridColumn = new DXReportGridTextColumn();
                    gridColumn.Width = data.Width;
                    gridColumn.FieldName = gridFieldName;
                    gridColumn.Header = gridHeader;
                    gridColumn.DataType = data.DataType;
                    // gridFieldName is cut to its third dot segment for the binding only, as in
                    // AddDataGridColumns: "x.y.z" binds to "z" while FieldName stays "x.y.z".
                    string columnName = gridFieldName;
                    string[] strNames = columnName.Split('.');
                    if (strNames != null && strNames.Count() > 2)
                    {
                        columnName = strNames[2];
                    }
                    System.Windows.Data.Binding bind = new System.Windows.Data.Binding(columnName);
                    // Band columns bind TwoWay, unlike the OneWay text columns from
                    // AddDataGridColumns.
                    bind.Mode = System.Windows.Data.BindingMode.TwoWay;
                    bind.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
                    gridColumn.Binding = bind;

                    if (data.colorsColumnXEle != null && data.colorsColumnXEle.Count() > 0)
                    {
                        if (gridColumn != null)
                        {
                            ResourceDictionary resrc = new ResourceDictionary();
                            resrc.Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/DevExpDataGridCellStyle.xaml", UriKind.RelativeOrAbsolute);
                            gridColumn.CellStyle = (Style)resrc["DevExpressDataGridCellStyleUsingColorConverter"];
                        }
                    }
                    if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Amount.ToString())
                    {
                        DevExpress.Xpf.Editors.Settings.TextEditSettings textEditSetting = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                        textEditSetting.DisplayTextConverter = new Converters.ReportAmountConverter();
                        textEditSetting.TextWrapping = TextWrapping.Wrap;
                        gridColumn.EditSettings = textEditSetting;
                        gridColumn.EditSettings.HorizontalContentAlignment = DevExpress.Xpf.Editors.Settings.EditSettingsHorizontalAlignment.Right;
                    }
                    else if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Rate.ToString())
                    {
                        DevExpress.Xpf.Editors.Settings.TextEditSettings textEditSetting = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                        textEditSetting.DisplayTextConverter = new Converters.ReportRateConverter();
                        textEditSetting.TextWrapping = TextWrapping.Wrap;
                        gridColumn.EditSettings = textEditSetting;
                        gridColumn.EditSettings.HorizontalContentAlignment = DevExpress.Xpf.Editors.Settings.EditSettingsHorizontalAlignment.Right;
                    }
                    else if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Qty.ToString())
                    {
                        DevExpress.Xpf.Editors.Settings.TextEditSettings textEditSetting = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                        textEditSetting.DisplayTextConverter = new Converters.ReportQtyConverter();
                        textEditSetting.TextWrapping = TextWrapping.Wrap;
                        gridColumn.EditSettings = textEditSetting;
                        gridColumn.EditSettings.HorizontalContentAlignment = DevExpress.Xpf.Editors.Settings.EditSettingsHorizontalAlignment.Right;
                    }
                    else if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Numeric.ToString())
                    {
                        DevExpress.Xpf.Editors.Settings.TextEditSettings textEditSetting = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                        textEditSetting.TextWrapping = TextWrapping.Wrap;
                        gridColumn.EditSettings = textEditSetting;
                        gridColumn.EditSettings.HorizontalContentAlignment = DevExpress.Xpf.Editors.Settings.EditSettingsHorizontalAlignment.Right;
                    }
                    else
                    {
                        DevExpress.Xpf.Editors.Settings.TextEditSettings textEditSetting = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                        textEditSetting.TextWrapping = TextWrapping.Wrap;
                        gridColumn.EditSettings = textEditSetting;
                    }                    
                    gridColumn.FilterPopupMode = FilterPopupMode.CheckedList;
                    gridColumn.ShowAllTableValuesInCheckedFilterPopup = DevExpress.Utils.DefaultBoolean.False;                    
                }
            }
            catch
            {
            }
            return gridColumn;
        }

        /// <summary>
        /// Returns a sum summary item for gridFieldName, using the same "N" decimal formats for
        /// Amount and Qty columns as AddDataGridColumns. The item is always new and is not added to
        /// the grid here. A null gridColumn gives an item with none of its properties set. The
        /// field name is used whole, not cut to its third dot segment as the column's binding is.
        /// </summary>
        public DXReportGridSummaryItem GetDataGridBandSummaryColumn(string gridFieldName, DXReportGridTextColumn gridColumn)
        {
            DXReportGridSummaryItem item = new DXReportGridSummaryItem();
            if(gridColumn != null)
            {
                item.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                item.FieldName = gridFieldName;
                item.ShowInColumn = gridFieldName;
                if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Amount.ToString())
                {
                    item.DisplayFormat = "N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
                }
                else if (gridColumn.DataType == CalroVio.Enums.LandevelDataTypes.Qty.ToString())
                {
                    item.DisplayFormat = "N" + CalroVio.Enums.LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
                }
            }
            return item;
        }
    }
}
