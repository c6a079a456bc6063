/*
 * Hosts the masters grid on DynamicUserReports. The constructor passes the menu item id and report
 * description to the base, keeps the description, then switches the inherited design object into
 * its quantity-to-print edit mode. Body button clicks reach the base handler only when a column is
 * supplied. Header button clicks do nothing.
 */
using CalroVio;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using SymeVex.Helpers;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace SymeVex.Views
{
    public class GetMastersGridControlUC : DynamicUserReports
    {
        private LandevelUserReportData _reportData;

        public GetMastersGridControlUC(int menuItemId, LandevelUserReportData reportData)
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
