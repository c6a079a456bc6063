/*
 * Drives a finance supplier credit-note screen built on FinanceMasterTransaction. It assembles the
 * screen's functionality list when the screen is constructed, and that list is used for
 * validation, save, update, cancel and delete. Save and print branch on the header's isDSale flag.
 * When the flag is set, the e-invoice path validates, requests an IRN through _einHelper and only
 * then writes the transaction; otherwise the plain path validates and writes. Every write treats a
 * null or empty result string from GetDataBaseResultHelper as success, then clears or refreshes
 * the screen. Update and update-print share UpdateProcess, which needs a loaded edit id and a
 * reason with comments before it writes.
 */
using CalveRel.Constants;
using CalveRel.Rules;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

namespace GalveFen.Transactions
{
    public class FinERPSupCreditNoteUC : FinanceMasterTransaction, ITransEInv
    {
        #region Declarations
        /// <summary>
        /// Combined functionality list, with design entries first and then any from _configData. It
        /// is passed to validation, query building, cancel, delete and pending-id filling.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion

        public FinERPSupCreditNoteUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // Configuration entries are appended after the design entries, so both sets reach
            // every later user of the list; when _configData has no list, only the design entries
            // are kept.
            screenFunctionalityList = new FinERPSupCreditNotesDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Turns off Tab-key navigation inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// All three checks must pass. Because &amp;&amp; stops at the first failure, the
        /// bill-value message is not shown when base validation fails, and the account check runs
        /// only after both earlier checks pass.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && BillValueValidation() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rejects a bill value below the adjusted amount. For example, BillValue 100 with Adjusted
        /// 120 shows the error and returns false, while 120 against 120 passes.
        /// </summary>
        private bool BillValueValidation()
        {
            if (_configData._headerData.GetDecimalTValue(CalroVio.Enums.FCols.BillValue.ToString())
                >= _configData._headerData.GetDecimalTValue(CalroVio.Enums.FCols.Adjusted.ToString()))
            {
                return true;
            }
            _msgh.MessageBox(CalroVio.Enums.MessageType.Error,
                "Given BillValue should be greater than or equal to adjusted amount.");
            return false;
        }

        /// <summary>
        /// Returns 1 on both branches whatever the outcome. For e-invoice sales the async save is
        /// started without awaiting, so this method returns before the IRN request and the database
        /// write finish.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(CalroVio.Enums.FCols.isDSale.ToString()))
            {
                SaveTransactionProcessForEInv(voucherMethod);
                return 1;
            }
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// Returns a non-empty message when the transaction id check fails; callers treat a null or
        /// empty result as success.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            // The query is built before the transaction id check, and that check gates only the
            // database write.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                System.Text.StringBuilder scriptBuilder = new System.Text.StringBuilder();
                scriptBuilder.AppendLine(query);
                BelveLin.Helpers.GetDataBaseResultHelper dbhelper = new BelveLin.Helpers.GetDataBaseResultHelper();
                // The returned string is passed through unchanged, so whether it is empty decides
                // success in SaveProcess.
                string result = dbhelper.TransactionSaveProcess(scriptBuilder.ToString(), _viewModel._transId,
                    FMData.MenuItemId, voucherMethod);
                return result;
            }
            return "Transaction id check failed.";
        }

        /// <summary>
        /// Validates, writes, and on an empty result shows the post-save message. Any non-empty
        /// result shows a generic warning and returns false, so SaveTransaction does not clear the
        /// screen.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please check the entered values.");
            }
            return false;
        }

        #region EInvoice
        async Task<int> SaveTransactionProcessForEInv(int voucherMethod)
        {
            // Convert.ToInt32 turns the bool into 1 or 0, so result > 0 means the e-invoice save
            // succeeded. Only then is the screen cleared and the e-way bill dictionary replaced
            // with an empty one for the next entry.
            int result = Convert.ToInt32(await SaveMechanismForEInv(voucherMethod));
            if (result > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }

        /// <summary>
        /// Four gates run in sequence: screen validation, e-invoice header validation (which fills
        /// cd), IRN generation and the database write. Any failure returns false, and only a failed
        /// write shows the warning.
        /// </summary>
        private async Task<bool> SaveMechanismForEInv(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData cd = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out cd))
                {
                    // The save query is prepared before the IRN request but written only if that
                    // request succeeds, so no transaction row is written when IRN generation
                    // fails.
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    var balanceFocusDesign = new FusilDesignerHelper().GetBFD(CalroVio.Enums.FTabs.B1.ToString(), _configData);
                    if (await _einHelper.IsIRNGenerated(_configData._headerData, balanceFocusDesign,
                        _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, cd, "CRN"))
                    {
                        BelveLin.Helpers.GetDataBaseResultHelper dbhelper = new BelveLin.Helpers.GetDataBaseResultHelper();
                        if (string.IsNullOrEmpty(dbhelper.TransactionSaveProcess(query, _viewModel._transId, FMData.MenuItemId, voucherMethod)))
                        {

                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Saves through the e-invoice path and confirms the transaction id with
        /// CheckTransIdBeforePrint. It then prints, clears the screen and resets the e-way bill
        /// dictionary.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEInv(int voucherMethod)
        {
            bool result = false;
            if (await SaveMechanismForEInv(voucherMethod)
                && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess ftpp = new FusilTransPrintProcess();
                ftpp.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }

        /// <summary>
        /// Loads an existing credit note by voucher series vs and number vn and generates its IRN.
        /// The transaction id is looked up and stored as the edit id, and the edit is opened.
        /// isDSale is forced true, party and tax-class details are filled, and all rows and the
        /// bill value are recalculated. Finally refno and refnumber are set from vs and vn before
        /// GenerateIRN runs.
        /// </summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess ftep = new FusilTransEditProcess())
            {

                long transId = 0;
                // A zero or negative id means no transaction matched vs and vn, and the block
                // below is skipped.
                transId = _configData._editTransDetails._EditTransId = new TransHelpers()
                      .VoucherTransIdGetting(vs, vn, menuItemId);
                if (_configData._editTransDetails._EditTransId > 0 && ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                {
                    FMData.MenuItemId = menuItemId;
                    ftep.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                    _configData._editTransDetails.EditCatogery = ftep.editPosibilities;
                    var balanceFocusDesign = _fdh.GetBFD(CalroVio.Enums.FTabs.B1.ToString(), _configData);
                    // Forced true so later SaveTransaction and PrintTransaction calls on this
                    // loaded header take the e-invoice branch.
                    _configData._headerData.AssignKeyValue(CalroVio.Enums.FCols.isDSale.ToString(), true);
                    _einHelper.PartyDetailsGettingProcess(_configData._headerData, CalroVio.Enums.FCols.customer.ToString());
                    _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                    // Rows are recalculated before CalculateBillValue, so the bill value is
                    // computed from the recalculated rows.
                    _finCalHelper.FinCalculationsForAllRows(balanceFocusDesign, _configData._headerData, true);
                    _finCalHelper.CalculateBillValue(balanceFocusDesign, _configData);
                    _configData._headerData.AddMemberToDict(CalroVio.Enums.FCols.refno.ToString(), CalroVio.Enums.FDataTypes.VarChar.ToString(), vs);
                    _configData._headerData.AddMemberToDict(CalroVio.Enums.FCols.refnumber.ToString(), CalroVio.Enums.FDataTypes.Number.ToString(), vn);
                    _einHelper.GenerateIRN(_configData, _eWaybillDict, _configData._editTransDetails._EditTransId.ToString(), vs, vn, "CRN");
                }
            }
            return false;
        }

        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Mirrors SaveTransaction: the isDSale branch starts the e-invoice print path without
        /// awaiting. Otherwise printing happens only if the save succeeded and the transaction id
        /// check passes. Returns true on every path.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(CalroVio.Enums.FCols.isDSale.ToString()))
            {
                PrintTransactionProcessForEInv(voucherMethod);
                return true;
            }
            if (SaveProcess(voucherMethod)
                && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess ftpp = new FusilTransPrintProcess();
                ftpp.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }

        /// <summary>
        /// Refreshes only after a successful update, and returns 0 either way.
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
        /// Requires a loaded edit id, a valid screen and a passing CheckTransactionBeforeUpdate for
        /// the edit category before it asks for a reason. The update query is built only when the
        /// reason is above zero and the comments are non-empty.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0
                && ValidTransaction() &&
                new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper ftu = new FTransUpdateHelper();
                // Opens the update-reason window. A reason of 0 or blank comments ends the update
                // with false and no message.
                FI_TransDesigner.OtherWindows.V2UpdateTransWindow v2updateTrans = ftu.UpdateTransactionReasonProcess();
                if (v2updateTrans.Reason > 0 && !string.IsNullOrEmpty(v2updateTrans.Comments))
                {
                    string query = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, v2updateTrans);
                    if (string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after a successful update, then refreshes the screen.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                FusilTransPrintProcess ftpp = new FusilTransPrintProcess();
                ftpp.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// After the base edit loads a transaction, fills the pending ids for header and body using
        /// the edit id; this step is skipped when no id was loaded.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        /// <summary>
        /// Returns the list instance itself, so callers share, and can change, the same list.
        /// </summary>
        public override List<ScreenLevelFunctionalityData> GetScreenFunctionalityList()
        {
            return screenFunctionalityList;
        }
    }
}
