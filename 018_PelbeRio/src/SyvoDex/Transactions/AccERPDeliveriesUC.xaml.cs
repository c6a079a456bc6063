/*
 * Runs the save, print, update, cancel, delete and edit flow for a deliveries transaction screen,
 * adding validation and smart-invoice handling on top of the sales master base. Save and print
 * branch on the header's isEWBAvailable flag. Without it, SaveProcess validates, runs
 * SavingTransaction and shows the post-save message. With it, an async path checks e-invoice data
 * and e-way bill generation before saving the same common query. SavingTransaction first settles
 * the IsZRASmartInvoice header flag, and ZRADeliveriesProcess then reads it to decide whether a
 * stock adjustment runs before the database write. Update and update-print share UpdateProcess,
 * which needs the edit transaction id set by an earlier edit.
 */
using DevExpress.Xpf.Grid;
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
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SyvoDex.Transactions
{
    public class AccERPDeliveriesUC : AccERPSalesMasterTransaction
    {
        /// <summary>
        /// Functionality entries from the DL design plus any list already held in _configData.
        /// Validation, query building, update, cancel, delete and pending-id filling all use it.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public AccERPDeliveriesUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            screenFunctionalityList = new DLDesign(this).Functionality(_configData);
            // The design's own entries come first and the config entries are appended after them.
            // A null config list is skipped.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // With TabNavigation set to None, Tab presses do not move focus among the tab
            // control's children.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        public override bool ValidTransaction()
        {
            // The base checks run first. Because && short-circuits, each helper runs only if every
            // earlier check passed, and the first failure returns false.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && 
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                return true;

            return false;
        }
        /// <summary>
        /// Returns 1 on every path, whatever the outcome. The e-way bill branch calls the async
        /// save without waiting for it, so this method returns before that save finishes.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.isEWBAvailable.ToString()))
            {
                SaveTransactionProcessForEWB(voucherMethod);
            }
            else
            {
                // The form is cleared only after a successful save, so a failed validation or save
                // keeps the entered data on screen.
                if (SaveProcess(voucherMethod))
                    TransClearProcess();
            }

            return 1;
        }

        /// <summary>
        /// Returns true only when SavingTransaction returns an empty string. A null result and a
        /// non-empty result both show the generic message and return false. Null comes back when
        /// the transaction id check fails or the stock adjustment returns false.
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
        /// Settles IsZRASmartInvoice only when ZRASmartInvoiceValidation passes. If
        /// UploadDirectSmartInvoice is off, the flag becomes false. If DisableSmartInvoicePrompt is
        /// on, the question is skipped. Otherwise a No answer sets false. In the Yes and no-prompt
        /// cases, AssignIsZRASmartInvoice only clears the flag when offline and leaves any existing
        /// value otherwise.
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
            // The query text is built before the transaction id check. If that check fails, the
            // text is dropped and null is returned.
            var t = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {

                StringBuilder saveQuery = new StringBuilder();
                saveQuery.AppendLine(t);
                // A false return from the stock adjustment step blocks the database save, and the
                // method yields null.
                if (ZRADeliveriesProcess())
                {
                    return new GetDataBaseResultHelper().TransactionSaveProcess(saveQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                }
            }
            return null;
        }
        /// <summary>
        /// Returns true and lets the save go ahead when smart-invoice validation fails, when
        /// offline, or when the flag is off. The offline and flag-off cases also set
        /// IsZRASmartInvoice to false. Only when online with the flag set does the result come from
        /// ZRAStockAdjustmentProcess, called with this screen's fixed arguments "11" and 2.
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
                        return new ZRACommonHelper().ZRAStockAdjustmentProcess(_viewModel._transId, _configData, _viewModel.voucherNo, "11", 2);
                    }
                }
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
            return true;
        }
        /// <summary>
        /// When online, the header keeps whatever IsZRASmartInvoice value it already holds. When
        /// offline, the flag is forced to false, so ZRADeliveriesProcess later skips the stock
        /// adjustment.
        /// </summary>
        void AssignIsZRASmartInvoice()
        {
            if (!new ZRACommonHelper().IsConnectedToInternet())
            {
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
        }
        /// <summary>
        /// The bool from SaveMechanismForEWB becomes 1 or 0. On 1, the form is cleared and
        /// _eWaybillDict is replaced so this voucher's e-way bill details do not carry into the
        /// next one.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            var frm = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (frm > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }

            return frm;
        }
        /// <summary>
        /// Gates run in order: validation, then the e-invoice check (which fills eInvoiceData),
        /// then IsEWBGenerated with the body BFD and voucher details under the DL and CHL types.
        /// The common query is saved only after all three pass. This method itself does not set the
        /// smart-invoice flag or call ZRADeliveriesProcess.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData eInvoiceData = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out eInvoiceData))
                {
                    var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    BFD genHeaderMaster = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                    if (await _einHelper.IsEWBGenerated(_configData._headerData, genHeaderMaster, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, eInvoiceData, TransTypes.DL.ToString(), TransTypes.CHL.ToString()))
                    {
                        var result = new GetDataBaseResultHelper().TransactionSaveProcess(query, _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        // string.IsNullOrEmpty treats a null result as success here as well as an
                        // empty one.
                        if (string.IsNullOrEmpty(result))
                        {
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                            _msgh.MessageBox(MessageType.Information, Convert.ToString("Please check the entered values."));
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Saves through the e-way bill path and checks the transaction id. It then prints with the
        /// argument 1 and clears both the form and the e-way bill dictionary. Nothing is printed if
        /// either step fails.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool frm = false;
            if (await SaveMechanismForEWB(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                LandevelTransPrintProcess ftpp = new LandevelTransPrintProcess();
                ftpp.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }

            return frm;
        }
        /// <summary>
        /// Looks up the transaction id for series vs and number vn under menuItemId and loads it
        /// for editing. It then fills the e-way bill details. If that reports success, it
        /// recomputes totals, stores vs and vn as PBLVN and PBLVC, and starts GenEWBAsync without
        /// waiting for it. A failed edit validation returns false straight away.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {

            using (LandevelTransEditProcess editprocess = new LandevelTransEditProcess())
            {
                long transId = 0;
                TransHelpers transhelper = new TransHelpers();
                transId = transhelper.VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = transId;
                // An id of 0 or below skips all loading and falls through to the final return.
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        FMData.MenuItemId = menuItemId;
                        editprocess.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        // The edit category is kept so UpdateProcess can pass it to
                        // CheckTransactionBeforeUpdate later.
                        _configData._editTransDetails.EditCatogery = editprocess.editPosibilities;
                    }
                    else
                        return false;
                    var genHeaderMaster = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    // Setting isEWBAvailable to true sends later Save and Print calls on this
                    // screen to the e-way bill branch.
                    _configData._headerData.AssignKeyValue(FCols.isEWBAvailable.ToString(), true);
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.BPMId.ToString());
                    bool success = false;
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out success);
                    if (success)
                    {
                        // Totals are recomputed from the loaded rows before PBLVN and PBLVC are
                        // added and the e-way bill request is started.
                        _accERPCalHelper.AccERPCalculationsForAllRows(genHeaderMaster, _configData._headerData, false, true, false, false);
                        _accERPCalHelper.CalculateBVBfrRoundoff(genHeaderMaster, _configData, null);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                        _configData._headerData.AddMemberToDict(FCols.PBLVN.ToString(), FDataTypes.VarChar.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.PBLVC.ToString(), FDataTypes.Int.ToString(), vn);
                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, TransTypes.DL.ToString(), TransTypes.CHL.ToString(), _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Returns true on every path. In the plain branch, a save that succeeds but fails
        /// CheckTransIdBeforePrint is neither printed nor cleared.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.isEWBAvailable.ToString()))
            {
                PrintTransactionProcessForEWB(voucherMethod);
            }
            else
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
        /// Requires an edit transaction id from a prior edit. It then runs validation,
        /// CheckTransactionBeforeUpdate with the saved edit category, and the reason dialog. A
        /// reason of 0 or blank comments returns false with no message.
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
                            // The update statements are appended after the stock-ledger delete, so
                            // both go to TransactionUpdateProcess as one text with the delete
                            // first.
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
        /// Uses the same update path, then prints with the argument 1 before RefreshTransaction
        /// runs.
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
        /// Cancel and delete both hand this screen's functionality list to the base processes and
        /// return 0.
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
        /// After the base edit load, pending ids for header and body are filled only when an edit
        /// transaction id was set.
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
        /// The base handler returns the removed row or null. A non-null row also triggers removal
        /// of the BodyMaster rows linked to it by BRM.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            var deletedRow = base.MenuItemClick(sender);
            if (deletedRow != null)
                RowDeleteProcess(deletedRow);
            return deletedRow;
        }

        /// <summary>
        /// Removes every BodyMaster row whose BRM equals the deleted row's BRM. Matches are copied
        /// to an array first, so removing from the ObservableCollection does not disturb the
        /// enumeration. Example: deleted BRM 3 with rows BRM 1, 3, 3 leaves only the row with 1.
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
