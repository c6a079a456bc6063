/*
 * Runs the cash payments screen on top of LoansMasterTransactionUC; each body row pays an Amount
 * against a loan number through a contra account. Saving and updating send the generic transaction
 * query plus one outstanding statement per body row. The type of the row's contra account decides
 * which insert is built and which amount slot receives the Amount. SaveProcess and UpdateProcess
 * both validate first, set the auth value on the body tab, run the batch and then report through
 * the view model. Editing is also gated by an authorisation check on the transaction id.
 */
using System;
using CalroVio;
using CalroVio.Enums;
using CalveRel.Constants;
using PririTix;
using PririTix.Helpers;
using PririTix.Transactions;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PririTix
{
    public class Soc_CashPaymentsUC : LoansMasterTransactionUC
    {
        #region Declarations

        /// <summary>
        /// Functionality rules from Soc_CashPaymentsDesign, followed by any entries already on
        /// _configData. They feed validation, the common and update queries, pending-id filling and
        /// delete.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion

        #region Constructor

        public Soc_CashPaymentsUC(FI_SessionLib.Constants.LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // _configData is ready from the base constructor before the design class reads it;
            // entries already on _configData are appended after the design's own rules.
            screenFunctionalityList = new Soc_CashPaymentsDesign(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Mode None turns off Tab-key navigation inside the tab control.
            System.Windows.Input.KeyboardNavigation.SetTabNavigation(_configData.tabControl, System.Windows.Input.KeyboardNavigationMode.None);
        }
        #endregion

        #region Overrides

        #region Quick Footer Events
        public override void BaseTransaction_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        #endregion

        #region Validation
        /// <summary>
        /// Validation
        /// </summary>
        public override bool ValidTransaction()
        {

            #region Save Mode

            // The chain short-circuits at the first false, and AccountNoBalanceValidation comes
            // last, so it runs only when every earlier check has passed.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
            {
                if (_valHel.PendingBalanceQtyValidation(FMData, _configData, System.Convert.ToInt32(Enums.MenuItemId.Products), SocERPCols.Amount.ToString()) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) && _valHel.BAValuesValidation(_configData) && _valHel.AmountAdjustValidation(_configData) && _socCalHelper.AccountNoBalanceValidation(_configData))
                {
                    return true;
                }
            }
            #endregion
            return false;
        }
        #endregion

        #region Save Functionality
        /// <summary>
        /// Save
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            // Clears the form only after a successful SaveProcess; 1 is returned either way.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// Save Transaction
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            // Returns the helper's message, or null when CheckTransId rejects the current id. The
            // common query is built before that check.
            string commonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder transactionQuery = new StringBuilder();
                transactionQuery.AppendLine(commonQuery);
                // Outstanding statements use the same transaction id as the common query and
                // follow it in one batch.
                transactionQuery.AppendLine(PrepareOutstandingQuery(_viewModel._transId));
                string message = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(transactionQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                string.IsNullOrEmpty(message);
                return message;
            }
            return null;
        }
        /// <summary>
        /// Walks every row of the BodyTab body and joins the statements GetRowData returns, one
        /// line per row. With no rows the result is an empty string, so the batch carries only the
        /// common query.
        /// </summary>
        private string PrepareOutstandingQuery(long transId)
        {
            StringBuilder outstandingQuery = new StringBuilder();
            FI_TransDesigner.TransData.BFD _bfdObj = _fdh.GetBFD(FTabs.BodyTab.ToString(), _configData);

            List<FI_TransDesigner.TransData.FTransDynamicData> descriptions = _dexph.GetBodyDataSource(_bfdObj).ToList();
            if (descriptions != null && descriptions.Count > 0)
            {
                for (int i = 0; i < descriptions.Count; i++)
                {
                    // The row number is RowIndex, or RowId when RowIndex is 0. For example,
                    // RowIndex 0 with RowId 7 gives 7, while RowIndex 3 gives 3 whatever RowId
                    // holds.
                    int row = descriptions[i].GetIntTValue(FCols.RowIndex.ToString());
                    if (row == 0)
                    {
                        row = descriptions[i].GetIntTValue(FCols.RowId.ToString());
                        outstandingQuery.AppendLine(GetRowData(transId, row, descriptions[i]));
                    }
                    else
                    {
                        outstandingQuery.AppendLine(GetRowData(transId, row, descriptions[i]));
                    }
                }
            }
            return outstandingQuery.ToString();
        }

        /// <summary>
        /// Builds at most one insert for a row, chosen by the type of its contra account. Member
        /// accounts always get a member outstanding insert with the Amount first. Every other type
        /// also needs a loan ledger whose id is positive and differs from its group's id.
        /// </summary>
        private string GetRowData(long transId, int rno, FI_TransDesigner.TransData.FTransDynamicData rowData)
        {

            StringBuilder OutstandingQuery = new StringBuilder();
            CommonMstData ledgerObj = rowData.GetCMDTValue(SocERPCols.LoanNo.ToString());
            long BranchId = _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id;
            CommonMstData ContraAcc = rowData.GetCMDTValue(SocERPCols.ContraAccountId.ToString());
            // The type is looked up per row from the contra account id, so rows in one transaction
            // can post to different kinds of ledger.
            int _accType = _qh.GetAccoutType(ContraAcc.Id);

            decimal Amount = rowData.GetDecimalTValue(SocERPCols.Amount.ToString());
            if (_accType.Equals(Convert.ToInt32(AccountType.MemberAcc)))
            {
                OutstandingQuery.AppendLine(_qh.PrepareMemberOutstandingInsertQuery(transId, ledgerObj.Id, Amount, decimal.Zero, rno, BranchId, ContraAcc.Id));
            }
            else
            {
                // For non-member accounts, a ledger id of 0 or one equal to its group id produces
                // no statement.
                if (ledgerObj.Id > 0 && ledgerObj.Id != ledgerObj.Group.Id)
                {

                    if (_accType.Equals(Convert.ToInt32(AccountType.LoanAcc)))
                    {
                        // Loan rows split on pending type, compared as text with the RepayLoan
                        // number. A repayment puts the Amount in the twelfth argument; any other
                        // loan row puts it in the first amount argument after the ledger id.
                        if (rowData.GetStringTValue(FCols.PendingType.ToString()).Equals(Convert.ToInt32(PendingType.RepayLoan).ToString()))
                        {
                            OutstandingQuery.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, ledgerObj.Id, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, rno, BranchId, ContraAcc.Id, decimal.Zero, Amount, 0));
                        }
                        else
                        {
                            OutstandingQuery.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, ledgerObj.Id, Amount, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, rno, BranchId, ContraAcc.Id, decimal.Zero, decimal.Zero, 0));
                        }
                    }
                    else if (_accType.Equals(Convert.ToInt32(AccountType.DepositAcc)))
                    {
                        // Deposit rows use the deposit insert, which has four amount arguments
                        // instead of five, with the Amount in the first.
                        OutstandingQuery.AppendLine(_qh.PrepareDepositOutStandingsInsertQuery(transId, ledgerObj.Id, Amount, decimal.Zero, decimal.Zero, decimal.Zero, rno, BranchId, ContraAcc.Id, 0));

                    }
                    else if (_accType.Equals(Convert.ToInt32(AccountType.IntAcc)))
                    {
                        // Interest, penal and other-charges rows share the current outstanding
                        // insert and differ only in the slot that holds the Amount: third, fourth
                        // and fifth of the five amount arguments.
                        OutstandingQuery.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, ledgerObj.Id, decimal.Zero, decimal.Zero, Amount, decimal.Zero, decimal.Zero, rno, BranchId, ContraAcc.Id, decimal.Zero, decimal.Zero, 0));
                    }
                    else if (_accType.Equals(Convert.ToInt32(AccountType.PenalAcc)))
                    {
                        OutstandingQuery.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, ledgerObj.Id, decimal.Zero, decimal.Zero, decimal.Zero, Amount, decimal.Zero, rno, BranchId, ContraAcc.Id, decimal.Zero, decimal.Zero, 0));

                    }
                    else if (_accType.Equals(Convert.ToInt32(AccountType.OtherChargesAcc)))
                    {
                        OutstandingQuery.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, ledgerObj.Id, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, Amount, rno, BranchId, ContraAcc.Id, decimal.Zero, decimal.Zero, 0));

                    }
                }
            }
            // An account type that matches none of the branches returns an empty string, which
            // AppendLine turns into a blank line in the batch.
            return OutstandingQuery.ToString();
        }
        


        /// <summary>
        /// Validates first, then sets the auth value on BodyTab from the Amount column before
        /// saving. Returns true only for an empty message. Null, meaning a rejected id, or any
        /// non-empty message shows the information box and returns false.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {

                FI_TransDesigner.TransData.BFD _bfdObj = _fdh.GetBFD(FTabs.BodyTab.ToString(), _configData);
                _socCalHelper.SetAuthValueForDirectScreens(_bfdObj, _configData._headerData, SocERPCols.Amount.ToString());

                #region Save

                string message = string.Empty;
                message = SavingTransaction(voucherMethod);
                // The null test keeps the rejected-id case apart from an empty, successful
                // message.
                if (message != null && string.IsNullOrEmpty(message))
                {
                    _viewModel.GetMsgAfterSaveForSoc_ERP(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                }

                #endregion
            }
            return false;
        }
        #endregion

        #region PrintAfterSave
        /// <summary>
        /// Prints and clears only after a successful save and a passing CheckTransIdBeforePrint;
        /// the result is true regardless.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FI_TransDesigner.Helpers.LandevelTransPrintProcess _fTransPrint = new FI_TransDesigner.Helpers.LandevelTransPrintProcess();
                _fTransPrint.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }
        #endregion


        #region Update Functionality 
        /// <summary>
        /// Refreshes only after a successful update; returns 0 in both cases.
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
        /// The gates match the save path plus three more: an edit id above zero, the pre-update
        /// check for that id and category, and a reason window with a reason above zero and
        /// non-empty comments. Any failed gate returns false before a query is built.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    var _isValid = new FI_TransDesigner.Helpers.LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery);
                    if (_isValid)
                    {
                        FI_TransDesigner.Helpers.FTransUpdateHelper ftransUpdateHelperObj = new FI_TransDesigner.Helpers.FTransUpdateHelper();
                        FI_TransDesigner.OtherWindows.V2UpdateTransWindow window = ftransUpdateHelperObj.UpdateTransactionReasonProcess();

                        if (window.Reason > 0 && !string.IsNullOrEmpty(window.Comments))
                        {
                            FI_TransDesigner.TransData.BFD _bfdObj = _fdh.GetBFD(FTabs.BodyTab.ToString(), _configData);
                            _socCalHelper.SetAuthValueForDirectScreens(_bfdObj, _configData._headerData, SocERPCols.Amount.ToString());

                            StringBuilder updatetransactionQuery = new StringBuilder();
                            string Query = new FI_TransDesigner.Helpers.LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, window);
                            updatetransactionQuery.AppendLine(Query);
                            // Existing outstandings for the edited id are deleted first, then rows
                            // are rebuilt from the current body under the same id.
                            updatetransactionQuery.AppendLine(_qh.DeleteOutstansdingsQuery(_configData._editTransDetails._EditTransId));
                            updatetransactionQuery.AppendLine(PrepareOutstandingQuery(_configData._editTransDetails._EditTransId));
                            string message = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(updatetransactionQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                            // Here a null message also counts as success, because only
                            // IsNullOrEmpty is tested.
                            if (string.IsNullOrEmpty(message))
                            {
                                _viewModel.GetMsgAfterUpdateForSoc_ERP(_configData, FMData);
                                return true;
                            }
                            _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Runs the same update path, then prints and refreshes; returns 0 either way.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                FI_TransDesigner.Helpers.LandevelTransPrintProcess _fTransPrint = new FI_TransDesigner.Helpers.LandevelTransPrintProcess();
                _fTransPrint.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        #region Load & Load Data

        #region Delete 
        /// <summary>
        /// Delete Header Wise
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            // Passes the functionality list and showWindow to the base delete process; 0 is
            // returned regardless.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion


        #region Edit
        /// <summary>
        /// Edit historical details
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            // After the base edit load, only pending ids for header and body are refilled, and
            // only when an edit id is set.
            base.EditTransaction(showWindow);

            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Editing is also blocked when the authorisation check on the edited transaction id
        /// fails.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            // The authorisation check runs only after the base check passes; a failing base check
            // returns false without calling it.
            var tempB = base.ValidateEditTranaction(editTransId);
            if (tempB)
            {
                if (ValidationForAuthorizationEditAndDelete(editTransId))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return tempB;
            }
        }

        #endregion


    }
}
