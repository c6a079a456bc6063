/*
 * A GridControl subclass that numbers rows through an unbound RNo column, refreshes its total
 * summaries when the filter changes, and shows its context menu only for the RNo column. When the
 * grid is ungrouped, row numbers come from the visible index. When it is grouped, expanding a
 * group writes each child's position into rnovalues through SetCellValue, and the unbound-data
 * handler reads the numbers back from that map. Other code can hook into unbound data through
 * _FiCustomUnboundColumnDataEvent, which is raised before the RNo handling.
 */
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.Rules;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;

namespace ZenviRex.MstByDataTables
{
    public class MstDataTableDevExpGridControl : GridControl
    {
        #region Variables

        public MstDataTableViewModel _viewModel;

        public List<Dictionary<string, object>> DeletedRowsListInEditMst;

        public delegate void CustomUnboundColumnDataEventHandler(object sender, GridColumnDataEventArgs e);
        public event CustomUnboundColumnDataEventHandler _FiCustomUnboundColumnDataEvent;
        /// <summary>
        /// Maps a row handle to its 0-based position within its group. It is filled through the
        /// IsSetData branch of the unbound-data handler and read only while the grid is grouped.
        /// </summary>
        public Dictionary<int, int> rnovalues = new Dictionary<int, int>();
        public Dictionary<string, object> _bodyDict;

        public double MinDevExpGridHeight;

        public int ShowFilterRow;

        #endregion Variables

        #region Constructors
        public MstDataTableDevExpGridControl()
        {
            _bodyDict = new Dictionary<string, object>();

            if (!_bodyDict.ContainsKey("RNo"))
            {
                _bodyDict.Add("RNo", 0);
            }

            AutoGenerateColumns = AutoGenerateColumnsMode.None;
            EnableSmartColumnsGeneration = true;
            HorizontalAlignment = HorizontalAlignment.Left;
            VerticalAlignment = VerticalAlignment.Top;
            SelectionMode = MultiSelectMode.Cell;

            FilterChanged += TransDevExpGridControl_FilterChanged;

            this.PreviewMouseRightButtonDown += TransDevExpGridControl_PreviewMouseRightButtonDown;

            this.GroupRowExpanded += dgReport_GroupRowExpanded;
            this.CustomUnboundColumnData += TransDevExpGridControl_CustomUnboundColumnData;
            DeletedRowsListInEditMst = new List<Dictionary<string, object>>();
        }

        #endregion Constructors

        /// <summary>
        /// Get example: when ungrouped, a row at visible index 3 shows 4. When grouped, a row
        /// stored at position 0 shows 1, and a handle missing from rnovalues also shows 1 because
        /// TryGetValue yields 0.
        /// </summary>
        private void TransDevExpGridControl_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    CustomUnboundColumnDataEventHandler myEvent = this._FiCustomUnboundColumnDataEvent;
                    if (myEvent != null)
                    {
                        myEvent(sender, e);
                    }

                    MstDataTableDevExpGridControl gridControlDM = sender as MstDataTableDevExpGridControl;
                    if (gridControlDM != null)
                    {
                        if (e.IsGetData && e.Column.FieldName == "RNo")
                        {
                            if (gridControlDM.IsGrouped)
                            {
                                int rowvalue;
                                gridControlDM.rnovalues.TryGetValue(gridControlDM.GetRowHandleByListIndex(e.ListSourceRowIndex), out rowvalue);
                                e.Value = rowvalue + 1;
                            }
                            else
                            {
                                e.Value = gridControlDM.GetRowVisibleIndexByHandle(gridControlDM.GetRowHandleByListIndex(e.ListSourceRowIndex)) + 1;
                            }
                        }
                        if (e.IsSetData && e.Column.FieldName == "RNo")
                        {
                            // Remove followed by Add replaces any earlier number for the handle.
                            // Convert.ToInt32 throws on a non-numeric value, and the catch shows
                            // the error in a message box.
                            gridControlDM.rnovalues.Remove(gridControlDM.GetRowHandleByListIndex(e.ListSourceRowIndex));
                            gridControlDM.rnovalues.Add(gridControlDM.GetRowHandleByListIndex(e.ListSourceRowIndex), Convert.ToInt32(e.Value));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Numbering restarts in each expanded group. Children get 0, 1, 2 and so on through
        /// SetCellValue, which the unbound-data handler stores in rnovalues and later displays as
        /// 1, 2, 3.
        /// </summary>
        private void dgReport_GroupRowExpanded(object sender, RowEventArgs e)
        {
            if (IsGroupRowHandle(e.RowHandle))
            {
                for (int i = 0; i < GetChildRowCount(e.RowHandle); i++)
                {
                    int childRowHandle = GetChildRowHandle(e.RowHandle, i);
                    SetCellValue(childRowHandle, "RNo", i);
                }
            }
        }

        private void TransDevExpGridControl_FilterChanged(object sender, RoutedEventArgs e)
        {
            if (sender is MstDataTableDevExpGridControl)
                (sender as MstDataTableDevExpGridControl).UpdateTotalSummary();
        }

        /// <summary>
        /// The context menu is shown only when the focused column is RNo and collapsed for any
        /// other focused column. With no focused column, its visibility is left as it was.
        /// </summary>
        private void TransDevExpGridControl_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            GridControl grdcontrol = sender as GridControl;
            if (grdcontrol != null)
            {
                GridColumn column = grdcontrol.CurrentColumn as GridColumn;
                if (column != null)
                {
                    if (column.FieldName == "RNo")
                    {
                        var item = grdcontrol.CurrentItem;
                        if (grdcontrol.ContextMenu != null)
                        {
                            grdcontrol.ContextMenu.Visibility = Visibility.Visible;
                        }
                    }
                    else
                    {
                        if (grdcontrol.ContextMenu != null)
                        {
                            grdcontrol.ContextMenu.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }
    }
}
