/*
 * Describes a tool report that has only an option bar. ReportDesign stores the menu item id and
 * returns two buttons, one for edited and one for deleted transaction data. UseSP is set to 1, but
 * no stored-procedure name and no grid columns are given.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System.Collections.Generic;

namespace SymeVex.ToolReports
{
    public struct ClearLogDataDesign
    {       
        private int _menuItemId;

        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new LandevelUserReportData
            {               
                reportOptionsList = GetReportOptionsList(),
                UseSP = 1
            };

        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> reportOptionsList = new List<LandevelReportColumnsData>();            
            // The two buttons take Positions 0 and 1 in insertion order, and each is 200 wide.
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "EditedTransactionData", DataType = "Button", Position = reportOptionsList.Count, Caption = "Edited TransactionsData", Width = 200 });
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "DeletedTransactionsData", DataType = "Button", Position = reportOptionsList.Count, Caption = "Deleted TransactionsData", Width = 200 });
            return reportOptionsList;
        }
    }
}
