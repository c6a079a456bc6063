/*
 * Implements a transaction screen where the user marks card or UPI pending rows in body tab B1 as
 * settled. The constructor merges design-defined and configured screen functionality into one
 * list, which is then reused by saving, updating and deleting. Save, print and update each run
 * validation first and then require at least one settled row. Saving adds one T32 insert per
 * settled row after the common transaction query and runs them together in a single save call.
 * Print saves first, and update first asks for a reason. BodyValuesFilling keeps two header
 * pending-balance fields equal to the settled total.
 */
using CalroVio.Enums;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelveLin.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using System.Text;
using FI_TransDesigner.OtherWindows;
using FI_SessionLib;

namespace WelroLor.Transactions
{
    public class CYRARELCardAndUPISettlementUC : CYRARELSalesMasterTransaction
    {
        /// <summary>
        /// The design-defined entries come first and the configured entries are appended after
        /// them; the same list feeds the save query, the update query and delete.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public CYRARELCardAndUPISettlementUC(FusilMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;

            screenFunctionalityList = new CYRARELCardAndUPISettlementDesgin(this).Functionality(this._configData);
            // A null configured list is skipped, so only the design entries are used.
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
        }

        #region base functions

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
            CYRARELTransHelper rh = new CYRARELTransHelper();
            // Runs after the base load so the focus it sets is not overridden by the base load.
            rh.ProductOrAliasFocus(this._configData);
        }

        /// <summary>
        /// Find Validation
        /// </summary>
        /// <returns></returns>
        public override Boolean ValidTransaction()
        {
            // Returns exactly the base result; this screen adds no checks of its own here.
            if (base.ValidTransaction())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Checks a single row: true when its Settled flag is set, otherwise it shows the "select
        /// at least one row" error and returns false.
        /// </summary>
        private bool CardorUPISettlementValidation(FTransDynamicData rowData)
        {
            if (rowData.GetBooleanTValue(CYRARELColNames.Settled.ToString()))
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please select atleast one row.");
                return false;
            }
        }

        /// <summary>
        /// Save Transaction
        /// </summary>
        /// <param name="voucherMethod">Voucher Method</param>
        /// <returns></returns>
        public override int SaveTransaction(int voucherMethod)
        {
            // The screen is cleared only after a successful save; the return value is 1 either
            // way.
            if (SaveProcess(voucherMethod))
            {
                this.TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// Shared by SaveTransaction and PrintTransaction, so printing never happens without a
        /// successful save.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string rowtransactionresult = this.SavingTransaction(voucherMethod);
                // Only an empty string counts as success. Null means SavingTransaction stopped
                // early (the trans id check failed or no row was settled), and null or any
                // non-empty result shows the information message.
                if (rowtransactionresult != null && string.IsNullOrEmpty(rowtransactionresult))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(this._configData, FMData, voucherMethod);
                    return true;
                }
                else
                    _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
            }
            return false;
        }

        /// <summary>
        /// Saving Transaction Processing
        /// </summary>
        /// <param name="voucherMethod">Voucher Method Name Given</param>
        /// <returns></returns>
        public override string SavingTransaction(int voucherMethod)
        {
            // Built before the checks below, but only used if both checks pass.
            string saveQuery = this._viewModel.GetFTransCommonQuery(this._configData, this.FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(this._viewModel._transId))
            {
                if (BodyValidationForSettledRows())
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(saveQuery);
                    // The T32 inserts follow the common query in one batch, so both go through the
                    // same TransactionSaveProcess call with this trans id.
                    sb.AppendLine(PendingBranchQuery());
                    GetDataBaseResultHelper gdbr = new GetDataBaseResultHelper();
                    return gdbr.TransactionSaveProcess(sb.ToString(), this._viewModel._transId, FMData.MenuItemId, voucherMethod);
                }                
            }
            return null;
        }

        /// <summary>
        /// True only when the B1 body has at least one row with Settled set. An empty body returns
        /// false with no message, while rows with none settled show an error first.
        /// </summary>
        private bool BodyValidationForSettledRows()
        {
            var tabs = FTabs.B1.ToString();
            var bfd = this._fdh.GetBFD(tabs, this._configData);
            List<FTransDynamicData> transactionBodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();
            if (transactionBodyDataSource != null && transactionBodyDataSource.Count > 0)
            {
                List<FTransDynamicData> rData = transactionBodyDataSource.Where(x => x.GetBooleanTValue(CYRARELColNames.Settled.ToString())).ToList();
                if (rData.Count > 0)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please select atleast one row.");
                }
            }
            return false;
        }

        /// <summary>
        /// Builds one T32 insert per settled row, each with RNo, TransID and the row's
        /// PendingTransId stored as PendingBranchId, and joins the statements into one string.
        /// </summary>
        private string PendingBranchQuery()
        {
            string _resultData = string.Empty;
            int _slNo = 0;
            try
            {
                var tabs = FTabs.B1.ToString();
                var bfd = this._fdh.GetBFD(tabs, this._configData);
                List<FTransDynamicData> transactionBodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();
                if (transactionBodyDataSource != null && transactionBodyDataSource.Count > 0)
                {
                    for (int i = 0; i < transactionBodyDataSource.Count(); i++)
                    {
                        if (transactionBodyDataSource[i].GetBooleanTValue(CYRARELColNames.Settled.ToString()))
                        {
                            // RNo is preferred; when it reads 0 the row's SNo is used instead. For
                            // example, a row with RNo 0 and SNo 3 is inserted with RNo 3.
                            _slNo = transactionBodyDataSource[i].GetIntTValue(FCols.RNo.ToString());
                            if (_slNo == 0)
                            {
                                _slNo = transactionBodyDataSource[i].GetIntTValue(FCols.SNo.ToString());
                                Dictionary<string, Object> pendingDictionary = new Dictionary<string, Object> { { FCols.RNo.ToString(), _slNo }, { FCols.TransID.ToString(), _viewModel._transId } ,{ "PendingBranchId", transactionBodyDataSource[i].GetStringTValue(CYRARELColNames.PendingTransId.ToString()) } };
                                _resultData = _resultData + new PrepareQueryHelper().PrepareInsertQuery(FTables.T32.ToString(), pendingDictionary);
                            }
                            else
                            {
                                // Builds the same dictionary as the branch above; the two branches
                                // differ only in where _slNo came from.
                                Dictionary<string, Object> pendingDictionary = new Dictionary<string, Object> { { FCols.RNo.ToString(), _slNo }, { FCols.TransID.ToString(), _viewModel._transId }, { "PendingBranchId", transactionBodyDataSource[i].GetStringTValue(CYRARELColNames.PendingTransId.ToString()) } };
                                _resultData = _resultData + new PrepareQueryHelper().PrepareInsertQuery(FTables.T32.ToString(), pendingDictionary);
                            }
                        }
                    }
                }
                return _resultData;
            }
            catch (Exception)
            {
            }
            // Reached only after an exception, which is discarded; whatever inserts were built
            // before it, possibly none, are returned.
            return _resultData;
        }

        #endregion

        #region Printing Process       

        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                // Printing needs both a successful save and this trans id and voucher check; the
                // screen is cleared only when the print runs, and true is returned in every case.
                if (this._viewModel.CheckTransIdBeforePrint(this._viewModel._transId, this._viewModel._voucherSeries, this._viewModel.voucherNo))
                {
                    FusilTransPrintProcess transPrintHelper = new FusilTransPrintProcess();
                    transPrintHelper.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }

        #endregion

        #region Update

        /// <summary>
        /// The screen is refreshed only after a successful update; 0 is returned either way.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                this.RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // Update applies only in edit mode (EditTransId above 0). The order is validation,
            // then the settled-row check, then the reason window.
            if (_configData._editTransDetails._EditTransId > 0 && this.ValidTransaction())
            {
                if (BodyValidationForSettledRows())
                {
                    FTransUpdateHelper rfth = new FTransUpdateHelper();
                    V2UpdateTransWindow w = rfth.UpdateTransactionReasonProcess();
                    // If the reason window returns no reason or empty comments, the update stops
                    // and returns false without any message.
                    if (w.Reason > 0 && !string.IsNullOrEmpty(w.Comments))
                    {
                        FusilTransEditProcess transUpdateHelper = new FusilTransEditProcess();
                        String UpdateQuery = transUpdateHelper.FPrepareUpdateQuery(this._configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, w);
                        GetDataBaseResultHelper gdbr = new GetDataBaseResultHelper();
                        String UpdateResult = gdbr.TransactionUpdateProcess(UpdateQuery, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        // Here a null result also counts as success, unlike the save path, where
                        // null is a failure.
                        if (String.IsNullOrEmpty(UpdateResult))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                            _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                FusilTransPrintProcess transPrintHelper = new FusilTransPrintProcess();
                transPrintHelper.PrintTransactionProcess(FMData, _configData, 1);
                this.RefreshTransaction();
            }
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            // Deletion goes through the inherited process, using the same merged functionality
            // list.
            this.DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        #endregion

        #region Tag values Filling

        /// <summary>
        /// Sums CSPendingBalance over all settled rows and adds the current row's value whatever
        /// its Settled flag. The total is written to both PendingBalance and UPIPendingBalance. For
        /// example, settled rows of 100 and 50 with a current row of 30 give 180.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            List<FTransDynamicData> tdsource = _dexph.GetBodyDataSource(bfd).ToList();

            if (tdsource != null)
            {
                decimal TotalPendingBalance = tdsource.Where(x=>x.GetBooleanTValue(CYRARELColNames.Settled.ToString())).Sum(x => x.GetDecimalTValue(CYRARELColNames.CSPendingBalance.ToString()));
                decimal CurrentRowPending = rowData.GetDecimalTValue(CYRARELColNames.CSPendingBalance.ToString());
                _configData._headerData.AssignKeyValue(CYRARELColNames.PendingBalance.ToString(), TotalPendingBalance + CurrentRowPending);
                _configData._headerData.AssignKeyValue(CYRARELColNames.UPIPendingBalance.ToString(), TotalPendingBalance + CurrentRowPending);
            }
        }
        #endregion        
    }
}
