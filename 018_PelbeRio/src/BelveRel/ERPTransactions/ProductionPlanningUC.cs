/*
 * Drives the production planning entry screen on top of the purchase transaction base. The
 * constructor joins this screen's functionality list from ProductionPlanningDesignUC with any list
 * from configuration. Validation, save, update and delete all receive that list. Save and update
 * each pass validation first, then send one combined SQL batch: the transaction query plus
 * current-stock queries for the same transaction id. Printing runs only after a successful save or
 * update. The finished-goods header combo is filled from the master tables the first time it loads
 * empty.
 */
using BelveRel.ERP_Transactions;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Input;
using BelveLin.Helpers;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Production Planning - Planning
    /// This is purchase Transaction so inheriting ERPPurchaseMasterTransaction
    /// </summary>
    public class ProductionPlanningUC : ERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Filled once in the constructor and then passed to every validation, save, update, delete
        /// and pending-id helper.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList = new List<ScreenLevelFunctionalityData>();

        /// <summary>
        /// constructor calling 
        /// functionality getting 
        /// setting keyboard tabnavigation mode
        /// </summary>
        public ProductionPlanningUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // The design's own functionality comes first and configured entries are appended after
            // it. A null configured list is skipped.
            screenFunctionalityList = new ProductionPlanningDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            // Tab navigation on the configured tab control is switched off entirely.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        /// <summary>
        /// Base transaction loading
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        /// <summary>
        /// If from configuration need to show Transaction so this property setting
        /// To Set Transaction Based on MenuItemID
        /// </summary>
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
        /// Transaction Valid Conditions
        /// </summary>
        public override bool ValidTransaction()
        {
            // The checks short-circuit in this order: base, financial accounts, inventory
            // postings, pending setoff. The first one that fails stops the rest.
            if (base.ValidTransaction()
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                 && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Save Transaction 
        /// clears the transaction after a successful save
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            // The screen is cleared only after a successful save. The method returns 1 whether the
            // save succeeded or not.
            if (SaveProcess(voucherMethod))
                base.TransClearProcess();
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The common query is built first, and only then is _viewModel._transId checked. The
            // current-stock query for that id is appended so that both go to
            // TransactionSaveProcess in one batch.
            string saveQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder finalSaveQuery = new StringBuilder();
                finalSaveQuery.AppendLine(saveQuery);
                finalSaveQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));

                string errMsg = new GetDataBaseResultHelper().TransactionSaveProcess(finalSaveQuery.ToString(),
                        _viewModel._transId, FMData.MenuItemId, voucherMethod);

                return errMsg;
            }
            // Null means no error to SaveProcess, but SaveProcess still needs _transId above zero,
            // so this path fails there.
            return null;
        }

        private bool SaveProcess(int voucherMethod)
        {

            if (ValidTransaction())
            {
                // Success needs two things: no error text, and a transaction id above zero. Either
                // failing leads to the critical message below.
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)) && _viewModel._transId > 0)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    // Shown both for a database error and for a missing transaction id. A failed
                    // validation returns false without reaching this message.
                    _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Save and Print Transaction
        /// save and Transaction clear is true then only print transaction other wise need to check
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                // Printing needs both a saved transaction and a passing CheckTransIdBeforePrint.
                // If either fails, the screen is not cleared. The method returns true in every
                // case.
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    FusilTransPrintProcess ftPrintProcess = new FusilTransPrintProcess();
                    ftPrintProcess.PrintTransactionProcess(FMData, _configData, report_print: 1);

                    TransClearProcess();
                }
            }
            return true;
        }
        /// <summary>
        /// Edit Transaction
        /// before edit transaction need to check to whether transaction can edit
        /// </summary>
        public override int UpdateTransaction()
        {
            // The screen is refreshed only when the update succeeded. The method always returns 0.
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {

            // The edit id must be above zero and validation must pass, or nothing happens and
            // false is returned.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                FusilTransEditProcess editProcess = new FusilTransEditProcess();
                bool check = editProcess.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery);

                if (check)
                {
                    FTransUpdateHelper updateHelper = new FTransUpdateHelper();
                    V2UpdateTransWindow updateWindow = updateHelper.UpdateTransactionReasonProcess();

                    // The update goes ahead only if the reason window gives a reason id above zero
                    // and non-empty comments. Otherwise the method returns false without a
                    // message.
                    if (updateWindow.Reason > 0 && !string.IsNullOrEmpty(updateWindow.Comments))
                    {

                        StringBuilder updateQuery = new StringBuilder();
                        // The batch runs in this order: reverse the current-stock effect of the
                        // edited transaction, delete its stock-ledger rows, run the prepared
                        // update, then recompute current stock for the same id. Changing the order
                        // would apply the stock queries to the wrong version of the rows.
                        updateQuery.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        updateQuery.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));

                        updateQuery.AppendLine(editProcess.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateWindow));
                        updateQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                        string errMsg = new GetDataBaseResultHelper().TransactionUpdateProcess(updateQuery.ToString(), _configData._editTransDetails._EditTransId,
                       FMData.MenuItemId);
                        if (string.IsNullOrEmpty(errMsg))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;

                        }
                        else
                        {
                            // Shown only when the database returns error text. Earlier failures
                            // end silently.
                            _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Edit and Print Transaction
        /// After Edit print should come
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                FusilTransPrintProcess ftPrintProcess = new FusilTransPrintProcess();
                // Printing runs only after UpdateProcess succeeds and before the refresh, so it
                // uses the edited configuration data.
                ftPrintProcess.PrintTransactionProcess(FMData, _configData, report_print: 1);
                base.RefreshTransaction();
            }
            return 0;
        }


        /// <summary>
        /// Transaction Delete for Entry and Edit Mode
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            // Hands over to the base cancel process along with this screen's functionality list.
            // The method always returns 0.
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            // Whatever DeleteTransactionProcess returns is dropped, and 0 is returned.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Transaction Delete Process
        /// Delete transaction process
        /// current stock updation
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // No extra table list is passed to DeleteMechanism here.
            string[] deleteTables = null;

            FTransDeleteHelper deleteHelper = new FTransDeleteHelper();
            // The delete window takes the header's voucher number and writes the transaction id
            // into _viewModel._transId through its out parameter.
            V2DeleteTransWindow deleteWindow = deleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                // The current-stock reversal query for the transaction is passed to
                // DeleteMechanism as its extra query.
                string req2MoreQuery = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return
                    deleteHelper.DeleteMechanism(this, deleteTables, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(),
                    screenFunctionalityList, req2MoreQuery, deleteWindow, showWindow);
            }
            // Reached when the window gives no transaction id above zero. Nothing is deleted.
            return 0;
        }
        /// <summary>
        /// Row Deletion Process
        /// row cannot be deleted when its barcodes are executed
        /// </summary>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            ERPTransHelper erpTHelper = new ERPTransHelper();
            // A true result from the helper allows the row to be deleted. Otherwise the user is
            // told and false is returned.
            if (erpTHelper.CheckBarcodesExecutedWhileDeleteRow(rowData))
                return true;
            else
                _msgh.MessageBox(MessageType.Narmal, "You cannot delete row because barcodes executed.");
            return false;
        }

        /// <summary>
        /// While Change Qty or Rate or else
        /// purchase row modify processing
        /// </summary>
        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            // The purchase modify helper changes rowData before the base process runs, so the base
            // sees the updated values.
            new ERPModifyHelper().ProcessForPurchaseModifyRowProcess(colsList, rowData, currentCellValue, this, _configData);
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }
        /// <summary>
        /// Edit transaction
        /// fills pending ids for header and body of the editing transaction
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            // The base edit runs first. Pending ids are filled only when it leaves an edit
            // transaction id above zero.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }



        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Only header columns, whose Address starts with H, are checked, and among them
                // only FinishedGoodId. The base combo process runs for every column.
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == ProductionColNames.FinishedGoodId.ToString())
                    {
                        FinishedGoodsProductsLoadingProcess(sender);
                    }

                }
            }

            return base.ComboBoxLoadedProcess(sender, columnData, rowData);

        }

        private void FinishedGoodsProductsLoadingProcess(object sender)
        {
            // The query runs only while the lookup list is empty. If the query returns no rows,
            // the list stays empty and the next load queries again.
            if (_dexph.GetHeaderLookupComboList(_configData._headerData, ProductionColNames.FinishedGoodId.ToString()).Count == 0)
            {
                List<CommonMstData> infoLst = new List<CommonMstData>();

                string query = string.Empty;
                // Both queries return the same columns. With aliases on, the left join and ISNULL
                // keep products that have no unique code and give them an empty Alias. With
                // aliases off, Alias is always an empty string.
                if (LoginUserOptions.EnableProductAlias)
                {
                    // The products are limited to the press-part and standard-part product classes
                    // and to active rows, ordered by name.
                    query = "select a.MstId as MstId, a.Name as Name, a.Code as Code, a.Description as Description,\r\n" +
                        "a.TypeId as TypeId,ISNULL(c.Code,'') as Alias\r\n" +
                        "from dbo.Mst a\r\njoin dbo.MstBaseUnit  b on a.MstId = b.MstId\r\nleft join dbo.UniqueMstCode c on b.MstId = c.MstId\r\nwhere b.ProductClassId IN(" + ((Int64)MstIdsEnum.MstId_ProductClassId_PressPart).ToString() + "," + ((Int64)MstIdsEnum.MstId_ProductClassId_StandardPart).ToString() + ")\r\nand a.TypeId = 1119 and a.GroupId = 0 and a.Inactive = 0 order by a.Name";
                }
                else
                {
                    query = "select a.MstId as MstId, a.Name as Name, a.Code as Code, a.Description as Description,\r\n" +
                       "a.TypeId as TypeId,'' as Alias\r\n" +
                       "from dbo.Mst a\r\njoin dbo.MstBaseUnit  b on a.MstId = b.MstId\r\nwhere b.ProductClassId IN(" + ((Int64)MstIdsEnum.MstId_ProductClassId_PressPart).ToString() + "," + ((Int64)MstIdsEnum.MstId_ProductClassId_StandardPart).ToString() + ")\r\nand a.TypeId = 1119 and a.GroupId = 0 and a.Inactive = 0 order by a.Name";
                }

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var mstData = new CommonMstData();
                        mstData.Name = dt.Rows[i]["Name"].ToString();
                        mstData.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                        mstData.TypeId = Convert.ToInt32(dt.Rows[i]["TypeId"]);
                        mstData.Code = dt.Rows[i]["Code"].ToString();
                        mstData.Description = dt.Rows[i]["Description"].ToString();
                        mstData.Alias = dt.Rows[i]["Alias"].ToString();
                        infoLst.Add(mstData);
                    }
                    // The list goes into the combo only when at least one row was read.
                    _dexph.AssignListToHeaderLookupCombo(_configData._headerData, ProductionColNames.FinishedGoodId.ToString(), infoLst);
                }
            }
        }

    }
}
