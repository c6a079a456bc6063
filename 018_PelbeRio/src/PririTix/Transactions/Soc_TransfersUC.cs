/*
 * Runs the transfers transaction screen: validation, saving, updating, printing, deleting and
 * editing of transfer vouchers. A save runs ValidTransaction, stamps auth values on the body, then
 * joins the common transaction query with one outstanding-insert block per body row into a single
 * script for the save helper. An update joins the update query, a delete of the voucher's
 * outstanding rows and a fresh set of inserts built from the current body. screenFunctionalityList
 * is built once in the constructor and is passed to validation, query building, editing and
 * deletion.
 */
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using CalveRel.Constants;
using PririTix.Helpers;
using GarbeVik;
using GarbeVik.Reports;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;

namespace PririTix.Transactions
{
    public class Soc_TransfersUC : LoansMasterTransactionUC
    {
        #region Global Variables

        /// <summary>
        /// Functionality from Soc_TransfersDesignUC, followed by any entries the configuration
        /// already carries.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        #endregion

        #region Constructor
        /// <summary>
        /// Design functionality comes first and configuration entries are appended only when that
        /// list is not null. Setting the tab control's TabNavigation to None keeps the Tab key from
        /// moving focus among the tab control's children.
        /// </summary>
        public Soc_TransfersUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            screenFunctionalityList = new Soc_TransfersDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #endregion

        #region Form_Load
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        #endregion

        #region Valid - Save
        /// <summary>
        /// Both checks must pass. The base check runs first, so the financial accounts check is
        /// skipped when it fails.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Balanced only when the body has rows and total Debit equals total Credit. For example,
        /// debits 100 and 50 against one credit of 150 give true. An empty body gives false.
        /// </summary>
        private bool TransfersBodyValidation()
        {
            BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            List<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd).ToList();
            if (bodyList != null && bodyList.Count > 0)
            {
                decimal debitTot = bodyList.Sum(x => x.GetDecimalTValue(SocERPCols.Debit.ToString()));
                decimal creditTot = bodyList.Sum(x => x.GetDecimalTValue(SocERPCols.Credit.ToString()));
                if (debitTot == creditTot)
                {
                    return true;
                }
                return false;
            }
            return false;

        }

        /// <summary>
        /// Returns 1 whether or not the save worked. The screen is cleared only after a successful
        /// save.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// Returns null when the transaction id check fails, and the save helper is then never
        /// called. Otherwise the common query goes first and the outstanding queries follow, so
        /// both run in one call under the same transaction id.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);
                sb.AppendLine(PrepareOutstandingQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// Builds one block per body row, in body order. The row number is pRno when it is nonzero,
        /// and Rno otherwise. For example, pRno 0 with Rno 3 gives 3. An empty body gives an empty
        /// string.
        /// </summary>
        private string PrepareOutstandingQuery(long transId)
        {
            StringBuilder sb = new StringBuilder();

            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            List<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd).ToList();
            if (bodyList != null && bodyList.Count > 0)
            {
                for (int i = 0; i < bodyList.Count; i++)
                {
                    int rno = bodyList[i].GetIntTValue(FCols.pRno.ToString());
                    if (rno == 0)
                    {
                        rno = bodyList[i].GetIntTValue(FCols.Rno.ToString());
                        sb.AppendLine(GetRowData(transId, rno, bodyList[i]));
                    }
                    else
                    {
                        sb.AppendLine(GetRowData(transId, rno, bodyList[i]));
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds the outstanding inserts for one row, first for the account side and then for the
        /// contra side. Each side's account type is looked up from its account id. The row amount
        /// goes into a different argument slot depending on that type.
        /// </summary>
        string GetRowData(long transId, int rno, FTransDynamicData rowData)
        {
            StringBuilder sb = new StringBuilder();

            CommonMstData accountObj = rowData.GetCMDTValue(SocERPCols.LoanNo.ToString());
            CommonMstData contraObj = rowData.GetCMDTValue(SocERPCols.ContraAccountNoId.ToString());

            long accountId = rowData.GetCMDTValue(SocERPCols.BAccountId.ToString()).Id;
            long contraAccId = rowData.GetCMDTValue(SocERPCols.ContraAccountId.ToString()).Id;

            int accidAccType = _qh.GetAccoutType(accountId);
            int caccidAccType = _qh.GetAccoutType(contraAccId);

            // This member insert sits outside the group check below, so a member account gets it
            // even when its Id equals its Group Id.
            if (accidAccType.Equals(Convert.ToInt32(AccountType.MemberAcc)))
            {
                decimal amount = rowData.GetDecimalTValue(SocERPCols.Amount.ToString());
                sb.AppendLine(_qh.PrepareMemberOutstandingInsertQuery(transId, accountObj.Id, amount, 0, rno, accountId, contraAccId));
            }

            decimal creditAmount = rowData.GetDecimalTValue(SocERPCols.Amount.ToString());
            // Account-side inserts are written only when the selected account's Id differs from
            // its Group's Id. Member accounts have no branch in this chain, so the insert above is
            // their only account-side entry.
            if (accountObj.Id != accountObj.Group.Id)
            {
                if (accidAccType.Equals(Convert.ToInt32(AccountType.LoanAcc)))
                {
                    // RemAmount is compared as text with the integer code of PendingType.Interest.
                    // On a match the amount goes in the twelfth argument; otherwise it goes in the
                    // third.
                    if (rowData.GetStringTValue(FCols.RemAmount.ToString()).Equals(Convert.ToInt32(PendingType.Interest).ToString()))
                    {
                        sb.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, accountObj.Id, 0, 0, 0, 0, 0, rno, accountId, contraAccId, 0, creditAmount, contraObj.Id));
                    }
                    else
                    {
                        sb.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, accountObj.Id, creditAmount, 0, 0, 0, 0, rno, accountId, contraAccId, 0, 0, contraObj.Id));
                    }
                }
                else if (accidAccType.Equals(Convert.ToInt32(AccountType.DepositAcc)))
                {
                    sb.AppendLine(_qh.PrepareDepositOutStandingsInsertQuery(transId, accountObj.Id, creditAmount, 0, 0, 0, rno, contraAccId, accountId, contraObj.Id));
                }
                else if (accidAccType.Equals(Convert.ToInt32(AccountType.IntAcc)))
                {
                    sb.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, accountObj.Id, 0, 0, creditAmount, 0, 0, rno, accountId, contraAccId, 0, 0, contraObj.Id));
                }
                else if (accidAccType.Equals(Convert.ToInt32(AccountType.PenalAcc)))
                {
                    sb.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, accountObj.Id, 0, 0, 0, creditAmount, 0, rno, accountId, contraAccId, 0, 0, contraObj.Id));
                }
                else if (accidAccType.Equals(Convert.ToInt32(AccountType.OtherChargesAcc)))
                {
                    sb.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, accountObj.Id, 0, 0, 0, 0, creditAmount, rno, accountId, contraAccId, 0, 0, contraObj.Id));
                }
            }

            // The contra side uses the same Id-versus-Group test. Here member, loan and deposit
            // inserts put the amount in the credit-side slot (the second amount argument) instead
            // of the first.
            if (contraObj.Id != contraObj.Group.Id)
            {
                if (caccidAccType.Equals(Convert.ToInt32(AccountType.MemberAcc)))
                {
                    sb.AppendLine(_qh.PrepareMemberOutstandingInsertQuery(transId, contraObj.Id, 0, creditAmount, rno, accountId, contraAccId));
                }
                else if (caccidAccType.Equals(Convert.ToInt32(AccountType.LoanAcc)))
                {
                    if (rowData.GetStringTValue(FCols.RemAmount.ToString()).Equals(Convert.ToInt32(PendingType.Interest).ToString()))
                    {
                        // In this interest case the account and contra account ids are passed in
                        // swapped order, and the amount sits in the eleventh argument.
                        sb.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, contraObj.Id, 0, 0, 0, 0, 0, rno, contraAccId, accountId, creditAmount, 0, accountObj.Id));
                    }
                    else
                    {
                        sb.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, contraObj.Id, 0, creditAmount, 0, 0, 0, rno, accountId, contraAccId, 0, 0, accountObj.Id));
                    }
                }
                else if (caccidAccType.Equals(Convert.ToInt32(AccountType.IntAcc)))
                {
                    sb.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, contraObj.Id, 0, 0, creditAmount, 0, 0, rno, accountId, contraAccId, 0, 0, accountObj.Id));
                }
                else if (caccidAccType.Equals(Convert.ToInt32(AccountType.PenalAcc)))
                {
                    sb.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, contraObj.Id, 0, 0, 0, creditAmount, 0, rno, accountId, contraAccId, 0, 0, accountObj.Id));
                }
                else if (caccidAccType.Equals(Convert.ToInt32(AccountType.OtherChargesAcc)))
                {
                    sb.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, contraObj.Id, 0, 0, 0, 0, creditAmount, rno, accountId, contraAccId, 0, 0, accountObj.Id));
                }
                else if (caccidAccType.Equals(Convert.ToInt32(AccountType.DepositAcc)))
                {
                    sb.AppendLine(_qh.PrepareDepositOutStandingsInsertQuery(transId, contraObj.Id, 0, creditAmount, 0, 0, rno, contraAccId, accountId, accountObj.Id));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Nothing happens unless validation passes. Auth values are set on the body before
        /// SavingTransaction reads the body to build its queries.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                _socCalHelper.SetAuthValueForDirectScreens(bfd,_configData._headerData,SocERPCols.Amount.ToString());
                // An empty result from the save helper is treated as success. Null, from a failed
                // transaction id check, or any other text shows the generic error.
                string saveResult = SavingTransaction(voucherMethod);
                if (saveResult == string.Empty)
                {
                    _viewModel.GetMsgAfterSaveForSoc_ERP(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }
        #endregion

        #region Print
        /// <summary>
        /// Saves first. Printing happens only after a successful save and a passing transaction id
        /// and voucher check, and the screen is then cleared. Returns true even when nothing was
        /// saved or printed.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    FusilTransPrintProcess fp = new FusilTransPrintProcess();
                    fp.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }
        #endregion

        #region Update
        /// <summary>
        /// Returns 0 in every case and refreshes the screen only after a successful update.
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
        /// Needs an edit transaction id above zero, a valid screen and a passing pre-update check.
        /// The reason window must then return a reason above zero and non-empty comments, or
        /// nothing is written and false is returned.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper fTUpdateHelper = default(FTransUpdateHelper);
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                FusilTransEditProcess fp = new FusilTransEditProcess();
                if (fp.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    FI_TransDesigner.OtherWindows.V2UpdateTransWindow rWin = fTUpdateHelper.UpdateTransactionReasonProcess();
                    if (rWin.Reason > 0 && !string.IsNullOrEmpty(rWin.Comments))
                    {
                        BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        _socCalHelper.SetAuthValueForDirectScreens(bfd, _configData._headerData, SocERPCols.Amount.ToString());

                        StringBuilder sb = new StringBuilder();
                        string query = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, rWin);
                        sb.AppendLine(query);
                        // Old outstanding rows for this voucher are deleted before the current
                        // body's rows are inserted, so repeated edits leave one set instead of
                        // stacking copies.
                        sb.AppendLine(_qh.DeleteOutstansdingsQuery(_configData._editTransDetails._EditTransId));
                        sb.AppendLine(PrepareOutstandingQuery(_configData._editTransDetails._EditTransId));

                        // Unlike the save path, where only an exact empty string counts as
                        // success, a null result here is also treated as success.
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                        {
                            _viewModel.GetMsgAfterUpdateForSoc_ERP(_configData, FMData);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints straight after a successful update, without the transaction id check that
        /// PrintTransaction performs, then refreshes.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                FusilTransPrintProcess fp = new FusilTransPrintProcess();
                fp.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        #region Delete
        /// <summary>
        /// Passes the screen's functionality list to the shared delete routine and always returns
        /// 0.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion

        #region Edit
        /// <summary>
        /// Pending ids for header and body are filled only after the base has loaded an edit
        /// transaction with an id above zero.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion

        #region Bodyvaluesfilling

        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            base.BodyValuesFilling(bfd, rowData, transId, tabId, transactionType, btnConfigData);
        }
        #endregion
    }
}
