/*
 * Describes the header-only layout of the query viewer dialog. It has two read-only text boxes,
 * Query and SPName, which UserReportsUC fills from a saved report's XML, and a Notepad button that
 * UserGenerationReportQueryUC handles.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using SymeVex.ToolReports;
using System;
using System.Collections.Generic;

namespace SymeVex.ToolReports.Designs
{
    public struct UserGenerationReportQueryDesign
    {
        private int _menuItemId;
        /// <summary>
        /// Fills only reportOptionsList, so the viewer shows no body grid.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            this._menuItemId = menuItemId;

            return new LandevelUserReportData
            {
                reportOptionsList = this.GetReportOptionsList()
            };
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> reportOptions = new List<LandevelReportColumnsData>();

            // The keys "Query" and "SPName" must match the keys used in AssignKeyValue in
            // QueryProcessForUserReport and in GetStringResultOfMember in the query view.
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "Query", DataType = FDataTypes.String.ToString(), Position = reportOptions.Count, Caption = "Query", Width = 350, ReadOnly = true });
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "Notepad", DataType = FDataTypes.Button.ToString(), Position = reportOptions.Count, Caption = "Notepad", Width = 75 });
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "SPName", DataType = FDataTypes.String.ToString(), Position = reportOptions.Count, Caption = "SPName", Width = 350, ReadOnly = true });
            return reportOptions;
        }
    }
}
