/*
 * Bulk-sets one boolean column of a DataTable-backed report grid when this check box changes. Tag
 * must hold a ReportDataTableViewModel whose own Tag is the ReportDataTableDevExpGridControl. The
 * DataContext text names the column by field name or, failing that, by header. Each visible row
 * gets the value through the grid and directly on its underlying DataRow. Read-only edits and null
 * values change nothing, and exceptions are swallowed.
 */
using DevExpress.Xpf.Editors;
using System;
using System.Linq;
using System.Windows;
using GarbeVik.ReportByDataTable;
using GarbeVik.Models;
using System.Collections.Generic;
using System.Data;

namespace GarbeVik.Helpers
{
    public class FIDevReportCheckEdit : CheckEdit
    {
        public FIDevReportCheckEdit()
        {
            EditValueChanged += FIDevExpCheckEdit_EditValueChanged;
        }

        private void FIDevExpCheckEdit_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            try
            {
                CheckEdit edit = sender as CheckEdit;
                // A read-only check box never pushes its value to the rows.
                if (edit != null && !edit.IsReadOnly)
                {
                    string colHeader = string.Empty;
                    if (edit.DataContext != null)
                    {
                        colHeader = edit.DataContext.ToString();

                        if (edit.Tag != null && edit.Tag is ReportDataTableViewModel)
                        {

                            string colName = string.Empty;
                            // Null is the indeterminate state that the three-state converters
                            // produce for a partial selection; returning here keeps that selection
                            // intact.
                            if (e.NewValue == null)
                            {
                                return;
                            }

                            ReportDataTableViewModel viewModel = edit.Tag as ReportDataTableViewModel;
                            if (viewModel != null && viewModel.bodyDataSource != null && viewModel.bodyDataSource.Rows.Count > 0)
                            {
                                if (viewModel.Columns != null)
                                {
                                    // Looks the column up by FieldName first, then by Header. The
                                    // first match's ColumnName is taken from the
                                    // LandevelReportColumnsData in its Tag, and that name is what
                                    // gets written.
                                    List<FIReportGridColumn> columns = (from c in viewModel.Columns
                                                                        where c.FieldName.Equals(colHeader)
                                                                        select c).ToList();

                                    if (columns != null && columns.Count == 0)
                                    {
                                        columns = (from c in viewModel.Columns
                                                   where c.Header.Equals(colHeader)
                                                   select c).ToList();
                                    }
                                    // When neither lookup matches, colName stays empty and is
                                    // still passed to SetCellValue.
                                    if (columns != null && columns.Count > 0)
                                    {
                                        colName = (columns[0].Tag as LandevelReportColumnsData).ColumnName;
                                    }

                                }

                                if (viewModel.Tag != null && viewModel.Tag is ReportDataTableDevExpGridControl)
                                {
                                    ReportDataTableDevExpGridControl dxgrid = viewModel.Tag as ReportDataTableDevExpGridControl;
                                    if ((bool)e.NewValue == false)
                                    {
                                        // Only rows currently visible in the grid are changed;
                                        // rows excluded by its filter keep their value.
                                        for (int i = 0; i < dxgrid.VisibleRowCount; i++)
                                        {
                                            int rowHandle = dxgrid.GetRowHandleByVisibleIndex(i);

                                            dxgrid.SetCellValue(rowHandle, colName, false);

                                            dxgrid.RefreshRow(rowHandle);
                                            DataRow dataRow = null;
                                            // Grid rows are DataRowViews over the body table. The
                                            // underlying DataRow is set as well, guarded by
                                            // Columns.Contains so that a name the table lacks does
                                            // not throw.
                                            DataRowView gridRow = dxgrid.GetRow(rowHandle) as DataRowView;

                                            if (gridRow != null)
                                            {
                                                dataRow = gridRow.Row;
                                            }

                                            if (dataRow != null && dataRow.Table.Columns.Contains(colName))
                                            {
                                                dataRow[colName] = false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The checked branch repeats the same steps with true;
                                        // e.g. checking a header that resolves to "Selected" sets
                                        // DataRow["Selected"] to true on every visible row.
                                        for (int i = 0; i < dxgrid.VisibleRowCount; i++)
                                        {
                                            int rowHandle = dxgrid.GetRowHandleByVisibleIndex(i);

                                            dxgrid.SetCellValue(rowHandle, colName, true);

                                            dxgrid.RefreshRow(rowHandle);
                                            DataRow dataRow = null;
                                            DataRowView gridRow = dxgrid.GetRow(rowHandle) as DataRowView;

                                            if (gridRow != null)
                                            {
                                                dataRow = gridRow.Row;
                                            }

                                            if (dataRow != null && dataRow.Table.Columns.Contains(colName))
                                            {
                                                dataRow[colName] = true;
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
    }
}
