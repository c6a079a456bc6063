/*
 * A DynamicUserReports subclass that passes the menu item id and report data to the base, with
 * false and null for the rest, and keeps its own reference to the data.
 */
using GarbeVik.Models;
using FI_SessionLib.Constants;

namespace GarbeVik.Helpers
{
    public class ReportSummaryViewDesignUC : DynamicUserReports
    {
        private LandevelUserReportData _reportData;
        public ReportSummaryViewDesignUC(int fmmenuItemId, LandevelUserReportData reportData)
            : base(fmmenuItemId, reportData, false,null)
        {
            _reportData = reportData;
        }
    }
}
