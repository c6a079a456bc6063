/*
 * Drives the screen that closes a society deposit account. When a deposit is picked, it loads that
 * deposit's details, balance and interest history into the shared header data and runs the
 * interest and balance calculations. It checks the closing before any save, print or update, and
 * warns when the deposit is held under a loan. Save, print, update and delete go through shared
 * helpers and pass along the same screen functionality list. Edit and view reload the closed
 * deposit back into the account combo so the figures can be rebuilt from the stored transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using PririTix.Helpers;
using System.Windows.Media.TextFormatting;
using System.Text;
using System.Windows;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using FI_SessionLib.Constants;
using CalroVio;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;

namespace PririTix.Transactions
{
    public class Soc_AccountClosingUC : Soc_DepositsMasterTransactionUC
    {

        /// <summary>
        /// Built once in the constructor and passed to validation, save, update, delete and
        /// pending-fill calls, so each of them works on the same functionality rules.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        /// <summary>
        /// The design control supplies the base functionality list, and any entries already in the
        /// config data are added after it. Tab navigation inside the tab control is set to None, so
        /// the Tab key does not move focus through its children.
        /// </summary>
        public Soc_AccountClosingUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            screenFunctionalityList = new Soc_AccountClosingDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);

        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Gives a column-specific context menu for the deposit account, deposit number and
        /// membership header labels. Any other column, or a null column, gets no menu.
        /// </summary>
        public override ContextMenu HeaderLabelContextMenu(TransColumnPropertiesData colData)
        {
            if (colData != null)
                switch (colData.ColumnName)
                {
                    case nameof(SocERPCols.DepositAccId):
                        return _ctxtH.DepositAccContextMenu(colData, _configData._headerData);
                    case nameof(SocERPCols.DepositNo):
                        return _ctxtH.DepositLedgerContextMenu(colData, _configData._headerData);
                    case nameof(SocERPCols.MemberShipNo):
                        return _ctxtH.MemberColumnContextMenu(colData, _configData._headerData);
                }
            return null;
        }

        /// <summary>
        /// The checks short-circuit in order, so later ones run only when earlier ones pass. The
        /// loan warning comes last, which means the user is asked to confirm only after every other
        /// rule holds.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
            {
                if (_valHel.PendingBalanceQtyValidation(FMData, _configData, (int)Enums.MenuItemId.AccountClosingLReceipts, SocERPCols.Amount.ToString()) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    if (_valHel.BAValuesValidation(_configData) && _valHel.AmountAdjustValidation(_configData) && ValidateLastIntCalcDate() && LienWarningMessage())
                        return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Runs a query that returns 1 when an active lien row (Status 1) exists for this deposit
        /// and its loan header is missing or not closed. If the user option forbids closing, the
        /// save is blocked outright. Otherwise the user is asked Yes/No, and only Yes lets the save
        /// go on.
        /// </summary>
        private bool LienWarningMessage()
        {
            var depositNo = _configData._headerData.GetCMDTValue(SocERPCols.DepositNo.ToString()).Id;
            string query = "if exists(select a.TransId\r\nfrom dbo.FI_Trans_Soc_LeanDetails a\r\nleft join dbo.FI_Trans_Soc_LRHeader b \r\n    on a.TransId = b.LoanNo\r\nwhere a.Status = 1\r\n  and (\r\n        b.LoanNo is null       \r\n        or b.AccountClose = 0   \r\n      ) and a.DepositNo in(" + depositNo + "))\r\nselect 1\r\nelse \r\nselect 0";
            string isLoanExists = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query);

            if (!string.IsNullOrEmpty(isLoanExists) && isLoanExists.Equals("1"))
            {
                if (LoginUserOptions.DoNotAllowDepositClosingIfDepositUnderLoan)
                {
                    _msgh.MessageBox(Enums.MessageType.Warning, "This Deposit Account is under Loan. you cannot close the account.");
                    return false;
                }
                else
                {
                    if (!_msgh.MessageBox(Enums.MessageType.Warning, "This Deposit Account is under Loan.\nAre you sure want to save the Transaction?", "Yes", "No"))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Both comparisons use &gt;=, so equal dates pass. The closing date is checked against the
        /// deposit date first; the interest-calculated date is checked against the last interest
        /// date only when that first check passes.
        /// </summary>
        private bool ValidateLastIntCalcDate()
        {

            if (_configData._headerData.GetDateTimeTValue(SocERPCols.Date.ToString()) >= _configData._headerData.GetDateTimeTValue(SocERPCols.DepositDate.ToString()))
            {
                if (_configData._headerData.GetDateTimeTValue(SocERPCols.LICD.ToString()) >= _configData._headerData.GetDateTimeTValue(SocERPCols.LastIntCalDate.ToString()))
                    return true;
                else
                {
                    _msgh.MessageBox(Enums.MessageType.Info, "Int Calculated Date should be greater than last interest calculated date.");
                    return false;
                }
            }
            else
            {
                _msgh.MessageBox(Enums.MessageType.Info, "Date should be greater than last Deposit date.");
                return false;
            }
        }

        /// <summary>
        /// Always returns 1, whether or not the save succeeded. The form is cleared only after a
        /// successful save.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                TransClearProcess();
            return 1;
        }

        /// <summary>
        /// Returns null when CheckTransId rejects the current id. Otherwise it returns the save
        /// helper's result, and SaveProcess treats an empty string from that helper as success.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string transQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder query = new StringBuilder();
                query.AppendLine(transQuery);
                return new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(query.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// The header field data is gathered before the save query is built, so the query sees
        /// current values. A null result (id rejected) and a non-empty result (save error) both
        /// fall through to the error message and return false.
        /// </summary>
        bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                _fdh.GetBFD(Enums.FTabs.HeaderOne.ToString(), _configData);

                string result = string.Empty;
                result = SavingTransaction(voucherMethod);
                if (result != null && string.IsNullOrEmpty(result))
                {

                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    // Resetting the deposit number to 0 lets AccountNoComboList reload the deposit
                    // list the next time the combo loads, because it only loads when no deposit is
                    // selected.
                    _configData._headerData.AssignKeyValue(SocERPCols.DepositNo.ToString(), 0);
                    return true;
                }
                _msgh.MessageBox(Enums.MessageType.Error, "Please check the entered values.");

            }
            return false;
        }


        /// <summary>
        /// Printing happens only after a successful save and a passing check of the saved id,
        /// series and voucher number. The method returns true either way.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
                RefreshTransaction();
            return 0;
        }

        /// <summary>
        /// Needs an edit id greater than 0, a valid transaction and a passing pre-update check. The
        /// user must then give a reason above 0 and non-empty comments, or nothing is updated and
        /// false is returned. An empty result from the update helper means success.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper _utH = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow updateWindow = _utH.UpdateTransactionReasonProcess();
                if (updateWindow.Reason > 0 && !string.IsNullOrEmpty(updateWindow.Comments))
                {
                    StringBuilder query = new StringBuilder();
                    var transQuery = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateWindow);
                    query.AppendLine(transQuery);
                    var result = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);

                        return true;
                    }
                    else
                        _msgh.MessageBox(Enums.MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after a successful update, then refreshes the screen, as UpdateTransaction
        /// does.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);

            return 0;
        }

        /// <summary>
        /// The base call loads the transaction first. The pending ids for header and body are then
        /// filled from that loaded edit id.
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
        /// Rebuilds the deposit details and final balance from the edit id before the base bill
        /// calculation runs.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            AfterEditProcess(_configData._editTransDetails._EditTransId);
            base.BillValueCalculation(bfd, typeOfInterface);
        }

        /// <summary>
        /// Uses the deposit already in the header when its Id is above 0. Otherwise it reads the
        /// deposit id (CopyVNoId) and its series name from the interest-calculation row of the
        /// given transaction. Only the first row is used, and nothing happens when no row comes
        /// back.
        /// </summary>
        void AfterEditProcess(long editTransId)
        {
            var accountNo = _configData._headerData.GetCMDTValue(SocERPCols.DepositNo.ToString());
            if (accountNo.Id > 0)
            {
                AddAccountNoToComboIfNotExistsInCombo(accountNo);
                GetDepositAccDetails(accountNo.Id);
                _socCalHelper.CaluculateFinalBalance(_configData._headerData);
            }
            else
            {
                string query = "select CopyVNoId as Id, dbo.VoucherSeriesNo(CopyVNoId) as Name from dbo.FI_Trans_Soc_DepositIntCalculations where TransId = " + editTransId;
                DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    CommonMstData cmd = new CommonMstData();
                    cmd.Id = Convert.ToInt64(dt.Rows[0]["Id"]);
                    cmd.Name = dt.Rows[0]["Name"].ToString();
                    AddAccountNoToComboIfNotExistsInCombo(cmd);
                    GetDepositAccDetails(cmd.Id);
                    _socCalHelper.CaluculateFinalBalance(_configData._headerData);
                }
            }
        }

        /// <summary>
        /// View uses the view id, not the edit id, to reload the deposit details after the base
        /// view has loaded.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            base.ViewTransaction(showWindow);
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                AfterEditProcess(_configData._editTransDetails._ViewTransId);
            }
        }

        /// <summary>
        /// Acts only when the deposit number control is a ComboBox whose ItemsSource is a non-empty
        /// List of CommonMstData. A missing deposit is appended to the list. An existing one gets
        /// its name refreshed, from the database when the given name is empty. Either way the
        /// header is set to the object held in the list, so the combo and the header share one
        /// instance.
        /// </summary>
        void AddAccountNoToComboIfNotExistsInCombo(CommonMstData accountNocmd)
        {
            object accountNoControl = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), SocERPCols.DepositNo.ToString());
            if (accountNoControl != null)
            {
                if (accountNoControl is ComboBox)
                {
                    ComboBox cmb = accountNoControl as ComboBox;

                    List<CommonMstData> cmdList = cmb.ItemsSource as List<CommonMstData>;
                    if (cmdList != null && cmdList.Count > 0)
                    {
                        CommonMstData filterCmdData = cmdList.Where(x => x.Id.Equals(accountNocmd.Id)).FirstOrDefault();
                        if (filterCmdData == null)
                        {
                            cmdList.Add(accountNocmd);
                            _configData._headerData.AssignKeyValue(SocERPCols.DepositNo.ToString(), accountNocmd);
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(accountNocmd.Name))
                            {
                                string query = "select dbo.VoucherSeriesNo(" + accountNocmd.Id + ")";
                                string name = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query);

                                if (!string.IsNullOrEmpty(name))
                                {
                                    filterCmdData.Name = name;
                                    cmb.Text = name;

                                }
                            }
                            else
                            {
                                filterCmdData.Name = accountNocmd.Name;
                                cmb.Text = accountNocmd.Name;
                            }
                            _configData._headerData.AssignKeyValue(SocERPCols.DepositNo.ToString(), filterCmdData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Row checks and new-row creation are left to the shared data helper.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }

        /// <summary>
        /// Only header columns (address starting with "H") trigger recalculation. Changing the date
        /// or deposit reloads everything. The preclosing fields redo the preclosing interest, net
        /// interest and final balance. LICD, interest type and round-off redo both interest
        /// amounts, then net and final. NetInterest redoes only the final balance. The base handler
        /// always runs afterwards.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    var fillColumnsBasedAccInfo = _configData._headerData.GetCMDTValue(Enums.FCols.WindowMode.ToString());
                    switch (columnData.ColumnName)
                    {
                        case nameof(SocERPCols.Date):
                        case nameof(SocERPCols.DepositNo):
                            GetDepositDetails();
                            break;
                        case nameof(SocERPCols.PreclosingIntRate):
                        case nameof(SocERPCols.PreclosingIntAmount):
                            {
                                var depositNo = _configData._headerData.GetCMDTValue(SocERPCols.DepositNo.ToString()).Id;
                                // Paid interest is refreshed before the preclosing amount is
                                // computed, so that calculation sees the current total.
                                FetchPaidInterest(depositNo);
                                _socCalHelper.CalulatePreclosingInterestAmountInAC(_configData._headerData, SocERPCols.PreClosingSubWinSource.ToString(), fillColumnsBasedAccInfo);
                                _socCalHelper.CalculateNetInterestInAC(_configData._headerData);
                                _socCalHelper.CaluculateFinalBalance(_configData._headerData);
                                break;
                            }
                        case nameof(SocERPCols.LICD):
                        case nameof(SocERPCols.IntrestTypeId):
                        case nameof(SocERPCols.RoundoffTypeId):
                            _socCalHelper.CalulateInterestAmountInAC(_configData._headerData, SocERPCols.SubWinSource.ToString(), fillColumnsBasedAccInfo);
                            _socCalHelper.CalulatePreclosingInterestAmountInAC(_configData._headerData, SocERPCols.PreClosingSubWinSource.ToString(), fillColumnsBasedAccInfo);
                            _socCalHelper.CalculateNetInterestInAC(_configData._headerData);
                            _socCalHelper.CaluculateFinalBalance(_configData._headerData);
                            break;
                        case nameof(SocERPCols.NetInterest):
                            _socCalHelper.CaluculateFinalBalance(_configData._headerData);
                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }



        /// <summary>
        /// Fills the deposit list only when the header DepositNo combo loads. Every other combo
        /// goes straight to the base handler.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == SocERPCols.DepositNo.ToString())
                    {

                        AccountNoComboList(sender);
                    }

                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }


        /// <summary>
        /// Takes the latest voucher date of the deposit's own header record. The closing date must
        /// be on or after it, and only the date parts are compared. When no date comes back, the
        /// deposit date from the header is used as the lower bound instead. Example: if the last
        /// date is the 10th, a closing dated the 9th shows the message and returns false.
        /// </summary>
        bool CheckLoanDateByLoanNo(long depositNo)
        {
            string query = "select MAX(b.Date) from dbo.FI_Trans_Soc_DepositHeader a\r\njoin dbo.FHeader b on a.TransId = b.TransId\r\nwhere a.TransId = " + depositNo;

            string Date = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(Date))
            {

                DateTime dt = DateTime.Now;
                DateTime.TryParse(Date, out dt);

                var currentDate = _configData._headerData.GetDateTimeTValue(SocERPCols.Date.ToString());
                if (currentDate.Date >= dt.Date)
                    return true;
                else
                    _msgh.MessageBox(Enums.MessageType.Info, "Last enter date is " + dt.ToString("dd-MM-yyyy") + "\n Current date should not be less than last receipt enter date.");
                return false;
            }
            else
            {
                var winMode = _configData._headerData.GetDateTimeTValue(SocERPCols.DepositDate.ToString());
                var currentDate = _configData._headerData.GetDateTimeTValue(SocERPCols.Date.ToString());
                if (currentDate.Date >= winMode.Date)
                    return true;
                else
                    _msgh.MessageBox(Enums.MessageType.Info, "Last enter date is " + winMode.ToString("dd-MM-yyyy") + "\n Current date should not be less than Deposit date.");
            }
            return false;
        }

        /// <summary>
        /// The query gives 0 when the deposit's active vouchers (Status 0) have credits above
        /// debits, and 1 otherwise. A result of 1 shows "No Balance" and returns false.
        /// </summary>
        bool ChekcBalanceForLoan(long loanNo)
        {
            string query = "if Exists(select a.DepositNo from dbo.FI_Trans_Soc_DepositOutStandings a\r\njoin dbo.Voucher v on a.TransId = v.TransId\r\nwhere DepositNo = " + loanNo + " and v.Status = 0\r\ngroup by a.DepositNo\r\nHaving Sum(PCr) - SUM(PDr) > 0)\r\nselect 0\r\nelse\r\nselect 1";
            string Result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(Result) && Result.Equals("1"))
            {
                _msgh.MessageBox(Enums.MessageType.Info, "No Balance for the selected account");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each column alias in the query is written to the header under the same name, so the
        /// aliases must match the header column names. Only the first row is read. The member photo
        /// is loaded only when a membership id above 0 was set.
        /// </summary>
        void GetDepositAccDetails(long accountNo)
        {
            string query = "select h.CopyVNoId as DepositAccId,\r\nh.TaxClassId as MemberShipNo,\r\ndbo.MstCode(h.TaxClassId) as MemberName,\r\nb.DepositTypeId as DepositTypeId,\r\nb.InterestAccId as InterestAccId,\r\nb.InterestMethodId as InterestMethodId,\r\nb.AfterMaturity as AfterMaturity,\r\na.Amount as Amount,\r\na.InterestRate as InterestRate,  \r\na.MonthlyInstallments as MonthlyInstallments,\r\nh.Date as DepositDate,\r\na.MaturityDate as MaturityDate,\r\na.IntrestTypeId as IntrestTypeId\r\nfrom dbo.FI_Trans_Soc_DepositHeader a\r\njoin dbo.FHeader h on a.TransId = h.TransId\r\njoin dbo.Soc_DepositConfiguration b on h.CopyVNoId = b.DepositAccId \r\nWhere a.TransId = " + accountNo;
            DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    string columnName = dt.Columns[i].ColumnName;
                    _configData._headerData.AssignKeyValue(columnName, dt.Rows[0][columnName]);
                }
                var memberNo = _configData._headerData.GetCMDTValue(SocERPCols.MemberShipNo.ToString()).Id;
                if (memberNo > 0)
                {
                    new SocERPCalculationHelper().GetMemberPhotoByMemberName(memberNo, _configData);
                }
            }

        }

        /// <summary>
        /// Runs only for a deposit id above 0. It first checks for outstanding pendings of two
        /// types, passed as a comma-joined string such as "3,7", and then checks the date. If
        /// either check fails, the header is cleared.
        /// </summary>
        void GetDepositDetails()
        {
            var depositNo = _configData._headerData.GetCMDTValue(SocERPCols.DepositNo.ToString()).Id;
            if (depositNo > 0)
            {
                var isDirectPrinting = _configData._headerData.GetCMDTValue(Enums.FCols.WindowMode.ToString());
                if (_qh.CheckLoanReciptsPendingsExists(depositNo, System.Convert.ToInt32(Enums.PendingType.DepositLoan).ToString() + "," + System.Convert.ToInt32(Enums.PendingType.NewDepositPendings).ToString(), _configData))
                {
                    if (CheckLoanDateByLoanNo(depositNo))
                    {
                        GetDepositAccDetails(depositNo);
                        // Takes the latest interest-calculated date from this deposit's
                        // calculation rows. If the deposit has no calculation rows, it uses the
                        // deposit header's own date instead. It also returns the balance as the
                        // sum of PCr minus the sum of PDr from the outstandings, and the temp
                        // tables are dropped at the end.
                        string query = "\r\ndeclare @depositNo bigint set @depositNo=" + depositNo + "\r\nSELECT t1.DepositNo as TransId, t1.IntCalulatedDate  as IntCalulatedDate\r\ninto #DepositDetails\r\nFROM dbo.FI_Trans_Soc_DepositIntCalculations t1 \r\nWhere t1.DepositNo = @depositNo\r\nUnion all\r\nSELECT t1.TransId as  TransId, t1.IntCalulatedDate  as IntCalulatedDate\r\nFROM dbo.FI_Trans_Soc_DepositHeader t1 \r\nWhere TransId not in(Select DepositNo from dbo.FI_Trans_Soc_DepositIntCalculations)\r\nand TransId = @depositNo\r\n\r\nSELECT t1.TransId as TransId, MAX(t1.IntCalulatedDate) as IntCalulatedDate\r\ninto #ictemp\r\nFROM #DepositDetails t1\r\ngroup by t1.TransId\r\n\r\nselect c.IntCalulatedDate as LastIntCalDate ,\r\n(select SUM(PCr)-SUM(PDr) from dbo.FI_Trans_Soc_DepositOutStandings d Where d.DepositNo = a.TransId) as BalanceAmount\r\nfrom dbo.FI_Trans_Soc_DepositHeader a\r\njoin #ictemp c On a.TransId = c.TransId\r\nWhere a.TransId =  @depositNo\r\ndrop table #DepositDetails,#ictemp";
                        var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            _configData._headerData.AssignKeyValue(SocERPCols.BalanceAmount.ToString(), dt.Rows[0]["BalanceAmount"]);
                            _configData._headerData.AssignKeyValue(SocERPCols.LastIntCalDate.ToString(), dt.Rows[0]["LastIntCalDate"]);
                            // The last calculated date is copied into both LastIntCalDate and
                            // IntCalulatedDate.
                            _configData._headerData.AssignKeyValue(SocERPCols.IntCalulatedDate.ToString(), dt.Rows[0]["LastIntCalDate"]);
                            // Paid interest and LICD are set first. The calculations then run in
                            // order: interest, preclosing interest, net interest, and final
                            // balance last.
                            FetchPaidInterest(depositNo);
                            _socCalHelper.AssignLICD(_configData._headerData);
                            _socCalHelper.CalulateInterestAmountInAC(_configData._headerData, SocERPCols.SubWinSource.ToString(), isDirectPrinting);
                            _socCalHelper.CalulatePreclosingInterestAmountInAC(_configData._headerData, SocERPCols.PreClosingSubWinSource.ToString(), isDirectPrinting);
                            _socCalHelper.CalculateNetInterestInAC(_configData._headerData);
                            _socCalHelper.CaluculateFinalBalance(_configData._headerData);
                            var memberNo = _configData._headerData.GetCMDTValue(SocERPCols.MemberShipNo.ToString()).Id;
                            if (memberNo > 0)
                            {
                                new SocERPCalculationHelper().GetMemberPhotoByMemberName(memberNo, _configData);
                            }

                        }
                    }
                    else
                    {
                        HeaderClearProcessByTabName();
                    }
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.Info, "Please clear the pendings for the account.");
                    HeaderClearProcessByTabName();
                }
            }
        }

        /// <summary>
        /// Clears the H0 header tab, then sets the balance, interest and total amounts to decimal
        /// zero.
        /// </summary>
        void HeaderClearProcessByTabName()
        {
            _fdh.HeaderClearProcessByAddress(_configData, Enums.FTabs.H0.ToString());
            _configData._headerData.AssignKeyValue(SocERPCols.BalanceAmount.ToString(), 0m);
            _configData._headerData.AssignKeyValue(SocERPCols.InterestAmount1.ToString(), 0m);
            _configData._headerData.AssignKeyValue(SocERPCols.TotalAmount.ToString(), 0m);
        }

        /// <summary>
        /// Adds up NetInterest over this deposit's calculation vouchers with Status 0. The sum is
        /// stored as the string the query returns, and the header is left as it was when the result
        /// is null.
        /// </summary>
        void FetchPaidInterest(long depositNo)
        {
            string query = "select Sum(NetInterest) from dbo.FI_Trans_Soc_DepositIntCalculations a\r\njoin dbo.Voucher v on a.TransId = v.TransId\r\nWhere DepositNo = " + depositNo + " and v.Status = 0";
            string NetInterestAmt = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query);
            if (NetInterestAmt != null)
            {
                _configData._headerData.AssignKeyValue(SocERPCols.TotalPaidIntAmount.ToString(), NetInterestAmt);
            }
        }

        #region Button Process

        /// <summary>
        /// The two header buttons open the same interest popup, one with the regular source and one
        /// with the preclosing source. Every click also reaches the base handler.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case nameof(SocERPCols.Details):
                            _socCalHelper.ShowInterestCalculationsPopup(FMData, _configData._headerData, SocERPCols.SubWinSource.ToString());
                            break;
                        case nameof(SocERPCols.PreClosingDetails):
                            _socCalHelper.ShowInterestCalculationsPopup(FMData, _configData._headerData, SocERPCols.PreClosingSubWinSource.ToString());
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        #endregion

        /// <summary>
        /// Counts only whole days, and returns 0 for any span that is zero, negative or under a
        /// day. Example: from 10:00 on one day to 09:00 the next is 23 hours, so it returns 0. Ten
        /// days forward returns 10.
        /// </summary>
        public int CalculateNoofDays(DateTime fromDate, DateTime toDate)
        {
            TimeSpan ts = toDate - fromDate;
            if (ts.Days > 0)
            {
                return ts.Days;
            }
            return 0;
        }



        /// <summary>
        /// Loads the list only while no deposit is selected (Id 0), so a chosen deposit keeps its
        /// current list. It lists deposits found in the outstandings for the given menu item that
        /// are not already in a closing record. Each entry has the member name as Code and the
        /// member description as Description.
        /// </summary>
        void AccountNoComboList(object sender)
        {
            var accountTypeNo = _configData._headerData.GetCMDTValue(SocERPCols.DepositNo.ToString()).Id;
            List<CommonMstData> cmdList = new List<CommonMstData>();
            if (accountTypeNo == 0)
            {
                string query = "select  a.DepositNo as Id, dbo.VoucherSeriesNo(a.DepositNo) as Name,\r\ndbo.MstCode(dbo.Soc_GetMemberId(a.DepositNo)) as MemberName,\r\ndbo.MstDescription(dbo.Soc_GetMemberId(a.DepositNo)) as MobileNo\r\nfrom dbo.FI_Trans_Soc_DepositOutStandings a \r\njoin dbo.Voucher v on v.TransId = a.DepositNo\r\nwhere v.MenuItemId = 6120 and a.DepositNo not in(select cb.DepositNo from FI_Trans_Soc_DepositClosingHeader ch\r\njoin dbo.FI_Trans_Soc_DepositIntCalculations cb on ch.TransId = cb.TransId)\r\ngroup by a.DepositNo\r\n--Having Sum(PCr)-Sum(PDr) > 0 \r\norder by a.DepositNo";
                DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A row whose values fail to convert is left out, and the remaining rows
                        // still load. The combo is assigned only when the query returned at least
                        // one row.
                        try
                        {
                            CommonMstData cmd = new CommonMstData();
                            cmd.Name = dt.Rows[i]["Name"].ToString();
                            cmd.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                            cmd.Code = dt.Rows[i]["MemberName"].ToString();
                            cmd.Description = dt.Rows[i]["MobileNo"].ToString();
                            cmdList.Add(cmd);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    _dexph.AssignListToHeaderLookupCombo(_configData._headerData, SocERPCols.DepositNo.ToString(), cmdList);
                }
            }
        }
    }
}
