/*
 * Drives a cash-receipt voucher screen. It validates the entered data, then saves, updates, prints
 * or deletes the voucher, writing outstanding rows for each body line together with the voucher.
 * Save and update both build a single SQL script and submit it in one call. The script holds the
 * common transaction query followed by the per-row outstanding inserts from
 * PrepareOutstandingQuery and GetRowData. The functionality list built in the constructor is
 * shared by validation, saving, updating, deleting and editing. The print paths run SaveProcess or
 * UpdateProcess first and print only when that call returns true.
 */
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PririTix.Transactions
{
    public class Soc_CashReceiptsUC : LoansMasterTransactionUC
    {
        /// <summary>
        /// Functionality rules for this screen: the design's own list with any list already on the
        /// config data appended. It is passed to validation, query building, delete and edit-fill
        /// calls.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public Soc_CashReceiptsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design builds the screen's functionality from _configData, so the base
            // constructor must already have set up _configData.
            screenFunctionalityList = new Soc_CashReceiptsDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Tab navigation inside the tab control is set to None, so Tab does not cycle focus
            // within its tabs.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #region AfterLoaded
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        #endregion

        #region Validation
        /// <summary>
        /// Validation for Save and Update
        /// </summary>
        public override bool ValidTransaction()
        {
            // The checks run left to right, and && stops at the first one that fails.
            // Pending-balance checking uses the CashReceipt menu id with the Amount column.
            if (base.ValidTransaction()
                            && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                            && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                            && _valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(Enums.MenuItemId.CashReceipt), SocERPCols.Amount.ToString())
                            && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                            && _valHel.BAValuesValidation(_configData)
                            && _valHel.AmountAdjustValidation(_configData)
                            )
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion Validation

        #region SaveAndPrint
        /// <summary>
        /// Transaction data clears after Save 
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            // Clearing only follows a successful save, so a failed save leaves the entered data on
            // screen for correction.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            // Returns 1 whether or not the save succeeded; callers cannot tell success from this
            // value.
            return 1;
        }

        /// <summary>
        /// Saving Transaction in DataBase
        /// </summary>
        /// <param name="voucherMethod"></param>
        public override string SavingTransaction(int voucherMethod)
        {
            // The common voucher query is built first. The transaction id checked next is the one
            // held on _viewModel after this call.
            string result = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                BFD rBFD = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                // Authorisation values are set on the body grid before the outstanding rows are
                // read from it.
                _socCalHelper.SetAuthValueForDirectScreens(rBFD, _configData._headerData, SocERPCols.Amount.ToString());
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(result);
                // The outstanding inserts are appended after the voucher query, so one script
                // carries both and is submitted in one save call.
                sb.AppendLine(PrepareOutstandingQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            // A null result is treated by SaveProcess as a failure and triggers the error message.
            return null;
        }
        #region Ref:Created Transaction Query
        /// <summary>
        /// Preparing Query to Save And Update 
        /// </summary>
        private string PrepareOutstandingQuery(long transId)
        {
            StringBuilder sb = new StringBuilder();
            var rBFD = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            // An empty body produces an empty script, so a voucher with no rows adds no
            // outstanding inserts.
            List<FTransDynamicData> V2DataList = _dexph.GetBodyDataSource(rBFD).ToList();
            if (V2DataList != null && V2DataList.Count > 0)
            {
                for (int i = 0; i < V2DataList.Count; i++)
                {
                    // Each row's own RowNumber is used when it is non-zero. Otherwise OrginalRowNo
                    // is used, so an insert gets a row number even when RowNumber reads 0.
                    int rno = V2DataList[i].GetIntTValue(FCols.RowNumber.ToString());
                    if (rno == 0)
                    {
                        rno = V2DataList[i].GetIntTValue(FCols.OrginalRowNo.ToString());
                        sb.AppendLine(GetRowData(transId, rno, V2DataList[i]));
                    }
                    else
                    {
                        sb.AppendLine(GetRowData(transId, rno, V2DataList[i]));
                    }
                }
            }
            return sb.ToString();
        }
        #endregion  Ref:Created Transaction Query


        /// <summary>
        /// Builds the outstanding insert for one body row, choosing the query and the amount slot
        /// from the contra account's type. Member accounts always get a member-outstanding insert.
        /// The other types need a LoanNo whose Id is above 0 and differs from its Group's Id. Any
        /// other case returns an empty string. The row is expected to carry LoanNo and
        /// ContraAccountId values, and the header must carry a Branch.
        /// </summary>
        private string GetRowData(long transId, int rno, FTransDynamicData rowData)
        {
            StringBuilder sb = new StringBuilder();
            CommonMstData loanNo = rowData.GetCMDTValue(SocERPCols.LoanNo.ToString());
            long brachId = _configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Id;
            CommonMstData contraAccount = rowData.GetCMDTValue(SocERPCols.ContraAccountId.ToString());
            // The account type is looked up from the contra account id and decides which of the
            // branches below applies.
            int accountType = _qh.GetAccoutType(contraAccount.Id);
            decimal amount = rowData.GetDecimalTValue(SocERPCols.Amount.ToString());
            if (accountType.Equals((int)AccountType.MemberAcc))
            {
                // The amount goes in the second amount slot, and the first slot is zero.
                sb.AppendLine(_qh.PrepareMemberOutstandingInsertQuery(transId, loanNo.Id,
                    Decimal.Zero, amount, rno, brachId, contraAccount.Id));
            }
            else if (loanNo.Id > 0 && loanNo.Id != loanNo.Group.Id)
            {
                // Reached only when a specific loan is selected, meaning its Id is above 0 and is
                // not its own Group's Id.
                if (accountType.Equals((int)AccountType.LoanAcc))
                {
                    // PendingTypeId is compared as a string with the numeric value of
                    // PendingType.RefundAdjust.
                    if (rowData.GetStringTValue(FCols.PendingTypeId.ToString()).Equals(((int)PendingType.RefundAdjust).ToString()))
                    {
                        // A refund adjustment puts the amount in the final amount argument and
                        // leaves all other amounts at zero.
                        sb.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, loanNo.Id, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, rno, brachId, contraAccount.Id, decimal.Zero, amount));
                    }
                    else
                    {
                        // For example, a 500 receipt on a loan account gives the amount arguments
                        // (0, 500, 0, 0, 0, …, 0, 0).
                        sb.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, loanNo.Id, decimal.Zero, amount, decimal.Zero, decimal.Zero, decimal.Zero, rno, brachId, contraAccount.Id, decimal.Zero, decimal.Zero));
                    }
                }
                else if (accountType.Equals((int)AccountType.DepositAcc))
                {
                    // Deposit accounts use their own deposit-outstanding query, with the amount in
                    // its second amount slot.
                    sb.AppendLine(_qh.PrepareDepositOutStandingsInsertQuery(transId, loanNo.Id, Decimal.Zero, amount, Decimal.Zero, Decimal.Zero, rno, brachId, contraAccount.Id));
                }
                else if (accountType.Equals((int)AccountType.IntAcc))
                {
                    // Interest receipts fill the third amount slot of the current-outstanding
                    // query.
                    sb.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, loanNo.Id, decimal.Zero, decimal.Zero, amount, decimal.Zero, decimal.Zero, rno, brachId, contraAccount.Id, decimal.Zero, decimal.Zero));
                }
                else if (accountType.Equals((int)AccountType.PenalAcc))
                {
                    // Penal receipts fill the fourth amount slot.
                    sb.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, loanNo.Id, decimal.Zero, decimal.Zero, decimal.Zero, amount, decimal.Zero, rno, brachId, contraAccount.Id, decimal.Zero, decimal.Zero));
                }
                else if (accountType.Equals((int)AccountType.OtherChargesAcc))
                {
                    // For other-charges accounts, a non-refund adjustment goes in the same slot as
                    // a loan receipt (the second). All other pending types go in the fifth slot.
                    if (rowData.GetStringTValue(FCols.PendingTypeId.ToString()).Equals(((int)PendingType.NonRefundAdjust).ToString()))
                    {
                        sb.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, loanNo.Id, decimal.Zero, amount, decimal.Zero, decimal.Zero, decimal.Zero, rno, brachId, contraAccount.Id, decimal.Zero, decimal.Zero));
                    }
                    else
                    {
                        sb.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, loanNo.Id, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, amount, rno, brachId, contraAccount.Id, decimal.Zero, decimal.Zero));
                    }
                }
            }
            return sb.ToString();
        }



        /// <summary>
        /// Validates, then saves. It returns true only when the save reports success, and shows the
        /// after-save message in that case. Invalid data returns false without an error message
        /// from this method.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                var txtId = string.Empty;
                txtId = SavingTransaction(voucherMethod);
                // Success is an empty, non-null result. Null (the id check failed) or any
                // non-empty text is treated as a failure.
                if (txtId != null && string.IsNullOrEmpty(txtId))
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
        #endregion SaveAndPrint

        #region Print
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs a successful save and a passing transaction-id check for the voucher
            // series and number. Either failure skips printing and clearing.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                LandevelTransPrintProcess pr = new LandevelTransPrintProcess();
                pr.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            // Returns true even when nothing was saved or printed.
            return true;
        }
        #endregion

        #region UpdateAndPrint
        /// <summary>
        /// Transaction data clears after Update 
        /// </summary>
        public override int UpdateTransaction()
        {
            // After a successful update the screen is refreshed, not cleared. The method returns 0
            // regardless.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Update Process without clear
        /// </summary>
        private bool UpdateProcess()
        {
            // Update needs an edit transaction id above 0, valid data and a passing pre-update
            // check, evaluated in that order. Any failure returns false without a message.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper updateHelper = new FTransUpdateHelper();
                var updateReasonWindow = updateHelper.UpdateTransactionReasonProcess();
                // The reason window must return a reason above 0 and a non-empty comment. If
                // either is missing, the update is abandoned silently.
                if (updateReasonWindow.Reason > 0 && !string.IsNullOrEmpty(updateReasonWindow.Comments))
                {
                    BFD rBFD = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _socCalHelper.SetAuthValueForDirectScreens(rBFD, _configData._headerData, SocERPCols.Amount.ToString());
                    StringBuilder sb = new StringBuilder();

                    var result = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateReasonWindow);
                    sb.AppendLine(result);
                    // Existing outstanding rows for the transaction are deleted before the current
                    // grid rows are reinserted, so an update replaces the outstanding rows instead
                    // of adding a second set.
                    sb.AppendLine(_qh.DeleteOutstansdingsQuery(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(PrepareOutstandingQuery(_configData._editTransDetails._EditTransId));
                    // As with saving, an empty result means success.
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
            return false;
        }
        public override int UpdatePrintTransaction()
        {
            // Prints only after a successful update, then refreshes. It returns 0 whether or not
            // it printed.
            if (UpdateProcess())
            {
                LandevelTransPrintProcess pr = new LandevelTransPrintProcess();
                pr.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Deleting Transaction
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            // Delete is handled in the base process, which receives this screen's functionality
            // list.
            base.DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion UpdateAndPrint

        #region Bottom Button Events
        /// <summary>
        /// Edit Button Event
        /// </summary>
        /// <param name="showWindow"></param>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids for the header and body are filled only when the base edit has set an
            // edit transaction id.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion


        #region ValidateAuthAndAprovalProccess
        public override bool ValidateEditTranaction(long editTransId)
        {
            // The authorisation check runs only when the base validation passes. The result is
            // true only if both pass.
            bool result = base.ValidateEditTranaction(editTransId);
            if (result)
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
            return result;
        }
        #endregion ValidateAuthAndAprovalProccess
    }
}
