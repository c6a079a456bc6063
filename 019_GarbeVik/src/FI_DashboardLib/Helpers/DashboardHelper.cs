/*
 * Builds the list of dashboard tiles from the database. GetDBCDataForDBConfig returns only the
 * user's rows from LandevelDBConfig. GetDBCData returns the same rows and then appends the charts
 * flagged ShowInDB in ChartConfig, so chart entries always follow the config rows. A chart is kept
 * when it applies to all users or when the logged-in session grants view rights on its menu item.
 * Both methods start from an empty list, so a missing or empty table gives an empty list rather
 * than null.
 */
using FI_DashboardLib.Constants;
using BelveLin.Helpers;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace FI_DashboardLib.Helpers
{
    public struct DashboardHelper
    {
        #region DashBoard config Column List
        /// <summary>
        /// Maps each config row to a DashBoardConfigData in table order: KeyStr goes to Key,
        /// ValuesStr to StrValue, SPName to Query, and RowDef and ColDef become integer grid
        /// positions.
        /// </summary>
        public List<DashBoardConfigData> GetDBCDataForDBConfig(long userId)
        {
            List<DashBoardConfigData> lstData = new List<DashBoardConfigData>();
            string strQuery = "Select * from dbo.LandevelDBConfig where UserId = " + userId;
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(strQuery);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DashBoardConfigData rowData = new DashBoardConfigData();
                    rowData.GroupName = dt.Rows[i]["GroupName"].ToString();
                    rowData.Key = dt.Rows[i]["KeyStr"].ToString();
                    rowData.StrValue = dt.Rows[i]["ValuesStr"].ToString();
                    rowData.Query = dt.Rows[i]["SPName"].ToString();
                    rowData.ViewType = dt.Rows[i]["ViewType"].ToString();
                    rowData.RowDefinition = Convert.ToInt32(dt.Rows[i]["RowDef"]);
                    rowData.ColDefinition = Convert.ToInt32(dt.Rows[i]["ColDef"]);
                    lstData.Add(rowData);
                }
            }
            return lstData;
        }
        #endregion

        #region DashBoard config Column List
        /// <summary>
        /// Returns the user's config rows first and then the chart rows, so callers see layout
        /// tiles ahead of charts.
        /// </summary>
        public List<DashBoardConfigData> GetDBCData(long userId)
        {
            List<DashBoardConfigData> lstData = new List<DashBoardConfigData>();

            #region Dashboard Config
            string strQuery = "Select * from dbo.LandevelDBConfig where UserId = " + userId;
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(strQuery);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DashBoardConfigData rowData = new DashBoardConfigData();
                    rowData.GroupName = dt.Rows[i]["GroupName"].ToString();
                    rowData.Key = dt.Rows[i]["KeyStr"].ToString();
                    rowData.StrValue = dt.Rows[i]["ValuesStr"].ToString();
                    rowData.Query = dt.Rows[i]["SPName"].ToString();
                    rowData.ViewType = dt.Rows[i]["ViewType"].ToString();
                    rowData.RowDefinition = Convert.ToInt32(dt.Rows[i]["RowDef"]);
                    rowData.ColDefinition = Convert.ToInt32(dt.Rows[i]["ColDef"]);
                    lstData.Add(rowData);
                }
            }
            #endregion

            #region Chart Config

            // ShowInDB = 1 limits this to charts marked for the dashboard; the user filter comes
            // later, from session menu rights.
            string strChartQuery = "select  * from dbo.ChartConfig where ShowInDB = 1";
            DataTable dtChart = new GetDataBaseResultHelper().GetDataTableByQuery(strChartQuery);
            if (dtChart != null && dtChart.Rows.Count > 0)
            {
                for (int i = 0; i < dtChart.Rows.Count; i++)
                {
                    DashBoardConfigData rowData = new DashBoardConfigData();
                    // Chart rows reuse the config fields: the chart name goes in GroupName, the X
                    // axis in Key and the Y axis in StrValue.
                    rowData.GroupName = dtChart.Rows[i]["ChartName"].ToString();
                    rowData.Key = dtChart.Rows[i]["XAxis"].ToString();
                    rowData.StrValue = dtChart.Rows[i]["YAxis"].ToString();
                    rowData.MenuItemId = Convert.ToInt32(dtChart.Rows[i]["MenuItemId"].ToString());
                    rowData.ChartId = Convert.ToInt32(dtChart.Rows[i]["ChartId"].ToString());
                    rowData.ApplyAll = Convert.ToInt32(dtChart.Rows[i]["ApplyAll"].ToString());
                    // Every chart entry is tagged LineChart whatever is stored in the table.
                    rowData.ViewType = Views.DashboardType.LineChart.ToString();
                    // ApplyAll equal to 1 adds the chart for every user with no menu check.
                    if (rowData.ApplyAll == 1)
                    {
                        lstData.Add(rowData);
                    }
                    else
                    {
                        // Reads LoginUserSession's menu list, so the session must already be
                        // loaded for the logged-in user before this runs.
                        List<LandevelMenuItemData> lstMenus = LoginUserSession._LandevelMenuItemDataList.Where(z => z.MenuItemId.Equals(rowData.MenuItemId)).ToList();
                        // Only the first matching menu item decides. For example, a chart with
                        // MenuItemId 12 and ApplyAll 0 is added when the session's first item 12
                        // has CanView 1, and it is skipped when no item 12 exists.
                        if (lstMenus != null && lstMenus.Count > 0 && lstMenus[0].CanView == 1)
                        {
                            lstData.Add(rowData);
                        }
                    }
                }
            }

            #endregion

            return lstData;
        }
        #endregion
    }
}
