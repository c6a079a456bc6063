/*
 * Routes WPF and DevExpress editor events from a dynamic transaction form to a Rules.IFControls
 * implementation, and fills combo item lists from master data. Each handler recovers two things
 * from the sender: the column description (TransColumnPropertiesData), taken from the control's
 * Tag or, when the DataContext is an EditGridCellData, from the grid column's Tag; and the row
 * (FTransDynamicData), taken from the DataContext or the grid cell's row. Handlers that react to
 * changes first ask one of the CheckColumnValueWithOldValue variants whether the cell's value
 * changed, and only then forward to the interface. Combo loaders fetch lists through
 * GetMstListHelper or SQL text built here, keep the row's current selection present in the list
 * and rebind the row to the list's own instance. The search handlers of the body custom combo
 * merge query results into a per-column ObservableCollection held by the grid view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using System.Collections.ObjectModel;
using System.Data;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Xpf.Grid;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using DevExpress.Xpf.Editors.Popups;
using FI_SessionLib.Constants;
using DevExpress.Xpf.Core;
using TellaDex.Helpers;
using CalroVio.Enums;
using BelveLin.Helpers;
using Newtonsoft.Json;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// A struct holding only the interface reference, so copies made when the struct is passed
    /// around all forward to the same Rules.IFControls object. A default-constructed instance has a
    /// null reference, and most handlers then return without doing anything.
    /// </summary>
    public struct FIControlEvents
    {
        /// <summary>
        /// The receiver of every forwarded event. Nearly every handler checks it for null before
        /// use.
        /// </summary>
        private Rules.IFControls _iTransConftrols;
        public FIControlEvents(Rules.IFControls ifControls)
        {
            _iTransConftrols = ifControls;
        }
        /// <summary>
        /// Handles a checkbox click. It finds the row, pushes the checkbox's IsChecked into the
        /// bound column when the row comes from a grid cell, and calls CheckBoxProcess only if the
        /// value is reported as modified. Nothing happens when the Tag is not a
        /// TransColumnPropertiesData.
        /// </summary>
        public void cb_Click(object sender, RoutedEventArgs e)
        {
            // Any exception, including one thrown inside CheckBoxProcess, ends the handler
            // silently.
            try
            {
                CheckBox cb = sender as CheckBox; //getting source control
                if (cb != null && _iTransConftrols != null)
                {
                    TransColumnPropertiesData columnData = cb.Tag as TransColumnPropertiesData;
                    if (columnData != null)
                    {
                        // A checkbox placed directly on the form has the row as its DataContext.
                        // Inside a DevExpress grid the DataContext is an EditGridCellData instead,
                        // and the row is read from its RowData.Row.
                        FTransDynamicData rowData = cb.DataContext as FTransDynamicData;
                        if (rowData == null)
                        {
                            EditGridCellData gridCellData = cb.DataContext as EditGridCellData; //getting editgridcelldata
                            if (gridCellData != null && gridCellData.RowData != null)
                            {
                                if (gridCellData.Column.Tag != null && gridCellData.Column.Tag is TransColumnPropertiesData && columnData == null) // checking if column tag has columnproperties
                                    columnData = gridCellData.Column.Tag as TransColumnPropertiesData;
                                if (gridCellData.RowData.Row != null) //checking if rowdata has dynamicrowdata
                                {
                                    rowData = gridCellData.RowData.Row as FTransDynamicData;
                                    // In the grid case the new checked state is written into the
                                    // row under the grid column's FieldName before the modified
                                    // check below, so that CheckColumnValueWithOldValue can see
                                    // the change.
                                    rowData.WithoutOldTValueAssignKeyValue(gridCellData.Column.FieldName, cb.IsChecked);
                                }
                            }
                        }
                        // CheckColumnValueWithOldValue clears IsValueModified when it returns
                        // true, so a second click event for the same change would not reach
                        // CheckBoxProcess again.
                        if (rowData != null && CheckColumnValueWithOldValue(columnData, rowData))
                            _iTransConftrols.CheckBoxProcess(cb, columnData, rowData);
                    }
                }
            }
            catch (Exception )
            { }
        }
        #region Transaction Events
        /// <summary>
        /// Combo box loaded event of dynamic gridcontrol for transactions module
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dgtc_ComboLoadedEvent(object sender, RoutedEventArgs e)
        {
            // Only a plain ComboBox is handled inline. A ComboBoxEdit goes to
            // GetComboBoxEditProcess, which follows the same steps and also sets the editor's
            // Text.
            ComboBox cb = sender as ComboBox;
            if (cb != null)
            {
                if (_iTransConftrols != null)
                {
                    // The column comes from the control's Tag. For a grid cell editor it comes
                    // from the column Tag, and only when the cell has a row.
                    TransColumnPropertiesData colData = cb.Tag as TransColumnPropertiesData;
                    if (colData == null)
                    {
                        EditGridCellData gridCellData = cb.DataContext as EditGridCellData;
                        if (gridCellData != null && gridCellData.RowData != null && gridCellData.RowData.Row != null)
                            colData = gridCellData.Column.Tag as TransColumnPropertiesData;
                    }
                    if (colData != null)
                    {
                        List<CommonMstData> comboList = new List<CommonMstData>();
                        FTransDynamicData rowData = cb.DataContext as FTransDynamicData;
                        if (rowData == null)
                        {
                            EditGridCellData gridCellData = cb.DataContext as EditGridCellData;
                            if (gridCellData != null && gridCellData.RowData != null && gridCellData.RowData.Row != null)
                                rowData = gridCellData.RowData.Row as FTransDynamicData;
                        }
                        if (rowData != null)
                        {
                            // The interface gets its loaded callback before the list is filled
                            // here, so anything it puts into ItemsSource is picked up below as
                            // comboList.
                            if (_iTransConftrols != null)
                                _iTransConftrols.ComboBoxLoadedProcess(sender, colData, rowData);
                            // A column with a DependenctyDependent name takes its list from
                            // FIDependencyHelper, fed with the current value of the column it
                            // depends on, instead of loading it here.
                            if(colData.DependenctyDependent != null && !string.IsNullOrEmpty(colData.DependenctyDependent))
                            {
                                CommonMstData codM = rowData.GetCMDTValue(colData.ColumnName);
                                CommonMstData dependentValue = rowData.GetCMDTValue(colData.DependenctyDependent);
                                FIDependencyHelper dependencyHelper = new FIDependencyHelper();
                                // The row is passed both as row data and as the second row
                                // argument, and the list of other columns is empty. Only this
                                // column's dependency is processed.
                                dependencyHelper.DependencyProcessForTransaction(colData, rowData, dependentValue, new List<TransColumnPropertiesData>(), rowData, cb);
                                // After the dependency step, a column that already holds a value
                                // (Id > 0) is matched against the new list. If the value is
                                // missing from the list it is appended, so it can still be shown.
                                if (codM.Id > 0)
                                {
                                    if (cb.ItemsSource != null)
                                        comboList = cb.ItemsSource as List<CommonMstData>;
                                    AssignComboBoxValue(codM, comboList, colData, rowData);
                                    return;
                                }
                            }
                            else
                            {
                                // If ItemsSource holds a collection that is not a
                                // List<CommonMstData>, the cast yields null, the selection step is
                                // skipped and ItemsSource is then set to null.
                                if(cb.ItemsSource != null)
                                    comboList = cb.ItemsSource as List<CommonMstData>;
                                if (comboList != null)
                                {
                                    // A list is loaded only when the existing one is empty. A list
                                    // that already holds items is kept as it is, so reloading the
                                    // control does not query again.
                                    if (comboList.Count == 0)
                                    {
                                        GetBranchId(rowData, colData.ColumnName);
                                        GetLocationId(rowData, colData.ColumnName);
                                        // Only Combo and LookUpCombo types (as mapped by
                                        // FDataTypeNames.Meant) fetch a master list. Any other
                                        // type keeps the empty list. The trailing zeros mean no
                                        // branch or location filter.
                                        switch (FDataTypeNames.Meant(colData.DataType))
                                        {
                                            case ("LookUpCombo"):
                                            case ("Combo"):
                                                {
                                                    GetMstListHelper mstList = new GetMstListHelper();
                                                    comboList = mstList.GetComboBoxesList(colData.MstTypeGroup.Id, colData, 0,0);
                                                    break;
                                                }
                                        }
                                    }
                                    // The row's current value is matched by Id, or by Name when
                                    // its Id is not positive, and the row is rebound to the list's
                                    // instance of it.
                                    CalveRel.Constants.CommonMstData selectedData = rowData.GetCMDTValue(colData.ColumnName);
                                    AssignComboBoxValue(selectedData, comboList, colData, rowData);
                                }
                                cb.ItemsSource = comboList;
                                return;
                            }
                        }
                    }
                }                
            }
            else if (sender is ComboBoxEdit)
            {
                // The ComboBoxEdit path does the same work and also writes the selected name into
                // the editor's Text.
                ComboBoxEdit cbEdit = sender as ComboBoxEdit; 
                if (_iTransConftrols != null)
                    GetComboBoxEditProcess(cbEdit);
            }
        }
        /// <summary>
        /// Works like the ComboBox branch of dgtc_ComboLoadedEvent for a DevExpress ComboBoxEdit.
        /// It also records the editor on the column data and sets the editor's Text, because the
        /// displayed text is not derived from the selection here.
        /// </summary>
        private void GetComboBoxEditProcess(ComboBoxEdit cb)
        {
            TransColumnPropertiesData colData = cb.Tag as TransColumnPropertiesData;
            if (colData == null)
            {
                EditGridCellData gridCellData = cb.DataContext as EditGridCellData;
                if (gridCellData != null && gridCellData.RowData != null && gridCellData.RowData.Row != null)
                {
                    colData = gridCellData.Column.Tag as TransColumnPropertiesData;
                    // When the column comes from a grid column Tag, that shared column object gets
                    // this editor as its Element. The most recently loaded cell editor of the
                    // column therefore wins.
                    colData.Element = cb;
                }
            }
            if (colData != null)
            {
                List<CommonMstData> comboList = new List<CommonMstData>();
                FTransDynamicData rowData = cb.DataContext as FTransDynamicData;
                if (rowData == null)
                {
                    EditGridCellData gridCellData = cb.DataContext as EditGridCellData;
                    if (gridCellData != null && gridCellData.RowData != null && gridCellData.RowData.Row != null)
                        rowData = gridCellData.RowData.Row as FTransDynamicData;
                }
                if (rowData != null)
                {
                    if (_iTransConftrols != null)
                        _iTransConftrols.ComboBoxLoadedProcess(cb, colData, rowData);
                    // DependencyProcess
                    if(colData.DependenctyDependent != null && !string.IsNullOrEmpty(colData.DependenctyDependent))
                    {
                        CommonMstData codM = rowData.GetCMDTValue(colData.ColumnName);
                        CommonMstData dependentValue = rowData.GetCMDTValue(colData.DependenctyDependent);
                        FIDependencyHelper dependencyHelper = new FIDependencyHelper();
                        dependencyHelper.DependencyProcessForTransaction(colData, rowData, dependentValue, new List<TransColumnPropertiesData>(), rowData, cb);
                        if (codM.Id > 0)
                        {
                            if(cb.ItemsSource != null)
                                comboList = cb.ItemsSource as List<CommonMstData>;
                            AssignComboBoxValue(codM, comboList, colData, rowData);
                            // The display text is set from the row's value itself, even when that
                            // value was only just appended to the list by AssignComboBoxValue.
                            cb.Text = codM.Name;
                            return;
                        }
                    }
                    else
                    {
                        if(cb.ItemsSource != null)
                            comboList = cb.ItemsSource as List<CommonMstData>;
                        // selectedData starts as a new CommonMstData, so when comboList is null
                        // the Text below comes from this fresh object's Name rather than from the
                        // row.
                        CommonMstData selectedData = new CommonMstData();
                        if (comboList != null)
                        {
                            if (comboList.Count == 0)
                            {
                                GetBranchId(rowData, colData.ColumnName);
                                GetLocationId(rowData, colData.ColumnName);
                                switch (FDataTypeNames.Meant(colData.DataType))
                                {
                                    case ("LookUpCombo"):
                                    case ("Combo"):
                                        {
                                            GetMstListHelper mstList = new GetMstListHelper();
                                            comboList = mstList.GetComboBoxesList(colData.MstTypeGroup.Id, colData, 0,0);
                                            break;
                                        }
                                }
                            }
                            selectedData = rowData.GetCMDTValue(colData.ColumnName);
                            AssignComboBoxValue(selectedData, comboList, colData, rowData);
                        }
                        cb.ItemsSource = comboList;
                        // The Text is set after ItemsSource, so that rebinding the list does not
                        // overwrite the text shown.
                        cb.Text = selectedData.Name;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the Id of the branch a location column depends on. Location reads Branch and
        /// LocationId reads BranchId, and any other column gives 0.
        /// </summary>
        private long GetBranchId(FTransDynamicData rowData, string colName)
        {
            if (colName.Equals(FCols.Location.ToString()))
                return rowData.GetCMDTValue(FCols.Branch.ToString()).Id;
            else if (colName.Equals(FCols.LocationId.ToString()))
                return rowData.GetCMDTValue(FCols.BranchId.ToString()).Id;
            return 0;
        }
        /// <summary>
        /// Returns the Id of the location a bin column depends on. StorageBin reads Location, while
        /// BinId and HBinId both read LocationId, and any other column gives 0.
        /// </summary>
        private long GetLocationId(FTransDynamicData rowData, string colName)
        {
            if (colName.Equals(FCols.StorageBin.ToString()))
                return rowData.GetCMDTValue(FCols.Location.ToString()).Id;
            else if (colName.Equals(FCols.BinId.ToString()))
                return rowData.GetCMDTValue(FCols.LocationId.ToString()).Id;
            else if (colName.Equals("HBinId"))
                return rowData.GetCMDTValue(FCols.LocationId.ToString()).Id;
            return 0;
        }

        /// <summary>
        /// AssignnComboBoxValue
        /// Assign value for combobox or else add new value to combobox if it is missing in combo list
        /// It helps receiving old processed values
        /// </summary>
        /// <param name="Pdata"></param>
        /// <param name="comboList"></param>
        /// <param name="columnData"></param>
        /// <param name="rowData"></param>

        private void AssignComboBoxValue(CommonMstData Pdata, List<CommonMstData> comboList, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // With a positive Id the value is found by Id. If it is absent it is appended to
            // comboList, which must therefore not be null, so the combo can still display a
            // previously saved value. With no Id the match is by Name and nothing is appended.
            if (Pdata.Id > 0)
            {
                List<CommonMstData> selData = comboList.Where(x => x.Id.Equals(Pdata.Id)).ToList();
                if (selData != null && selData.Count() > 0)
                {
                    // For body columns (Address starting with the FAddress.B name), a value whose
                    // DataType is still "ImportString" takes the column's real DataType once it
                    // has matched a list item.
                    if (columnData.Address.StartsWith(FAddress.B.ToString()))
                    {
                        FTransValuesData val = rowData.GetValue(columnData.ColumnName);
                        if (val != null && val.DataType.Equals("ImportString"))
                            val.DataType = columnData.DataType;
                    }
                    // The row is rebound to the list's own object, so that the combo's
                    // SelectedItem and the row's value compare as the same item. The call name
                    // states that the old value is not changed.
                    rowData.WithoutOldTValueAssignKeyValue(columnData.ColumnName, selData[0]);
                }
                else
                    comboList.Add(Pdata);
            }
            else
            {
                // Example: a value {Id 0, Name "Cash"} picks the first list item named "Cash". The
                // match is case-sensitive, and the first item found wins when several share the
                // name.
                List<CommonMstData> selData2 = comboList.Where(x => x.Name.Equals(Pdata.Name)).ToList();
                if (selData2 != null && selData2.Count() > 0)
                {
                    if (columnData.Address.StartsWith(FAddress.B.ToString()))
                    {
                        FTransValuesData val = rowData.GetValue(columnData.ColumnName);
                        if (val != null && val.DataType.Equals("ImportString"))
                            val.DataType = columnData.DataType;
                    }
                    rowData.WithoutOldTValueAssignKeyValue(columnData.ColumnName, selData2[0]);
                }
            }
        }

        /// <summary>
        /// Searches the master records of the column's MstTypeGroup by typed text. It returns an
        /// empty list when the group resolves to no type ids.
        /// </summary>
        public List<CommonMstData> GetMstListByName(TransColumnPropertiesData colData, string text)
        {
            List<CommonMstData> mstdata = new List<CommonMstData>();
            GetMstListHelper mstList = new GetMstListHelper();
            // GetMstTypeIds returns a comma-separated id string, which the two query builders
            // below paste into IN ( ... ) clauses.
            string mstIds = mstList.GetMstTypeIds(Convert.ToInt32(colData.MstTypeGroup.Id));
            if (!string.IsNullOrEmpty(mstIds))
            {
                // A column with a GroupValue filters by ParentId within that group. Otherwise the
                // filter is by the master types of the group.
                if (!string.IsNullOrEmpty(colData.GroupValue))
                    mstdata = GetAllCommonMstDataByConfigGroupValue(colData.GroupValue, mstIds, text, colData.DisplayMemberPath);
                else
                    mstdata = GetAllCommonMstDataByTypeId(mstIds, text, colData.DisplayMemberPath);
            }
            return mstdata;
        }

        /// <summary>
        /// Builds and runs a name or alias prefix search over dbo.Mst, limited to records whose
        /// ParentId is in configGroupValue (pasted in as given) and to GroupId 0 and Inactive 0,
        /// ordered by Name.
        /// </summary>
        public List<CommonMstData> GetAllCommonMstDataByConfigGroupValue(string configGroupValue, string mstType, string text, string displayMemPath)
        {
            GetMstListHelper helper = new GetMstListHelper();

            // mstListCountByQuery is a SQL fragment inserted right after "select" in every query
            // variant below.
            string[] mstTypes = mstType.Split(',');
            string mstListCountByQuery = helper.GetMstListCountByTypeId(mstTypes);
            // Single quotes are doubled so that the text can sit inside a quoted SQL literal. For
            // example, O'Neil becomes O''Neil.
            if (text.Contains("'") == true)
            {
                text = text.Replace("'", "''");
            }
            // The query always appends % after the text. With AdvMasterFiltering a leading % is
            // added too, so "ab" turns the starts-with pattern 'ab%' into the contains pattern
            // '%ab%'.
            if (LoginUserOptions.AdvMasterFiltering == true)
            {
                text = "%" + text;
            }
            string query = string.Empty;

            // With product aliases enabled, UniqueMstCode is left-joined to supply Alias. Only
            // when the display path is Alias does the filter move from Name to b.Code.
            if (LoginUserOptions.EnableProductAlias)
            {
                if (!string.IsNullOrEmpty(displayMemPath))
                {
                    if (displayMemPath.Equals(FCols.Alias.ToString()))
                        query = " select  " + mstListCountByQuery + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId  " +
                            " where a.ParentId in ( " + configGroupValue + " ) " +
                            " and b.Code like '" + text + "%' and GroupId =0 and Inactive =0 order by Name  ";
                    else
                        query = " select  " + mstListCountByQuery + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId  " +
                            " where a.ParentId in ( " + configGroupValue + " ) " +
                            " and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name  ";
                }
                else
                    query = " select  " + mstListCountByQuery + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId  " +
                        " where a.ParentId in ( " + configGroupValue + " ) " +
                        " and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name  ";
            }
            else
            {
                // Without product aliases the Alias column is an empty literal and every variant
                // filters on the name, whatever the display path is.
                if (!string.IsNullOrEmpty(displayMemPath))
                {
                    if (displayMemPath.Equals(FCols.Alias.ToString()))
                        query = " select  " + mstListCountByQuery + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, '' as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a " +
                          " where a.ParentId in ( " + configGroupValue + " ) " +
                          " and a.Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name  ";
                    else
                        query = " select  " + mstListCountByQuery + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, '' as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a" +
                          " where a.ParentId in ( " + configGroupValue + " ) " +
                          " and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name  ";
                }
                else
                    query = " select  " + mstListCountByQuery + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, '' as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a" +
                          " where a.ParentId in ( " + configGroupValue + " ) " +
                          " and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name  ";
            }
            // GetMstListByQuery maps the result rows to CommonMstData.
            return helper.GetMstListByQuery(query);
        }

        /// <summary>
        /// Works like GetAllCommonMstDataByConfigGroupValue, but selects master records by type.
        /// mstType holds MstTypeGroup ids, whose TypeIds are first collected into a temp table.
        /// </summary>
        public List<CommonMstData> GetAllCommonMstDataByTypeId(string mstType, string text,string displaymemPath)
        {
            GetMstListHelper helper = new GetMstListHelper();
            // Each variant is one batch: it fills #temp from dbo.MstTypeGroups, runs the select
            // against it and drops it at the end, so the temp table exists only while that batch
            // runs.
            string query = string.Empty;
            string[] mstTypes = mstType.Split(',');
            string mstListCountByQuery = helper.GetMstListCountByTypeId(mstTypes);
            if (text.Contains("'") == true)
            {
                text = text.Replace("'", "''");
            }
            if (LoginUserOptions.AdvMasterFiltering == true)
            {
                text = "%" + text;
            }

            // As in the group-value variant, Alias comes from UniqueMstCode only when product
            // aliases are enabled, and b.Code is searched only when the display path is Alias.
            if (LoginUserOptions.EnableProductAlias)
            {
                if (!string.IsNullOrEmpty(displaymemPath))
                {
                    if (displaymemPath.Equals(FCols.Alias.ToString()))
                        query = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstType + " ) " +
                            " select  " + mstListCountByQuery + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId " +
                            " where a.TypeId in (select TypeId from dbo.#temp) " +
                            " and b.Code like '" + text + "%' and GroupId =0 and Inactive =0 order by Name " +
                            " drop table #temp ";
                    else
                        query = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstType + " ) " +
                            " select " + mstListCountByQuery + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId " +
                            " where a.TypeId in (select TypeId from dbo.#temp) " +
                            " and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name " +
                            " drop table #temp ";
                }
                else
                    query = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstType + " ) " +
                        " select " + mstListCountByQuery + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId " +
                       " where a.TypeId in (select TypeId from dbo.#temp) " +
                        " and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name " +
                        " drop table #temp ";
            }
            else
            {
                // Without product aliases, even an Alias display path filters on Name, because
                // there is no alias column to search.
                if (!string.IsNullOrEmpty(displaymemPath))
                {
                    if (displaymemPath.Equals(FCols.Alias.ToString()))
                        query = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstType + " ) " +
                            " select  " + mstListCountByQuery + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, '' as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a " +
                            " where a.TypeId in (select TypeId from dbo.#temp) " +
                            " and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name " +
                            " drop table #temp ";
                    else
                        query = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstType + " ) " +
                            " select " + mstListCountByQuery + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, '' as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a   " +
                            " where a.TypeId in (select TypeId from dbo.#temp) " +
                            " and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name " +
                            " drop table #temp ";
                }
                else
                    query = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstType + " ) " +
                        " select " + mstListCountByQuery + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, '' as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a   " +
                        " where a.TypeId in (select TypeId from dbo.#temp) " +
                        " and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name " +
                        " drop table #temp ";
            }
            return helper.GetMstListByQuery(query);
        }

        /// <summary>
        /// Public entry for the custom combo's Loaded event. It delegates to ComboLoadedProcess.
        /// </summary>
        public void dgtc_CustomComboLoadedEvent(object sender, RoutedEventArgs e)
        {
            this.ComboLoadedProcess(sender, e);
        }

        /// <summary>
        /// Fills the combo's list through LoadComboMstList and then calls ComboBoxLoadedProcess.
        /// The row passed is only the DataContext cast, so for grid cell editors the interface
        /// receives a null row.
        /// </summary>
        private void ComboLoadedProcess(object sender, RoutedEventArgs e)
        {
            if (sender is ComboBox)
            {
                ComboBox cb = sender as ComboBox;
                if (cb != null && this._iTransConftrols != null)
                {
                    TransColumnPropertiesData columnData = cb.Tag as TransColumnPropertiesData;
                    if (columnData == null && cb.DataContext != null)
                    {
                        EditGridCellData gridCellData = cb.DataContext as EditGridCellData;
                        if (gridCellData != null && gridCellData.Column != null && gridCellData.Column.Tag != null)
                            columnData = gridCellData.Column.Tag as TransColumnPropertiesData;
                    }
                    if (columnData != null)
                    {
                        this.LoadComboMstList(cb, columnData);
                        FTransDynamicData rowData = cb.DataContext as FTransDynamicData;
                        this._iTransConftrols.ComboBoxLoadedProcess(sender, columnData, rowData);
                    }
                    // Marking the routed event handled stops it from reaching other handlers
                    // further up the tree, even when no column data was found.
                    e.Handled = true;
                }
            }
            else if (sender is ComboBoxEdit)
            {
                ComboBoxEdit cb = sender as ComboBoxEdit;

                if (cb != null && this._iTransConftrols != null)
                {
                    TransColumnPropertiesData columnData = cb.Tag as TransColumnPropertiesData;
                    if (columnData != null)
                    {
                        this.LoadComboMstList(cb, columnData);
                        FTransDynamicData rowData = cb.DataContext as FTransDynamicData;
                        this._iTransConftrols.ComboBoxLoadedProcess(sender, columnData, rowData);
                    }
                    else if (cb.DataContext != null)
                    {

                        EditGridCellData gridCellData = cb.DataContext as EditGridCellData;
                        if (gridCellData != null && gridCellData.Column != null && gridCellData.Column.Tag != null && gridCellData.Column.Tag is TransColumnPropertiesData)
                        {
                            columnData = gridCellData.Column.Tag as TransColumnPropertiesData;
                            if (columnData != null)
                            {
                                this.LoadComboMstList(cb, columnData);
                                FTransDynamicData rowData = cb.DataContext as FTransDynamicData;
                                this._iTransConftrols.ComboBoxLoadedProcess(sender, columnData, rowData);
                            }
                        }
                    }
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Ensures a ComboBox or ComboBoxEdit has a master list and that the row's current value is
        /// in it as the same object. A column named Unit is skipped completely and keeps whatever
        /// list it has.
        /// </summary>
        private void LoadComboMstList(object sender, TransColumnPropertiesData columnData)
        {
            if (!columnData.ColumnName.Equals(FCols.Unit.ToString()))
            {
                if (sender is ComboBox)
                {
                    ComboBox cb = sender as ComboBox;
                    FTransDynamicData rowData = cb.DataContext as FTransDynamicData;
                    List<CommonMstData> lstCommonMstData = new List<CommonMstData>();
                    // A control that already has an ItemsSource reuses it. A new list is loaded
                    // only on the first load, with no branch or location filter.
                    if (cb.ItemsSource == null)
                    {
                        GetMstListHelper mstList = new GetMstListHelper();
                        lstCommonMstData = mstList.GetComboBoxesList(columnData.MstTypeGroup.Id, columnData, 0, 0);
                    }
                    else
                        lstCommonMstData = cb.ItemsSource as List<CommonMstData>;
                    if (lstCommonMstData != null && rowData != null)
                    {
                        FTransValuesData tranVals = rowData.GetValue(columnData.ColumnName);
                        // The first control to load for a row value is recorded as that value's
                        // Element, and later loads do not replace it.
                        if (tranVals != null && tranVals.Element == null)
                            tranVals.Element = sender;
                        cb.ItemsSource = lstCommonMstData;
                        CommonMstData Pdata = rowData.GetCMDTValue(columnData.ColumnName);
                        // A saved value with a positive Id that is absent from the list is
                        // appended and assigned as it is, so the combo can show a value the
                        // current master list does not return.
                        if (Pdata.Id > 0)
                        {
                            List<CommonMstData> selData = lstCommonMstData.Where(x => x.Id.Equals(Pdata.Id)).ToList();
                            if (selData != null && selData.Count() > 0)
                                rowData.AssignKeyValue(columnData.ColumnName, selData[0]);
                            else
                            {
                                lstCommonMstData.Add(Pdata);
                                rowData.AssignKeyValue(columnData.ColumnName, Pdata);
                            }
                        }
                    }
                }
                else if (sender is ComboBoxEdit)
                {
                    ComboBoxEdit cb = sender as ComboBoxEdit;
                    FTransDynamicData rowData = cb.DataContext as FTransDynamicData;
                    if (rowData == null)
                    {
                        EditGridCellData gridCellData = cb.DataContext as EditGridCellData;
                        if (gridCellData != null && gridCellData.Row != null && gridCellData.Row is FTransDynamicData)
                            rowData = gridCellData.Row as FTransDynamicData;
                    }
                    List<CommonMstData> lstCommonMstData = null;
                    // The ComboBoxEdit variant can also take the row from a grid cell, and it sets
                    // ItemsSource even when no row was found.
                    if (cb.ItemsSource == null)
                    {
                        GetMstListHelper mstList = new GetMstListHelper();
                        lstCommonMstData = mstList.GetComboBoxesList(columnData.MstTypeGroup.Id, columnData, 0, 0);
                    }
                    else
                        lstCommonMstData = cb.ItemsSource as List<CommonMstData>;
                    if (lstCommonMstData != null)
                    {
                        if (rowData != null)
                        {
                            FTransValuesData tranVals = rowData.GetValue(columnData.ColumnName);
                            if (tranVals != null && tranVals.Element == null)
                                tranVals.Element = sender;
                            CommonMstData Pdata = rowData.GetCMDTValue(columnData.ColumnName);
                            if (Pdata.Id > 0)
                            {
                                List<CommonMstData> selData = lstCommonMstData.Where(x => x.Id.Equals(Pdata.Id)).ToList();
                                if (selData != null && selData.Count() > 0)
                                    rowData.AssignKeyValue(columnData.ColumnName, selData[0]);
                                else
                                {
                                    lstCommonMstData.Add(Pdata);
                                    // After the append, the lookup by Id finds the appended object
                                    // itself, so the row is assigned the same Pdata instance.
                                    List<CommonMstData> selData2 = lstCommonMstData.Where(x => x.Id.Equals(Pdata.Id)).ToList();
                                    if (selData2 != null && selData2.Count() > 0)
                                        rowData.AssignKeyValue(columnData.ColumnName, selData2[0]);
                                }
                            }
                        }
                        cb.ItemsSource = lstCommonMstData;
                    }
                }
            }
        }

        /// <summary>
        /// Passes changed column values on lost focus
        /// for performing related process and calculations.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dgtc_LostKeyboardFocusEvent(object sender, KeyboardFocusChangedEventArgs e, FTransFeaturesData configData)
        {
            {
                // Dispatches by control type. Each branch resolves column and row, asks whether
                // the value changed and forwards to LostKeyboardFocus. Combo-like branches first
                // copy master properties of the chosen item into related columns, using
                // configData's header column list or the matching body definition.
                if (sender is TextBox)
                {
                    TextBox txtBox = sender as TextBox;
                    if (txtBox != null && _iTransConftrols != null)
                    {
                        FTransDynamicData rowData = txtBox.DataContext as FTransDynamicData;
                        TransColumnPropertiesData columnData = txtBox.Tag as TransColumnPropertiesData;
                        // CheckColumnValueWithOldValue consumes the modified flag, so
                        // LostKeyboardFocus runs once per change rather than on every focus loss.
                        if (CheckColumnValueWithOldValue(columnData, rowData))
                            _iTransConftrols.LostKeyboardFocus(txtBox, columnData, rowData);
                    }
                }
                else if (sender is ComboBox)
                {
                    ComboBox cb = sender as ComboBox;
                    if (cb != null && _iTransConftrols != null)
                    {
                        FTransDynamicData rowData = cb.DataContext as FTransDynamicData;
                        TransColumnPropertiesData columnData = cb.Tag as TransColumnPropertiesData;
                        if (CheckColumnValueWithOldValue(columnData, rowData))
                        {
                            // The text is normalised to the selected item's Alias or Name,
                            // following the column's DisplayMemberPath, so typed partial text is
                            // replaced by the chosen entry.
                            if (cb.SelectedItem != null && cb.SelectedItem is CommonMstData)
                            {
                                if (!string.IsNullOrEmpty(columnData.DisplayMemberPath))
                                {
                                    if (columnData.DisplayMemberPath.Equals(FCols.Alias.ToString()))
                                        cb.Text = ((CommonMstData)cb.SelectedItem).Alias;
                                    else
                                        cb.Text = ((CommonMstData)cb.SelectedItem).Name;
                                }
                                else
                                    cb.Text = ((CommonMstData)cb.SelectedItem).Name;

                                // Header columns (Address starting with the FAddress.H name)
                                // spread master properties into the header columns. Any other
                                // address looks up its BFD by exact address and uses that body's
                                // column list.
                                if (columnData.Address.StartsWith(FAddress.H.ToString()))
                                    new MstPropHelper().AssignMstPropValue(columnData, rowData, configData.HeaderColsList);


                                else
                                {
                                    List<BFD> lstBfd = configData.BfdList.Where(x => x.address.Equals(columnData.Address)).ToList();
                                    if (lstBfd != null && lstBfd.Count > 0)
                                    {
                                        if (lstBfd[0].bodyColsList != null && lstBfd[0].bodyColsList.Count > 0)
                                            new MstPropHelper().AssignMstPropValue(columnData, rowData, lstBfd[0].bodyColsList);
                                    }
                                }
                            }
                            // LostKeyboardFocus is called for any changed value, even when nothing
                            // is selected or the selection is not a CommonMstData.
                            _iTransConftrols.LostKeyboardFocus(cb, columnData, rowData);
                        }
                    }
                }
                else if (sender is DatePicker)
                {
                    DatePicker cb = sender as DatePicker;
                    if (cb != null && _iTransConftrols != null)
                    {
                        FTransDynamicData rowData = cb.DataContext as FTransDynamicData;
                        TransColumnPropertiesData columnData = cb.Tag as TransColumnPropertiesData;
                        if (CheckColumnValueWithOldValue(columnData, rowData))
                            _iTransConftrols.LostKeyboardFocus(cb, columnData, rowData);
                    }
                }
                else if (sender is TextEdit)
                {
                    TextEdit cb = sender as TextEdit;
                    if (cb != null && _iTransConftrols != null)
                    {
                        FTransDynamicData rowData = cb.DataContext as FTransDynamicData;
                        TransColumnPropertiesData columnData = cb.Tag as TransColumnPropertiesData;
                        // A TextEdit inside a grid cell has no column Tag. The column and, if
                        // needed, the row are then taken from the EditGridCellData.
                        if (columnData == null)
                        {
                            EditGridCellData gridCellData = cb.DataContext as EditGridCellData;
                            if (gridCellData != null && gridCellData.Column != null && gridCellData.Column.Tag != null && gridCellData.Column.Tag is TransColumnPropertiesData)
                            {
                                columnData = gridCellData.Column.Tag as TransColumnPropertiesData;
                                if (rowData == null && gridCellData.Row != null && gridCellData.Row is FTransDynamicData)
                                    rowData = gridCellData.Row as FTransDynamicData;
                            }
                        }
                        if (rowData != null)
                        {
                            // Combo columns decide change by comparing TValue with OldTValue
                            // (CheckColumnValueWithOldValueforbodycombo), not by the
                            // IsValueModified flag. The flag is therefore left as it is on this
                            // path.
                            if (columnData != null && FDataTypeNames.Meant(columnData.DataType).Equals(FDataTypes.Combo.ToString()))
                            {
                                if (CheckColumnValueWithOldValueforbodycombo(columnData, rowData))
                                {
                                    if (columnData.Address.StartsWith(FAddress.H.ToString()))
                                        new MstPropHelper().AssignMstPropValue(columnData, rowData, configData.HeaderColsList);

                                    else
                                    {
                                        if (configData.BfdList != null)
                                        {
                                            List<BFD> lstBfd = configData.BfdList.Where(x => x.address.Equals(columnData.Address)).ToList();
                                            if (lstBfd != null && lstBfd.Count > 0)
                                            {
                                                if (lstBfd[0].bodyColsList != null && lstBfd[0].bodyColsList.Count > 0)
                                                    new MstPropHelper().AssignMstPropValue(columnData, rowData, lstBfd[0].bodyColsList);
                                            }
                                        }
                                    }
                                    _iTransConftrols.LostKeyboardFocus(cb, columnData, rowData);
                                }
                            }
                            else if (columnData != null && columnData.DataType.Equals(FDataTypes.ComboString.ToString()))
                            {
                                // ComboString is matched on the raw DataType string, while Combo
                                // above goes through FDataTypeNames.Meant. Both then do the same
                                // property spreading and forwarding.
                                if (CheckColumnValueWithOldValueforbodycombo(columnData, rowData))
                                {
                                    if (columnData.Address.StartsWith(FAddress.H.ToString()))
                                        new MstPropHelper().AssignMstPropValue(columnData, rowData, configData.HeaderColsList);

                                    else
                                    {
                                        if (configData.BfdList != null)
                                        {
                                            List<BFD> lstBfd = configData.BfdList.Where(x => x.address.Equals(columnData.Address)).ToList();
                                            if (lstBfd != null && lstBfd.Count > 0)
                                            {
                                                if (lstBfd[0].bodyColsList != null && lstBfd[0].bodyColsList.Count > 0)
                                                    new MstPropHelper().AssignMstPropValue(columnData, rowData, lstBfd[0].bodyColsList);
                                            }
                                        }
                                    }
                                    _iTransConftrols.LostKeyboardFocus(cb, columnData, rowData);
                                }
                            }
                            else if (CheckColumnValueWithOldValue(columnData, rowData))
                            {
                                // Other data types use the flag-consuming check, like the plain
                                // TextBox path.
                                _iTransConftrols.LostKeyboardFocus(cb, columnData, rowData);
                            }
                        }
                    }
                }
                else if (sender is ComboBoxEdit)
                {
                    ComboBoxEdit cb = sender as ComboBoxEdit;
                    if (cb != null && _iTransConftrols != null)
                    {
                        FTransDynamicData rowData = cb.DataContext as FTransDynamicData;
                        TransColumnPropertiesData columnData = cb.Tag as TransColumnPropertiesData;
                        if (CheckColumnValueWithOldValue(columnData, rowData))
                        {
                            _iTransConftrols.LostKeyboardFocus(cb, columnData, rowData);
                        }
                    }
                }
                else if (sender is TransDevExpGridControl)
                {
                    // A grid losing focus is forwarded for its current column and row with no
                    // change check, and only when both exist and the column has a Tag.
                    TransDevExpGridControl gridControl = sender as TransDevExpGridControl;
                    if (gridControl != null && gridControl.CurrentColumn != null && gridControl.CurrentColumn.Tag != null)
                    {
                        if (_iTransConftrols != null && gridControl.CurrentItem != null)
                        {
                            FTransDynamicData rowData = gridControl.CurrentItem as FTransDynamicData;
                            if (rowData != null)
                            {
                                _iTransConftrols.LostKeyboardFocus(gridControl, gridControl.CurrentColumn.Tag as TransColumnPropertiesData, rowData);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Combo box Selection changed process. this method is triggered when combo box item selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ComboboxSelectionChangedEvent(object sender, SelectionChangedEventArgs e)
        {
            // Forwards a selection change to ComboBoxSelectionChangedProcess. The check used here
            // does not clear IsValueModified, so a later lost-focus handler still sees the same
            // change and fires its own processing.
            if (sender is TextBox)
            {
                TextBox txtBox = sender as TextBox;
                if (txtBox != null && _iTransConftrols != null)
                {
                    FTransDynamicData rowData = txtBox.DataContext as FTransDynamicData;
                    TransColumnPropertiesData columnData = txtBox.Tag as TransColumnPropertiesData;
                    // The check returns true when the column or row is missing, so the interface
                    // is then called with nulls.
                    if (CheckColumnValueWithOldValueForComboSelectionChanged(columnData, rowData))
                        _iTransConftrols.ComboBoxSelectionChangedProcess(txtBox, columnData, rowData);
                }
            }
            else if (sender is ComboBox)
            {
                ComboBox cb = sender as ComboBox;
                if (cb != null && _iTransConftrols != null)
                {
                    FTransDynamicData rowData = cb.DataContext as FTransDynamicData;
                    TransColumnPropertiesData columnData = cb.Tag as TransColumnPropertiesData;
                    if (CheckColumnValueWithOldValueForComboSelectionChanged(columnData, rowData))
                    {
                        _iTransConftrols.ComboBoxSelectionChangedProcess(cb, columnData, rowData);
                    }
                }
            }
        }
        /// <summary>
        /// Loaded handler for form combos. It lets the interface prepare the control, merges the
        /// master list into ItemsSource through GetComboBoxList and rebinds the row to the list's
        /// instance of its value. A LookUpEdit only gets the interface callback.
        /// </summary>
        public void combo_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is ComboBox)
            {
                ComboBox cb = sender as ComboBox;
                if (_iTransConftrols != null && cb != null)
                {
                    TransColumnPropertiesData columnData = cb.Tag as TransColumnPropertiesData;
                    if (columnData != null)
                    {
                        List<CommonMstData> Pcmd = new List<CommonMstData>();
                        // The interface is called before the list is read, so anything it puts
                        // into ItemsSource is kept and merged.
                        _iTransConftrols.ComboBoxLoadedProcess(sender, columnData, cb.DataContext as FTransDynamicData);

                        if (cb.ItemsSource != null)
                            Pcmd = cb.ItemsSource as List<CommonMstData>;
                        if (Pcmd != null)
                        {
                            FTransDynamicData rowData = cb.DataContext as FTransDynamicData;


                            // GetComboBoxList may return a new list (when the existing one was
                            // empty), which is why ItemsSource is reassigned.
                            Pcmd = GetComboBoxList(rowData, Pcmd, columnData);

                            cb.ItemsSource = Pcmd;
                            if (rowData != null)
                            {
                                FTransValuesData tranVals = rowData.GetValue(columnData.ColumnName);
                                if (tranVals != null && tranVals.Element == null)
                                    tranVals.Element = sender;
                                CommonMstData Pdata = rowData.GetCMDTValue(columnData.ColumnName);
                                // If the value's Id is missing from the list it is assigned
                                // without being added here. GetComboBoxList has already appended
                                // it in that case.
                                if (Pdata.Id > 0)
                                {
                                    List<CommonMstData> selData = Pcmd.Where(x => x.Id.Equals(Pdata.Id)).ToList();
                                    if (selData != null && selData.Count() > 0)
                                        rowData.AssignKeyValue(columnData.ColumnName, selData[0]);
                                    else
                                        rowData.AssignKeyValue(columnData.ColumnName, Pdata);
                                }
                            }
                        }
                        e.Handled = true;
                    }
                }
            }
            else if (sender is ComboBoxEdit)
            {
                ComboBoxEdit cb = sender as ComboBoxEdit;

                if (_iTransConftrols != null && cb != null)
                {
                    TransColumnPropertiesData columnData = cb.Tag as TransColumnPropertiesData;
                    // A ComboBoxEdit is filled only when its column names a MstTypeGroup (Id > 0).
                    // Other ComboBoxEdits keep their list and only the event is marked handled.
                    if (columnData != null && columnData.MstTypeGroup.Id > 0)
                    {
                        List<CommonMstData> Pcmd = new List<CommonMstData>();

                        _iTransConftrols.ComboBoxLoadedProcess(sender, columnData, cb.DataContext as FTransDynamicData);
                        if (cb.ItemsSource != null)
                            Pcmd = cb.ItemsSource as List<CommonMstData>;
                        if (Pcmd != null)
                        {
                            FTransDynamicData rowData = cb.DataContext as FTransDynamicData;

                            Pcmd = GetComboBoxList(rowData, Pcmd, columnData);

                            cb.ItemsSource = Pcmd;
                            if (rowData != null)
                            {

                                FTransValuesData tranVals = rowData.GetValue(columnData.ColumnName);
                                if (tranVals != null && tranVals.Element == null)
                                    tranVals.Element = sender;
                                CommonMstData Pdata = rowData.GetCMDTValue(columnData.ColumnName);
                                if (Pdata.Id > 0)
                                {
                                    List<CommonMstData> selData = Pcmd.Where(x => x.Id.Equals(Pdata.Id)).ToList();
                                    if (selData != null && selData.Count() > 0)
                                        rowData.AssignKeyValue(columnData.ColumnName, selData[0]);
                                    else
                                        rowData.AssignKeyValue(columnData.ColumnName, Pdata);
                                }
                            }
                        }
                    }
                    e.Handled = true;
                }
            }
            else if (sender is LookUpEdit)
            {
                // A LookUpEdit bound to a row only triggers ComboBoxLoadedProcess. Its list is not
                // touched here.
                LookUpEdit lk = sender as LookUpEdit;
                if (lk != null && lk.DataContext != null && lk.DataContext is FTransDynamicData)
                {
                    TransColumnPropertiesData columnData = lk.Tag as TransColumnPropertiesData;
                    if (lk.Tag != null && lk.Tag is TransColumnPropertiesData)
                    {
                        List<CommonMstData> Pcmd = new List<CommonMstData>();
                        _iTransConftrols.ComboBoxLoadedProcess(sender, columnData, lk.DataContext as FTransDynamicData);
                    }
                }
                // The event is marked handled for every LookUpEdit, whether or not the callback
                // ran.
                e.Handled = true;
            }

        }
        /// <summary>
        /// Merges freshly loaded master items into comboList and makes sure the row's current value
        /// is present. It returns comboList unchanged when rowData is null. comboList must not be
        /// null.
        /// </summary>
        public List<CommonMstData> GetComboBoxList(FTransDynamicData rowData, List<CommonMstData> comboList, TransColumnPropertiesData columnData)
        {
            if (rowData != null)
            {
                // An empty list is replaced by a new one. Otherwise new items are appended, with
                // duplicates judged by Id only. Example: existing Ids {3, 5} and loaded {5, 7}
                // give {3, 5, 7}.
                if (comboList.Count == 0)
                    comboList = this.GetComboList(rowData, columnData);
                else
                {
                    List<CommonMstData> cmbLst = GetComboList(rowData, columnData);
                    for (int i = 0; i < cmbLst.Count; i++)
                    {
                        List<CommonMstData> selData = comboList.Where(x => x.Id.Equals(cmbLst[i].Id)).ToList();
                        if (selData != null && selData.Count == 0)
                            comboList.Add(cmbLst[i]);
                    }
                }
                // The current value is matched by Id. A match rebinds the row to the list's
                // object, and a miss with a positive Id appends the value. A value with Id 0 or
                // less that matches nothing is left out.
                CommonMstData Pdata = rowData.GetCMDTValue(columnData.ColumnName);

                List<CommonMstData> selData2 = comboList.Where(x => x.Id.Equals(Pdata.Id)).ToList();
                if (selData2 != null && selData2.Count() > 0)
                    rowData.WithoutOldTValueAssignKeyValue(columnData.ColumnName, selData2[0]);
                else if (selData2 != null && selData2.Count() == 0 && Pdata.Id > 0)
                    comboList.Add(Pdata);
            }
            return comboList;
        }

        /// <summary>
        /// Loads the master list for a column, narrowing by the row's branch or location when the
        /// column depends on one. Location columns pass a branch Id and bin columns pass a location
        /// Id, and all others pass 0 for both.
        /// </summary>
        private List<CommonMstData> GetComboList(FTransDynamicData rowData, TransColumnPropertiesData columnData)
        {
            List<CommonMstData> lstCommonMstData = new List<CommonMstData>();
            // LocationId and Location both read the Branch column, while ToLocationId reads
            // ToBranchId.
            long branchId = 0;
            if (columnData.ColumnName.Equals(FCols.LocationId.ToString()))
                branchId = rowData.GetCMDTValue(FCols.Branch.ToString()).Id;
            else if (columnData.ColumnName.Equals(FCols.Location.ToString()))
                branchId = rowData.GetCMDTValue(FCols.Branch.ToString()).Id;
            else if (columnData.ColumnName.Equals(FCols.ToLocationId.ToString()))
                branchId = rowData.GetCMDTValue(FCols.ToBranchId.ToString()).Id;
            // BinId reads LocationId, StorageBin reads Location and ToBinId reads ToLocationId.
            // HBinId, checked separately below, also reads LocationId.
            long locationId = 0;
            if (columnData.ColumnName.Equals(FCols.BinId.ToString()))
                locationId = rowData.GetCMDTValue(FCols.LocationId.ToString()).Id;
            else if (columnData.ColumnName.Equals(FCols.StorageBin.ToString()))
                locationId = rowData.GetCMDTValue(FCols.Location.ToString()).Id;
            else if (columnData.ColumnName.Equals(FCols.ToBinId.ToString()))
                locationId = rowData.GetCMDTValue(FCols.ToLocationId.ToString()).Id;
            if (columnData.ColumnName.Equals("HBinId"))
                locationId = rowData.GetCMDTValue(FCols.LocationId.ToString()).Id;

            // Without a MstTypeGroup, or for a data type other than the three handled, the result
            // is an empty list.
            if (columnData.MstTypeGroup.Id > 0)
            {
                switch (FDataTypeNames.Meant(columnData.DataType))
                {
                    case ("LookUpCombo"):
                    case ("Combo"):
                        {
                            GetMstListHelper mstList = new GetMstListHelper();
                            lstCommonMstData = mstList.GetComboBoxesList(columnData.MstTypeGroup.Id, columnData, branchId, locationId);
                            break;
                        }
                    case ("ComboCheckBox"):
                        {
                            // Unless NotRequiredAll is set, a ComboCheckBox list starts with an
                            // entry having Id 1 and name "All", ahead of the loaded items.
                            if (!columnData.NotRequiredAll)
                            {
                                CommonMstData cbone = new CommonMstData(1, "All");
                                lstCommonMstData.Add(cbone);
                            }
                            GetMstListHelper mstList = new GetMstListHelper();
                            lstCommonMstData.AddRange(mstList.GetComboBoxesList(columnData.MstTypeGroup.Id, columnData, branchId, locationId));
                            break;
                        }
                }
            }
            return lstCommonMstData;
        }

        /// <summary>
        /// Reports whether a cell's value should count as changed for selection-change processing.
        /// A missing column, row or value entry counts as changed. A null value is filled with its
        /// default and also counts as changed. Otherwise the IsValueModified flag is returned and
        /// left untouched.
        /// </summary>
        public bool CheckColumnValueWithOldValueForComboSelectionChanged(TransColumnPropertiesData colData, FTransDynamicData rowData)
        {
            if (colData != null && rowData != null)
            {
                FTransValuesData val = rowData.GetValue(colData.ColumnName);
                if (val != null)
                {
                    if (val.TValue != null)
                    {
                        if (val.IsValueModified)
                            return true;
                        return false;
                    }
                    else
                    {
                        FIDevExpHelper helper = new FIDevExpHelper();
                        // The default from SetDefaultValue is stored into the row, so a later call
                        // sees a non-null value and goes by the flag.
                        val.TValue = helper.SetDefaultValue(val);
                    }
                }
                return true;
            }
            else
                return true;
        }
        /// <summary>
        /// Change test for body combos that compares values instead of using the flag. It returns
        /// true only when TValue differs from OldTValue by Equals, and true as well for missing
        /// inputs or a null value, which is first replaced by its default.
        /// </summary>
        public bool CheckColumnValueWithOldValueforbodycombo(TransColumnPropertiesData colData, FTransDynamicData rowData)
        {
            if (colData != null && rowData != null)
            {
                FTransValuesData val = rowData.GetValue(colData.ColumnName);
                if (val != null)
                {

                    if (val.TValue != null)
                    {
                        // The inner null test cannot be true inside this branch. The result is
                        // simply !TValue.Equals(OldTValue). For example, an unchanged selection
                        // returns false.
                        return (val.TValue == null) ? false : val.TValue.Equals(val.OldTValue) ? false : true;
                    }
                    else
                    {
                        FIDevExpHelper helper = new FIDevExpHelper();
                        val.TValue = helper.SetDefaultValue(val);
                    }
                }
                return true;
            }
            else
                return true;
        }
        /// <summary>
        /// The flag-consuming change test used by most handlers. With a non-null value it returns
        /// IsValueModified and resets it to false. Two calls after one edit therefore return true
        /// and then false.
        /// </summary>
        public bool CheckColumnValueWithOldValue(TransColumnPropertiesData colData, FTransDynamicData rowData)
        {
            if (colData != null && rowData != null)
            {
                FTransValuesData val = rowData.GetValue(colData.ColumnName);
                if (val != null)
                {
                    if (val.TValue != null)
                    {
                        if (val.IsValueModified)
                        {
                            // Resetting the flag here is what stops a change from being processed
                            // again on the next event for the same cell.
                            val.IsValueModified = false;
                            return true;
                        }
                        return false;
                    }
                    else
                    {
                        // A null value is replaced by its type default, and the call counts as a
                        // change so the first event on an empty cell is always forwarded.
                        FIDevExpHelper helper = new FIDevExpHelper();
                        val.TValue = helper.SetDefaultValue(val);
                    }
                }
                return true;
            }
            else
                return true;
        }

        #region TransactionEvents

        #region Text box events

        /// <summary>
        /// Forwards PreviewKeyDown from text boxes, combos, TextEdits and grids to
        /// TextBoxPreviewKeyDown, with the column from the Tag (or the grid's current column) and
        /// the row from the DataContext (or the grid's current item).
        /// </summary>
        public void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (sender is TextBox)
                {
                    TextBox txtBox = sender as TextBox; //getting source control
                    if (txtBox != null && txtBox.Tag != null && _iTransConftrols != null)
                    {
                        FTransDynamicData rowData = txtBox.DataContext as FTransDynamicData; //getting rowdata from source control
                        _iTransConftrols.TextBoxPreviewKeyDown(txtBox, txtBox.Tag as TransColumnPropertiesData, rowData, e);
                    }
                }
                else if (sender is ComboBox)
                {
                    ComboBox cb = sender as ComboBox;
                    if (cb != null && cb.Tag != null && _iTransConftrols != null)
                    {
                        FTransDynamicData rowData = cb.DataContext as FTransDynamicData;
                        _iTransConftrols.TextBoxPreviewKeyDown(cb, cb.Tag as TransColumnPropertiesData, rowData, e);
                    }
                }
                else if (sender is TextEdit)
                {
                    TextEdit txtBox = sender as TextEdit;
                    if (txtBox != null && txtBox.Tag != null && _iTransConftrols != null)
                    {
                        FTransDynamicData rowData = txtBox.DataContext as FTransDynamicData;
                        _iTransConftrols.TextBoxPreviewKeyDown(txtBox, txtBox.Tag as TransColumnPropertiesData, rowData, e);
                    }
                }
                else if (sender is GridControl)
                {
                    GridControl gridControl = sender as GridControl;
                    if (gridControl != null && gridControl.CurrentColumn != null && gridControl.CurrentColumn.Tag != null && _iTransConftrols != null)
                    {
                        FTransDynamicData rowData = gridControl.CurrentItem as FTransDynamicData;
                        _iTransConftrols.TextBoxPreviewKeyDown(gridControl, gridControl.CurrentColumn.Tag as TransColumnPropertiesData, rowData, e);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, a failure here is shown to the user as the full
                // exception text.
                MessageBox.Show(ex.ToString());
            }
        }



        /// <summary>
        /// Enter moves focus to the next element through KeyDownEventsHelper. Other keys are
        /// ignored.
        /// </summary>
        public void txt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Return))
            {
                KeyDownEventsHelper helper = new KeyDownEventsHelper();
                helper.MoveToNextUIElement(e);
            }
        }

        #endregion

        #region Button events

        /// <summary>
        /// Forwards a button click to ButtonProcess with the column from the Tag. When the
        /// DataContext is not the row itself, FIDevExpHelper derives the row from it.
        /// </summary>
        public void btn_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button)
            {
                Button cb = sender as Button; //getting source control
                if (cb != null && _iTransConftrols != null)
                {
                    FTransDynamicData rowData = cb.DataContext as FTransDynamicData; //getting rowdata from source control
                    // Inside a DevExpress grid the button's DataContext is cell data rather than
                    // the row, hence the helper lookup.
                    if (rowData == null)
                    {
                        FIDevExpHelper helper = new FIDevExpHelper();
                        rowData = helper.GetDevExpRowDataInButtonClick(cb.DataContext);
                    }
                    _iTransConftrols.ButtonProcess(sender, cb.Tag as TransColumnPropertiesData, rowData);
                }
            }
            else if (sender is SimpleButton)
            {
                Button btn = sender as Button;
                if (btn != null && _iTransConftrols != null)
                {
                    FTransDynamicData rowData = btn.DataContext as FTransDynamicData;
                    if (rowData == null)
                    {
                        FIDevExpHelper helper = new FIDevExpHelper();
                        rowData = helper.GetDevExpRowDataInButtonClick(btn.DataContext);
                    }
                    _iTransConftrols.ButtonProcess(sender, btn.Tag as TransColumnPropertiesData, rowData);
                }
            }
            else if (sender is ButtonEdit)
            {
                // For a ButtonEdit the row is only taken from the DataContext, so a grid-hosted
                // ButtonEdit passes a null row.
                ButtonEdit cb = sender as ButtonEdit;
                if (cb != null && _iTransConftrols != null)
                {
                    FTransDynamicData rowData = cb.DataContext as FTransDynamicData;
                    _iTransConftrols.ButtonProcess(sender, cb.Tag as TransColumnPropertiesData, rowData);
                }
            }
        }

        #endregion
        #endregion

        #region Methods

        #region CustomCombo
        /// <summary>
        /// Method to get column data from custom combobox
        /// </summary>
        /// <param name="cb"></param>
        /// <returns></returns>
        private TransColumnPropertiesData GetColData(ComboBoxEdit cb)
        {
            // Returns the grid column's Tag as column data when the editor's DataContext is an
            // EditGridCellData. It returns null otherwise, and also when the Tag is some other
            // type.
            if (cb.DataContext != null)
            {
                EditGridCellData gridCellData = cb.DataContext as EditGridCellData;
                if (gridCellData != null && gridCellData.Column != null && gridCellData.Column.Tag != null)
                    return gridCellData.Column.Tag as TransColumnPropertiesData;
            }
            return null;
        }
        #region Combo box data loading methods

        /// <summary>
        /// Chooses the search source for typed combo text. Branch groups are filtered in memory,
        /// other groups use the master-table queries, and columns with a ComboLoadingQuery run that
        /// query with placeholders filled. It returns an empty list when none applies.
        /// </summary>
        public List<CommonMstData> GetComboboxListByTypeId(TransColumnPropertiesData colData, string text, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            // Branches are taken from the user's branch list and compared case-insensitively.
            // "nor" matches "North" by prefix, and with AdvMasterFiltering it also matches
            // "Lenore" by substring.
            if (colData.MstTypeGroup.Id.Equals((int)MstTypeId.Branches))
            {
                GetMstListHelper helper = new GetMstListHelper();
                List<CommonMstData> list = helper.GetUserWiseBranchesListInCommonMstDataFormat();
                if (LoginUserOptions.AdvMasterFiltering == true)
                    return list.Where(x => x.Name.ToLower().Contains(text.ToLower())).ToList();
                else
                    return list.Where(x => x.Name.ToLower().StartsWith(text.ToLower())).ToList();
            }
            else if (colData.MstTypeGroup.Id > 0)
                return this.GetMstListByName(colData, text);
            else if (!string.IsNullOrEmpty(colData.ComboLoadingQuery))
            {
                // Here the % wildcards are added to the text itself, because ComboLoadingQuery
                // decides where @@#MstName@@# appears. Example: "ab" becomes "ab%", or "%ab%" with
                // AdvMasterFiltering.
                if (text.Contains("'") == true)
                    text = text.Replace("'", "''");
                text = text + "%";
                if (LoginUserOptions.AdvMasterFiltering == true)
                    text = "%" + text;
                string query = ReplaceQueryWithValues(colData.ComboLoadingQuery, headerData, rowData, text);
                return GetMstList(query);
            }
            return new List<CommonMstData>();
        }

        /// <summary>
        /// Runs the query and maps each row to CommonMstData. The result must contain MstId, Name,
        /// Code, Description and TypeId columns. No rows or a null table give an empty list.
        /// </summary>
        public List<CommonMstData> GetMstList(string query)
        {
            GetDataBaseResultHelper helper = new GetDataBaseResultHelper();
            List<CommonMstData> lstCommonMstData = new List<CommonMstData>();
            // query is already a string, so ToString() returns the same text.
            DataTable dt = helper.GetDataTableByQuery(query.ToString());
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; dt.Rows.Count > i; i++)
                {
                    CommonMstData commonMstData = new CommonMstData();
                    // MstId is read into Id, and TypeId is parsed from its string form, so a
                    // non-numeric TypeId would throw.
                    commonMstData.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                    commonMstData.Name = dt.Rows[i]["Name"].ToString();
                    commonMstData.Code = dt.Rows[i]["Code"].ToString();
                    commonMstData.Description = dt.Rows[i]["Description"].ToString();
                    commonMstData.TypeId = Convert.ToInt32(dt.Rows[i]["TypeId"].ToString());
                    lstCommonMstData.Add(commonMstData);
                }
            }
            return lstCommonMstData;
        }
        #endregion
        #region Replace string values with column values in a loaded query
        /// <summary>
        /// Method to ReplaceQueryWirhValues based on the column values on grid rows
        /// </summary>
        /// <param name="query"></param>
        /// <param name="rowData"></param>
        /// <returns></returns>
        private string ReplaceQueryWithValues(string query, FTransDynamicData headerData, FTransDynamicData rowData, string searchText)
        {
            if (!string.IsNullOrEmpty(query))
            {
                // Splitting on the delimiter yields both token names and the SQL text between
                // them. A piece is treated as a token only if the query still contains it wrapped
                // in delimiters.
                string[] strLst = System.Text.RegularExpressions.Regex.Split(query, "@@#");
                if (strLst != null && strLst.Count() > 0)
                {
                    foreach (string str in strLst)
                    {
                        // The check runs against the query as already modified, so a token
                        // replaced earlier in the loop is skipped if it repeats.
                        if (query.Contains("@@#" + str + "@@#"))
                        {
                            // MstName takes the search text as given, already quote-escaped and
                            // wildcarded by the caller. Example: "where Name like '@@#MstName@@#'"
                            // with "ab%" becomes "where Name like 'ab%'".
                            if (str.Equals(FCols.MstName.ToString()))
                                query = query.Replace("@@#" + str + "@@#", searchText).Trim();
                            else
                            {
                                // Other tokens are column names. The row is searched first and the
                                // header after it, so a body column hides a header column with the
                                // same name.
                                FTransValuesData tVals = null;
                                if (rowData != null)
                                    tVals = rowData.GetValue(str);
                                if (tVals == null && headerData != null)
                                    tVals = headerData.GetValue(str);
                                // A token naming no known column is replaced by an empty string.
                                if (tVals != null)
                                {
                                    switch (FDataTypeNames.Meant(tVals.DataType))
                                    {
                                        case ("LookUpCombo"):
                                        case ("Combo"):
                                        case ("CustomCombo"):
                                        case ("ComboString"):
                                        case ("VoucherString"):
                                        case ("ImportString"):
                                            // Master-data values become their Id, and an empty
                                            // value becomes "0". Example: a Branch value with Id
                                            // 12 turns "@@#Branch@@#" into "12". A value that is
                                            // not a CommonMstData leaves the token unreplaced.
                                            if (tVals.TValue != null)
                                            {
                                                CommonMstData Pcmd = tVals.TValue as CommonMstData;
                                                if (Pcmd != null)
                                                    query = query.Replace("@@#" + str + "@@#", Pcmd.Id.ToString()).Trim();
                                                else
                                                    continue;
                                            }
                                            else
                                                query = query.Replace("@@#" + str + "@@#", "0").Trim();
                                            break;
                                        case ("Decimal"):
                                        case ("Amount"):
                                        case ("Rate"):
                                        case ("Qty"):
                                            // Numeric types go through GetValuesOfDict converters,
                                            // so the SQL receives the converter's result formatted
                                            // by ToString.
                                            query = query.Replace("@@#" + str + "@@#", new GetValuesOfDict().GetDecimalResultOfMember(tVals.TValue).ToString()).Trim();
                                            break;
                                        case ("Int"):
                                            query = query.Replace("@@#" + str + "@@#", new GetValuesOfDict().GetIntResultOfMember(tVals.TValue).ToString());
                                            break;
                                        case ("Long"):
                                            query = query.Replace("@@#" + str + "@@#", new GetValuesOfDict().GetLongValue(tVals.TValue).ToString());
                                            break;
                                        case ("Date"):
                                            // Dates are inserted by DateTime.ToString, so their
                                            // text follows the current culture's format.
                                            query = query.Replace("@@#" + str + "@@#", new GetValuesOfDict().GetDateTimeValue(tVals.TValue).ToString());
                                            break;
                                        default:
                                            // Any other type inserts the raw value's text with
                                            // single quotes doubled. This assumes a non-null
                                            // TValue.
                                            query = query.Replace("@@#" + str + "@@#", tVals.TValue.ToString().Replace("'", "''"));
                                            break;
                                    }
                                }
                                else
                                    query = query.Replace("@@#" + str + "@@#", string.Empty);
                            }
                        }
                    }
                }
            }
            return query;
        }

        #endregion
        #region preview txt change event
        /// <summary>
        /// Runs a master search while the user types in a body custom combo. PreviewTextInput fires
        /// before the character reaches the text box, so the search text is rebuilt from the box's
        /// text, the caret position and the new character. New results are appended to the view
        /// model's item collection for the column.
        /// </summary>
        public void BodyCustomComboPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                ComboBoxEdit combo = sender as ComboBoxEdit;
                if (combo != null)
                {
                    ObservableCollection<CommonMstData> cmbitems = null;
                    TransColumnPropertiesData columnData = null;
                    if (combo.Tag != null && combo.Tag is TransColumnPropertiesData)
                        columnData = combo.Tag as TransColumnPropertiesData;
                    // The Tag holds either column data or the grid view model. In the view-model
                    // case the column comes from the grid cell instead.
                    if (columnData == null)
                        columnData = GetColData(combo);
                    FIAdvGridControlViewModel _iParent = null;
                    // The item collection is the per-column entry in the view model's
                    // ComboItemsList, keyed by column name. When no entry exists, cmbitems stays
                    // null and results are discarded.
                    if (combo.Tag != null && combo.Tag is FIAdvGridControlViewModel)
                    {
                        _iParent = combo.Tag as FIAdvGridControlViewModel;
                        if (_iParent != null && _iParent.ComboItemsList != null && _iParent.ComboItemsList.Count > 0)
                        {
                            if (_iParent.ComboItemsList.ContainsKey(columnData.ColumnName))
                                cmbitems = _iParent.ComboItemsList[columnData.ColumnName];
                        }
                    }

                    // Enter ("\r") triggers no search.
                    if (e.Text != "\r")
                    {
                        string text = string.Empty;
                        text += e.Text;
                        // The DevExpress editor's inner TextBox is located in the visual tree to
                        // read its current text and caret.
                        TextBox tbx = TellaDex.Helpers.DataGridHelper.GetVisualChild<TextBox>(combo);
                        if (tbx != null)
                        {
                            if (!string.IsNullOrEmpty(e.Text))
                            {
                                string t1 = tbx.Text;
                                string t2 = text.Remove(text.Length - 1);
                                int sel_pos = tbx.SelectionStart;
                                // t2 is the typed text minus its last character. For a single
                                // character it matches t1 only when the box is still empty, and
                                // then the search uses just that character.
                                if (t2.ToString() == t1)
                                {

                                    var sList = GetComboboxListByTypeId(columnData, text, _iParent._ParentGC.configDataForFocus._headerData, null);

                                    foreach (var rowdata in sList)
                                    {
                                        if (cmbitems != null)
                                        {
                                            List<CommonMstData> lst = cmbitems.ToList().Where(x => x.Id.Equals(rowdata.Id)).ToList();
                                            if (lst != null && lst.Count == 0)
                                            {
                                                // Results are appended only if their Id is not
                                                // already present. The record's Id is copied into
                                                // both Id and MstId.
                                                cmbitems.Add(new CommonMstData
                                                {
                                                    Id = rowdata.Id,
                                                    MstId = rowdata.Id,
                                                    Name = rowdata.Name,
                                                    Alias = rowdata.Alias,
                                                    TypeId = rowdata.TypeId,
                                                });
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    text = string.Empty;
                                    // With the caret inside the text, everything after the caret
                                    // is dropped. Example: box "abd", caret at 2, typed "c" gives
                                    // the search "abc".
                                    if (sel_pos < t1.Length)
                                    {
                                        string t3 = t1.Remove(sel_pos);
                                        var sList = GetComboboxListByTypeId(columnData, t3+ e.Text, _iParent._ParentGC.configDataForFocus._headerData, null);
                                        
                                        foreach (var rowdata in sList)
                                        {
                                            if (cmbitems != null)
                                            {
                                                List<CommonMstData> lst = cmbitems.ToList().Where(x => x.Id.Equals(rowdata.Id)).ToList();
                                                if (lst != null && lst.Count == 0)
                                                {
                                                    cmbitems.Add(new CommonMstData
                                                    {
                                                        Id = rowdata.Id,
                                                        MstId = rowdata.Id,
                                                        Name = rowdata.Name,
                                                        Alias = rowdata.Alias,
                                                        TypeId = rowdata.TypeId,
                                                    });
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With the caret at the end, the typed character is
                                        // appended to the whole text. Example: box "ab" plus "c"
                                        // gives "abc". A selection is not taken into account here.
                                        var sList = GetComboboxListByTypeId(columnData, t1 + e.Text, _iParent._ParentGC.configDataForFocus._headerData, null);

                                        foreach (var rowdata in sList)
                                        {
                                            if (cmbitems != null)
                                            {
                                                List<CommonMstData> lst = cmbitems.ToList().Where(x => x.Id.Equals(rowdata.Id)).ToList();
                                                if (lst != null && lst.Count == 0)
                                                {
                                                    cmbitems.Add(new CommonMstData
                                                    {
                                                        Id = rowdata.Id,
                                                        MstId = rowdata.Id,
                                                        Name = rowdata.Name,
                                                        Alias = rowdata.Alias,
                                                        TypeId = rowdata.TypeId,
                                                    });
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
            catch
            {
            }
        }

        /// <summary>
        /// Re-runs the search when the key with numeric value 2 is pressed, using the box text as
        /// it will be after the selection is removed. Results are merged into the column's item
        /// collection.
        /// </summary>
        public void BodyCustomComboPreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Key val = e.Key;
                // The key is compared by its numeric enum value, not by a named Key member.
                if (Convert.ToInt32(val).Equals(2))
                {
                    ComboBoxEdit combo = sender as ComboBoxEdit;
                    if (combo != null)
                    {
                        TransColumnPropertiesData columnData = null;
                        if (combo.Tag != null && combo.Tag is TransColumnPropertiesData)
                            columnData = combo.Tag as TransColumnPropertiesData;
                        if (columnData == null)
                            columnData = GetColData(combo);
                        if (columnData != null)
                        {
                            FIAdvGridControlViewModel _iParent = null;
                            ObservableCollection<CommonMstData> cmbitems = null;
                            if (combo.Tag != null && combo.Tag is FIAdvGridControlViewModel)
                            {
                                _iParent = combo.Tag as FIAdvGridControlViewModel;
                                if (_iParent != null && _iParent.ComboItemsList != null && _iParent.ComboItemsList.Count > 0)
                                {
                                    if (_iParent.ComboItemsList.ContainsKey(columnData.ColumnName))
                                        cmbitems = _iParent.ComboItemsList[columnData.ColumnName];
                                }
                            }
                            TextBox tbx = TellaDex.Helpers.DataGridHelper.GetVisualChild<TextBox>(combo);
                            if (tbx != null)
                            {

                                string text = tbx.Text;
                                int sel_pos = tbx.SelectionStart;
                                // When text is selected, everything from the selection start on is
                                // dropped. Example: "abcd" with "cd" selected (start 2) searches
                                // "ab", and a selection starting at 0 searches with empty text.
                                if (!string.IsNullOrEmpty(tbx.SelectedText))
                                {
                                    if (sel_pos > 0)
                                        text = text.Remove(sel_pos).ToString();
                                    else
                                        text = string.Empty;
                                }

                                var sList = GetComboboxListByTypeId(columnData, text, _iParent._ParentGC.configDataForFocus._headerData, null);

                                foreach (var rowdata in sList)
                                {
                                    // Unlike the text-input handler, results are merged only into
                                    // a collection that already has items, and Alias is not
                                    // copied.
                                    if (cmbitems != null && cmbitems.Count > 0)
                                    {
                                        List<CommonMstData> lst = cmbitems.ToList().Where(x => x.Id.Equals(rowdata.Id)).ToList();
                                        if (lst != null && lst.Count == 0)
                                        {
                                            cmbitems.Add(new CommonMstData
                                            {
                                                Id = rowdata.Id,
                                                MstId = rowdata.Id,
                                                Name = rowdata.Name,
                                                TypeId = rowdata.TypeId,
                                            });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// On key release, Backspace re-runs the search with the editor's AutoSearchText, which
        /// already reflects the deleted character, and merges new results by Id into the column's
        /// item collection. Other keys do nothing.
        /// </summary>
        public void BodyCustomComboPreviewKeyUP(object sender, KeyEventArgs e)
        {
            try
            {
                ComboBoxEdit cb = sender as ComboBoxEdit;
                if (cb != null)
                {
                    TransColumnPropertiesData columnData = null;
                    if (cb.Tag != null && cb.Tag is TransColumnPropertiesData)
                        columnData = cb.Tag as TransColumnPropertiesData;
                    if (columnData == null)
                        columnData = GetColData(cb);
                    switch (e.Key)
                    {
                        case Key.Back:
                            {
                                FIAdvGridControlViewModel _iParent = null;
                                ObservableCollection<CommonMstData> cmbitems = null;
                                if (cb.Tag != null && cb.Tag is FIAdvGridControlViewModel)
                                {
                                    _iParent = cb.Tag as FIAdvGridControlViewModel;
                                    if (_iParent != null && _iParent.ComboItemsList != null && _iParent.ComboItemsList.Count > 0)
                                    {
                                        if (_iParent.ComboItemsList.ContainsKey(columnData.ColumnName))
                                            cmbitems = _iParent.ComboItemsList[columnData.ColumnName];
                                    }
                                }

                                // The search uses the grid's header data for placeholder values
                                // and no body row, so ComboLoadingQuery tokens are resolved from
                                // header columns only.
                                var sList = GetComboboxListByTypeId(columnData, cb.AutoSearchText, _iParent._ParentGC.configDataForFocus._headerData, null);

                                foreach (var rowdata in sList)
                                {
                                    if (cmbitems != null && cmbitems.Count > 0)
                                    {
                                        List<CommonMstData> lst = cmbitems.ToList().Where(x => x.Id.Equals(rowdata.Id)).ToList();
                                        if (lst != null && lst.Count == 0)
                                        {
                                            cmbitems.Add(new CommonMstData
                                            {
                                                Id = rowdata.Id,
                                                MstId = rowdata.Id,
                                                Name = rowdata.Name,
                                                TypeId = rowdata.TypeId,
                                            });
                                        }
                                    }
                                }
                                break;
                            }
                    }
                }
            }
            catch
            {
            }

        }
        #endregion
        #endregion

        #endregion
        #endregion
    }
}
