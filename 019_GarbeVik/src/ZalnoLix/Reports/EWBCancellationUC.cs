/*
 * Hosts the e-way bill cancellation report as a dynamic report control and adds a hidden progress
 * bar with a percentage label to the options panel. Header buttons are routed by column name:
 * GetAuthToken requests a token for the resolved GST registration, and View and unknown names go
 * to the base report. A row's Cancel button checks the row status, asks for confirmation and
 * resolves the registration. It then cancels the bill while stepping the progress bar, and on
 * success clears the e-way bill flag in the database and marks the row CNL. In branch-wise mode
 * the registration is the branch GST; otherwise the helper gets an empty string.
 */
using GarbeVik;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using GarbeVik.Models;
using FI_MessageLib.Helper;
using System.Threading.Tasks;
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_SessionLib.Constants;

namespace ZalnoLix.Reports
{
    public class EWBCancellationUC : DynamicUserReports
    {
        /// <summary>
        /// Kept so GetAuthTokenProcess can read the Branch selected in the report options.
        /// </summary>
        private LandevelUserReportData _reportData;
        ProgressBar pbar;
        TextBlock pTB;
        /// <summary>
        /// sp holds pbar and pTB side by side; it starts hidden and is shown only while a
        /// cancellation runs.
        /// </summary>
        StackPanel sp;
        public EWBCancellationUC(int menuItemId, LandevelUserReportData reportData) : base(menuItemId, reportData)
        {
            _reportData = reportData;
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
            sp.Visibility = Visibility.Hidden;
            // _design comes from the base class, and adding to spOptions places the progress panel
            // beside the report option controls.
            _design.reportOptionsUC.spOptions.Children.Add(sp);
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // A null column gives no name to route on, so the click is ignored.
            if (columnData is null) return;

            switch (columnData.ColumnName)
            {
                case "View":
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                    break;
                case "Clear":
                    ClearReportProcess();
                    break;
                case "GetAuthToken":
                    GetAuthTokenProcess();
                    break;
                default:
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                    break;
            }
        }
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData is null) return;
            switch (columnData.ColumnName)
            {
                case "Cancel":
                    this.CancelReportProcess(rowData);
                    break;
                default:
                    base.BodyButtonProcess(sender, e, columnData, rowData);
                    break;
            }
        }

        private void ClearReportProcess()
        {
        }

        /// <summary>
        /// Acts only on rows whose e-invoice Status and EWBStatus are both ACT, and only after a
        /// Yes answer; a No leaves the row and panel untouched.
        /// </summary>
        private async void CancelReportProcess(DataRow rowData)
        {
            FI_MessageLib.Helper.MSGHelper msgh = new MSGHelper();
            if (rowData["Status"].ToString()=="ACT" && rowData["EWBStatus"].ToString() == "ACT")
            {
               
                if (msgh.MessageBox(MessageType.Question, $"Are you sure, want to cancel ?", "Yes", "No"))
                {
                    // An unparseable TransId leaves transId at 0, and that 0 then goes into the
                    // branch lookup and the final update.
                    long.TryParse(rowData["TransId"].ToString(), out long transId);
                    string regNo = string.Empty;

                    #region Multi-Branch
                    if (LoginUserOptions.EnableBranchWiseMultiCompanyEInvoiceandEWayBill)
                    {
                        // This is a subquery rather than a value, so the voucher header's branch
                        // is resolved inside the GST query; an empty result keeps regNo empty.
                        string branchId = "select top(1) BranchId From dbo.FHeader where TransId =" + transId.ToString() + "";
                        string strQry = "select GST From dbo.MstRegistrationInfo where MstId  in (" + branchId + ")";
                        var result = new GetDataBaseResultHelper().GetResultFromDB(strQry);
                        if (!string.IsNullOrEmpty(result))
                        {
                            regNo = result;
                        }
                    }
                    #endregion

                    EWBCancelHelper ewbh = new EWBCancelHelper(regNo);
                    await ewbh.GetEwbStatus(regNo);
                    sp.Visibility = Visibility.Visible;
                    // The background task only paces the bar. Each control update goes through
                    // Dispatcher.Invoke because WPF controls belong to the UI thread, and the
                    // cancellation call itself runs inside the awaited dispatcher lambda.
                    await Task.Run(async () =>
                    {
                        Dispatcher.Invoke(() => SetPrograssbarValue(30));
                        await Task.Delay(50);
                        Dispatcher.Invoke(() => SetPrograssbarValue(60));
                        await Task.Delay(80);
                        await Dispatcher.Invoke(async () =>
                        {
                            SetPrograssbarValue(80);
                            bool result = await ewbh.CancelEWBByGivenEWB_No(rowData["TransId"].ToString(), rowData["EWBNo"].ToString());
                            if (result)
                            {
                                // The column is added when the table lacks it, so the CNL write
                                // below always has a column to set.
                                if (!rowData.Table.Columns.Contains("EWBStatus"))
                                    rowData.Table.Columns.Add("EWBStatus");
                                // An empty string back from the update is taken as success; only
                                // then is the row marked CNL, the bar set to 100 and the message
                                // shown. A false cancel result or a non-empty string leaves the
                                // row unchanged and shows no message.
                                var res = new GetDataBaseResultHelper().GetResultFromDB($" Update dbo.{FTables.FEInvoice.ToString()} Set IsEWayBill = 0 Where TransId in ({transId})");
                                if (string.IsNullOrEmpty(res))
                                {
                                    rowData["EWBStatus"] = "CNL";
                                    Dispatcher.Invoke(() => SetPrograssbarValue(100));
                                    await Task.Delay(100);
                                    _msgh.MessageBox(MessageType.Stop, $"E-Way Bill cancelled.");

                                }
                            }
                        });
                    });
                    // Runs once the task completes, whatever the outcome; the bar keeps its last
                    // value until the next run sets it to 30.
                    sp.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Stop, "Please select valid voucher.");
            }
        }

        //Progress bar value
        private void SetPrograssbarValue(double value)
        {
            // Sets the bar, its label and its tooltip together, so 60 gives a label and tooltip of
            // 60%. Callers off the UI thread must go through Dispatcher.
            pbar.Value = value;
            pTB.Text = value.ToString() + "%";
            pbar.ToolTip = string.Format("{0}%", pbar.Value);
        }

        /// <summary>
        /// In branch-wise mode a Branch must be picked (id above 0), otherwise a message is shown.
        /// Status and an auth token are then requested for that branch's GST registration, but a
        /// blank GST skips both without a message. Outside that mode the helper gets an empty
        /// registration, and any exception is caught without a message.
        /// </summary>
        private async void GetAuthTokenProcess()
        {
            try
            {
                string regNo = string.Empty;
                EWBCancelHelper ewbh;

                #region Multi-Branch
                if (LoginUserOptions.EnableBranchWiseMultiCompanyEInvoiceandEWayBill)
                {
                    long branchId = _reportData._reportOptData.GetCommonMstDataResultOfMember(FCols.Branch.ToString()).Id;
                    
                    if(branchId > 0)
                    {
                        string strQry = "select ISNULL(GST,'') as GST From dbo.MstRegistrationInfo where MstId = " + branchId + "";
                        var result = new GetDataBaseResultHelper().GetResultFromDB(strQry);
                        if (!string.IsNullOrEmpty(result))
                        {
                            regNo = result;
                            ewbh = new EWBCancelHelper(regNo);
                            await ewbh.GetEwbStatus(regNo);
                            await ewbh.GetAuthToken(); 
                        }
                     }
                    else
                    {
                        _msgh.MessageBox(MessageType.Stop, "Please Select Branch.");
                        return;
                    }
                }
                #endregion
                else
                {
                    ewbh = new EWBCancelHelper(regNo);
                    await ewbh.GetEwbStatus(regNo);
                    await ewbh.GetAuthToken();
                }

            }
            catch (Exception)
            {
            }
        }

        
    }
}
