/*
 * Books exchange-fluctuation adjustments on a finance transaction screen built on
 * FinanceMasterTransaction. A header button fills the body grid (tab B1) with account balances
 * from a stored procedure, and another button adds one row from a separate window. On save, each
 * body row becomes a pair of currency-ledger inserts that are appended to the common transaction
 * queries. Save and print both go through SaveProcess, and update and update-print both go through
 * UpdateProcess. The functionality list built in the constructor is passed to validation, save,
 * update, cancel and delete.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Linq;

namespace GalveFen.Transactions
{
    public class FinERPBookExFluctuationUC : FinanceMasterTransaction
    {
        /// <summary>
        /// Built once in the constructor and read afterwards by validation, query building, update,
        /// cancel and delete.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public FinERPBookExFluctuationUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design's own functionality entries come first, and any entries already held in
            // _configData are appended after them.
            screenFunctionalityList = new FinERPBookExFluctuationDesign(this).Functionality(_configData);
            // The configuration list may be null, so it is appended only when present.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // With KeyboardNavigationMode.None, the Tab key does not move focus among the tab
            // control's children.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Only columns whose Address starts with "H" are checked here, and then only the names
        /// BtnFill and Add trigger work. The base implementation runs in every case, also after a
        /// fill or an add, and its return value is what the caller gets.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "BtnFill":
                        DoFillProcess();
                        break;
                    case "Add":
                        btnAdd_Click();
                        break;
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// The header must carry a currency id above zero and then an account id above zero.
        /// Because currency is checked first, a header missing both shows only the currency
        /// message. The grid is filled only when both checks pass.
        /// </summary>
        private void DoFillProcess()
        {
            if (_configData._headerData.GetCMDTValue(FCols.CurrencyId.ToString()).Id > 0)
            {
                if (_configData._headerData.GetCMDTValue(FCols.AccountId.ToString()).Id > 0)
                {
                    // The ShowZeroBalAcc flag only picks the procedure: false uses
                    // SP_Trans_GetBalance and true uses SP_Trans_GetBalance_ZeroVisible. The two
                    // branches build rows the same way.
                    if (_configData._headerData.GetBooleanTValue(FinColNames.ShowZeroBalAcc.ToString()) == false)
                    {
                        var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        // The grid is cleared before the procedure runs, so an empty or null
                        // result leaves the grid empty and shows the message below.
                        _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                        var dh = new FusilTransProcess();
                        // The whole header data object is handed to the procedure as its input.
                        var dt3 = dh.GetResultBySP(SPName.SP_Trans_GetBalance.ToString(), _configData._headerData);
                        if (dt3 != null && dt3.Rows.Count > 0)
                        {
                            for (var index1 = 0; index1 < dt3.Rows.Count; index1++)
                            {
                                var ph = new FV2DesignerHelper();
                                // Each row starts from the body's default dictionary, so every
                                // column not assigned below keeps its default value.
                                var dr = new FTransDynamicData(ph.GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                                dr.AssignKeyValue(FCols.AccountId.ToString(), dt3.Rows[index1]["AccountId"]);
                                dr.AssignKeyValue(FCols.CurrencyId.ToString(), dt3.Rows[index1]["CurrencyId"]);
                                dr.AssignKeyValue(FinColNames.Debit.ToString(), dt3.Rows[index1]["Debit"]);
                                dr.AssignKeyValue(FinColNames.DebitInCC.ToString(), dt3.Rows[index1]["DebitInCC"]);
                                dr.AssignKeyValue(FinColNames.Credit.ToString(), dt3.Rows[index1]["Credit"]);
                                dr.AssignKeyValue(FinColNames.CreditInCC.ToString(), dt3.Rows[index1]["CreditInCC"]);
                                dr.AssignKeyValue(FinColNames.BalanceInCC.ToString(), dt3.Rows[index1]["BalanceInCC"]);
                                // BalanceAmount is worked out from the values just copied into the
                                // row: Debit 100 and Credit 40 give 60.
                                dr.AssignKeyValue(FCols.BalanceAmount.ToString(), dr.GetDecimalTValue(FinColNames.Debit.ToString()) - dr.GetDecimalTValue(FinColNames.Credit.ToString()));
                                // The fluctuation starts equal to BalanceInCC and can then be
                                // edited in the grid. A value of -12.50 later becomes DebitInCC
                                // 12.50 in GetCCLedgerQuery.
                                dr.AssignKeyValue(FinColNames.ExchangeFluctuation.ToString(), dr.GetDecimalTValue(FinColNames.BalanceInCC.ToString()));
                                _dexph.AddItemsToSource(bfd, dr);
                            }
                            // Focus goes to the first row, which exists because the result had at
                            // least one row.
                            _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.information, "There are no Accounts for Balance adjustment.");
                        }
                    }
                    else
                    {
                        var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                        var dh = new FusilTransProcess();
                        var dt3 = dh.GetResultBySP(SPName.SP_Trans_GetBalance_ZeroVisible.ToString(), _configData._headerData);
                        if (dt3 != null && dt3.Rows.Count > 0)
                        {
                            for (var index1 = 0; index1 < dt3.Rows.Count; index1++)
                            {
                                var ph = new FV2DesignerHelper();
                                var dr = new FTransDynamicData(ph.GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                                dr.AssignKeyValue(FCols.AccountId.ToString(), dt3.Rows[index1]["AccountId"]);
                                dr.AssignKeyValue(FCols.CurrencyId.ToString(), dt3.Rows[index1]["CurrencyId"]);
                                dr.AssignKeyValue(FinColNames.Debit.ToString(), dt3.Rows[index1]["Debit"]);
                                dr.AssignKeyValue(FinColNames.DebitInCC.ToString(), dt3.Rows[index1]["DebitInCC"]);
                                dr.AssignKeyValue(FinColNames.Credit.ToString(), dt3.Rows[index1]["Credit"]);
                                dr.AssignKeyValue(FinColNames.CreditInCC.ToString(), dt3.Rows[index1]["CreditInCC"]);
                                dr.AssignKeyValue(FinColNames.BalanceInCC.ToString(), dt3.Rows[index1]["BalanceInCC"]);
                                dr.AssignKeyValue(FCols.BalanceAmount.ToString(), dr.GetDecimalTValue(FinColNames.Debit.ToString()) - dr.GetDecimalTValue(FinColNames.Credit.ToString()));
                                dr.AssignKeyValue(FinColNames.ExchangeFluctuation.ToString(), dr.GetDecimalTValue(FinColNames.BalanceInCC.ToString()));
                                _dexph.AddItemsToSource(bfd, dr);
                            }
                            _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.information, "There are no Accounts for Balance adjustment.");
                        }
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.wrongEntry, "Please select The Account/Group");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.wrongEntry, "Please Enter Currency.");
            }
        }

        /// <summary>
        /// The row is added only when the add window reports OKClicked and its header holds an
        /// account id above zero. Otherwise nothing changes. Rows are appended, so the grid is not
        /// cleared first.
        /// </summary>
        private void btnAdd_Click()
        {

            var l = new BookExchangeFluctuationAddWindowUC();
            if (l.cwin.OKClicked)
            {

                if (l._configData._headerData.GetCMDTValue(FCols.AccountId.ToString()).Id > 0)
                {
                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    var ph = new FV2DesignerHelper();
                    var dr = new FTransDynamicData(ph.GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    // Here the whole value returned by GetCMDTValue is assigned, while
                    // DoFillProcess assigns the raw AccountId column from the procedure result.
                    dr.AssignKeyValue(FCols.AccountId.ToString(), l._configData._headerData.GetCMDTValue(FCols.AccountId.ToString()));
                    // The fluctuation is the window's DebitInCC minus CreditInCC: 30 and 10 give
                    // 20, which a save turns into CreditInCC 20.
                    dr.AssignKeyValue(FinColNames.ExchangeFluctuation.ToString(), l._configData._headerData.GetDecimalTValue(FinColNames.DebitInCC.ToString()) - l._configData._headerData.GetDecimalTValue(FinColNames.CreditInCC.ToString()));
                    _dexph.AddItemsToSource(bfd, dr);
                }
            }
        }

        public override bool ValidTransaction()
        {
            // The && operator short-circuits, so FinancialAccountsValidation runs only after the
            // base validation passes.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                return true;
            return false;
        }
        /// <summary>
        /// The screen is cleared only after a successful save. The method returns 1 whether or not
        /// the save succeeded.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            // The common transaction queries come first and the currency-ledger inserts are
            // appended after them. Both are sent in one TransactionSaveProcess call. If
            // CheckTransId fails, nothing is saved and a message is returned.
            var queries = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            // If this check fails, none of the queries built above are executed.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                var sb = new StringBuilder();
                sb.AppendLine(queries);
                sb.AppendLine(GetCCLedgerQuery());
                var transSave = new GetDataBaseResultHelper();
                // An empty result means success, which is how SaveProcess reads it.
                var result = transSave.TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                if (string.IsNullOrEmpty(result))
                    return result;
                else
                    return result;
            }
            // The string is non-empty, so SaveProcess treats it as a failure and shows its own
            // message.
            return "Transaction id check failed.";
        }

        /// <summary>
        /// Produces one insert statement into FI_Trans_CCLedger for each body row, each carrying a
        /// PRY and a REV posting. An empty grid returns an empty string, and only the common
        /// queries are then saved.
        /// </summary>
        private string GetCCLedgerQuery()
        {
            var sbCCQuery = new StringBuilder();
            var prepareQuery = new PrepareQueryHelper();

            var bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);

            var list = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();

            if (list != null && list.Count > 0)
            {
                for (var index = 0; index < list.Count; index++)
                {
                    var row = list[index];

                    decimal debitInCC = 0;
                    decimal creditInCC = 0;

                    var accountId = row.GetCMDTValue(FCols.AccountId.ToString()).Id;
                    // The currency comes from the header's CurrencyId, not from the row, so
                    // every posting in one save uses the same currency id.
                    var currencyId = _configData._headerData.GetCMDTValue(FCols.CurrencyId.ToString()).Id;

                    var excValue = row.GetDecimalTValue(FinColNames.ExchangeFluctuation.ToString());

                    // A negative fluctuation becomes a DebitInCC of its absolute value. Zero or a
                    // positive value becomes a CreditInCC. For example, -25.50 gives debit 25.50
                    // and credit 0, and 40 gives debit 0 and credit 40. Zero leaves both at 0, yet
                    // both postings are still inserted.
                    if (excValue < 0)
                        debitInCC = Math.Abs(excValue);
                    else
                        creditInCC = Math.Abs(excValue);

                    // RNo takes the row's VisualCurrencyExchangeRate read as an integer. When that
                    // is 0 it falls back to the row's VisualCurrencyTypeId, and both postings of
                    // the pair share the value.
                    var visualCurrencyExchangeRate = row.GetIntTValue(FCols.VisualCurrencyExchangeRate.ToString());
                    if (visualCurrencyExchangeRate == 0)
                        visualCurrencyExchangeRate = row.GetIntTValue(FCols.VisualCurrencyTypeId.ToString());
                    // The PRY posting for this body row. Its DebitInCC and CreditInCC hold the
                    // amounts worked out above for this row.
                    var debit = new Dictionary<string, object>()
                    {
                        {LedgerTableColumns.TransId.ToString(),_viewModel._transId },
                        {LedgerTableColumns.RNo.ToString(),visualCurrencyExchangeRate },
                        {LedgerTableColumns.AccountId.ToString(),accountId  },
                        {LedgerTableColumns.ContraAccountId.ToString(),currencyId  },
                        {FTransCols.PryContraAccId.ToString(),currencyId  },
                        {LedgerTableColumns.DebitInCC.ToString(),debitInCC  },
                        {LedgerTableColumns.CreditInCC.ToString(),creditInCC },
                        {LedgerTableColumns.TabId.ToString(),Convert.ToInt32(LedgerTabIds.ExchangeFlucAmount)
                    },
                        {LedgerTableColumns.LIdentity.ToString(), prepareQuery.GetStringValueForPostingNew(FusilPostingType.PRY.ToString())},
                    };

                    // The REV posting for the same row. Its DebitInCC and CreditInCC are the debit
                    // posting's amounts swapped, so each pair balances: PRY debit 25.50 / credit 0
                    // pairs with REV debit 0 / credit 25.50.
                    var credit = new Dictionary<string, object>()
                    {
                        {LedgerTableColumns.TransId.ToString(),_viewModel._transId },
                        {LedgerTableColumns.RNo.ToString(),visualCurrencyExchangeRate },
                        {LedgerTableColumns.AccountId.ToString(),currencyId  },
                        {LedgerTableColumns.ContraAccountId.ToString(),accountId  },
                        {FTransCols.PryContraAccId.ToString(),accountId  },
                        {LedgerTableColumns.DebitInCC.ToString(),creditInCC  },
                        {LedgerTableColumns.CreditInCC.ToString(),debitInCC  },
                        {LedgerTableColumns.TabId.ToString(),Convert.ToInt32(LedgerTabIds.ExchangeFlucAmount) },
                        {LedgerTableColumns.LIdentity.ToString(),  prepareQuery.GetStringValueForPostingNew(FusilPostingType.REV.ToString())},
                    };
                    // The PRY posting comes before the REV posting, and the two go into one insert
                    // statement per row.
                    var q = new List<Dictionary<string, object>> { debit, credit };
                    sbCCQuery.AppendLine(prepareQuery.PrepareInsertQueryForCollection(FinTables.FI_Trans_CCLedger.ToString(), q));
                }
            }

            // Statements are separated by line breaks and follow the grid's row order.
            return sbCCQuery.ToString();
        }

        /// <summary>
        /// The transaction is validated first, and a failed validation returns false without the
        /// message below. Any non-empty string from SavingTransaction, including the trans-id
        /// failure text, counts as failure.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    // Runs only after an empty result, that is, a successful save.
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.wrongEntry, "Please check the entered values.");
            }
            return false;
        }
        public override void EditTransaction(bool showWindow)
        {

        }

        /// <summary>
        /// Clears tab B1 and reloads it from SP_Trans_VapiD, passing the transaction id as a
        /// string. Every column of each result row is copied into a new body row under its own
        /// column name, so the procedure's column names become the row's keys.
        /// </summary>
        private void FillBodyInEditMode(long transId)
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);

            var queryData = transId.ToString();

            var dh = new FusilTransProcess();
            var dt3 = dh.GetResultBySP(SPName.SP_Trans_VapiD.ToString(), queryData);

            if (dt3 != null && dt3.Rows.Count > 0)
            {
                for (var index1 = 0; index1 < dt3.Rows.Count; index1++)
                {

                    var ph = new FV2DesignerHelper();
                    var dr = new FTransDynamicData(ph.GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                    for (var index = 0; index < dt3.Columns.Count; index++)
                    {
                        var address = dt3.Columns[index].ColumnName.ToString();
                        dr.AssignKeyValue(address, dt3.Rows[index1][address]);
                    }
                    _dexph.AddItemsToSource(bfd, dr);
                }
            }
        }

        /// <summary>
        /// Printing needs a successful save and then a passing CheckTransIdBeforePrint for the
        /// current id, series and number. The screen is cleared only after printing. The method
        /// returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    var printHelper = new FusilTransPrintProcess();
                    printHelper.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// The screen is refreshed only after a successful update. The method returns 0 either way.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Needs an edit transaction id above zero and a valid transaction. The reason window must
        /// then return a Reason above zero and non-empty comments, or the method returns false with
        /// no message. The update queries come only from FPrepareUpdateQuery, because
        /// GetCCLedgerQuery is called only on the save path.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                var editWin = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                if (editWin.Reason > 0 && !string.IsNullOrEmpty(editWin.Comments))
                {
                    var queries = new FusilTransEditProcess().FPrepareUpdateQuery(
                        _configData,
                        _configData._editTransDetails._EditTransId,
                        screenFunctionalityList,
                        FMData,
                        editWin);

                    // As with saving, an empty result string means the update succeeded.
                    var result = new GetDataBaseResultHelper().TransactionUpdateProcess(queries, _configData._editTransDetails._EditTransId, FMData.MenuItemId);

                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    _msgh.MessageBox(MessageType.wrongEntry, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Printing and refreshing happen only after UpdateProcess succeeds, and 0 is returned
        /// either way.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                var printHelper = new FusilTransPrintProcess();
                printHelper.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// The cancel window is opened for the header's BookNo and writes the chosen id into
        /// _viewModel._transId. Only an id above zero goes on to CancelMechanism, whose result is
        /// returned; otherwise the method returns 0.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            // FI_Trans_CCLedger is the one table named for cancellation, matching the table the
            // save inserts into.
            string[] tables = new string[] { FinTables.FI_Trans_CCLedger.ToString() };

            var cancelHelper = new FTransCancelHelper();
            var cwin = cancelHelper.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.BookNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                return cancelHelper.CancelMechanism(this,
                    tables,
                    _configData,
                    _viewModel._transId,
                    cwin.VoucherSeries,
                    cwin.VoucherNo,
                    FMData,
                    _configData._headerData.GetStringTValue(FCols.BookNo.ToString()).ToString(),
                    screenFunctionalityList,
                    string.Empty, // actids,
                    cwin.Reason,
                    cwin.Details,
                    showWindow
                    );
            }

            return 0;
        }

        /// <summary>
        /// Follows the same order as cancelling. The delete window sets _viewModel._transId, and
        /// DeleteMechanism runs only for an id above zero with FI_Trans_CCLedger as its table. Its
        /// result is returned, or 0 when no id was chosen.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            string[] tables = new string[] { FinTables.FI_Trans_CCLedger.ToString() };
            var deleteHelper = new FTransDeleteHelper();

            var dwin = deleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.BookNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                return deleteHelper.DeleteMechanism(this, tables, _configData,
                    _viewModel._transId,
                    FMData,
                    _configData._headerData.GetStringTValue(FCols.BookNo.ToString()).ToString(),
                    screenFunctionalityList,
                    dwin,
                    showWindow
                    );
            }
            return 0;
        }
    }
}
