/*
 * Handles the Loaded event of combo boxes that are built from column metadata. A plain ComboBox or
 * a DevExpress ComboBoxEdit whose Tag holds FMstColumnPropertiesData goes straight to the
 * IFBodyControls rule object. A ComboBoxEdit sitting in a grid cell takes its metadata from the
 * column's Tag instead, and first has its item list filled and the row's current value selected.
 * GetComboList chooses the master-list query from the column's DataType string. LoadComboMstList
 * merges that list with the value stored in the row, so the stored value can be shown even when
 * the list lacks it. The rule object and feature data given to the constructor are shared by every
 * handler call.
 */
using DevExpress.Xpf.Editors;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.MastersData;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ZenviRex.MstByDataTables
{
    public class MstControlEventsProcess
    {
        
        /// <summary>
        /// Receives every combo load; when it is null, ComboLoadedProcess does nothing.
        /// </summary>
        Rules.IFBodyControls _iConftrols;
        /// <summary>
        /// Passed through unchanged to each BComboBoxLoadedProcess call.
        /// </summary>
        FMstFeaturesData _configData;
        public MstControlEventsProcess(Rules.IFBodyControls iConftrols, FMstFeaturesData configData)
        {
            this._iConftrols = iConftrols;
            this._configData = configData;
        }
        /// <summary>
        /// Attach to a combo's Loaded event; the sender must be the combo itself, since its type,
        /// Tag and DataContext are read from it.
        /// </summary>
        public  void   BodyComboLoadedEventHandler(object sender, RoutedEventArgs e)
        {
            ComboLoadedProcess(sender);
        }
      
        /// <summary>
        /// Metadata on the control's own Tag takes priority. Only a ComboBoxEdit without it falls
        /// back to the grid column's Tag, and only that path fills the list before calling the rule
        /// object. A plain ComboBox with no metadata in its Tag is ignored.
        /// </summary>
        private void ComboLoadedProcess(object sender)
        {
            if (sender is ComboBox)
            {
                ComboBox cmbBox = sender as ComboBox;
                if (cmbBox != null && this._iConftrols != null)
                {
                    FMstColumnPropertiesData fcp = cmbBox.Tag as FMstColumnPropertiesData;
                    if (fcp != null)
                    {
                        this._iConftrols.BComboBoxLoadedProcess(sender, fcp, cmbBox.DataContext, this._configData);
                    }
                        
                }
            }else if(sender is ComboBoxEdit)
            {
                ComboBoxEdit cmbBox = sender as ComboBoxEdit;
                if (cmbBox != null && this._iConftrols != null)
                {
                    FMstColumnPropertiesData fcp = cmbBox.Tag as FMstColumnPropertiesData;
                    if (fcp != null)
                    {
                        this._iConftrols.BComboBoxLoadedProcess(sender, fcp, cmbBox.DataContext, this._configData);
                    }else if (cmbBox.DataContext != null)
                    {
                        // Inside a DevExpress grid the editor's DataContext is the cell data, so
                        // both the column metadata and the row object are reached through it.
                        DevExpress.Xpf.Grid.EditGridCellData editCell = cmbBox.DataContext as DevExpress.Xpf.Grid.EditGridCellData;
                        if (editCell != null && editCell.Column != null && editCell.Column.Tag != null && editCell.Column.Tag is FMstColumnPropertiesData)
                        {
                            fcp = editCell.Column.Tag as FMstColumnPropertiesData;
                            if (fcp != null)
                            {
                                // The list is loaded and the row's value selected before the rule
                                // object runs, so the rule object sees a populated editor.
                                LoadComboMstList(cmbBox, fcp, editCell.Row);
                                this._iConftrols.BComboBoxLoadedProcess(sender, fcp, cmbBox.DataContext, this._configData);
                            }


                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty list, never null, when MstTypeGroup.Id is zero or less or when DataType
        /// matches no case.
        /// </summary>
        public List<CommonMstData> GetComboList(Object objrowData, FMstColumnPropertiesData columnData)
        {
            List<CommonMstData> data = new List<CommonMstData>();
            if (columnData.MstTypeGroup.Id > 0)
            {
                CommonMstData cmdt;
                 
                switch (columnData.DataType)
                {
                    // These three types share one flat query keyed by the type group id and
                    // GroupValue.
                    case "CustomCombo":
                    case "LookUpCombo":
                    case "Combo":
                        data = new GetMstListHelper().GetComboBoxesListForMst(columnData.MstTypeGroup.Id, columnData.GroupValue, columnData.MstTypeGroup.Id);
                        break;
                    case "ComboCheckBox":
                        {
                            // For check-box combos an entry with Id 1 and name All is placed
                            // first, ahead of the queried items.
                            cmdt = new CommonMstData(1, "All");
                            data.Add(cmdt);
                            data.AddRange(new GetMstListHelper().GetComboBoxesListForMst(columnData.MstTypeGroup.Id, columnData.GroupValue, columnData.MstTypeGroup.Id));
                        }
                        
                        break;
                    case "ComboGroup":
                        // Unlike the flat query, this one starts from GroupValue and the type
                        // group id to fetch group masters.
                        data = new GetMstListHelper().GetGroupMastersByTypeIds(columnData.GroupValue, columnData.MstTypeGroup.Id);
                        break;
                    case "ComboWithGroup":
                        data = new GetMstListHelper().GetAllCommonMstDataWithGroupsByTypeId(columnData.MstTypeGroup.Id);
                        break;
                }
            }
            return data;
        }

        /// <summary>
        /// Does nothing for a column named Unit. An editor with no ItemsSource is filled through
        /// GetComboList. An existing ItemsSource is reused only if it is a
        /// List&lt;CommonMstData&gt;; otherwise the as-cast yields null and the editor is left
        /// unchanged. The row may be an FMstDynamicData object or a DataRowView. In both cases the
        /// stored id is looked up in the list, and a missing id is appended as a new entry so the
        /// combo can display it. ItemsSource is then reassigned with the list, which may have
        /// grown.
        /// </summary>
        private void LoadComboMstList(object sender, FMstColumnPropertiesData columnData, object comborowData)
        {
            if (!columnData.ColumnName.Equals("Unit"))
            {
                if (sender is ComboBox)
                {

                    ComboBox cmbBox = sender as ComboBox;
                    List<CommonMstData> dataSorce = new List<CommonMstData>();
                    if (cmbBox.ItemsSource == null)
                    {
                        dataSorce = GetComboList(null, columnData);
                    }
                    else
                    {
                        // Reusing the same list instance means entries appended below stay in it
                        // for later loads of this combo.
                        dataSorce = cmbBox.ItemsSource as List<CommonMstData>;
                    }
                    if (dataSorce != null)
                    {
                        if (comborowData != null)
                        {
                            if (comborowData is FMstDynamicData)
                            {
                                FMstDynamicData dc = comborowData as FMstDynamicData;
                                CommonMstData Pdata = dc.GetCMDTValue(columnData.ColumnName);
                                // An Id of zero or less means no value is stored, so nothing is
                                // selected and the list is not extended.
                                if (Pdata.Id > 0)
                                {
                                    var data = dataSorce.Where(x => x.Id.Equals(Pdata.Id)).ToList();
                                    if (data != null && data.Count() > 0)
                                    {
                                        // The matching list entry is written back into the row, so
                                        // the row and the combo refer to the same entry.
                                        dc.WithoutOldTValueAssignKeyValue(columnData.ColumnName, data[0]);
                                        cmbBox.SelectedItem = data[0];
                                    }
                                    else
                                    {
                                        // A stored value that is absent from the master list is
                                        // appended so that it can still be selected and displayed.
                                        dataSorce.Add(Pdata);
                                        cmbBox.SelectedItem = Pdata;
                                    }

                                }
                            }
                            else if (comborowData is DataRowView)
                            {
                                DataRowView dr = comborowData as DataRowView;
                                if (dr != null && dr.Row != null && dr.Row != null)
                                {
                                    DataRow row = dr.Row;
                                    if (row.Table != null && row.Table.Columns.Contains(columnData.ColumnName) && row.Table.Rows.Count > 0)
                                    {
                                        long id = 0;
                                        // The cell is parsed through its string form, so DBNull or
                                        // non-numeric text leaves id at 0 and nothing is selected.
                                        // For example, a cell holding 42 gives id 42 and selects
                                        // the entry whose Id is 42.
                                        long.TryParse(row[columnData.ColumnName].ToString(), out id);
                                        if (id > 0)
                                        {
                                            List<CommonMstData> splData = dataSorce.Where(x => x.Id.Equals(id)).ToList();
                                            if (splData != null && splData.Count() > 0)
                                            {
                                                cmbBox.SelectedItem = splData[0];
                                            }
                                            else
                                            {
                                                // An id that is not in the list is resolved to a
                                                // name with a separate lookup and appended as a new
                                                // entry, so the combo shows a name rather than a
                                                // blank.
                                                string name = new GetMstListHelper().GetMstNameById(id.ToString());
                                                CommonMstData cmd = new CommonMstData() { Id = id, Name = name };
                                                dataSorce.Add(cmd);
                                                cmbBox.SelectedItem = cmd;
                                            }
                                        }


                                    }
                                }
                            }

                        }
                        cmbBox.ItemsSource = dataSorce;
                    }

                }else if (sender is ComboBoxEdit)
                {
                    // Same steps as the ComboBox branch, except that the DataRowView path also
                    // writes the parsed id back into the row.
                    ComboBoxEdit cmbBox = sender as ComboBoxEdit;
                    List<CommonMstData> dataSorce = new List<CommonMstData>();
                    if (cmbBox.ItemsSource == null)
                    {
                        dataSorce = GetComboList(null, columnData);
                    }
                    else
                    {
                        dataSorce = cmbBox.ItemsSource as List<CommonMstData>;
                    }
                    if (dataSorce != null)
                    {
                        if (comborowData != null)
                        {
                            if (comborowData is FMstDynamicData)
                            {
                                FMstDynamicData dc = comborowData as FMstDynamicData;
                                if (dc != null)
                                {
                                    CommonMstData Pdata = dc.GetCMDTValue(columnData.ColumnName);
                                    if (Pdata.Id > 0)
                                    {
                                        var data = dataSorce.Where(x => x.Id.Equals(Pdata.Id)).ToList();
                                        if (data != null && data.Count() > 0)
                                        {
                                            dc.WithoutOldTValueAssignKeyValue(columnData.ColumnName, data[0]);
                                            cmbBox.SelectedItem = Pdata;
                                        }
                                        else
                                        {
                                            dataSorce.Add(Pdata);
                                            cmbBox.SelectedItem = Pdata;
                                        }

                                    }

                                }
                               
                            }
                            else if (comborowData is DataRowView)
                            {
                                DataRowView dr = comborowData as DataRowView;
                                if (dr != null && dr.Row != null && dr.Row != null)
                                {
                                    DataRow row = dr.Row;
                                    if (row.Table != null && row.Table.Columns.Contains(columnData.ColumnName) && row.Table.Rows.Count > 0)
                                    {
                                        long id = 0;
                                        long.TryParse(row[columnData.ColumnName].ToString(), out id);
                                        if (id > 0)
                                        {
                                            // The parsed long is stored back in the cell, so the
                                            // cell holds the numeric id that the selection is
                                            // based on.
                                            row[columnData.ColumnName] = id;
                                            List<CommonMstData> splData = dataSorce.Where(x => x.Id.Equals(id)).ToList();
                                            if (splData != null && splData.Count() > 0)
                                            {
                                                cmbBox.SelectedItem = splData[0];
                                            }
                                            else
                                            {
                                                string name = new GetMstListHelper().GetMstNameById(id.ToString());
                                                CommonMstData cmd = new CommonMstData() { Id = id, Name = name };
                                                dataSorce.Add(cmd);
                                                cmbBox.SelectedItem = cmd;
                                            }
                                        }
                                        else
                                        {
                                            // The cell receives the parsed id here: 0 for empty or
                                            // unparsable input, or the negative number as parsed.
                                            row[columnData.ColumnName] = id;
                                        }


                                    }
                                }
                            }

                        }
                        // Assigned after any appends so the editor's items include the entry that
                        // was added for the row's value.
                        cmbBox.ItemsSource = dataSorce;
                    }
                }
            }
        }

      

        
    }





    
}
