/*
 * Lets a user rebuild the ledger rows of sales invoice vouchers, either for one voucher found by
 * its series number or for every voucher of the loaded menu items. On construction the control
 * reads menu item ids and names from the database, lists them in the grid, and keeps the ids as a
 * comma-separated string in menuItemIds. The voucher lookup and the all-vouchers condition both
 * embed that string in their SQL, so they depend on the load having run first. Each repost asks
 * for confirmation and steps a progress bar. It then runs one generated SQL batch that deletes and
 * reinserts FLedger rows, and on success it writes a history entry and reports the outcome in a
 * message box.
 */
using BelveLin;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace SyvoDex.Transactions.LedgerRepost
{
    /// <summary>
    /// Interaction logic for AccSIVNosRepostingUC.xaml
    /// </summary>
    public partial class AccSIVNosRepostingUC : UserControl
    {
        #region Global Veriable

        /// <summary>
        /// Shows every prompt and notice. Its overload with two button captions works as a yes/no
        /// test, and that result decides whether a repost goes ahead.
        /// </summary>
        MSGHelper _msgh;
        /// <summary>
        /// Comma-separated MenuItemId list built by FillBodyValuesForSI. For example, rows with ids
        /// 5 and 7 give "5,7". It stays empty if that query returns no rows.
        /// </summary>
        string menuItemIds;
        #endregion

        public AccSIVNosRepostingUC()
        {
            InitializeComponent();
            menuItemIds = string.Empty;
            // Filling the grid also fills menuItemIds, so the id list is ready before either
            // repost button can be used.
            dgBodyBody.ItemsSource = FillBodyValuesForSI();
            dgBodyBody.LoadingRow += dgBodyBody_LoadingRow;
        }

        private void dgBodyBody_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row gets the header "1", the second "2", and so
            // on.
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }
        /// <summary>
        /// Builds the grid rows and, as a side effect, rebuilds menuItemIds from the same result
        /// set, so the two always describe the same menu items.
        /// </summary>
        private List<RepostingData> FillBodyValuesForSI()
        {
            // Reset first so a repeated call replaces the id list instead of appending to the old
            // one.
            menuItemIds = string.Empty;
            List<RepostingData> list = new List<RepostingData>();
            // dbo.GetMultiMenuItemIds turns the id list in the query text into rows, and
            // dbo.MenuItemName adds each id's display name.
            var query = @"select MenuItemId,dbo.MenuItemName(MenuItemId) as MenuItemName from dbo.GetMultiMenuItemIds('8129,8130')";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            // A null or empty table yields an empty list and leaves menuItemIds empty.
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    RepostingData obj = new RepostingData();
                    // The first id goes in without a leading comma, and each later one is appended
                    // after a comma.
                    if (!string.IsNullOrEmpty(menuItemIds))
                    {
                        menuItemIds = menuItemIds + "," + dt.Rows[i]["MenuItemId"].ToString();
                    }
                    else
                    {
                        menuItemIds = dt.Rows[i]["MenuItemId"].ToString();
                    }

                    // Convert.ToInt32 throws if the id text is not an integer. Nothing in this
                    // method or the constructor catches it, so construction would fail.
                    obj.MenuItemId = Convert.ToInt32(dt.Rows[i]["MenuItemId"].ToString());
                    obj.MenuItemName = dt.Rows[i]["MenuItemName"].ToString();
                    list.Add(obj);
                }
            }
            return list;
        }
        /// <summary>
        /// Keeps the bar, its caption and its tooltip in step. For example, 50 gives value 50, text
        /// "50%" and tooltip "50%".
        /// </summary>
        private void SetPrograssbarValue(double value)
        {
            myProgressBar.Value = value;
            txtPrograssbarText.Text = value.ToString() + "%";
            myProgressBar.ToolTip = string.Format("{0}%", myProgressBar.Value);
        }

        private void btnSIRepostSingleVoucher_Click(object sender, RoutedEventArgs e)
        {
            // The click handler only starts the async method and does not await it.
            SILedgerRepostingForSingleVoucher();
        }
        /// <summary>
        /// Runs as async void, so callers cannot await it. All failures are caught inside and shown
        /// as messages. The order is: validate the text, resolve it to a TransId, confirm, step the
        /// progress bar, then repost that single voucher.
        /// </summary>
        public async void SILedgerRepostingForSingleVoucher()
        {
            try
            {
                // A missing control or empty text box shows a prompt and never touches the
                // database.
                if (txtVoucherNo != null && !string.IsNullOrEmpty(txtVoucherNo.Text))
                {
                    // The lookup returns 0 when no voucher matches, which leads to the "Invalid
                    // voucher no." branch.
                    long transId = GetVoucherTransIdByVSNo(txtVoucherNo.Text);
                    if (transId > 0)
                    {
                        spPrograssBar.Visibility = Visibility.Visible;
                        // The body runs on a thread-pool thread, so every touch of a WPF control
                        // is sent back to the UI thread through Dispatcher.Invoke.
                        await Task.Run(async () =>
                        {
                            Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(10);
                            });
                            // Invoke with an async lambda returns that lambda's Task. Awaiting it
                            // keeps the outer Task.Run from finishing until the confirmation and
                            // the repost are done.
                            await Dispatcher.Invoke(async () =>
                            {
                                // The confirmation runs on the UI thread. Answering "No" goes to
                                // the else branch, which hides the bar and clears the voucher
                                // number.
                                if (_msgh.MessageBox(MessageType.Information, "Are you sure want to repost ?", "Yes", "No"))
                                {
                                    Dispatcher.Invoke(() =>
                                    {
                                        SetPrograssbarValue(50);
                                    });
                                    // The short delays do no work. They only let the bar visibly
                                    // move from 50 to 80 to 100 before the database call starts.
                                    await Task.Delay(50);
                                    Dispatcher.Invoke(() =>
                                    {
                                        SetPrograssbarValue(80);
                                    });
                                    await Task.Delay(80);
                                    Dispatcher.Invoke(() =>
                                    {
                                        SetPrograssbarValue(100);
                                        // The repost runs inside this UI-thread call, so the
                                        // window does not respond until the SQL batch returns.
                                        GetQueryForSILedgerReposting(transId);

                                    });
                                }
                                else
                                {
                                    spPrograssBar.Visibility = Visibility.Collapsed;
                                    txtVoucherNo.Text = null;
                                }
                            });
                        });
                        // Reached after either answer, once the awaited Task completes, so the bar
                        // is hidden after the repost and its messages.
                        spPrograssBar.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        // Any TransId that is not positive is treated as unknown, and the entered
                        // text is cleared.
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
                // Covers failures in the lookup and in the repost alike. The bar is hidden so it
                // does not stay stuck on screen.
                spPrograssBar.Visibility = Visibility.Collapsed;
                _msgh.MessageBox(MessageType.Information, ex.Message);
            }
        }
        /// <summary>
        /// Reposts one voucher by passing its TransId as the IN list of the batch, for example
        /// "IN(1234)". ExecuteQueryFromDB's result is read as an error text: an empty string means
        /// success, and anything else is shown to the user.
        /// </summary>
        private void GetQueryForSILedgerReposting(long transId)
        {
            string query = SalesInvLedgerQuery(transId.ToString());
            string res = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
            if (string.IsNullOrEmpty(res))
            {
                MstListHelper saveReceipt = default(MstListHelper);
                // The history write sits in its own try with an empty catch. A failure there is
                // swallowed, and the success message still appears.
                try
                {
                    // Produces <Repost><RepostData TransId="1234"/></Repost> for TransId 1234.
                    var xml = new System.Xml.Linq.XElement("Repost",
                                new System.Xml.Linq.XElement("RepostData",
                                     new System.Xml.Linq.XAttribute("TransId", transId)));
                    saveReceipt.SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.SalesInvoiceRepost), xml, "Sale Invoice Reposting");
                }
                catch (Exception)
                {
                }
                // The message reads txtVoucherNo.Text before the next line clears it, so these two
                // lines must stay in this order.
                _msgh.MessageBox(MessageType.Information, "'" + txtVoucherNo.Text + "' ledger reposted sucessfully.");
                txtVoucherNo.Text = null;
            }
            else
            {
                // On failure the voucher number is kept, so the user can see which voucher failed
                // and try again.
                _msgh.MessageBox(MessageType.Information, res);
            }

        }
        /// <summary>
        /// Finds the TransId of a voucher whose series number equals vsno, limited to the menu
        /// items in menuItemIds. It returns 0 when nothing is found or the result does not parse as
        /// a long.
        /// </summary>
        private long GetVoucherTransIdByVSNo(string vsno)
        {
            long transId = 0;
            // Single quotes in the entered number are doubled before it goes into the SQL literal,
            // so "A'1" becomes 'A''1'. A null vsno is treated as empty.
            var query = @"select TransId from dbo.Voucher
where MenuItemId in(select MenuItemId from dbo.GetMultiMenuItemIds('" + menuItemIds + @"')) 
and dbo.VoucherSeriesNo(TransId)= '" + (vsno ?? string.Empty).Replace("'", "''") + "'";
            var result = new GetDataBaseResultHelper().GetResultFromDB(query);
            // An empty result skips parsing. A non-numeric result makes TryParse leave transId at
            // 0, so both cases return 0.
            if (!string.IsNullOrEmpty(result))
            {
                long.TryParse(result, out transId);
                return transId;
            }
            return transId;
        }
        private void btnRepostAllSIVouchers_Click(object sender, RoutedEventArgs e)
        {
            // Starts the all-vouchers repost without awaiting it, as the single-voucher button
            // does.
            LedgerRepostingforAllSI();
        }
        /// <summary>
        /// Same confirmation and progress flow as the single-voucher repost, but the batch targets
        /// every voucher of the loaded menu items in one database call.
        /// </summary>
        private async void LedgerRepostingforAllSI()
        {
            // The condition is a SELECT, not an id list. Placed inside IN(...) in the batch, it
            // becomes a subquery, so every matching voucher is reposted together.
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
                    // Awaiting the Task that Invoke returns keeps the bar visible until the
                    // confirmation and the whole batch have finished.
                    await Dispatcher.Invoke(async () =>
                    {
                        if (_msgh.MessageBox(MessageType.Information, "Are you sure want to repost ?", "Yes", "No"))
                        {
                            Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(50);
                            });
                            await Task.Delay(50);
                            Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(80);
                            });
                            await Task.Delay(80);
                            Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(100);
                                // The batch runs on the UI thread, so the window stays
                                // unresponsive for as long as all vouchers take.
                                string query = SalesInvLedgerQuery(condition);
                                string res = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
                                if (string.IsNullOrEmpty(res))
                                {
                                    MstListHelper saveReceipt = default(MstListHelper);
                                    try
                                    {
                                        // In this path the TransId attribute holds the SQL text of
                                        // the condition rather than a numeric id.
                                        var xml = new System.Xml.Linq.XElement("Repost",
                                                    new System.Xml.Linq.XElement("RepostData",
                                                         new System.Xml.Linq.XAttribute("TransId", condition)));
                                        // Any failure writing the history is swallowed by the
                                        // empty catch, so the success message below still shows.
                                        saveReceipt.SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.SalesInvoiceRepost), xml, "Sale Invoice Reposting");
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    _msgh.MessageBox(MessageType.Information, " All sales invoice ledger reposted sucessfully.");
                                    txtVoucherNo.Text = null;

                                }
                                else
                                {
                                    // A non-empty result from ExecuteQueryFromDB is the error text
                                    // and is shown as is. No history entry is written.
                                    _msgh.MessageBox(MessageType.Information, res);
                                }

                            });
                        }
                        else
                        {
                            // Declining hides the bar and clears the voucher box, the same as in
                            // the single-voucher flow.
                            spPrograssBar.Visibility = Visibility.Collapsed;
                            txtVoucherNo.Text = null;
                        }
                    });
                });
                spPrograssBar.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                spPrograssBar.Visibility = Visibility.Collapsed;
                _msgh.MessageBox(MessageType.Information, ex.Message);
            }
        }
        /// <summary>
        /// Builds, but does not run, one SQL batch in three phases. First come invoice totals and
        /// header amounts, then charges and deductions, then payment rows. The condition is pasted
        /// verbatim into four IN(...) clauses, so it must be a comma-separated TransId list or a
        /// one-column SELECT. The charges phase reads dbo.FChargesDeductions: the charge takes the
        /// row's AV when Charges is positive, the deduction takes Deductions when it is positive,
        /// and zero otherwise. Both use TabId 22, and taxes use 20, 19 and 21, keeping each row's
        /// RNo. The payments phase copies dbo.FAccounts amounts into TabId 2 pairs with RNo 0.
        /// </summary>
        private string SalesInvLedgerQuery(string condition)
        {
            // For each product row, tax is computed as AV times rate over 100 (AV 1000 at SGSTRate
            // 9 gives SGST 90) and summed per TransId into #finalTemp. The existing FLedger rows
            // for the listed TabIds are deleted, and PRY and REV pairs are inserted for cash,
            // card, UPI, UPI2, refund, bill discount, AV, the three taxes and round-off. Each pair
            // posts one amount as a credit on one account and a debit on the other, with the
            // accounts swapped, and zero amounts are skipped. Header rows are written only for
            // vouchers that have product rows. TabIds 2 and 19 to 22 are deleted for every voucher
            // in the condition, because the later phases insert them for any voucher in the
            // condition.
            string result = @" 
---Sales Invoice
select v.TransId as TransId,p.AV as AV,(p.AV*p.SGSTRate)/100 as SGST,(p.AV*p.CGSTRate)/100 as CGST,
(p.AV*p.IGSTRate)/100 as IGST
into #productsTemp
from dbo.Voucher v
join dbo.FProducts p on v.TransId = p.TransId
where v.TransId in(" + condition + @")

select TransId,SUM(AV) as AV,SUM(SGST) as SGST,SUM(CGST) as CGST,SUM(IGST) as IGST into #finalTemp from #productsTemp
group by TransId 

delete from dbo.FLedger where TransId in(Select TransId from #finalTemp)
and TabId in(0,2,5,6,7,8,9,10,14,15,16,17,19,20,21,22,28)
delete from dbo.FLedger where TransId in(" + condition + @")
and TabId in(2,19,20,21,22)

---CashAmount
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,
sh.CashAccId as ContraAccId,0 as Debit,sh.CashAmt as Credit,6 as TabId,'PRY',sh.CashAccId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.AccSalesHeader sh on v.TransId = sh.TransId  
where v.TransId  in(Select TransId from #finalTemp)
and sh.CashAmt!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,sh.CashAccId as AccountId,
h.AccountId as ContraAccId,sh.CashAmt as Debit,0 as Credit,6 as TabId,'REV',h.AccountId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.AccSalesHeader sh on v.TransId = sh.TransId  
where v.TransId  in(Select TransId from #finalTemp)
and sh.CashAmt!=0

---CardAmt
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,
sh.CardAccId as ContraAccId,0 as Debit,sh.CardAmt as Credit,7 as TabId,'PRY',sh.CardAccId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.AccSalesHeader sh on v.TransId = sh.TransId  
where v.TransId  in(Select TransId from #finalTemp)
and sh.CardAmt!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,sh.CardAccId as AccountId,
h.AccountId as ContraAccId,sh.CardAmt as Debit,0 as Credit,7 as TabId,'REV',h.AccountId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.AccSalesHeader sh on v.TransId = sh.TransId  
where v.TransId  in(Select TransId from #finalTemp)
and sh.CardAmt!=0

---UPI
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,
sh.UPIAccId as ContraAccId,0 as Debit,sh.UPI as Credit,8 as TabId,'PRY',sh.UPIAccId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.AccSalesHeader sh on v.TransId = sh.TransId  
where v.TransId  in(Select TransId from #finalTemp)
and sh.UPI!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,sh.UPIAccId as AccountId,
h.AccountId as ContraAccId,sh.UPI as Debit,0 as Credit,8 as TabId,'REV',h.AccountId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.AccSalesHeader sh on v.TransId = sh.TransId  
where v.TransId  in(Select TransId from #finalTemp)
and sh.UPI!=0

---UPI2
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,
sh.UPIAccId2 as ContraAccId,0 as Debit,sh.UPI2 as Credit,28 as TabId,'PRY',sh.UPIAccId2 as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.AccSalesHeader sh on v.TransId = sh.TransId  
where v.TransId  in(Select TransId from #finalTemp)
and sh.UPI2!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,sh.UPIAccId2 as AccountId,
h.AccountId as ContraAccId,sh.UPI2 as Debit,0 as Credit,28 as TabId,'REV',h.AccountId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.AccSalesHeader sh on v.TransId = sh.TransId  
where v.TransId  in(Select TransId from #finalTemp)
and sh.UPI2!=0

---Refund
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,
sh.CashAccId as ContraAccId,sh.Refund as Debit,0 as Credit,9 as TabId,'PRY',sh.CashAccId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.AccSalesHeader sh on v.TransId = sh.TransId  
where v.TransId  in(Select TransId from #finalTemp)
and sh.Refund!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,sh.CashAccId as AccountId,
h.AccountId as ContraAccId,0 as Debit,sh.Refund as Credit,9 as TabId,'REV',h.AccountId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.AccSalesHeader sh on v.TransId = sh.TransId  
where v.TransId  in(Select TransId from #finalTemp)
and sh.Refund!=0

---BillDisc
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,
sh.BillDiscAccId as ContraAccId,0 as Debit,sh.BillDisc as Credit,10 as TabId,'PRY',h.ContraAccId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.AccSalesHeader sh on v.TransId = sh.TransId  
where v.TransId  in(Select TransId from #finalTemp)
and sh.BillDisc!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,sh.BillDiscAccId as AccountId,
h.AccountId as ContraAccId,sh.BillDisc as Debit,0 as Credit,10 as TabId,'REV',h.AccountId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.AccSalesHeader sh on v.TransId = sh.TransId  
where v.TransId  in(Select TransId from #finalTemp)
and sh.BillDisc!=0

---AV
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,
h.ContraAccId as ContraAccId,p.AV as Debit,0 as Credit,14 as TabId,'PRY',h.ContraAccId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.AccHeader ah on v.TransId = ah.TransId 
join #finalTemp p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp)
and p.AV!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,h.ContraAccId as AccountId,
h.AccountId as ContraAccId,0 as Debit,p.AV as Credit,14 as TabId,'REV',h.AccountId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.AccHeader ah on v.TransId = ah.TransId 
join #finalTemp p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp)
and p.AV!=0

--CGST
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,
sh.CGSTAccId as ContraAccId,p.CGST as Debit,0 as Credit,15 as TabId,'PRY',h.ContraAccId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.FSecHeader sh on v.TransId = sh.TransId 
join #finalTemp p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp)
and p.CGST!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,sh.CGSTAccId as AccountId,
h.AccountId as ContraAccId,0 as Debit,p.CGST as Credit,15 as TabId,'REV',h.AccountId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.FSecHeader sh on v.TransId = sh.TransId 
join #finalTemp p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp)
and p.CGST!=0

--SGST
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,
sh.SGSTAccId as ContraAccId,p.SGST as Debit,0 as Credit,16 as TabId,'PRY',h.ContraAccId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.FSecHeader sh on v.TransId = sh.TransId 
join #finalTemp p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp)
and p.SGST!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,sh.SGSTAccId as AccountId,
h.AccountId as ContraAccId,0 as Debit,p.SGST as Credit,16 as TabId,'REV',h.AccountId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.FSecHeader sh on v.TransId = sh.TransId 
join #finalTemp p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp)
and p.SGST!=0

--IGST
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,
sh.IGSTAccId as ContraAccId,p.IGST as Debit,0 as Credit,17 as TabId,'PRY',h.ContraAccId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.FSecHeader sh on v.TransId = sh.TransId 
join #finalTemp p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp)
and p.IGST!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,sh.IGSTAccId as AccountId,
h.AccountId as ContraAccId,0 as Debit,p.IGST as Credit,17 as TabId,'REV',h.AccountId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.FSecHeader sh on v.TransId = sh.TransId 
join #finalTemp p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp)
and p.IGST!=0

--Roundoff amount
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,h.AccountId as AccountId,
sh.RoundoffAccId as ContraAccId,sh.RoundoffAmt as Debit,0 as Credit,5 as TabId,'PRY',h.ContraAccId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.FSecHeader sh on v.TransId = sh.TransId 
where v.TransId  in(Select TransId from #finalTemp)
and sh.RoundoffAmt!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,sh.RoundoffAccId as AccountId,
h.AccountId as ContraAccId,0 as Debit,sh.RoundoffAmt as Credit,5 as TabId,'REV',h.AccountId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.FSecHeader sh on v.TransId = sh.TransId 
where v.TransId  in(Select TransId from #finalTemp)
and sh.RoundoffAmt!=0

drop table #productsTemp,#finalTemp

---Purchase CD Reposting
select v.TransId as TransId,p.AccountId,p.ContraAccId,p.RNo as RNo,
case when Charges > 0 then p.AV else 0 end as Charges, case when Deductions > 0 then p.Deductions else 0 end as Deductions,
(p.AV*p.SGSTRate)/100 as SGST,(p.AV*p.CGSTRate)/100 as CGST,
(p.AV*p.IGSTRate)/100 as IGST 
into #finalTemp1
from dbo.Voucher v
join dbo.FChargesDeductions p on v.TransId = p.TransId
where v.TransId in (" + condition + @")

---Charges
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,p.RNo as RNo,p.ContraAccId as AccountId,
p.AccountId as ContraAccId,p.Charges as Debit,0 as Credit,22 as TabId,'PRY',p.AccountId as PryContraAccId
from dbo.Voucher v  
join #finalTemp1 p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp1)
and p.Charges!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,p.RNo as RNo,p.AccountId as AccountId,
p.ContraAccId as ContraAccId,0 as Debit,p.Charges as Credit,22 as TabId,'REV',p.ContraAccId as PryContraAccId
from dbo.Voucher v  
join #finalTemp1 p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp1)
and p.Charges!=0

---Deductions
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,p.RNo as RNo,p.ContraAccId as AccountId,
p.AccountId as ContraAccId,0 as Debit,p.Deductions as Credit,22 as TabId,'PRY',p.AccountId as PryContraAccId
from dbo.Voucher v  
join #finalTemp1 p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp1)
and p.Deductions!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,p.RNo as RNo,p.AccountId as AccountId,
p.ContraAccId as ContraAccId,p.Deductions as Debit,0 as Credit,22 as TabId,'REV',p.ContraAccId as PryContraAccId
from dbo.Voucher v  
join #finalTemp1 p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp1)
and p.Deductions!=0

--CGST
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,p.RNo as RNo,p.ContraAccId as AccountId,
sh.CGSTAccId as ContraAccId,p.CGST as Debit,0 as Credit,20 as TabId,'PRY',h.ContraAccId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.FSecHeader sh on v.TransId = sh.TransId 
join #finalTemp1 p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp1)
and p.CGST!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,p.RNo as RNo,sh.CGSTAccId as AccountId,
p.ContraAccId as ContraAccId,0 as Debit,p.CGST as Credit,20 as TabId,'REV',p.ContraAccId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.FSecHeader sh on v.TransId = sh.TransId 
join #finalTemp1 p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp1)
and p.CGST!=0

--SGST
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,p.RNo as RNo,p.ContraAccId as AccountId,
sh.SGSTAccId as ContraAccId,p.SGST as Debit,0 as Credit,19 as TabId,'PRY',h.ContraAccId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.FSecHeader sh on v.TransId = sh.TransId 
join #finalTemp1 p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp1)
and p.SGST!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,p.RNo as RNo,sh.SGSTAccId as AccountId,
p.ContraAccId as ContraAccId,0 as Debit,p.SGST as Credit,19 as TabId,'REV',p.ContraAccId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.FSecHeader sh on v.TransId = sh.TransId 
join #finalTemp1 p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp1)
and p.SGST!=0

--IGST
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,p.RNo as RNo,p.ContraAccId as AccountId,
sh.IGSTAccId as ContraAccId,p.IGST as Debit,0 as Credit,21 as TabId,'PRY',h.ContraAccId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.FSecHeader sh on v.TransId = sh.TransId 
join #finalTemp1 p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp1)
and p.IGST!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,p.RNo as RNo,sh.IGSTAccId as AccountId,
p.ContraAccId as ContraAccId,0 as Debit,p.IGST as Credit,21 as TabId,'REV',p.ContraAccId as PryContraAccId
from dbo.Voucher v
join dbo.FHeader h on v.TransId = h.TransId
join dbo.FSecHeader sh on v.TransId = sh.TransId 
join #finalTemp1 p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp1)
and p.IGST!=0 
drop table #finalTemp1

----sales payments---
---Debit
select v.TransId as TransId,p.RNo as RNo, p.Amount as Amount,p.AccountId ,p.ContraAccountId as ContraAccId into #finalTemp4
from dbo.Voucher v
join dbo.FAccounts p on v.TransId = p.TransId
where v.TransId in (" + condition + @")

--delete from dbo.FLedger where TransId in(Select TransId from #finalTemp4)
--and tabid =2
---Amount
Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,p.AccountId as AccountId,
p.ContraAccId as ContraAccId,0 as Debit,p.Amount as Credit,2 as TabId,'PRY',p.ContraAccId as PryContraAccId
from dbo.Voucher v 
join #finalTemp4 p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp4)
and p.Amount!=0

Insert into dbo.FLedger (TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)
select  v.TransId as TransId,0 as RNo,p.ContraAccId as AccountId,
p.AccountId as ContraAccId,p.Amount as Debit,0 as Credit,2 as TabId,'REV',p.ContraAccId as PryContraAccId
from dbo.Voucher v 
join #finalTemp4 p on v.TransId = p.TransId
where v.TransId  in(Select TransId from #finalTemp4)
and p.Amount!=0

drop table #finalTemp4 ";
            // Only the SQL text is returned. The caller executes it and reads any error message
            // from the result.
            return result;
        }

    }

}
