/*
 * Builds the column and tab layout of a master screen from database rows selected by a type id.
 * GetMasterPropertiesByTypeId and GetUserDefinedMstColumns each run a query, turn every row into
 * an FMstColumnPropertiesData, then group the columns by Address and attach them to the caller's
 * FMstFeaturesData. Addresses starting with "H" feed the flat HeaderColsList and an MstHFD tab
 * entry, and addresses starting with "B" feed the column list of an MstBFD body tab. The same
 * configData can go through both methods, because a tab whose address already exists is reused
 * instead of added again. GetMasterTabPropeties separately returns one label entry per tab
 * address, or a single "General" entry when nothing is found.
 */
using DevExpress.Xpf.Editors.Settings;
using ZenviRex.Controls;
using ZenviRex.MastersData;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ZenviRex.Views
{
    /// <summary>
    /// Holds no fields, so no state carries over between calls; all input arrives as arguments and
    /// all output goes into configData or the returned list.
    /// </summary>
    public struct FIMstPropetiesHelper
    {
        /// <summary>
        /// Returns the configData it was given, after adding tabs and columns to it; when the query
        /// yields no columns, configData comes back without changes.
        /// </summary>
        public FMstFeaturesData GetMasterPropertiesByTypeId(int typeId, FMstFeaturesData configData, IFContextMenu ifcontextMenu)
        {
            var colsList = GetMasterDesignColumns(typeId);
            // An empty list here covers three cases: no matching rows, a null table, or an
            // exception while reading.
            if(colsList.Count > 0)
            {
                AssignTabsProperties(configData, typeId, colsList, ifcontextMenu);
            }
            return configData;
        }
        /// <summary>
        /// Reads every property row of the masters whose tool entry has the given TypeId, together
        /// with the optional tab settings that share the same MasterId and Address.
        /// </summary>
        List<FMstColumnPropertiesData> GetMasterDesignColumns(int typeId)
        {
            var colsList = new List<FMstColumnPropertiesData>();
            try
            {
                // ISNULL turns a missing tab row into TabName '' and IsRequired 0, so properties
                // without tab settings get an empty tab name and a tab that is not required.
                var sqlQuery = " select a.*,ISNULL(b.TabName,'') as TabName,ISNULL(b.IsRequired,0) as IsRequired from "
                                + " dbo.FI_Mst_ToolMst c "
                                + System.Environment.NewLine + " join dbo.FI_Mst_Properties a On c.MasterId = a.MasterId "
                                + System.Environment.NewLine + " left join dbo.FI_Mst_TabProperties b on b.MasterId = a.MasterId  and a.Address = b.Address "
                                + System.Environment.NewLine + " where c.TypeId = " + typeId.ToString();
                var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(sqlQuery);
                if(dt != null)
                {
                    if(dt.Rows.Count > 0)
                    {
                        for(int i =0; i < dt.Rows.Count; i++)
                        {
                            // Each row becomes one column object; the Required, Hidden, ReadOnly
                            // and IsSecondaryTable fields are read as integers and then turned
                            // into bool, so 0 gives false and any other value, such as 2, gives
                            // true.
                            FMstColumnPropertiesData data = new FMstColumnPropertiesData();
                            data.ColumnName = dt.Rows[i]["ColumnName"].ToString();
                            if(dt.Rows[i]["TabName"] != null)
                            {
                                data.TabItemName = dt.Rows[i]["TabName"].ToString();
                            }
                            if (dt.Rows[i]["IsRequired"] != null)
                            {
                                data.IsTabRequired = Convert.ToInt32(dt.Rows[i]["IsRequired"]);
                            }
                            data.Address = dt.Rows[i]["Address"].ToString();
                            data.Caption = dt.Rows[i]["Caption"].ToString();
                            data.DataType = dt.Rows[i]["DataType"].ToString();
                            // Only the Id of the MstType is taken from the row; its other members
                            // keep their defaults.
                            data.MstTypeGroup = new MstType() { Id = Convert.ToInt32(dt.Rows[i]["MstTypeId"]) };
                            data.Position = Convert.ToInt32(dt.Rows[i]["Position"]);
                            data.Width = Convert.ToDouble(dt.Rows[i]["Width"]);
                            data.Position = Convert.ToInt32(dt.Rows[i]["Position"]);
                            data.IsRequired =Convert.ToBoolean( Convert.ToInt32(dt.Rows[i]["Required"]));
                            data.IsHidden = Convert.ToBoolean(Convert.ToInt32(dt.Rows[i]["Hidden"]));
                            data.IsReadOnly = Convert.ToBoolean( Convert.ToInt32(dt.Rows[i]["ReadOnly"]));
                            data.TableName = dt.Rows[i]["TableName"].ToString();
                            data.TableColumnName = dt.Rows[i]["TableColumnName"].ToString();
                            data.IsSecondaryTable = Convert.ToBoolean( Convert.ToInt32(dt.Rows[i]["IsSecondaryTable"]));
                            colsList.Add(data);
                        }
                    }
                }
            }
            catch(Exception ex)
            {

            }
            // If a conversion throws partway, for example on a null Width in the third row, the
            // caller receives the two columns converted before it.
            return colsList;
        }
        /// <summary>
        /// Distinct keeps the first-seen order of addresses, so tabs are created in the order their
        /// first column appears. Example: columns with addresses H1, B1, H1, X give groups H1 (two
        /// columns), B1 (one column) and X, and X is skipped because it starts with neither "H" nor
        /// "B". The match is case-sensitive, so an address such as "h1" is skipped as well.
        /// </summary>
        void AssignTabsProperties(FMstFeaturesData configData, int typeId, List<FMstColumnPropertiesData> colsList, IFContextMenu ifcontextMenu)
        {
            var tabsAddressList =  colsList.Select(x=>x.Address).Distinct().ToList();
            for(int i = 0; i < tabsAddressList.Count; i++)
            {
                var propertyList = colsList.Where(x => x.Address.Equals(tabsAddressList[i])).ToList();
                if(propertyList != null && propertyList.Count > 0)
                {
                    // Header columns of every header tab go into the one shared HeaderColsList;
                    // which tab a column belongs to is carried only by its own Address.
                    if (tabsAddressList[i].StartsWith("H"))
                    {
                        var HList = configData.HfdList.Where(x => x.address.Equals(tabsAddressList[i])).ToList();
                        // A header tab with this address already exists, so only its columns are
                        // added and no second MstHFD is created.
                        if (HList.Count > 0)
                        {
                            configData.HeaderColsList.AddRange(propertyList);
                        }
                        else
                        {
                            var hmst = new MstHFD(0);
                            hmst.address = tabsAddressList[i];
                            // The tab's name and required flag are taken from the first column of
                            // the group alone; the other columns' TabItemName and IsTabRequired
                            // values are not read.
                            hmst.TabItemName = propertyList[0].TabItemName;
                            hmst.RequiredValidation =Convert.ToBoolean( propertyList[0].IsTabRequired);
                            hmst.SPMargin = new Thickness(5);
                            // With no tab name stored, the address itself becomes the visible
                            // name, e.g. a group at H2 without a TabName row shows as "H2".
                            if(string.IsNullOrEmpty(hmst.TabItemName))
                            {
                                hmst.TabItemName = hmst.address;
                            }
                            configData.HeaderColsList.AddRange(propertyList);
                            configData.HfdList.Add(hmst);
                        }
                    }
                    else if (tabsAddressList[i].StartsWith("B"))
                    {
                        var bList = configData.BfdList.Where(x => x.address.Equals(tabsAddressList[i])).ToList();
                        // Columns are appended to the first body tab found with this address, so
                        // columns from a later call land in a tab built by an earlier one.
                        if (bList.Count > 0)
                        {
                            bList[0].bodyColsList.AddRange(propertyList);
                        }
                        else
                        {
                            // A new body tab requires one default row and gets a custom context
                            // menu holding a single "Delete" item bound to the given handler.
                            var mst = new MstBFD(1);
                            mst.address = tabsAddressList[i];
                            mst.TabName = propertyList[0].TabItemName;
                            mst.RequiredDefaultRow = 1;
                            mst.RequiredValidation = Convert.ToBoolean(propertyList[0].IsTabRequired);
                            mst._customMenuItemsList = new List<CustomSettings>();
                            // The item is added here even when ifcontextMenu is null, which
                            // differs from AssignUserDefinedPropertiesToConfigData.
                            mst._customMenuItemsList.Add(new CustomSettings() { Header = "Delete", _ifContextmenu = ifcontextMenu });
                            mst.RequiredValidation = Convert.ToBoolean(propertyList[0].IsTabRequired);
                            // As for header tabs, an empty tab name falls back to the address,
                            // e.g. "B1".
                            if(string.IsNullOrEmpty(mst.TabName))
                            {
                                mst.TabName = mst.address;
                            }
                            mst.bodyColsList.AddRange(propertyList);
                            configData.BfdList.Add(mst);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same path as GetMasterPropertiesByTypeId but takes the user-assigned
        /// columns; called after it on the same configData, its columns join the tabs already built
        /// when the addresses match.
        /// </summary>
        public FMstFeaturesData GetUserDefinedMstColumns(int typeId, FMstFeaturesData configData, IFContextMenu ifcontextMenu)
        {
            var colsList = GetMstUserAssignedColumns(typeId);
            if (colsList.Count > 0)
            {
                AssignUserDefinedPropertiesToConfigData(configData, typeId, colsList, ifcontextMenu);
            }
            return configData;
        }
        /// <summary>
        /// Reads the columns assigned to the master type; TabItemName, IsTabRequired and the
        /// Required, Hidden and ReadOnly flags are not set here, so they keep whatever defaults
        /// FMstColumnPropertiesData gives them.
        /// </summary>
        List<FMstColumnPropertiesData> GetMstUserAssignedColumns(int typeId)
        {
            var colsList = new List<FMstColumnPropertiesData>();
            try
            {
                // The stored TabName is returned under the alias Address, so that value drives the
                // grouping and must start with "H" or "B" for the column to be placed in any tab.
                var sqlQuery =
"select a.ColumnId,a.TabName as Address,a.Position,a.Width,b.DataType," + Environment.NewLine +
" b.ColumnType,b.FunctionId,b.MstTypeId,b.TableName,b.TableColumnName,b.NonPostingColumn,b.EventType,c.ColumnName,c.Caption " + Environment.NewLine +
" From dbo.FI_Mst_DataStructure a" + Environment.NewLine +
" Join dbo.FI_Mst_ColumnProperties b on a.ColumnId = b.ColumnId" + Environment.NewLine +
" join dbo.FI_Mst_ColumnMst c on a.ColumnId = c.ColumnId" + Environment.NewLine +
" where a.MstTypeId =" + typeId.ToString();
                var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(sqlQuery);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            FMstColumnPropertiesData data = new FMstColumnPropertiesData();
                            data.ColumnName = dt.Rows[i]["ColumnName"].ToString();
                            data.Address = dt.Rows[i]["Address"].ToString();
                            data.Caption = dt.Rows[i]["Caption"].ToString();
                            data.DataType = dt.Rows[i]["DataType"].ToString();
                            // As in GetMasterDesignColumns, a null MstTypeId, Position or Width
                            // makes the conversion throw, and the list returned holds only the
                            // rows read before it.
                            data.MstTypeGroup = new MstType() { Id = Convert.ToInt32(dt.Rows[i]["MstTypeId"]) };
                            data.Position = Convert.ToInt32(dt.Rows[i]["Position"]);
                            data.Width = Convert.ToDouble(dt.Rows[i]["Width"]);
                            data.TableName = dt.Rows[i]["TableName"].ToString();
                            data.TableColumnName = dt.Rows[i]["TableColumnName"].ToString();
                            colsList.Add(data);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return colsList;
        }
        /// <summary>
        /// Groups exactly as AssignTabsProperties does, by Address in first-seen order, with the
        /// same "H" and "B" rules and the same reuse of existing tabs.
        /// </summary>
        void AssignUserDefinedPropertiesToConfigData(FMstFeaturesData configData, int typeId, List<FMstColumnPropertiesData> colsList, IFContextMenu ifcontextMenu)
        {
            var tabsAddressList = colsList.Select(x => x.Address).Distinct().ToList();
            for (int i = 0; i < tabsAddressList.Count; i++)
            {
                var propertyList = colsList.Where(x => x.Address.Equals(tabsAddressList[i])).ToList();
                if (propertyList != null && propertyList.Count > 0)
                {
                    if (tabsAddressList[i].StartsWith("H"))
                    {
                        var HList = configData.HfdList.Where(x => x.address.Equals(tabsAddressList[i])).ToList();
                        if (HList.Count > 0)
                        {
                            configData.HeaderColsList.AddRange(propertyList);
                        }
                        else
                        {
                            var hmst = new MstHFD(0);
                            hmst.address = tabsAddressList[i];
                            hmst.TabItemName = propertyList[0].TabItemName;
                            hmst.RequiredValidation = Convert.ToBoolean(propertyList[0].IsTabRequired);
                            hmst.SPMargin = new Thickness(5);
                            if (string.IsNullOrEmpty(hmst.TabItemName))
                            {
                                hmst.TabItemName = hmst.address;
                            }
                            configData.HeaderColsList.AddRange(propertyList);
                            configData.HfdList.Add(hmst);
                        }
                    }
                    else if (tabsAddressList[i].StartsWith("B"))
                    {
                        var bList = configData.BfdList.Where(x => x.address.Equals(tabsAddressList[i])).ToList();
                        if (bList.Count > 0)
                        {
                            bList[0].bodyColsList.AddRange(propertyList);
                        }
                        else
                        {
                            var mst = new MstBFD(1);
                            mst.address = tabsAddressList[i];
                            mst.TabName = propertyList[0].TabItemName;
                            mst.RequiredDefaultRow = 1;
                            mst.RequiredValidation = Convert.ToBoolean(propertyList[0].IsTabRequired);
                            mst._customMenuItemsList = new List<CustomSettings>();
                            // The Delete item is added only when a handler was supplied, so a body
                            // tab built without one keeps an empty custom menu list.
                            if(ifcontextMenu != null)
                            {
                                mst._customMenuItemsList.Add(new CustomSettings() { Header = "Delete", _ifContextmenu = ifcontextMenu });
                            }
                          
                            mst.RequiredValidation = Convert.ToBoolean(propertyList[0].IsTabRequired);
                            if (string.IsNullOrEmpty(mst.TabName))
                            {
                                mst.TabName = mst.address;
                            }
                            mst.bodyColsList.AddRange(propertyList);
                            configData.BfdList.Add(mst);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns one label entry per distinct pair of Address and TabName for the type, since the
        /// group by works as a distinct; an address that has more than one tab name therefore
        /// appears once for each name.
        /// </summary>
        public List<FMstColumnPropertiesData> GetMasterTabPropeties(int typeId)
        {
            var colsList = new List<FMstColumnPropertiesData>();
            try
            {
                // ISNULL(b.TabName, a.Address) makes an address with no tab row use the address as
                // its tab name.
                var sqlQuery = " select a.Address as Address,ISNULL(b.TabName, a.Address) as TabName "

                                + " from dbo.FI_Mst_ToolMst c "
                                + " join dbo.FI_Mst_Properties a On c.MasterId = a.MasterId "
                                + " left join dbo.FI_Mst_TabProperties b on b.MasterId = a.MasterId  and a.Address = b.Address "
                                + " where c.TypeId = " + typeId.ToString()
                                + "  group by a.Address , b.TabName ";
                var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(sqlQuery);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        FMstColumnPropertiesData data = new FMstColumnPropertiesData();
                        data.ColumnName = dt.Rows[i]["TabName"].ToString();
                        if(data.ColumnName.Equals(CalroVio.Enums.FTabs.General.ToString()))
                        {
                            data.ColumnName = "General";
                        }
                        data.Address = dt.Rows[i]["Address"].ToString();
                        data.DataType = CalroVio.Enums.FDataTypes.Label.ToString();
                        // Positions in this branch count from 0 in row order, and Width is not
                        // set.
                        data.Position = i;
                        colsList.Add(data);
                    }
                }
                else
                {
                    // When the table is null or empty, a single General label entry with width 140
                    // and position 1 is returned, so the list is non-empty unless an exception
                    // occurs before anything is added.
                    FMstColumnPropertiesData data = new FMstColumnPropertiesData();
                    data.ColumnName = CalroVio.Enums.FTabs.General.ToString();
                    if (data.ColumnName.Equals(CalroVio.Enums.FTabs.General.ToString()))
                    {
                        data.ColumnName = "General";
                    }
                    data.Address = CalroVio.Enums.FTabs.General.ToString();
                    data.DataType = CalroVio.Enums.FDataTypes.Label.ToString();
                    data.Width = 140;
                    data.Position = 1;
                    colsList.Add(data);
                }
            }
            catch
            {
            }
            // After an exception the list holds the entries added before it, possibly none.
            return colsList;
        }
    }
}
