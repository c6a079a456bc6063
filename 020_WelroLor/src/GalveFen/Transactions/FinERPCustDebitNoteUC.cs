/*
 * Runs the save, print, update, cancel, delete and edit actions of a customer debit note screen
 * built on FinanceMasterTransaction, and adds an e-invoice path. The constructor builds one screen
 * functionality list from the design class plus any entries already on _configData. That list then
 * goes to query building, account validation and the base edit, cancel and delete steps. Save and
 * print validate the screen, build a query through the view model and pass it to a database
 * helper, which signals success with a null or empty string. When the header flag EWBEInvCheck is
 * set, save and print run an async path instead: it checks e-invoice data and waits for IRN
 * generation before saving, then resets _eWaybillDict.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using CalveRel.Rules;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Screen state lives in base-class fields such as _configData, _viewModel and _eWaybillDict;
    /// this class adds only the functionality list below.
    /// </summary>
    public class FinERPCustDebitNoteUC : FinanceMasterTransaction,ITransEInv
    {
        /// <summary>
        /// Built once in the constructor and passed by reference to query building, validation,
        /// edit, cancel and delete; GetScreenFunctionalityList hands out this same instance.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// The body relies on the base constructor having set _configData. The design's entries
        /// come first and any entries on _configData are appended after them; if that list is null,
        /// only the design's entries are used.
        /// </summary>
        public FinERPCustDebitNoteUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            screenFunctionalityList = new FinERPCustDebitNotesDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Turning tab navigation off on the tab control means the Tab key does not move focus
            // within it.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Validates the transaction.
        /// </summary>
        /// <returns></returns>
        public override bool ValidTransaction()
        {
            // The checks short-circuit in this order: base checks, bill value, financial accounts.
            // A later check, and any message it shows, runs only when every earlier check passed.
            if (base.ValidTransaction() && BillValueValidation() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks that the bill value is not less than the adjusted amount.
        /// </summary>
        /// <returns></returns>
        private bool BillValueValidation()
        {
            // Both values are read from the header by column name. Example: BillValue 1000 with
            // Adjusted 1200 fails and shows the message, while BillValue 1200 with Adjusted 1200
            // passes because equal is allowed.
            if (_configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) >= _configData._headerData.GetDecimalTValue(FCols.Adjusted.ToString()))
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Inform, "Given BillValue should be greater than or equal to adjusted amount.");
            return false;
        }

        /// <summary>
        /// Saves the transaction.
        /// </summary>
        /// <param name="voucherMethod">The voucher method.</param>
        /// <returns></returns>
        public override int SaveTransaction(int voucherMethod)
        {
            // The header flag EWBEInvCheck picks the path: set means the async e-invoice save,
            // unset means the plain validate-and-save.
            if (_configData._headerData.GetBooleanTValue(FCols.EWBEInvCheck.ToString()))
            {
                // The task is started without being awaited, so clearing the screen on success
                // happens inside SaveTransactionProcessForEInv, and 1 is returned here regardless.
                SaveTransactionProcessForEInv(voucherMethod);
                return 1;
            }
            else
            {
                // The screen is cleared only when validation and the database save both succeed; 1
                // is returned either way.
                if (SaveProcess(voucherMethod))
                {
                    TransClearProcess();
                }
                return 1;
            }
        }

        /// <summary>
        /// Saving the transaction.
        /// </summary>
        /// <param name="voucherMethod"></param>
        /// <returns></returns>
        public override string SavingTransaction(int voucherMethod)
        {
            // The query is built before the transaction id is checked. A non-empty result is
            // returned when the id check fails, so SaveProcess treats it as a failure.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                // AppendLine adds a line terminator, so the helper receives the query followed by
                // a newline.
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                stringBuilder.AppendLine(query);
                return new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(stringBuilder.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return "Transaction id check failed.";
        }

        /// <summary>
        /// Saves the process.
        /// </summary>
        /// <param name="voucherMethod">The voucher method.</param>
        /// <returns></returns>
        private bool SaveProcess(int voucherMethod)
        {
            // Validation runs before any query is built, so an invalid screen shows only the
            // validation's own message and makes no database call.
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    // Runs only after a successful save. On failure the user sees the generic
                    // message below, not the text that SavingTransaction returned.
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }


        /// <summary>
        /// Converts the bool from SaveMechanismForEInv into 1 for success or 0 for failure. On
        /// success it clears the screen and replaces _eWaybillDict with a new empty dictionary, so
        /// the next transaction starts without the old e-way bill data.
        /// </summary>
        async Task<int> SaveTransactionProcessForEInv(int voucherMethod)
        {
            int returnValue = Convert.ToInt32(await SaveMechanismForEInv(voucherMethod));
            if (returnValue > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return returnValue;
        }
        /// <summary>
        /// The order is screen validation, then e-invoice validation (which also yields the company
        /// data), then query building, then the awaited IRN generation. The database save runs only
        /// after IsIRNGenerated returns true. Any failed step returns false, and only a failed
        /// database save shows a message from here.
        /// </summary>
        async Task<bool> SaveMechanismForEInv(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData data = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out data))
                {
                    // The query is built from the screen before IRN generation is awaited.
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    // Gets the body data of tab B1, which IsIRNGenerated takes along with the
                    // header, voucher series and number, _eWaybillDict and the company data.
                    BFD bFD = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                    if (await _einHelper.IsIRNGenerated(_configData._headerData, bFD, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, data, "DBN"))
                    {
                        // The helper is called directly rather than through SavingTransaction, so
                        // no CheckTransId step runs on this path; a null or empty result means the
                        // save worked.
                        if (string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(query, _viewModel._transId, FMData.MenuItemId, voucherMethod)))
                        {
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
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
        /// Reuses SaveMechanismForEInv, then prints only if CheckTransIdBeforePrint accepts the
        /// saved voucher; after printing it clears the screen and resets _eWaybillDict. If the save
        /// fails, nothing is printed or cleared.
        /// </summary>
        async Task<bool> PrintTransactionProcessForEInv(int voucherMethod)
        {
            bool returnValue = false;
            if (await SaveMechanismForEInv(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    FusilTransPrintProcess fusilTransPrintProcess = new FusilTransPrintProcess();
                    fusilTransPrintProcess.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, object>();
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Finds a stored voucher by series vs and number vn under menuItemId, loads it into this
        /// screen for editing, rebuilds its e-invoice data and asks for an IRN. The id found is
        /// written to the edit details even when it is zero, replacing any earlier edit id.
        /// </summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess fusilTransEditProcess = new FusilTransEditProcess())
            {
                long transId = 0;
                transId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = transId;
                // The steps below run only for a positive id that ValidateEditTranaction accepts;
                // otherwise the screen is left as it was.
                if (_configData._editTransDetails._EditTransId > 0 && ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                {
                    FMData.MenuItemId = menuItemId;
                    // DoEdit fills the screen from the stored transaction. Its editPosibilities is
                    // kept as EditCatogery, which UpdateProcess later passes to
                    // CheckTransactionBeforeUpdate.
                    fusilTransEditProcess.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                    _configData._editTransDetails.EditCatogery = fusilTransEditProcess.editPosibilities;
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    // Setting EWBEInvCheck to true makes later SaveTransaction and
                    // PrintTransaction calls on this screen take the e-invoice path.
                    _configData._headerData.AssignKeyValue(FCols.EWBEInvCheck.ToString(), true);
                    _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.PartyLedger.ToString());
                    _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                    // All B1 rows are recalculated first and the bill value afterwards, so the
                    // e-invoice data is built on fresh totals.
                    _finCalHelper.FinCalculationsForAllRows(bfd, _configData._headerData, true);
                    _finCalHelper.CalculateBillValue(bfd, _configData);
                    // The series and number are stored under EInvSeries and EInvNo as string and
                    // int members, then passed again to GenerateIRN together with the edit id as
                    // text.
                    _configData._headerData.AddMemberToDict(FCols.EInvSeries.ToString(), FDataTypes.String.ToString(), vs);
                    _configData._headerData.AddMemberToDict(FCols.EInvNo.ToString(), FDataTypes.Int.ToString(), vn);
                    _einHelper.GenerateIRN(_configData, _eWaybillDict, _configData._editTransDetails._EditTransId.ToString(), vs, vn,"DBN");
                }
            }
            return false;
        }
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            return false;
        }
        /// <summary>
        /// Prints the transaction.
        /// </summary>
        /// <param name="voucherMethod">The voucher method.</param>
        /// <returns></returns>
        public override bool PrintTransaction(int voucherMethod)
        {
            // This is the same switch as in SaveTransaction: with EWBEInvCheck set, the
            // save-and-print task is started without being awaited, and true is returned at once.
            if (_configData._headerData.GetBooleanTValue(FCols.EWBEInvCheck.ToString()))
            {
                PrintTransactionProcessForEInv(voucherMethod);
                return true;
            }
            else
            {
                // Printing needs both a successful save and a passing CheckTransIdBeforePrint, and
                // the screen is cleared only after printing; true is returned in every case.
                if (SaveProcess(voucherMethod))
                {
                    if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                    {
                        FusilTransPrintProcess fusilTransPrintProcess = new FusilTransPrintProcess();
                        fusilTransPrintProcess.PrintTransactionProcess(FMData, _configData, 1);
                        TransClearProcess();
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Updates this instance.
        /// </summary>
        /// <returns></returns>
        public override int UpdateTransaction()
        {
            // RefreshTransaction runs only after a successful update; 0 is returned whatever
            // happens.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Updates the process.
        /// </summary>
        /// <returns></returns>
        private bool UpdateProcess()
        {
            // An update needs an edit id above zero (set by EditTransaction or
            // ViewTransactionEInv), a valid screen and a passing CheckTransactionBeforeUpdate; the
            // && chain stops at the first failure.
            if (_configData._editTransDetails._EditTransId > 0
                               && ValidTransaction()
                               && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                // The user is asked for a reason. A reason of zero or less, or empty comments,
                // ends the update with false and no message from this method.
                var reason = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                if (reason.Reason > 0 && !string.IsNullOrEmpty(reason.Comments))
                {
                    string query = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, reason);
                    // The query goes to the helper with the edit id and menu item id; a null or
                    // empty result means success and shows the post-update message.
                    if (string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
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

        /// <summary>
        /// Updates the print transaction.
        /// </summary>
        /// <returns></returns>
        public override int UpdatePrintTransaction()
        {
            // Printing happens only after a successful update, and the screen is refreshed after
            // printing.
            if (UpdateProcess())
            {
                FusilTransPrintProcess fusilTransPrintProcess = new FusilTransPrintProcess();
                fusilTransPrintProcess.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Cancels the transaction
        /// </summary>
        /// <returns></returns>
        public override int CancelTransaction(bool showWindow)
        {
            // Cancelling is done in the base class using this screen's functionality list; 0 is
            // returned.
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Deletes the transaction.
        /// </summary>
        /// <returns></returns>
        public override int DeleteTransaction(bool showWindow)
        {
            base.DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        ///  Edits the transaction.
        /// </summary>
        /// <returns></returns>
        public override void EditTransaction(bool showWindow)
        {
            // After the base edit, a positive edit id means a transaction was picked, and its
            // pending ids are filled into header and body.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        /// <summary>
        /// Gets the screen functionality list.
        /// </summary>
        /// <returns></returns>
        public override List<ScreenLevelFunctionalityData> GetScreenFunctionalityList()
        {
            // Returns the field itself, not a copy, so a caller that changes the list changes this
            // screen's list.
            return screenFunctionalityList;
        }
    }
}
