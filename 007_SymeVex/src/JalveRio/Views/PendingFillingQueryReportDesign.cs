/*
 * Describes the report that PendingFillingQueryReportUC shows: its query, its columns and its
 * report options. ReportDesign bundles the three into one LandevelUserReportData. The query
 * selects every row of dbo.FusilPopupFillingQuery with the same aliases that
 * FusilPopUpFillingQueryUC uses when it loads its list, and the column definitions refer to those
 * aliases by name.
 */
using CalroVio;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalveRio.Views
{
    public struct PendingFillingQueryReportDesign
    {
        /// <summary>
        /// Get Designs
        /// </summary>
        public GarbeVik.Models.LandevelUserReportData ReportDesign(Int32 menuItemId)
        {
            return new GarbeVik.Models.LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery(menuItemId),
            };
        }

        /// <summary>
        /// The aliases here, such as BButtonName and FillingQueryId, must match the ColumnName
        /// values in GetReportColumnsList.
        /// </summary>
        string GetQuery(Int32 menuItemId)
        {
            string Query = "select EntityId as EntityId, ButtonName as BButtonName," +
                " FillingQueryName as FillingQueryId,SPName as SPName,TabName as TabName from dbo.FusilPopupFillingQuery";
            return Query;
        }

        /// <summary>
        /// No report options are defined, so this list is empty.
        /// </summary>
        public List<GarbeVik.Models.LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<GarbeVik.Models.LandevelReportColumnsData>();
        }

        /// <summary>
        /// Position is read before each Add, so the columns get positions 0, 1, 2 and 3 in the
        /// order they are written. The widths are 160, 130, 160 and 70.
        /// </summary>
        public List<GarbeVik.Models.LandevelReportColumnsData> GetReportColumnsList()
        {
            List<GarbeVik.Models.LandevelReportColumnsData> columnList = new List<GarbeVik.Models.LandevelReportColumnsData>();

            columnList.Add(new GarbeVik.Models.LandevelReportColumnsData { ColumnName = "BButtonName", Caption = "Button Name", Width = 160, DataType = Enums.LandevelDataTypes.String.ToString(), Position = columnList.Count });
            columnList.Add(new GarbeVik.Models.LandevelReportColumnsData { ColumnName = "FillingQueryId", Caption = "Filling Query", Width = 130, DataType = Enums.LandevelDataTypes.String.ToString(), Position = columnList.Count });
            columnList.Add(new GarbeVik.Models.LandevelReportColumnsData { ColumnName = "SPName", Caption = "SP Name", Width = 160, DataType = Enums.LandevelDataTypes.String.ToString(), Position = columnList.Count });
            columnList.Add(new GarbeVik.Models.LandevelReportColumnsData { ColumnName = "TabName", Caption = "Tab Name", Width = 70, DataType = Enums.LandevelDataTypes.String.ToString(), Position = columnList.Count });

            return columnList;
        }
    }
}
