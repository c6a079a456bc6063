/*
 * Reads lookup data for a tool designer from database tables and enums, and turns it into lists of
 * model objects for the UI. Most methods build a SQL string and run it through
 * GetDataBaseResultHelper, which returns a DataTable, or through DBHelper, which returns a JSON
 * array string. They then map each row to an FToolMstData, MstType, LandevelMenuItemData or
 * string. List queries return an empty list when the table is null or has no rows, but
 * GetSubmoduleListByTypeAndParentId still returns its parent module and GetExistingTablesList
 * returns null. The struct has no fields, so its calls are independent. FillingValuesOfBody writes
 * into objects the caller owns, and TableColumnsList opens a modal window.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using System;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JalveRio.Models;
using JalveRio.Views;
using System.Collections.ObjectModel;
using FI_SessionLib.Constants;
using TeltaZa.ControlFactory;
using System.Windows.Controls;
using System.Windows;

namespace JalveRio.Helpers
{
    /// <summary>
    /// Holds no state: each method creates its own database helper, so a default instance is all a
    /// caller needs, and copying the struct changes nothing.
    /// </summary>
    public struct ToolDesignerHelper
    {
        /// <summary>
        /// Builds the tool master type choices from FToolMstTypes, in the ascending value order
        /// that Enum.GetValues returns. Each entry's TypeName is the enum description and its
        /// TypeId is the numeric value.
        /// </summary>
        public List<FToolMstTypeData> GetFToolsMstTypesList()
        {
            List<FToolMstTypeData> typesList = new List<FToolMstTypeData>();
            foreach (FToolMstTypes type in Enum.GetValues(typeof(FToolMstTypes)))
            {
                // Only members valued 103 or higher are offered. For example, a member valued 102
                // is skipped, while one valued 103 becomes an entry with TypeId 103.
                if (Convert.ToInt32(type) >= 103)
                {
                    FToolMstTypeData typeDataObj = new FToolMstTypeData();
                    typeDataObj.TypeName = LoginUserSession.GetEnumDescription(type);
                    typeDataObj.TypeId = Convert.ToInt32(type);
                    typesList.Add(typeDataObj);
                }
            }
            return typesList;
        }
        /// <summary>
        /// Reads FToolMst rows sorted by Name. A typeId of 0 or less leaves out the WHERE clause
        /// and returns every type. For example, typeId 5 produces "select * from dbo.FToolMst Where
        /// TypeId = 5 Order by Name ".
        /// </summary>
        public List<FToolMstData> GetFToolMstList(int typeId)
        {
            string filterCondition = string.Empty;
            if (typeId > 0)
            {
                // typeId is an int greater than zero here, so only digits enter the SQL text.
                filterCondition = " Where TypeId = " + typeId;
            }

            List<FToolMstData> mstList = new List<FToolMstData>();
            // The leading and trailing spaces in the fragments keep the table name, the WHERE
            // clause and ORDER BY apart once they are joined.
            string query = "select * from dbo." + FTables.FToolMst.ToString() + filterCondition + " Order by Name ";

            DataTable dtMst = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dtMst != null && dtMst.Rows.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < dtMst.Rows.Count; rowIndex++)
                {
                    FToolMstData mst = new FToolMstData();
                    // Convert.ToInt32 accepts any numeric column type but throws on a DBNull Id.
                    mst.Id = Convert.ToInt32(dtMst.Rows[rowIndex]["Id"]);
                    mst.Name = dtMst.Rows[rowIndex]["Name"].ToString();
                    // Writes through mst.Type, so this relies on FToolMstData already holding a
                    // non-null Type object.
                    mst.Type.TypeId = Convert.ToInt32(dtMst.Rows[rowIndex]["TypeId"]);
                    // Columns.Contains lets the method work on tables without a ComponentName
                    // column. The DataRow indexer gives DBNull.Value rather than null for an empty
                    // cell, so such a cell passes the check and Component becomes an empty string.
                    if (dtMst.Columns.Contains("ComponentName") && dtMst.Rows[rowIndex]["ComponentName"] != null)
                    {
                        mst.Component = dtMst.Rows[rowIndex]["ComponentName"].ToString();
                    }
                    mstList.Add(mst);
                }
            }

            return mstList;
        }

        /// <summary>
        /// Reads FToolPendings sorted by PendingName and maps PendingId and PendingName into Id and
        /// Name; Type is never set here. "distinct *" removes only rows that are identical in every
        /// column.
        /// </summary>
        public List<FToolMstData> GetToolPendingsMstList()
        {
            List<FToolMstData> mstList = new List<FToolMstData>();
            string query = "select distinct * from dbo." + FTables.FToolPendings.ToString() + " Order by PendingName ";

            DataTable dtMst = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dtMst != null && dtMst.Rows.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < dtMst.Rows.Count; rowIndex++)
                {
                    FToolMstData mst = new FToolMstData();
                    mst.Id = Convert.ToInt32(dtMst.Rows[rowIndex]["PendingId"]);
                    mst.Name = dtMst.Rows[rowIndex]["PendingName"].ToString();
                    if (dtMst.Columns.Contains("ComponentName") && dtMst.Rows[rowIndex]["ComponentName"] != null)
                    {
                        mst.Component = dtMst.Rows[rowIndex]["ComponentName"].ToString();
                    }
                    mstList.Add(mst);
                }
            }
            return mstList;
        }
        /// <summary>
        /// Returns the TableName values of FTransToolMst rows whose TypeId is 0, read from
        /// DBHelper's JSON string. It returns null, not an empty array, when the result string is
        /// empty or has no elements.
        /// </summary>
        public string[] GetExistingTablesList()
        {
            string query = "select * from dbo." + FTables.FTransToolMst.ToString() + " Where TypeId = " + 0;

            DBHelper dbHelper = new DBHelper();
            string result = dbHelper.GetJSONResult(query);
            if (!string.IsNullOrEmpty(result))
            {
                JArray jArray = JArray.Parse(result);
                if (jArray != null && jArray.Count() > 0)
                {
                    // The array is sized to the full row count, not to the number of non-empty
                    // names.
                    string[] tblList = new string[jArray.Count()];

                    int i = 0;
                    // Each array element is cast to JObject, so the JSON must be an array of
                    // objects.
                    foreach (JObject o in jArray)
                    {
                        // A row with an empty or missing TableName leaves a null slot at its
                        // position, because i still advances. For example, rows "A", "", "C" give
                        // {"A", null, "C"}.
                        if (!string.IsNullOrEmpty((string)o["TableName"]))
                        {
                            tblList[i] = (string)o["TableName"];
                        }
                        i++;
                    }
                    return tblList;
                }
            }
            return null;
        }
        /// <summary>
        /// Looks up the table and column pair in INFORMATION_SCHEMA.COLUMNS. It returns true only
        /// when the JSON array comes back empty, meaning no such column exists. It returns false
        /// when the column exists or the result string is null or empty.
        /// </summary>
        public bool TableColumnNameValidation(string tableName, string tableColumnName)
        {
            // Single quotes are doubled so a name such as col'x is sent as 'col''x' and stays
            // inside the literal. A null argument becomes an empty string.
            string query = "select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME ='" + (tableName ?? string.Empty).Replace("'", "''") + "' and COLUMN_NAME ='" + (tableColumnName ?? string.Empty).Replace("'", "''") + "'";

            string result = new DBHelper().GetJSONResult(query);
            if (!string.IsNullOrEmpty(result))
            {
                JArray jArray = JArray.Parse(result);
                if ((jArray != null) && (jArray.Count > 0))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Overload that passes the caller's parent id straight through.
        /// </summary>
        public List<MstType> GetModulesList(long menuItemParentId)
        {
            return GetModulesListByMenuItemParentId(menuItemParentId);
        }

        public List<MstType> GetModulesList()
        {
            return GetModulesListByMenuItemParentId(2); //2 is for TransToolDesigner.Xaml menuSectionFilling for system. 
        }
        /// <summary>
        /// Reads Menu rows under the given parent and keeps only those that pass the id or
        /// configured-module test below, in database order.
        /// </summary>
        public List<MstType> GetModulesListByMenuItemParentId(long menuItemParentId)
        {
            List<MstType> modulesList = new List<MstType>();
            string queryToGetModuleList = " select * from dbo.Menu where  MenuItemParentId = " + menuItemParentId;
            DataTable dtModules = new GetDataBaseResultHelper().GetDataTableByQuery(queryToGetModuleList);
            if ((dtModules != null) && (dtModules.Rows.Count > 0))
            {
                for (int rowIndex = 0; rowIndex < dtModules.Rows.Count; rowIndex++)
                {
                    MstType moduleObj = new MstType();
                    // The (long)(int) cast unboxes, so MenuItemId must come back as a 32-bit int.
                    // A bigint column or a DBNull throws InvalidCastException.
                    moduleObj.Id = (long)(int)dtModules.Rows[rowIndex]["MenuItemId"];
                    moduleObj.Name = (string)dtModules.Rows[rowIndex]["MenuItemName"];
                    // The direct string cast throws InvalidCastException when Module is DBNull,
                    // even for rows that the id test would keep.
                    string module = (string)dtModules.Rows[rowIndex]["Module"];

                    // Ids above 35000 are kept whatever the configuration says. For example, id
                    // 35001 is added directly, while 35000 goes through the module check.
                    if (moduleObj.Id > 35000)
                    {
                        modulesList.Add(moduleObj);
                    }
                    else
                    {
                        // Any other row is kept only when its Module text exactly matches, with
                        // case sensitivity, an entry in LoginUserSession._AppConfigModulesList.
                        List<string> modules = LoginUserSession._AppConfigModulesList.Where(x => x.Equals(module)).ToList();
                        if (modules != null && modules.Count > 0)
                        {
                            modulesList.Add(moduleObj);
                        }
                    }

                }
            }

            return modulesList;
        }
        //For PendingSetOff Section for Summary of Wizard tool.
        public List<MstType> GetPendingSetofftabidList()
        {

            return PendingSetofftabidList();
        }
        /// <summary>
        /// Reads every TabId and TabName pair from LandevelPendingSetOfftabIds. Convert.ToInt64
        /// accepts any numeric column type, unlike the unboxing casts in the Menu methods.
        /// </summary>
        public List<MstType> PendingSetofftabidList()
        {
            List<MstType> modulesList = new List<MstType>();
            string queryToGetPendingSetofftabid = " select TabId,TabName from dbo.LandevelPendingSetOfftabIds";
            DataTable dtModules = new GetDataBaseResultHelper().GetDataTableByQuery(queryToGetPendingSetofftabid);
            if ((dtModules != null) && (dtModules.Rows.Count > 0))
            {
                for (int rowIndex = 0; rowIndex < dtModules.Rows.Count; rowIndex++)
                {
                    MstType moduleObj = new MstType();
                    moduleObj.Id = Convert.ToInt64(dtModules.Rows[rowIndex]["TabId"]);
                    moduleObj.Name = dtModules.Rows[rowIndex]["TabName"].ToString();
                    modulesList.Add(moduleObj);
                }
            }
            return modulesList;
        }

        /// <summary>
        /// Asks for children of menu item type 0.
        /// </summary>
        public List<MstType> GetSubModulesList(MstType module)
        {
            return GetSubmoduleListByTypeAndParentId(module, 0);
        }
        /// <summary>
        /// Returns the child Menu rows of the given module that have the given MenuItemTypeId, then
        /// the module itself. For example, module 12 with two matching children gives [child1,
        /// child2, module 12].
        /// </summary>
        public List<MstType> GetSubmoduleListByTypeAndParentId(MstType module, long menuItemTypeId)
        {
            List<MstType> modulesList = new List<MstType>();
            string queryToGetSubModulesList = "select * from dbo.Menu where MenuItemParentId = " + module.Id + "and MenuItemTypeId = " + menuItemTypeId;
            DataTable dtModules = new GetDataBaseResultHelper().GetDataTableByQuery(queryToGetSubModulesList);
            if ((dtModules != null) && (dtModules.Rows.Count > 0))
            {
                for (int rowIndex = 0; rowIndex < dtModules.Rows.Count; rowIndex++)
                {
                    MstType moduleObj = new MstType();
                    // Same unboxing rule as the module list: MenuItemId must be a 32-bit int, and
                    // MenuItemName must not be DBNull.
                    moduleObj.Id = (long)(int)dtModules.Rows[rowIndex]["MenuItemId"];
                    moduleObj.Name = (string)dtModules.Rows[rowIndex]["MenuItemName"];

                    modulesList.Add(moduleObj);
                }
            }

            // Appended after the query results, even when the query returns nothing, so the list
            // always contains at least the module passed in.
            modulesList.Add(module);

            return modulesList;
        }

        /// <summary>
        /// Collects menu entries under a sub-module from five sources joined with UNION ALL: Menu
        /// items of non-zero type, user-defined menu items, user reports, system reports and user
        /// transactions. UNION ALL keeps duplicates, so the same id can appear once per source.
        /// </summary>
        public List<LandevelMenuItemData> GetMenuItemNameList(long id)
        {
            List<LandevelMenuItemData> modulesList = new List<LandevelMenuItemData>();

            // id is placed in a T-SQL int variable that every branch reuses. An id outside the
            // 32-bit range makes the batch fail on the server before any select runs.
            string queryToGetMenuItemList = "declare @subModuleId int set @subModuleId = " + id + "\r\n" +
                "select  MenuItemId as MenuItemId , MenuItemName as MenuItemName from dbo.Menu where MenuItemParentId =@subModuleId and MenuItemTypeId !=0\r\n" +
                "union all  \r\n" +
                "select  UserMenuItemId as MenuItemId , UserMenuItemName as MenuItemName from dbo.UserDefinedMenu\r\n" +
                "where MenuItemParentId =@subModuleId\r\n" +
                "Union all \r\n" +
                "select MenuItemId as MenuItemId, MenuItemName as MenuItemName from dbo.UserReports\r\n" +
                "where SubModule =@subModuleId\r\n" +
                "Union all \r\n" +
                "select MenuItemId as MenuItemId, MenuItemName as MenuItemName from dbo.SystemReports\r\n" +
                "where SubModule =@subModuleId\r\n" +
                "Union all  \r\n" +
                "select MenuItemId as MenuItemId, MenuItemName as MenuItemName from dbo.LandevelUserTransactions\r\n" +
                "where MenuItemParentId = @subModuleId";
            DataTable dtModules = new GetDataBaseResultHelper().GetDataTableByQuery(queryToGetMenuItemList);
            if ((dtModules != null) && (dtModules.Rows.Count > 0))
            {
                for (int rowIndex = 0; rowIndex < dtModules.Rows.Count; rowIndex++)
                {
                    LandevelMenuItemData moduleObj = new LandevelMenuItemData();

                    // Convert.ToInt32 copes with whatever numeric type each branch yields, but a
                    // DBNull id throws.
                    moduleObj.MenuItemId = Convert.ToInt32(dtModules.Rows[rowIndex]["MenuItemId"]);
                    moduleObj.MenuItemName = dtModules.Rows[rowIndex]["MenuItemName"].ToString();
                    modulesList.Add(moduleObj);

                }
            }

            return modulesList;
        }
        /// <summary>
        /// Produces one FToolMstData per PendingType member. Id is the numeric value and Name is
        /// the member identifier, not its description.
        /// </summary>
        public List<FToolMstData> GetPendingTypesList()
        {
            List<FToolMstData> types = new List<FToolMstData>();
            foreach (PendingType type in Enum.GetValues(typeof(PendingType)))
            {

                FToolMstData typeObj = new FToolMstData();
                typeObj.Id = Convert.ToInt32(type);
                typeObj.Name = type.ToString();
                types.Add(typeObj);
            }

            return types;
        }
        /// <summary>
        /// Returns FTabs member identifiers as plain strings, in enum value order.
        /// </summary>
        internal List<string> GetTabNamesList()
        {
            List<string> tabNamesList = new List<string>();
            foreach (FTabs tab in Enum.GetValues(typeof(FTabs)))
            {
                tabNamesList.Add(tab.ToString());
            }
            return tabNamesList;
        }
        /// <summary>
        /// Pairs each FPendingCategories value with its description in a CommonMstData.
        /// </summary>
        internal List<CommonMstData> GetpendingCategoriesList()
        {
            List<CommonMstData> _pendingCategeries = new List<CommonMstData>();
            foreach (FPendingCategories pendingCategory in Enum.GetValues(typeof(FPendingCategories)))
            {
                _pendingCategeries.Add(new CommonMstData(Convert.ToInt32(pendingCategory), LoginUserSession.GetEnumDescription(pendingCategory)));
            }
            return _pendingCategeries;
        }
        /// <summary>
        /// Returns only the FConditions descriptions, with no values, so callers have to match
        /// conditions by text.
        /// </summary>
        internal List<string> GetConditionsList()
        {
            List<string> list = new List<string>();
            foreach (FConditions item in Enum.GetValues(typeof(FConditions)))
            {
                list.Add(LoginUserSession.GetEnumDescription(item));
            }
            return list;
        }
        /// <summary>
        /// Parses the GenerationData JSON from the table's first row, so the table must have at
        /// least one row. MainRoot fills Key, Condition and ConditionValue on the header object,
        /// and each field is overwritten only when its property is present. PendingsData entries
        /// are then copied into the list by position.
        /// </summary>
        public void FillingValuesOfBody(DataTable table, ObservableCollection<ToolColumnsData> list, UserAssigningColumnsData _headerData)
        {
            JObject jtable = null;
            jtable = new JSONHelper().GetJObjectByString(table.Rows[0]["GenerationData"].ToString());
            if (jtable != null)
            {
                JToken tokenMainRoot = jtable["MainRoot"];
                // The header fields are read only when MainRoot is a JSON object; other token
                // types leave the header unchanged.
                if (tokenMainRoot.Type == JTokenType.Object)
                {
                    if (tokenMainRoot["Key"] != null)
                    {
                        _headerData.Key = (string)tokenMainRoot["Key"];
                    }
                    if (tokenMainRoot["Condition"] != null)
                    {
                        _headerData.Condition = (string)tokenMainRoot["Condition"];
                    }
                    if (tokenMainRoot["ConditionValue"] != null)
                    {
                        _headerData.ConditionValue = (string)tokenMainRoot["ConditionValue"];
                    }
                }
                //Pending Data
                JToken tokenPendingsData = jtable["PendingsData"];
                if (tokenPendingsData != null && tokenPendingsData.Type == JTokenType.Array)
                {
                    // JArray.FromObject creates a JArray built from the token; the loop reads from
                    // that array.
                    JArray jarrPendingsData = JArray.FromObject(tokenPendingsData);
                    if (jarrPendingsData != null)
                    {
                        int i = 0;
                        // Element n of PendingsData updates list[n]. The list must therefore hold
                        // at least as many items as the array: three elements against two items
                        // throws ArgumentOutOfRangeException on the third. Items past the array's
                        // length keep their values.
                        foreach (JObject o in jarrPendingsData.Children())
                        {
                            // Casting a missing property to string gives null, so an element
                            // without Value or TabName clears that field on the matching item.
                            list[i].Value = (string)o["Value"];
                            list[i].TabName = (string)o["TabName"];
                            i++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same TypeId filter as GetFToolMstList but returns MstType objects with only
        /// Id and Name. The rows come in database order, because there is no ORDER BY.
        /// </summary>
        public List<MstType> GetFToolMstListbyMstType(int typeId)
        {
            string filterCondition = string.Empty;
            if (typeId > 0)
            {
                filterCondition = " Where TypeId = " + typeId;
            }

            List<MstType> mstList = new List<MstType>();
            string query = "select * from dbo." + FTables.FToolMst.ToString() + filterCondition;

            DataTable dtMst = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dtMst != null && dtMst.Rows.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < dtMst.Rows.Count; rowIndex++)
                {
                    MstType mst = new MstType();
                    mst.Id = Convert.ToInt32(dtMst.Rows[rowIndex]["Id"]);
                    mst.Name = dtMst.Rows[rowIndex]["Name"].ToString();
                    mstList.Add(mst);
                }
            }
            return mstList;
        }
        /// <summary>
        /// Shows the table's column names in a ListBox inside a modal CustomWindow 150 wide and 250
        /// high. ShowDialog blocks until the window closes. Nothing is shown when the lookup
        /// returns no rows.
        /// </summary>
        public void TableColumnsList(string tableName)
        {
            // Quotes are doubled as in TableColumnNameValidation, and a null table name becomes an
            // empty string.
            string query = "select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME = '" + (tableName ?? string.Empty).Replace("'", "''") + "'";
            DataTable dtTableColumnsList = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dtTableColumnsList != null && dtTableColumnsList.Rows.Count > 0)
            {
                CustomGrid customGrid = new CustomGrid();
                ListBox listBox = new ListBox();
                for (int rowIndex = 0; rowIndex < dtTableColumnsList.Rows.Count; rowIndex++)
                {
                    listBox.Items.Add(dtTableColumnsList.Rows[rowIndex]["COLUMN_NAME"].ToString());
                }
                customGrid.Children.Add(listBox);
                new CustomWindow(customGrid, "", "Cancel", "Table Column Names") { Height = 250, Width = 150 }.ShowDialog();
            }
        }

        /// <summary>
        /// Runs the same column lookup as TableColumnsList but returns the names as strings. An
        /// unknown table gives an empty list.
        /// </summary>
        public List<string> GetTableColNamesList(string tableName)
        {
            List<string> tableColNamesList = new List<string>();
            string query = "select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME = '" + (tableName ?? string.Empty).Replace("'", "''") + "'";
            DataTable dtTableColumnsList = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dtTableColumnsList != null && dtTableColumnsList.Rows.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < dtTableColumnsList.Rows.Count; rowIndex++)
                {
                    tableColNamesList.Add(dtTableColumnsList.Rows[rowIndex]["COLUMN_NAME"].ToString());
                }
            }

            return tableColNamesList;
        }
        //for TransToolMst TypeId
        public List<MstType> GetMstTypeGroupList()
        {
            // Reads distinct id and name pairs from FTransToolMstTypeGroups, so a group that
            // appears on several rows is listed once.
            List<MstType> mstTypeGroupList = new List<MstType>();
            string queryToGetMstTypeGroup = " select distinct MstTypeGroupId, MstTypeGroupName from dbo." + FTables.FTransToolMstTypeGroups.ToString();
            DataTable dtModules = new GetDataBaseResultHelper().GetDataTableByQuery(queryToGetMstTypeGroup);
            if ((dtModules != null) && (dtModules.Rows.Count > 0))
            {
                for (int rowIndex = 0; rowIndex < dtModules.Rows.Count; rowIndex++)
                {
                    MstType moduleObj = new MstType();
                    moduleObj.Id = Convert.ToInt32(dtModules.Rows[rowIndex]["MstTypeGroupId"]);
                    moduleObj.Name = dtModules.Rows[rowIndex]["MstTypeGroupName"].ToString();
                    mstTypeGroupList.Add(moduleObj);
                }
            }
            return mstTypeGroupList;
        }
        //for Components in Add New MST Form 
        public List<string> GetComponentsList()
        {
            // Returns component names from LandevelComponents, sorted by name.
            List<string> componentsList = new List<string>();
            string queryToComponentsList = "select ComponentName from dbo." + FTables.LandevelComponents.ToString() + " Order by ComponentName ";
            DataTable dtComponentsList = new GetDataBaseResultHelper().GetDataTableByQuery(queryToComponentsList);
            if (dtComponentsList != null && dtComponentsList.Rows.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < dtComponentsList.Rows.Count; rowIndex++)
                {
                    // A DBNull cell's ToString gives an empty string, so such a row adds an empty
                    // entry to the list.
                    if (dtComponentsList.Rows[rowIndex]["ComponentName"].ToString() != null)
                    {
                        componentsList.Add(dtComponentsList.Rows[rowIndex]["ComponentName"].ToString());
                    }
                }
            }
            return componentsList;
        }
        //for Filling Grid
        public List<string> GetColumnsData()
        {
            // Returns every ColumnName from LandevelColumns, sorted; a DBNull cell becomes an
            // empty string, as in GetComponentsList.
            List<string> valueLinkList = new List<string>();
            string queryToComponentsList = "select * from dbo." + FTables.LandevelColumns.ToString() + " Order by ColumnName ";
            DataTable dtComponentsList = new GetDataBaseResultHelper().GetDataTableByQuery(queryToComponentsList);
            if (dtComponentsList != null && dtComponentsList.Rows.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < dtComponentsList.Rows.Count; rowIndex++)
                {
                    if (dtComponentsList.Rows[rowIndex]["ColumnName"].ToString() != null)
                    {
                        valueLinkList.Add(dtComponentsList.Rows[rowIndex]["ColumnName"].ToString());
                    }
                }
            }
            return valueLinkList;
        }

        //Button action Name
        public List<FToolMstData> GetLandevelButtonActionName()
        {
            // Each LandevelButtonActions row becomes an FToolMstData carrying only a Name and a
            // Component; Id stays unset.
            List<FToolMstData> MstList = new List<FToolMstData>();
            string queryToGetButtonName = " select ButtonActionName  as BtnActionName,ComponentName as ComponentName from dbo." + FTables.LandevelButtonActions.ToString();
            DataTable dtMst = new GetDataBaseResultHelper().GetDataTableByQuery(queryToGetButtonName);
            if (dtMst != null && dtMst.Rows.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < dtMst.Rows.Count; rowIndex++)
                {
                    FToolMstData mst = new FToolMstData();
                    mst.Name = dtMst.Rows[rowIndex]["BtnActionName"].ToString();

                    if (dtMst.Rows[rowIndex]["ComponentName"].ToString() != null)
                    {
                        mst.Component = dtMst.Rows[rowIndex]["ComponentName"].ToString();
                    }
                    MstList.Add(mst);
                }
            }

            return MstList;
        }

        /// <summary>
        /// Each LandevelButtonFillingQuery row yields an FToolMstData whose Name is ButtonFillName;
        /// no other field is filled.
        /// </summary>
        public List<FToolMstData> LandevelButtonFillingQuery()
        {
            List<FToolMstData> MstList = new List<FToolMstData>();
            string query = "select ButtonFillName as ButtonFillName, SPName as SPName,Query as Query  from dbo." + FTables.LandevelButtonFillingQuery.ToString() + "";

            DataTable dtMst = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dtMst != null && dtMst.Rows.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < dtMst.Rows.Count; rowIndex++)
                {
                    FToolMstData mst = new FToolMstData();
                    // The DataRow indexer gives DBNull.Value rather than null, so a missing name
                    // reaches Name as an empty string.
                    if (dtMst.Rows[rowIndex]["ButtonFillName"] != null)
                    {
                        mst.Name = dtMst.Rows[rowIndex]["ButtonFillName"].ToString();
                    }
                    MstList.Add(mst);
                }
            }

            return MstList;
        }
        /// <summary>
        /// Lists the GettingQueryName of each FtoolPendingGettingQuery row as Name, with no
        /// ordering.
        /// </summary>
        public List<FToolMstData> LandevelPendingGettingQuery()
        {
            List<FToolMstData> MstList = new List<FToolMstData>();
            string query = "select GettingQueryName as GettingQueryName, SPName as SPName,Query as Query from dbo." + FTables.FtoolPendingGettingQuery.ToString() + "";

            DataTable dtMst = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dtMst != null && dtMst.Rows.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < dtMst.Rows.Count; rowIndex++)
                {
                    FToolMstData mst = new FToolMstData();
                    if (dtMst.Rows[rowIndex]["GettingQueryName"] != null)
                    {
                        mst.Name = dtMst.Rows[rowIndex]["GettingQueryName"].ToString();
                    }
                    MstList.Add(mst);
                }
            }

            return MstList;
        }
        /// <summary>
        /// Lists the FillingQueryName of each FtoolPendingFillingQuery row as Name, with no
        /// ordering; EntityId is not copied.
        /// </summary>
        public List<FToolMstData> LandevelPendingFillingQuery()
        {
            List<FToolMstData> MstList = new List<FToolMstData>();
            string query = "select EntityId as EntityId ,FillingQueryName as FillingQueryName,SPName as SPName,Query as Query   from dbo." + FTables.FtoolPendingFillingQuery.ToString() + "";

            DataTable dtMst = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dtMst != null && dtMst.Rows.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < dtMst.Rows.Count; rowIndex++)
                {
                    FToolMstData mst = new FToolMstData();
                    if (dtMst.Rows[rowIndex]["FillingQueryName"] != null)
                    {
                        mst.Name = dtMst.Rows[rowIndex]["FillingQueryName"].ToString();
                    }
                    MstList.Add(mst);
                }
            }
            return MstList;
        }
        /// <summary>
        /// Lists the PendingSetoffName of each FToolPendingSetOffAdditionQuery row as Name; the
        /// set-off value and its tab name are not copied.
        /// </summary>
        public List<FToolMstData> LandevelPendingSetOff()
        {
            List<FToolMstData> MstList = new List<FToolMstData>();
            string query = "select PendingSetoffName as PendingSetoffName,SetoffValue as  SetoffValue, SetoffValueTabName as  SetoffValueTabName   from dbo." + FTables.FToolPendingSetOffAdditionQuery.ToString();

            DataTable dtMst = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dtMst != null && dtMst.Rows.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < dtMst.Rows.Count; rowIndex++)
                {
                    FToolMstData mst = new FToolMstData();
                    if (dtMst.Rows[rowIndex]["PendingSetoffName"] != null)
                    {
                        mst.Name = dtMst.Rows[rowIndex]["PendingSetoffName"].ToString();
                    }
                    MstList.Add(mst);
                }
            }

            return MstList;
        }
        /// <summary>
        /// Lists the ColumnName values of LandevelDependencyColumnProperties as FToolMstData names,
        /// sorted by column name.
        /// </summary>
        public List<FToolMstData> LandevelDependencyColumnProperties()
        {
            List<FToolMstData> MstList = new List<FToolMstData>();
            string queryToGetDependencyColumnName = "select * from dbo." + FTables.LandevelDependencyColumnProperties.ToString() + " Order by ColumnName ";
            DataTable dtMst = new GetDataBaseResultHelper().GetDataTableByQuery(queryToGetDependencyColumnName);
            if (dtMst != null && dtMst.Rows.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < dtMst.Rows.Count; rowIndex++)
                {
                    FToolMstData mst = new FToolMstData();
                    if (dtMst.Rows[rowIndex]["ColumnName"] != null)
                    {
                        mst.Name = dtMst.Rows[rowIndex]["ColumnName"].ToString();
                    }
                    MstList.Add(mst);
                }
            }

            return MstList;
        }
        //For Popup Type Window.
        public List<FToolMstData> GetPopupButtonGettingQuery()
        {
            // Lists ButtonName values from LandevelPopupButtonName, sorted.
            List<FToolMstData> MstList = new List<FToolMstData>();
            string queryToGetDependencyColumnName = "select * from dbo." + FTables.LandevelPopupButtonName.ToString() + " Order by ButtonName";
            DataTable dtMst = new GetDataBaseResultHelper().GetDataTableByQuery(queryToGetDependencyColumnName);
            if (dtMst != null && dtMst.Rows.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < dtMst.Rows.Count; rowIndex++)
                {
                    FToolMstData mst = new FToolMstData();
                    if (dtMst.Rows[rowIndex]["ButtonName"] != null)
                    {
                        mst.Name = dtMst.Rows[rowIndex]["ButtonName"].ToString();
                    }
                    MstList.Add(mst);
                }
            }

            return MstList;
        }

        public List<FToolMstData> GetPopupButtonName()
        {
            // Same mapping as the previous method, but reads ButtonName from
            // LandevelPopupWindowsBtnFilling.
            List<FToolMstData> MstList = new List<FToolMstData>();
            string queryToGetDependencyColumnName = "select * from dbo." + FTables.LandevelPopupWindowsBtnFilling.ToString() + " Order by ButtonName";
            DataTable dtMst = new GetDataBaseResultHelper().GetDataTableByQuery(queryToGetDependencyColumnName);
            if (dtMst != null && dtMst.Rows.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < dtMst.Rows.Count; rowIndex++)
                {
                    FToolMstData mst = new FToolMstData();
                    if (dtMst.Rows[rowIndex]["ButtonName"] != null)
                    {
                        mst.Name = dtMst.Rows[rowIndex]["ButtonName"].ToString();
                    }
                    MstList.Add(mst);
                }
            }
            return MstList;
        }
    }
}
