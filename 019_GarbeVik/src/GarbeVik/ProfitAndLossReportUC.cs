/*
 * A report control that derives from DynamicUserReports. Its constructor hands the menu item id,
 * the design data and the menu data to the base, then keeps the design and creates a context menu.
 * The body and header button handlers pass events to the base only when a column description is
 * present.
 */
using GarbeVik.Models;
using System.Data;
using System.Windows;
using System.Windows.Controls;


namespace GarbeVik
{
    public class ProfitAndLossReportUC : DynamicUserReports
    {
        FusilUserReportData _reportData;
        ReportContextMenu _contextMenu;
        public ProfitAndLossReportUC(int menuItemId, FusilUserReportData reportData, FI_SessionLib.Constants.LandevelMenuItemData fmData) : base(menuItemId, reportData,fmData)
        {
            _reportData = reportData;
            _contextMenu = new ReportContextMenu();
            // _design comes from the base class and is set up by the base constructor. That is why
            // this call can run right after it.
            _design.EnableQtyToPrintToEditMode();
        }
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            // With a null column description the click is ignored and the base handler is not
            // reached.
            if (columnData != null)
            {
                string colName = columnData.ColumnName;
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if(columnData != null)
            {
                // View and every other header button reach the same base call. The View branch
                // simply returns right after making it.
                if(columnData.ColumnName == "View")
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                    return;
                }
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
            }
        }
    }
}
