/*
 * Specializes a DevExpress WPF grid for DataTable reports. The constructor makes its own view
 * model the DataContext, seeds a body dictionary with an "RNo" key, turns off automatic column
 * generation and wires four grid events. Expanding a group writes each child row's zero-based
 * position into its "RNo" cell and into rnovalues. Changing the filter recomputes the total
 * summary. A right-button press collapses the context menu unless the current column is "RNo".
 * Requests for unbound column data are passed on to whoever subscribed to
 * _FiCustomUnboundColumnDataEvent.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace GarbeVik.ReportByDataTable
{
    /// <summary>
    /// Report grid bound to a DataTable through its ReportDataTableViewModel (its DataContext). It
    /// numbers the rows of an expanded group in "RNo", refreshes the footer totals after
    /// filtering and hides the context menu on a right-click outside "RNo".
    /// </summary>
    public class ReportDataTableDevExpGridControl : GridControl
    {
        public ReportDataTableViewModel _viewModel;
        /// <summary>
        /// Maps a child row handle to the last "RNo" number written for it. Entries are overwritten
        /// but never removed, so a handle keeps its old number until its group is expanded again.
        /// </summary>
        public Dictionary<int, int> rnovalues = new Dictionary<int, int>();
        /// <summary>
        /// Starts with "RNo" as its only key, mapped to 0.
        /// </summary>
        public Dictionary<string, object> _bodyDict;
        public double MinDevExpGridHeight;

        public delegate void CustomUnboundColumnDataEventHandler(object sender, GridColumnDataEventArgs e);
        public event CustomUnboundColumnDataEventHandler _FiCustomUnboundColumnDataEvent;

        public ReportDataTableDevExpGridControl()
        {
            _viewModel = new ReportDataTableViewModel();
            DataContext = _viewModel;
            _bodyDict = new Dictionary<string, object>();
            _bodyDict.Add("RNo", 0);

            AutoGenerateColumns = AutoGenerateColumnsMode.None;
            EnableSmartColumnsGeneration = true;
            HorizontalAlignment = HorizontalAlignment.Left;
            VerticalAlignment = VerticalAlignment.Top;
            SelectionMode = MultiSelectMode.Cell;

            FilterChanged += ReportDataTableDevExpGridControl_FilterChanged;
            PreviewMouseRightButtonDown += ReportDataTableDevExpGridControl_PreviewMouseRightButtonDown;
            GroupRowExpanded += ReportDataTableDevExpGridControl_GroupRowExpanded;
            CustomUnboundColumnData += ReportDataTableDevExpGridControl_CustomUnboundColumnData;
        }

        private void ReportDataTableDevExpGridControl_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            // The event is copied to a local before the null test, so a handler removed between
            // the test and the call cannot leave a null delegate to invoke.
            CustomUnboundColumnDataEventHandler handler = _FiCustomUnboundColumnDataEvent;
            if (sender != null && handler != null)
            {
                handler(sender, e);
            }
        }

        private void ReportDataTableDevExpGridControl_GroupRowExpanded(object sender, RowEventArgs e)
        {
            if (IsGroupRowHandle(e.RowHandle))
            {
                // Numbering restarts at 0 for each expanded group, so a group with three children
                // gets RNo 0, 1 and 2. The child count is read again on every pass.
                for (int i = 0; i < GetChildRowCount(e.RowHandle); i++)
                {
                    int childRowHandle = GetChildRowHandle(e.RowHandle, i);
                    rnovalues[childRowHandle] = i;
                    SetCellValue(childRowHandle, "RNo", i);
                }
            }
        }

        private void ReportDataTableDevExpGridControl_FilterChanged(object sender, RoutedEventArgs e)
        {
            if (sender is ReportDataTableDevExpGridControl grid)
            {
                grid.UpdateTotalSummary();
            }
        }

        private void ReportDataTableDevExpGridControl_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            GridControl grid = sender as GridControl;
            // The test uses the grid's current column, not the column under the pointer. The menu
            // is only collapsed, and nothing in this class sets it visible again.
            if (grid != null && grid.CurrentColumn is GridColumn column && column.FieldName != "RNo" && grid.ContextMenu != null)
            {
                grid.ContextMenu.Visibility = Visibility.Collapsed;
            }
        }
    }
}
