/*
 * Shows current stock per product across five bin name and quantity pairs, filtered by a
 * multi-select branch option, and adds a "Stock Requisition" context menu entry to the grid. The
 * constructor fills the menu and attaches it to the grid with the ProductId column name. The click
 * handler reads the hidden PId value from the row held in the menu's Tag and opens
 * StockPreReqPopupUC for that product as a dialog. The design struct builds the default options,
 * columns and stored procedure name, and RestoreDefaultConfig returns that layout for the stored
 * menu item id.
 */
using CalroVio.Enums;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace WelroLor.Transactions.Reports
{
    public class RGFRGFBinsWiseCurrentStockBalancesReportUC : DynamicUserReports
    {
        int menuItemId;
        FusilUserReportData _reportData;
        /// <summary>
        /// The menu's Tag is what the click handler reads to find the clicked row.
        /// </summary>
        FI_TransDesigner.CustomControls.CustomContextMenu _contextMenu;

        public RGFRGFBinsWiseCurrentStockBalancesReportUC(int fmmenuItemId, FusilUserReportData reportData, FusilMenuItemData fmData)
            : base(fmmenuItemId, reportData, fmData)
        {
            this.menuItemId = fmmenuItemId;
            this._reportData = reportData;
            _contextMenu = new FI_TransDesigner.CustomControls.CustomContextMenu();

            // The menu is filled before it is handed to the grid, so it already holds its entry
            // when attached.
            GetMenuItem();

            _design.AddContextMenuToGrid(_contextMenu, "ProductId");
        }

        /// <summary>
        /// Clears the items first, so a repeated call leaves a single "Stock Requisition" entry
        /// instead of duplicates; the entry's Click is wired to rgfproductSRMi_Click.
        /// </summary>
        void GetMenuItem()
        {
            _contextMenu.Items.Clear();
            MenuItem mi = new MenuItem();
            mi.Header = "Stock Requisition";
            mi.Click += rgfproductSRMi_Click;
            _contextMenu.Items.Add(mi);
        }

        /// <summary>
        /// Acts only when the sender is a MenuItem and the menu's Tag holds a DataRowView;
        /// otherwise the click does nothing. The product id comes from the row's PId column rather
        /// than ProductId.
        /// </summary>
        private void rgfproductSRMi_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem && _contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
            {
                DataRowView currentRow = (DataRowView)_contextMenu.Tag;
                if (currentRow != null)
                {
                    DataRow row = currentRow.Row;
                    long productId = 0;
                    // A value that does not parse, including DBNull whose ToString is empty,
                    // leaves productId at 0, and the popup still opens with 0; a value of "1234"
                    // gives 1234.
                    long.TryParse(row["PId"].ToString(), out productId);
                    StockPreReqPopupUC preRequestPopupUC = new StockPreReqPopupUC(productId);
                    preRequestPopupUC.cwin.ShowDialog();
                }
            }
        }

        /// <summary>
        /// The switch has no cases of its own, so every body click, including one with a null
        /// columnData, reaches the base handler.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    default:
                        break;
                }
            }

            base.BodyButtonProcess(sender, e, columnData, rowData);
        }

        public override object RestoreDefaultConfig()
        {
            CYRARELBinsWiseCurrentStockBalancesDesign design = new CYRARELBinsWiseCurrentStockBalancesDesign();
            return design.ReportDesign(menuItemId);
        }
    }

    /// <summary>
    /// Builds the default layout: one branch option, a View button, then product columns followed
    /// by five bin name and quantity pairs. Position comes from the list's Count before each Add,
    /// so entries are numbered 0, 1, 2 in insertion order.
    /// </summary>
    public struct CYRARELBinsWiseCurrentStockBalancesDesign
    {
        int _menuItemId;

        public FusilUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            FusilUserReportData reportData = new FusilUserReportData();
            reportData.reportOptionsList = GetReportOptionsList();
            reportData.reportColumnsList = GetReportColumnsList();
            reportData.UseSP = 1;
            reportData.SPName = "FSP_CYRARELBinWiseCurrentStockBalancesReport";
            return reportData;
        }

        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            List<FusilReportColumnsData> columnDataList = new List<FusilReportColumnsData>();
            // The branch filter is a combo with MultiSelection set to 1, bound to the
            // MstTypeId.Branches master type converted to Int64; with View it gives Positions 0
            // and 1.
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "BranchId", DataType = "Combo", MultiSelection = 1, Position = columnDataList.Count, Caption = "Branch", Width = 180, MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Branches) } });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "View", DataType = "Button", Position = columnDataList.Count});
            return columnDataList;
        }

        public List<FusilReportColumnsData> GetReportColumnsList()
        {
            List<FusilReportColumnsData> columnDataList = new List<FusilReportColumnsData>();
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "BranchId", DataType = FusilDataTypes.String.ToString(), Caption = "Branch", Position = columnDataList.Count, Width = 150, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "LocationId", DataType = FusilDataTypes.String.ToString(), Caption = "Location", Position = columnDataList.Count, IsHidden = true, Width = 150 });
            // ProductId is the visible product column and the name the constructor passes to
            // AddContextMenuToGrid.
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "ProductId", DataType = FusilDataTypes.String.ToString(), Caption = "Product", Position = columnDataList.Count, Width = 200 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "ProductGroup", DataType = FusilDataTypes.String.ToString(), Caption = "Product Group", Position = columnDataList.Count, Width = 120 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "AltUnit", DataType = FusilDataTypes.String.ToString(), Caption = "Alt Unit", Position = columnDataList.Count, Width = 100, IsHidden=true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "CF", DataType = FusilDataTypes.Double.ToString(), Caption = "CF", Position = columnDataList.Count, Width = 80, IsHidden=true });
            // PId is hidden but must stay in the row data, because the Stock Requisition handler
            // reads the product id from it.
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "PId", DataType = FusilDataTypes.String.ToString(), Caption = "PId", Position = columnDataList.Count, Width = 200, IsHidden = true });
            // Bins are fixed at five pairs, BinId1 with Bin1Qty through BinId5 with Bin5Qty;
            // showing another bin means adding another name and quantity pair here.
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "BinId1", DataType = FusilDataTypes.String.ToString(), Caption = "Bin1 Name", Position = columnDataList.Count, Width = 150 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "Bin1Qty", DataType = FusilDataTypes.Decimal.ToString(), Caption = "Bin1 Qty", Position = columnDataList.Count, Width = 100 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "BinId2", DataType = FusilDataTypes.String.ToString(), Caption = "Bin2 Name", Position = columnDataList.Count, Width = 150 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "Bin2Qty", DataType = FusilDataTypes.Decimal.ToString(), Caption = "Bin2 Qty", Position = columnDataList.Count, Width = 100 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "BinId3", DataType = FusilDataTypes.String.ToString(), Caption = "Bin3 Name", Position = columnDataList.Count, Width = 150 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "Bin3Qty", DataType = FusilDataTypes.Decimal.ToString(), Caption = "Bin3 Qty", Position = columnDataList.Count, Width = 100 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "BinId4", DataType = FusilDataTypes.String.ToString(), Caption = "Bin4 Name", Position = columnDataList.Count, Width = 150 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "Bin4Qty", DataType = FusilDataTypes.Decimal.ToString(), Caption = "Bin4 Qty", Position = columnDataList.Count, Width = 100 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "BinId5", DataType = FusilDataTypes.String.ToString(), Caption = "Bin5 Name", Position = columnDataList.Count, Width = 150 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "Bin5Qty", DataType = FusilDataTypes.Decimal.ToString(), Caption = "Bin5 Qty", Position = columnDataList.Count, Width = 100 });
            return columnDataList;
        }
    }
}
