/*
 * Provides a leave-application transaction screen on PayrollMasterTransaction: the header holds
 * employee, month and year, and each body row a leave type with from and to dates. Focus-loss and
 * checkbox events refresh a row's pending leaves, days and balance using PayrollDataHelper. Save
 * and print pass through ValidTransaction, update does too, and delete runs its own payslip check;
 * each blocks the change when a payslip already exists for the employee's year and month. Saving
 * and updating append, after the common transaction query, a query that deletes and rewrites the
 * transaction's leaves-ledger rows whenever the body has rows.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using ZenviRex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvnoVel.Transactions
{
    public class Payroll_ProcessLeaveApplicationsUC : PayrollMasterTransaction
    {
        /// <summary>
        /// Combined functionality entries from the design class and the configuration; validation,
        /// saving, update, delete and edit all pass this list on.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public Payroll_ProcessLeaveApplicationsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            screenFunctionalityList = new Payroll_ProcessLeaveApplicationsDesignUC(this).Functionality(_configData);
            // Entries from the design class come first, followed by any the configuration already
            // carries; a null configuration list adds nothing.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Keyboard Tab navigation inside the tab control is disabled with
            // KeyboardNavigationMode.None.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// get set menu item id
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
        #region validation
        public override bool ValidTransaction()
        {
            // The conditions short-circuit in order, so the database payslip query runs only after
            // all in-memory checks, including the per-row date check, have passed.
            if (base.ValidTransaction() &&
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) &&
                BodyDateValidation() && ValidatePayslipGeneratedSelectedYearMonth())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This Function is used to validate body date is in the same month as header month
        /// </summary>
        private bool BodyDateValidation()
        {
            // Checks rows in grid order and stops at the first failing row, showing its message;
            // an empty body passes.
            string errorMsg = string.Empty;
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            List<FTransDynamicData> dataSource = _dexph.GetBodyDataSource(bfd).ToList();
            if (dataSource != null)
            {
                if (dataSource.Count > 0)
                {
                    for (int rno = 0; rno < dataSource.Count; rno++)
                    {
                        if (!BodyDateValidation(dataSource[rno], out errorMsg))
                        {
                            _msgh.MessageBox(MessageType.Message, errorMsg);
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        private bool ValidatePayslipGeneratedSelectedYearMonth()
        {
            // Builds a query returning "1" when any payslip body row exists for the header's
            // employee, year and month under a voucher whose menu item is among those returned by
            // dbo.GetMenuItemIds(2727), and "0" otherwise; the ids come from the header lookups at
            // validation time.
            string query = "If Exists(select EmployeeId From dbo.FI_Trans_PayrollPayslipBodyData a " +
                           "join dbo.FI_Trans_Payroll_Header b on a.TransId = b.TransId " +
                           "join dbo.Voucher c on a.TransId = c.TransId "+
                           "where b.YearId = "+ _configData._headerData.GetCMDTValue(PRTansCols.YearId.ToString()).Id.ToString() + 
                           "and b.MonthId =  "+ _configData._headerData.GetCMDTValue(PRTansCols.MonthId.ToString()).Id.ToString() + 
                           "and a.EmployeeId =  "+ _configData._headerData.GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id.ToString() + 
                           "and c.MenuItemId in (select MenuItemId From dbo.GetMenuItemIds(2727)))" +
                           "select 1 "+
                           "else " +
                           "select 0";

            GetDataBaseResultHelper helper = new GetDataBaseResultHelper();
            // A "1" blocks both saving and updating, since both go through ValidTransaction.
            if((helper.GetResultFromDB(query).Equals("1")))
            {
                _msgh.MessageBox(MessageType.Error, "Payslip already generated for the select employee \n Transaction can not Save or Update.");
                return false;
            }
            return true;
        }
        #endregion
        #region save Process
        /// <summary>
        /// Returns 1 whether or not saving succeeded; the form is cleared only after a successful
        /// save.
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
        /// saving transaction is preparing query
        /// </summary>
        /// <param name="voucherMethod">sp voucher method</param>
        public override string SavingTransaction(int voucherMethod)
        {
            return SaveMechanism(voucherMethod);
        }

        private string SaveMechanism(int voucherMethod)
        {
            // The common transaction query comes first and the ledger query second in one batch,
            // which TransactionSaveProcess then runs.
            StringBuilder sbQuery = new StringBuilder();

            sbQuery.AppendLine(_viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList));
            sbQuery.AppendLine(PrepareLeavesLedgerQuery(_viewModel._transId));

            // When CheckTransId fails, null is returned and nothing is executed; SaveProcess then
            // shows its error message.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                return new GetDataBaseResultHelper().TransactionSaveProcess(sbQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        #region prepare leaves ledger query on Save Transaction
        /// <summary>
        /// Returns an empty string for an empty body, so no ledger rows are deleted; otherwise it
        /// first deletes every ledger row for transId and then appends one statement per body row
        /// built by PayrollDataHelper.
        /// </summary>
        private string PrepareLeavesLedgerQuery(long transId)
        {
            StringBuilder sb = new StringBuilder();
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            List<FTransDynamicData> dataSource = _dexph.GetBodyDataSource(bfd).ToList();
            if (dataSource != null)
            {
                if (dataSource.Count > 0)
                {
                    sb.AppendLine(" Delete from dbo.FI_Trans_Payroll_LeavesLedger where transid = " + transId);
                    for (int rno = 0; rno < dataSource.Count; rno++)
                    {
                        // The stored _bRowNo_ is used when set and a zero falls back to the grid's
                        // Rno: a new row with _bRowNo_ 0 and Rno 3 is written with 3, while a row
                        // with _bRowNo_ 2 keeps 2.
                        int brno = dataSource[rno].GetIntTValue(FCols._bRowNo_.ToString());
                        if(brno == 0)
                        {
                            brno = dataSource[rno].GetIntTValue(FCols.Rno.ToString());
                            sb.AppendLine(GetRowData(transId, brno, dataSource[rno]));
                        }
                        else
                        {
                            sb.AppendLine(GetRowData(transId, brno, dataSource[rno]));
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Employee, month and year come from the header, so every row of the transaction is
        /// written against the same employee and period; leave type and days come from the row, and
        /// 0 is passed in the position before days.
        /// </summary>
        private string GetRowData(long transId, int rno, FTransDynamicData rowData)
        {
            long employeeId = _configData._headerData.GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id;
            long leaveTypeId = rowData.GetCMDTValue(LAEnum.LeaveTypeId.ToString()).Id;
            long monthId = _configData._headerData.GetCMDTValue(LAEnum.MonthId.ToString()).Id;
            long yearId = _configData._headerData.GetCMDTValue(LAEnum.YearId.ToString()).Id;

            decimal days = rowData.GetDecimalTValue(LAEnum.Days.ToString());

            PayrollDataHelper pdHelper = new PayrollDataHelper();
            return pdHelper.PrepareLeavesLedgerQuery(transId, rno, employeeId, leaveTypeId, monthId, yearId, 0, days);
        }

        #endregion
        #region save process finished here
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string query = string.Empty;
                query = SavingTransaction(voucherMethod);
                // Success requires an empty but non-null string: null means CheckTransId failed,
                // and any non-empty text is treated as a failure and shows the error below.
                if (query != null && string.IsNullOrEmpty(query))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
            }
            return false;
        }

        #endregion
        #endregion
        #region Print Process
        /// <summary>
        /// Printing first saves; only when the saved transaction passes CheckTransIdBeforePrint is
        /// it printed and the form cleared, and true is returned in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess pro =new LandevelTransPrintProcess();
                    pro.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();                   
                }
            }
            return true;
        }
        #endregion

        #region Update Process
        /// <summary>
        /// Returns 0 in every case; the screen is refreshed only after a successful update.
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
            FTransUpdateHelper helper = new FTransUpdateHelper();
            // The conditions short-circuit: without an edit transaction id above zero, neither
            // validation nor CheckTransactionBeforeUpdate runs.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FI_TransDesigner.Helpers.LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
              V2UpdateTransWindow updateWindow=  helper.UpdateTransactionReasonProcess();
              // The update proceeds only when the reason window returns a reason above zero and
              // non-empty comments; otherwise false is returned with no message.
              if (updateWindow.Reason > 0 && !string.IsNullOrEmpty(updateWindow.Comments))
              {
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine(new FI_TransDesigner.Helpers.LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateWindow));
                // Because PrepareLeavesLedgerQuery deletes the ledger rows for the edited id
                // before adding the current body, a non-empty body replaces the earlier ledger
                // rows instead of adding to them.
                sbQuery.AppendLine(PrepareLeavesLedgerQuery(_configData._editTransDetails._EditTransId));

                    // A null or empty result from TransactionUpdateProcess counts as success.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(sbQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }
        #endregion

        #region update print transaction

        /// <summary>
        /// Runs the same update flow as UpdateTransaction and prints the transaction before
        /// refreshing when the update succeeds.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess pro = new LandevelTransPrintProcess();
                pro.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        #endregion
        #region Delete Process
        public override int DeleteTransaction(bool showWindow)
        {
            // The leaves ledger table name is passed to DeleteMechanism below as the single
            // payroll table of this deletion.
            string[] deletePRTables=new string[]{PRTransTables.FI_Trans_Payroll_LeavesLedger.ToString()};
            FTransDeleteHelper delh = new FTransDeleteHelper();
            // DeleteTransactionProcess writes the transaction id into _viewModel._transId through
            // the out parameter; a value of zero or less skips the payslip check and deletion and
            // returns 0.
            V2DeleteTransWindow dwin=delh.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0 && ValidatePayslipGeneratedForTransactionEmployee(_viewModel._transId))
            {
                return delh.DeleteMechanism(this, deletePRTables, _configData, _viewModel._transId, FMData,
                   _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), screenFunctionalityList, dwin, showWindow);
            }
            return 0;
        }

        private bool ValidatePayslipGeneratedForTransactionEmployee(long delTransId)
        {
            // The batch stores year, month and employee from the transaction's payroll and
            // leave-application headers in a temporary table, takes the first row of each, returns
            // "1" when a payslip row exists for that employee and period under the menu items of
            // dbo.GetMenuItemIds(2727), and drops the table at the end.
            string query = "select YearId,MonthId,EmployeeId into #templeavestable From dbo.FI_Trans_Payroll_Header a\r\n" +
                           "join FI_Trans_Payroll_LeaveAppHeader b on a.TransId = b.TransId\r\n" +
                           "where a.TransId = " + delTransId.ToString() + "If Exists(select EmployeeId From dbo.FI_Trans_PayrollPayslipBodyData a\r\n"+
                           "join dbo.FI_Trans_Payroll_Header b on a.TransId = b.TransId\r\n"+
                           "join dbo.Voucher c on a.TransId = c.TransId\r\n"+
                           "where b.YearId = (select top(1)YearId From #templeavestable)\r\n"+
                           "and b.MonthId = (select top(1)MonthId From #templeavestable)\r\n"+
                           "and a.EmployeeId = (select top(1)EmployeeId From #templeavestable)\r\n"+
                           "and c.MenuItemId in (select MenuItemId From dbo.GetMenuItemIds(2727)))\r\n"+
                           "select 1\r\n"+
                           "else\r\n " +
                           "select 0\r\n" +
                           "drop table #templeavestable";
            GetDataBaseResultHelper helper = new GetDataBaseResultHelper();
            // A "1" blocks deletion with an error message; any other result lets DeleteTransaction
            // continue.
            if ((helper.GetResultFromDB(query).Equals("1")))
            {
                _msgh.MessageBox(MessageType.Error, "Payslip already generated for the transaction \n Transaction can not Delete or Cancel.");
                return false;
            }
            return true;
        }
        #endregion
        #region Edit Transaction
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids are filled only when the base edit left an edit transaction id above
            // zero.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Header addresses start with "H" and body addresses with "B"; leaving the
                // employee, month or year field refreshes pending leaves on every body row, since
                // all three feed the pending-leave lookup.
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "EmployeeId":
                        case "MonthId":
                        case "YearId":
                            SetPendingLeavesInEmployeeChanged();
                            break;
                        default:
                            break;
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    if (rowData != null)
                    {
                        switch (columnData.ColumnName)
                        {
                            // Leaving either date or the IsHL field recomputes days and balance;
                            // leaving the leave type refetches pending leaves for that row only.
                            case "FromDate":
                            case "ToDate":
                            case "IsHL":
                                GetDays(rowData);
                                break;
                            case "LeaveTypeId":
                                GetPendingLeaves(rowData);
                                break;
                            default:
                                break;
                        }
                    }
                }
                
            }

            // The base handler runs for every call, including one with null columnData.
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Only body columns reach the switch; ticking IsHL recomputes days just as losing
                // focus on it does.
                if (!columnData.Address.StartsWith("H"))
                {
                    if (columnData.Address.StartsWith("B"))
                    {
                        if (rowData != null)
                        {
                            switch (columnData.ColumnName)
                            {
                                case "IsHL":
                                    GetDays(rowData);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Refreshes PendingLeaves on each body row; nothing changes when the body is empty.
        /// </summary>
        private void SetPendingLeavesInEmployeeChanged()
        {
            BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            List<FTransDynamicData> dataSource = _dexph.GetBodyDataSource(bfd).ToList(); ;
            if (dataSource != null)
            {
                if (dataSource.Count > 0)
                {
                    for (int rno = 0; rno < dataSource.Count; rno++)
                    {
                        GetPendingLeaves(dataSource[rno]);
                    }
                }
            }
        }

        /// <summary>
        /// Writes 0 to PendingLeaves when the header employee or the row's leave type has no id
        /// above zero; otherwise it stores the value PayrollDataHelper returns for that employee,
        /// leave type, month and year.
        /// </summary>
        private void GetPendingLeaves(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                long employeeId = _configData._headerData.GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id;
                if (employeeId > 0)
                {
                    long leaveTypeId = rowData.GetCMDTValue(LAEnum.LeaveTypeId.ToString()).Id;
                    if (leaveTypeId > 0)
                    {
                        long monthId = _configData._headerData.GetCMDTValue(LAEnum.MonthId.ToString()).Id;
                        long yearId = _configData._headerData.GetCMDTValue(LAEnum.YearId.ToString()).Id;

                        PayrollDataHelper pdHelper = new PayrollDataHelper();
                        decimal pendLeaves = pdHelper.GetPendingLeaves(employeeId, leaveTypeId, monthId, yearId);
                        rowData.AssignKeyValue(PRTansCols.PendingLeaves.ToString(), pendLeaves);
                    }
                    else
                    {
                        rowData.AssignKeyValue(PRTansCols.PendingLeaves.ToString(), 0);
                    }
                }
                else
                {
                    rowData.AssignKeyValue(PRTansCols.PendingLeaves.ToString(), 0);
                }
            }
        }

        private void GetDays(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                // Days counts whole days between the dates, so from the 3rd to the 5th of a month
                // gives ts.Days 2; equal dates or a To Date before From Date give 0 or less and
                // reach the else branch.
                TimeSpan ts = rowData.GetDateTimeTValue(LAEnum.ToDate.ToString()) - rowData.GetDateTimeTValue(LAEnum.FromDate.ToString());
                if (ts.Days > 0)
                {
                    decimal days = Convert.ToDecimal(ts.Days);
                    // With IsHL set, 0.5 is added, so the same 2 days become 2.5.
                    if (rowData.GetBooleanTValue(PRTansCols.IsHL.ToString()))
                    {
                        days = days + 0.5M;
                    }
                    rowData.AssignKeyValue(LAEnum.Days.ToString(), days);

                    decimal pendLeaves=rowData.GetDecimalTValue(PRTansCols.PendingLeaves.ToString());
                    // The balance is pending minus days, floored at zero: 10 pending and 2.5 days
                    // store 7.5, while 2 pending and 2.5 days store 0.
                    decimal balLeaves = pendLeaves - days;
                    if (balLeaves > 0)
                    {
                        rowData.AssignKeyValue(PRTansCols.BalLeaves.ToString(), balLeaves);
                    }
                    else
                    {
                        rowData.AssignKeyValue(PRTansCols.BalLeaves.ToString(), 0);
                    }
                }
                else
                {
                    rowData.AssignKeyValue(LAEnum.Days.ToString(), 0);
                    rowData.AssignKeyValue(PRTansCols.BalLeaves.ToString(), 0);
                }
            }
        }
        /// <summary>
        /// The per-row date check runs first; when it fails its message is returned and the base
        /// row check does not run.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            if (!BodyDateValidation(rowData, out errorMsg))
            {
                return false;
            }
            return base.CheckRowEditEndingData(bfd, rowData, out errorMsg);
        }
        /// <summary>
        /// This Function is used to validate BodyDateValidation for every row in body
        /// </summary>
        private bool BodyDateValidation(FTransDynamicData rowData, out string errorMsg)
        {
            errorMsg = string.Empty;

            DateTime fromDate = rowData.GetDateTimeTValue(LAEnum.FromDate.ToString());
            DateTime toDate = rowData.GetDateTimeTValue(LAEnum.ToDate.ToString());

            // Only month numbers are compared with the header month; the year of either date is
            // not checked.
            int monthId = _configData._headerData.GetMonthId(LAEnum.MonthId.ToString());

            // Checks run in order: From Date month, then To Date month, then date order; with
            // header month 4, a From Date in month 4 and a To Date in month 5 fail with the To
            // Date month message.
            if (fromDate.Month.Equals(monthId))
            {
                if (toDate.Month.Equals(monthId))
                {
                    // Equal dates pass this check.
                    if (fromDate > toDate)
                    {
                        errorMsg = "To Date Should be greater than or equals to From Date.";
                        return false;
                    }
                }
                else
                {
                    errorMsg = "To Date Month should Equals to Month.";
                    return false;
                }
            }
            else
            {
                errorMsg = "From Date Month should Equals to Month.";
                return false;
            }
            return true;
        }
    }
}
