/*
 * Rewrites the ledger rows of sales return vouchers, either for one voucher typed by its series
 * number or for every voucher of the loaded menu items. On construction the grid is filled from a
 * database query, and the menu item ids it returns are joined into menuItemIds. Both the voucher
 * lookup and the bulk repost later place that field into their SQL, so it must be filled first.
 * Either repost path asks for confirmation, steps a progress bar and then runs one SQL batch built
 * by SalesReturnLedgerQuery. On an empty result it saves a history entry and reports success.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using FI_TransDesigner.CustomControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace SyvoDex.Transactions.LedgerRepost
{
    /// <summary>
    /// Interaction logic for AccSRVNosRepostingUC.xaml
    /// </summary>
    public partial class AccSRVNosRepostingUC : UserControl
    {
        private readonly MSGHelper _msgh;
        /// <summary>
        /// Comma-joined MenuItemId values from the grid query, for example "11,12". They are passed
        /// as text to dbo.GetMultiMenuItemIds in the lookup and bulk repost queries; while empty,
        /// those queries get '' as the argument.
        /// </summary>
        private string menuItemIds;
        public AccSRVNosRepostingUC()
        {
            InitializeComponent();
            menuItemIds = string.Empty;
            // Filling the grid also fills menuItemIds as a side effect, so any voucher lookup
            // after construction filters on these menu items.
            dgBodyBody.ItemsSource = FillBodyValuesForSR();
            dgBodyBody.LoadingRow += DgBodyBody_LoadingRow;
        }
        /// <summary>
        /// Reads MenuItemId and MenuItemName rows for the argument '8136' and turns each row into a
        /// RepostingData for the grid. It returns an empty list when the table is null or has no
        /// rows.
        /// </summary>
        private List<RepostingData> FillBodyValuesForSR()
        {
            // Reset so that a second call rebuilds the id list instead of appending to the old
            // one.
            menuItemIds = string.Empty;
            List<RepostingData> list = new List<RepostingData>();
            var query = "select MenuItemId,dbo.MenuItemName(MenuItemId) as MenuItemName from dbo.GetMultiMenuItemIds('8136')";

            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    RepostingData data = new RepostingData();
                    // The first id is stored alone and later ids are appended after a comma, so
                    // rows 11 then 12 give "11,12" with no leading comma.
                    if (!string.IsNullOrEmpty(menuItemIds))
                    {
                        menuItemIds = menuItemIds + "," + dt.Rows[i]["MenuItemId"].ToString();
                    }
                    else
                    {
                        menuItemIds = dt.Rows[i]["MenuItemId"].ToString();
                    }

                    // Convert.ToInt32 throws if the column text is not a whole number within int
                    // range.
                    data.MenuItemId = Convert.ToInt32(dt.Rows[i]["MenuItemId"].ToString());
                    data.MenuItemName = dt.Rows[i]["MenuItemName"].ToString();
                    list.Add(data);
                }
            }
            return list;
        }


        private void DgBodyBody_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row shows header "1".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        #region Page methods

        /// <summary>
        /// Touches WPF controls, so it must run on the UI thread; the callers inside Task.Run wrap
        /// it in Dispatcher.Invoke. A value of 50 shows "50%" in both the text block and the
        /// tooltip.
        /// </summary>
        private void SetPrograssbarValue(double value)
        {
            myProgressBar.Value = value;
            txtPrograssbarText.Text = value.ToString() + "%";
            myProgressBar.ToolTip = string.Format("{0}%", myProgressBar.Value);
        }


        #endregion

        #region Commands
        #region Repost commands
        private void btnSRRepostSingleVoucher_Click(object sender, RoutedEventArgs e)
        {
            SRLedgerRepostingForSingleVoucher();
        }
      
   
        /// <summary>
        /// Validates the typed voucher number and resolves it to a TransId; a TransId above 0 is
        /// the only path to reposting. Otherwise a message is shown and the box is cleared. Being
        /// async void, any exception is handled by the catch below rather than by the caller.
        /// </summary>
        public async void SRLedgerRepostingForSingleVoucher()
        {
            try
            {
                if (txtVoucherNo != null && !string.IsNullOrEmpty(txtVoucherNo.Text))
                {
                    // A result of 0 means no matching voucher or an unparseable id.
                    var transId = GetVoucherTransIdByVSNo(txtVoucherNo.Text);
                    if (transId > 0)
                    {
                        spPrograssBar.Visibility = Visibility.Visible;
                        // The background task only sequences progress steps; every step that
                        // touches the UI is marshalled back through the Dispatcher.
                        await Task.Run(async () =>
                        {

                            #region Reposting Steps

                            this.Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(10);
                            });



                            // Invoke with an async lambda returns that lambda's Task, so awaiting
                            // it holds the outer task until the confirmation, delays and repost
                            // have finished.
                            await this.Dispatcher.Invoke(async () =>
                            {
                                if (_msgh.MessageBox(MessageType.Information, "Are you sure want to repost ?", "Yes", "No"))
                                {
                                    this.Dispatcher.Invoke(() =>
                                    {
                                        SetPrograssbarValue(50);
                                    });
                                    // The short delays only space out the 50, 80 and 100 percent
                                    // steps so each becomes visible.
                                    await Task.Delay(50);
                                    this.Dispatcher.Invoke(() =>
                                    {
                                        SetPrograssbarValue(80);
                                    });
                                    await Task.Delay(80);
                                    this.Dispatcher.Invoke(() =>
                                    {
                                        SetPrograssbarValue(100);
                                        // Runs on the UI thread, so the reposting code can read
                                        // and clear txtVoucherNo directly.
                                        GetQueryForSRLedgerReposting(transId);

                                    });
                                }
                                else
                                {
                                    spPrograssBar.Visibility = Visibility.Collapsed;
                                    txtVoucherNo.Text = null;
                                }
                            });

                            #endregion
                        });
                        // Reached after both the Yes and No branches; on No the bar was already
                        // collapsed inside the lambda.
                        spPrograssBar.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Invalid voucher no.");
                        txtVoucherNo.Text = null;
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please enter voucher no.");
                    txtVoucherNo.Text = null;
                }
            }
            catch (Exception ex)
            {
                // Hides the bar even when the failure happened mid-way, then shows the exception
                // text.
                spPrograssBar.Visibility = Visibility.Collapsed;
                _msgh.MessageBox(MessageType.Information, ex.Message);
            }
        }


        /// <summary>
        /// Builds the repost batch for one TransId and runs it. ExecuteQueryFromDB's result decides
        /// success: empty text counts as success, and anything else is shown to the user unchanged.
        /// </summary>
        private void GetQueryForSRLedgerReposting(long transId)
        {
            // The id becomes the text inside IN(...), so TransId 1234 yields "where v.TransId  in
            // (1234)".
            var query = SalesReturnLedgerQuery(transId.ToString());

            // The history entry and the success message are written only when ExecuteQueryFromDB
            // returns an empty result; any other result is shown.
            var res = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
            if (string.IsNullOrEmpty(res))
            {
                var ms = new MstListHelper();

                // Any exception while saving the history entry is caught and ignored, so the
                // success message still appears.
                try
                {
                    // Produces <Repost><RepostData TransId="1234" /></Repost> for TransId 1234.
                    var xele = new XElement("Repost",
                                                 new XElement("RepostData",
                                                 new XAttribute("TransId", transId)
                                                 ));


                    ms.SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.SalesReturnLedgerReposting), xele, "Sales Return Reposting");
                }
                catch (Exception) { }

                _msgh.MessageBox(MessageType.Information, "'" + txtVoucherNo.Text + "' ledger reposted sucessfully.");
                // Cleared only after the message, because the message quotes the typed voucher
                // number.
                txtVoucherNo.Text = null;

            }
            else
            {
                _msgh.MessageBox(MessageType.Information, res);
            }
        }

        

        /// <summary>
        /// Finds the TransId of the voucher whose dbo.VoucherSeriesNo equals the typed text,
        /// limited to the menu items in menuItemIds. It returns 0 when nothing comes back or the
        /// result does not parse as a long.
        /// </summary>
        private long GetVoucherTransIdByVSNo(string vsno)
        {
            long transId = 0;

            // Single quotes in the typed number are doubled so the text stays inside the SQL
            // string literal; a null input becomes ''.
            var query = "select TransId from dbo.Voucher\r\n" +
                "where MenuItemId in(select MenuItemId from dbo.GetMultiMenuItemIds('" + menuItemIds + "')) \r\n" +
                "and dbo.VoucherSeriesNo(TransId)= '" + (vsno ?? string.Empty).Replace("'", "''") + "'";

            var result = new GetDataBaseResultHelper().GetResultFromDB(query);

            if (!string.IsNullOrEmpty(result))
            {
                // TryParse sets transId to 0 when parsing fails, so the caller's "> 0" check
                // rejects it.
                long.TryParse(result, out transId);
                return transId;
            }
            return transId;
        }
        #endregion
        #region Sales Return commands

        private void btnRepostAllSRVouchers_Click(object sender, RoutedEventArgs e)
        {
            LedgerRepostingforAllSR();
        }
        
        /// <summary>
        /// Same confirmation and progress sequence as the single-voucher path, but the batch covers
        /// every voucher of the menu items in menuItemIds. There is no voucher-number check, so it
        /// runs even when the text box is empty.
        /// </summary>
        private async void LedgerRepostingforAllSR()
        {
            // This is a SELECT statement, not an id; SalesReturnLedgerQuery places it inside
            // IN(...), which makes it a subquery over all matching vouchers.
            var condition = "select TransId From dbo.Voucher where MenuItemId in (select MenuItemId From dbo.GetMultiMenuItemIds('" + menuItemIds + "')) ";
            try
            {
                spPrograssBar.Visibility = Visibility.Visible;

                await Task.Run(async () =>
                {

                    #region Repost Steps

                    this.Dispatcher.Invoke(() =>
                    {
                        SetPrograssbarValue(10);
                    });

                    await this.Dispatcher.Invoke(async () =>
                    {
                        if (_msgh.MessageBox(MessageType.Information, "Are you sure want to repost ?", "Yes", "No"))
                        {
                            this.Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(50);
                            });

                            await Task.Delay(50);

                            this.Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(80);
                            });

                            await Task.Delay(80);

                            this.Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(100);
                                // Built and run inside the Dispatcher call, so the whole batch
                                // executes on the UI thread.
                                var query = SalesReturnLedgerQuery(condition);

                                // Only an empty result from ExecuteQueryFromDB is treated as
                                // success; any other result skips the history entry and is shown.
                                var res = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
                                if (string.IsNullOrEmpty(res))
                                {
                                    var ms = new MstListHelper();

                                    try
                                    {
                                        // The TransId attribute here holds the whole subquery text
                                        // rather than a single number.
                                        var xele = new XElement("Repost",
                                                                     new XElement("RepostData",
                                                                     new XAttribute("TransId", condition)
                                                                     ));


                                        ms.SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.SalesReturnLedgerReposting), xele, "Sales Return Reposting");
                                    }
                                    catch (Exception) { }

                                    // The message reports every sales return, while the batch
                                    // itself covers only vouchers of the menu items in
                                    // menuItemIds.
                                    _msgh.MessageBox(MessageType.Information, " All sales returns ledger reposted sucessfully.");
                                    txtVoucherNo.Text = null;

                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Information, res);
                                }
                            });
                        }
                        else
                        {
                            spPrograssBar.Visibility = Visibility.Collapsed;
                            txtVoucherNo.Text = null;
                        }
                    });
                    #endregion
                });

                // Runs once the awaited task ends, for both the Yes and No answers.
                spPrograssBar.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                spPrograssBar.Visibility = Visibility.Collapsed;
                _msgh.MessageBox(MessageType.Information, ex.Message);
            }
        }


        /// <summary>
        /// Returns one T-SQL batch whose condition text is placed inside IN(...), either a single
        /// id or a subquery. Per product it computes each tax as AV times rate over 100, so AV 200
        /// at SGSTRate 9 gives SGST 18. It then sums the amounts per TransId into #finalTemp. Next
        /// it deletes FLedger rows of those vouchers with TabId 0, 5, 14, 15, 16 or 17. For AV
        /// (14), CGST (15), SGST (16), IGST (17) and roundoff (5) it inserts a PRY row and a
        /// mirrored REV row that swaps the account, contra account, debit and credit; amounts of 0
        /// are skipped.
        /// </summary>
        private string SalesReturnLedgerQuery(string condition)
        {
            // The roundoff pair reads RoundoffAmt from FSecHeader instead of #finalTemp, but still
            // only for TransIds present in #finalTemp, so a voucher with no FProducts rows gets no
            // roundoff entries. Both temp tables are dropped at the end of the batch.
            return " \r\n---Sales Return--\r\n---Credit\r\nselect v.TransId as TransId,p.AV as AV,(p.AV*p.SGSTRate)/100 as SGST,(p.AV*p.CGSTRate)/100 as CGST,\r\n(p.AV*p.IGSTRate)/100 as IGST\r\ninto #productsTemp\r\nfrom dbo.Voucher v\r\njoin dbo.FProducts p on v.TransId = p.TransId\r\nwhere v.TransId  in ("+ condition + ")\r\n\r\nselect TransId,SUM(AV) as AV,SUM(SGST) as SGST,SUM(CGST) as CGST,SUM(IGST) as IGST into #finalTemp from #productsTemp\r\ngroup by TransId\r\n\r\ndelete from dbo.FLedger where TransId in(Select TransId from #finalTemp)\r\nand TabId in(0,5,14,15,16,17)\r\n\r\n---AV\r\nInsert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\nselect  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,\r\nh.ContraAccId as ContraAccId,0 as Debit,p.AV as Credit,14 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\nfrom dbo.Voucher v\r\njoin dbo.FHeader h on v.TransId = h.TransId\r\njoin dbo.AccHeader ah on v.TransId = ah.TransId \r\njoin #finalTemp p on v.TransId = p.TransId\r\nwhere v.TransId  in(Select TransId from #finalTemp)\r\nand p.AV!=0\r\n\r\nInsert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\nselect  v.TransId as TransId,0 as RNo,h.ContraAccId as AccountId,\r\nh.AccountId as ContraAccId,p.AV as Debit,0 as Credit,14 as TabId,'REV',h.AccountId as PryContraAccId\r\nfrom dbo.Voucher v\r\njoin dbo.FHeader h on v.TransId = h.TransId\r\njoin dbo.AccHeader ah on v.TransId = ah.TransId \r\njoin #finalTemp p on v.TransId = p.TransId\r\nwhere v.TransId  in(Select TransId from #finalTemp)\r\nand p.AV!=0\r\n\r\n--CGST\r\nInsert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\nselect  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,\r\nsh.CGSTAccId as ContraAccId,0 as Debit,p.CGST as Credit,15 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\nfrom dbo.Voucher v\r\njoin dbo.FHeader h on v.TransId = h.TransId\r\njoin dbo.FSecHeader sh on v.TransId = sh.TransId \r\njoin #finalTemp p on v.TransId = p.TransId\r\nwhere v.TransId  in(Select TransId from #finalTemp)\r\nand p.CGST!=0\r\n\r\nInsert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\nselect  v.TransId as TransId,0 as RNo,sh.CGSTAccId as AccountId,\r\nh.AccountId as ContraAccId,p.CGST as Debit,0 as Credit,15 as TabId,'REV',h.AccountId as PryContraAccId\r\nfrom dbo.Voucher v\r\njoin dbo.FHeader h on v.TransId = h.TransId\r\njoin dbo.FSecHeader sh on v.TransId = sh.TransId \r\njoin #finalTemp p on v.TransId = p.TransId\r\nwhere v.TransId  in(Select TransId from #finalTemp)\r\nand p.CGST!=0\r\n\r\n--SGST\r\nInsert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\nselect  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,\r\nsh.SGSTAccId as ContraAccId,0 as Debit,p.SGST as Credit,16 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\nfrom dbo.Voucher v\r\njoin dbo.FHeader h on v.TransId = h.TransId\r\njoin dbo.FSecHeader sh on v.TransId = sh.TransId \r\njoin #finalTemp p on v.TransId = p.TransId\r\nwhere v.TransId  in(Select TransId from #finalTemp)\r\nand p.SGST!=0\r\n\r\nInsert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\nselect  v.TransId as TransId,0 as RNo,sh.SGSTAccId as AccountId,\r\nh.AccountId as ContraAccId,p.SGST as Debit,0 as Credit,16 as TabId,'REV',h.AccountId as PryContraAccId\r\nfrom dbo.Voucher v\r\njoin dbo.FHeader h on v.TransId = h.TransId\r\njoin dbo.FSecHeader sh on v.TransId = sh.TransId \r\njoin #finalTemp p on v.TransId = p.TransId\r\nwhere v.TransId  in(Select TransId from #finalTemp)\r\nand p.SGST!=0\r\n\r\n--IGST\r\nInsert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\nselect  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,\r\nsh.IGSTAccId as ContraAccId,0 as Debit,p.IGST as Credit,17 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\nfrom dbo.Voucher v\r\njoin dbo.FHeader h on v.TransId = h.TransId\r\njoin dbo.FSecHeader sh on v.TransId = sh.TransId \r\njoin #finalTemp p on v.TransId = p.TransId\r\nwhere v.TransId  in(Select TransId from #finalTemp)\r\nand p.IGST!=0\r\n\r\nInsert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\nselect  v.TransId as TransId,0 as RNo,sh.IGSTAccId as AccountId,\r\nh.AccountId as ContraAccId,p.IGST as Debit,0 as Credit,17 as TabId,'REV',h.AccountId as PryContraAccId\r\nfrom dbo.Voucher v\r\njoin dbo.FHeader h on v.TransId = h.TransId\r\njoin dbo.FSecHeader sh on v.TransId = sh.TransId \r\njoin #finalTemp p on v.TransId = p.TransId\r\nwhere v.TransId  in(Select TransId from #finalTemp)\r\nand p.IGST!=0\r\n\r\n--Roundoff amount\r\nInsert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\nselect  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,\r\nsh.RoundoffAccId as ContraAccId,0 as Debit,sh.RoundoffAmt as Credit,5 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\nfrom dbo.Voucher v\r\njoin dbo.FHeader h on v.TransId = h.TransId\r\njoin dbo.FSecHeader sh on v.TransId = sh.TransId \r\nwhere v.TransId  in(Select TransId from #finalTemp)\r\nand sh.RoundoffAmt!=0\r\n\r\nInsert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\nselect  v.TransId as TransId,0 as RNo,sh.RoundoffAccId as AccountId,\r\nh.AccountId as ContraAccId,sh.RoundoffAmt as Debit,0 as Credit,5 as TabId,'REV',h.AccountId as PryContraAccId\r\nfrom dbo.Voucher v\r\njoin dbo.FHeader h on v.TransId = h.TransId\r\njoin dbo.FSecHeader sh on v.TransId = sh.TransId \r\nwhere v.TransId  in(Select TransId from #finalTemp)\r\nand sh.RoundoffAmt!=0\r\n\r\ndrop table #productsTemp,#finalTemp ";
        }

        #endregion
        #endregion
    }
}
