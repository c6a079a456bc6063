/*
 * Turns a DataTable's column schema into a read-only report layout that the dynamic report view
 * can use. Each column becomes one entry, in table order.
 */
using FI_DashboardLib.Constants;
using CalroVio.Enums;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection.Emit;

namespace FI_DashboardLib.Views
{
    public struct DashBoardGridViewReportDesign
    {
        #region ReportDesign
        /// <summary>
        /// Only the column list is filled; the table's rows are not read here.
        /// </summary>
        public LandevelUserReportData ReportDesign(DataTable dt)
        {
            return new LandevelUserReportData
            {
                reportColumnsList = GetReportColumnsList(dt)
            };
        }
        #endregion
        private List<LandevelReportColumnsData> GetReportColumnsList(DataTable dt)
        {
            List<LandevelReportColumnsData> reportColumnsList = new List<LandevelReportColumnsData>();

            // A null dt throws NullReferenceException at dt.Columns.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                var ColumnName = dt.Columns[i].ColumnName.ToString();
                var DataType = GetColData(dt.Columns[i].DataType.Name.ToString());
                var Width = 180;

                // Amount columns get width 100 and all other columns keep 180.
                if (DataType == FDataTypes.Amount.ToString())
                {
                    Width = 100;
                }

                // Position is taken from the count before the Add, which makes it the zero-based
                // column index. For example, columns Name (String) and Total (Decimal) give Name
                // with width 180 at position 0 and Total as Amount with width 100 at position 1.
                reportColumnsList.Add(new LandevelReportColumnsData()
                {
                    ColumnName = ColumnName,

                    ReadOnly = true,

                    DataType = DataType,

                    Position = reportColumnsList.Count,

                    Width = Width,
                });
            }

            return reportColumnsList;
        }

        /// <summary>
        /// Only the CLR type name "Decimal" maps to Amount; Double, Int32 and DateTime fall through
        /// to String.
        /// </summary>
        private string GetColData(string dataType)
        {
            if (dataType == "Decimal")
            {
                return FDataTypes.Amount.ToString();
            }
            
            return FDataTypes.String.ToString();
        }
    }
}
