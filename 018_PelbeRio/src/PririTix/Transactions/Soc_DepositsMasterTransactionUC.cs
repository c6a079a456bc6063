/*
 * Runs a society deposits master transaction screen on top of LandevelBaseTrans. The constructor
 * builds the configuration in two passes (transaction columns, then role overrides), renders the
 * window through LandevelTransDesigner and applies branch defaults. After that, the shared
 * _configData and _viewModel carry header, body and transaction id state through every later
 * operation. Save, update and print all pass through ValidateMasterTransaction. They then hand SQL
 * from the view model or the edit process to GetDataBaseResultHelper, where an empty result string
 * counts as success. Import, delete, reprint and draft paths delegate to library helpers, and
 * header focus changes keep each body row's BAccountId in step with the header ReceiptAcccountId.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace PririTix.Transactions
{
    public class Soc_DepositsMasterTransactionUC : LandevelBaseTrans
    {
        /// <summary>
        /// _valHel, _viewModel and _dh are replaced in ImportDesignProcess, so a reference taken
        /// before an import still points to the old instance.
        /// </summary>
        public LandevelTransValidationHelper _valHel;
        public Soc_DepositCalculationHelper _socCalHelper;
        public LandevelTransProcess _oth = new LandevelTransProcess();
        public LandevelTransDesigner _dh;
        /// <summary>
        /// Holds _transId, the voucher series and number, and the manual voucher values that save,
        /// delete and manual-voucher calls write and that printing reads.
        /// </summary>
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph = new FIDevExpHelper();
        public FI_MessageLib.Helper.MSGHelper _msgh = new FI_MessageLib.Helper.MSGHelper();
        public SocERPQueryHelper _qh = new SocERPQueryHelper();
        public Soc_ContextMenuHelper _ctxtH = new Soc_ContextMenuHelper();

        public Soc_DepositsMasterTransactionUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _ctxtH = new Soc_ContextMenuHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData();
            // The configuration is built in two passes: first this screen's transaction columns,
            // then ApplyConfiguration layers on settings for the logged-in user's role. Design
            // must come after both because it renders from _configData.
            _configData = new SocERPScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            Design();
            // The branch id is set only after Design has rendered the header. SetBranchPreferences
            // then fills the branch-dependent inputs for a new entry.
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
            _socCalHelper = new Soc_DepositCalculationHelper();
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // The screen-loading step runs before the base Loaded handler and receives the edit
            // trans id and viewClicked from this screen.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);
        }

        private void SetBranchPreferences()
        {
            if (FMData != null)
            {
                // Acts only on a new entry, meaning both the edit id and the view id are 0. Edited
                // or viewed transactions keep their stored values, and the branch id is read from
                // the header BranchId column.
                if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                {
                    _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                }
            }
        }

        private void Design()
        {
            Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem _mitem = sender as CustomMenuItem;
                if (_mitem != null)
                {
                    // Matches the item header by exact string. Delete returns the row data from
                    // RowDeleteProcess after looking up the grid at the item's address; Modify and
                    // any other header fall through to null.
                    if (_mitem.Header.Equals("Delete"))
                    {
                        FTransDynamicData basicData = _dh.RowDeleteProcess(_mitem, _configData, this);
                        _fdh.GetBFD(_mitem.address, _configData);
                        return basicData;
                    }
                    else if (_mitem.Header.Equals("Modify"))
                    {
                        _dh.RowModifyProcess(_mitem, _configData, this);
                    }
                }
            }
            return null;
        }

        public override int MenuItemId { get; set; }

        /// <summary>
        /// Each check runs only if every earlier one passed, in this order: base, branch, header,
        /// body, pending id, BA values, amount adjustment. The first failure returns false.
        /// </summary>
        public override bool ValidTransaction()
        {
            //Check ValidTransaction is True or Not
            if (base.ValidTransaction())
            {
                //Branch Validation
                if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id))
                {
                    if (_valHel.HeaderValidation(_configData, _configData._headerData))
                    {
                        if (_valHel.BodyValidation(_configData))
                        {
                            if (_valHel.CheckPendingIdExistsOrNot(FMData, _configData))
                            {
                                if (_valHel.BAValuesValidation(_configData))
                                {
                                    if (_valHel.AmountAdjustValidation(_configData))
                                    {
                                        return true;
                                    }

                                }
                            }
                        }

                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Adds grid-level checks after ValidTransaction. Because &amp;&amp; short-circuits,
        /// financial, inventory and pending set-off postings are checked only once the transaction
        /// has passed ValidTransaction.
        /// </summary>
        public bool ValidateMasterTransaction()
        {
            //Grid Validation Functions
            if (ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, _configData.screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, _configData.screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList))
            {
                return true;
            }

            return false;
        }

        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Only header columns (address starting with H) get a special list. Either deposit
                // account column name fills the combo from GetDepositAcocuntsList, and the base
                // handler still runs for every column.
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "DepositAccountId":
                        case "DepositAccId":
                            new SocERPQueryHelper().GetDepositAcocuntsList(sender);
                            break;
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        //Save Transaction
        public override int SaveTransaction( int voucherMethod)
        {
            // The screen is cleared only after a successful save, but 1 is returned either way.
            if (SaveProcess( voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        private bool SaveProcess( int voucherMethod)
        {
            // Nothing is saved when FMData.UserTransaction is false or validation fails; that path
            // returns false with no message.
            if (FMData.UserTransaction && ValidateMasterTransaction())
            {
                string presentPeriodStatusResult = SavingTransaction(voucherMethod);
                // SavingTransaction returns null when no query text was built, or the save
                // helper's string otherwise. Only an empty string counts as saved; null and
                // non-empty results both show the same info message.
                if (presentPeriodStatusResult != null && string.IsNullOrEmpty(presentPeriodStatusResult))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Info, "Please check the entered values.");
                }
            }

            return false;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            StringBuilder queryFinal = new StringBuilder();
            // The view model builds the full save SQL from the config and the screen functionality
            // list. That text is sent to TransactionSaveProcess with the view model's transaction
            // id, the menu item and the voucher method.
            string finalTransQueries = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);
            queryFinal.AppendLine(finalTransQueries);

            if (!string.IsNullOrEmpty(queryFinal.ToString()))
            {
                return new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(queryFinal.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }

            return null;
        }

        public virtual void TransClearProcess()
        {
            // Branch defaults are applied again after clearing, so the next new entry starts with
            // them.
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            SetBranchPreferences();
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // The extra steps run only when an existing transaction was loaded (edit id above 0).
            // BA-related columns become read-only, and pending ids are filled for user
            // transactions.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _viewModel.ReadOnlyBARelatedColumns(_configData);
                if (FMData.UserTransaction)
                {
                    _fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList, _configData._editTransDetails._EditTransId);
                }
            }
        }

        //Update Transaction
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
            // An update needs an edit id above 0, a passing ValidateMasterTransaction, and a
            // passing CheckTransactionBeforeUpdate for that id and edit category. Evaluation stops
            // at the first failure.
            if (_configData._editTransDetails._EditTransId > 0 && (ValidateMasterTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery)))
            {
                FTransUpdateHelper updateHelper = new FTransUpdateHelper();
                V2UpdateTransWindow updateTrans = updateHelper.UpdateTransactionReasonProcess();
                // The reason window must return a Reason above 0 and non-empty Comments; otherwise
                // the update stops and returns false with no message.
                if (updateTrans.Reason > 0 && !string.IsNullOrEmpty(updateTrans.Comments))
                {
                    string finalResult = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, _configData.screenFunctionalityList, FMData, updateTrans);
                    if (!string.IsNullOrEmpty(finalResult))
                    {
                        string updateResult = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(finalResult, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        // As with save, an empty result string means the update went through;
                        // anything else shows the info message and returns false.
                        if (string.IsNullOrEmpty(updateResult))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                            _msgh.MessageBox(MessageType.Info, "Please check the entered values.");

                    }
                }
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                // After a successful update the transaction prints with voucher method 1, then the
                // screen refreshes.
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        public override void PrintDesignTransaction()
        {
            new LandevelTransPrintProcess().PrintDesignProcess(this, FMData, LandevelPrintMode.PrintOrSave, _configData);
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing happens only if the save succeeded and CheckTransIdBeforePrint accepts the
            // saved id, series and number, and only then is the screen cleared. The method returns
            // true regardless.
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }

            }
            return true;
        }

        public override bool ReprintTransaction(bool showWindow)
        {

            // A transaction already open in view mode is reprinted directly and the screen
            // refreshed. Otherwise the reprint process, shown in a window when showWindow is set,
            // must return a value above 0 before printing and clearing.
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)LandevelVoucherMethod.NormalReprint);
                RefreshTransaction();
            }
            else if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)LandevelVoucherMethod.NormalReprint);
                TransClearProcess();
            }
            return true;
        }


        //Cancel Transaction
        public override int CancelTransaction(bool showWindow)
        {
            return 1;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // These four outstanding and lien tables are passed to DeleteMechanism along with the
            // transaction.
            string[] deleteTables = { SocTables.FI_Trans_Soc_LoanOutStandings.ToString(),
                                        SocTables.FI_Trans_Soc_LeanDetails.ToString(),
                                        SocTables.FI_Trans_Soc_DepositOutStandings.ToString(),
                                        SocTables.FI_Trans_Soc_MemberOutStanding.ToString(),
                                    };
            FTransDeleteHelper deleteHelper = new FTransDeleteHelper();
            // The delete helper writes the chosen transaction id straight into _viewModel._transId
            // through the out parameter, overwriting any id left there by an earlier save.
            V2DeleteTransWindow _delTrans = deleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.PreparedBy.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            // DeleteMechanism is called only for an id above 0 that CheckEditTransaction accepts;
            // otherwise 0 is returned.
            if (_viewModel._transId > 0)
            {
                if (new SocERPCalculationHelper().CheckEditTransaction(_viewModel._transId))
                {
                    return deleteHelper.DeleteMechanism(this, deleteTables, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.PreparedBy.ToString()).ToString(), screenFunctionalityList, _delTrans, showWindow);
                }
            }

            return 0;
        }


        public override void ViewTransaction(bool showWindow)
        {

            // The view process is disposed when the using block ends, before the base
            // ViewTransaction runs.
            using (LandevelTransViewProcess _landevelTransView = new LandevelTransViewProcess(this))
            {
                _landevelTransView.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
        }

        public override int ManualVoucherTransaction()
        {
            // The out arguments store the manual voucher series, number and flag directly on the
            // view model.
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }

        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            FTransDynamicData rowData = _dh.NewRowData(bfd);
            if (rowData != null)
            {
                // Each new body row takes BAccountId from the header ReceiptAcccountId value, the
                // same value SetHAccountIdToBody writes to existing rows.
                rowData.AssignKeyValue(SocERPCols.BAccountId.ToString(), _configData._headerData.GetCMDTValue(FCols.ReceiptAcccountId.ToString()));

            }
            return rowData;
        }

        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            return 0;
        }

        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {

                    switch (columnData.ColumnName)
                    {
                        // Leaving BranchId applies branch defaults again, but they take effect
                        // only on a new entry, because SetBranchPreferences requires both ids to
                        // be 0.
                        case "BranchId":
                            SetBranchPreferences();
                            break;
                        case "AccountId":
                        case "ReceiptAcccountId":
                            // A change to the header AccountId or ReceiptAcccountId pushes
                            // ReceiptAcccountId into every existing body row. This keeps the rows
                            // the same as new rows made in DataGridRowEditEnding.
                            SetHAccountIdToBody();
                            break;
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    // For body columns (address starting with B), this looks up the grid data
                    // before the base handler runs.
                    _fdh.GetBFD(columnData.Address, _configData);
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        private void SetHAccountIdToBody()
        {
            BFD bfd = _fdh.GetBFD(FTabs.BodyTab.ToString(), _configData);
            ObservableCollection<FTransDynamicData> items = _dexph.GetBodyDataSource(bfd);
            // Every row gets the same header value; with no rows the loop does nothing.
            for (int i = 0; items.Count > i; i++)
            {
                items[i].AssignKeyValue(SocERPCols.BAccountId.ToString(), _configData._headerData.GetCMDTValue(FCols.ReceiptAcccountId.ToString()));
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Both the config button and restore build columns from a new FTransFeaturesData
            // without ApplyConfiguration, so the role overrides applied in the constructor are not
            // included.
            return new SocERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new SocERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }

        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            // Sub-window columns are built for the menu item id passed in, not for FMData's menu
            // item.
            return new SocERPScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(), this, 1);
        }


        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }


        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType)
        {
        }

        public override int ImportColumns()
        {
            new LandevelImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }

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

        private void ImportCalculationProcess()
        {
            // The body tab's BFD is looked up first. Then every BFD in BfdList is passed along
            // with _viewModel._ifd, the import data stored by BrowseAndImportProcess.
            _fdh.GetBFD(FTabs.BodyTab.ToString(), _configData);
            LandevelImportProcess importProcess = new LandevelImportProcess();
            importProcess.GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
        }

        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            BFD bodyBFD = _fdh.GetBFD(FTabs.BodyTab.ToString(), _configData);
            return 0;
        }


        private void BrowseAndImportProcess(Window win)
        {
            LandevelImportProcess importProcess = new LandevelImportProcess();
            ImportFeaturesData ifd = new LandevelImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            // With no import header columns the user gets a warning and nothing is imported. The
            // window passed in is closed on every path.
            if (ifd.headerList.Count() > 0)
            {
                // Before the import runs, the config is rebuilt from the transaction columns of
                // the current config plus the import columns.
                _configData = importProcess.TransactionImportColumnsPreparation(ifd, new SocERPScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);
                // A non-empty import result redesigns the screen, keeps the import data for later
                // calculation and save, and rebinds the body grid to its DataTable's default view.
                // An empty result refreshes the screen instead.
                if (!string.IsNullOrEmpty(importProcess.TransBrowseAndImportProcess(FMData, _configData, ifd)))
                {
                    ImportDesignProcess();
                    _viewModel._ifd = ifd;
                    BFD bfd = _fdh.GetBFD(FTabs.BodyTab.ToString(), _configData);
                    bfd.dgBody.ItemsSource = bfd.dgBody.dt.DefaultView;
                }
                else
                {
                    RefreshTransaction();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Import Columns Not found.");
            }
            win.Close();
        }

        private void ImportDesignProcess()
        {
            // The helpers are recreated before Design because Design renders through _dh. The new
            // view model starts without _ifd, which the caller sets right after this returns.
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            Design();
            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }

        public override int ImportSaveTransaction()
        {
            // Saves using the import data that BrowseAndImportProcess kept in _viewModel._ifd.
            new LandevelImportProcess().ImportSaveProcess(this, _configData, _viewModel._ifd);
            return 0;
        }

        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {

            base.BillValueCalculation(bfd, typeOfInterface);

        }

        public override int DraftSaveTransaction( int voucherMethod)
        {
            string dvs = string.Empty;
            // An empty string from DraftSaveProcess counts as success; dvs then feeds the success
            // message before the refresh. The method returns 1 regardless.
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
            {
                _viewModel.GetDraftSaveMessage(dvs, _configData);
                RefreshTransaction();
            }
            return 1;
        }

        public override bool DraftPrintTransaction( int voucherMethod)
        {
            string dvs = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
            {
                // Draft print uses the caller's voucher method, not the fixed 1 used after a
                // normal save or update.
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, voucherMethod);
                RefreshTransaction();
            }
            return true;
        }

        public string DraftSaveProcess( int voucherMethod, out string dvs)
        {
            dvs = string.Empty;
            // Returns the view model's result unchanged; both draft callers treat an empty string
            // as success.
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }
    }
}
