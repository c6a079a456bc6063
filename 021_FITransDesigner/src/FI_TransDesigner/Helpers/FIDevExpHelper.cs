/*
 * Lets transaction form code read and change a body grid held in a BFD, which is either a standard
 * grid reached through dgBody or a TransDevExpGridControl reached through DevExpGC, with
 * bfd.DevExpGrid choosing the branch in many methods. Rows live in _bodyDataSource or
 * _viewModel.Source, and per-column combo lists live in _viewModel.ComboItemsList. Rows removed
 * while a saved transaction is edited (editTransId above zero, RNo above zero) are collected in
 * deletedRowsList, and totals are recomputed through UpdateTotalSummary or UpdateSummaryData after
 * rows change. Combo items come from given lists or are looked up by id through master helpers and
 * direct queries; other methods set column read-only state, visibility, focus and context menus.
 */
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using TellaDex;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using Constants = CalveRel.Constants;
using FI_SessionLib.Constants;
using GarbeVik.Models;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TouchKeyboard;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ContextMenu = System.Windows.Controls.ContextMenu;
using MenuItem = System.Windows.Controls.MenuItem;
using MouseButtonEventArgs = System.Windows.Input.MouseButtonEventArgs;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// A struct, so each copy carries its own fields: the controls object stored by
    /// RowModifyProcessInDevExpGrid and the menu objects stored by AddContextMenuToDefaultValue
    /// belong to the copy the method ran on. Methods that read no fields work the same on a fresh
    /// default value, as DeleteRowInDevExpGrid does when it creates new FIDevExpHelper() for its
    /// validation check.
    /// </summary>
    public struct FIDevExpHelper//gridcontrol custom methods
    {
        /// <summary>
        /// Set from the object passed to RowModifyProcessInDevExpGrid just before that method uses
        /// it; no other method reads it.
        /// </summary>
        private FI_TransDesigner.Rules.IFControls _iTransConftrols;
        /// <summary>
        /// Used for the confirmation and result dialogs of the row delete methods.
        /// </summary>
        private readonly MSGHelper _msgh;

        /// <summary>
        /// Returns the shortcut text for a column. The Singapore shortcut list from the session is
        /// searched only when the form's menu item is RetailPOSBill and
        /// EnableSingaporeShortcutsInRetailPOS is on; every other case, including a null baseTrans
        /// or FMData, searches fiShortcutsList. The first entry whose ColumnName equals columnName,
        /// compared case-sensitively, is formatted by the overload below. A missing list, no match
        /// or any exception gives an empty string, since the catch leaves keyValue as it was.
        /// </summary>
        public string GetShortCutKey(LandevelBaseTrans baseTrans,string columnName)
        {
            string keyValue = string.Empty;
            try
            {
                if(baseTrans!=null && baseTrans.FMData!=null)
                {
                    // Convert.ToInt32 turns the enum member into its number, which is compared
                    // with the stored menu item id.
                    if (baseTrans.FMData.MenuItemId.Equals(Convert.ToInt32(MenuItemId.RetailPOSBill)))
                    {
                        if (FI_SessionLib.Constants.LoginUserOptions.EnableSingaporeShortcutsInRetailPOS)
                        {
                            // A null or empty Singapore list leaves the key empty; there is no
                            // fallback to the general list in that case.
                            if (FI_SessionLib.Constants.LoginUserSession.fiSIngaporeShortcutsList != null && FI_SessionLib.Constants.LoginUserSession.fiSIngaporeShortcutsList.Count > 0)
                            {
                                // With duplicate column names only the first entry in the list is
                                // used.
                                LandevelShortcutsData data = FI_SessionLib.Constants.LoginUserSession.fiSIngaporeShortcutsList.Where(x => x.ColumnName.Equals(columnName)).FirstOrDefault();
                                if (data != null)
                                {
                                    keyValue = GetShortCutKey(data);
                                }
                            }
                        }
                        else
                        {
                            if (FI_SessionLib.Constants.LoginUserSession.fiShortcutsList != null && FI_SessionLib.Constants.LoginUserSession.fiShortcutsList.Count > 0)
                            {
                                LandevelShortcutsData data = FI_SessionLib.Constants.LoginUserSession.fiShortcutsList.Where(x => x.ColumnName.Equals(columnName)).FirstOrDefault();
                                if (data != null)
                                {
                                    keyValue = GetShortCutKey(data);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (FI_SessionLib.Constants.LoginUserSession.fiShortcutsList != null && FI_SessionLib.Constants.LoginUserSession.fiShortcutsList.Count > 0)
                        {
                            LandevelShortcutsData data = FI_SessionLib.Constants.LoginUserSession.fiShortcutsList.Where(x => x.ColumnName.Equals(columnName)).FirstOrDefault();
                            if (data != null)
                            {
                                keyValue = GetShortCutKey(data);
                            }
                        }
                    }
                }
                else
                {
                    if (FI_SessionLib.Constants.LoginUserSession.fiShortcutsList != null && FI_SessionLib.Constants.LoginUserSession.fiShortcutsList.Count > 0)
                    {
                        LandevelShortcutsData data = FI_SessionLib.Constants.LoginUserSession.fiShortcutsList.Where(x => x.ColumnName.Equals(columnName)).FirstOrDefault();
                        if (data != null)
                        {
                            keyValue = GetShortCutKey(data);
                        }
                    }
                }

            }
            catch (Exception)
            {

            }
            return keyValue;
        }

        /// <summary>
        /// Builds the key text: "Alt" and then "Ctrl" are appended when flagged, and "+" plus
        /// KeyValue follow only when some modifier was written. Example: Alt only with KeyValue F2
        /// gives "Alt+F2"; both flags give "AltCtrl+F2", with no separator between the two
        /// modifiers; no flags give just "F2". data must not be null, since its flags are read
        /// directly.
        /// </summary>
        public string GetShortCutKey(LandevelShortcutsData data)
        {
            string keystring = string.Empty;
            if (data.IsAltKeyDown)
            {
                keystring = keystring + "Alt";
            }
            if (data.IsCtrlKeyDown)
            {
                keystring = keystring + "Ctrl";
            }
            if (!string.IsNullOrEmpty(keystring))
            {
                keystring = keystring + "+" + data.KeyValue;
            }
            else
            {
                keystring = data.KeyValue;
            }
            return keystring;
        }

        /// <summary>
        /// Counts body rows. For the standard grid a nonzero RequiredDefaultRow means one row of
        /// the source is the default row, so it is left out: five rows with a default row give 4,
        /// five without give 5. For the DevExpress grid every row of the view model source is
        /// counted, default row included, and 0 comes back when the grid is missing, of another
        /// type or has no view model.
        /// </summary>
        public int GetRowsCountOfBody(BFD bfd)
        {
            if (!bfd.DevExpGrid)
            {
                if (bfd.RequiredDefaultRow == 0)
                {
                    return bfd.dgBody._bodyDataSource.Count();
                }
                else
                {
                    return bfd.dgBody._bodyDataSource.Count() - 1;
                }
            }
            else
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        if (gc._viewModel != null)
                        {
                            return gc._viewModel.Source.Count();
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
                return 0;
            }
        }
        /// <summary>
        /// Fills a WPF ComboBox or a DevExpress ComboBoxEdit with comboList and selects the first
        /// item whose Id equals id; any other element type, or a null element, is ignored. With id
        /// of zero or less this method selects nothing. comboList must not be null when id is
        /// positive, since it is filtered with LINQ.
        /// </summary>
        public void AssignItemssourceToComboBox(object element, List<CommonMstData> comboList, long id)
        {
            if (element != null)
            {
                System.Windows.Controls.ComboBox cb = element as System.Windows.Controls.ComboBox;
                if (cb != null)
                {
                    if (cb != null)
                    {
                        // The list is assigned before the matching item is selected; ids of zero
                        // or less leave the selection unchanged.
                        cb.ItemsSource = comboList;
                        if (id > 0)
                        {
                            // Only the first item with the matching Id is selected; further items
                            // with the same Id, such as tagged copies, are ignored.
                            List<CommonMstData> tempList = comboList.Where(x => x.Id.Equals(id)).ToList();
                            if (tempList != null && tempList.Count() > 0)
                            {                              
                                cb.SelectedItem = tempList[0];
                            }
                        }
                    }
                }
                else
                {
                    // Reached only when the element is not a WPF ComboBox.
                    DevExpress.Xpf.Editors.ComboBoxEdit _cb = element as DevExpress.Xpf.Editors.ComboBoxEdit;
                    if (_cb != null)
                    {
                        if (_cb != null)
                        {
                            if (id > 0)
                            {
                                List<CommonMstData> tempList = comboList.Where(x => x.Id.Equals(id)).ToList();
                                if (tempList != null && tempList.Count() > 0)
                                {
                                    _cb.SelectedItem = tempList[0];
                                }
                            }
                            _cb.ItemsSource = comboList;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the value holder for one column from its configuration, the editor element and
        /// the controls interface. CommonMst uses a nested object initializer, which sets Id and
        /// Name on the instance the FTransValuesData constructor already created instead of
        /// creating one, so that constructor must supply it. InboundColParameters is copied into a
        /// new list, or left null when absent, and data.Address becomes TabName. MstTypeGroup.Id
        /// goes through Convert.ToInt32, which throws OverflowException for a value outside the int
        /// range.
        /// </summary>
        public FTransValuesData GetFTValuesData(TransColumnPropertiesData data,object element, IFControls iTransConftrols)
        {
            FTransValuesData FTValuesData = new FTransValuesData()
            {
                DataType = data.DataType,
                isRequired = data.IsRequired,
                CommonMst = { Id = data.CommonMst.Id, Name = data.CommonMst.Name },
                MstTypeGroup = Convert.ToInt32(data.MstTypeGroup.Id),
                Element = element,
                InboundColFunParameters = data.InboundColParameters?.ToList(),
                InboundColFunCode = data.InboundColCode,
                InboundColFunName = data.InboundColFunName,
                TabName = data.Address,
                IFControls = iTransConftrols,
                CustomDataType = data.CustomDataType,
            };
            return FTValuesData;
        }
        /// <summary>
        /// Returns the per-column value dictionary of the body. For the DevExpress grid it first
        /// walks the columns whose Settings are MstString, ComboString or VoucherString; for each
        /// with a TransColumnPropertiesData tag and an entry in _bodyDict, a missing column Element
        /// is taken from gc.Columns by field name and then copied into the dictionary entry if that
        /// entry has none. When no grid, dgBody or view model is found, a new empty dictionary is
        /// returned that belongs to no grid, so writes to it are lost.
        /// </summary>
        public Dictionary<string, FTransValuesData> GetBodyDict(BFD bfd)
        {
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null)
                {
                    return bfd.dgBody._bodyDict;
                }
            }
            else
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        if (gc != null)
                        {
                            if (gc._viewModel != null)
                            {
                                // Settings is compared through ToString with the enum names of the
                                // three data types, so any other column type is left out of the
                                // element fill.
                                List<FIGridColumn> buttoncolums = gc._viewModel.Columns.Where(x => x.Settings.ToString().Equals(FDataTypes.MstString.ToString()) || x.Settings.ToString().Equals(FDataTypes.ComboString.ToString()) || x.Settings.ToString().Equals(FDataTypes.VoucherString.ToString())).ToList();
                                if (buttoncolums != null && buttoncolums.Count > 0)
                                {
                                    foreach (var col in buttoncolums)
                                    {
                                        if (col.Tag != null)
                                        {
                                            TransColumnPropertiesData coldata = col.Tag as TransColumnPropertiesData;
                                            if (coldata != null)
                                            {
                                                if (gc._bodyDict.ContainsKey(coldata.ColumnName))
                                                {
                                                    FTransValuesData tvdata = gc._bodyDict[coldata.ColumnName];
                                                    // Existing elements are never replaced, only missing
                                                    // ones filled, so calling this again changes nothing
                                                    // for columns already done.
                                                    if (coldata.Element == null)
                                                    {
                                                        var buttoncell = gc.Columns[col.FieldName];
                                                        if (buttoncell != null)
                                                        {
                                                            coldata.Element = buttoncell;
                                                        }
                                                    }

                                                    if (tvdata.Element == null)
                                                    {
                                                        tvdata.Element = coldata.Element;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                return gc._bodyDict;
                            }
                        }
                    }
                }
            }
            return new Dictionary<string, FTransValuesData>();
        }
        /// <summary>
        /// Makes sure the combo list of column colName holds an item for mstId. Nothing happens
        /// when mstId is zero or less, when the grid or view model is missing, or when
        /// ComboItemsList is empty or has no key colName. A missing item is built with Id and MstId
        /// set to mstId, filled by GetBatchIdsData for batch ids or GetMstNameandTypeIdById
        /// otherwise, tagged when tag is non-empty and appended. An item already present only has
        /// its Tag replaced.
        /// </summary>
        public void AddComboItemToComboBoxList(BFD bfd,long mstId, string colName,string tag = null, long typeId = 0)
        {
            if (mstId > 0)
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        if (gc != null)
                        {
                            // ContainsKey is checked before the indexer below, which would
                            // otherwise throw KeyNotFoundException; a column whose list was never
                            // created is therefore never given one by this method.
                            if (gc._viewModel != null && gc._viewModel.ComboItemsList != null && gc._viewModel.ComboItemsList.Count > 0 && gc._viewModel.ComboItemsList.ContainsKey(colName))
                            {
                                ObservableCollection<CommonMstData> _source = gc._viewModel.ComboItemsList[colName];
                                if (_source != null && _source.Count > 0)
                                {
                                    List<CommonMstData> tempcmd = _source.Where(x => x.Id.Equals(mstId)).ToList();
                                    if (tempcmd != null && tempcmd.Count == 0)
                                    {
                                        CommonMstData ccmd = new CommonMstData() { Id = mstId,MstId=mstId };
                                        // typeId is compared with the numeric value of the
                                        // BatchIDs type; only that type uses the batch query,
                                        // every other type uses the master lookup.
                                        if (typeId.Equals(Convert.ToInt32(MstTypeId.BatchIDs)))
                                        {
                                            ccmd = GetBatchIdsData(mstId, ccmd);
                                        }
                                        else
                                        {
                                            GetMstListHelper helper = new GetMstListHelper();
                                            ccmd = helper.GetMstNameandTypeIdById(ccmd);
                                        }
                                        if (tag != null && !string.IsNullOrEmpty(tag))
                                        {
                                            ccmd.Tag = tag;
                                        }
                                        // Adding to the ObservableCollection raises a change
                                        // notification, so combo editors bound to it can show the
                                        // new item at once.
                                        _source.Add(ccmd);
                                    }
                                    else if (tempcmd.Count > 0)
                                    {
                                        // Only the first match gets the new tag and no item is
                                        // added, so an id can appear once per column through this
                                        // method; the New variant below behaves differently here.
                                        if (tag != null && !string.IsNullOrEmpty(tag) && tempcmd[0].Id > 0)
                                        {
                                            tempcmd[0].Tag = tag;
                                        }
                                    }
                                }
                                else
                                {
                                    // An existing but empty list is filled the same way as the
                                    // missing-item case, since no duplicate can be present.
                                    CommonMstData ccmd = new CommonMstData() { Id = mstId, MstId = mstId };
                                    if (typeId.Equals(Convert.ToInt32(MstTypeId.BatchIDs)))
                                    {
                                        ccmd = GetBatchIdsData(mstId, ccmd);
                                    }
                                    else
                                    {
                                        GetMstListHelper helper = new GetMstListHelper();
                                        ccmd = helper.GetMstNameandTypeIdById(ccmd);
                                    }
                                    if (tag != null && !string.IsNullOrEmpty(tag))
                                    {
                                        ccmd.Tag = tag;
                                    }
                                    _source.Add(ccmd);
                                }
                            }
                        }
                    }
                }
            }
        }
        //here we are using type of Mst as parameter so that can we avoid fetching extra details while getting details for particluar mstid
        public void AddComboItemToComboBoxListNew(BFD bfd, long mstId, string colName, string tag, long typeId, string mstName)
        {
            // Same as AddComboItemToComboBoxList with two differences. A non-empty mstName is
            // taken as the display name together with typeId, skipping the lookup, while batch ids
            // still use the batch query first. And when the id is already listed, a new tag can
            // add a second item with the same Id: item 12 tagged "R1" plus tag "R2" adds another
            // item 12 tagged "R2", while a second "R1" adds nothing.
            if (mstId > 0)
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        if (gc != null)
                        {
                            if (gc._viewModel != null && gc._viewModel.ComboItemsList != null && gc._viewModel.ComboItemsList.Count > 0 && gc._viewModel.ComboItemsList.ContainsKey(colName))
                            {
                                ObservableCollection<CommonMstData> _source = gc._viewModel.ComboItemsList[colName];
                                if (_source != null && _source.Count > 0)
                                {
                                    List<CommonMstData> tempcmd = _source.Where(x => x.Id.Equals(mstId)).ToList();
                                    if (tempcmd != null && tempcmd.Count == 0)
                                    {
                                        CommonMstData ccmd = new CommonMstData() { Id = mstId, MstId = mstId };
                                        //here we are using type of Mst as parameter so that can we avoid fetching extra details while getting details for particluar mstid
                                        if (typeId.Equals(Convert.ToInt32(MstTypeId.BatchIDs)))
                                        {
                                            ccmd = GetBatchIdsData(mstId, ccmd);
                                        }
                                        else if ((!string.IsNullOrEmpty(mstName)))
                                        {
                                            ccmd.Name = mstName;
                                            ccmd.TypeId = (int)typeId;
                                        }
                                        else
                                        {
                                            GetMstListHelper helper = new GetMstListHelper();
                                            ccmd = helper.GetMstNameandTypeIdById(ccmd);
                                        }

                                        if (tag != null && !string.IsNullOrEmpty(tag))
                                        {
                                            ccmd.Tag = tag;
                                        }
                                        _source.Add(ccmd);
                                    }
                                    else if (tempcmd.Count > 0)
                                    {
                                        if (tag != null && !string.IsNullOrEmpty(tag) && tempcmd[0].Id > 0)
                                        {
                                            // An untagged first match takes the tag instead of a
                                            // copy being added.
                                            if (tempcmd[0].Tag == null)
                                            {
                                                tempcmd[0].Tag = tag;
                                            }
                                            else
                                            {
                                                // Only items with this id are searched for the tag,
                                                // so the same tag on another id does not count as a
                                                // match.
                                                List<CommonMstData> tempList = tempcmd.Where(x => x.Tag != null && x.Tag.ToString().Equals(tag)).ToList();
                                                if (tempList != null && tempList.Count == 0 && tempcmd[0].Id > 0)
                                                {
                                                    // The copy carries only Id, Name, MstId and Tag;
                                                    // Code, TypeId, Group and other fields of the
                                                    // matched item are not carried over.
                                                    CommonMstData temData = new CommonMstData();
                                                    temData.Id = tempcmd[0].Id;
                                                    temData.Name = tempcmd[0].Name;
                                                    temData.MstId = tempcmd[0].Id;
                                                    temData.Tag = tag;
                                                    _source.Add(temData);
                                                }
                                            }                                           
                                        }
                                    }
                                }
                                else
                                {
                                    CommonMstData ccmd = new CommonMstData() { Id = mstId, MstId = mstId };
                                    //here we are using type of Mst as parameter so that can we avoid fetching extra details while getting details for particluar mstid
                                    if (typeId.Equals(Convert.ToInt32(MstTypeId.BatchIDs)))
                                    {
                                        ccmd = GetBatchIdsData(mstId, ccmd);
                                    }
                                    else if ((!string.IsNullOrEmpty(mstName)))
                                    {
                                        ccmd.Name = mstName;
                                        ccmd.TypeId = (int)typeId;
                                    }
                                    else
                                    {
                                        GetMstListHelper helper = new GetMstListHelper();
                                        ccmd = helper.GetMstNameandTypeIdById(ccmd);
                                    }
                                    if (tag != null && !string.IsNullOrEmpty(tag))
                                    {
                                        ccmd.Tag = tag;
                                    }
                                    _source.Add(ccmd);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Lookup-combo counterpart that also writes the resulting item into rowData under colName.
        /// Name sources by priority: Members type through GetMembersData, BatchIDs through
        /// GetBatchIdsData, then a non-empty mstName with typeId, else GetMstNameAndParentIdById
        /// with the id as text. Unlike the plain combo methods, any non-null tag is applied,
        /// including an empty string. The same entry conditions apply: positive mstId, a DevExpress
        /// grid with a view model, and an existing key colName in a non-empty ComboItemsList.
        /// </summary>
        public void AddLookupComboItemToComboBoxListNew(BFD bfd, long mstId, string colName, string tag, long typeId, FTransDynamicData rowData,string mstName)
        {
            if (mstId > 0)
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        if (gc != null)
                        {
                            if (gc._viewModel != null && gc._viewModel.ComboItemsList != null && gc._viewModel.ComboItemsList.Count > 0 && gc._viewModel.ComboItemsList.ContainsKey(colName))
                            {
                                ObservableCollection<CommonMstData> _source = gc._viewModel.ComboItemsList[colName];
                                if (_source != null && _source.Count > 0)
                                {
                                    List<CommonMstData> tempcmd = _source.Where(x => x.Id.Equals(mstId)).ToList();
                                    if (tempcmd != null && tempcmd.Count == 0)
                                    {
                                        CommonMstData ccmd = new CommonMstData() { Id = mstId, MstId = mstId };
                                        if (typeId.Equals(Convert.ToInt32(MstTypeId.Members)))
                                        {
                                            ccmd = GetMembersData(mstId, ccmd);
                                        }
                                        else if (typeId.Equals(Convert.ToInt32(MstTypeId.BatchIDs)))
                                        {
                                            ccmd = GetBatchIdsData(mstId, ccmd);
                                        }
                                        else if((!string.IsNullOrEmpty(mstName)))
                                        {
                                            ccmd.Name = mstName;
                                            ccmd.TypeId = (int)typeId;
                                        }
                                        else
                                        {
                                            GetValuesOfDict helper = new GetValuesOfDict();
                                            ccmd = helper.GetMstNameAndParentIdById(mstId.ToString(), ccmd);
                                        }
                                        if (tag != null)
                                        {
                                            ccmd.Tag = tag;
                                        }
                                        _source.Add(ccmd);
                                        if (rowData != null)
                                        {
                                            // The row receives the same item instance that was
                                            // just added to the list.
                                            rowData.AssignKeyValue(colName, ccmd);
                                        }

                                    }
                                    else
                                    {
                                        // With a tag, the items of this id are matched by tag: no
                                        // tagged match adds a new item and assigns it to the row;
                                        // a tagged match is refreshed from the source by mstId,
                                        // given the tag and assigned to the row, without adding to
                                        // the list.
                                        if (tag != null)
                                        {
                                            List<CommonMstData> tempList = tempcmd.Where(x => x.Tag != null && x.Tag.ToString().Equals(tag)).ToList();
                                            if (tempList != null && tempList.Count == 0)
                                            {
                                                CommonMstData ccmd = new CommonMstData() { Id = mstId, MstId = mstId };
                                                if (typeId.Equals(Convert.ToInt32(MstTypeId.Members)))
                                                {
                                                    ccmd = GetMembersData(mstId, ccmd);
                                                }
                                                else if (typeId.Equals(Convert.ToInt32(MstTypeId.BatchIDs)))
                                                {
                                                    ccmd = GetBatchIdsData(mstId, ccmd);
                                                }
                                                else if ((!string.IsNullOrEmpty(mstName)))
                                                {
                                                    ccmd.Name = mstName;
                                                    ccmd.TypeId = (int)typeId;
                                                }
                                                else
                                                {
                                                    GetValuesOfDict helper = new GetValuesOfDict();
                                                    ccmd = helper.GetMstNameAndParentIdById(mstId.ToString(), ccmd);
                                                }
                                                if (tag != null)
                                                {
                                                    ccmd.Tag = tag;
                                                }
                                                _source.Add(ccmd);
                                                if (rowData != null)
                                                {
                                                    rowData.AssignKeyValue(colName, ccmd);
                                                }
                                            }
                                            else
                                            {
                                                // Id and MstId are set to mstId before the refresh,
                                                // so the refreshed item carries the requested id.
                                                tempList[0].Id = mstId;
                                                tempList[0].MstId = mstId;
                                                if (typeId.Equals(Convert.ToInt32(MstTypeId.Members)))
                                                {
                                                    tempList[0] = GetMembersData(mstId, tempList[0]);
                                                }
                                                else if (typeId.Equals(Convert.ToInt32(MstTypeId.BatchIDs)))
                                                {
                                                    tempList[0] = GetBatchIdsData(mstId, tempList[0]);
                                                }
                                                else if ((!string.IsNullOrEmpty(mstName)))
                                                {
                                                    tempList[0].Name = mstName;
                                                    tempList[0].TypeId = (int)typeId;
                                                }
                                                else
                                                {
                                                    GetValuesOfDict helper = new GetValuesOfDict();
                                                    tempList[0] = helper.GetMstNameAndParentIdById(mstId.ToString(), tempList[0]);
                                                }
                                                if (tag != null)
                                                {
                                                    tempList[0].Tag = tag;
                                                }
                                                if (rowData != null)
                                                {
                                                    rowData.AssignKeyValue(colName, tempList[0]);
                                                }
                                            }

                                        }
                                        else
                                        {
                                            // Without a tag, the first item with this id is
                                            // refreshed in the same way and assigned to the row;
                                            // no item is added.
                                            tempcmd[0].Id = mstId;
                                            tempcmd[0].MstId = mstId;
                                            if (typeId.Equals(Convert.ToInt32(MstTypeId.Members)))
                                            {
                                                tempcmd[0] = GetMembersData(mstId, tempcmd[0]);
                                            }
                                            else if (typeId.Equals(Convert.ToInt32(MstTypeId.BatchIDs)))
                                            {
                                                tempcmd[0] = GetBatchIdsData(mstId, tempcmd[0]);
                                            }
                                            else if ((!string.IsNullOrEmpty(mstName)))
                                            {
                                                tempcmd[0].Name = mstName;
                                                tempcmd[0].TypeId = (int)typeId;
                                            }
                                            else
                                            {
                                                GetValuesOfDict helper = new GetValuesOfDict();
                                                tempcmd[0] = helper.GetMstNameAndParentIdById(mstId.ToString(), tempcmd[0]);
                                            }
                                            if (tag != null)
                                            {
                                                tempcmd[0].Tag = tag;
                                            }
                                            if (rowData != null)
                                            {
                                                rowData.AssignKeyValue(colName, tempcmd[0]);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // An empty list gets the new item directly, and the row is
                                    // given the same instance.
                                    CommonMstData ccmd = new CommonMstData() { Id = mstId, MstId = mstId };
                                    if (typeId.Equals(Convert.ToInt32(MstTypeId.Members)))
                                    {
                                        ccmd = GetMembersData(mstId, ccmd);
                                    }
                                    else if (typeId.Equals(Convert.ToInt32(MstTypeId.BatchIDs)))
                                    {
                                        ccmd = GetBatchIdsData(mstId, ccmd);
                                    }
                                    else if ((!string.IsNullOrEmpty(mstName)))
                                    {
                                        ccmd.Name = mstName;
                                        ccmd.TypeId = (int)typeId;
                                    }
                                    else
                                    {
                                        GetValuesOfDict helper = new GetValuesOfDict();
                                        ccmd = helper.GetMstNameAndParentIdById(mstId.ToString(), ccmd);
                                    }
                                    if (tag != null)
                                    {
                                        ccmd.Tag = tag;
                                    }
                                    _source.Add(ccmd);
                                    if (rowData != null)
                                    {
                                        rowData.AssignKeyValue(colName, ccmd);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same flow as AddLookupComboItemToComboBoxListNew without the mstName shortcut: every id
        /// that is neither a member nor a batch id is resolved through GetMstNameAndParentIdById,
        /// so each new or refreshed item costs that lookup.
        /// </summary>
        public void AddLookupComboItemToComboBoxList(BFD bfd, long mstId, string colName, string tag, long typeId, FTransDynamicData rowData)
        {
            if (mstId > 0)
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        if (gc != null)
                        {
                            if (gc._viewModel != null && gc._viewModel.ComboItemsList != null && gc._viewModel.ComboItemsList.Count > 0 && gc._viewModel.ComboItemsList.ContainsKey(colName))
                            {
                                ObservableCollection<CommonMstData> _source = gc._viewModel.ComboItemsList[colName];
                                if (_source != null && _source.Count > 0)
                                {
                                    List<CommonMstData> tempcmd = _source.Where(x => x.Id.Equals(mstId)).ToList();
                                    if (tempcmd != null && tempcmd.Count == 0)
                                    {
                                        CommonMstData ccmd = new CommonMstData() { Id = mstId, MstId = mstId };
                                        if (typeId.Equals(Convert.ToInt32(MstTypeId.Members)))
                                        {
                                            ccmd = GetMembersData(mstId, ccmd);
                                        }
                                        else if (typeId.Equals(Convert.ToInt32(MstTypeId.BatchIDs)))
                                        {
                                            ccmd = GetBatchIdsData(mstId, ccmd);
                                        }
                                        else
                                        {
                                            GetValuesOfDict helper = new GetValuesOfDict();
                                            ccmd = helper.GetMstNameAndParentIdById(mstId.ToString(), ccmd);
                                        }
                                        if (tag != null)
                                        {
                                            ccmd.Tag = tag;
                                        }
                                        _source.Add(ccmd);
                                        if (rowData != null)
                                        {
                                            rowData.AssignKeyValue(colName, ccmd);
                                        }

                                    }
                                    else
                                    {
                                        if (tag != null)
                                        {
                                            List<CommonMstData> tempList = tempcmd.Where(x => x.Tag != null && x.Tag.ToString().Equals(tag)).ToList();
                                            if (tempList != null && tempList.Count == 0)
                                            {
                                                CommonMstData ccmd = new CommonMstData() { Id = mstId, MstId = mstId };
                                                if (typeId.Equals(Convert.ToInt32(MstTypeId.Members)))
                                                {
                                                    ccmd = GetMembersData(mstId, ccmd);
                                                }
                                                else if (typeId.Equals(Convert.ToInt32(MstTypeId.BatchIDs)))
                                                {
                                                    ccmd = GetBatchIdsData(mstId, ccmd);
                                                }
                                                else
                                                {
                                                    GetValuesOfDict helper = new GetValuesOfDict();
                                                    ccmd = helper.GetMstNameAndParentIdById(mstId.ToString(), ccmd);
                                                }
                                                if (tag != null)
                                                {
                                                    ccmd.Tag = tag;
                                                }
                                                _source.Add(ccmd);
                                                if (rowData != null)
                                                {
                                                    rowData.AssignKeyValue(colName, ccmd);
                                                }
                                            }
                                            else
                                            {
                                                tempList[0].Id = mstId;
                                                tempList[0].MstId = mstId;
                                                if (typeId.Equals(Convert.ToInt32(MstTypeId.Members)))
                                                {
                                                    tempList[0] = GetMembersData(mstId, tempList[0]);
                                                }
                                                else if (typeId.Equals(Convert.ToInt32(MstTypeId.BatchIDs)))
                                                {
                                                    tempList[0] = GetBatchIdsData(mstId, tempList[0]);
                                                }
                                                else
                                                {
                                                    GetValuesOfDict helper = new GetValuesOfDict();
                                                    tempList[0] = helper.GetMstNameAndParentIdById(mstId.ToString(), tempList[0]);
                                                }
                                                if (tag != null)
                                                {
                                                    tempList[0].Tag = tag;
                                                }
                                                if (rowData != null)
                                                {
                                                    rowData.AssignKeyValue(colName, tempList[0]);
                                                }
                                            }

                                        }
                                        else
                                        {
                                            tempcmd[0].Id = mstId;
                                            tempcmd[0].MstId = mstId;
                                            if (typeId.Equals(Convert.ToInt32(MstTypeId.Members)))
                                            {
                                                tempcmd[0] = GetMembersData(mstId, tempcmd[0]);
                                            }
                                            else if (typeId.Equals(Convert.ToInt32(MstTypeId.BatchIDs)))
                                            {
                                                tempcmd[0] = GetBatchIdsData(mstId, tempcmd[0]);
                                            }
                                            else
                                            {
                                                GetValuesOfDict helper = new GetValuesOfDict();
                                                tempcmd[0] = helper.GetMstNameAndParentIdById(mstId.ToString(), tempcmd[0]);
                                            }
                                            if (tag != null)
                                            {
                                                tempcmd[0].Tag = tag;
                                            }
                                            if (rowData != null)
                                            {
                                                rowData.AssignKeyValue(colName, tempcmd[0]);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    CommonMstData ccmd = new CommonMstData() { Id = mstId, MstId = mstId };
                                    if (typeId.Equals(Convert.ToInt32(MstTypeId.Members)))
                                    {
                                        ccmd = GetMembersData(mstId, ccmd);
                                    }
                                    else if (typeId.Equals(Convert.ToInt32(MstTypeId.BatchIDs)))
                                    {
                                        ccmd = GetBatchIdsData(mstId, ccmd);
                                    }
                                    else
                                    {
                                        GetValuesOfDict helper = new GetValuesOfDict();
                                        ccmd = helper.GetMstNameAndParentIdById(mstId.ToString(), ccmd);
                                    }
                                    if (tag != null)
                                    {
                                        ccmd.Tag = tag;
                                    }
                                    _source.Add(ccmd);
                                    if (rowData != null)
                                    {
                                        rowData.AssignKeyValue(colName, ccmd);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        //these methods should be used only for BatchIds
        //for fmcg
        private CommonMstData GetBatchIdsData(long mstId, CommonMstData mstData)
        {
            // Reads one batch row by id, left-joined to current stock so a batch without stock
            // gets BalQty 0 through ISNULL. The batch number, aliased BatchId, goes to Name, the
            // id read back to Id, and the balance to Code with two decimals: a stock of 12.5
            // becomes "12.50". Without a batch row the master lookup fills the item, then Name and
            // Code are swapped and Group takes the swapped Name and the Id; Group must already
            // exist on the item.
            string qry = "select top(1) a.BatchId as MstId, BatchNo as BatchId,ISNULL(b.Qty,0) as BalQty\r\n" +
                "from dbo.Mst_FMCG_BatchesMst a\r\nleft join dbo.FI_Trans_FMCG_CurrentStock b on a.BatchId=b.BatchId\r\nwhere a.BatchId = " + mstId.ToString();
            GetDataBaseResultHelper DButil = new GetDataBaseResultHelper();
            DataTable dt = DButil.GetDataTableByQuery(qry);
            if (dt != null && dt.Rows.Count > 0)
            {
                mstData.Name = dt.Rows[0]["BatchId"].ToString();
                mstData.Id = Convert.ToInt64(dt.Rows[0]["MstId"].ToString());
                decimal balqty = 0.00m;
                // TryParse sets balqty to zero when the text cannot be parsed, so Code is then
                // "0.00".
                decimal.TryParse(dt.Rows[0]["BalQty"].ToString(), out balqty);
                mstData.Code = balqty.ToString("0.00");
            }
            else
            {
                GetMstListHelper helper = new GetMstListHelper();
                mstData = helper.GetMstNameandTypeIdById(mstData);
                String temp = mstData.Name;
                mstData.Name = mstData.Code;
                mstData.Code = temp;
                mstData.Group.Name = mstData.Name;
                mstData.Group.Id = mstData.Id;
            }
            return mstData;
        }

        //these methods should be used only for TaxClassIds
        //for finance
        public CommonMstData GetMembersData(long mstId, CommonMstData mstData)
        {
            // Reads the header row whose TransId equals mstId. The aliases differ from their
            // sources: MemberName is dbo.MstCode of the tax class, Name is dbo.VoucherSeriesNo of
            // the transaction, MemberShipId is the tax class id. The item gets Name and Group.Name
            // from MemberName, Code from the series number, Group.Id from the tax class id and
            // Description from dbo.MstDescription. Without a matching row the master lookup fills
            // it and Name and Code are swapped, as in GetBatchIdsData.
            string qry = "select top(1) dbo.VoucherSeriesNo(TransId) as Name, dbo.MstName(TaxClassId) as MemberShipNo, TaxClassId as MemberShipId,dbo.MstCode(TaxClassId) as MemberName,dbo.MstDescription(TaxClassId) as Description\r\n" +
                    "from dbo.FHeader where TransId = " + mstId.ToString();
            GetDataBaseResultHelper DButil = new GetDataBaseResultHelper();
            DataTable dt = DButil.GetDataTableByQuery(qry);
            if (dt != null && dt.Rows.Count > 0)
            {
                mstData.Name = dt.Rows[0]["MemberName"].ToString();
                mstData.Code = dt.Rows[0]["Name"].ToString();
                mstData.Group.Name = dt.Rows[0]["MemberName"].ToString();
                mstData.Group.Id = Convert.ToInt64(dt.Rows[0]["MemberShipId"]);
                mstData.Description = dt.Rows[0]["Description"].ToString();
            }
            else
            {
                GetMstListHelper helper = new GetMstListHelper();
                mstData = helper.GetMstNameandTypeIdById(mstData);
                String temp = mstData.Name;
                mstData.Name = mstData.Code;
                mstData.Code = temp;
                mstData.Group.Name = mstData.Name;
                mstData.Group.Id = mstData.Id;
            }
            return mstData;
        }

        /// <summary>
        /// Returns a new list holding the items of the column's combo collection, so adding to or
        /// removing from the result does not change the grid's list, although the items themselves
        /// are shared and edits to them do show. A missing grid, view model, key or collection
        /// gives an empty list.
        /// </summary>
        public List<CommonMstData> GetBodyComboBoxList(BFD bfd, string columnName)
        {
            if (bfd.DevExpGC != null)
            {
                if (bfd.DevExpGC is TransDevExpGridControl)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc._viewModel != null && gc._viewModel.ComboItemsList != null && gc._viewModel.ComboItemsList.ContainsKey(columnName))
                    {
                        ObservableCollection<CommonMstData> _source = gc._viewModel.ComboItemsList[columnName];
                        if (_source != null)
                        {
                            return _source.ToList();
                        }
                    }
                }
            }
            return new List<CommonMstData>();
        }
        /// <summary>
        /// Merges combolist into the column's combo collection. Items with Id 0 are removed first;
        /// then each incoming item with Id above zero is added when its id is absent, or when its
        /// id is present but no item of that id has an equal Tag text. Incoming items without a tag
        /// never duplicate an id. Example: collection {0, 4 "A"} merged with {4 "A", 4 "B", 7, 0}
        /// leaves {4 "A", 4 "B", 7}. An unknown column gets a new collection of combolist as given,
        /// zero ids included.
        /// </summary>
        public void AddComboItemToComboBoxList(BFD bfd, string colName, List<CommonMstData> combolist)
        {
            if (bfd.DevExpGC != null)
            {
                if (bfd.DevExpGC is TransDevExpGridControl)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc._viewModel != null && gc._viewModel.ComboItemsList != null)
                    {
                        if (gc._viewModel.ComboItemsList.ContainsKey(colName))
                        {
                            ObservableCollection<CommonMstData> _source = gc._viewModel.ComboItemsList[colName];
                            if (_source != null)
                            {
                                // The zero-id items are gathered into a separate list before
                                // removal, since removing from the collection while enumerating it
                                // would throw InvalidOperationException.
                                List<CommonMstData> zeroCmd = _source.Where(x => x.Id.Equals(0)).ToList();
                                if (zeroCmd != null && zeroCmd.Count > 0)
                                {
                                    foreach (var item in zeroCmd)
                                    {
                                        _source.Remove(item);
                                    }
                                }

                                for (int i = 0; i < combolist.Count; i++)
                                {
                                    // Each lookup sees items added earlier in this loop, so
                                    // duplicates within combolist itself are filtered the same
                                    // way.
                                    List<CommonMstData> tempcmd = _source.Where(x => x.Id.Equals(combolist[i].Id)).ToList();
                                    if (tempcmd != null && tempcmd.Count == 0)
                                    {
                                        if (combolist[i].Id > 0)
                                        {
                                            _source.Add(combolist[i]);
                                        }

                                    }
                                    else if (tempcmd.Count > 0)
                                    {
                                        if (combolist[i].Tag != null)
                                        {
                                            List<CommonMstData> tempList = tempcmd.Where(x => x.Tag != null && x.Tag.ToString().Equals(combolist[i].Tag.ToString())).ToList();
                                            if (tempList != null && tempList.Count == 0 && combolist[i].Id > 0)
                                            {
                                                _source.Add(combolist[i]);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            gc._viewModel.ComboItemsList.Add(colName, new ObservableCollection<CommonMstData>(combolist));
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Replaces the contents of the column's combo collection with combolist while keeping the
        /// same collection instance in ComboItemsList, so anything bound to it sees the new items.
        /// No id or tag filtering is done: zero ids and duplicates are added as given. An unknown
        /// column gets a new collection of combolist.
        /// </summary>
        public void ClearAndAddOnlyNewListToComboBoxList(BFD bfd, string colName, List<CommonMstData> combolist)
        {
            if (bfd.DevExpGC != null)
            {
                if (bfd.DevExpGC is TransDevExpGridControl)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc._viewModel != null && gc._viewModel.ComboItemsList != null)
                    {
                        if (gc._viewModel.ComboItemsList.ContainsKey(colName))
                        {
                            ObservableCollection<CommonMstData> _source = gc._viewModel.ComboItemsList[colName];
                            if (_source != null)
                            {
                                // Removing from the end keeps the indexes of the items still to be
                                // removed valid, and each RemoveAt raises its own Remove
                                // notification rather than the single Reset that Clear raises.
                                for (int m = _source.Count - 1; m >= 0; m--)
                                {
                                    _source.RemoveAt(m);
                                }

                                for (int i = 0; i < combolist.Count; i++)
                                {
                                    _source.Add(combolist[i]);
                                }
                            }
                        }
                        else
                        {
                            gc._viewModel.ComboItemsList.Add(colName, new ObservableCollection<CommonMstData>(combolist));
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Prunes the column's combo collection to the ids still used by body rows, then merges
        /// combolist. Example: collection ids {3, 5, 7} with rows using only 5 leave {5}; merging
        /// {5 "A", 9} then adds 9, and adds 5 "A" only when the kept 5 has a different tag or a tag
        /// of another text. With no body rows the collection is emptied. Unlike
        /// AddComboItemToComboBoxList, incoming zero ids are not filtered out.
        /// </summary>
        public void ClearAndAddComboItemToComboBoxListForFMCG(BFD bfd, string colName, List<CommonMstData> combolist)
        {
            if (bfd.DevExpGC != null)
            {
                if (bfd.DevExpGC is TransDevExpGridControl)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc._viewModel != null && gc._viewModel.ComboItemsList != null)
                    {
                        if (gc._viewModel.ComboItemsList.ContainsKey(colName))
                        {
                            ObservableCollection<CommonMstData> _source = gc._viewModel.ComboItemsList[colName];
                            if (_source != null)
                            {
                                List<FTransDynamicData> bodyList= GetBodyDataSource(bfd).ToList();
                                if (bodyList != null && bodyList.Count > 0)
                                {
                                    // Takes the Id of each row's value in colName; items whose ids
                                    // appear in no row are the ones removed below.
                                    List<long> itemIdList = bodyList.Select(x => x.GetCMDTValue(colName).Id).ToList();
                                    if (itemIdList != null && itemIdList.Count > 0)
                                    {
                                        for (int m = _source.Count - 1; m >= 0; m--)
                                        {
                                            // Walking backwards lets RemoveAt run without shifting
                                            // items not yet checked.
                                            if(!itemIdList.Contains(_source[m].Id))
                                            {
                                                _source.RemoveAt(m);
                                            }
                                            
                                        }
                                    }
                                }
                                else
                                {
                                    _source.Clear();
                                }
                                

                                for (int i = 0; i < combolist.Count; i++)
                                {
                                    // As in the other merge methods, each lookup also sees items
                                    // added earlier in this loop.
                                    List<CommonMstData> tempcmd = _source.Where(x => x.Id.Equals(combolist[i].Id)).ToList();
                                    if (tempcmd != null && tempcmd.Count == 0)
                                    {
                                        _source.Add(combolist[i]);
                                    }
                                    else if (tempcmd.Count > 0)
                                    {
                                        if (combolist[i].Tag != null)
                                        {
                                            List<CommonMstData> tempList = tempcmd.Where(x => x.Tag != null && x.Tag.ToString().Equals(combolist[i].Tag.ToString())).ToList();
                                            if (tempList != null && tempList.Count == 0)
                                            {
                                                _source.Add(combolist[i]);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            gc._viewModel.ComboItemsList.Add(colName, new ObservableCollection<CommonMstData>(combolist));
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Empties the column's combo collection in place; the key stays in ComboItemsList, and an
        /// unknown column or missing view model is ignored.
        /// </summary>
        public void ClearComboItemToComboBoxList(BFD bfd, string colName)
        {
            if (bfd.DevExpGC != null)
            {
                if (bfd.DevExpGC is TransDevExpGridControl)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc._viewModel != null && gc._viewModel.ComboItemsList != null && gc._viewModel.ComboItemsList.ContainsKey(colName))
                    {
                        ObservableCollection<CommonMstData> _source = gc._viewModel.ComboItemsList[colName];

                        if (_source != null && _source.Count > 0)
                        {
                            _source.Clear();
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Copies Name, Code, Description, Group Id and Name and Tag from existCMD into the first
        /// collection item with the same Id. Other items sharing that Id, such as tagged copies,
        /// are left as they were, and nothing is added when there is no match. Group must be set on
        /// both items, since its members are read and written directly.
        /// </summary>
        public void UpdateCMDInExistingComboList(BFD bfd, string colName, CommonMstData existCMD)
        {
            if (bfd.DevExpGC != null)
            {
                if (bfd.DevExpGC is TransDevExpGridControl)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc._viewModel != null && gc._viewModel.ComboItemsList != null && gc._viewModel.ComboItemsList.ContainsKey(colName))
                    {
                        ObservableCollection<CommonMstData> _source = gc._viewModel.ComboItemsList[colName];
                        if (_source != null)
                        {
                            List<CommonMstData> matchingItems = _source.Where(x => x.Id.Equals(existCMD.Id)).ToList();
                            if (matchingItems != null && matchingItems.Count > 0)
                            {
                                matchingItems[0].Name = existCMD.Name;
                                matchingItems[0].Id = existCMD.Id;
                                matchingItems[0].Code = existCMD.Code;
                                matchingItems[0].Description = existCMD.Description;
                                matchingItems[0].Group.Id = existCMD.Group.Id;
                                matchingItems[0].Group.Name = existCMD.Group.Name;
                                matchingItems[0].Tag = existCMD.Tag;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Returns the live row collection, so callers can add and remove rows directly; totals are
        /// not refreshed by that. A missing grid or view model gives a new empty collection that
        /// belongs to no grid, so rows added to it never appear.
        /// </summary>
        public ObservableCollection<FTransDynamicData> GetBodyDataSource(BFD bfd)
        {
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null)
                {
                    return bfd.dgBody._bodyDataSource;
                }
            }
            else
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        if (gc != null)
                        {
                            if (gc._viewModel != null)
                            {
                                return gc._viewModel.Source;
                            }
                        }
                    }
                }
            }
            return new ObservableCollection<FTransDynamicData>();
        }

        /// <summary>
        /// For the standard grid this is the live source. For the DevExpress grid it is a new
        /// collection of the rows currently shown, in display order, so filtered-out rows are
        /// missing and changes to the collection do not reach the grid.
        /// </summary>
        public ObservableCollection<FTransDynamicData> GetVisableBodyDataSource(BFD bfd)
        {
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null)
                {
                    return bfd.dgBody._bodyDataSource;
                }
            }
            else
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        ObservableCollection<FTransDynamicData> temp = new ObservableCollection<FTransDynamicData>();
                        if (gc != null)
                        {
                            if (gc._viewModel != null)
                            {
                                temp = new ObservableCollection<FTransDynamicData>(GetVisibleRows(gc));
                            }
                            return temp;
                        }
                    }
                }
            }
            return new ObservableCollection<FTransDynamicData>();
        }

        /// <summary>
        /// Walks visible indexes from 0 to VisibleRowCount - 1, turns each into a row handle and
        /// fetches its row object; anything that is not an FTransDynamicData is skipped. Used by
        /// the visible source and by both sum methods, so those sums follow the grid's current
        /// filter.
        /// </summary>
        private static List<FTransDynamicData> GetVisibleRows(TransDevExpGridControl gc)
        {
            List<FTransDynamicData> rows = new List<FTransDynamicData>();
            for (int i = 0; i < gc.VisibleRowCount; i++)
            {
                // GetRowHandleByVisibleIndex maps a display position to the grid's own row handle,
                // which is what GetRow expects.
                FTransDynamicData temprowdata = gc.GetRow(gc.GetRowHandleByVisibleIndex(i)) as FTransDynamicData;
                if (temprowdata != null)
                {
                    rows.Add(temprowdata);
                }
            }
            return rows;
        }

        /// <summary>
        /// Rebinds the DevExpress grid to its view model source; gc._viewModel must exist, since it
        /// is read without a check.
        /// </summary>
        public void AssignItemSourceToDataGrid(BFD bfd)
        {
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null)
                {
                    bfd.dgBody.ItemsSource = bfd.dgBody.ItemsSource;
                }
            }
            else
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        if (gc != null)
                        {
                            gc.ItemsSource = gc._viewModel.Source;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Swaps in a new row collection. For the DevExpress grid the view model and ItemsSource
        /// are both set to null before the new value, so the grid sees a change even when
        /// bodySource is the collection already bound, and totals are recomputed afterwards. The
        /// standard branch replaces the source and ItemsSource without recomputing totals.
        /// </summary>
        public void AssignItemSourceToDataGrid(BFD bfd, ObservableCollection<FTransDynamicData> bodySource)
        {
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null)
                {
                    // _bodyDataSource and ItemsSource are pointed at the same collection, so later
                    // reads of _bodyDataSource see the rows now shown.
                    bfd.dgBody._bodyDataSource = bodySource;
                    bfd.dgBody.ItemsSource = bodySource;                    
                }
            }
            else
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        if (gc != null)
                        {
                            gc._viewModel.Source =null;
                            gc.ItemsSource = null;                            
                            gc._viewModel.Source = bodySource;
                            gc.ItemsSource = bodySource;
                            gc.UpdateTotalSummary();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the argument as a TransDevExpGridControl, or null for any other object,
        /// including null.
        /// </summary>
        public TransDevExpGridControl GetDevExpGC(object devExpGridControl)
        {
            if (devExpGridControl is TransDevExpGridControl)
            {
                return devExpGridControl as TransDevExpGridControl;
            }
            return null;
        }

        public TransDevExpGridControl GetDevExpGridControl()
        {
            return new TransDevExpGridControl();
        }

        /// <summary>
        /// Reads MinDevExpGridHeight from the grid; 250 comes back when the body has no DevExpress
        /// grid.
        /// </summary>
        public double GetGCMinHeight(BFD bfd)
        {
            if (bfd.DevExpGC != null)
            {
                TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    if (gc != null)
                    {
                        return gc.MinDevExpGridHeight;
                    }
                }
            }
            return 250;
        }

        /// <summary>
        /// This getter and the two after it read int flags from the grid and return 0 when the body
        /// has no DevExpress grid, so a missing grid cannot be told apart from a flag of 0.
        /// </summary>
        public int GetGCDonotShowFilterRow(BFD bfd)
        {
            if (bfd.DevExpGC != null)
            {
                TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    if (gc != null)
                    {
                        return gc.ShowFilterRow;
                    }
                }
            }
            return 0;
        }

        public int GetGCDonotRequiredRowDelete(BFD bfd)
        {
            if (bfd.DevExpGC != null)
            {
                TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    if (gc != null)
                    {
                        return gc.DonotRequiredRowDelete;
                    }
                }
            }
            return 0;
        }

        public int GetGCDonotRequiredRowModify(BFD bfd)
        {
            if (bfd.DevExpGC != null)
            {
                TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    if (gc != null)
                    {
                        return gc.DonotRequiredRowModify;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns bfd.RequiredDefaultRow, not a grid value, but only when a DevExpress grid is
        /// present; otherwise 0.
        /// </summary>
        public int GetGCRequiredDefaultRow(BFD bfd)
        {
            if (bfd.DevExpGC != null)
            {
                TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    if (gc != null)
                    {
                        return bfd.RequiredDefaultRow;
                    }
                }
            }
            return 0;
        }


        /// <summary>
        /// The setters take the grid as object and do nothing unless it is a
        /// TransDevExpGridControl.
        /// </summary>
        public void SetGCMinGridHeight(object devExpGridControl, double minheight)
        {
            TransDevExpGridControl gc = devExpGridControl as TransDevExpGridControl;
            if (gc != null)
            {
                if (gc != null)
                {
                    gc.MinDevExpGridHeight = minheight;
                }
            }
        }


        public void SetGCMinGridWidth(object devExpGridControl, double minwidth)
        {
            TransDevExpGridControl gc = devExpGridControl as TransDevExpGridControl;
            if (gc != null)
            {
                if (gc != null)
                {
                    gc.MinWidth = minwidth;
                }
            }
        }

        public void SetGCDonotShowFilterRow(object devExpGridControl, int showFilterRow)
        {
            TransDevExpGridControl gc = devExpGridControl as TransDevExpGridControl;
            if (gc != null)
            {
                if (gc != null)
                {
                    gc.ShowFilterRow = showFilterRow;
                }
            }
        }

        public void SetGCDonotRequiredRowDelete(object devExpGridControl, int donotRequiredRowDelete)
        {
            TransDevExpGridControl gc = devExpGridControl as TransDevExpGridControl;
            if (gc != null)
            {
                if (gc != null)
                {
                    gc.DonotRequiredRowDelete = donotRequiredRowDelete;
                }
            }
        }

        public void SetGCDonotRequiredRowModify(object devExpGridControl, int donotRequiredRowModify)
        {
            TransDevExpGridControl gc = devExpGridControl as TransDevExpGridControl;
            if (gc != null)
            {
                if (gc != null)
                {
                    gc.DonotRequiredRowModify = donotRequiredRowModify;
                }
            }
        }

        /// <summary>
        /// Appends a row to whichever grid the body uses and recomputes totals.
        /// </summary>
        public void AddItemsToSource(BFD bfd, FTransDynamicData rowData)
        {
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null)
                {
                    bfd.dgBody._bodyDataSource.Add(rowData);
                    bfd.dgBody.UpdateSummaryData(bfd);
                }
            }
            else
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        if (gc != null)
                        {
                            if (gc._viewModel != null)
                            {
                                gc._viewModel.Source.Add(rowData);
                                gc.UpdateTotalSummary();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same append without the totals update, which then has to be done separately, for example
        /// through UpdateBodySummaryData.
        /// </summary>
        public void AddItemsToSource1(BFD bfd, FTransDynamicData rowData)
        {
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null)
                {
                    bfd.dgBody._bodyDataSource.Add(rowData);
                    bfd.dgBody.UpdateSummaryData(bfd);
                }
            }
            else
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        if (gc != null)
                        {
                            if (gc._viewModel != null)
                            {
                                gc._viewModel.Source.Add(rowData);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Position of data in the view model source, or -1 when the row is absent or the body has
        /// no DevExpress grid. gc._viewModel is read without a check.
        /// </summary>
        public int GetIndexOfRow(BFD bfd,FTransDynamicData data)
        {
            var gc = bfd.DevExpGC as TransDevExpGridControl;
            if (gc != null)
            {
                return gc._viewModel.Source.IndexOf(data);
            }
            return -1;
            
        }
        /// <summary>
        /// Inserts rowData just after position index, then recomputes totals. Example: index 2 puts
        /// the row at position 3; index -1, as GetIndexOfRow gives for a missing row, puts it
        /// first. index must lie between -1 and Count - 1, since Insert throws
        /// ArgumentOutOfRangeException beyond that.
        /// </summary>
        public void AddItemsToSourceAtGivenIndex(BFD bfd, FTransDynamicData rowData,int index)
        {
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null)
                {
                    bfd.dgBody._bodyDataSource.Insert(index+1, rowData);
                    bfd.dgBody.UpdateSummaryData(bfd);
                }
            }
            else
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        if (gc != null)
                        {
                            if (gc._viewModel != null)
                            {
                                gc._viewModel.Source.Insert(index + 1, rowData);
                                gc.UpdateTotalSummary();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the DevExpress grid from mainGrid's children and returns the same mainGrid;
        /// other objects leave it untouched.
        /// </summary>
        public CustomGrid RemoveDevBodyGrid(object devExpGridControl, CustomGrid mainGrid)
        {
            TransDevExpGridControl gc = devExpGridControl as TransDevExpGridControl;
            if (gc != null)
            {
                if (gc != null)
                {
                    mainGrid.Children.Remove(gc);
                }
            }
            return mainGrid;
        }

        /// <summary>
        /// Refreshes the totals of whichever grid the body uses; needed after rows were changed
        /// through AddItemsToSource1 or the live source from GetBodyDataSource.
        /// </summary>
        public void UpdateBodySummaryData(BFD bfd)
        {
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null)
                {
                    bfd.dgBody.UpdateSummaryData(bfd);
                }
            }
            else
            {
                if (bfd.DevExpGC != null)
                {
                    if (bfd.DevExpGC is TransDevExpGridControl)
                    {
                        TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                        gc.UpdateTotalSummary();
                    }
                }
            }
        }

        /// <summary>
        /// Counts every row of the view model source, default row included, unlike
        /// GetRowsCountOfBody for the standard grid.
        /// </summary>
        public int GetDevExpGridRowsCount(BFD bfd)
        {
            if (bfd.DevExpGC != null)
            {
                TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    if (gc != null)
                    {
                        if (gc._viewModel != null)
                        {
                            return gc._viewModel.Source.Count;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Empties the DevExpress body. While a saved transaction is edited (editTransId above
        /// zero), rows with RNo above zero are first added to deletedRowsList so they stay known
        /// after the clear; rows with RNo 0 are dropped. One default row built from _bodyDict is
        /// added back when RequiredDefaultRow is 1, though only while dgBody is also set. The grid
        /// is then rebound and, when a footer is used, totals are recomputed.
        /// </summary>
        public void DevExpGCClearProcess(BFD bfd, long editTransId)
        {
            if (bfd.DevExpGC != null)
            {
                TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    if (gc != null)
                    {
                        if (gc._viewModel != null)
                        {
                            if (editTransId > 0)
                            {
                                for (int i = 0; i < gc._viewModel.Source.Count; i++)
                                {
                                    // Rows with RNo 0 are treated as never saved, so they are not
                                    // tracked as deleted.
                                    if (gc._viewModel.Source[i].GetIntTValue(FCols.RNo.ToString()) > 0)
                                    {
                                        gc.deletedRowsList.Add(gc._viewModel.Source[i]);
                                    }
                                }
                            }
                            gc._viewModel.Source.Clear();
                            if (bfd.RequiredDefaultRow == 1 && bfd.dgBody != null)
                            {
                                FV2DesignerHelper helper = new FV2DesignerHelper();
                                gc._viewModel.Source.Add(new FTransDynamicData(helper.GetDefaultDictionary(gc._bodyDict)));
                            }
                            gc.ItemsSource = gc._viewModel.Source;
                            if (bfd.RequiredFooter == 1)
                            {
                                gc.UpdateTotalSummary();
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// True when the active grid has at least one row; a default row counts.
        /// </summary>
        public bool CheckBodyData(BFD bfd)
        {
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null && bfd.dgBody._bodyDataSource.Count > 0)
                {
                    return true;
                }
            }
            else
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        if (gc != null)
                        {
                            if (gc._viewModel != null)
                            {
                                if (gc._viewModel.Source != null && gc._viewModel.Source.Count > 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sums the decimal values of columnName. For a DevExpress grid only visible rows are
        /// summed, so filtered-out rows are left out, and an empty grid gives 0 without looking at
        /// dgBody. When DevExpGC is null, or is not a TransDevExpGridControl, every row of the
        /// standard grid is summed. Example: visible rows with 10, 2.5 and 0 give 12.5.
        /// </summary>
        public decimal GetSumValue(BFD bfd, string columnName)
        {
            if (bfd.DevExpGC != null)
            {
                TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    if (gc != null)
                    {
                        List<FTransDynamicData> tempDcs = GetVisibleRows(gc);
                        if (tempDcs != null && tempDcs.Count() > 0)
                        {
                            return tempDcs.Sum(x => x.GetDecimalTValue(columnName));
                        }
                    }
                    return decimal.Zero;
                }

            }
            if (bfd.dgBody != null && bfd.dgBody._bodyDataSource != null && bfd.dgBody._bodyDataSource.Count() > 0)
            {
                return bfd.dgBody._bodyDataSource.Sum(x => x.GetDecimalTValue(columnName));
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Like GetSumValue with a quantity filter on the DevExpress grid. Example: amounts 100 and
        /// -40 with quantities 2 and -1 give 100. The standard-grid fallback below sums every row
        /// without that quantity filter.
        /// </summary>
        public decimal GetSumValueForTotalSale(BFD bfd, string columnName)
        {
            if (bfd.DevExpGC != null)
            {
                TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    if (gc != null)
                    {
                        List<FTransDynamicData> tempDcs = GetVisibleRows(gc);
                        if (tempDcs != null && tempDcs.Count() > 0)
                        {
                            // Only rows with a quantity above zero count towards the total sale,
                            // so return lines with a negative quantity are left out of this sum.
                            // The quantity is the grid's MainUnitQty (FIQty), else its Qty.
                            return tempDcs.Where(x => x.GetDecimalTValue(x._MyDict.ContainsKey(FCols.MainUnitQty.ToString()) ? FCols.MainUnitQty.ToString() : "Qty") > 0).Sum(x => x.GetDecimalTValue(columnName));
                        }
                    }
                    return decimal.Zero;
                }

            }
            if (bfd.dgBody != null && bfd.dgBody._bodyDataSource != null && bfd.dgBody._bodyDataSource.Count() > 0)
            {
                return bfd.dgBody._bodyDataSource.Sum(x => x.GetDecimalTValue(columnName));
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Clears either grid's rows after recording saved rows (RNo above zero) as deleted while a
        /// saved transaction is edited. Unlike DevExpGCClearProcess it adds no default row, does
        /// not rebind and does not recompute totals.
        /// </summary>
        public void ClearBodyDataSource(BFD bfd, long editTransId)
        {
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null)
                {
                    if (editTransId > 0)
                    {
                        for (int i = 0; i < bfd.dgBody._bodyDataSource.Count; i++)
                        {
                            if (bfd.dgBody._bodyDataSource[i].GetIntTValue(FCols.RNo.ToString()) > 0)
                            {
                                bfd.dgBody.deletedRowsList.Add(bfd.dgBody._bodyDataSource[i]);
                            }
                        }
                    }
                    bfd.dgBody._bodyDataSource.Clear();
                }
            }
            else
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        if (gc != null)
                        {
                            if (gc._viewModel != null)
                            {
                                if (editTransId > 0)
                                {
                                    for (int i = 0; i < gc._viewModel.Source.Count; i++)
                                    {
                                        if (gc._viewModel.Source[i].GetIntTValue(FCols.RNo.ToString()) > 0)
                                        {
                                            gc.deletedRowsList.Add(gc._viewModel.Source[i]);
                                        }
                                    }
                                }
                                gc._viewModel.Source.Clear();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the row at index. The standard grid indexes its source directly, so index must
        /// be in range there; the DevExpress grid returns null for an index at or beyond the row
        /// count.
        /// </summary>
        public FTransDynamicData GetRowDataByIndex1(BFD bfd, int index)
        {
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null)
                {
                    return bfd.dgBody._bodyDataSource[index];
                }
            }
            else
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        if (gc != null)
                        {
                            if (gc._viewModel.Source.Count > index)
                            {
                                return gc._viewModel.Source[index];
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the live deleted-rows list of the active grid, or null when there is none, so
        /// callers must check for null before adding to it.
        /// </summary>
        public List<FTransDynamicData> GetDeletedRowsList(BFD bfd)
        {
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null)
                {
                    return bfd.dgBody.deletedRowsList;
                }
            }
            else
            {
                if (bfd.DevExpGC != null)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        if (gc != null)
                        {
                            return gc.deletedRowsList;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Passes the current row to ModifyRowProcess on the given controls object. The index text
        /// differs by grid: the standard grid sends the row's 1-based position (the third row gives
        /// "3"), the DevExpress grid sends the text of the current cell's value, or an empty
        /// string. Null comes back when there is no current row or ifControls is not an IFControls.
        /// </summary>
        public FTransDynamicData RowModifyProcessInDevExpGrid(BFD bfd, object ifControls)
        {
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null)
                {
                    FTransDynamicData currentData = bfd.dgBody.CurrentCell.Item as FTransDynamicData;
                    if (currentData != null)
                    {
                        int index = bfd.dgBody._bodyDataSource.IndexOf(currentData) + 1;
                        _iTransConftrols = ifControls as IFControls;
                        if (_iTransConftrols != null)
                        {
                            return _iTransConftrols.ModifyRowProcess(bfd.bodyColsList, currentData, index.ToString());
                        }
                    }
                }
            }
            else
            {
                var gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    if (gc.CurrentItem != null && gc.CurrentItem is FTransDynamicData)
                    {
                        FTransDynamicData currentData = gc.CurrentItem as FTransDynamicData;
                        if (currentData != null)
                        {
                            string index = string.Empty;
                            if (gc.CurrentCellValue != null)
                            {
                                index = gc.CurrentCellValue.ToString();
                            }
                            _iTransConftrols = ifControls as IFControls;
                            if (_iTransConftrols != null)
                            {
                                return _iTransConftrols.ModifyRowProcess(bfd.bodyColsList, currentData, index);
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the row just before rowData in the view model source; the first row, or a row
        /// that is not in the source, gives null.
        /// </summary>
        public FTransDynamicData GetIndexByRowForDALDEFEN(BFD bfd, FTransDynamicData rowData)
        {
            var gc = bfd.DevExpGC as TransDevExpGridControl;

            if (gc != null && gc._viewModel != null && gc._viewModel.Source != null)
            {
                var index = gc._viewModel.Source.IndexOf(rowData);
                if (index > 0)
                {
                    return gc._viewModel.Source[index - 1];
                }
            }
            return null;
        }

        /// <summary>
        /// Looks in the header data under colName for a nested FTransFeaturesData; anything else,
        /// including null, yields new FTransFeaturesData(0).
        /// </summary>
        public FTransFeaturesData GetButtonConfigData(FTransFeaturesData configData, string colName)
        {
            if (configData._headerData.GetTValue(colName) != null)
            {
                object temp = configData._headerData.GetTValue(colName);
                if (temp is FTransFeaturesData)
                {
                    return (FTransFeaturesData)temp;
                }
            }
            return new FTransFeaturesData(0);
        }

        /// <summary>
        /// Reads the row's BarcodeList value; a missing value or one of another type gives a new
        /// empty list, so the result is never null.
        /// </summary>
        public List<CommonMstData> GetBarcodeList(FTransDynamicData rowData)
        {
            if (rowData.GetTValue(FCols.BarcodeList.ToString()) != null)
            {
                if (rowData.GetTValue(FCols.BarcodeList.ToString()) is List<CommonMstData>)
                {
                    List<CommonMstData> barcodes = rowData.GetTValue(FCols.BarcodeList.ToString()) as List<CommonMstData>;
                    if (barcodes != null)
                    {
                        return barcodes;
                    }
                }
            }
            return new List<CommonMstData>();
        }
        /// <summary>
        /// Reads the pending edit value (TEditValue) of the BarcodeList entry rather than the
        /// committed value; a missing entry or another type gives a new empty list.
        /// </summary>
        public List<CommonMstData> GetEditBarcodeValuesList(FTransDynamicData rowData)
        {
            FTransValuesData temp = rowData.GetValue(FCols.BarcodeList.ToString());
            if (temp != null && temp.TEditValue != null)
            {
                if (temp.TEditValue is List<CommonMstData>)
                {
                    return temp.TEditValue as List<CommonMstData>;
                }
            }
            return new List<CommonMstData>();
        }

        /// <summary>
        /// Same as GetBarcodeList for any column holding a List&lt;CommonMstData&gt;.
        /// </summary>
        public List<CommonMstData> GetBarcodeList(FTransDynamicData rowData, string colName)
        {
            if (rowData.GetTValue(colName) != null)
            {
                if (rowData.GetTValue(colName) is List<CommonMstData>)
                {
                    List<CommonMstData> barcodes = rowData.GetTValue(colName) as List<CommonMstData>;
                    if (barcodes != null)
                    {
                        return barcodes;
                    }
                }
            }
            return new List<CommonMstData>();
        }

        /// <summary>
        /// Decides whether a row may be deleted: yes when no edit category is set, or when the row
        /// is unsaved (RNo 0). A saved row during a categorized edit is refused: RNo 3 with
        /// category "Inventory" gives false, RNo 0 with any category gives true.
        /// </summary>
        public bool ValidationCheckAtEditmodetoDeleterow(FTransDynamicData data,string editCatogery)
        {
            int commitValue = data.GetIntTValue(FCols.RNo.ToString());
            if (string.IsNullOrEmpty(editCatogery))
            {
                return true;
            }
            else if (commitValue == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Current row of the DevExpress grid, or null when there is none or it is not an
        /// FTransDynamicData.
        /// </summary>
        public FTransDynamicData GetSelectedRowWhileDelete(BFD bfd)
        {
            var gc = bfd.DevExpGC as TransDevExpGridControl;
            if (gc != null)
            {
                if (gc.CurrentItem != null)
                {
                    FTransDynamicData data = gc.CurrentItem as FTransDynamicData;
                    if (data != null)
                    {
                        if (data != null)
                        {
                            return data;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Records a row as deleted only while a saved transaction is edited and the row itself was
        /// saved (RNo above zero); the row is not removed from the source here.
        /// </summary>
        public void AddRowToDeletedRowsList(BFD bfd, long editTransId,FTransDynamicData rowData)
        {
            if (editTransId > 0)
            {
                var gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    if (rowData.GetIntTValue(FCols.RNo.ToString()) > 0)
                    {
                        gc.deletedRowsList.Add(rowData);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the focused DevExpress row after checks. The row must pass
        /// ValidationCheckAtEditmodetoDeleterow, else a message is shown and null returned.
        /// baseTrans must be an IFContextMenu whose RowDeleteValidations accepts the row; otherwise
        /// nothing happens and null is returned. After confirmation, or at once when
        /// donotshowMsgsWhileDelete is set, the row leaves the parallel DataTable and the source,
        /// totals and view are refreshed, and a saved row goes to deletedRowsList while editing.
        /// </summary>
        public FTransDynamicData DeleteRowInDevExpGrid(BFD bfd, object baseTrans, long editTransId, string editCategory, bool donotshowMsgsWhileDelete=false)
        {
            IFContextMenu buttonTriggers = null;
            if (baseTrans != null)
            {
                //button specific functionality like fetcg utilities etc
                buttonTriggers = baseTrans as IFContextMenu;
            }
            TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
            // Only a non-negative focused row handle, which DevExpress uses for data rows, lets
            // the delete go ahead.
            if (gc != null && gc.View.FocusedRowHandle >= 0)
            {
                    if (gc.CurrentItem != null )
                    {
                        FTransDynamicData data = gc.CurrentItem as FTransDynamicData;
                        if (data != null) 
                        {
                        FIDevExpHelper helper = new FIDevExpHelper();
                        if (helper.ValidationCheckAtEditmodetoDeleterow(data, editCategory))
                        {
                            bool conditionYes = false;
                            // With no default row any row may be deleted; with one, the body must
                            // still report at least one row.
                            if (bfd.RequiredDefaultRow == 0)
                            {
                                conditionYes = true;
                            }
                            else
                            {
                                if (GetRowsCountOfBody(bfd) > 0)
                                {
                                    conditionYes = true;
                                }
                            }

                            if (conditionYes)
                            {
                                if (buttonTriggers != null && buttonTriggers.RowDeleteValidations(data))
                                {
                                    bool isconf = false;
                                    if (!donotshowMsgsWhileDelete)
                                    {
                                        isconf = _msgh.MessageBox(MessageType.Confirmation, "Are you sure, want to delete the Row?", "Yes", "No");
                                    }
                                    else
                                    {
                                        isconf = true;
                                    }
                                    if (isconf)
                                    {
                                        // The DataTable row at the same position is removed first,
                                        // while the index is still valid; removing from the source
                                        // first would make IndexOf return -1.
                                        int index = gc._viewModel.Source.IndexOf(data);
                                        if (gc.dt != null && gc.dt.Rows.Count > 0 && gc.dt.Rows.Count > index)
                                        {
                                            gc.dt.Rows.Remove(gc.dt.Rows[index]);
                                        }
                                        gc._viewModel.Source.Remove(data);
                                        if (bfd.RequiredFooter == 1)
                                        {
                                            gc.UpdateTotalSummary();
                                        }
                                        gc.RefreshData();
                                        if (!donotshowMsgsWhileDelete)
                                        {
                                            _msgh.MessageBox(MessageType.Confirmation, "Row deleted successfully.");
                                        }
                                        if (editTransId > 0)
                                        {
                                            if (data.GetIntTValue(FCols.RNo.ToString()) > 0)
                                            {
                                                gc.deletedRowsList.Add(data);
                                            }
                                        }

                                    }
                                    // The row is returned even when the user answered No, so a
                                    // non-null result alone does not mean the row was removed.
                                    return data;
                                }
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Confirmation,"Given row pendings executed. you can not delete row.");
                        }

                       } 
                    }
                

            }
            return null;
        }

        /// <summary>
        /// Removes a given row without checks, dialogs or deleted-row tracking, keeping the
        /// DataTable in step by position and recomputing totals when a footer is used.
        /// </summary>
        public void DeleteRowByData(BFD bfd,FTransDynamicData data)
        {
            var gc = bfd.DevExpGC as TransDevExpGridControl;
            if (gc != null)
            {
                int index = gc._viewModel.Source.IndexOf(data);
                if (gc.dt != null && gc.dt.Rows.Count > 0 && gc.dt.Rows.Count > index)
                {
                    gc.dt.Rows.Remove(gc.dt.Rows[index]);
                }
                gc._viewModel.Source.Remove(data);
                if (bfd.RequiredFooter == 1)
                {
                    gc.UpdateTotalSummary();
                }
            }
        }

        /// <summary>
        /// Returns the current row object itself, not a copy, so edits made to that row before
        /// pasting show up in what was copied; PasteCopyRowInGridControl builds a new row from it.
        /// </summary>
        public FTransDynamicData CopyRowDevExpGrid(BFD bfd)
        {
            var gc = bfd.DevExpGC as TransDevExpGridControl;
            if (gc != null)
            {
                if (gc != null)
                {
                    if (gc.CurrentItem is FTransDynamicData)
                    {
                        return gc.CurrentItem as FTransDynamicData;
                    }
                }
            }
            return null;
        }

        public void PasteCopiedRowDevExpGrid(BFD bfd,FTransDynamicData copyRowData,IFControls itranscontrols)
        {
            if (copyRowData != null)
            {
                var gc = bfd.DevExpGC as TransDevExpGridControl;
                PasteCopyRowInGridControl(gc, bfd, copyRowData, itranscontrols);
            }
        }

        /// <summary>
        /// Inserts a new row below the current one. The new row starts from the default dictionary
        /// built from the current row's keys and then takes every committed value of the copied
        /// row. Bill values are recalculated through itranscontrols when given, then totals when a
        /// footer is used. Without a current row, or without a grid, nothing is pasted.
        /// </summary>
        public void PasteCopyRowInGridControl(TransDevExpGridControl gc,BFD bfd, FTransDynamicData copyRowData, IFControls itranscontrols)
        { 
            if (gc != null && gc != null)
            {
                if (gc.CurrentItem != null && gc.CurrentItem is FTransDynamicData)
                {
                    FTransDynamicData data = gc.CurrentItem as FTransDynamicData;
                    int index = gc._viewModel.Source.IndexOf(data);
                    FV2DesignerHelper helepr = new FV2DesignerHelper();
                    FTransDynamicData newfinalrow = new FTransDynamicData(helepr.GetDefaultDictionary(data._MyDict));
                    // TValue is the committed value, so edits still pending in the copied row are
                    // not carried over.
                    for (int i = 0; copyRowData._MyDict.Count > i; i++)
                    {
                        var kvp = copyRowData._MyDict.ElementAt(i);
                        var tvdata = copyRowData.GetValue(kvp.Key);
                        newfinalrow.AssignKeyValue(kvp.Key, tvdata.TValue);
                    }
                    // Reset after the copy so the pasted row counts as unsaved (RNo 0) and does
                    // not inherit the source row's header-linked value, tax class code or barcode
                    // list.
                    newfinalrow.AssignKeyValue(FCols.RNo.ToString(), 0);
                    newfinalrow.AssignKeyValue(FCols.MstPropOfHeaderFromBody.ToString(), 0);
                    newfinalrow.AssignKeyValue(FCols.TaxClassCode.ToString(), string.Empty);
                    newfinalrow.AssignKeyValue(FCols.BarcodeList.ToString(), null);
                    gc._viewModel.Source.Insert(index + 1, newfinalrow);
                    if (itranscontrols != null)
                    {
                        itranscontrols.BillValueCalculation(bfd, string.Empty);
                    }
                    if (bfd.RequiredFooter == 1)
                    {
                        gc.UpdateTotalSummary();
                    }
                }
            }
        }


        /// <summary>
        /// Removes rowData and recomputes totals when a footer is used. While editing, the row is
        /// added to deletedRowsList whatever its RNo, unlike AddRowToDeletedRowsList, which only
        /// takes saved rows.
        /// </summary>
        public void RemoveDataFromSource(BFD bfd, FTransDynamicData rowData,long editTransId)
        {
            var gc = bfd.DevExpGC as TransDevExpGridControl;
            if (gc != null)
            {
                gc._viewModel.Source.Remove(rowData);
                if (bfd.RequiredFooter == 1)
                {
                    gc.UpdateTotalSummary();
                }
                if (editTransId > 0)
                {
                    gc.deletedRowsList.Add(rowData);
                }
            }
        }

        /// <summary>
        /// Delete used by the modify-row window. Only rows whose PSStatus text is "Available" can
        /// go, and with a default row the standard grid's source must hold more than one row. After
        /// confirmation the DataTable row and the source row are removed and totals refreshed. The
        /// row is returned whether or not the user confirmed, and null when no deletion was
        /// offered; deleted rows are not tracked here.
        /// </summary>
        public FTransDynamicData DeleteRowInDevExpGridForModifyRowWindow(BFD bfd)
        {
            var gc = bfd.DevExpGC as TransDevExpGridControl;
            if (gc != null)
            {
                if (gc != null)
                {
                    if (gc.CurrentItem != null && gc.CurrentItem is FTransDynamicData)
                    {
                        FTransDynamicData data = gc.CurrentItem as FTransDynamicData;
                        if (data != null)
                        {
                            bool conditionYes = false;
                            if (bfd.RequiredDefaultRow == 0)
                            {
                                conditionYes = true;
                            }
                            else
                            {
                                if (bfd.dgBody._bodyDataSource.Count() > 1)
                                {
                                    conditionYes = true;
                                }
                            }
                            if (conditionYes)
                            {
                                if (data.GetStringTValue(FCols.PSStatus.ToString()).Equals("Available"))
                                {
                                    if (_msgh.MessageBox(MessageType.Confirmation, "Are you sure, want to delete the Row?", "Yes", "No"))
                                    {
                                        int index = gc._viewModel.Source.IndexOf(data);
                                        if (gc.dt != null && gc.dt.Rows.Count > 0 && gc.dt.Rows.Count > index)
                                        {
                                            gc.dt.Rows.Remove(gc.dt.Rows[index]);
                                        }
                                        gc._viewModel.Source.Remove(data);
                                        if (bfd.RequiredFooter == 1)
                                        {
                                            gc.UpdateTotalSummary();
                                        }
                                        _msgh.MessageBox(MessageType.Confirmation, "Row deleted successfully.");
                                    }
                                    return data;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gives the next row number. A nonzero updatedRNo simply yields updatedRNo + 1. Otherwise
        /// the result is one more than the largest RNo among current and deleted rows, so numbers
        /// of deleted saved rows are not reused. Example: rows 1, 2, 3 and a deleted row 5 give 6;
        /// with no deleted rows they give 4. An empty body gives 1.
        /// </summary>
        public int GetMaxRNoForDevExpBody1(BFD bfd, int updatedRNo)
        {
            if (updatedRNo == 0)
            {
                if (!bfd.DevExpGrid)
                {
                    int temp = 0;
                    if (bfd.dgBody != null && bfd.dgBody._bodyDataSource.Count > 0)
                    {
                        // Max over an empty sequence throws, which the count checks on both the
                        // source and the deleted list avoid.
                        int max = bfd.dgBody._bodyDataSource.Select(x => x.GetIntTValue(FCols.RNo.ToString())).Max();                    
                        if (bfd.dgBody.deletedRowsList.Count() > 0)
                        {
                            temp = bfd.dgBody.deletedRowsList.Select(x => x.GetIntTValue(FCols.RNo.ToString())).Max();
                        }
                        if (temp < max)
                        {
                            return max = max + 1;
                        }
                        else
                        {
                            return temp = temp + 1;
                        }
                    }
                }
                else
                {
                    int temp = 0;
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null && gc._viewModel.Source.Count > 0)
                    {
                        int max = gc._viewModel.Source.Select(x => x.GetIntTValue(FCols.RNo.ToString())).Max();
                        if (gc.deletedRowsList.Count() > 0)
                        {
                            temp = gc.deletedRowsList.Select(x => x.GetIntTValue(FCols.RNo.ToString())).Max();
                        }
                        if (temp < max)
                        {
                            return max = max + 1;
                        }
                        else
                        {
                            return temp = temp + 1;
                        }
                    }
                }
            }
            else
            {
                return updatedRNo = updatedRNo + 1;
            }
            return updatedRNo = updatedRNo + 1;
        }

        /// <summary>
        /// Sets visibility only: true collapses the DevExpress grid, false shows it.
        /// </summary>
        public void ReadonlyModifyWindowBodyGrid(BFD bfd, bool invisibility)
        {
            if (bfd.DevExpGC != null)
            {
                TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    if (gc != null)
                    {
                        if (invisibility)
                        {
                            gc.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            gc.Visibility = Visibility.Visible;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the empty value for a column's data type: an empty string for text and unknown
        /// types, a new CommonMstData for the master and combo types, false for check boxes, zero
        /// for the numeric types, and for dates the current time. A null tvData gives an empty
        /// string.
        /// </summary>
        public object SetDefaultValue(FTransValuesData tvData)
        {
            if (tvData != null)
            {
                // FDataTypeNames.Meant maps the stored data type to one of the names below; names
                // not listed fall to the empty string.
                switch (FDataTypeNames.Meant(tvData.DataType))
                {
                    case "String":
                        return string.Empty;
                    case "VoucherString":
                    case "ComboString":
                    case "Combo":
                    case "CustomCombo":
                    case "LookUpCombo":
                        return new CommonMstData();
                    case "CheckBox":
                        return false;
                    case "Date":
                        // While the session's _approval flag is 1, dates start empty instead of at
                        // the current time.
                        if (FI_SessionLib.Constants.LoginUserSession._approval == 1)
                        {
                            return null;
                        }
                        return DateTime.Now;
                    case "Qty":
                    case "Amount":
                    case "Rate":
                    case "Decimal":
                    case "Int":
                        return decimal.Zero;
                    default:
                        return string.Empty;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// A cell button passes its EditGridCellData; the row behind the cell is returned when it
        /// is an FTransDynamicData, else null.
        /// </summary>
        public FTransDynamicData GetDevExpRowDataInButtonClick(object editGridCellData)
        {
            if (editGridCellData != null)
            {
                var cell = editGridCellData as EditGridCellData;
                if (cell != null && cell.RowData != null && cell.RowData.Row != null)
                {
                    return cell.RowData.Row as FTransDynamicData;
                }
            }
            return null;
        }




        /// <summary>
        /// Shows the parent element of the first column configuration named columnName; nothing
        /// happens when colsList is null, the name is unknown or the parent is not a UIElement. The
        /// return value is always null.
        /// </summary>
        public object SetColumnVisibilityVisible(List<TransColumnPropertiesData> colsList, string columnName)
        {
            if (colsList != null)
            {
                TransColumnPropertiesData colData = colsList.Where(y => y.ColumnName.Equals(columnName)).FirstOrDefault();
                if (colData != null)
                {
                    if (colData.ParentElement != null && colData.ParentElement is UIElement)
                    {
                        (colData.ParentElement as UIElement).Visibility = Visibility.Visible;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Collapses the same parent element, under the same conditions, and also returns null.
        /// </summary>
        public object SetColumnVisibilityCollapse(List<TransColumnPropertiesData> colsList, string columnName)
        {
            if (colsList != null)
            {
                TransColumnPropertiesData colData = colsList.Where(y => y.ColumnName.Equals(columnName)).FirstOrDefault();
                if (colData != null)
                {
                    if (colData.ParentElement != null && colData.ParentElement is UIElement)
                    {
                        (colData.ParentElement as UIElement).Visibility = Visibility.Collapsed;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Hides the grid columns for the given configuration names. A MstString column is bound
        /// through its item's Id, so its grid field name gets ".Id": column "Item" is looked up as
        /// "Item.Id". Names with no grid column are skipped.
        /// </summary>
        public void SetVisibilityCollapseToColumns(BFD bfd, string[] colNames)
        {
            var gc = bfd.DevExpGC as TransDevExpGridControl;
            if(gc != null)
            {
                var remCols = bfd.bodyColsList.Where(colData => colNames.Contains(colData.ColumnName));
                if (remCols != null)
                {
                    var columnList = remCols.ToList();                    
                    for (int i=0;i< columnList.Count;i++)
                    {
                        string remColName = columnList[i].ColumnName;
                        if (columnList[i].DataType.Equals(FDataTypes.MstString.ToString()))
                        {
                            remColName = remColName + ".Id";
                        }                       
                        if (gc.Columns[remColName]!=null)
                        {
                            gc.Columns[remColName].Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// bfd.tabItem must be set, since it is used without a null check; the same holds for the
        /// method below.
        /// </summary>
        public void SetBodyTabItemVisibilityCollapsed(BFD bfd)
        {
            bfd.tabItem.Visibility = Visibility.Collapsed;
        }

        public void SetBodyTabItemVisibilityVisible(BFD bfd)
        {
            bfd.tabItem.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Reverse of SetVisibilityCollapseToColumns, with the same ".Id" mapping for MstString
        /// columns.
        /// </summary>
        public void SetVisibilityVisibleToColumns(BFD bfd, string[] colNames)
        {
            var gc = bfd.DevExpGC as TransDevExpGridControl;
            if (gc != null)
            {
                var remCols = bfd.bodyColsList.Where(colData => colNames.Contains(colData.ColumnName));
                if (remCols != null)
                {
                    var columnList = remCols.ToList();
                    for (int i = 0; i < columnList.Count; i++)
                    {
                        string remColName = columnList[i].ColumnName;
                        if (columnList[i].DataType.Equals(FDataTypes.MstString.ToString()))
                        {
                            remColName = remColName + ".Id";
                        }
                        if (gc.Columns[remColName] != null)
                        {
                            gc.Columns[remColName].Visible = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the row to the DevExpress grid's deleted list without checking edit mode or RNo;
        /// for a standard grid it does nothing.
        /// </summary>
        public void AddDeletedRowsListToBfd(BFD b2bfd, FTransDynamicData rowData)
        {
            if (b2bfd.DevExpGrid)
            {
                var gc = b2bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    gc.deletedRowsList.Add(rowData);
                }
            }
        }

        /// <summary>
        /// Finds the body by address and runs the row-add calculations; an unknown address yields a
        /// new BFD(0), which the calculations then receive.
        /// </summary>
        public void RowAddFunctionsCalculations(string address, FTransDynamicData rowData, FTransFeaturesData configData)
        {
            BFD bfd = GetBFD(address, configData);
            RowAddFunctionsCalculations(bfd, rowData, configData);
        }

        /// <summary>
        /// Runs only for a new row (RNo 0), in this order: dependency columns, function
        /// calculations, inbound functions, then master property values. Saved rows and a null row
        /// are left alone.
        /// </summary>
        public void RowAddFunctionsCalculations(BFD bfd, FTransDynamicData rowData, FTransFeaturesData configData)
        {
            if (rowData != null)
            {
                if (rowData.GetIntTValue(FCols.RNo.ToString()) == 0)
                {
                    LandevelFormulaAndFunctionProcess process = new LandevelFormulaAndFunctionProcess();
                    process.DependenctyColumnProcessForAllHeaderColumns(bfd.bodyColsList, rowData);
                    BodyFunctionsCalculationInRowAdd(bfd, rowData, configData);
                    InboundFunctionsCalculationsInRowAdd(rowData, configData._headerData);
                    MstPropHelper helper = new MstPropHelper();
                    helper.AssignBodyMstPropValue(rowData, bfd.bodyColsList);

                }
            }
        }


        /// <summary>
        /// Runs function calculations for body columns and then header columns, carries header
        /// values into the row, applies formulas for "B", and finally carries body totals back into
        /// the header.
        /// </summary>
        private void BodyFunctionsCalculationInRowAdd(BFD bfd, FTransDynamicData rowData, FTransFeaturesData configData)
        {
            LandevelFormulaAndFunctionProcess process = new LandevelFormulaAndFunctionProcess();
            process.LandevelFunctionCalculationInRowAdd(rowData, bfd.bodyColsList, configData._headerData);
            process.LandevelFunctionCalculationInRowAdd(rowData, configData.HeaderColsList, configData._headerData);
            process.LandevelFunctionCalculationCarryForwardHeaderToBody(rowData, configData.HeaderColsList, configData._headerData);
            process.AllFormulaColsCalculationForHeaderAndbody(configData, "B", rowData);
            process.CarryForwardAllBodyTotalsToHeader(configData);
           
        }

        /// <summary>
        /// Runs the inbound process for each key of the row, in dictionary order, with a new helper
        /// per key.
        /// </summary>
        public void InboundFunctionsCalculationsInRowAdd(FTransDynamicData rowData, FTransDynamicData headerData)
        {
            for (int i = 0; i < rowData._MyDict.Count; i++)
            {
                var kvp = rowData._MyDict.ElementAt(i);                
                LandevelInboundFunctionality inboundHelper = new LandevelInboundFunctionality();
                inboundHelper.FInboundProcess(rowData, kvp.Key, null);
            }
        }

        /// <summary>
        /// First body whose address equals address; a null BfdList or no match gives new BFD(0).
        /// </summary>
        public BFD GetBFD(string address, FTransFeaturesData configData)
        {
            if (configData.BfdList != null)
            {
                BFD[] bfds = configData.BfdList.Where(x => x.address.Equals(address)).ToArray();
                if (bfds != null && bfds.Count() > 0)
                {
                    return bfds[0];
                }
            }
            return new BFD(0);

        }

        /// <summary>
        /// Same lookup over HfdList, which must not be null; no match gives new HFD(0).
        /// </summary>
        public HFD GetHFD(string address, FTransFeaturesData configData)
        {   
            HFD[] temp = configData.HfdList.Where(x => x.address.Equals(address)).ToArray();
            if (temp != null && temp.Count() > 0)
            {
                return temp[0];
            }
            return new HFD(0);
        }

        /// <summary>
        /// Only a DevExpress ComboBoxEdit sender gets the list; other senders are ignored.
        /// </summary>
        public void SetItemssourceToList(object sender, List<CommonMstData> list)
        {
            DevExpress.Xpf.Editors.ComboBoxEdit cb = sender as DevExpress.Xpf.Editors.ComboBoxEdit;
            if (cb != null)
            {
                cb.ItemsSource = list;
            }
        }

        /// <summary>
        /// Menu and items used by the right-click handler; AddContextMenuToDefaultValue stores them
        /// before subscribing.
        /// </summary>
        ContextMenu _defValContextMenu;
        MenuItem _defValMI;
        MenuItem _groupValMI;

        /// <summary>
        /// Stores the menu objects and hooks the right-click and cell-change handlers on the
        /// DevExpress grid. The fields are assigned before subscribing because a delegate to an
        /// instance method of a struct boxes a copy of it at that moment: the handler sees the
        /// values held then, and later changes to this struct do not reach it. Each call adds
        /// further subscriptions.
        /// </summary>
        public void AddContextMenuToDefaultValue(BFD bfd, ContextMenu defValContextMenu, MenuItem defValMI, MenuItem groupValMI)
        {
            _defValContextMenu = defValContextMenu;
            _defValMI = defValMI;
            _groupValMI = groupValMI;
            if (bfd.DevExpGrid)
            {
                TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    gc.PreviewMouseRightButtonDown += Gc_PreviewMouseRightButtonDown;
                    var tv = gc.View as TableView;
                    if (tv != null)
                    {
                        tv.CellValueChanging += Tv_CellValueChanging;
                    }
                    
                }
            }
        }

        /// <summary>
        /// Hooks only the cell-change handler; after AddContextMenuToDefaultValue this adds a
        /// second subscription, so the handler runs twice per change and sets the same flag each
        /// time.
        /// </summary>
        public void AddCellvalueChangingEvent(BFD bfd)
        {
            if (bfd.DevExpGrid)
            {
                TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    var tv = gc.View as TableView;
                    if (tv != null)
                    {
                        tv.CellValueChanging += Tv_CellValueChanging;
                    }
                }
            }
        }

        /// <summary>
        /// Marks the grid's current row with IsRowModified = true when a cell value changes; the
        /// grid is found as the view's Parent.
        /// </summary>
        private void Tv_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            var tv = sender as TableView;
            if (tv != null && e.OldValue != e.Cell.Value)
            {
                var gc = tv.Parent as TransDevExpGridControl;
                if(gc!=null && gc.CurrentItem != null)
                {
                    var rowddata = gc.CurrentItem as FTransDynamicData;
                    if (rowddata != null)
                    {
                        rowddata.AssignKeyValue("IsRowModified", true);
                    }                    
                }                
            }           
        }

        /// <summary>
        /// Chooses the context menu for a right-click. The field name is cut at the first ".", so
        /// "DefaultValue.Id" counts as "DefaultValue". A DefaultValue cell gets a menu holding only
        /// the default-value item, a GroupValue cell only the group item, with the clicked row in
        /// the menu's Tag for the item handlers. Any other column hides an existing menu, and a
        /// click outside any column leaves it unchanged.
        /// </summary>
        private void Gc_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            GridControl gc = sender as GridControl;
            if (gc != null && gc.View is TableView tableView)
            {
                string colname = string.Empty;
                // The clicked cell is found by hit test, since focus has not moved yet.
                TableViewHitInfo hitInfo = tableView.CalcHitInfo(e.OriginalSource as DependencyObject);
                object clickedItem = gc.GetRow(hitInfo.RowHandle);
                GridColumn column = hitInfo.Column as GridColumn;
                if (column != null)
                {
                    string[] dependentColList = column.FieldName.Split('.');
                    if (dependentColList != null && dependentColList.Count() > 1)
                    {
                        colname = dependentColList[0];
                    }
                    else
                    {
                        colname = column.FieldName;
                    }
                    if (colname.Equals("DefaultValue"))
                    {
                        if (clickedItem != null)
                        {
                            // The shared menu is cleared first so only the one fitting item shows.
                            _defValContextMenu.Items.Clear();
                            _defValContextMenu.Items.Add(_defValMI);
                            gc.ContextMenu = _defValContextMenu;
                            gc.ContextMenu.Tag = clickedItem;
                            gc.ContextMenu.Visibility = Visibility.Visible;
                        }
                    }
                    else if (colname.Equals("GroupValue"))
                    {
                        if (clickedItem != null)
                        {
                            _defValContextMenu.Items.Clear();
                            _defValContextMenu.Items.Add(_groupValMI);
                            gc.ContextMenu = _defValContextMenu;
                            gc.ContextMenu.Tag = clickedItem;
                            gc.ContextMenu.Visibility = Visibility.Visible;
                        }
                    }
                    else
                    {
                        if (gc.ContextMenu != null)
                        {
                            gc.ContextMenu.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Locks columns that belong to a different edit category than the transaction's. With
        /// Inventory, Financial and InventoryFinancial columns become read-only; with Financial,
        /// Inventory and InventoryFinancial columns; with InventoryFinancial, all three kinds.
        /// Columns are only ever set read-only here, never back to editable, and any other category
        /// changes nothing.
        /// </summary>
        public void ReadOnlyDevExpBody(FTransFeaturesData configData)
        {
            for (int j = 0; j < configData.BfdList.Count; j++)
            {
                if (configData.BfdList[j].DevExpGrid)
                {
                    var gc = configData.BfdList[j].DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        for (int i = 0; i < gc.Columns.Count; i++)
                        {
                            string colName = gc.Columns[i].FieldName;
                            if (!string.IsNullOrEmpty(colName))
                            {
                                // Field names such as "Item.Id" are cut to "Item" so they match
                                // the configuration name.
                                string[] colNames = colName.Split('.');
                                if (colNames != null && colNames.Count() > 0)
                                {
                                    colName = colNames[0];
                                }
                            }
                            // Only the first configuration with that name decides the column's
                            // category.
                            List<TransColumnPropertiesData> temp = configData.BfdList[j].bodyColsList.Where(x => x.ColumnName.Equals(colName)).ToList();
                            if (temp != null && temp.Count > 0)
                            {
                                switch (configData._editTransDetails.EditCatogery)
                                {
                                    case "Inventory":
                                        if (temp[0].EditCatogery.Equals(EditCatogery.Financial.ToString()) || temp[0].EditCatogery.Equals(EditCatogery.InventoryFinancial.ToString()))
                                        {
                                            gc.Columns[i].ReadOnly = true;
                                        }
                                        break;
                                    case "Financial":
                                        if (temp[0].EditCatogery.Equals(EditCatogery.Inventory.ToString()) || temp[0].EditCatogery.Equals(EditCatogery.InventoryFinancial.ToString()))
                                        {
                                            gc.Columns[i].ReadOnly = true;
                                        }
                                        break;
                                    case "InventoryFinancial":
                                        if (temp[0].EditCatogery.Equals(EditCatogery.InventoryFinancial.ToString()) || temp[0].EditCatogery.Equals(EditCatogery.Inventory.ToString()) || temp[0].EditCatogery.Equals(EditCatogery.Financial.ToString()))
                                        {
                                            gc.Columns[i].ReadOnly = true;
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same rules, with the category passed in instead of read from the edit details.
        /// </summary>
        public void ReadOnlyDevExpBody(FTransFeaturesData configData,string editCategory)
        {
            for (int j = 0; j < configData.BfdList.Count; j++)
            {
                if (configData.BfdList[j].DevExpGrid)
                {
                    var gc = configData.BfdList[j].DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        for (int i = 0; i < gc.Columns.Count; i++)
                        {
                            string colName = gc.Columns[i].FieldName;
                            if (!string.IsNullOrEmpty(colName))
                            {
                                string[] colNames = colName.Split('.');
                                if (colNames != null && colNames.Count() > 0)
                                {
                                    colName = colNames[0];
                                }
                            }
                            List<TransColumnPropertiesData> temp = configData.BfdList[j].bodyColsList.Where(x => x.ColumnName.Equals(colName)).ToList();
                            if (temp != null && temp.Count > 0)
                            {
                                switch (editCategory)
                                {
                                    case "Inventory":
                                        if (temp[0].EditCatogery.Equals(EditCatogery.Financial.ToString()) || temp[0].EditCatogery.Equals(EditCatogery.InventoryFinancial.ToString()))
                                        {
                                            gc.Columns[i].ReadOnly = true;
                                        }
                                        break;
                                    case "Financial":
                                        if (temp[0].EditCatogery.Equals(EditCatogery.Inventory.ToString()) || temp[0].EditCatogery.Equals(EditCatogery.InventoryFinancial.ToString()))
                                        {
                                            gc.Columns[i].ReadOnly = true;
                                        }
                                        break;
                                    case "InventoryFinancial":
                                        if (temp[0].EditCatogery.Equals(EditCatogery.InventoryFinancial.ToString()) || temp[0].EditCatogery.Equals(EditCatogery.Inventory.ToString()) || temp[0].EditCatogery.Equals(EditCatogery.Financial.ToString()))
                                        {
                                            gc.Columns[i].ReadOnly = true;
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets read-only every DevExpress column, in every body of the form, whose base field name
        /// is in columnsList.
        /// </summary>
        public void ReadOnlyDevExpBodyOnlySelectedColumns(FTransFeaturesData configData, List<string> columnsList)
        {
            for (int j = 0; j < configData.BfdList.Count; j++)
            {
                if (configData.BfdList[j].DevExpGrid)
                {
                    var gc = configData.BfdList[j].DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        for (int i = 0; i < gc.Columns.Count; i++)
                        {
                            string colName = gc.Columns[i].FieldName;
                            if (!string.IsNullOrEmpty(colName))
                            {
                                string[] colNames = colName.Split('.');
                                if (colNames != null && colNames.Count() > 0)
                                {
                                    colName = colNames[0];
                                }
                            }
                            List<string> temp = columnsList.Where(x => x.Equals(colName)).ToList();
                            if (temp != null && temp.Count > 0)
                            {
                                gc.Columns[i].ReadOnly = true;
                            }
                        }
                    }
                }
            }
        }
        // works only for plain grid(without groups)
        public void ReadOnlyDevExpBodyOnlySelectedColumns_Simple(FTransFeaturesData configData, int index, List<string> columnsList)
        {
            // Blocks editing of the listed columns for the rows present now, by adding one
            // ShowingEditor handler per row that cancels the editor when that row meets a listed
            // column. Rows added later are not covered, and the handlers are never removed, so
            // each call adds more. vmrow is declared inside the loop, so each handler keeps its
            // own row.
            foreach (var bfd in configData.BfdList)
            {
                if (bfd.DevExpGrid)
                {
                    var gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        var tv = gc.View as TableView;
                        if (tv != null)
                        {
                            var bodydata = GetBodyDataSource(bfd);
                            if (bodydata != null && bodydata.Count > 0)
                            {
                                for (int i=0;i< bodydata.Count;i++)
                                {
                                    var vmrow = bodydata[i];
                                    tv.ShowingEditor += (s, e) =>
                                    {
                                        if (!object.Equals(e.Row, vmrow)) return;
                                        var fieldName = e.Column?.FieldName;
                                        if (!string.IsNullOrEmpty(fieldName))
                                            fieldName = fieldName.Split('.')[0];

                                        if (columnsList != null && columnsList.Contains(fieldName))
                                        {
                                            e.Cancel = true;
                                        }
                                    };
                                }
                            }                           
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Locks each column whose configuration is not marked IsReadOnly; columns configured
        /// read-only are left as they are. EnableDevExpBodyByBFD below reverses exactly this set,
        /// so configured read-only columns stay locked across a lock and unlock.
        /// </summary>
        public void ReadonlyDevExpBodyByBFD(BFD bfd)
        {
            TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
            if (gc != null)
            {
                for (int i = 0; i < gc.Columns.Count; i++)
                {
                    string colName = gc.Columns[i].FieldName;
                    if (!string.IsNullOrEmpty(colName))
                    {
                        string[] colNames = colName.Split('.');
                        if (colNames != null && colNames.Count() > 0)
                        {
                            colName = colNames[0];
                        }
                    }
                    List<TransColumnPropertiesData> temp = bfd.bodyColsList.Where(x => x.ColumnName.Equals(colName)).ToList();
                    if (temp != null && temp.Count > 0)
                    {
                        if(!temp[0].IsReadOnly)
                        gc.Columns[i].ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Unlocks the same columns, skipping those configured IsReadOnly.
        /// </summary>
        public void EnableDevExpBodyByBFD(BFD bfd)
        {
            TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
            if (gc != null)
            {
                for (int i = 0; i < gc.Columns.Count; i++)
                {
                    string colName = gc.Columns[i].FieldName;
                    if (!string.IsNullOrEmpty(colName))
                    {
                        string[] colNames = colName.Split('.');
                        if (colNames != null && colNames.Count() > 0)
                        {
                            colName = colNames[0];
                        }
                    }
                    List<TransColumnPropertiesData> temp = bfd.bodyColsList.Where(x => x.ColumnName.Equals(colName)).ToList();
                    if (temp != null && temp.Count > 0)
                    {
                        if (!temp[0].IsReadOnly)
                            gc.Columns[i].ReadOnly = false;
                    }
                }
            }
        }

        /// <summary>
        /// Makes editable every column whose base field name is listed, without checking its
        /// IsReadOnly configuration.
        /// </summary>
        public void EnableDevExpBodyOnlySelectedColumns(FTransFeaturesData configData, List<string> columnsList)
        {
            for (int j = 0; j < configData.BfdList.Count; j++)
            {
                if (configData.BfdList[j].DevExpGrid)
                {
                    var gc = configData.BfdList[j].DevExpGC as TransDevExpGridControl;
                    if (gc != null)
                    {
                        for (int i = 0; i < gc.Columns.Count; i++)
                        {
                            string colName = gc.Columns[i].FieldName;
                            if (!string.IsNullOrEmpty(colName))
                            {
                                string[] colNames = colName.Split('.');
                                if (colNames != null && colNames.Count() > 0)
                                {
                                    colName = colNames[0];
                                }
                            }
                            List<string> temp = columnsList.Where(x => x.Equals(colName)).ToList();
                            if (temp != null && temp.Count > 0)
                            {
                                gc.Columns[i].ReadOnly = false;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Focuses row handle index, selects the row at that position, moves to the first editable
        /// column and opens its editor. ShowEditor is queued through the dispatcher at Input
        /// priority, so it runs after the focus changes above are handled. When no column is
        /// editable, the first row and first column are used instead. index must be within the
        /// source, since bodysource[index] is read directly.
        /// </summary>
        public void AssignGridControlRowFocusByIndex(BFD bfd, int index)
        {
            if (bfd.DevExpGC != null)
            {
                object obj = bfd.DevExpGC;
                TransDevExpGridControl gc = obj as TransDevExpGridControl;
                if (gc != null)
                {
                    var tv = gc.View as TableView;
                    if (tv != null)
                    {
                        var bodysource = GetBodyDataSource(bfd);
                        if (bodysource != null && bodysource.Count > 0)
                        {
                            // The same index serves as a row handle here and as a source position
                            // below.
                            tv.FocusedRowHandle = index;
                        }
                        List<GridColumn> validCols = gc.Columns.Where(x => !x.ReadOnly).ToList();
                        if(validCols != null && validCols.Count > 0 && bodysource.Count > 0)
                        {
                            gc.SelectedItem = bodysource[index];
                            gc.CurrentColumn = validCols[0];                                                 
                            gc.Focus();
                            tv.Focus();
                            gc.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                gc.View.ShowEditor();
                            }), System.Windows.Threading.DispatcherPriority.Input);                         
                        }
                        else if (gc.Columns.Count > 0 && bodysource.Count > 0)
                        {
                            gc.SelectedItem = bodysource[0];
                            gc.CurrentColumn = gc.Columns[0];
                            gc.Focus();
                            tv.Focus();
                            gc.Dispatcher.BeginInvoke(new Action(() =>
                            {                                
                                gc.View.ShowEditor();
                            }), System.Windows.Threading.DispatcherPriority.Input);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets only the focused row handle, without moving the column or opening an editor; an
        /// empty body leaves focus unchanged.
        /// </summary>
        public void AssignGridControlRowFocusforAppendrow(BFD bfd, int index)
        {
            if (bfd.DevExpGC != null)
            {
                TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    var tv = gc.View as TableView;
                    if (tv != null)
                    {
                        var bodysource = GetBodyDataSource(bfd);
                        if (bodysource != null && bodysource.Count > 0)
                        {
                            tv.FocusedRowHandle = index;
                        }                      
                    }
                }
            }
        }

        /// <summary>
        /// New list of the header combo items for columnName, or an empty list; the items
        /// themselves are shared.
        /// </summary>
        public List<CommonMstData> GetHeaderLookupComboList(FTransDynamicData headerData, string columnName)
        {
            List<CommonMstData> list = new List<CommonMstData>();
            if(headerData != null && headerData.HComboItemsList != null && headerData.HComboItemsList.Count > 0 && headerData.HComboItemsList.ContainsKey(columnName))
            {
                list = headerData.HComboItemsList[columnName].ToList();
            }
            return list;
        }

        /// <summary>
        /// Adds to an existing header combo list those items whose Id is not yet there. An item
        /// without a Name is first resolved through GetMstNameandTypeIdById, and the resolved item
        /// is also written back into combolist. Unknown columns and an empty HComboItemsList are
        /// ignored.
        /// </summary>
        public void AssignListToHeaderLookupCombo(FTransDynamicData headerData, string columnName, List<CommonMstData> combolist)
        {
            if (headerData != null && headerData.HComboItemsList != null && headerData.HComboItemsList.Count > 0 && headerData.HComboItemsList.ContainsKey(columnName))
            {
                ObservableCollection<CommonMstData> combo;
                combo = headerData.HComboItemsList[columnName];
                if (combo != null)
                {
                    for (int i = 0; i < combolist.Count; i++)
                    {
                        List<CommonMstData> tempcmd = combo.Where(x => x.Id.Equals(combolist[i].Id)).ToList();
                        if (tempcmd != null && tempcmd.Count == 0)
                        {
                            if (string.IsNullOrEmpty(combolist[i].Name))
                            {
                                GetMstListHelper helper = new GetMstListHelper();
                                combolist[i] = helper.GetMstNameandTypeIdById(combolist[i]);
                            }
                            combo.Add(combolist[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the grid through FIAdvGridControl only when it exists but has no view model yet;
        /// a grid that already has one is left alone.
        /// </summary>
        public void RecreateDevExpBodyForButtons(BFD bfd,IFControls ifcontrols)
        {
            if (bfd.DevExpGC != null)
            {
                TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null && gc._viewModel == null)
                {
                    FIAdvGridControl adv = new FIAdvGridControl(ifcontrols);
                    gc = adv.GetDevExpTransGridControl(bfd, gc,ifcontrols);
                }
            }
        }

        /// <summary>
        /// Focused row from the table view's grid, or null when nothing is focused or the view is
        /// not a TableView.
        /// </summary>
        public FTransDynamicData GetFocusedRow(BFD bfd)
        {
            TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
            if (gc != null)
            {
                TableView tv = gc.View as TableView;
                if (tv != null)
                {
                    return tv.Grid.GetFocusedRow() as FTransDynamicData;
                }
            }
            return null;
        }

        public int GetCurrentCellValue(BFD bfd)
        {
            int cellvalue = 0;
            TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
            if (gc != null)
            {
                if (gc.CurrentItem != null && gc.CurrentItem is FTransDynamicData && gc.CurrentItem is FTransDynamicData)
                {
                    string temp = gc.CurrentCellValue as string;
                }
            }
            return cellvalue;
        }

        /// <summary>
        /// Focuses the grid and moves the current column to the first one that is both editable and
        /// visible; the focused row is not changed.
        /// </summary>
        public void FocusToBody(BFD bfd)
        {
            if (bfd.DevExpGC != null)
            {
                TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    if (gc != null && gc._viewModel != null && gc._viewModel.Columns != null && gc._viewModel.Columns.Count > 0)
                    {
                        gc.Focus();
                        GridColumn column = gc.Columns.Where(x => !x.ReadOnly && x.Visible).FirstOrDefault();
                        if (column != null)
                        {
                            gc.CurrentColumn = column;
                            (gc.View as TableView).FocusedColumn = column;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the editor of colName in the focused row and selects its text, so typing replaces
        /// the value. Nothing happens unless a row is already focused. The editor is opened at
        /// ContextIdle priority, after pending layout and input work, so the focus and scroll set
        /// above are in effect first. colName must equal the grid field name exactly.
        /// </summary>
        public void FocusOnBodyRateColumn(BFD bfd, string colName)
        {
            TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
            if (gc != null)
            {
                if (gc._viewModel?.Columns?.Count > 0)
                {
                    gc.Focus();
                    var column = gc.Columns.FirstOrDefault(x => x.FieldName == colName && x.Visible);
                    if (column != null)
                    {
                        var t = gc.View;
                        var tv = t as TableView;

                        if (tv != null && tv.FocusedRowHandle >= 0)
                        {
                            int rowIndex = tv.FocusedRowHandle;

                            if (rowIndex < 0 && gc.VisibleRowCount > 0)
                            {
                                rowIndex = 0;
                            }

                            tv.FocusedRowHandle = rowIndex;
                            tv.FocusedColumn = column;
                            tv.ScrollIntoView(rowIndex);

                            gc.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                tv.ShowEditor();

                                var editor = tv.ActiveEditor;
                                if (editor != null)
                                {
                                    editor.Focus();

                                    if (editor is DevExpress.Xpf.Editors.TextEdit te)
                                        te.SelectAll();
                                }
                            }), System.Windows.Threading.DispatcherPriority.ContextIdle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as FocusOnBodyRateColumn, except that with no focused row it falls back to
        /// the first row when any is visible, and the editor gets the numeric touch keyboard
        /// instead of having its text selected.
        /// </summary>
        public void NumericKeyBoardForBodyRateColumn(BFD bfd, string colName)
        {
            TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
            if (gc != null)
            {
                if (gc._viewModel?.Columns?.Count > 0)
                {
                    gc.Focus();
                    var column = gc.Columns.FirstOrDefault(x => x.FieldName == colName && x.Visible);
                    if (column != null)
                    {
                        var t = gc.View;
                        var tv = t as TableView;

                        if (tv != null )
                        {
                            int rowIndex = tv.FocusedRowHandle;

                            if (rowIndex < 0 && gc.VisibleRowCount > 0)
                            {
                                rowIndex = 0;
                            }

                            tv.FocusedRowHandle = rowIndex;
                            tv.FocusedColumn = column;
                            tv.ScrollIntoView(rowIndex);

                            gc.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                tv.ShowEditor();

                                var editor = tv.ActiveEditor;
                                if (editor != null)
                                {
                                    editor.Focus();

                                    if (editor is DevExpress.Xpf.Editors.TextEdit te)
                                        NumericTouchScreenKeyboard.SetTouchScreenKeyboard(te, true);
                                }
                            }), System.Windows.Threading.DispatcherPriority.ContextIdle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Focuses the cell at row handle rowIndex and column colName, then opens and focuses its
        /// editor straight away rather than through the dispatcher. Any exception is swallowed, so
        /// a bad name, index or view leaves focus wherever it had got to.
        /// </summary>
        public void FocusToBodyByColumn(BFD bfd, string colName, int rowIndex)
        {
            try
            {
                if (bfd.DevExpGC != null)
                {
                    if (bfd.DevExpGC is TransDevExpGridControl)
                    {
                        TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                        if (gc != null && gc._viewModel != null && gc._viewModel.Columns != null && gc._viewModel.Columns.Count > 0)
                        {
                            gc.Focus();
                            var column = gc.Columns.Where(x => x.FieldName.Equals(colName) && x.Visible).FirstOrDefault();
                            if (column != null)
                            {
                                var tv = gc.View as TableView;
                                tv.FocusedRowHandle = rowIndex;
                                tv.FocusedColumn = column;

                                tv.ShowEditor();
                                var editor = tv.ActiveEditor;
                                if (editor != null)
                                {
                                    editor.Focus();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// True for a new transaction, meaning no edit, view or reprint id is set; any nonzero id
        /// gives false.
        /// </summary>
        public bool CheckTransactionType(EditTransDetails etd)
        {
            if (etd._EditTransId == 0 && etd._ViewTransId == 0 && etd._ReprintTransId == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes every row with a BarcodeId above zero from the body source, recording saved ones
        /// as deleted first while a saved transaction is edited. The matches are gathered before
        /// removing, since the source cannot change while it is enumerated. Totals are not
        /// recomputed here.
        /// </summary>
        public void ClearBodyBarcodeTypeProducts(BFD bfd, FTransFeaturesData configData)
        {
            ObservableCollection<FTransDynamicData> bodySource = GetBodyDataSource(bfd);
            if (bodySource != null && bodySource.Count > 0)
            {
                List<FTransDynamicData> deletedrows = bodySource.Where(x => x.GetLongTValue(FCols.BarcodeId.ToString()) > 0).ToList();
                if(deletedrows!=null && deletedrows.Count > 0)
                {
                    for(int i=0;i< deletedrows.Count; i++)
                    {
                        AddRowToDeletedRowsList(bfd, configData._editTransDetails._EditTransId, deletedrows[i]);
                        bodySource.Remove(deletedrows[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Makes sure each MstString or ComboString column's combo list holds the item selected in
        /// rowdata, by calling AddComboItemToComboBoxList with the column's master type; an id of 0
        /// is skipped by that method.
        /// </summary>
        public void AssignValuesToComboItemSource(BFD bfd,FTransDynamicData rowdata)
        {
            List<TransColumnPropertiesData> cols = bfd.bodyColsList.Where(
                            x => x.DataType.Equals(FDataTypes.MstString.ToString()) ||
                            x.DataType.Equals(FDataTypes.ComboString.ToString())).ToList();
            if (cols != null && cols.Count > 0)
            {
                for (int i = 0; i < cols.Count; i++)
                {
                    AddComboItemToComboBoxList(bfd, rowdata.GetCMDTValue(cols[i].ColumnName).Id, cols[i].ColumnName,null,cols[i].MstTypeGroup.Id);
                }
            }
        }

        /// <summary>
        /// Walks up the visual tree from the tab item to the nearest TabControl ancestor; null when
        /// none is found.
        /// </summary>
        public TabControl GetTabControlByTabItem(TabItem ti)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(ti);
            // The loop stops at the first TabControl or when GetParent returns null at the root.
            while (!(parent is TabControl)&&parent != null)
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            TabControl tc = parent as TabControl;
            if (tc != null)
            {
                return tc;
            }
            return null;
        }

        /// <summary>
        /// Selects tab position index in the TabControl holding ti; nothing happens if none is
        /// found.
        /// </summary>
        public void SetTabItemIndex(TabItem ti,int index)
        {
            TabControl tc = GetTabControlByTabItem(ti);
            if (tc != null)
            {
                tc.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Merges combolist into the column's combo list: an absent id is added, and a present id
        /// is added again only with a Tag text no item of that id has. Unlike
        /// AddComboItemToComboBoxList, zero-id items are neither removed nor skipped. An unknown
        /// column gets a new collection of combolist.
        /// </summary>
        public void AssignListToCombobox(BFD bfd, string colName, List<CommonMstData> combolist)
        {
            if (bfd.DevExpGC != null)
            {
                if (bfd.DevExpGC is TransDevExpGridControl)
                {
                    TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                    if (gc._viewModel != null && gc._viewModel.ComboItemsList != null)
                    {
                        if (gc._viewModel.ComboItemsList.ContainsKey(colName))
                        {
                            ObservableCollection<CommonMstData> _source = gc._viewModel.ComboItemsList[colName];
                            if (_source != null)
                            {
                                for (int i = 0; i < combolist.Count; i++)
                                {
                                    List<CommonMstData> tempcmd = _source.Where(x => x.Id.Equals(combolist[i].Id)).ToList();
                                    if (tempcmd != null && tempcmd.Count == 0)
                                    {
                                        _source.Add(combolist[i]);
                                    }
                                    else if (tempcmd.Count > 0)
                                    {
                                        if (combolist[i].Tag != null)
                                        {
                                            List<CommonMstData> tempList = tempcmd.Where(x => x.Tag != null && x.Tag.ToString().Equals(combolist[i].Tag.ToString())).ToList();
                                            if (tempList != null && tempList.Count == 0)
                                            {
                                                _source.Add(combolist[i]);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            gc._viewModel.ComboItemsList.Add(colName, new ObservableCollection<CommonMstData>(combolist));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One entry per grid column with its field name; DataType comes from the Settings of an
        /// FIGridColumn found in the column's DataContext and stays at its default otherwise.
        /// </summary>
        public List<LandevelReportColumnsData> GetColsListForFormula(BFD bfd)
        {
            List<LandevelReportColumnsData> temp = new List<LandevelReportColumnsData>();
            if (bfd.DevExpGC != null)
            {
                var gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null && gc != null && gc.Columns != null && gc.Columns.Count > 0)
                {
                    for (int i = 0; i < gc.Columns.Count; i++)
                    {
                        LandevelReportColumnsData data = new LandevelReportColumnsData();
                        data.ColumnName = gc.Columns[i].FieldName.ToString();
                        if(gc.Columns[i].DataContext!=null)
                        {
                            FIGridColumn fi = gc.Columns[i].DataContext as FIGridColumn;
                            if (fi != null)
                            {
                                data.DataType = fi.Settings.ToString();
                            }
                        }
                        temp.Add(data);
                    }
                }
            }
            return temp;
        }
        /// <summary>
        /// Maps a master property data type to the type used for its value: MstString becomes
        /// ComboString; Date, bool, MstChbxString, the Int constant and VoucherString become
        /// String; any other text is returned unchanged.
        /// </summary>
        public string GetMstPropDataType(string mstdatatype)
        {
            // as helper GetMstPropertyValue gives only string for toy string,date,bool for toy
            switch (mstdatatype)
            {
                case "MstString":
                    mstdatatype = "ComboString";
                    break;
                case "Date":
                case "bool":
                case "MstChbxString":
                case Constants.MstAdditionalProperties.Int:
                case "VoucherString":
                    mstdatatype = "String";
                    break;
            }
            return mstdatatype;
        }

    }
}
