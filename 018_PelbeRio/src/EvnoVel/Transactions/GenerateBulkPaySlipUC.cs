/*
 * A payroll screen that generates payslips in bulk, following the same save, validate and update
 * flow as the other payroll transactions. Save and update add leaves-ledger statements to the same
 * database batch, built from each employee row's nested leave details. Printing, reprinting,
 * viewing and editing run a per-row calculation of actual amounts over the body rows loaded from
 * the database before they are shown or printed. Cancel and delete hand the screen functionality
 * list to the base class processes.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace EvnoVel.Transactions
{
    public class GenerateBulkPaySlipUC : PayrollMasterTransaction
    {
        /// <summary>
        /// Design entries followed by any configuration entries, shared by validation, the save and
        /// update queries, cancel and delete.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public GenerateBulkPaySlipUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            screenFunctionalityList = new GenerateBulkPaySlipDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // Mode None keeps the Tab key from moving focus through the tab control's items.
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
            // The checks stop at the first failure; unlike the ad hoc screen, there is no payslip
            // lookup here.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                TransClearProcess();
            // Returns 1 regardless of the outcome; the screen is cleared only after a successful
            // save.
            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }

        /// <summary>
        /// Returns null when the id check fails; otherwise the common query and the leaves-ledger
        /// statements go to the database as one batch.
        /// </summary>
        string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);
                sb.AppendLine(PrepareLeavesLedgerQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        /// <summary>
        /// Starts with a delete of the transaction's existing ledger rows, so saving or updating
        /// rewrites them instead of adding duplicates. Only body rows whose LeaveDetails value is
        /// an FTransFeaturesData contribute; the nested body rows of each one go through
        /// GetRowData. When no row has leave details, the result is just the delete.
        /// </summary>
        string PrepareLeavesLedgerQuery(long transId)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(" Delete from dbo.FI_Trans_Payroll_LeavesLedger where transid = " + transId.ToString());
            BFD empsBfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            List<FTransDynamicData> mainList = _dexph.GetBodyDataSource(empsBfd).ToList();
            if (mainList != null && mainList.Count > 0)
            {
                for (int mRow = 0; mRow < mainList.Count; mRow++)
                {
                    if (mainList[mRow].GetTValue(PRTansCols.LeaveDetails.ToString()) != null)
                    {
                        if (mainList[mRow].GetTValue(PRTansCols.LeaveDetails.ToString()) is FTransFeaturesData)
                        {
                            FTransFeaturesData leaveTrans = (FTransFeaturesData)mainList[mRow].GetTValue(PRTansCols.LeaveDetails.ToString());
                            BFD leaveBfd = _fdh.GetBFD(FTabs.Body.ToString(), leaveTrans);
                            List<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(leaveBfd).ToList();
                            if (bodyList != null && bodyList.Count > 0)
                            {
                                for (int bRow = 0; bRow < bodyList.Count; bRow++)
                                {
                                    // When the row number Rno is 0, the HRRNo column is used
                                    // instead; both branches then call GetRowData the same way.
                                    int leaveRNo = bodyList[bRow].GetIntTValue(FCols.Rno.ToString());
                                    if (leaveRNo == 0)
                                    {
                                        leaveRNo = bodyList[bRow].GetIntTValue("HRRNo");
                                        sb.AppendLine(GetRowData(transId, leaveRNo, bodyList[bRow], mainList[mRow]));
                                    }
                                    else
                                    {
                                        sb.AppendLine(GetRowData(transId, leaveRNo, bodyList[bRow], mainList[mRow]));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Net is MonthlyLeaves minus LeavesTaken. Example for a positive net: monthly 2 and taken
        /// 0.5 give net 1.5, producing an entry with 1.5 in the seventh argument and month and year
        /// 0, plus one with the header month and year and 0.5 in the last argument. Example for a
        /// negative net: monthly 1, taken 3 and opening 1.5 produce an opening entry of 1.5 and a
        /// monthly entry of 1. A net of 0 produces no statement.
        /// </summary>
        string GetRowData(long transId, int rno, FTransDynamicData rowData, FTransDynamicData mainRow)
        {
            StringBuilder sb = new StringBuilder();
            decimal totalNetleaves = rowData.GetDecimalTValue(PRTansCols.MonthlyLeaves.ToString()) - rowData.GetDecimalTValue(PRTansCols.LeavesTaken.ToString());
            if (totalNetleaves > 0)
            {
                long empId = mainRow.GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id;
                long leaveTypeId = rowData.GetCMDTValue(LAEnum.LeaveTypeId.ToString()).Id;
                // Month and year are passed as 0 for this entry.
                sb.AppendLine(new PayrollDataHelper().PrepareLeavesLedgerQuery(transId, rno, empId, leaveTypeId, 0, 0, totalNetleaves, 0));

                decimal leavesTakenValue = rowData.GetDecimalTValue(PRTansCols.LeavesTaken.ToString());
                // A second entry, stamped with the header's month and year, carries the leaves
                // taken.
                if (leavesTakenValue > 0)
                {
                    long monthId = _configData._headerData.GetCMDTValue(LAEnum.MonthId.ToString()).Id;
                    long yearId = _configData._headerData.GetCMDTValue(LAEnum.YearId.ToString()).Id;
                    sb.AppendLine(new PayrollDataHelper().PrepareLeavesLedgerQuery(transId, rno, empId, leaveTypeId, monthId, yearId, 0, leavesTakenValue));
                }
            }
            else if (totalNetleaves < 0)
            {
                if (rowData.GetDecimalTValue(PRTansCols.LeavesTaken.ToString()) > 0)
                {
                    // This entry is written only when leaves were taken and opening leaves are
                    // positive.
                    if (rowData.GetDecimalTValue(PRTansCols.OpeningLeaves.ToString()) > 0)
                    {
                        long empId = mainRow.GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id;
                        long leaveTypeId = rowData.GetCMDTValue(LAEnum.LeaveTypeId.ToString()).Id;
                        decimal openingLeaves = 0;
                        // Takes the smaller of the excess (taken minus monthly) and the opening
                        // leaves; with excess 2 and opening 1.5, the value is 1.5.
                        if (rowData.GetDecimalTValue(PRTansCols.LeavesTaken.ToString()) - rowData.GetDecimalTValue(PRTansCols.MonthlyLeaves.ToString()) <= rowData.GetDecimalTValue(PRTansCols.OpeningLeaves.ToString()))
                        {
                            openingLeaves = rowData.GetDecimalTValue(PRTansCols.LeavesTaken.ToString()) - rowData.GetDecimalTValue(PRTansCols.MonthlyLeaves.ToString());
                        }
                        else
                        {
                            openingLeaves = rowData.GetDecimalTValue(PRTansCols.OpeningLeaves.ToString());
                        }
                        sb.AppendLine(new PayrollDataHelper().PrepareLeavesLedgerQuery(transId, rno, empId, leaveTypeId, 0, 0, 0, openingLeaves));
                    }
                }

                if (rowData.GetDecimalTValue(PRTansCols.LeavesTaken.ToString()) > 0)
                {

                    // With leaves taken above the monthly allowance, the full monthly amount is
                    // written against the header's month and year.
                    if (rowData.GetDecimalTValue(PRTansCols.MonthlyLeaves.ToString()) > 0)
                    {
                        long empId = mainRow.GetCMDTValue(PRTansCols.EmployeeId.ToString()).Id;
                        long leaveTypeId = rowData.GetCMDTValue(LAEnum.LeaveTypeId.ToString()).Id;
                        decimal monthlyLeaveValue = rowData.GetDecimalTValue(PRTansCols.MonthlyLeaves.ToString());

                        long monthId = _configData._headerData.GetCMDTValue(LAEnum.MonthId.ToString()).Id;
                        long yearId = _configData._headerData.GetCMDTValue(LAEnum.YearId.ToString()).Id;
                        sb.AppendLine(new PayrollDataHelper().PrepareLeavesLedgerQuery(transId, rno, empId, leaveTypeId, monthId, yearId, 0, monthlyLeaveValue));
                    }
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Only an empty, non-null result counts as success; null or returned text shows the
        /// generic error.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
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
            // Uses the bulk payslip print process in mode 1 after a successful save; always
            // returns true.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcessForBulkPaySlip(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }
        /// <summary>
        /// An already viewed transaction (ViewTransId above zero) is recalculated and printed in
        /// mode 2 without clearing. Otherwise the reprint selection must return a positive value
        /// before the recalculation, print and clear run.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                CalculateActualValues();
                new LandevelTransPrintProcess().PrintTransactionProcessForBulkPaySlip(FMData, _configData, 2);
            }
            else
            {
                if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
                {
                    CalculateActualValues();
                    new LandevelTransPrintProcess().PrintTransactionProcessForBulkPaySlip(FMData, _configData, 2);
                    TransClearProcess();
                }
            }
            return true;
        }
        /// <summary>
        /// Passes every body row, with the configuration, to the payroll helper's actual-amount
        /// calculation.
        /// </summary>
        private void CalculateActualValues()
        {
            BFD detailsBfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            List<FTransDynamicData> mainList = _dexph.GetBodyDataSource(detailsBfd).ToList();
            if (mainList != null && mainList.Count > 0)
            {
                for (int mRow = 0; mRow < mainList.Count; mRow++)
                {
                    _pdh.CalculateActualAmountandComponentsAmount(mainList[mRow], _configData);
                }
            }
        }
        public override void ViewTransaction(bool showWindow)
        {
            // The view process is disposed when the block ends; the recalculation runs only when a
            // transaction was loaded.
            using (FI_TransDesigner.Helpers.LandevelTransViewProcess viewTrans = new FI_TransDesigner.Helpers.LandevelTransViewProcess(this))
            {
                long transId = viewTrans.ViewTransactionProcess(FMData, _configData, this, showWindow);
                if (transId > 0)
                {
                    CalculateActualValues();
                }
            }
        }
        #endregion

        #region Update

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Same gate as the ad hoc screen, but the leaves-ledger statements for the edited id are
        /// appended to the update query, so the ledger is rebuilt in the same batch.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper fTransUpdate = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 &&
                ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow updateTransWindow = fTransUpdate.UpdateTransactionReasonProcess();
                if (updateTransWindow.Reason > 0 && !string.IsNullOrEmpty(updateTransWindow.Comments))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData
                        , _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateTransWindow));
                    sb.AppendLine(PrepareLeavesLedgerQuery(_configData._editTransDetails._EditTransId));
                    // A null or empty result from the update helper means success.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(),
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
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                // This path uses the general PrintTransactionProcess rather than the bulk payslip
                // variant used by save-and-print.
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        #endregion Update

        #region Cancel, Delete
        /// <summary>
        /// Delegates to the base cancel process and always returns 0.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// Delegates to the base delete process and always returns 0.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion


        #region Edit / New
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // The actual amounts are recalculated before pending ids are filled, and only when an
            // edit id was set.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                CalculateActualValues();
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList,
                    _configData._editTransDetails._EditTransId);
            }
        }
        #endregion

        #region Print Design
        /// <summary>
        /// Opens the bulk payslip print template designer for this screen.
        /// </summary>
        public override void PrintDesignTransaction()
        {
            new LandevelTransPrintProcess().PrintDesignProcessForBulkPaySlip(this, FMData, LandevelPrintMode.PrintTemplate, _configData);
        }
        #endregion
    }
}
