using FI_MessageLib.Default;
using GarbeVik.Models;
using System.Data;
using System.Windows;
using System.Xml.Linq;

namespace GarbeVik.Pivot
{
    /// <summary>
    /// Opens the pivot window of a report over its rows, and builds the printed header of a pivot.
    /// </summary>
    public class ReportPivotProcess
    {
        /// <summary>
        /// Shows the pivot configuration window (saved layouts, view, export, print) over the given
        /// rows, as the pivot reports do.
        /// </summary>
        public void PivotProcess(int menuItemId, string menuItemName, DataTable dataTable, int applyAll, LandevelUserReportData reportData)
        {
            DXPivotGridControl pivotConfig = new DXPivotGridControl(menuItemId, menuItemName, dataTable ?? new DataTable(), applyAll, reportData);
            CustomWindow win = new CustomWindow(pivotConfig, string.Empty, "Close", menuItemName);
            win.ShowDialog();
        }

        /// <summary>
        /// The report header of a print format: its Header section laid out over the company
        /// details and the header object.
        /// </summary>
        public DataTemplate CreateDataTemplate(XElement printDesignXele, XElement companyXele, DynamicReportDataObject headerData)
        {
            return new FI_PrintHelpLib.Helpers.PrintProcessHelper(0, string.Empty).CreateDataTemplate(printDesignXele, companyXele, headerData);
        }
    }
}
