/*
 * Lists transactions in a date range that have neither an e-invoice nor an e-way bill and lets the
 * user start e-way bill generation per row. EWayBillGenDesign supplies the report definition: the
 * stored design when dbo.UserReports holds menu item 2185, otherwise default date options, columns
 * and a query. The control adds a collapsed progress bar to the options panel. The Generate row
 * button runs GenerateEWBProcess, which checks GSP_TransData first and then passes the row's
 * MenuItemId, VS and VN to the ITransEInv object supplied at construction while the bar steps to
 * 100%. The Get Auth Token header button resolves a GSTIN, per selected branch in branch-wise
 * mode, and has EWBCancelHelper fetch a status and then an auth token.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Threading.Tasks;

using FI_SessionLib.Constants;
using ZalnoLix.Helpers;
using GarbeVik;
using GarbeVik.Models;

using System.Data.SqlClient;
using DevExpress.Xpf.Grid;
using GarbeVik.Helpers;
using DevExpress.Xpf.Charts;
using Newtonsoft.Json.Linq;

using CalveRel.Rules;

namespace ZalnoLix.Reports
{
    /// <summary>
    /// Report control for generating e-way bills. The third constructor argument must implement
    /// ITransEInv, because the as-cast otherwise leaves _iTransEInv null and the Generate button's
    /// call on it fails.
    /// </summary>
    public class EWaybillGenerationWithoutIRN : DynamicUserReports
    {
        LandevelUserReportData _reportData;
        /// <summary>
        /// Progress widgets built once in the constructor, shown and hidden by GenerateEWBProcess
        /// and updated by SetPrograssbarValue.
        /// </summary>
        ProgressBar pbar;
        TextBlock pTB;
        StackPanel sp;
        ITransEInv _iTransEInv;

        public EWaybillGenerationWithoutIRN(int menuItemId, LandevelUserReportData reportData, object saleinuc) : base(menuItemId, reportData)
        {
            _reportData = reportData;
            _iTransEInv = saleinuc as ITransEInv;

            // The bar and its percent label sit side by side in a horizontal panel that starts
            // collapsed, so it takes space only while a generation runs.
            sp = new StackPanel();
            sp.Orientation = Orientation.Horizontal;
            pbar = new ProgressBar();
            pbar.Name = "myPB";
            pbar.Width = 220;
            pbar.Height = 25;
            pbar.Margin = new Thickness(10, 10, 0, 0);
            pTB = new TextBlock();
            pTB.Name = "PBText";
            pTB.Width = 55;
            pTB.Height = 25;
            pTB.FontWeight = FontWeights.Bold;
            pTB.Margin = new Thickness(5, 15, 0, 0);
            sp.Children.Add(pbar);
            sp.Children.Add(pTB);
            sp.Visibility = Visibility.Collapsed;
            // Appends the panel to the base class's options panel, which must already exist once
            // the base constructor has run, because this body executes after it.
            _design.reportOptionsUC.spOptions.Children.Add(sp);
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
            if (columnData != null)
            {
                // GetAuthToken and Clear are handled locally; View and unknown names fall to the
                // base handler, and a null descriptor is ignored.
                switch (columnData.ColumnName)
                {
                    case "View":
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                    case "GetAuthToken":
                        GetAuthTokenProcess();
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
                // Generate is the only row button handled here; all others go to the base handler.
                switch (columnData.ColumnName)
                {
                    case "Generate":
                        GenerateEWBProcess(rowData);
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
        /// GenerateEWBProcess
        /// </summary>
        private async void GenerateEWBProcess(DataRow rowData)
        {
            // ValidateEInv shows its own notice and returns false when the transaction already has
            // GSP data, so nothing further happens for that row.
            if (ValidateEInv(rowData["TransId"].ToString()))
            {
                // The panel becomes visible before the background task starts and collapses only
                // after that awaited task, including its delays, has finished.
                sp.Visibility = Visibility.Visible;
                // Task.Run moves onto a thread-pool thread, so every UI access inside is
                // marshalled back with Dispatcher.Invoke. Progress jumps 30, 80, 100 with short
                // delays so each value is visible.
                await Task.Run(async () =>
                {
                    Dispatcher.Invoke(() =>
                    {
                        SetPrograssbarValue(30);
                    });

                    // The async lambda runs on the UI thread. Invoke returns the Task that the
                    // lambda produces, and awaiting it makes the outer task wait through both
                    // delays.
                    await Dispatcher.Invoke(async () =>
                    {
                        // MenuItemId and VN are converted with Convert.ToInt32, which throws on
                        // text that is not a whole number within int range; VS is passed as text.
                        _iTransEInv.ViewTransactionEWB(Convert.ToInt32(rowData["MenuItemId"].ToString()), rowData["VS"].ToString(), Convert.ToInt32(rowData["VN"].ToString()));
                        Dispatcher.Invoke(() =>
                        {
                            SetPrograssbarValue(80);
                        });
                        await Task.Delay(80);

                        Dispatcher.Invoke(() =>
                        {
                            SetPrograssbarValue(100);
                        });
                        await Task.Delay(200);
                    });
                });
                sp.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Writes one percentage to the bar value, the label text and the tooltip, so 80 gives
        /// Value 80 and '80%' in both texts. It touches UI elements, so it must run on the UI
        /// thread, as the Dispatcher.Invoke wrappers in GenerateEWBProcess ensure.
        /// </summary>
        private void SetPrograssbarValue(double value)
        {
            pbar.Value = value;
            pTB.Text = value.ToString() + "%";
            pbar.ToolTip = string.Format("{0}%", pbar.Value);
        }

        /// <summary>
        /// ValidateEInv
        /// </summary>
        /// <param Name="transId"></param>
        private bool ValidateEInv(string TransId)
        {
            long transId;
            // An unparsable id becomes 0 through TryParse, so the existence check then runs for
            // TransId 0.
            long.TryParse(TransId, out transId);
            // The batch selects 1 only when the transaction already has a GSP_TransData row and
            // otherwise returns nothing. Any result other than the text 1 counts as not yet
            // generated.
            string sql = "if Exists(Select TransId from dbo.GSP_TransData Where TransId=" + transId.ToString() + ")" + Environment.NewLine +
                          "Begin" + Environment.NewLine +
                           "    select 1;" + Environment.NewLine +
                           "End ";
            var res = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(sql);
            if (!string.IsNullOrEmpty(res) && res.Equals("1"))
            {
                // Returning false here, after the success-style notice, stops GenerateEWBProcess
                // before the progress panel is shown.
                _msgh.MessageBox(CalroVio.Enums.MessageType.Success, "E-Waybill already generated.");
                return false;
            }
            return true;
        }



        /// <summary>
        /// GetAuthTokenProcess
        /// </summary>
        private async void GetAuthTokenProcess()
        {
            try
            {

                string gstin = string.Empty;
                // In branch-wise multi-company mode a branch must be picked in the options. The
                // helper is built and called only when that branch's GST lookup returns text;
                // otherwise it receives gstin at its initial value.
                if (LoginUserOptions.EnableBranchWiseMultiCompanyEInvoiceandEWayBill)
                {
                    // Id of the Branch option, which GetReportOptionsList adds only under this
                    // same setting; 0 or less means no branch was chosen.
                    long branchID = _reportData._reportOptData.GetCommonMstDataResultOfMember(CalroVio.Enums.FCols.BranchId.ToString()).Id;
                    if (branchID > 0)
                    {
                        string sqlcmdstr = "select ISNULL(GST,'') as GST From dbo.MstRegistrationInfo where MstId = " + branchID.ToString();
                        string gs = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(sqlcmdstr);
                        if (!string.IsNullOrEmpty(gs))
                        {
                            gstin = gs;
                            // GetEwbStatus is awaited before GetAuthToken, so the token request
                            // follows the status call for the same GSTIN.
                            EWBCancelHelper ewbh = new EWBCancelHelper(gstin);
                            await ewbh.GetEwbStatus(gstin);
                            await ewbh.GetAuthToken();
                        }
                    }
                    else
                    {
                        new FI_MessageLib.Helper.MSGHelper().MessageBox(CalroVio.Enums.MessageType.Information, "Please Select Branch.");
                    }
                }
                else
                {
                    EWBCancelHelper ewbh = new EWBCancelHelper(gstin);
                    await ewbh.GetEwbStatus(gstin);
                    await ewbh.GetAuthToken();
                }

            }
            catch
            {

            }
        }
    }

    /// <summary>
    /// Builds the report definition for the e-way bill control, either from the stored design or
    /// from the defaults below.
    /// </summary>
    public struct EWayBillGenDesign
    {
        private int _menuItemId;
        private string _tableName;

        public LandevelUserReportData ReportDesign(int menuItemId, string tableName)
        {
            _menuItemId = menuItemId;
            _tableName = tableName;
            LandevelUserReportData landevelUserReportData = new LandevelUserReportData();
            // The existence check is fixed to menu item 2185 whatever menuItemId is passed. When
            // the lookup returns 2185, the stored design for menuItemId is loaded; any other
            // result uses the hard-coded defaults.
            string sqlStr = "Select MenuItemId from dbo.UserReports where MenuItemId = 2185";
            var resStr = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(sqlStr);
            if (resStr == "2185")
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
        /// Stages qualifying transactions in #tempData, then adds the customer name and GST in a
        /// second select and drops the temp table. A transaction qualifies when its date falls in
        /// the range, its FEInvoice row has IsEInvoice and IsEWayBill both 0, and it has no
        /// GSP_TransData row, which is the table ValidateEInv checks. When AccountId is 0 the
        /// customer is taken from FLinkedData.LinkedId, and that scalar subquery must return at
        /// most one row, or SQL Server raises an error. The left join keeps customers without a
        /// registration row and gives them an empty GST. The quoted markers carry the FromDate and
        /// ToDate option names.
        /// </summary>
        private string GetQuery()
        {
            return " Select h.TransId,v.MenuItemId,v.VS,v.VN,dbo.VoucherSeriesNo(h.TransId) as VoucherNo, "
                + Environment.NewLine + " Convert(varchar,h.Date,105) as HDate,"
                + Environment.NewLine + " (case when h.AccountId = 0 then (select LinkedId From dbo.FLinkedData where TransId = h.TransId) else h.AccountId end) as CustomerId,"
                + Environment.NewLine + " (s.BVBfrRoundoff + s.RoundoffAmt) as BillValue into #tempData"
                + Environment.NewLine + " from dbo.FHeader h "
                + Environment.NewLine + " join dbo.Voucher v on v.TransId = h.TransId "
                + Environment.NewLine + " join dbo.FSecHeader s on s.TransId =h.TransId "
                + Environment.NewLine + " join dbo.FEInvoice ei on h.TransId = ei.TransId and ei.IsEInvoice =0 and IsEWayBill = 0 "
                + Environment.NewLine + " where h.Date between '@@#FromDate@@#' and '@@#ToDate@@#' "
                + Environment.NewLine + " and h.TransId Not in (Select TransId from dbo.GSP_TransData) "
                + Environment.NewLine + " Order by h.Date "
                + Environment.NewLine + " select a.*,dbo.MstName(a.CustomerId) as Customer,ISNULL(mr.GST,'') as GST From #tempData a "
                + Environment.NewLine + " left join dbo.MstRegistrationInfo mr on mr.MstId = a.CustomerId "
                + Environment.NewLine + " drop table #tempData";
        }

        /// <summary>
        /// GetReportOptionsList
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            // Position is the list count at each Add, giving FromDate 0, ToDate 1 and View 2,
            // followed by Branch 3 and GetAuthToken 4 in branch-wise mode, or GetAuthToken 3 when
            // that mode is off.
            List<LandevelReportColumnsData> reportOptionsList = new List<LandevelReportColumnsData>();
            reportOptionsList.Add(new LandevelReportColumnsData()
            {

                ColumnName = "FromDate",
                Caption = "From Date",
                DataType = "Date",
                Position = reportOptionsList.Count
            });

            reportOptionsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "ToDate",
                Caption = "To Date",
                DataType = "Date",
                Position = reportOptionsList.Count
            });

            reportOptionsList.Add(new LandevelReportColumnsData()
            {

                ColumnName = "View",
                Caption = "Get",
                DataType = "Button",
                Position = reportOptionsList.Count
            });

            // The Branch picker exists only in branch-wise mode, matching GetAuthTokenProcess,
            // which reads it under the same setting by the BranchId enum name used here as
            // ColumnName.
            if (LoginUserOptions.EnableBranchWiseMultiCompanyEInvoiceandEWayBill)
            {
                reportOptionsList.Add(new LandevelReportColumnsData()
                {
                    ColumnName = CalroVio.Enums.FCols.BranchId.ToString(),
                    Caption = "Branch",
                    DataType = CalroVio.Enums.LandevelDataTypes.CommonMstData.ToString(),
                    Position = reportOptionsList.Count,
                    MstType = new ReportCMD() { Id = Convert.ToInt64(CalroVio.Enums.MstTypeId.Branch), },
                });
            }
            // The ColumnName GetAuthToken must match the case label in HeaderButtonProcess for the
            // button to reach GetAuthTokenProcess.
            reportOptionsList.Add(new LandevelReportColumnsData()
            {

                ColumnName = "GetAuthToken",
                Caption = "Get Auth Token",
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
            // Column names must match the query's output and the cells GenerateEWBProcess reads.
            // TransId, MenuItemId, VS and VN are hidden but still needed in each row, and
            // positions number the columns 0, 1, 2 and so on in the order they are added.
            List<LandevelReportColumnsData> reportColumnsList = new List<LandevelReportColumnsData>();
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

            // HDate arrives as text formatted dd-mm-yyyy by style 105, so it is typed NVarchar
            // rather than as a date.
            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "HDate",
                Caption = "Date",
                DataType = CalroVio.Enums.LandevelDataTypes.NVarchar.ToString(),
                Position = reportColumnsList.Count,
                Width = 100,

            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Customer",
                Caption = "Customer",
                DataType = CalroVio.Enums.LandevelDataTypes.NVarchar.ToString(),
                Position = reportColumnsList.Count,
                Width = 100,

            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "GST",
                Caption = "GST",
                DataType = CalroVio.Enums.LandevelDataTypes.NVarchar.ToString(),
                Position = reportColumnsList.Count,
                Width = 100,

            });

            // BillValue is the pre-roundoff value plus the roundoff amount, summed in the query.
            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "BillValue",
                Caption = "Bill Amt",
                DataType = CalroVio.Enums.LandevelDataTypes.Decimal.ToString(),
                Position = reportColumnsList.Count,
                Width = 100,

            });

            // Button column with no matching query field; BodyButtonProcess switches on its
            // ColumnName, Generate.
            reportColumnsList.Add(new LandevelReportColumnsData()
            {

                ColumnName = "Generate",
                Caption = "Generate",
                DataType = "Button",
                Position = reportColumnsList.Count,
                Width = 100,

            });


            return reportColumnsList;
        }
    }
}
