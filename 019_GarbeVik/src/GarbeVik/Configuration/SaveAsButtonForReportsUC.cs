using FI_MessageLib.Default;
using FI_SessionLib.Constants;
using GarbeVik.Models;

namespace GarbeVik.Configuration
{
    /// <summary>
    /// The Save As window of the report configuration: the Save As report (SavesAsForReportsDesign)
    /// in an OK/Cancel window. The caller fills the grid, handles OK and shows win.
    /// </summary>
    public class SaveAsButtonForReportsUC : DynamicUserReports
    {
        public CustomWindow win;

        public SaveAsButtonForReportsUC(int menuItemId, LandevelUserReportData reportData, bool isPivot, LandevelMenuItemData fmData)
            : base(menuItemId, reportData, isPivot, fmData)
        {
            win = new CustomWindow(this, "OK", "Cancel", "Save As");
        }
    }
}
