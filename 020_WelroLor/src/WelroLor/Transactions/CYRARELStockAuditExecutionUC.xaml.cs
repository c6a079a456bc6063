/*
 * Runs a stock audit screen in which each body row pairs a counted quantity (Qty) with a system
 * quantity (SystemQty), and CalculateDiffQty splits their difference into add, less and
 * stock-posting in/out values. Rows reach the B1 grid along four paths: an HBarcode scan looked up
 * against current stock in the header bin, a GetData load driven by a planning record, a browsed
 * text file whose lines raise Qty on rows already present, and the import pipeline. These paths
 * recompute the difference for the rows they change. Save, update, hold and unhold add
 * current-stock query text to the common transaction query and pass both to the database helper
 * together. The configuration _configData, _viewModel._transId and the hold fields are shared
 * across these steps, and the constructor must build the configuration before Design places the
 * window content.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using WelroLor.Transactions.CYRARELHelpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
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

namespace WelroLor.Transactions
{
    /// <summary>
    /// Hosts the audit screen on top of LandevelBaseTrans; the overrides below are the entry points
    /// the base screen calls for save, update, delete, cancel, print, import and per-control
    /// events. The control-event overrides (focus, button, check box, combo box, key) do their
    /// screen-specific work first and then return whatever the base method returns.
    /// </summary>
    public class CYRARELStockAuditExecutionUC : FI_TransDesigner.Helpers.LandevelBaseTrans
    {

        #region Fields

        /// <summary>
        /// Local copy of the screen functionality list, filled once in the constructor. It is
        /// handed to validation, the save and hold queries and cancel, while delete and update use
        /// _configData.screenFunctionalityList instead.
        /// </summary>
        List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// ValidTransaction chains this helper's checks, and the Delete Invalid Rows menu uses it
        /// too; ImportDesignProcess replaces it with a fresh instance.
        /// </summary>
        FusilTransValidationHelper _valHel;
        /// <summary>
        /// Supplies the header, row and bill-value calculations. Wherever both total steps appear
        /// below, CalculateBVBfrRoundoff runs before CalculateBillValueAndBalance.
        /// </summary>
        public CYRARELCalculationHelper _cyrarelCalHelper;
        public FI_TransDesigner.Helpers.LandevelTransProcess _oth;
        FusilTransDesigner _dh;
        /// <summary>
        /// Holds _transId, voucher details and the import features. ImportDesignProcess replaces
        /// it, and the import features are stored on the new instance afterwards.
        /// </summary>
        internal FI_TransDesigner.Helpers.FTransViewModel _viewModel;
        internal FI_TransDesigner.Helpers.FIDevExpHelper _dexph;
        /// <summary>
        /// Row captured by the Copy menu item and handed to Paste; it stays null until Copy has run
        /// once.
        /// </summary>
        FTransDynamicData copyRowData;
        MSGHelper _msgh;
        /// <summary>
        /// Provides the current-stock query text that SavingTransaction and UpdateProcess add to
        /// their queries; delete, cancel, hold and unhold create a new CYRARELCurrentStockHelper
        /// instead.
        /// </summary>
        CYRARELCurrentStockHelper _rgfcsh;

        #region Hold

        /// <summary>
        /// Hold state shared between HoldProcess and the hold window's OK handler. The handler only
        /// receives sender and event args, so the menu data, voucher series and number chosen when
        /// the window opened are kept in these fields.
        /// </summary>
        FusilMenuItemData holdMenuData;
        string holdvs;
        int holdvno;
        /// <summary>
        /// The hold OK handler closes this window whatever the save outcome.
        /// </summary>
        CustomWindow holdWin;
        /// <summary>
        /// Kept in a field so the unhold OK handler can read the selection grid from this window's
        /// configuration.
        /// </summary>
        UnHoldTransaction unholduc;

        #endregion Hold

        #endregion Fields

        #region Constructor

        /// <summary>
        /// The column configuration is built and role settings are applied before Design, because
        /// Design builds the window content from _configData. Branch id and branch preferences are
        /// set only afterwards, on the header data of that configuration.
        /// </summary>
        public CYRARELStockAuditExecutionUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            // FMData is set here as well, because the view model created next is built from it.
            FMData = fmData;

            _valHel = new FusilTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new FusilTransDesigner(this);

            // Each of the three steps takes the previous configuration and returns the one kept,
            // so the screen columns come first and the role-based configuration is applied on top
            // of them.
            _configData = new FTransFeaturesData();
            _configData = new CYRARELScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData.MenuItemId, LoginUserSession._userConfigRoleId, _configData);
            Design();

            // Branch preferences use the Branch_Id held in the header once SetBranchId has run.
            _oth.SetBranchId(_configData._headerData);
            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.Branch_Id.ToString()).Id);

            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // Only non-user transactions get their functionality list from RGFSAEDesign; for user
            // transactions, the list the configuration already carries is kept as is.
            if (!fmData.UserTransaction)
            {
                _configData.screenFunctionalityList = new RGFSAEDesign(this).Functionality(_configData);
            }
            // A null list leaves the local copy empty rather than failing, so validation and save
            // then run with no functionality entries.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
        }
        #endregion Constructor

        #region Loaded
        /// <summary>
        /// Runs the shared screen-loading step with the edit transaction id and the viewClicked
        /// flag, then lets the base Loaded handler run.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Replaces the whole Content with the window built from the current _configData. It runs
        /// from the constructor and again from ImportDesignProcess after the configuration has been
        /// rebuilt for import.
        /// </summary>
        private void Design()
        {
            Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }
        #endregion Loaded


        #region Boolean Methods

        public override int MenuItemId { get; set; }

        /// <summary>
        /// Checks stop at the first failure because &amp;&amp; short-circuits. The base rules come
        /// first, then header, body, financial accounts, inventory postings, pending set-off
        /// postings and amount adjustment. A failing check returns false without running the later
        /// ones.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.HeaderValidation(_configData, _configData._headerData) &&
                    _valHel.BodyValidation(_configData) &&
                    _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                     _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                    _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) && _valHel.AmountAdjustValidation(_configData))
                    return true;
            }

            return false;
        }

        #endregion Boolean Methods

        #region Action Methods

        #region Save

        #region SaveTransaction
        /// <summary>
        /// Returns 1 whether or not the save succeeded; the screen is cleared only when SaveProcess
        /// reports success.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                TransClearProcess();

            return 1;
        }

        /// <summary>
        /// Returns true only when validation passes and SavingTransaction returns an empty string.
        /// Any other text counts as failure and is replaced by a generic error message. Failed
        /// validation returns false with no message from this method.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // An empty result means success.
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    // Shows the after-save message for this voucher method; callers clear or
                    // refresh the screen only after this returns.
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
            }
            return false;
        }

        /// <summary>
        /// Builds the common transaction query and, if the transaction id passes the check, adds
        /// the current-stock update for that same id, so both reach the save helper as one text.
        /// The id used is _viewModel._transId as it stands after the common query is built. A
        /// failed id check returns a non-empty message, which SaveProcess treats as failure.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string transComQry = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder transComQry1 = new StringBuilder();
                transComQry1.AppendLine(transComQry);
                transComQry1.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(transComQry1.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return "Transaction id check failed.";
        }

        #endregion SaveTransaction
        /// <summary>
        /// Clears the screen after a successful save, hold or reprint, then re-applies branch
        /// preferences for the branch held in the header's Branch_Id, as the constructor does.
        /// </summary>
        public virtual void TransClearProcess()
        {
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.Branch_Id.ToString()).Id);
        }
        #endregion Save

        #region Update
        #region UpdateTransaction
        /// <summary>
        /// Returns 0 in every case; the screen is refreshed only when UpdateProcess succeeds.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
                RefreshTransaction();
            return 0;
        }

        #endregion UpdateTransaction

        #endregion Update

        #region Edit

        #region EditTransaction
        /// <summary>
        /// Entering edit mode is refused with a message, as the message states, because the
        /// transaction handles running balances. UpdateProcess below proceeds only when
        /// _EditTransId is already above zero.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            _msgh.MessageBox(MessageType.Error,"Editing cannot be allowed for this transaction, This transaction is handling runtime balances.");
        }
        /// <summary>
        /// Requires an edit id above zero, a valid transaction and a passing pre-update check.
        /// These are evaluated left to right, so later checks are skipped once one fails.
        /// </summary>
        private bool UpdateProcess()
        {
           if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() &&
                new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                #region Reason & Comment Window

                // The reason window is shown before any query is built; a reason of 0 or less, or
                // empty comments, makes the update return false with no message.
                V2UpdateTransWindow uwin = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                if (uwin.Reason > 0 && !string.IsNullOrEmpty(uwin.Comments))
                {

                    // The update text is assembled in this order: reverse the current stock held
                    // for the edited id, delete its stock-ledger rows, run the common update
                    // query, then apply current stock again for the same id. All four go to the
                    // update helper as one text, so the stock steps sit on either side of the row
                    // update.
                    StringBuilder updateCommonQuery = new StringBuilder();

                    updateCommonQuery.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    updateCommonQuery.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    updateCommonQuery.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, _configData.screenFunctionalityList, FMData, uwin));
                    updateCommonQuery.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                    string result = new GetDataBaseResultHelper().TransactionUpdateProcess(updateCommonQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);

                    // As with saving, an empty result means success; any other text becomes the
                    // generic error message.
                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }

                #endregion Reason&CommentsWindow

            }
            return false;
        }
        #endregion EditTransaction

        #endregion Edit

        #region Delete

        #region DeleteTransaction
        /// <summary>
        /// Returns 0 whatever DeleteTransactionProcess returns; the delete uses the list on
        /// _configData rather than the local copy.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The parameter hides the field of the same name. The delete helper returns the delete
        /// window data and writes the chosen id into _viewModel._transId through its out parameter.
        /// Only an id above zero goes on to DeleteMechanism, together with the current-stock
        /// reversal text for that id. No payment vouchers are passed. Returns DeleteMechanism's
        /// result, or 0 when no id was chosen.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {

            string[] paymentVouchers = null;

            FTransDeleteHelper deleteHelper = new FTransDeleteHelper();
            V2DeleteTransWindow delData = deleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                string otherUpdatequeries = new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return deleteHelper.DeleteMechanism(this, paymentVouchers, _configData, _viewModel._transId, FMData
                    , _configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString()
                    , screenFunctionalityList, otherUpdatequeries, delData, showWindow);
            }
            return 0;
        }

        #endregion DeleteTransaction

        #region CancelTransaction

        #region CancelTransaction
        /// <summary>
        /// Returns 0 whatever the cancel returns; unlike delete, it passes the local functionality
        /// copy.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// Follows the same flow as delete: the cancel helper sets _viewModel._transId through its
        /// out parameter. For an id above zero, the current-stock reversal text goes to
        /// CancelMechanism with the voucher series, number, reason and details taken from the
        /// cancel window. Returns 0 when no id was chosen.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {

            string[] paymentVouchers = null;

            FTransCancelHelper cancelHelper = new FTransCancelHelper();
            V2CancelTransWindow cancWin = cancelHelper.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                string otherUpdatequeries = new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);

                return cancelHelper.CancelMechanism(this, paymentVouchers, _configData, _viewModel._transId, cancWin.VoucherSeries, cancWin.VoucherNo, FMData,
                    _configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), screenFunctionalityList, otherUpdatequeries
                    , cancWin.Reason, cancWin.Details, showWindow);
            }
            return 0;
        }

        #endregion CancelTransaction

        #endregion CancelTransaction

        #region ViewTransaction
        /// <summary>
        /// The view process is disposed as soon as ViewTransactionProcess returns, and the base
        /// view handling runs after it.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            using (FusilTransViewProcess ltvp = new FusilTransViewProcess(this))
            {
                ltvp.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
        }
        #endregion ViewTransaction

        #region AssignManualVoucher
        /// <summary>
        /// The manual voucher series, number and voucher are written straight into the view-model
        /// fields through out parameters; returns 0 in every case.
        /// </summary>
        public override int ManualVoucherTransaction()
        {
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }
        #endregion AssignManualVoucher

        #region Configuration
        /// <summary>
        /// Returns true once the configuration process returns.
        /// </summary>
        public override bool ConfigureTransaction()
        {
            FConfigHelper transConfigHelper = new FConfigHelper();
            {
                transConfigHelper.DevExpTransConfigProcess(FMData, _configData, this);
                return true;
            }
        }
        #endregion Configuration

        #region DatePickerSelectedDateChanged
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
        #endregion DatePickerSelectedDateChanged


        #region LostKeyboardFocus
        /// <summary>
        /// Routes on the address prefix: H for header fields, B for body fields. A null columnData
        /// skips straight to the base call.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            BFD bfd;
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        // A Date change recalculates every body row, then the value before
                        // round-off, then bill value and balance. The row step comes before the
                        // two total steps, the same order used wherever totals are rebuilt here.
                        case "Date":

                            _cyrarelCalHelper.CYRARELCalculationsForAllRows(bfd, _configData._headerData, true, false, false, false, FMData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        // Re-applies branch preferences for the newly chosen branch id.
                        case "BranchId":
                            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.Branch_Id.ToString()).Id);
                            break;
                        // Header calculations run with the header passed as both the source row
                        // and the target row.
                        case "HProduct":
                            _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true, FMData);
                            break;
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    bfd = _fdh.GetBFD(columnData.Address, _configData);
                    if (rowData != null)
                    {
                        switch (columnData.ColumnName)
                        {
                            case "Qty":
                                CalculateDiffQty(rowData);
                                break;
                            case "SystemQty":
                                CalculateDiffQty(rowData);
                                break;
                        }
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        #endregion LostKeyboardFocus

        #region ButtonProcess
        /// <summary>
        /// Dispatches header buttons by column name; unknown names and B1 buttons fall through to
        /// the base call.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Hold":
                            HoldProcess();
                            break;
                        case "UnHold":
                            UnHoldProcess();
                            break;
                        case "OutAdd":
                            OutAddButtonClickProcess();
                            break;
                        // GetData reads the planning selection from the rowData supplied with the
                        // event, not from the header.
                        case "GetData":
                            GetDataButtonClikProcss(rowData);
                            break;
                        case "BBrowse":
                            BBrowseProcess();
                            break;
                        // PhyQtyFill copies the header physical quantity into every row.
                        case "PhyQtyFill":
                            PhyQtyPhillProcess();
                            break;
                    }
                }
                else if (columnData.Address.Equals(FTabs.B1.ToString()))
                {
                }

            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        #region OutAdd

        /// <summary>
        /// Passes the Out Add click to RGFSIAddProcess's stock-audit variant; the caller discards
        /// the returned flag.
        /// </summary>
        private bool OutAddButtonClickProcess()
        {
            return new RGFSIAddProcess().AddButtonClickProcessForStockAudit(_configData._headerData, _configData, FMData);
        }
        #endregion OutAdd

        #region PhyQtyPhill

        /// <summary>
        /// Sets Qty on every B1 row to the header HPhysicalQty and recomputes each difference.
        /// Example: HPhysicalQty 5 on a row with SystemQty 8 gives DiffQty -3, DiffLess 3 and
        /// DiffQtyOutForStockPosting 3. A null body collection leaves everything unchanged.
        /// </summary>
        private void PhyQtyPhillProcess()
        {
            BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodyCollection = _dexph.GetBodyDataSource(bfd);
            if (bodyCollection != null)
            {
                // Read once, so every row receives the same value.
                decimal phyqty = _configData._headerData.GetDecimalTValue(CYRARELColNames.HPhysicalQty.ToString());
                for (int i = 0; i < bodyCollection.Count; i++)
                {
                    bodyCollection[i].AssignKeyValue(FCols.Qty.ToString(), phyqty);


                    CalculateDiffQty(bodyCollection[i]);
                }
            }
        }
        #endregion PhyQtyPhill

        #region BBrowse

        /// <summary>
        /// File counts need a bin selected and rows already in B1, because each file line only
        /// raises Qty on an existing matching row and never adds one. Cancelling the file dialog
        /// returns an empty name and ends silently. The summary is refreshed per line and once more
        /// after the whole file.
        /// </summary>
        private void BBrowseProcess()
        {
            if (_configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()).Id > 0)
            {
                string fileName = OpenDialogMethod();
                if (!string.IsNullOrEmpty(fileName))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    List<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd).ToList();
                    if (bodyList != null && bodyList.Count > 0)
                    {
                        GetIntegrationHelperData(fileName);
                        new FIDevExpHelper().UpdateBodySummaryData(bfd);
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Body should not be empty.");
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please select Bin.");
            }
        }

        /// <summary>
        /// Uses the Windows Forms dialog with an all-files filter; any result other than OK,
        /// including cancel, yields an empty string.
        /// </summary>
        private string OpenDialogMethod()
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "All files (*.*)|*.*";
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return openFileDialog.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the file line by line and passes each non-empty line, as a barcode, to
        /// BarcodeScanningProcess, so a barcode listed three times adds 3 to that row's Qty. A
        /// missing file gives a message. Any exception while reading is shown as its message text,
        /// and lines handled before it stay applied.
        /// </summary>
        public Dictionary<string, int> GetIntegrationHelperData(string fileName)
        {
            Dictionary<string, int> integrationData = new Dictionary<string, int>();
            try
            {
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    using (StreamReader reader = new StreamReader(fileName))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            if (!string.IsNullOrEmpty(line))
                            {
                                BarcodeScanningProcess(line);
                            }
                        }
                    }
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
            return integrationData;
        }
        #endregion BBrowse
        #endregion ButtonProcess

        #region CheckBoxProcess

        /// <summary>
        /// Only the header Inclusive check box triggers work here. Header calculations run first,
        /// and the row recalculation plus the two total steps follow only when B1 has rows. Other
        /// boxes, including B1 check boxes, reach the base call without changes.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            BFD bfd;

            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                    if (columnData.ColumnName == "Inclusive")
                    {
                        _cyrarelCalHelper.CYRARELCalculations(bfd, _configData._headerData, _configData._headerData, false, false, false, false, FMData);
                        List<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd).ToList();
                        if (bodyList != null && bodyList.Count > 0)
                        {
                            _cyrarelCalHelper.CYRARELCalculationsForAllRows(bfd, _configData._headerData, false, false, false, false, FMData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);
                        }
                    }
                }
                else if (columnData.Address.Equals(FTabs.B1.ToString()))
                {
                    bfd = _fdh.GetBFD(columnData.Address, _configData);
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        #endregion CheckBoxProcess
        #region ComboBoxLoaded
        /// <summary>
        /// When the PlaningData combo box loads, it is filled with planning records whose
        /// PlanningDate is on or after the header date, as returned by GetDateyyyyMMddTValue. An
        /// empty result leaves the combo box's existing items unchanged.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (sender is CustomComboBox && columnData.ColumnName == "PlaningData")
                {
                    string planData = "Select TransId as Id,PlanningName as Name From dbo.CYRARELStockPanningData  where PlanningDate >= '" + _configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString()) + "'";
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(planData.ToString());
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        CustomComboBox cmbo = sender as CustomComboBox;
                        if (cmbo != null) cmbo.ItemsSource = PlanDataItemSourceList(dt);
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Maps each result row's Id and Name columns into a CommonMstData item, in query order;
        /// Convert.ToInt64 throws if an Id is DBNull.
        /// </summary>
        private List<CommonMstData> PlanDataItemSourceList(DataTable dt)
        {
            List<CommonMstData> list = new List<CommonMstData>();

            for (int i = 0; dt.Rows.Count > i; i++)
            {
                CommonMstData planninglist = new CommonMstData();
                planninglist.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                planninglist.Name = dt.Rows[i]["Name"].ToString();
                list.Add(planninglist);
            }
            return list;
        }

        #endregion
        #region TextBoxPreviewKeyDown
        /// <summary>
        /// Acts only on Return, with a column present and no edit category set. Code runs the
        /// product-adding step. Barcode and ProductName pass the same test but take no action.
        /// HBarcode adds a row by barcode. Every key still reaches the base call.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                if (columnData != null && string.IsNullOrEmpty(_configData._editTransDetails.EditCatogery))
                {
                    if ((columnData.ColumnName.Equals(FCols.Barcode.ToString())) || (columnData.ColumnName.Equals(FCols.Code.ToString()) || columnData.ColumnName.Equals(FCols.ProductName.ToString())))
                    {
                        if (columnData.ColumnName.Equals(FCols.Code.ToString()))
                        {
                            new CYRARELTransHelper().CodeProductAddingProcess(columnData, _configData);
                        }
                    }
                    else if (columnData.ColumnName.Equals(FCols.HBarcode.ToString()))
                    {
                        // After adding, the B2 header area is cleared and HBarcode is emptied, so
                        // the next scan starts from a blank field; this also happens when the
                        // barcode was rejected.
                        BarcodeAddingProcessNew(columnData, _configData, FMData.MenuItemId);
                        _fdh.HeaderClearProcessByAddress(_configData, FTabs.B2.ToString());
                        _configData._headerData.AssignKeyValue(FCols.HBarcode.ToString(), string.Empty);
                    }
                }
            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }
        #region BarcodeAddingProcess

        /// <summary>
        /// Takes the barcode from HBarcode and falls back to BarcodeNo when HBarcode is empty. A
        /// bin must be selected and the barcode must be non-empty before any query runs; each
        /// missing item has its own message.
        /// </summary>
        private void BarcodeAddingProcessNew(TransColumnPropertiesData columnData, FTransFeaturesData configData, int menuItemId)
        {
            string barcode = string.Empty;
            barcode = configData._headerData.GetStringTValue(FCols.HBarcode.ToString());

            if (string.IsNullOrEmpty(barcode))
            {
                barcode = configData._headerData.GetStringTValue(FCols.BarcodeNo.ToString());
            }

            long binId = configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()).Id;
            if (binId > 0)
            {
                if (!string.IsNullOrEmpty(barcode))
                {
                    // Single quotes are doubled so the barcode can sit inside the SQL string
                    // literals below; for example, O'K becomes O''K.
                    string sqlBarcode = barcode.Replace("'", "''");
                    // The batch first collects current-stock rows for the barcode in the chosen
                    // bin into a temp table, with SystemQty and BalQty from the stock quantity and
                    // Qty fixed at 1. If none exist, it falls back to the barcode master with its
                    // rates, using SystemQty 0 and BalQty 0. Disc is PRate - PCost, and DiscRate
                    // is that amount as a percentage of PRate, when positive; otherwise both are
                    // 0. For example, PRate 200 and PCost 150 give Disc 50 and DiscRate 25.
                    string th = "begin\r\n"
                        + "--Declare @barcodeId bigint\r\n"
                        + "--Set @barcodeId = (Select top(1) BarcodeId from dbo.FBarcodeMst where Barcode = '" + sqlBarcode + "') \r\n"
                        + "\r\n"
                        + "Select fbm.ProductId as ProductId,fbm.Barcode+',' as Barcodes,fbm.BarcodeId as BarcodeId,fc.BId as BId,\r\n"
                        + "fc.Qty as SystemQty,fc.Qty as BalQty,1 as Qty,mb.IsSerialNoProduct as IsSerialNoProduct,f.PRate as PRate,f.PCost as PCost,\r\n"
                        + "f.RSP as Rate, f.RSPDisc as RSPDisc, f.RSPDiscRate as RSPDiscRate\r\n"
                        + " ,case when f.PRate - f.PCost > 0 then ((f.PRate - f.PCost )/f.PRate)*100 else 0 end as DiscRate\r\n"
                        + " ,case when f.PRate - f.PCost > 0 then f.PRate - f.PCost else 0 end as Disc\r\n"
                        + ",f.MRP as MRP,ISNULL(f.WSP,0) as WSP,ISNULL(f.OSP,0) as OSP,f.RSP as RSP\r\n"
                        + ",fbm.BrandId AS BrandId\r\n"
                        + ",fbm.CategoryId AS CategoryId\r\n"
                        + ",fbm.SubCategoryId AS SubCategoryId\r\n"
                        + ",fbm.TypeId AS TypeId\r\n"
                        + ",fbm.StyleNo AS StyleNo\r\n"
                        + ",fbm.ColourId AS ColourId\r\n"
                        + ",fbm.SizeId AS SizeId\r\n"
                        + ",fbm.SubTypeId AS SubTypeId\r\n"
                        + ",fbm.FitId AS FitId\r\n"
                        + ",fbm.FashionId AS FashionId\r\n"
                        + ",fbm.PatternId AS PatternId\r\n"
                        + ",fbm.PartNo AS PartNo\r\n"
                        + ",fbm.DesignNo AS DesignNo\r\n"
                        + "into #finalTemp\r\n"
                        + "from dbo.FI_Trans_CYRAREL_CurrentStock fc\r\n"
                        + "join dbo.FBarcodeMst fbm on fc.BarcodeId = fbm.BarcodeId\r\n"
                        + "join dbo.MstBaseUnit mb on fbm.ProductId = mb.MstId\r\n"
                        + "join dbo.FBRates f on f.BarcodeId =fc.BarcodeId and fc.BId = f.BId\r\n"
                        + "where fc.BarcodeId in (Select BarcodeId from dbo.FBarcodeMst where Barcode = '" + sqlBarcode + "')\r\n"
                        + "and fc.BinId =" + binId.ToString() + "\r\n"
                        + "\r\n"
                        + "if not exists(select * from #finalTemp)\r\nbegin \r\n"
                        + "Select fbm.ProductId as ProductId,fbm.Barcode+',' as Barcodes,fbm.BarcodeId as BarcodeId,f.BId as BId,\r\n"
                        + "0 as SystemQty,0 as BalQty,1 as Qty,mb.IsSerialNoProduct as IsSerialNoProduct,f.PRate as PRate,f.PCost as PCost,\r\n"
                        + "f.RSP as Rate, f.RSPDisc as RSPDisc, f.RSPDiscRate as RSPDiscRate\r\n"
                        + " ,case when f.PRate - f.PCost > 0 then ((f.PRate - f.PCost )/f.PRate)*100 else 0 end as DiscRate\r\n"
                        + " ,case when f.PRate - f.PCost > 0 then f.PRate - f.PCost else 0 end as Disc\r\n"
                        + ",f.MRP as MRP,ISNULL(f.WSP,0) as WSP,ISNULL(f.OSP,0) as OSP,f.RSP as RSP\r\n"
                        + ",fbm.BrandId AS BrandId\r\n"
                        + ",fbm.CategoryId AS CategoryId\r\n"
                        + ",fbm.SubCategoryId AS SubCategoryId\r\n"
                        + ",fbm.TypeId AS TypeId\r\n"
                        + ",fbm.StyleNo AS StyleNo\r\n"
                        + ",fbm.ColourId AS ColourId\r\n"
                        + ",fbm.SizeId AS SizeId\r\n"
                        + ",fbm.SubTypeId AS SubTypeId\r\n"
                        + ",fbm.FitId AS FitId\r\n"
                        + ",fbm.FashionId AS FashionId\r\n"
                        + ",fbm.PatternId AS PatternId\r\n"
                        + ",fbm.PartNo AS PartNo\r\n"
                        + ",fbm.DesignNo AS DesignNo \r\n"
                        + "from  dbo.FBarcodeMst fbm  \r\n"
                        + "join dbo.MstBaseUnit mb on fbm.ProductId = mb.MstId\r\n"
                        + "join dbo.FBRates f on f.BarcodeId =fbm.BarcodeId\r\n"
                        + "where fbm.BarcodeId in (Select BarcodeId from dbo.FBarcodeMst where Barcode = '" + sqlBarcode + "')\r\n"
                        + "end\r\nelse\r\nbegin\r\n"
                        + "select * from #finalTemp\r\n"
                        + "end\r\n"
                        + "drop table #finalTemp\r\nend";
                    // No rows means the barcode matched nothing in either branch of the batch,
                    // which is reported as an invalid barcode.
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(th);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        BodyRowsAddingProcess(dt, configData, barcode);
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Barcode invalid.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Barcode should not be empty.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "StorageBin should not be empty.");
            }

        }
        #endregion BarcodeAddingProcess

        #region BodyRowsAddingProcess
        /// <summary>
        /// With exactly one result row, a body row with the same product id and the same Barcodes
        /// text, including the trailing comma the query adds, is incremented instead of duplicated.
        /// For example, Qty 2 becomes 3, and with SystemQty 3 the difference becomes 0. Only the
        /// first match changes. Several result rows, no match or an empty body add new rows. The
        /// body summary is refreshed in every case.
        /// </summary>
        private void BodyRowsAddingProcess(DataTable dt, FTransFeaturesData configData, string barcode)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);

                if (dt.Rows.Count == 1)
                {
                    ObservableCollection<FTransDynamicData> bodyAlreadyData = _dexph.GetBodyDataSource(bfd);
                    if (bodyAlreadyData != null && bodyAlreadyData.Count > 0)
                    {
                        string productId = dt.Rows[0]["ProductId"].ToString();
                        string barcodes = dt.Rows[0]["Barcodes"].ToString();
                        List<FTransDynamicData> qrydt = bodyAlreadyData.Where(x => x.GetCMDTValue(FCols.Product.ToString()).Id.ToString().Equals(productId) && x.GetStringTValue(FCols.Barcodes.ToString()).Equals(barcodes)).ToList();
                        if (qrydt != null && qrydt.Count() > 0)
                        {
                            // Row functions, the difference and the stock-audit properties are
                            // rerun after the increment, so dependent values follow the new Qty.
                            qrydt[0].AssignKeyValue(FCols.Qty.ToString(), qrydt[0].GetDecimalTValue(FCols.Qty.ToString()) + 1);
                            new FIDevExpHelper().RowAddFunctionsCalculations(bfd.address, qrydt[0], configData);
                            CalculateDiffQty(qrydt[0]);
                            new CYRARELCalculationHelper().PropertiesForStockAudit(bfd, qrydt[0], configData._headerData);
                        }
                        else
                        {
                            BodyFillingProcessByBarcode(dt, bfd, configData);
                        }
                    }
                    else
                    {
                        BodyFillingProcessByBarcode(dt, bfd, configData);
                    }
                }
                else
                {
                    BodyFillingProcessByBarcode(dt, bfd, configData);
                }
                _dexph.UpdateBodySummaryData(bfd);
            }
        }
        #endregion BodyRowsAddingProcess

        #region BodyFillingByBarocdeProcess

        /// <summary>
        /// When several rows come back for one barcode, a picker is shown only if they differ in
        /// price fields. If every row has identical prices, the first row is added.
        /// </summary>
        private void BodyFillingProcessByBarcode(DataTable dt, BFD bfd, FTransFeaturesData configData)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Rows.Count > 1)
                {
                    // Becomes true when the result rows carry more than one distinct price
                    // combination; a true value opens the picker.
                    bool anybarcodeWithSamePOtkens = false;

                    // With PRate, Disc and PCost columns present, rows are compared on Rate, MRP,
                    // PRate, DiscRate, Disc and PCost; otherwise only Rate, MRP and DiscRate are
                    // used. Values are compared as strings. Example: two rows equal except PCost
                    // 60 and 70 give two distinct combinations, so the picker opens.
                    if (dt.Columns.Contains("PRate") && dt.Columns.Contains("Disc")
                        && dt.Columns.Contains("PCost"))
                    {
                        var sameTokensList = dt.AsEnumerable().Select(x => new
                        {
                            Rate = x["Rate"].ToString(),
                            MRP = x["MRP"].ToString(),
                            PRate = x["PRate"].ToString(),
                            DiscRate = x["DiscRate"].ToString(),
                            Disc = x["Disc"].ToString(),
                            PCost = x["PCost"].ToString()
                        }).Distinct().ToList();

                        if (sameTokensList != null && sameTokensList.Count > 1)
                        {
                            anybarcodeWithSamePOtkens = true;
                        }
                    }
                    else
                    {
                        var sameTokensList = dt.AsEnumerable().Select(x => new
                        {
                            Rate = x["Rate"].ToString(),
                            MRP = x["MRP"].ToString(),
                            DiscRate = x["DiscRate"].ToString()
                        }).Distinct().ToList();

                        if (sameTokensList != null && sameTokensList.Count > 1)
                        {
                            anybarcodeWithSamePOtkens = true;
                        }

                    }


                    if (anybarcodeWithSamePOtkens)
                    {
                        // The picker is modal. The row it returns gets its difference computed
                        // only when OK was pressed and a row came back, and the picker is disposed
                        // afterwards.
                        using (RGFSIDuplicateBarcodesUC rdbc = new RGFSIDuplicateBarcodesUC(dt, bfd, configData, FMData))
                        {
                            rdbc.cwin.ShowDialog();
                            if (rdbc.cwin.OKClicked && rdbc.addingrowData != null)
                            {
                                CalculateDiffQty(rdbc.addingrowData);
                            }
                        }

                    }
                    else
                    {
                        FillRow(dt.Rows[0], bfd, configData, dt);
                    }
                }
                else
                {
                    // A single result row goes through BFDValuesFilling and is filled like any
                    // other row.
                    BFDValuesFilling(dt, bfd, configData);
                }

            }
        }

        /// <summary>
        /// Fills every result row as its own body row, in table order.
        /// </summary>
        private void BFDValuesFilling(DataTable dt, BFD bfd, FTransFeaturesData configData)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                FillRow(dt.Rows[i], bfd, configData, dt);
            }
        }

        /// <summary>
        /// Builds a new row from the B1 default dictionary and adds BarcodeId, IsSerialNo,
        /// IsSerialNoProduct and BalQty with value 0, so these keys exist on the row before the
        /// query columns are copied in by name.
        /// </summary>
        private void FillRow(DataRow dr, BFD bfd, FTransFeaturesData configData, DataTable dt)
        {
            FTransDynamicData rowData = new FTransDynamicData(
                    new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            rowData.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.B.ToString(), 0);
            rowData.AddMemberToDict(FCols.IsSerialNo.ToString(), FDataTypes.I.ToString(), 0);
            rowData.AddMemberToDict(FCols.IsSerialNoProduct.ToString(), FDataTypes.B.ToString(), 0);
            rowData.AddMemberToDict(FCols.BalQty.ToString(), FDataTypes.D.ToString(), 0);

            for (int i = 0; i < dt.Columns.Count; i++)
            {
                DataColumn column = dt.Columns[i];
                rowData.AssignKeyValue(column.ColumnName, dr[column]);
            }
            // The row's bin comes from the header HBinId at the moment of filling.
            rowData.AssignKeyValue(CYRARELColNames.BBinId.ToString(), _configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));

            // Builds a one-item barcode list: Id from BarcodeId, Name from Barcodes with commas
            // trimmed (ABC, becomes ABC) and ParentId from BId, which stays 0 when missing or
            // unparsable. The same ParentId is also stored on the row as BId.
            List<CommonMstData> barcodeData = new List<CommonMstData>();
            CommonMstData bCmData = new CommonMstData();
            bCmData.Id = rowData.GetLongTValue(FCols.BarcodeId.ToString());
            bCmData.Name = rowData.GetStringTValue(FCols.Barcodes.ToString()).Trim(',');
            if (dt.Columns.Contains(FCols.BId.ToString()))
            {
                long bId = 0;
                long.TryParse(dr["BId"].ToString(), out bId);
                bCmData.ParentId = bId;
            }
            barcodeData.Add(bCmData);

            rowData.AddMemberToDict(FCols.laBarcodes.ToString(), FDataTypes.LA.ToString(), barcodeData);
            rowData.AddMemberToDict(FCols.BId.ToString(), FDataTypes.N.ToString(), bCmData.ParentId);

            // For products whose IsSerialNoProduct equals ThanBarcodeProduct, a popup collects the
            // quantity, and the row is added with that Qty only on OK. Other products are added
            // directly with the query's Qty.
            if (rowData.GetLongTValue(FCols.IsSerialNoProduct.ToString()).Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
                using (CYRARELThanBarcodePopup thanPopup = new CYRARELThanBarcodePopup(rowData, 0, 0))
                {
                    if (thanPopup.cwin.OKClicked)
                    {
                        rowData.AssignKeyValue(FCols.Qty.ToString(), thanPopup._configData._headerData.GetDecimalTValue(FCols.Qty.ToString()));
                        _dexph.AddItemsToSource(bfd, rowData);
                    }
                }
            }
            else
            {
                _dexph.AddItemsToSource(bfd, rowData);
            }
            // Runs for every row built here, whether or not the popup added it to the grid.
            CalculateDiffQty(rowData);
            new CYRARELCalculationHelper().PropertiesForStockAudit(bfd, rowData, configData._headerData);
        }
        #endregion BodyFillByBarcodeProcess

        #endregion CheckBoxProcess

        #region GetDataButtonClikProcss
        /// <summary>
        /// Requires a bin in the header and a planning record selected on rowData; each missing
        /// item gets its own message, and nothing is loaded.
        /// </summary>
        private void GetDataButtonClikProcss(FTransDynamicData rowData)
        {

            long binId = _configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()).Id;
            if (binId > 0)
            {
                if (rowData.GetCMDTValue(CYRARELColNames.PlaningData.ToString()).Id > 0)
                {
                    string productGrpIds = string.Empty;
                    string prIds = string.Empty;
                    string brIds = string.Empty;
                    string catIds = string.Empty;


                    // Reads the planning record's product group, product, brand and category id
                    // lists; a missing record leaves all four empty.
                    string planProductLoad = "select ProductGroupIds, ProductIds,BrandIds,CategoryIds from dbo.CYRARELStockPanningData where TransId =" + rowData.GetCMDTValue(CYRARELColNames.PlaningData.ToString()).Id.ToString();
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(planProductLoad);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        productGrpIds = dt.Rows[0]["ProductGroupIds"].ToString();
                        prIds = dt.Rows[0]["ProductIds"].ToString();
                        brIds = dt.Rows[0]["BrandIds"].ToString();
                        catIds = dt.Rows[0]["CategoryIds"].ToString();
                    }
                    // Empty lists become "0", which the batch below treats as a special value.
                    if (string.IsNullOrEmpty(productGrpIds))
                    {
                        productGrpIds = "0";
                    }

                    if (string.IsNullOrEmpty(prIds))
                    {
                        prIds = "0";
                    }
                    if (string.IsNullOrEmpty(brIds))
                    {
                        brIds = "0";
                    }
                    if (string.IsNullOrEmpty(catIds))
                    {
                        catIds = "0";
                    }

                    // In the batch, a value other than '0' or '1' is split with dbo.SplitString
                    // into explicit ids, while '1' selects all active dbo.Mst entries matching
                    // that filter's fixed TypeId. For product groups, '0' adds none, so the
                    // product list decides; otherwise the products are the children of those
                    // groups. Products '0' or '1' take all active products. For brands and
                    // categories, '0' or '1' take all active entries plus the value itself.
                    // Example: groups "0" and products "5,7" restrict the load to products 5 and
                    // 7.
                    var query1 = "Declare @binId bigint set @binId =" + binId.ToString() + "\r\n" +
                                    "Declare @progroupId nvarchar(max) set @progroupId = '" + productGrpIds.Replace("'", "''") + "'\r\n" +
                                    " Declare @proId nvarchar(max) set @proId = '" + prIds.Replace("'", "''") + "'\r\n" +
                                    " Declare @brnId  nvarchar(max) set @brnId ='" + brIds.Replace("'", "''") + "'\r\n" +
                                    " Declare @catId nvarchar(max) set @catId ='" + catIds.Replace("'", "''") + "'\r\n" +
                                     "DECLARE @TempproductGroupid TABLE (ProGroupId BIGINT)\r\n" +
                                     "\r\n" +
                                    "DECLARE @TempTable TABLE (ProductId BIGINT)\r\n" +
                                     "\r\n" +
                                     "DECLARE @TempBrand TABLE (BrandId BIGINT)\r\n" +
                                     "\r\n" +
                                     "DECLARE @TempCat TABLE (CatId BIGINT)\r\n" +
                                     "\r\n" +
                                     "if(@progroupId!='1' and @progroupId!='0')\r\n" +
                                     "INSERT INTO @TempproductGroupid (ProGroupId)\r\n" +
                                     "select Name from dbo.SplitString(@progroupId)\r\n" +
                                     "else\r\n" +
                                     "if(@progroupId!='0')\r\n" +
                                     "BEGIN\r\n" +
                                     "INSERT INTO @TempproductGroupid (ProGroupId)\r\n" +
                                     "SELECT MstId AS ProductId\r\n" +
                                     "FROM dbo.Mst\r\n" +
                                     "WHERE TypeId = 1119\r\n" +
                                     "AND GroupId = 1\r\n" +
                                     "AND Inactive != 1\r\n" +
                                     "END \r\n" +
                                     "\r\n" +
                                     "if exists(select ProGroupId from @TempproductGroupid) \r\n" +
                                     "begin\r\n" +
                                     "INSERT INTO @TempTable (ProductId)\r\n" +
                                     "select MstId from dbo.Mst where ParentId in(select ProGroupId from @TempproductGroupid)\r\n" +
                                     "and Inactive = 0\r\n" +
                                     "and GroupId = 0\r\n" +
                                     "end\r\n" +
                                     "else\r\n" +
                                     "begin\r\n" +
                                     "if(@proId!='1'and @proId!='0')\r\n" +
                                     "INSERT INTO @TempTable (ProductId)\r\n" +
                                     "select Name from dbo.SplitString(@proId)\r\n" +
                                     "else\r\n" +
                                     "BEGIN\r\n" +
                                     "INSERT INTO @TempTable (ProductId)\r\n" +
                                     "SELECT MstId AS ProductId\r\n" +
                                     "FROM dbo.Mst\r\n" +
                                     "WHERE TypeId = 1119\r\n" +
                                     "AND GroupId = 0\r\n" +
                                     "AND Inactive != 1\r\n" +
                                     "END\r\n" +
                                     "end \r\n" +
                                     "\r\n" +
                                     "if(@brnId!='1'and @brnId!='0')\r\n" +
                                     "INSERT INTO @TempBrand (BrandId)\r\n" +
                                     "select Name from dbo.SplitString(@brnId)\r\n" +
                                     "else\r\n" +
                                     "INSERT INTO @TempBrand (BrandId)\r\n" +
                                     "SELECT MstId AS BrandId \r\n" +
                                     "FROM dbo.Mst\r\n" +
                                     "WHERE TypeId = 1121\r\n" +
                                     "AND GroupId = 0\r\n" +
                                     "AND Inactive != 1  \r\n" +
                                     "union all  \r\n" +
                                     "SELECT @brnId as BrandId\r\n" +
                                     "\r\n" +
                                     "if(@catId!='1' and @catId!='0')\r\n" +
                                     "INSERT INTO @TempCat (CatId)\r\n" +
                                     "select Name from dbo.SplitString(@catId)\r\n" +
                                     "else\r\n" +
                                     "INSERT INTO @TempCat (CatId)\r\n" +
                                     "SELECT MstId AS CatId \r\n" +
                                     "FROM dbo.Mst\r\n" +
                                     "WHERE TypeId = 1123\r\n" +
                                     "AND GroupId = 0\r\n" +
                                     "AND Inactive != 1   \r\n" +
                                     "union all  \r\n" +
                                     "SELECT @catId as CatId\r\n" +
                                     "\r\n" +
                                     " SELECT a.BarcodeId as BarcodeId, Barcode, a.ProductId,BrandId,CategoryId,SubCategoryId as SubCategoryId,TypeId as TypeId,SubTypeId,FitId,FashionId,PatternId,\r\n" +
                                     " ColourId  as ColourId,SizeId as SizeId,dbo.MstName(a.ProductId) as ProductName,  dbo.MstName(a.BrandId) as BrandName, dbo.MstName(a.CategoryId) as CategoryName,\r\n" +
                                     " dbo.MstName(a.SubCategoryId) as SubCategoryName,  dbo.MstName(a.TypeId) as TypeName,dbo.MstName(a.SubTypeId) as SubTypeName,\r\n" +
                                    "dbo.MstName(a.FitId) as FitName,dbo.MstName(a.FashionId) as FashionName,dbo.MstName(a.PatternId) as PatternName,dbo.MstName(a.ColourId) as ColourName ,\r\n" +
                                     " dbo.MstName(a.SizeId) as SizeName,bu.BaseUnitId as BaseUnitId, dbo.MstName(bu.BaseUnitId) as BaseUnitName, bu.IsSerialNoProduct as IsSerialNoProduct,\r\n" +
                                     " bu.IsNonInventory as IsNonInventory, dbo.MstName(bu.HSN) as HSN,\r\n" +
                                     " StyleNo as StyleNo,PartNo as PartNo,DesignNo as DesignNo,Qty ,r.BId,a.ExpiryDate  as ExpiryDate,\r\n" +
                                     " r.RSP as Rate,r.RSPDisc as Disc,r.RSPDiscRate as DiscRate,r.MRP as MRP,ISNULL(r.WSP,0) as WSP,r.RSP as RSP,r.OSP as OSP,r.PCost as PCost\r\n" +
                                     " FROM dbo.FI_Trans_CYRAREL_CurrentStock c\r\n" +
                                     "JOIN dbo.FBarcodeMst a ON c.BarcodeId = a.BarcodeId \r\n" +
                                     "join dbo.FBRates r on r.BId =c.BId\r\n" +
                                     "JOIN dbo.MstBaseUnit bu ON a.ProductId = bu.MstId\r\n" +
                                     "WHERE a.ProductId IN (SELECT ProductId FROM @TempTable)\r\n" +
                                     "AND a.BrandId IN (SELECT BrandId FROM @TempBrand)\r\n" +
                                     "AND a.CategoryId IN (SELECT CatId FROM @TempCat)\r\n" +
                                    "AND c.BinId = @binId   \r\n" +
                                     "union all \r\n" +
                                     " SELECT a.BarcodeId as BarcodeId, Barcode, a.ProductId,BrandId,CategoryId,SubCategoryId as SubCategoryId,TypeId as TypeId,SubTypeId,FitId,FashionId,PatternId,\r\n" +
                                     " ColourId  as ColourId,SizeId as SizeId,dbo.MstName(a.ProductId) as ProductName,  dbo.MstName(a.BrandId) as BrandName, dbo.MstName(a.CategoryId) as CategoryName,\r\n" +
                                     " dbo.MstName(a.SubCategoryId) as SubCategoryName,  dbo.MstName(a.TypeId) as TypeName, dbo.MstName(a.SubTypeId) as SubTypeName,\r\n" +
                                     "dbo.MstName(a.FitId) as FitName,dbo.MstName(a.FashionId) as FashionName,dbo.MstName(a.PatternId) as PatternName,dbo.MstName(a.ColourId) as ColourName ,\r\n" +
                                     " dbo.MstName(a.SizeId) as SizeName,bu.BaseUnitId as BaseUnitId, dbo.MstName(bu.BaseUnitId) as BaseUnitName, bu.IsSerialNoProduct as IsSerialNoProduct,\r\n" +
                                     " bu.IsNonInventory as IsNonInventory, dbo.MstName(bu.HSN) as HSN,\r\n" +
                                     " StyleNo as StyleNo,PartNo as PartNo,DesignNo as DesignNo,0 as Qty ,r.BId,a.ExpiryDate  as ExpiryDate,\r\n" +
                                     " r.RSP as Rate,r.RSPDisc as Disc,r.RSPDiscRate as DiscRate,r.MRP as MRP,ISNULL(r.WSP,0) as WSP,r.RSP as RSP,r.OSP as OSP,r.PCost as PCost \r\n" +
                                     " FROM dbo.FBarcodeMst a \r\n" +
                                     "join dbo.FBRates r on r.BarcodeId =a.BarcodeId\r\n" +
                                     "join dbo.MstBaseUnit bu ON a.ProductId = bu.MstId\r\n" +
                                     "WHERE a.ProductId IN (SELECT ProductId FROM @TempTable) \r\n" +
                                     "AND a.BrandId IN (SELECT BrandId FROM @TempBrand)\r\n" +
                                     "AND a.CategoryId IN (SELECT CatId FROM @TempCat)\r\n" +
                                     "AND a.BarcodeId not in(select BarcodeId from FI_Trans_CYRAREL_CurrentStock where BinId = @binId)";


                    // The result is a union: barcodes with a stock row in the bin carry that stock
                    // Qty, and filtered barcodes with no stock row in the bin appear with Qty 0.
                    DataTable gdt = new GetDataBaseResultHelper().GetDataTableByQuery(query1);
                    // The body is cleared before the result is checked, so an empty result leaves
                    // B1 empty.
                    _fdh.BodyClearProcess(_configData);
                    if (gdt != null && gdt.Rows.Count > 0)
                    {
                        BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        List<FTransDynamicData> dynamicBodyValues = new List<FTransDynamicData>();
                        for (int j = 0; gdt.Rows.Count > j; j++)
                        {
                            FTransDynamicData dr = new FTransDynamicData(
                                    new FV2DesignerHelper().GetDefaultDictionary(new FIDevExpHelper().GetBodyDict(bfd)));
                            // Master fields are stored as id/name pairs; Convert.ToInt64 throws
                            // when any of these id columns is DBNull.
                            dr.AssignKeyValue(FCols.Product.ToString(), new CommonMstData(Convert.ToInt64(gdt.Rows[j]["ProductId"]), gdt.Rows[j]["ProductName"].ToString()));
                            dr.AssignKeyValue(FCols.Brand.ToString(), new CommonMstData(Convert.ToInt64(gdt.Rows[j]["BrandId"]), gdt.Rows[j]["BrandName"].ToString()));
                            dr.AssignKeyValue(FCols.SubCategory.ToString(), new CommonMstData(Convert.ToInt64(gdt.Rows[j]["SubCategoryId"]), gdt.Rows[j]["SubCategoryName"].ToString()));
                            dr.AssignKeyValue(FCols.Type.ToString(), new CommonMstData(Convert.ToInt64(gdt.Rows[j]["TypeId"]), gdt.Rows[j]["TypeName"].ToString()));
                            dr.AssignKeyValue(FCols.Category.ToString(), new CommonMstData(Convert.ToInt64(gdt.Rows[j]["CategoryId"]), gdt.Rows[j]["CategoryName"].ToString()));
                            dr.AssignKeyValue(FCols.Colour.ToString(), new CommonMstData(Convert.ToInt64(gdt.Rows[j]["ColourId"]), gdt.Rows[j]["ColourName"].ToString()));
                            dr.AssignKeyValue(FCols.Size.ToString(), new CommonMstData(Convert.ToInt64(gdt.Rows[j]["SizeId"]), gdt.Rows[j]["SizeName"].ToString()));
                            dr.AssignKeyValue(FCols.SubType.ToString(), new CommonMstData(Convert.ToInt64(gdt.Rows[j]["SubTypeId"]), gdt.Rows[j]["SubTypeName"].ToString()));
                            dr.AssignKeyValue(FCols.Fit.ToString(), new CommonMstData(Convert.ToInt64(gdt.Rows[j]["FitId"]), gdt.Rows[j]["FitName"].ToString()));
                            dr.AssignKeyValue(FCols.Fashion.ToString(), new CommonMstData(Convert.ToInt64(gdt.Rows[j]["FashionId"]), gdt.Rows[j]["FashionName"].ToString()));
                            dr.AssignKeyValue(FCols.Pattern.ToString(), new CommonMstData(Convert.ToInt64(gdt.Rows[j]["PatternId"]), gdt.Rows[j]["PatternName"].ToString()));
                            dr.AddMemberToDict(FCols.IsSerialNoProduct.ToString(), FDataTypes.B.ToString(), Convert.ToInt64(gdt.Rows[j]["IsSerialNoProduct"]));
                            dr.AddMemberToDict(FCols.IsNonInventory.ToString(), FDataTypes.B.ToString(), Convert.ToInt64(gdt.Rows[j]["IsNonInventory"]));
                            dr.AddMemberToDict(FCols.BaseUnit.ToString(), FDataTypes.CommonMst.ToString(), new CommonMstData(Convert.ToInt64(gdt.Rows[j]["BaseUnitId"]), gdt.Rows[j]["BaseUnitName"].ToString()));

                            dr.AssignKeyValue(FCols.StyleNo.ToString(), gdt.Rows[j]["StyleNo"]);
                            dr.AssignKeyValue(FCols.HSN.ToString(), gdt.Rows[j]["HSN"]);
                            dr.AssignKeyValue(FCols.PartNo.ToString(), gdt.Rows[j]["PartNo"]);
                            dr.AssignKeyValue(FCols.DesignNo.ToString(), gdt.Rows[j]["DesignNo"]);
                            // A trailing comma is added so the value has the same form that
                            // scanning (barcode + ",") and barcode adding compare against.
                            dr.AssignKeyValue(FCols.Barcodes.ToString(), gdt.Rows[j]["Barcode"].ToString() + ",");
                            // The query quantity becomes SystemQty, while the counted Qty keeps
                            // the row dictionary's default. If that default is 0, a stock of 4
                            // gives DiffLess 4 and DiffQtyOutForStockPosting 4.
                            dr.AssignKeyValue(CYRARELColNames.SystemQty.ToString(), Convert.ToDecimal(gdt.Rows[j]["Qty"]));
                            dr.AssignKeyValue(FCols.Rate.ToString(), Convert.ToDecimal(gdt.Rows[j]["Rate"]));
                            dr.AssignKeyValue(CYRARELColNames.PCost.ToString(), Convert.ToDecimal(gdt.Rows[j]["PCost"]));
                            dr.AssignKeyValue(FCols.RSP.ToString(), Convert.ToDecimal(gdt.Rows[j]["RSP"]));
                            dr.AssignKeyValue(CYRARELColNames.WSP.ToString(), Convert.ToDecimal(gdt.Rows[j]["WSP"]));
                            dr.AssignKeyValue(FCols.Disc.ToString(), Convert.ToDecimal(gdt.Rows[j]["Disc"]));
                            dr.AssignKeyValue(FCols.DiscRate.ToString(), Convert.ToDecimal(gdt.Rows[j]["DiscRate"]));
                            dr.AssignKeyValue(FCols.MRP.ToString(), Convert.ToDecimal(gdt.Rows[j]["MRP"]));
                            dr.AssignKeyValue(CYRARELColNames.BBinId.ToString(), binId);
                            // OSP is copied only when the column exists and holds a value.
                            if (gdt.Columns.Contains(CYRARELColNames.OSP.ToString()) && gdt.Rows[j]["OSP"] != DBNull.Value)
                            {
                                dr.AssignKeyValue(CYRARELColNames.OSP.ToString(), Convert.ToDecimal(gdt.Rows[j]["OSP"]));
                            }
                            // A missing expiry (null or empty) is skipped.
                            if (!string.IsNullOrEmpty(gdt.Rows[j]["ExpiryDate"].ToString()))
                            {
                                dr.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), Convert.ToDateTime(gdt.Rows[j]["ExpiryDate"]));
                            }
                            // BarcodeId is added when the default dictionary lacks it and assigned
                            // otherwise.
                            if (!dr._MyDict.ContainsKey(FCols.BarcodeId.ToString()))
                            {
                                dr.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.B.ToString(), Convert.ToInt64(gdt.Rows[j]["BarcodeId"]));
                            }
                            else
                            {
                                dr.AssignKeyValue(FCols.BarcodeId.ToString(), Convert.ToInt64(gdt.Rows[j]["BarcodeId"]));
                            }
                            List<CommonMstData> barcodeData = new List<CommonMstData>();

                            CommonMstData bCmData = new CommonMstData();
                            bCmData.Id = dr.GetLongTValue(FCols.BarcodeId.ToString());
                            // Unlike Barcodes, the list entry's name has no trailing comma;
                            // ParentId takes the parsed BId, or 0 when unparsable.
                            bCmData.Name = gdt.Rows[j]["Barcode"].ToString();
                            if (gdt.Columns.Contains(FCols.BId.ToString()))
                            {
                                long bId = 0;
                                long.TryParse(gdt.Rows[j]["BId"].ToString(), out bId);
                                bCmData.ParentId = bId;
                            }

                            barcodeData.Add(bCmData);

                            dr.AddMemberToDict(FCols.laBarcodes.ToString(), FDataTypes.LA.ToString(), barcodeData);


                            CalculateDiffQty(dr);

                            dynamicBodyValues.Add(dr);

                        }
                        // All rows are built in a list first and then set as the grid source in a
                        // single assignment.
                        _dexph.AssignItemSourceToDataGrid(bfd, new ObservableCollection<FTransDynamicData>(dynamicBodyValues));
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please select planning data.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please select bin.");
            }
        }

        #endregion

        #region BarcodeScanning
        /// <summary>
        /// Adds one to the first row whose Barcodes text equals the barcode plus a comma and
        /// recomputes its difference. An unmatched barcode shows a message and changes nothing. An
        /// empty body shows the planning-data message, because rows must be loaded first. The body
        /// summary is refreshed whenever rows are present.
        /// </summary>
        private void BarcodeScanningProcess(string barcode)
        {
            if (!string.IsNullOrEmpty(barcode))
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                ObservableCollection<FTransDynamicData> bodyCollection = _dexph.GetBodyDataSource(bfd);
                if (bodyCollection != null && bodyCollection.Count > 0)
                {
                    bool isBarcodeValid = false;
                    for (int i = 0; bodyCollection.Count > i; i++)
                    {
                        if (bodyCollection[i].GetStringTValue(FCols.Barcodes.ToString()).Equals(barcode + ","))
                        {
                            bodyCollection[i].AssignKeyValue(FCols.Qty.ToString(), bodyCollection[i].GetDecimalTValue(FCols.Qty.ToString()) + 1);
                            CalculateDiffQty(bodyCollection[i]);
                            isBarcodeValid = true;
                            break;
                        }
                    }
                    if (!isBarcodeValid)
                    {
                        _msgh.MessageBox(MessageType.Information, "Please select valid barcode.");
                    }
                    new FIDevExpHelper().UpdateBodySummaryData(bfd);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please select planning data.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please enter barcode.");
            }
        }
        #endregion
        #region Diff
        /// <summary>
        /// The signed difference Qty - SystemQty goes to DiffQty. When it is at least 0, its size
        /// goes to DiffAdd and DiffQtyInForStockPosting; when negative, it goes to DiffLess and
        /// DiffQtyOutForStockPosting. The other pair is set to 0. Example: Qty 7 and SystemQty 10
        /// give DiffQty -3, DiffLess 3, DiffQtyOutForStockPosting 3, DiffAdd 0 and
        /// DiffQtyInForStockPosting 0. Equal quantities take the first branch with all four at 0.
        /// </summary>
        private void CalculateDiffQty(FTransDynamicData rowdata)
        {
            decimal phyqty = rowdata.GetDecimalTValue(FCols.Qty.ToString());
            decimal sysqty = rowdata.GetDecimalTValue(CYRARELColNames.SystemQty.ToString());
            decimal diff = phyqty - sysqty;
            rowdata.AssignKeyValue(CYRARELColNames.DiffQty.ToString(), phyqty - sysqty);
            if (diff >= 0)
            {
                rowdata.AssignKeyValue(CYRARELColNames.DiffAdd.ToString(), diff);
                // The posting key is added on first use, because a row built from the default
                // dictionary may not contain it.
                if (!rowdata._MyDict.ContainsKey(CYRARELColNames.DiffQtyInForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(CYRARELColNames.DiffQtyInForStockPosting.ToString(), FDataTypes.D.ToString(), diff);
                }
                else
                {
                    rowdata.AssignKeyValue(CYRARELColNames.DiffQtyInForStockPosting.ToString(), diff);
                }
                rowdata.AssignKeyValue(CYRARELColNames.DiffLess.ToString(), 0m);
                rowdata.AssignKeyValue(CYRARELColNames.DiffQtyOutForStockPosting.ToString(), 0m);
            }
            else
            {
                rowdata.AssignKeyValue(CYRARELColNames.DiffLess.ToString(), Math.Abs(diff));
                if (!rowdata._MyDict.ContainsKey(CYRARELColNames.DiffQtyOutForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(CYRARELColNames.DiffQtyOutForStockPosting.ToString(), FDataTypes.D.ToString(), Math.Abs(diff));
                }
                else
                {
                    rowdata.AssignKeyValue(CYRARELColNames.DiffQtyOutForStockPosting.ToString(), Math.Abs(diff));
                }
                rowdata.AssignKeyValue(CYRARELColNames.DiffAdd.ToString(), 0m);
                rowdata.AssignKeyValue(CYRARELColNames.DiffQtyInForStockPosting.ToString(), 0m);
            }
        }
        #endregion


        #endregion LostKeyboardFocus

        #region Import

        #region Configuration
        /// <summary>
        /// Returns 0 once the import column process returns.
        /// </summary>
        public override int ImportColumns()
        {
            FI_TransDesigner.Import.LandevelImportProcess ip = new FI_TransDesigner.Import.LandevelImportProcess();
            {
                ip.ImportColumnsProcess(this.FMData, _configData);
                return 0;
            }
        }
        #endregion Configuration

        #region BrowseAndImport
        /// <summary>
        /// Runs the screen's own import before the base handler.
        /// </summary>
        public override int BrowseAndImport(Window win)
        {
            BrowseAndImportProcess(win);

            return base.BrowseAndImport(win);
        }
        #endregion BrowseAndImport

        #region CalculateTransaction
        public override int ImportCalculateTransaction()
        {
            ImportCalculationProcess();
            return 0;
        }

        /// <summary>
        /// After master data for all body tabs is loaded from the stored import features, each B1
        /// row's comma-separated Barcodes is turned into a barcode list. The barcode type in the
        /// configuration decides the lookup. Article takes the BarcodeId with the highest bId for
        /// that barcode and product, listing 0 when none is found. Batch takes BarcodeId and BId of
        /// the first match and skips barcodes not found. Other types add no entries. Example:
        /// "A1,B2" yields two lookups.
        /// </summary>
        private void ImportCalculationProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodyAlreadyData;

            FI_TransDesigner.Import.LandevelImportProcess iProcess = new FI_TransDesigner.Import.LandevelImportProcess();
            {
                iProcess.GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);


                bodyAlreadyData = _dexph.GetBodyDataSource(bfd);
                for (int i = 0; i < bodyAlreadyData.Count(); i++)
                {
                    string barcodes = bodyAlreadyData[i].GetStringTValue(FCols.Barcodes.ToString());
                    if (!string.IsNullOrEmpty(barcodes))
                    {
                        string[] spl = barcodes.Split(',');
                        if (spl != null && spl.Count() > 0)
                        {
                            string barcodeType = new TransConfigHelper().GetCYRARELTransBarcodeTypes(FMData);
                            List<CommonMstData> barcodeList = new List<CommonMstData>();
                            for (int k = 0; k < spl.Count(); k++)
                            {
                                if (barcodeType.Equals(TransBarcodeTypes.Article.ToString()))
                                {
                                    string aritcleQry = "Select Top(1) BarcodeId  from dbo.FBarcodeMst where barcode = '" + spl[k].Replace("'", "''") + "'  and ProductId = " + bodyAlreadyData[i].GetCMDTValue(FCols.Product.ToString()).Id.ToString() + " order by bId desc";
                                    string barcodeId = new GetDataBaseResultHelper().GetResultFromDB(aritcleQry);
                                    if (!string.IsNullOrEmpty(barcodeId))
                                    {
                                        long brId = 0;
                                        long.TryParse(barcodeId, out brId);
                                        barcodeList.Add(new CommonMstData(brId, spl[k]));
                                    }
                                    else
                                    {
                                        barcodeList.Add(new CommonMstData(0, spl[k]));
                                    }
                                }
                                else if (barcodeType.Equals(TransBarcodeTypes.Batch.ToString()))
                                {
                                    string bachQry = "Select BarcodeId, BId  from dbo.FBarcodeMst where barcode = '" + spl[k].Replace("'", "''") + "'";
                                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(bachQry);
                                    if (dt != null && dt.Rows.Count > 0)
                                    {
                                        long bId = 0;
                                        long.TryParse(dt.Rows[0]["BId"].ToString(), out bId);
                                        long barcodeId = 0;
                                        long.TryParse(dt.Rows[0]["BarcodeId"].ToString(), out barcodeId);

                                        CommonMstData d = new CommonMstData(barcodeId, spl[k]);
                                        d.ParentId = bId;
                                        barcodeList.Add(d);
                                    }
                                }
                            }

                            bodyAlreadyData[i].AddMemberToDict(FCols.laBarcodes.ToString(), FDataTypes.LA.ToString(), barcodeList);
                        }
                    }
                    // Rows without a Rate are calculated with the first flag true and others with
                    // it false; the remaining flags are the same. The difference is recomputed
                    // after the calculation.
                    if (bodyAlreadyData[i].GetDecimalTValue(FCols.Rate.ToString()) == 0)
                    {
                        _cyrarelCalHelper.CYRARELCalculations(bfd, bodyAlreadyData[i], _configData._headerData, true, true, true, false, FMData);
                    }
                    else
                    {
                        _cyrarelCalHelper.CYRARELCalculations(bfd, bodyAlreadyData[i], _configData._headerData, false, true, true, false, FMData);
                    }
                    CalculateDiffQty(bodyAlreadyData[i]);
                }
                // The same collection is assigned again as the grid source.
                _dexph.AssignItemSourceToDataGrid(bfd, bodyAlreadyData);
            }
        }

        #endregion CalculateTransaction

        #region BrowseandImportProcess
        /// <summary>
        /// Needs import header columns; otherwise a message is shown. The column configuration is
        /// rebuilt for import, and here a non-empty result from the browse-and-import step is the
        /// success case, the reverse of the save convention. On success, the window is rebuilt, the
        /// import features are kept on the new view model and the grid is bound to the imported
        /// DataTable's default view. An empty result refreshes the screen. The calling window is
        /// closed in every path.
        /// </summary>
        private void BrowseAndImportProcess(Window win)
        {
            FI_TransDesigner.Import.LandevelImportProcess ip = new FI_TransDesigner.Import.LandevelImportProcess();
            ImportFeaturesData ifd = new FusilImportHelper().GetImportFeaturesData
                (FMData.MenuItemId, _configData);
            if (ifd.headerList.Count() > 0)
            {
                _configData = ip.TransactionImportColumnsPreparation(ifd,
                    new CYRARELScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);


                if (!string.IsNullOrEmpty(ip.TransBrowseAndImportProcess(FMData, _configData, ifd)))
                {
                    ImportDesignProcess();
                    _viewModel._ifd = ifd;
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    ((ItemsControl)bfd.dgBody).ItemsSource = bfd.dgBody.dt.DefaultView;
                    // Adds _MenuItemId and an _EditTransId of 0 to the header data of the rebuilt
                    // configuration.
                    _configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.N.ToString(), FMData.MenuItemId);
                    _configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.N.ToString(), 0);
                }
                else
                {
                    RefreshTransaction();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Import Columns Not found.");
            }
            win.Close();

        }
        /// <summary>
        /// Repeats the constructor's helper creation, Design and branch setup against the already
        /// rebuilt import configuration, without rebuilding the configuration itself, then adjusts
        /// window visibility for import. Values held by the old view model are dropped with it.
        /// </summary>
        private void ImportDesignProcess()
        {
            _valHel = new FusilTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new FusilTransDesigner(this);

            Design();

            _oth.SetBranchId(_configData._headerData);
            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.Branch_Id.ToString()).Id);
            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }

        #endregion BrowseandImportProcess

        #region ImportSaveTransaction
        /// <summary>
        /// Saves the imported data with the import features stored by BrowseAndImportProcess;
        /// returns 0 in every case.
        /// </summary>
        public override int ImportSaveTransaction()
        {

            FI_TransDesigner.Import.LandevelImportProcess ip = new FI_TransDesigner.Import.LandevelImportProcess();
            ip.ImportSaveProcess(this, _configData, _viewModel._ifd);

            return 0;
        }
        #endregion ImportSaveTransaction

        #region CalculateSummaryValues
        /// <summary>
        /// Body totals are carried into the header first, then the value before round-off and the
        /// bill value are computed, in that order; returns 0 in every case.
        /// </summary>
        public override int ImportCalculateSummaryValues(IEnumerable<Object> bodyDataSource)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

            new FusilFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);
            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);

            return 0;
        }
        #endregion CalculateSummaryValues

        #region BodyValuesFilling
        /// <summary>
        /// Tab 0 rows go to the B1 filling step only for the B1 grid, with editClicked true only
        /// for the Edit interface type. Rows of the C2 other tab get charges, deductions and taxes
        /// calculated instead. Other tabs are left alone.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            if (tabId == 0)
            {
                if (bfd.address.Equals(FTabs.B1.ToString()))
                {
                    bool editClicked = false;
                    if (transactionType.Equals(TypeOfInterface.Edit.ToString()))
                    {
                        editClicked = true;
                    }
                    BodyValuesFillingProcess(bfd, rowData, transId, tabId, editClicked, transactionType);
                }
            }
            else if (tabId == Convert.ToInt32(FOtherTabs.C2))
            {
                new FusilTransHelper().CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
            }
        }

        /// <summary>
        /// Reads BinId and IsSerialNo from the row itself, sets product properties, then fills the
        /// barcode list. The UnHold type uses the unhold stock assignment, and every other type
        /// uses the normal barcode assignment. Barcode properties come from the first list entry
        /// only.
        /// </summary>
        private void BodyValuesFillingProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, bool editClicked, string transactionType)
        {
            long BinId = rowData.GetLongTValue(FCols.BinId.ToString());
            if (bfd.address == "B1")
            {
                int isSerialNo = rowData.GetIntTValue(FCols.IsSerialNo.ToString());
                new FusilTransHelper().SetProductProperties(rowData, FCols.Product.ToString());
                if (transactionType.Equals("UnHold"))
                {
                    _cyrarelCalHelper.AssignUnHoldStock(transId, isSerialNo, rowData, tabId, BinId, FCols.Barcodes.ToString(), editClicked, transactionType);
                }
                else
                {
                    _cyrarelCalHelper.AssignBarcodesList(transId, isSerialNo, rowData, tabId, BinId, FCols.Barcodes.ToString(), editClicked, transactionType);
                }
                List<CommonMstData> list = _dexph.GetBarcodeList(rowData);
                if (list.Count > 0)
                {
                    new FusilTransViewProcess(this).FillingBarcodeProperties(rowData, list[0].Id, list[0].ParentId);
                }


                // The difference is recomputed only on a fresh screen (no edit or view id), so
                // rows loaded for edit or view are not recalculated here.
                if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                {
                    CalculateDiffQty(rowData);
                }
            }
        }
        #endregion BodyValuesFilling

        #region ModifyRow
        /// <summary>
        /// Runs the modify helper on the row before the base modify handling and returns the base
        /// result.
        /// </summary>
        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            new CYRARELModifyHelper().ProcessForPurchaseModifyRowProcess(colsList, rowData, currentCellValue, this, _configData);
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }
        #endregion ModifyRow

        #endregion Import

        #region BillValueCalculation
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            // Copies the header's bin (BinId) into HBinId before any calculation uses the bin.
            _configData._headerData.AssignKeyValue(CYRARELColNames.HBinId.ToString(), _configData._headerData.GetCMDTValue(CYRARELColNames.BinId.ToString()).Id);
            // A non-empty interface type takes the edit-mode calculation, and for HoldUnHold every
            // row's IsSerialNo is also reset to 0. Without a type, the normal round-off and
            // bill-value steps run. The base calculation follows in both cases.
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {

                _cyrarelCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);
                if (typeOfInterface.Equals(TypeOfInterface.HoldUnHold.ToString()))
                {
                    ObservableCollection<FTransDynamicData> bodyAlreadyData = _dexph.GetBodyDataSource(bfd);
                    if (bodyAlreadyData != null && bodyAlreadyData.Count > 0)
                    {
                        for (int i = 0; i < bodyAlreadyData.Count; i++)
                        {
                            bodyAlreadyData[i].AssignKeyValue(FCols.IsSerialNo.ToString(), 0);
                        }
                    }
                }
            }
            else
            {
                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);
            }
            base.BillValueCalculation(bfd, typeOfInterface);
        }
        #endregion BillValueCalculation

        #region DraftSave

        #region DraftSaveTransaction

        /// <summary>
        /// The draft save returns error text or an empty string. Only an empty result shows the
        /// draft message with the returned draft voucher text and refreshes the screen; returns 1
        /// in every case.
        /// </summary>
        public override int DraftSaveTransaction(int voucherMethod)
        {

            string dvs = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
            {
                _viewModel.GetDraftSaveMessage(dvs, _configData);
                RefreshTransaction();
            }
            return 1;
        }

        /// <summary>
        /// Prints only after a successful draft save and then refreshes; returns true in every
        /// case.
        /// </summary>
        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
            {
                FusilTransPrintProcess tpp = new FusilTransPrintProcess();
                {
                    tpp.PrintTransactionProcess(FMData, _configData, voucherMethod);
                    RefreshTransaction();
                }
            }
            return true;
        }
        /// <summary>
        /// Clears dvs first, then lets the view model set it while saving the draft.
        /// </summary>
        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            dvs = string.Empty;
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }
        #endregion DraftSaveTransaction

        #endregion DraftSave

        #region Hold

        /// <summary>
        /// Builds menu data for the StockAudit menu item, looks up a voucher series under the
        /// SAEHold key and the number GetMaxVoucherNo returns, then shows the hold window modally.
        /// holdvno is read again from the window's header before showing, so that value is the one
        /// saved. The OK handler is attached before ShowDialog because it runs while the window is
        /// open and reads the fields set here.
        /// </summary>
        private void HoldProcess()
        {
            if (HoldValidation())
            {
                holdMenuData = new FusilMenuItemData();

                holdMenuData.MenuItemId = Convert.ToInt32(CalroVio.Enums.MenuItemId.StockAudit);
                holdMenuData.MenuItemName = CalroVio.Enums.MenuItemId.StockAudit.ToString();
                holdMenuData.Module = FMData.Module;

                holdvs = _viewModel.vsd.GetAdvancedVoucherSeries(_viewModel.GetVoucherSeriesTextProperties(_configData, holdMenuData), "SAEHold");
                holdvno = _viewModel.vsd.GetMaxVoucherNo(holdvs, holdMenuData.MenuItemId);

                using (HoldTransactionUC htuc = new HoldTransactionUC(holdvs, holdvno))
                {
                    holdvno = htuc._configData._headerData.GetIntTValue(FCols.Hold_VoucherNo.ToString());
                    holdWin = htuc.cwin;
                    htuc.cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent);
                    htuc.cwin.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Holding is allowed only for a new transaction (edit id 0) that is not in view mode; each
        /// blocked case has its own message.
        /// </summary>
        private bool HoldValidation()
        {
            if (_configData._editTransDetails._EditTransId == 0)
            {
                if (!viewClicked)
                {
                    return true;
                }
                _msgh.MessageBox(MessageType.Information, "You can not hold the transaction in View mode.");
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "You can not hold the transaction in Edit mode.");
            }
            return false;
        }

        /// <summary>
        /// Saves the hold only when the transaction validates. A non-null empty result counts as
        /// success, after which the message names the voucher and the screen clears. A null result
        /// from a failed id check, or error text, shows nothing. The hold window is closed in every
        /// case.
        /// </summary>
        private void cwin__ButtonOkClickEvent(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ValidTransaction())
            {
                string result = SavingHoldTransaction(holdMenuData, holdvs, holdvno);

                if (result != null && string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Information, "Hold Transaction saved successfully with VoucherNo " + _viewModel.vsd.GetVoucherSeriesNoWithCharacter(holdvs, holdvno));
                    TransClearProcess();
                }
            }
            holdWin.Close();
        }

        /// <summary>
        /// Runs the hold query and the current-stock hold update as one text. Returns null when the
        /// transaction id check fails, which the OK handler tells apart from the empty success
        /// string.
        /// </summary>
        public string SavingHoldTransaction(FusilMenuItemData holdMenuData, string vs, int vno)
        {
            string transComQry = _viewModel.HoldTransSaveQuery(_configData, holdMenuData, vs, vno, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder transComQry1 = new StringBuilder();
                transComQry1.AppendLine(transComQry);
                transComQry1.AppendLine(new CYRARELCurrentStockHelper().RGFFCurrentStockUpdationInHoldTransQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().ExecuteQueryFromDB(transComQry1.ToString());
            }
            return null;
        }

        /// <summary>
        /// The unhold window is kept in unholduc so the OK handler can read its grid; the handler
        /// is attached before the modal ShowDialog and runs while the window is open.
        /// </summary>
        private void UnHoldProcess()
        {
            using (unholduc = new UnHoldTransaction(_configData._headerData.GetCMDTValue(FCols.Branch_Id.ToString()).Id,
                Convert.ToInt32(CalroVio.Enums.MenuItemId.StockAudit), false))
            {

                unholduc.cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(unholdcwin__ButtonOkClickEvent);
                unholduc.cwin.ShowDialog();
            }
        }

        /// <summary>
        /// Needs exactly one selected voucher; zero or several only show a message and leave the
        /// window open. The selected TransId, or 0 when unparsable, is loaded into this screen as a
        /// HoldUnHold edit. For an id above zero, a linked-data row and the hold's current-stock
        /// reversal are then written in one call. The window closes after one valid selection.
        /// </summary>
        private void unholdcwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (unholduc != null)
            {
                // The selection grid is read from the unhold window's own configuration, not from
                // this screen's.
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), unholduc._configData);
                List<FTransDynamicData> paymentData = _dexph.GetBodyDataSource(bfd).ToList();
                if (paymentData != null && paymentData.Count > 0)
                {
                    // Selected rows are those whose Select flag is true.
                    List<FTransDynamicData> selectedVouchers = paymentData.Where(x => x.GetBooleanTValue(UnHoldEnum.Select.ToString())).ToList();
                    if (selectedVouchers.Count == 1)
                    {
                        long holdTransId = 0;
                        long.TryParse(selectedVouchers[0].GetStringTValue(UnHoldEnum.TransId.ToString()), out holdTransId);

                        new FusilTransEditProcess().TransEdit(FMData, _configData, this, holdTransId, TypeOfInterface.HoldUnHold.ToString());

                        if (holdTransId > 0)
                        {
                            StringBuilder tQry = new StringBuilder();
                            // The link is built after TransEdit, so it uses _viewModel._transId as
                            // it stands once the hold has been loaded.
                            tQry.AppendLine(PrepareFLinkedDataTableQuery(holdTransId));
                            tQry.AppendLine(new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInHoldTransDelete(holdTransId));
                            new GetDataBaseResultHelper().ExecuteQueryFromDB(tQry.ToString());
                        }
                        holdTransId = 0;
                        unholduc.cwin.Close();
                    }
                    else if (selectedVouchers.Count > 1)
                    {
                        _msgh.MessageBox(MessageType.Information, "Please select only one voucher.");
                    }
                    else if (selectedVouchers.Count == 0)
                    {
                        _msgh.MessageBox(MessageType.Information, "Please select atleaset one voucher.");
                    }
                }
            }
        }

        /// <summary>
        /// Builds an insert into FLinkedData that pairs the current view-model TransId with the
        /// given id as LinkedId.
        /// </summary>
        private string PrepareFLinkedDataTableQuery(long transId)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("TransId", _viewModel._transId);
            dict.Add("LinkedId", transId);
            return new PrepareQueryHelper().PrepareInsertQuery(FTables.FLinkedData.ToString(), dict);
        }
        #endregion Hold
        #region Reprint

        #region ReprintTransaction
        /// <summary>
        /// When a stored transaction is being viewed, it prints as a reprint and refreshes the
        /// screen. Otherwise the reprint window picks a transaction, and a result above zero prints
        /// and clears the screen. Returns true in every case.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                FusilTransPrintProcess tpp = new FusilTransPrintProcess();
                {
                    tpp.PrintTransactionProcess(FMData, _configData, (int)FPrintVoucherType.Reprint);
                    RefreshTransaction();
                }
            }
            else
            {
                TransReprintProcess rtp = new TransReprintProcess();
                if (rtp.ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
                {
                    FusilTransPrintProcess tpp = new FusilTransPrintProcess();
                    {
                        tpp.PrintTransactionProcess(FMData, _configData, (int)FPrintVoucherType.Reprint);
                        TransClearProcess();
                    }
                }
            }
            return true;
        }
        #endregion ReprintTransaction

        #endregion Reprint

        #region Print
        /// <summary>
        /// Prints the original only after UpdateProcess succeeds, then refreshes; returns 0 in
        /// every case.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                FusilTransPrintProcess tpp = new FusilTransPrintProcess();
                {
                    tpp.PrintTransactionProcess(FMData, _configData, (int)FPrintVoucherType.Original);
                    RefreshTransaction();
                }
            }
            return 0;
        }
        /// <summary>
        /// Opens the print design for this screen in Print mode.
        /// </summary>
        public override void PrintDesignTransaction()
        {
            FusilTransPrintProcess tpp = new FusilTransPrintProcess();
            {
                tpp.PrintDesignProcess(this, FMData, FusilPrintMode.Print, _configData);
            }
        }
        /// <summary>
        /// Prints only when the save succeeds and the view model confirms the transaction id,
        /// voucher series and number; returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess tpp = new FusilTransPrintProcess();
                {
                    tpp.PrintTransactionProcess(FMData, _configData, (int)FPrintVoucherType.Original);
                    RefreshTransaction();
                }
            }
            return true;
        }

        #endregion Print
        #endregion Action Methods

        #region GetConfigData

        /// <summary>
        /// The configure and restore buttons both rebuild the default screen columns from a new
        /// configuration object, so they start from the same defaults.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new CYRARELScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new CYRARELScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }

        /// <summary>
        /// Sub-window columns come from the C1 other-tab layout for the given menu item.
        /// </summary>
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            return new CYRARELScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(), this, (int)FOtherTabs.C1);
        }

        #endregion GetConfigData

        #region MenuClick

        #region MenuItemClick
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Dispatches on the menu header text. Only Delete returns a row, the one RowDeleteProcess
        /// hands back; every other case returns null. Delete and Delete Invalid Rows recompute the
        /// round-off value and bill value afterwards, for the tab named by the menu item's address.
        /// Paste uses the row stored by Copy, which is null if Copy has not run.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem cmi = sender as CustomMenuItem;

                if (cmi != null)
                {
                    if (cmi.Header.Equals("Delete"))
                    {
                        FTransDynamicData dr = _dh.RowDeleteProcess(cmi, _configData, this, false);
                        BFD bfd = _fdh.GetBFD(cmi.address, _configData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);
                        return dr;
                    }
                    else if (cmi.Header.Equals("Delete Invalid Rows"))
                    {
                        BFD bfd = _fdh.GetBFD(cmi.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);
                    }
                    else if (cmi.Header.Equals("Modify"))
                    {
                        _dh.RowModifyProcess(cmi, _configData, this);
                    }
                    else if (cmi.Header.Equals("Copy"))
                    {
                        copyRowData = _dh.RowCopyProcess(cmi, _configData);
                    }
                    else if (cmi.Header.Equals("Paste"))
                    {
                        _dh.RowPasteProcess(cmi, _configData, copyRowData, this);
                    }
                }
            }
            return null;
        }
        #endregion
        #endregion MenuClick


    }
}
