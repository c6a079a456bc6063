/*
 * A report screen that passes its menu item id and report data to the base report constructor and
 * keeps both in fields; it overrides nothing.
 */
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System.Windows;

namespace SymeVex.ToolReports
{
    public class GiftVouchersIssueReportUC : DynamicUserReports
    {
        private int menuItemId;
        private LandevelUserReportData _reportData;

        public GiftVouchersIssueReportUC(int fmmenuItemId, LandevelUserReportData reportData) : base(fmmenuItemId, reportData, null)
        {
            this.menuItemId = fmmenuItemId;
            this._reportData = reportData;
        }
    }
}
