/*
 * Builds the definition of a report that lists updated import declaration lines for a date range.
 * ReportDesign gathers three parts into one LandevelUserReportData: the filter options, the grid
 * columns and a SQL batch. The option ColumnNames FromDate and ToDate match the @@#FromDate@@# and
 * @@#ToDate@@# tokens in the query text. Each grid ColumnName matches a column alias in the
 * query's SELECT. The struct has no fields, so a default instance works and its methods can be
 * called in any order.
 */
using System.Collections.Generic;
using GarbeVik.Models;
using CalroVio.Enums;

namespace SyvoDex.Transactions
{
    public struct ZRAUpdatedImportsReportDesignUC
    {
        /// <summary>
        /// Calls each of the three builders once, so every call returns new lists and a new query
        /// string. Callers can change the result without affecting later calls.
        /// </summary>
        public LandevelUserReportData ReportDesign()
        {
            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery()
            };
        }

        /// <summary>
        /// Returns a fixed T-SQL batch wrapped in Begin/End, with no parameters from C#. The date
        /// range exists only as the quoted @@# tokens, so whatever replaces them becomes a string
        /// literal that SQL Server must convert to a date. BETWEEN includes both ends. Dates are
        /// output with CONVERT style 105, which is dd-mm-yyyy text, so they sort as text in the
        /// grid.
        /// </summary>
        private string GetQuery()
        {
            // Inner joins on TransId mean that a transaction appears only if it has rows in
            // FHeader, Voucher, FProducts, AccHeader and the imports table. FProducts and the
            // imports table are joined only through the header's TransId, not to each other. For
            // example, 2 product rows and 3 import rows give 6 output rows. Only vouchers with
            // Status '0' are kept, whose MenuItemId is among those returned for '8091'. Net adds
            // each tax percentage of AV to AV: AV 100 with SGST 9, CGST 9 and IGST 0 gives 100 + 9
            // + 9 + 0 = 118. IsNull covers only Rate, so a null AV or a null rate makes Net null.
            // Rows are sorted by date and then by v.Vs and v.vn.
            return "Begin\r\n" +
"SELECT \r\n" +
"convert(varchar,H.Date,105)as Date,\r\n" +
"dbo.VoucherSeriesNo(h.TransId) as VoucherNo, \r\n" +
"dbo.MstName(h.BranchId)as Branch,\r\n" +
"dbo.MstName(ac.locationid)as Location,\r\n" +
"dbo.MstName(ac.BinId)as StorageBin, \r\n" +
"isnull(dbo.MstName(h.VoucherTypeId),'') as VoucherTypeId,\r\n" +
"isnull(dbo.MstName(h.executiveid),'') as ExecutiveId, \r\n" +
"h.RefBillNo as RefBillNo, \r\n" +
"convert(varchar,h.RefBillDate,105) as RefBillDate,\r\n" +
"h.Remarks as Remarks, TaskCode,Convert(nvarchar,DeclarationDate,105) as DeclarationDate,DeclarationNo,\r\n" +
"ItemSequence,HSCode,ItemName,ImptItemSttsCd,OriginNationCode,ExportNationCode,Package,PkgUnitCode,\r\n" +
"sh.Qty,QtyUnitCode,GrossWeight,NetWeight,SupplierName,AgentName,InvcFcurAmt,InvcFcurCd,InvcFcurExcrt,\r\n" +
"DeclarationRefNum,dbo.MstName(ClassificationCode) as ClassificationCode,dbo.MstName(ImportsStatus) as ImportsStatus\r\n" +
",IsNull(a.Rate,0) as Rate\r\n" +
",a.AV as AV\r\n" +
",(a.AV)+(a.AV * a.SGSTRate / 100)+(a.AV * a.CGSTRate / 100)+(a.AV * a.IGSTRate / 100) as Net\r\n" +
",a.Narration as Narration, \r\n" +
"dbo.GetCreatedUserName (v.TransId) as UserName\r\n" +
"FROM dbo.FHeader H \r\n" +
"JOIN DBO.Voucher V ON V.TransId=H.TransId\r\n" +
"join dbo.FProducts a on a.TransId=h.TransId\r\n" +
"join dbo.AccHeader ac on ac.transid=h.transid\r\n" +
"join dbo.FI_Trans_ZRA_ImportsUpdated sh on sh.TransId=h.TransId\r\n" +
"WHERE v.MenuItemId in (select MenuItemId from dbo.GetMultiMenuItemIds('8091'))\r\n" +
"And v.Status ='0'\r\n" +
"and h.Date between '@@#FromDate@@#' and '@@#ToDate@@#'\r\n" +
"order by h.date,v.Vs,v.vn\r\n" +
"End";
        }

        /// <summary>
        /// Builds the filter controls shown above the report. Positions come out as 0, 1 and 2 in
        /// the order the items are added.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> dataSource = new List<LandevelReportColumnsData>();

            // Position reads dataSource.Count before Add runs, so this first entry gets 0 and each
            // later entry gets the next number. Inserting an entry in the middle shifts the
            // positions of all entries after it.
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "FromDate", Caption = "From Date", DataType = "Date", Position = dataSource.Count });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "ToDate", Caption = "To Date", DataType = "Date", Position = dataSource.Count });
            // The View entry is a button with no Caption. It is the only entry that does not match
            // a query token.
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = "Button", Position = dataSource.Count });


            // DataType here uses literal strings ("Date", "Button"), not LandevelDataTypes values
            // like the column list does.
            return dataSource;
        }

        /// <summary>
        /// Builds the grid column definitions. Position follows the order of the Add calls, not the
        /// order of the SELECT list. For example, ClassificationCode and ImportsStatus come right
        /// after ItemName here but are near the end of the query. Every entry has a Width of 100
        /// except ItemName and AgentName, which use 150.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> dataSource = new List<LandevelReportColumnsData>();

            // Date arrives from the query as formatted text, so it is typed Text and not a date
            // type.
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "Date", Caption = "Date", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "VoucherNo", Caption = "Voucher No", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });
            // Branch through Remarks are marked IsHidden. The query still returns them, so they
            // only need to stay in the SELECT under the same aliases.
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "Branch", Caption = "Branch", DataType = LandevelDataTypes.Text.ToString(), IsHidden = true, Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "Location", Caption = "Location", DataType = LandevelDataTypes.Text.ToString(), IsHidden = true, Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "StorageBin", Caption = "Bin", DataType = LandevelDataTypes.Text.ToString(), IsHidden = true, Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "VoucherTypeId", Caption = "Voucher TypeId", DataType = LandevelDataTypes.Text.ToString(), IsHidden = true, Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "ExecutiveId", Caption = "ExecutiveId", DataType = LandevelDataTypes.Text.ToString(), IsHidden = true, Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "RefBillNo", Caption = "Ref Bill No", DataType = LandevelDataTypes.Text.ToString(), IsHidden = true, Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "RefBillDate", Caption = "Ref Bill Date", DataType = LandevelDataTypes.Text.ToString(), IsHidden = true, Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "Remarks", Caption = "Remarks", DataType = LandevelDataTypes.Text.ToString(), IsHidden = true, Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "TaskCode", Caption = "Task Code", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "DeclarationDate", Caption = "Declaration Date", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "DeclarationNo", Caption = "Declaration No", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });
            // ItemSequence is typed Number, while Qty below is typed Integer. The grid receives
            // the value the query returns in either case.
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "ItemSequence", Caption = "Item Seq", DataType = LandevelDataTypes.Number.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "HSCode", Caption = "HS Code", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "ItemName", Caption = "Item Name", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 150 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "ClassificationCode", Caption = "Classification Code", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "ImportsStatus", Caption = "Imports Status", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "ImptItemSttsCd", Caption = "ImptItem SttsCd", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "OriginNationCode", Caption = "Origin Nation Code", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "ExportNationCode", Caption = "Export Nation Code", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "Package", Caption = "Package", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "PkgUnitCode", Caption = "PkgUnit Code", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });
            // Qty comes from the imports table through the sh alias, because the bare column name
            // would be ambiguous with other joined tables that may have a Qty.
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "Qty", Caption = "Qty", DataType = LandevelDataTypes.Integer.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "QtyUnitCode", Caption = "QtyUnit Code", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });
            // GrossWeight, NetWeight, InvcFcurAmt and InvcFcurExcrt are all typed Money, so they
            // share one numeric display type even though only the amount is currency.
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "GrossWeight", Caption = "Gross Weight", DataType = LandevelDataTypes.Money.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "NetWeight", Caption = "Net Weight", DataType = LandevelDataTypes.Money.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "InvcFcurAmt", Caption = "Invc Fcur Amt", DataType = LandevelDataTypes.Money.ToString(), Position = dataSource.Count, Width = 100 });
            // InvcFcurCd is the only column typed TextMultiline.
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "InvcFcurCd", Caption = "Invc Fcur Cd", DataType = LandevelDataTypes.TextMultiline.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "InvcFcurExcrt", Caption = "Invc Fcur Excrt", DataType = LandevelDataTypes.Money.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "SupplierName", Caption = "Supplier Name", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "AgentName", Caption = "Agent Name", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 150 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "DeclarationRefNum", Caption = "Declaration RefNum", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });
            // AV and Net are hidden and typed Text. Net is the tax-inclusive total computed in the
            // query.
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "AV", Caption = "AV", DataType = LandevelDataTypes.Text.ToString(), IsHidden = true, Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "Net", Caption = "Net", DataType = LandevelDataTypes.Text.ToString(), IsHidden = true, Position = dataSource.Count, Width = 100 });
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "Narration", Caption = "Narration", DataType = LandevelDataTypes.Text.ToString(),  Position = dataSource.Count, Width = 100 });
            // UserName is filled per row by dbo.GetCreatedUserName on the voucher's TransId.
            dataSource.Add(new LandevelReportColumnsData { ColumnName = "UserName", Caption = "User Name", DataType = LandevelDataTypes.Text.ToString(), Position = dataSource.Count, Width = 100 });

            // The returned list holds 37 columns with Positions 0 to 36.
            return dataSource;
        }
    }
}
