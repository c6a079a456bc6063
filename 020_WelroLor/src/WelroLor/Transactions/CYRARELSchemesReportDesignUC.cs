/*
 * Builds the definition of a schemes report. ReportDesign packs a one-entry options list, a column
 * layout and a SQL query into a LandevelUserReportData. The query merges three selects over
 * vouchers joined to scheme headers, and each select adds one kind of scheme detail. Fields that a
 * kind lacks are filled with '' or 0 so the three selects line up in the union. Column entries are
 * matched to the query by ColumnName, which repeats the query's aliases, and their display order
 * follows the order of the Add calls.
 */
using GarbeVik.Models;
using CalroVio.Enums;
using System.Collections.Generic;
using System;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Has no fields, so each call builds fresh lists and a fresh query string, and calls can run
    /// in any order.
    /// </summary>
    public struct CYRARELSchemesReportDesignUC
    {
        public LandevelUserReportData ReportDesign()
        {
            LandevelUserReportData reportData = new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery()
            };

            return reportData;
        }


        /// <summary>
        /// Each select joins dbo.voucher to dbo.FISchemesHeader on TransId, then to one detail
        /// table (FISchemesBody, FISchemesBuy or FISchemesValueBased), filtered to MenuItemId 9989.
        /// Union all keeps every row, so a scheme yields one row per detail row. A header with two
        /// FISchemesBuy rows and one FISchemesValueBased row gives three report rows, and a header
        /// with no detail rows gives none. The final order by sorts the whole union by VS, then VN.
        /// </summary>
        private string GetQuery()
        {
            // Branch shows 'All' when BranchId is '1'. Otherwise dbo.SplitString splits
            // h.branchid, each piece goes through dbo.MstName, FOR XML PATH('') joins the results
            // as ',A,B', and STUFF drops the first character to give 'A,B'. Dates become text in
            // style 105, dd-mm-yyyy. SchemeType 1 reads 'Quantity Slab', 2 reads 'Buy' and any
            // other value 'Value Based'. The body select returns master names with quantities and
            // rates as 0, the buy select returns FISchemesBuy quantities and rates, and the
            // value-based select returns its value range, DiscRate and Disc.
            string query = $@"select v.TransId as TransId, v.VS,v.VN,dbo.VoucherSeriesNo(v.TransId) as VNo,
case when BranchId = '1' then 'All'else  STUFF((
        SELECT ',' + dbo.MstName(SplitValues.Name)
        FROM dbo.SplitString(h.branchid) AS SplitValues
        FOR XML PATH(''), TYPE
    ).value('.', 'NVARCHAR(MAX)'), 1, 1, '') end as Branch, 
h.SchemeName as SchemeName,
convert(varchar,h.FromDate,105) as FromDate,
convert(varchar,h.ToDate,105) as ToDate,
case when h.SchemeType=1 then'Quantity Slab' 
When h.SchemeType=2 then'Buy' else 'Value Based' end as SchemeType,
dbo.MstName(b.BuyProductGroupId) as BuyProductGroupId,
dbo.MstName(b.GetProductGroupId) as GetProductGroupId,
dbo.MstName(b.BuyProductId) as BuyProductId,
dbo.MstName(b.GetProductId) as GetProductId,
dbo.MstName(b.BuyBrandId) as BuyBrandId,
dbo.MstName(b.GetBrandId) as GetBrandId,
dbo.MstName(b.BuyCategoryId) as BuyCategoryId,
dbo.MstName(b.GetCategoryId) as GetCategoryId,
b.BuyBarcode as BuyBarcode,
b.GetBarcode as GetBarcode,
0 as FromQty,
0 as GetQty,
0 as DiscRate,
0 as Disc,
0 as FixedRate,
--b.FromQty as FromQty,
--b.GetQty as GetQty,
--b.DiscRate as DiscRate,
--b.Disc as Disc,
--b.FixedRate as FixedRate,
0 as FromValue,
0 as ToValue
from dbo.voucher v 
join dbo.FISchemesHeader h on v.TransId = h.TransId 
join dbo.FISchemesBody b on h.TransId = b.TransId
--join dbo.FISchemesBuy b on b.TransId = h.TransId
where MenuItemId =9989 

union all

select v.TransId as TransId, v.VS,v.VN,dbo.VoucherSeriesNo(v.TransId) as VNo,
case when BranchId = '1' then 'All'else  STUFF((
        SELECT ',' + dbo.MstName(SplitValues.Name)
        FROM dbo.SplitString(h.branchid) AS SplitValues
        FOR XML PATH(''), TYPE
    ).value('.', 'NVARCHAR(MAX)'), 1, 1, '') end as Branch, 
h.SchemeName as SchemeName,
convert(varchar,h.FromDate,105) as FromDate,
convert(varchar,h.ToDate,105) as ToDate,
case when h.SchemeType=1 then'Quantity Slab' 
When h.SchemeType=2 then'Buy' else 'Value Based' end as SchemeType,
'' as BuyProductGroupId,
'' as GetProductGroupId,
'' as BuyProductId,
'' as GetProductId,
'' as BuyBrandId,
'' as GetBrandId,
'' as BuyCategoryId,
'' as GetCategoryId,
'' as BuyBarcode,
'' as GetBarcode,
d.FromQty as FromQty,
d.GetQty as GetQty,
d.DiscRate as DiscRate,
d.Disc as Disc,
d.FixedRate as FixedRate,
0 as FromValue,
0 as ToValue
from dbo.voucher v 
join dbo.FISchemesHeader h on v.TransId = h.TransId 
join dbo.FISchemesBuy d on d.TransId = h.TransId
where MenuItemId =9989 

union all

select v.TransId as TransId, v.VS,v.VN,dbo.VoucherSeriesNo(v.TransId) as VNo,
case when BranchId = '1' then 'All'else  STUFF((
        SELECT ',' + dbo.MstName(SplitValues.Name)
        FROM dbo.SplitString(h.branchid) AS SplitValues
        FOR XML PATH(''), TYPE
    ).value('.', 'NVARCHAR(MAX)'), 1, 1, '') end as Branch, 
h.SchemeName as SchemeName,
convert(varchar,h.FromDate,105) as FromDate,
convert(varchar,h.ToDate,105) as ToDate,
case when h.SchemeType=1 then'Quantity Slab' 
When h.SchemeType=2 then'Buy' else 'Value Based' end as SchemeType,
'' as BuyProductGroupId,
'' as GetProductGroupId,
'' as BuyProductId,
'' as GetProductId,
'' as BuyBrandId,
'' as GetBrandId,
'' as BuyCategoryId,
'' as GetCategoryId,
'' as BuyBarcode,
'' as GetBarcode,
0 as FromQty,
0 as GetQty,
b.DiscRate as DiscRate,
b.Disc as Disc,
0 as FixedRate,
b.FromValue as FromValue,
b.ToValue as ToValue
from dbo.voucher v 
join dbo.FISchemesHeader h on v.TransId = h.TransId 
join dbo.FISchemesValueBased b on b.TransId = h.TransId
where MenuItemId =9989 
order by v.VS,v.VN";

            return query;
        }


        /// <summary>
        /// Holds a single entry: a column named View of type Button at position 0, with no caption
        /// or width.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            var list = new List<LandevelReportColumnsData>();
            list.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = "Button", Position = list.Count });
            return list;
        }


        /// <summary>
        /// Position is read from list.Count before each Add, so entries are numbered 0, 1, 2 in
        /// call order. VS gets 0, VN 1, VNo 2 and FixedRate 20, and inserting or moving an Add
        /// renumbers every entry after it. Each ColumnName has to equal an alias in GetQuery.
        /// Get-side query columns such as GetProductId have no entry here.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            var list = new List<LandevelReportColumnsData>();
            // VS and VN are hidden but stay in the layout, and the query sorts by them; VNo shows
            // the value from dbo.VoucherSeriesNo.
            list.Add(new LandevelReportColumnsData { ColumnName = "VS", Caption = "Transaction Name",DataType = LandevelDataTypes.String.ToString(),  Position = list.Count , Width = 60, IsHidden = true });
            list.Add(new LandevelReportColumnsData { ColumnName = "VN", Caption = "Date", DataType = LandevelDataTypes.String.ToString(),  Position = list.Count , Width = 60, IsHidden = true });
            list.Add(new LandevelReportColumnsData { ColumnName = "VNo", Caption = "Voucher No",DataType = LandevelDataTypes.String.ToString(),  Position = list.Count, Width = 100});
            // Hidden from view; the delete handler in CYRARELSchemesReportUC reads a TransId
            // column from the selected row.
            list.Add(new LandevelReportColumnsData { ColumnName = "TransId", Caption = "TransId",DataType = LandevelDataTypes.String.ToString(), IsHidden = true,  Position = list.Count, Width = 70});
            list.Add(new LandevelReportColumnsData { ColumnName = "Branch", Caption ="Branch",DataType = LandevelDataTypes.String.ToString(), Position = list.Count, Width = 120});
            list.Add(new LandevelReportColumnsData { ColumnName = "SchemeName", Caption = "Scheme Name",DataType = LandevelDataTypes.String.ToString(),  Position = list.Count, Width = 90});
            list.Add(new LandevelReportColumnsData { ColumnName = "FromDate", Caption = "From Date",DataType = LandevelDataTypes.String.ToString(),  Position = list.Count, Width = 90});
            list.Add(new LandevelReportColumnsData { ColumnName = "ToDate", Caption ="To Date", DataType = LandevelDataTypes.String.ToString(), Position = list.Count, Width = 90});
            list.Add(new LandevelReportColumnsData { ColumnName = "SchemeType", Caption = "Scheme Type",DataType = LandevelDataTypes.String.ToString(),  Position = list.Count, Width = 90});
            list.Add(new LandevelReportColumnsData { ColumnName = "BuyProductGroupId", Caption = "Buy Product Group", DataType = LandevelDataTypes.String.ToString(),  Position = list.Count, Width = 100 });
            list.Add(new LandevelReportColumnsData { ColumnName = "BuyProductId", Caption ="Buy Product", DataType = LandevelDataTypes.String.ToString() , Position = list.Count, Width = 100});
            list.Add(new LandevelReportColumnsData { ColumnName = "BuyBrandId", Caption = "Buy Brand",DataType = LandevelDataTypes.String.ToString(),  Position = list.Count, Width = 100});
            list.Add(new LandevelReportColumnsData { ColumnName = "BuyCategoryId", Caption = "Buy Category", DataType = LandevelDataTypes.String.ToString(),  Position = list.Count, Width = 100});
            list.Add(new LandevelReportColumnsData { ColumnName = "BuyBarcode", Caption = "Buy Barcode", DataType = LandevelDataTypes.String.ToString(), Position = list.Count, Width = 100 });
            // Quantities use Qty and money fields Amount, except DiscRate and FixedRate, which use
            // Amt. Rows of other scheme kinds carry 0 here from the query rather than empty text.
            list.Add(new LandevelReportColumnsData { ColumnName = "FromQty", Caption = "From Qty",DataType = LandevelDataTypes.Qty.ToString(), Position = list.Count , Width = 80});
            list.Add(new LandevelReportColumnsData { ColumnName = "GetQty", Caption ="GetQty", DataType = LandevelDataTypes.Qty.ToString() , Position = list.Count, Width = 80});
            list.Add(new LandevelReportColumnsData { ColumnName = "FromValue", Caption = "From Value", DataType = LandevelDataTypes.Amount.ToString(), Position = list.Count, Width = 80});
            list.Add(new LandevelReportColumnsData { ColumnName = "ToValue", Caption = "To Value",DataType = LandevelDataTypes.Amount.ToString(),  Position = list.Count ,Width = 80});
            list.Add(new LandevelReportColumnsData { ColumnName = "DiscRate", Caption = "Disc Rate",DataType = LandevelDataTypes.Amt.ToString(), Position = list.Count , Width = 80});
            list.Add(new LandevelReportColumnsData { ColumnName = "Disc", Caption = "Disc",DataType = LandevelDataTypes.Amount.ToString(),  Position = list.Count, Width = 80});
            list.Add(new LandevelReportColumnsData { ColumnName = "FixedRate", Caption = "Fixed Rate",  DataType = LandevelDataTypes.Amt.ToString() , Position = list.Count, Width = 80});

            return list;

        }
    }
}
