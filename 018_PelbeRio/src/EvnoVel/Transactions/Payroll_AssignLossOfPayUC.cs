/*
 * Payroll transaction screen that assigns loss of pay, with save, print, update, delete, cancel
 * and edit operations. Save and update must first pass a validation chain that ends with a
 * database check that no payslip exists for any body employee in the header's year and month.
 * Delete and cancel resolve the transaction id from the voucher number, then run a similar payslip
 * check against the stored transaction. A combined screen functionality list, built once in the
 * constructor, is passed to the validators, the query builders and the update, delete, cancel and
 * edit helpers. Save and update treat an empty result string from the database helper as success.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using FI_MessageLib.Default;
using System.Windows.Controls.Primitives;
using System.Collections.ObjectModel;
using System.Windows.Documents;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.OtherWindows;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using FI_TransDesigner.CustomControls;
using GarbeVik;
using BelveLin.Helpers;
using System.Windows.Input;
using FI_SessionLib.Constants;

namespace EvnoVel.Transactions
{
    public class Payroll_AssignLossOfPayUC : PayrollMasterTransaction
    {
        /// <summary>
        /// Combined functionality list: the design class entries come first, followed by any
        /// entries already present on the configuration.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public Payroll_AssignLossOfPayUC(LandevelMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            // Relies on _configData having been set up by the base constructor before this line
            // runs.
            this.screenFunctionalityList = new Payroll_AssignLossOfPayDesign(this).Functionality(this._configData);
            if(this._configData.screenFunctionalityList != null)
            {
                this.screenFunctionalityList.AddRange(this._configData.screenFunctionalityList);
            }

            // Sets Tab navigation on the tab control to None, so Tab presses do not move focus
            // within it.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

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
        /// The conditions short-circuit in this order: base checks, financial accounts, inventory
        /// postings, pending set-off postings, then the payslip check. The per-row database queries
        /// therefore run only when all earlier checks pass.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && this._valHel.FinancialAccountsValidation(this._configData, this.screenFunctionalityList) && this._valHel.InventoryPostingsValidation(this._configData, this.screenFunctionalityList) && this._valHel.PendingSetoffPostingsValidation(this._configData, this.screenFunctionalityList) && ValidatePayslipGeneratedSelectedYearMonth())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs one query per body row. The first row whose employee already has a payslip voucher
        /// for the header year and month shows a message with its one-based row number (the first
        /// row reports 1) and returns false. Returns true only when rows exist and none of them
        /// hits; a null or empty body returns false.
        /// </summary>
        private bool ValidatePayslipGeneratedSelectedYearMonth()
        {
            bool flag = false;
            BFD bfd = this._dexph.GetBFD(FTabs.Body.ToString(), this._configData);

            ObservableCollection<FTransDynamicData> rdata = this._dexph.GetBodyDataSource(bfd);
            if (rdata != null && rdata.Count > 0)
            {
                for (int i = 0; i < rdata.Count; i++)
                {
                    int index = i + 1;

                    // The year, month and employee ids and the payslip menu item id are
                    // concatenated into the SQL text. The batch selects 1 or 0, and the result is
                    // compared as the string "1".
                    string query = "If Exists(select EmployeeId From dbo.FI_Trans_PayrollPayslipBodyData a " +
                    "join dbo.FI_Trans_Payroll_Header b on a.TransId = b.TransId " +
                    "join dbo.Voucher c on a.TransId = c.TransId " +
                    "where b.YearId = " + this._configData._headerData.GetCMDTValue(PRTansCols.YearId.ToString()).Id.ToString() + " and b.MonthId =  " + this._configData._headerData.GetCMDTValue(PRTansCols.MonthId.ToString()).Id.ToString() + " and a.EmployeeId =  " + rdata[i].GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id.ToString() + " and c.MenuItemId in (select MenuItemId From dbo.GetMenuItemIds(" + Convert.ToInt32(CalroVio.Enums.MenuItemId.Payslip).ToString() + "))" + ")" +
                    "select 1 " +
                    "else " +
                    "select 0";

                    if (new GetDataBaseResultHelper().GetResultFromDB(query).Equals("1"))
                    {
                        this._msgh.MessageBox(MessageType.Information, " Row No : " + index.ToString() + " \n Payslip already generated for the select employee \n Transaction can not Save or Update.");
                        return false;
                    }

                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Always returns 1; the screen is cleared only when the save succeeds.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                base.TransClearProcess();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string query = this._viewModel.GetFTransCommonQuery(this._configData, this.FMData, this.screenFunctionalityList);
            return this.SaveMechanism(query, voucherMethod);
        }

        /// <summary>
        /// Runs the save only when CheckTransId accepts the view model's transaction id. Otherwise
        /// it returns null, which SaveProcess treats as a failure.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {
            if (this._fdh.CheckTransId(this._viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);

                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), this._viewModel._transId, this.FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// Success requires a non-null, empty result string; null or any returned text shows the
        /// generic message. A failed validation returns false without this message.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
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
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after a successful save and a passing CheckTransIdBeforePrint, and clears
        /// the screen after printing. Always returns true.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);

                    base.TransClearProcess();
                }
            }

            return true;
        }

        /// <summary>
        /// Always returns 0; the screen is refreshed only after a successful update.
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
        /// Requires, in order, an edit id above zero, a passing ValidTransaction and a passing
        /// CheckTransactionBeforeUpdate. It then asks for a reason: a reason id of zero or less, or
        /// empty comments, ends the update with false and no message.
        /// </summary>
        private bool UpdateProcess()
        {
            if (this._configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper fTransUpdateHelper = new FTransUpdateHelper();
                V2UpdateTransWindow updateTrans = fTransUpdateHelper.UpdateTransactionReasonProcess();

                if ((updateTrans.Reason > 0) && (!string.IsNullOrEmpty(updateTrans.Comments)))
                {
                    string query = new LandevelTransEditProcess().FPrepareUpdateQuery(this._configData, _configData._editTransDetails._EditTransId, this.screenFunctionalityList, this.FMData, updateTrans);
                    // An empty result from the update process means success; any other text shows
                    // the generic message.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(query, this._configData._editTransDetails._EditTransId, this.FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after the update succeeds, then refreshes the screen.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);

                base.RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// The delete process takes the header voucher number and writes the resolved transaction
        /// id into _viewModel._transId. An id of zero or less, or a failed payslip check, returns 0
        /// without deleting. The leaves ledger table is passed as the list of unique tables.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            string[] unqTables = new string[] { PRTransTables.FI_Trans_Payroll_LeavesLedger.ToString() };
            FTransDeleteHelper fTransDeleteHelper = new FTransDeleteHelper();

            var data = fTransDeleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.voucherNo.ToString()).ToString(), this.FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                if (this.ValidatePayslipGeneratedForTransactionEmployee(_viewModel._transId))
                {
                    return fTransDeleteHelper.DeleteMechanism(this, unqTables, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.voucherNo.ToString()).ToString(), this.screenFunctionalityList, data, showWindow);
                }
            }

            return 0;
        }

        /// <summary>
        /// Mirrors delete. The voucher series, voucher number, reason and details passed to the
        /// cancel mechanism come from the cancel process result.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            string[] unqTables = new string[] { PRTransTables.FI_Trans_Payroll_LeavesLedger.ToString() };
            FTransCancelHelper fTransCancelHelper = new FTransCancelHelper();

            var data = fTransCancelHelper.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.voucherNo.ToString()).ToString(), this.FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                if (this.ValidatePayslipGeneratedForTransactionEmployee(_viewModel._transId))
                {
                    return fTransCancelHelper.CancelMechanism(this, unqTables, _configData, _viewModel._transId, data.VoucherSeries, data.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.voucherNo.ToString()).ToString(), screenFunctionalityList,string.Empty, data.Reason, data.Details, showWindow);
                }
            }
            return 0;
        }

        /// <summary>
        /// Looks up the year, month and employee stored for the transaction, then tests for a
        /// payslip voucher for any of its employees in that year and month. Returns true when no
        /// payslip exists.
        /// </summary>
        private bool ValidatePayslipGeneratedForTransactionEmployee(long delTransId)
        {
            // One batch copies the transaction's year, month and employee rows into a temporary
            // table and tests payslip body rows for any matching combination under the payslip
            // menu items. It selects 1 or 0 and drops the temporary table at the end.
            string query = "select b.YearId,b.MonthId,a.EmployeeId into #templeavestable From " +
            "dbo.FI_Trans_PayrollAssignSalariesPayComponents a " +
            "join dbo.FI_Trans_Payroll_Header b on a.TransId = b.TransId " +
            "where a.TransId = " + delTransId.ToString() + "If Exists(select EmployeeId From dbo.FI_Trans_PayrollPayslipBodyData a " +
            "join dbo.FI_Trans_Payroll_Header b on a.TransId = b.TransId " +
            "join dbo.Voucher c on a.TransId = c.TransId " +
            "where exists (select 1 From #templeavestable t where t.YearId = b.YearId " +
            "and t.MonthId = b.MonthId " +
            "and t.EmployeeId = a.EmployeeId) " +
            "and c.MenuItemId in (select MenuItemId From dbo.GetMenuItemIds(" + Convert.ToInt32(CalroVio.Enums.MenuItemId.Payslip).ToString() + ")))" +
            "select 1 " +
            "else " +
            " select 0 " +
            "drop table #templeavestable";

            if (new GetDataBaseResultHelper().GetResultFromDB(query).Equals("1"))
            {
                this._msgh.MessageBox(MessageType.Information, "Payslip already generated for the transaction \n Transaction can not Delete or Cancel.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// After the base class loads the transaction for editing, a positive edit id triggers
        /// refilling of pending ids in the header and body, using the combined functionality list.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            if (_configData._editTransDetails._EditTransId > 0)
            {
                this._fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
