/*
 * Lists e-invoices acknowledged in the last day and lets the user cancel one row at a time.
 * EInvoiceCancelDesign supplies the report definition: the stored design when dbo.UserReports
 * holds menu item 2181, otherwise default options, columns and a query. The control sends header
 * buttons through HeaderButtonProcess and row buttons through BodyButtonProcess, where the Cancel
 * column starts CancelReportProcess. That method resolves a GSTIN, cancels the row's IRN through
 * EInvCancelHelper, then updates the voucher and e-invoice records in one batch and switches the
 * grid row's Status from ACT to CNL.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using FI_SessionLib.Constants;
using ZalnoLix.Helpers;
using GarbeVik;
using GarbeVik.Models;


using CalveRel.Rules;

using System.Data.SqlClient;
using GarbeVik.Helpers;
using System.Collections.Generic;

using ZalnoLix;
using System.Text;
using Newtonsoft.Json.Linq;

namespace ZalnoLix.Reports
{
    /// <summary>
    /// Report control for the cancellation screen; viewing stays with the DynamicUserReports base,
    /// and only Clear and the per-row Cancel button are intercepted here.
    /// </summary>
    public class EInvoiceCancellationUC : DynamicUserReports
    {
        /// <summary>
        /// Report definition received at construction, kept here as well as being passed to the
        /// base constructor.
        /// </summary>
        LandevelUserReportData _reportData;

        ITransEInv _iTransEInv;

        public EInvoiceCancellationUC(int menuItemId, LandevelUserReportData reportData, object saleinuc) : base(menuItemId, reportData)
        {
            _reportData = reportData;
            _iTransEInv = saleinuc as ITransEInv;
        }

        /// <summary>
        /// Button Process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="columnData"></param>
        /// <param name="rowData"></param>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // Without a column descriptor the clicked button cannot be identified, so the click is
            // ignored.
            if (columnData != null)
            {
                // View and any unrecognised button name go to the base handler; only Clear is
                // handled locally.
                switch (columnData.ColumnName)
                {
                    case "View":
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                    case "Clear":
                        ClearReportProcess();
                        break;
                    default:
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }
        }

        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                // Cancel is the only row button handled here; every other body button keeps the
                // base behaviour.
                switch (columnData.ColumnName)
                {
                    case "Cancel":
                        CancelReportProcess(rowData);
                        break;
                    default:
                        base.BodyButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }
        }

        /// <summary>
        /// Clear Report Process
        /// </summary>
        private void ClearReportProcess()
        {
        }            
        /// <summary>
        /// Cancel Report Process
        /// </summary>
        private async void CancelReportProcess(DataRow rowData)
        {

            // Only rows whose Status is ACT can be cancelled. Any other value, including a row
            // already switched to CNL by an earlier cancel, gets the prompt below instead.
            if (rowData["Status"].ToString() == "ACT")
            {
                long transId;
                // TryParse leaves transId at 0 when the cell is not a valid long, so the SQL below
                // would then target TransId 0.
                long.TryParse(rowData["TransId"].ToString(), out transId);
                string gstin = string.Empty;
                // In branch-wise multi-company mode the GSTIN is read from the registration record
                // of the branch on the transaction's header; otherwise gstin keeps its initial
                // value when it is passed to the helper.
                if (LoginUserOptions.EnableBranchWiseMultiCompanyEInvoiceandEWayBill)
                {
                    // top(1) keeps the subquery to a single branch id even if FHeader holds
                    // several rows for the transaction.
                    string sqlcmdstr = "select GST From dbo.MstRegistrationInfo where MstId  in " +
                    "(select top(1) BranchId From dbo.FHeader where TransId =" + transId.ToString() + ")";
                    string gs = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(sqlcmdstr);
                    // A null or empty lookup result leaves gstin unchanged.
                    if (!string.IsNullOrEmpty(gs))
                    {
                        gstin = gs;
                    }
                }

                // The same GSTIN goes to the constructor and to GetEInvStatus; that status call is
                // awaited, so it completes before the cancel request is sent.
                EInvCancelHelper eInv = new EInvCancelHelper(gstin);
                await eInv.GetEInvStatus(gstin);

                // The raw TransId text is sent with the row's IRN. The local database and the row
                // are changed only when this call reports success, so a failed cancel leaves both
                // as they were.
                if (await eInv.EInvcancelByGivenIRN(rowData["TransId"].ToString(), rowData["IRN"].ToString()))
                {
                    if(!rowData.Table.Columns.Contains("Status"))
                    {
                        rowData.Table.Columns.Add("Status");
                    }
                    // Both updates go to the database as one batch. The voucher gets Status 2 and
                    // the e-invoice record's IsEInvoice flag is set to 0, each matched by the
                    // parsed transId.
                    StringBuilder sqlCmdStr = new StringBuilder();

                    string str = "Update dbo.Voucher set Status = 2 where TransId in (" + transId.ToString() + ")";
                    // The table name comes from the FTables enum member's name, so renaming that
                    // member changes the SQL.
                    string str2 = " Update dbo." + CalroVio.Enums.FTables.FEInvoice.ToString() + " Set IsEInvoice = 0 Where TransId in (" + transId.ToString() + ")";
                    sqlCmdStr.AppendLine(str);
                    sqlCmdStr.AppendLine(str2);
                    
                    var resCanc =new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(sqlCmdStr.ToString());
                    // The grid row switches to CNL only when the update batch returns no result
                    // text. The confirmation message below appears whenever the remote cancel
                    // succeeded.
                    if (string.IsNullOrEmpty(resCanc))
                    {
                        rowData["Status"] = "CNL";
                    }                    
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "E-Invoice cancelled.");
                }


            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please select valid voucher.");
            }

        }


    }

    /// <summary>
    /// Builds the report definition for the cancellation control, either from the stored design or
    /// from the defaults below.
    /// </summary>
    public struct EInvoiceCancelDesign
    {
        private int _menuItemId;

        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            LandevelUserReportData landevelUserReportData = new LandevelUserReportData();
            // The existence check is fixed to menu item 2181 whatever menuItemId is passed. When
            // the lookup returns 2181, the stored design for menuItemId is loaded; any other
            // result uses the hard-coded options, columns and query.
            string sqlStr = "Select MenuItemId from dbo.UserReports where MenuItemId = 2181";
            var resStr = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(sqlStr);
            if (resStr == "2181")
            {
                LandevelUserReportsHelper landevelUserReportsHelper = new LandevelUserReportsHelper();
                landevelUserReportData = landevelUserReportsHelper.GetDynamicUserReportData(menuItemId);
            }
            else
            {
                landevelUserReportData.reportOptionsList = GetReportOptionsList();
                landevelUserReportData.reportColumnsList = GetReportColumnsList();
                landevelUserReportData.Query = GetQuery();
            }
            return landevelUserReportData;
        }

        /// <summary>
        /// Joins GSP transaction data to the voucher, header, secondary header and party
        /// registration tables. Each row carries the ids the row button needs, along with IRN and
        /// Status. The inner join on MstRegistrationInfo drops parties that have no registration
        /// row. The left join keeps invoices with no e-way bill and shows them as 'Not Generated'.
        /// BillValue is the pre-roundoff value plus the roundoff, so 999.60 + 0.40 gives 1000.00.
        /// Style 105 formats AckDate as dd-mm-yyyy. AckDt &gt; GETDATE() - 1 keeps only
        /// acknowledgements made within 24 hours before the query runs.
        /// </summary>
        private string GetQuery()
        {
            return " Select t.TransId,v.MenuItemId,v.VS,v.VN,DocNo as VoucherNo,AckNo,Convert(varchar,AckDt,105) as AckDate,IRN,t.Status," +
                   Environment.NewLine + " ISNULL(e.Status, 'Not Generated') EWBStatus,ISNULL(dbo.MstName(h.AccountId),'') as Party, ISNULL(mr.GST,'') GST,(s.BVBfrRoundoff + s.RoundoffAmt) as BillValue" +
                   Environment.NewLine + " from dbo.GSP_TransData t" +
                   Environment.NewLine + " join dbo.Voucher v on v.TransId = t.TransId" +
                   Environment.NewLine + " join dbo.FHeader h on h.TransId = t.TransId" +
                   Environment.NewLine + " join dbo.FSecHeader s on s.TransId =h.TransId " +
                   Environment.NewLine + " join dbo.MstRegistrationInfo mr on mr.MstId = h.AccountId" +
                   Environment.NewLine + " Left join dbo.GSP_TransEwbData e on e.TransId = t.TransId" +
                   Environment.NewLine + " where AckDt > GETDATE() - 1 Order by t.EntityId";
        }

        /// <summary>
        /// GetReportOptionsList
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            // The only header option is the View button, captioned Get, which HeaderButtonProcess
            // passes to the base handler.
            List<LandevelReportColumnsData> reportOptionsList = new List<LandevelReportColumnsData>();
            reportOptionsList.Add(new LandevelReportColumnsData()
            {

                ColumnName = "View",
                Caption = "Get",
                DataType = "Button",
                Position = reportOptionsList.Count
            });



            return reportOptionsList;
        }

        /// <summary>
        /// GetReportColumnsList
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            // Column names must match the query's aliases and the cells read in
            // CancelReportProcess (TransId, Status, IRN). Position takes the list count before
            // each Add, so columns are numbered 0, 1, 2 and so on in the order they are added;
            // reordering the Add calls renumbers them.
            List<LandevelReportColumnsData> reportColumnsList = new List<LandevelReportColumnsData>();
            // TransId, MenuItemId, VS and VN are hidden but still present in each row; the cancel
            // handler reads TransId from there.
            reportColumnsList.Add(new LandevelReportColumnsData()
            {

                ColumnName = "TransId",
                DataType = CalroVio.Enums.LandevelDataTypes.NVarchar.ToString(),
                IsHidden = true,
                Position = reportColumnsList.Count,
                Width = 100,

            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "MenuItemId",
                DataType = CalroVio.Enums.LandevelDataTypes.Number.ToString(),
                IsHidden = true,
                Position = reportColumnsList.Count,
                Width = 100,
            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VS",
                DataType = CalroVio.Enums.LandevelDataTypes.NVarchar.ToString(),
                IsHidden = true,
                Position = reportColumnsList.Count,
                Width = 100,
            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VN",
                DataType = CalroVio.Enums.LandevelDataTypes.Number.ToString(),
                IsHidden = true,
                Position = reportColumnsList.Count,
                Width = 100,

            });


            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VoucherNo",
                Caption = "Voucher No",
                DataType = CalroVio.Enums.LandevelDataTypes.NVarchar.ToString(),
                Position = reportColumnsList.Count,
                Width = 100,

            });
            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "BillValue",
                Caption = "Bill Amt",
                DataType = CalroVio.Enums.LandevelDataTypes.Decimal.ToString(),
                Position = reportColumnsList.Count,
                Width = 100,

            });
            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Party",

                DataType = CalroVio.Enums.LandevelDataTypes.NVarchar.ToString(),
                IsHidden = false,
                Position = reportColumnsList.Count,
                Width = 100,

            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "GST",
                DataType = CalroVio.Enums.LandevelDataTypes.NVarchar.ToString(),
                IsHidden = true,
                Position = reportColumnsList.Count,
                Width = 100,

            });


            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "AckNo",
                Caption = "Ack No",
                DataType = CalroVio.Enums.LandevelDataTypes.NVarchar.ToString(),
                Position = reportColumnsList.Count,
                Width = 100,

            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "AckDate",
                Caption = "Ack Date",
                DataType = CalroVio.Enums.LandevelDataTypes.NVarchar.ToString(),
                Position = reportColumnsList.Count,
                Width = 100,

            });


            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "IRN",
                DataType = CalroVio.Enums.LandevelDataTypes.NVarchar.ToString(),
                Position = reportColumnsList.Count,
                Width = 100,

            });

            // Status stays visible, so the user sees ACT change to CNL after a successful cancel.
            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Status",
                DataType = CalroVio.Enums.LandevelDataTypes.NVarchar.ToString(),
                Position = reportColumnsList.Count,
                Width = 100,

            });



            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "EWBStatus",
                Caption = "EWB Status",
                DataType = CalroVio.Enums.LandevelDataTypes.NVarchar.ToString(),
                Position = reportColumnsList.Count,
                Width = 100,

            });


            // Button column with no matching query field; BodyButtonProcess switches on its
            // ColumnName, Cancel.
            reportColumnsList.Add(new LandevelReportColumnsData()
            {

                ColumnName = "Cancel",
                Caption = "Cancel",
                DataType = "Button",
                Position = reportColumnsList.Count,
                Width = 100,

            });

            return reportColumnsList;
        }
    }
}
