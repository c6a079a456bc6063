/*
 * Lists active FMCG scheme vouchers in a dynamic report and lets the user inactivate a scheme from
 * a context menu. FMCGSchemesReportDesignUC.ReportDesign bundles the SQL text, a single "View"
 * button option and eighteen display columns into one LandevelUserReportData. FMCGSchemesReportUC
 * shows the report through its DynamicUserReports base. DeleteScheme_Click reads TransId from the
 * DataRowView held in _contextMenu.Tag, sets that voucher's Status to 3 and reruns the report.
 * Because the query selects only Status 0 vouchers, the inactivated scheme drops out of the
 * refreshed list.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace BrasaVio.Transactions
{
    public  class FMCGSchemesReportUC:DynamicUserReports
    {
        /// <summary>
        /// DeleteScheme_Click acts only when this menu's Tag holds the DataRowView of the chosen
        /// report row.
        /// </summary>
        public CustomContextMenu _contextMenu;
        public FMCGSchemesReportUC(int menuItemId, LandevelUserReportData reportData) : base(menuItemId, reportData, true, null) {
            _contextMenu = new CustomContextMenu();
        }
        /// <summary>
        /// Any failed step ends silently: a "No" answer, a sender that is not a MenuItem, a Tag
        /// that is not a DataRowView, or a TransId that does not parse as a long. Only the database
        /// result produces a message.
        /// </summary>
        public void DeleteScheme_Click(object sender, RoutedEventArgs e)
        {
            var res = _msgh.MessageBox(MessageType.Confirmational, "Are you sure want to Inactive the Scheme ? \n Once inactivated, you will not be able to activate it..", "Yes", "No");
            if (res) { 
                if (sender is MenuItem && _contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
                {
                    var dro = (DataRowView)_contextMenu.Tag;
                    if (dro != null)
                    {
                        long id;
                        // A TransId cell of "1045" parses to 1045. Text that is not a whole number
                        // fails TryParse, and nothing is updated.
                        if (long.TryParse(dro.Row["TransId"].ToString(), out id))
                        {
                            // With id 1045 the text becomes "Update dbo.Voucher Set Status = 3
                            // where TransId = 1045". The report query keeps only v.Status = 0, so
                            // the row leaves the list.
                            string query = "Update dbo.Voucher Set Status = 3 where TransId = " + id;
                            var res1 = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
                            // An empty result means success; on failure a warning is shown and
                            // the report is not refreshed.
                            if (string.IsNullOrEmpty(res1))
                            {
                                _msgh.MessageBox(MessageType.Confirmational, "Scheme Inactivated successfully.");
                                // Rerunning the report drops the inactivated voucher because the
                                // query filters on Status 0.
                                this.ViewReport();
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Warning, "Scheme could not be inactivated: " + res1);
                            }
                        }
                    }
                }
            }
        }
       /// <summary>
       /// Adds nothing to the base handling; header buttons behave exactly as in
       /// DynamicUserReports.
       /// </summary>
       public override void HeaderButtonProcess(object sender, RoutedEventArgs e,LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }
    
    }
   public struct FMCGSchemesReportDesignUC
    {
        /// <summary>
        /// Combines the query, options and columns built below into one report definition.
        /// </summary>
        public LandevelUserReportData ReportDesign()
        {
            return new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery()
            };
        }

        /// <summary>
        /// Header and body are joined on TransId, so a scheme with several buy lines shows one row
        /// per line. For Branch, Customer and Category, a stored value of '1' shows 'All'.
        /// Otherwise the value is split with dbo.SplitString, each part is mapped through
        /// dbo.MstName, and the names are joined with commas via FOR XML PATH. STUFF then removes
        /// the leading comma, so ",A,B" becomes "A,B". Style 105 formats dates as dd-mm-yyyy. Rows
        /// are limited to menu item 9971 with Status 0, ordered by VS then VN.
        /// </summary>
        private string GetQuery()
        {
            return
             "select v.TransId as TransId, v.VS,v.VN,dbo.VoucherSeriesNo(v.TransId) as VNo,\r\n" +
             "case when h.BranchId = '1' then 'All'else  STUFF((\r\n        SELECT ',' + dbo.MstName(SplitValues.Name)\r\n        FROM dbo.SplitString(h.BranchId) AS SplitValues\r\n        FOR XML PATH(''), TYPE\r\n    ).value('.', 'NVARCHAR(MAX)'), 1, 1, '') end as Branch, \r\n" +
             "case when h.CustomerId = '1' then 'All'else  STUFF((\r\n        SELECT ',' + dbo.MstName(SplitValues.Name)\r\n        FROM dbo.SplitString(h.CustomerId) AS SplitValues\r\n        FOR XML PATH(''), TYPE\r\n    ).value('.', 'NVARCHAR(MAX)'), 1, 1, '') end as Customer, \r\n" +
             "case when h.CategoryId = '1' then 'All'else  STUFF((\r\n        SELECT ',' + dbo.MstName(SplitValues.Name)\r\n        FROM dbo.SplitString(h.CategoryId) AS SplitValues\r\n        FOR XML PATH(''), TYPE\r\n    ).value('.', 'NVARCHAR(MAX)'), 1, 1, '') end as Category, \r\n" +
             "h.SchemeName as SchemeName,\r\n" +
             "convert(varchar,h.FromDate,105) as FromDate,\r\n" +
             "convert(varchar,h.ToDate,105) as ToDate,\r\n" +
             "DBO.MstName(h.SchemeType) as SchemeType,\r\n" +
             "dbo.MstName(b.BuyProductId) as BuyProductId,\r\n" +
             "dbo.MstName(b.BuyBrandId) as BuyBrandId,\r\n" +
             "b.Qty as Qty,\r\n" +
             "b.Gross as Gross,\r\n" +
             "b.DiscRate as DiscRate,\r\n" +
             "b.Disc as Disc,\r\n" +
             "b.FreeQty as FreeQty\r\n" +
             "from dbo.voucher v \r\n" +
             "join dbo.FI_Trans_FMCG_SchemesHeader h on v.TransId = h.TransId \r\n" +
             "join dbo.FI_Trans_FMCG_SchemesBody b on h.TransId = b.TransId\r\n" +
             "where MenuItemId =9971 and v.Status = 0\r\n" +
             "order by v.VS,v.VN";
        }

        /// <summary>
        /// A single "View" button column at position 0 is the report's only option.
        /// </summary>
        public System.Collections.Generic.List<LandevelReportColumnsData> GetReportOptionsList()
        {
            var roData = new System.Collections.Generic.List<LandevelReportColumnsData>();
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "View",
                DataType = LandevelReportDataTypes.Button.ToString(),
                Position = roData.Count,
            });
            return roData;
        }
        /// <summary>
        /// Position is read from roData.Count before each Add, so each column gets its zero-based
        /// insertion index: VS 0, VN 1, VNo 2, and so on up to Category 17. Every ColumnName
        /// matches a column alias in GetQuery.
        /// </summary>
        public System.Collections.Generic.List<LandevelReportColumnsData> GetReportColumnsList()
        {
            var roData = new System.Collections.Generic.List<LandevelReportColumnsData>();
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VS",
                Caption = "Transaction Name",
                DataType = LandevelDataTypes.VarChar.ToString(),
                Position = roData.Count,
                Width = 60,
                IsHidden = true,
            });
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VN",
                Caption = "Date",
                DataType = LandevelDataTypes.VarChar.ToString(),
                Position = roData.Count,
                Width = 60,
                IsHidden = true,
            });
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VNo",
                Caption = "Voucher No",
                DataType = LandevelDataTypes.VarChar.ToString(),
                Position = roData.Count,
                Width = 100,
            });
            // Kept in the column list but hidden, like VS and VN.
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "TransId",
                Caption = "TransId",
                DataType = LandevelDataTypes.VarChar.ToString(),
                IsHidden = true,
                Position = roData.Count,
                Width=70,
            });
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Branch",
                Caption = "Branch",
                DataType = LandevelDataTypes.VarChar.ToString(),
                Position = roData.Count,
                Width=120,
            });
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "SchemeName",
                Caption = "Scheme Name",
                DataType = LandevelDataTypes.VarChar.ToString(),
                Position = roData.Count,
                Width=90,
            });
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "FromDate",
                Caption = "From Date",
                DataType = LandevelDataTypes.VarChar.ToString(),
                Position = roData.Count,
                Width=90,
            });
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "ToDate",
                Caption = "To Date",
                DataType = LandevelDataTypes.VarChar.ToString(),
                Position = roData.Count,
                Width=90,
            });
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "SchemeType",
                Caption = "Scheme Type",
                DataType = LandevelDataTypes.VarChar.ToString(),
                Position = roData.Count,
                Width=90,
            });
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "BuyProductId",
                Caption = "Buy Product",
                DataType = LandevelDataTypes.VarChar.ToString(),
                Position = roData.Count,
                Width=100,
            });
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "BuyBrandId",
                Caption = "Buy Brand",
                DataType = LandevelDataTypes.VarChar.ToString(),
                Position = roData.Count,
                Width=100,
            });
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Qty",
                Caption = "Qty",
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = roData.Count,
                Width=80
            });
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Gross",
                Caption = "Gross Value",
                DataType = LandevelDataTypes.Money.ToString(),
                Position = roData.Count,
                Width=80
            });
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "DiscRate",
                Caption = "Disc Rate",
                DataType = LandevelDataTypes.Percentage.ToString(),
                Position = roData.Count,
                Width=80
            });
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Disc",
                Caption = "Disc",
                DataType = LandevelDataTypes.Money.ToString(),
                Position = roData.Count,
                Width=80
            });
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "FreeQty",
                Caption = "Free Qty",
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = roData.Count,
                Width=80
            });
            // Customer and Category take positions 16 and 17 from list order, although the SELECT
            // returns them right after Branch.
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Customer",
                Caption = "Customer",
                DataType = LandevelDataTypes.VarChar.ToString(),
                Position = roData.Count,
                Width=120,
            });
            roData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Category",
                Caption = "Cust Category",
                DataType = LandevelDataTypes.VarChar.ToString(),
                Position = roData.Count,
                Width=120,
            });
            return roData;
        }
    }
}
