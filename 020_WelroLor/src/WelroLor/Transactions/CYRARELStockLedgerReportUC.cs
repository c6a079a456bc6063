/*
 * Runs a dynamic user report screen built from the report data passed to the constructor. It
 * leaves the body and header button handling to the DynamicUserReports base; the "View" header
 * button and every other header button go to the same base call.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.TransData;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    public class CYRARELStockLedgerReportUC : DynamicUserReports
    {
        private LandevelUserReportData _reportData;
        private CustomContextMenu _contextMenu;

        /// <summary>
        /// The base constructor receives the menu item, the report data and the menu data. This
        /// class keeps its own reference to the report data and calls EnableQtyToPrintToEditMode on
        /// the inherited design once, at construction.
        /// </summary>
        public CYRARELStockLedgerReportUC(int menuItemId, LandevelUserReportData reportData, LandevelMenuItemData fmData) : base(menuItemId, reportData, fmData)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            _design.EnableQtyToPrintToEditMode();
        }

        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            // A null columnData skips the base body button handling entirely.
            if (columnData != null)
            {
                string name = columnData.ColumnName;
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // A null columnData skips the base header button handling, just as for body buttons.
            if (columnData != null)
            {
                if (columnData.ColumnName == "View")
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                }
                else
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                }
            }
        }
    }
}
