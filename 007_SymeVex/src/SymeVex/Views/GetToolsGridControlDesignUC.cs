/*
 * Produces the tools grid description through ReportDesign: an empty options list, three columns
 * and the stored-procedure identifiers for the tools query. The columns are name and module as
 * text plus a single editable bit-typed flag column.
 */
using CalroVio;
using GarbeVik;
using GarbeVik.Models;
using System.Collections.Generic;

namespace SymeVex.Views
{
    public struct GetToolsGridControlDesignUC
    {
        private int _menuItemId;

        /// <summary>
        /// GetReportOptionsList is called before GetReportColumnsList. UseSP holds the ReportSP
        /// member's integer value and SPName the SPName member's name.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;

            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = (int)Enums.ReportSP.USP_GetReportData,
                SPName = Enums.SPName.USP_GetTools_Report.ToString() 
            };
        }
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>()
            {
            };
        }
        /// <summary>
        /// Position equals Count before each Add, so the columns get 0, 1 and 2 in list order.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> _grdColumns = new List<LandevelReportColumnsData>();

            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.MenuItemName.ToString(),
                Caption = "Reports",
                DataType = Enums.LandevelDataTypes.varchar.ToString(),
                Position = (_grdColumns.Count),
                Width = 250
            });
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.Module.ToString(),
                Caption = "Module",
                DataType = Enums.LandevelDataTypes.varchar.ToString(),
                Position = (_grdColumns.Count),
                Width = 100
            });
            // The only editable column. It is bit-typed with ReadOnly false, and wider at 80 than
            // the 60 the other grids use for CanView.
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.CanView.ToString(),
                Caption = "Visible",
                DataType = Enums.LandevelDataTypes.bit.ToString(),
                Position = (_grdColumns.Count),
                Width = 80,
                ReadOnly=false
            });

            return _grdColumns;
        }
    }
}
