/*
 * Builds the layout for an ad hoc sales reposting report, returned by ReportDesign as one
 * LandevelUserReportData holding a new options list and a new column list. The options add a
 * From/To value range beside the date range, with a label entry between them. They also add a
 * discount rate field and a single Repost button in place of the two removal buttons. The columns
 * add a hidden RNo and five payment amount columns to the voucher columns that AdhocSalesDesign
 * also has. As there, each Position is the list's count at the moment of the add, so entries are
 * ordered by insertion and any insert shifts the entries after it.
 */
using System;
using System.Collections.Generic;
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik.Models;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Holds no data besides _menuItemId, and each call builds new lists, so callers never share a
    /// list.
    /// </summary>
    public struct AdhocSalesRepostingDesign
    {
        /// <summary>
        /// Written by ReportDesign with the menu item passed in. As a struct field, only the
        /// instance the call runs on keeps it.
        /// </summary>
        int _menuItemId;
        /// <summary>
        /// Returns a new object with UseSP set to 1, the options list built first and the columns
        /// list second.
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
        /// The positions come out as DateRange -1, FromDate 1, ToDate 2, (Or) 3, FromValue 4,
        /// ToValue 5, SCB 6, View 7, DiscRate 8, Repost 9. Position 0 is skipped because the first
        /// entry has a fixed -1 and the count is already 1 for the next add.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> optionsList = new List<LandevelReportColumnsData>();
            TransColumnPropertiesData tcpd = new TransColumnPropertiesData();

            // The only option with a fixed position. It is linked to the DateRange group by the
            // enum value converted to a long Id.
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
            // A label entry typed with FDataTypes, not LandevelDataTypes, and 30 wide. In position
            // order it sits between the date pair and the value pair.
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "(Or)",
                DataType = FDataTypes.TLabelView.ToString(),
                Width = 30,
                Position = optionsList.Count
            });
            // FromValue and ToValue are TAmount entries, each 100 wide, with their own captions.
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "FromValue",
                Caption = "From Value",
                DataType = LandevelDataTypes.TAmount.ToString(),
                Position = optionsList.Count,
                Width = 100
            });
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "ToValue",
                Caption = "To Value",
                DataType = LandevelDataTypes.TAmount.ToString(),
                Position = optionsList.Count,
                Width = 100
            });
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "SCB",
                DataType = LandevelDataTypes.CheckBox.ToString(),
                Width = 40,
                Position = optionsList.Count,
            });
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "View",
                DataType = LandevelDataTypes.ImageButton.ToString(),
                Position = optionsList.Count
            });
            // DiscRate uses the Amount data type, not TAmount as the value range does, and is 70
            // wide.
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "DiscRate",
                Caption = "Disc Rate",
                DataType = LandevelDataTypes.Amount.ToString(),
                Width = 70,
                Position = optionsList.Count
            });

            // The only action button besides View. It takes position 9, the last in the options
            // list.
            optionsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Repost",
                Caption = "Repost",
                DataType = LandevelDataTypes.ImageButton.ToString(),
                Width = 100,
                Position = optionsList.Count
            });
            return optionsList;
        }

        /// <summary>
        /// The positions run from 0 to 17: TransId 0, Selector 1, VoucherDate 2, VoucherNo 3, RNo
        /// 4, VN 5, VS 6, Cash 7, Card 8, UPI 9, ExchangeAmt 10, CreditVoucher 11, RefBillNo 12,
        /// Narration 13, BillAmt 14, CreatedDate 15, CreatedTime 16, CreatedUser 17.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> columnList = new List<LandevelReportColumnsData>();

            // Hidden, but kept in every row so a row can be identified by its transaction id
            // without showing it.
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.TransId.ToString(),
                IsHidden = true,
                DataType = LandevelDataTypes.TText.ToString(),
                Caption = "TransId",
                Position = columnList.Count,
                Width = 120,
            });
            // An editable checkbox, so the user can tick rows in the grid.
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
            // RNo and the five payment columns after VS are the columns AdhocSalesDesign does not
            // have. RNo is hidden, numeric and 100 wide.
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.RNo.ToString(),
                DataType = LandevelDataTypes.TNumeric.ToString(),
                Caption = "RNo",
                IsHidden = true,
                Position = columnList.Count,
                Width = 100,
            });
            // VN and VS are hidden and carried per row, as in the ad hoc sales design.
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
            // Cash, Card, UPI, Exchange and Credit Voucher are all TAmount columns, 120 wide,
            // shown in that order.
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.Cash.ToString(),
                DataType = LandevelDataTypes.TAmount.ToString(),
                Caption = "Cash",
                Position = columnList.Count,
                Width = 120,
            });
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.Card.ToString(),
                DataType = LandevelDataTypes.TAmount.ToString(),
                Caption = "Card",
                Position = columnList.Count,
                Width = 120,
            });
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.UPI.ToString(),
                DataType = LandevelDataTypes.TAmount.ToString(),
                Caption = "UPI",
                Position = columnList.Count,
                Width = 120,
            });
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ExchangeAmt.ToString(),
                DataType = LandevelDataTypes.TAmount.ToString(),
                Caption = "Exchange",
                Position = columnList.Count,
                Width = 120,
            });
            // Named by a plain string, unlike the FCols-based payment columns around it.
            columnList.Add(new LandevelReportColumnsData
            {
                ColumnName = "CreditVoucher",
                DataType = LandevelDataTypes.TAmount.ToString(),
                Caption = "Credit Voucher",
                Position = columnList.Count,
                Width = 120,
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

            // The created date, time and user columns are hidden and end the list at positions 15
            // to 17.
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
