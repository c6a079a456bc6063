/*
 * Runs the save, print, update, cancel, delete and edit flow for a delivery-returns screen built
 * from the DLR design, with no e-way bill branch. SaveTransaction and PrintTransaction both go
 * through SaveProcess. Validation adds a pending balance quantity check against the
 * ReturnableChallans menu item. SavingTransaction settles the IsZRASmartInvoice flag, and
 * ZRADeliveriesProcess reads it to decide whether a stock adjustment with the fixed arguments "12"
 * and 1 runs before the database write.
 */
using SyvoDex.Transactions;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using FI_URALib;
using DevExpress.Xpf.Grid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace SyvoDex.Transactions
{
    public class AccERPDeliveryReturnsUC : AccERPSalesMasterTransaction
    {
        /// <summary>
        /// Functionality entries from the DLR design plus any config list. Validation, the save and
        /// update queries, cancel, delete and pending-id filling all use it.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public AccERPDeliveryReturnsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            screenFunctionalityList = new DLRDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // With TabNavigation set to None, Tab presses do not move focus among the tab
            // control's children.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        /// <summary>
        /// After the base load, ProductOrAliasFocus is called with the screen config.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
            AccERPTransHelper ath = new AccERPTransHelper();
            ath.ProductOrAliasFocus(_configData);
        }
        public override bool ValidTransaction()
        {
            // Checks short-circuit in order. The pending balance quantity check runs only if the
            // base and financial-account checks passed, and it is measured against the
            // ReturnableChallans menu item id.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32((int)CalroVio.Enums.MenuItemId.ReturnableChallans)) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                return true;

            return false;
        }
        /// <summary>
        /// Returns 1 whether or not the save succeeded. The form is cleared only on success.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                TransClearProcess();
            return 1;
        }

        /// <summary>
        /// Returns true only for an empty SavingTransaction result. A null result, from a failed
        /// transaction id check or stock adjustment, shows the generic message just as a non-empty
        /// one does.
        /// </summary>
        bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                var error = SavingTransaction(voucherMethod);
                if (error != null && string.IsNullOrEmpty(error))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                    _msgh.MessageBox(MessageType.Information, Convert.ToString("Please check the entered values."));
            }

            return false;
        }
        /// <summary>
        /// Settles IsZRASmartInvoice when ZRASmartInvoiceValidation passes. Upload off or a No
        /// answer sets false. A Yes answer or a disabled prompt keeps the value unless offline. The
        /// query is then saved only if the transaction id check and ZRADeliveriesProcess both pass,
        /// and null is returned otherwise.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)

        {
            ZRAHelper zraHelper = new ZRAHelper();
            if (zraHelper.ZRASmartInvoiceValidation())
            {
                if (_configData._headerData.GetBooleanTValue(AccERPColNames.UploadDirectSmartInvoice.ToString()))
                {
                    if (_configData._headerData.GetBooleanTValue(AccERPColNames.DisableSmartInvoicePrompt.ToString()))
                    {
                        AssignIsZRASmartInvoice();
                    }
                    else if (_msgh.MessageBox(MessageType.Question, "Do you want to send the transaction to the smart invoice?", "Yes", "No"))
                    {
                        AssignIsZRASmartInvoice();
                    }
                    else
                    {
                        _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);

                    }
                }
                else
                    _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);

            }
            // The query is built before the id check and is dropped if that check fails.
            var t = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {

                StringBuilder saveQuery = new StringBuilder();
                saveQuery.AppendLine(t);
                if (ZRADeliveriesProcess())
                {
                    return new GetDataBaseResultHelper().TransactionSaveProcess(saveQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                }
            }
            return null;
        }
        /// <summary>
        /// Returns true, allowing the save, unless it is online with the flag set. In that case the
        /// stock adjustment's own result decides. Offline or flag-off also sets the flag to false.
        /// </summary>
        bool ZRADeliveriesProcess()
        {
            ZRAHelper zraHelper = new ZRAHelper();
            if (zraHelper.ZRASmartInvoiceValidation())
            {
                if (new ZRACommonHelper().IsConnectedToInternet())
                {
                    if (_configData._headerData.GetBooleanTValue(AccERPColNames.IsZRASmartInvoice.ToString()))
                    {
                        return new ZRACommonHelper().ZRAStockAdjustmentProcess(_viewModel._transId, _configData, _viewModel.voucherNo, "12", 1);
                    }
                }
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
            return true;
        }
        /// <summary>
        /// When offline, IsZRASmartInvoice is forced to false. When online, the existing value
        /// stays.
        /// </summary>
        void AssignIsZRASmartInvoice()
        {
            if (!new ZRACommonHelper().IsConnectedToInternet())
            {
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
        }
        /// <summary>
        /// Returns true on every path. It prints with the argument 1 and clears the form only when
        /// the save succeeds and CheckTransIdBeforePrint passes.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {

                    LandevelTransPrintProcess ftpp = new LandevelTransPrintProcess();
                    ftpp.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// The screen is refreshed only after a successful update. The method returns 0 either way.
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
        /// Needs the edit id from a prior edit, validation, CheckTransactionBeforeUpdate, and a
        /// dialog with a reason above 0 and non-empty comments. Any failed gate returns false.
        /// </summary>
        bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    LandevelTransEditProcess editprocess = new LandevelTransEditProcess();
                    if (editprocess.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                    {
                        FTransUpdateHelper ftp = new FTransUpdateHelper();
                        V2UpdateTransWindow updDialog = ftp.UpdateTransactionReasonProcess();
                        if (updDialog.Reason > 0 && !string.IsNullOrEmpty(updDialog.Comments))
                        {
                            StringBuilder Updatequery = new StringBuilder();
                            //Delete fstockledger data
                            Updatequery.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                            // Appended after the stock-ledger delete, so one text carries the
                            // delete followed by the update statements.
                            Updatequery.AppendLine(editprocess.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updDialog));

                            var result = new GetDataBaseResultHelper().TransactionUpdateProcess(Updatequery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                            if (string.IsNullOrEmpty(result))
                            {
                                _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                return true;
                            }
                            else
                                _msgh.MessageBox(MessageType.Information, Convert.ToString("Please check the entered values."));
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Prints with the argument 1 only after a successful update, and before
        /// RefreshTransaction.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess ftpp = new LandevelTransPrintProcess();
                ftpp.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Cancel and delete hand the functionality list to the base processes and return 0.
        /// </summary>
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
        /// Pending ids are filled only when the base edit left a positive edit transaction id.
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
        /// A non-null row returned by the base handler also removes the BodyMaster rows linked to
        /// it by BRM.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            var deletedRow = base.MenuItemClick(sender);
            if (deletedRow != null)
                RowDeleteProcess(deletedRow);
            return deletedRow;
        }

        /// <summary>
        /// Removes each BodyMaster row whose BRM equals the deleted row's BRM. The matches are
        /// collected into an array before removal, so the ObservableCollection is not changed while
        /// it is being enumerated.
        /// </summary>
        void RowDeleteProcess(FTransDynamicData deletedRow)
        {
            if (deletedRow != null)
            {

                var refRno = deletedRow.GetIntTValue(FCols.BRM.ToString());
                var genBodyMaster = _fdh.GetBFD(FTabs.BodyMaster.ToString(), _configData);
                ObservableCollection<FTransDynamicData> dblst = _dexph.GetBodyDataSource(genBodyMaster);
                if (dblst.Count() > 0)
                {
                    FTransDynamicData[] rowToRemove = dblst.Where(x => x.GetIntTValue(FCols.BRM.ToString()).Equals(refRno)).ToArray();
                    if (rowToRemove != null && rowToRemove.Count() > 0)
                    {
                        for (int i = 0; i < rowToRemove.Count(); i++)
                        {
                            dblst.Remove(rowToRemove[i]);
                        }
                    }
                }
            }
        }
    }
}
