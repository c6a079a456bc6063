/*
 * Rebuilds purchase-voucher ledger rows in FLedger, either for one voucher looked up by its series
 * number or for all vouchers of a fixed set of menu items. The constructor calls FillBodyValues,
 * which fills the grid and builds the comma-separated menuItemIds string; the voucher lookup and
 * the all-vouchers condition both splice that string into SQL, so it has to be filled before
 * either repost button is used. Both repost paths show a progress panel, ask for confirmation, and
 * then, on the UI thread, run the batch text built by PurchaseVoucherLedgerQuery through
 * ExecuteQueryFromDB. An empty result string counts as success and leads to a screen-history XML
 * entry and a success message; any other result string is shown to the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;

using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using BelveLin.Helpers;

namespace SyvoDex.Transactions.LedgerRepost
{
    public partial class AccPVVNosRepostingUC : UserControl
    {
        #region Declaration
        /// <summary>
        /// Shows every prompt and result in this control; the two-button overload is compared with
        /// true, and both repost paths go on only when it returns true.
        /// </summary>
        MSGHelper _msgh;
        /// <summary>
        /// Comma-separated menu item ids, for example "5,7" after two rows with ids 5 and 7. It
        /// stays empty until FillBodyValues runs, and is reset and rebuilt on each call to it.
        /// </summary>
        string menuItemIds;
        #endregion

        #region Constructor
        public AccPVVNosRepostingUC()
        {
            InitializeComponent();
            menuItemIds = string.Empty;
            // FillBodyValues has the side effect of setting menuItemIds, so this call is what
            // makes the later voucher lookup and the all-vouchers condition work.
            dgBodyBody.ItemsSource = FillBodyValues();
            // Numbers each grid row as it loads.
            dgBodyBody.LoadingRow += DgBodyBody_LoadingRow;
        }

        private void DgBodyBody_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row gets the header "1", the second "2", and so
            // on.
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }
        #endregion

        #region Method

        /// <summary>
        /// Touches UI elements directly, so callers running off the UI thread wrap it in
        /// Dispatcher.Invoke. A value of 50 sets the bar to 50 and both the text and the tooltip to
        /// "50%".
        /// </summary>
        private void SetPrograssbarValue(double value)
        {
            myProgressBar.Value = value;
            txtPrograssbarText.Text = value.ToString() + "%";
            myProgressBar.ToolTip = string.Format("{0}%", myProgressBar.Value);
        }
        /// <summary>
        /// Loads the menu item ids and names for the fixed id list, returns them as grid rows, and
        /// at the same time rebuilds menuItemIds in row order.
        /// </summary>
        private List<RepostingData> FillBodyValues()
        {
            menuItemIds = string.Empty;
            List<RepostingData> repList = new List<RepostingData>();
            // Both the id expansion and the name lookup are done by database functions, so the
            // rows and their order come from dbo.GetMultiMenuItemIds.
            string query = "select MenuItemId,dbo.MenuItemName(MenuItemId) as MenuItemName from dbo.GetMultiMenuItemIds('8089,8090')";
            var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            // When the table is null or empty, the method returns an empty list and menuItemIds
            // stays empty, so later queries pass '' to dbo.GetMultiMenuItemIds.
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var rep = new RepostingData();
                    // A comma is added only before entries after the first: ids 5 then 7 give "5",
                    // then "5,7", with no leading or trailing comma.
                    if (!string.IsNullOrEmpty(menuItemIds))
                        menuItemIds += "," + dt.Rows[i]["MenuItemId"].ToString();
                    else
                        menuItemIds = dt.Rows[i]["MenuItemId"].ToString();
                    // The id goes through ToString and Convert.ToInt32, so a value that is not an
                    // integer would throw a FormatException here.
                    rep.MenuItemId = Convert.ToInt32(dt.Rows[i]["MenuItemId"].ToString());
                    rep.MenuItemName = dt.Rows[i]["MenuItemName"].ToString();
                    repList.Add(rep);
                }
            }
            return repList;
        }
        private void btnPVRepostForSingleVoucher_Click(object sender, RoutedEventArgs e)
        {
            // Starts the single-voucher repost; the async void method returns at its first await,
            // so this handler does not wait for the repost to finish.
            LedgerRepostingForSingleVoucher();
        }

        // Reposting only single voucher
        public async void LedgerRepostingForSingleVoucher()
        {
            // Checks happen in this order: empty input, then an unknown voucher number, then
            // confirmation. The progress panel is shown only after a TransId has been found.
            try
            {
                // A null control or empty text shows a message, clears the box and returns before
                // any database work.
                if (txtVoucherNo != null && !string.IsNullOrEmpty(txtVoucherNo.Text))
                {
                    // Runs synchronously on the UI thread; a result of 0 means no matching voucher
                    // was found, or the returned text could not be parsed.
                    var transId = GetVoucherTransIdByVSNo(txtVoucherNo.Text);
                    if (transId > 0)
                    {
                        spPrograssBar.Visibility = Visibility.Visible;
                        // The background task only hops back to the UI thread. Every UI change and
                        // the repost itself run through Dispatcher.Invoke.
                        await Task.Run(async () =>
                        {
                            Dispatcher.Invoke(() => { SetPrograssbarValue(10); });
                            // The async lambda runs on the UI thread so the confirmation box can
                            // be shown. Invoke returns the lambda's Task, and awaiting it makes
                            // the outer task finish only after the last step of the lambda has
                            // run.
                            await Dispatcher.Invoke(async () =>
                            {
                                // Only an explicit true continues; any other result takes the else
                                // branch.
                                if (_msgh.MessageBox(MessageType.Error, "Are you sure want to repost ?", "Yes", "No") == true)
                                {
                                    // The 50, 80 and 100 steps with 50 ms and 80 ms delays only
                                    // move the bar. The actual database work starts after the bar
                                    // shows 100.
                                    Dispatcher.Invoke(() => { SetPrograssbarValue(50); });
                                    await Task.Delay(50);
                                    Dispatcher.Invoke(() => { SetPrograssbarValue(80); });
                                    await Task.Delay(80);
                                    Dispatcher.Invoke(() =>
                                    {
                                        SetPrograssbarValue(100);
                                        // Runs inside Invoke on the UI thread, so the window does
                                        // not respond while the batch executes. The returned SQL
                                        // text is not used here.
                                        GetQueryForPVLedgerReposting(transId);
                                    });
                                }
                                else
                                {
                                    // Declining hides the panel and clears the voucher number; the
                                    // hide at the end of the method then runs again with no
                                    // effect.
                                    spPrograssBar.Visibility = Visibility.Hidden;
                                    txtVoucherNo.Text = null;
                                }
                            });
                        });
                        // Runs back on the UI thread after the await, and hides the panel whether
                        // the repost ran or was declined.
                        spPrograssBar.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // A TransId of 0, from a missing or unparseable lookup result, ends up
                        // here.
                        _msgh.MessageBox(MessageType.Error, "Invalid voucher no.");
                        txtVoucherNo.Text = null;
                        return;
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please enter voucher no.");
                    txtVoucherNo.Text = null;
                    return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the lookup and from the awaited task end up here; the panel is
                // hidden and only the exception message is shown.
                spPrograssBar.Visibility = Visibility.Hidden;
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }
        /// <summary>
        /// Runs the repost batch for one TransId. The history entry and the success message are
        /// written only when ExecuteQueryFromDB returns an empty string, which this code treats as
        /// success; any other result is shown. Returns the SQL text that was run.
        /// </summary>
        private string GetQueryForPVLedgerReposting(long transId)
        {
            // The id becomes the whole IN list, so TransId 42 turns the condition into "in (42)".
            string query = PurchaseVoucherLedgerQuery(transId.ToString());
            // The returned string is treated as an error text; success is recognised only by an
            // empty or null result.
            string recordsCount = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
            if (string.IsNullOrEmpty(recordsCount))
            {
                // Save Screen Save History
                var msth = new MstListHelper();
                // Any exception while building or saving the history entry is caught and ignored,
                // so the success message below still appears.
                try
                {
                    // Produces <Repost><RepostData TransId="42"/></Repost> for TransId 42.
                    var grayXelemnt = new XElement("Repost",
                                        new XElement("RepostData",
                                        new XAttribute("TransId", transId)
                                     ));
                    // The history is filed under the VoucherReposting menu item, not under the
                    // purchase voucher menu items listed in the grid.
                    msth.SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.VoucherReposting), grayXelemnt, "Purchase Voucher Reposting");
                }
                catch (Exception ex)
                {
                }
                // The message reads the voucher number before the next line clears it, so these
                // two lines must stay in this order.
                _msgh.MessageBox(MessageType.Error, "'" + txtVoucherNo.Text + "' ledger reposted sucessfully.");
                txtVoucherNo.Text = null;
            }
            else
            {
                // Any non-empty result is shown as is and the voucher number is kept in the box.
                _msgh.MessageBox(MessageType.Error, recordsCount);
            }
            // Returns the executed SQL text; the only caller shown ignores it.
            return query;
        }
        /// <summary>
        /// Finds the TransId of the voucher whose series number matches the input, searching only
        /// the menu items in menuItemIds. Returns 0 when nothing matches.
        /// </summary>
        private long GetVoucherTransIdByVSNo(string vsno)
        {
            long transId = 0;
            // A null input is treated as empty, and single quotes are doubled, so O'1 is sent as
            // 'O''1'. The menu item id list is inserted as it stands.
            string query = "select TransId from dbo.Voucher\r\n" +
                "where MenuItemId in(select MenuItemId from dbo.GetMultiMenuItemIds('" + menuItemIds + "')) \r\n" +
                "and dbo.VoucherSeriesNo(TransId)= '" + (vsno ?? string.Empty).Replace("'", "''") + "'";
            // The helper returns a string; an empty or null result goes straight to the return of
            // 0.
            string transIdstr = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(transIdstr))
            {
                // On a parse failure TryParse sets transId to 0, so both returns give 0 in that
                // case.
                long.TryParse(transIdstr, out transId);
                return transId;
            }
            return transId;
        }
        private void btnRepostAllPVVouchers_Click(object sender, RoutedEventArgs e)
        {
            // Starts the all-vouchers repost without waiting for it, the same way as the
            // single-voucher button.
            LedgerRepostingforAllPV();
        }

        // Reposting all purchase vouchers 
        private async void LedgerRepostingforAllPV()
        {
            // This is subquery text, not an id. PurchaseVoucherLedgerQuery pastes it into IN
            // (...), so the same batch reposts every Voucher row of the listed menu items.
            var condition = " select TransId From dbo.Voucher where MenuItemId in (select MenuItemId From dbo.GetMultiMenuItemIds('" + menuItemIds + "'))";
            try
            {
                // Follows the same progress and confirmation sequence as the single-voucher path,
                // but with no input check and no lookup beforehand.
                spPrograssBar.Visibility = Visibility.Visible;
                await Task.Run(async () =>
                {
                    Dispatcher.Invoke(() => { SetPrograssbarValue(10); });
                    await Dispatcher.Invoke(async () =>
                    {
                        if (_msgh.MessageBox(MessageType.Error, "Are you sure want to repost ?", "Yes", "No") == true)
                        {
                            Dispatcher.Invoke(() => { SetPrograssbarValue(50); });
                            await Task.Delay(50);
                            Dispatcher.Invoke(() => { SetPrograssbarValue(80); });
                            await Task.Delay(80);
                            Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(100);
                                // Executes the batch inline instead of calling
                                // GetQueryForPVLedgerReposting, so the success message and the
                                // history entry are written here separately.
                                string query = PurchaseVoucherLedgerQuery(condition);
                                string recordsCount = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
                                // As in the single path, success is recognised only by an empty or
                                // null result string.
                                if (string.IsNullOrEmpty(recordsCount))
                                {
                                    // Save Screen Save History
                                    var msth = new MstListHelper();
                                    try
                                    {
                                        // The TransId attribute holds the subquery text from
                                        // condition rather than a numeric id.
                                        var grayXelemnt = new XElement("Repost",
                                                            new XElement("RepostData",
                                                            new XAttribute("TransId", condition)
                                                         ));
                                        // Saved under the same menu item and description as the
                                        // single-voucher history entry.
                                        msth.SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.VoucherReposting), grayXelemnt, "Purchase Voucher Reposting");
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                    // Also clears any voucher number left in the box, even though
                                    // this path does not use it.
                                    _msgh.MessageBox(MessageType.Error, "All purchase vouchers ledger reposted sucessfully.");
                                    txtVoucherNo.Text = null;
                                }
                                else
                                {
                                    // The error text is shown and nothing else is reset.
                                    _msgh.MessageBox(MessageType.Error, recordsCount);
                                }
                            });
                        }
                        else
                        {
                            // Declining hides the panel and clears the voucher number box.
                            spPrograssBar.Visibility = Visibility.Hidden;
                            txtVoucherNo.Text = null;
                        }
                    });
                });
                // Hides the panel after the awaited task finishes, whether or not the user
                // confirmed.
                spPrograssBar.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                // The exception message is shown and the panel is hidden.
                spPrograssBar.Visibility = Visibility.Hidden;
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }
        /// <summary>
        /// Builds one SQL batch with three sections: product lines, charges and deductions, and
        /// payment accounts. Each section pastes condition into an IN list, so condition can be a
        /// single TransId or a subquery returning TransIds. Because the text runs as one batch,
        /// each #temp table exists only inside it and is dropped at the end of its section. Every
        /// insert writes a pair of rows: a PRY row on one side and a REV row with AccountId and
        /// ContraAccountId swapped and debit and credit reversed. A pair is skipped when its amount
        /// is zero.
        /// </summary>
        private string PurchaseVoucherLedgerQuery(string condition)
        {
            // Product section: tax per line is AV times rate divided by 100, so AV 1000 at a CGST
            // rate of 9 gives 90. Lines are summed per TransId into #finalTemp. The first delete
            // covers only TransIds that have product rows; the second covers every TransId in
            // condition, for TabIds 2 and 19 to 22. Pairs are then inserted for AV (TabId 14),
            // CGST (15), SGST (16), IGST (17) and the FSecHeader round-off (5). These inner joins
            // skip a voucher that lacks matching FHeader, FSecHeader or AccHeader rows. Charges
            // and deductions go to TabId 22, their CGST to 20, SGST to 19 and IGST to 21, keeping
            // each line's RNo. A Charges value takes the line's AV when its Charges column is
            // positive. FAccounts amounts go to TabId 2 with RNo 0.
            string query = "\r\n---Credit\r\n" +
                "select v.TransId as TransId,p.AV as AV,(p.AV*p.SGSTRate)/100 as SGST,(p.AV*p.CGSTRate)/100 as CGST,\r\n" +
                "(p.AV*p.IGSTRate)/100 as IGST\r\n" +
                "into #productsTemp\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FProducts p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in (" + condition + ")\r\n\r\n" +
                "select TransId, SUM(AV) as AV,SUM(SGST) as SGST,SUM(CGST) as CGST,SUM(IGST) as IGST into #finalTemp from #productsTemp\r\n" +
                "group by TransId\r\n\r\n" +
                "delete from dbo.FLedger where TransId in(Select TransId from #finalTemp)\r\n" +
                "And TabId in(0, 2, 5, 14, 15, 16, 17, 19, 20, 21, 22)\r\n\r\n" +
                "delete from dbo.FLedger where TransId in(" + condition + ")\r\n" +
                "And TabId in(2, 19, 20, 21, 22)\r\n\r\n" +
                "-- - AV\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,0 as RNo,h.AccountId as AccountId,\r\n" +
                "h.ContraAccId as ContraAccId,0 as Debit,p.AV as Credit,14 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.AccHeader ah on v.TransId = ah.TransId\r\n" +
                "join #finalTemp p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and p.AV != 0\r\n\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,0 as RNo,h.ContraAccId as AccountId,\r\n" +
                "h.AccountId as ContraAccId,p.AV as Debit,0 as Credit,14 as TabId,'REV',h.AccountId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.AccHeader ah on v.TransId = ah.TransId\r\n" +
                "join #finalTemp p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and p.AV != 0\r\n\r\n" +
                "--CGST\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,0 as RNo,h.AccountId as AccountId,\r\n" +
                "sh.CGSTAccId as ContraAccId,0 as Debit,p.CGST as Credit,15 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId\r\n" +
                "join #finalTemp p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and p.CGST != 0\r\n\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,0 as RNo,sh.CGSTAccId as AccountId,\r\n" +
                "h.AccountId as ContraAccId,p.CGST as Debit,0 as Credit,15 as TabId,'REV',h.AccountId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId\r\n" +
                "join #finalTemp p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and p.CGST != 0\r\n\r\n" +
                "--SGST\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,0 as RNo,h.AccountId as AccountId,\r\n" +
                "sh.SGSTAccId as ContraAccId,0 as Debit,p.SGST as Credit,16 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId\r\n" +
                "join #finalTemp p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and p.SGST != 0\r\n\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,0 as RNo,sh.SGSTAccId as AccountId,\r\n" +
                "h.AccountId as ContraAccId,p.SGST as Debit,0 as Credit,16 as TabId,'REV',h.AccountId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId\r\n" +
                "join #finalTemp p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and p.SGST != 0\r\n\r\n" +
                "--IGST\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,0 as RNo,h.AccountId as AccountId,\r\n" +
                "sh.IGSTAccId as ContraAccId,0 as Debit,p.IGST as Credit,17 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId\r\n" +
                "join #finalTemp p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and p.IGST != 0\r\n\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,0 as RNo,sh.IGSTAccId as AccountId,\r\n" +
                "h.AccountId as ContraAccId,p.IGST as Debit,0 as Credit,17 as TabId,'REV',h.AccountId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId\r\n" +
                "join #finalTemp p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and p.IGST != 0\r\n\r\n" +
                "--Roundoff amount\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,0 as RNo,h.AccountId as AccountId,\r\n" +
                "sh.RoundoffAccId as ContraAccId,0 as Debit,sh.RoundoffAmt as Credit,5 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and sh.RoundoffAmt != 0\r\n\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,0 as RNo,sh.RoundoffAccId as AccountId,\r\n" +
                "h.AccountId as ContraAccId,sh.RoundoffAmt as Debit,0 as Credit,5 as TabId,'REV',h.AccountId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp)\r\n" +
                "and sh.RoundoffAmt != 0\r\n\r\n" +
                "drop table #productsTemp,#finalTemp\r\n\r\n\r\n" +
                "---Purchase CD Reposting\r\n" +
                "select v.TransId as TransId,p.AccountId,p.ContraAccId,p.RNo as RNo,\r\n" +
                "case when Charges > 0 then p.AV else 0 end as Charges, case when Deductions > 0 then p.Deductions else 0 end as Deductions,\r\n" +
                "(p.AV * p.SGSTRate) / 100 as SGST,(p.AV * p.CGSTRate) / 100 as CGST,\r\n" +
                "(p.AV * p.IGSTRate) / 100 as IGST into #finalTemp1\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FChargesDeductions p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in (" + condition + ")\r\n\r\n" +
                "---Charges\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,p.RNo as RNo,p.ContraAccId as AccountId,\r\n" +
                "p.AccountId as ContraAccId,0 as Debit,p.Charges as Credit,22 as TabId,'PRY',p.AccountId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join #finalTemp1 p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp1)\r\n" +
                "and p.Charges != 0\r\n\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,p.RNo as RNo,p.AccountId as AccountId,\r\n" +
                "p.ContraAccId as ContraAccId,p.Charges as Debit,0 as Credit,22 as TabId,'REV',p.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join #finalTemp1 p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp1)\r\n" +
                "and p.Charges != 0\r\n\r\n" +
                "-- - Deductions\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,p.RNo as RNo,p.ContraAccId as AccountId,\r\n" +
                "p.AccountId as ContraAccId,p.Deductions as Debit,0 as Credit,22 as TabId,'PRY',p.AccountId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join #finalTemp1 p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp1)\r\n" +
                "and p.Deductions != 0\r\n\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,p.RNo as RNo,p.AccountId as AccountId,\r\n" +
                "p.ContraAccId as ContraAccId,0 as Debit,p.Deductions as Credit,22 as TabId,'REV',p.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join #finalTemp1 p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp1)\r\n" +
                "and p.Deductions != 0\r\n\r\n" +
                "--CGST\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,p.RNo as RNo,p.ContraAccId as AccountId,\r\n" +
                "sh.CGSTAccId as ContraAccId,0 as Debit,p.CGST as Credit,20 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId\r\n" +
                "join #finalTemp1 p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp1)\r\n" +
                "and p.CGST != 0\r\n\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,p.RNo as RNo,sh.CGSTAccId as AccountId,\r\n" +
                "p.ContraAccId as ContraAccId,p.CGST as Debit,0 as Credit,20 as TabId,'REV',p.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId\r\n" +
                "join #finalTemp1 p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp1)\r\n" +
                "and p.CGST != 0\r\n\r\n" +
                "--SGST\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,p.RNo as RNo,p.ContraAccId as AccountId,\r\n" +
                "sh.SGSTAccId as ContraAccId,0 as Debit,p.SGST as Credit,19 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId\r\n" +
                "join #finalTemp1 p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp1)\r\n" +
                "and p.SGST != 0\r\n\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,p.RNo as RNo,sh.SGSTAccId as AccountId,\r\n" +
                "p.ContraAccId as ContraAccId,p.SGST as Debit,0 as Credit,19 as TabId,'REV',p.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId\r\n" +
                "join #finalTemp1 p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp1)\r\n" +
                "and p.SGST != 0\r\n\r\n" +
                "--IGST\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,p.RNo as RNo,p.ContraAccId as AccountId,\r\n" +
                "sh.IGSTAccId as ContraAccId,0 as Debit,p.IGST as Credit,21 as TabId,'PRY',h.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId\r\n" +
                "join #finalTemp1 p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp1)\r\n" +
                "and p.IGST != 0\r\n\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,p.RNo as RNo,sh.IGSTAccId as AccountId,\r\n" +
                "p.ContraAccId as ContraAccId,p.IGST as Debit,0 as Credit,21 as TabId,'REV',p.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FHeader h on v.TransId = h.TransId\r\n" +
                "join dbo.FSecHeader sh on v.TransId = sh.TransId\r\n" +
                "join #finalTemp1 p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp1)\r\n" +
                "and p.IGST != 0\r\n\r\n\r\n" +
                "drop table #finalTemp1\r\n\r\n\r\n" +
                "---purchase payments--\r\n" +
                "-- - Debit\r\n" +
                "select v.TransId as TransId,p.RNo as RNo, p.Amount as Amount,p.AccountId ,p.ContraAccountId as ContraAccId into #finalTemp3 \r\n" +
                "from dbo.Voucher v\r\n" +
                "join dbo.FAccounts p on v.TransId = p.TransId\r\n" +
                "where v.TransId in  (" + condition + ")\r\n\r\n" +
                "--delete from dbo.FLedger where TransId in(Select TransId from #finalTemp3) \r\n" +
                "--and tabid = 2\r\n" +
                "-- - Amount\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,0 as RNo,p.AccountId as AccountId,\r\n" +
                "p.ContraAccId as ContraAccId,p.Amount as Debit,0 as Credit,2 as TabId,'PRY',p.ContraAccId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join #finalTemp3 p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp3)\r\n" +
                "and p.Amount != 0\r\n\r\n" +
                "Insert into dbo.FLedger(TransId, RNo, AccountId, ContraAccountId, Debit, Credit, TabId, LIdentity, PryContraAccId)\r\n" +
                "select v.TransId as TransId,0 as RNo,p.ContraAccId as AccountId,\r\n" +
                "p.AccountId as ContraAccId,0 as Debit,p.Amount as Credit,2 as TabId,'REV',p.AccountId as PryContraAccId\r\n" +
                "from dbo.Voucher v\r\n" +
                "join #finalTemp3 p on v.TransId = p.TransId\r\n" +
                "where v.TransId  in(Select TransId from #finalTemp3)\r\n" +
                "and p.Amount != 0\r\n\r\n" +
                "drop table #finalTemp3\r\n";

            // The text is returned without being executed; callers pass it to ExecuteQueryFromDB.
            return query;
        }
        #endregion
    }
}
