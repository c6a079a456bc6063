/*
 * Builds the layout for the ad hoc sales report, returned by ReportDesign as one
 * LandevelUserReportData. The layout has two parts: header options (a date range, From and To
 * dates, a checkbox and three image buttons) and the grid columns. ReportDesign calls
 * GetReportOptionsList and then GetReportColumnsList. Each builds a new list and sets every
 * entry's Position to the list's count just before the add, so positions follow insertion order.
 * The option names View, Delete and DeletePlusShortage are the keys
 * AdhocSalesUC.HeaderButtonProcess switches on. The hidden TransId, VN and VS columns are cells
 * that its removal methods read from ticked rows.
 */
using System;
using System.Collections.Generic;
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik.Models;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Holds no data besides _menuItemId, and each call builds new lists, so every caller gets its
    /// own layout.
    /// </summary>
    public struct AdhocSalesDesign
    {
        /// <summary>
        /// Written by ReportDesign with the menu item it is given. Because this is a struct, the
        /// write changes only the instance the call runs on.
        /// </summary>
        int _menuItemId;

        /// <summary>
        /// Returns a new object each call, with UseSP set to 1 and the options list built before
        /// the columns list.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            LandevelUserReportData frp = new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1
            };
            return frp;
        }

        /// <summary>
        /// The positions come out as DateRange -1, FromDate 1, ToDate 2, SCB 3, View 4, Delete 5,
        /// DeletePlusShortage 6. No option takes position 0, because DateRange is added first with
        /// a fixed -1 and the count is already 1 when FromDate is added.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> optionsList = new List<LandevelReportColumnsData>();
            TransColumnPropertiesData tcpd = new TransColumnPropertiesData();

            // The only option with a fixed position. It is tied through MstType to the DateRange
            // group, whose enum value is converted to a long Id.
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "DateRange",
                DataType = LandevelDataTypes.TDateEditComboView.ToString(),
                Position = -1,
                Width = 150,
                MstType = new ReportCMD
                {
                    Id = Convert.ToInt64(MstTypeGroups.DateRange),
                }
            });
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "FromDate",
                DataType = LandevelDataTypes.TDateEdit.ToString(),
                Position = optionsList.Count
            });
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "ToDate",
                DataType = LandevelDataTypes.TDateEdit.ToString(),
                Position = optionsList.Count
            });
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "SCB",
                DataType = LandevelDataTypes.CheckBox.ToString(),
                Width = 40,
                Position = optionsList.Count,
            });
            // View makes the screen set the report's SPName to spSCBCheckandUncheck before the
            // base handler runs.
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "View",
                DataType = LandevelDataTypes.ImageButton.ToString(),
                Position = optionsList.Count
            });
            // Delete and DeletePlusShortage must keep these ColumnName values, since the screen
            // dispatches on them. The captions Adhoc and Adhoc+Shortage are only what the user
            // sees.
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Delete",
                Caption = "Adhoc",
                DataType = LandevelDataTypes.ImageButton.ToString(),
                Width = 100,
                Position = optionsList.Count
            });
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "DeletePlusShortage",
                Caption = "Adhoc+Shortage",
                DataType = LandevelDataTypes.ImageButton.ToString(),
                Width = 150,
                Position = optionsList.Count
            });
            return optionsList;
        }

        /// <summary>
        /// The positions run from 0 to 11 in insertion order: TransId 0, Selector 1, VoucherDate 2,
        /// VoucherNo 3, VN 4, VS 5, RefBillNo 6, Narration 7, BillAmt 8, CreatedDate 9, CreatedTime
        /// 10, CreatedUser 11. Inserting a column shifts every later position by one.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> columnList = new List<LandevelReportColumnsData>();

            // Hidden but kept in each row, so the removal methods can read the transaction id of a
            // ticked row.
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.TransId.ToString(),
                IsHidden = true,
                DataType = LandevelDataTypes.TText.ToString(),
                Caption = "TransId",
                Position = columnList.Count,
                Width = 120,
            });
            // An editable checkbox. The removal methods pick rows whose Selector cell equals boxed
            // true, so this must stay a boolean column.
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.Selector.ToString(),
                DataType = LandevelDataTypes.CheckBox.ToString(),
                Caption = "Select",
                ReadOnly = false,
                Position = columnList.Count,
                Width = 120,
            });
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.VoucherDate.ToString(),
                DataType = LandevelDataTypes.TText.ToString(),
                Caption = "Date",
                Position = columnList.Count,
                Width = 120,
            });
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.VoucherNo.ToString(),
                DataType = LandevelDataTypes.TText.ToString(),
                Caption = "Voucher No",
                Position = columnList.Count,
                Width = 120,
            });
            // VN and VS are hidden. The removal methods copy VN (converted to int) into VNo and VS
            // into VS of the data passed to removal.
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = "VN",
                DataType = LandevelDataTypes.TNumeric.ToString(),
                Caption = "VS",
                IsHidden = true,
                Position = columnList.Count,
                Width = 120,
            });
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = "VS",
                DataType = LandevelDataTypes.TText.ToString(),
                Caption = "VNo",
                IsHidden = true,
                Position = columnList.Count,
                Width = 120
            });
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.RefBillNo.ToString(),
                DataType = LandevelDataTypes.TText.ToString(),
                Caption = "Ref Bill No",
                Position = columnList.Count,
                Width = 120,
            });
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.Narration.ToString(),
                DataType = LandevelDataTypes.TText.ToString(),
                Caption = "Remarks",
                Position = columnList.Count,
                Width = 120,
            });
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.BillAmt.ToString(),
                DataType = LandevelDataTypes.TAmount.ToString(),
                Caption = "Bill Value",
                Position = columnList.Count,
                Width = 120,
            });
            // The created date, time and user columns are hidden and end the list at positions 9
            // to 11.
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = "CreatedDate",
                DataType = LandevelDataTypes.TText.ToString(),
                Caption = "Created Date",
                Position = columnList.Count,
                Width = 120,
                IsHidden = true
            });

            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = "CreatedTime",
                DataType = LandevelDataTypes.TText.ToString(),
                Caption = "Created Time",
                Position = columnList.Count,
                Width = 120,
                IsHidden = true
            });

            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = "CreatedUser",
                DataType = LandevelDataTypes.TText.ToString(),
                Caption = "Created User",
                Position = columnList.Count,
                Width = 120,
                IsHidden = true
            });
            return columnList;
        }

    }
}
