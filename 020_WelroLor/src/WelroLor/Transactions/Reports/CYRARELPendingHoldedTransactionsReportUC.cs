/*
 * Lists pending held transactions between two dates and lets the user clear them from the grid.
 * View goes to the base report. Clear reads every distinct positive TransId from the grid's data
 * table and asks once for confirmation. For each transaction it then runs one SQL batch, an
 * FLinkedData insert plus a current-stock update built by CYRARELCurrentStockHelper, and
 * afterwards reloads the report. The design struct builds the default layout (two date options,
 * View and Clear buttons, the body columns) and names the stored procedure, and
 * RestoreDefaultConfig returns that layout for the stored menu item id.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using ZenviRex.Controls;
using GarbeVik;
using GarbeVik.Models;
using WelroLor.Transactions.CYRARELHelpers;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;

namespace WelroLor.Transactions.Reports
{
    /// <summary>
    /// Report control whose own behaviour is limited to the Clear header button; every other button
    /// falls through to DynamicUserReports.
    /// </summary>
    public class CYRARELPendingHoldedTransactionsReportUC : DynamicUserReports
    {
        /// <summary>
        /// Menu item id from the constructor, handed to the design struct whenever the default
        /// layout is restored.
        /// </summary>
        int menuItemId;
        FusilUserReportData _reportData;
        CustomContextMenu _contextMenu;

        public CYRARELPendingHoldedTransactionsReportUC(int fmmenuItemId, FusilUserReportData reportData, FusilMenuItemData fmData)
            : base(fmmenuItemId, reportData, fmData)
        {
            this.menuItemId = fmmenuItemId;
            this._reportData = reportData;
            _contextMenu = new CustomContextMenu();
        }

        /// <summary>
        /// Only the "Clear" case does its own work; "View" and any other column go to the base
        /// handler, and a null columnData does nothing at all. These case strings must match the
        /// ColumnName values set in GetReportOptionsList, or the clicks land in the default branch.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "View":
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                    case "Clear":
                        // ClearVouchersProcess catches every exception itself, so ViewReport runs
                        // afterwards in every case: when the user answers No, when the grid is
                        // empty, or when a query fails. The grid then shows whatever the report
                        // now returns.
                        ClearVouchersProcess();
                        ViewReport();
                        break;
                    default:
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }
        }

        /// <summary>
        /// Body buttons have no cases of their own: with a non-null columnData every click goes to
        /// the base handler, and a null one is ignored.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    default:
                        base.BodyButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }
        }

        /// <summary>
        /// Clears every transaction shown in the grid, one database call per transaction. Nothing
        /// runs when the table is null or empty, where a warning is shown instead, or when the
        /// confirmation is answered No. Each batch is executed separately, so an exception stops
        /// the loop with earlier transactions already processed and later ones untouched. The catch
        /// only reports ex.Message.
        /// </summary>
        private void ClearVouchersProcess()
        {
            try
            {
                // Reads the rows currently bound to the grid, so the clear covers what the last
                // View loaded rather than a fresh query.
                DataTable dt = _design.GetBodyDataSource();
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Confirmation is asked once for the whole set; answering No leaves the method
                    // without touching the database.
                    if (_msgh.MessageBox(MessageType.Warning, "Are you sure, want to clear ?", "Yes", "No"))
                    {
                        // Field<long> requires the TransId column in the returned table to hold
                        // Int64 values; any other type throws, and the catch below shows the error,
                        // so nothing is cleared.
                        List<long> transIds = dt.AsEnumerable().Select(row => row.Field<long>("TransId")).Where(transId => transId > 0).Distinct().ToList();
                        // The list above drops TransIds of zero or below and collapses duplicates,
                        // so a transaction spread over many product rows is handled once. For
                        // TransIds 5, 5, 7 and 0 the list holds 5 and 7, giving two loop passes.
                        if (transIds != null && transIds.Count() > 0)
                        {
                            for (int i = 0; i < transIds.Count; i++)
                            {
                                // A fresh builder per pass keeps each batch limited to one
                                // TransId, with the insert text first and the stock update second,
                                // joined by AppendLine into one script.
                                StringBuilder sbDeleteQuery = new StringBuilder();

                                sbDeleteQuery.AppendLine(PrepareFLinkedDataTableQuery(transIds[i]));

                                CYRARELCurrentStockHelper cyrarelCSWh = new CYRARELCurrentStockHelper();

                                // The stock update text for the same TransId follows the insert,
                                // and both statements reach the database together in the single
                                // ExecuteQueryFromDB call below.
                                sbDeleteQuery.AppendLine(cyrarelCSWh.CYRARELUpdateFcurrentStockQueryInHoldTransDelete(transIds[i]));

                                new GetDataBaseResultHelper().ExecuteQueryFromDB(sbDeleteQuery.ToString());
                            }
                        }
                    }
                }
                else
                {
                    // The empty case uses a new MSGHelper rather than _msgh; only the warning is
                    // shown and nothing else happens.
                    MSGHelper msgh = new MSGHelper();
                    msgh.MessageBox(MessageType.Warning, "Data not found for clear.");
                }
            }
            catch (Exception ex)
            {
                // Any exception from reading the table, converting TransId or running a batch ends
                // here. Only the message text is shown and nothing is rethrown, which is why the
                // caller's ViewReport still runs.
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Builds the FLinkedData insert text for one transaction through
        /// PrepareQueryHelper.PrepareInsertQuery, from a dictionary keyed by the names TransId and
        /// LinkedId. TransId is the fixed value 14368 on every call, and LinkedId carries the
        /// transaction being cleared; for transId 9001 the dictionary holds TransId 14368 and
        /// LinkedId 9001.
        /// </summary>
        private string PrepareFLinkedDataTableQuery(long transId)
        {
            Dictionary<string, object> variableList = new Dictionary<string, object>();
            variableList.Add("TransId", 14368);
            variableList.Add("LinkedId", transId);
            return new PrepareQueryHelper().PrepareInsertQuery(FTables.FLinkedData.ToString(), variableList);
        }

        /// <summary>
        /// A new design struct is built on each call, so every restore starts from the same default
        /// layout for menuItemId.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            CYRARELPendingHoldedTransactionsReportDesign design = new CYRARELPendingHoldedTransactionsReportDesign();
            return design.ReportDesign(menuItemId);
        }
    }

    /// <summary>
    /// Builds the default report layout: options, body columns and procedure name. Every Position
    /// is taken from the list's Count just before the Add, so entries are numbered 0, 1, 2 in
    /// insertion order, and moving an Add line reorders the layout.
    /// </summary>
    public struct CYRARELPendingHoldedTransactionsReportDesign
    {
        int _menuItemId;

        public FusilUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            FusilUserReportData reportData = new FusilUserReportData();
            reportData.reportOptionsList = GetReportOptionsList();
            reportData.reportColumnsList = GetReportColumnsList();
            // UseSP is set to 1 alongside SPName. The rows loaded for this layout must include a
            // TransId column, because ClearVouchersProcess reads it from the grid's data table.
            reportData.UseSP = 1;
            reportData.SPName = "FSP_CYRARELPendingHoldedTransactionsReport";
            return reportData;
        }

        /// <summary>
        /// Header options: FromDate at Position 0, ToDate at 1, the View button at 2, and the Clear
        /// button at 3 with caption "Clear Vouchers" and width 150. The "View" and "Clear" names
        /// are the keys HeaderButtonProcess switches on, so renaming Clear sends its clicks to the
        /// base handler instead of clearing anything.
        /// </summary>
        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            List<FusilReportColumnsData> columnDataList = new List<FusilReportColumnsData>();
            columnDataList.Add(new FusilReportColumnsData { ColumnName = FCols.FromDate.ToString(), Caption = "FromDate", DataType = FusilDataTypes.Date.ToString(), Position = columnDataList.Count });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = FCols.ToDate.ToString(), Caption = "ToDate", DataType = FusilDataTypes.Date.ToString(), Position = columnDataList.Count });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "View", DataType = "Button", Position = columnDataList.Count });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "Clear", DataType = "Button", Caption = "Clear Vouchers", Width = 150, Position = columnDataList.Count });
            return columnDataList;
        }

        /// <summary>
        /// Body columns in display order; many are hidden but stay in the layout. Quantity is the
        /// only entry with TotalSum set.
        /// </summary>
        public List<FusilReportColumnsData> GetReportColumnsList()
        {
            List<FusilReportColumnsData> columnDataList = new List<FusilReportColumnsData>();
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "Date", DataType = FusilDataTypes.String.ToString(), Caption = "Date", Position = columnDataList.Count, Width = 100 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "Month", DataType = FusilDataTypes.String.ToString(), Caption = "Month", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "VoucherNo", DataType = FusilDataTypes.String.ToString(), Caption = "Voucher No", Position = columnDataList.Count, Width = 100 });
            // TransId is hidden from view but is the column ClearVouchersProcess reads from the
            // grid's data to decide what to clear.
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "TransId", DataType = FusilDataTypes.String.ToString(), Caption = "TransId", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "VS", DataType = FusilDataTypes.String.ToString(), Caption = "VS", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "VN", DataType = FusilDataTypes.String.ToString(), Caption = "VN", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "Branch", DataType = FusilDataTypes.String.ToString(), Caption = "Branch", Position = columnDataList.Count, Width = 100 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "LocationId", DataType = FusilDataTypes.String.ToString(), Caption = "Location", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "BinId", DataType = FusilDataTypes.String.ToString(), Caption = "Bin", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "PriceList", DataType = FusilDataTypes.String.ToString(), Caption = "Price List", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "Currency", DataType = FusilDataTypes.String.ToString(), Caption = "Currency", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "ExchangeRate", DataType = FusilDataTypes.Rate.ToString(), Caption = "Exchange Rate", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "RefBillNo", DataType = FusilDataTypes.String.ToString(), Caption = "RefBill No", Position = columnDataList.Count, Width = 100 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "RefBillDate", DataType = FusilDataTypes.String.ToString(), Caption = "RefBill Date", Position = columnDataList.Count, Width = 100 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "DueDate", DataType = FusilDataTypes.String.ToString(), Caption = "Due Date", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "VoucherType", DataType = FusilDataTypes.String.ToString(), Caption = "Voucher Type", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "Executive", DataType = FusilDataTypes.String.ToString(), Caption = "Executive", Position = columnDataList.Count, Width = 100 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "Remarks", DataType = FusilDataTypes.String.ToString(), Caption = "Remarks", Position = columnDataList.Count, Width = 100 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "Party", DataType = FusilDataTypes.String.ToString(), Caption = "Party", Position = columnDataList.Count, Width = 200 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = FCols.ProductName.ToString(), DataType = FusilDataTypes.String.ToString(), Caption = "Product", Position = columnDataList.Count, Width = 250 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = FCols.ProductCode.ToString(), DataType = FusilDataTypes.String.ToString(), Position = columnDataList.Count, Width = 100 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = FCols.ProductId.ToString(), DataType = FusilDataTypes.String.ToString(), Caption = "Product Code", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "ProductDescription", DataType = FusilDataTypes.String.ToString(), Caption = "Product Desc", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "ProductHSN", DataType = FusilDataTypes.String.ToString(), Caption = "Product HSN", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "BaseUnit", DataType = FusilDataTypes.String.ToString(), Caption = "Unit", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = FCols.Quantity.ToString(), DataType = FusilDataTypes.Decimal.ToString(), Caption = "Qty", Position = columnDataList.Count, Width = 100, TotalSum = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = FCols.Rate.ToString(), DataType = FusilDataTypes.Rate.ToString(), Caption = "Rate", Position = columnDataList.Count, Width = 100 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = FCols.MRP.ToString(), DataType = FusilDataTypes.Amount.ToString(), Caption = "MRP", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "DiscRate", DataType = FusilDataTypes.Rate.ToString(), Caption = "Disc Rate", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "Disc", DataType = FusilDataTypes.Amount.ToString(), Caption = "Disc", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "ExpiryDate", DataType = FusilDataTypes.String.ToString(), Caption = "Expiry Date", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "PendingTypeId", DataType = FusilDataTypes.String.ToString(), Caption = "PendingTypeId", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "PendingId", DataType = FusilDataTypes.String.ToString(), Caption = "PendingId", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "ProductBrand", DataType = FusilDataTypes.String.ToString(), Caption = "Brand", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "ProductCategory", DataType = FusilDataTypes.String.ToString(), Caption = "Category", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "ProductSubCategory", DataType = FusilDataTypes.String.ToString(), Caption = "SubCategory", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "Type", DataType = FusilDataTypes.String.ToString(), Caption = "Type", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "ProductStyle", DataType = FusilDataTypes.String.ToString(), Caption = "Style", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "Narration", DataType = FusilDataTypes.String.ToString(), Caption = "Narration", Position = columnDataList.Count, Width = 100 });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "UserName", DataType = FusilDataTypes.String.ToString(), Caption = "User Name", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "CreatedDate", DataType = FusilDataTypes.String.ToString(), Caption = "Created Date", Position = columnDataList.Count, Width = 100, IsHidden = true });
            columnDataList.Add(new FusilReportColumnsData { ColumnName = "CreatedTime", DataType = FusilDataTypes.String.ToString(), Caption = "Created Time", Position = columnDataList.Count, Width = 100, IsHidden = true });
            return columnDataList;
        }
    }
}
