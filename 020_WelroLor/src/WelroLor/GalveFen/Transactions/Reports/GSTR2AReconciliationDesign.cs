/*
 * Defines the layout of the GSTR 2A reconciliation report: a header bar of buttons and date
 * pickers, and the grid columns for its results. ReportDesign combines the two lists into one
 * FusilUserReportData. That object switches off sorting and fetches report rows through the named
 * stored procedure. GSTR2AReconciliationUC calls ReportDesign to restore its default layout. It
 * matches the button ColumnNames set here in its header dispatch. It fills the grid columns either
 * from the procedure or from a loaded 2A JSON file.
 */
using System;
using System.Collections.Generic;
using GarbeVik.Models;
using CalroVio.Enums;

namespace WelroLor.GalveFen.Transactions.Reports
{
    /// <summary>
    /// A value type with one field. Each call to ReportDesign builds new lists, so a fresh instance
    /// gives the full default layout every time.
    /// </summary>
    public struct GSTR2AReconciliationDesign
    {
        int _menuItemId;
        /// <summary>
        /// Stores the menu id, then builds both lists. The stored procedure named here, not a query
        /// built in code, supplies the rows when the report runs. DisableSorting keeps the grid
        /// rows in the order the source returns them.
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
                SPName = "USP_GSTR2AReconciliationReport"
            };
        }

        /// <summary>
        /// Position is read from Options.Count just before each Add, so positions run from 0 in
        /// insertion order: Get2A 0, Save2A 1, FromDate 2, ToDate 3, View 4. Moving a line changes
        /// where that option appears. GSTR2AReconciliationUC.HeaderButtonProcess dispatches on
        /// these exact ColumnName strings, so a rename there must match here.
        /// </summary>
        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            List<FusilReportColumnsData> Options = new List<FusilReportColumnsData>();

            Options.Add(new FusilReportColumnsData() { ColumnName = "Get2A", Caption = "Browse 2A JSON", DataType = FusilDataTypes.Button.ToString(), Width = 150, Position = Options.Count });
            Options.Add(new FusilReportColumnsData() { ColumnName = "Save2A", Caption = "Save 2A JSON", DataType = FusilDataTypes.Button.ToString(), Width = 150, Position = Options.Count });

            Options.Add(new FusilReportColumnsData() { ColumnName = "FromDate", Caption = "From Date", DataType = FusilDataTypes.Date.ToString(), Width = 150, Position = Options.Count });
            Options.Add(new FusilReportColumnsData() { ColumnName = "ToDate", Caption = "To Date", DataType = FusilDataTypes.Date.ToString(), Width = 150, Position = Options.Count });

            Options.Add(new FusilReportColumnsData() { ColumnName = "View", Caption = "2A Reconciliation", DataType = FusilDataTypes.Button.ToString(), Width = 150, Position = Options.Count });

            return Options;
        }

        /// <summary>
        /// Lists 18 grid columns, each given the next Position from 0 to 17 by the same Count rule.
        /// Every column is typed Text except FilterDate. Most ColumnNames match the DataTable
        /// columns that GSTR2AReconciliationUC.LoadJson builds, so loaded rows fill them by name.
        /// LoadJson creates no SupplierName, VoucherNo or Source column.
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
            Fields.Add(new FusilReportColumnsData() { ColumnName = "TaxRate", Caption = "TaxRate", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 80 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "IGST", Caption = "IGST", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 80 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "CGST", Caption = "CGST", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 80 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "SGST", Caption = "SGST", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 80 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "CESS", Caption = "CESS", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 80 });

            Fields.Add(new FusilReportColumnsData() { ColumnName = "VoucherNo", Caption = "Voucher Count", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 100 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "InvoiceType", Caption = "Invoice Type", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 80 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "ReverseCharge", Caption = "Reverse Charge", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 80 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "ReturnPeriod", Caption = "Return Period", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 80 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "Source", Caption = "Source", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 150 });
            Fields.Add(new FusilReportColumnsData() { ColumnName = "Status", Caption = "Status", DataType = FusilDataTypes.Text.ToString(), Position = Fields.Count, Width = 150 });

            // The only column typed Date. IsHidden is false here, so the grid shows it. LoadJson
            // sets it to the first day of the file's return month, and Save2ADataProcess writes it
            // back as yyyy-MM-dd.
            Fields.Add(new FusilReportColumnsData() { ColumnName = "FilterDate", Caption = "Filter Date", DataType = FusilDataTypes.Date.ToString(), Position = Fields.Count, IsHidden = false, Width = 80 });

            return Fields;
        }
    }
}
