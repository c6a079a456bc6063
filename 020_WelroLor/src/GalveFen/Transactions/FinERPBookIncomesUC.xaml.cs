/*
 * Drives an income booking screen for finance transactions: it validates, saves, prints, updates,
 * cancels and deletes an entry, with a separate path for e-invoice entries. The header flag
 * EInvTaxClass picks the path: plain entries are saved through SaveProcess, and e-invoice entries
 * first get an IRN through the e-invoice helper and are then saved with the same query builder.
 * The screen functionality list built in the constructor is shared by validation, query building,
 * update, cancel, delete and edit. After a successful save the screen is cleared, while after an
 * update it is refreshed.
 */
#region NameSpaces

using BelveLin.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using CalroVio.Enums;

#endregion

namespace GalveFen.Transactions
{
    /// <summary> Transaction ERB UC</summary>
    public class FinERPBookIncomesUC : FinanceMasterTransaction, CalveRel.Rules.ITransEInv
    {
        #region Variables
        /// <summary>
        /// Screen rules for this form: the designer's own entries come first, followed by any extra
        /// entries from the config data; the same list is used by every save, update, cancel,
        /// delete and edit call.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion

        #region Constructors
        /// <summary> Transaction ERB UC</summary>
        public FinERPBookIncomesUC(FI_SessionLib.Constants.LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design list is created first and the config list is appended to it, so the
            // designer's entries always come before the extra ones.
            screenFunctionalityList = new FinERPBookIncomesDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            // Mode None turns off Tab key navigation inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #endregion

        #region BaseTransaction Description and Save

        /// <summary> loaded event function </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary> Base valid transaction function </summary>
        public override bool ValidTransaction()
        {
            // The checks run in order and stop at the first failure, so the bill value message
            // appears only after the base checks pass, and the account check runs only when the
            // bill value is valid.
            if (base.ValidTransaction() && BillValueValidation() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                return true;

            return false;
        }

        /// <summary> Bill value validation function </summary>
        private bool BillValueValidation()
        {
            // Passes when BillValue is at least NetAmount: with a bill of 1000 and a net of 950 it
            // passes, and with a net of 1100 the error below is shown.
            if (_configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) >= _configData._headerData.GetDecimalTValue(FCols.NetAmount.ToString()))
                return true;

            _msgh.MessageBox(MessageType.Error, "Given BillValue should be greater than or equal to adjusted amount.");
            return false;
        }

        /// <summary> save transaction function </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            // The EInvTaxClass flag in the header sends the entry to the e-invoice save instead of
            // the plain save.
            if (_configData._headerData.GetBooleanTValue(FCols.EInvTaxClass.ToString()))
            {
                // The asynchronous e-invoice save is started without awaiting it, so 1 is returned
                // while the IRN request may still be in progress.
                SaveTransactionProcessForEInv(voucherMethod);
                return 1;
            }
            // The screen is cleared only when validation and the database save both succeed; the
            // return value is 1 either way.
            if (SaveProcess(voucherMethod))
                TransClearProcess();
            return 1;
        }

        /// <summary> Base for saving a transaction </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            // The query is built before the id check, but it is only sent when the check passes.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            // When the transaction id check fails, an error text is returned, so SaveProcess does
            // not treat it as a successful save.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                // The query is copied into the builder with AppendLine, so the text sent to the
                // database ends with a line break.
                StringBuilder CommonquerySb = new StringBuilder();
                CommonquerySb.AppendLine(query);
                GetDataBaseResultHelper dbHelper = new GetDataBaseResultHelper();
                return dbHelper.TransactionSaveProcess(CommonquerySb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return "Transaction id check failed.";
        }

        /// <summary> save process function </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // A null or empty text from SavingTransaction means success; any other text is an
                // error, including the id check text.
                var errorMsg = SavingTransaction(voucherMethod);
                if (string.IsNullOrEmpty(errorMsg))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                    _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
            }
            return false;
        }

        /// <summary> Transaction save process for einvoice </summary>
        private async Task<int> SaveTransactionProcessForEInv(int voucherMethod)
        {
            // Convert.ToInt32 turns the boolean into 1 for true and 0 for false, so result is
            // above zero only when the IRN was generated and the save succeeded.
            int result = Convert.ToInt32(await SaveMechanismForEInv(voucherMethod));
            if (result > 0)
            {
                TransClearProcess();
                // A new dictionary is created so the e-waybill values of this entry do not carry
                // over to the next one.
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }

        /// <summary> Function to generate IRN and save </summary>
        private async Task<bool> SaveMechanismForEInv(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // The instance created here is replaced, because the validation call assigns
                // _compData through its out parameter.
                CalveRel.Constants.CompanyData _compData = new CalveRel.Constants.CompanyData();
                var result = _einHelper.CheckEInvoiceValidation(_configData._headerData, out _compData);
                if (result)
                {
                    // The save query is built before the IRN request and is only run if the IRN
                    // request succeeds.
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    BFD _bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                    // The B1 tab body data, the transaction id and the voucher series and number
                    // are passed along with the document type "INV".
                    bool result1 = await _einHelper.IsIRNGenerated(_configData._headerData, _bfd, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, _compData, "INV");
                    if (result1)
                    {
                        GetDataBaseResultHelper dbHelper = new GetDataBaseResultHelper();
                        string errorMsg = dbHelper.TransactionSaveProcess(query, _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(errorMsg))
                        {
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                            _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                    }
                }

            }
            return false;
        }

        /// <summary> Transaction print process for einvoice </summary>
        private async Task<bool> PrintTransactionProcessForEInv(int voucherMethod)
        {
            bool result = false;
            // Printing happens only after the e-invoice save succeeds and the transaction id check
            // for the voucher passes; after printing the screen is cleared and the e-waybill
            // values are reset.
            bool saveResult = await SaveMechanismForEInv(voucherMethod);
            if (saveResult && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }
        #endregion

        #region EInvoice,EWaybill
        /// <summary> View transaction for Einvoice </summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn)
        {
            // The edit helper is disposed when the block ends, after the transaction has been
            // loaded and the IRN requested.
            using (LandevelTransEditProcess fTransEditHelper = new LandevelTransEditProcess())
            {
                long transId = 0;
                // Looks up the saved transaction id from the voucher series, voucher number and
                // menu item; the edit id is set even when the lookup gives zero.
                transId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);

                _configData._editTransDetails._EditTransId = transId;

                // A zero or negative id means no transaction was found, and nothing is loaded.
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        // The menu item id is overwritten with the caller's value before DoEdit,
                        // so the edit and the IRN call work with that menu item.
                        FMData.MenuItemId = menuItemId;
                        fTransEditHelper.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = fTransEditHelper.editPosibilities;
                        BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                        // The e-invoice flag is set on the loaded header so the party, tax class
                        // and calculation steps below treat it as an e-invoice entry.
                        _configData._headerData.AssignKeyValue(FCols.EInvTaxClass.ToString(), true);
                        _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.SAC_HSNCode.ToString());
                        _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                        // Every row is recalculated first, and the bill value is computed
                        // afterwards from the B1 body.
                        _finCalHelper.FinCalculationsForAllRows(_bfd, _configData._headerData, true);
                        _finCalHelper.CalculateBillValue(_bfd, _configData);

                        // The voucher series is added as a VARCHAR reference and the voucher
                        // number as a SMALLINT reference before the IRN is generated.
                        _configData._headerData.AddMemberToDict(FCols.Reference_Voucher_Series.ToString(), FDataTypes.VARCHAR.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.Reference_Voucher_Number.ToString(), FDataTypes.SMALLINT.ToString(), vn);
                        _einHelper.GenerateIRN(_configData, _eWaybillDict, _configData._editTransDetails._EditTransId.ToString(), vs, vn, "INV");

                    }
                }
            }
            return false;
        }

        /// <summary> View transaction for Ewaybill </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            // No e-waybill work is done here.
            return false;
        } 
        #endregion

        #region Print, Update, Cancel, Delete Transaction
        /// <summary> Print transaction function</summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            // The e-invoice print is started without awaiting it, and true is returned at once.
            if (_configData._headerData.GetBooleanTValue(FCols.EInvTaxClass.ToString()))
            {
                PrintTransactionProcessForEInv(voucherMethod);
                return true;
            }
            // Because of short-circuiting, the transaction id is checked only after the save
            // succeeds.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }

        /// <summary>Update used for updating a transaction</summary>
        public override int UpdateTransaction()
        {
            // After an update the screen is refreshed instead of cleared; the method returns 0
            // either way.
            if (UpdateProcess())
                RefreshTransaction();
            return 0;
        }

        /// <summary>Update and Print used for updating a transaction</summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                // The print runs only after a successful update, before the screen is refreshed.
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }            
            return 0;
        }

        /// <summary>common method for updation is done in this method</summary>
        private bool UpdateProcess()
        {
            // An update needs a loaded edit id above zero, a passing validation and a passing
            // pre-update check for the edit category, in that order.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper fTransUpdateHelper = new FTransUpdateHelper();
                V2UpdateTransWindow v2UpdateTransWindow = fTransUpdateHelper.UpdateTransactionReasonProcess();
                // A reason above zero and non-empty comments are both needed; otherwise the update
                // stops and false is returned with no message.
                if (v2UpdateTransWindow.Reason > 0 && !string.IsNullOrEmpty(v2UpdateTransWindow.Comments))
                {
                    string query = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, v2UpdateTransWindow);
                    
                    GetDataBaseResultHelper dbHelper = new GetDataBaseResultHelper();
                    // As with saving, a null or empty error text means the update succeeded.
                    string errorMsg = dbHelper.TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(errorMsg))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                        _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                }
            }
            return false;
        }


        /// <summary>Cancel used for cancelling</summary>
        public override int CancelTransaction(bool showWindow)
        {
            // Cancellation is handed to the base process along with the shared functionality list,
            // and 0 is always returned.
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>Delete used for deleting</summary>
        public override int DeleteTransaction(bool showWindow)
        {
            // Deletion is handed to the base process along with the shared functionality list, and
            // 0 is always returned.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            // The base edit runs first; pending ids are filled for the header and body only if it
            // leaves an edit id above zero.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        #endregion

        #region Get Screen Functionality List
        public override List<ScreenLevelFunctionalityData> GetScreenFunctionalityList()
        {
            // Returns the same list instance, so changes made by a caller also change the list
            // this screen uses.
            return screenFunctionalityList;
        } 
        #endregion
    }

    
}
