/*
 * Builds and runs the save, update, print, edit, cancel and delete paths for a stock plan voucher.
 * Save and update both start with ValidationForSaving. It needs the header checks to pass and at
 * least one of the four attribute lists to hold an entry. The view model's common query is then
 * followed by one insert built by PreparingQueryForStockPlanning, and the whole batch goes to the
 * database helper as one string. Update deletes the edited id's plan row before inserting it
 * again. Cancel and delete remove barcode data and the plan row through the shared cancel and
 * delete mechanisms. The screenFunctionalityList built in the constructor is handed to every
 * validation and query builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik.Reports;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Screen that saves a stock plan for a date, restricted to chosen product groups, products,
    /// brands or categories, stored as comma-separated id lists in CYRARELStockPanningData.
    /// </summary>
    public class CYRARELStockPlanningUC : CYRARELPurchaseMasterTransaction
    {
        /// <summary>
        /// Functionality entries for this screen, handed to the validation helpers, the common
        /// query, edit filling, cancel and delete.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
        public CYRARELStockPlanningUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // Design entries are taken first and any entries held in _configData are appended
            // after them, so the design ones lead the list.
            screenFunctionalityList = new RGFSPDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Sets the tab control's Tab-key navigation mode to None, which stops the Tab key from
            // moving focus through it.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
     
        /// <summary>
        /// Both get and set forward to the base class, so the value lives in the base.
        /// </summary>
        public override int MenuItemId { get => base.MenuItemId; set => base.MenuItemId = value; }
        /// <summary>
        /// Passes only when the base check and all four _valHel checks succeed. The &amp;&amp;
        /// chain stops at the first failing check, so later checks do not run. SaveProcess and
        /// UpdateProcess in this class call ValidationForSaving, not this method.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() &&
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.AmountAdjustValidation(_configData))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns 1 whether or not the save worked. RefreshTransaction runs only after a
        /// successful SaveProcess.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                RefreshTransaction();
            }
            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            // The common query is built before the id check, and the check then reads
            // _viewModel._transId.
            var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                var queryStr = new StringBuilder();
                _fdh.GetBFD(FTabs.StockPlanning.ToString(), _configData);
                queryStr.AppendLine(query);
                // The stock plan insert is appended after the common query, so both run in one
                // batch under the same transaction id.
                queryStr.AppendLine(PreparingQueryForStockPlanning(_viewModel._transId));
                // Returns the helper's result string. SaveProcess treats an empty string as
                // success and any other text as failure.
                return new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(queryStr.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            // A non-empty message makes SaveProcess show its error message.
            return "Transaction id check failed.";
        }
        /// <summary>
        /// Builds one INSERT for CYRARELStockPanningData. Each of the four header lists becomes a
        /// comma-separated id string by the same rule. A null or empty list gives an empty string,
        /// and a list whose first entry has Id 1 gives just "1". Any other list gives all its ids
        /// in order. Example: ids 4, 7, 9 give "4,7,9", while ids 1, 5 give "1".
        /// </summary>
        private string PreparingQueryForStockPlanning(long transId)
        {
           var queryStr = new StringBuilder();
            var proGrp = _configData._headerData.GetTValue(CYRARELColNames.ProductGroupId.ToString()) as List<CommonMstData>;
            string proGrpIds = string.Empty;
            if (proGrp != null && proGrp.Count > 0)
            {
              
                // When the first group has Id 1, only that id is kept and the other selected
                // groups are dropped.
                if (proGrp[0].Id == 1)
                {
                    proGrpIds = proGrp[0].Id.ToString();
                }
                else
                {
                    for (int i = 0; proGrp.Count > i; i++)
                    {
                        // A comma follows every id except the last. Groups 3, 8, 12 build "3,",
                        // then "3,8,", then "3,8,12".
                        if (proGrp.Count <= (i + 1))
                        {
                            proGrpIds = proGrpIds + proGrp[i].Id.ToString();
                        }
                        else
                        {
                            proGrpIds = proGrpIds + proGrp[i].Id.ToString() + ",";
                        }
                    }
                }
            }

            // Product, brand and category lists are read with FCols keys, while the group list
            // above uses a CYRARELColNames key. A value that is not a List<CommonMstData> reads as
            // null.
            var prod = _configData._headerData.GetTValue(FCols.ProductId.ToString()) as List<CommonMstData>;
            var brand = _configData._headerData.GetTValue(FCols.BrandId.ToString()) as List<CommonMstData>;
            var cat = _configData._headerData.GetTValue(FCols.CategoryId.ToString()) as List<CommonMstData>;

            string prodsIds = string.Empty;
            string brandIds = string.Empty;
            string catIds = string.Empty;

            // Products follow the same joining rule as the product groups.
            if (prod != null && prod.Count > 0)
            {
                if (prod[0].Id == 1)
                {
                    prodsIds = prod[0].Id.ToString();
                }
                else
                {
                    for (int i = 0; prod.Count > i; i++)
                    {
                        if (prod.Count <= (i + 1))
                        {
                            prodsIds = prodsIds + prod[i].Id.ToString();
                        }
                        else
                        {
                            prodsIds = prodsIds + prod[i].Id.ToString() + ",";
                        }
                    }
                }
            }
            // Brands follow the same joining rule.
            if (brand != null && brand.Count > 0)
            {
                if (brand[0].Id == 1)
                {
                    brandIds = brand[0].Id.ToString();
                }
                else
                {
                    for (int i = 0; brand.Count > i; i++)
                    {
                        if (brand.Count <= (i + 1))
                        {
                            brandIds = brandIds + brand[i].Id.ToString();
                        }
                        else
                        {
                            brandIds = brandIds + brand[i].Id.ToString() + ",";
                        }
                    }
                }
            }
            // Categories follow the same joining rule.
            if (cat != null && cat.Count > 0)
            {
                if (cat[0].Id == 1)
                {
                    catIds = cat[0].Id.ToString();
                }
                else
                {
                    for (int i = 0; cat.Count > i; i++)
                    {
                        if (cat.Count <= (i + 1))
                        {
                            catIds = catIds + cat[i].Id.ToString();
                        }
                        else
                        {
                            catIds = catIds + cat[i].Id.ToString() + ",";
                        }
                    }
                }
            }

            // Single quotes are doubled so a name like Store's plan stays inside the SQL string
            // literal as Store''s plan. A missing name becomes an empty string.
            string planningName = (_configData._headerData.GetStringTValue(CYRARELColNames.PlanningName.ToString()) ?? string.Empty).Replace("'", "''");
            // Id lists are written as quoted strings, so an empty list is stored as '' and not as
            // NULL. The planning date keeps only its date part, formatted yyyy-MM-dd.
            queryStr.Append("Insert into dbo.CYRARELStockPanningData (" +
                    "TransId," +
                    "PlanningDate," +
                    "PlanningName," +
                    "ProductGroupIds," +
                    "ProductIds," +
                    "BrandIds," +
                    "CategoryIds)" +
                    "Values(" + transId.ToString() + "," +
                   "'" + _configData._headerData.GetDateTimeTValue(CYRARELColNames.PlanningDate.ToString()).ToString("yyyy-MM-dd") + "'," +
                   "'" + planningName + "'," +
                   "'" + proGrpIds + "'," +
                   "'" + prodsIds + "'," +
                   "'" + brandIds + "'," +
                   "'" + catIds + "')");
            return queryStr.ToString();
        }
        /// <summary>
        /// Validates, saves and shows the after-save message. Returns true only when the database
        /// helper returned an empty string. A failed validation returns false without any message
        /// from this method.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidationForSaving())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                   _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Requires LandevelTransValidationHelper's header check to pass and at least one attribute
        /// list to be non-empty. Only the empty-selection case shows a message here.
        /// </summary>
        private bool ValidationForSaving()
        {
            LandevelTransValidationHelper fh = new LandevelTransValidationHelper();
            if (fh.HeaderValidation(_configData, _configData._headerData))
            {
                var proGrp = _configData._headerData.GetTValue(CYRARELColNames.ProductGroupId.ToString()) as List<CommonMstData>;
                var prod = _configData._headerData.GetTValue(FCols.ProductId.ToString()) as List<CommonMstData>;
                var brand = _configData._headerData.GetTValue(FCols.BrandId.ToString()) as List<CommonMstData>;
                var cat = _configData._headerData.GetTValue(FCols.CategoryId.ToString()) as List<CommonMstData>;

                // A null list, meaning the value is missing or of another type, counts the same as
                // an empty one.
                if ((proGrp != null && proGrp.Count > 0)|| (prod != null && prod.Count > 0)|| (brand != null && brand.Count > 0)||(cat != null && cat.Count > 0))
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please select atleast one attribute.");
                }
                return false;
            }
            else
            {
                return false;
             
            }
        }
        /// <summary>
        /// Printing always saves first. Printing and clearing happen only when the save worked and
        /// the view model confirms the saved id, series and number. The method returns true in
        /// every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess fp = new LandevelTransPrintProcess();
                    fp.PrintTransactionProcess(FMData, _configData, 1);
                    // Clears the screen after printing, while a plain save calls
                    // RefreshTransaction.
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
        /// Runs only in edit mode, with an edit id above 0. It needs ValidationForSaving, the edit
        /// pre-check, and a reason window that returns a reason above 0 and non-empty comments. A
        /// blank comment or zero reason ends with false and no message.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidationForSaving())
                {
                    if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                    {
                        FTransUpdateHelper fuh = new FTransUpdateHelper();
                        V2UpdateTransWindow vutw = fuh.UpdateTransactionReasonProcess();
                        if (vutw.Reason > 0 && !string.IsNullOrEmpty(vutw.Comments))
                        {
                            var query = new StringBuilder();
                            // The existing plan row is deleted before the update query and the new
                            // insert. After the batch, the edited id has one plan row rebuilt from
                            // the current header.
                            query.AppendLine("Delete from dbo.CYRARELStockPanningData where TransId = " + _configData._editTransDetails._EditTransId.ToString());
                            query.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, vutw));
                            query.AppendLine(PreparingQueryForStockPlanning(_configData._editTransDetails._EditTransId));
                            // All three parts are sent as one string. As in save, an empty result
                            // means success.
                            var result = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(), _configData._editTransDetails._EditTransId,FMData.MenuItemId);
                            if (string.IsNullOrEmpty(result))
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
                }
            }
            return false;
        }
      
        /// <summary>
        /// After the base loads the voucher, pending ids for header and body are filled only when
        /// an edit id is set.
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
        /// Prints only after a successful update, then refreshes. Returns 0 either way.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess fp = new LandevelTransPrintProcess();
                fp.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// The process result is discarded, so this always returns 0.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList,showWindow);
            return 0;
        }
        /// <summary>
        /// The cancel helper receives the header TransCode and showWindow and hands the voucher id
        /// back through _viewModel._transId. An id of 0 or less ends here with 0. Otherwise the
        /// input barcode check must pass before the extra queries are built.
        /// </summary>
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // CancelMechanism receives no procedures.
            string[] procedures = null;
            FTransCancelHelper ftc = new FTransCancelHelper();
            V2CancelTransWindow vctw = ftc.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransCode.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                CYRARELTransHelper th = new CYRARELTransHelper();
                if (th.DeleteTransactionValidationForInputBarcodes(_viewModel._transId))
                {
                    var queryStr = new StringBuilder();
                    CYRARELTransHelper th1 = new CYRARELTransHelper();
                    // The voucher's barcodes are listed first so the barcode delete query can be
                    // built from that list.
                    List<string> queryStrNew = th1.BarcodesListByVoucher(_viewModel._transId);
                    CYRARELTransHelper th2 = new CYRARELTransHelper();
                    queryStr.AppendLine(th2.PrepareDeleteQueryFromBarcodeMstAttributesRatesSeries(queryStrNew));

                    // The plan row delete comes after the barcode deletes. The combined text goes
                    // to CancelMechanism as extra query, together with the cancel window's series,
                    // number, reason and details.
                    queryStr.Append("Delete from dbo.CYRARELStockPanningData where TransId = " + _viewModel._transId.ToString());

                    return ftc.CancelMechanism(this, procedures, _configData, _viewModel._transId, vctw.VoucherSeries, vctw.VoucherNo,
                        FMData, _configData._headerData.GetStringTValue(FCols.TransCode.ToString()).ToString(), screenFunctionalityList,
                        queryStr.ToString(), vctw.Reason, vctw.Details, showWindow);
                }
                else
                {
                    // When the barcode check fails, nothing is cancelled and the method returns 0.
                    _msgh.MessageBox(MessageType.Information, "Barcodes executed. you can not cancel the transaction.");
                }
            }
            return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList,showWindow);
            return 0;
        }
        /// <summary>
        /// Follows the same steps as cancel, using the delete helper and its window. The same input
        /// barcode check and the same extra queries, barcode data then the plan row, go to
        /// DeleteMechanism along with the whole window result.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] procedures = null;
            FTransDeleteHelper ftc = new FTransDeleteHelper();
            V2DeleteTransWindow vctw = ftc.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransCode.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                CYRARELTransHelper th = new CYRARELTransHelper();
                if (th.DeleteTransactionValidationForInputBarcodes(_viewModel._transId))
                {
                   
                    var queryStr = new StringBuilder();
                    CYRARELTransHelper th1 = new CYRARELTransHelper();
                    List<string> queryStrNew = th1.BarcodesListByVoucher(_viewModel._transId);
                    CYRARELTransHelper th2 = new CYRARELTransHelper();
                    queryStr.AppendLine(th2.PrepareDeleteQueryFromBarcodeMstAttributesRatesSeries(queryStrNew));

                    queryStr.Append("Delete from dbo.CYRARELStockPanningData where TransId = " + _viewModel._transId.ToString());

                    return ftc.DeleteMechanism(this, procedures, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.TransCode.ToString()).ToString(), screenFunctionalityList, queryStr.ToString(), vctw, showWindow);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Barcodes executed. you can not delete the transaction.");
                }
            }

            return 0;
        }
    }
}
