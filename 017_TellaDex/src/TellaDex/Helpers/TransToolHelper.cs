using System.Data;
using System.Linq;
using CalroVio.Enums;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Stateless holder of query builders for a menu's posting, assign-table, pending and
    /// inbound-column setup; every method first strips the id list through SanitizeIdList before
    /// splicing it into SQL text.
    /// </summary>
    public struct TransToolHelper
    {
        /// <summary>
        /// Keeps only the characters of a comma separated list of numeric ids
        /// </summary>
        /// <param name="ids">Comma separated ids</param>
        /// <returns>Ids without any other characters</returns>
        private static string SanitizeIdList(string ids)
        {
            // Null and empty pass through unchanged, so callers still see "no ids" and can skip
            // the WHERE clause.
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            // Keeps digits, commas, spaces and minus signs only, e.g. "12, 34);x" becomes "12,
            // 34". A list like "1,,2" or "--" still survives and can yield invalid SQL.
            return new string(ids.Where(ch => (ch >= '0' && ch <= '9') || ch == ',' || ch == ' ' || ch == '-').ToArray());
        }

        #region Inventory Postings

        /// <summary>
        /// Get Inventory Postings Query
        /// </summary>
        /// <param name="menuItemId">Selected MenuItems</param>
        /// <returns>Redult as Query by passing MenuItemId</returns>
        public string GetInventoryPostingsQuery(string menuItemId)
        {
            // Must run before the emptiness test, because a string of only other characters
            // becomes empty here and then selects every menu item.
            menuItemId = SanitizeIdList(menuItemId);
            string selMenuItems = string.Empty;
            // check if menu item Id has any data or not and pass value to selMenuItmes
            if (!string.IsNullOrEmpty(menuItemId) && !menuItemId.Equals("0"))
            {
                // "0" and an empty list both mean all menu items: no WHERE clause is added, so
                // every row of the table comes back.
                selMenuItems = " Where MenuItemId IN( " + menuItemId + ")";
            }
            // Query to get values from FusilCustomInventoryPostings using selMenuItmes which is Menu Item Id
            string spQueryForTable = "select EntityId as EntityId, dbo.MenuItemName(MenuItemId) as MenuItemName, MenuItemId as MenuItemId, TabName as TabName,DoNotPostBarcodewise as DoNotPostBarcodewise, OtherTabId as OtherTabId," + // Added DoNotPostBarcodewise 
                                      "ComponentName as ComponentName, GenerationData as GenerationData " +
                                      " from dbo." + FTables.FusilCustomInventoryPostings + "  a " + selMenuItems;
            return spQueryForTable;
        }

        /// <summary>
        /// Get Inventory Postings Data
        /// </summary>
        /// <param name="menuItemId">Selected MenuItems</param>
        /// <returns>Redult as Data Table by passing MenuItemId</returns>
        public DataTable GetInventoryPostingsData(string menuItemId)
        {
            menuItemId = SanitizeIdList(menuItemId);
            // Unlike the Query variant there is no empty check here, so an empty or null list
            // produces "in()" and the database call receives invalid SQL.
            string spQueryForTable = "select distinct GenerationData ,TabName,DoNotPostBarcodewise from dbo.FusilCustomInventoryPostings  \r\n" +
                                    "where MenuItemId in(" + menuItemId + ")"; // OtherTabId is not selected because it refers to an object
            // DISTINCT collapses rows from several menu items that share the same GenerationData,
            // TabName and DoNotPostBarcodewise.
            return new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(spQueryForTable);
        }

        #endregion

        #region Assign Table Postings

        /// <summary>
        /// Get Assign Table Postings
        /// </summary>
        /// <param name="menuItemId">Selected MenuItems</param>
        /// <returns>Redult as Assign Table by passing MenuItemId</returns>
        public DataTable GetAssingTablePostingsData(string menuItemId)
        {
            // Same filter rule as GetInventoryPostingsQuery: empty or "0" returns all rows.
            menuItemId = SanitizeIdList(menuItemId);
            string selMenuItems = string.Empty;
            // check if menu item Id has any data or not and pass value to selMenuItmes
            if (!string.IsNullOrEmpty(menuItemId) && !menuItemId.Equals("0"))
            {
                selMenuItems = " Where MenuItemId IN( " + menuItemId + ")";
            }
            // Query to get values from FusilCustomTransactionAssignTable using selMenuItmes which is Menu Item Id
            string spQueryForTable = "select EntityId as EntityId, dbo.MenuItemName(MenuItemId) as MenuItemName, MenuItemId as MenuItemId, TabName as TabName, OtherTabId as OtherTabId," +
                                     "TableName as TableName,GenerationData as GenerationData " +
                                     " from dbo." + FTables.FusilCustomTransactionAssignTable + "  a " + selMenuItems;

            return new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(spQueryForTable);
        }

        #endregion

        #region Financial Postings

        /// <summary>
        /// Get Financial Postings Query
        /// </summary>
        /// <param name="menuItemId">Selected MenuItemId</param>
        /// <returns>Redult as Query by passing MenuItemId</returns>
        public string GetFinancialPostingsQuery(string menuItemId)
        {
            // Empty or "0" after cleaning drops the filter and lists financial postings for every
            // menu item.
            menuItemId = SanitizeIdList(menuItemId);
            string selMenuItems = string.Empty;
            // check if menu item Id has any data or not and pass value to selMenuItmes
            if (!string.IsNullOrEmpty(menuItemId) && !menuItemId.Equals("0"))
            {
                selMenuItems = " Where MenuItemId IN( " + menuItemId + ")";
            }
            // Query to get values from FusilCustomFinancialPostings using selMenuItmes which is Menu Item Id
            string spQueryForTable = "select EntityId as EntityId, dbo.MenuItemName(MenuItemId) as MenuItemName, MenuItemId as MenuItemId, TabName as TabName, OtherTabId as OtherTabId, ComponentName as ComponentName,GenerationData as GenerationData " +
                                    " from dbo." + FTables.FusilCustomFinancialPostings + "  a " + selMenuItems;

            return spQueryForTable;
        }

        /// <summary>
        /// Get Financial Postings Data
        /// </summary>
        /// <param name="menuItemId">Selected MenuItemId</param>
        /// <returns>Result with Financial Postings Data based on MenuItemId</returns>
        public DataTable GetFinancialPostingsData(string menuItemId)
        {
            // No guard for an empty list; callers must pass at least one id or the IN clause is
            // empty.
            menuItemId = SanitizeIdList(menuItemId);
            string spQueryForTable = "select distinct GenerationData ,TabName from dbo.FusilCustomFinancialPostings  \r\n" +
                                       "where MenuItemId in(" + menuItemId + ")"; // OtherTabId is not selected because it refers to an object
            return new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(spQueryForTable);
        }

        #endregion

        #region Custom Pendings

        /// <summary>
        /// Get Custom Pendings Data
        /// </summary>
        /// <param name="menuItemId">Selected MenuItemId</param>
        /// <returns>Result with Custom Pendings Data based on MenuItemId</returns>
        public DataTable GetCustomPendingsData(string menuItemId)
        {
            // Empty or "0" returns pendings of all menu items.
            menuItemId = SanitizeIdList(menuItemId);
            string selMenuItems = string.Empty;
            // check if menu item Id has any data or not and pass value to selMenuItmes
            if (!string.IsNullOrEmpty(menuItemId) && !menuItemId.Equals("0"))
            {
                selMenuItems = " Where MenuItemId IN( " + menuItemId + ")";
            }
            // Query to get values from FusilCustomPendings using selMenuItmes which is Menu Item Id
            string spQueryForTable = "select  dbo.MenuItemName(MenuItemId) as MenuItemName, MenuItemId as MenuItemId, PendingTypeId as PendingTypeId, " +
                "b.Name as PendingTypeName, CategoryId as CategoryId,'' as PendingCategory,TabName as TabName, GenerationData as GenerationData " +
                                     " from dbo." + FTables.FusilCustomPendings + "  a Left join dbo." + FTables.FC_Mst_Pendings + " b ON a.PendingTypeId = b.Id " + selMenuItems;
            DataTable customPendingsData = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(spQueryForTable);
            // PendingCategory is selected as a constant '' so the column can be filled in here
            // from CategoryId after loading.
            if (customPendingsData != null && customPendingsData.Rows.Count > 0 && customPendingsData.Columns.Contains("PendingCategory"))
            {
                // Set ReadOnly False to Pending Category column (We need Set as enum values)
                DataColumn pendingCategory = customPendingsData.Columns["PendingCategory"];
                // A column built from a literal may come back read-only and sized to the empty
                // literal; it is unlocked and widened to 250 so the enum descriptions fit.
                // Failures are ignored and the rows keep ''.
                try
                {
                    if (pendingCategory.ReadOnly)
                    {
                        pendingCategory.ReadOnly = false;
                        pendingCategory.MaxLength = 250;
                    }
                }
                catch (System.Exception)
                {

                }
                for (int rr = 0; rr < customPendingsData.Rows.Count; rr++)
                {
                    // CategoryId 1, 2 and 3 map to Due, Overdue and QuotationOverdue; any other
                    // value, including DBNull, leaves PendingCategory empty.
                    switch (customPendingsData.Rows[rr]["CategoryId"].ToString())
                    {
                        case "1":
                            customPendingsData.Rows[rr]["PendingCategory"] = FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(FPendingCategories.Due);
                            break;
                        case "2":
                            customPendingsData.Rows[rr]["PendingCategory"] = FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(FPendingCategories.Overdue);
                            break;
                        case "3":
                            customPendingsData.Rows[rr]["PendingCategory"] = FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(FPendingCategories.QuotationOverdue);
                            break;
                    }
                }
            }
            return customPendingsData;
        }

        #endregion

        #region Inbound Column Properties

        /// <summary>
        ///  Get Inbound Column Properties Query
        /// </summary>
        /// <param name="menuItemId">Selected MenuItemId</param>
        /// <returns>Result as Query with Inbound Column Properties Data based on MenuItemId</returns>
        public string GetInboundcolumnPropertiesQuery(string menuItemId)
        {
            // FusilCustomInboundColumnProperties table is for which column is going to edit. 
            // we can use dynamic inbound from base menus.
            menuItemId = SanitizeIdList(menuItemId);
            // The cleaning happens here, so GetInboundColumnPropertiesData inherits it without
            // sanitizing again.
            string selMenuItems = string.Empty;
            // check if menu item Id has any data or not and pass value to selMenuItmes
            if (!string.IsNullOrEmpty(menuItemId) && !menuItemId.Equals("0"))
            {
                // Empty or "0" returns inbound column properties for every menu item.
                selMenuItems = " Where MenuItemId IN(" + menuItemId + ")";
            }
            // Query to get values from FusilCustomInboundColumnProperties using selMenuItmes which is Menu Item Id
            string spQueryForTable = " select ComponentName as ComponentName,ColumnName as ColumnName, a.EntityId as EntityId, a.TabName as TabName," +
                                     "  a.FunctionName as FunctionName from dbo." + FTables.FusilCustomInboundColumnProperties + " a " +
                                    selMenuItems;

            return spQueryForTable;
        }

        /// <summary>
        ///  Get Inbound Column Properties Data
        /// </summary>
        /// <param name="menuItemId">Selected MenuItemId</param>
        /// <returns>Result with Inbound Column Properties Data based on MenuItemId</returns>
        public DataTable GetInboundColumnPropertiesData(string menuItemId)
        {
            // get inbound data using Menu Item Id
            string spQueryForTable = GetInboundcolumnPropertiesQuery(menuItemId);
            return new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(spQueryForTable);
        }

        #endregion

        /// <summary>
        /// Lists a stored procedure's parameters in declared order from sys.parameters; an unknown
        /// name gives object_id NULL and so an empty table.
        /// </summary>
        public DataTable GetInputsFromSPNameQuery(string spName)
        {
            // Single quotes are doubled because the name is placed inside a T-SQL string literal.
            string safeSpName = spName == null ? null : spName.Replace("'", "''");
            string query = " select 'Parameter_name' = name, 'Type'   = type_name(user_type_id), 'Param_order'  = parameter_id  " + System.Environment.NewLine +
                           " from sys.parameters where object_id = object_id('" + safeSpName + "') order by parameter_id";
            return new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
        }
    }
}
