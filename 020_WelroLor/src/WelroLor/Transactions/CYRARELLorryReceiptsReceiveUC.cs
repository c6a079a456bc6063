/*
 * A lorry receipt receiving screen that builds its list of screen functionality and then runs
 * save, print, update, cancel, delete and edit through members inherited from the purchase master
 * transaction. Save and print first pass ValidTransaction, which also checks the lot count against
 * the pending lots, and then send one query keyed by the view model's transaction id. An empty
 * result string means success. Update needs an edit transaction id, a passing pre-update check and
 * a reason with comments before its query is sent. Each step shares _configData, _viewModel and
 * screenFunctionalityList.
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
    public class CYRARELLorryReceiptsReceiveUC : CYRARELPurchaseMasterTransaction
    {
        #region Class Methods

        /// <summary>
        /// The design class supplies the functionality entries first, and any entries from the
        /// configuration are added after them. The combined list is passed to every validation,
        /// query, cancel and delete call, so it has to be filled here before any of those run.
        /// </summary>
        public CYRARELLorryReceiptsReceiveUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            screenFunctionalityList = new RGFLRReceiveDesign(this).Functionality(_configData);

            // A null configuration list is skipped, and the list then holds only the design
            // entries.
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            // Mode None stops keyboard navigation from moving focus inside the tab control.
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
        /// The &amp;&amp; chain stops at the first failing check, so the lot check is reached only
        /// when the base, financial, inventory and pending setoff checks all pass.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) && this.TotalLotsValidation())
                return true;
            return false;
        }

        /// <summary>
        /// When TotalLots is zero or less, a warning is shown and the check fails. When there is no
        /// pending id (PendingId of zero or less), any positive lot count passes without
        /// comparison. Otherwise the count must not exceed the pending lots, which are RaisedLots
        /// minus SetoffLots.
        /// </summary>
        private bool TotalLotsValidation()
        {
            if (_configData._headerData.GetIntTValue(CYRARELColNames.TotalLots.ToString()) > 0)
            {
                if (_configData._headerData.GetLongTValue(CYRARELColNames.PendingId.ToString()) > 0)
                {
                    int totalLots = _configData._headerData.GetIntTValue(CYRARELColNames.TotalLots.ToString());
                    int raisedLots = _configData._headerData.GetIntTValue(CYRARELColNames.RaisedLots.ToString());
                    int setoffLots = _configData._headerData.GetIntTValue(CYRARELColNames.SetoffLots.ToString());

                    // For example, with total 5, raised 8 and setoff 4, the pending count is 4 and
                    // 5 > 4 fails. With total 4 the check passes.
                    if (totalLots > raisedLots - setoffLots)
                    {
                        _msgh.MessageBox(MessageType.Warning, "'Lots: " + totalLots.ToString() + "' should not be greater then 'Pending Lots: " + (raisedLots - setoffLots).ToString() + "'.");
                        return false;
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "'Lots' should be greater then 'Zero'.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The form is cleared only after a successful save, but the method returns 1 either way.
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
            // The common query is built before the id check, using the current screen data and
            // functionality list.
            string transCommonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            // If the transaction id check fails, nothing is sent to the database and an error
            // text is returned, so the caller reports a failed save.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder transQuery = new StringBuilder();
                transQuery.AppendLine(transCommonQuery);

                return (new GetDataBaseResultHelper()).TransactionSaveProcess(transQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }

            return "Transaction id check failed.";
        }

        /// <summary>
        /// A save counts as successful only when SavingTransaction returns null or an empty string.
        /// Any other text, including the id-check message, produces the generic warning. A
        /// validation failure returns false without this warning.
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
        /// Printing needs a successful save and then a passing id, series and number check. The
        /// form is cleared only after printing, and the method returns true whatever happened.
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
        /// Each gate must pass in turn: an edit transaction id above zero, validation, and the
        /// pre-update check. Any failure returns false, and no query is sent.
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
                        // The reason window result must carry both a positive reason and non-empty
                        // comments. If either is missing, the update stops silently and returns
                        // false.
                        V2UpdateTransWindow updReason = _ftuh.UpdateTransactionReasonProcess();

                        if (updReason.Reason > 0 && !string.IsNullOrEmpty(updReason.Comments))
                        {
                            var updateQuery = new StringBuilder();
                            updateQuery.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updReason));
                            string result = (new GetDataBaseResultHelper()).TransactionUpdateProcess(updateQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);

                            // As with saving, an empty result means success. Any returned text
                            // shows the warning instead.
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
        /// The print runs only after a successful update, and the screen is refreshed afterwards.
        /// The return value is 0 either way.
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
        /// The base call loads the transaction first. The pending ids are then filled for header
        /// and body only when an edit id above zero is present.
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
