/*
 * Runs a payroll transaction screen on top of LandevelBaseTrans. It builds its layout from payroll
 * column settings with role settings laid over them, then sends grid, combo, focus, button and
 * menu events to payroll calculations, SQL lookups and modal sub-windows. Save, update, print,
 * draft, cancel, delete and import each hand off to helper classes. Save and update first pass a
 * nested chain of validators that stops at the first one returning false. All methods share one
 * _configData object (header data, body grids, edit and view ids), and several of them read it or
 * replace it, so the order of the constructor and import steps matters.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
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
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using FI_MessageLib.Helper;

namespace EvnoVel.Transactions
{
    public class PayrollMasterTransaction : LandevelBaseTrans
    {
        /// <summary>
        /// Validation helper for the checks in ValidTransaction and ValidateMasterTransaction.
        /// ImportDesignProcess replaces it with a new instance.
        /// </summary>
        public LandevelTransValidationHelper _valHel;

        /// <summary>
        /// Payroll calculator used for month day counts, net salary totals and leave balances in
        /// this class.
        /// </summary>
        public PayrollCalculationHelper _payrollCalHelper;

        /// <summary>
        /// Process helper used here to set the branch id and to run the screen-loading step.
        /// </summary>
        public LandevelTransProcess _oth;

        /// <summary>
        /// Designer that builds the window Content and handles row edit, new-row, delete and modify
        /// events. ImportDesignProcess replaces it.
        /// </summary>
        public LandevelTransDesigner _dh;

        /// <summary>
        /// Keeps state between calls: _transId, the voucher fields, the manual voucher fields and
        /// the import data in _ifd. ImportDesignProcess replaces it, which drops any values stored
        /// on the old instance.
        /// </summary>
        internal FTransViewModel _viewModel;

        /// <summary>
        /// Grid helper used to read and replace body data sources, combo lists and BFD lookups.
        /// </summary>
        internal FIDevExpHelper _dexph;

        public MSGHelper _msgh;

        public PayrollDataHelper _pdh;

        /// <summary>
        /// Holds the absolute pay components window only while the using block in
        /// AbsolutePayCompentProcess runs. That block disposes it.
        /// </summary>
        private PayrollAbsoluteSubWindowUC uc;

        /// <summary>
        /// The order is fixed: helpers first, then configuration, then Design (which needs the
        /// final _configData), then branch setup, which reads the header built by the
        /// configuration.
        /// </summary>
        public PayrollMasterTransaction(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            // Each step takes the result of the one before: an empty feature set, then the payroll
            // columns, then the user's role configuration applied over them. Reordering these
            // lines would change which settings win.
            _configData = new FTransFeaturesData();
            _configData = new PayrollScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            Design();
            // SetBranchPreferences reads the Branch column of the header, so the branch id has to
            // be set on the header first.
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // The loading process runs before the base Loaded handler and gets the current edit id
            // and the viewClicked flag.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);
        }

        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            // Row validation is left to the designer. errorMsg carries its message back to the
            // caller.
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }

        /// <summary>
        /// Only the body pay component combo gets special loading. Every call, matched or not,
        /// still goes on to the base implementation.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // The address must start with the B prefix and not with the H prefix, and the
                // column must be PayComponentId. Header combos and other body columns skip the
                // custom list.
                if (!columnData.Address.StartsWith(FTabs.H.ToString()) && columnData.Address.StartsWith(FTabs.B.ToString()) && columnData.ColumnName == PRTansCols.PayComponentId.ToString())
                {
                    PayComponentComboProcess(columnData);
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Fills the pay component combo list at most once per load. When the Body grid already
        /// holds items for this column, nothing is queried.
        /// </summary>
        private void PayComponentComboProcess(TransColumnPropertiesData columnData)
        {
            if (columnData != null)
            {
                BFD bfdAmt = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                // The list is read from the Body grid's configuration whatever the column's own
                // address is, and it is written back to that same grid.
                List<CommonMstData> amtTypeComboItemsList = _dexph.GetBodyComboBoxList(bfdAmt, columnData.ColumnName);
                if (amtTypeComboItemsList.Count == 0)
                {
                    // The type id and component id are fixed literals. The aliases Id, Name and
                    // TypeId match the column reads below.
                    string getPayComponent = @"select a.MstId as Id,Name as Name,TypeId as TypeId from dbo.Mst a
                        join dbo.Payroll_MstPayComponents b on a.MstId = b.MstId
                        where a.TypeId = 1722 and b.ComponentId = 10009100000232";
                    DataTable _dt = new GetDataBaseResultHelper().GetDataTableByQuery(getPayComponent);
                    // If the query returns null or no rows, an empty list is still stored. Its
                    // count stays 0, so the next combo load runs the query again.
                    if (_dt != null)
                    {
                        if (_dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < _dt.Rows.Count; i++)
                            {
                                CommonMstData data = new CommonMstData();
                                data.Name = _dt.Rows[i]["Name"].ToString();
                                // Every row needs non-null Id and TypeId cells, because Convert
                                // throws on a DBNull cell.
                                data.Id = Convert.ToInt64(_dt.Rows[i]["Id"]);
                                data.TypeId = Convert.ToInt32(_dt.Rows[i]["TypeId"]);
                                amtTypeComboItemsList.Add(data);
                            }
                        }
                    }
                    // ToList hands the helper a copy, so amtTypeComboItemsList is not shared with
                    // the stored list.
                    _dexph.AddComboItemToComboBoxList(bfdAmt, columnData.ColumnName, amtTypeComboItemsList.ToList());
                }
            }
        }

        /// <summary>
        /// Chooses output or input branch defaults, but only for a new transaction. When either an
        /// edit id or a view id is set, the loaded values are left alone.
        /// </summary>
        private void SetBranchPreferences()
        {
            if (FMData != null)
            {
                int baseMenuItemId = FMData.MenuItemId;
                // A menu built on another menu uses its BaseMenuItemId. A BaseMenuItemId set to
                // the monthly payment id therefore takes the outputs path even when the menu's own
                // MenuItemId differs.
                if (FMData.BaseMenuItemId > 0)
                {
                    baseMenuItemId = FMData.BaseMenuItemId;
                }
                if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                {
                    // Monthly and ad hoc payments use the output preferences. Every other payroll
                    // menu uses the input preferences.
                    if (baseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.PayrollMonthlyPayment)) || baseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.PayrollAdHocPayment)))
                    {
                        _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Id);
                    }
                    else
                    {
                        _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Id);
                    }
                }
            }
        }

        public void Design()
        {
            // Replaces the whole window Content from _configData. The constructor calls it, and
            // ImportDesignProcess calls it again after the import columns are prepared.
            Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Dispatches on the context menu header text, which must be exactly "Delete" or "Modify".
        /// Any other sender or header returns null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem customMenuItem = sender as CustomMenuItem;
                if (customMenuItem != null)
                {
                    if (customMenuItem.Header.Equals("Delete"))
                    {
                        // Passing false as the fourth argument. The row data returned here goes
                        // back to the caller as the result of the Delete click.
                        FTransDynamicData newrowdata = _dh.RowDeleteProcess(customMenuItem, _configData, this, false);
                        BFD bfd = _fdh.GetBFD(customMenuItem.address, _configData);

                        return newrowdata;
                    }
                    else if (customMenuItem.Header.Equals("Modify"))
                    {
                        // Modify changes the row in place through the designer, so this path
                        // returns null.
                        _dh.RowModifyProcess(customMenuItem, _configData, this);
                    }
                }
            }
            return null;
        }

        public override int MenuItemId { get; set; }

        /// <summary>
        /// Base validation first, then branch, header, body, pending ids, BA values and amount
        /// adjustment, each nested in the one before. The first false stops the chain, and the
        /// later validators never run.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                // The branch id comes from the Branch column of the header.
                if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Id))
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
        /// Save and update both use this fuller check. After ValidTransaction passes, it adds the
        /// financial account, inventory posting and pending setoff checks, each given the screen
        /// functionality list.
        /// </summary>
        public bool ValidateMasterTransaction()
        {
            if (ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, _configData.screenFunctionalityList))
                {
                    if (_valHel.InventoryPostingsValidation(_configData, _configData.screenFunctionalityList))
                    {
                        if (_valHel.PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// Returns 1 whether or not the save worked. The screen is cleared only when SaveProcess
        /// reports success.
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
        /// Saves only when the menu is a user transaction and ValidateMasterTransaction passes.
        /// Otherwise it returns false without a message.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (FMData.UserTransaction)
            {
                if (ValidateMasterTransaction())
                {
                    string msg = SavingTransaction(voucherMethod);
                    // Success means SavingTransaction returned an empty, non-null string. A null
                    // result, for example when no query text was built, and any non-empty text
                    // both go to the error box.
                    if (msg != null && string.IsNullOrEmpty(msg))
                    {
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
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
        /// Collects the save queries from the view model and runs them in one call, with the view
        /// model's _transId, the menu id and the voucher method.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            StringBuilder _sb = new StringBuilder();
            string transSaveQueries = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);
            _sb.AppendLine(transSaveQueries);
            if (!string.IsNullOrEmpty(_sb.ToString()))
            {
                // The text this returns is what SaveProcess checks, and an empty string counts as
                // success.
                return new GetDataBaseResultHelper().TransactionSaveProcess(_sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// After clearing, branch defaults are applied again. SetBranchPreferences acts only when
        /// the edit and view ids are both zero.
        /// </summary>
        public virtual void TransClearProcess()
        {
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            SetBranchPreferences();
        }

        /// <summary>
        /// The base class loads the transaction first. The payroll steps below run only for an
        /// edit, meaning a positive edit id.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                // Columns tied to BA values become read-only for an edit. Pending ids are filled
                // only for user transactions.
                _viewModel.ReadOnlyBARelatedColumns(_configData);
                if (FMData.UserTransaction)
                {
                    _fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList, _configData._editTransDetails._EditTransId);
                }
            }
        }

        /// <summary>
        /// Always returns 0. The screen is refreshed only after an update that worked.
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
        /// Every gate must pass in order: an edit id, full validation, the pre-update check, and a
        /// reason with non-empty comments. Failing any of them returns false without the error box.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidateMasterTransaction())
                {
                    if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                    {
                        // Cancelling the reason prompt, or giving a zero reason or empty comments,
                        // silently stops the update.
                        var _uw = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                        if (_uw.Reason > 0 && !String.IsNullOrEmpty(_uw.Comments))
                        {
                            string transEditQueries = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, _configData.screenFunctionalityList, FMData, _uw);
                            // The prepared query includes the reason data. If no query text comes
                            // back, nothing is sent to the database.
                            if (!string.IsNullOrEmpty(transEditQueries))
                            {
                                var _result = new GetDataBaseResultHelper().TransactionUpdateProcess(transEditQueries, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                                // As with save, an empty result string means the update worked,
                                // and any text gets the error message.
                                if (string.IsNullOrEmpty(_result))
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
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                // Prints only after an update that worked, using the same print argument as
                // PrintTransaction, then refreshes the screen.
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        public override void PrintDesignTransaction()
        {
            // Opens print design in Detail mode for the current configuration.
            new LandevelTransPrintProcess().PrintDesignProcess(this, FMData, LandevelPrintMode.Detail, _configData);
        }

        /// <summary>
        /// Always returns true. The screen is cleared only after both the save and the print ran.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                // The saved id, series and number are checked before printing. When this check
                // fails, the saved screen is left as it is.
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// In view mode the shown transaction is reprinted and the screen refreshed. Otherwise a
        /// reprint selection runs, and a positive result leads to printing and a cleared screen.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                // Reprints pass 2 as the print argument, where the new and updated prints in this
                // class pass 1.
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                RefreshTransaction();
            }
            else if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                TransClearProcess();
            }
            return true;
        }

        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The cancel helper asks for the voucher in the header's series and writes the chosen id
        /// into _viewModel._transId. The cancel runs only when that id is positive.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // The leaves ledger table is the only extra table handed to the cancel step.
            string[] formattedTransCancelTable = new string[] { PRTransTables.FI_Trans_Payroll_LeavesLedger.ToString() };
            var _cancelHelper = new FTransCancelHelper();
            var _vc = _cancelHelper.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.Series.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                // Voucher series, number, reason and details all come from the result of the
                // prompt, and the series from the header. Its return value is dropped by
                // CancelTransaction, which always returns 0.
                return _cancelHelper.CancelMechanism(this, formattedTransCancelTable, _configData, _viewModel._transId, _vc.VoucherSeries, _vc.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.Series.ToString()).ToString(), screenFunctionalityList, string.Empty, _vc.Reason, _vc.Details, showWindow);
            }
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Works like CancelTransactionProcess. The delete helper fills _viewModel._transId, and
        /// the delete step runs only when it is positive, with the same leaves ledger table.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] formattedTransCancelTable = new string[] { PRTransTables.FI_Trans_Payroll_LeavesLedger.ToString() };
            var _deleteHelper = new FTransDeleteHelper();
            var _vc = _deleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.Series.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                return _deleteHelper.DeleteMechanism(this, formattedTransCancelTable, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.Series.ToString()).ToString(), screenFunctionalityList, _vc, showWindow);
            }
            return 0;
        }

        public override void ViewTransaction(bool showWindow)
        {
            // The view process is disposed before base.ViewTransaction runs.
            using (LandevelTransViewProcess landevelTransViewProcess = new LandevelTransViewProcess(this))
            {
                landevelTransViewProcess.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
        }

        public override int ManualVoucherTransaction()
        {
            // The chosen manual voucher series, number and flag are written straight into view
            // model fields for later saves.
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }

        public override bool ConfigureTransaction()
        {
            // Always returns true, whatever the configuration process does.
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);

            return true;
        }

        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            // Date changes need no payroll work and return 0.
            return 0;
        }

        /// <summary>
        /// Loads the pay position that applies on the header date and copies its values into the
        /// body row. Only the first result row is used.
        /// </summary>
        public void EmployeeDetails(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                long employeeId = rowData.GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id;
                // The header date is formatted as yyyyMMdd and placed into the SQL text for the
                // date range comparison.
                string fromDate = _configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                BFD tmncrbfd = _fdh.GetBFD(FTabs.R.ToString(), _configData);
                // Picks the latest EffectiveFrom among positions whose range contains the date, so
                // a newer overlapping position wins. The left joins can leave DesignationId,
                // DepartmentId or EmploymentId null.
                string effectiveDateWiseEmpData = @" Select top(1) PayStructureId as BPayStructureId,
                 b.DesignationId as DesignationId,
                b.DepartmentId as DepartmentId,
                c.EmployeeTypeId as EmploymentId
                 from dbo.Payroll_MstEmpPayPositionsData a 
                 left join dbo.MstEmpLabourContractInfo b on a.MstId = b.MstId
                 left join dbo.MstEmpPersonalInfo c on c.MstId =a.MstId
                Where a.MstId IN(" + employeeId.ToString() + @")                        
                And a.EffectiveFrom <='" + fromDate + @"' and '" + fromDate + @"' <=  a.EffectiveTo 
                Order by a.EffectiveFrom desc ";
                DataTable dtemployeename = new GetDataBaseResultHelper().GetDataTableByQuery(effectiveDateWiseEmpData);
                if (dtemployeename != null && dtemployeename.Rows.Count > 0)
                {
                    // Every result column is copied under its alias: BPayStructureId,
                    // DesignationId, DepartmentId and EmploymentId. When no position covers the
                    // date, the row is left unchanged.
                    for (int l = 0; l < dtemployeename.Columns.Count; l++)
                    {
                        rowData.AssignKeyValue(dtemployeename.Columns[l].ColumnName.ToString(), dtemployeename.Rows[0][dtemployeename.Columns[l].ColumnName.ToString()]);
                    }
                }
            }
        }

        /// <summary>
        /// Recalculates after a field loses focus. H-prefixed header columns are checked before
        /// B-prefixed body columns, and the base handler runs in every case.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith(FTabs.H.ToString()))
                {
                    switch (columnData.ColumnName)
                    {
                        case nameof(FCols.RoundoffType):
                            // A change of round-off type recomputes the total net salary for the
                            // whole transaction.
                            _payrollCalHelper.CalculateTotalNetSalary(_configData);
                            break;
                        case nameof(PRTansCols.YearId):
                        case nameof(PRTansCols.MonthId):
                            // Year and month both drive the number of days in the month, so either
                            // one triggers the recount.
                            _payrollCalHelper.GetTotalNoofDaysInaMonth(_configData);
                            break;
                    }
                }
                else if (columnData.Address.StartsWith(FTabs.B.ToString()))
                {
                    if (rowData != null)
                    {
                        switch (columnData.ColumnName)
                        {
                            case nameof(PRTansCols.EmployeeId):
                                // Choosing an employee pulls in that employee's dated pay
                                // structure and position values.
                                EmployeeDetails(rowData);

                                break;
                            case nameof(PRTansCols.BPayStructureId):
                                if (rowData != null)
                                {
                                    // A new pay structure clears the stored pay components, so
                                    // components captured for the old structure don't stay on the
                                    // row.
                                    rowData.AssignKeyValue(PRTansCols.PayComponents.ToString(), null);
                                }
                                break;

                            case nameof(PRTansCols.BasicPercent):
                            case nameof(PRTansCols.GrossAmount):
                                // Gross and percent feed the basic amount. Editing the amount
                                // instead recomputes the percent, so the two stay consistent.
                                CalculateEmployeeBasicAmount(rowData);
                                break;
                            case nameof(PRTansCols.BasicAmount):
                                CalculateEmployeeBasicPercentageByBasicAmount(rowData);
                                break;
                            case nameof(PRTansCols.LOPDays):
                                // Loss-of-pay days change the actual amount and the component
                                // amounts through the payroll data helper.
                                _pdh.CalculateActualAmountandComponentsAmount(rowData, _configData);
                                break;
                        }
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// BasicAmount = GrossAmount × BasicPercent / 100. The local basicAmt holds the percent.
        /// Example: gross 50000 and percent 40 give 20000.
        /// </summary>
        private void CalculateEmployeeBasicAmount(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                decimal gross = rowData.GetDecimalTValue(PRTansCols.GrossAmount.ToString());
                decimal basicAmt = rowData.GetDecimalTValue(PRTansCols.BasicPercent.ToString());
                decimal gross_Basic = 0;
                // When gross is zero or negative, BasicAmount keeps its old value.
                if (gross > 0)
                {
                    gross_Basic = (gross * basicAmt) / 100;
                    rowData.AssignKeyValue(PRTansCols.BasicAmount.ToString(), gross_Basic);
                }
            }
        }

        /// <summary>
        /// BasicPercent = BasicAmount / GrossAmount × 100. Example: 20000 / 50000 gives 0.4, and ×
        /// 100 gives 40.
        /// </summary>
        private void CalculateEmployeeBasicPercentageByBasicAmount(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                decimal gross = rowData.GetDecimalTValue(PRTansCols.GrossAmount.ToString());
                decimal basicAmt = rowData.GetDecimalTValue(PRTansCols.BasicAmount.ToString());
                decimal basic_Gross = 0;
                // The positive-gross guard also prevents the decimal division by zero, which would
                // throw.
                if (gross > 0)
                {
                    basic_Gross = (basicAmt / gross) * 100;
                    rowData.AssignKeyValue(PRTansCols.BasicPercent.ToString(), basic_Gross);
                }
            }
        }

        /// <summary>
        /// Opens payroll sub-windows or fetches data for button columns. The base handler runs
        /// afterwards in every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith(FTabs.H.ToString()))
                {
                    if (columnData.ColumnName == PRTansCols.GetEmployeeDetails.ToString())
                    {
                        // The header button loads employee data for the payslip across the whole
                        // configuration.
                        _pdh.GetEmployeeDataInPayslip(_configData);
                    }
                }
                else if (columnData.Address.StartsWith(FTabs.B.ToString()))
                {
                    switch (columnData.ColumnName)
                    {
                        case nameof(PRTansCols.PayComponents):
                            {
                                AbsolutePayCompentProcess(rowData);
                            }
                            break;
                        case nameof(PRTansCols.LeaveDetails):
                            {
                                LeaveDetailsProcess(rowData);
                            }
                            break;
                        case nameof(PRTansCols.PSPayComponents):
                            {
                                using (PayrollPayComponentsWin _payPaycompwin = new PayrollPayComponentsWin(rowData))
                                {
                                    // The payslip components window gets the row and is shown
                                    // modally. Its using block disposes it after it closes.
                                    _payPaycompwin.cwin.ShowDialog();
                                }
                            }
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Edits one employee's absolute pay component amounts in a modal window and, on OK, copies
        /// them into the main screen's R grid.
        /// </summary>
        private void AbsolutePayCompentProcess(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                long employeeId = rowData.GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id;
                long payStructureId = rowData.GetCMDTValue(PRTansCols.BPayStructureId.ToString()).Id;
                using (uc = new PayrollAbsoluteSubWindowUC(rowData, employeeId, payStructureId))
                {
                    uc.cwin.ShowDialog();
                    if (uc.cwin.OKClicked)
                    {
                        //Get Main Window Body Tab Data
                        BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), uc._configData);
                        // Rows are read from the B1 grid of the sub-window's own configuration,
                        // not of the main screen's.
                        List<FTransDynamicData> absolutePayComponentsList = _dexph.GetBodyDataSource(bfd).ToList();
                        //Assign Amont
                        BFD bfdpay = _fdh.GetBFD(FTabs.R.ToString(), _configData);
                        ObservableCollection<FTransDynamicData> mainwinpaycompsource = _dexph.GetBodyDataSource(bfdpay);
                        // When R already has rows, only amounts are updated. When R has no rows at
                        // all, the sub-window list becomes R's whole source.
                        if (mainwinpaycompsource != null && mainwinpaycompsource.Count > 0)
                        {
                            //Pay Components Source based on Employee
                            List<FTransDynamicData> filterList = mainwinpaycompsource.Where(x => x.GetCMDTValue(PRTansCols.Employee.ToString()).Id.Equals(employeeId)).ToList();
                            for (int j = 0; j < filterList.Count; j++)
                            {
                                // For each R row, the first sub-window row with the same
                                // PayComponentId supplies Amount. R rows with no match keep their
                                // amount.
                                FTransDynamicData pc = absolutePayComponentsList.Where(x => x.GetCMDTValue(PRTansCols.PayComponentId.ToString()).Id.Equals(filterList[j].GetCMDTValue(PRTansCols.PayComponentId.ToString()).Id)).FirstOrDefault();
                                if (pc != null)
                                {
                                    filterList[j].AssignKeyValue(PRTansCols.Amount.ToString(), pc.GetDecimalTValue(PRTansCols.Amount.ToString()));
                                }
                            }
                        }
                        else if (absolutePayComponentsList != null && absolutePayComponentsList.Count > 0)
                        {
                            BFD bfd1 = _fdh.GetBFD(FTabs.R.ToString(), _configData);
                            // A new ObservableCollection is built from the list and given to the R
                            // grid as its item source.
                            _dexph.AssignItemSourceToDataGrid(bfd1, new ObservableCollection<FTransDynamicData>(absolutePayComponentsList));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads FromDate, MonthId and YearId from the header and opens the leave details window
        /// modally for the row's employee. No value is read back here.
        /// </summary>
        private void LeaveDetailsProcess(FTransDynamicData rowData)
        {
            DateTime fromDate = _configData._headerData.GetDateTimeTValue(LAEnum.FromDate.ToString());
            long monthId = _configData._headerData.GetCMDTValue(LAEnum.MonthId.ToString()).Id;
            long yearId = _configData._headerData.GetCMDTValue(LAEnum.YearId.ToString()).Id;
            using (Payroll_LeaveDetailsSubWindowUC uc = new Payroll_LeaveDetailsSubWindowUC(rowData, rowData.GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id, fromDate, monthId, yearId))
            {
                uc.cwin.ShowDialog();
            }
        }

        /// <summary>
        /// Works like AbsolutePayCompentProcess but targets the S grid and matches rows on
        /// EmployeeId. It has no fallback, so an empty S grid gets nothing.
        /// </summary>
        private void CalculatedPayCompentProcess(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                long employeeId = rowData.GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id;
                long payStructureId = rowData.GetCMDTValue(PRTansCols.BPayStructureId.ToString()).Id;
                using (PayrollCalcComponentsSubWindowUC uc = new PayrollCalcComponentsSubWindowUC(rowData, employeeId, payStructureId))
                {
                    uc.cwin.ShowDialog();
                    if (uc.cwin.OKClicked)
                    {
                        //Get Main Window Body Tab Data
                        BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), uc._configData);
                        List<FTransDynamicData> absolutePayComponentsList = _dexph.GetBodyDataSource(bfd).ToList();
                        //Assign Amont
                        BFD bfdpay = _fdh.GetBFD(FTabs.S.ToString(), _configData);
                        ObservableCollection<FTransDynamicData> mainwinpaycompsource = _dexph.GetBodyDataSource(bfdpay);
                        if (mainwinpaycompsource != null && mainwinpaycompsource.Count > 0)
                        {
                            //Pay Components Source based on Employee
                            List<FTransDynamicData> filterList = mainwinpaycompsource.Where(x => x.GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id.Equals(employeeId)).ToList();
                            for (int j = 0; j < filterList.Count; j++)
                            {
                                FTransDynamicData pc = absolutePayComponentsList.Where(x => x.GetCMDTValue(PRTansCols.PayComponentId.ToString()).Id.Equals(filterList[j].GetCMDTValue(PRTansCols.PayComponentId.ToString()).Id)).FirstOrDefault();
                                if (pc != null)
                                {
                                    filterList[j].AssignKeyValue(PRTansCols.Amount.ToString(), pc.GetDecimalTValue(PRTansCols.Amount.ToString()));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the R grid from every body row's stored pay components. The grid is cleared
        /// first, with the edit id passed in, so running this again does not duplicate rows.
        /// </summary>
        private void AssingAbsoluteValuesToBody()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            BFD bfdpaycomps = _fdh.GetBFD(FTabs.R.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfdpaycomps, _configData._editTransDetails._EditTransId);
            ObservableCollection<FTransDynamicData> source = _dexph.GetBodyDataSource(bfd);
            if (source != null && source.Count > 0)
            {
                for (int i = 0; i < source.Count; i++)
                {
                    FillPayComponents(source[i], bfdpaycomps);
                }
            }
        }

        /// <summary>
        /// Copies the rows of the PayComponents sub-configuration into the target grid. The value
        /// must be an FTransFeaturesData, or the row adds nothing.
        /// </summary>
        private void FillPayComponents(FTransDynamicData rowData, BFD mainabsolutebfd)
        {
            if (rowData.GetTValue(PRTansCols.PayComponents.ToString()) != null)
            {
                if (rowData.GetTValue(PRTansCols.PayComponents.ToString()) is FTransFeaturesData)
                {
                    FTransFeaturesData transFeaturesData = (FTransFeaturesData)rowData.GetTValue(PRTansCols.PayComponents.ToString());
                    BFD bfdtabs = _fdh.GetBFD(FTabs.B1.ToString(), transFeaturesData);
                    ObservableCollection<FTransDynamicData> paycompslist = _dexph.GetBodyDataSource(bfdtabs);
                    if (paycompslist != null && paycompslist.Count > 0)
                    {
                        for (int j = 0; j < paycompslist.Count; j++)
                        {
                            // Each new row starts from the target grid's default dictionary, so
                            // target columns that the source row lacks keep their defaults.
                            FTransDynamicData _rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(mainabsolutebfd)));
                            for (int i = 0; i < paycompslist[j]._MyDict.Count; i++)
                            {
                                var item = paycompslist[j]._MyDict.ElementAt(i);
                                // Null values are skipped, so they never overwrite a default.
                                if (item.Value != null && item.Value.TValue != null)
                                {
                                    _rowData.AssignKeyValue(item.Key, item.Value.TValue);
                                }
                            }
                            _dexph.AddItemsToSource(mainabsolutebfd, _rowData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the payroll columns from scratch. Unlike the constructor, this does not apply
        /// the role configuration.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new PayrollScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Restore returns the same fresh payroll columns as the configure button.
            return new PayrollScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }

        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            // Sub-window columns are fetched for the requested menu id, with 1 as the last
            // argument.
            return new PayrollScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(), this, 1);
        }

        /// <summary>
        /// All row filling goes through BodyRowValuesCalculationProcess. bfd and btnConfigData are
        /// not passed on.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }

        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType)
        {
            // The switch has only a default case, so this body runs for any dictionary size.
            switch (rowData._MyDict.Count)
            {
                default:
                    // Both pay component tabs reload master component data into the row, and the
                    // leave details tab recalculates balance leaves.
                    if (tabId == Convert.ToInt32(FOtherTabs.PayComponentFinal) || tabId == Convert.ToInt32(FOtherTabs.PayComponentCalcuations))
                    {
                        FillPaycomponetsButtonDependsWhenEdit(rowData, transId, transactionType);
                    }
                    else if (tabId == Convert.ToInt32(FOtherTabs.LeaveDet))
                    {
                        _payrollCalHelper.CalculateBalanceLeavesInLeavesDetailsTab(rowData);
                    }
                    // This check is separate from the tab check above. Any row on a payslip menu,
                    // own or base id, also gets its net values recalculated.
                    if (FMData.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.PayrollPayslip)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.PayrollPayslip)))
                    {
                        CalculateNetValuesInPayslip(rowData);
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies master data for the row's pay component into the row: component type as
        /// PayComponentTypeId, BasisId, and base formula as FormulaVariant.
        /// </summary>
        private void FillPaycomponetsButtonDependsWhenEdit(FTransDynamicData rowData, long transId, string transactionType)
        {
            if (rowData != null)
            {
                string getPaydata = @" select pc.ComponentTypeId as PayComponentTypeId,pc.BasisId as BasisId,pc.BaseFormula as FormulaVariant
                from  dbo. Payroll_MstPayComponents pc where pc.MstId = " + rowData.GetCMDTValue(PRTansCols.PayComponentId.ToString()).Id.ToString();
                DataTable _dt = new GetDataBaseResultHelper().GetDataTableByQuery(getPaydata);
                if (_dt != null && _dt.Rows.Count > 0)
                {
                    for (int i = 0; i < _dt.Rows.Count; i++)
                    {
                        for (int l = 0; l < _dt.Columns.Count; l++)
                        {
                            rowData.AssignKeyValue(_dt.Columns[l].ColumnName.ToString(), _dt.Rows[i][_dt.Columns[l].ColumnName.ToString()]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recalculates a payslip row from its nested PSPayComponents configuration. It does so
        /// only when that configuration's Body grid has rows.
        /// </summary>
        private void CalculateNetValuesInPayslip(FTransDynamicData rowData)
        {
            if (rowData.GetTValue(PRTansCols.PSPayComponents.ToString()) != null)
            {
                if (rowData.GetTValue(PRTansCols.PSPayComponents.ToString()) is FTransFeaturesData)
                {
                    FTransFeaturesData transFeaturesData = (FTransFeaturesData)rowData.GetTValue(PRTansCols.PSPayComponents.ToString());
                    BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), transFeaturesData);
                    ObservableCollection<FTransDynamicData> paycompslist = _dexph.GetBodyDataSource(bfd);
                    if (paycompslist != null && paycompslist.Count > 0)
                    {
                        //Sum of Earnings and Deductions
                        _payrollCalHelper.CalculateSumOfEarningsandDeductions(rowData, bfd);
                        _payrollCalHelper.CalculateTotalNetSalaryRowWise(_configData, rowData);
                    }
                }
            }
        }

        /// <summary>
        /// A shortcut on exactly one column, Narr1, opens the narration editor and returns. Any
        /// other column list gets the generic body shortcut window.
        /// </summary>
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {
            if (colsList != null && colsList.Count == 1)
            {
                if (colsList[0].ColumnName == FCols.Narr1.ToString())
                {
                    if (rowData != null)
                    {
                        NarrationShortCutBodyUC _narwin = new NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.Narr1.ToString()), FCols.Narr1.ToString());
                        // On OK the row takes Narration1 from the editor. A cancel leaves the
                        // narration unchanged.
                        if (_narwin.win.OKClicked)
                        {
                            rowData.AssignKeyValue(FCols.Narr1.ToString(), _narwin._narrationData.Narration1);
                        }
                    }
                    return;
                }
            }
            FIBodyShortcuts fIBodyShortcuts = new FIBodyShortcuts(colsList, rowData, this, bfd, _configData._editTransDetails.EditCatogery);
            // The OK handler is attached before ShowDialog so that it is in place when the modal
            // window's OK is clicked.
            fIBodyShortcuts._cwin._ButtonOkClickEvent += new FI_MessageLib.Default.CustomWindow.ButtonOkRoutedEventHandler(new FIBodyShortcutHelper(fIBodyShortcuts, _configData, bfd, this).ShortcutOkClickProcess);
            fIBodyShortcuts._cwin.ShowDialog();
        }

        public override int ImportColumns()
        {
            // Column import is handed off completely, and the method returns 0.
            new LandevelImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }

        public override int BrowseAndImport(Window win)
        {
            // The payroll import runs before the base BrowseAndImport, and the base result is
            // returned.
            BrowseAndImportProcess(win);
            return base.BrowseAndImport(win);
        }

        public override int ImportCalculateTransaction()
        {
            ImportCalculationProcess();
            return 0;
        }

        /// <summary>
        /// Fills master data into every grid's source from the stored import data, then gives the
        /// Body source back to its grid.
        /// </summary>
        private void ImportCalculationProcess()
        {
            BFD bfdbody = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

            // _viewModel._ifd must have been set by BrowseAndImportProcess, and
            // ImportDesignProcess must not have replaced the view model since.
            new LandevelImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
            ObservableCollection<FTransDynamicData> source = _dexph.GetBodyDataSource(bfdbody);

            _dexph.AssignItemSourceToDataGrid(bfdbody, source);
        }

        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            // Returns 0 and changes nothing.
            return 0;
        }

        /// <summary>
        /// Imports a file into the screen. The method closes the given window at the end of every
        /// path, whether or not the import worked.
        /// </summary>
        private void BrowseAndImportProcess(Window win)
        {
            LandevelImportProcess _fip = new LandevelImportProcess();
            LandevelImportHelper _fih = new LandevelImportHelper();
            ImportFeaturesData _ifd = _fih.GetImportFeaturesData(FMData.MenuItemId, _configData);
            // With no import header columns, only an information message is shown.
            if (_ifd.headerList.Count() > 0)
            {
                // Import columns are prepared on top of a fresh payroll column set built from the
                // current _configData, and the result replaces _configData.
                _configData = _fip.TransactionImportColumnsPreparation(_ifd, new PayrollScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);
                // A non-empty result from the import process counts as success here. An empty one
                // refreshes the screen instead.
                if (!string.IsNullOrEmpty(_fip.TransBrowseAndImportProcess(FMData, _configData, _ifd)))
                {
                    ImportDesignProcess();
                    // This must come after ImportDesignProcess, which creates a new view model.
                    // Set any earlier, _ifd would be lost.
                    _viewModel._ifd = _ifd;
                    BFD body = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    // The body grid is bound to the imported table's default view.
                    body.dgBody.ItemsSource = body.dgBody.dt.DefaultView;

                    // The header gets the menu id and an edit id of 0, so the imported data is
                    // treated as new.
                    _configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.Int.ToString(), FMData.MenuItemId);

                    _configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.Int.ToString(), 0);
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
        /// Recreates the validator, view model and designer, then redesigns with the import
        /// configuration already in _configData. Unlike the constructor, it does not apply the role
        /// configuration again.
        /// </summary>
        private void ImportDesignProcess()
        {
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);

            Design();
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
            // Branch setup is repeated because the header now comes from the import configuration.
            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }

        public override int ImportSaveTransaction()
        {
            // Saves from the import data stored by BrowseAndImportProcess.
            new LandevelImportProcess().ImportSaveProcess(this, _configData, _viewModel._ifd);
            return 0;
        }

        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            // The days in the month are recounted before the base bill calculation runs.
            _payrollCalHelper.GetTotalNoofDaysInaMonth(_configData);
            base.BillValueCalculation(bfd, typeOfInterface);
        }

        /// <summary>
        /// An empty draft result means success: the draft message is shown with errorMsg and the
        /// screen refreshed. Always returns 1.
        /// </summary>
        public override int DraftSaveTransaction(int voucherMethod)
        {
            string errorMsg = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out errorMsg)))
            {
                _viewModel.GetDraftSaveMessage(errorMsg, _configData);
                RefreshTransaction();
            }
            return 1;
        }

        /// <summary>
        /// On draft success, prints with the caller's voucherMethod as the print argument, then
        /// refreshes. Always returns true.
        /// </summary>
        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string errorMsg = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out errorMsg)))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, voucherMethod);
                RefreshTransaction();
            }
            return true;
        }

        /// <summary>
        /// The out value is set to empty first, then filled by the view model's draft save, whose
        /// return string callers test for emptiness.
        /// </summary>
        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            dvs = string.Empty;
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }
    }
}
