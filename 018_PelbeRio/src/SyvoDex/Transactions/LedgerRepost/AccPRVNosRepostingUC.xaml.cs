/*
 * Reposts purchase return ledger entries, either for one voucher found by its series number or for
 * every voucher under a set of menu item ids. The constructor fills the grid from a database
 * query, and the same pass builds the comma-separated menuItemIds string that both reposting paths
 * embed in their SQL. Each button asks for confirmation and steps a progress bar through 10, 50,
 * 80 and 100. It then runs one batch built by PurchaseReturnLedgerQuery that deletes and
 * re-inserts FLedger rows. An empty result saves a history entry and shows success; any other
 * result text is shown as the message.
 */
using SyvoDex.Reports;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Helpers;
using FI_TransDesigner.CustomControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Newtonsoft.Json;
using BelveLin.Helpers;
using System.Xml.Linq;
using static FI_MessageLib.Helper.MSGHelper;

namespace SyvoDex.Transactions.LedgerRepost
{
    /// <summary>
    /// Interaction logic for AccPRVNosRepostingUC run the sql query for  the reposting of purchase return Ledger transactions
    /// </summary>
    /// 
    public partial class AccPRVNosRepostingUC : UserControl
    {
        /// <summary>
        /// Shows every prompt and message here; the return value of its Yes/No overload decides
        /// whether reposting goes ahead.
        /// </summary>
        FI_MessageLib.Helper.MSGHelper _msgh = default;
        /// <summary>
        /// Comma-separated menu item ids, rebuilt by FillBodyValuesForPRV and read by the voucher
        /// lookup and the repost-all query; it stays empty if that fill returns no rows.
        /// </summary>
        string menuItemIds = "";

        public AccPRVNosRepostingUC()
        {
            InitializeComponent();
            menuItemIds = string.Empty;
            // Filling the grid here also sets menuItemIds, so the ids are ready before either
            // button can be pressed.
            dgBodyBody.ItemsSource = FillBodyValuesForPRV();
            // Numbers each row in its header as the grid generates the row.
            dgBodyBody.LoadingRow += DgBodyBody_LoadingRow;
        }

        //Sortnumber for body grid
        private void DgBodyBody_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row shows header "1" and the tenth shows "10".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        #region Methods

        /// <summary>
        /// Reads the menu items for the grid and, in the same loop, rebuilds menuItemIds from their
        /// ids, so the grid and the SQL filter always come from one query.
        /// </summary>
        private List<RepostingData> FillBodyValuesForPRV()
        {
            //--Don't change the below query because it displays menuitems from f-menuitems table 
            menuItemIds = string.Empty;
            List<RepostingData> li = new List<RepostingData>();
            // Ids come from dbo.GetMultiMenuItemIds for the fixed argument, and dbo.MenuItemName
            // resolves their names.
            string fquery = "select MenuItemId,dbo.MenuItemName(MenuItemId) as MenuItemName from dbo.GetMultiMenuItemIds('8096')";
            GetDataBaseResultHelper _gdh = new GetDataBaseResultHelper();
            DataTable dt = _gdh.GetDataTableByQuery(fquery);
            // A null or empty table leaves both the returned list and menuItemIds empty.
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    RepostingData rd = new RepostingData();
                    // The first id is taken alone and later ones get a leading comma, so ids 101
                    // and 102 give "101,102" with no stray comma.
                    if (!string.IsNullOrEmpty(menuItemIds))
                    {
                        menuItemIds = menuItemIds + "," + dt.Rows[i]["MenuItemId"].ToString();
                    }
                    else
                    {
                        menuItemIds = dt.Rows[i]["MenuItemId"].ToString();
                    }
                    // Convert.ToInt32 throws on an id that isn't an integer string, and the throw
                    // escapes to the constructor.
                    rd.MenuItemId = Convert.ToInt32(dt.Rows[i]["MenuItemId"].ToString());
                    rd.MenuItemName = dt.Rows[i]["MenuItemName"].ToString();
                    li.Add(rd);
                }
            }
            return li;
        }

        #region Prograssbar Functions
        /// <summary>
        /// Sets the bar, its percentage text and its tooltip from one value, so 50 shows "50%". It
        /// touches controls, so callers reach it through Dispatcher.Invoke.
        /// </summary>
        private void SetPrograssbarValue(double value)
        {
            myProgressBar.Value = value;
            txtPrograssbarText.Text = value.ToString() + "%";
            myProgressBar.ToolTip = $"{myProgressBar.Value}%";
        }
        #endregion
        #endregion

        #region Single Purchase Return Reposting
        private void btnRepostSinglePRVoucher_Click(object sender, RoutedEventArgs e)
        {
            PRLedgerRepostingForSingleVoucher();
        }

        /// <summary>
        /// Looks up the voucher's TransId first, and shows the progress bar and confirmation only
        /// when one is found; empty input or a zero id shows a message and clears the box instead.
        /// </summary>
        public async void PRLedgerRepostingForSingleVoucher()
        {
            try
            {
                if (txtVoucherNo != null && !string.IsNullOrEmpty(txtVoucherNo.Text))
                {
                    // A value of 0 here means no matching voucher or a result that could not be
                    // parsed.
                    var transId = GetVoucherTransIdByVSNo(txtVoucherNo.Text);
                    if (transId > 0)
                    {
                        spPrograssBar.Visibility = Visibility.Visible;
                        // Task.Run moves to a pool thread, but each step inside is marshalled back
                        // through Dispatcher, so the message box, delays and query all run on the
                        // UI thread. Awaiting the Task returned by the async Invoke makes the
                        // outer await last until reposting or cancellation has finished.
                        await Task.Run(async () =>
                        {
                            Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(10);
                            });

                            await Dispatcher.Invoke(async() =>
                            {
                                // Answering No hides the bar and clears the voucher box without
                                // touching the database.
                                if (_msgh.MessageBox(MessageType.Information, "Are you sure want to repost ?", "Yes", "No"))
                                {
                                    Dispatcher.Invoke(() =>
                                    {
                                        SetPrograssbarValue(50);
                                    });

                                    // Ensuring that the UI updates properly by delaying
                                    await Task.Delay(50); // Small delay to see changes
                                    Dispatcher.Invoke(() =>
                                    {
                                        SetPrograssbarValue(80);
                                    });

                                    await Task.Delay(80); // Small delay to see changes 

                                    Dispatcher.Invoke(() =>
                                    {
                                        SetPrograssbarValue(100);
                                        // The reposting runs synchronously on the UI thread, and
                                        // the bar already reads 100 before it starts.
                                        GetQueryForPRLedgerReposting(transId);
                                    });
                                }
                                else
                                {
                                    spPrograssBar.Visibility = Visibility.Collapsed;
                                    txtVoucherNo.Text = null;
                                }
                            });
                        });
                        // Reached after either confirmation or cancellation. The await resumes on
                        // the captured UI context, so setting Visibility here runs on the UI
                        // thread.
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
                // An exception from the lookup or the reposting hides the bar and shows only its
                // message.
                spPrograssBar.Visibility = Visibility.Collapsed;
                _msgh.MessageBox(MessageType.Information, ex.Message);
            }


        }

        /// <summary>
        /// Builds the batch for a single id, runs it, and treats an empty return string as success.
        /// </summary>
        private void GetQueryForPRLedgerReposting(long transId)
        {
            // The id text becomes the contents of the batch's IN list, so TransId 42 yields
            // "in(42)".
            string createQuery = PurchaseReturnLedgerQuery(transId.ToString());
            GetDataBaseResultHelper _gdh = new GetDataBaseResultHelper();
            string re = _gdh.ExecuteQueryFromDB(createQuery);
            if (string.IsNullOrEmpty(re))
            {
                MstListHelper mfH = new MstListHelper();
                try
                {
                    // History records the id as an attribute, giving Repost > RepostData with
                    // TransId="42".
                    XElement vs = new XElement("Repost", new XElement("RepostData", new XAttribute("TransId", transId)));
                    // Any exception from saving history is caught and ignored, so the success
                    // message still appears.
                    mfH.SaveFScreenSaveHistory((int)MenuItemId.PurchaseReturnLedgerReposting, vs, "Purchase Return Reposting");
                }
                catch (Exception ex)
                {


                }

                // The message reads the voucher box before the next line clears it, so these two
                // lines must stay in this order.
                _msgh.MessageBox(MessageType.Information, "'" + txtVoucherNo.Text + "' ledger reposted sucessfully.");
                txtVoucherNo.Text = null;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, re);
            }
        }

        //Get Trans id by passing Voucher series no
        private long GetVoucherTransIdByVSNo(string vsno)
        {
            long transid = 0;
            // Limits the search to vouchers under menuItemIds and matches on dbo.VoucherSeriesNo.
            // Single quotes in the input are doubled, so A'1 becomes A''1 inside the literal.
            string qs = "select TransId from dbo.Voucher\r\n" +
             $"where MenuItemId in(select MenuItemId from dbo.GetMultiMenuItemIds('{menuItemIds}')) \r\n"
            + $"and dbo.VoucherSeriesNo(TransId)= '{vsno?.Replace("'", "''")}'";
            GetDataBaseResultHelper _gdh = new GetDataBaseResultHelper();
            string result = _gdh.GetResultFromDB(qs);
            if (!string.IsNullOrEmpty(result))
            {
                // If the result isn't a valid long, TryParse sets transid to 0, which callers
                // treat as not found.
                long.TryParse(result, out transid);
                return transid;
            }

            return transid;
        }
        #endregion

        #region Reposting for All Purchase Returns

        private void btnRepostAllPRVouchers_Click(object sender, RoutedEventArgs e)
        {
            LedgerRepostingforAllPR();
        }
        /// <summary>
        /// Follows the same confirmation and progress flow as the single-voucher path, but its IN
        /// list is a subquery over all vouchers under menuItemIds.
        /// </summary>
        private async void LedgerRepostingforAllPR()
        {
            // This SELECT text is pasted inside PurchaseReturnLedgerQuery's in(...), so every
            // matching voucher is reposted in one batch.
            string condition = "select TransId From dbo.Voucher where MenuItemId in (select MenuItemId From dbo.GetMultiMenuItemIds('" + menuItemIds + "'))";
            try
            {
                spPrograssBar.Visibility = Visibility.Visible;
                await Task.Run(async () =>
                {
                    Dispatcher.Invoke(() =>
                    {
                        SetPrograssbarValue(10);
                    });

                    await Dispatcher.Invoke(async () =>
                    {
                        if (_msgh.MessageBox(MessageType.Information, "Are you sure want to repost ?", "Yes", "No"))
                        {
                            Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(50);
                            });

                            // Ensuring that the UI updates properly by delaying
                            await Task.Delay(50); // Small delay to see changes
                            Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(80);
                            });
                            await Task.Delay(80); // Small delay to see changes 

                            Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(100);
                                string createQuery = PurchaseReturnLedgerQuery(condition);
                                GetDataBaseResultHelper _gdh = new GetDataBaseResultHelper();
                                string res = _gdh.ExecuteQueryFromDB(createQuery);
                                // An empty result from ExecuteQueryFromDB is taken to mean
                                // success; in any other case no history is written and the result
                                // is shown.
                                if (string.IsNullOrEmpty(res))
                                {
                                    MstListHelper mfH = new MstListHelper();
                                    try
                                    {
                                        // Here the TransId attribute stores the whole subquery
                                        // text rather than a number.
                                        XElement vs = new XElement("Repost", new XElement("RepostData", new XAttribute("TransId", condition)));
                                        mfH.SaveFScreenSaveHistory((int)MenuItemId.PurchaseReturnLedgerReposting, vs, "Purchase Return Reposting");
                                    }
                                    catch (Exception ex)
                                    {


                                    }

                                    _msgh.MessageBox(MessageType.Information, "All Purchase Return ledger reposted sucessfully.");
                                    // The voucher box is cleared on success, as in the single
                                    // path, though this path does not read it.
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
                });
                // Reached after either confirmation or cancellation, back on the UI thread, so
                // hiding the bar here covers both cases.
                spPrograssBar.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                spPrograssBar.Visibility = Visibility.Collapsed;
                _msgh.MessageBox(MessageType.Information, ex.Message);
            }

        }



        #endregion

        #region Ledger Query
        /// <summary>
        /// Returns one SQL batch. The condition is pasted into in(...) and may be a single id or a
        /// subquery. Product lines are taxed one by one into #productsTemp, so AV 1000 at CGSTRate
        /// 9 gives CGST 90. They are then summed per TransId into #finalTemp.
        /// </summary>
        private string PurchaseReturnLedgerQuery(string condition)
        {
            // The delete clears existing FLedger rows for the listed TabIds before the inserts, so
            // a rerun does not duplicate the rows they add. Each amount gets a pair of rows: a PRY
            // debit on the header account and a REV credit on the other account. TabId 14 is used
            // for AV, 15 for CGST, 16 for SGST, 17 for IGST and 5 for round-off. A pair is skipped
            // when its amount is zero, so a voucher with no IGST gets no TabId 17 rows. The AV
            // rows also need an AccHeader match. The tax and round-off rows need an FSecHeader
            // match. Only vouchers with product rows reach #finalTemp, so the rest are neither
            // deleted nor rebuilt.
            string q = " \r\n---Debit\r\n" +
                "select v.TransId as TransId,p.AV as AV,(p.AV*p.SGSTRate)/100 as SGST,(p.AV*p.CGSTRate)/100 as CGST,\r\n" +
                "(p.AV*p.IGSTRate)/100 as IGST\r\n" +
                "into #productsTemp\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FProducts p on v.TransId = p.TransId\r\n" +
                "where v.TransId in(" + condition + ")\r\n\r\n" +
                "select TransId,SUM(AV) as AV,SUM(SGST) as SGST,SUM(CGST) as CGST,SUM(IGST) as IGST into #finalTemp from #productsTemp\r\n" +
                "group by TransId\r\n\r\n" +
                "delete from dbo.FLedger where TransId in(Select TransId from #finalTemp)\r\n" +
                "and TabId in(0,5,14,15,16,17)\r\n\r\n" +
                "---AV\r\n" +
                "Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\n" +
                "select  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,\r\n" +
                "h.ContraAccId as ContraAccId,p.AV as Debit,0 as Credit,14 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.AccHeader ah on v.TransId = ah.TransId \r\n" +
                "join #finalTemp p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and p.AV!=0\r\n\r\n" +
                "Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\n" +
                "select  v.TransId as TransId,0 as RNo,h.ContraAccId as AccountId,\r\n" +
                "h.AccountId as ContraAccId,0 as Debit,p.AV as Credit,14 as TabId,'REV',h.AccountId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.AccHeader ah on v.TransId = ah.TransId \r\n" +
                "join #finalTemp p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and p.AV!=0\r\n\r\n" +
                "--CGST\r\n" +
                "Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\n" +
                "select  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,\r\n" +
                "sh.CGSTAccId as ContraAccId,p.CGST as Debit,0 as Credit,15 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId \r\n" +
                "join #finalTemp p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and p.CGST!=0\r\n\r\n" +
                "Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\n" +
                "select  v.TransId as TransId,0 as RNo,sh.CGSTAccId as AccountId,\r\n" +
                "h.AccountId as ContraAccId,0 as Debit,p.CGST as Credit,15 as TabId,'REV',h.AccountId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId \r\n" +
                "join #finalTemp p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and p.CGST!=0\r\n\r\n" +
                "--SGST\r\n" +
                "Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\n" +
                "select  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,\r\n" +
                "sh.SGSTAccId as ContraAccId,p.SGST as Debit,0 as Credit,16 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId \r\n" +
                "join #finalTemp p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and p.SGST!=0\r\n\r\n" +
                "Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\n" +
                "select  v.TransId as TransId,0 as RNo,sh.SGSTAccId as AccountId,\r\n" +
                "h.AccountId as ContraAccId,0 as Debit,p.SGST as Credit,16 as TabId,'REV',h.AccountId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId \r\n" +
                "join #finalTemp p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and p.SGST!=0\r\n\r\n" +
                "--IGST\r\n" +
                "Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\n" +
                "select  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,\r\n" +
                "sh.IGSTAccId as ContraAccId,p.IGST as Debit,0 as Credit,17 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId \r\n" +
                "join #finalTemp p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and p.IGST!=0\r\n\r\n" +
                "Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\n" +
                "select  v.TransId as TransId,0 as RNo,sh.IGSTAccId as AccountId,\r\n" +
                "h.AccountId as ContraAccId,0 as Debit,p.IGST as Credit,17 as TabId,'REV',h.AccountId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId \r\n" +
                "join #finalTemp p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and p.IGST!=0\r\n\r\n" +
                "--Roundoff amount\r\n" +
                "Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\n" +
                "select  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,\r\n" +
                "sh.RoundoffAccId as ContraAccId,sh.RoundoffAmt as Debit,0 as Credit,5 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId \r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and sh.RoundoffAmt!=0\r\n\r\n" +
                "Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)\r\n" +
                "select  v.TransId as TransId,0 as RNo,sh.RoundoffAccId as AccountId,\r\n" +
                "h.AccountId as ContraAccId,0 as Debit,sh.RoundoffAmt as Credit,5 as TabId,'REV',h.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId \r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and sh.RoundoffAmt!=0\r\n\r\n\r\n\r\ndrop table #productsTemp,#finalTemp ";
            // The batch ends by dropping both temp tables, so a later run in the same session can
            // create them again with SELECT INTO.
            return q;
        }
        #endregion
    }
}
