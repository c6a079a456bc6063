/*
 * Supplies the report screen for its menu item: the constructor passes the menu item id, report
 * data and menu data to DynamicUserReports and keeps the id and report data locally.
 * RestoreDefaultConfig later reuses the stored id to build a default layout.
 */
using GarbeVik.Models;
using CalroVio.Enums;
using GarbeVik;
using System.Windows;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using SymeVex.Helpers;
using static CalroVio.Enums.Enums;
using DevExpress.XtraReports;

namespace SymeVex.ToolReports
{
    /// <summary>
    /// Report screen whose restore-default action rebuilds the layout from
    /// AssignExchangeRatesReportDesign, the design QuickMenuHelper opens it with.
    /// </summary>
    public class AssignExchangeRatesReportsUC : DynamicUserReports
    {
        private int menuItemId;
        LandevelUserReportData _reportData;
        public AssignExchangeRatesReportsUC(int fmmenuItemId, LandevelUserReportData reportData, LandevelMenuItemData fmData) : base(fmmenuItemId, reportData, fmData)
        {
            menuItemId = fmmenuItemId;
            _reportData = reportData;
        }

        /// <summary>
        /// Returns a newly built design object each time, not a saved layout.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            AssignExchangeRatesReportDesign rd = new AssignExchangeRatesReportDesign();
            return rd.ReportDesign(menuItemId);
        }
    }
}
