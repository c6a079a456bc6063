/*
 * Builds the definition of a void-sales report as a FusilUserReportData object. It has two ordered
 * lists: option entries (two DateTime fields and two buttons) and result columns. It also names a
 * stored procedure, with UseSP set to 1. ReportDesign is the entry point: it records the menu item
 * id in the struct, then calls GetReportOptionsList and GetReportColumnsList. Each call builds a
 * fresh list, so nothing is shared between calls except the stored field.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelroLor.Transactions.Reports
{
    /// <summary>
    /// This is a struct, so ReportDesign writes _menuItemId only into the instance it is called on;
    /// a copy made before the call keeps its old value.
    /// </summary>
    public struct CYRARELVoidSalesReportDesign
    {
        private int _menuItemId;

        /// <summary>
        /// Assigns the field first, then fills the result in one object initializer. The SPName
        /// literal must stay paired with UseSP = 1 for the procedure to be named as the data
        /// source.
        /// </summary>
        public FusilUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;

            return new FusilUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = "FSP_CYRARELVoidSalesReport"
            };
        }

        /// <summary>
        /// Returns the report's option entries in display order, each with a DataType string taken
        /// from FusilDataTypes or a literal "Button".
        /// </summary>
        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            List<FusilReportColumnsData> repColList = new List<FusilReportColumnsData>();

            // Position is read from repColList.Count before Add runs, so each entry gets its
            // zero-based insertion index: FromDate 0, ToDate 1, View 2, Clear 3. Reordering the
            // Add calls renumbers them, so no index needs to be kept by hand.
            repColList.Add(new FusilReportColumnsData { ColumnName = FCols.FromDate.ToString(), Caption = "FromDate", DataType = FusilDataTypes.DateTime.ToString(), Position = repColList.Count });
            repColList.Add(new FusilReportColumnsData { ColumnName = FCols.ToDate.ToString(), Caption = "ToDate", DataType = FusilDataTypes.DateTime.ToString(), Position = repColList.Count });
            // The View button is the only option entry given no Caption and no Width.
            repColList.Add(new FusilReportColumnsData { ColumnName = "View", DataType = "Button", Position = repColList.Count });
            // Clear is the only option entry given an explicit Width (150) and a Caption that
            // differs from its ColumnName.
            repColList.Add(new FusilReportColumnsData { ColumnName = "Clear", Caption = "Clear Vouchers", Width = 150, DataType = "Button", Position = repColList.Count });

            return repColList;

        }

        /// <summary>
        /// Returns all 26 result columns, with Position 0 to 25 assigned by the same
        /// Count-before-Add rule. ColumnName mixes FCols enum names with literal strings. Ten
        /// columns are visible and sixteen set IsHidden. Width is 100 for all of them except
        /// Product.
        /// </summary>
        public List<FusilReportColumnsData> GetReportColumnsList()
        {
            List<FusilReportColumnsData> repColList = new List<FusilReportColumnsData>();

            repColList.Add(new FusilReportColumnsData { ColumnName = "CreatedDate", Caption = "Created Date", DataType = FusilDataTypes.String.ToString(), Position = repColList.Count, Width = 100 });
            repColList.Add(new FusilReportColumnsData { ColumnName = "CreatedTime", Caption = "Created Time", DataType = FusilDataTypes.String.ToString(), Position = repColList.Count, Width = 100 });
            repColList.Add(new FusilReportColumnsData { ColumnName = "VoucherNo", Caption = "Voucher No", DataType = FusilDataTypes.String.ToString(), Position = repColList.Count, Width = 100 });
            repColList.Add(new FusilReportColumnsData { ColumnName = "BranchId", Caption = "Branch", DataType = FusilDataTypes.String.ToString(), Position = repColList.Count, Width = 100 });
            // IsHidden is set only on columns that should start hidden. Location, Bin and Bill
            // Value are the first three of the sixteen.
            repColList.Add(new FusilReportColumnsData { ColumnName = "LocationId", Caption = "Location", DataType = FusilDataTypes.String.ToString(), IsHidden = true, Position = repColList.Count, Width = 100 });
            repColList.Add(new FusilReportColumnsData { ColumnName = "BinId", Caption = "Bin", DataType = FusilDataTypes.String.ToString(), IsHidden = true, Position = repColList.Count, Width = 100 });
            repColList.Add(new FusilReportColumnsData { ColumnName = "BillValue", Caption = "Bill Value", DataType = FusilDataTypes.Numeric.ToString(), IsHidden = true, Position = repColList.Count, Width = 100 });
            // Product is the eighth column added, so it gets Position 7. Its width of 120 is the
            // only one that differs from 100.
            repColList.Add(new FusilReportColumnsData { ColumnName = FCols.ProductId.ToString(), Caption = "Product", DataType = FusilDataTypes.String.ToString(), Position = repColList.Count, Width = 120 });
            // TotalSum is set on eight columns: Qty, Gross, Disc, AV, CGST, SGST, IGST and Net.
            // Only Qty and Net among these are also visible.
            repColList.Add(new FusilReportColumnsData { ColumnName = FCols.Qty.ToString(), Caption = "Qty", DataType = FusilDataTypes.Double.ToString(), Position = repColList.Count, Width = 100, TotalSum = true });
            // Rate columns (Rate, DiscRate and the three tax rates) use the Currency type, amounts
            // use Numeric, and Qty alone uses Double.
            repColList.Add(new FusilReportColumnsData { ColumnName = FCols.Rate.ToString(), Caption = "Rate", DataType = FusilDataTypes.Currency.ToString(), Position = repColList.Count, Width = 100 });
            // Gross is both hidden and totalled, as are Disc, AV and the three tax amounts.
            repColList.Add(new FusilReportColumnsData { ColumnName = "Gross", Caption = "Gross", DataType = FusilDataTypes.Numeric.ToString(), IsHidden = true, Position = repColList.Count, Width = 100, TotalSum = true });
            repColList.Add(new FusilReportColumnsData { ColumnName = "DiscRate", Caption = "Disc Rate", DataType = FusilDataTypes.Currency.ToString(), IsHidden = true, Position = repColList.Count, Width = 100 });
            repColList.Add(new FusilReportColumnsData { ColumnName = "Disc", Caption = "Disc", DataType = FusilDataTypes.Numeric.ToString(), IsHidden = true, Position = repColList.Count, Width = 100, TotalSum = true });
            repColList.Add(new FusilReportColumnsData { ColumnName = "AV", Caption = "AV", DataType = FusilDataTypes.Numeric.ToString(), IsHidden = true, Position = repColList.Count, Width = 100, TotalSum = true });
            repColList.Add(new FusilReportColumnsData { ColumnName = "CGSTRate", Caption = "CGST Rate", DataType = FusilDataTypes.Currency.ToString(), IsHidden = true, Position = repColList.Count, Width = 100 });
            repColList.Add(new FusilReportColumnsData { ColumnName = "CGST", Caption = "CGST", DataType = FusilDataTypes.Numeric.ToString(), IsHidden = true, Position = repColList.Count, Width = 100, TotalSum = true });
            repColList.Add(new FusilReportColumnsData { ColumnName = "SGSTRate", Caption = "SGST Rate", DataType = FusilDataTypes.Currency.ToString(), IsHidden = true, Position = repColList.Count, Width = 100 });
            repColList.Add(new FusilReportColumnsData { ColumnName = "SGST", Caption = "SGST", DataType = FusilDataTypes.Numeric.ToString(), IsHidden = true, Position = repColList.Count, Width = 100, TotalSum = true });
            repColList.Add(new FusilReportColumnsData { ColumnName = "IGSTRate", Caption = "IGST Rate", DataType = FusilDataTypes.Currency.ToString(), IsHidden = true, Position = repColList.Count, Width = 100 });
            repColList.Add(new FusilReportColumnsData { ColumnName = "IGST", Caption = "IGST", DataType = FusilDataTypes.Numeric.ToString(), IsHidden = true, Position = repColList.Count, Width = 100, TotalSum = true });
            // Net is added twenty-first, giving it Position 20. It is the last totalled column and
            // one of the two totalled columns left visible.
            repColList.Add(new FusilReportColumnsData { ColumnName = "Net", Caption = "Net", DataType = FusilDataTypes.Numeric.ToString(), Position = repColList.Count, Width = 100, TotalSum = true });
            repColList.Add(new FusilReportColumnsData { ColumnName = "Barcodes", Caption = "Barcodes", DataType = FusilDataTypes.String.ToString(), Position = repColList.Count, Width = 100 });           
            repColList.Add(new FusilReportColumnsData { ColumnName = "SalesmanId", Caption = "Salesman", DataType = FusilDataTypes.String.ToString(), IsHidden = true, Position = repColList.Count, Width = 100 });
            repColList.Add(new FusilReportColumnsData { ColumnName = "Narration", Caption = "Narration", DataType = FusilDataTypes.String.ToString(), IsHidden = true, Position = repColList.Count, Width = 100 });
            repColList.Add(new FusilReportColumnsData { ColumnName = "UserName", Caption = "User Name", DataType = FusilDataTypes.String.ToString(), Position = repColList.Count, Width = 100 });
            // TransId is the last column added, at Position 25, and is hidden like the other
            // identifiers Location, Bin and Salesman.
            repColList.Add(new FusilReportColumnsData { ColumnName = "TransId", Caption = "TransId", DataType = FusilDataTypes.String.ToString(), Position = repColList.Count, Width = 100, IsHidden= true });

            return repColList;

        }

    }
}
