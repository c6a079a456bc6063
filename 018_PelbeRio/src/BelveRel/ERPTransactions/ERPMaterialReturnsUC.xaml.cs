/*
 * Handles a purchase-return voucher screen like the receipts screen, with an e-way bill branch
 * added. When the header's EWayBillGen flag is set, save and print switch to async paths. These
 * validate e-invoice and company data, request the e-way bill through _einHelper, and save the
 * voucher only once that request reports success. ViewTransactionEWB loads an existing voucher by
 * series and number and starts bill generation for it. _eWaybillDict carries the bill details
 * between these steps and is replaced with an empty dictionary after a successful EWB save or
 * print.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Text;
using System.Threading.Tasks;
using FI_TransDesigner.TransData;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using FI_DataLib;
using FI_TransDesigner.OtherWindows;
using CalveRel.Constants;
using BelveRel.ERP_Transactions;
using BelveLin.Helpers;

namespace BelveRel.ERPTransactions
{
    public class ERPMaterialReturnsUC : ERPPurchaseMasterTransaction
    {
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// Checks the header's e-invoice requirements before an e-way bill save.
        /// </summary>
        private TransReqValsHelper eInvValHelp = new TransReqValsHelper();
        public ERPMaterialReturnsUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // Design rules from ERPMRTDesignUC come first, then any configured entries; this list
            // is passed to every validation, save, update, cancel and delete call.
            screenFunctionalityList = new ERPMRTDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override int MenuItemId
        {
            get { return base.MenuItemId; }
            set { base.MenuItemId = value; }
        }

        #region Save


        /// <summary>
        /// All four checks must pass in order: base, financial accounts, inventory postings,
        /// pending set-off postings.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                    if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                        if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                            return true;
            }
            return false;
        }

        /// <summary>
        /// With EWayBillGen set, the async save is started but not awaited. So 1 is returned before
        /// the bill request or save finishes, and clearing happens later when the task completes.
        /// Otherwise SaveProcess runs and the screen is cleared on success.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.EWayBillGen.ToString()))
            {
                SaveTransactionProcessForEWB(voucherMethod);
            }
            else if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// Common voucher query plus the current-stock update for the id, saved only when
        /// CheckTransId accepts the id; null means nothing was saved.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder Q = new StringBuilder();
                Q.AppendLine(query);
                Q.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));          
                return new GetDataBaseResultHelper().TransactionSaveProcess(Q.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// A null or empty save result passes IsNullOrEmpty alike, so a positive _transId decides
        /// success; otherwise a warning is shown.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (String.IsNullOrEmpty(SavingTransaction(voucherMethod)) && _viewModel._transId > 0)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                    _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
            }
            return false;
        }

        /// <summary>
        /// Convert.ToInt32 maps the bool to 1 or 0, so result &gt; 0 means SaveMechanismForEWB
        /// succeeded. Only then is the screen cleared and _eWaybillDict replaced, so the next
        /// voucher starts without the previous bill details.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            int result = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (result > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }

        /// <summary>
        /// Each gate ends the save with false: transaction validation, e-invoice validation using
        /// the header's IRNGen and EWayBillGen flags, and the company check, which also supplies
        /// compdata. The query is built before the bill request but run only after IsEWBGenerated
        /// returns true for the B1 grid, so a failed bill request leaves the voucher unsaved. There
        /// is no CheckTransId step here, and an empty save result alone counts as success.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                bool EInvoiceValidation = eInvValHelp.ValidationForEInvoice(_configData._headerData, _configData._headerData.GetBooleanTValue(FCols.IRNGen.ToString()), _configData._headerData.GetBooleanTValue(FCols.EWayBillGen.ToString()));
                if (EInvoiceValidation)
                {
                    CompanyData compdata = new CompanyData();
                    bool CompanyDetailsValidationForEInvoice = _einHelper.CheckEInvoiceValidation(_configData._headerData,out compdata);
                    if(CompanyDetailsValidationForEInvoice)
                    {
                        string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                        StringBuilder Q = new StringBuilder();
                        Q.AppendLine(query);
                        Q.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
                        BFD fbfd = new FI_TransDesigner.Helpers.LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                        if (await _einHelper.IsEWBGenerated(_configData._headerData, fbfd, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, compdata, "PurRet", "OTH"))
                        {
                            string result = new GetDataBaseResultHelper().TransactionSaveProcess(Q.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                            if (String.IsNullOrEmpty(result))
                            {
                                _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                                return true;
                            }
                            else
                                _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same gates as the EWB save. It prints only when the saved series and number
        /// pass CheckTransIdBeforePrint, then clears the screen and the bill dictionary.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool result = false;
            if (await SaveMechanismForEWB(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                    printProcess.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, object>();
                }
            }
            return result;
        }
        /// <summary>
        /// Finds the transaction id for series vs and number vn under menuItemId and stores it as
        /// the edit id; when none is found (0), nothing more happens. The edit process object is
        /// disposed when the using block ends. Returns false on every path, including after bill
        /// generation has been started.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (LandevelTransEditProcess fEditProcess = new LandevelTransEditProcess())
            {
                long EditTransId = 0;
                EditTransId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = EditTransId;
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    // If edit validation fails, the voucher is not loaded and nothing further is
                    // done.
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        FMData.MenuItemId = menuItemId;
                        fEditProcess.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = fEditProcess.editPosibilities;
                    }
                    else
                        return false;
                    // Prepares the loaded voucher for an e-way bill: the flag is forced on,
                    // default bill values are filled using the transaction date, and the details
                    // step reports through IRNForecastGenOk whether to go on.
                    BFD BillItemDetailsTFD = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _configData._headerData.AssignKeyValue(FCols.EWayBillGen.ToString(), true);
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.TransDate.ToString());
                    bool IRNForecastGenOk = false;
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out IRNForecastGenOk);
                    // Before generation, all rows, the bill value before round-off and the final
                    // bill value are recalculated. The source series and number are added to the
                    // header as VoucherRefSeries and VoucherRefNo.
                    if (IRNForecastGenOk)
                    {
                        _erpCalHelper.ERPCalculationsForAllRows(BillItemDetailsTFD, _configData._headerData, false, false, true, false);
                        _erpCalHelper.CalculateBVBfrRoundoff(BillItemDetailsTFD, _configData);
                        _erpCalHelper.CalculateBV(_configData);                     
                        _configData._headerData.AddMemberToDict(FCols.VoucherRefSeries.ToString(), FDataTypes.string_type.ToString(),vs);
                        _configData._headerData.AddMemberToDict(FCols.VoucherRefNo.ToString(),FDataTypes.int_type.ToString(), vn);
                        // Started without being awaited, so the method returns before generation
                        // completes.
                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "PurRet", "OTH", _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// With EWayBillGen set, the async print path is started without being awaited and true is
        /// returned at once. Otherwise it saves, checks the saved series and number, prints and
        /// clears, and also returns true.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.EWayBillGen.ToString()))
            {
                PrintTransactionProcessForEWB(voucherMethod);
                return true;
            }

            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                    printProcess.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Runs only on a screen loaded for editing (edit id above 0) that validates, and only when
        /// the user gives a reason above zero with non-empty comments. The batch order, all for the
        /// edited id and run as one string: delete-side current-stock query, stock-ledger row
        /// removal, voucher update, current-stock update.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                LandevelTransEditProcess eProcess = new LandevelTransEditProcess();
                if (eProcess.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    FTransUpdateHelper fUpdateHelper = new FTransUpdateHelper();
                    V2UpdateTransWindow reason = fUpdateHelper.UpdateTransactionReasonProcess();
                    if (reason.Reason > 0 && !String.IsNullOrEmpty(reason.Comments))
                    {
                        StringBuilder query = new StringBuilder();
                        query.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        query.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                        query.AppendLine(eProcess.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, reason));
                        query.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                        if (String.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                            _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after a successful update, then refreshes; returns 0 either way.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        #region Cancel

        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        #endregion

        #region Delete

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The helper resolves the header's TransId into _viewModel._transId and collects the
        /// reason. No barcode check runs before deleting here. The current-stock delete query is
        /// still passed to DeleteMechanism as the extra query.
        /// </summary>
        public override int DeleteTransactionProcess(List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] attachTables = new string[] { ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString() };
            FTransDeleteHelper fDelHelp = new FTransDeleteHelper();
            V2DeleteTransWindow reason = fDelHelp.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransId.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                string fOtherQuery = string.Empty; 
                fOtherQuery = new BelveRel.ERPTransactions.ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);

                return fDelHelp.DeleteMechanism(this, attachTables, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.TransId.ToString()).ToString(), screenFunctionalityList, fOtherQuery, reason, showWindow);
            }
            return 0;
        }
        #endregion

        #region Row Process

        /// <summary>
        /// Row deletion is allowed only when CheckBarcodesExecutedWhileDeleteRow returns true.
        /// </summary>
        public override bool RowDeleteValidations(FI_TransDesigner.TransData.FTransDynamicData rowData)
        {
            if (new ERPTransHelper().CheckBarcodesExecutedWhileDeleteRow(rowData))
            {
                return true;
            }
            _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "You cannot delete row because barcodes executed.");
            return false;
        }

        public override FI_TransDesigner.TransData.FTransDynamicData ModifyRowProcess(List<CalveRel.Constants.TransColumnPropertiesData> colsList, FI_TransDesigner.TransData.FTransDynamicData rowData, string currentCellValue)
        {
            // Uses the sales modify helper, with null as its last argument, before the base row
            // processing.
            new ERPModifyHelper().ProcessForSalesModifyRow(colsList, rowData, currentCellValue, this, _configData,null);
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }
        #endregion

        #region Edit
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Runs only when a voucher is loaded for editing; pending ids are filled after the
            // base edit loads it.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion
    }
}
