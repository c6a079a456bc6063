/*
 * Runs a loan-receipt entry screen. When the user changes header fields, it loads the chosen
 * loan's account details, outstanding balances and instalment schedule from the database into one
 * shared header record. It then recomputes interest, penal and final balances through
 * _socCalHelper, and save, update and print only go ahead after a chain of validations passes.
 * Every handler reads and writes _configData._headerData, so the order of steps matters: loan
 * details must be copied in before visibility rules run or before the EMI schedule is rebuilt from
 * LoanAmount, Tenure and ActualEMIDate. Repayment-type loans follow an EMI path (schedule
 * matching, last-EMI-date rows), while the two other handled loan types get their balance from one
 * server-side query.
 */
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PririTix.Transactions
{
    /// <summary>
    /// Screen class that plugs loan-receipt rules into the base transaction hooks for context
    /// menus, validation, save, update, print, delete, edit, column events and body filling. Each
    /// override does its own work and then calls the base version, except where noted.
    /// </summary>
    public class Soc_LoanReceiptsUC : LoansMasterTransactionUC
    {
        /// <summary>
        /// First id of the loan-type range. GetLoanBalanceDetails switches on the offset from this
        /// id, and offsets 0 and 1 are handled there. VisibleColumnsByLoanType gives this id and
        /// the next one the same layout.
        /// </summary>
        private const long LoanTypeIdBase = 10009100000148L;
        /// <summary>
        /// Loan type that takes the EMI path. For it, the EMI interest check runs, last-EMI-date
        /// rows are written on save and update, and FillLastEMIDate replaces the last-receipt date
        /// check. Its offset from LoanTypeIdBase is 2, so GetLoanBalanceDetails loads nothing for
        /// it.
        /// </summary>
        private const long RepaymentLoanTypeId = 10009100000150L;
        /// <summary>
        /// When the loan's IntrestTypeId equals this value, VisibleColumnsByInterestType collapses
        /// the penal columns and sets their numeric values to 0.
        /// </summary>
        private const long CompoundingInterestTypeId = 10009100000163L;
        /// <summary>
        /// Voucher method that marks a saved receipt as an opening entry. FillLastEMIDate and
        /// FillLastEMIDate22 keep such rows out of the direct per-instalment paid sums and instead
        /// push their amounts into the instalment that follows.
        /// </summary>
        private const int OpeningEntryVoucherMethod = 4;

        /// <summary>
        /// Functionality rules for this screen. The empty list created here is replaced in the
        /// constructor, and the same list is then passed to the validation helpers, the query
        /// builders, edit filling and deletion, so all of them see the same rules.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
        /// <summary>
        /// Interest slabs fetched once in the constructor. Every CalculateLoanReceiptValues call in
        /// this class reuses this list, and nothing in the class reloads it.
        /// </summary>
        List<Soc_SlabData> _slabList;
        public Soc_LoanReceiptsUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // The design control's Functionality call produces this screen's rules from
            // _configData. Any rules already held on _configData are appended after them, so the
            // list holds both sets.
            screenFunctionalityList = new Soc_LoanReceiptsDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // KeyboardNavigationMode.None stops Tab from moving focus among the tab control's
            // items, so tabbing does not jump between pages.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);

            _slabList = _socCalHelper.GetSlabData();
        }

        #region Events

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        #endregion

        #region Header Column Click Context Menus

        /// <summary>
        /// Chooses the menu for a clicked header label. The loan number, loan account and member
        /// columns each get their own menu built over the header record. Any other column, or a
        /// null column, returns null.
        /// </summary>
        public override ContextMenu HeaderLabelContextMenu(TransColumnPropertiesData colData)
        {
            if (colData != null)
            {
                switch (colData.ColumnName)
                {
                    case nameof(SocERPCols.LoanSeriesNo):
                        return _ctxtH.LoansLedgerContextMenu(colData, _configData._headerData);
                    case nameof(SocERPCols.LoanAccId):
                        return _ctxtH.LoanAccContextMenu(colData, _configData._headerData);
                    case nameof(SocERPCols.MemberId):
                        return _ctxtH.MemberColumnContextMenu(colData, _configData._headerData);
                }
            }
            return null;

        }

        #endregion

        #region Validation Process

        /// <summary>
        /// The checks run in order with &amp;&amp;, so once one fails the later ones never run. The
        /// order is: the base checks, then the shared helper checks (accounts, inventory, pending
        /// ids, set-offs, values, amount adjustment), then this screen's loan checks. Each screen
        /// check shows its own message before returning false, so the user sees the reason for the
        /// first failure.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction()
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.CheckPendingIdExistsOrNot(FMData, _configData)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.BAValuesValidation(_configData)
                && _valHel.AmountAdjustValidation(_configData)
                && AccountCloseCheckboxValidation()
                 && ValidateLastIntCalcDate()
                 && IntAmountValidation()
                 && PenalAccValidation()
                 && ChargesAccValidation()
                 && ValidationForEMI()
            )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only repayment-type loans need the EMI interest check. Every other loan type passes here
        /// without reading any amounts.
        /// </summary>
        private bool ValidationForEMI()
        {
            if (_configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id == RepaymentLoanTypeId)
            {
                return EMIInterestAmountValidation();
            }
            return true;
        }

        private bool EMIInterestAmountValidation()
        {
            // The adjusted interest must cover the interest amount. For example, InterestAmount
            // 500 with AdjustedInterest 450 is rejected, while 500 or 520 passes.
            if (_configData._headerData.GetDecimalTValue(SocERPCols.AdjustedInterest.ToString()) < _configData._headerData.GetDecimalTValue(SocERPCols.InterestAmount.ToString()))
            {
                _msgh.MessageBox(MessageType.Information, "Adjusted Interest should be greaterthan or equals to Interest Amount.");
                return false;
            }
            return true;
        }

        private bool PenalAccValidation()
        {
            // A penal account is required only when there is penal interest to post. A zero or
            // negative PenalInterest passes whatever PenalAccId holds. An account Id of 0 is
            // treated as not chosen.
            if (_configData._headerData.GetDecimalTValue(SocERPCols.PenalInterest.ToString()) > 0)
            {
                if (_configData._headerData.GetCMDTValue(SocERPCols.PenalAccId.ToString()).Id == 0)
                {
                    _msgh.MessageBox(MessageType.Information, "Penal Account Required.");
                    return false;
                }
            }
            return true;
        }

        private bool ChargesAccValidation()
        {
            // Same rule as the penal check, for charges. A positive ChargesAmount needs a
            // ChargesAccId other than 0, and a zero or negative amount passes.
            if (_configData._headerData.GetDecimalTValue(SocERPCols.ChargesAmount.ToString()) > 0)
            {
                if (_configData._headerData.GetCMDTValue(SocERPCols.ChargesAccId.ToString()).Id == 0)
                {
                    _msgh.MessageBox(MessageType.Information, "Charges Account Required.");
                    return false;
                }
            }
            return true;
        }

        private bool IntAmountValidation()
        {
            return true;
        }

        private bool ValidateLastIntCalcDate()
        {
            // Equal dates pass; only an IntCalulatedDate earlier than LastIntCalDate is rejected.
            // Changing Date or the loan sets IntCalulatedDate to Date first, so in practice this
            // compares the receipt date with the last calculation date.
            if (_configData._headerData.GetDateTimeTValue(SocERPCols.IntCalulatedDate.ToString()) >= _configData._headerData.GetDateTimeTValue(SocERPCols.LastIntCalDate.ToString()))
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Information, "Interest calculated date should be greater than last interest calculated date.");
            return false;
        }

        private bool AccountCloseCheckboxValidation()
        {
            // Closing the account requires the whole TotalAmount to be adjusted. With TotalAmount
            // 1,200, an AdjustedAmount of 1,150 is rejected and 1,200 or more passes. When the
            // checkbox is clear, any adjusted amount passes this check.
            if (_configData._headerData.GetBooleanTValue(SocERPCols.AccountClose.ToString()))
            {
                decimal totAmount = _configData._headerData.GetDecimalTValue(SocERPCols.TotalAmount.ToString());
                if (_configData._headerData.GetDecimalTValue(SocERPCols.AdjustedAmount.ToString()) < totAmount)
                {
                    _msgh.MessageBox(MessageType.Information, "Adjusted Amount should be greater than or equals to Total Amount.");
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Saving Process

        /// <summary>
        /// The screen is cleared only when SaveProcess succeeds, so a failed save keeps the entered
        /// values for correction. The method returns 1 either way, so the return value does not
        /// report success.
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
        /// Builds the common transaction query, appends the last-EMI-date statements, and sends
        /// both as one text to TransactionSaveProcess. It returns null when CheckTransId rejects
        /// the id, in which case nothing is run. Otherwise it returns the helper's result, where
        /// SaveProcess treats an empty string as success.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string transQry = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(transQry);
                sb.AppendLine(GetLastEMIDateQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// For loans other than the repayment type, returns an empty string, so appending it to a
        /// save or update query adds only a blank line. For repayment loans, it returns a delete of
        /// any existing row for the transaction followed by an insert of LoanNo and the receipt
        /// Date as LastEMIDate.
        /// </summary>
        private string GetLastEMIDateQuery(long transId)
        {
            StringBuilder sb = new StringBuilder();
            if (_configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id == RepaymentLoanTypeId)
            {
                // Dictionary keys are the column names of the inserted row. The receipt date is
                // read in yyyyMMdd form and passed through GetStringValueForPostingNew before it
                // goes into the insert text.
                Dictionary<string, object> dict = new Dictionary<string, object>
                {
                    { "TransId", transId },
                    { "LoanNo",_configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id},
                    {"LastEMIDate",new PrepareQueryHelper().GetStringValueForPostingNew(_configData._headerData.GetDateyyyyMMddTValue(SocERPCols.Date.ToString()))}
                };
                // The delete comes before the insert so that saving or updating the same
                // transaction again replaces its row instead of adding a second LastEMIDate row
                // for it.
                sb.AppendLine(" delete from dbo.FI_Trans_Soc_LastEMIDate where transid =" + transId.ToString());
                sb.AppendLine(new PrepareQueryHelper().PrepareInsertQuery(SocTables.FI_Trans_Soc_LastEMIDate.ToString(), dict));
            }
            return sb.ToString();
        }

        /// <summary>
        /// primary Process
        /// </summary>
        /// <returns></returns>
        public bool SaveProcess(int voucherMethod)
        {
            // Nothing is written unless every check in ValidTransaction passes. A failed
            // validation returns false without showing this method's generic message, because the
            // failing check has already shown its own.
            if (ValidTransaction())
            {
                string result = string.Empty;

                result = SavingTransaction(voucherMethod);

                // This condition is true only for the empty string. A null result (id rejected)
                // and any non-empty text both count as failure and lead to the generic message.
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    // Resets the loan selection after a successful save. LoanSeriesNoComboProcess
                    // fills the loan list only while this Id is 0, so the reset makes the next
                    // combo load query the loans again.
                    _configData._headerData.AssignKeyValue(SocERPCols.LoanSeriesNo.ToString(), 0);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Exclamation, "Please check the entered values.");
                }
            }
            return false;
        }

        #endregion

        #region Print
        /// <summary>
        /// Printing happens only after a successful save and a passing CheckTransIdBeforePrint, and
        /// the screen is cleared only in that case. The method returns true even when nothing was
        /// saved or printed.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }

        #endregion

        #region Update

        /// <summary>
        /// The screen is refreshed only after a successful update. The method returns 0 in every
        /// case.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            FTransUpdateHelper _FTransUpdateHelper = new FTransUpdateHelper();
            // Three conditions must hold: the edit id is positive, the form validates, and
            // CheckTransactionBeforeUpdate allows the update. Because of &&, the database check
            // runs only for a form that has already validated.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                // The reason window must return both a positive Reason and non-empty Comments. If
                // either is missing, nothing is written and this method returns false without
                // showing a message of its own.
                var allocationWindow = _FTransUpdateHelper.UpdateTransactionReasonProcess();
                if (allocationWindow.Reason > 0 && !string.IsNullOrEmpty(allocationWindow.Comments))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, allocationWindow));
                    // Appends the same last-EMI-date statements used when saving, keyed by the
                    // edited transaction id. For repayment loans, an update therefore rewrites
                    // that row with the current receipt Date.
                    sb.AppendLine(GetLastEMIDateQuery(_configData._editTransDetails._EditTransId));
                    string result = new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    // Unlike the save path, a null result also counts as success here, because
                    // IsNullOrEmpty covers both null and empty text.
                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Exclamation, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same as UpdateTransaction, but printing happens between the update and the refresh, so
        /// the printout uses the values still on screen.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        #endregion

        #region Delete Transaction

        /// <summary>
        /// Deletion is done by the base process with this screen's functionality list. The returned
        /// 0 does not say whether anything was deleted.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        #endregion

        #region Edit Transaction

        /// <summary>
        /// After the base loads a transaction for editing, this refills the pending ids of its
        /// header and body. When the edit id is not positive, that step is skipped.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }

        #endregion

        /// <summary>
        /// Runs before the base bill calculation. It passes the loan number column to
        /// MakeControlDisable, reloads the loan account and member data, and copies EMIDate into
        /// ActualEMIDate.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), nameof(SocERPCols.LoanSeriesNo));
            GetLoanAccDetailsForGivenAccount();
            _socCalHelper.GetMemberData(_configData._headerData);
            // The copy must follow the loan details load. That load can reach
            // OneTimeColumnsVisibilityProcess, which resets ActualEMIDate (and EMIDate) to the
            // current time. Doing the copy afterwards leaves the two dates equal for every loan
            // type.
            _configData._headerData.AssignKeyValue(SocERPCols.ActualEMIDate.ToString(), _configData._headerData.GetDateTimeTValue(SocERPCols.EMIDate.ToString()));
            base.BillValueCalculation(bfd, typeOfInterface);
        }

        #region Process By Column Type

        /// <summary>
        /// Only header columns are handled, identified by an Address starting with "H". For the
        /// loan number combo, the loan list is filled before the base handler runs. Body columns go
        /// straight to the base.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == nameof(SocERPCols.LoanSeriesNo))
                    {
                        LoanSeriesNoComboProcess(sender);
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Recomputes the header fields that depend on the one the user just left. Each case runs
        /// its own chain, and the base handler runs afterwards for every column, including columns
        /// not listed here.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        // For Date or loan changes: IntCalulatedDate is set to Date first, then
                        // the loan and its balances are reloaded, and the slab-based receipt
                        // values are computed last so they see the reloaded fields.
                        // GetLoanAccDetails does nothing while an edit, view or reprint id is set,
                        // so in those modes only the date copy and the calculation run.
                        case nameof(SocERPCols.Date):
                        case nameof(SocERPCols.LoanSeriesNo):
                            {
                                CalculateInterestCalclatedDate();
                                GetLoanAccDetails();
                                _socCalHelper.CalculateLoanReceiptValues(_configData._headerData, _slabList);
                                break;
                            }
                        // Changing only the interest date recomputes receipt values without
                        // reloading the loan from the database.
                        case nameof(SocERPCols.IntCalulatedDate):
                            _socCalHelper.CalculateLoanReceiptValues(_configData._headerData, _slabList);
                            break;
                        // Adjusted and charge amounts only feed the final balances, so the
                        // slab-based receipt calculation is not rerun for them.
                        case nameof(SocERPCols.AdjustedAmount):
                        case nameof(SocERPCols.ChargesAmount):
                            {
                                _socCalHelper.CalculateFinalBalances(_configData._headerData);
                                break;
                            }
                        // Changing the member reloads member data into the header without touching
                        // the loan figures.
                        case nameof(SocERPCols.MemberId):
                            {
                                _socCalHelper.GetMemberData(_configData._headerData);
                                break;
                            }
                        // TotalInterest is rebuilt as InterestAmount plus PenalInterest before the
                        // final balances are recomputed. For example, 800 plus 120 gives 920.
                        // DeductionAmount and EMIPrinciple do not enter that sum, but they trigger
                        // the same refresh.
                        case nameof(SocERPCols.InterestAmount):
                        case nameof(SocERPCols.PenalInterest):
                        case nameof(SocERPCols.DeductionAmount):
                        case nameof(SocERPCols.EMIPrinciple):
                            {
                                decimal intrestAmount = _configData._headerData.GetDecimalTValue(nameof(SocERPCols.InterestAmount));
                                decimal penalInterest = _configData._headerData.GetDecimalTValue(nameof(SocERPCols.PenalInterest));
                                _configData._headerData.AssignKeyValue(nameof(SocERPCols.TotalInterest), (intrestAmount + penalInterest));
                                _socCalHelper.CalculateFinalBalances(_configData._headerData);
                            }
                            break;
                        case nameof(SocERPCols.PreclosingIntRate):
                            {
                                _socCalHelper.CalculateLoanReceiptValues(_configData._headerData, _slabList);
                                break;
                            }
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Ticking or clearing AccountClose reruns the slab-based receipt calculation. The same
        /// flag is checked again by AccountCloseCheckboxValidation when saving.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == nameof(SocERPCols.AccountClose))
                {
                    _socCalHelper.CalculateLoanReceiptValues(_configData._headerData, _slabList);
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Header buttons open detail windows: interest calculations, penal interest calculations,
        /// and the EMI payment report. The base handler runs afterwards for every button.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case nameof(SocERPCols.Details):
                        DetailsButtonClickProcess();
                        break;
                    case nameof(SocERPCols.PenalDetails):
                        PenalICDetailsButtonClickProcess();
                        break;
                    case nameof(SocERPCols.EMIPaymentDetails):
                        EMIPayementsData();
                        break;
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// A selected loan is required; without one, only a message is shown. The report control is
        /// built from the loan, the receipt Date and BalancePrinciple, and the using block disposes
        /// it when the block ends.
        /// </summary>
        private void EMIPayementsData()
        {
            long loanNo = _configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id;
            if (loanNo > 0)
            {
                DateTime transDate = _configData._headerData.GetDateTimeTValue(FCols.Date.ToString());
                decimal totPrincipal = _configData._headerData.GetDecimalTValue(SocERPCols.BalancePrinciple.ToString());
                using (Soc_EMIPaymentDetailsReportUC soc_EMIPaymentDetailsReportUC = new Soc_EMIPaymentDetailsReportUC(FMData, loanNo, transDate, totPrincipal))
                {

                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Loan No required.");
            }
        }

        /// <summary>
        /// Starts from the interest rows stored in SubWinSource when that value is a
        /// List&lt;FTransDynamicData&gt;. Any other value, including none, leaves an empty list.
        /// </summary>
        private void DetailsButtonClickProcess()
        {
            List<FTransDynamicData> slist = new List<FTransDynamicData>();
            var subWinS = _configData._headerData.GetTValue(SocERPCols.SubWinSource.ToString());
            // The type check guards the cast, so a value of another type is ignored instead of
            // turning slist into null.
            if (subWinS is List<FTransDynamicData>)
            {
                slist = subWinS as List<FTransDynamicData>;
            }
            var subWindow = new Soc_LoansICSubWindowUC(FMData, slist);
            // The window sizes itself to its content, but each dimension is capped at 200 units
            // less than the primary screen.
            CustomWindow cusWin = new CustomWindow(subWindow, "", "Close", "Interest Calculations", defaultFocusOnTabItem: true)
            {
                MaxHeight = SystemParameters.PrimaryScreenHeight - 200,
                MaxWidth = SystemParameters.PrimaryScreenWidth - 200,
                SizeToContent = SizeToContent.WidthAndHeight
            };

            // When a loan is selected and no stored rows exist, one row is built from the header:
            // the period from LastIntCalDate to IntCalulatedDate, NoofDays, rate and interest,
            // with BalancePrinciple as the amount. Stored rows take precedence, so this row
            // appears only when SubWinSource held none.
            if (_configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id > 0 && slist.Count == 0)
            {
                var intBfd = _dexph.GetBFD(FTabs.Body.ToString(), subWindow._configData);
                // The new row starts from the default value of every body column in the sub-window
                // grid, so fields not assigned below keep those defaults.
                FTransDynamicData intColdata = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(intBfd)));
                intColdata.AssignKeyValue(nameof(SocERPCols.FromDate), _configData._headerData.GetDateddMMyyyyTValue(nameof(SocERPCols.LastIntCalDate)));
                intColdata.AssignKeyValue(nameof(SocERPCols.ToDate), _configData._headerData.GetDateddMMyyyyTValue(nameof(SocERPCols.IntCalulatedDate)));
                intColdata.AssignKeyValue(nameof(SocERPCols.NoofDays), _configData._headerData.GetDecimalTValue(nameof(SocERPCols.NoofDays)));
                intColdata.AssignKeyValue(nameof(SocERPCols.InterestRate), _configData._headerData.GetDecimalTValue(nameof(SocERPCols.InterestRate)));
                intColdata.AssignKeyValue(nameof(SocERPCols.InterestAmount), _configData._headerData.GetDecimalTValue(nameof(SocERPCols.InterestAmount)));
                intColdata.AssignKeyValue(nameof(SocERPCols.Amount), _configData._headerData.GetDecimalTValue(nameof(SocERPCols.BalancePrinciple)));
                _dexph.AddItemsToSource(intBfd, intColdata);
            }
            // The dialog opens in every case, even with no loan selected, and shows whatever rows
            // the list holds at that point.
            cusWin.ShowDialog();
        }

        /// <summary>
        /// Unlike the interest window, this one ignores stored rows and always starts from an empty
        /// list. The dialog opens only when a loan is selected, so without a loan the button does
        /// nothing.
        /// </summary>
        private void PenalICDetailsButtonClickProcess()
        {
            List<FTransDynamicData> slist = new List<FTransDynamicData>();
            var subWindow = new Soc_LoansPenalICSubWindowUC(FMData, slist);
            CustomWindow cusWin = new CustomWindow(subWindow, "", "Close", "Interest Calculations", defaultFocusOnTabItem: true)
            {
                MaxHeight = SystemParameters.PrimaryScreenHeight - 200,
                MaxWidth = SystemParameters.PrimaryScreenWidth - 200,
                SizeToContent = SizeToContent.WidthAndHeight
            };

            if (_configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id > 0)
            {
                var intBfd = _dexph.GetBFD(FTabs.Body.ToString(), subWindow._configData);
                FTransDynamicData intColdata = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(intBfd)));
                // The penal period runs from PenalIntCalDate to PenalIntCalculatedDate, and the
                // day count comes from PenalAgeDays rather than NoofDays.
                intColdata.AssignKeyValue(nameof(SocERPCols.FromDate), _configData._headerData.GetDateddMMyyyyTValue(SocERPCols.PenalIntCalDate.ToString()));
                intColdata.AssignKeyValue(nameof(SocERPCols.ToDate), _configData._headerData.GetDateddMMyyyyTValue(SocERPCols.PenalIntCalculatedDate.ToString()));
                intColdata.AssignKeyValue(nameof(SocERPCols.NoofDays), _configData._headerData.GetDecimalTValue(nameof(SocERPCols.PenalAgeDays)));
                intColdata.AssignKeyValue(nameof(SocERPCols.PenalInterestRate), _configData._headerData.GetDecimalTValue(nameof(SocERPCols.PenalInterestRate)));
                intColdata.AssignKeyValue(nameof(SocERPCols.PenalInterest), _configData._headerData.GetDecimalTValue(nameof(SocERPCols.PenalInterest)));
                intColdata.AssignKeyValue(nameof(SocERPCols.Amount), _configData._headerData.GetDecimalTValue(nameof(SocERPCols.BalancePrinciple)));
                _dexph.AddItemsToSource(intBfd, intColdata);


                cusWin.ShowDialog();
            }
        }

        /// <summary>
        /// Interest is taken up to the receipt date: IntCalulatedDate receives the header Date.
        /// This must happen before the loan reload and calculation in the Date and loan cases of
        /// LostKeyboardFocus.
        /// </summary>
        private void CalculateInterestCalclatedDate()
        {
            _configData._headerData.AssignKeyValue(nameof(SocERPCols.IntCalulatedDate), _configData._headerData.GetDateTimeTValue(nameof(SocERPCols.Date)));
        }

        /// <summary>
        /// Works out the current EMI due from a generated schedule and the totals already paid on
        /// the loan, then writes balance, interest, principal and EMI amount to the header. Every
        /// path that finds nothing due ends in ClearEMIFields, so no figures from an earlier
        /// calculation are left behind.
        /// </summary>
        private void EMICalculationMethod(long loanNo)
        {
            decimal loanAmount = _configData._headerData.GetDecimalTValue(nameof(SocERPCols.LoanAmount));
            int tenure = _configData._headerData.GetIntTValue(nameof(SocERPCols.Tenure));
            long intType = _configData._headerData.GetCMDTValue(nameof(SocERPCols.IntrestTypeId)).Id;
            decimal intrestRate = _configData._headerData.GetDecimalTValue(Convert.ToString(SocERPCols.InterestRate));
            DateTime installmentDate = _configData._headerData.GetDateTimeTValue(nameof(SocERPCols.ActualEMIDate));
            double emiAmount = 0;


            // The schedule is built from header values: LoanAmount, Tenure, the interest rate, the
            // interest type and ActualEMIDate. Amounts are converted to double for the helper, and
            // the out EMI amount is not read afterwards.
            var emiData = new EMICalculationsHelper().CalculateEMI((double)loanAmount, tenure, (double)intrestRate, installmentDate, intType, loanNo, 0, out emiAmount);
            if (emiData.Count > 0)
            {
                _configData._headerData.AddMemberToDict(SocERPCols.ActualEMIAmount.ToString(), FDataTypes.Decimal.ToString(), emiData[0].EMIAmount);
                DateTime date = _configData._headerData.GetDateTimeTValue(SocERPCols.Date.ToString());

                // Only instalments due on or before the receipt Date count, and they are sorted
                // oldest first. The later lookup of the first instalment after the last paid date
                // relies on this order.
                List<EMIData> list = emiData.Where(e => e.InstallmentDate <= date).OrderBy(e => e.InstallmentDate).ToList();
                if (list.Count > 0)
                {
                    // Reads the latest LastEMIDate saved for this loan. When the result is empty,
                    // lastPaidDate keeps ActualEMIDate. If the text does not parse, TryParse sets
                    // it to DateTime.MinValue, so every due instalment then counts as after it.
                    string penalQry = "select top(1) LastEMIDate as Date from dbo.FI_Trans_Soc_LastEMIDate  \r\nwhere LoanNo = " + loanNo.ToString() + "\r\norder by LastEMIDate desc";
                    decimal paidPrinciple = 0, paidInterest = 0;
                    string resultPen = new GetDataBaseResultHelper().GetResultFromDB(penalQry);
                    var lastPaidDate = installmentDate;
                    if (!string.IsNullOrEmpty(resultPen))
                    {
                        DateTime.TryParse(resultPen, out lastPaidDate);
                    }

                    // Totals the principal and interest adjusted on every earlier receipt for the
                    // loan, across all dates. SUM over no rows gives DBNull, whose text fails
                    // TryParse, so both totals stay 0.
                    string emiPayQry = "select sum(lh.AdjustedPrinciple) as PaidPrinciple, sum(AdjustedInterest)  as PaidInterest\r\n" +
                        "from   dbo.FI_Trans_Soc_LRHeader h \r\n" +
                        "join dbo.FI_Trans_Soc_LRReadOnlyFields lh on h.TransId = lh.TransId \r\n" +
                        "Where h.LoanNo = " + loanNo.ToString();
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(emiPayQry);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        decimal.TryParse(dt.Rows[0]["PaidPrinciple"].ToString(), out paidPrinciple);
                        decimal.TryParse(dt.Rows[0]["PaidInterest"].ToString(), out paidInterest);
                    }
                    // The current instalment is the one in the same month and year as the receipt
                    // Date. If no due instalment falls in that month, the EMI fields are cleared
                    // even when older instalments are unpaid.
                    EMIData curEMiDate = list.Where(x => x.InstallmentDate.Month.Equals(date.Month) && x.InstallmentDate.Year.Equals(date.Year)).FirstOrDefault();
                    if (curEMiDate != null)
                    {
                        decimal balance = 0;
                        // Worked example: three due instalments, each with principal 1,000 and
                        // interest 200, against 2,000 principal and 500 interest already paid. The
                        // balance is 3,000 + 600 − 2,000 − 500 = 1,100, the interest due is 600 −
                        // 500 = 100, and the principal due is 3,000 − 2,000 = 1,000.
                        var prevList = list.Where(x => x.InstallmentDate <= curEMiDate.InstallmentDate).ToList();
                        decimal prevPrinciple = 0, prevInterest = 0;
                        if (prevList != null && prevList.Count > 0)
                        {
                            prevPrinciple = prevList.Sum(x => Convert.ToDecimal(x.Principle));
                            prevInterest = prevList.Sum(x => Convert.ToDecimal(x.IntrestAmount));
                            balance = prevPrinciple + prevInterest - paidPrinciple - paidInterest;
                        }
                        else
                        {
                            balance = (decimal)curEMiDate.Principle + (decimal)curEMiDate.IntrestAmount;
                        }
                        // Overpaid interest is added back to the balance, and the interest due is
                        // floored at 0. For example, interest of 400 with 450 paid gives −50, so
                        // 50 is added to the balance and the interest due becomes 0.
                        decimal intrAmount = prevInterest - paidInterest;
                        if (intrAmount < 0)
                        {
                            balance += Math.Abs(intrAmount);
                            intrAmount = 0;
                        }
                        // Overpaid principal only floors the principal due at 0. Unlike interest,
                        // it does not change the balance.
                        decimal principle = prevPrinciple - paidPrinciple;
                        if (principle < 0)
                        {
                            principle = 0;
                        }
                        // A zero or negative balance means nothing is due, so the EMI fields are
                        // cleared instead of written.
                        if (balance > 0)
                        {
                            _configData._headerData.AssignKeyValue(SocERPCols.EMIBalance.ToString(), balance);
                            _configData._headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intrAmount);
                            _configData._headerData.AssignKeyValue(SocERPCols.ActualInterestAmount.ToString(), intrAmount);
                            _configData._headerData.AssignKeyValue(SocERPCols.EMIPrinciple.ToString(), principle);
                            _configData._headerData.AssignKeyValue(SocERPCols.ActualEMIPrinciple.ToString(), principle);
                            _configData._headerData.AssignKeyValue(SocERPCols.EMIAmount.ToString(), emiData[0].EMIAmount);

                            // Penal interest starts from the first due instalment after the last
                            // paid date. If no due instalment is later than that date, it starts
                            // from the current month's instalment.
                            DateTime penDate = curEMiDate.InstallmentDate;
                            EMIData penData = list.Where(x => x.InstallmentDate > lastPaidDate).FirstOrDefault();
                            if (penData != null)
                            {
                                penDate = penData.InstallmentDate;
                            }


                            _socCalHelper.CalculateEMIPenalInterest(_configData._headerData, balance, penDate);
                        }
                        else
                        {
                            ClearEMIFields();
                        }
                    }
                    else
                    {
                        ClearEMIFields();
                    }
                }
                else
                {
                    ClearEMIFields();
                }
            }
            else
            {
                ClearEMIFields();
            }
        }

        /// <summary>
        /// Resets the EMI figures to zero so that a loan or date with nothing due shows no amounts
        /// left from an earlier calculation. The 0m literals store decimal values in these fields.
        /// </summary>
        private void ClearEMIFields()
        {
            _configData._headerData.AssignKeyValue(SocERPCols.EMIBalance.ToString(), 0m);
            _configData._headerData.AssignKeyValue(SocERPCols.BalanceInterest.ToString(), 0m);
            _configData._headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), 0m);
            _configData._headerData.AssignKeyValue(SocERPCols.ActualInterestAmount.ToString(), 0m);
            _configData._headerData.AssignKeyValue(SocERPCols.EMIPrinciple.ToString(), 0m);

            _configData._headerData.AssignKeyValue(SocERPCols.EMIAmount.ToString(), 0m);
        }

        /// <summary>
        /// Returns false, and so blocks the loan, when any earlier receipt for this loan still has
        /// a pending entry of the listed types whose value exceeds what has been set off against
        /// it. The SQL answers 1 in that case and 0 otherwise, so true means no open pendings.
        /// </summary>
        private bool CheckLoanReciptsPendingsExists(long loanNo)
        {
            // ISNULL(...,0) makes a pending with no set-off rows count as fully open. For example,
            // PendingValue 500 with no set-offs is compared as 500 > 0 and blocks the loan.
            string qry = "if Exists(select top(1) c.TransId\r\nfrom dbo.Pending c    \r\njoin dbo.FI_Trans_Soc_LRHeader h on c.TransId = h.TransId\r\n" +
                "Where c.PendingValue > ISNULL((Select Sum(ps.PendingSetoffValue)   From dbo.PendingSetoff ps   \r\nWhere c.PendingId = ps.PendingId),0)    \r\nand c.PendingTypeId in(2156001,2176001,2186001)\r\nand h.LoanNo = " + loanNo.ToString() + ")\r\nselect 1\r\nelse\r\nselect 0";
            string reslut = new GetDataBaseResultHelper().GetResultFromDB(qry);
            // Only the exact text "1" blocks the loan. An empty result lets it through, the same
            // as 0.
            if (!string.IsNullOrEmpty(reslut) && reslut.Equals("1"))
            {
                _msgh.MessageBox(MessageType.Information, "Please clear the pendings for the account.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the EMI payment report for the selected loan only to read its rows. Both Date and
        /// ActualEMIDate are moved to the InstrumentDate of the first row whose Status is
        /// "Pending". With no loan, no rows or no pending row, the header stays as it was.
        /// </summary>
        private void AssignCurrenEMIDate()
        {
            long loanNo = _configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id;
            if (loanNo > 0)
            {
                DateTime transDate = _configData._headerData.GetDateTimeTValue(FCols.Date.ToString());
                decimal totPrincipal = _configData._headerData.GetDecimalTValue(SocERPCols.BalancePrinciple.ToString());
                using (Soc_EMIPaymentDetailsReportUC soc_EMIPaymentDetailsReportUC = new Soc_EMIPaymentDetailsReportUC(FMData, loanNo, transDate, totPrincipal))
                {
                    var bfdAccDetails = _dexph.GetBFD(FTabs.Body.ToString(), soc_EMIPaymentDetailsReportUC._configData);
                    List<FTransDynamicData> list = _dexph.GetBodyDataSource(bfdAccDetails).ToList();
                    if (list != null && list.Count > 0)
                    {
                        // The first pending row is taken in the report's own order, which this
                        // code does not sort.
                        var rowData = list.Where(x => x.GetStringTValue(SocERPCols.Status.ToString()).Equals("Pending")).FirstOrDefault();
                        if (rowData != null)
                        {
                            DateTime instDate = rowData.GetDateTimeTValue(SocERPCols.InstrumentDate.ToString());
                            _configData._headerData.AssignKeyValue(FCols.Date.ToString(), instDate);
                            _configData._headerData.AssignKeyValue(SocERPCols.ActualEMIDate.ToString(), instDate);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the repayment schedule, matches each saved receipt to its instalment by
        /// EMIDate, and works out paid, extra and pending principal and interest per instalment. It
        /// then charges penal interest on overdue amounts and writes the totals due up to the
        /// receipt Date into the header. CheckLoanDateByLoanNo calls it for repayment-type loans in
        /// place of the last-receipt date check.
        /// </summary>
        private void FillLastEMIDate(long loanNo)
        {
            // The outstanding principal is debits minus credits for the loan. A negative result or
            // text that does not parse becomes 0, and this value ends up in BalancePrinciple.
            string balQry = "select sum(PDr)-sum(Pcr) from dbo.FI_Trans_Soc_LoanOutStandings \r\nwhere LoanNo =" + loanNo.ToString();
            string runBalString = new GetDataBaseResultHelper().GetResultFromDB(balQry);
            decimal runBalance = 0;
            decimal.TryParse(runBalString, out runBalance);
            if (runBalance < 0)
            {
                runBalance = 0;
            }
            decimal loanAmount = _configData._headerData.GetDecimalTValue(SocERPCols.LoanAmount.ToString());
            int tenure = _configData._headerData.GetIntTValue(SocERPCols.Tenure.ToString());
            long intType = _configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            decimal intrestRate = _configData._headerData.GetDecimalTValue(Convert.ToString(SocERPCols.InterestRate));
            DateTime installmentDate = _configData._headerData.GetDateTimeTValue(nameof(SocERPCols.ActualEMIDate));
            double emiAmount = 0;

            // CalculateEMI1 supplies the schedule used for matching payments. A second schedule
            // from CalculateEMI is built later for the shown and totalled figures, and the two are
            // joined by InstallmentDate.
            var emiData = new EMICalculationsHelper().CalculateEMI1((double)loanAmount, tenure, (double)intrestRate, installmentDate, intType, loanNo, 0, out emiAmount);
            List<EMIData> emiList = new List<EMIData>();
            List<EMIData> emiList2;
            if (emiData.Count > 0)
            {
                // Returns one row per saved receipt for the loan. The voucher method comes from
                // the save history so that opening entries can be told apart from regular
                // receipts.
                string emiPayQry = "select lh.AdjustedPrinciple as PaidPrinciple, lh.AdditionalPrinciple as AdditionalPrinciple, AdjustedInterest  as PaidInterest,lh.EMIDate,\r\n" +
                                "(select VoucherMethod from FI_Trans_VoucherSaveHistory sh where sh.TransId = lh.TransId) as VoucherMethod\r\n" +
                                "from   dbo.FI_Trans_Soc_LRHeader h \r\n" +
                                "join dbo.FI_Trans_Soc_LRReadOnlyFields lh on h.TransId = lh.TransId \r\n" +
                                "Where h.LoanNo = " + loanNo.ToString();
                List<PaidEMIList> paidEmis = new List<PaidEMIList>();

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(emiPayQry);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Each column goes through TryParse, so NULL or unreadable values become 0,
                    // and an unreadable EMIDate becomes DateTime.MinValue.
                    for (int k = 0; k < dt.Rows.Count; k++)
                    {
                        PaidEMIList paidEMIList = new PaidEMIList();
                        decimal additionalPrinciple;
                        decimal.TryParse(dt.Rows[k]["AdditionalPrinciple"].ToString(), out additionalPrinciple);
                        paidEMIList.AdditionalPrinciple = additionalPrinciple;
                        decimal paidPrinciple;
                        decimal.TryParse(dt.Rows[k]["PaidPrinciple"].ToString(), out paidPrinciple);
                        paidEMIList.PaidPrinciple = paidPrinciple;
                        decimal paidInterest;
                        decimal.TryParse(dt.Rows[k]["PaidInterest"].ToString(), out paidInterest);
                        paidEMIList.PaidInterest = paidInterest;
                        DateTime emiDate;
                        DateTime.TryParse(dt.Rows[k]["EMIDate"].ToString(), out emiDate);
                        paidEMIList.InstallmentDate = emiDate;
                        int voucherMethod;
                        int.TryParse(dt.Rows[k]["VoucherMethod"].ToString(), out voucherMethod);
                        paidEMIList.VoucherMethod = voucherMethod;
                        paidEmis.Add(paidEMIList);
                    }
                }
                // Regular receipts, meaning those that are not opening entries, whose EMIDate
                // equals an instalment's date are summed into that instalment. Additional
                // principal counts as paid principal. Equals compares the full DateTime, so a
                // different time of day stops a match.
                for (int i = 0; i < emiData.Count; i++)
                {
                    var objs = paidEmis.Where(x => x.InstallmentDate.Equals(emiData[i].InstallmentDate) && x.VoucherMethod != OpeningEntryVoucherMethod).ToList();
                    if (objs.Count > 0)
                    {
                        emiData[i].PaidPrinciple = objs.Sum(x => x.PaidPrinciple + x.AdditionalPrinciple);
                        emiData[i].PaidInterest = objs.Sum(x => x.PaidInterest);
                    }
                }
                // Any payment beyond the scheduled amount is recorded as extra. For example,
                // principal 1,000 with 1,150 paid gives ExtraPrinciple 150, and interest is
                // treated the same way.
                for (int i = 0; i < emiData.Count; i++)
                {
                    if ((decimal)emiData[i].Principle - emiData[i].PaidPrinciple < 0)
                    {
                        emiData[i].ExtraPrinciple = emiData[i].PaidPrinciple - (decimal)emiData[i].Principle;
                    }
                    if ((decimal)emiData[i].IntrestAmount - emiData[i].PaidInterest < 0)
                    {
                        emiData[i].ExtraInterest = emiData[i].PaidInterest - (decimal)emiData[i].IntrestAmount;
                    }
                }
                // Opening-entry amounts for an instalment's date, or an amount carried into this
                // instalment from the step before, are pushed into the following instalment. The
                // carried amount is read from this instalment's OPPaidExtra fields, which the
                // previous iteration wrote.
                for (int k = 0; k < emiData.Count; k++)
                {
                    decimal op_ExtraPrinciple = 0, op_ExtraInterest = 0;
                    var opList = paidEmis.Where(x => x.InstallmentDate.Equals(emiData[k].InstallmentDate) && x.VoucherMethod == OpeningEntryVoucherMethod).ToList();
                    if (opList.Count > 0)
                    {
                        op_ExtraPrinciple = opList.Sum(x => x.PaidPrinciple + x.AdditionalPrinciple);
                        op_ExtraInterest = opList.Sum(x => x.PaidInterest);
                    }

                    // The instalment's own opening entries take precedence. The carried amount is
                    // used only when they sum to 0, so the two are never added together.
                    if (op_ExtraPrinciple == 0)
                    {
                        op_ExtraPrinciple = emiData[k].OPPaidExtraPrinciple;
                    }
                    if (op_ExtraInterest == 0)
                    {
                        op_ExtraInterest = emiData[k].OPPaidExtraInterest;
                    }

                    // Only the next instalment absorbs the amount, adding it to what that one was
                    // paid. Example: 700 of extra interest against a next IntrestAmount of 400 adds
                    // 400 to its PaidInterest and carries 300 on. The last instalment has no
                    // successor, so any remainder on it is dropped.
                    if (op_ExtraPrinciple > 0 || op_ExtraInterest > 0)
                    {
                        if (emiData.Count > k + 1)
                        {
                            var nextObj = emiData[k + 1];
                            if (op_ExtraInterest > 0)
                            {
                                decimal interDiff = (decimal)nextObj.IntrestAmount - op_ExtraInterest;
                                if (interDiff > 0)
                                {
                                    nextObj.PaidInterest += op_ExtraInterest;
                                    op_ExtraInterest = 0;
                                }
                                else
                                {
                                    op_ExtraInterest = op_ExtraInterest - (decimal)nextObj.IntrestAmount;
                                    nextObj.PaidInterest += (decimal)nextObj.IntrestAmount;
                                }
                            }
                            // The interest remainder is always written to the next instalment,
                            // including 0, which stops further carrying. The principal remainder
                            // is written only when there was principal to carry.
                            nextObj.OPPaidExtraInterest = op_ExtraInterest;
                            if (op_ExtraPrinciple > 0)
                            {
                                decimal princDiff = (decimal)nextObj.Principle - op_ExtraPrinciple;
                                if (princDiff > 0)
                                {
                                    nextObj.PaidPrinciple += op_ExtraPrinciple;
                                    op_ExtraPrinciple = 0;
                                }
                                else
                                {
                                    op_ExtraPrinciple = op_ExtraPrinciple - (decimal)nextObj.Principle;
                                    nextObj.PaidPrinciple += (decimal)nextObj.Principle;
                                }
                                nextObj.OPPaidExtraPrinciple = op_ExtraPrinciple;
                            }
                        }
                    }
                }
                // Runs from the last instalment back to the first, comparing each schedule amount
                // with what was paid plus the extra recorded on the instalment after it. For
                // example, principal 1,000, paid 600 and a next extra of 300 gives
                // PendingPrinciple 100. An excess overwrites this instalment's Extra value, which
                // the instalment before it reads on the next step.
                for (int i = emiData.Count - 1; i >= 0; i--)
                {
                    decimal extraPrinc = 0, extraInter = 0;
                    if (i + 1 < emiData.Count)
                    {
                        var depObj = emiData[i + 1];
                        extraPrinc = depObj.ExtraPrinciple;
                        extraInter = depObj.ExtraInterest;
                    }
                    decimal princDiff = (decimal)emiData[i].Principle - (emiData[i].PaidPrinciple + extraPrinc);
                    if (princDiff > 0)
                    {
                        emiData[i].PendingPrinciple = princDiff;
                    }
                    else if (princDiff < 0)
                    {
                        emiData[i].ExtraPrinciple = Math.Abs(princDiff);
                    }
                    decimal interDiff = (decimal)emiData[i].IntrestAmount - (emiData[i].PaidInterest + extraInter);
                    if (interDiff > 0)
                    {
                        emiData[i].PendingInterest = interDiff;
                    }
                    else if (interDiff < 0)
                    {
                        emiData[i].ExtraInterest = Math.Abs(interDiff);
                    }
                }
                // An instalment is marked Paid only when both its pending principal and pending
                // interest are 0. Any remainder marks it Pending.
                for (int i = 0; i < emiData.Count; i++)
                {
                    if (emiData[i].PendingPrinciple == 0 && emiData[i].PendingInterest == 0)
                    {
                        emiData[i].Status = "Paid";
                    }
                    else
                    {
                        emiData[i].Status = "Pending";
                    }
                }


                emiList = new List<EMIData>();
                // CalculateEMI supplies the rows that are shown and totalled. Status and paid,
                // extra and pending amounts are copied from the CalculateEMI1 row with the same
                // date. Rows without a match keep the status CalculateEMI gave them and zero
                // payment figures. The first row's EMI amount also goes to EMIHAmount.
                emiList2 = new EMICalculationsHelper().CalculateEMI((double)loanAmount, tenure, (double)intrestRate, installmentDate, intType, loanNo, 0, out emiAmount);
                if (emiList2.Count > 0)
                {
                    for (int i = 0; i < emiList2.Count; i++)
                    {
                        if (i == 0)
                        {
                            _configData._headerData.AssignKeyValue(SocERPCols.EMIHAmount.ToString(), emiList2[i].EMIAmount);
                        }

                        EMIData emiModel = new EMIData();
                        emiModel.Period = emiList2[i].Period;
                        emiModel.InstallmentDate = emiList2[i].InstallmentDate;
                        emiModel.EMIAmount = emiList2[i].EMIAmount;
                        emiModel.EndingBalance = emiList2[i].EndingBalance;
                        emiModel.IntrestAmount = emiList2[i].IntrestAmount;
                        emiModel.Principle = emiList2[i].Principle;
                        emiModel.BeginingBalance = emiList2[i].BeginingBalance;
                        var emxObj = emiData.Where(x => x.InstallmentDate.Equals(emiList2[i].InstallmentDate)).FirstOrDefault();
                        if (emxObj != null)
                        {
                            emiModel.Status = emxObj.Status;
                            emiModel.PaidPrinciple = emxObj.PaidPrinciple;
                            emiModel.PaidInterest = emxObj.PaidInterest;

                            emiModel.ExtraPrinciple = emxObj.ExtraPrinciple;
                            emiModel.ExtraInterest = emxObj.ExtraInterest;
                            emiModel.PendingInterest = emxObj.PendingInterest;
                            emiModel.PendingPrinciple = emxObj.PendingPrinciple;
                        }
                        else
                        {
                            emiModel.Status = emiList2[i].Status;
                        }
                        emiModel.ExtraAmount = emiList2[i].ExtraAmount;
                        // TotalPayment is the scheduled EMI plus the schedule's extra amount. For
                        // example, 2,150 plus 100 gives 2,250.
                        emiModel.TotalPayment = emiList2[i].EMIAmount + emiList2[i].ExtraAmount;

                        emiList.Add(emiModel);
                    }
                }
            }
            // When no schedule rows were produced, nothing below runs, so the header keeps its
            // earlier EMI values and BalancePrinciple is not written.
            if (emiList.Count > 0)
            {
                DateTime Transdate = _configData._headerData.GetDateTimeTValue(SocERPCols.Date.ToString());
                _configData._headerData.AssignKeyValue(SocERPCols.PenalIntCalculatedDate.ToString(), Transdate);
                // Overdue instalments are those due on or before the receipt Date that still have
                // principal or interest pending, kept in schedule order.
                var pendingEMIList = emiList.Where(x => x.InstallmentDate <= Transdate && x.PendingPrinciple + x.PendingInterest > 0).ToList();
                // Each overdue instalment is charged on its own pending amount plus that of every
                // later overdue one, for the days since its due date. With pendings of 500, 400
                // and 300 due 60, 30 and 0 days ago, the first is charged on 1,200 for 60 days and
                // the second on 700 for 30 days. The third gets nothing, because days is 0.
                for (int k = 0; k < pendingEMIList.Count; k++)
                {
                    decimal pendingAmount = 0;
                    for (int j = k; j < pendingEMIList.Count; j++)
                    {
                        pendingAmount = pendingAmount + pendingEMIList[j].PendingPrinciple + pendingEMIList[j].PendingInterest;
                    }
                    int days = (Transdate - pendingEMIList[k].InstallmentDate).Days;
                    if (days > 0)
                    {
                        pendingEMIList[k].PenalDays = days;
                        // pendingEMIList holds the same EMIData objects as emiList, so the
                        // PenalInterest set here is what the totals below read from emiList.
                        decimal penalInt = _socCalHelper.CalculateEMIPenalInterestNew(_configData._headerData, pendingAmount, days);
                        pendingEMIList[k].PenalInterest = penalInt;
                    }
                }

                // The amounts due are summed over every instalment up to the receipt Date.
                // TotalInterest is pending interest plus penal interest, for example 300 + 45 =
                // 345.
                decimal timeOutPrinciple = emiList.Where(x => x.InstallmentDate <= Transdate).Sum(x => x.PendingPrinciple);
                decimal timeOutInterest = emiList.Where(x => x.InstallmentDate <= Transdate).Sum(x => x.PendingInterest);
                decimal pendingPenalInterest = emiList.Where(x => x.InstallmentDate <= Transdate).Sum(x => x.PenalInterest);
                decimal timeOutTotalInterest = pendingPenalInterest + timeOutInterest;
                // The latest instalment on or before the receipt Date becomes both EMIDate and
                // ActualEMIDate. When none is due yet, both dates keep their values.
                EMIData curEMiDate = emiList.Where(x => x.InstallmentDate <= Transdate).OrderByDescending(x => x.InstallmentDate).FirstOrDefault();

                _configData._headerData.AssignKeyValue(SocERPCols.EMIBalance.ToString(), 0);
                if (curEMiDate != null)
                {
                    _configData._headerData.AssignKeyValue(SocERPCols.EMIDate.ToString(), curEMiDate.InstallmentDate);
                    _configData._headerData.AssignKeyValue(SocERPCols.ActualEMIDate.ToString(), curEMiDate.InstallmentDate);
                }
                _configData._headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), timeOutInterest);
                _configData._headerData.AssignKeyValue(SocERPCols.ActualInterestAmount.ToString(), timeOutInterest);
                _configData._headerData.AssignKeyValue(SocERPCols.EMIPrinciple.ToString(), timeOutPrinciple);
                _configData._headerData.AssignKeyValue(SocERPCols.ActualEMIPrinciple.ToString(), timeOutPrinciple);

                _configData._headerData.AssignKeyValue(SocERPCols.PenalInterest.ToString(), pendingPenalInterest);
                _configData._headerData.AssignKeyValue(SocERPCols.ActualPenalInterestAmount.ToString(), pendingPenalInterest);

                // EMIAmount and ActualEMIAmount take the first row's EMI, not the amount of the
                // current instalment.
                _configData._headerData.AssignKeyValue(SocERPCols.EMIAmount.ToString(), emiList[0].EMIAmount);
                _configData._headerData.AssignKeyValue(SocERPCols.ActualEMIAmount.ToString(), emiList[0].EMIAmount);

                _configData._headerData.AssignKeyValue(SocERPCols.BalancePrinciple.ToString(), runBalance);
                _configData._headerData.AssignKeyValue(SocERPCols.TotalInterest.ToString(), timeOutTotalInterest);
            }
        }

        /// <summary>
        /// Repeats the matching, carry-forward, backward pending pass and penal steps of
        /// FillLastEMIDate, but on the CalculateEMI schedule alone. There is no second schedule and
        /// no Paid or Pending status, and ActualEMIAmount is first added to the header through
        /// AddMemberToDict. The header is written only when the schedule has rows.
        /// </summary>
        private void FillLastEMIDate22(long loanNo)
        {
            string balQry = "select sum(PDr)-sum(Pcr) from dbo.FI_Trans_Soc_LoanOutStandings \r\nwhere LoanNo =" + loanNo.ToString();
            string runBalString = new GetDataBaseResultHelper().GetResultFromDB(balQry);
            decimal runBalance = 0;
            decimal.TryParse(runBalString, out runBalance);
            if (runBalance < 0)
            {
                runBalance = 0;
            }
            decimal loanAmount = _configData._headerData.GetDecimalTValue(SocERPCols.LoanAmount.ToString());
            int tenure = _configData._headerData.GetIntTValue(SocERPCols.Tenure.ToString());
            long intType = _configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            decimal intrestRate = _configData._headerData.GetDecimalTValue(Convert.ToString(SocERPCols.InterestRate));
            DateTime installmentDate = _configData._headerData.GetDateTimeTValue(nameof(SocERPCols.ActualEMIDate));
            double emiAmount = 0;

            var emiData = new EMICalculationsHelper().CalculateEMI((double)loanAmount, tenure, (double)intrestRate, installmentDate, intType, loanNo, 0, out emiAmount);
            if (emiData.Count > 0)
            {
                _configData._headerData.AddMemberToDict(SocERPCols.ActualEMIAmount.ToString(), FDataTypes.Decimal.ToString(), emiData[0].EMIAmount);
                string emiPayQry = "select lh.AdjustedPrinciple as PaidPrinciple, lh.AdditionalPrinciple as AdditionalPrinciple, AdjustedInterest  as PaidInterest,lh.EMIDate,\r\n" +
                                "(select VoucherMethod from FI_Trans_VoucherSaveHistory sh where sh.TransId = lh.TransId) as VoucherMethod\r\n" +
                                "from   dbo.FI_Trans_Soc_LRHeader h \r\n" +
                                "join dbo.FI_Trans_Soc_LRReadOnlyFields lh on h.TransId = lh.TransId \r\n" +
                                "Where h.LoanNo = " + loanNo.ToString();
                List<PaidEMIList> paidEmis = new List<PaidEMIList>();

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(emiPayQry);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int k = 0; k < dt.Rows.Count; k++)
                    {
                        PaidEMIList paidEMIList = new PaidEMIList();
                        decimal additionalPrinciple;
                        decimal.TryParse(dt.Rows[k]["AdditionalPrinciple"].ToString(), out additionalPrinciple);
                        paidEMIList.AdditionalPrinciple = additionalPrinciple;
                        decimal paidPrinciple;
                        decimal.TryParse(dt.Rows[k]["PaidPrinciple"].ToString(), out paidPrinciple);
                        paidEMIList.PaidPrinciple = paidPrinciple;
                        decimal paidInterest;
                        decimal.TryParse(dt.Rows[k]["PaidInterest"].ToString(), out paidInterest);
                        paidEMIList.PaidInterest = paidInterest;
                        DateTime emiDate;
                        DateTime.TryParse(dt.Rows[k]["EMIDate"].ToString(), out emiDate);
                        paidEMIList.InstallmentDate = emiDate;
                        int voucherMethod;
                        int.TryParse(dt.Rows[k]["VoucherMethod"].ToString(), out voucherMethod);
                        paidEMIList.VoucherMethod = voucherMethod;
                        paidEmis.Add(paidEMIList);
                    }
                }
                for (int i = 0; i < emiData.Count; i++)
                {
                    var objs = paidEmis.Where(x => x.InstallmentDate.Equals(emiData[i].InstallmentDate) && x.VoucherMethod != OpeningEntryVoucherMethod).ToList();
                    if (objs.Count > 0)
                    {
                        emiData[i].PaidPrinciple = objs.Sum(x => x.PaidPrinciple + x.AdditionalPrinciple);
                        emiData[i].PaidInterest = objs.Sum(x => x.PaidInterest);
                    }
                }
                for (int i = 0; i < emiData.Count; i++)
                {
                    if ((decimal)emiData[i].Principle - emiData[i].PaidPrinciple < 0)
                    {
                        emiData[i].ExtraPrinciple = emiData[i].PaidPrinciple - (decimal)emiData[i].Principle;
                    }
                    if ((decimal)emiData[i].IntrestAmount - emiData[i].PaidInterest < 0)
                    {
                        emiData[i].ExtraInterest = emiData[i].PaidInterest - (decimal)emiData[i].IntrestAmount;
                    }
                }
                for (int k = 0; k < emiData.Count; k++)
                {
                    decimal op_ExtraPrinciple = 0, op_ExtraInterest = 0;
                    var opList = paidEmis.Where(x => x.InstallmentDate.Equals(emiData[k].InstallmentDate) && x.VoucherMethod == OpeningEntryVoucherMethod).ToList();
                    if (opList.Count > 0)
                    {
                        op_ExtraPrinciple = opList.Sum(x => x.PaidPrinciple + x.AdditionalPrinciple);
                        op_ExtraInterest = opList.Sum(x => x.PaidInterest);
                    }

                    if (op_ExtraPrinciple == 0)
                    {
                        op_ExtraPrinciple = emiData[k].OPPaidExtraPrinciple;
                    }
                    if (op_ExtraInterest == 0)
                    {
                        op_ExtraInterest = emiData[k].OPPaidExtraInterest;
                    }

                    if (op_ExtraPrinciple > 0 || op_ExtraInterest > 0)
                    {
                        if (emiData.Count > k + 1)
                        {
                            var nextObj = emiData[k + 1];
                            if (op_ExtraInterest > 0)
                            {
                                decimal interDiff = (decimal)nextObj.IntrestAmount - op_ExtraInterest;
                                if (interDiff > 0)
                                {
                                    nextObj.PaidInterest += op_ExtraInterest;
                                    op_ExtraInterest = 0;
                                }
                                else
                                {
                                    op_ExtraInterest = op_ExtraInterest - (decimal)nextObj.IntrestAmount;
                                    nextObj.PaidInterest += (decimal)nextObj.IntrestAmount;
                                }
                            }
                            nextObj.OPPaidExtraInterest = op_ExtraInterest;
                            if (op_ExtraPrinciple > 0)
                            {
                                decimal princDiff = (decimal)nextObj.Principle - op_ExtraPrinciple;
                                if (princDiff > 0)
                                {
                                    nextObj.PaidPrinciple += op_ExtraPrinciple;
                                    op_ExtraPrinciple = 0;
                                }
                                else
                                {
                                    op_ExtraPrinciple = op_ExtraPrinciple - (decimal)nextObj.Principle;
                                    nextObj.PaidPrinciple += (decimal)nextObj.Principle;
                                }
                                nextObj.OPPaidExtraPrinciple = op_ExtraPrinciple;
                            }
                        }
                    }
                }
                for (int i = emiData.Count - 1; i >= 0; i--)
                {
                    decimal extraPrinc = 0, extraInter = 0;
                    if (i + 1 < emiData.Count)
                    {
                        var depObj = emiData[i + 1];
                        extraPrinc = depObj.ExtraPrinciple;
                        extraInter = depObj.ExtraInterest;
                    }
                    decimal princDiff = (decimal)emiData[i].Principle - (emiData[i].PaidPrinciple + extraPrinc);
                    if (princDiff > 0)
                    {
                        emiData[i].PendingPrinciple = princDiff;
                    }
                    else if (princDiff < 0)
                    {
                        emiData[i].ExtraPrinciple = Math.Abs(princDiff);
                    }
                    decimal interDiff = (decimal)emiData[i].IntrestAmount - (emiData[i].PaidInterest + extraInter);
                    if (interDiff > 0)
                    {
                        emiData[i].PendingInterest = interDiff;
                    }
                    else if (interDiff < 0)
                    {
                        emiData[i].ExtraInterest = Math.Abs(interDiff);
                    }
                }
                // Overdue instalments, penal interest and the totals are taken directly from the
                // CalculateEMI rows. Penal interest uses the same suffix-sum rule as in
                // FillLastEMIDate.
                DateTime Transdate = _configData._headerData.GetDateTimeTValue(SocERPCols.Date.ToString());
                _configData._headerData.AssignKeyValue(SocERPCols.PenalIntCalculatedDate.ToString(), Transdate);
                var pendingEMIList = emiData.Where(x => x.InstallmentDate <= Transdate && x.PendingPrinciple + x.PendingInterest > 0).ToList();
                for (int k = 0; k < pendingEMIList.Count; k++)
                {
                    decimal pendingAmount = 0;
                    for (int j = k; j < pendingEMIList.Count; j++)
                    {
                        pendingAmount = pendingAmount + pendingEMIList[j].PendingPrinciple + pendingEMIList[j].PendingInterest;
                    }
                    int days = (Transdate - pendingEMIList[k].InstallmentDate).Days;
                    if (days > 0)
                    {
                        pendingEMIList[k].PenalDays = days;
                        decimal penalInt = _socCalHelper.CalculateEMIPenalInterestNew(_configData._headerData, pendingAmount, days);
                        pendingEMIList[k].PenalInterest = penalInt;
                    }
                }

                decimal timeOutPrinciple = emiData.Where(x => x.InstallmentDate <= Transdate).Sum(x => x.PendingPrinciple);
                decimal timeOutInterest = emiData.Where(x => x.InstallmentDate <= Transdate).Sum(x => x.PendingInterest);
                decimal pendingPenalInterest = emiData.Where(x => x.InstallmentDate <= Transdate).Sum(x => x.PenalInterest);
                decimal timeOutTotalInterest = pendingPenalInterest + timeOutInterest;
                EMIData curEMiDate = emiData.Where(x => x.InstallmentDate <= Transdate).OrderByDescending(x => x.InstallmentDate).FirstOrDefault();

                _configData._headerData.AssignKeyValue(SocERPCols.EMIBalance.ToString(), 0);
                if (curEMiDate != null)
                {
                    _configData._headerData.AssignKeyValue(SocERPCols.EMIDate.ToString(), curEMiDate.InstallmentDate);
                    _configData._headerData.AssignKeyValue(SocERPCols.ActualEMIDate.ToString(), curEMiDate.InstallmentDate);
                }
                _configData._headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), timeOutInterest);
                _configData._headerData.AssignKeyValue(SocERPCols.ActualInterestAmount.ToString(), timeOutInterest);
                _configData._headerData.AssignKeyValue(SocERPCols.EMIPrinciple.ToString(), timeOutPrinciple);
                _configData._headerData.AssignKeyValue(SocERPCols.ActualEMIPrinciple.ToString(), timeOutPrinciple);

                _configData._headerData.AssignKeyValue(SocERPCols.PenalInterest.ToString(), pendingPenalInterest);
                _configData._headerData.AssignKeyValue(SocERPCols.ActualPenalInterestAmount.ToString(), pendingPenalInterest);

                _configData._headerData.AssignKeyValue(SocERPCols.EMIAmount.ToString(), emiData[0].EMIAmount);
                _configData._headerData.AssignKeyValue(SocERPCols.ActualEMIAmount.ToString(), emiData[0].EMIAmount);

                _configData._headerData.AssignKeyValue(SocERPCols.BalancePrinciple.ToString(), runBalance);
                _configData._headerData.AssignKeyValue(SocERPCols.TotalInterest.ToString(), timeOutTotalInterest);
            }
        }

        /// <summary>
        /// Works with totals instead of per-instalment matching. It takes the scheduled principal
        /// and interest due up to the receipt Date and subtracts all principal and interest ever
        /// paid. It then applies additional principal paid up to that date to outstanding interest
        /// first and to principal second. Here the balance is not floored at 0, there is no penal
        /// interest, and opening entries are not told apart.
        /// </summary>
        private void FillLastEMIDate1(long loanNo)
        {
            string balQry = "select sum(PDr)-sum(Pcr) from dbo.FI_Trans_Soc_LoanOutStandings \r\nwhere LoanNo =" + loanNo.ToString();
            string runBalString = new GetDataBaseResultHelper().GetResultFromDB(balQry);
            decimal runBalance = 0;
            decimal.TryParse(runBalString, out runBalance);
            decimal loanAmount = _configData._headerData.GetDecimalTValue(SocERPCols.LoanAmount.ToString());
            int tenure = _configData._headerData.GetIntTValue(SocERPCols.Tenure.ToString());
            long intType = _configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            decimal intrestRate = _configData._headerData.GetDecimalTValue(Convert.ToString(SocERPCols.InterestRate));
            DateTime installmentDate = _configData._headerData.GetDateTimeTValue(nameof(SocERPCols.ActualEMIDate));
            double emiAmount = 0;

            var emiData = new EMICalculationsHelper().CalculateEMI1((double)loanAmount, tenure, (double)intrestRate, installmentDate, intType, loanNo, 0, out emiAmount);
            if (emiData.Count > 0)
            {
                _configData._headerData.AddMemberToDict(SocERPCols.ActualEMIAmount.ToString(), FDataTypes.Decimal.ToString(), emiData[0].EMIAmount);
                string emiPayQry = "select lh.AdjustedPrinciple as PaidPrinciple, lh.AdditionalPrinciple as AdditionalPrinciple, AdjustedInterest  as PaidInterest,lh.EMIDate\r\n" +
                                "from   dbo.FI_Trans_Soc_LRHeader h \r\n" +
                                "join dbo.FI_Trans_Soc_LRReadOnlyFields lh on h.TransId = lh.TransId \r\n" +
                                "Where h.LoanNo = " + loanNo.ToString();
                List<PaidEMIList> paidEmis = new List<PaidEMIList>();

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(emiPayQry);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int k = 0; k < dt.Rows.Count; k++)
                    {
                        PaidEMIList paidEMIList = new PaidEMIList();
                        decimal additionalPrinciple;
                        decimal.TryParse(dt.Rows[k]["AdditionalPrinciple"].ToString(), out additionalPrinciple);
                        paidEMIList.AdditionalPrinciple = additionalPrinciple;
                        decimal paidPrinciple;
                        decimal.TryParse(dt.Rows[k]["PaidPrinciple"].ToString(), out paidPrinciple);
                        paidEMIList.PaidPrinciple = paidPrinciple;
                        decimal paidInterest;
                        decimal.TryParse(dt.Rows[k]["PaidInterest"].ToString(), out paidInterest);
                        paidEMIList.PaidInterest = paidInterest;
                        DateTime emiDate;
                        DateTime.TryParse(dt.Rows[k]["EMIDate"].ToString(), out emiDate);
                        paidEMIList.InstallmentDate = emiDate;
                        paidEmis.Add(paidEMIList);
                    }
                }
                DateTime date = _configData._headerData.GetDateTimeTValue(SocERPCols.Date.ToString());
                decimal totalEMI = emiData.Where(i => i.InstallmentDate <= date).Sum(i => (decimal)i.Principle);
                decimal totalEMIInt = emiData.Where(i => i.InstallmentDate <= date).Sum(i => (decimal)i.IntrestAmount);
                // The paid totals include receipts of any date, while additional principal counts
                // only up to the receipt Date.
                decimal totalPrinciple = paidEmis.Sum(i => i.PaidPrinciple);

                decimal extPrinciple = paidEmis.Where(i => i.InstallmentDate <= date).Sum(i => i.AdditionalPrinciple);
                decimal totalInterest = paidEmis.Sum(i => i.PaidInterest);
                EMIData curEMiDate = emiData.Where(i => i.InstallmentDate <= date).OrderByDescending(i => i.InstallmentDate).FirstOrDefault();

                decimal outPrincipleNew = totalEMI - totalPrinciple;
                decimal outInterestNew = totalEMIInt - totalInterest;
                // When principal is still due, extra principal is used up against interest first
                // and then against principal. For example, principal due 2,000, interest due 300
                // and extra 500 leaves interest at 0 with 200 to spare, and principal becomes
                // 1,800.
                if (outPrincipleNew > 0)
                {
                    if (extPrinciple > 0)
                    {
                        if (outInterestNew > 0)
                        {
                            if (outInterestNew - extPrinciple > 0)
                            {
                                outInterestNew = outInterestNew - extPrinciple;
                                extPrinciple = 0;
                            }
                            else if (outInterestNew - extPrinciple < 0)
                            {
                                extPrinciple = extPrinciple - outInterestNew;
                                outInterestNew = 0;
                            }
                            else
                            {
                                outInterestNew = 0;
                                extPrinciple = 0;
                            }
                        }
                        if (extPrinciple > 0)
                        {
                            if (outPrincipleNew > 0)
                            {
                                if (outPrincipleNew - extPrinciple > 0)
                                {
                                    outPrincipleNew = outPrincipleNew - extPrinciple;
                                    extPrinciple = 0;
                                }
                                else if (outPrincipleNew - extPrinciple < 0)
                                {
                                    extPrinciple = extPrinciple - outPrincipleNew;
                                    outPrincipleNew = 0;
                                }
                                else
                                {
                                    outPrincipleNew = 0;
                                    extPrinciple = 0;
                                }
                            }
                        }
                    }
                    // Header fields are written only in this branch, and the return skips the
                    // zeroing below.
                    _configData._headerData.AssignKeyValue(SocERPCols.EMIBalance.ToString(), 0);
                    if (curEMiDate != null)
                    {
                        _configData._headerData.AssignKeyValue(SocERPCols.EMIDate.ToString(), curEMiDate.InstallmentDate);
                        _configData._headerData.AssignKeyValue(SocERPCols.ActualEMIDate.ToString(), curEMiDate.InstallmentDate);
                    }
                    _configData._headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), outInterestNew);
                    _configData._headerData.AssignKeyValue(SocERPCols.ActualInterestAmount.ToString(), outInterestNew);
                    _configData._headerData.AssignKeyValue(SocERPCols.EMIPrinciple.ToString(), outPrincipleNew);
                    _configData._headerData.AssignKeyValue(SocERPCols.ActualEMIPrinciple.ToString(), outPrincipleNew);
                    _configData._headerData.AssignKeyValue(SocERPCols.EMIAmount.ToString(), emiData[0].EMIAmount);
                    _configData._headerData.AssignKeyValue(SocERPCols.ActualEMIAmount.ToString(), emiData[0].EMIAmount);
                    _configData._headerData.AssignKeyValue(SocERPCols.BalancePrinciple.ToString(), runBalance);
                    return;
                }
                // No principal is due up to the receipt Date. The EMI balance, interest and
                // principal fields are all set to 0, even if some interest was still outstanding.
                _configData._headerData.AssignKeyValue(SocERPCols.EMIBalance.ToString(), 0);
                _configData._headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), 0);
                _configData._headerData.AssignKeyValue(SocERPCols.ActualInterestAmount.ToString(), 0);
                _configData._headerData.AssignKeyValue(SocERPCols.EMIPrinciple.ToString(), 0);
                _configData._headerData.AssignKeyValue(SocERPCols.ActualEMIPrinciple.ToString(), 0);
            }
        }

        /// <summary>
        /// Check loan account aginst date value.
        /// </summary>
        /// <param name="loanNo"></param>
        /// <returns></returns>
        private bool CheckLoanDateByLoanNo(long loanNo)
        {
            // Repayment-type loans skip the date check: FillLastEMIDate recomputes their due
            // figures and the loan is accepted.
            if (_configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id == RepaymentLoanTypeId)
            {
                FillLastEMIDate(loanNo);
                return true;
            }
            // Finds the latest header Date among earlier receipts for the loan. The receipt Date
            // may equal it but not be earlier, so a last receipt dated the 10th rejects a Date of
            // the 9th and shows the last date.
            string qry = "select MAX(b.Date) from dbo.FI_Trans_Soc_LRHeader a\r\njoin dbo.FHeader b on a.TransId = b.TransId\r\nwhere LoanNo = " + loanNo.ToString();
            string resultString = new GetDataBaseResultHelper().GetResultFromDB(qry);
            if (!string.IsNullOrEmpty(resultString))
            {
                // If the text does not parse, TryParse sets lasDate to DateTime.MinValue rather
                // than keeping DateTime.Now, so any receipt Date then passes.
                DateTime lasDate = DateTime.Now;
                DateTime.TryParse(resultString, out lasDate);
                DateTime curDate = _configData._headerData.GetDateTimeTValue(SocERPCols.Date.ToString());
                if (curDate.Date >= lasDate.Date)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Last enter date is " + lasDate.ToString("dd-MM-yyyy") + "\n Current date should not be less than last receipt enter date.");
                    return false;
                }
            }

            // With an empty result, meaning no earlier receipt is found, the receipt Date is
            // checked against LoanDate instead. The same day passes.
            DateTime loanDate = _configData._headerData.GetDateTimeTValue(nameof(SocERPCols.LoanDate));
            DateTime allocDate = _configData._headerData.GetDateTimeTValue(nameof(SocERPCols.Date));
            if (allocDate.Date >= loanDate.Date)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Last enter date is " + loanDate.ToString("dd-MM-yyyy") + "\n Current date should not be less than Loan date.");
                return false;
            }
        }

        /// <summary>
        /// Clears the header fields in the tab-details and voucher-header sections when a selected
        /// loan fails a check, so figures from the rejected loan do not stay on screen.
        /// </summary>
        private void HeaderClearProcessByTabName()
        {
            _fdh.HeaderClearProcessByAddress(_configData, FTabs.TabDetails.ToString());
            _fdh.HeaderClearProcessByAddress(_configData, FTabs.VoucherHeader.ToString());
        }

        /// <summary>
        /// Applies only when the user option CheckLoanBalanceInLoanReceipts is on. The SQL returns
        /// 0 if the loan has a positive principal balance (debits minus credits) on vouchers with
        /// Status 0, and 1 otherwise, and 1 blocks the loan. With the option off, every loan
        /// passes.
        /// </summary>
        private bool ChekcBalanceForLoan(long loanNo)
        {
            if (LoginUserOptions.CheckLoanBalanceInLoanReceipts)
            {
                string qry = "if Exists(select a.LoanNo from dbo.FI_Trans_Soc_LoanOutStandings a\r\njoin dbo.Voucher v on a.TransId = v.TransId\r\nwhere LoanNo = "
                    + loanNo.ToString() + " and v.Status = 0\r\ngroup by a.LoanNo\r\nHaving Sum(PDr) - SUM(PCr) > 0)\r\nselect 0\r\nelse\r\nselect 1";
                string resString = new GetDataBaseResultHelper().GetResultFromDB(qry);
                // Only the exact text "1" blocks the loan. An empty result lets it through, the
                // same as 0.
                if (!string.IsNullOrEmpty(resString) && resString.Equals("1"))
                {
                    _msgh.MessageBox(MessageType.Information, "No Balance for the selected account");
                    return false;
                }
            }
            return true;
        }

        private void GetLoanAccDetails()
        {
            // Runs only for a new receipt. If an edit, view or reprint id is set, the loaded
            // values are left untouched.
            if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0 && _configData._editTransDetails._ReprintTransId == 0)
            {
                long loanNo = _configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id;
                if (loanNo > 0)
                {
                    // Because of &&, the balance check runs only after the pendings check passes,
                    // so the user sees at most one of their two messages. A failure in either
                    // clears the header sections.
                    if (CheckLoanReciptsPendingsExists(loanNo) && ChekcBalanceForLoan(loanNo))
                    {
                        // BalancePrinciple is reset before loading. For loan types that neither
                        // GetLoanBalanceDetails nor FillLastEMIDate handle, this 0 is the value
                        // that stays.
                        _configData._headerData.AssignKeyValue(SocERPCols.BalancePrinciple.ToString(), 0m);
                        GetLoanAccDetailsForGivenAccount();
                        if (CheckLoanDateByLoanNo(loanNo))
                        {
                            GetLoanBalanceDetails(loanNo);
                        }
                        else
                        {
                            HeaderClearProcessByTabName();
                        }
                    }
                    else
                    {
                        HeaderClearProcessByTabName();
                    }
                }
            }
        }

        /// <summary>
        /// Copies every column of the first row returned for the loan into the header field with
        /// the same name, so the query's column names decide which fields are overwritten. The
        /// visibility rules run after the copy because they read LoanTypeId and IntrestTypeId from
        /// it. The member photo is loaded only for a positive member Id.
        /// </summary>
        private void GetLoanAccDetailsForGivenAccount()
        {
            long loanNo = _configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id;
            if (loanNo > 0)
            {
                DataTable dt = _qh.GetLoanDetailsByLoanAcc(loanNo);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        string colName = dt.Columns[i].ColumnName;
                        _configData._headerData.AssignKeyValue(colName, dt.Rows[0][colName]);
                    }
                    VisibleColumnsByLoanType();
                    VisibleColumnsByInterestType();
                    long memId = _configData._headerData.GetCMDTValue(nameof(SocERPCols.MemberId)).Id;
                    if (memId > 0)
                    {
                        new SocERPCalculationHelper().GetMemberPhotoByMemberName(memId, _configData);
                    }
                }
            }
        }

        /// <summary>
        /// Offsets 0 and 1 from LoanTypeIdBase both load the balance through GetOneTimeBalance.
        /// Other types, including RepaymentLoanTypeId at offset 2, load nothing here.
        /// </summary>
        private void GetLoanBalanceDetails(long loanNo)
        {
            long loanTypeId = _configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id;
            switch (loanTypeId - LoanTypeIdBase)
            {
                case 0:
                    {
                        GetOneTimeBalance(loanNo, "+SUM(Interest)");
                        break;
                    }
                case 1:
                    {
                        GetOneTimeBalance(loanNo, string.Empty);
                        break;
                    }
            }
        }

        /// <summary>
        /// One SQL batch collects three values. It takes the latest interest calculation date from
        /// earlier receipts, or the loan date when there are none, as LastIntCalDate. It takes the
        /// balance of principal, charges and interest debits minus principal and charge credits on
        /// vouchers with Status 0. It takes the latest penal date on or after DueDate, falling back
        /// to the day before DueDate, as PenalIntCalDate.
        /// </summary>
        private void GetOneTimeBalance(long loanNo, string addInterest)
        {
            string qry = "declare @loanno bigint set @loanno = " + loanNo.ToString() + "\r\nSELECT t1.LoanNo as TransId, dbo.VoucherSeriesNo(t1.LoanNo) as VNo, t1.IntCalulatedDate  as IntCalulatedDate,\r\nv.MenuItemId as menuId\r\ninto #loanDetails\r\nFROM dbo.FI_Trans_Soc_LRHeader t1 \r\njoin Voucher v on t1.TransId =v.TransId\r\nwhere v.MenuItemId in(6106,6101)\r\nUnion all\r\nSELECT t1.TransId as  TransId,dbo.VoucherSeriesNo(t1.TransId) as VNo, t1.LoanDate  as IntCalulatedDate,\r\nv.MenuItemId as menuId\r\nFROM dbo.FI_Trans_Soc_Header t1 \r\njoin dbo.FHeader h on t1.TransId =h.TransId\r\njoin Voucher v on h.TransId =v.TransId\r\nWhere t1.TransId not in(Select LoanNo from dbo.FI_Trans_Soc_LRHeader lhh \r\njoin Voucher v on lhh.TransId =v.TransId and v.MenuItemId in(6106,6101))   \r\n\r\nselect TransId as TransId, MAX(IntCalulatedDate) as IntCalulatedDate into #ictemp from #loanDetails\r\ngroup by TransId\r\n\r\ndeclare @loantypeid bigint set @loantypeid =(select LoanTypeId from dbo.Soc_LoanConfiguration\r\nwhere LoanAccId in(select CopyVNoId from dbo.FHeader where TransId = @loanno))\r\n\r\nselect (SUM(PDr)+SUM(ChargesDr)+SUM(Interest)) - (SUM(PCr)+SUM(ChargesCr)) as BalancePrinciple, LoanNo as  LoanNo\r\ninto #tempOutStandings\r\nFrom dbo.FI_Trans_Soc_LoanOutStandings a\r\njoin Voucher v on a.TransId = v.TransId\r\nWhere LoanNo = @loanno\r\nand v.Status = 0\r\nGroup by LoanNo\r\n\r\nselect \r\nll.IntCalulatedDate as LastIntCalDate ,\r\nISnull((select top(1) PenalIntCalDate from dbo.FI_Trans_Soc_LRHeader a \r\njoin dbo.FI_Trans_Soc_Header b on a.LoanNo = b.TransId\r\nWhere a.LoanNo = @loanno  and a.PenalInterest > 0 and a.PenalIntCalDate >= b.DueDate\r\norder by PenalIntCalDate desc), DATEADD(day, -1,a.DueDate)) as PenalIntCalDate,\r\nd.BalancePrinciple as BalancePrinciple\r\nfrom dbo.FI_Trans_Soc_Header a\r\njoin #ictemp ll on a.TransId = ll.TransId\r\njoin dbo.FHeader b on a.TransId = b.TransId\r\njoin dbo.Soc_LoanConfiguration c on b.CopyVNoId = c.LoanAccId\r\njoin #tempOutStandings d On a.TransId = d.LoanNo\r\nwhere a.TransId =  @loanno \r\ndrop table #tempOutStandings ,#loanDetails";
            DataTable dt1 = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
            // The first row's columns are copied into header fields with the same names. When no
            // row comes back, BalancePrinciple becomes 0 and DueDate becomes the current time.
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                for (int i = 0; i < dt1.Columns.Count; i++)
                {
                    string colName = dt1.Columns[i].ColumnName;
                    _configData._headerData.AssignKeyValue(colName, dt1.Rows[0][colName]);
                }
            }
            else
            {
                _configData._headerData.AssignKeyValue(SocERPCols.BalancePrinciple.ToString(), 0m);
                _configData._headerData.AssignKeyValue(nameof(SocERPCols.DueDate), DateTime.Now);
            }
        }

        /// <summary>
        /// Loads EMIDate, taken from the latest saved LastEMIDate or else the loan's EMIDate. It
        /// also loads a balance of principal and charges without interest and without a voucher
        /// status filter, plus PenalIntCalDate, the latest penal date on or after EMIDate or else
        /// EMIDate. When no row comes back, BalancePrinciple is 0 and EMIDate is the current time.
        /// </summary>
        private void GetEMIBalance(long loanNo)
        {
            string qry = "select (SUM(PDr)+SUM(ChargesDr)) - (SUM(PCr)+SUM(ChargesCr)) as BalancePrinciple, LoanNo as  LoanNo\r\ninto #tempOutStandings\r\nFrom dbo." + SocTables.FI_Trans_Soc_LoanOutStandings + "  \r\nWhere LoanNo = " + loanNo.ToString() + "\r\nGroup by LoanNo\r\n\r\nselect ISnull((select top(1) LastEMIDate\r\nFrom dbo.FI_Trans_Soc_LastEMIDate\r\nWhere LoanNo = " + loanNo.ToString() + "\r\norder by LastEMIDate desc), a.EMIDate) as EMIDate,\r\nd.BalancePrinciple as BalancePrinciple \r\ninto #LRDetailstemp\r\nfrom dbo.FI_Trans_Soc_Header a\r\njoin dbo.FHeader b on a.TransId = b.TransId\r\njoin dbo.Soc_LoanConfiguration c on b.CopyVNoId = c.LoanAccId\r\njoin #tempOutStandings d On a.TransId = d.LoanNo\r\nwhere a.TransId =  " + loanNo.ToString() + " \r\n\r\nselect *, ISnull((select top(1) PenalIntCalDate from dbo.FI_Trans_Soc_LRHeader a \r\njoin dbo.FI_Trans_Soc_Header b on a.LoanNo = b.TransId\r\nWhere a.LoanNo = " + loanNo.ToString() + "  and a.PenalInterest > 0 and a.PenalIntCalDate >= EMIDate\r\norder by PenalIntCalDate desc), EMIDate) as PenalIntCalDate from #LRDetailstemp \r\ndrop table #LRDetailstemp,#tempOutStandings";
            DataTable dt1 = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                for (int i = 0; i < dt1.Columns.Count; i++)
                {
                    string colName = dt1.Columns[i].ColumnName;
                    _configData._headerData.AssignKeyValue(colName, dt1.Rows[0][colName]);
                }
            }
            else
            {
                _configData._headerData.AssignKeyValue(SocERPCols.BalancePrinciple.ToString(), 0m);
                _configData._headerData.AssignKeyValue(SocERPCols.EMIDate.ToString(), DateTime.Now);
            }
        }

        private void VisibleColumnsByInterestType()
        {
            // For compounding interest, the penal columns are collapsed and their numeric fields
            // set to 0. PenalAccId and PenalTypeId are hidden but keep their values.
            if (_configData._headerData.GetCMDTValue(nameof(SocERPCols.IntrestTypeId)).Id == CompoundingInterestTypeId)
            {
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.PenalGraceDays));
                _configData._headerData.AssignKeyValue(nameof(SocERPCols.PenalGraceDays), 0);
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.PenalInterestRate));
                _configData._headerData.AssignKeyValue(nameof(SocERPCols.PenalInterestRate), 0);
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.PenalAccId));
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.PenalInterest));
                _configData._headerData.AssignKeyValue(nameof(SocERPCols.PenalInterest), 0);
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.PenalTypeId));
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.AdjustedPenalInterest));
                _configData._headerData.AssignKeyValue(nameof(SocERPCols.AdjustedPenalInterest), 0);
            }
            else
            {
                // For any other interest type, every penal column is shown again with its current
                // value, and the penal-type visibility step runs.
                _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.PenalGraceDays));
                _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.PenalInterestRate));

                _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.PenalAccId));
                _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.PenalInterest));

                _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.PenalTypeId));
                _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.AdjustedPenalInterest));
                VisibleColumnsByPenalType();
            }
        }

        private void VisibleColumnsByLoanType()
        {
            // Loan types LoanTypeIdBase and the next id get the interest-period layout, and
            // RepaymentLoanTypeId gets the EMI layout. Any other type leaves the columns exactly
            // as they were.
            long loanTypeId = _configData._headerData.GetCMDTValue(nameof(SocERPCols.LoanTypeId)).Id;
            switch (loanTypeId)
            {
                case LoanTypeIdBase:
                case LoanTypeIdBase + 1:
                    {
                        OneTimeColumnsVisibilityProcess();
                        break;
                    }
                case RepaymentLoanTypeId:
                    {
                        EMIColumnsVisibilityProcess();
                        break;
                    }
            }
        }

        private void VisibleColumnsByPenalType()
        {
        }

        /// <summary>
        /// Hides the interest-period fields and resets them: both dates and DueDate to the current
        /// time, and NoofDays to 0. It then shows the EMI, pre-closing and balance-interest fields.
        /// ValidateLastIntCalcDate still compares the two reset dates, which are set in the order
        /// LastIntCalDate then IntCalulatedDate.
        /// </summary>
        private void EMIColumnsVisibilityProcess()
        {
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.LastIntCalDate));
            _configData._headerData.AssignKeyValue(nameof(SocERPCols.LastIntCalDate), DateTime.Now);
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.IntCalulatedDate));
            _configData._headerData.AssignKeyValue(nameof(SocERPCols.IntCalulatedDate), DateTime.Now);
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.NoofDays));
            _configData._headerData.AssignKeyValue(nameof(SocERPCols.NoofDays), 0);
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.DueDate));
            _configData._headerData.AssignKeyValue(nameof(SocERPCols.DueDate), DateTime.Now);
            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.EMIDate));
            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.EMIBalance));
            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.EMIAmount));
            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.EMIPrinciple));

            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.PreClosingCharges));
            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.AdjustedPreClosing));

            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.BalanceInterest));

            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.ActualEMIDate));
            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.ActualEMIPrinciple));
        }

        /// <summary>
        /// Does the reverse of EMIColumnsVisibilityProcess. It shows the interest-period fields and
        /// hides every EMI and pre-closing field, resetting their amounts to 0 and their dates to
        /// the current time. Fields that are shown are not reset, so their loaded values remain.
        /// </summary>
        private void OneTimeColumnsVisibilityProcess()
        {

            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.LastIntCalDate));
            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.IntCalulatedDate));
            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.NoofDays));
            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, nameof(SocERPCols.DueDate));
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.EMIDate));
            _configData._headerData.AssignKeyValue(nameof(SocERPCols.EMIDate), DateTime.Now);
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.EMIBalance));
            _configData._headerData.AssignKeyValue(nameof(SocERPCols.EMIBalance), 0);
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.EMIAmount));
            _configData._headerData.AssignKeyValue(nameof(SocERPCols.EMIAmount), 0);
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.EMIPrinciple));
            _configData._headerData.AssignKeyValue(nameof(SocERPCols.EMIPrinciple), 0);

            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.PreClosingCharges));
            _configData._headerData.AssignKeyValue(nameof(SocERPCols.PreClosingCharges), 0);
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.AdjustedPreClosing));
            _configData._headerData.AssignKeyValue(nameof(SocERPCols.AdjustedPreClosing), 0);

            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.ActualEMIDate));
            _configData._headerData.AssignKeyValue(nameof(SocERPCols.ActualEMIDate), DateTime.Now);
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.ActualEMIPrinciple));
            _configData._headerData.AssignKeyValue(nameof(SocERPCols.ActualEMIPrinciple), 0);

            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, nameof(SocERPCols.BalanceInterest));
            _configData._headerData.AssignKeyValue(nameof(SocERPCols.BalanceInterest), 0);
        }

        /// <summary>
        /// Fills the loan combo only when no loan is selected. The query unions two sets of loans
        /// from the loans menu. The first set has a positive balance and every pending fully set
        /// off. The second set has outstanding rows and no pending at all. Each item carries the
        /// series number as Name, and the member code and description as Code and Description.
        /// </summary>
        private void LoanSeriesNoComboProcess(object sender)
        {
            long loanNo = _configData._headerData.GetCMDTValue(nameof(SocERPCols.LoanSeriesNo)).Id;
            List<CommonMstData> memberList = new List<CommonMstData>();
            if (loanNo == 0)
            {
                var qry = "select distinct  p.TransId as Id, dbo.VoucherSeriesNo(p.TransId) as Name,\r\ndbo.MstCode(h.TaxClassId) as MemberName,\r\ndbo.MstDescription(h.TaxClassId) as MobileNo\r\nfrom dbo.Pending p \r\njoin dbo.FHeader h on p.TransId = h.TransId\r\nwhere PendingId IN(select PendingId from dbo.pending\r\nwhere TransId IN(select a.TransId  from dbo.Voucher a\r\njoin dbo." + SocTables.FI_Trans_Soc_LoanOutStandings.ToString() + " b on a.TransId = b.LoanNo\r\nwhere MenuItemId = " + Convert.ToInt32(Enums.MenuItemId.Soc_Loans).ToString() + "\r\ngroup by a.TransId\r\nHaving SUM(PDr) +  SUM(ChargesDr) - SUM(PCr) - SUM(ChargesCr) > 0))\r\nand p.PendingValue = ISNULL((Select Sum(ps.PendingSetoffValue) From dbo.PendingSetoff ps      \r\nWhere p.PendingId = ps.PendingId), 0)\r\nunion all\r\nselect a.TransId as Id, dbo.VoucherSeriesNo(a.TransId) as Name ,dbo.MstCode(h.TaxClassId) as MemberName,\r\ndbo.MstDescription(h.TaxClassId) as MobileNo\r\nfrom dbo.Voucher a\r\njoin dbo.FHeader h on a.TransId = h.TransId\r\njoin dbo.FI_Trans_Soc_LoanOutStandings b on a.TransId = b.LoanNo\r\nwhere MenuItemId = " + Convert.ToInt32(Enums.MenuItemId.Soc_Loans).ToString() + "\r\nand a.TransId not in(select TransId from dbo.pending)\r\ngroup by a.TransId,h.TaxClassId\r\norder by Name ";

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A row whose Id cannot be converted to a long, such as DBNull, throws,
                        // and the empty catch skips it, so one bad row does not stop the rest of
                        // the list.
                        try
                        {
                            CommonMstData comData = new CommonMstData();
                            comData.Name = dt.Rows[i]["Name"].ToString();
                            comData.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                            comData.Code = dt.Rows[i]["MemberName"].ToString();
                            comData.Description = dt.Rows[i]["MobileNo"].ToString();
                            memberList.Add(comData);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // The list is assigned only when the query returned rows. With no rows, the
                    // combo is not updated by this method.
                    _dexph.AssignListToHeaderLookupCombo(_configData._headerData, nameof(SocERPCols.LoanSeriesNo), memberList);
                }
            }
        }

        #endregion

        #region Body bfd Load

        /// <summary>
        /// Body rows are routed to BodyRowValuesCalculationProcess instead of the base method, so
        /// the base body filling does not run for this screen.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }

        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType)
        {
        }

        #endregion
    }
}
