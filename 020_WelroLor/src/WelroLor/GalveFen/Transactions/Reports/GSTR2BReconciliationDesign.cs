/*
 * Defines the layout of the GSTR 2B reconciliation report, in the same shape as the 2A design. It
 * has a header bar with browse and save buttons, a date range and a run button, plus the grid
 * columns for its results. ReportDesign combines the two lists into a FusilUserReportData. That
 * object switches off sorting and gets its rows from the 2B stored procedure. Compared with 2A,
 * the grid has an ITC column in place of TaxRate, and the FilterDate column is hidden.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System.Collections.Generic;

namespace WelroLor.GalveFen.Transactions.Reports
{
    /// <summary>
    /// A value type with one field. Each ReportDesign call builds new lists, so every call returns
    /// a complete default layout.
    /// </summary>
    public struct GSTR2BReconciliationDesign
    {
        private int _menuItemId;
        /// <summary>
        /// Stores the menu id and returns the option list, the column list, sorting switched off
        /// and the stored procedure name. Rows come from that procedure when the report runs.
        /// </summary>
        public FusilUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;

            return new FusilUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                DisableSorting = 1,
                UseSP = 1,
                SPName = "USP_GSTR2BReconciliationReport"
            };
        }
        /// <summary>
        /// Each Position is the list Count before the Add, giving Get2B 0, Save2B 1, FromDate 2,
        /// ToDate 3 and View 4 in insertion order. A handler for this report must match the Get2B
        /// and Save2B ColumnNames exactly.
        /// </summary>
        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            List<FusilReportColumnsData> Options = new List<FusilReportColumnsData>();

            Options.Add(new FusilReportColumnsData() { ColumnName = "Get2B", Caption = "Browse 2B JSON", DataType = FusilDataTypes.Button.ToString(), Width = 150, Position = Options.Count });
            Options.Add(new FusilReportColumnsData() { ColumnName = "Save2B", Caption = "Save 2B JSON", DataType = FusilDataTypes.Button.ToString(), Width = 150, Position = Options.Count });

            Options.Add(new FusilReportColumnsData() { ColumnName = "FromDate", Caption = "From Date", DataType = FusilDataTypes.Date.ToString(), Width = 150, Position = Options.Count });
            Options.Add(new FusilReportColumnsData() { ColumnName = "ToDate", Caption = "To Date", DataType = FusilDataTypes.Date.ToString(), Width = 150, Position = Options.Count });

            Options.Add(new FusilReportColumnsData() { ColumnName = "View", Caption = "2B Reconciliation", DataType = FusilDataTypes.Button.ToString(), Width = 150, Position = Options.Count });
            return Options;
        }
        /// <summary>
        /// Lists 18 grid columns with positions 0 to 17, all typed Text except FilterDate. The
        /// order matches the 2A layout, except that there is no TaxRate after TaxableValue and ITC
        /// sits between ReverseCharge and ReturnPeriod. Every position from IGST through
        /// ReverseCharge is one lower than in 2A.
        /// </summary>
        public List<FusilReportColumnsData> GetReportColumnsList()
        {
            List<FusilReportColumnsData> Fields = new List<FusilReportColumnsData>();

            Fields.Add(new FusilReportColumnsData() { ColumnName = "SupplierName", Caption = "Supplier Name", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 200 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "GSTIN", Caption = "GST No", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 130 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "InvoiceNo", Caption = "Invoice No", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 130 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "InvoiceDate", Caption = "Invoice Date", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 100 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "InvoiceValue", Caption = "InvoiceValue", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 100 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "TaxableValue", Caption = "Taxable Value", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 100 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "IGST", Caption = "IGST", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 80 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "CGST", Caption = "CGST", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 80 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "SGST", Caption = "SGST", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 80 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "CESS", Caption = "CESS", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 80 });

            Fields.Add(new FusilReportColumnsData() { ColumnName = "VoucherNo", Caption = "Voucher No", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 100 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "InvoiceType", Caption = "Invoice Type", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 80 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "ReverseCharge", Caption = "Reverse Charge", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 80 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "ITC", Caption = "ITC", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 60 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "ReturnPeriod", Caption = "Return Period", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 80 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "Source", Caption = "Source", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 150 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "Status", Caption = "Status", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 150 });

            // Typed Date like the 2A version, but IsHidden is true, so the column is not shown in
            // this grid.
            Fields.Add(new FusilReportColumnsData() { ColumnName = "FilterDate", Caption = "Filter Date", DataType = FusilDataTypes.Date.ToString(), Position = Fields.Count, IsHidden = true, Width = 80 });

            return Fields;
        }
    }
}
