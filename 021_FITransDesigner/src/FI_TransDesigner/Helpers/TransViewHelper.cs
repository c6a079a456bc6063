/*
 * Reads the settings and rows a transaction view needs: the extra tabs configured for a menu item,
 * the set of tables and columns named by the column definitions, and the rows of a given table for
 * one TransId. The column helpers produce the table list and column text that the row readers then
 * put into their select statements.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace FI_TransDesigner.Helpers
{
    
    public struct TransViewHelper
    {
        /// <summary>
        /// Returns an empty list when the menu item has no extra view rows; it never returns null.
        /// </summary>
        public List<FusilTransExtViewData> GetFusilTransExtViewData(int menuItemId)
        {
            List<FusilTransExtViewData> extviewList = new List<FusilTransExtViewData>();
            string sql = "  select OtherTabId, TabName, Query,SPName from dbo." + FTables.LandevelTransExtViewData + " where MenuItemId = " + menuItemId;
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FusilTransExtViewData vdata = new FusilTransExtViewData();
                    // TabName is read without a column check, so the query's select list must keep
                    // it, whereas the other three columns are read only if present.
                    vdata.TabName = dt.Rows[i]["TabName"].ToString();
                    if (dt.Columns.Contains("Query"))
                    {
                        vdata.Query = dt.Rows[i]["Query"].ToString();
                    }
                    if (dt.Columns.Contains("OtherTabId"))
                    {
                        // Convert.ToInt32 throws on a DBNull OtherTabId, so a row without a tab id
                        // fails the whole load.
                        vdata.OtherTabId = Convert.ToInt32(dt.Rows[i]["OtherTabId"]);
                    }
                    if (dt.Columns.Contains("SPName"))
                    {
                        vdata.SPName = dt.Rows[i]["SPName"].ToString();
                    }
                    extviewList.Add(vdata);
                }
            }
            return extviewList;
        }


        /// <summary>
        /// Appends each distinct table name from the column definitions that is not already in
        /// tablesList, keeping the original order. For example, ["A"] plus columns on A, B and B
        /// gives ["A","B"]. A null tablesList is replaced outright; colsList must not be null.
        /// </summary>
        public string[] GetTablesList(string[] tablesList, List<TransColumnPropertiesData> colsList)
        {
            if (colsList.Count() > 0)
            {
                string[] resTablesList = colsList.Where(z => !string.IsNullOrEmpty(z.TableName)).Select(y => y.TableName).Distinct().ToArray();
                if (resTablesList != null && resTablesList.Count() > 0)
                {
                    if (tablesList != null)
                    {
                        for (int i = 0; i < resTablesList.Count(); i++)
                        {
                            if (!tablesList.Contains(resTablesList[i]))
                            {
                                tablesList = tablesList.Concat(new string[] { resTablesList[i] }).ToArray();
                            }

                        }
                    }
                    else
                    {
                        tablesList = resTablesList;
                    }

                }
            }
            return tablesList;
        }

        /// <summary>
        /// Collects the distinct non-empty column names mapped to the given table, using an exact,
        /// case-sensitive name match, and joins them through PrepareQueryHelper.list. The result is
        /// an empty string when the table has no mapped columns.
        /// </summary>
        public string GetTableColumnsNames(List<TransColumnPropertiesData> colsList, string tableName)
        {
            string res = string.Empty;
            string[] resTableColNamesList = colsList.Where(x => x.TableName != null && x.TableName.Equals(tableName)).
                Where(y => !string.IsNullOrEmpty(y.TableColumnName)).
                Select(z => z.TableColumnName).Distinct().ToArray();
            if (resTableColNamesList != null && resTableColNamesList.Count() > 0)
            {
                res = new PrepareQueryHelper().list(resTableColNamesList);
            }
            return res;
        }

        

        internal DataTable GetDataTableByTableName(string tableName, long transId)
        {
            string sql = " select * from dbo." + tableName + " where TransId = " + transId;
            return new GetDataBaseResultHelper().GetDataTableByQuery(sql);
        }

        /// <summary>
        /// An empty column list skips the query and returns a new empty DataTable instead of null.
        /// </summary>
        internal DataTable GetDataTableByTableName(string tableName, long transId, string tableColNames)
        {
            DataTable dt = new DataTable();
            if (!string.IsNullOrEmpty(tableColNames))
            {
                string sql = " select " + tableColNames + " from dbo." + tableName + " where TransId = " + transId;
                dt = new GetDataBaseResultHelper().GetDataTableByQuery(sql);
                
            }
            return dt;
        }

        public DataTable GetDataTableForBodyByTableName(string tableName, long transId, string tableColNames)
        {
            DataTable dt = new DataTable();
            if (!string.IsNullOrEmpty(tableColNames))
            {
                // Body rows come back ordered by RNo, so the table must have that column even if
                // it is not in tableColNames.
                string sql = " select " + tableColNames + " from dbo." + tableName + " where TransId = " + transId + " Order by RNo ";
                dt = new GetDataBaseResultHelper().GetDataTableByQuery(sql);
            }
            return dt;
        }
    }
}
