/*
 * Runs the finished-good receipt screen on top of CYRARELPurchaseMasterTransaction. The
 * constructor builds the stock-ledger functionality list from CYRARELFinishedGoodReceiptsDesignUC
 * and appends any list already on _configData. That combined list then feeds validation, save,
 * update, cancel and delete. Save and update both validate first and then send one SQL batch
 * through GetDataBaseResultHelper; an empty result counts as success. Printing follows only a
 * successful save or update.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.OtherWindows;
using BelveLin.Helpers;
using ZenviRex;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using TellaDex.Helpers;


namespace WelroLor.Transactions
{
    public class CYRARELFinishedGoodReceiptsUC : CYRARELPurchaseMasterTransaction
    {
        
        /// <summary>
        /// Built once in the constructor and then shared by every validation, save, update, cancel
        /// and delete call in this class.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        
        public CYRARELFinishedGoodReceiptsUC(LandevelMenuItemData fmData):base(fmData)
        {
            // Assigned before the design object is built; that object reads FMData from this
            // instance if it is a FusilBaseTrans.
            FMData = fmData;

            screenFunctionalityList = new CYRARELFinishedGoodReceiptsDesignUC(this).Functionality(_configData);

            // Design entries come first and configured ones follow; a null configured list adds
            // nothing.
            if (_configData.screenFunctionalityList != null) { screenFunctionalityList.AddRange(_configData.screenFunctionalityList); }

            // KeyboardNavigationMode.None on the tab control stops Tab-key focus moving within it.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #region NEW TRANSACTION METHODS

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override int MenuItemId
        {
            get { return base.MenuItemId; }
            set
            {
                base.MenuItemId = value;
            }
        }
        /// <summary>
        /// The four checks are joined by short-circuit &amp;&amp;, so each later check runs only if
        /// all earlier ones passed. Every check after the base one receives
        /// screenFunctionalityList.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {

                return true;
            }
            return false;
        }

        private bool ReceiptsFGQtyValidations()
        {
            if (_configData._headerData.GetDecimalTValue(CYRARELProductionColNames.IssuedQty.ToString()) == 0)
            {
                _msgh.MessageBox(MessageType.Normal, "Issues not done for this Planning in that Section and BOM.");
                return false;
            }
            return true;
        }
        

        /// <summary>
        /// The screen is cleared only when SaveProcess succeeds; the method returns 1 in both
        /// cases.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }
        /// <summary>
        /// The common query is built before the id check. When CheckTransId passes, the batch is
        /// the common query followed by the current-stock statement for the same id, sent as one
        /// save. Otherwise null is returned and nothing is sent.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string commonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {

                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine(commonQuery);
                sbQuery.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));

                return new GetDataBaseResultHelper().TransactionSaveProcess(sbQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);

            }
            return null;
        }

        /// <summary>
        /// Success needs both a null or empty database result and a positive _viewModel._transId. A
        /// failed validation returns false with no message from here, while a failed save shows the
        /// error.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                var dbResult = SavingTransaction(voucherMethod);
                if (string.IsNullOrEmpty(dbResult) && _viewModel._transId > 0)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
            }
            return false;
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs a successful save and a passing check on the saved id, voucher series
            // and number; the screen is cleared only after printing.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                var _TransPrintProcess = new LandevelTransPrintProcess();
                _TransPrintProcess.PrintTransactionProcess(FMData, _configData, (int)PrintWindowTypes.Normal);
                TransClearProcess();
            }
            return true;
        }
        #endregion
        #region UPDATE METHODS
 
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }

            return 0;
        }
        /// <summary>
        /// Three guards come first: an edit id above zero, a passing ValidTransaction and
        /// CheckTransactionBeforeUpdate. The reason window must then return a Reason above zero and
        /// non-empty comments, or nothing is written.
        /// </summary>
        private bool UpdateProcess()
        {
            var _editProcess = new LandevelTransEditProcess();
            var _transUpdate = new FTransUpdateHelper();

            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && _editProcess.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                var v2UpdateTransWindow = _transUpdate.UpdateTransactionReasonProcess();

                if (v2UpdateTransWindow.Reason > 0 && !string.IsNullOrEmpty(v2UpdateTransWindow.Comments))
                {
                    // Batch order: CYRARELUpdateFcurrentStockQueryInDelete, deletion of all
                    // stock-ledger rows, the prepared update query, then
                    // RGFFCurrentStockUpdationQuery. All four use the edited id and go to the
                    // database as one string.
                    StringBuilder sb = new StringBuilder();

                    sb.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(_editProcess.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, v2UpdateTransWindow));
                    sb.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                    // An empty or null result means the update went through; anything else shows
                    // the error message.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                var _TransPrintProcess = new LandevelTransPrintProcess();
                _TransPrintProcess.PrintTransactionProcess(FMData, _configData, (int)PrintWindowTypes.Normal);
                RefreshTransaction();
            }

            return 0;
        }
        #endregion
        #region CANCEL METHODS
       
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        #endregion
        #region DELETE METHODS

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The parameter hides the field of the same name; DeleteTransaction passes the field in.
        /// The delete-window call writes the transaction id into _viewModel._transId. Only when
        /// that id is positive is a current-stock query built, with a new
        /// CYRARELCurrentStockHelper, and DeleteMechanism run and its result returned; otherwise
        /// the method returns 0.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            var _deleteProcess = new FTransDeleteHelper();
            // The product barcode details table is passed to DeleteMechanism as a separately
            // handled table.
            string[] deleteSeparateTablesList = new string[] { CYRARELProductionTables.CYRARELProductBarcodeDetails.ToString() };

            var v2DeleteTransWindow = _deleteProcess.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                string currentStockQuery = new CYRARELHelpers.CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);

                return _deleteProcess.DeleteMechanism(this, deleteSeparateTablesList, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.TransNo.ToString()).ToString(), screenFunctionalityList, currentStockQuery, v2DeleteTransWindow, showWindow);
            }
            return 0;
        }

        #endregion
        /// <summary>
        /// Allows the row delete when the helper's barcode check passes for this row, the edited id
        /// and the header branch id; otherwise it shows a message and blocks the delete.
        /// </summary>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
             
            CYRARELTransHelper _cyrarelHelper = new CYRARELTransHelper();

            if (_cyrarelHelper.CheckBarcodesExecutedWhileDeleteRow(rowData, _configData._editTransDetails._EditTransId, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id))
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Normal, "You cannot delete row because barcodes executed.");
            return false;
        }

        /// <summary>
        /// The purchase modify helper runs on the row first, then the base method's result is
        /// returned.
        /// </summary>
        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            CYRARELModifyHelper _erpModifyHelper = new CYRARELModifyHelper();
            _erpModifyHelper.ProcessForPurchaseModifyRowProcess(colsList, rowData, currentCellValue, this, _configData);
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }

        #region VIEW METHODS

        /// <summary>
        /// Issued and received quantities are refilled only when a positive view id was loaded.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            base.ViewTransaction(showWindow);
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                new CYRARELProductionHelper().AssingIssuedAndRecQtyInEdit(_configData, FMData);
            }
        }
        #endregion
        #region EDIT TRANSACTION METHODS 

        /// <summary>
        /// For a positive edit id, pending ids for header and body are filled before the issued and
        /// received quantities are assigned.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
                new CYRARELProductionHelper().AssingIssuedAndRecQtyInEdit(_configData, FMData);
                
            }

        }

        #endregion

    }
}
