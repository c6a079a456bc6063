/*
 * Helpers that work on DevExpress grids held by MstBFD entries. Most of these grids are
 * MstDataTableDevExpGridControl instances whose view model keeps the body rows in a DataTable. The
 * helpers look up feature entries by address, bind and clear data, read and write rows and
 * columns, number rows, merge combo lists and delete rows. Many methods cast the entry's DevExpGC
 * to MstDataTableDevExpGridControl and do nothing, or return a fallback, when the cast fails.
 * AddContextMenuToDefaultValue stores a menu and its items in the struct's fields and hooks
 * handlers that read them. Deleting a row goes through a row-number check, a caller-supplied
 * validation and a confirmation prompt before the row is removed and changes are accepted.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.MastersData;
using ZenviRex.MstByDataTables;
using ZenviRex.Rules;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;

namespace ZenviRex.Helpers
{
    /// <summary>
    /// A struct with no per-call state except the three menu fields, which only
    /// AddContextMenuToDefaultValue fills and only the right-click handler reads.
    /// </summary>
    public struct FIMstDevExpHelper
    {
        /// <summary>
        /// One context menu shared by all right-click cases; its items are swapped on each click
        /// rather than building separate menus.
        /// </summary>
        private ContextMenu _defValContextMenu;
        private MenuItem _defValMI;
        private MenuItem _groupValMI;
        /// <summary>
        /// Matches the address with exact, case-sensitive equality and takes the first hit. When
        /// nothing matches it returns a new MstBFD(0) instead of null, so callers test DevExpGC
        /// rather than the result itself.
        /// </summary>
        public MstBFD GetBFD(string address, FMstFeaturesData configData)
        {
            MstBFD[] bfd = configData.BfdList.Where(x => x.address.Equals(address)).ToArray();
            if (bfd != null && bfd.Count() > 0)
            {
                return bfd[0];
            }
            return new MstBFD(0);
        }

        /// <summary>
        /// Same lookup as GetBFD, applied to the header list: the first exact address match,
        /// otherwise a new MstHFD(0).
        /// </summary>
        public MstHFD GetHFD(string address, FMstFeaturesData configData)
        {
            MstHFD[] hfd = configData.HfdList.Where(x => x.address.Equals(address)).ToArray();
            if (hfd != null && hfd.Count() > 0)
            {
                return hfd[0];
            }
            return new MstHFD(0);
        }

        public bool IsEnumComboValue(long typeId)
        {
            // True only for the nine type ids listed here. Any other value, including zero or a
            // negative id, gives false.
            if (typeId == 890 || typeId == 891 || typeId == 899 || typeId == 912 || typeId == 913 || typeId == 917 || typeId == 918 || typeId == 1193 || typeId == 1959)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies a column's settings into a new FMstValuesData. The column's Address becomes
        /// TabName, and the MstTypeGroup id is converted to int.
        /// </summary>
        public FMstValuesData GetFTValuesData(FMstColumnPropertiesData data, object element, IFHeaderControls iTransConftrols)
        {
            FMstValuesData tvData = new FMstValuesData
            {
                DataType = data.DataType,
                isRequired = data.IsRequired,
                CommonMst = { Id = data.CommonMst.Id, Name = data.CommonMst.Name },
                MstTypeGroup = Convert.ToInt32(data.MstTypeGroup.Id),
                Element = element,
                InboundColFunParameters = data.InboundColParameters,
                InboundColFunCode = data.InboundColCode,
                InboundColFunName = data.InboundColFunName,
                TabName = data.Address,
                IFControls = iTransConftrols,
            };
            return tvData;
        }

        public object SetDefaultValue(FMstValuesData tvData)
        {
            if (tvData != null)
            {
                // Chooses a blank value from the data type name. Combo kinds get an empty
                // CommonMstData so bindings always have an object; text, image and unknown types
                // get an empty string.
                switch (FDataTypeNames.Meant(tvData.DataType))
                {
                    case "Image":
                    case "String":
                        return string.Empty;
                    case "ComboString":
                        return new CommonMstData();
                    case "LookUpCombo":
                    case "Combo":
                    case "CustomCombo":
                    case "ComboGroup":
                        return new CommonMstData();
                    case "CheckBox":
                        return false;
                    case "Date":
                        // When _approval is 1 the date starts empty (null); in every other case it
                        // starts at the current local date and time.
                        if (LoginUserSession._approval == 1)
                        {
                            return null;
                        }
                        else
                        {
                            return DateTime.Now;
                        }
                    case "Qty":
                    case "Amount":
                    case "Rate":
                    case "Decimal":
                    case "Int":
                        // Int also receives a decimal zero here, not an int.
                        return Decimal.Zero;
                    default:
                        return string.Empty;
                }
            }
            // A null tvData gets the same empty string as an unknown type.
            return string.Empty;
        }

        /// <summary>
        /// Returns null unless the grid is a MstDataTableDevExpGridControl whose view model has a
        /// body table.
        /// </summary>
        public object NewRowData(MstBFD bfd)
        {
            if (bfd.DevExpGC != null)
            {
                MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                if (dgc != null)
                {
                    if (dgc != null && dgc._viewModel != null && dgc._viewModel.bodyDataSource != null)
                    {
                        // DataTable.NewRow gives a row with the table's columns and default values
                        // but does not add it. The caller must still add it with Rows.Add for it
                        // to show in the grid.
                        return dgc._viewModel.bodyDataSource.NewRow();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the argument typed as MstDataTableDevExpGridControl, or null for any other
        /// object, including null.
        /// </summary>
        public MstDataTableDevExpGridControl GetDevExpGC(object devExpGridControl)
        {
            if (devExpGridControl is MstDataTableDevExpGridControl)
            {
                return devExpGridControl as MstDataTableDevExpGridControl;
            }
            return null;
        }

        public MstDataTableDevExpGridControl GetMstDataTableDevExpGridControl()
        {
            // MstUserControl is returned through its MstDataTableDevExpGridControl base type.
            return new MstUserControl();
        }

        public double GetGCMinHeight(MstBFD bfd)
        {
            if (bfd.DevExpGC != null)
            {
                MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                if (dgc != null)
                {
                    return dgc.MinDevExpGridHeight;
                }
            }
            // 250 is the height used when the entry has no grid of the expected type; otherwise
            // the grid's own MinDevExpGridHeight is returned.
            return 250;
        }

        /// <summary>
        /// Yields a DataRow only when the grid's current item is a DataRowView, which happens when
        /// the grid is bound to a DataTable or DataView. For other item types, or no current item,
        /// it returns null.
        /// </summary>
        internal DataRow GetCurrentItemOfGridControl(object gridControl)
        {
            if (gridControl != null)
            {
                GridControl dgc = gridControl as GridControl;
                if (dgc != null)
                {
                    if (dgc != null && dgc.CurrentItem != null)
                    {
                        DataRowView drv = dgc.CurrentItem as DataRowView;
                        if (drv != null)
                        {
                            return drv.Row;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sets the grid's own MinDevExpGridHeight, the value GetGCMinHeight reads back. This is
        /// not the WPF MinHeight that SetMinHeightOfGC changes.
        /// </summary>
        public void SetMstDataTableGCMinGridHeight(object devExpGridControl, double minheight)
        {
            MstDataTableDevExpGridControl dgc = devExpGridControl as MstDataTableDevExpGridControl;
            if (dgc != null)
            {
                dgc.MinDevExpGridHeight = minheight;
            }
        }
        public void SetMinHeightOfGC(object devExpGridControl, double minHeight)
        {
            MstDataTableDevExpGridControl dgc = devExpGridControl as MstDataTableDevExpGridControl;
            if (dgc != null)
            {
                dgc.MinHeight = minHeight;
            }
        }

        /// <summary>
        /// The flag is passed through as an int; any other object type is ignored.
        /// </summary>
        public void SetDataTableGCShowFilterRow(object devExpGridControl, int showFilterRow)
        {
            MstDataTableDevExpGridControl dgc = devExpGridControl as MstDataTableDevExpGridControl;
            if (dgc != null)
            {
                dgc.ShowFilterRow = showFilterRow;
            }
        }

        public void AddContextMenuToDefaultValue(MstBFD bfd, ContextMenu defValContextMenu, MenuItem defValMI, MenuItem groupValMI)
        {
            // The fields must be set before the handlers are subscribed. The handler delegate is
            // created from a struct instance method, so it runs on a boxed copy taken at
            // subscription time. Later changes to these fields on the original struct are not
            // seen.
            _defValContextMenu = defValContextMenu;
            _defValMI = defValMI;
            _groupValMI = groupValMI;
            MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
            if (dgc != null)
            {
                // Preview lets the menu be chosen before the grid shows any context menu for the
                // click.
                dgc.PreviewMouseRightButtonDown += Gc_PreviewMouseRightButtonDown;
                TableView tv = dgc.View as TableView;
                if (tv != null)
                {
                    // Flags edited rows. Only TableView grids get this hook; other view types get
                    // only the right-click handler.
                    tv.CellValueChanging += Tv_CellValueChanging;
                }
            }
        }

        public void AssignMstDataTableGridControl(MstBFD bfd, object list)
        {
            try
            {
                if (bfd.DevExpGC != null)
                {
                    MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                    if (dgc != null)
                    {
                        // DataTable lists go through the view model's bodyDataSource; anything
                        // else is set directly as ItemsSource.
                        if (list is DataTable)
                        {
                            if (dgc._viewModel != null)
                            {
                                // Clearing to null first makes the next assignment a real change
                                // even when the same table instance is passed again, so the
                                // binding refreshes.
                                dgc._viewModel.bodyDataSource = null;
                                dgc._viewModel.bodyDataSource = list as DataTable;
                            }
                        }
                        else
                        {
                            dgc.ItemsSource = null;
                            dgc.ItemsSource = list;
                        }
                        // Footer totals are recalculated only for entries marked RequiredFooter =
                        // 1.
                        if (bfd.RequiredFooter == 1)
                        {
                            dgc.UpdateTotalSummary();
                        }

                    }
                }
            }
            catch(Exception ex) 
            {
                // Any failure during binding is shown to the user as the full exception text and
                // not rethrown.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Shows the default-value menu or the group-value menu only when the clicked column is
        /// DefaultValue or GroupValue and a row is clicked. On any other column an existing menu is
        /// collapsed, not removed.
        /// </summary>
        private void Gc_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            GridControl Dvgrid = sender as GridControl;
            if (Dvgrid != null && Dvgrid.View is TableView tableView)
            {
                string columnName = string.Empty;
                // The clicked cell is found by hit test, since focus has not moved yet.
                TableViewHitInfo hitInfo = tableView.CalcHitInfo(e.OriginalSource as DependencyObject);
                // GetRow returns the data item behind the hit row, which becomes the menu's Tag
                // below. It is null when the click is not on a data row.
                object clickedItem = Dvgrid.GetRow(hitInfo.RowHandle);
                GridColumn gdcol = hitInfo.Column as GridColumn;
                if (gdcol != null)
                {
                    // Nested field names keep only their first segment. For example,
                    // "DefaultValue.Name" is matched as "DefaultValue", and a plain "GroupValue"
                    // stays as it is.
                    string[] splitedColName = gdcol.FieldName.Split('.');
                    if (splitedColName != null && splitedColName.Count() > 1)
                    {
                        columnName = splitedColName[0];
                    }
                    else
                    {
                        columnName = gdcol.FieldName;
                    }
                    if (columnName.Equals("DefaultValue"))
                    {
                        if (clickedItem != null)
                        {
                            // The shared menu is emptied and refilled with just one item, so it
                            // never shows both the default-value and group-value items at once.
                            _defValContextMenu.Items.Clear();
                            _defValContextMenu.Items.Add(_defValMI);
                            // The clicked row goes into the menu's Tag so the menu item's handler
                            // can tell which row it acts on. Returning straight away leaves the
                            // menu visible for this click.
                            Dvgrid.ContextMenu = _defValContextMenu;
                            (Dvgrid.ContextMenu).Tag = clickedItem;
                            (Dvgrid.ContextMenu).Visibility = Visibility.Visible;
                            return;
                        }
                    }
                    else if(columnName.Equals("GroupValue"))
                    {
                        if (clickedItem != null)
                        {
                            _defValContextMenu.Items.Clear();
                            _defValContextMenu.Items.Add(_groupValMI);
                            Dvgrid.ContextMenu = _defValContextMenu;
                            (Dvgrid.ContextMenu).Tag = clickedItem;
                            (Dvgrid.ContextMenu).Visibility = Visibility.Visible;
                            return;
                        }
                    }
                    else
                    {
                        if (Dvgrid.ContextMenu != null)
                        {
                            Dvgrid.ContextMenu.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rows.Clear removes the rows outright. AcceptChanges then leaves the table with no
        /// pending changes, so later row-state checks see an empty, unchanged table. It assumes the
        /// view model already has a body table.
        /// </summary>
        public void ClearBodyDataSource(MstBFD bfd)
        {
            if (bfd.DevExpGC != null)
            {
                MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                if (dgc != null && dgc._viewModel != null)
                {
                    dgc._viewModel.bodyDataSource.Rows.Clear();
                    dgc._viewModel.bodyDataSource.AcceptChanges();
                }
            }
        }

        public void HideGridcolumnByName(MstBFD bfd, string columnName)
        {
            if (bfd.DevExpGC != null)
            {
                MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                if (dgc != null && dgc.Columns != null && dgc.Columns.Count > 0)
                {
                    // Only the first column whose FieldName matches exactly, case included, is
                    // hidden. A name with no match changes nothing.
                    GridColumn col = (from GridColumn x in dgc.Columns
                                      where x.FieldName.Equals(columnName)
                                      select x).FirstOrDefault();
                    if (col != null)
                    {
                        col.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Asks the grid to reload from its source so that changes made directly to the DataTable
        /// show up.
        /// </summary>
        public void RefreshBodyDataSource(MstBFD bfd)
        {
            if (bfd.DevExpGC != null)
            {
                MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                if (dgc != null)
                {
                    dgc?.RefreshData();
                }
            }
        }

        public void RefreshRow(MstBFD bfd, int index)
        {
            if (bfd.DevExpGC != null)
            {
                MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                if (dgc != null)
                {
                    dgc?.RefreshRow(index);
                }
            }
        }

        /// <summary>
        /// Returns 0 when there is no grid, view model or body table, and also when any exception
        /// is thrown.
        /// </summary>
        public int GetRowsCountOfBody(MstBFD bfd)
        {
            try
            {
                if (bfd.DevExpGC != null)
                {
                    MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                    if (dgc != null)
                    {
                        if (dgc._viewModel != null && dgc._viewModel.bodyDataSource != null)
                        {
                            // Rows marked Deleted but not yet accepted are left out. For example,
                            // a table with 5 rows, one of them Deleted, gives 4.
                            return dgc._viewModel.bodyDataSource.AsEnumerable().Where(x => x.RowState != DataRowState.Deleted).ToList().Count();
                        }
                        return 0;

                    }
                }
            }
            catch { }
            return 0;
        }

        /// <summary>
        /// Runs while a cell is being edited. It marks the grid's current FMstDynamicData item as
        /// modified so later saving can find changed rows.
        /// </summary>
        private void Tv_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            TableView tv = sender as TableView;
            if (tv != null && e.OldValue != e.Cell.Value)
            {
                // The grid is reached through the view's Parent. If that parent is not a
                // MstDataTableDevExpGridControl, nothing is marked.
                MstDataTableDevExpGridControl dgc = tv.Parent as MstDataTableDevExpGridControl;
                if (dgc != null && dgc.CurrentItem != null)
                {
                    FMstDynamicData gridRow = dgc.CurrentItem as FMstDynamicData;
                    if (gridRow != null)
                    {
                        gridRow.AssignKeyValue("IsRowModified", true);
                    }

                }
            }
        }

        /// <summary>
        /// Decides whether a row may be deleted. Deletion is allowed always when no edit category
        /// is given, and otherwise only for rows whose RNo reads as 0.
        /// </summary>
        public bool ValidationCheckAtEditmodetoDeleterow(DataRow dr, string editCatogery)
        {
            int rno;
            // The row must have an RNo column, because indexing a missing column throws. Empty,
            // DBNull or non-numeric RNo text parses as 0, so such rows are treated as new. For
            // example, RNo "7" with edit category "X" gives false.
            int.TryParse(dr["RNo"].ToString(), out rno);
            if (string.IsNullOrEmpty(editCatogery))
            {
                return true;
            }
            else if (rno == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes the grid's current row after checks and confirmation. It returns that row once
        /// the caller's RowDeleteValidations accepts it, whether or not the user then confirms;
        /// otherwise it returns null.
        /// </summary>
        public object DeleteRowInDevExpGrid(MstBFD bfd, object baseTrans,string editCategory)
        {
            MSGHelper _msg= new MSGHelper();
            IFContextMenu deleteControls = null;
            if(baseTrans != null)
            {
                // The caller's object must implement IFContextMenu; without it no row is ever
                // deleted.
                deleteControls = baseTrans as IFContextMenu;
            }
            MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
            if (dgc != null)
            {
                DataRow dr = GetCurrentItemOfGridControl(dgc);
                if (dr != null)
                {
                    if(ValidationCheckAtEditmodetoDeleterow(dr,editCategory))
                    {
                        bool isdelete = false;
                        // Entries with RequiredDefaultRow = 0 may always delete. Others need at
                        // least one non-deleted row counted by GetRowsCountOfBody.
                        if (bfd.RequiredDefaultRow == 0)
                        {
                            isdelete = true;
                        }
                        else if (GetRowsCountOfBody(bfd) > 0)
                        {
                            isdelete = true;
                        }
                        if(isdelete == true && deleteControls != null)
                        {
                            if (deleteControls.RowDeleteValidations(dr))
                            {
                                if (_msg.MessageBox(MessageType.Confirmation, "Are you sure, want to delete the Row?", "Yes", "No"))
                                {
                                    // Rows.Remove detaches the row from the table at once.
                                    // AcceptChanges then commits the table, so the removal is not
                                    // kept as a pending change.
                                    dgc._viewModel.bodyDataSource.Rows.Remove(dr);
                                    dgc._viewModel.bodyDataSource.AcceptChanges();
                                    if (bfd.RequiredFooter == 1)
                                    {
                                        dgc?.UpdateTotalSummary();
                                    }
                                    dgc?.RefreshData();
                                    _msg.MessageBox(MessageType.Confirmation, "Row deleted successfully.");
                                }
                                // After Remove the returned row is detached, but its values can
                                // still be read.
                                return dr;
                            }
                        }    
                    }
                    else
                    {
                        // Shown when the edit-category check fails, that is, an edit category is
                        // set and the row's RNo is not 0.
                        _msg.MessageBox(MessageType.Confirmation, "Given row pendings executed. you can not delete row.");
                    }
                    
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the cell data a grid cell button passes in and returns its row as FMstDynamicData.
        /// It returns null for any other shape.
        /// </summary>
        public FMstDynamicData GetDevExpRowDataInButtonClick(object editGridCellData)
        {
            if (editGridCellData != null)
            {
                EditGridCellData cellData = editGridCellData as EditGridCellData;
                if (cellData != null)
                {
                    if (cellData.RowData !=null && cellData.RowData.Row  != null)
                    {
                        return cellData.RowData.Row as FMstDynamicData;
                    }
                }
            }
            return null;
        }

        public void AssignItemssourceToComboBox(object element, List<CommonMstData> comboList)
        {
            if (element != null)
            {
                // Tries the WPF ComboBox first, then the DevExpress ComboBoxEdit. Any other
                // element type is left untouched.
                ComboBox cbox = element as ComboBox;
                if (cbox != null)
                {
                    if (cbox != null)
                    {
                        cbox.ItemsSource = comboList;
                    }
                }
                else
                {
                    ComboBoxEdit cboxEdit = element as ComboBoxEdit;
                    if (cboxEdit != null)
                    {
                        if (cboxEdit != null)
                        {
                            cboxEdit.ItemsSource = comboList;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a column whose CLR type follows the data type name. Unlike the two-argument
        /// overload below, it does not check for an existing name, and DataColumnCollection.Add
        /// throws DuplicateNameException on a duplicate.
        /// </summary>
        public void AddColumnToDataTable(string dataType, string colName, DataTable bodyDataTable)
        {
            switch (FDataTypeNames.Meant(dataType))
            {
                case "Combo":
                case "CustomCombo":
                case "ComboString":
                case "ComboWithGroup":
                case "ComboGroup":
                    // Combo columns are typed object so they can hold CommonMstData items rather
                    // than plain values.
                    bodyDataTable.Columns.Add(colName, typeof(object));
                    break;
                case "Qty":
                case "Amount":
                case "Rate":
                case "Decimal":
                    bodyDataTable.Columns.Add(colName, typeof(decimal));
                    break;
                case "Int":
                    bodyDataTable.Columns.Add(colName, typeof(Int32));
                    break;
                case "Date":
                    bodyDataTable.Columns.Add(colName, typeof(DateTime));
                    break;
                case "CheckBox":
                    bodyDataTable.Columns.Add(colName, typeof(bool));
                    break;
                default:
                    // Image, String and any unrecognised type become string columns.
                    bodyDataTable.Columns.Add(colName, typeof(string));
                    break;
            }
        }


        /// <summary>
        /// Returns the view model's own table, so edits to it affect the grid directly. Without a
        /// grid it returns a new empty table that is tied to nothing.
        /// </summary>
        public DataTable GetBodyDataSource(MstBFD bfd)
        {
            if (bfd.DevExpGC != null)
            {
                MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                if (dgc != null && dgc._viewModel != null)
                {
                    return dgc._viewModel.bodyDataSource;
                }
            }
            return new DataTable();
        }

        /// <summary>
        /// Does the same as RefreshRow: redraws the row at the given index.
        /// </summary>
        public void GetGridControlRefreshRow(MstBFD bfd, int index)
        {
            if (bfd.DevExpGC != null)
            {
                MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                if (dgc != null)
                {
                    dgc?.RefreshRow(index);
                }
            }
        }

        /// <summary>
        /// Returns the focused row's DataRow, or null when nothing is focused or the view is not a
        /// TableView.
        /// </summary>
        public DataRow GetFocusedRow(MstBFD bfd)
        {
            MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
            if (dgc != null)
            {
                TableView tv = dgc.View as TableView;
                if(tv !=null)
                {
                    // The cast is direct, so a non-null focused row must be a DataRowView; the
                    // grid must be bound to a DataTable or DataView.
                    DataRowView dr = (DataRowView)tv.FocusedRow;
                    if(dr != null)
                    {
                        return dr.Row;
                    }
                }
            }
            return null;
        }

        public void FocusToBody(MstBFD bfd)
        {
            if (bfd.DevExpGC != null)
            {
                MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                if (dgc != null)
                {
                    (dgc)?.Focus();
                }
            }
        }


        /// <summary>
        /// A value for a column the table lacks is dropped without error.
        /// </summary>
        public void AssignKeyValue(DataRow dr, string colName, object value)
        {
            if (dr.Table.Columns.Contains(colName))
            {
                dr[colName] = value;
            }
        }

        public void AddComboItemToComboBoxList(MstBFD bfd, long mstId, string colName)
        {
            // Ids of zero or less are ignored.
            if (mstId > 0 && bfd.DevExpGC != null)
            {
                MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                if (dgc != null)
                {
                    // Works only when a combo list already exists for this column. The list must
                    // also be non-empty, so an empty list never receives its first item here.
                    if (dgc != null && dgc._viewModel != null && dgc._viewModel.ComboItemsList != null && dgc._viewModel.ComboItemsList.Count > 0 && dgc._viewModel.ComboItemsList.ContainsKey(colName))
                    {
                        ObservableCollection<CommonMstData> data = dgc._viewModel.ComboItemsList[colName];
                        if (data != null && data.Count > 0)
                        {
                            List<CommonMstData> newitem = data.Where(x => x.Id.Equals(mstId)).ToList();
                            // The item is added only when no entry already has this id. Its
                            // display name is fetched by id through GetMstListHelper.
                            if (newitem != null && newitem.Count == 0)
                            {
                                data.Add(new CommonMstData { Id = mstId, Name = new GetMstListHelper().GetMstNameById(mstId.ToString()) });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges combolist into the column's combo list. When the column has no list yet, a new
        /// collection is created holding the given items.
        /// </summary>
        public void AddComboItemToComboBoxList(MstBFD bfd, string colName, List<CommonMstData> combolist)
        {
            if (bfd.DevExpGC != null)
            {
                if (bfd.DevExpGC is MstDataTableDevExpGridControl)
                {
                    MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                    if (dgc._viewModel != null && dgc._viewModel.ComboItemsList != null)
                    {
                        if (dgc._viewModel.ComboItemsList.ContainsKey(colName))
                        {
                            ObservableCollection<CommonMstData> datalist = dgc._viewModel.ComboItemsList[colName];
                            if (datalist != null)
                            {
                                for (int i = 0; i < combolist.Count; i++)
                                {
                                    // An incoming item whose id is not yet present is always
                                    // appended.
                                    List<CommonMstData> newitem = datalist.Where(x => x.Id.Equals(combolist[i].Id)).ToList();
                                    if (newitem != null && newitem.Count == 0)
                                    {
                                        datalist.Add(combolist[i]);
                                    }
                                    else
                                    {
                                        // When the id already exists, an item with a Tag is still
                                        // added if no same-id entry has the same Tag text. For
                                        // example, existing {Id 5, Tag "A"} plus incoming {Id 5,
                                        // Tag "B"} adds it; incoming {Id 5, Tag null} is skipped.
                                        if (combolist[i].Tag != null)
                                        {
                                            List<CommonMstData> newitem1 = newitem.Where(x => x.Tag != null && x.Tag.ToString().Equals(combolist[i].Tag.ToString())).ToList();
                                            if (newitem1 != null && newitem1.Count == 0)
                                            {
                                                datalist.Add(combolist[i]);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The ObservableCollection constructor copies the list's items, so
                            // later changes to combolist itself do not reach the grid.
                            dgc._viewModel.ComboItemsList.Add(colName, new ObservableCollection<CommonMstData>(combolist));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Indexes the raw Rows collection, which still contains rows in the Deleted state that
        /// GetRowsCountOfBody leaves out. The index must be non-negative.
        /// </summary>
        public DataRow GetRowDataByIndex(MstBFD bfd, int index)
        {
            if (bfd.DevExpGC != null)
            {
                MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                if (dgc != null)
                {
                    if (dgc != null && dgc._viewModel != null && dgc._viewModel.bodyDataSource != null && dgc._viewModel.bodyDataSource.Rows.Count > index)
                    {
                        return dgc._viewModel.bodyDataSource.Rows[index];
                    }
                }
            }
            return null;
        }

        public string GetDataTypeOfColumn(string colName, List<FMstColumnPropertiesData> colsList)
        {
            // Returns the first column's DataType when names match exactly, otherwise an empty
            // string.
            List<FMstColumnPropertiesData> columnlist = colsList.Where(x => x.ColumnName.Equals(colName)).ToList();
            if (columnlist != null && columnlist.Count > 0)
            {
                return columnlist[0].DataType;
            }
            return string.Empty;
        }

        /// <summary>
        /// Adds a string-typed column only when the name is not already present, so repeated calls
        /// are harmless.
        /// </summary>
        public void AddColumnToDataTable(DataTable dt, string colName)
        {
            if (!dt.Columns.Contains(colName))
            {
                dt.Columns.Add(colName);
            }
        }

        /// <summary>
        /// Get value of the column in the data row
        /// </summary>
        public object GetColValue(DataRow dr, string colName)
        {
            if (dr.Table.Columns.Contains(colName))
            {
                // A present column with no value returns DBNull.Value, not null; null means the
                // column is missing.
                return dr[colName];
            }
            return null;
        }

        public int GetIntColValue(DataRow dr, string colName)
        {
            if (dr.Table.Columns.Contains(colName))
            {
                // A missing column, DBNull or non-integer text all give 0. For example, "12.5" or
                // "" return 0, while "12" returns 12.
                int.TryParse(dr[colName].ToString(), out int value);
                return value;
            }
            return 0;
        }

        /// <summary>
        /// Returns the next row number. A non-zero updatedRNo just gives updatedRNo + 1, for
        /// example 4 gives 5. With 0 it scans the body table's RNo column instead.
        /// </summary>
        public int GetMaxRNoForDevExpBody(MstBFD bfd, int updatedRNo)
        {
            if (updatedRNo == 0)
            {
                try
                {
                    int rno = 0;
                    MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                    if (dgc != null && dgc._viewModel != null && dgc._viewModel.bodyDataSource.Rows.Count > 0)
                    {
                        // DataTable.Compute returns the column's maximum. For RNo values 1, 2 and
                        // 4 it gives 4, so the next number is 5.
                        int sourceRNo = Convert.ToInt32(dgc._viewModel.bodyDataSource.Compute("MAX(" + FCols.RNo.ToString() + ")", string.Empty));
                        if (rno < sourceRNo)
                        {
                            return sourceRNo = sourceRNo + 1;
                        }
                        else
                        {
                            // This branch runs when the maximum is 0 or negative; since rno is 0
                            // it returns 1.
                            return rno = rno + 1;
                        }
                    }
                }
                catch { }
            }
            else
            {
                return updatedRNo = updatedRNo + 1;
            }
            // Reached when updatedRNo is 0 and there is no grid, no rows, or an exception was
            // swallowed (for example an all-empty RNo column that cannot convert). The result is
            // then 1.
            return updatedRNo = updatedRNo + 1;
        }

        /// <summary>
        /// Same behaviour as AssignItemssourceToComboBox: the WPF ComboBox first, then the
        /// DevExpress ComboBoxEdit; other senders are ignored.
        /// </summary>
        public void SetItemssourceToList(object sender, List<CommonMstData> list)
        {
            if (sender != null)
            {
                ComboBox cbox = sender as ComboBox;
                if (cbox != null)
                {
                    if (cbox != null)
                    {
                        cbox.ItemsSource = list;
                    }
                }
                else
                {
                    ComboBoxEdit cboxEdit = sender as ComboBoxEdit;
                    if (cboxEdit != null)
                    {
                        if (cboxEdit != null)
                        {
                            cboxEdit.ItemsSource = list;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the grid's current row. When mstId is positive it first keeps a copy of that
        /// row's values. The return value is always null.
        /// </summary>
        internal DataRow RowDeleteProcess(object gridControl, long mstId)
        {
            if (gridControl != null && gridControl is GridControl)
            {
                // A GridControl that is not a MstDataTableDevExpGridControl casts to null.
                // GetCurrentItemOfGridControl then returns null, so nothing happens.
                MstDataTableDevExpGridControl dgc = gridControl as MstDataTableDevExpGridControl;
                DataRow dr = GetCurrentItemOfGridControl(dgc);
                if (dr != null && dr.Table != null)
                {
                    if (mstId > 0)
                    {
                        // Captures every column's value, keyed by column name, before the row is
                        // removed, so the deletion can still be acted on from GetDeletedRowsList
                        // after the row is gone.
                        Dictionary<string, object> data = dr.Table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => dr[c]);
                        dgc.DeletedRowsListInEditMst.Add(data);
                    }
                    // Rows already detached are not removed again; only their snapshot is
                    // recorded.
                    if (dr.RowState != DataRowState.Detached)
                    {
                        dgc._viewModel.bodyDataSource.Rows.Remove(dr);
                        dgc._viewModel.bodyDataSource.AcceptChanges();
                        dgc?.RefreshData();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the grid's own list of deleted-row snapshots, or null when there is no such
        /// grid.
        /// </summary>
        public List<Dictionary<string, object>> GetDeletedRowsList(MstBFD bfd)
        {
            if (bfd.DevExpGC != null)
            {
                MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                if (dgc != null)
                {
                    return dgc.DeletedRowsListInEditMst;
                }
            }
            return null;
        }

        /// <summary>
        /// Moves the grid's current column one visible column to the right. On the last visible
        /// column it stays where it is.
        /// </summary>
        public void MoveFocusToNextControl(string address, FMstFeaturesData configData)
        {
            MstBFD bfd = GetBFD(address, configData);
            if (bfd.DevExpGC != null)
            {
                MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                if (dgc != null && dgc != null && dgc.View != null && dgc.View is TableView && dgc.CurrentColumn != null)
                {
                    GridColumn visibleColumn = GetRightClickEditableColumnsForSP(dgc.View as TableView, dgc.CurrentColumn.VisibleIndex);
                    if (visibleColumn != null)
                    {
                        dgc.CurrentColumn = visibleColumn;
                    }
                }
            }
        }

        private GridColumn GetRightClickEditableColumnsForSP(TableView view, int visibleIndex)
        {
            // Gives the next visible column. For example, with 4 visible columns, index 2 gives
            // column 3, while index 3 gives null.
            if (visibleIndex >= 0 && view.VisibleColumns.Count > visibleIndex + 1)
            {
                return view.VisibleColumns[visibleIndex + 1];
            }
            return null;
        }

        /// <summary>
        /// Builds a separate table holding only the rows the grid currently shows, in their
        /// displayed order, so filtering and sorting are reflected.
        /// </summary>
        public DataTable GetVisibleBodySource(MstBFD bfd)
        {
            if (bfd.DevExpGC != null)
            {
                MstDataTableDevExpGridControl dgc = bfd.DevExpGC as MstDataTableDevExpGridControl;
                if (dgc != null && dgc != null)
                {
                    // Clone copies the columns and constraints but no rows, so the result has the
                    // body's schema without touching the body itself.
                    DataTable dt = dgc._viewModel.bodyDataSource.Clone();
                    for (int rhandle = 0; rhandle < dgc.VisibleRowCount; rhandle++)
                    {
                        // Row handles are looked up by visible index; handles whose item is not a
                        // DataRowView are skipped.
                        DataRowView dr = dgc.GetRow(dgc.GetRowHandleByVisibleIndex(rhandle)) as DataRowView;
                        if (dr != null && dr != null)
                        {
                            // Adding the ItemArray creates new rows holding the values, so edits
                            // to the result do not change the grid's table.
                            dt.Rows.Add(dr.Row.ItemArray);
                        }

                    }
                    return dt;
                }
            }
            return null;
        }
    }
}
