/*
 * A lorry receipt entry screen with the same save, print, update, cancel, delete and edit flow as
 * the receiving screen, built from its own design class. Validation stops at the base, financial,
 * inventory and pending setoff checks and has no lot count rule. Saves send one query tied to the
 * view model's transaction id and treat an empty result string as success. Updates are gated on an
 * edit id, the pre-update check and a reason with comments.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Controls;
using System.Windows.Input;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;

namespace WelroLor.Transactions
{
    public class CYRARELLorryReceiptsUC : CYRARELPurchaseMasterTransaction
    {
        #region Class Methods

        /// <summary>
        /// The design entries come first, followed by any configured entries. The merged list feeds
        /// every validation, query, cancel and delete call made from this screen.
        /// </summary>
        public CYRARELLorryReceiptsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            screenFunctionalityList = new CYRARELLorryRecDesign(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);            
        }

        public override void BaseTransaction_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);            
        }

        #endregion

        #region Class Properties

        public override int MenuItemId { get; set; }

        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        #endregion

        #region Transaction Procedure

        /// <summary>
        /// The checks run in order and stop at the first failure. Unlike the receiving screen, no
        /// lot count rule is applied here.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                return true;
            return false;
        }

        /// <summary>
        /// Clearing happens only when the save succeeds, and 1 is returned regardless.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (this.SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The query is assembled before the id check and is discarded if that check fails.
            string transCommonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData,screenFunctionalityList);

            // If the id check fails, no query runs and an error text is returned, so the caller
            // does not report a save.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder transQuery = new StringBuilder();
                transQuery.AppendLine(transCommonQuery);

                return (new GetDataBaseResultHelper()).TransactionSaveProcess(transQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }

            return "Transaction id check failed.";
        }

        /// <summary>
        /// Success means SavingTransaction returned null or empty. Any error text, including the
        /// id-check message, shows the generic warning, while a validation failure returns false
        /// quietly.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (this.ValidTransaction())
            {
                if (string.IsNullOrEmpty(this.SavingTransaction(voucherMethod)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// The print runs only after a save and a passing id, series and number check, and the form
        /// is cleared only after printing. The return value is true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (this.SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess fpp = new LandevelTransPrintProcess();
                    fpp.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }

        public override int UpdateTransaction()
        {
            if (this.UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// No query is sent unless an edit id above zero is present, validation passes and the
        /// pre-update check passes.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (this.ValidTransaction())
                {
                    if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                    {
                        FTransUpdateHelper _ftuh = new FTransUpdateHelper();
                        V2UpdateTransWindow updReason = _ftuh.UpdateTransactionReasonProcess();

                        // A zero reason or empty comments ends the update without any message.
                        if (updReason.Reason > 0 && !string.IsNullOrEmpty(updReason.Comments))
                        {
                            var updateQuery = new StringBuilder();
                            updateQuery.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updReason));
                            string result = (new GetDataBaseResultHelper()).TransactionUpdateProcess(updateQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);

                            // An empty result from the update call is success. Any other text
                            // shows the warning, and the method returns false.
                            if (string.IsNullOrEmpty(result))
                            {
                                _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                return true;
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The print follows only a successful update, and the screen is refreshed afterwards. The
        /// return value is 0 either way.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (this.UpdateProcess())
            {
                LandevelTransPrintProcess fpp = new LandevelTransPrintProcess();
                fpp.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        public override int CancelTransaction(bool showWindow)
        {
            return this.CancelTransactionProcess(screenFunctionalityList, showWindow);
        }

        public override int DeleteTransaction(bool showWindow)
        {
            return this.DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }

        /// <summary>
        /// After the base edit load, pending ids are filled into the header and body only when an
        /// edit id above zero exists.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            if (_configData._editTransDetails._EditTransId > 0)
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
        }

        #endregion
    }
}
