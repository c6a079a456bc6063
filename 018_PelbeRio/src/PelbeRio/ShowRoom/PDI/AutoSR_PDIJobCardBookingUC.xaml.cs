/*
 * Drives a PDI job card booking screen on ShowRoomMasterTransaction with a validate, save, print,
 * update and delete flow, plus a uniqueness check on the job card number. Saving requires both the
 * ValidTransaction chain and JobCardNoValidation, which looks up the header's PDIJobcardNo in
 * FI_Trans_ASM_PDIJobcardNo. UpdateProcess does not call the job card check, so it guards only new
 * saves. Successful saves and updates are reported through the view model's messages, and failures
 * through _msgh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PelbeRio.ShowRoom.SRDesigns;
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.ShowRoom.SRMasterTransaction;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Configuration;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;


namespace PelbeRio.ShowRoom.PDI
{
    public class AutoSR_PDIJobCardBookingUC : ShowRoomMasterTransaction
    {
        #region Variables
        /// <summary>
        /// Functionality rules built once in the constructor and shared by validation, query
        /// building, delete and edit fill.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion Variables
        #region Constructor
        public AutoSR_PDIJobCardBookingUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // The design's functionality list comes first, and configured entries, if any, are
            // appended after it.
            screenFunctionalityList = (new AutoSR_PDIJBDesignUC(this)).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);

            // Tab-key navigation is switched off inside the configured tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #endregion Constructor
        #region Events

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);

        }
        #endregion Events

        #region Implementation

        /// <summary>
        /// Implementation of ITransactionClick's Valid Transaction Mock up Function
        /// </summary>
        public override bool ValidTransaction()
        {
            // Short-circuits in order: base, financial accounts, inventory postings, pending
            // set-off postings; the first failure stops the chain.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the header has a job card number and no row in
        /// FI_Trans_ASM_PDIJobcardNo carries it. An empty number returns false with no message, and
        /// a found number shows a message and returns false.
        /// </summary>
        private bool JobCardNoValidation()
        {
            string query;
            string VehicleNoFromheader = _configData._headerData.GetStringTValue(AutoSR_TransCols.PDIJobcardNo.ToString());
            if (!string.IsNullOrEmpty(VehicleNoFromheader))
            {
                // Single quotes in the number are doubled so it stays one SQL string literal, e.g.
                // AB'12 becomes AB''12. The batch selects 1 when the number exists and 0
                // otherwise.
                query = " if exists ( select JobcardNo  from dbo.FI_Trans_ASM_PDIJobcardNo where JobcardNo ='" + VehicleNoFromheader.Replace("'", "''") + "')select 1 else select 0";
                // Only the exact text 0 counts as a free number; any other result is treated as
                // already used.
                if (new GetDataBaseResultHelper().GetResultFromDB(query) == "0")
                {

                    return true;
                }
                else
                {
                     _msgh.MessageBox(MessageType.Success, "JobcardNo Already Exists Try Another JobcardNo.");
                    return false;
                }

            }
            return false;
           
        }
        /// <summary>
        /// Implementation of ITransactionClick's Save Transaction Mock up Function
        /// </summary>
        /// <param name="voucherMethod"></param>
        public override int SaveTransaction(int voucherMethod)
        {
            // The form is cleared only after a successful save; 1 is returned regardless.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;

        }

        /// <summary>
        /// Implementation of ITransactionClick's Saving Transaction Mock up Function
        /// </summary>
        /// <param name="voucherMethod"></param>
        public override string SavingTransaction(int voucherMethod)
        {
            // The save query is built from the current config, menu item and functionality list.
            string rquery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(rquery, voucherMethod);
        }

        private string SaveMechanism(string query, int voucherMethod)
        {
            
            // A failed CheckTransId returns null without any database call.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder finalQuery = new StringBuilder();
                finalQuery.AppendLine(query);
                return new GetDataBaseResultHelper().TransactionSaveProcess(finalQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        private bool SaveProcess(int voucherMethod)
        {
            // The job card check runs only after ValidTransaction passes, so failing validation
            // never queries the number.
            if (ValidTransaction() && JobCardNoValidation())

            {
                string saveResult = string.Empty;
                saveResult = SavingTransaction(voucherMethod);
                
                // An empty result means saved. Any other outcome, null included, falls through to
                // the failure message and returns false.
                if (saveResult != null && string.IsNullOrEmpty(saveResult))
                {

                    // The RRP update and the post-save message run only after a successful save.
                    _viewModel.UpdateRRP(_configData);
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;

                }
                _msgh.MessageBox(MessageType.Failure, "Please check the entered values.");
            }
            
            return false;
        }

        /// <summary>
        /// Implementation of ITransactionClick's Print Transaction Mock up Function
        /// </summary>
        /// <param name="voucherMethod"></param>
        public override bool PrintTransaction(int voucherMethod)
        {
            // Prints only after a successful save and a passing CheckTransIdBeforePrint, then
            // clears the form; true is returned regardless.
            if (SaveProcess(voucherMethod) &&
                _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess tpp = new FusilTransPrintProcess();
                tpp.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();

            }
            return true;
        }


        /// <summary>
        /// Implementation of ITransactionClick's PrintDesign Transaction Mock up Function
        /// </summary>
        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();
        }


        /// <summary>
        /// Implementation of ITransactionClick's Update Transaction Mock up Function
        /// </summary>
        public override int UpdateTransaction()
        {
            // The screen is refreshed only after a successful update.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            FTransUpdateHelper _tUpdateHelper = new FTransUpdateHelper();
            // Requires an edit id above zero, validation and the edit-process check, evaluated
            // left to right.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() &&
                new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow CashBankVch = _tUpdateHelper.UpdateTransactionReasonProcess();
                // Both a reason above zero and non-empty comments are needed from the prompt
                // before any update query is built.
                if (CashBankVch.Reason > 0 && (!string.IsNullOrEmpty(CashBankVch.Comments)))
                {
                    string Query = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, CashBankVch);
                    // An empty result from the update helper means success; any other text shows
                    // the failure message.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(Query, _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    _msgh.MessageBox(MessageType.Failure, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Implementation of ITransactionClick's UpdatePrint Transaction Mock up Function
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            // Prints only after a successful update, then refreshes the screen.
            if (UpdateProcess())
            {
                FusilTransPrintProcess tpp = new FusilTransPrintProcess();
                tpp.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Implementation of ITransactionClick's Delete Transaction Mock up Function
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            // Deletion is delegated to the base process with this screen's list.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }


        #endregion Implementation

        #region Edit

        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }

        public override void EditTransaction(bool showWindow)
        {
            // After the base edit load, pending ids for header and body are filled when the edit
            // id is above zero.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion Edit
    }
}
