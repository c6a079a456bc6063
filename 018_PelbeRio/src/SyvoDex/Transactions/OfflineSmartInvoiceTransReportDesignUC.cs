/*
 * Builds the definition of a report that lists offline transactions and lets the user upload them.
 * ReportDesign puts three parts into one LandevelUserReportData: the SQL query, the option inputs
 * and buttons shown above the grid, and the grid columns. The query holds the placeholders
 * '@@#FromDate@@#' and '@@#ToDate@@#', whose names match the FromDate and ToDate option columns.
 * Each grid column's ColumnName matches an alias the query selects, except the Upload button
 * column.
 */
using System;
using System.Collections.Generic;
using CalroVio.Enums;
using GarbeVik.Models;
using FI_SessionLib.Constants;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// The struct has no fields, so every call builds fresh lists and a fresh query string.
    /// </summary>
    public struct OfflineSmartInvoiceTransReportDesignUC
    {
        /// <summary>
        /// The query is built again on each call, so it uses whatever branch the login session
        /// holds at that moment.
        /// </summary>
        public LandevelUserReportData ReportDesign()
        {
            LandevelUserReportData data = new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery(),
            };
            return data;            
        }
        /// <summary>
        /// Returns only rows with IsZRASmartInvoice = 0 and voucher Status = 0. The left join keeps
        /// parties that have no MstRegistrationInfo row, and their PartyTIN comes back null. The
        /// branch is the first entry of LoginUserSession._userRequiredBranchesList, joined straight
        /// into the text, so an empty list throws ArgumentOutOfRangeException. Date uses CONVERT
        /// style 105 (dd-mm-yyyy), so the column holds text, but the ordering uses the raw h.Date.
        /// </summary>
        private string GetQuery()
        {
            return @"select a.TransId as TransId, v.MenuItemId as MenuItemId, 
dbo.MenuItemName(v.MenuItemId) as MenuItemName, 
dbo.VoucherSeriesNo(a.TransId) as VoucherNo,
v.VS as VS,v.VN as VN,dbo.MstName(h.BranchId) as Branch,
CONVERT(VARCHAR(10), h.Date, 105) as Date,
dbo.MstName(v.UserId) as UserName,dbo.MstName(h.AccountId) as Party,
p.TIN as PartyTIN
from dbo.FI_Trans_ZRASmartInvoice a 
join dbo.FHeader h on a.TransId=h.TransId
join dbo.Voucher v on a.TransId = v.TransId
left join dbo.MstRegistrationInfo p on h.AccountId = p.MstId
where a.IsZRASmartInvoice = 0 and v.Status = 0
and h.BranchId = '" + LoginUserSession._userRequiredBranchesList[0].BranchId.ToString() + @"'
and h.Date between '@@#FromDate@@#' and '@@#ToDate@@#'
order by h.Date";          
        }
        /// <summary>
        /// Position is read from optionsList.Count before each Add, so the options get 0, 1, 2 and
        /// 3 in the order they are added. Reordering the Add calls changes their positions.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> optionsList = new List<LandevelReportColumnsData>();
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "FromDate",
                Caption = "From Date",
                DataType = "Date",
                Position = optionsList.Count,
            });
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "ToDate",
                Caption = "To Date",
                DataType = "Date",
                Position = optionsList.Count,
            });
            // This is the only option with an explicit Width, which gives its longer caption room.
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "View",
                Caption = "Get Offline Transactions",
                DataType = "Button",
                Width = 150,
                Position = optionsList.Count,
            }); 
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "HUpload",
                Caption = "Upload",
                DataType = "Button",
                Position = optionsList.Count,
            });
            return optionsList;
        }
        /// <summary>
        /// Each ColumnName must match an alias in GetQuery. Position comes from columnsList.Count,
        /// so the display order is the order of the Add calls: Date gets 0 and Upload gets 11.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> columnsList = new List<LandevelReportColumnsData>();
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Date",
                Caption = "Date",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnsList.Count,
                Width = 100,
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "MenuItemName",
                Caption = "Transaction Name",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnsList.Count,
                Width = 150,
            });            
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VoucherNo",
                Caption = "Voucher No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnsList.Count,
                Width = 100,
            });            
            // Branch sets no Caption, unlike the visible columns around it.
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Branch",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnsList.Count,
                Width = 120,
            });
            // TransId, MenuItemId, VS and VN are hidden. The query still returns them, so each row
            // carries its identifiers alongside the visible fields.
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "TransId",
                DataType = LandevelDataTypes.String.ToString(),
                IsHidden = true,
                Position = columnsList.Count,
                Width = 100,
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "MenuItemId",
                DataType = LandevelDataTypes.Integer.ToString(),
                IsHidden = true,
                Position = columnsList.Count,
                Width = 100,
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VS",
                DataType = LandevelDataTypes.String.ToString(),
                IsHidden = true,
                Position = columnsList.Count,
                Width = 100,
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VN",
                DataType = LandevelDataTypes.Integer.ToString(),
                IsHidden = true,
                Position = columnsList.Count,
                Width = 100,
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Party",
                Caption = "Party",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnsList.Count,
                Width = 200,
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "PartyTIN",
                Caption = "Party TIN",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnsList.Count,
                Width = 120,
            });
            // UserName is hidden even though it has a caption.
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "UserName",
                Caption = "User Name",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnsList.Count,
                IsHidden = true,
                Width = 100,
            });
            // The query has no Upload alias. This column's DataType is "Button", so each row shows
            // a button rather than a field value.
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Upload",
                Caption = "Upload",
                DataType = "Button",
                Position = columnsList.Count,
                Width = 100,
            });
            return columnsList;
        }
    }    
}
