/*
 * Describes the layout of the pending-authorizations report as plain data. ReportDesign bundles
 * four header buttons and fifteen grid columns into one LandevelUserReportData. The button
 * ColumnName strings are the exact keys AuthorizationsPendingsUC switches on when a header button
 * is pressed. The columns include Selected and TransId, which that class reads back from the grid
 * by the same enum names, so renaming either side breaks the other. Each list sets Position from
 * its running count, so display order is simply insertion order.
 */
using FI_DataLib;
using CalroVio.Enums;
using GarbeVik.Models;
using SymeVex.ToolReports;
using System.Collections.Generic;

namespace SymeVex.Authorization
{
    public struct AuthorizationPendingsDesign
    {
        /// <summary>
        /// Builds a new report description on each call and caches nothing, so every caller gets
        /// its own lists.
        /// </summary>
        public LandevelUserReportData ReportDesign()
        {
            var reportdata = new LandevelUserReportData
            {
                reportOptionsList = GetOptionsList(),
                reportColumnsList = GetColumnsList()
            };

            return reportdata;
        }

        public List<LandevelReportColumnsData> GetOptionsList()
        {
            List<LandevelReportColumnsData> rptOptionsList = new List<LandevelReportColumnsData>();

            // Position is read before Add, so it equals the item's index: GetPendings 0, Authorize
            // 1, UnAuthorize 2, Clear 3. These ColumnName literals must match the case labels in
            // HeaderButtonProcess character for character.
            rptOptionsList.Add(new LandevelReportColumnsData { ColumnName = "GetPendings", DataType = "Button", Position = rptOptionsList.Count, Caption = "Get Pendings", Width = 150 });
            rptOptionsList.Add(new LandevelReportColumnsData { ColumnName = "Authorize", DataType = "Button", Position = rptOptionsList.Count, Caption = "Authorize", Width = 150 });
            rptOptionsList.Add(new LandevelReportColumnsData { ColumnName = "UnAuthorize", DataType = "Button", Position = rptOptionsList.Count, Caption = "Un Authorize", Width = 150 });
            rptOptionsList.Add(new LandevelReportColumnsData { ColumnName = "Clear", DataType = "Button", Position = rptOptionsList.Count, Width = 100, Caption = "Clear" });

            return rptOptionsList;
        }

        public List<LandevelReportColumnsData> GetColumnsList()
        {
            List<LandevelReportColumnsData> RptColList = new List<LandevelReportColumnsData>();

            // Selected is the only column that sets ReadOnly to false, making it the tick box.
            // Authorize and un-authorize act only on rows whose cell here holds boolean true.
            RptColList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Selected.ToString(), DataType = FDataTypes.boolean.ToString(), Caption = "Select", ReadOnly = false, Position = RptColList.Count, Width = 120.0 });
            RptColList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Date.ToString(), DataType = LandevelDataTypes.STRING.ToString(), Caption = "Date", Position = RptColList.Count, Width = 120.0 });
            // UserId, TransId and MenuItemId are hidden but still loaded. TransId in particular is
            // what the authorize and un-authorize batches key every statement on.
            RptColList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.UserId.ToString(),IsHidden=true, DataType = LandevelDataTypes.STRING.ToString(), Caption = "UserId", Position = RptColList.Count, Width = 120.0 });
            RptColList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.VoucherNo.ToString(), DataType = LandevelDataTypes.STRING.ToString(), Caption = "Voucher No", Position = RptColList.Count, Width = 120.0 });
            RptColList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.UserName.ToString(), DataType = LandevelDataTypes.STRING.ToString(), Caption = "User", Position = RptColList.Count, Width = 150.0 });
            RptColList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.TransId.ToString(),IsHidden = true, DataType = LandevelDataTypes.STRING.ToString(), Caption = "", Position = RptColList.Count, Width = 120.0 });
            RptColList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.MenuItemId.ToString(), IsHidden = true, DataType = LandevelDataTypes.INT.ToString(), Caption = "", Position = RptColList.Count, Width = 120.0 });
            RptColList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Party.ToString(), DataType = LandevelDataTypes.STRING.ToString(), Caption = "Party", Position = RptColList.Count, Width = 300.0 });
            RptColList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.ContraAccount.ToString(), DataType = LandevelDataTypes.STRING.ToString(), Caption = "Contra A/C", Position = RptColList.Count, Width = 150.0 });
            RptColList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Value.ToString(), DataType = LandevelDataTypes.LONG.ToString(), Caption = "Value/Qty", Position = RptColList.Count, Width = 120.0 });
            RptColList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.RefBillNo.ToString(),  DataType = LandevelDataTypes.STRING.ToString(), Caption = "Ref Bill No", Position = RptColList.Count, Width = 120.0 });
            RptColList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.RefBillDate.ToString(), DataType = LandevelDataTypes.STRING.ToString(), Caption = "Ref Bill Date", Position = RptColList.Count, Width = 120.0 });
            RptColList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.VoucherTypeId.ToString(), DataType = LandevelDataTypes.STRING.ToString(), Caption = "Voucher Type", Position = RptColList.Count, Width = 120.0 });
            RptColList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.ExecutiveId.ToString(), DataType = LandevelDataTypes.STRING.ToString(), Caption = "Executive", Position = RptColList.Count, Width = 120.0 });
            // Remarks is added fifteenth, so its Position is 14. Inserting a column anywhere
            // earlier shifts the Position of every later column by one.
            RptColList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Remarks.ToString(), DataType = LandevelDataTypes.STRING.ToString(), Caption = "Remarks", Position = RptColList.Count, Width = 120.0 });
            
            return RptColList;
        }
    }
}
