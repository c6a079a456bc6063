/*
 * Builds the report definition for a stock ledger report. Nothing is defined as a query; the
 * report reads its data from the stored procedure named by CYRARELQueriesSP.SP_STOCK_ON_HAND, with
 * UseSP set to 1. The definition has two lists: filter options (from date, to date, branch,
 * product and a View button) and result columns (voucher details, branch, party, product
 * attributes, and received and issued quantities and values). In both lists each entry's Position
 * is its index, taken from the list's Count just before it is added, so the order of the Add calls
 * sets the order of options and columns.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;

namespace WelroLor.Transactions
{
    /// <summary>
    /// A struct holding only the menu item id passed to ReportDesign; that id is not used elsewhere
    /// in the shown members.
    /// </summary>
    public struct StockLedgerReportDesign
    {
        private int _menuItemId;

        /// <summary>
        /// Returns a new LandevelUserReportData on every call, with freshly built option and column
        /// lists, so callers can change the result without affecting the next call.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = CYRARELQueriesSP.SP_STOCK_ON_HAND.ToString()
            };
        }

        private string GetQuery()
        {
            return string.Empty;
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            // Positions run 0 to 4 here: FromDate 0, ToDate 1, Branch 2, Product 3, View 4.
            // Inserting a new option shifts every later Position by one.
            List<LandevelReportColumnsData> reportOptionsList = new List<LandevelReportColumnsData>();
            reportOptionsList.Add(new LandevelReportColumnsData {
                    ColumnName=FCols.FromDate.ToString(),
                    Caption="FromDate",
                    DataType = LandevelDataTypes.Date.ToString(),
                    Position = reportOptionsList.Count
                });
            reportOptionsList.Add(new LandevelReportColumnsData {
                    ColumnName=FCols.ToDate.ToString(),
                    Caption="ToDate",
                    DataType = LandevelDataTypes.Date.ToString(),
                    Position = reportOptionsList.Count
                });
            // Branch is the only option with MultiSelection set to 1. Product is also Multioption
            // but leaves MultiSelection at its default.
            reportOptionsList.Add(new LandevelReportColumnsData {
                    ColumnName=FCols.Branch.ToString(),
                    Caption="Branch",
                    DataType = LandevelDataTypes.Multioption.ToString(),
                    MultiSelection = 1,
                    Position = reportOptionsList.Count,
                    MstType = new ReportCMD{Id = Convert.ToInt64(MstTypeId.BRANCH)}
                });
            reportOptionsList.Add(new LandevelReportColumnsData {
                    ColumnName=FCols.Product.ToString(),
                    Caption="Product",
                    DataType = LandevelDataTypes.Multioption.ToString(),
                    Position = reportOptionsList.Count,
                    MstType = new ReportCMD{Id = Convert.ToInt64(MstTypeId.PRODUCT)}
                });
            // The View button option is named "View", the same name
            // CYRARELStockLedgerReportUC.HeaderButtonProcess checks for. It has no caption and
            // uses the literal data type "Button" rather than a LandevelDataTypes value.
            reportOptionsList.Add(new LandevelReportColumnsData {
                    ColumnName="View",
                    DataType = "Button",
                    Position = reportOptionsList.Count
                });

            return reportOptionsList;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            // The 19 columns take Positions 0 to 18 in the order added, from Date at 0 to
            // IssuedValue at 18. Eleven are hidden (IsHidden true), leaving eight visible: Date,
            // Voucher No, Branch, Party, Colour, Size, ReceivedQty and IssuedQty.
            List<LandevelReportColumnsData> reportColumnsList = new List<LandevelReportColumnsData>();
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName=FCols.Date.ToString(),
                    Caption="Date",
                    DataType =  LandevelDataTypes.Text.ToString(),
                    Position = reportColumnsList.Count,
                    Width = 100
                });
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName=FCols.VoucherNo.ToString(),
                    Caption="Voucher No",
                    DataType =  LandevelDataTypes.Text.ToString(),
                    Position = reportColumnsList.Count,
                    Width = 100
                });
            // Branch, Location, Bin and Party use literal column names instead of FCols members,
            // so they must match the stored procedure's column names exactly.
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName="BranchId",
                    Caption="Branch",
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = reportColumnsList.Count,
                    Width = 100
                });
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName="LocationId",
                    Caption="Location",
                    DataType =   LandevelDataTypes.Text.ToString(),
                    IsHidden = true,
                    Position = reportColumnsList.Count,
                    Width = 100
                });
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName="BinId",
                    Caption="Bin",
                    DataType =   LandevelDataTypes.Text.ToString(),
                    IsHidden = true,
                    Position = reportColumnsList.Count,
                    Width = 100
                });
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName="Party",
                    Caption="Party",
                    DataType =  LandevelDataTypes.Text.ToString(),
                    Position = reportColumnsList.Count,
                    Width = 120
                });
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName=FCols.Brand.ToString(),
                    Caption="Brand",
                    DataType =  LandevelDataTypes.Text.ToString(),
                    IsHidden = true,
                    Position = reportColumnsList.Count,
                    Width = 100
                });
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName=FCols.Category.ToString(),
                    Caption="Category",
                    DataType =  LandevelDataTypes.Text.ToString(),
                    IsHidden = true,
                    Position = reportColumnsList.Count,
                    Width = 100
                });
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName=FCols.SubCategory.ToString(),
                    Caption="Sub Category",
                    DataType =  LandevelDataTypes.Text.ToString(),
                    IsHidden = true,
                    Position = reportColumnsList.Count,
                    Width = 100
                });
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName=FCols.Colour.ToString(),
                    Caption="Colour",
                    DataType =  LandevelDataTypes.Text.ToString(),
                    Position = reportColumnsList.Count,
                    Width = 100
                });
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName=FCols.Size.ToString(),
                    Caption="Size",
                    DataType =  LandevelDataTypes.Text.ToString(),
                    Position = reportColumnsList.Count,
                    Width = 100
                });
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName=FCols.PartNo.ToString(),
                    Caption="Part No",
                    DataType =  LandevelDataTypes.Text.ToString(),
                    IsHidden = true,
                    Position = reportColumnsList.Count,
                    Width = 100
                });
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName=FCols.DesignNo.ToString(),
                    Caption="Design No",
                    DataType =  LandevelDataTypes.Text.ToString(),
                    IsHidden = true,
                    Position = reportColumnsList.Count,
                    Width = 100
                });
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName=FCols.StyleNo.ToString(),
                    Caption="Style No",
                    DataType =  LandevelDataTypes.Text.ToString(),
                    IsHidden = true,
                    Position = reportColumnsList.Count,
                    Width = 100
                });
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName=FCols.Type.ToString(),
                    Caption="Type",
                    IsHidden = true,
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = reportColumnsList.Count,
                    Width = 100
                });
            // Quantity columns use the Decimal type and carry TotalSum, so only ReceivedQty and
            // IssuedQty show totals. The value columns use Decimal2 and stay hidden. None of these
            // four columns sets a Caption.
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName="ReceivedQty",
                    DataType =  LandevelDataTypes.Decimal.ToString(),
                    Position = reportColumnsList.Count,
                    Width = 80,
                    TotalSum = true
                });
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName="ReceivedValue",
                    DataType =  LandevelDataTypes.Decimal2.ToString(),
                    IsHidden = true,
                    Position = reportColumnsList.Count,
                    Width = 100
                });
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName="IssuedQty",
                    DataType =  LandevelDataTypes.Decimal.ToString(),
                    Position = reportColumnsList.Count,
                    Width = 80,
                    TotalSum = true
                });
            reportColumnsList.Add(new LandevelReportColumnsData {
                    ColumnName="IssuedValue",
                    DataType =  LandevelDataTypes.Decimal2.ToString(),
                    IsHidden = true,
                    Position = reportColumnsList.Count,
                    Width = 100
                });

            return reportColumnsList;
        }
    }
}
