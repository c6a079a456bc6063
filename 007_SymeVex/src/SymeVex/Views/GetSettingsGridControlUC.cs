/*
 * Hosts the settings grid on DynamicUserReports. The base receives the menu item id and report
 * description, the description is kept in a field, and the inherited design object is switched
 * into quantity-to-print edit mode. Body button clicks reach the base only when a column is
 * supplied. Header button clicks do nothing.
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
    public class GetSettingsGridControlUC : DynamicUserReports
    {
        private LandevelUserReportData _reportData;

        public GetSettingsGridControlUC(int menuItemId, LandevelUserReportData reportData)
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
