/*
 * Builds the report definition for an e-way bill cancellation screen. ReportDesign either loads a
 * stored dynamic definition or assembles one from the option buttons, grid columns and SQL defined
 * below. The query's column aliases are the names the column list uses, and the cancellation
 * control reads Status, EWBStatus, TransId and EWBNo from rows by those names, so renaming one
 * side breaks the other. Each Position is taken from the list count at insertion, so the order of
 * the Add calls sets display order.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;

namespace ZalnoLix.Reports
{
    /// <summary>
    /// Being a struct, the _menuItemId written by ReportDesign lives only in the copy the method is
    /// called on.
    /// </summary>
    public struct EWBCancelDesign
    {
        /// <summary>
        /// Holds the menu item id passed to the last ReportDesign call; only ReportDesign writes
        /// it.
        /// </summary>
        private int _menuItemId;
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            LandevelUserReportData LandevelReportData = new LandevelUserReportData();
            // Probes UserReports for a row with MenuItemId 2183; the comparison below expects the
            // text "2183" back when such a row exists.
            string strQry = "Select MenuItemId from dbo.UserReports where MenuItemId = 2183";
            string data = new GetDataBaseResultHelper().GetResultFromDB(strQry);
            // When a stored definition exists, the whole design comes from the dynamic helper for
            // the menuItemId passed in, and none of the builders below are used.
            if (data == "2183")
            {
                LandevelUserReportsHelper helper = new LandevelUserReportsHelper();
                LandevelReportData = helper.GetDynamicUserReportData(menuItemId);
            }
            else
            {
                // Otherwise the fallback design comes from the three builders below; the query is
                // attached as text and not run here.
                LandevelReportData.reportOptionsList = GetReportOptionsList();
                LandevelReportData.reportColumnsList = GetReportColumnsList();
                LandevelReportData.Query = GetQuery();
            }
            return LandevelReportData;
        }

        /// <summary>
        /// Lists transactions that have an e-way bill by joining transaction data to voucher,
        /// header and e-way bill rows on TransId. Party is resolved from the header's AccountId
        /// through dbo.MstName and becomes an empty string when null. Dates use style 105, which is
        /// dd-mm-yyyy. The filter swaps dots for colons in EWBDt before comparing, and GETDATE() -
        /// 1 keeps only bills dated within the last 24 hours. Rows are ordered by EntityId.
        /// </summary>
        private string GetQuery()
        {
            return $" select t.TransId,v.MenuItemId,v.VS,v.VN,DocNo as VoucherNo,AckNo,Convert(varchar,AckDt,105) as AckDate,IRN, e.EwbNo as EWBNo,"
                    + Environment.NewLine
                    +$" Convert(varchar, e.EWbDt, 105) as EWBDate,t.Status,e.Status as EWBStatus,ISNULL(dbo.MstName(h.AccountId),'') as Party"
                    + Environment.NewLine
                    +$" from dbo.GSP_TransData t"
                    + Environment.NewLine
                    +$" join dbo.Voucher v on v.TransId = t.TransId"
                    + Environment.NewLine
                    +$" join dbo.FHeader h on h.TransId = t.TransId"
                    + Environment.NewLine
                    +$" join dbo.GSP_TransEwbData e on e.TransId = t.TransId"
                    + Environment.NewLine
                    +$" where REPLACE(e.EWBDt, '.', ':') > GETDATE() - 1 Order by t.EntityId";

        }

        /// <summary>
        /// Header controls in order: a View button at position 0, an optional Branch picker at 1,
        /// and a Get Auth Token button at 1 or 2, depending on whether the picker was added.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> list = new List<LandevelReportColumnsData>();

            list.Add(new LandevelReportColumnsData
            {
                ColumnName = "View",
                Caption = "Get",
                DataType = "Button",
                Position = list.Count
            });
            // The Branch picker appears only in branch-wise mode; the user control reads its
            // selection by the same FCols.Branch name when fetching an auth token.
            if (LoginUserOptions.EnableBranchWiseMultiCompanyEInvoiceandEWayBill)
            {
                list.Add(new LandevelReportColumnsData
                {
                    ColumnName = FCols.Branch.ToString(),
                    Caption = "Branch",
                    DataType = LandevelDataTypes.Member.ToString(),
                    Position = list.Count,
                    MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeId.Branch) }

                });
            }
            list.Add(new LandevelReportColumnsData
            {
                ColumnName = "GetAuthToken",
                Caption = "Get Auth Token",
                DataType = "Button",
                Position = list.Count
            });

            return list;
        }

        /// <summary>
        /// Grid columns get positions 0 to 13 in the order added. TransId, MenuItemId, VS and VN
        /// are hidden but stay in each row so button handlers can read them. The visible voucher,
        /// party, acknowledgement, IRN and status columns follow, and the Cancel button comes last.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> list = new List<LandevelReportColumnsData>();
            
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.TransId.ToString(),
                DataType = LandevelDataTypes.Number.ToString(),
                IsHidden = true,
                Position = list.Count,
                Width = 100,

            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.MenuItemId.ToString(),
                DataType = LandevelDataTypes.Id.ToString(),
                IsHidden = true,
                Position = list.Count,
                Width = 100,

            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.VS.ToString(),
                DataType = LandevelDataTypes.Number.ToString(),
                IsHidden = true,
                Position = list.Count,
                Width = 100,

            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.VN.ToString(),
                DataType = LandevelDataTypes.Id.ToString(),
                IsHidden = true,
                Position = list.Count,
                Width = 100,

            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.VoucherNo.ToString(),
                Caption = "Voucher No",
                DataType = LandevelDataTypes.Number.ToString(),
                Position = list.Count,
                Width = 100,

            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Party.ToString(),
                DataType = LandevelDataTypes.Number.ToString(),
                IsHidden = false,
                Position = list.Count,
                Width = 100,

            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.AckNo.ToString(),
                Caption = "Ack No",
                DataType = LandevelDataTypes.Number.ToString(),
                Position = list.Count,
                Width = 100,

            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.AckDate.ToString(),
                Caption = "Ack Date",
                DataType = LandevelDataTypes.Number.ToString(),
                Position = list.Count,
                Width = 100,

            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.IRN.ToString(),
                DataType = LandevelDataTypes.Number.ToString(),
                Position = list.Count,
                Width = 100,

            });

            // Status holds the e-invoice status; a cancellation needs both this and EWBStatus to
            // be ACT.
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Status.ToString(),
                Caption = "EInv Status",
                DataType = LandevelDataTypes.Number.ToString(),
                Position = list.Count,
                Width = 100,

            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.EWBNo.ToString(),
                Caption = "EWB No",
                DataType = LandevelDataTypes.Number.ToString(),
                Position = list.Count,
                Width = 100,

            });

            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.EWBDate.ToString(),
                Caption = "EWB Date",
                DataType = LandevelDataTypes.Number.ToString(),
                Position = list.Count,
                Width = 100,

            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.EWBStatus.ToString(),
                Caption = "EWB Status",
                DataType = LandevelDataTypes.Number.ToString(),
                Position = list.Count,
                Width = 100,

            });


            // BodyButtonProcess in the user control matches this column name to start a
            // cancellation for the clicked row.
            list.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.Cancel.ToString(),
                Caption = "Cancel",
                DataType = "Button",
                Position = list.Count,
                Width = 100,
            });

            return list;
        }
    }
}
