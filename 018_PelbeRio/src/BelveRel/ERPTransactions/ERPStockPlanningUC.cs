/*
 * Drives the stock-planning screen. It turns the header's planning name, planning date and chosen
 * product, brand and category lists into SQL against dbo.FI_Trans_ERP_StockPanningData, and sends
 * that SQL together with the shared transaction query. Saving and printing both go through
 * SaveProcess. SaveProcess checks the header fields and that at least one attribute list is
 * non-empty. SavingTransaction then appends the planning insert to the common query and gives the
 * whole text to the database helper, where an empty result means success. Updating deletes the
 * edited transaction's planning row and inserts it again after the common update text, and
 * deleting removes it along with the voucher's barcode data.
 */
using BelveRel.ERP_Transactions;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public class ERPStockPlanningUC : ERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Holds the design-time functionality from ERPSPDesignUC followed by any entries from
        /// _configData. It is set once in the constructor and passed to the validation,
        /// query-building, cancel, delete and edit helpers.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList = null;


        public ERPStockPlanningUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // This runs after the base constructor, which must already have filled _configData,
            // because this call and the lines below read it.
            screenFunctionalityList = new ERPSPDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                // Config entries are appended after the design entries, so the design entries come
                // first. A null config list adds nothing.
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Turns off Tab-key cycling inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }


        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Forwards to the base property, so this type and the base share one stored value.
        /// </summary>
        public override int MenuItemId { get => base.MenuItemId; set => base.MenuItemId = value; }

        #region Transaction Validations,Save,Print Process

        /// <summary>
        /// The checks run in order and stop at the first failure: base rules, then financial
        /// accounts, inventory postings and pending set-off postings, each against the shared
        /// functionality list. SaveProcess and UpdateProcess in this class validate with
        /// ValidationForSaving instead.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                    if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                        if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                            return true;
            return false;
        }

        /// <summary>
        /// Returns 1 whether or not the save went through. On success the screen is refreshed
        /// through the base class rather than cleared.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            var st = SaveProcess(voucherMethod);
            if (st)
            {
                base.RefreshTransaction();
            }
            return 1;
        }
        /// <summary>
        /// Returns an error text when the transaction id check fails, so the caller does not take
        /// it as success. Any non-empty result is taken as a save error.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            // The common query is built before the id check but is used only if that check passes.
            var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder fullQuery = new StringBuilder();
                _fdh.GetBFD(FTabs.TAX.ToString(), _configData);
                fullQuery.AppendLine(query);
                // The planning insert follows the common query in one text, so both go to
                // TransactionSaveProcess in a single call under the same _transId.
                fullQuery.AppendLine(PreparingQueryForStockPlanning(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(fullQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return "Transaction id check failed.";
        }

        /// <summary>
        /// Builds one INSERT for the planning row, keyed by the id it is given: the new _transId on
        /// save, or the edited id on update. Each attribute list becomes a comma-separated id
        /// string, for example products [4, 7, 9] give "4,7,9". A null or empty list gives an empty
        /// string, which is stored as ''.
        /// </summary>
        private string PreparingQueryForStockPlanning(long transId)
        {
            List<CommonMstData> _productsData = _configData._headerData.GetTValue(FCols.ProductIds.ToString()) as List<CommonMstData>;
            List<CommonMstData> _brandData = _configData._headerData.GetTValue(FCols.BrandIds.ToString()) as List<CommonMstData>;
            List<CommonMstData> _categoryData = _configData._headerData.GetTValue(FCols.CategoryIds.ToString()) as List<CommonMstData>;
            string productsIds = string.Empty;
            string brandIds = string.Empty;
            string _catgIds = string.Empty;
            if (_productsData != null)
            {
                if (_productsData.Count > 0)
                {
                    // Only the first item is tested. [1, 5] gives just "1", while [5, 1] gives
                    // "5,1".
                    if (_productsData[0].Id == 1)
                    {
                        productsIds = _productsData[0].Id.ToString();
                    }
                    else
                    {
                        for (int i = 0; _productsData.Count > i; i++)
                        {
                            // The last item gets no trailing comma. With 3 items, i = 0 and i = 1
                            // append "id," and i = 2 appends only the id.
                            if (_productsData.Count <= (i + 1))
                            {
                                productsIds += _productsData[i].Id.ToString();
                            }
                            else
                            {
                                productsIds += _productsData[i].Id.ToString() + ",";
                            }
                        }
                    }
                }
            }
            // The brand list follows the same rules as the product list, including the first-item
            // test.
            if (_brandData != null)
            {
                if (_brandData.Count > 0)
                {
                    if (_brandData[0].Id == 1)
                    {
                        brandIds = _brandData[0].Id.ToString();
                    }
                    else
                    {
                        for (int i = 0; _brandData.Count > i; i++)
                        {
                            if (_brandData.Count <= (i + 1))
                            {
                                brandIds += _brandData[i].Id.ToString();
                            }
                            else
                            {
                                brandIds += _brandData[i].Id.ToString() + ",";
                            }
                        }
                    }
                }
            }
            // The category list follows the same rules again, building _catgIds.
            if (_categoryData != null)
            {
                if (_categoryData.Count > 0)
                {
                    if (_categoryData[0].Id == 1)
                    {
                        _catgIds = _categoryData[0].Id.ToString();
                    }
                    else
                    {
                        for (int i = 0; _categoryData.Count > i; i++)
                        {
                            if (_categoryData.Count <= (i + 1))
                            {
                                _catgIds += _categoryData[i].Id.ToString();
                            }
                            else
                            {
                                _catgIds += _categoryData[i].Id.ToString() + ",";
                            }
                        }
                    }
                }
            }
            // Single quotes in the name are doubled so the value stays inside its quoted SQL
            // literal: Week's plan becomes Week''s plan. A null name becomes an empty literal.
            string planningName = (_configData._headerData.GetStringTValue(ERPTransCols.PlanningName.ToString()) ?? string.Empty).Replace("'", "''");
            // The planning date is written as yyyy-MM-dd. The three id strings are inserted as
            // quoted text, not as numbers.
            return "Insert into dbo.FI_Trans_ERP_StockPanningData (TransId,PlanningDate,PlanningName,ProductIds,BrandIds,CategoryIds)Values(" + transId.ToString()
                + ",'" + _configData._headerData.GetDateTimeTValue(ERPTransCols.PlanningDate.ToString()).ToString("yyyy-MM-dd") + "','" + planningName
                + "','" + productsIds + "','" + brandIds + "','" + _catgIds + "')";
        }


        /// <summary>
        /// Shared by SaveTransaction and PrintTransaction. Returns true only when
        /// ValidationForSaving passes and SavingTransaction returns null or empty. A non-empty
        /// result shows one generic message and returns false.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidationForSaving())
            {
                var result = SavingTransaction(voucherMethod);
                if (string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Normal, "Please check the entered values.");
                }
            }
            return false;
        }
        /// <summary>
        /// Passes when header validation succeeds and at least one of the product, brand or
        /// category lists is non-null and non-empty. For example, empty products, brands [3] and
        /// null categories pass. A header failure returns false without a message from this method.
        /// </summary>
        private bool ValidationForSaving()
        {
            if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                var _productsData = _configData._headerData.GetTValue(FCols.ProductIds.ToString()) as List<CommonMstData>;
                var _brandData = _configData._headerData.GetTValue(FCols.BrandIds.ToString()) as List<CommonMstData>;
                var _categoryData = _configData._headerData.GetTValue(FCols.CategoryIds.ToString()) as List<CommonMstData>;
                if ((_productsData != null && _productsData.Count > 0) || (_brandData != null && _brandData.Count > 0) || (_categoryData != null && _categoryData.Count > 0))
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Normal, "Please select atleast one attribute.");
                    return false;
                }
            }
            return false;
        }


        /// <summary>
        /// Saves first, and prints only if the save succeeded and CheckTransIdBeforePrint accepts
        /// the id, series and number. The screen is cleared after printing. Returns true in every
        /// case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            var Status = SaveProcess(voucherMethod);
            if (Status)
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess fp = new LandevelTransPrintProcess();
                    fp.PrintTransactionProcess(FMData, _configData, 1);
                    base.TransClearProcess();
                }
            }
            return true;
        }

        #endregion

        #region Update and Print Transaction

        /// <summary>
        /// Returns 0 in every case. The screen is refreshed only after a successful update.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Runs only in edit mode (edited id above 0), after ValidationForSaving and
        /// CheckTransactionBeforeUpdate pass. The user must then give a reason above 0 and
        /// non-empty comments; otherwise the method returns false without a message.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper fUpdateHelper = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 && ValidationForSaving())
            {
                LandevelTransEditProcess _etProcess = new LandevelTransEditProcess();
                if (_etProcess.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    var _ut = fUpdateHelper.UpdateTransactionReasonProcess();
                    if (_ut.Reason > 0 && !string.IsNullOrEmpty(_ut.Comments))
                    {
                        StringBuilder query = new StringBuilder();
                        // The existing planning row is deleted before the insert at the end, so
                        // the edited transaction ends with one planning row rather than two. The
                        // delete, the common update text and the insert go to
                        // TransactionUpdateProcess as one text.
                        query.AppendLine("Delete from dbo.FI_Trans_ERP_StockPanningData where TransId = " + _configData._editTransDetails._EditTransId);
                        query.AppendLine(_etProcess.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, _ut));
                        query.AppendLine(PreparingQueryForStockPlanning(_configData._editTransDetails._EditTransId));
                        string _result = new GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        if (string.IsNullOrEmpty(_result))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Normal, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints after a successful update without the CheckTransIdBeforePrint step that
        /// PrintTransaction uses, then refreshes the screen.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess fp = new LandevelTransPrintProcess();
                fp.PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }

        #endregion

        /// <summary>
        /// Discards the value from CancelTransactionProcess and returns 0.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The parameter hides the field of the same name; CancelTransaction passes the field. The
        /// cancel helper writes the chosen transaction id into _viewModel._transId. Only an id
        /// above 0 goes on to CancelMechanism, together with a current-stock query for that id and
        /// the barcode-details table name.
        /// </summary>
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] _tables = { FTables.FI_Trans_ERPProductBarcodeDetails.ToString() };
            FTransCancelHelper ch = new FTransCancelHelper();
            var _ccr = ch.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                string _additionalQuery = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return ch.CancelMechanism(this, _tables, _configData, _viewModel._transId, _ccr.VoucherSeries, _ccr.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.TransNo.ToString()).ToString(),
                    screenFunctionalityList, _additionalQuery, _ccr.Reason, _ccr.Details, showWindow);
            }
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The delete goes ahead only for an id above 0 and when
        /// DeleteTransactionValidationForInputBarcodes allows it. No table names are passed.
        /// Instead, the additional query carries deletes for the voucher's barcode data, followed
        /// by the planning-row delete.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] _tables = null;
            FTransDeleteHelper dh = new FTransDeleteHelper();
            var _ddr = dh.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if (new ERPTransHelper().DeleteTransactionValidationForInputBarcodes(_viewModel._transId))
                {
                    StringBuilder query = new StringBuilder();
                    #region Additional Query
                    var barcodes = new ERPTransHelper().BarcodesListByVoucher(_viewModel._transId);
                    query.AppendLine(new ERPTransHelper().PrepareDeleteQueryFromBarcodeMstAttributesRatesSeries(barcodes));
                    query.Append("Delete from dbo.FI_Trans_ERP_StockPanningData where TransId = " + _viewModel._transId.ToString());
                    #endregion
                    return dh.DeleteMechanism(this, _tables, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.TransNo.ToString()).ToString(),
                        screenFunctionalityList, query.ToString(), _ddr, showWindow);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Barcodes executed. you can not delete the transaction.");
                }
            }
            return 0;
        }

        /// <summary>
        /// Base edit loading runs first. Pending ids are filled for header and body only when an
        /// edit id above 0 is then present.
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
