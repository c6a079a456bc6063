/*
 * Runs the payroll salary-assignment screen, where each body row carries a gross amount and its
 * own nested grid of pay components. The constructor builds the screen functionality list. Save,
 * print, update, cancel, delete and edit all pass that list to shared helpers. Every save or
 * update first runs a validation chain that ends with a per-row check that earning components add
 * up to the gross amount. Importing takes two steps: BrowseAndImportProcess stores the chosen file
 * name and rebuilds the designer, and ImportCalculationProcess later reads that file's "Pay
 * Components" sheet into each row's nested grid, so browsing must come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Rules;
using FI_MessageLib.Default;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data;
using Newtonsoft.Json;
using CalroVio;
using FI_TransDesigner.OtherWindows;
using TellaDex.Helpers;
using CalveRel.Constants;

namespace EvnoVel.Transactions
{
    public class PayrollAssignSalaryUC : PayrollMasterTransaction
    {
        /// <summary>
        /// Combined functionality list handed to validation, query building, update, cancel, delete
        /// and pending-id filling. The design's own entries come first and the config's entries are
        /// appended after them.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// Set only when BrowseAndImportProcess gets a file back. It stays empty until then, and
        /// ImportCalculationProcess reads its "Pay Components" sheet from this path.
        /// </summary>
        string importFileName = string.Empty;

        public PayrollAssignSalaryUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;

            screenFunctionalityList = new PayrollAssignSalaryDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // Turns off Tab-key movement inside the tab control, so Tab does not cycle through its
            // tabs.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #region BaseTrans Methods

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        #endregion

        #region BaseTransaction Properities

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

        #region Transaction Methods

        /// <summary>
        /// The checks short-circuit in this order: base rules, financial accounts, inventory
        /// postings, pending set-off postings, then the gross-versus-components check. The first
        /// failure stops the rest and returns false.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                if (ValidateTotalComponentsAmountEqualGrossAmount())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks the body rows in order and stops at the first bad row with a warning naming its
        /// 1-based number. A row passes only if PayComponents holds an FTransFeaturesData whose B1
        /// grid has rows, and the Amount sum of its earnings-type rows equals GrossAmount. Example:
        /// gross 5000 with earnings 3000 and 2000 plus a deduction of 500 passes, because the
        /// deduction is not counted.
        /// </summary>
        private bool ValidateTotalComponentsAmountEqualGrossAmount()
        {
            bool b = false;
            var bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            var bodyData = _dexph.GetBodyDataSource(bfd);
            if (bodyData != null && bodyData.Count > 0)
            {
                for (int i = 0; i < bodyData.Count; i++)
                {
                    int ind = i + 1;
                    if (bodyData[i].GetTValue(PRTansCols.PayComponents.ToString()) != null)
                    {
                        if (bodyData[i].GetTValue(PRTansCols.PayComponents.ToString()) is FTransFeaturesData)
                        {
                            var payComponentData = (FTransFeaturesData)bodyData[i].GetTValue(PRTansCols.PayComponents.ToString());
                            var cbfd = _dexph.GetBFD(FTabs.B1.ToString(), payComponentData);
                            var cBodyData = _dexph.GetBodyDataSource(cbfd);
                            if (cBodyData != null && cBodyData.Count > 0)
                            {
                                var grossAmount = bodyData[i].GetDecimalTValue(PRTansCols.GrossAmount.ToString());
                                // Only rows whose component type id equals the earnings enum are
                                // summed. The comparison is an exact decimal equality, so 5000.00
                                // against 4999.99 fails.
                                var perAmount = cBodyData.Where(y => y.GetCMDTValue(PRTansCols.PayComponentTypeId.ToString()).Id.Equals(Convert.ToInt64(MstIdsEnum.Earnings_10009100000236))).Sum(x => x.GetDecimalTValue(PRTansCols.Amount.ToString()));
                                if (grossAmount == perAmount)
                                {
                                    // Setting b does not end the loop. A later failing row still
                                    // returns false.
                                    b = true;
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Warning, "Row No : " + ind.ToString() + " \nTotal Pay Components Amount should be equal to Gross Amount.");
                                    return false;
                                }
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Warning, "Row No : " + ind.ToString() + " \nTotal Pay Components Amount should be equal to Gross Amount.");
                                return false;
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Warning, "Row No : " + ind.ToString() + " \nTotal Pay Components Amount should be equal to Gross Amount.");
                            return false;
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Warning, "Row No : " + ind.ToString() + " \nTotal Pay Components Amount should be equal to Gross Amount.");
                        return false;
                    }
                }
            }
            // A null or empty body leaves b false, so validation fails without showing any
            // message.
            return b;
        }

        /// <summary>
        /// The screen is cleared only after a successful save. The return value is 1 whatever
        /// happened.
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
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }

        /// <summary>
        /// Returns null without saving when CheckTransId rejects the current transaction id.
        /// Otherwise it returns the message from TransactionSaveProcess.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {
            string msg = null;
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);

                GetDataBaseResultHelper g = new GetDataBaseResultHelper();
                msg = g.TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);

                return msg;
            }
            return msg;
        }

        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string result = string.Empty;

                result = SavingTransaction(voucherMethod);
                // Only an empty string counts as success. A null result, meaning the transaction
                // id check failed, falls through to the error message.
                if (result != null && string.IsNullOrEmpty(result))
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
        /// Saves first, then prints only if the saved transaction id, voucher series and number
        /// pass CheckTransIdBeforePrint, and clears the screen after printing. It returns true even
        /// when saving or printing did not happen.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess p = new LandevelTransPrintProcess();
                    p.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();

                }
            }
            return true;
        }

        public override int UpdateTransaction()
        {
            // RefreshTransaction runs only when the update actually went through. The method
            // always returns 0.
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }

            return 0;
        }

        private bool UpdateProcess()
        {
            FTransUpdateHelper updateHelp = new FTransUpdateHelper();
            // Each condition is checked only if the ones before it pass. With no positive edit id,
            // validation never runs and no warnings appear.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow updateWindow = updateHelp.UpdateTransactionReasonProcess();
                // The update needs both a reason above zero and non-empty comments from the reason
                // window. Otherwise it returns false with no message.
                if (updateWindow.Reason > 0 && !string.IsNullOrEmpty(updateWindow.Comments))
                {
                    string query = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateWindow);

                    GetDataBaseResultHelper g = new GetDataBaseResultHelper();
                    string result = g.TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    // Here a null result also counts as success, unlike the save path, which
                    // requires an empty string.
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
            return false;
        }

        /// <summary>
        /// Prints straight after a successful update and then refreshes. It does not run the
        /// transaction id check used by PrintTransaction.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess p = new LandevelTransPrintProcess();
                p.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        public override int CancelTransaction(bool showWindow)
        {
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            base.DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids are filled only after the base has loaded a positive edit id. This ties
            // header and body rows back to their sources.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        /// <summary>
        /// Once the base check passes, the query records the edited transaction's date and pay
        /// location and its distinct employees. It then looks for a transaction under the menu
        /// items returned by GetMenuItemIds(2727) that is dated on or after that date, has the same
        /// pay location, and has payslip rows for any of those employees. Any row found blocks the
        /// edit with a warning.
        /// </summary>
        public override bool ValidateEditTranaction(Int64 editTransId)
        {
            if (base.ValidateEditTranaction(editTransId))
            {
                string query = $@"select a.Date,b.PayLocationId into #temp 
From dbo.FHeader a
join dbo.FI_Trans_Payroll_Header b on a.TransId = b.TransId
where a.TransId = {editTransId}
select distinct(b.EmployeeId) into #tempEmp From dbo.FHeader a
join dbo.FI_Trans_PayrollAssignSalariesBodyData b on a.TransId = b.TransId
where a.TransId = {editTransId}
select Top(1) Date From dbo.FHeader a
join dbo.FI_Trans_Payroll_Header b on a.TransId = b.TransId
join dbo.Voucher c on a.TransId = c.TransId
join dbo.FI_Trans_PayrollPayslipBodyData d on a.TransId = d.TransId
where c.MenuItemId in (select MenuItemId From dbo.GetMenuItemIds(2727))
and a.Date >= (select Date From #temp) and b.PayLocationId = (select PayLocationId From #temp)
and d.EmployeeId in (select EmployeeId From #tempEmp)
order by a.EntityId desc
drop table #temp,#tempEmp";
                // editTransId is an Int64 placed straight into the SQL text, so only numeric text
                // reaches the query.
                GetDataBaseResultHelper g = new GetDataBaseResultHelper();
                DataTable dt = g.GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    _msgh.MessageBox(MessageType.Warning, "PaySlips already generated.\n Con't edit transaction .");
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Import Methods

        public override int ImportColumns()
        {
            LandevelImportProcess _import = new LandevelImportProcess();
            _import.ImportColumnsProcess(FMData, _configData);
            return 0;
        }

        public override int BrowseAndImport(Window win)
        {
            BrowseAndImportProcess(win);
            return 0;
        }

        public override int ImportCalculateTransaction()
        {
            ImportCalculationProcess();
            return 0;
        }

        /// <summary>
        /// Loads master data into the body source, then reads the "Pay Components" sheet of
        /// importFileName, which must have an "Employee" column. For each row with an employee id
        /// above 0 and a PayComponentId value, it builds a fresh nested config. It adds one B1 row
        /// per sheet row for that employee and stores the config in the row's PayComponents. The
        /// grid is rebound at the end even when the sheet is missing or empty.
        /// </summary>
        private void ImportCalculationProcess()
        {
            LandevelImportHelper importHelper = new LandevelImportHelper();
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            {
                new LandevelImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
                var bodyDataSource = _dexph.GetBodyDataSource(bfd);
                if (bodyDataSource != null && bodyDataSource.Count > 0)
                {
                    DataTable dt = importHelper.ReadExcelFile("Pay Components", importFileName);
                    if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("Employee"))
                    {
                        for (int i = 0; i < bodyDataSource.Count; i++)
                        {
                            // The sub-window is created only to get a new config with an empty B1
                            // grid for this row. It is built for every row, including rows skipped
                            // below.
                            PayrollAbsoluteSubWindowUC calcWin = new PayrollAbsoluteSubWindowUC(bodyDataSource[i], 0, 0);
                            var b1 = _fdh.GetBFD(FTabs.B1.ToString(), calcWin._configData);
                            var empId = bodyDataSource[i].GetCMDTValue(PRTansCols.EmployeeId.ToString());
                            if (empId != null && empId.Id > 0)
                            {
                                if (bodyDataSource[i].GetTValue(PRTansCols.PayComponentId.ToString()) != null)
                                {
                                    // Sheet rows are matched to the body row by exact string
                                    // equality between the Employee cell and the employee's name.
                                    var list = dt.AsEnumerable().Where(x => x["Employee"].ToString().Equals(empId.Name)).ToList();
                                    if (list != null && list.Count() > 0)
                                    {
                                        for (int j = 0; j < list.Count; j++)
                                        {
                                            FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(b1)));
                                            rowData.AssignKeyValue(PRTansCols.Employee.ToString(), empId);
                                            // The component name from the sheet is resolved to a
                                            // master id within the pay-components master type.
                                            rowData.AssignKeyValue(PRTansCols.PayComponentId.ToString(), new GetMstListHelper().GetMstIdByName(list[j][PRTansCols.PayComponentId.ToString()].ToString(), Convert.ToInt32(MstTypeId.PayComponents_1722)));
                                            // Must run after PayComponentId is assigned, because
                                            // it reads that id. It sets the component type that
                                            // the earnings filter in validation depends on.
                                            FillPayComponentTypeBasisFormula(rowData);
                                            rowData.AssignKeyValue(PRTansCols.Amount.ToString(), Convert.ToDecimal(list[j][PRTansCols.Amount.ToString()]));
                                            _dexph.AddItemsToSource(b1, rowData);
                                        }
                                    }
                                    // Assigned even when no sheet row matched. Such a row then has
                                    // an empty B1 grid, which fails the gross-amount validation.
                                    bodyDataSource[i].AssignKeyValue(PRTansCols.PayComponents.ToString(), calcWin._configData);
                                }

                            }

                        }
                    }
                }
                _dexph.AssignItemSourceToDataGrid(bfd, bodyDataSource);

            }

        }

        /// <summary>
        /// Runs EmployeeDetails on each body row in order. It does nothing when the body is null or
        /// empty.
        /// </summary>
        private void AssignValuesWhenImport()
        {
            var bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            var bodyDataSource = _dexph.GetBodyDataSource(bfd);
            if (bodyDataSource != null && bodyDataSource.Count > 0)
            {
                for (int i = 0; i < bodyDataSource.Count; i++)
                {
                    EmployeeDetails(bodyDataSource[i]);
                }
            }
        }

        /// <summary>
        /// Looks up the pay component's type, basis and base formula by its id and stores them on
        /// the row as strings. Only the first result row is used, and with no result the row's
        /// fields stay as they were.
        /// </summary>
        private void FillPayComponentTypeBasisFormula(FTransDynamicData bodyData)
        {
            string qry = @"select ps.PayComponentId as PayComponentId,
            pc.ComponentTypeId as PayComponentTypeId,
            pc.BasisId as BasisId,
            pc.BaseFormula as FormulaVariant
            from dbo.MstPayStructureComponents ps
            join dbo. Payroll_MstPayComponents pc on pc.MstId=ps.PayComponentId
            where ps.PayComponentId = " + bodyData.GetCMDTValue(PRTansCols.PayComponentId.ToString()).Id.ToString();
            GetDataBaseResultHelper dataBaseResult = new GetDataBaseResultHelper();
            DataTable dt = dataBaseResult.GetDataTableByQuery(qry);
            if (dt != null && dt.Rows.Count > 0)
            {
                bodyData.AssignKeyValue(PRTansCols.PayComponentTypeId.ToString(), dt.Rows[0]["PayComponentTypeId"].ToString());
                bodyData.AssignKeyValue(PRTansCols.BasisId.ToString(), dt.Rows[0]["BasisId"].ToString());
                bodyData.AssignKeyValue(PRTansCols.FormulaVariant.ToString(), dt.Rows[0]["FormulaVariant"].ToString());
            }
        }

        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

            return 0;
        }

        #endregion

        #region other methods

        /// <summary>
        /// Gets the import column settings for this menu item and warns if there are no header
        /// columns. Otherwise it prepares the import columns and lets the user browse for a file.
        /// With a file it rebuilds the screen for import; without one it refreshes the screen. The
        /// calling window is closed in every case.
        /// </summary>
        private void BrowseAndImportProcess(Window win)
        {
            LandevelImportProcess _import = new LandevelImportProcess();
            ImportFeaturesData columnsData;
            columnsData = new LandevelImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            if (columnsData.headerList.Count() > 0)
            {
                _configData = _import.TransactionImportColumnsPreparation(columnsData, new PayrollScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);
                string fileName = _import.TransBrowseAndImportProcess(FMData, _configData, columnsData);
                if (!string.IsNullOrEmpty(fileName))
                {
                    importFileName = fileName;
                    ImportDesignProcess();
                    // Must follow ImportDesignProcess, which replaces _viewModel. Setting _ifd
                    // earlier would leave it on the discarded view model, and
                    // ImportCalculationProcess and ImportSaveTransaction read it from the new one.
                    _viewModel._ifd = columnsData;

                    var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

                    // Binds the body grid to the default view of its DataTable so the imported
                    // rows are shown.
                    bfd.dgBody.ItemsSource = bfd.dgBody.dt.DefaultView;

                    _configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.Int.ToString(), FMData.MenuItemId);
                    // Records the menu item and an edit id of 0 in the header, marking the
                    // imported data as a new transaction.
                    _configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.Int.ToString(), 0);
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
            // The validation helper, view model and designer are replaced before Design runs, so
            // the redesigned screen uses the new instances.
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);

            Design();

            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);

        }

        public override int ImportSaveTransaction()
        {
            LandevelImportProcess _import = new LandevelImportProcess();
            // Uses the import settings that BrowseAndImportProcess stored in _viewModel._ifd.
            _import.ImportSaveProcess(this, _configData, _viewModel._ifd);
            return 0;
        }

        #endregion
    }
}
