/*
 * Supplies the DevExpress WPF pieces for report grids whose columns are described by
 * FIReportGridColumn objects. Two template selectors turn each descriptor into a DataTemplate,
 * looked up by a key built from its Settings value and, for string columns, its word-wrap flag.
 * The TextEdit subclasses give those templates right-aligned numeric masks whose decimal places
 * come from session settings. ReportDataTableDevExpGridButton uses the LandevelReportColumnsData
 * in its column's Tag to choose a glyph or caption, and on click passes the clicked DataRow to the
 * handler held by the second column of the owning grid's view model. ReportDevExpGridControl is a
 * GridControl that renumbers RNo when a group expands, refreshes totals after filtering, shows the
 * context menu only over RNo, and re-raises unbound-column data requests through its own event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Utils.Design;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using GarbeVik.Configuration;
using GarbeVik.Converters;
using GarbeVik.Models;
using GarbeVik.ReportByDataTable;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// A rounded, bold button for report grid cells. It reads the EditGridCellData that the grid
    /// sets as its DataContext, so both handlers do nothing until the button sits inside a grid
    /// cell.
    /// </summary>
    public class ReportDataTableDevExpGridButton : SimpleButton
    {
        public ReportDataTableDevExpGridButton()
        {
            Margin = new Thickness(2);
            FontWeight = FontWeights.Bold;
            CornerRadius = new CornerRadius(8);
            Loaded += FIDevExpGridButton_Loaded;
            Click += FIDevExpGridButton_Click;
        }

        /// <summary>
        /// Loaded can fire again whenever the button re-enters the visual tree, so this setup may
        /// run several times for the same button.
        /// </summary>
        private void FIDevExpGridButton_Loaded(object sender, RoutedEventArgs e)
        {
            // Any exception during setup is swallowed, and the button keeps whatever content it
            // had.
            try
            {
                SimpleButton btn = sender as SimpleButton;
                if (btn != null && btn.DataContext != null)
                {
                    EditGridCellData gridCellData = btn.DataContext as EditGridCellData;
                    if (gridCellData != null && gridCellData.Column.Tag != null && gridCellData.Column.Tag is LandevelReportColumnsData)
                    {
                        LandevelReportColumnsData model = gridCellData.Column.Tag as LandevelReportColumnsData;
                        if (model != null)
                        {
                            // Every cell in a column shares the one Tag object, so this field ends
                            // up holding the button that loaded most recently.
                            model.UIElement = btn;
                            if (string.IsNullOrEmpty(model.ImageName))
                            {
                                // Only an empty Caption falls back to ColumnName. For example,
                                // Caption "" with ColumnName "Edit" shows the text "Edit".
                                btn.Content = model.Caption == String.Empty ? model.ColumnName : model.Caption;
                            }
                            else
                            {
                                // If the image lookup throws, the button shows the same text label
                                // instead of staying blank.
                                try { btn.Glyph = DXImageHelper.GetImageSource(model.ImageName, ImageSize.Size16x16, ImageType.Colored); }
                                catch { btn.Content = model.Caption == String.Empty ? model.ColumnName : model.Caption; }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Forwards a click to the report's click handler, passing the column model and the clicked
        /// data row. Any exception along the way is swallowed.
        /// </summary>
        private void FIDevExpGridButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Button btn = sender as Button;
                if (btn != null && btn.DataContext != null)
                {
                    EditGridCellData gridCellData = btn.DataContext as EditGridCellData;
                    if (gridCellData != null && gridCellData.RowData != null && gridCellData.RowData.Row != null)
                    {
                        // Model stays null when the column Tag is not LandevelReportColumnsData,
                        // and the handler receives null in that case.
                        LandevelReportColumnsData model = null;

                        if (gridCellData.Column.Tag != null && gridCellData.Column.Tag is LandevelReportColumnsData)
                        {
                            model = gridCellData.Column.Tag as LandevelReportColumnsData;
                        }

                        // The handler is reached only when the column is an
                        // FIReportDevExpGridColumn whose Parent is a
                        // ReportDataTableDevExpGridControl.
                        if (gridCellData.Column != null && gridCellData.Column is FIReportDevExpGridColumn
                             && gridCellData.Column.Parent != null && gridCellData.Column.Parent is ReportDataTableDevExpGridControl)
                        {
                            ReportDataTableDevExpGridControl TransDevExpGridControl = gridCellData.Column.Parent as ReportDataTableDevExpGridControl;
                            // The handler always comes from Columns[1], whichever column was
                            // clicked. At least two view-model columns are needed, and Columns[1]
                            // must carry an IReportBtnClick.
                            if (TransDevExpGridControl != null && TransDevExpGridControl.DataContext != null
                                && TransDevExpGridControl._viewModel != null && TransDevExpGridControl._viewModel.Columns != null
                                && TransDevExpGridControl._viewModel.Columns.Count > 1 && TransDevExpGridControl._viewModel.Columns[1]._ifclick != null
                                )
                            {
                                DataRow row = null;
                                // Rows bound from a DataTable arrive as DataRowView. Any other row
                                // object leaves row null, and the handler receives null.
                                DataRowView drv = gridCellData.RowData.Row as DataRowView;
                                if (drv != null)
                                {
                                    row = drv.Row;
                                }

                                // Sender and event args are passed through unchanged, so the
                                // handler can reach the clicked button itself.
                                TransDevExpGridControl._viewModel.Columns[1]._ifclick.BodyButtonProcess(sender, e, model, row);
                            }
                        }
                    }
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Editor for whole numbers: a right-aligned numeric mask with no decimal places and no
    /// converter.
    /// </summary>
    public class ReportGridDecimalColumn : TextEdit
    {
        public ReportGridDecimalColumn()
        {
            this.HorizontalContentAlignment = HorizontalAlignment.Right;
            MaskType = MaskType.Numeric;
            MaskUseAsDisplayFormat = true;
            // "N" + 0 produces the mask "N0", a number format with zero decimal places.
            Mask = "N" + 0.ToString();
            // A CultureInfo created with new is writable, so its NumberFormat can be changed here.
            // Clearing both group separators drops hi-IN's grouping, so 1234567 shows as 1234567
            // rather than 12,34,567.
            CultureInfo ci = new CultureInfo("hi-IN");
            NumberFormatInfo numberInfo = ci.NumberFormat;
            numberInfo.CurrencyGroupSeparator = "";
            numberInfo.NumberGroupSeparator = "";
            this.MaskCulture = ci;
            // With wheel spinning off, scrolling the mouse over a focused cell does not change its
            // value.
            this.AllowSpinOnMouseWheel = false;
        }
    }

    /// <summary>
    /// Amount editor. It is the only editor here that uses the currency mask "C".
    /// </summary>
    public class ReportGridAmountDecimalColumn : TextEdit
    {
        public ReportGridAmountDecimalColumn()
        {
            this.HorizontalContentAlignment = HorizontalAlignment.Right;
            MaskType = MaskType.Numeric;
            MaskUseAsDisplayFormat = true;
            // The decimal places are read from the session once, when the editor is built. A value
            // of 2 gives the mask "C2"; a later change affects only editors created afterwards.
            Mask = "C" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
            // The displayed text also passes through ReportAmountConverter.
            this.DisplayTextConverter = new ReportAmountConverter();
            CultureInfo ci = new CultureInfo("hi-IN");
            NumberFormatInfo numberInfo = ci.NumberFormat;
            numberInfo.CurrencyGroupSeparator = "";
            numberInfo.NumberGroupSeparator = "";
            this.MaskCulture = ci;
            this.MaskUseAsDisplayFormat = true;
            this.AllowSpinOnMouseWheel = false;
        }
    }

    /// <summary>
    /// Rate editor: with _rateDecimalPlaces set to 4 the mask is "N4", and the display goes through
    /// ReportRateConverter.
    /// </summary>
    public class ReportGridRateDecimalColumn : TextEdit
    {
        public ReportGridRateDecimalColumn()
        {
            this.HorizontalContentAlignment = HorizontalAlignment.Right;
            MaskType = MaskType.Numeric;
            MaskUseAsDisplayFormat = true;
            Mask = "N" + LoginUserSessionForDataLib._rateDecimalPlaces.ToString();
            this.DisplayTextConverter = new ReportRateConverter();
            CultureInfo ci = new CultureInfo("hi-IN");
            NumberFormatInfo numberInfo = ci.NumberFormat;
            numberInfo.CurrencyGroupSeparator = "";
            numberInfo.NumberGroupSeparator = "";
            this.MaskCulture = ci;
            this.MaskUseAsDisplayFormat = true;
            this.AllowSpinOnMouseWheel = false;
        }
    }

    /// <summary>
    /// Quantity editor: the "N" mask takes its decimal places from _qtyDecimalPlaces, and the
    /// display goes through ReportQtyConverter.
    /// </summary>
    public class ReportGridQtyDecimalColumn : TextEdit
    {
        public ReportGridQtyDecimalColumn()
        {
            this.HorizontalContentAlignment = HorizontalAlignment.Right;
            MaskType = MaskType.Numeric;
            MaskUseAsDisplayFormat = true;
            Mask = "N" + LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
            this.DisplayTextConverter = new ReportQtyConverter();
            CultureInfo ci = new CultureInfo("hi-IN");
            NumberFormatInfo numberInfo = ci.NumberFormat;
            numberInfo.CurrencyGroupSeparator = "";
            numberInfo.NumberGroupSeparator = "";
            this.MaskCulture = ci;
            this.MaskUseAsDisplayFormat = true;
            this.AllowSpinOnMouseWheel = false;
        }
    }

    /// <summary>
    /// Matches ReportGridAmountDecimalColumn except that it uses an "N" mask instead of "C", so no
    /// currency symbol is formatted.
    /// </summary>
    public class ReportGridAmountFormulaColumn : TextEdit
    {
        public ReportGridAmountFormulaColumn()
        {
            this.HorizontalContentAlignment = HorizontalAlignment.Right;
            MaskType = MaskType.Numeric;
            MaskUseAsDisplayFormat = true;
            Mask = "N" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
            this.DisplayTextConverter = new ReportAmountConverter();
            CultureInfo ci = new CultureInfo("hi-IN");
            NumberFormatInfo numberInfo = ci.NumberFormat;
            numberInfo.CurrencyGroupSeparator = "";
            numberInfo.NumberGroupSeparator = "";
            this.MaskCulture = ci;
            this.MaskUseAsDisplayFormat = true;
            this.AllowSpinOnMouseWheel = false;
        }
    }

    /// <summary>
    /// Configured the same way as ReportGridQtyDecimalColumn.
    /// </summary>
    public class ReportGridQtyFormulaColumn : TextEdit
    {
        public ReportGridQtyFormulaColumn()
        {
            this.HorizontalContentAlignment = HorizontalAlignment.Right;
            MaskType = MaskType.Numeric;
            MaskUseAsDisplayFormat = true;
            Mask = "N" + LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
            this.DisplayTextConverter = new ReportQtyConverter();
            CultureInfo ci = new CultureInfo("hi-IN");
            NumberFormatInfo numberInfo = ci.NumberFormat;
            numberInfo.CurrencyGroupSeparator = "";
            numberInfo.NumberGroupSeparator = "";
            this.MaskCulture = ci;
            this.MaskUseAsDisplayFormat = true;
            this.AllowSpinOnMouseWheel = false;
        }
    }

    /// <summary>
    /// Configured the same way as ReportGridRateDecimalColumn.
    /// </summary>
    public class ReportGridRateFormulaColumn : TextEdit
    {
        public ReportGridRateFormulaColumn()
        {
            this.HorizontalContentAlignment = HorizontalAlignment.Right;
            MaskType = MaskType.Numeric;
            MaskUseAsDisplayFormat = true;
            Mask = "N" + LoginUserSessionForDataLib._rateDecimalPlaces.ToString();
            this.DisplayTextConverter = new ReportRateConverter();
            CultureInfo ci = new CultureInfo("hi-IN");
            NumberFormatInfo numberInfo = ci.NumberFormat;
            numberInfo.CurrencyGroupSeparator = "";
            numberInfo.NumberGroupSeparator = "";
            this.MaskCulture = ci;
            this.MaskUseAsDisplayFormat = true;
            this.AllowSpinOnMouseWheel = false;
        }
    }

    /// <summary>
    /// Configured the same way as ReportGridDecimalColumn: "N0" with no converter.
    /// </summary>
    public class ReportGridIntFormulaColumn : TextEdit
    {
        public ReportGridIntFormulaColumn()
        {
            this.HorizontalContentAlignment = HorizontalAlignment.Right;
            MaskType = MaskType.Numeric;
            MaskUseAsDisplayFormat = true;
            Mask = "N" + 0.ToString();
            CultureInfo ci = new CultureInfo("hi-IN");
            NumberFormatInfo numberInfo = ci.NumberFormat;
            numberInfo.CurrencyGroupSeparator = "";
            numberInfo.NumberGroupSeparator = "";
            this.MaskCulture = ci;
            this.MaskUseAsDisplayFormat = true;
            this.AllowSpinOnMouseWheel = false;
        }
    }

    /// <summary>
    /// Adds no behaviour of its own. The button's click handler tests for this type to decide
    /// whether the clicked column belongs to a report grid.
    /// </summary>
    public class FIReportDevExpGridColumn : GridColumn
    {
        public FIReportDevExpGridColumn()
        {
        }
    }

    /// <summary>
    /// Picks a template from ReportAdvGridTemplates.xaml whose key is the Settings name followed by
    /// "ColumnTemplate".
    /// </summary>
    public class ReportColumnTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The item must be an FIReportGridColumn; any other item makes this cast throw
            // InvalidCastException.
            FIReportGridColumn column = (FIReportGridColumn)item;
            // Every call loads the dictionary anew from the pack URI, so each column selection
            // parses the XAML again.
            ResourceDictionary templates = new ResourceDictionary() { Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportAdvGridTemplates.xaml", UriKind.RelativeOrAbsolute) };
            // When no resource has the built key, the indexer returns null and no template is
            // applied.
            return (DataTemplate)templates[column.Settings.ToString() + "ColumnTemplate"];
        }
    }

    /// <summary>
    /// Looks templates up in ReportDataTableGridTemplates.xaml. Columns whose model DataType is
    /// "String" get separate wrap and no-wrap templates; every other column uses the plain key.
    /// </summary>
    public class ReportDataTableColumnTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FIReportGridColumn column = (FIReportGridColumn)item;
            ResourceDictionary UC01_12_SubComponentTemplates = new ResourceDictionary() { Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportDataTableGridTemplates.xaml", UriKind.RelativeOrAbsolute) };
            if (column.Tag != null && column.Tag is LandevelReportColumnsData)
            {
                LandevelReportColumnsData model = column.Tag as LandevelReportColumnsData;
                if (model != null)
                {
                    // For example, a String column with WordWrap true uses the key made of its
                    // Settings name followed by "WrapColumnTemplate". With WordWrap false, the
                    // suffix is "NoWrapColumnTemplate".
                    string WindSetting = "NoWrap";
                    if (column.WordWrap)
                    {
                        WindSetting = "Wrap";
                    }

                    // The test uses the model's DataType from the Tag, not the descriptor's own
                    // DataType property.
                    if (model.DataType == "String")
                    {
                        return (DataTemplate)UC01_12_SubComponentTemplates[column.Settings.ToString() + WindSetting + "ColumnTemplate"];
                    }
                    else
                    {
                        return (DataTemplate)UC01_12_SubComponentTemplates[column.Settings.ToString() + "ColumnTemplate"];
                    }
                }
                else
                {
                    return (DataTemplate)UC01_12_SubComponentTemplates[column.Settings.ToString() + "ColumnTemplate"];
                }
            }
            else
            {
                return (DataTemplate)UC01_12_SubComponentTemplates[column.Settings.ToString() + "ColumnTemplate"];
            }
        }
    }

    /// <summary>
    /// Describes one report column and is the item handed to both template selectors. Tag carries
    /// the LandevelReportColumnsData those selectors read, and _ifclick is where the button's click
    /// handler is looked up.
    /// </summary>
    public class FIReportGridColumn
    {
        public string FieldName { get; set; }
        public string BindingMember { get; set; }
        public FISettingsType Settings { get; set; }
        public string Header { get; set; }
        public string DataType { get; set; }
        public bool WordWrap { get; set; }
        public int GroupIndex { get; set; }
        public bool ReadOnly { get; set; }
        public double Width { get; set; }
        public object Tag { get; set; }
        public bool IsTouchColumn { get; set; }
        public IReportBtnClick _ifclick { get; set; }
        public bool Visible { get; set; }
        public string UnboundExpression { get; set; }

        /// <summary>
        /// A new descriptor starts out visible, with GroupIndex -1. Every other member keeps its
        /// type default.
        /// </summary>
        public FIReportGridColumn()
        {
            Visible = true;
            GroupIndex = -1;
        }
    }

    /// <summary>
    /// A GridControl subclass holding per-report state. Columns are never generated automatically,
    /// and cell-level multi-selection is enabled.
    /// </summary>
    public class ReportDevExpGridControl : GridControl
    {
        public ReportConfigViewModel _viewModel;
        /// <summary>
        /// These members start as an empty table and a body dictionary seeded with an "RNo" entry
        /// of 0.
        /// </summary>
        public DataTable dt;
        public Dictionary<string, object> _bodyDict;
        public Dictionary<int, int> rnovalues = new Dictionary<int, int>();
        public double MinDevExpGridHeight;
        public int DonotShowFilterRow;
        public event CustomUnboundColumnDataEventHandler _FiCustomUnboundColumnDataEvent;

        public ReportDevExpGridControl()
        {
            dt = new DataTable();
            _bodyDict = new Dictionary<string, object>();
            // The dictionary was just created, so this check always passes and RNo is always
            // added.
            if (!_bodyDict.ContainsKey("RNo"))
            {
                _bodyDict.Add("RNo", 0);
            }

            AutoGenerateColumns = AutoGenerateColumnsMode.None;
            EnableSmartColumnsGeneration = true;
            HorizontalAlignment = HorizontalAlignment.Left;
            VerticalAlignment = VerticalAlignment.Top;
            SelectionMode = DevExpress.Xpf.Grid.MultiSelectMode.Cell;
            FilterChanged += TransDevExpGridControl_FilterChanged;
            this.PreviewMouseRightButtonDown += TransDevExpGridControl_PreviewMouseRightButtonDown;
            this.GroupRowExpanded += dgReport_GroupRowExpanded;
            // The constructor subscribes every handler exactly once; each instance keeps its own
            // subscriptions.
            CustomUnboundColumnData += TransDevExpGridControl_CustomUnboundColumnData;
        }

        /// <summary>
        /// Re-raises the grid's unbound-column data request through
        /// _FiCustomUnboundColumnDataEvent. The subscriber list is copied to a local first, so an
        /// unsubscribe between the null check and the call cannot leave a null delegate.
        /// </summary>
        private void TransDevExpGridControl_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            if (sender != null)
            {
                CustomUnboundColumnDataEventHandler handler = _FiCustomUnboundColumnDataEvent;
                if (handler != null)
                {
                    handler(sender, e);
                }
            }
        }

        /// <summary>
        /// Renumbers the children of the expanded group. For a group with three child rows, RNo
        /// becomes 0, 1 and 2, restarting at 0 each time any group is expanded.
        /// </summary>
        private void dgReport_GroupRowExpanded(object sender, RowEventArgs e)
        {
            if (IsGroupRowHandle(e.RowHandle))
            {
                // GetChildRowCount is called again on every pass of the loop rather than stored
                // once.
                for (int i = 0; i < GetChildRowCount(e.RowHandle); i++)
                {
                    // Get the child row handle   
                    int childRowHandle = GetChildRowHandle(e.RowHandle, i);
                    SetCellValue(childRowHandle, "RNo", i);
                }
            }
        }

        /// <summary>
        /// Recomputes the total summary after every filter change.
        /// </summary>
        private void TransDevExpGridControl_FilterChanged(object sender, RoutedEventArgs e)
        {
            if (sender is ReportDevExpGridControl)
            {
                ((ReportDevExpGridControl)sender).UpdateTotalSummary();
            }
        }

        /// <summary>
        /// Sets the context menu's visibility from the column under the pointer before the
        /// right-click is handled further.
        /// </summary>
        private void TransDevExpGridControl_PreviewMouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DevExpress.Xpf.Grid.GridControl ct = sender as DevExpress.Xpf.Grid.GridControl;
            if (ct != null)
            {
                TableView tableView = ct.View as TableView;
                // With a TableView the column comes from a hit test at the click point; otherwise
                // the grid's current column is used, which can differ from the column clicked. A
                // click that hits no column leaves the menu as it was.
                var column = (tableView != null ? tableView.CalcHitInfo(e.OriginalSource as DependencyObject).Column : ct.CurrentColumn) as GridColumn;
                if (column != null)
                {
                    // Right-clicking outside the RNo column hides the context menu; in RNo it
                    // is shown.
                    if (column.FieldName == "RNo")
                    {
                        var currentRow = ct.CurrentItem;
                        if (ct.ContextMenu != null)
                        {
                            ct.ContextMenu.Visibility = Visibility.Visible;
                        }
                    }
                    else
                    {
                        if (ct.ContextMenu != null)
                        {
                            // The menu is collapsed here and made visible again on a later
                            // right-click in RNo.
                            ct.ContextMenu.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The type of the forwarded event; its signature matches the grid's own
        /// CustomUnboundColumnData handler.
        /// </summary>
        public delegate void CustomUnboundColumnDataEventHandler(object sender, GridColumnDataEventArgs e);
    }
}
