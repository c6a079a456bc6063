/*
 * Hosts the tools grid on DynamicUserReports. It passes the menu item id and report description to
 * the base, keeps the description, and sets the inherited design object to quantity-to-print edit
 * mode. Body button clicks go to the base only when a column is present. Header button clicks are
 * left unhandled.
 */
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using SymeVex.Helpers;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace SymeVex.Views
{
    public class GetToolsGridControlUC : DynamicUserReports
    {
        private LandevelUserReportData _reportData;

        public GetToolsGridControlUC(int menuItemId, LandevelUserReportData reportData)
                            : base(menuItemId, reportData)
        {
            _reportData = reportData;
            _design.EnableQtyToPrintToEditMode();
        }
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                string columnName = columnData.ColumnName;
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
        }
    }
}
