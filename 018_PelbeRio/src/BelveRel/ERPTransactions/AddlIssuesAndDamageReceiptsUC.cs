/*
 * Runs a voucher entry screen on top of ERPPurchaseMasterTransaction: it validates, saves, prints,
 * updates, cancels, deletes, views and edits a voucher, and adds current-stock queries to every
 * write. The constructor builds the screen functionality list once, and every validator, query
 * builder, cancel call and delete call receives that same list. Save and update each send one SQL
 * batch through GetDataBaseResultHelper and treat an empty or null result as success. Printing
 * happens only after a successful save or update. Editing restores pending links and product
 * properties, then reloads the barcodes recorded against the voucher into the header data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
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
using BelveRel.ERP_Transactions;


namespace BelveRel.ERPTransactions
{
    public class AddlIssuesAndDamageReceiptsUC : ERPPurchaseMasterTransaction
    {
        
        /// <summary>
        /// Holds the rows returned by the design screen, followed by any rows _configData already
        /// carries. It is built once in the constructor and shared by validation, saving, updating,
        /// cancelling and deleting.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        
        public AddlIssuesAndDamageReceiptsUC(LandevelMenuItemData fmData):base(fmData)
        {
            FMData = fmData;

            // Functionality receives _configData, so the base constructor must already have set it
            // up. The design rows come first, and any rows from _configData are appended after
            // them.
            screenFunctionalityList = new AddlIssuesAndDamageReceiptsDesignUC(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null) { screenFunctionalityList.AddRange(_configData.screenFunctionalityList); }

            // Turns off Tab-key focus movement inside the tab control.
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
        /// The checks run left to right and stop at the first one that fails: base checks, then
        /// financial accounts, then inventory postings, then pending set-off postings. A later
        /// validator never runs for a voucher that an earlier one rejected.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {

                return true;
            }
            return false;
        }        

        /// <summary>
        /// Returns 1 whether or not the save succeeded. The form is cleared only on success, so a
        /// failed save leaves the entries on screen.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            // The common query is built before the id check, so the id tested below is whatever
            // _viewModel holds after this call.
            string commonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            // When the id check fails, nothing is sent to the database and null is returned to
            // SaveProcess.
            if (_fdh.CheckTransId(_viewModel._transId))
            {

                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine(commonQuery);
                // The stock update for the same id goes into the same batch, so the voucher rows
                // and their stock change are sent in one save call.
                sbQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));

                return new GetDataBaseResultHelper().TransactionSaveProcess(sbQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);

            }
            return null;
        }

        /// <summary>
        /// Returns true only when validation passes, the save result is null or empty, and
        /// _viewModel._transId is above 0. For example, a null result with a transId of 0 shows the
        /// error message and returns false.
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

        /// <summary>
        /// Saves first, then prints only if both the save and the print check on the saved id,
        /// series and number pass. It returns true in every case, so the caller cannot tell a
        /// failed save from a printed voucher.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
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
 
        /// <summary>
        /// Refreshes the screen only after a successful update, and returns 0 either way.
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
        /// Proceeds only for a loaded voucher (edit id above 0) that passes validation and the
        /// pre-update check. The user must then give a reason above 0 and a non-empty comment.
        /// Otherwise it returns false without showing any message.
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
                    // The batch runs in this order: back out current stock for the stored voucher,
                    // delete its stock ledger rows, apply the edited voucher, then run the
                    // current-stock update for the same id. The whole change goes through one
                    // update call.
                    StringBuilder sb = new StringBuilder();

                    sb.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(_editProcess.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, v2UpdateTransWindow));
                    sb.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                    // An empty or null result from the update helper means success. Any other text
                    // shows the error message and the method returns false.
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

        /// <summary>
        /// Prints only after UpdateProcess succeeds, then refreshes the screen. Returns 0 in all
        /// cases.
        /// </summary>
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
       
        /// <summary>
        /// Passes the shared functionality list to the base cancel logic. The return value is
        /// always 0.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        #endregion
        #region DELETE METHODS

        /// <summary>
        /// The count returned by DeleteTransactionProcess is discarded, and this method always
        /// returns 0.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The parameter has the same name as the field and hides it inside this method.
        /// DeleteTransaction passes the field.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            var _deleteProcess = new FTransDeleteHelper();
            // Left null for this screen, so DeleteMechanism is given no extra tables to clear.
            string[] deleteSeparateTablesList = null;

            // Reads the voucher number from the header. The helper writes the resolved voucher id
            // into _viewModel._transId through the out parameter.
            var v2DeleteTransWindow = _deleteProcess.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            // An id of 0 or less means no voucher was resolved; nothing is deleted and 0 is
            // returned.
            if (_viewModel._transId > 0)
            {
                // The current-stock reversal for this voucher is built here and handed to
                // DeleteMechanism, whose result becomes the return value.
                string currentStockQuery = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);

                return _deleteProcess.DeleteMechanism(this, deleteSeparateTablesList, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.TransNo.ToString()).ToString(), screenFunctionalityList, currentStockQuery, v2DeleteTransWindow, showWindow);
            }
            return 0;
        }

        #endregion
        /// <summary>
        /// Allows a grid row to be deleted only when the helper's barcode check returns true.
        /// Otherwise it tells the user and blocks the delete.
        /// </summary>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            ERPTransHelper _erpTransHelper = new ERPTransHelper();

            if (_erpTransHelper.CheckBarcodesExecutedWhileDeleteRow(rowData))
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Normal, "You cannot delete row because barcodes executed.");
            return false;
        }

        /// <summary>
        /// The purchase row helper works on the row first. The base processing then runs on the
        /// same row, and its result is returned.
        /// </summary>
        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            new ERPModifyHelper().ProcessForPurchaseModifyRowProcess(colsList, rowData, currentCellValue, this, _configData);
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }

        #region VIEW METHODS

        public override void ViewTransaction(bool showWindow)
        {
            base.ViewTransaction(showWindow);
            // Issued and received quantities are filled only when a voucher was actually opened,
            // meaning the view id is above 0.
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                new ProductionHelper().AssingIssuedAndRecQtyInEdit(_configData, FMData);
            }
        }
        #endregion
        #region EDIT TRANSACTION METHODS 

        /// <summary>
        /// After the base logic loads the voucher, and only when the edit id is above 0, this
        /// restores pending ids, loads the header product's properties, and rebuilds the barcode
        /// header values from the database.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);

                // Reads the header product through GetCMDTValue, so the header must already hold a
                // product entry once base.EditTransaction has run.
                _fth.GetProductProperties(_configData._headerData.GetCMDTValue(ProductionColNames.HProductId.ToString()).Id, _configData._headerData._MyDict, _configData._headerData);

                #region 

                // Lists every barcode recorded against the voucher, one row per barcode and row
                // number, with the quantity summed. The edit id is a number concatenated into the
                // SQL text.
                string barCodesQuery = "select  bmst.BarcodeId as BarcodeId, bmst.Barcode as Barcode,bar.RNo as PRNo,bmst.BId as CRNo,SUM(bar.Qty) as Qty\r\n" +
                                        "from FI_Trans_ERPProductBarcodeDetails bar\r\n" +
                                        "join dbo.FBarcodeMst bmst on bar.BId = bmst.BId\r\n" +
                            "Where TransId = " + _configData._editTransDetails._EditTransId.ToString() + " \r\ngroup by bmst.BarcodeId,bmst.Barcode,bar.RNo,bmst.BId";

                DataTable dbResult = new GetDataBaseResultHelper().GetDataTableByQuery(barCodesQuery);


                // When the query returns null or no rows, the barcode header values are left as
                // they are.
                if (dbResult != null && dbResult.Rows.Count > 0)
                {
                    string barcodeToken = string.Empty;
                    // Builds the barcode list and, through the out parameter, the token that is
                    // stored as HBarcodes.
                    List<CommonMstData> barcodesList = new LandevelDesignerHelper().GetBarcodesListByVoucher(dbResult, _configData._editTransDetails._EditTransId, 0, out barcodeToken);
                    _configData._headerData.AssignKeyValue(ERPTransCols.HBarcodes.ToString(), barcodeToken);
                    _configData._headerData.AddMemberToDict(ERPTransCols.HBarcodesList.ToString(), FDataTypes.ListOfObjects.ToString(), barcodesList);

                    // The first barcode's Id and ParentId become HBarcodeId and HBId. With an
                    // empty list, neither entry is added.
                    if (barcodesList.Count > 0)
                    {
                        _configData._headerData.AddMemberToDict(ERPTransCols.HBarcodeId.ToString(), FDataTypes.LongType.ToString(), barcodesList[0].Id);
                        _configData._headerData.AddMemberToDict(ERPTransCols.HBId.ToString(), FDataTypes.LongType.ToString(), barcodesList[0].ParentId);
                    }


                    if (_configData._editTransDetails._EditTransId > 0)
                    {

                        var ERPBarcode = _configData._headerData.GetValue(ERPTransCols.HBarcodesList.ToString());

                        // A new list holding the same items becomes the edit value of the
                        // HBarcodesList entry added above.
                        List<CommonMstData> GridData = new List<CommonMstData>();

                        for (int i = 0; i < barcodesList.Count(); i++)
                        {
                            GridData.Add(barcodesList[i]);
                        }
                        ERPBarcode.TEditValue = GridData;
                    }

                }

                #endregion

                // When the header's transaction id is 0, the barcode token is reset to empty, even
                // if it was filled above.
                if (_configData._headerData.GetLongTValue(FCols.TransanctionId.ToString()).Equals(0))
                {
                    _configData._headerData.AssignKeyValue(ERPTransCols.HBarcodes.ToString(), string.Empty);
                }
            }
        }
        #endregion
    }
}
