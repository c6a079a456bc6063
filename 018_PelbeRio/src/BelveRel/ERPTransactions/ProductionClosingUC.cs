/*
 * Runs a production-closing transaction screen on top of the purchase-master base. The constructor
 * merges screen functionality from the design class with the entries in _configData, and that
 * merged list feeds validation, query building, update, cancel and delete. Saving and printing
 * both go through SaveProcess, which validates, builds one script with the transaction query
 * followed by a current-stock update, and executes it. Updating reverses the stock effect and
 * ledger rows of the edited transaction, applies the update, then recomputes stock, all in one
 * script. The finished-good header combo is filled from the database the first time it loads with
 * an empty list.
 */
using BelveLin.Helpers;
using System.Linq;
using CalroVio.Enums;
using BelveRel.ERP_Transactions;
using TellaDex.Helpers;
using ZenviRex.Helpers;
using CalveRel.Constants;
using GarbeVik.Reports;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BelveRel.ERPTransactions
{
    public class ProductionClosingUC : ERPPurchaseMasterTransaction
    {
        #region GlobalData

        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        #endregion

        #region Constructors

        public ProductionClosingUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // Design-class entries come first, and any entries already in _configData are appended
            // after them.
            this.screenFunctionalityList = new ProductionClosingDesingUC(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Mode None stops keyboard focus navigation within the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #endregion

        #region Methods

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
            
        }

        public override int MenuItemId { get => base.MenuItemId; set => base.MenuItemId = value; }

        /// <summary>
        /// The checks short-circuit in order: base, financial accounts, inventory postings, pending
        /// setoff postings. The first failure skips the rest and returns false.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    return true;
                }
            }
            return false;
        }

      
     /// <summary>
     /// Returns 1 whether or not the save succeeded; the form is cleared only when SaveProcess
     /// returns true.
     /// </summary>
     public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                this.TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// Returns null without executing anything when CheckTransId rejects the id. Otherwise the
        /// common query and the stock update run as one script, so stock follows the saved rows.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            StringBuilder _queryBuilder = new StringBuilder();

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                _queryBuilder.AppendLine(query);
                _queryBuilder.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(_queryBuilder.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// Success needs an empty or null result and a positive _transId. A null from the
        /// rejected-id branch still counts as success if _transId is positive. Any other outcome
        /// shows a critical message and returns false.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string result = SavingTransaction(voucherMethod);
                if (string.IsNullOrEmpty(result) && _viewModel._transId > 0)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                }
            }
            return false;
        }


        /// <summary>
        /// Prints only after a successful save and a passing CheckTransIdBeforePrint, then clears
        /// the form. Returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries,_viewModel.voucherNo))
            {
                LandevelTransPrintProcess _helper = new LandevelTransPrintProcess();
                _helper.PrintTransactionProcess(FMData, _configData, 1);
                this.TransClearProcess();
            }
            return true;
        }
        
        /// <summary>
        /// Returns 0 either way; the screen refreshes only after a successful update.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

     
    private bool UpdateProcess()
        {
        FTransUpdateHelper _updateHelper = new FTransUpdateHelper();
        // All three must hold: an edit id above 0, a valid transaction, and
        // CheckTransactionBeforeUpdate passing for that id and edit category.
        if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
        {
            V2UpdateTransWindow updateTransWindow = _updateHelper.UpdateTransactionReasonProcess();
            // The update proceeds only when a reason above 0 is chosen and comments are entered;
            // otherwise nothing runs and false is returned.
            if (updateTransWindow.Reason > 0 && !string.IsNullOrEmpty(updateTransWindow.Comments))
            {
                StringBuilder _queryBuilder = new StringBuilder();
                // Order matters here: the old rows' stock effect is reversed and their ledger rows
                // removed before the update query. The stock update comes last so it is computed
                // from the rows just written.
                _queryBuilder.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                _queryBuilder.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                _queryBuilder.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateTransWindow));
                _queryBuilder.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                string result = new GetDataBaseResultHelper().TransactionUpdateProcess(_queryBuilder.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);

                // An empty or null result means the database update succeeded.
                if (string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterUpdate(_configData, FMData);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                }

            }

        }
        return false;
        }

        /// <summary>
        /// Uses the same update path, then prints and refreshes only on success; always returns 0.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess _helper = new LandevelTransPrintProcess();
                _helper.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Cancellation is delegated to the base with the merged functionality list.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The helper reads the header's transaction id and may show a confirmation window. It
        /// writes the resolved id into _viewModel._transId through the out parameter. Deletion runs
        /// only when that id is positive, passing no expense query and a stock-reversal query for
        /// the transaction.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] expensesQuery = null;
            FTransDeleteHelper _DFhelper = new FTransDeleteHelper();
            var window = _DFhelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransactionId.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                string specifQuery = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return _DFhelper.DeleteMechanism(this, expensesQuery, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.TransactionId.ToString()).ToString(), screenFunctionalityList, specifQuery, window, showWindow);
            }
                return 0;
            }

        /// <summary>
        /// Returns true, allowing the delete, when the barcode check passes; otherwise it informs
        /// the user and blocks the row deletion.
        /// </summary>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            if (new ERPTransHelper().CheckBarcodesExecutedWhileDeleteRow(rowData))
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Information, "You cannot delete row because barcodes executed.");
            return false;
        }

        /// <summary>
        /// The purchase modify helper adjusts the row first, and the base then applies its own
        /// processing to the result.
        /// </summary>
        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            new ERPModifyHelper().ProcessForPurchaseModifyRowProcess(colsList, rowData, currentCellValue, this, _configData);
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }

        /// <summary>
        /// Pending ids are filled only when the base edit leaves an edit id above 0; otherwise
        /// nothing extra is done.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        #endregion

        #region Overrides

        #region Combo Loading

        /// <summary>
        /// Only header columns, whose Address starts with "H", named FinishedGoodId trigger extra
        /// loading. The base handler runs for every column, and its result is returned.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName== ProductionColNames.FinishedGoodId.ToString())
                    {
                        FinishedGoodsProductsLoadingProcess(sender);
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        #region Consumption/FinishedGoods Products Loading

        /// <summary>
        /// Queries only when the combo list is empty, so later opens reuse the loaded list. An
        /// empty query result assigns nothing, and the next open queries again.
        /// </summary>
        private void FinishedGoodsProductsLoadingProcess(object sender)
        {
            if (_dexph.GetHeaderLookupComboList(_configData._headerData, ProductionColNames.FinishedGoodId.ToString()).Count == 0)
            {
                List<CommonMstData> ProductNamesList = new List<CommonMstData>();
                // Selects active, ungrouped master rows with a fixed TypeId whose base unit class
                // is Product or Assorted, sorted by name.
                string query = "select a.MstId as MstId, a.Name as Name, a.Code as Code, a.Description as Description,\r\n"
               + "a.TypeId as TypeId\r\n"
               + "from dbo.Mst a\r\n"
               + "join dbo.MstBaseUnit  b on a.MstId = b.MstId\r\n"
               + "where b.ProductClassId IN(" + ((long)MstIdsEnum.Product).ToString() + "," + ((long)MstIdsEnum.Assorted).ToString() + ")\r\n"
               + "and a.TypeId = 1119 and a.GroupId = 0 and a.Inactive = 0 order by a.Name";

                DataTable productsDataTable = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (productsDataTable != null && productsDataTable.Rows.Count > 0)
                {
                    for (int i = 0; i < productsDataTable.Rows.Count; i++)
                    {
                        CommonMstData _data = new CommonMstData();
                        _data.Name = productsDataTable.Rows[i]["Name"].ToString();
                        _data.Id = Convert.ToInt64(productsDataTable.Rows[i]["MstId"]);
                        _data.TypeId = Convert.ToInt32(productsDataTable.Rows[i]["TypeId"]);

                        _data.Code = productsDataTable.Rows[i]["Code"].ToString();
                        _data.Description = productsDataTable.Rows[i]["Description"].ToString();
                        ProductNamesList.Add(_data);
                    }
                    // The whole list is assigned once, after all rows are converted.
                    _dexph.AssignListToHeaderLookupCombo(_configData._headerData, ProductionColNames.FinishedGoodId.ToString(), ProductNamesList);
                }
            }

        }

        #endregion

        #endregion

        #endregion



    }
}
