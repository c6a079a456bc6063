/*
 * Drives one voucher-entry screen whose branch, account, stock and barcode behaviour changes with
 * the menu item, such as purchase return, receipts, branch receipt, approval, planning and
 * production menus. The constructor builds a column configuration into _configData, draws the
 * window from it and seeds header defaults. After that, the base class calls the overridden hooks
 * for focus loss, buttons, check boxes, keys, menu items and row loading. Each hook edits header
 * or body values and then reruns the row and bill-value calculations, mostly ending with the same
 * totals tail. Saving, updating, cancelling and deleting build query text with stock-update
 * queries and pass it to helper classes, with _viewModel._transId as the voucher id those paths
 * share. After a save or print the screen is cleared and the constructor's defaults are applied
 * again, while importing rebuilds the screen and keeps the import settings in the view model for
 * the later save.
 */
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalroVio.Enums;
using BelveRel.ERPTransactions;
using BelveRel.ERPTransactions.ERPModels;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.ShortcutsHelper;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BelveRel.ERP_Transactions
{
    /// <summary>
    /// Every public override is a hook the base class calls. Working state lives in _configData,
    /// the header dictionary plus the body grids, and in _viewModel. Several hooks finish by
    /// calling the base implementation after their own work, so the base behaviour still runs for
    /// columns or buttons this class does not handle.
    /// </summary>
    public class ERPPurchaseMasterTransaction : FusilBaseTrans
    {
        /// <summary>
        /// Runs the checks behind ValidTransaction and the invalid-row delete. ImportDesignProcess
        /// replaces it with a fresh instance when an import redraws the screen.
        /// </summary>
        public FusilTransValidationHelper _valHel;
        /// <summary>
        /// Every recalculation of row amounts and bill totals in this class goes through this
        /// helper, except the body manual-barcode button, which builds its own
        /// ERPCalculationHelper.
        /// </summary>
        public ERPCalculationHelper _erpCalHelper;

        public FusilTransDesigner _dh;
        /// <summary>
        /// Carries the voucher id (_transId), voucher series and number, the manual-voucher outputs
        /// and the import settings (_ifd) between the save, print, cancel, delete and import paths.
        /// ImportDesignProcess replaces it, and whatever the old instance held is lost.
        /// </summary>
        internal FTransViewModel _viewModel;
        /// <summary>
        /// Reads and replaces body grid data sources, refreshes their summaries, clears
        /// barcode-type rows and records deleted rows against the edit id.
        /// </summary>
        internal FIDevExpHelper _dexph;
        /// <summary>
        /// Supplies the RSP and WSP margin, discount and net calculations, the per-row cost steps,
        /// the barcode property filling and the barcode check that ValidateEditTranaction runs
        /// before an edit.
        /// </summary>
        private ERPTransHelper _erpHelper;
        /// <summary>
        /// Stays null when the rate-conversion table has no rows, and RateConversionProcess then
        /// does nothing. Otherwise it maps single characters of a formatted amount to replacement
        /// text, so only keys one character long can ever match.
        /// </summary>
        Dictionary<string, string> RateConversionList;
        /// <summary>
        /// The order of steps matters. The configuration must be complete before Design draws the
        /// window from it, and the branch must be in the header before SetBranchPreferences reads
        /// it to pick account and tax defaults.
        /// </summary>
        public ERPPurchaseMasterTransaction(FusilMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            _valHel = new FusilTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new FusilTransDesigner(this);
            // The three assignments each replace _configData with the result of the next pass: an
            // empty object, then the transaction columns for this menu item, then the current
            // user's role settings. Design therefore sees the role-adjusted columns.
            _configData = new FTransFeaturesData();
            _configData = new ERPScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            Design();
            // The character map is loaded once per screen. RateConversionProcess only reads it and
            // never reloads it, so changes to the table show only on a new screen.
            RateConversionListGetting();
            // SetBranchPreferences reads BranchId from the header, so the branch has to be
            // assigned first or the preference lookup would run against an empty branch.
            _oth.SetBranchId(_configData._headerData);
            // TransClearProcess assigns the same LCodeId value again after every clear, so the
            // header never goes without it between vouchers.
            _configData._headerData.AssignKeyValue(ERPTransCols.LCodeId.ToString(), LoginUserSession._FDBId);
            SetBranchPreferences();
        }

        /// <summary>
        /// SetWIPBin runs after the loading process, so its bin defaults land on the header that
        /// loading filled. Focus goes to the first control before the base handler runs.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            SetWIPBin();
            new FControlsFocusHelper().FirstControlFocusToScreen(_configData);
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Only screens whose header has a WIPBinId column are touched. The WIP and excess combos
        /// are refilled with transit bins and the damaged combo with damaged bins for the header's
        /// LocationId. When no WIP bin is chosen (Id 0), all three columns get fixed defaults from
        /// MstIdsEnum, which also overwrites a damaged or excess bin already set.
        /// </summary>
        private void SetWIPBin()
        {
            if (_configData._headerData._MyDict.ContainsKey(ProductionColNames.WIPBinId.ToString()))
            {
                _fdh.GetTransitBinsByLocation("LocationId", ProductionColNames.WIPBinId.ToString(), _configData._headerData);
                _fdh.GetDamagedBinsByLocation("LocationId", ProductionColNames.DMBinId.ToString(), _configData._headerData);
                _fdh.GetTransitBinsByLocation("LocationId", ProductionColNames.ExcessBinId.ToString(), _configData._headerData);
                if (_configData._headerData.GetCMDTValue(ProductionColNames.WIPBinId.ToString()).Id == 0)
                {
                    _configData._headerData.AssignKeyValue(ProductionColNames.WIPBinId.ToString(), Convert.ToInt64(MstIdsEnum._Production));
                    _configData._headerData.AssignKeyValue(ProductionColNames.DMBinId.ToString(), Convert.ToInt64(MstIdsEnum._MainStack));
                    _configData._headerData.AssignKeyValue(ProductionColNames.ExcessBinId.ToString(), Convert.ToInt64(MstIdsEnum._Production));
                }
            }
        }

        /// <summary>
        /// Fills account and branch defaults for a new voucher only. It does nothing when FMData is
        /// null or when an edit or view id is set. The effective menu id is BaseMenuItemId when it
        /// is above 0, otherwise MenuItemId: a screen with MenuItemId 40 and BaseMenuItemId 0 is
        /// judged as 40, and one with BaseMenuItemId 12 as 12.
        /// </summary>
        private void SetBranchPreferences()
        {
            if (FMData != null)
            {
                int menuItemId = FMData.MenuItemId;
                if (FMData.BaseMenuItemId > 0)
                {
                    menuItemId = FMData.BaseMenuItemId;
                }
                if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                {
                    // Purchase returns and receipts take the output-side branch preferences and
                    // may fill AccountId and its display name from PurchaseReturnAccId. Every
                    // other menu takes the input-side preferences.
                    if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._PurchaseReturn)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._Receipts)))
                    {
                        DataTable dtBP = _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                        // The account is assigned only when the preference table has at least one
                        // row and a PurchaseReturnAccId column, and the first row's value is used.
                        if (dtBP != null && dtBP.Rows.Count > 0 && dtBP.Columns.Contains("PurchaseReturnAccId") && dtBP.Rows[0]["PurchaseReturnAccId"] != null)
                        {
                            _oth.CheckHeaderValueAndAssign(FCols.AccountId.ToString(), dtBP.Rows[0]["PurchaseReturnAccId"].ToString(), dtBP.Rows[0]["PurchaseReturnAccIdName"].ToString(), _configData._headerData);
                        }
                    }
                    else
                    {
                        _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                    }
                    // This runs after either branch, so the tax class follows whichever account
                    // the preferences left in the header.
                    _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                }
            }
        }

        /// <summary>
        /// Called from the constructor and again from ImportDesignProcess, so the window is rebuilt
        /// from whatever _configData holds at that moment.
        /// </summary>
        private void Design()
        {
            Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// A menu entry is recognised only by its Header text, so a caption that differs from these
        /// literals matches no branch. Only Delete returns row data. Every other branch, a null
        /// sender and a sender that is not a CustomMenuItem return null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem cmItem = sender as CustomMenuItem;
                if (cmItem != null)
                {
                    if (cmItem.Header.Equals("Delete"))
                    {
                        FTransDynamicData fTrans = _dh.RowDeleteProcess(cmItem, _configData, this);
                        // The grid is found through the menu item's address. Its totals are
                        // rebuilt after the row is gone: first the bill value before round-off,
                        // then the bill value and balance. That pair runs in this order after body
                        // changes throughout the class.
                        BFD body = _fdh.GetBFD(cmItem.address, _configData);
                        _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, null);

                        return fTrans;
                    }
                    else if (cmItem.Header.Equals("Delete Invalid Rows"))
                    {
                        BFD body1 = _fdh.GetBFD(cmItem.address, _configData);
                        // Invalid rows are removed from the grid the menu belongs to, and the same
                        // two-step totals rebuild follows.
                        _valHel.BodyInvalidRowsDeleteProcess(body1, _configData);
                        _erpCalHelper.CalculateBVBfrRoundoff(body1, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                    }
                    else if (cmItem.Header.Equals("Modify"))
                    {
                        _dh.RowModifyProcess(cmItem, _configData, this);
                    }
                    else if (cmItem.Header.Equals("Copy"))
                    {
                        // Copy keeps the row in copyRowData until the next Copy replaces it. A
                        // Paste before any Copy hands null to RowPasteProcess.
                        copyRowData = _dh.RowCopyProcess(cmItem, _configData);
                    }
                    else if (cmItem.Header.Equals("Paste"))
                    {
                        _dh.RowPasteProcess(cmItem, _configData, copyRowData, this);
                    }
                }
            }
            return null;
        }

        public override int MenuItemId { get; set; }

        /// <summary>
        /// The base result is ignored. The checks run in the order written and stop at the first
        /// that fails; for example, an invalid branch means HeaderValidation and the later checks
        /// are never called.
        /// </summary>
        public override bool ValidTransaction()
        {
            base.ValidTransaction();
            if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id) &&
                _valHel.HeaderValidation(_configData, _configData._headerData) &&
                _valHel.BodyValidation(_configData) &&
                _valHel.CheckPendingIdExistsOrNot(FMData, _configData) &&
                _valHel.BAValuesValidation(_configData) &&
                _valHel.AmountAdjustValidation(_configData))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the posting checks for financial accounts, inventory and pending set-offs on top of
        /// ValidTransaction. Save and update both use this stricter form, and the posting checks
        /// run only once all basic checks pass.
        /// </summary>
        public bool ValidateMasterTransaction()
        {
            if (ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, _configData.screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, _configData.screenFunctionalityList) && 
                _valHel.PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Filled by the Copy menu and read by Paste; it keeps its value across vouchers because
        /// TransClearProcess does not reset it.
        /// </summary>
        private FTransDynamicData copyRowData;
        /// <summary>
        /// Returns 1 whether or not the save worked. The screen is cleared only after a successful
        /// save, so a failed save leaves the entered data for correction.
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
        /// Nothing is saved unless FMData.UserTransaction is true and ValidateMasterTransaction
        /// passes. SavingTransaction signals success with null or empty text; any other text counts
        /// as failure and only a generic message is shown, not the returned text.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (FMData.UserTransaction && ValidateMasterTransaction())
            {
                string invoiceMSG = SavingTransaction(voucherMethod);
                if (string.IsNullOrEmpty(invoiceMSG))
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

        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }

        public MSGHelper _msgh;
        private FusilTransProcess _oth;
        public EInvoiceHelper _einHelper;
        /// <summary>
        /// Holds e-way bill values filled when AccountId or ToBranchId loses focus, when the
        /// IsEWaybill box changes, or by the EWaybillDetails button. TransClearProcess passes it to
        /// the clear step after a save.
        /// </summary>
        public Dictionary<string, object> _eWaybillDict;
        public FusilTransHelper _fth;
        public ERPStockHelper est;
        /// <summary>
        /// Builds one text batch: the voucher's main query, followed by the current-stock update
        /// for _viewModel._transId. That id is read only after GetFTransCommonQuery has run. The
        /// helper runs the batch, and its returned text is what SaveProcess tests for success.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            StringBuilder sbGroupQuery = new StringBuilder();
            string mainQueryBuilder = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);
            sbGroupQuery.AppendLine(mainQueryBuilder);
            sbGroupQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
            return new GetDataBaseResultHelper().TransactionSaveProcess(sbGroupQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
        }
        /// <summary>
        /// Resets the screen for the next voucher and reapplies the constructor's defaults. The
        /// branch-receipt test here checks MenuItemId and BaseMenuItemId separately instead of
        /// using the effective menu id, so a match on either one selects ToBranchId as the e-way
        /// bill party column.
        /// </summary>
        public virtual void TransClearProcess()
        {
            string toBranchColumn = FCols.AccountId.ToString();
            if (FMData.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._BranchReceipt)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._BranchReceipt)))
            {
                toBranchColumn = FCols.ToBranchId.ToString();
            }
            TransReqValsHelper ztransReqValsHelper = new TransReqValsHelper();
            // E-invoice and e-way bill values are cleared before the view model clears the rest.
            // Branch preferences, WIP bins and LCodeId are then filled again, as on first load;
            // SetBranchPreferences acts because the ids are back to 0 after the clear.
            ztransReqValsHelper.ClearEInvoiceWayBillClearProcess(_configData, _eWaybillDict, toBranchColumn);
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            SetBranchPreferences();
            SetWIPBin();
            _configData._headerData.AssignKeyValue(ERPTransCols.LCodeId.ToString(), LoginUserSession._FDBId);
            // A header that shows header barcodes gets a new empty list and empty text, so
            // barcodes from the saved voucher do not carry into the next one.
            if (_configData._headerData._MyDict.ContainsKey(ERPTransCols.HBarcodesList.ToString()))
            {
                _configData._headerData.AddMemberToDict(ERPTransCols.HBarcodesList.ToString(), FDataTypes.List.ToString(), new List<CommonMstData>());
                _configData._headerData.AssignKeyValue(ERPTransCols.HBarcodes.ToString(), string.Empty);
            }
        }

        /// <summary>
        /// Runs after the base edit load has filled header and body, then restores pending ids and
        /// header barcodes for the stored voucher. Nothing here runs when the edit id is 0.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            //Assigning PendingId to all rows of Grid if Pending Screen found
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (FMData.UserTransaction)
                {
                    _fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList, _configData._editTransDetails._EditTransId);
                }
                #region BarcodesFilling

                // Header barcodes are rebuilt only for screens whose header has an HBarcodes
                // column. Product properties come from FinalGoodId when the effective menu is
                // Product, otherwise from FinishedGoodId.
                if (_configData._headerData._MyDict.ContainsKey(ERPTransCols.HBarcodes.ToString()))
                {
                    int menuItemId = FMData.MenuItemId;
                    if (FMData.BaseMenuItemId > 0)
                    {
                        menuItemId = FMData.BaseMenuItemId;
                    }
                    if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._Product)))
                    {
                        _fth.GetProductProperties(_configData._headerData.GetCMDTValue(ProductionColNames.FinalGoodId.ToString()).Id, _configData._headerData._MyDict, _configData._headerData);
                    }
                    else
                    {
                        _fth.GetProductProperties(_configData._headerData.GetCMDTValue(ProductionColNames.FinishedGoodId.ToString()).Id, _configData._headerData._MyDict, _configData._headerData);
                    }

                    // Barcodes are read for the edit id and the header's BinId, with the remaining
                    // arguments passed as fixed values.
                    DataTable dtBarcode = new GetBarcodesInfo().GetERPBarcodes(_configData._editTransDetails._EditTransId, 0, 0, 1, 0, _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id);

                    if (dtBarcode != null && dtBarcode.Rows.Count > 0)
                    {
                        string barcodeTxt = string.Empty;
                        // GetBarcodesListByVoucher returns the list and, through barcodeTxt, its
                        // text form. The first barcode's Id and ParentId are kept in HBarcodeId
                        // and HBId, and its properties are copied into the header.
                        List<CommonMstData> lstOutPut = new FusilDesignerHelper().GetBarcodesListByVoucher(dtBarcode, _configData._editTransDetails._EditTransId, 0, out barcodeTxt);
                        _configData._headerData.AssignKeyValue(ERPTransCols.HBarcodes.ToString(), barcodeTxt);
                        _configData._headerData.AddMemberToDict(ERPTransCols.HBarcodesList.ToString(), FDataTypes.List.ToString(), lstOutPut);
                        if (lstOutPut.Count > 0)
                        {
                            _configData._headerData.AddMemberToDict(ERPTransCols.HBarcodeId.ToString(), FDataTypes.LongT.ToString(), lstOutPut[0].Id);
                            _configData._headerData.AddMemberToDict(ERPTransCols.HBId.ToString(), FDataTypes.LongT.ToString(), lstOutPut[0].ParentId);
                            _erpHelper.BarcodePropetiesFillingProcessInHeaderEdit(lstOutPut[0], _configData._headerData);
                        }
                        // The editor value gets a new list holding the same items, so it is a
                        // separate list object from the one stored under HBarcodesList.
                        if (_configData._editTransDetails._EditTransId > 0)
                        {
                            FTransValuesData barcodeListData = _configData._headerData.GetValue(ERPTransCols.HBarcodesList.ToString());
                            List<CommonMstData> lstHeaderBarcodes = new List<CommonMstData>();
                            for (int barDtc2 = 0; barDtc2 < lstOutPut.Count(); barDtc2++)
                            {
                                lstHeaderBarcodes.Add(lstOutPut[barDtc2]);
                            }
                            barcodeListData.TEditValue = lstHeaderBarcodes;
                        }
                    }
                    // When the header carries InscKindId and it is 0, the barcode text is blanked
                    // while the list read above stays in place.
                    if (_configData._headerData._MyDict.ContainsKey(FCols.InscKindId.ToString()))
                    {
                        if (_configData._headerData.GetLongTValue(FCols.InscKindId.ToString()).Equals(0))
                        {
                            _configData._headerData.AssignKeyValue(ERPTransCols.HBarcodes.ToString(), string.Empty);
                        }
                    }

                    // This call depends only on the HBarcodes column, not on UserTransaction. A
                    // user transaction with header barcodes therefore gets the pending-id fill
                    // twice, once above and once here.
                    _fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList, _configData._editTransDetails._EditTransId);
                }
                #endregion BarcodesFilling
            }
        }

        /// <summary>
        /// Editing is allowed only when the base check and the e-invoice check pass and the
        /// submodule is not Production. If the input-barcode check fails, EditCatogery is set to
        /// FinancialAccounts, a message is shown and false is returned. That non-empty EditCatogery
        /// also makes the Enter-key handling in TextBoxPreviewKeyDown do nothing.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {

            if (base.ValidateEditTranaction(editTransId) && 
                _einHelper.EInvoiceEditOrDeleteValidationProcess(_configData._editTransDetails._EditTransId, "edit", _configData) &&
                !FMData.SubModule.Equals("Production"))
            {
                if (_erpHelper.DeleteTransactionValidationForInputBarcodes(editTransId))
                {
                    return true;
                }
                else
                {
                    _configData._editTransDetails.EditCatogery = EditCatogery.FinancialAccounts.ToString();
                    _msgh.MessageBox(MessageType.Error, "Barcodes executed. You can not edit the Inventory Financial Values.");
                   
                }
            }
            return false;
        }
        /// <summary>
        /// FGQty may equal WIPQty but not exceed it. With WIPQty 10, an FGQty of 10 passes, while
        /// 10.5 shows the message and returns false.
        /// </summary>
        public bool ReceiptsPlanningQtyValidations()
        {
            decimal wipQty= _configData._headerData.GetDecimalTValue(ProductionColNames.WIPQty.ToString());
            if (_configData._headerData.GetDecimalTValue(ProductionColNames.FGQty.ToString()) > wipQty)
            {
                _msgh.MessageBox(MessageType.Information, "Qty should be less than or equals to WIP Qty.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns 0 in every case. The screen is refreshed only after a successful update.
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
        /// An update needs an edit id, full validation and the pre-update check for the current
        /// EditCatogery. The reason window must then return a positive reason and non-empty
        /// comments; if either is missing, the method ends with no save and no message.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper fuh = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 && ValidateMasterTransaction() &&
                new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow win = fuh.UpdateTransactionReasonProcess();

                if (win.Reason > 0 && !string.IsNullOrEmpty(win.Comments))
                {
                    StringBuilder sbQuery = new StringBuilder();
                    // The batch is ordered so the stored voucher's current-stock effect and its
                    // stock-ledger rows are removed before the update query runs. Current stock is
                    // then updated for the edited voucher last. All four parts go to the database
                    // as one text.
                    sbQuery.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));

                    sbQuery.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));

                    sbQuery.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, _configData.screenFunctionalityList, FMData, win));

                    sbQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                    // As with saving, an empty result from TransactionUpdateProcess means success.
                    // Any other text brings up the generic error message.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(sbQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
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
        /// Prints only after a successful update. The HSN tax summary is filled before printing,
        /// and the screen is refreshed afterwards.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        public override void PrintDesignTransaction()
        {
            new FusilTransPrintProcess().PrintDesignProcess(this, FMData, FusilPrintMode.PrintDesign, _configData);
        }
        /// <summary>
        /// Returns true in every case. After a save, the voucher is printed and cleared only if
        /// CheckTransIdBeforePrint accepts the saved id, series and number; otherwise the saved
        /// voucher stays on screen unprinted.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                    new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }
        /// <summary>
        /// A voucher opened in view mode is printed straight from the loaded data and the screen is
        /// refreshed. Otherwise the reprint process picks a voucher, and a positive result leads to
        /// printing and clearing. Both paths pass 2 as the print argument, where a fresh print
        /// passes 1.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            #region ReprintProcess

            if (_configData._editTransDetails._ViewTransId > 0)
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                RefreshTransaction();
            }
            else if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                TransClearProcess();
            }
            #endregion ReprintProcess

            return true;
        }

        /// <summary>
        /// Returns 1 whatever CancelTransactionProcess returns.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 1;
        }

        /// <summary>
        /// The cancel window writes the chosen voucher id into _viewModel._transId, and 0 means
        /// nothing was chosen. The cancel goes ahead only if the e-invoice check allows it. The
        /// current-stock reversal query for that id is then passed to CancelMechanism together with
        /// the window's series, number, reason and details.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        { 
            // Cancel clears the ERP barcode details table, as delete does.
            string[] tableList1 = { ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString() };
            FTransCancelHelper fth = new FTransCancelHelper();
            V2CancelTransWindow win = fth.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherDate.ToString()).ToString(),
                             FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if (_einHelper.EInvoiceCancelValidationProcess(_viewModel._transId, "cancel"))
                {
                    string stockFCurrentCancelQuery = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                    return fth.CancelMechanism(this, tableList1, _configData, _viewModel._transId, win.VoucherSeries,
                                                    win.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.VoucherDate.ToString()).ToString(),
                                                    screenFunctionalityList, stockFCurrentCancelQuery, win.Reason, win.Details, showWindow);
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns 0 whatever DeleteTransactionProcess returns.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Follows CancelTransactionProcess: the delete window sets _viewModel._transId, the
        /// e-invoice check runs with "delete", and the stock reversal query and the window go to
        /// DeleteMechanism. Because _transId is shared, a cancel or delete overwrites the id kept
        /// from the last save.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] tableList2 = { ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString() };
            FTransDeleteHelper fdh = new FTransDeleteHelper();
            V2DeleteTransWindow win = fdh.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherDate.ToString()).ToString(),
                         FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if (_einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData))
                {
                    string stockFCurrentCancelQuery = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);

                    return fdh.DeleteMechanism(this, tableList2, _configData, _viewModel._transId, FMData,
                                                           _configData._headerData.GetStringTValue(FCols.VoucherDate.ToString()).ToString(), screenFunctionalityList, stockFCurrentCancelQuery, win, showWindow);
                }
            }
            return 0;
        }

        /// <summary>
        /// The view process is disposed before base.ViewTransaction runs. Header barcodes are then
        /// restored for the viewed voucher the way EditTransaction does it, with _ViewTransId in
        /// place of _EditTransId.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            using (FusilTransViewProcess fusilTransViewProcess = new FusilTransViewProcess(this))
            {
                fusilTransViewProcess.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
              // Barcodes Filling in View

                if (_configData._editTransDetails._ViewTransId > 0)
                {
                    if (_configData._headerData._MyDict.ContainsKey(ERPTransCols.HBarcodes.ToString()))
                    {
                            int menuItemId = FMData.MenuItemId;
                            if (FMData.BaseMenuItemId > 0)
                            {
                                menuItemId = FMData.BaseMenuItemId;
                            }
                            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._Product)))
                            {
                                _fth.GetProductProperties(_configData._headerData.GetCMDTValue(ProductionColNames.FinalGoodId.ToString()).Id, _configData._headerData._MyDict, _configData._headerData);
                            }
                            else
                            {
                                _fth.GetProductProperties(_configData._headerData.GetCMDTValue(ProductionColNames.FinishedGoodId.ToString()).Id, _configData._headerData._MyDict, _configData._headerData);
                            }

                            DataTable dtBarcode = new GetBarcodesInfo().GetERPBarcodes(_configData._editTransDetails._ViewTransId, 0, 0, 1, 0, _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id);

                            if (dtBarcode != null && dtBarcode.Rows.Count > 0)
                            {
                                string barcodeTxt = string.Empty;
                                List<CommonMstData> lstOutPut = new FusilDesignerHelper().GetBarcodesListByVoucher(dtBarcode, _configData._editTransDetails._ViewTransId, 0, out barcodeTxt);
                                _configData._headerData.AssignKeyValue(ERPTransCols.HBarcodes.ToString(), barcodeTxt);
                                _configData._headerData.AddMemberToDict(ERPTransCols.HBarcodesList.ToString(), FDataTypes.List.ToString(), lstOutPut);
                                if (lstOutPut.Count > 0)
                                {
                                    _configData._headerData.AddMemberToDict(ERPTransCols.HBarcodeId.ToString(), FDataTypes.LongT.ToString(), lstOutPut[0].Id);
                                    _configData._headerData.AddMemberToDict(ERPTransCols.HBId.ToString(), FDataTypes.LongT.ToString(), lstOutPut[0].ParentId);
                                    _erpHelper.BarcodePropetiesFillingProcessInHeaderEdit(lstOutPut[0], _configData._headerData);
                                }
                                // In this view path the editor list is replaced only when an edit
                                // id is also set, so a plain view keeps the list stored under
                                // HBarcodesList alone.
                                if (_configData._editTransDetails._EditTransId > 0)
                                {
                                    FTransValuesData barcodeListData = _configData._headerData.GetValue(ERPTransCols.HBarcodesList.ToString());
                                    List<CommonMstData> lstHeaderBarcodes = new List<CommonMstData>();
                                    for (int barDtc1 = 0; barDtc1 < lstOutPut.Count(); barDtc1++)
                                    {
                                        lstHeaderBarcodes.Add(lstOutPut[barDtc1]);
                                    }
                                    barcodeListData.TEditValue = lstHeaderBarcodes;
                                }
                            }

                        if (_configData._headerData.GetLongTValue(FCols.InscKindId.ToString()).Equals(0))
                        {
                            _configData._headerData.AssignKeyValue(ERPTransCols.HBarcodes.ToString(), string.Empty);
                        }
                    }
                }
        }
        #region Cash Transactions

        /// <summary>
        /// The manual voucher series, number and flag come back through out parameters directly
        /// into the view-model fields.
        /// </summary>
        public override int ManualVoucherTransaction()
        {
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }

        /// <summary>
        /// Returns true in every case, whatever the configuration window does.
        /// </summary>
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }



        #endregion Cash Transactions

        #region Control Properties

        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            if (columnData.Address.StartsWith("H"))
            {

            }
            else if (columnData.Address.StartsWith("B"))
            {

            }
            return 0;
        }

        /// <summary>
        /// Central focus-loss dispatcher. Header columns have addresses starting with H, body
        /// columns with B. base.LostKeyboardFocus runs in every case, also when columnData is null.
        /// Most recalculating branches end with the same tail: bill value before round-off, bill
        /// value and balance, then RateConversionProcess, so totals and converted rates follow each
        /// edit.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                #region Header
                if (columnData.Address.StartsWith("H"))
                {
                    // The first body grid is fetched once and shared by every header case that
                    // recalculates rows or totals.
                    BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData); 
                    switch (columnData.ColumnName)
                    {
                        // A date change recalculates every row with the first flag set, as a
                        // price-list change does. Charge and deduction taxes are then redone
                        // before the totals and rate conversion.
                        case nameof(FCols.Date):
                            _erpCalHelper.ERPCalculationsForAllRows(body, _configData._headerData, true, true, false, false);

                            _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                            _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                            RateConversionProcess(_configData);

                            break;
                        // Branch preferences take effect only for a new voucher, because
                        // SetBranchPreferences returns early when an edit or view id is set.
                        case nameof(FCols.BranchId):
                            SetBranchPreferences();
                            break;
                        // Barcode reads and searches in this class take the header BinId. Changing
                        // the bin therefore clears the header barcodes and the barcode-type body
                        // rows.
                        case nameof(FCols.BinId):
                            ClearBarcodesForBodyAndHeader();
                            break;
                        case nameof(ProductionColNames.ExcessBinId):
                            new ProductionHelper().ExcessAvlQty(rowData, FMData, _configData._headerData);
                            break;
                        // The three bin combos follow the location: WIP and excess take transit
                        // bins, and damaged takes damaged bins.
                        case nameof(FCols.LocationId):
                            _fdh.GetTransitBinsByLocation(columnData.ColumnName, ProductionColNames.WIPBinId.ToString(), _configData._headerData);
                            _fdh.GetTransitBinsByLocation(columnData.ColumnName, ProductionColNames.ExcessBinId.ToString(), _configData._headerData);
                            _fdh.GetDamagedBinsByLocation(columnData.ColumnName, ProductionColNames.DMBinId.ToString(), _configData._headerData);
                            break;
                        // A new party changes the tax class, the charges-and-deductions and
                        // payment accounts, the e-way bill defaults and the party details. Every
                        // row and the header are then recalculated with the first flag off before
                        // the totals.
                        case nameof(FCols.AccountId):
                            _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                            _fdh.ChangeAccountIdInCDAndPay(_configData);

                            // For branch receipts, the e-way bill defaults are read against
                            // ToBranchId instead of AccountId.
                            string toBranchColumn = FCols.AccountId.ToString();
                            if (FMData.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._BranchReceipt)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._BranchReceipt)))
                            {
                                toBranchColumn = FCols.ToBranchId.ToString();
                            }
                            _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, toBranchColumn);

                            _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
                             _erpCalHelper.ERPCalculationsForAllRows(body, _configData._headerData, false, true, false, false);
                             _erpCalHelper.ERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                            _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                            RateConversionProcess(_configData);
                            break;
                        // ToBranchId refills the to-location list and recomputes the e-way bill
                        // defaults. It does not recalculate rows or totals.
                        case nameof(ERPTransCols.ToBranchId):
                            _fdh.GetLocationsByBranch(columnData.ColumnName, ERPTransCols.ToLocationId.ToString(), _configData._headerData);
                            string toBranchColumn1 = FCols.AccountId.ToString();
                            if (FMData.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._BranchReceipt)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._BranchReceipt)))
                            {
                                toBranchColumn1 = FCols.ToBranchId.ToString();
                            }
                            _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, toBranchColumn1);

                            break;
                        // The to-bin list is refilled for the newly chosen to-location.
                        case nameof(ERPTransCols.ToLocationId):
                            _fdh.GetBinsByLocation(columnData.ColumnName, ERPTransCols.ToBinId.ToString(), _configData._headerData);
                            break;
                        // A price-list change recalculates rows and header with the first flag
                        // set, then reruns the totals and rate conversion.
                        case nameof(FCols.PriceListId):
                            _erpCalHelper.ERPCalculationsForAllRows(body, _configData._headerData, true, true, false, false);
                            _erpCalHelper.ERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
                            _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                            RateConversionProcess(_configData);
                            break;
                        // Rows and header are recalculated with the first flag off. Charge and
                        // deduction taxes are then redone for the new class before the totals.
                        case nameof(FCols.TaxClass):
                            _erpCalHelper.ERPCalculationsForAllRows(body, _configData._headerData, false, true, false, false);
                            _erpCalHelper.ERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);

                            _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                            _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                            RateConversionProcess(_configData);
                            break;
                        // Only the header calculation runs, with all three flags set; the body is
                        // not touched until a row is added.
                        case nameof(FCols.Product):
                            _erpCalHelper.ERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
                            break;
                        // Edits to any of the six WOP fields rerun only the header calculation,
                        // with the first and third flags off.
                        case nameof(FCols.WOPQTY):
                        case nameof(FCols.WOPRATE):
                        case nameof(FCols.WOPDISCRATE):
                        case nameof(FCols.WOPDISC):
                        case nameof(FCols.WOPADDLDISCRATE):
                        case nameof(FCols.WOPADDLDISC):
                            _erpCalHelper.ERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                            break;

                        // The header calculation runs only if the alias process left an alias with
                        // an Id above 0. An unknown alias leaves the header values as they were.
                        case nameof(FCols.ProductAlias):
                            _fdh.ProductAliasProcess(_configData);
                            CommonMstData headerSaName = _configData._headerData.GetCMDTValue(FCols.ProductAlias.ToString());
                            if (headerSaName != null && headerSaName.Id > 0)
                            {
                                _erpCalHelper.ERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
                            }
                            break;
                       
                        // A round-off type change reruns only the totals and rate conversion, not
                        // the row calculations.
                        case nameof(FCols.RoundoffType):
                            _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                            _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                            RateConversionProcess(_configData);
                            break;
                        // BvBfrRoundoff is the edited value itself, so only the step after it,
                        // bill value and balance, is rerun.
                        case nameof(FCols.BvBfrRoundoff):
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        // A finished-good change refills the BOM combo, and a quantity change
                        // reruns the BOM quantity process.
                        case nameof(ProductionColNames.FinishedGoodId):
                            new ERPSPBOMHelper().ComboBOMList(_configData);
                            break;
                        case nameof(ProductionColNames.FGQty):
                        case nameof(ProductionColNames.BOMFGQty):
                            new ERPSPBOMHelper().FGQtyProcess(_configData);
                            break;
                        // A section change refills the section's BOMs, and a BOM change runs the
                        // BOM selection process; neither recalculates totals here.
                        case nameof(FCols.HSectionId):
                            new ProductionHelper().FillSectionWiseBomsInComboBox(_configData, FMData);
                            break;
                        case nameof(FCols.BOMId):
                            new ProductionHelper().BOMSelectionChangedProcess(_configData, FMData);
                            break;

                    }
                }
                #endregion Header
                #region BodyRows
                else if (columnData.Address.StartsWith("B"))
                {
                    // getting current details
                    BFD body = _fdh.GetBFD(columnData.Address, _configData);
                    // Body handling needs a row; with a null rowData the method goes straight to
                    // the base handler.
                    if (rowData != null)
                    {
                        // PCost is read once before the switch. The margin work below therefore
                        // uses the cost as it stood when focus left the cell.
                        decimal pcost = rowData.GetDecimalTValue(ERPTransCols.PCost.ToString());
                        switch (columnData.ColumnName)
                        {
                            // A new unit first refreshes CF and Qty, then the row and the totals
                            // are recalculated.
                            case nameof(ERPTransCols.UnitId):
                                CFGettingProcessByUnitId(rowData);
                                _erpCalHelper.ERPCalculations(rowData, _configData._headerData, false, true, false, false, body);
                                _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                                RateConversionProcess(_configData);
                                break;
                            // CFQty is turned into Qty first, so the row calculation sees the new
                            // quantity.
                            case nameof(ERPTransCols.CFQty):
                                CFQtyCalcutaion(rowData);
                                _erpCalHelper.ERPCalculations(rowData, _configData._headerData, false, true, false, false, body);
                                _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                                RateConversionProcess(_configData);
                                break;
                            // Quantity or rate edits first work out the excess quantity, then
                            // recalculate the row, the totals and the rate conversion.
                            case nameof(FCols.Qty):
                            case nameof(FCols.MainUnitQty):
                            case nameof(FCols.RATE):
                                new ProductionHelper().CalculateExcessQty(rowData, _configData._headerData, FMData);
                                _erpCalHelper.ERPCalculations(rowData, _configData._headerData, false, true, false, false, body);
                                _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                                RateConversionProcess(_configData);
                                break;
                            // A zero rate also zeroes the amount, so an old DISC does not survive.
                            // NetRSP is refreshed afterwards as RSP minus RSPDisc.
                            case nameof(FCols.DISCRATE):
                                if (rowData.GetDecimalTValue(FCols.DISCRATE.ToString()).Equals(0))
                                {
                                    rowData.AssignKeyValue(FCols.DISC.ToString(), 0);
                                }
                                _erpCalHelper.ERPCalculations(rowData, _configData._headerData, false, true, false, false, body);
                                _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                                rowData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.RSP.ToString()) - rowData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                                break;
                            case nameof(FCols.DISC):
                                // Entering a discount amount makes the rate follow it, taken
                                // against the row's gross.
                                decimal discRateCalRSP = _erpHelper.RSPDiscRateCalculation(rowData.GetDecimalTValue(FCols.DISC.ToString()), rowData.GetDecimalTValue(FCols.GROSS.ToString()));
                                rowData.AssignKeyValue(FCols.DISCRATE.ToString(), discRateCalRSP);

                                _erpCalHelper.ERPCalculations(rowData, _configData._headerData, false, true, false, false, body);
                                _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                                rowData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.RSP.ToString()) - rowData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                                break;
                            // A zero additional rate also zeroes ADDLDISC before the row is
                            // recalculated, as the DISCRATE case does for DISC.
                            case nameof(FCols.ADDLDISCRATE):
                                if (rowData.GetDecimalTValue(FCols.ADDLDISCRATE.ToString()).Equals(0))
                                {
                                    rowData.AssignKeyValue(FCols.ADDLDISC.ToString(), 0);
                                }
                                _erpCalHelper.ERPCalculations(rowData, _configData._headerData, false, true, false, false, body);
                                _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                                break;
                            case nameof(FCols.ADDLDISC):
                                // The additional discount rate is taken against the amount after
                                // the first discount, the gross less the discount.
                                decimal addldiscrateCalRSP = _erpHelper.RSPDiscRateCalculation(rowData.GetDecimalTValue(FCols.ADDLDISC.ToString()), rowData.GetDecimalTValue(FCols.GROSS.ToString()) - rowData.GetDecimalTValue(FCols.DISC.ToString()));
                                rowData.AssignKeyValue(FCols.ADDLDISCRATE.ToString(), addldiscrateCalRSP);

                                _erpCalHelper.ERPCalculations(rowData, _configData._headerData, false, true, false, false, body);
                                _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                                break;
                            // After a GMD edit, totals are rerun only when CheckTransactionType
                            // accepts the current edit details.
                            case nameof(FCols.GMD):
                                _erpCalHelper.CalculateAfterGMDValues(rowData, _configData._headerData, body);
                                if (_dexph.CheckTransactionType(_configData._editTransDetails))
                                {
                                    _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                                    _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                                }
                                break;
                            // An RSP above a positive MRP is reset to 0, not lowered to MRP. With
                            // MRP 100, an RSP of 120 becomes 0, and margin, discount and net are
                            // then worked from 0. With MRP 0, any RSP is kept.
                            case nameof(FCols.RSP):
                                if (rowData.GetDecimalTValue(FCols.MRP.ToString()) > 0)
                                {
                                    if (rowData.GetDecimalTValue(FCols.RSP.ToString()) > rowData.GetDecimalTValue(FCols.MRP.ToString()))
                                    {
                                        rowData.AssignKeyValue(FCols.RSP.ToString(), 0);
                                    }
                                }
                                decimal rspMarginCalError = _erpHelper.RSPMarginCalculation(pcost, rowData.GetDecimalTValue(FCols.RSP.ToString()));
                                rowData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), rspMarginCalError);
                                decimal discRSP = _erpHelper.RSPDiscCalculation(rowData.GetDecimalTValue(FCols.RSP.ToString()), rowData.GetDecimalTValue(ERPTransCols.RSPDiscRate.ToString()));
                                rowData.AssignKeyValue(ERPTransCols.RSPDisc.ToString(), discRSP);
                                decimal netRSP = _erpHelper.CalculateNetRSP(rowData.GetDecimalTValue(FCols.RSP.ToString()), discRSP);
                                rowData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), netRSP);

                                break;
                            // RSP is derived from the markup, PCost and MRP. When that gives 0,
                            // markup and margin are cleared. Margin, RSP discount and net RSP are
                            // then worked out again from the new RSP.
                            case nameof(ERPTransCols.RSPMarkup):
                                decimal rspCalculation = _erpHelper.RSPCalculationByMarkup(rowData.GetDecimalTValue(ERPTransCols.RSPMarkup.ToString()), pcost, rowData.GetDecimalTValue(FCols.MRP.ToString()));
                                rowData.AssignKeyValue(FCols.RSP.ToString(), rspCalculation);
                                if (rowData.GetDecimalTValue(FCols.RSP.ToString()) == 0)
                                {
                                    rowData.AssignKeyValue(ERPTransCols.RSPMarkup.ToString(), 0);
                                    rowData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), 0);
                                }
                                decimal margincalError = _erpHelper.RSPMarginCalculation(pcost, rowData.GetDecimalTValue(FCols.RSP.ToString()));
                                rowData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), margincalError);
                                decimal discValue = _erpHelper.RSPDiscCalculation(rspCalculation, rowData.GetDecimalTValue(ERPTransCols.RSPDiscRate.ToString()));
                                rowData.AssignKeyValue(ERPTransCols.RSPDisc.ToString(), discValue);
                                decimal netValue = _erpHelper.CalculateNetRSP(rowData.GetDecimalTValue(FCols.RSP.ToString()), discValue);
                                rowData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), netValue);

                                break;
                            // RSP is derived from the margin, PCost and MRP, and a result of 0
                            // clears the margin. Discount and net are worked from the new RSP.
                            case nameof(ERPTransCols.RSPMargin):
                                decimal rspMargin = _erpHelper.RSPCalculationByMargin(rowData.GetDecimalTValue(ERPTransCols.RSPMargin.ToString()), pcost, rowData.GetDecimalTValue(FCols.MRP.ToString()));
                                rowData.AssignKeyValue(FCols.RSP.ToString(), rspMargin);
                                if (rowData.GetDecimalTValue(FCols.RSP.ToString()) == 0)
                                {
                                    rowData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), 0);
                                }
                                decimal discrValue = _erpHelper.RSPDiscCalculation(rspMargin, rowData.GetDecimalTValue(ERPTransCols.RSPDiscRate.ToString()));
                                rowData.AssignKeyValue(ERPTransCols.RSPDisc.ToString(), discrValue);
                                decimal netrValue = _erpHelper.CalculateNetRSP(rowData.GetDecimalTValue(FCols.RSP.ToString()), discrValue);
                                rowData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), netrValue);

                                break;
                            // A new discount rate gives a new RSP discount against the current
                            // RSP, and net RSP follows from both.
                            case nameof(ERPTransCols.RSPDiscRate):
                                decimal discrCal = _erpHelper.RSPDiscCalculation(rowData.GetDecimalTValue(FCols.RSP.ToString()), rowData.GetDecimalTValue(ERPTransCols.RSPDiscRate.ToString()));
                                rowData.AssignKeyValue(ERPTransCols.RSPDisc.ToString(), discrCal);
                                decimal netDiscrCal = _erpHelper.CalculateNetRSP(rowData.GetDecimalTValue(FCols.RSP.ToString()), discrCal);
                                rowData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), netDiscrCal);
                                break;
                            // The rate is worked back from the entered discount against RSP. If
                            // that rate comes out 0, the discount is cleared too, so net RSP then
                            // equals RSP.
                            case nameof(ERPTransCols.RSPDisc):
                                decimal discCal = _erpHelper.RSPDiscRateCalculation(rowData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()), rowData.GetDecimalTValue(FCols.RSP.ToString()));
                                rowData.AssignKeyValue(ERPTransCols.RSPDiscRate.ToString(), discCal); if (discCal == 0)
                                {
                                    rowData.AssignKeyValue(ERPTransCols.RSPDisc.ToString(), 0);
                                }

                                decimal netDiscrCNal = _erpHelper.CalculateNetRSP(rowData.GetDecimalTValue(FCols.RSP.ToString()), rowData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                                rowData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), netDiscrCNal);
                                break;
                            // WSP and WSPMargin each set the other from PCost, so whichever one
                            // was edited wins.
                            case nameof(ERPTransCols.WSP):
                                decimal wspCalculation = _erpHelper.WSPMarginCalculation(pcost, rowData.GetDecimalTValue(ERPTransCols.WSP.ToString()));
                                rowData.AssignKeyValue(ERPTransCols.WSPMargin.ToString(), wspCalculation);
                                break;
                            case nameof(ERPTransCols.WSPMargin):
                                decimal wspMargin = _erpHelper.WSPCalculationByMargin(pcost, rowData.GetDecimalTValue(ERPTransCols.WSPMargin.ToString()));
                                rowData.AssignKeyValue(ERPTransCols.WSP.ToString(), wspMargin);
                                break;
                            // TokenRate and TokenAmt exclude each other. A positive value in one
                            // sets the other to 0, while a zero leaves both as they are.
                            case nameof(ERPTransCols.TokenRate):
                                if (rowData.GetDecimalTValue(ERPTransCols.TokenRate.ToString()) > 0)
                                {
                                    rowData.AssignKeyValue(ERPTransCols.TokenAmt.ToString(), 0);
                                }
                                break;
                            case nameof(ERPTransCols.TokenAmt):
                                if (rowData.GetDecimalTValue(ERPTransCols.TokenAmt.ToString()) > 0)
                                {
                                    rowData.AssignKeyValue(ERPTransCols.TokenRate.ToString(), 0);
                                }
                                break;
                        }
                    }
                }
                #endregion BodyRows
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Empties the header barcode list and text when that column exists, then drops the
        /// barcode-type rows from the first body grid.
        /// </summary>
        void ClearBarcodesForBodyAndHeader()
        {
            //Header Barcodes Clearing
            if (_configData._headerData._MyDict.ContainsKey(ERPTransCols.HBarcodesList.ToString()))
            {
                _configData._headerData.AddMemberToDict(ERPTransCols.HBarcodesList.ToString(), FDataTypes.List.ToString(), new List<CommonMstData>());
                _configData._headerData.AssignKeyValue(ERPTransCols.HBarcodes.ToString(), string.Empty);
            }

            //Body Regarding Barcodes Clearing
            BFD body = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.ClearBodyBarcodeTypeProducts(body, _configData);
        }

        /// <summary>
        /// Rows with an InscKindId above 0 are first collected into a separate list, so removing
        /// them from the observable collection does not disturb the loop. Each row is recorded as
        /// deleted against the edit id before it is removed.
        /// </summary>
        public void ClearBodyBarcodeTypeProducts(BFD bfd)
        {
            ObservableCollection<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd);
            if (bodyDataSource != null && bodyDataSource.Count > 0)
            {
                List<FTransDynamicData> lstTempRows = bodyDataSource.ToList().Where(x => x.GetLongTValue(FCols.InscKindId.ToString()) > 0).ToList();
                if (lstTempRows != null && lstTempRows.Count > 0)
                {
                    for (int i = 0; i < lstTempRows.Count; i++)
                    {
                        _dexph.AddRowToDeletedRowsList(bfd, _configData._editTransDetails._EditTransId, lstTempRows[i]);
                        bodyDataSource.Remove(lstTempRows[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Only rows with both a product and a unit get a CF. ISNULL turns a stored null into 1,
        /// and a missing row leaves the default of 1. decimal.TryParse sets the value to 0 when the
        /// text is not a number.
        /// </summary>
        private void CFGettingProcessByUnitId(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                long productId = rowData.GetCMDTValue(FCols.ProductId.ToString()).Id;
                long unitId = rowData.GetCMDTValue(ERPTransCols.UnitId.ToString()).Id;
                if (productId > 0 && unitId > 0)
                {
                    decimal conversionFactor = 1;
                    string qryCF = "Select ISNULL(ConversionFactor,1) as CF From dbo.MstAlternativeUnits where MstId =" + productId
                                   + " and AlternativeUnitId = " + unitId;
                    string result = new GetDataBaseResultHelper().GetResultFromDB(qryCF);
                    if (!string.IsNullOrEmpty(result))
                    {
                        decimal.TryParse(result, out conversionFactor);
                    }

                    rowData.AssignKeyValue(ERPTransCols.CF.ToString(), (conversionFactor));

                    // Qty is reworked from CFQty only when CFQty is above 0. For a CF of 12 and a
                    // CFQty of 2, Qty becomes 24.
                    if (rowData.GetDecimalTValue(ERPTransCols.CFQty.ToString()) > 0)
                    {
                        rowData.AssignKeyValue(FCols.Qty.ToString(), rowData.GetDecimalTValue(ERPTransCols.CFQty.ToString()) * rowData.GetDecimalTValue(ERPTransCols.CF.ToString()));
                    }

                }

            }
        }

        /// <summary>
        /// Qty is CFQty times CF; for example, 3 × 6 gives 18. A CFQty of 0 or less leaves Qty
        /// unchanged. BodyValuesFillingProcess does the inverse when rows are loaded.
        /// </summary>
        private void CFQtyCalcutaion(FTransDynamicData rowData)
        {
            if (rowData.GetDecimalTValue(ERPTransCols.CFQty.ToString()) > 0)
            {
                rowData.AssignKeyValue(FCols.Qty.ToString(), rowData.GetDecimalTValue(ERPTransCols.CFQty.ToString()) * rowData.GetDecimalTValue(ERPTransCols.CF.ToString()));
            }
        }
        /// <summary>
        /// Buttons are told apart by column name. Header buttons act on the whole voucher, while
        /// body buttons run only for the B1 grid and a non-null row. base.ButtonProcess runs for
        /// every call, and the section combo is refilled afterwards for the two pending buttons.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    #region HeaderRows
                    switch (columnData.ColumnName)
                    {
                        // After the row is added, totals and line-wise costs are rebuilt, then the
                        // header product fields are cleared for the next entry.
                        case nameof(FCols.Add):
                            AddButtonClickProcess();
                            _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                            _erpCalHelper.CalculateLineWiseCosts(_configData._headerData, body);
                            new ERPSIAddProcess().ClearProductsFieldsInHeader(_configData);
                            break;
                        case nameof(FCols.AddProducts):
                            AddProductsButtonProcess();
                            _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                            RateConversionProcess(_configData);
                            break;
                        case nameof(FCols.GarmentsAdd):
                            AddGarmentsProductsButtonProcess();
                            _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                            RateConversionProcess(_configData);
                            break;
                        
                        // OutAdd uses the other AddButtonClickProcess overload, with FMData and no
                        // row list, and skips the line-wise cost step.
                        case nameof(FCols.OutAdd):
                            OutAddButtonClickProcess();
                            _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                            new ERPSIAddProcess().ClearProductsFieldsInHeader(_configData);
                            break;
                        case nameof(FCols.ChargesDeductions):
                            ChargesDeductionsProcess();
                            break;
                        case nameof(FCols.BillsAdjustment):
                            BAButtonProcess();
                            break;
                        case nameof(FCols.Pay):
                            PaymentsProcess();
                            break;
                        case nameof(FCols.DA):
                            DocumentAttachmentProcess();
                            break;
                        case nameof(FCols.CS):
                            BtnCustomerSearch();
                            break;
                        case nameof(FCols.CC):
                            BtnCustomerCreation();
                            break;
                        case nameof(FCols.SP):
                            BtnSearchPanel();
                            break;
                        case nameof(FCols.BBrowse):
                            BBrowseProcess();
                            break;
                        case nameof(FCols.DiscPersFill):
                            DiscPercentageFillButtonProcess();
                            break;

                        case nameof(FCols.DiscAmountFill):
                            DiscAmountFillButtonProcess();
                            break;
                        case nameof(FCols.AddlDiscPersFill):
                            AddlDiscPercentageFillButtonProcess();
                            break;

                        case nameof(FCols.AddlDiscAmountFill):
                            AddlDiscAmountFillButtonProcess();
                            break;
                        case nameof(FCols.RSPMarginFill):
                            RSPMarginFillButtonProcess();
                            break;
                        case nameof(FCols.RSPDiscRateFill):
                            RSPDiscFillButtonProcess();
                            break;
                        case nameof(FCols.CopyVNoFill):
                            CopyVNoFillProcess();
                            break;
                        case nameof(FCols.IC):
                            ImportCostsProcess();
                            break;
                        case nameof(FCols.HMBAdd):
                            ERPManualBarcodeProcessForHeader(rowData);
                            break;
                        case nameof(FCols.BOMGet):
                            new ERPSPBOMHelper().GetFillingProcess(_configData);
                            break;
                        case nameof(FCols.HSNSummary):
                            _fth.GetTaxSummaryDetailsByHSN(_configData, true);
                            break;
                        // This column is matched by a literal name. The returned dictionary
                        // replaces _eWaybillDict, and the view id is passed in.
                        case "EWaybillDetails":

                            bool isCancelled = false;
                            _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict,
                                _configData._headerData, _configData._editTransDetails._ViewTransId, out isCancelled);

                            break;

                        #region BOM
                        case nameof(FCols.BOMFGAdd):
                            AddBOMFGProductsProcess(_configData._headerData, _configData);
                            break;

                        #endregion BOM

                        #region BarcodePacking
                        // PAdd, like BOMFGAdd, passes the header itself as the row, so the chosen
                        // barcodes are written into header columns.
                        case nameof(FCols.PAdd):
                            PAddButtonProcess(_configData._headerData, _configData);
                            break;
                        #endregion BarcodePacking

                        case nameof(FCols.ProductCreation):
                            new MastersCreationHelper().ProductCreation();
                            break;
                        case nameof(FCols.PartyCreation):
                            new MastersCreationHelper().PartyCreation(Convert.ToInt32(CalroVio.Enums.MenuItemId._AddPartyAccount), _configData._headerData);
                            break;
                    }
                    #endregion HeaderRows
                }
                else if (columnData.Address.Equals(FTabs.B1.ToString()) && rowData != null)
                {
                    #region BodyRows
                    switch (columnData.ColumnName)
                    {
                        case nameof(FCols.BarcodeDetails):
                            BtnBarcodeDetailsProcess(rowData, true);
                            break;

                        // This button uses a new ERPCalculationHelper instead of _erpCalHelper.
                        case nameof(FCols.MBAdd):
                            new ERPCalculationHelper().ERPManualBarcodeProcess(rowData, _configData);
                            break;
                        case nameof(FCols.BOMMBAdd):
                            AddSerialNoProductsProcess(rowData, _configData);
                            break;
                    }
                    #endregion BodyRows
                }
            }
            int result = base.ButtonProcess(sender, columnData, rowData);

            // The base handler has already run here, so for these two buttons the section list is
            // rebuilt after the base handling.
            if (columnData != null)
            {
                if (columnData.ColumnName.Equals("GetPendingIssues") || columnData.ColumnName.Equals("GetPendingPlannings"))
                {
                    new ProductionHelper().FillSectionsCombo(_configData, FMData);
                }
            }
            return result;
        }

        /// <summary>
        /// The window does its work between construction and disposal. The using block has no body,
        /// and nothing is read back from it.
        /// </summary>
        private void BtnBarcodeDetailsProcess(FTransDynamicData rowData, bool openPopup)
        {
            if (rowData != null)
            {
                using (ERPBarcodeDetailsWindow barcDetWin = new ERPBarcodeDetailsWindow(rowData, openPopup))
                {
                }
            }
        }

        /// <summary>
        /// Opens the barcode search for the header product, quantity, bin and rack, seeded with the
        /// current list. On OK, the list is rebuilt from the rows ticked in the search window's
        /// Body grid: names joined by commas (A, B, C give "A,B,C"), and Qty and StockQty kept as
        /// text in TypeName and TypeIds. Cancelling leaves the row untouched. OK with nothing
        /// ticked empties the list and text but keeps the racks.
        /// </summary>
        private FTransDynamicData PAddButtonProcess(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            // Product properties are set on the row before its values are read for the search.
            new FusilTransHelper().SetProductProperties(rowData, FCols.ProductId.ToString());
            List<CommonMstData> barcodeList = new List<CommonMstData>();
            // A stored value of any other type is ignored, and the search starts from an empty
            // list.
            if (rowData.GetTValue(ERPTransCols.HBarcodesList.ToString()) != null)
            {
                if (rowData.GetTValue(ERPTransCols.HBarcodesList.ToString()) is List<CommonMstData>)
                {
                    barcodeList = rowData.GetTValue(ERPTransCols.HBarcodesList.ToString()) as List<CommonMstData>;
                }
            }

            long RackId = rowData.GetCMDTValue(ERPTransCols.HRackId.ToString()).Id;
            using (ERPBOMBodyBarcodeSearchUC barcodeSearch = new ERPBOMBodyBarcodeSearchUC
                (configData._headerData.GetCMDTValue(FCols.BinId.ToString()), rowData.GetCMDTValue(ProductionColNames.HProductId.ToString()),
                rowData.GetDecimalTValue(ProductionColNames.HQty.ToString()), barcodeList, RackId))
            {
                if (barcodeSearch.cwin.OKClicked)
                {
                    string barcode = string.Empty;
                    barcodeList = new List<CommonMstData>();
                    BFD body1 = _fdh.GetBFD(FTabs.Body.ToString(), barcodeSearch._configData);
                    List<FTransDynamicData> lstDetails = _dexph.GetBodyDataSource(body1).ToList().Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString())).ToList();
                    for (int dtc = 0; dtc < lstDetails.Count; dtc++)
                    {
                        CommonMstData barData = new CommonMstData();
                        barData.Id = lstDetails[dtc].GetLongTValue(FCols.BarcodeId.ToString());
                        barData.Name = lstDetails[dtc].GetStringTValue(FCols.BarcodeName.ToString());
                        barData.ParentId = lstDetails[dtc].GetLongTValue(FCols.BId.ToString());
                        barData.TypeName = lstDetails[dtc].GetDecimalTValue(FCols.Qty.ToString()).ToString();
                        barData.TypeIds = lstDetails[dtc].GetDecimalTValue(FCols.StockQty.ToString()).ToString();
                        if (dtc == lstDetails.Count - 1)
                        {
                            barcode += barData.Name;
                            barcodeList.Add(barData);
                        }
                        else
                        {
                            barcode = barcode + barData.Name + ",";
                            barcodeList.Add(barData);
                        }
                        if (dtc == 0)
                        {
                            // The first ticked row's rack becomes RackId here, and after the loop
                            // HRackId as well.
                            rowData.AssignKeyValue(ERPTransCols.RackId.ToString(), lstDetails[dtc].GetCMDTValue(ERPTransCols.RackId.ToString()));
                        }
                    }
                    rowData.AssignKeyValue(ERPTransCols.HBarcodes.ToString(), barcode);

                    if (lstDetails.Count > 0)
                    {
                        rowData.AssignKeyValue(ERPTransCols.HRackId.ToString(), lstDetails[0].GetCMDTValue(ERPTransCols.RackId.ToString()));
                    }
                    rowData.AddMemberToDict(ERPTransCols.HBarcodesList.ToString(), FDataTypes.List.ToString(), barcodeList);
                    rowData.AddMemberToDict(ERPTransCols.HIsUnique.ToString(), FDataTypes.Bool.ToString(), configData._headerData.GetBooleanTValue(ERPTransCols.HIsUnique.ToString()));
                }
            }
            return rowData;
        }

        /// <summary>
        /// Same flow as PAddButtonProcess, but for the finished good and BOMFGQty, and without
        /// setting product properties first.
        /// </summary>
        private FTransDynamicData AddBOMFGProductsProcess(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            List<CommonMstData> barcodeList = new List<CommonMstData>();
            if (rowData.GetTValue(ERPTransCols.HBarcodesList.ToString()) != null)
            {
                if (rowData.GetTValue(ERPTransCols.HBarcodesList.ToString()) is List<CommonMstData>)
                {
                    barcodeList = rowData.GetTValue(ERPTransCols.HBarcodesList.ToString()) as List<CommonMstData>;
                }
            }

            long RackId = rowData.GetCMDTValue(ERPTransCols.HRackId.ToString()).Id;
            using (ERPBOMBodyBarcodeSearchUC barcodeSearch = new ERPBOMBodyBarcodeSearchUC
                (configData._headerData.GetCMDTValue(FCols.BinId.ToString()), rowData.GetCMDTValue(ProductionColNames.FinishedGoodId.ToString()),
                rowData.GetDecimalTValue(ProductionColNames.BOMFGQty.ToString()), barcodeList, RackId))
            {
                if (barcodeSearch.cwin.OKClicked)
                {
                    string barcode = string.Empty;
                    barcodeList = new List<CommonMstData>();
                    BFD body1 = _fdh.GetBFD(FTabs.Body.ToString(), barcodeSearch._configData);
                    List<FTransDynamicData> lstDetails = _dexph.GetBodyDataSource(body1).ToList().Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString())).ToList();
                    for (int dtc = 0; dtc < lstDetails.Count; dtc++)
                    {
                        CommonMstData barData = new CommonMstData();
                        barData.Id = lstDetails[dtc].GetLongTValue(FCols.BarcodeId.ToString());
                        barData.Name = lstDetails[dtc].GetStringTValue(FCols.BarcodeName.ToString());
                        barData.ParentId = lstDetails[dtc].GetLongTValue(FCols.BId.ToString());
                        barData.TypeName = lstDetails[dtc].GetDecimalTValue(FCols.Qty.ToString()).ToString();
                        barData.TypeIds = lstDetails[dtc].GetDecimalTValue(FCols.StockQty.ToString()).ToString();
                        if (dtc == lstDetails.Count - 1)
                        {
                            barcode += barData.Name;
                            barcodeList.Add(barData);
                        }
                        else
                        {
                            barcode = barcode + barData.Name + ",";
                            barcodeList.Add(barData);
                        }
                        if (dtc == 0)
                        {
                            rowData.AssignKeyValue(ERPTransCols.RackId.ToString(), lstDetails[dtc].GetCMDTValue(ERPTransCols.RackId.ToString()));
                        }
                    }
                    rowData.AssignKeyValue(ERPTransCols.HBarcodes.ToString(), barcode);

                    if (lstDetails.Count > 0)
                    {
                        rowData.AssignKeyValue(ERPTransCols.HRackId.ToString(), lstDetails[0].GetCMDTValue(ERPTransCols.RackId.ToString()));
                    }
                    rowData.AddMemberToDict(ERPTransCols.HBarcodesList.ToString(), FDataTypes.List.ToString(), barcodeList);
                    rowData.AddMemberToDict(ERPTransCols.HIsUnique.ToString(), FDataTypes.Bool.ToString(), configData._headerData.GetBooleanTValue(ERPTransCols.HIsUnique.ToString()));
                }
            }
            return rowData;
        }

        private void CopyVNoFillProcess()
        {
            new CopyVoucherNoFillProcess().CopyVNoFillProcess(this, _configData._headerData.GetStringTValue(FCols.CopyVNo.ToString())
                                            , FMData, _configData);
        }

        /// <summary>
        /// Receipts open bills adjustment for purchase-return pending entries, and every other menu
        /// for purchase entries. Totals are recalculated while the window object is still in scope.
        /// </summary>
        private void BAButtonProcess()
        {
            #region BillsAdjustments

            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            int pendingType = 0;
            if (menuItemId == (int)CalroVio.Enums.MenuItemId._Receipts)
            {
                pendingType = Convert.ToInt32(PendingType.PurchaseReturn);
            }
            else
            {
                pendingType = Convert.ToInt32(PendingType.Purchase);
            }
            if (pendingType > 0)
            {
                using (FBillsAdjustments fba = new FBillsAdjustments(_configData._headerData, pendingType.ToString(), _configData._editTransDetails))
                {
                    BFD tab1 = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _erpCalHelper.CalculateBVBfrRoundoff(tab1, _configData);
                    _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                }
            }
            #endregion BillsAdjustments
        }
        #endregion Control Properties

        #region Control CheckBox Properties
        /// <summary>
        /// Header boxes are handled by column name, and base.CheckBoxProcess runs afterwards in
        /// every case.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {

            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    #region Header
                    BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        // The header is always recalculated, but rows and totals only when the
                        // body has rows.
                        case nameof(FCols.Inclusive):
                            _erpCalHelper.ERPCalculations(_configData._headerData, _configData._headerData, false, true, false, false, body);

                            List<FTransDynamicData> fTransDynamics = _dexph.GetBodyDataSource(body).ToList();
                            if (fTransDynamics != null && fTransDynamics.Count > 0)
                            {
                                _erpCalHelper.ERPCalculationsForAllRows(body, _configData._headerData, false, true, false, false);

                                _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                            }
                            break;
                        // EFW copies the check box into LoginUserOptions.EnableFootwear, and the
                        // screen is refreshed only when that option actually changes. Ticking
                        // while it is already enabled, or unticking while it is disabled, does
                        // nothing.
                        case nameof(ERPTransCols.EFW):
                            if (_configData._headerData.GetBooleanTValue(ERPTransCols.EFW.ToString()))
                            {
                                if (LoginUserOptions.EnableFootwear)
                                {
                                    
                                }
                                else
                                {
                                    LoginUserOptions.EnableFootwear = true;
                                    RefreshTransaction();
                                }
                            }
                            else
                            {
                                if (LoginUserOptions.EnableFootwear)
                                {
                                    LoginUserOptions.EnableFootwear = false;
                                    RefreshTransaction();
                                }
                            }
                            break;
                        // The e-invoice and e-way bill columns are added to the header dictionary
                        // first. The defaults are then filled against AccountId or, for branch
                        // receipts, ToBranchId.
                        case "IsEWaybill":
                            new TransReqValsHelper().AddEInvAndEWBColumnsToHeaderDictionary(_configData._headerData);

                            string toBranchColumn = FCols.AccountId.ToString();
                            if (FMData.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._BranchReceipt)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._BranchReceipt)))
                            {
                                toBranchColumn = FCols.ToBranchId.ToString();
                            }
                            _eWaybillDict =  _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, toBranchColumn);
                            break;

                    }
                    #endregion Header
                }
                else
                {
                    if (columnData.Address.Equals(FTabs.B1.ToString()))
                    {
                        _fdh.GetBFD(columnData.Address, _configData);
                    }
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        #endregion Control CheckBox Properties
        #region ERPCalculations
        /// <summary>
        /// For each row, three steps run in order, each using the one before: the discount per unit
        /// from Qty and Disc, then PCost from NetAmt and that per-unit discount, then the
        /// margin-based amounts from the new cost. Null rows are skipped.
        /// </summary>
        public void ERPPCostCalculationsForAllRows()
        {
            BFD body = _fdh.GetBFD("B1", _configData);
            List<FTransDynamicData> lstBodyData = _dexph.GetBodyDataSource(body).ToList();
            if (lstBodyData != null && lstBodyData.Count > 0)
            {
                for (int i = 0; i < lstBodyData.Count; i++)
                {
                    FTransDynamicData rowData = lstBodyData[i];
                    if (rowData != null)
                    {
                        _erpHelper.CalculatePDiscPerQty(rowData, rowData.GetDecimalTValue(FCols.Qty.ToString()), rowData.GetDecimalTValue(FCols.Disc.ToString()));
                        _erpHelper.CalculatePCost(rowData, rowData.GetDecimalTValue(FCols.NetAmt.ToString()), rowData.GetDecimalTValue(ERPTransCols.PDiscPerQty.ToString()), _configData);
                        _erpHelper.CalculateAmountsByMargins(rowData);
                    }
                }
            }
        }

        #endregion ERPCalculations

        #region ERPManualBarcodeProcessForHeader

        /// <summary>
        /// The kind comes from InscKindId when the row has that key, otherwise from
        /// HIsSerialNoProduct, otherwise 0. Only BatchBarcodeProduct opens the manual barcode
        /// window, with FGQty as the quantity column and an empty row collection.
        /// </summary>
        private void ERPManualBarcodeProcessForHeader(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                long inscKindId = 0;
                if (rowData._MyDict.ContainsKey(FCols.InscKindId.ToString()))
                {
                    inscKindId = rowData.GetLongTValue(FCols.InscKindId.ToString());
                }
                else if (rowData._MyDict.ContainsKey(ERPTransCols.HIsSerialNoProduct.ToString()))
                {
                    inscKindId = rowData.GetLongTValue(ERPTransCols.HIsSerialNoProduct.ToString());
                }

                if (inscKindId.Equals((long)MstIdsEnum.BatchBarcodeProduct))
                {
                    using (ERPBOMManualBArcodeProcessUC fManualBarcodeProcessUC = new ERPBOMManualBArcodeProcessUC(rowData, ERPTransCols.FGQty.ToString(), new System.Collections.ObjectModel.ObservableCollection<FTransDynamicData>(), inscKindId, _configData._headerData))
                    {
                    }
                }
            }
        }
        #endregion ERPManualBarcodeProcessForHeader

        /// <summary>
        /// Runs only for barcode-type rows (InscKindId above 0) and uses the row's own product, Qty
        /// and rack. On OK it writes BarcodeName, BarcodeList and IsUnique, and the first ticked
        /// row's rack to RackId; unlike the header variants, HRackId is not touched.
        /// </summary>
        private FTransDynamicData AddSerialNoProductsProcess(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            if (BarcodeTypeValidation(rowData))
            {
                List<CommonMstData> barcodeList = new List<CommonMstData>();
                if (rowData.GetTValue(FCols.BarcodeList.ToString()) != null)
                {
                    if (rowData.GetTValue(FCols.BarcodeList.ToString()) is List<CommonMstData>)
                    {
                        barcodeList = rowData.GetTValue(FCols.BarcodeList.ToString()) as List<CommonMstData>;
                    }
                }

                using (ERPBOMBodyBarcodeSearchUC barcodeSearch = new ERPBOMBodyBarcodeSearchUC
                    (configData._headerData.GetCMDTValue(FCols.BinId.ToString()), rowData.GetCMDTValue(FCols.ProductId.ToString()),
                    rowData.GetDecimalTValue(FCols.Qty.ToString()), barcodeList, rowData.GetCMDTValue(ERPTransCols.RackId.ToString()).Id))
                {
                    if (barcodeSearch.cwin.OKClicked)
                    {
                        string barcode = string.Empty;
                        barcodeList = new List<CommonMstData>();
                        BFD body1 = _fdh.GetBFD(FTabs.Body.ToString(), barcodeSearch._configData);
                        List<FTransDynamicData> lstDetails = _dexph.GetBodyDataSource(body1).ToList().Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString())).ToList();
                        for (int dtc = 0; dtc < lstDetails.Count; dtc++)
                        {
                            CommonMstData barData = new CommonMstData();
                            barData.Id = lstDetails[dtc].GetLongTValue(FCols.BarcodeId.ToString());
                            barData.Name = lstDetails[dtc].GetStringTValue(FCols.BarcodeName.ToString());
                            barData.ParentId = lstDetails[dtc].GetLongTValue(FCols.BId.ToString());
                            barData.TypeName = lstDetails[dtc].GetDecimalTValue(FCols.Qty.ToString()).ToString();
                            barData.TypeIds = lstDetails[dtc].GetDecimalTValue(FCols.StockQty.ToString()).ToString();
                            if (dtc == lstDetails.Count - 1)
                            {
                                barcode += barData.Name;
                                barcodeList.Add(barData);
                            }
                            else
                            {
                                barcode = barcode + barData.Name + ",";
                                barcodeList.Add(barData);
                            }
                            if (dtc == 0)
                            {
                                rowData.AssignKeyValue(ERPTransCols.RackId.ToString(), lstDetails[dtc].GetCMDTValue(ERPTransCols.RackId.ToString()));
                            }
                        }
                        rowData.AssignKeyValue(FCols.BarcodeName.ToString(), barcode);
                        rowData.AddMemberToDict(FCols.BarcodeList.ToString(), FDataTypes.List.ToString(), barcodeList);
                        rowData.AddMemberToDict(FCols.IsUnique.ToString(), FDataTypes.Bool.ToString(), configData._headerData.GetBooleanTValue(FCols.IsUnique.ToString()));
                    }
                }
            }
            return rowData;
        }

        /// <summary>
        /// A missing or zero InscKindId fails the check, and any positive kind passes.
        /// </summary>
        private bool BarcodeTypeValidation(FTransDynamicData rowData)
        {
            if (rowData.GetLongTValue(FCols.InscKindId.ToString()) > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Only the Enter key is handled, and only while EditCatogery is empty; a failed
        /// ValidateEditTranaction fills it. base.TextBoxPreviewKeyDown runs for every key.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            #region EnterKeyPressed
            if (e.Key == Key.Return && columnData != null)
            {
                if (string.IsNullOrEmpty(_configData._editTransDetails.EditCatogery))
                {
                    BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    if (columnData.ColumnName.Equals(FCols.ProductBarcode.ToString()))
                    {
                        // The scanned product is added using the header bin. The input is then
                        // cleared for the next scan and the totals rerun.
                        new ERPHelper().ProductBarcodeProcessWithBin(_configData);
                        rowData.AssignKeyValue(FCols.ProductBarcode.ToString(), string.Empty);
                        _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                    }
                    else if (columnData.ColumnName.Equals(FCols.ScanBarcode.ToString()))
                    {
                        // An empty scan field does nothing. A filled one is added with the
                        // percentage bill-discount query name and a new schemes object, then
                        // cleared.
                        if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.ScanBarcode.ToString())))
                        {
                            new ERPSIBarcodeAddingProcess().BarcodeAddingProcessNew(columnData, _configData, FMData.MenuItemId, ERPQueriesSP.PercentageBillDiscounts.ToString(), new ERPSchemesTypes());

                            rowData.AssignKeyValue(FCols.ScanBarcode.ToString(), string.Empty);
                            _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                        }
                    }
                  
                    else if (columnData.ColumnName.Equals(FCols.ProductAlias.ToString()))
                    {
                        // The focus-loss handler runs first, so the alias is resolved and the
                        // header recalculated before the row is added. Fields are cleared and
                        // totals rerun only if a row came back. base.ButtonProcess is called
                        // either way, with null when nothing was added.
                        LostKeyboardFocus(sender, columnData, rowData);
                        FTransDynamicData fTrans = AddButtonClickProcess();
                        if (fTrans != null)
                        {
                            new ERPSIAddProcess().ClearProductsFieldsInHeader(_configData);
                            _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                        }
                        base.ButtonProcess(sender, columnData, fTrans);
                    }
                }
            }
            #endregion EnterKeyPressed
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }

        /// <summary>
        /// Both the config and restore buttons build the columns from a fresh features object for
        /// this menu, so they return the same layout.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new ERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new ERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }

        /// <summary>
        /// The sub-window kind is 1 for Approval or Planning, 2 for Receipts and 0 otherwise,
        /// judged on the effective menu id. The menuItemId argument is passed on separately to pick
        /// the tab columns.
        /// </summary>
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            int subModuleId = 0;
            int menuItemId1 = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId1 = FMData.BaseMenuItemId;
            }
            if (menuItemId1.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._Approval)) || menuItemId1.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._Planning)))
            {
                subModuleId = 1;
            }
            else if (menuItemId1.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._Receipts)))
            {
                subModuleId = 2;
            }
            return new ERPScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(), this, transactionType: subModuleId);
        }

        #region ERPTransactionForms Methods

        private void AddProductsButtonProcess()
        {
            #region AddingProducts
            ERPPVAddProductsProcess pvAddProds = new ERPPVAddProductsProcess();
            pvAddProds.AddProductsButtonProcess(_configData);
            #endregion AddingProducts
        }


        private void AddGarmentsProductsButtonProcess()
        {
            ERPPVAddProductsProcess pvAddProds = new ERPPVAddProductsProcess();
            pvAddProds.GarmentsAddProductsButtonProcess(_configData);
        }
        /// <summary>
        /// Adds through the overload that takes FMData and a null last argument, and returns the
        /// added row or whatever that overload gives.
        /// </summary>
        private FTransDynamicData OutAddButtonClickProcess()
        {
            #region AddButtonClick

            ERPSIAddProcess siAddPro = new ERPSIAddProcess();

            return siAddPro.AddButtonClickProcess(_configData._headerData, _configData, FMData, null);
            #endregion AddButtonClick
        }
        /// <summary>
        /// Adds from the header with an empty row list and 1 as the last argument.
        /// TextBoxPreviewKeyDown relies on a null result meaning nothing was added.
        /// </summary>
        private FTransDynamicData AddButtonClickProcess()
        {
            #region AddButtonClick

            ERPSIAddProcess siAddPro = new ERPSIAddProcess();

            return siAddPro.AddButtonClickProcess(_configData._headerData, new List<FTransDynamicData>(), _configData, 1);
            #endregion AddButtonClick
        }


        /// <summary>
        /// Charges and deductions open only for Approval or Planning (kind 1) or Receipts (kind 2);
        /// other menus do nothing. Totals and line-wise costs are rerun while the window object is
        /// still in scope.
        /// </summary>
        private void ChargesDeductionsProcess()
        {
            #region CDWindow

            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }

            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._Approval)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._Planning)))
            {
                using (FChargesDeductionsUC cDWin = new FChargesDeductionsUC(_configData._headerData, 1, _configData._editTransDetails))
                {
                    BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                    _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                    _erpCalHelper.CalculateLineWiseCosts(_configData._headerData, body);
                }
            }
            else if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._Receipts)))
            {
                using (FChargesDeductionsUC cDWin = new FChargesDeductionsUC(_configData._headerData, 2, _configData._editTransDetails))
                {
                    BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                    _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                    _erpCalHelper.CalculateLineWiseCosts(_configData._headerData, body);
                }
            }
            #endregion CDWindow
        }

        /// <summary>
        /// Only line-wise costs are rerun after import costs; the bill totals are left as they
        /// were.
        /// </summary>
        private void ImportCostsProcess()
        {
            using (FImportCostsUC cDWin = new FImportCostsUC(_configData._headerData, _configData._editTransDetails))
            {
                BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                _erpCalHelper.CalculateLineWiseCosts(_configData._headerData, body);
            }
        }

        /// <summary>
        /// Payments use the same menu split as charges and deductions, and rerun the totals but not
        /// the line-wise costs.
        /// </summary>
        private void PaymentsProcess()
        {
            #region PayWindow Process
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._Approval)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._Planning)))
            {
                using (FPayments payWin = new FPayments(_configData._headerData, 1, _configData._editTransDetails))
                {
                    BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                    _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                }
            }
            else if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._Receipts)))
            {
                using (FPayments payWin = new FPayments(_configData._headerData, 2, _configData._editTransDetails))
                {
                    BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                    _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                }
            }
            #endregion PayWindow Process
        }

        /// <summary>
        /// The attachment window works on the header and edit details. Nothing is read back after
        /// it closes.
        /// </summary>
        private void DocumentAttachmentProcess()
        {
            using (AccDocAttachmentUC doc = new AccDocAttachmentUC(_configData._headerData, _configData._editTransDetails))
            {
            }
        }

        private void BtnCustomerSearch()
        {
            using (FCustomerSearch search = new FCustomerSearch(_configData._headerData))
            {
            }
        }

        /// <summary>
        /// The AccountId header column definition is passed along. It is null when the header has
        /// no such column.
        /// </summary>
        private void BtnCustomerCreation()
        {
            TransColumnPropertiesData headerColumn = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.AccountId.ToString())).FirstOrDefault();
            using (FCustomerCreation creation = new FCustomerCreation(_configData._headerData, headerColumn, _configData))
            {
            }
        }

        /// <summary>
        /// The local named branch holds the header's BinId, and a bin must be chosen first. Each
        /// ticked row with a Qty above 0 is added, with totals rerun after each one. Each ticked
        /// row with Qty 0 or less gives its own message: three ticked rows with one zero give two
        /// additions and one message.
        /// </summary>
        private void BtnSearchPanel()
        {
            CommonMstData branch = _configData._headerData.GetCMDTValue(FCols.BinId.ToString());
            if(branch.Id>0)
            {
                using (ERPPVSearchPanelUC search = new ERPPVSearchPanelUC(branch, FMData.MenuItemId, _configData._headerData.GetDateTimeTValue(FCols.VoucherDate.ToString())))
                {
                    if (search.cwin.OKClicked)
                    {
                        BFD body = _fdh.GetBFD(FTabs.B1.ToString(), search._configData);
                        List<FTransDynamicData> lst = _dexph.GetBodyDataSource(body).ToList();
                        for (int i = 0; i < lst.Count; i++)
                        {
                            if (lst[i].GetBooleanTValue(ERPTransCols.Select.ToString()))
                            {
                                if (lst[i].GetDecimalTValue(FCols.Qty.ToString()) > 0)
                                {
                                    search.AddAllProductsToBody(lst[i], _configData);

                                    BFD body1 = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                                    _erpCalHelper.CalculateBVBfrRoundoff(body1, _configData);
                                    _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Information, "Qty should be greaterthan zero.");
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please select the Bin.");
            }
        }

        /// <summary>
        /// The header percentage is reset to 0 at the end, so a second press applies 0 to every
        /// row. An empty body still resets the header value.
        /// </summary>
        private void DiscPercentageFillButtonProcess()
        {
            BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> lstBodyData = _dexph.GetBodyDataSource(body);
            for (int i = 0; i < lstBodyData.Count(); i++)
            {
                // Every row's DISCRATE is overwritten with the header rate, and each row is
                // recalculated before the grid summary and bill value are refreshed.
                lstBodyData[i].AssignKeyValue(FCols.DISCRATE.ToString(), _configData._headerData.GetDecimalTValue(FCols.DiscPercentage.ToString()));
                _erpCalHelper.ERPCalculations(lstBodyData[i], _configData._headerData, false, true, false, false, body);
            }

            #region update diplay grid summary
            // The grid summary is refreshed after all rows are done and before the bill totals.
            new FIDevExpHelper().UpdateBodySummaryData(body);
            #endregion update diplay grid summary

            _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
            _configData._headerData.AssignKeyValue(FCols.DiscPercentage.ToString(), 0);
        }

        /// <summary>
        /// A single row takes the whole header amount, and its rate is worked back from its GROSS.
        /// With no rows nothing happens and the header amount is kept.
        /// </summary>
        private void DiscAmountFillButtonProcess()
        {
            BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> lstBodyData = _dexph.GetBodyDataSource(body);
            if (lstBodyData != null && lstBodyData.Count > 0)
            {
                decimal rspDiscRate;
                if (lstBodyData.Count == 1)
                {
                    lstBodyData[0].AssignKeyValue(FCols.DISC.ToString(), _configData._headerData.GetDecimalTValue(FCols.DiscAmount.ToString()));
                    rspDiscRate = _erpHelper.RSPDiscRateCalculation(lstBodyData[0].GetDecimalTValue(FCols.DISC.ToString()), lstBodyData[0].GetDecimalTValue(FCols.GROSS.ToString()));
                    lstBodyData[0].AssignKeyValue(FCols.DISCRATE.ToString(), rspDiscRate);

                    _erpCalHelper.ERPCalculations(lstBodyData[0], _configData._headerData, false, true, false, false, body);
                }
                else
                {
                    decimal totalRSPDisc = lstBodyData.Sum(x => x.GetDecimalTValue(FCols.GROSS.ToString()));
                    // When all row grosses add up to zero, no row is changed, so the division
                    // never runs with a zero divisor. The header value is still reset to 0 below.
                    if (totalRSPDisc != 0)
                    {
                        for (int i = 0; i < lstBodyData.Count(); i++)
                        {
                            // The header discount is spread over the rows in proportion to each
                            // row's GROSS. For grosses 100 and 300 and a header discount of 40,
                            // the total is 400, so the rows get 100/400*40 = 10 and 300/400*40 =
                            // 30. The percentage is then worked back from the share.
                            lstBodyData[i].AssignKeyValue(FCols.DISC.ToString(), (lstBodyData[i].GetDecimalTValue(FCols.GROSS.ToString()) / totalRSPDisc) * _configData._headerData.GetDecimalTValue(FCols.DiscAmount.ToString()));
                            decimal rspDiscCal = _erpHelper.RSPDiscRateCalculation(lstBodyData[i].GetDecimalTValue(FCols.DISC.ToString()), lstBodyData[i].GetDecimalTValue(FCols.GROSS.ToString()));
                            lstBodyData[i].AssignKeyValue(FCols.DISCRATE.ToString(), rspDiscCal);

                            _erpCalHelper.ERPCalculations(lstBodyData[i], _configData._headerData, false, true, false, false, body);
                        }
                    }
                }

                #region update diplay grid summary
                new FIDevExpHelper().UpdateBodySummaryData(body);
                #endregion update diplay grid summary

                _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                _configData._headerData.AssignKeyValue(FCols.DiscAmount.ToString(), 0);
            }
        }

        /// <summary>
        /// Works like the discount percentage fill, for ADDLDISCRATE and AddlDiscPercentage. The
        /// header value is reset to 0 afterwards.
        /// </summary>
        private void AddlDiscPercentageFillButtonProcess()
        {
            BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> lstBodyData = _dexph.GetBodyDataSource(body);
            for (int i = 0; i < lstBodyData.Count(); i++)
            {
                lstBodyData[i].AssignKeyValue(FCols.ADDLDISCRATE.ToString(), _configData._headerData.GetDecimalTValue(FCols.AddlDiscPercentage.ToString()));
                _erpCalHelper.ERPCalculations(lstBodyData[i], _configData._headerData, false, true, false, false, body);
            }

            #region update diplay grid summary
            new FIDevExpHelper().UpdateBodySummaryData(body);
            #endregion update diplay grid summary

            _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
            _configData._headerData.AssignKeyValue(FCols.AddlDiscPercentage.ToString(), 0);
           
        }

        /// <summary>
        /// With no rows nothing changes and the header amount is kept. Otherwise the header amount
        /// is reset to 0 at the end, even when a zero base skipped every row.
        /// </summary>
        private void AddlDiscAmountFillButtonProcess()
        {
            BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> lstBodyData = _dexph.GetBodyDataSource(body);
            if (lstBodyData != null && lstBodyData.Count > 0)
            {
                decimal rspDiscRate;
                if (lstBodyData.Count == 1)
                {
                    // The additional discount rate for a single row is taken against GROSS minus
                    // DISC, not against GROSS.
                    decimal amountAfterDisc = lstBodyData[0].GetDecimalTValue(FCols.GROSS.ToString()) - lstBodyData[0].GetDecimalTValue(FCols.DISC.ToString());
                    lstBodyData[0].AssignKeyValue(FCols.ADDLDISC.ToString(), _configData._headerData.GetDecimalTValue(FCols.AddlDiscAmount.ToString()));
                    rspDiscRate = _erpHelper.RSPDiscRateCalculation(lstBodyData[0].GetDecimalTValue(FCols.ADDLDISC.ToString()), amountAfterDisc);
                    lstBodyData[0].AssignKeyValue(FCols.ADDLDISCRATE.ToString(), rspDiscRate);

                    _erpCalHelper.ERPCalculations(lstBodyData[0], _configData._headerData, false, true, false, false, body);
                }
                else
                {
                    // The additional discount is spread over the amount left after the first
                    // discount. For rows with grosses 100 and 300 and discounts 10 and 30, the
                    // bases are 90 and 270, which total 360. A header additional discount of 36
                    // then gives 9 and 27.
                    decimal totalRSPDisc = lstBodyData.Sum(x => x.GetDecimalTValue(FCols.GROSS.ToString())) - lstBodyData.Sum(x => x.GetDecimalTValue(FCols.DISC.ToString()));
                    if (totalRSPDisc != 0)
                    {
                        for (int i = 0; i < lstBodyData.Count(); i++)
                        {
                            decimal rowAmountAfterDisc = lstBodyData[i].GetDecimalTValue(FCols.GROSS.ToString()) - lstBodyData[i].GetDecimalTValue(FCols.DISC.ToString());
                            lstBodyData[i].AssignKeyValue(FCols.ADDLDISC.ToString(), (rowAmountAfterDisc / totalRSPDisc) * _configData._headerData.GetDecimalTValue(FCols.AddlDiscAmount.ToString()));
                            decimal rspDiscCal = _erpHelper.RSPDiscRateCalculation(lstBodyData[i].GetDecimalTValue(FCols.ADDLDISC.ToString()), rowAmountAfterDisc);
                            lstBodyData[i].AssignKeyValue(FCols.ADDLDISCRATE.ToString(), rspDiscCal);

                            _erpCalHelper.ERPCalculations(lstBodyData[i], _configData._headerData, false, true, false, false, body);
                        }
                    }
                }

                #region update diplay grid summary
                new FIDevExpHelper().UpdateBodySummaryData(body);
                #endregion update diplay grid summary

                _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                _configData._headerData.AssignKeyValue(FCols.AddlDiscAmount.ToString(), 0);
            }
        }

        /// <summary>
        /// Applies the header margin to each row and derives RSP from it with PCost and MRP, then
        /// the RSP discount and net RSP. No row or bill recalculation runs, only the grid summary,
        /// and the header margin is reset to 0.
        /// </summary>
        private void RSPMarginFillButtonProcess()
        {
            BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> lstBodyData = _dexph.GetBodyDataSource(body);
            for (int i = 0; i < lstBodyData.Count(); i++)
            {
                lstBodyData[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), _configData._headerData.GetDecimalTValue(FCols.HRSPMargin.ToString()));

                decimal rspMarginCal = _erpHelper.RSPCalculationByMargin(lstBodyData[i].GetDecimalTValue(ERPTransCols.RSPMargin.ToString()), lstBodyData[i].GetDecimalTValue(ERPTransCols.PCost.ToString()), lstBodyData[i].GetDecimalTValue(FCols.MRP.ToString()));
                lstBodyData[i].AssignKeyValue(FCols.RSP.ToString(), rspMarginCal);

                decimal rspDiscCal = _erpHelper.RSPDiscCalculation(rspMarginCal, lstBodyData[i].GetDecimalTValue(ERPTransCols.RSPDiscRate.ToString()));
                lstBodyData[i].AssignKeyValue(ERPTransCols.RSPDisc.ToString(), rspDiscCal);

                decimal netRSPCal = _erpHelper.CalculateNetRSP(lstBodyData[i].GetDecimalTValue(FCols.RSP.ToString()), rspDiscCal);
                lstBodyData[i].AssignKeyValue(ERPTransCols.NetRSP.ToString(), netRSPCal);
            }

            #region update diplay grid summary
            new FIDevExpHelper().UpdateBodySummaryData(body);
            _configData._headerData.AssignKeyValue(FCols.HRSPMargin.ToString(), 0);
            #endregion update diplay grid summary
        }

        /// <summary>
        /// Each row's ERPCalculations runs before RSP discount and net RSP are set, so the two
        /// values written here are the ones left on the row. No bill totals are rerun, and the
        /// header rate is reset to 0.
        /// </summary>
        private void RSPDiscFillButtonProcess()
        {
            BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> lstBodyData = _dexph.GetBodyDataSource(body);
            for (int i = 0; i < lstBodyData.Count(); i++)
            {
                lstBodyData[i].AssignKeyValue(ERPTransCols.RSPDiscRate.ToString(), _configData._headerData.GetDecimalTValue(FCols.HRSPDiscRate.ToString()));
                _erpCalHelper.ERPCalculations(lstBodyData[i], _configData._headerData, false, true, false, false, body);

                decimal rspDiscCal = _erpHelper.RSPDiscCalculation(lstBodyData[i].GetDecimalTValue(FCols.RSP.ToString()), lstBodyData[i].GetDecimalTValue(ERPTransCols.RSPDiscRate.ToString()));
                lstBodyData[i].AssignKeyValue(ERPTransCols.RSPDisc.ToString(), rspDiscCal);

                decimal netRSPCal = _erpHelper.CalculateNetRSP(lstBodyData[i].GetDecimalTValue(FCols.RSP.ToString()), rspDiscCal);
                lstBodyData[i].AssignKeyValue(ERPTransCols.NetRSP.ToString(), netRSPCal);
            }

            #region update diplay grid summary
            new FIDevExpHelper().UpdateBodySummaryData(body);
            _configData._headerData.AssignKeyValue(FCols.HRSPDiscRate.ToString(), 0);
            #endregion update diplay grid summary
        }

        /// <summary>
        /// A shortcut on the Narration column alone opens the narration window and, on OK, stores
        /// Narration1; with a null row it just returns. Any other column set opens the body
        /// shortcut dialog, whose OK handler is attached before ShowDialog. Totals are rerun only
        /// when OK was pressed.
        /// </summary>
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {
            if (colsList != null && colsList.Count == 1 && colsList[0].ColumnName == FCols.Narration.ToString())
            {
                if (rowData != null)
                {
                    NarrationShortCutBodyUC narrationWin = new NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.Narration.ToString()), FCols.Narration.ToString());
                    if (narrationWin.win.OKClicked)
                    {
                        rowData.AssignKeyValue(FCols.Narration.ToString(), narrationWin._narrationData.Narration1);
                    }
                }
                return;
            }

            FIBodyShortcuts bodyShortcuts = new FIBodyShortcuts(colsList, rowData, this, bfd, _configData._editTransDetails.EditCatogery);
            bodyShortcuts._cwin._ButtonOkClickEvent += new FIBodyShortcutHelper(bodyShortcuts, _configData, bfd, this).ShortcutOkClickProcess;
            bodyShortcuts._cwin.ShowDialog();
            if (bodyShortcuts._cwin.OKClicked)
            {
                _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
            }
        }

        public override int ImportColumns()
        {
            new FusilImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }

        /// <summary>
        /// The import process runs and closes the given window before the base handler is called.
        /// </summary>
        public override int BrowseAndImport(Window win)
        {
            BrowseAndImportProcess(win);
            return base.BrowseAndImport(win);
        }

        public override int ImportCalculateTransaction()
        {
            ImportCalculationProcess();
            return 0;
        }
        /// <summary>
        /// Fills master data into the imported rows. For each row it turns the comma-separated
        /// BarcodeName into a barcode list and recalculates. At the end it rebinds the grid and
        /// reruns the totals.
        /// </summary>
        private void ImportCalculationProcess()
        {
            BFD body1 = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodyDataSource;

            new FusilImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
            bodyDataSource = _dexph.GetBodyDataSource(body1);

            for (int dtc = 0; dtc < bodyDataSource.Count(); dtc++)
            {
                string barcodes = bodyDataSource[dtc].GetStringTValue(FCols.BarcodeName.ToString());
                if (!string.IsNullOrEmpty(barcodes))
                {
                    // "A1,B2" gives two entries. A trailing comma gives an empty last entry, which
                    // is looked up as well.
                    string[] lstBarcodes = barcodes.Split(',');
                    if (lstBarcodes != null && lstBarcodes.Count() > 0)
                    {
                        // The barcode type is read from configuration once for each row that has
                        // barcodes.
                        string barcodeTypes = new TransConfigHelper().GetERPTransBarcodeTypes(FMData);
                        List<CommonMstData> _Barcodes = new List<CommonMstData>();

                        for (int barDtc = 0; barDtc < lstBarcodes.Count(); barDtc++)
                        {
                            #region SKU Or FRACTION
                            // SKU: a barcode not found in FBarcodeMst is still kept, with Id 0.
                            // Quotes in the barcode text are doubled before it goes into the
                            // query.
                            if (barcodeTypes.Equals(TransBarcodeTypes.SKU.ToString()))
                            {
                                string qryBarcode = "Select Top(1) BarcodeId  from dbo.FBarcodeMst where barcode = '" + lstBarcodes[barDtc].Replace("'", "''") + "'";
                                string resultBarcode = new GetDataBaseResultHelper().GetResultFromDB(qryBarcode);

                                if (!string.IsNullOrEmpty(resultBarcode))
                                {
                                    long barcodeId = 0;
                                    long.TryParse(resultBarcode, out barcodeId);
                                    _Barcodes.Add(new CommonMstData(barcodeId, lstBarcodes[barDtc]));
                                }
                                else
                                {
                                    _Barcodes.Add(new CommonMstData(0, lstBarcodes[barDtc]));
                                }
                            }
                            #endregion SKU
                            else if (barcodeTypes.Equals(TransBarcodeTypes.FRACTION.ToString()))
                            {
                                #region FRACTION
                                // FRACTION: the highest BId among the barcode's rate rows is
                                // taken, and a barcode with no rate row gets BId 0. A barcode
                                // missing from FBarcodeMst is left out of the list. Any other
                                // barcode type leaves the list empty, and that empty list is still
                                // stored on the row.
                                string qryFrAction = "Select Top(1) a.BarcodeId,b.BId from dbo.FBarcodeMst a\r\n"
                                                     + "left join dbo.FBRates b on a.BarcodeId = b.BarcodeId\r\nwhere barcode = '" + lstBarcodes[barDtc].Replace("'", "''") + "'\r\n"
                                                     + "order by b.bId desc";
                                DataTable dtBarcode = new GetDataBaseResultHelper().GetDataTableByQuery(qryFrAction);
                                if (dtBarcode != null && dtBarcode.Rows.Count > 0)
                                {
                                    long BId = 0;
                                    long.TryParse(dtBarcode.Rows[0]["BId"].ToString(), out BId);
                                    long barId = 0;
                                    long.TryParse(dtBarcode.Rows[0]["BarcodeId"].ToString(), out barId);
                                    CommonMstData barcodeM = new CommonMstData(barId, lstBarcodes[barDtc]);
                                    barcodeM.ParentId = BId;
                                    _Barcodes.Add(barcodeM);
                                }
                                #endregion FRACTION
                            }
                        }
                        bodyDataSource[dtc].AddMemberToDict(FCols.BarcodeList.ToString(), FDataTypes.List.ToString(), _Barcodes);
                    }
                }

                // Rows that came in with a NetAmt of 0 are calculated with the first flag set.
                // Rows that already have an amount are calculated with it off.
                if (bodyDataSource[dtc].GetDecimalTValue(FCols.NetAmt.ToString()) == 0)
                {
                    _erpCalHelper.ERPCalculations(bodyDataSource[dtc], _configData._headerData, true, true, true, false, body1);
                }
                else
                {
                    _erpCalHelper.ERPCalculations(bodyDataSource[dtc], _configData._headerData, false, true, true, false, body1);
                }

                base.AllBodyFunctionsCalculations(bodyDataSource[dtc], body1.bodyColsList, string.Empty);
            }

            // The recalculated collection is bound back to the grid before the totals are rebuilt
            // from it.
            _dexph.AssignItemSourceToDataGrid(body1, bodyDataSource);
            _erpCalHelper.CalculateBVBfrRoundoff(body1, _configData);
            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
        }

        /// <summary>
        /// Needs import header columns for this menu; otherwise a message is shown.
        /// TransBrowseAndImportProcess signals success with non-empty text, the reverse of the save
        /// and update helpers. The import window is closed on both paths.
        /// </summary>
        private void BrowseAndImportProcess(Window win)
        {
            FusilImportProcess fip = new FusilImportProcess();
            ImportFeaturesData ifd = new FusilImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            if (ifd.headerList.Count() > 0)
            {
                _configData = fip.TransactionImportColumnsPreparation(ifd, new ERPScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);

                if (!string.IsNullOrEmpty(fip.TransBrowseAndImportProcess(FMData, _configData, ifd)))
                {
                    // ImportDesignProcess replaces _viewModel, so _ifd has to be stored after it;
                    // stored earlier, it would be lost with the old view model before ImportSaving
                    // reads it.
                    ImportDesignProcess();
                    _viewModel._ifd = ifd;

                    BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    // The grid is bound to the default view of its DataTable, so the imported
                    // table rows show directly.
                    body.dgBody.ItemsSource = body.dgBody.dt.DefaultView;
                    // The header records the menu id and an edit id of 0, so the imported data is
                    // handled as a new voucher.
                    _configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.LongT.ToString(), FMData.MenuItemId);
                    _configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.LongT.ToString(), 0);
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Import Columns Not found.");
            }
            win.Close();
        }

        /// <summary>
        /// Rebuilds the validation helper, the view model and the window from the import
        /// configuration, then sets the branch and branch preferences as the constructor does. The
        /// rate-conversion map and LCodeId are not loaded again here.
        /// </summary>
        private void ImportDesignProcess()
        {
            _valHel = new FusilTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new FusilTransDesigner(this);
            Design();
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }

        public override int ImportSaveTransaction()
        {
            ImportSaving(true);
            return 0;
        }

        /// <summary>
        /// Saves with the settings that BrowseAndImportProcess kept in _viewModel._ifd.
        /// </summary>
        public int ImportSaving(bool refreshTransaction)
        {
            FusilImportProcess fip = new FusilImportProcess();
            return fip.ImportSaveProcess(this, _configData, _viewModel._ifd, refreshTransaction);
        }

        /// <summary>
        /// Body totals are carried to the header first, so the bill-value steps work from the
        /// imported amounts.
        /// </summary>
        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            BFD body1 = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            new FusilFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);
            _erpCalHelper.CalculateBVBfrRoundoff(body1, _configData);
            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
            return 0;
        }

        /// <summary>
        /// Fills derived values for one row of a grid. For the first body tab (tabId 0 and address
        /// B1), rows are calculated with the second flag off when transactionType has text and on
        /// when it is empty. The barcode and CF filling then runs, with editClicked true only for
        /// an Edit load. Tab8 rows get their charge or deduction taxes and HSN code.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            if (tabId == 0)
            {
                if (bfd.address.Equals(FTabs.B1.ToString()))
                {
                    bool _flag = false;
                    if (transactionType.Equals(TypeOfInterface.Edit.ToString()))
                    {
                        _flag = true;
                    }
                    if (!string.IsNullOrEmpty(transactionType))
                    {
                        _erpCalHelper.ERPCalculations(rowData, _configData._headerData, false, false, true, false, bfd);
                    }
                    else
                    {
                        _erpCalHelper.ERPCalculations(rowData, _configData._headerData, false, true, true, false, bfd);
                    }

                    BodyValuesFillingProcess(bfd, rowData, transId, tabId, _flag, transactionType);
                }
            }
            else if (tabId == Convert.ToInt32(FOtherTabs.Tab8))
            {
                _fth.CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
                _fth.AssingHSNCodeCDToRow(rowData);
            }
        }

        /// <summary>
        /// The local branchId holds the header BinId, or ToBranchId for branch transfers.
        /// Issue-to-production and external-processing menus read barcodes through
        /// BarcodeListrecepitfromprodection, passing this object's MenuItemId property. Other menus
        /// use AssignERPBarcodesList.
        /// </summary>
        private void BodyValuesFillingProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, bool editClicked, string transactionType)
        {
            long sno = rowData.GetLongTValue(FCols.SNO.ToString());
            if (bfd.address == "B1")
            {

                int rowSource = rowData.GetIntTValue(FCols.RowSource.ToString());
                new FusilTransHelper().SetProductProperties(rowData, FCols.ProductId.ToString());
                long branchId = 0;
                branchId = _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;

                if (FMData.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._BranchTransfer)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._BranchTransfer)))
                {
                    branchId = _configData._headerData.GetCMDTValue(ERPTransCols.ToBranchId.ToString()).Id;
                }
                int menuItemId = FMData.MenuItemId;
                if (FMData.BaseMenuItemId > 0)
                {
                    menuItemId = FMData.BaseMenuItemId;
                }
                if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._IssueToProduction)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId._IssuesToExternalProcessing)))
                {
                    _erpCalHelper.BarcodeListrecepitfromprodection(MenuItemId, transId, rowSource, rowData, tabId, sno, FCols.BarcodeName.ToString(), editClicked, branchId, transactionType);
                    new ProductionHelper().ExcessAvlQty(rowData, FMData, _configData._headerData);
                }
                else
                {
                    _erpCalHelper.AssignERPBarcodesList(transId, rowSource, rowData, tabId, sno, FCols.BarcodeName.ToString(), editClicked, branchId, transactionType);
                    new ProductionHelper().ExcessAvlQty(rowData, FMData, _configData._headerData);

                }
                List<CommonMstData> lstBarcodes = _dexph.GetBarcodeList(rowData);
                _erpCalHelper.AssignBarcodeDetailsProperties(rowData, rowData);
                // Only the first barcode's properties are filled, with the VoucherDate formatted
                // as yyyy-MM-dd.
                if (lstBarcodes.Count > 0)
                {
                    _erpHelper.BarcodePropetiesFillingProcessInEdit(lstBarcodes[0], _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id,
                                                _configData._headerData.GetDateTimeTValue(FCols.VoucherDate.ToString()).ToString("yyyy-MM-dd"), rowData);
                }

                #region CF CALCULATION
                // CFQty is worked back as Qty divided by CF; for example, 24 / 12 gives 2. A CF of
                // 0 or less skips the division.
                if (rowData._MyDict.ContainsKey(ERPTransCols.CF.ToString()))
                {
                    if (rowData.GetDecimalTValue(ERPTransCols.CF.ToString()) > 0)
                    {
                        rowData.AssignKeyValue(ERPTransCols.CFQty.ToString(), rowData.GetDecimalTValue(FCols.Qty.ToString()) / rowData.GetDecimalTValue(ERPTransCols.CF.ToString()));
                    }
                }
                #endregion CF CALCULATION


                #region Issue Process
                {
                    // These steps run only for a new voucher, with no edit or view id.
                    // ExcessAvlQty runs again after the production barcodes are filled.
                    if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                    {
                        new ProductionHelper().CalculateQtyInIssuesToProduction(rowData, _configData._headerData, FMData);
                    }

                    if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                    {
                        int mid = rowData.GetIntTValue(FCols.RowSource.ToString());
                        new ProductionHelper().FillBarcodesForProduction(rowData, FMData, transId, mid, editClicked, sno, _configData._headerData);
                        new ProductionHelper().ExcessAvlQty(rowData, FMData, _configData._headerData);
                    }
                }
                #endregion Issue Process
            }
        }

        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            // The purchase-specific modify handling runs first, and its changes are on the row
            // when the base handler receives it.
            new ERPModifyHelper().ProcessForPurchaseModifyRowProcess(colsList, rowData, currentCellValue, this, _configData);
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }

        /// <summary>
        /// A non-empty typeOfInterface takes the edit-mode bill calculation and reloads the party
        /// details, while an empty one takes the normal totals. Both convert rates, then the issued
        /// and received quantities are set before the base handler runs.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _erpCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);
                RateConversionProcess(_configData);
                _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
            }
            else
            {
                _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                RateConversionProcess(_configData);
            }
            new ProductionHelper().AssingIssuedAndRecQtyInEdit(_configData,FMData);
            base.BillValueCalculation(bfd, typeOfInterface);
        }

        #endregion ERPTransactionForms Methods

        #region Rate Conversion
        /// <summary>
        /// Reads every row of the conversion table into RateConversionList from its Keys and Value
        /// columns. With no rows the list stays null. Dictionary.Add throws on a repeated key, so
        /// two rows with the same Keys value stop the load with an exception.
        /// </summary>
        private void RateConversionListGetting()
        {
            string qry = "Select * From dbo." + ERPTables.FI_Trans_ERP_RateConversion.ToString();
            DataTable dtRateConver = new GetDataBaseResultHelper().GetDataTableByQuery(qry);

            if (dtRateConver != null && dtRateConver.Rows.Count > 0)
            {
                RateConversionList = new Dictionary<string, string>();
                for (int rcFl = 0; rcFl < dtRateConver.Rows.Count; rcFl++)
                {
                    RateConversionList.Add(dtRateConver.Rows[rcFl]["Keys"].ToString(), dtRateConver.Rows[rcFl]["Value"].ToString());
                }
            }
        }

        /// <summary>
        /// Only rows that carry a RateConversion entry are changed. A positive NetAmt is formatted
        /// with two decimals in the current culture, and each character is replaced by its mapped
        /// text; characters with no entry are dropped. For 1234.5, the characters of "1234.50" are
        /// looked up one by one and their texts joined. A NetAmt of 0 or less gives empty text.
        /// </summary>
        private void RateConversionProcess(FTransFeaturesData configData)
        {
            if (RateConversionList != null && RateConversionList.Count() > 0)
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
                ObservableCollection<FTransDynamicData> lstBodyData = _dexph.GetBodyDataSource(bfd);

                #region If "RateConversion" Column Present
                for (int rowsFl = 0; rowsFl < lstBodyData.Count(); rowsFl++)
                {
                    if (lstBodyData[rowsFl]._MyDict.ContainsKey("RateConversion"))
                    {
                        if (lstBodyData[rowsFl].GetDecimalTValue(FCols.NetAmt.ToString()) > 0)
                        {
                            StringBuilder rateasconvert = new StringBuilder();
                            decimal piceamount = lstBodyData[rowsFl].GetDecimalTValue(FCols.NetAmt.ToString());
                            string changeinvertaciontostring = piceamount.ToString("0.00");
                            rateasconvert = new StringBuilder();
                            string number = string.Empty;
                            foreach (var item in changeinvertaciontostring)
                            {
                                string numbers = item.ToString();
                                if (RateConversionList.ContainsKey(numbers))
                                {
                                    rateasconvert.Append(RateConversionList[numbers]);
                                }


                            }

                            lstBodyData[rowsFl].AssignKeyValue(ERPTransCols.RateConversion.ToString(), rateasconvert.ToString());
                        }
                        else
                        {
                            lstBodyData[rowsFl].AssignKeyValue(ERPTransCols.RateConversion.ToString(), string.Empty);
                        }
                    }
                }
                #endregion If "RateConversion" Column Present
            }
        }
        #endregion Rate Conversion
        /// <summary>
        /// NetRSP is RSP minus RSPDisc for each row; for example, an RSP of 100 with an RSPDisc of
        /// 15 gives 85.
        /// </summary>
        private void NetRSPCalculation(FTransFeaturesData configData)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
            {
                ObservableCollection<FTransDynamicData> lstBodyData = _dexph.GetBodyDataSource(bfd);
                #region If Body is not 0
                if (lstBodyData != null && lstBodyData.Count() > 0)
                {
                    for (int rowsFl = 0; rowsFl < lstBodyData.Count(); rowsFl++)
                    {
                        lstBodyData[rowsFl].AssignKeyValue(ERPTransCols.NetRSP.ToString(), lstBodyData[rowsFl].GetDecimalTValue(FCols.RSP.ToString()) - lstBodyData[rowsFl].GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                    }
                }
                #endregion If Body is not 0
            }
        }
        /// <summary>
        /// Needs a bin first. After a file is chosen, existing rows are cleared only if the user
        /// answers Yes; otherwise the new rows are added to them. The file's lines are then handled
        /// and the grid summary refreshed.
        /// </summary>
        private void BBrowseProcess()
        {
            if(_configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id>0)
            {
                string fileName = OpenDialogMethod();
                if (!string.IsNullOrEmpty(fileName))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    List<FTransDynamicData> lstBodyData = _dexph.GetBodyDataSource(bfd).ToList();

                    if (lstBodyData != null && lstBodyData.Count > 0)
                    {
                        if (_msgh.MessageBox(MessageType.Information, "Do you want to clear the body data?", "Yes", "No"))
                        {
                            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                        }
                    }
                    GetIntegrationHelperData(fileName);
                    _dexph.UpdateBodySummaryData(bfd);
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please select Bin.");
            }
        }

        /// <summary>
        /// Any file type is offered. Cancelling returns an empty string, which BBrowseProcess
        /// treats as no file chosen.
        /// </summary>
        private string OpenDialogMethod()
        {
            string filePath = string.Empty;
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog() { Filter = "All files (*.*)|*.*" };
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return ofd.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Each non-blank line of the file is passed on as one product barcode. A missing file
        /// shows a message. Any exception shows its message and stops reading, and lines already
        /// added stay in the body.
        /// </summary>
        public Dictionary<string, int> GetIntegrationHelperData(string fileName)
        {
            Dictionary<string, int> fileColumns = new Dictionary<string, int>();
            try
            {
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    StreamReader objReader2 = new StreamReader(fileName);
                    string str = string.Empty;
                    using (objReader2)
                    {
                        string sLine = "";
                        while ((sLine = objReader2.ReadLine()) != null)
                        {
                            if (!string.IsNullOrEmpty(sLine))
                            {
                                new ERPHelper().ProductBarcodeAddingToBodyProcess(sLine, _configData);
                            }
                        }
                    }
                    objReader2.Close();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "file Not Exists.");
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }

            return fileColumns;
        }

        #region Draft Save

        /// <summary>
        /// Returns 1 in every case. An empty result from DraftSaveProcess means success; the text
        /// returned in dvs then goes into the message before the screen is refreshed.
        /// </summary>
        public override int DraftSaveTransaction(int voucherMethod)
        {
            #region DraftSave
            string dvs = string.Empty;

            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
            {
                _viewModel.GetDraftSaveMessage(dvs, _configData);
                RefreshTransaction();
            }
            #endregion DraftSave
            return 1;
        }

        /// <summary>
        /// Prints with voucherMethod as the print argument, where the other print paths pass 1 or
        /// 2. Returns true in every case.
        /// </summary>
        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string dvs = string.Empty;

            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, voucherMethod);
                RefreshTransaction();
            }
            return true;
        }

        /// <summary>
        /// Hands the draft save to the view model with the current configuration. Both callers read
        /// an empty return as success.
        /// </summary>
        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            dvs = string.Empty;
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }

        #endregion Draft Save

    }
}
