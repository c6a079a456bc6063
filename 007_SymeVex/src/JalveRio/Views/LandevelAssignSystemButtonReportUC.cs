using GarbeVik.Models;

namespace JalveRio.Views
{
    /// <summary>
    /// The saved system buttons (LandevelAssignSystemButtonReportDesign): as the pending set-off
    /// report, its Edit button hands the row to its window (win.Tag) and closes it.
    /// </summary>
    public class LandevelAssignSystemButtonReportUC : CustomPendingSetoffReportUC
    {
        public LandevelAssignSystemButtonReportUC(int menuItemId, LandevelUserReportData reportData, bool isPivotButton) : base(menuItemId, reportData, isPivotButton)
        {
        }
    }
}
