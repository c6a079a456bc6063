/*
 * A header check editor that pushes its checked state to every visible row of the parent grid. It
 * identifies its column from the DataContext text and gets the grid's view model from its Tag. It
 * sets the column's cell in each visible row to the new value, refreshes the row, and runs the
 * column's IFControls CheckBoxProcess on that row. The rule object comes from the first source row
 * and is reused for every row.
 */
using DevExpress.Xpf.Editors;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CalveRel.Constants;

namespace FI_TransDesigner.CustomControls
{
    public class FIDevExpCheckEdit : CheckEdit
    {
        public FIDevExpCheckEdit()
        {
            this.EditValueChanged += FIDevExpCheckEdit_EditValueChanged;
        }
        private void FIDevExpCheckEdit_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            FIDevExpCheckEdit checkEdit = sender as FIDevExpCheckEdit;

            if (checkEdit != null)
            {
                string colHeader = string.Empty;

                if (checkEdit.DataContext != null)
                {
                    // The DataContext's text is used as the column key, first matched against
                    // FieldName and then against Header.
                    colHeader = checkEdit.DataContext.ToString();

                    if (checkEdit.Tag != null && checkEdit.Tag is FIAdvGridControlViewModel)
                    {
                        string columnNAme = string.Empty;

                        // A null new value leaves the rows untouched. This also keeps the (bool)
                        // unboxing below from failing on null.
                        if (e.NewValue == null)
                        {
                            return;
                        }

                        var viewModel = checkEdit.Tag as FIAdvGridControlViewModel;

                        // At least one source row is needed, because the rule object is read from
                        // Source[0].
                        if (viewModel != null && viewModel.Source != null && viewModel.Source.Count > 0)
                        {
                            FI_TransDesigner.Rules.IFControls ifcontrol = null;
                            TransColumnPropertiesData columnDetails = null;
                            if (viewModel.Columns != null)
                            {
                                // Only the first matching column is used. A match by FieldName
                                // takes priority over a match by Header.
                                var Columns = viewModel.Columns.Where(x => x.FieldName.Equals(colHeader)).ToList();
                                if (Columns != null && Columns.Count == 0)
                                {
                                    Columns = viewModel.Columns.Where(x => x.Header.Equals(colHeader)).ToList();
                                }

                                if (Columns != null && Columns.Count > 0)
                                {
                                    columnDetails = Columns[0].Tag as TransColumnPropertiesData;
                                    columnNAme = columnDetails != null ? columnDetails.ColumnName : string.Empty;
                                }
                            }

                            // Columns flagged DoNotEnableHeaderCheckBox ignore the header editor
                            // entirely.
                            if (columnDetails != null && !columnDetails.DoNotEnableHeaderCheckBox)
                            {
                                var Source = viewModel.Source[0];
                                if (Source != null)
                                {
                                    // GetValue looks the cell up by the resolved column name. If
                                    // no column matched, that name is empty.
                                    var ValueData = Source.GetValue(columnNAme);

                                    if (ValueData != null)
                                    {
                                        ifcontrol = (ValueData.IFControls as FI_TransDesigner.Rules.IFControls);
                                    }
                                }

                                if (viewModel._ParentGC != null)
                                {
                                    // The two loops differ only in the value written.
                                    if (!(bool)e.NewValue)
                                    {
                                        // The loop walks visible indices, so rows hidden by
                                        // filtering or grouping keep their values. For example,
                                        // with 3 of 10 rows visible, only 3 cells change.
                                        for (int i = 0; i < viewModel._ParentGC.VisibleRowCount; i++)
                                        {
                                            var currentRowHandle = viewModel._ParentGC.GetRowHandleByVisibleIndex(i);
                                            viewModel._ParentGC.SetCellValue(currentRowHandle, columnNAme, false);
                                            // The row is refreshed before the rule runs, so the
                                            // rule sees the row object after its cell has been
                                            // set.
                                            viewModel._ParentGC.RefreshRow(currentRowHandle);

                                            FTransDynamicData row = viewModel._ParentGC.GetRow(currentRowHandle) as FTransDynamicData;
                                            if (ifcontrol != null && columnDetails != null && row != null)
                                            {
                                                // The header editor itself is passed as the sender
                                                // to the rule.
                                                ifcontrol.CheckBoxProcess(sender, columnDetails, row);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 0; i < viewModel._ParentGC.VisibleRowCount; i++)
                                        {
                                            var currentRowHandle = viewModel._ParentGC.GetRowHandleByVisibleIndex(i);
                                            viewModel._ParentGC.SetCellValue(currentRowHandle, columnNAme, true);
                                            viewModel._ParentGC.RefreshRow(currentRowHandle);

                                            FTransDynamicData row = viewModel._ParentGC.GetRow(currentRowHandle) as FTransDynamicData;
                                            if (ifcontrol != null && columnDetails != null && row != null)
                                            {
                                                ifcontrol.CheckBoxProcess(sender, columnDetails, row);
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
