/*
 * Hosts the reports grid on DynamicUserReports. The constructor forwards the menu item id and
 * report description to the base, stores the description, and puts the inherited design object
 * into quantity-to-print edit mode. Body button clicks pass to the base handler only when a column
 * is given. Header button clicks are swallowed.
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
    public class GetReportsGridControlUC : DynamicUserReports
    {
        private LandevelUserReportData _reportData;

        public GetReportsGridControlUC(int menuItemId, LandevelUserReportData reportData)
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
