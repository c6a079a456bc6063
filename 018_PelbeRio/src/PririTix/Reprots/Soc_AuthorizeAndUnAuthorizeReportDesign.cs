/*
 * Describes a voucher report whose data comes from a stored procedure. ReportDesign combines two
 * lists: option controls with from and to date pickers plus View and Delete buttons, and grid
 * columns running from a select checkbox to status. Every entry takes its Position from the list's
 * count just before it is added, so positions run 0, 1, 2 and so on in the order of the Add calls.
 * Reordering those calls reorders the controls and columns. Setting UseSP to 1 together with
 * SPName tells the report data which procedure to use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarbeVik.Models;
using CalroVio;

namespace PririTix.Reprots
{
    public struct Soc_AuthorizeAndUnAuthorizeReportDesign
    {
        /// <summary>
        /// Set by ReportDesign. Because this is a struct, the stored value belongs only to the
        /// instance the method was called on.
        /// </summary>
        int _menuItemId;
        /// <summary>
        /// Builds new option and column lists on every call, so each report data object gets its
        /// own lists.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;

            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),

                UseSP = 1,
                SPName = Enums.SPName.SP_AuthorizedAndUnAuthorizedVouchers.ToString(),
            };
        }

        /// <summary>
        /// Positions here come out as 0 for From Date, 1 for To Date, 2 for View and 3 for Delete.
        /// </summary>
        public System.Collections.Generic.List<LandevelReportColumnsData> GetReportOptionsList()
        {
            var optionsList = new System.Collections.Generic.List<LandevelReportColumnsData>();

            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = Enums.FCols.FDate.ToString(),
                Caption = "From Date",
                DataType = Enums.LandevelDataTypes.FDateTime.ToString(),
                Position = optionsList.Count,
            });

            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = Enums.FCols.ToDate.ToString(),
                Caption = "To Date",
                DataType = Enums.LandevelDataTypes.FDateTime.ToString(),
                Position = optionsList.Count,
            });

            // View and Delete use the literal "Button" instead of an enum value and have no
            // caption.
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "View",
                DataType = "Button",
                Position = optionsList.Count,
            });

            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Delete",
                DataType = "Button",
                Position = optionsList.Count,
            });

            return optionsList;
        }
        /// <summary>
        /// Grid columns of the report. The hidden ones (Time, AuthorizedDate, AuthorizedTime) still
        /// take a position, so the visible columns keep their count-based order.
        /// </summary>
        public System.Collections.Generic.List<LandevelReportColumnsData> GetReportColumnsList()
        {
            var columnsList = new System.Collections.Generic.List<LandevelReportColumnsData>();

            // Select is the only column set with ReadOnly false, so users can tick rows in the
            // grid.
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = Enums.FCols.Selected.ToString(),
                DataType = Enums.FDataTypes.Boolean.ToString(),
                Caption ="Select",
                Position = columnsList.Count,
                ReadOnly = false,
                Width = 120,
            });

            // Date is typed as a string column, not a date column, so it shows the text as it
            // comes.
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = Enums.FCols.Date.ToString(),
                Caption = "Date",
                DataType = Enums.LandevelDataTypes.FString.ToString(),
                Position = columnsList.Count,
                Width = 100
            });

            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = Enums.FCols.Time.ToString(),
                Caption = "Time",
                DataType = Enums.LandevelDataTypes.FString.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });

            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "VNo",
                Caption ="Voucher No",
                DataType = Enums.LandevelDataTypes.FString.ToString(),
                Position = columnsList.Count,
                Width = 100
            });

            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Party",
                Caption="Party",
                DataType = Enums.LandevelDataTypes.FString.ToString(),
                Position = columnsList.Count,
                Width = 120
            });

            // Amount is the only decimal column and the only one with TotalSum set, so it is the
            // one column totalled.
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Amount",
                Caption ="Value/Qty",
                DataType = Enums.LandevelDataTypes.FDecimal.ToString(),
                Position = columnsList.Count,
                Width = 80,
                TotalSum = true
            });

            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "UserName",
                Caption ="User Name",
                DataType = Enums.LandevelDataTypes.FString.ToString(),
                Position = columnsList.Count,
                Width = 100
            });

            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "AuthorizedUserName",
                Caption="Authorized User Name",
                DataType = Enums.LandevelDataTypes.FString.ToString(),
                Position = columnsList.Count,
                Width = 140
            });

            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "AuthorizedDate",
                Caption="Authorized Date",
                DataType = Enums.LandevelDataTypes.FString.ToString(),
                Position = columnsList.Count,
                Width = 120,
                IsHidden = true
            });

            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "AuthorizedTime",
                Caption="Authorized Time",
                DataType = Enums.LandevelDataTypes.FString.ToString(),
                Position = columnsList.Count,
                Width = 120,
                IsHidden = true
            });

            // Remarks has no Caption, unlike the columns around it.
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Remarks",
                DataType = Enums.LandevelDataTypes.FString.ToString(),
                Position = columnsList.Count,
                Width = 100
            });

            // Status is the last column, at position 11.
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Status",
                Caption="Status",
                DataType = Enums.LandevelDataTypes.FString.ToString(),
                Position = columnsList.Count,
                Width = 100
            });

            return columnsList;
        }
    }
}
