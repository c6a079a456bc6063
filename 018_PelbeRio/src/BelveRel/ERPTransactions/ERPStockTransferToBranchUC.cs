/*
 * Records a stock transfer from one branch to another as a voucher. It checks the transfer, then
 * saves, prints, updates or deletes it with database batches that also bring current stock up to
 * date. The header flag IsIRNViewEWB picks between two paths for save and print. The plain path
 * validates and saves directly. The e-way bill path first needs e-invoice validation and a
 * generated e-way bill, and it shares the _eWaybillDict state that ViewTransactionEWB fills when a
 * saved voucher is opened. The screen functionality list built in the constructor is reused by
 * validation, query building, cancel, delete and edit.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using BelveLin;
using BelveLin.Helpers;
using FI_DataLib;
using CalroVio.Enums;
using BelveRel.ERP_Transactions;
using TellaDex.Helpers;
using CalveRel;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Purchase-master form specialised for branch transfers; it overrides the save, print, update,
    /// cancel, delete and edit entry points and keeps the inherited load and menu id behaviour.
    /// </summary>
    public class ERPStockTransferToBranchUC : ERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Merged functionality list, built once in the constructor and passed to every validation,
        /// query, cancel, delete and pending-id call below.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public ERPStockTransferToBranchUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
         
            // The list starts with the design functionality for this form and then takes the
            // config's own list, if there is one; a null config list is skipped rather than added.
            screenFunctionalityList = new ERPSTTBDesignUC(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // WPF's None mode stops Tab from moving focus among the elements inside the tab
            // control.
            System.Windows.Input.KeyboardNavigation.SetTabNavigation(_configData.tabControl, System.Windows.Input.KeyboardNavigationMode.None);
        }
        public override void BaseTransaction_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override int MenuItemId
        {
            get
            {
                return base.MenuItemId;
            }
            set
            {
                base.MenuItemId = value;
            }
        }
        /// <summary>
        /// The checks run in a fixed order: base rules, then branch and barcode values, then
        /// financial accounts, inventory postings and pending set-offs. The first failure stops the
        /// chain and returns false.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (ValidTransactionValues() == true)
                    if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) == true)
                        if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) == true)
                            if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) == true)
                                return true;
            }
            return false;
        }
        /// <summary>
        /// The branch check runs before the barcode check, so a same-branch transfer is reported
        /// without looking at barcodes; each failure shows one information message and returns
        /// false.
        /// </summary>
        public bool ValidTransactionValues()
        {
            if (ToBranchValidation())
            {
                // The header's serial id is what the barcode check compares quantities and
                // barcodes against.
                long serialData = _configData._headerData.GetCMDTValue(FCols.SerialId.ToString()).Id;
                if(new ERPTransHelper().BarcodeValidationProcess(_configData, serialData))
                    return true;
                else
                    _msgh.MessageBox(MessageType.Information, "Mismatch of Qty and Barcodes.");
            }
            else
                _msgh.MessageBox(MessageType.Information, "Branch and ToBranch should not be same.");

            return false;
        }
        bool ToBranchValidation()
        {
            // Only the ids are compared: branch 3 with to-branch 3 gives false and the "should not
            // be same" message, while branch 3 with to-branch 5 passes.
            if (_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id != _configData._headerData.GetCMDTValue(FCols.ToBranchId.ToString()).Id)
                return true;
            else
                return false;
        }
        /// <summary>
        /// The e-way bill path is started without awaiting, so this method returns 1 before that
        /// save finishes, and it returns 1 on the plain path even when the save fails.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.IsIRNViewEWB.ToString()))
            {
                SaveTransactionProcessForEWB(voucherMethod);
            }
            else
                if (SaveProcess(voucherMethod))  TransClearProcess();
            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            // The common voucher query is built before the transaction id check, and the
            // current-stock update is appended to it so both go to the database in one batch.
            string queryStr = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId) == true)
            {
                StringBuilder stb = new StringBuilder();
                stb.AppendLine(queryStr);
                stb.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));

                // An empty or null string back from TransactionSaveProcess means the save
                // succeeded; any text is an error.
                return (new GetDataBaseResultHelper()).TransactionSaveProcess(stb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }

            // A non-empty return counts as failure in SaveProcess, so a failed id check surfaces
            // there as the generic warning.
            return "Transaction id check failed.";
        }
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction() == true)
            {
                // A null or empty message from SavingTransaction means success.
                if(string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    // Runs only after a successful save; on failure the form is left as it is so
                    // the user can correct values.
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
        /// The bool from SaveMechanismForEWB converts to 1 or 0, so the form is cleared only after
        /// a successful save.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            int result = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (result > 0)
            {
                TransClearProcess();
                // A new empty dictionary makes sure the next voucher starts without the previous
                // e-way bill values.
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }

        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction() == true)
            {
                CompanyData cmpData = new CompanyData();
                // cmpData is replaced by the out value from the e-invoice check and is then handed
                // to the e-way bill generation.
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out cmpData))
                {
                    string queryStr = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    var bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                    // The voucher is written only if the e-way bill is reported as generated;
                    // otherwise this returns false with no message of its own.
                    if (await _einHelper.IsEWBGenerated(_configData._headerData, bfd, _viewModel._transId,
                        _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, cmpData, "PurRet", "INV"))
                    {
                        StringBuilder stb = new StringBuilder();
                        stb.AppendLine(queryStr);

                        // Current stock is brought up to date in the same batch as the voucher query,
                        // as in the path in SavingTransaction.
                        stb.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
                        if (string.IsNullOrEmpty((new GetDataBaseResultHelper()).TransactionSaveProcess(stb.ToString(), _viewModel._transId,
                            FMData.MenuItemId, voucherMethod)))
                        {
                            // Authorization status is set only for menus with postings
                            // (WithoutPostings equal to 0), using the bill value before round-off.
                            if(FMData.WithoutPostings==0)
                            {
                                decimal bvbfrac = _configData._headerData.GetDecimalTValue(FCols.BillValueBeforeRoundOff.ToString());
                                new FI_TransDesigner.Helpers.TransAuthHelper().SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, bvbfrac);
                            }
                           
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool result = false;
            // Printing and clearing need both a successful e-way bill save and a passing
            // transaction id check.
            if (await SaveMechanismForEWB(voucherMethod))
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo) == true)
                {
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, object>();
                }
            return result;
        }
        /// <summary>
        /// Finds the stored voucher by series and number; when no id greater than zero is found,
        /// nothing is loaded and no e-way bill step runs.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (LandevelTransEditProcess fteditspc = new LandevelTransEditProcess())
            {
                long transId = 0;
                transId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = transId;

                if (_configData._editTransDetails._EditTransId > 0)
                {
                    // The voucher is loaded into the form only when it passes edit validation, and
                    // the e-way bill steps below run only then.
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId) == true)
                    {
                        FMData.MenuItemId = menuItemId;
                        fteditspc.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = fteditspc.editPosibilities;
                    }
                    else
                        return false;
                    // Setting IsIRNViewEWB here makes later SaveTransaction and PrintTransaction
                    // calls take the e-way bill path.
                    BFD mainBFD = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _configData._headerData.AssignKeyValue(FCols.IsIRNViewEWB.ToString(), true);
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.ToBranchId.ToString());

                    bool resultForRetailInvoice = false;
                    // The dictionary is filled first with defaults keyed on the to-branch and then
                    // passed through the details-button step, which also reports whether
                    // generation should continue.
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData,
                        _configData._editTransDetails._EditTransId, out resultForRetailInvoice);
                    if (resultForRetailInvoice)
                    {
                        // Row values, the bill value before round-off, and then the bill value and
                        // balance are recalculated in that order, so the totals are current before
                        // generation.
                        _erpCalHelper.ERPCalculationsForAllRows(mainBFD, _configData._headerData, false, true, false, false);
                        _erpCalHelper.CalculateBVBfrRoundoff(mainBFD, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, null);

                        _configData._headerData.AddMemberToDict(FCols.TransWindowVoucherSeries.ToString(), FDataTypes.S.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.TransWindowVoucherNo.ToString(), FDataTypes.Ik.ToString(), vn);
                        // Generation is started and its task is discarded, so this method does not
                        // wait for the result.
                        _ = _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "Oth", "OTH", _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }
        public override  bool PrintTransaction(int voucherMethod)
        {
            // Same flag as in SaveTransaction: a voucher opened through ViewTransactionEWB prints
            // through the e-way bill path.
            if (_configData._headerData.GetBooleanTValue(FCols.IsIRNViewEWB.ToString()))
            {
                PrintTransactionProcessForEWB(voucherMethod);
            }
            else
            {
                if (SaveProcess(voucherMethod) == true)
                    if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo) == true)
                    {
                        new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                        TransClearProcess();
                    }
            }
            return true;
        }
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
                RefreshTransaction();
            return 0;
        }
        /// <summary>
        /// An update goes ahead only when a voucher is in edit (id above zero), it validates, it
        /// passes the pre-update check, and the user gives a reason above zero with non-empty
        /// comments.
        /// </summary>
        bool UpdateProcess()
        {
            string ErrMsg = "";
          
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() == true)
            {
                if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery) == true)
                {
                    V2UpdateTransWindow UpdateTransParameters = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                    if (UpdateTransParameters.Reason > 0 && !string.IsNullOrEmpty(UpdateTransParameters.Comments))
                    {
                        StringBuilder stb = new StringBuilder();
                        // The batch runs in this order: the delete-time stock query and stock
                        // ledger row removal for the edited id, then the update query, then the
                        // same current-stock update used on save. It is sent as one text to
                        // TransactionUpdateProcess.
                        stb.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        stb.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                        stb.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, UpdateTransParameters));
                        stb.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));                      

                        // As with saving, an empty message means success.
                        ErrMsg = (new GetDataBaseResultHelper()).TransactionUpdateProcess(stb.ToString(), _configData._editTransDetails._EditTransId,FMData.MenuItemId);

                        if(string.IsNullOrEmpty(ErrMsg))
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
        /// Printing follows only a successful update, and the form is refreshed afterwards.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if(UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Cancellation uses the merged list built in the constructor.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            // Deletion and cancellation both use the merged list built in the constructor.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // FBranchStockJournal is the only table named for deletion here.
            string[] delTables = { FTables.FBranchStockJournal.ToString() };

            FTransDeleteHelper ftd = new FTransDeleteHelper();

            // The helper may show the delete window, and it writes the chosen voucher's id into
            // _viewModel._transId through the out parameter.
            V2DeleteTransWindow deleteTransParameters = ftd.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherSeriesName.ToString()).ToString(), FMData,out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                // The stock query built for this id is handed to DeleteMechanism together with the
                // table list, so stock and rows are handled in one delete call.
                string strUpdateFceUrrentStock = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);

               return ftd.DeleteMechanism(this, delTables, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherSeriesName.ToString()).ToString(), screenFunctionalityList, strUpdateFceUrrentStock, deleteTransParameters, showWindow);
               
            }
            // Returns 0 when no voucher id above zero was selected.
            return 0;
        }
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            if (_configData._editTransDetails._EditTransId > 0)
            {
                // Pending ids are filled only after the base edit has loaded a voucher with an id
                // above zero.
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
