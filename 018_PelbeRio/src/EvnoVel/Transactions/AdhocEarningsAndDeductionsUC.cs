/*
 * A payroll screen for ad hoc earnings and deductions. It builds a screen functionality list when
 * it is constructed and passes that list to the shared validation, save, update, delete and cancel
 * helpers. Save and print both go through SaveProcess, which validates the entry, builds the
 * common save query and runs it only when the transaction id passes a check; the save counts as
 * done only when the helper returns an empty string. Validation also refuses any body employee who
 * already has a salary payslip voucher for the header's year and month. Delete and cancel refuse a
 * voucher when any employee on it has such a payslip.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace EvnoVel.Transactions
{
    public class AdhocEarningsAndDeductionsUC : PayrollMasterTransaction
    {
        /// <summary>
        /// Holds the design's functionality entries plus any from the configuration; the same list
        /// feeds validation, the save and update queries, delete and cancel.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public AdhocEarningsAndDeductionsUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // The design's list comes first and configuration entries are appended after it; when
            // the configuration has none, the design's list is used alone.
            screenFunctionalityList = new AdhocEarningsAndDeductionsDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // With mode None, the Tab key does not move focus through the tab control's items.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #region Constructors
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        #endregion

        #region Properties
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
        #endregion

        #region Save, Print

        public override bool ValidTransaction()
        {
            // The && chain stops at the first failing check, so the payslip lookup, which runs one
            // database query per body row, only happens after the helper validations pass.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) && ValidatePayslipGeneratedSelectedYearMonth())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true only when the body has at least one row and no row's employee has a
        /// payslip; a null or empty body returns false, which blocks save and update. Example: with
        /// 3 rows where row 2 has a payslip, it shows "Row No : 2", returns false and never checks
        /// row 3.
        /// </summary>
        bool ValidatePayslipGeneratedSelectedYearMonth()
        {
            bool result = false;
            BFD BFdDetails = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> empList = _dexph.GetBodyDataSource(BFdDetails);
            if (empList != null && empList.Count > 0)
            {
                for (int empRows = 0; empRows < empList.Count; empRows++)
                {
                    // One-based so the message matches the row the user sees.
                    int displayRowNo = empRows + 1;
                    // Year and month come from the header, the employee from this row; the batch
                    // yields 1 when a payslip body row for them belongs to a voucher whose menu
                    // item is among those GetMenuItemIds returns for PayslipSalaryPaid, otherwise
                    // 0.
                    string query = "If Exists(select EmployeeId From dbo.FI_Trans_PayrollPayslipBodyData a \r\n" +
            "            join dbo.FI_Trans_Payroll_Header b on a.TransId = b.TransId \r\n" +
            "            join dbo.Voucher c on a.TransId = c.TransId \r\n" +
            "            where b.YearId = " + _configData._headerData.GetCMDTValue(PRTansCols.YearId.ToString()).Id.ToString() +
            "and b.MonthId =  " + _configData._headerData.GetCMDTValue(PRTansCols.MonthId.ToString()).Id.ToString() +
            "and a.EmployeeId =  " + empList[empRows].GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id.ToString() +
            "and c.MenuItemId in (select MenuItemId From dbo.GetMenuItemIds(" + Convert.ToInt32(CalroVio.Enums.MenuItemId.PayslipSalaryPaid).ToString() + ")))\r\n" +
            "            select 1\r\n" +
            "            else \r\n" +
            "            select 0";
                    // The database result is compared as the text "1".
                    if (new GetDataBaseResultHelper().GetResultFromDB(query).Equals("1"))
                    {
                        _msgh.MessageBox(MessageType.Error, " Row No : " + displayRowNo.ToString() + " \n Payslip already generated for the select employee \n Transaction can not Save or Update.");
                        return false;
                    }
                    // Set after each row that passes, so it ends true only when the loop completes
                    // without an early return.
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns 1 whether or not the save succeeded; the screen is cleared only after a
        /// successful save.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                TransClearProcess();
            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }

        /// <summary>
        /// Returns null when CheckTransId rejects the current id, and SaveProcess treats that as a
        /// failure; otherwise returns whatever text the save helper reports.
        /// </summary>
        string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);
                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        /// <summary>
        /// Success needs an empty, non-null result from SavingTransaction; null or any returned
        /// text shows the generic error. A failed validation returns false without this message.
        /// </summary>
        bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string result = string.Empty;

                result = SavingTransaction(voucherMethod);

                if (result != null && string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
            }
            return false;
        }
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing runs only after a successful save and a passing check of the saved id,
            // series and number; the method returns true even when nothing was printed.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData,1);
                TransClearProcess();
            }
            return true;
        }
        #endregion

        #region Update

        /// <summary>
        /// Always returns 0; the screen is refreshed only after a successful update.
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
            FTransUpdateHelper fTransUpdate = new FTransUpdateHelper();
            // Needs an edit id above zero, a valid entry and a passing pre-update check before the
            // reason window opens.
            if (_configData._editTransDetails._EditTransId > 0 &&
                ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow updateTransWindow = fTransUpdate.UpdateTransactionReasonProcess();
                // Both a reason above zero and non-empty comments are required; otherwise the
                // update stops silently and returns false.
                if (updateTransWindow.Reason > 0 && !string.IsNullOrEmpty(updateTransWindow.Comments))
                {
                    string query = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData
                        , _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateTransWindow);

                    // A null or empty result from the update helper means success; any text means
                    // failure.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(query,
                        _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }
        /// <summary>
        /// Prints only after the update succeeds, then refreshes; always returns 0.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData,1);
                RefreshTransaction();
            }
            return 0;
        }

        #endregion Update

        #region Cancel, Delete
        /// <summary>
        /// Table names passed to both the delete and the cancel helper.
        /// </summary>
        private string[] delTables = { PRTransTables.FI_Trans_Payroll_LeavesLedger.ToString() };
        public override int DeleteTransaction(bool showWindow)
        {
            FTransDeleteHelper fTransDelete = new FTransDeleteHelper();
            // The helper fills _viewModel._transId through the out parameter; deletion proceeds
            // only when that id is positive and no employee on it has a payslip, otherwise 0 is
            // returned.
            V2DeleteTransWindow deleteWindow = fTransDelete.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.DocNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0 && ValidatePayslipGeneratedForTransactionEmployee(_viewModel._transId))
            {
                return fTransDelete.DeleteMechanism(this, delTables, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.DocNo.ToString()).ToString(), screenFunctionalityList, deleteWindow, showWindow);
            }
            return 0;
        }
        public override int CancelTransaction(bool showWindow)
        {
            FTransCancelHelper fCancelHelper = new FTransCancelHelper();
            // Same gate as delete; the cancel window supplies the voucher series, number, reason
            // and details passed on to CancelMechanism.
            V2CancelTransWindow cancelWindow = fCancelHelper.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.DocNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId>0 && ValidatePayslipGeneratedForTransactionEmployee(_viewModel._transId))
            {
                return fCancelHelper.CancelMechanism(this, delTables, _configData, _viewModel._transId, cancelWindow.VoucherSeries, cancelWindow.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.DocNo.ToString()).ToString(), screenFunctionalityList, string.Empty, cancelWindow.Reason, cancelWindow.Details, showWindow);
            }
            return 0;
        }
        /// <summary>
        /// Looks up the year, month and employee stored on the voucher being removed, then checks
        /// whether a payslip exists for them. Every employee in the temp table is checked.
        /// </summary>
        bool ValidatePayslipGeneratedForTransactionEmployee(long delTransId)
        {
            // Year, month and employee are read from the pay components rows of the voucher being
            // removed into a temp table, and that table is dropped at the end of the same batch.
            string query = "select b.YearId,b.MonthId,a.EmployeeId into #templeavestable From \r\n"+
    "            dbo.FI_Trans_PayrollAssignSalariesPayComponents a\r\n" +
    "            join dbo.FI_Trans_Payroll_Header b on a.TransId = b.TransId\r\n" +
    "            where a.TransId = " + delTransId.ToString() + "If Exists(select EmployeeId From dbo.FI_Trans_PayrollPayslipBodyData a\r\n" +
    "            join dbo.FI_Trans_Payroll_Header b on a.TransId = b.TransId\r\n" +
    "            join dbo.Voucher c on a.TransId = c.TransId\r\n" +
    "            where exists (select 1 From #templeavestable t where t.YearId = b.YearId\r\n" +
    "            and t.MonthId = b.MonthId\r\n" +
    "            and t.EmployeeId = a.EmployeeId)\r\n" +
    "            and c.MenuItemId in (select MenuItemId From dbo.GetMenuItemIds(" + Convert.ToInt32(CalroVio.Enums.MenuItemId.PayslipSalaryPaid).ToString() + ")))\r\n" +
    "            select 1\r\n" +
    "            else\r\n" +
    "             select 0\r\n" +
    "            drop table #templeavestable";
            if (new GetDataBaseResultHelper().GetResultFromDB(query).Equals("1"))
            {
                _msgh.MessageBox(MessageType.Error, "Payslip already generated for the transaction \n Transaction can not Delete or Cancel.");
                return false;
            }
            return true;
        }
        #endregion


        #region Edit / New
        /// <summary>
        /// The base edit loads the transaction first; pending ids are filled only when an edit id
        /// was set.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList,
                    _configData._editTransDetails._EditTransId);
        }
        #endregion
    }
}
