/*
 * Fetches stored query text for a menu item and query name, and caches each one it finds in a
 * process-wide static list. ReplaceValuesAndExecuteQuery fills @@#name@@# placeholders in a query
 * with values taken from header or row data and runs the result. FillingDataByDataTable copies the
 * columns of a result table back into dynamic data wherever a column name matches one of its keys.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using System.Collections.Generic;
using System.Data;
using FI_TransDesigner.TransData;
using System;
using System.Linq;
using System.Windows;
using System.Text.RegularExpressions;

namespace FI_TransDesigner.Helpers
{
    public struct GetFusilQueiresHelper
    {
        public string GetFusilQueriesData(string queryName, int menuItemId)
        {
            // The cache is checked first; an empty cache and a cache with no matching entry both
            // fall back to the database.
            if (DynamicFusilQueries.FusilQueriesList.Count > 0)
            {
                List<CYRARELQueries> dt = DynamicFusilQueries.FusilQueriesList.Where(x => x.MenuItemId.Equals(menuItemId) && x.QueryName.Equals(queryName)).ToList();
                if (dt != null && dt.Count > 0)
                {
                    // If several cached entries match, the first one added wins.
                    return dt[0].Query;
                }
                else
                {
                    return QueryGettingProcess(queryName, menuItemId);
                }
            }
            else
            {
                return QueryGettingProcess(queryName, menuItemId);
            }
        }

        string QueryGettingProcess(string queryName, int menuItemId)
        {
            // Single quotes in the name are doubled and a null name becomes empty; menuItemId is
            // an int, so it is inserted as digits.
            string dataQuery = "Select * from dbo." + FTables.FusilQueries.ToString() + " Where MenuItemId = " + menuItemId + " And QueryName ='" + (queryName ?? string.Empty).Replace("'", "''") + "'";
            DataTable resultDt = new GetDataBaseResultHelper().GetDataTableByQuery(dataQuery);
            if (resultDt != null && resultDt.Rows.Count > 0)
            {
                CYRARELQueries data = new CYRARELQueries();
                data.QueryName = queryName;
                data.MenuItemId = menuItemId;
                data.Query = resultDt.Rows[0]["Query"].ToString();

                // Only queries that are found get cached, so a name with no row is looked up in
                // the database on every call.
                DynamicFusilQueries.FusilQueriesList.Add(data);
                return data.Query;
            }
            // An empty string means that no stored query exists for this pair.
            return string.Empty;
        }

        public DataTable ReplaceValuesAndExecuteQuery(string query, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            try {
            // For a='@@#Code@@#' the split gives a=', Code and '; a piece counts as a placeholder
            // only if it still appears wrapped in markers in the current query.
            string[] splitd = Regex.Split(query, "@@#");

            if (splitd != null && splitd.Count() > 0)
            {
                for (int i = 0; i < splitd.Count(); i++)
                {
                    if (query.Contains("@@#" + splitd[i] + "@@#"))
                    {
                        string value = string.Empty;

                        string columnName = splitd[i];
                        FTransValuesData checkData = null;
                        if (headerData != null)
                        {
                            // Header values take priority; row data is read only when the header
                            // has no entry for the name.
                            checkData = headerData.GetValue(columnName);
                        }
                        if (rowData != null && checkData == null)
                        {
                            checkData = rowData.GetValue(columnName);
                        }

                        if (checkData != null)
                        {
                            value = new FV2DesignerHelper().GetValueForFilling(checkData.DataType, checkData.TValue).ToString();
                        }
                        // A placeholder with no value in either source is replaced by an empty
                        // string, and quotes inside values are doubled.
                        if (value != null)
                        {
                            query = query.Replace("@@#" + splitd[i] + "@@#", value.Replace("'", "''")).Trim();
                        }
                    }
                }
            }
                if (!string.IsNullOrEmpty(query))
                {
                    return new GetDataBaseResultHelper().GetDataTableByQuery(query);
                }

            }
            catch (Exception e)
            {
                // Any failure during substitution or execution is shown to the user and an empty
                // table is returned, as also happens for an empty query.
                MessageBox.Show(e.Message);
            }
            return new DataTable();
        }

        public void FillingDataByDataTable(DataTable dt, FTransDynamicData fillData)
        {
            if (fillData != null)
            {
                // The rows are copied one after another, so with several rows the last row's
                // values win; result columns with no matching key are skipped.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        DataColumn dataColumn = dt.Columns[j];
                        if (fillData._MyDict.ContainsKey(dataColumn.ColumnName))
                        {
                            fillData.AssignKeyValue(dataColumn.ColumnName, dt.Rows[i][dataColumn]);
                        }
                    }
                }
            }
        }


        #region->Dynamic Fusil Queries
        /// <summary>
        /// Shared by all helper instances for the life of the process; nothing here removes or
        /// refreshes entries, so a stored query that changes after it is cached is not seen.
        /// </summary>
        public static class DynamicFusilQueries
        {
            public static List<CYRARELQueries> FusilQueriesList = new List<CYRARELQueries>();
        }

        public struct CYRARELQueries
        {
            public int MenuItemId;
            public string QueryName;
            public string Query;
        }
        #endregion
    }
}
