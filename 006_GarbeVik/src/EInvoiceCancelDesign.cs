/*
 * Builds the report definition for the e-invoice cancellation screen: its option buttons, its grid
 * columns and the SQL that fills the grid. ReportDesign first asks dbo.UserReports whether a row
 * exists for menu item 2181. If one does, the whole design is loaded through
 * LandevelUserReportsHelper. Otherwise it is assembled from GetReportOptionsList,
 * GetReportColumnsList and GetQuery. Each ColumnName in the built-in column list matches an alias
 * in the query's select list, so every grid column binds to a query field. The exception is the
 * Cancel button column, whose clicks EInvoiceCancellationUC handles by name, as it does the View
 * option.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using GarbeVik.Helpers;
using GarbeVik.Models;
using System.Collections.Generic;

namespace GarbeVik
{
    /// <summary>
    /// A value type whose only state is _menuItemId, which ReportDesign sets on the instance it is
    /// called on.
    /// </summary>
    public struct EInvoiceCancelDesign
    {
        int _menuItemId;
        /// <summary>
        /// Returns either the stored design or the built-in one. The stored path loads by the
        /// menuItemId argument, while the existence check looks only at menu item 2181.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            LandevelUserReportData reportData = new LandevelUserReportData();

            // The check is fixed to 2181 and does not depend on menuItemId.
            string str = "Select MenuItemId from dbo.UserReports where MenuItemId = 2181";

            string qryResult = new GetDataBaseResultHelper().GetResultFromDB(str);
            // GetResultFromDB returns a string, and only an exact "2181" selects the stored
            // design. Any other result, including an empty one when no row matches, falls through
            // to the built-in lists and query.
            if (qryResult == "2181")
            {
                LandevelUserReportsHelper uReports = new LandevelUserReportsHelper();
                reportData = uReports.GetDynamicUserReportData(menuItemId);
            }
            else
            {
                // In the built-in design the options hold the single View button, and the columns
                // describe the fields returned by GetQuery.
                reportData.reportOptionsList = GetReportOptionsList();
                reportData.reportColumnsList = GetReportColumnsList();
                reportData.Query = GetQuery();
            }

            return reportData;

        }

        string GetQuery()
        {
            // BillValue is BVBfrRoundoff + RoundoffAmt, so 999.60 + 0.40 gives 1000.00. The LEFT
            // JOIN keeps invoices that have no e-way bill row, and their EWBStatus becomes 'Not
            // Generated'. Party and GST fall back to '' when null. AckDate uses SQL Server style
            // 105 (dd-mm-yyyy). GETDATE() - 1 subtracts one day, so only invoices acknowledged in
            // the last 24 hours are listed. Inner joins drop any transaction missing a voucher,
            // header, second header or registration row.
            return $@" Select t.TransId,v.MenuItemId,v.VS,v.VN,DocNo as VoucherNo,AckNo,Convert(varchar,AckDt,105) as AckDate,IRN,t.Status,
 ISNULL(e.Status, 'Not Generated') EWBStatus,ISNULL(dbo.MstName(h.AccountId),'') as Party, ISNULL(mr.GST,'') GST,(s.BVBfrRoundoff + s.RoundoffAmt) as BillValue
 from dbo.GSP_TransData t
 join dbo.Voucher v on v.TransId = t.TransId
 join dbo.FHeader h on h.TransId = t.TransId
 join dbo.FSecHeader s on s.TransId =h.TransId 
 join dbo.MstRegistrationInfo mr on mr.MstId = h.AccountId
 Left join dbo.GSP_TransEwbData e on e.TransId = t.TransId
 where AckDt > GETDATE() - 1 Order by t.EntityId";
        }

        /// <summary>
        /// Holds one button column, "View" captioned "Get". It takes position 0 because the list is
        /// still empty when Count is read.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> columnList = new List<LandevelReportColumnsData>();

            columnList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "View",
                Caption = "Get",
                DataType = "Button",
                Position = columnList.Count
            });

            return columnList;
        }

        /// <summary>
        /// Each Position is read from Count before its Add, so it equals the column's zero-based
        /// insertion index: TransId 0, MenuItemId 1, VS 2, VN 3, VoucherNo 4, BillValue 5, Party 6,
        /// GST 7, AckNo 8, AckDate 9, IRN 10, Status 11, EWBStatus 12, Cancel 13. Moving an Add
        /// call renumbers every column after it.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> columnList = new List<LandevelReportColumnsData>();

            // TransId, MenuItemId, VS and VN are hidden but must stay in the query.
            // CancelReportProcess reads all four from the selected row to cancel the e-invoice and
            // its voucher.
            columnList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "TransId",
                DataType = LandevelDataTypes.String.ToString(),
                IsHidden = true,
                Position = columnList.Count,
                Width = 100
            });

            columnList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "MenuItemId",
                DataType = LandevelDataTypes.Integer.ToString(),
                IsHidden = true,
                Position = columnList.Count,
                Width = 100
            });

            columnList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VS",
                DataType = LandevelDataTypes.String.ToString(),
                IsHidden = true,
                Position = columnList.Count,
                Width = 100
            });

            columnList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VN",
                DataType = LandevelDataTypes.Integer.ToString(),
                IsHidden = true,
                Position = columnList.Count,
                Width = 100
            });

            columnList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VoucherNo",
                Caption = "Voucher No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnList.Count,
                Width = 100,
            });

            columnList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "BillValue",
                Caption= "Bill Amt",
                DataType = LandevelDataTypes.Number.ToString(),
                Position = columnList.Count,
                Width = 100,
            });

            columnList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Party",
                DataType = LandevelDataTypes.String.ToString(),
                IsHidden = false,
                Position = columnList.Count,
                Width = 100
            });

            // GST is fetched but hidden from the grid.
            columnList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "GST",
                DataType = LandevelDataTypes.String.ToString(),
                IsHidden = true,
                Position = columnList.Count,
                Width = 100
            });

            columnList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "AckNo",
                Caption = "Ack No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnList.Count,
                Width = 100,
            });

            columnList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "AckDate",
                Caption = "Ack Date",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnList.Count,
                Width = 100,
            });

            // IRN is passed with TransId to the e-invoice cancellation call.
            columnList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "IRN",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnList.Count,
                Width = 100,
            });

            // CancelReportProcess acts only on rows whose Status is "ACT" and writes "CNL" into
            // this field after a successful cancellation.
            columnList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Status",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnList.Count,
                Width = 100,
            });

            columnList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "EWBStatus",
                Caption = "EWB Status",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnList.Count,
                Width = 100,
            });

            // The Cancel button column has no matching query field. BodyButtonProcess recognises
            // it by its ColumnName, so renaming it breaks cancellation.
            columnList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Cancel",
                Caption = "Cancel",
                DataType = "Button",
                Position = columnList.Count,
                Width = 100,
            });

            return columnList;
        }
    }
}
