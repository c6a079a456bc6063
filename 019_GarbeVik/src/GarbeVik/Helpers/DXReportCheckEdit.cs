/*
 * Turns a change of this check box into the same value on one column of every visible row of a
 * report configuration grid. The check box's Tag must hold a ReportConfigViewModel, and that view
 * model's own Tag must hold the GridControl. The text of the check box's DataContext names the
 * column. For each visible row, the value goes into the grid through SetCellValue and, for the
 * listed captions, straight onto the row's LandevelReportColumnsData property. Unchecking writes
 * false, or 0 for the numeric group flags; checking writes true, or 1.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using GarbeVik.Configuration;
using GarbeVik.Models;
using System.Windows;

namespace GarbeVik.Helpers
{
    public class DXReportCheckEdit : CheckEdit
    {
        public DXReportCheckEdit()
        {
            // Every EditValueChanged raised by this control runs the bulk update below.
            EditValueChanged += FIDevExpCheckEdit_EditValueChanged;
        }

        private void FIDevExpCheckEdit_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            DXReportCheckEdit edit = sender as DXReportCheckEdit;
            if (edit != null)
            {
                if (edit.Tag != null)
                {
                    // A null value is the indeterminate state of a three-state check box;
                    // returning here leaves every row as it is, so a partial selection is not
                    // overwritten.
                    if (e.NewValue == null)
                    {
                        return;
                    }

                    ReportConfigViewModel viewModel = edit.Tag as ReportConfigViewModel;
                    // The DataContext text serves both as the grid field name passed to
                    // SetCellValue and as the switch key below, e.g. "Total Count" or "IsHidden".
                    string datacontextold = edit.DataContext.ToString();
                    // Only acts when the view model has at least one body item.
                    if (viewModel != null && viewModel.bodyDataSource != null && viewModel.bodyDataSource.Count > 0)
                    {
                        // The grid is reached through the view model's Tag rather than the visual
                        // tree; if that Tag holds anything other than a GridControl, nothing
                        // happens.
                        GridControl dxgrid = viewModel.Tag as GridControl;
                        if (dxgrid != null)
                        {
                            // After null has been excluded, the edit value is cast straight to
                            // bool, so it must be a bool here.
                            if (!(bool)e.NewValue)
                            {
                                // Walks visible indexes 0 to VisibleRowCount - 1 and turns each
                                // into a row handle, so only rows the grid currently shows are
                                // changed; rows excluded by the grid's filter keep their values.
                                for (int i = 0; i < dxgrid.VisibleRowCount; i++)
                                {
                                    int rowHandle = dxgrid.GetRowHandleByVisibleIndex(i);


                                    // Writes through the grid so the cell for this field name
                                    // takes the new value; RefreshRow then redraws that row.
                                    dxgrid.SetCellValue(rowHandle, datacontextold, false);
                                    
                                    dxgrid.RefreshRow(rowHandle);
                                    // The row's model object is also updated directly, which
                                    // covers captions with spaces such as "Group Sum" that differ
                                    // from the property name GroupSum.
                                    LandevelReportColumnsData gridRow = dxgrid.GetRow(rowHandle) as LandevelReportColumnsData;
                                    if (gridRow != null)
                                    {
                                        switch (datacontextold)
                                        {
                                            // Both the property name and the caption "Hide" map to
                                            // IsHidden.
                                            case nameof(LandevelReportColumnsData.IsHidden):
                                            case "Hide":
                                                gridRow.IsHidden = false;
                                                break;
                                            case "Group Sum":
                                                gridRow.GroupSum = false;
                                                break;
                                            case "Group Min":
                                                // Group Min, Group Average and Group Max take a
                                                // number: they are cleared with 0 here and set with
                                                // 1 in the checked branch, while the other flags are
                                                // bools.
                                                gridRow.GroupMin = 0;
                                                break;
                                            case "Group Average":
                                                gridRow.GroupAverage = 0;
                                                break;
                                            case "Group Count":
                                                gridRow.GroupCount = false;
                                                break;
                                            case "Group Max":
                                                gridRow.GroupMax = 0;
                                                break;
                                            case "Total Count":
                                                gridRow.TotalCount = false;
                                                break;
                                            case "Total Sum":
                                                gridRow.TotalSum = false;
                                                break;
                                            case nameof(LandevelReportColumnsData.Keys):
                                                gridRow.Keys = false;
                                                break;
                                            case nameof(LandevelReportColumnsData.Values):
                                                gridRow.Values = false;
                                                break;
                                            // A caption not listed here is changed only through
                                            // the SetCellValue call above.
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The checked branch mirrors the loop above with true, and 1 for
                                // the numeric group flags; e.g. checking "Total Count" sets that
                                // cell to true and gridRow.TotalCount to true on every visible
                                // row.
                                for (int i = 0; i < dxgrid.VisibleRowCount; i++)
                                {
                                    int rowHandle = dxgrid.GetRowHandleByVisibleIndex(i);

                                    dxgrid.SetCellValue(rowHandle, datacontextold, true);

                                    dxgrid.RefreshRow(rowHandle);
                                    LandevelReportColumnsData gridRow = dxgrid.GetRow(rowHandle) as LandevelReportColumnsData;
                                    if (gridRow != null)
                                    {
                                        switch (datacontextold)
                                        {
                                            case nameof(LandevelReportColumnsData.IsHidden):
                                            case "Hide":
                                                gridRow.IsHidden = true;
                                                break;
                                            case "Group Sum":
                                                gridRow.GroupSum = true;
                                                break;
                                            case "Group Min":
                                                gridRow.GroupMin = 1;
                                                break;
                                            case "Group Average":
                                                gridRow.GroupAverage = 1;
                                                break;
                                            case "Group Count":
                                                gridRow.GroupCount = true;
                                                break;
                                            case "Group Max":
                                                gridRow.GroupMax = 1;
                                                break;
                                            case "Total Count":
                                                gridRow.TotalCount = true;
                                                break;
                                            case "Total Sum":
                                                gridRow.TotalSum = true;
                                                break;
                                            case nameof(LandevelReportColumnsData.Keys):
                                                gridRow.Keys = true;
                                                break;
                                            case nameof(LandevelReportColumnsData.Values):
                                                gridRow.Values = true;
                                                break;
                                            default:
                                                break;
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
