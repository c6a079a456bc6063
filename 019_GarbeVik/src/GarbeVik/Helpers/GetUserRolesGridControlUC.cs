/*
 * A grid control for the user-role list, built on DynamicUserReports from the given layout. It
 * calls EnableQtyToPrintToEditMode on the design right after base construction. Body button clicks
 * reach the base handling only when column data is present, and header button clicks do nothing.
 */
using GarbeVik.Models;
using System.Windows;

namespace GarbeVik.Helpers
{
    public class GetUserRolesGridControlUC : DynamicUserReports
    {
        LandevelUserReportData _reportData;
        public GetUserRolesGridControlUC(int menuItemId, LandevelUserReportData reportData)
            : base(menuItemId, reportData, false, null)
        {
            _reportData = reportData;
            _design.EnableQtyToPrintToEditMode();
        }

        public override void BodyButtonProcess(object? sender, RoutedEventArgs? e, GarbeVik.Models.LandevelReportColumnsData? columnData, System.Data.DataRow rowData)
        {
            // When column data is null the click is dropped and the base handler is not called.
            if (columnData != null)
            {
                string strColumnName = columnData.ColumnName;
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }

        public override void HeaderButtonProcess(object? sender, RoutedEventArgs? e, GarbeVik.Models.LandevelReportColumnsData? columnData, DynamicReportDataObject rowData)
        {
        }
    }
}
