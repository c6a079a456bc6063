/*
 * Builds the set-off screen on top of FinanceMasterTransaction. The constructor moves the base
 * content into a two-grid layout, adds the grid designs and then gathers the screen rules. Ticks
 * on header check boxes drive the work: Fill loads grids B2 and B3 and the ledger balance, and
 * Auto Adjust spreads one amount over both grids. Each change rewrites APARBalance, which must be
 * zero before save, print or update. The save and update queries get one PendingSetoff insert per
 * adjusted row. Each insert reads its values from a numbered row added with AddBatchValues.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Receivables Payables SetOff voucher (menu 8039): a party's open receivables (left grid) are
    /// set off against its open payables (right grid). Fill loads the bills still pending for the
    /// party and branch, Auto Adjust sets off as much as both sides allow, oldest bills first; the
    /// voucher saves when both sides set off the same amount (ARAP Diff 0), with one pending set-off
    /// per adjusted bill. The party's ledger does not move, as both sides are the same account.
    /// </summary>
    public class FinERPReceivablesPayablesSetOffUC : FinanceMasterTransaction
    {
        /// <summary>
        /// Holds the design's rules first, then any from the config. SetOffQuery reads it, and the
        /// save, update, cancel and delete helpers all receive it.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public FinERPReceivablesPayablesSetOffUC(FI_SessionLib.Constants.LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // Runs before the design's rules are gathered. FillGrid and Rows look up the B2 and B3
            // grids through _configData, and this call adds the two set-off designs to its
            // BfdList.
            SetOffLayout();
            screenFunctionalityList = new FinERPReceivablesPayablesSetOffDesign(this).Functionality(_configData);
            // The config's rules are appended after the design's. When the config has none, the
            // design's rules stand alone.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
        }

        /// <summary>
        /// The screen's own layout (FinERPRecPaySetOffUC): the voucher window with its header in the
        /// top row, the receivables grid on the left and the payables grid on the right below it.
        /// </summary>
        private void SetOffLayout()
        {
            FinERPRecPaySetOffUC layout = new FinERPRecPaySetOffUC();
            // The base content is captured before Content is replaced, and only then added to
            // headerGrid. A WPF element can have only one logical parent, so adding it before the
            // swap would fail.
            UIElement window = Content as UIElement;
            Content = layout;
            layout.headerGrid.Children.Add(window);
            // grids[0] becomes the receivables grid and grids[1] the payables grid through the
            // panels they are given below. The rest of the code relies on that order.
            List<BFD> grids = FinERPReceivablesPayablesSetOffDesign.SetOffGrids();
            _configData.BfdList.AddRange(grids);
            layout.textblock.Children.Add(new TextBlock { Text = grids[0].TabName });
            layout.paytextblock.Children.Add(new TextBlock { Text = grids[1].TabName });
            _dh.BodyDesignProcess(_configData, layout.recbodyGrid, new List<BFD> { grids[0] });
            _dh.BodyDesignProcess(_configData, layout.paybodyGrid, new List<BFD> { grids[1] });
        }

        #region Fill and adjust
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only header columns, whose address starts with "H", start a fill or an adjust. The
            // base processing always runs afterwards, whichever branch was taken.
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                // Fill reloads only when its box is ticked, and unticking leaves the grids as they
                // are. Auto Adjust runs on both tick and untick, with the new state passed on.
                if (columnData.ColumnName == FCols.Fill.ToString() && _configData._headerData.GetBooleanTValue(FCols.Fill.ToString()))
                {
                    FillProcess();
                }
                else if (columnData.ColumnName == FinColNames.AutoAdjust.ToString())
                {
                    AutoAdjustProcess(_configData._headerData.GetBooleanTValue(FinColNames.AutoAdjust.ToString()));
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Loads the party's pending receivables and payables of the branch into the two grids, with
        /// the party's ledger balance.
        /// </summary>
        private void FillProcess()
        {
            long partyId = _configData._headerData.GetCMDTValue(FCols.AccountId.ToString()).Id;
            long branchId = _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id;
            // Only the party is checked here. The branch id goes to the queries exactly as it was
            // read.
            if (partyId <= 0)
            {
                _msgh.MessageBox(MessageType.Error, "Select the party.");
                return;
            }
            // B2 gets the receivable and advance receivable bills, and B3 gets the payable and
            // advance payable bills.
            FillGrid(FTabs.B2.ToString(), PendingType.Receivable, PendingType.AdvanceReceivable, branchId, partyId);
            FillGrid(FTabs.B3.ToString(), PendingType.Payable, PendingType.AdvancePayable, branchId, partyId);
            // The balance is debits minus credits over all of the account's ledger rows, with no
            // branch filter. ISNULL turns an account with no rows into 0.
            var balance = new ParameterizedQuery("select ISNULL(SUM(Debit)-SUM(Credit),0) from dbo.FLedger where AccountId = @AccountId") { Parameters = { { "@AccountId", partyId } } };
            decimal ledgerBalance;
            // If the result cannot be parsed, ledgerBalance stays 0.
            decimal.TryParse(new GetDataBaseResultHelper().GetResultFromDB(balance), out ledgerBalance);
            _configData._headerData.AssignKeyValue(FinColNames.LBalance.ToString(), ledgerBalance);
            // Fresh rows carry whatever AmountAdjust the design's defaults give them, and the
            // difference is recomputed from those values.
            CalculateDifference();
        }

        /// <summary>
        /// PendingBalance is the raised value minus every set-off already recorded against it. A
        /// bill raised at 1000 with set-offs of 300 and 200 shows 500. Only bills with a positive
        /// remainder on Status 0 vouchers are returned, oldest date first, then by TransId. That
        /// order is the order Distribute fills them in.
        /// </summary>
        internal const string PendingBillsQuery = @"Select a.PendingId as Id, b.Date as Date, dbo.VoucherSeriesNo(b.TransId) as VoucherNo, b.RefBillNo as RefBillNo,
b.RefBillDate as RefBillDate, b.TransId as AgainstTransId, a.PendingValue as Balance, a.PendingValue as PendingRaised,
a.PendingValue - ISNULL((Select Sum(ps.PendingSetoffValue) From dbo.PendingSetoff ps Where ps.PendingId = a.PendingId),0) as PendingBalance
From dbo.Pending a Join dbo.FHeader b on a.TransId = b.TransId Join dbo.Voucher v on v.TransId = b.TransId and v.Status = 0
Where a.PendingTypeId in (@PendingType, @AdvancePendingType) And a.PendingBranchId = @BranchId And a.PendingBaseId = @PartyId
And a.PendingValue - ISNULL((Select Sum(ps.PendingSetoffValue) From dbo.PendingSetoff ps Where ps.PendingId = a.PendingId),0) > 0
Order by b.Date, b.TransId";

        private void FillGrid(string address, PendingType pendingType, PendingType advanceType, long branchId, long partyId)
        {
            BFD bfd = _fdh.GetBFD(address, _configData);
            var source = _dexph.GetBodyDataSource(bfd);
            // Clearing first makes a second Fill replace the rows instead of appending to them.
            source.Clear();
            var query = new ParameterizedQuery(PendingBillsQuery)
            {
                Parameters = { { "@PendingType", Convert.ToInt32(pendingType) }, { "@AdvancePendingType", Convert.ToInt32(advanceType) }, { "@BranchId", branchId }, { "@PartyId", partyId } }
            };
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            for (int i = 0; dt != null && i < dt.Rows.Count; i++)
            {
                // Each row starts from the grid's default dictionary. Only query columns the
                // design defines are copied, and NULL values keep the default.
                var rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                foreach (DataColumn column in dt.Columns)
                {
                    if (rowData._MyDict.ContainsKey(column.ColumnName) && dt.Rows[i][column] != DBNull.Value)
                    {
                        rowData.AssignKeyValue(column.ColumnName, dt.Rows[i][column]);
                    }
                }
                _dexph.AddItemsToSource(bfd, rowData);
            }
        }

        /// <summary>
        /// Ticked: both sides set off the smaller of their two pending totals, each bill in date
        /// order taking what is left up to its pending balance. Unticked: nothing is set off.
        /// </summary>
        private void AutoAdjustProcess(bool adjust)
        {
            var receivables = Rows(FTabs.B2.ToString());
            var payables = Rows(FTabs.B3.ToString());
            // With receivables pending 500 + 300 = 800 and payables 600, both sides get 600.
            // Unticking gives 0, which clears every AmountAdjust.
            decimal amount = adjust ? Math.Min(PendingTotal(receivables), PendingTotal(payables)) : 0;
            Distribute(receivables, amount);
            Distribute(payables, amount);
            CalculateDifference();
        }

        internal static decimal PendingTotal(List<FTransDynamicData> rows)
        {
            return rows.Sum(x => x.GetDecimalTValue(FinColNames.PendingBalance.ToString()));
        }

        internal static void Distribute(List<FTransDynamicData> rows, decimal amount)
        {
            foreach (var row in rows)
            {
                // Rows are filled greedily in list order. With an amount of 600 and balances of
                // 500 and 300, the rows get 500 and 100, and every row after that gets 0. Any
                // amount beyond the total is simply dropped.
                decimal adjust = Math.Min(amount, row.GetDecimalTValue(FinColNames.PendingBalance.ToString()));
                row.AssignKeyValue(FinColNames.AmountAdjust.ToString(), adjust);
                amount -= adjust;
            }
        }

        private List<FTransDynamicData> Rows(string address)
        {
            // Reads the grid's live items, so values the user has edited are included.
            return _dexph.GetBodyDataSource(_fdh.GetBFD(address, _configData)).ToList();
        }

        private decimal Adjusted(string address)
        {
            return Rows(address).Sum(x => x.GetDecimalTValue(FinColNames.AmountAdjust.ToString()));
        }

        /// <summary>
        /// ARAP Diff: the receivables set off less the payables set off.
        /// </summary>
        private void CalculateDifference()
        {
            // A positive value means more has been set off on receivables than on payables. For
            // example, 600 against 550 gives 50.
            _configData._headerData.AssignKeyValue(FinColNames.APARBalance.ToString(), Adjusted(FTabs.B2.ToString()) - Adjusted(FTabs.B3.ToString()));
        }

        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            // For the two set-off grids, ending an edit only recomputes the difference and returns
            // null without running the base handling. Other grids go to the base.
            if (IsSetOffGrid(bfd.address))
            {
                // The grids hold the filled bills only; an edit recomputes the difference.
                CalculateDifference();
                return null;
            }
            return base.DataGridRowEditEnding(bfd);
        }

        private static bool IsSetOffGrid(string address)
        {
            return address == FTabs.B2.ToString() || address == FTabs.B3.ToString();
        }
        #endregion

        #region Validation and save
        public override bool ValidTransaction()
        {
            // The && operator stops evaluation early, so the set-off check and its message run
            // only after base validation passes.
            return base.ValidTransaction() && SetOffValidation();
        }

        private bool SetOffValidation()
        {
            // The difference is recomputed first, so a value left over from before the last edit
            // cannot pass or fail the check.
            CalculateDifference();
            if (_configData._headerData.GetDecimalTValue(FinColNames.APARBalance.ToString()) != 0)
            {
                _msgh.MessageBox(MessageType.Error, "Receivables and payables set off should be equal (ARAP Diff should be zero).");
                return false;
            }
            return true;
        }

        /// <summary>
        /// One pending set-off per adjusted bill of the two grids, by the design's rules (receivables
        /// on the Dr tab, payables on the Cr tab), as the designer writes them for body grids; each
        /// statement reads its values from its row of the save batch's @batchValues.
        /// </summary>
        private string SetOffQuery(long transId)
        {
            var sb = new StringBuilder();
            // Only rules for B2 and B3 produce set-offs. Each pending-setoff rule names the row
            // keys holding the pending id and the value, and gives the tab as an enum member name.
            foreach (var rules in screenFunctionalityList.Where(x => IsSetOffGrid(x.address)))
            {
                foreach (var ps in rules._screenLevelPendingsSetoffList)
                {
                    foreach (var row in Rows(rules.address))
                    {
                        long pendingId = row.GetLongTValue(ps.PendingId);
                        decimal value = row.GetDecimalTValue(ps.PendingSetoffValue);
                        // Bills without a pending id, or with nothing adjusted, write no row.
                        if (pendingId > 0 && value > 0)
                        {
                            // The returned n is the number of this batch row, and the insert's
                            // /V/R[@N=n] filter picks exactly that row. TabId is parsed from the
                            // rule's name into PendingSetoffTabIds, and a name the enum lacks
                            // throws.
                            int n = DorbeVio.GetDataBaseResult.AddBatchValues(new[] { new XAttribute("TransId", transId), new XAttribute("RNo", row.GetIntTValue(FCols.LTRNo.ToString())),
                                new XAttribute("MenuItemId", FMData.MenuItemId), new XAttribute("PendingId", pendingId), new XAttribute("PendingSetoffValue", value),
                                new XAttribute("TabId", (int)Enum.Parse(typeof(PendingSetoffTabIds), ps.TabId)) });
                            sb.AppendLine(string.Format(SetOffInsertQuery, n));
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// string.Format fills {0} with the batch row number. Each column is then read from that
        /// row's XML attribute with the SQL type shown.
        /// </summary>
        internal static readonly string SetOffInsertQuery = "Insert into dbo." + FTables.PendingSetoff.ToString() + " (TransId, RNo, MenuItemId, PendingId, PendingSetoffValue, TabId)" +
            " select T.C.value('@TransId', 'bigint'), T.C.value('@RNo', 'int'), T.C.value('@MenuItemId', 'int'), T.C.value('@PendingId', 'bigint')," +
            " T.C.value('@PendingSetoffValue', 'decimal(18,6)'), T.C.value('@TabId', 'int') from @batchValues.nodes('/V/R[@N={0}]') T(C)";

        public override int SaveTransaction(int voucherMethod)
        {
            // Returns 1 whether or not the save succeeded. Only a successful save clears the form.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            // The set-off inserts are added only after the trans id check passes, and they use the
            // same id. The whole text then runs as one save process, and a non-empty return means
            // failure.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                var sb = new StringBuilder();
                sb.AppendLine(query);
                sb.AppendLine(SetOffQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return "Transaction id check failed.";
        }

        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // An empty result from SavingTransaction counts as success.
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Prompt, "Please check the entered values.");
            }
            return false;
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing saves first, and prints only if the saved id passes the check. It returns
            // true in every case.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)PrintTransType.Print);
                TransClearProcess();
            }
            return true;
        }

        public override int UpdateTransaction()
        {
            FTransUpdateHelper updateHelper = new FTransUpdateHelper();
            long transId = _configData._editTransDetails._EditTransId;
            if (transId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(transId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow uw = updateHelper.UpdateTransactionReasonProcess();
                // The update needs both a reason above zero and non-empty comments. Otherwise
                // nothing is written and no message appears.
                if (uw.Reason > 0 && !string.IsNullOrEmpty(uw.Comments))
                {
                    // The update rewrites the voucher's pending set-offs; the grids' ones are added
                    // back after it.
                    string query = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, transId, screenFunctionalityList, FMData, uw) + Environment.NewLine + SetOffQuery(transId);
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(query, transId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        RefreshTransaction();
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Prompt, "Please check the entered values.");
                    }
                }
            }
            // Returns 0 whatever the outcome.
            return 0;
        }

        public override int CancelTransaction(bool showWindow)
        {
            // Cancel and delete receive the same rule list that save and update use.
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override List<ScreenLevelFunctionalityData> GetScreenFunctionalityList()
        {
            return screenFunctionalityList;
        }
        #endregion
    }
}
