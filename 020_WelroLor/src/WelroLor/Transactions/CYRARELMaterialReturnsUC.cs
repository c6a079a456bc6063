/*
 * Runs the material return screen's save, print, update, cancel and delete actions on the purchase
 * master transaction, with an extra E-Way Bill path. The constructor builds a screen functionality
 * list that validation, query building, cancel and delete reuse. When the header's EWaybill flag
 * is set, save and print go through SaveMechanismForEWB. That method writes the transaction only
 * after the e-invoice check passes and the bill helper reports the bill as generated. Without the
 * flag, the plain path saves the common query plus a current-stock update. ViewTransactionEWB
 * loads a saved voucher by series and number to produce its bill.
 */
using BelveLin.Helpers;
using CalroVio;
using TellaDex;
using CalveRel.Constants;
using GarbeVik.Helpers;
using WelroLor.Transactions.CYRARELHelpers;
using FI_SessionLib.Constants;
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

namespace WelroLor.Transactions
{
    public class CYRARELMaterialReturnsUC : CYRARELPurchaseMasterTransaction
    {
        /// <summary>
        /// Holds the entries returned by RGFMRTDesign, plus any held in the config data. It is
        /// filled once in the constructor.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList = null;
        public CYRARELMaterialReturnsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            // Unlike the receipts screen's design helper, this one is given only the screen.
            this.screenFunctionalityList = new RGFMRTDesign(this).Functionality(_configData);

            // Config entries are appended only when present.
            if (this._configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(this._configData.screenFunctionalityList);
            }
            // Turns off Tab key movement inside the screen's tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override int MenuItemId { get => base.MenuItemId; set => base.MenuItemId = value; }


        /// <summary>
        /// Returns have no barcode, expiry or lots checks. Only the base checks run, then financial
        /// accounts, inventory postings and pending set-off postings, stopping at the first
        /// failure.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (
                    _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                    && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                    )
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// The header's EWaybill flag picks the path. Returns 1 on both paths. On the bill path,
        /// clearing happens inside SaveTransactionProcessForEWB after its save succeeds.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(CalroVio.Enums.FCols.EWaybill.ToString()))
            {
                SaveTransactionProcessForEWB(voucherMethod);
            }
            else
            {

                if (SaveProcess(voucherMethod))
                {
                    base.TransClearProcess();
                }
            }


            return 1;
        }


        /// <summary>
        /// Returns null or empty on success. If the check on the current transaction id fails,
        /// nothing is sent to the database and the fixed message is returned.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string commonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {

                StringBuilder sbTemp = new StringBuilder();
                sbTemp.AppendLine(commonQuery);
                sbTemp.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));

                string res = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(sbTemp.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                string.IsNullOrEmpty(res);
                return res;
            }

            return "Transaction id check failed.";
        }



        /// <summary>
        /// Used by the plain save and print paths. Returns true only when validation passes and
        /// SavingTransaction gives null or empty. A non-empty result shows a generic alert.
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
                else
                {
                    _msgh.MessageBox(Enums.MessageType.Alert, "Please check the entered values.");
                }

            }
            return false;
        }


        #region E - WayBill
        /// <summary>
        /// Saves the transaction with E-Way Bill generation
        /// </summary>
        /// <param name="voucherMethod"> Voucher saving method</param>
        /// <returns></returns>
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            // The bool from SaveMechanismForEWB converts to 1 or 0, so tansId holds 1 on success,
            // not a transaction id. The screen and bill values are reset only in that case.
            int tansId = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));

            if (tansId > 0)
            {
                TransClearProcess();
                // A new empty dictionary means the next transaction starts with no bill values
                // from this one.
                _eWaybillDict = new Dictionary<string, dynamic>();
            }
            return tansId;
        }


        /// <summary>
        /// Steps stop at the first failure: validation, then the e-invoice check (which supplies
        /// the company data), then bill generation, and only then the database save. Because the
        /// write waits for the bill result, a failed bill leaves nothing saved.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData company = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out company))
                {
                    string commonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(commonQuery);
                    sb.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));

                    // The body rows of tab B1 are handed to the bill helper along with the header
                    // and the voucher series and number.
                    var bfd = new LandevelDesignerHelper().GetBFD(Enums.FTabs.B1.ToString(), _configData);

                    if (await _einHelper.IsEWBGenerated(_configData._headerData, bfd, _viewModel._transId, _viewModel._voucherSeries,
                         _viewModel.voucherNo, _eWaybillDict, company, "PurRet", "OTH"))
                    {
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod)))
                        {
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(Enums.MessageType.Alert, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Prints and clears only when the bill save succeeds and the id check for the saved series
        /// and number passes. The bill values are reset together with the screen.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool result = false;
            if (await SaveMechanismForEWB(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, this._viewModel.voucherNo))
                {
                    LandevelTransPrintProcess fsPrint = new LandevelTransPrintProcess();
                    fsPrint.PrintTransactionProcess(this.FMData, _configData, 1);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, dynamic>();
                }
            }

            return result;
        }

        /// <summary>
        /// View transaction EWB
        /// </summary>
        /// <param name="menuItemId">Menu Item Id</param>
        /// <param name="vs">Voucher Series</param>
        /// <param name="vn">Voucher No.</param>
        /// <returns>Boolean</returns>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            // The edit process object is disposed when the block ends, after DoEdit has used it.
            using (LandevelTransEditProcess landevelTransEditProcess = new LandevelTransEditProcess())
            {
                long transId = 0;
                transId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);

                _configData._editTransDetails._EditTransId = transId;
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    // When this edit check fails, loading and the bill steps below are skipped.
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        // The menu item id passed in replaces the screen's own before the edit
                        // loads.
                        FMData.MenuItemId = menuItemId;
                        landevelTransEditProcess.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        // The stored edit category is what CheckTransactionBeforeUpdate reads in
                        // UpdateProcess.
                        _configData._editTransDetails.EditCatogery = landevelTransEditProcess.editPosibilities;
                    }
                    else
                        return false;
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _configData._headerData.AssignKeyValue(FCols.EWaybill.ToString(), true);
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.PartyAccount.ToString());
                    bool IsView = false;
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out IsView);
                    if (IsView)
                    {
                        // The order matters. Row calculations come first, then the value before
                        // round-off, then the final value, so totals reflect the recalculated rows
                        // before the bill is generated.
                        _cyrarelCalHelper.CYRARELCalculationsForAllRows(bfd, _configData._headerData, false, false, true, false, FMData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _cyrarelCalHelper.CalculateBV(_configData);
                        // The series and number are added to the header data that is passed to
                        // bill generation.
                        _configData._headerData.AddMemberToDict(FCols.VoucherSeries.ToString(), FDataTypes.String.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.VoucherNo.ToString(), FDataTypes.Int.ToString(), vn);

                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "PurRet", "OTH", _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }
        #endregion


        /// <summary>
        /// The EWaybill flag picks the bill path. Otherwise the plain path prints after a
        /// successful save and id check, then clears. Returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(Enums.FCols.EWaybill.ToString()))
            {
                PrintTransactionProcessForEWB(voucherMethod);
            }
            else
            {

                if (SaveProcess(voucherMethod))
                {
                    if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, this._viewModel.voucherNo))
                    {
                        LandevelTransPrintProcess fsPrint = new LandevelTransPrintProcess();
                        fsPrint.PrintTransactionProcess(this.FMData, _configData, 1);
                        TransClearProcess();
                    }

                }
            }
            return true;
        }



        /// <summary>
        /// Returns 0 regardless of the outcome. The screen is refreshed only after a successful
        /// update.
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
        /// Requires an edited id above zero, passing validation, a passing edit check for the
        /// stored category, and a reason above zero with non-empty comments.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)

            {
                if (ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    var fTrans = new FTransUpdateHelper();
                    V2UpdateTransWindow updateWindow = fTrans.UpdateTransactionReasonProcess();

                    if (updateWindow.Reason > 0 && !String.IsNullOrEmpty(updateWindow.Comments))
                    {
                        StringBuilder sbTemp = new StringBuilder();


                        // Old stock is reversed and the old stock-ledger rows are removed before
                        // the update query rewrites the transaction. The stock update then runs
                        // for the new rows, all in one text.
                        sbTemp.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        sbTemp.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                        sbTemp.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateWindow));
                        sbTemp.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                        if (string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(sbTemp.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(Enums.MessageType.Alert, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Uses the same update path, then prints and refreshes. Nothing is printed when the update
        /// fails.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess fsPrint = new LandevelTransPrintProcess();
                fsPrint.PrintTransactionProcess(this.FMData, _configData, 1);
                RefreshTransaction();
            }

            return 0;
        }




        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);

            return 0;
        }

        /// <summary>
        /// The cancel helper writes the transaction id found for the header invoice number into
        /// _viewModel._transId. Only an id above zero reaches the cancel mechanism, which gets the
        /// stock reversal query, reason and details.
        /// </summary>
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] BaseMetaData = null;

            FTransCancelHelper transCancelHelper = new FTransCancelHelper();
            var cancel = transCancelHelper.CancelTransactionProcess(_configData._headerData.GetStringTValue(Enums.FCols.InvoiceNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                string cyrarelCurrentstockQuery = _rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return transCancelHelper.CancelMechanism(this, BaseMetaData, _configData, _viewModel._transId, cancel.VoucherSeries, cancel.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.InvoiceNo.ToString()).ToString(), screenFunctionalityList, cyrarelCurrentstockQuery, cancel.Reason, cancel.Details, showWindow);
            }

            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);

            return 0;
        }


        /// <summary>
        /// Unlike receipts, there is no barcode check on the whole transaction. Any id above zero
        /// goes to the delete mechanism with its stock reversal query.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {

            string[] BaseMetaData = null;

            FTransDeleteHelper transDeleteHelper = new FTransDeleteHelper();

            var delete = transDeleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.InvoiceNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                var cyrarelCurrentstockQuery = _rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return transDeleteHelper.DeleteMechanism(this, BaseMetaData, _configData, _viewModel._transId,
                     FMData, _configData._headerData.GetStringTValue(FCols.InvoiceNo.ToString()).ToString(), screenFunctionalityList,
                     cyrarelCurrentstockQuery, delete, showWindow);
            }
            return 0;
        }


        /// <summary>
        /// A row can be deleted whenever the barcode check for the row, the edited id and the row's
        /// BBinId passes. There is no IsScheme check here.
        /// </summary>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            if (new CYRARELTransHelper().CheckBarcodesExecutedWhileDeleteRow(rowData, _configData._editTransDetails._EditTransId, rowData.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id))
            {
                return true;
            }
            _msgh.MessageBox(Enums.MessageType.Information, "You cannot delete row because barcodes executed.");
            return false;
        }


        /// <summary>
        /// After the base edit loads a transaction with an id above zero, pending ids are filled
        /// into the header and body. No body columns are made read-only here.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
