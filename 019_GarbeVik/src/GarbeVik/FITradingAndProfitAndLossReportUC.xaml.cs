/*
 * Builds a two-sided trading and profit-and-loss statement in a dynamic report grid, and offers
 * pivot and export of the rows it shows. The View header button sends the date range, financial
 * year, a fixed set of menu ids and the chosen branches to a stored procedure as XML. Stock
 * valuation requests fill the opening and closing stock fields, which the view model reads
 * together with the parsed result. The rows are split by account type into a trading part and a
 * second part, each laid out with expenses and incomes side by side, balanced by a carried-forward
 * or net row and closed by a Total row. Pivot and export read back whatever list the grid
 * currently holds and copy it into a ten-column DataTable, while the netting helpers consume
 * incoming stock rows in list order against outgoing quantities.
 */
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalroVio.Enums;
using GarbeVik.DynamicAddedReports;
using GarbeVik.Helpers;
using GarbeVik.Models;
using GarbeVik.Pivot;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using static CalroVio.Enums.Enums;
using System.Data;
using FI_SessionLib.Constants;

namespace GarbeVik
{
    public partial class FITradingAndProfitAndLossReportUC : DynamicUserReports
    {
        /// <summary>
        /// The report definition passed in. Its option data holds the date range set in the
        /// constructor and read back on View, and its option and column lists feed the branch check
        /// and the export.
        /// </summary>
        private LandevelUserReportData _reportData = null;
        private ReportContextMenu _contextMenu;
       
        /// <summary>
        /// Turns the parsed stored-procedure XML plus the three stock fields into report rows. It
        /// is created once and reused on each View.
        /// </summary>
        private ProfitAndLossReportViewModel _viewModel = null;    
        
        /// <summary>
        /// Rows currently bound to the grid, replaced as a whole on every View that returns rows.
        /// The grid's ItemsSource points to this same list, which is what pivot and export cast
        /// back.
        /// </summary>
        List<ProfitAndLossReportData> classList = new List<ProfitAndLossReportData>();

        /// <summary>
        /// Empty ColumnsData element that the constructor hands to the control's Tag.
        /// </summary>
        private XElement colorsColumnXEle = new XElement("ColumnsData");
        /// <summary>
        /// Message helper used only for the branch prompt; the no-data prompts go through _msgh
        /// instead.
        /// </summary>
        private FI_MessageLib.Helper.MSGHelper msh = new FI_MessageLib.Helper.MSGHelper();
        List<string> keysList = new List<string>();
        List<string> valuesList = new List<string>();
        List<ReportConfigConditionsData> conditionsList = new List<ReportConfigConditionsData>();
      
        /// <summary>
        /// Runs every stored-procedure call in this class: the report itself, the company settings
        /// and the stock valuation.
        /// </summary>
        private DataConnHelper dch = new DataConnHelper();
        /// <summary>
        /// Supplies the selected branch text and, when All is ticked, the user's branch list.
        /// </summary>
        private ReportListHelper _rlh;
        #region Constructor
        /// <summary>
        /// Calls the base constructor first, then loads the grid style dictionary and seeds the
        /// FromDate and ToDate options from the logged-in company's period, so a first View without
        /// changes uses that range.
        /// </summary>
        public FITradingAndProfitAndLossReportUC(int menuItemId, LandevelUserReportData reportData, Boolean isPivot, LandevelMenuItemData fmData)
            : base(menuItemId, reportData,isPivot, fmData)
        {
            
            _reportData = reportData;
            _contextMenu = new ReportContextMenu();            
            MyStyle = new ResourceDictionary();
            MyStyle.Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportGridStyles.xaml", UriKind.RelativeOrAbsolute);
           
            _viewModel = new ProfitAndLossReportViewModel();
            
            classList = new List<ProfitAndLossReportData>();
            
            Tag = colorsColumnXEle;
            _reportData._reportOptData.AssignKeyValue(FCols.FromDate.ToString(), FI_SessionLib.Constants.LoginUserSession._companyFromDate);
            _reportData._reportOptData.AssignKeyValue(FCols.ToDate.ToString(), FI_SessionLib.Constants.LoginUserSession._companyToDate);
            
        }
        #endregion

        /// <summary>
        /// Forwards body button clicks to the base class only when a column is given; a null column
        /// is ignored.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }

        # region Click Events

        /// <summary>
        /// Routes the View and Pivot header buttons to this class and every other column name to
        /// the base class; a null column does nothing.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                string columnName = columnData.ColumnName;

                switch (columnName)
                {
                    case "View":
                        GetReportValuesWhenViewClick();
                        break;
                    case "Pivot":
                        Pivot_Click(sender, e);
                        break;
                    default:
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }
        }

        private void Pivot_Click(object sender, RoutedEventArgs e)
        {
            PivotProcess();
        }

        /// <summary>
        /// Copies the grid's current rows into a DataTable and hands it to the shared pivot screen.
        /// It relies on ItemsSource being the List set by View; any other collection type fails the
        /// cast and is reported as no data.
        /// </summary>
        private void PivotProcess()
        {
            try
            {
                if (_design._gridControl.ItemsSource != null)
                {
                    List<ProfitAndLossReportData> plReportList = _design._gridControl.ItemsSource as List<ProfitAndLossReportData>;

                    if (plReportList != null && plReportList.Count > 0)
                    {
                        // The columns are added without a type, so they are string columns and the
                        // decimal amounts are stored as text.
                        DataTable dt = new DataTable();

                        dt.Columns.Add("ExpenseAccountGroup");
                        dt.Columns.Add("ExpenseTypeName");
                        dt.Columns.Add("ExpenseAccount");
                        dt.Columns.Add("ExpensesAmount");
                        dt.Columns.Add("ExpensesAmountInCC");
                        dt.Columns.Add("AccountGroup");
                        dt.Columns.Add("TypeName");
                        dt.Columns.Add("AccountName");
                        dt.Columns.Add("IncomesAmount");
                        dt.Columns.Add("IncomesAmountInCC");

                        // One DataRow per grid row, including the Total, carried-forward and blank
                        // separator rows that View added.
                        for (int i = 0; i < plReportList.Count(); i++)
                        {
                            DataRow dr = dt.NewRow();

                            dr["ExpenseAccountGroup"] = plReportList[i].ExpenseAccountGroup;
                            dr["ExpenseTypeName"] = plReportList[i].ExpenseTypeName;
                            dr["ExpenseAccount"] = plReportList[i].ExpenseAccount;
                            dr["ExpensesAmount"] = plReportList[i].ExpensesAmount;
                            dr["ExpensesAmountInCC"] = plReportList[i].ExpensesAmountInCC;
                            dr["AccountGroup"] = plReportList[i].AccountGroup;
                            dr["TypeName"] = plReportList[i].TypeName;
                            dr["AccountName"] = plReportList[i].AccountName;
                            dr["IncomesAmount"] = plReportList[i].IncomesAmount;
                            dr["IncomesAmountInCC"] = plReportList[i].IncomesAmountInCC;

                            dt.Rows.Add(dr);
                        }
                        // Role id 1 takes the save flag from the report's ApplyAll setting; every
                        // other role gets 1.
                        int allowSave = 0;

                        if (LoginUserSessionForDataLib._userRoleId == 1)
                        {
                            allowSave = Convert.ToInt32(reportData.ApplyAll);
                        }
                        else
                        {
                            allowSave = 1;
                        }

                        ReportPivotProcess pivotProcess = new ReportPivotProcess();
                        pivotProcess.PivotProcess(_menuItemId, _menuItemName, dt, allowSave, _reportData);
                    }
                    else
                    {

                        _msgh.MessageBox(MessageType.Information, "There is no Data.");
                    }
                }
                else
                {

                    _msgh.MessageBox(MessageType.Information, "There is no Data.");
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by the pivot screen, is shown only as its
                // message.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns the export helper's string result, or null when there are no rows or an
        /// exception occurs. Unlike pivot, it first asks the design to refresh its body data source
        /// before reading ItemsSource.
        /// </summary>
        public override string ExportReport()
        {
            try
            {
                _design.GetBodyDataSource();
                if (_design._gridControl.ItemsSource != null)
                {
                    List<ProfitAndLossReportData> plReportList = _design._gridControl.ItemsSource as List<ProfitAndLossReportData>;

                    if (plReportList != null && plReportList.Count > 0)
                    {
                        // Same ten columns and copy loop as PivotProcess. A column added to one
                        // should be added to the other as well, so that pivot and export keep the
                        // same shape.
                        DataTable dt = new DataTable();

                        dt.Columns.Add("ExpenseAccountGroup");
                        dt.Columns.Add("ExpenseTypeName");
                        dt.Columns.Add("ExpenseAccount");
                        dt.Columns.Add("ExpensesAmount");
                        dt.Columns.Add("ExpensesAmountInCC");
                        dt.Columns.Add("AccountGroup");
                        dt.Columns.Add("TypeName");
                        dt.Columns.Add("AccountName");
                        dt.Columns.Add("IncomesAmount");
                        dt.Columns.Add("IncomesAmountInCC");

                        for (int i = 0; i < plReportList.Count(); i++)
                        {
                            DataRow dr = dt.NewRow();

                            dr["ExpenseAccountGroup"] = plReportList[i].ExpenseAccountGroup;
                            dr["ExpenseTypeName"] = plReportList[i].ExpenseTypeName;
                            dr["ExpenseAccount"] = plReportList[i].ExpenseAccount;
                            dr["ExpensesAmount"] = plReportList[i].ExpensesAmount;
                            dr["ExpensesAmountInCC"] = plReportList[i].ExpensesAmountInCC;
                            dr["AccountGroup"] = plReportList[i].AccountGroup;
                            dr["TypeName"] = plReportList[i].TypeName;
                            dr["AccountName"] = plReportList[i].AccountName;
                            dr["IncomesAmount"] = plReportList[i].IncomesAmount;
                            dr["IncomesAmountInCC"] = plReportList[i].IncomesAmountInCC;

                            dt.Rows.Add(dr);
                        }

                        // Converts the table into the list of dictionaries that the export helper
                        // takes.
                        List<Dictionary<string, Object>> gridDataSource = _design.GetDataTableDictionaryList(dt);
                        

                        DynamicExportHelper _exportHelper = new DynamicExportHelper(_menuItemId, _menuItemName);
                        return _exportHelper.ExportProcess111(_reportData, _reportData.reportColumnsList,
                        gridDataSource, _design._gridControl, new Dictionary<string, List<Dictionary<string,object>>>());
                    }
                    else
                    {

                        _msgh.MessageBox(MessageType.Information, "There is no Data.");
                    }
                }
                else
                {

                    _msgh.MessageBox(MessageType.Information, "There is no Data.");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        #endregion

        # region Public Methods

        private ResourceDictionary MyStyle;

        /// <summary>
        /// Runs the whole report for the View button: it builds the request XML, fetches the ledger
        /// rows, values stock, lays out both parts and binds the result. Stock values must be
        /// computed before GetReportDataList, because that call reads the three stock fields.
        /// </summary>
        private void GetReportValuesWhenViewClick()
        {
            try
            {
                // These are reset so that a valuation method, or a branch with no stock data,
                // leaves zeros rather than the previous run's values.
                stkValuation = 0;
                openingStkValue = 0;
                closingStkValue = 0;
                List<string> compBranchList = new List<string>();
                DateTime fromDate = _reportData._reportOptData.GetDateTimeResultOfMember(FCols.FromDate.ToString());
                DateTime toDate = _reportData._reportOptData.GetDateTimeResultOfMember(FCols.ToDate.ToString());
                ReportCMD _fydata = _reportData._reportOptData.GetCommonMstDataResultOfMember(FCols.FinancialYearId.ToString());

                string selBranchId = _rlh.GetValueByType(FCols.BranchId.ToString(), _reportData);

                // Line breaks are stripped before splitting on commas. For example, "3," followed
                // by a line break and then "5" yields the branches "3" and "5".
                string[] selBranchList = selBranchId.Replace(Environment.NewLine, string.Empty).Split(',').ToList().ToArray();

                // Index 0 of this list is read below. If the report has no BranchId option, that
                // access throws and the catch shows the message.
                List<LandevelReportColumnsData> _optionsList = _reportData.reportOptionsList.Where(x => x.ColumnName.Equals(FCols.BranchId.ToString())).ToList();

                string result = string.Empty;

                // An empty branch selection skips the query and only shows the prompt.
                if (!string.IsNullOrEmpty(selBranchId))
                {
                    XElement selectXEle = new XElement("ReportData");

                    XElement xOptData = new XElement("Options", new XAttribute(FCols.FromDate.ToString(), fromDate.ToString("yyyy-MM-dd")),
                                new XAttribute(FCols.ToDate.ToString(), toDate.ToString("yyyy-MM-dd")),
                                new XAttribute(FCols.FinancialYearId.ToString(), _fydata.Id));

                    // Each InputMenuData child carries one menu id. Sixteen are added, and the
                    // stored procedure receives them all inside the single Options element.
                    xOptData.Add(new XElement("InputMenuData", new XAttribute(FCols.MenuId.ToString(), Convert.ToInt32(MenuItemId.SalesAgainstReceiptsReport))));

                    xOptData.Add(new XElement("InputMenuData", new XAttribute(FCols.MenuId.ToString(), Convert.ToInt32(MenuItemId.PurchaseAgainstPaymentsReport))));

                    xOptData.Add(new XElement("InputMenuData", new XAttribute(FCols.MenuId.ToString(), Convert.ToInt32(MenuItemId.BankBookReport))));
                    xOptData.Add(new XElement("InputMenuData", new XAttribute(FCols.MenuId.ToString(), Convert.ToInt32(MenuItemId.CashBookReport))));
                    xOptData.Add(new XElement("InputMenuData", new XAttribute(FCols.MenuId.ToString(), Convert.ToInt32(MenuItemId.BRSReport))));
                    xOptData.Add(new XElement("InputMenuData", new XAttribute(FCols.MenuId.ToString(), Convert.ToInt32(MenuItemId.CashAndBankBookReport))));

                    xOptData.Add(new XElement("InputMenuData", new XAttribute(FCols.MenuId.ToString(), Convert.ToInt32(MenuItemId.TrialBalReport))));
                    xOptData.Add(new XElement("InputMenuData", new XAttribute(FCols.MenuId.ToString(), Convert.ToInt32(MenuItemId.GroupWiseTrialBalReport))));

                    xOptData.Add(new XElement("InputMenuData", new XAttribute(FCols.MenuId.ToString(), Convert.ToInt32(MenuItemId.ShortagesReport))));
                    xOptData.Add(new XElement("InputMenuData", new XAttribute(FCols.MenuId.ToString(), Convert.ToInt32(MenuItemId.TaxPayable))));
                    xOptData.Add(new XElement("InputMenuData", new XAttribute(FCols.MenuId.ToString(), Convert.ToInt32(MenuItemId.SalesLedgerReport))));
                    xOptData.Add(new XElement("InputMenuData", new XAttribute(FCols.MenuId.ToString(), Convert.ToInt32(MenuItemId.PurchaseLedgerReport))));
                    xOptData.Add(new XElement("InputMenuData", new XAttribute(FCols.MenuId.ToString(), Convert.ToInt32(MenuItemId.SalesReportSummary))));
                    xOptData.Add(new XElement("InputMenuData", new XAttribute(FCols.MenuId.ToString(), Convert.ToInt32(MenuItemId.PurchaseReportSummary))));
                    xOptData.Add(new XElement("InputMenuData", new XAttribute(FCols.MenuId.ToString(), Convert.ToInt32(MenuItemId.CatWisePLInStock))));
                    xOptData.Add(new XElement("InputMenuData", new XAttribute(FCols.MenuId.ToString(), Convert.ToInt32(MenuItemId.CatWisePLInStockPercentage))));
                    
                    selectXEle.Add(xOptData);

                    // When the first check-box entry is a selected "All", branches come from
                    // GetUserRequiredBranchesList instead of the typed selection, and
                    // compBranchList is filled so GetStkValue can reuse it. Otherwise
                    // compBranchList stays empty. Either way, BranchData elements sit directly
                    // under ReportData, beside Options.
                    if (_optionsList[0].combocheckBoxList != null && _optionsList[0].combocheckBoxList.Count() > 0
                        && _optionsList[0].combocheckBoxList[0].Selected
                        && _optionsList[0].combocheckBoxList[0].Name.Equals("All"))
                    {                                
                        compBranchList = _rlh.GetUserRequiredBranchesList();
                        foreach (string bra in compBranchList)
                        {
                            XElement branEle = new XElement("BranchData",
                                new XAttribute(FCols.BranchId.ToString(), bra));
                            selectXEle.Add(branEle);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < selBranchList.Count(); i++)
                        {
                            XElement compEle = new XElement("BranchData",
                            new XAttribute(FCols.BranchId.ToString(), selBranchList[i]));
                            selectXEle.Add(compEle);
                        }
                    }

                    // The result comes back as XML text. An empty result clears the grid further
                    // down.
                    result = dch.GetResultFromDataBase(OldSPNames.FITradingAndProfitAndLossReport.ToString(),selectXEle,OldTransTypes.FITradingAndProfitAndLoss.ToString());
                    // Company-wise valuation ignores branches; otherwise the typed selection or
                    // the All list decides the stock scope. Opening stock is valued at fromDate
                    // and closing stock at toDate, and each call overwrites only its own field.
                    if (LoginUserOptions.EnableCompanyWiseStockValuation == true)
                    {
                        GetStkValueCompanyWise(fromDate.ToString("yyyy-MM-dd"), true);
                        GetStkValueCompanyWise(toDate.ToString("yyyy-MM-dd"), false);                        
                    }
                    else
                    {
                        GetStkValue(selBranchList, fromDate.ToString("yyyy-MM-dd"), true, compBranchList);
                        GetStkValue(selBranchList, toDate.ToString("yyyy-MM-dd"), false, compBranchList);
                    }

                    if (!string.IsNullOrEmpty(result))
                    {
                        XElement showXNode = XElement.Parse(result);
                        // This local shadows the field of the same name, so the field is written
                        // later through this.classList.
                        List<ProfitAndLossReportData> classList = _viewModel.GetReportDataList(showXNode, stkValuation, closingStkValue, openingStkValue);
                        if (classList != null && classList.Count>0)
                        {
                            // Sales, income and other-income accounts make the right-hand side of
                            // the trading part. Any row whose AccountTypeId fits none of the four
                            // lists built here is left out of the report.
                            List<ProfitAndLossReportData> incomesList = classList.Where(x => x.AccountTypeId.Equals(Convert.ToInt32(MstTypeId.SalesAccounts)) || x.AccountTypeId.Equals(Convert.ToInt32(MstTypeId.Incomes))
                                || x.AccountTypeId.Equals(Convert.ToInt32(MstTypeId.OtherIncomes))).ToList() ;

                            List<ProfitAndLossReportData> expensesList = classList.Where(x => x.AccountTypeId.Equals(Convert.ToInt32(MstTypeId.PurchaseAccounts)) || x.AccountTypeId.Equals(Convert.ToInt32(MstTypeId.Expenses))
                                || x.AccountTypeId.Equals(Convert.ToInt32(MstTypeId.OtherExpenses))).ToList();

                            // Opening and closing stock rows form the second part. Opening stock
                            // is passed in the income position of FillReport and closing stock in
                            // the expense position.
                            List<ProfitAndLossReportData> openingStockList = classList.Where(x => x.AccountTypeId.Equals(Convert.ToInt32(MstTypeId.OpeningStock))).ToList(); 

                            List<ProfitAndLossReportData> closingStockList = classList.Where(x => x.AccountTypeId.Equals(Convert.ToInt32(MstTypeId.ClosingStock))).ToList(); 

                            List<ProfitAndLossReportData> returnList = new List<ProfitAndLossReportData>();

                            List<ProfitAndLossReportData> tempList = new List<ProfitAndLossReportData>();

                            // First part: incomes and expenses are paired row by row, then
                            // balanced by the gross C/f row.
                            FillReport(tempList, incomesList, expensesList);
                            
                            GetNetProfitorLoss(tempList, 1);

                            // tempList[Count-1] is meant to be the gross C/f row from
                            // GetNetProfitorLoss. If income and expense balanced exactly, no such
                            // row was added, and the last data row is carried forward instead. An
                            // empty tempList throws here, and the outer catch shows that
                            // exception's message.
                            AddNetProfitOrLossDataOfIncomesAndExpensesToOIandOE(openingStockList, tempList[tempList.Count() - 1]);
                            // The same carried row feeds both B/f rows. A gross profit sits in its
                            // ExpensesAmount and becomes a Credit, an income-side amount, at the
                            // head of openingStockList. A gross loss sits in its IncomesAmount and
                            // becomes a Debit, an expense-side amount, at the head of
                            // closingStockList. Both rows are always inserted, one of them with
                            // zero.
                            AddNetProfitOrLossDataOfIncomesAndExpensesToOIandOExpenses(closingStockList, tempList[tempList.Count() - 1]);

                            // Second part: stock rows including the B/f rows, balanced by the Net
                            // Profit/Loss row. For example, trading incomes of 1000 and expenses
                            // of 700 give a C/f of 300 on the expense side, which returns here as
                            // 300 on the income side.
                            FillReport(returnList, openingStockList, closingStockList);

                            GetNetProfitorLoss(returnList, 2);                                                       
                            
                            // Totals are taken after the balancing rows, so in the base currency
                            // each Total row shows equal income and expense sums, for example 1000
                            // and 1000 for the trading part above.
                            AddTotalDebitsAndTotalCreditsLine(tempList);
                            AddTotalDebitsAndTotalCreditsLine(returnList);
                            // An empty row separates the trading part from the second part in the
                            // grid.
                            tempList.Add(new ProfitAndLossReportData());

                            List<ProfitAndLossReportData> finalList = new List<ProfitAndLossReportData>();

                            finalList.AddRange(tempList);
                            finalList.AddRange(returnList);

                            this.classList = finalList;

                            // RNo numbers the combined rows from 1, counting the separator and
                            // Total rows too.
                            for (int i = 0; i < this.classList.Count; i++)
                            {
                                this.classList[i].RNo = i + 1;
                            }

                            _design._gridControl.ItemsSource = this.classList;


                            MakeTotalRowBold(finalList);


                            // Recalculates the grid's footer summaries for the new rows.
                            _design._gridControl.UpdateTotalSummary();

                        }
                        else
                        {
                            // An empty database result and a result that yields no rows both clear
                            // the grid through ClearReport.
                            ClearReport();
                        }
                    }
                    else
                    {
                        ClearReport();
                    }
                }
                else
                {
                    msh.MessageBox(MessageType.Information, "Please Select atleast one branch.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reset path: builds a fresh design object and returns its default layout for this menu
        /// item. This local _design is separate from the grid design used elsewhere in the class.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            FITradingAndProfitAndLossDesign _design = new FITradingAndProfitAndLossDesign();
            return _design.ReportDesign(_menuItemId);
        }
        # endregion

        /// <summary>
        /// Fetches company settings and returns the parsed result. When nothing comes back it
        /// returns the empty CompanyInfo request element, which has no children, so the stock
        /// methods find no StkValuation attribute.
        /// </summary>
        private System.Xml.Linq.XElement GetCompanyInfoDataXEle()
        {
            XElement requestXEle = new XElement("CompanyInfo");

            string result = dch.GetResultFromDataBase(SPName.GetCompanyData.ToString(), requestXEle, TransType.Select.ToString());

            if (!string.IsNullOrEmpty(result))
            {
                return XElement.Parse(result);
            }
            else
            {
                return requestXEle;
            }
        }
        
        /// <summary>
        /// Lays two account lists side by side in filterList, which both callers pass empty. The
        /// longer list supplies the row objects themselves, so those rows are changed in place, and
        /// the shorter list's names and amounts are copied onto the first rows. Incomes are valued
        /// as Credit minus Debit and expenses as Debit minus Credit. On equal counts, and when both
        /// lists are empty, the expense branch runs. For example, two incomes and three expenses
        /// give three rows, the third with blank income names.
        /// </summary>
        private void FillReport(List<ProfitAndLossReportData> filterList, List<ProfitAndLossReportData> incomesList, List<ProfitAndLossReportData> expensesList)
        {
            if (incomesList != null && expensesList != null)
            {
                if (incomesList.Count() > expensesList.Count())
                {
                    // Select is used only for its side effect; ToList forces it to run on every
                    // row.
                    incomesList.Select(x =>
                    {
                        x.IncomesAmount = x.Credit - x.Debit;
                        x.IncomesAmountInCC = x.CreditInCC - x.DebitInCC;
                        return x;
                    }).ToList();

                    filterList.AddRange(incomesList);

                    int j = 0;

                    

                    foreach(ProfitAndLossReportData item in filterList)
                    {
                        if (j < expensesList.Count())
                        {
                            item.ExpenseAccount = expensesList[j].AccountName;
                            item.ExpenseAccountGroup = expensesList[j].AccountGroup;
                            item.ExpenseTypeName = expensesList[j].TypeName;
                            item.ExpensesAmount = expensesList[j].Debit - expensesList[j].Credit;
                            item.ExpensesAmountInCC = expensesList[j].DebitInCC - expensesList[j].CreditInCC;
                        }
                        j++;
                    }
                }
                else
                {
                    expensesList.Select(x =>
                    {
                        x.ExpensesAmount = x.Debit - x.Credit;
                        x.ExpensesAmountInCC = x.DebitInCC - x.CreditInCC;
                        return x;
                    }).ToList();

                    filterList.AddRange(expensesList);

                    int j = 0;

                    foreach (ProfitAndLossReportData item in filterList)
                    {
                        // Expense rows hold their own names in AccountName, so these are moved to
                        // the Expense columns and the income name fields are cleared before the
                        // matching income, if any, is copied in.
                        item.ExpenseAccount = item.AccountName;
                        item.ExpenseAccountGroup = item.AccountGroup;
                        item.ExpenseTypeName = item.TypeName;
                        item.TypeName = "";
                        item.AccountName = "";
                        item.AccountGroup = "";
                        if (j < incomesList.Count())
                        {
                            item.AccountName = incomesList[j].AccountName;
                            item.AccountGroup = incomesList[j].AccountGroup;
                            item.TypeName = incomesList[j].TypeName;
                            item.IncomesAmount = incomesList[j].Credit - incomesList[j].Debit;
                            item.IncomesAmountInCC = incomesList[j].CreditInCC - incomesList[j].DebitInCC;
                        }
                        j++;
                    }
                }
            }
        }
        /// <summary>
        /// Flags every row whose ExpenseAccount is exactly "Total", which is where
        /// AddTotalDebitsAndTotalCreditsLine writes its label.
        /// </summary>
        private void MakeTotalRowBold(List<ProfitAndLossReportData> dataList)
        {
            if (dataList != null && dataList.Count > 0)
            {
                List<ProfitAndLossReportData> totalList = dataList.Where(x => "Total".Equals(x.ExpenseAccount)).ToList();
                if (totalList != null && totalList.Count > 0)
                {
                    foreach (ProfitAndLossReportData totalData in totalList)
                    {
                        totalData.IsBold = true;
                    }
                }
            }
        }
        /// <summary>
        /// Builds the income-side B/f row for the second part: the carried row's ExpensesAmount, a
        /// gross profit, becomes Credit. It is inserted at index 0 so that it leads its column.
        /// </summary>
        private void AddNetProfitOrLossDataOfIncomesAndExpensesToOIandOE(List<ProfitAndLossReportData> dataList1, ProfitAndLossReportData data)
        {
            ProfitAndLossReportData _data = new ProfitAndLossReportData();
            _data.AccountName = "Gross Profit/Loss B/f";
            _data.Credit = data.ExpensesAmount;
            _data.CreditInCC = data.ExpensesAmountInCC;
            dataList1.Insert(0, _data);
        }
        /// <summary>
        /// Expense-side counterpart: the carried row's IncomesAmount, a gross loss, becomes Debit,
        /// and this row is also inserted first.
        /// </summary>
        private void AddNetProfitOrLossDataOfIncomesAndExpensesToOIandOExpenses(List<ProfitAndLossReportData> dataList1, ProfitAndLossReportData data)
        {
            ProfitAndLossReportData _data = new ProfitAndLossReportData();
            _data.AccountName = "Gross Profit/Loss B/f";
            _data.Debit = data.IncomesAmount;
            _data.DebitInCC = data.IncomesAmountInCC;
            dataList1.Insert(0, _data);
        }

        /// <summary>
        /// Appends a row labelled Total in the expense name column. It holds the sums of both
        /// amount columns, in both currencies, over every row already in the list.
        /// </summary>
        private void AddTotalDebitsAndTotalCreditsLine(List<ProfitAndLossReportData> dataList)
        {
            ProfitAndLossReportData data = new ProfitAndLossReportData();
            data.ExpenseAccount = "Total";
            data.IncomesAmount = dataList.Sum(x => x.IncomesAmount);
            data.IncomesAmountInCC = dataList.Sum(x => x.IncomesAmountInCC);
            data.ExpensesAmount = dataList.Sum(x => x.ExpensesAmount);
            data.ExpensesAmountInCC = dataList.Sum(x => x.ExpensesAmountInCC);
            dataList.Add(data);
        }
        /// <summary>
        /// Adds one balancing row when incomes and expenses differ in either currency. A positive
        /// difference goes on the expense side and a negative one on the income side as its
        /// absolute value, so both columns then sum the same. Base and CC amounts are placed
        /// independently, so if their signs differ, one row carries the label on both sides.
        /// Example: incomes of 500 and expenses of 800 give -300, so IncomesAmount is 300 and both
        /// sides total 800.
        /// </summary>
        private void GetNetProfitorLoss(List<ProfitAndLossReportData> dataSource, int part)
        {
            decimal expensesSum = dataSource.Sum(x => x.ExpensesAmount);
            decimal incomesSum = dataSource.Sum(x => x.IncomesAmount);
            decimal expensesInCCSum = dataSource.Sum(x => x.ExpensesAmountInCC);
            decimal incomesInCCSum = dataSource.Sum(x => x.IncomesAmountInCC);
            decimal incomesM = incomesSum - expensesSum;
            decimal incomesInCCM = incomesInCCSum - expensesInCCSum;
            ProfitAndLossReportData findata = new ProfitAndLossReportData();

            // When both differences are zero, no row is added and the list's last row stays as it
            // was.
            if (!incomesM.Equals(decimal.Zero) || !incomesInCCM.Equals(decimal.Zero))
            {
                if (part == 1)
                {
                    findata.Part = 1;

                    if (incomesM > 0)
                    {
                        findata.ExpenseAccount = "Gross Profit/Loss C/f";
                        findata.ExpensesAmount = incomesM;
                    }
                    else if (incomesM < 0)
                    {
                        findata.AccountName = "Gross Profit/Loss C/f";
                        findata.IncomesAmount = Math.Abs(incomesM);
                    }

                    if (incomesInCCM > 0)
                    {
                        findata.ExpenseAccount = "Gross Profit/Loss C/f";
                        findata.ExpensesAmountInCC = incomesInCCM;
                    }
                    else if (incomesInCCM < 0)
                    {
                        findata.AccountName = "Gross Profit/Loss C/f";
                        findata.IncomesAmountInCC = Math.Abs(incomesInCCM);
                    }

                    dataSource.Add(findata);
                }
                else
                {
                    findata.Part = 2;
                    if (incomesM > 0)
                    {
                        findata.ExpenseAccount = "Net Profit/Loss";
                        findata.ExpensesAmount = incomesM;
                    }
                    else if (incomesM < 0)
                    {
                        findata.AccountName = "Net Profit/Loss";
                        findata.IncomesAmount = Math.Abs(incomesM);
                    }

                    if (incomesInCCM > 0)
                    {
                        findata.ExpenseAccount = "Net Profit/Loss";
                        findata.ExpensesAmountInCC = incomesInCCM;
                    }
                    else if (incomesInCCM < 0)
                    {
                        findata.AccountName = "Net Profit/Loss";
                        findata.IncomesAmountInCC = Math.Abs(incomesInCCM);
                    }

                    dataSource.Add(findata);
                }
            }
        }

        /// <summary>
        /// Shared between the stock methods and the View handler. These hold the opening and
        /// closing stock values and the valuation method read from company settings; all are reset
        /// at the start of View and passed to the view model.
        /// </summary>
        decimal openingStkValue = 0;
        decimal closingStkValue = 0;
        int stkValuation = 0;

        /// <summary>
        /// Values stock for the selected branches at one date and stores the total in
        /// openingStkValue or closingStkValue. Only valuation method 2 computes anything; for any
        /// other value, both fields keep what they held.
        /// </summary>
        public void GetStkValue(string[] selBranchList, string date, bool openingStockValue, List<string> branchlist)
        {
            XElement comapanyElement = GetCompanyInfoDataXEle();
            // Takes StkValuation from the first child element that has it. If none has it,
            // stkValuation keeps its previous value.
            foreach (XElement xEle in comapanyElement.Elements())
            {
                if (xEle.Attribute("StkValuation") != null)
                {
                    stkValuation = Convert.ToInt32(xEle.Attribute("StkValuation").Value);
                    break;
                }
            }
            if (stkValuation == 2)
            {
                XElement selectXEle = new XElement("ReportData");
                // DateChecking is 1 for the opening call and 0 for the closing call.
                XElement xOptData = new XElement("Options", new XAttribute("AsAtDate", date));
                xOptData.Add(new XAttribute("DateChecking", Convert.ToInt32(openingStockValue)));
                StockValuationFIFOHelper sfh = new StockValuationFIFOHelper();
                // The helper adds its own menu inputs to Options before Options is attached to the
                // request.
                sfh.InputMenuXELementPreparation(xOptData);
                selectXEle.Add(xOptData);
                List<LandevelReportColumnsData> _optionsList = _reportData.reportOptionsList.Where(x => x.ColumnName.Equals(FCols.BranchId.ToString())).ToList();

                // Same All test as the View handler. Here the branches become OptionsData children
                // of Options, using the list that the View handler filled for All.
                if (_optionsList[0].combocheckBoxList != null && _optionsList[0].combocheckBoxList.Count() > 0
                    && _optionsList[0].combocheckBoxList[0].Selected
                    && _optionsList[0].combocheckBoxList[0].Name.Equals("All"))
                {
                    foreach (string bra in branchlist)
                    {
                        XElement branEle = new XElement("OptionsData",
                            new XAttribute("BranchId", bra));
                        xOptData.Add(branEle);
                    }
                }
                else
                {
                    for (int i = 0; i < selBranchList.Count(); i++)
                    {
                        XElement branEle = new XElement("OptionsData",
                        new XAttribute("BranchId", selBranchList[i]));
                        xOptData.Add(branEle);
                    }
                }
                // Input and output rows are fetched with the same request, differing only in
                // transaction type.
                List<StockValuationReportData> inputList = dch.GetReportDataList(OldSPNames.StockValuationFIFOReport.ToString(), selectXEle, OldTransTypes.InputForStockValuation.ToString(), new StockValuationReportData()).Cast<StockValuationReportData>().ToList();
                List<StockValuationReportData> oputList = dch.GetReportDataList(OldSPNames.StockValuationFIFOReport.ToString(), selectXEle, OldTransTypes.OutputForStockValueation.ToString(), new StockValuationReportData()).Cast<StockValuationReportData>().ToList();
                List<StockValuationReportData> valList = new List<StockValuationReportData>();
                // With no input rows the target field is not touched, so it stays at the zero that
                // View set.
                if (inputList != null && inputList.Count > 0)
                {
                    if (oputList != null)
                    {
                        valList = sfh.GetFinalListDataByBalance(inputList, oputList);
                    }
                    if (valList != null && valList.Count > 0)
                    {
                        // Each balanced row is valued as its remaining InputQty times Price, and
                        // the sum of these is the stock value. For example, rows of 3 at 4 and 2
                        // at 5 give 22.
                        valList.Select(x => { x.Value = x.InputQty * x.Price; return x; }).ToList();
                        if (openingStockValue)
                            openingStkValue = valList.Sum(x => x.Value);
                        else
                            closingStkValue = valList.Sum(x => x.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Nets outgoing quantities against incoming rows per product and storage bin, consuming
        /// incoming rows in list order, and returns the rows that still hold stock. The passed-in
        /// rows are changed in place. If the output list is empty, the input list is returned as
        /// is; if both lists are empty, an empty list is returned.
        /// </summary>
        public List<StockValuationReportData> GetFinalListData(List<StockValuationReportData> inputFilterList, List<StockValuationReportData> outputFilterList)
        {
            List<StockValuationReportData> tempList = new List<StockValuationReportData>();

            // Bins come only from input rows, so outputs for a product are only looked at in bins
            // that hold some input row.
            List<string> bins = inputFilterList.Select(x => x.StorageBin).Distinct().ToList();
            List<string> products = inputFilterList.Select(x => x.Product).Distinct().ToList();
            List<string> outputProducts = outputFilterList.Select(x => x.Product).Distinct().ToList();

            products.AddRange(outputProducts);

            foreach (var indata in products.Distinct().ToList())
            {
                if (outputFilterList.Count() > 0)
                {
                    foreach (var bin in bins)
                    {
                        var tempInputList = inputFilterList.Where(x => x.Product.Equals(indata) && x.StorageBin.Equals(bin)).ToList();
                        if (tempInputList != null && tempInputList.Count > 0)
                        {
                            var tempOutputList = outputFilterList.Where(x => x.Product.Equals(indata) && x.StorageBin.Equals(bin)).ToList();
                            if (tempOutputList != null && tempOutputList.Count > 0)
                            {
                                // Only the first matching output row's Qty is consumed for this
                                // product and bin.
                                var outputQty = tempOutputList[0].Qty;
                                var outputtempqty = outputQty;
                                foreach (var x in tempInputList)
                                {
                                    // Example: inputs of 10 then 5 against an output of 12. The
                                    // first input is used up, leaving 2 to consume; the second
                                    // drops to 3 with InputQty set to 3, and only the second is
                                    // kept.
                                    if (outputtempqty > x.InputQty)
                                    {
                                        x.ReducedQty = x.InputQty;
                                        x.InputBalQty = 0;
                                        x.OutputBalQty = outputtempqty - x.InputQty;
                                        outputtempqty = x.OutputBalQty;
                                    }
                                    else if (outputtempqty < x.InputQty)
                                    {
                                        x.ReducedQty = outputtempqty;
                                        x.InputBalQty = x.InputQty - outputtempqty;
                                        x.OutputBalQty = 0;
                                        x.InputQty = x.InputBalQty;
                                        outputtempqty = x.OutputBalQty;
                                    }
                                    else if (outputtempqty == x.InputQty)
                                    {
                                        x.ReducedQty = x.InputQty;
                                        x.InputBalQty = 0;
                                        x.OutputBalQty = 0;
                                        outputtempqty = x.OutputBalQty;
                                    }
                                }
                                List<StockValuationReportData> tempInputFilterList = new List<StockValuationReportData>();
                                // Rows that were fully used up have InputBalQty 0 and are dropped.
                                tempInputFilterList = tempInputList.Where(x => (!x.InputBalQty.Equals(0))).ToList();
                                // If every input was used and output still remains, one row is
                                // kept with the shortfall as a negative quantity. For example, an
                                // input of 10 against an output of 15 gives InputQty -5. An exact
                                // match keeps nothing.
                                if (tempInputFilterList.Count == 0)
                                {
                                    if (!outputtempqty.Equals(0))
                                    {
                                        tempInputList.Select(x => { x.InputBalQty = -outputtempqty; return x; }).ToList();
                                        tempInputList.Select(x => { x.InputQty = x.InputBalQty; return x; }).ToList();
                                        tempList.Add(tempInputList[0]);
                                    }
                                }
                                else
                                {
                                    tempList.AddRange(tempInputFilterList);
                                }
                            }
                            else
                            {
                                // When there is no output for this product and bin, the inputs are
                                // kept with their quantities unchanged.
                                tempList.AddRange(tempInputList);
                            }
                        }
                        
                        // A bin with no inputs for this product but with outputs yields one row
                        // with the first output's Qty negated.
                        if (tempInputList.Count == 0)
                        {
                            var tempOutputList = outputFilterList.Where(x => x.Product.Equals(indata) && x.StorageBin.Equals(bin)).ToList();
                            if (tempOutputList != null && tempOutputList.Count > 0)
                            {
                                tempOutputList.Select(x => { x.InputBalQty = -x.Qty; return x; }).ToList();
                                tempOutputList.Select(x => { x.InputQty = x.InputBalQty; return x; }).ToList();
                                tempList.Add(tempOutputList[0]);
                            }
                        }
                    }
                }
                else
                {
                    // The return happens on the first product, so an empty output list skips all
                    // netting.
                    return inputFilterList;
                }
            }
            return tempList;
        }

        /// <summary>
        /// Company-wide version of GetStkValue: the same steps without branch filters, using the
        /// company-wise procedure and balancing helper.
        /// </summary>
        public void GetStkValueCompanyWise(string date, bool openingStockValue)
        {
            XElement comapanyElement = GetCompanyInfoDataXEle();
            foreach (XElement xEle in comapanyElement.Elements())
            {
                if (xEle.Attribute("StkValuation") != null)
                {
                    stkValuation = Convert.ToInt32(xEle.Attribute("StkValuation").Value);
                    break;
                }
            }
            if (stkValuation == 2)
            {
                XElement selectXEle = new XElement("ReportData");
                XElement xOptData = new XElement("Options", new XAttribute("AsAtDate", date));
                xOptData.Add(new XAttribute("DateChecking", Convert.ToInt32(openingStockValue)));
                StockValuationFIFOHelper sfh = new StockValuationFIFOHelper();
                sfh.InputMenuXELementPreparation(xOptData);
                selectXEle.Add(xOptData);
                List<StockValuationReportData> inputList = dch.GetReportDataList(OldSPNames.StockValuationFIFOCompanyWise.ToString(), selectXEle, OldTransTypes.InputForStockValuation.ToString(), new StockValuationReportData()).Cast<StockValuationReportData>().ToList();
                List<StockValuationReportData> oputList = dch.GetReportDataList(OldSPNames.StockValuationFIFOCompanyWise.ToString(), selectXEle, OldTransTypes.OutputForStockValueation.ToString(), new StockValuationReportData()).Cast<StockValuationReportData>().ToList();
                List<StockValuationReportData> valList = new List<StockValuationReportData>();
                if (inputList != null && inputList.Count > 0)
                {
                    if (oputList != null)
                    {
                        valList = sfh.GetCompanyWiseFinalListDataByBalance(inputList, oputList);
                    }
                    if (valList != null && valList.Count > 0)
                    {
                        valList.Select(x => { x.Value = x.InputQty * x.Price; return x; }).ToList();
                        if (openingStockValue)
                            openingStkValue = valList.Sum(x => x.Value);
                        else
                            closingStkValue = valList.Sum(x => x.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Same netting as GetFinalListData, grouped by product only with no storage bin split. For
        /// example, inputs of 4 and 6 against an output of 7 leave the second row with 3.
        /// </summary>
        public List<StockValuationReportData> GetFinalListDataCompanywiseStockValuation(List<StockValuationReportData> inputFilterList, List<StockValuationReportData> outputFilterList)
        {
            List<StockValuationReportData> tempList = new List<StockValuationReportData>();


            List<string> products = inputFilterList.Select(x => x.Product).Distinct().ToList();
            List<string> outputProducts = outputFilterList.Select(x => x.Product).Distinct().ToList();

            products.AddRange(outputProducts);

            foreach (var indata in products.Distinct().ToList())
            {
                if (outputFilterList.Count() > 0)
                {  
                    var tempInputList = inputFilterList.Where(x => x.Product.Equals(indata)).ToList();
                    if (tempInputList != null && tempInputList.Count > 0)
                    {
                        var tempOutputList = outputFilterList.Where(x => x.Product.Equals(indata)).ToList();
                        if (tempOutputList != null && tempOutputList.Count > 0)
                        {
                            // Again, only the first output row's Qty per product is used.
                            var outputQty = tempOutputList[0].Qty;
                            var outputtempqty = outputQty;
                            foreach (var x in tempInputList)
                            {
                                if (outputtempqty > x.InputQty)
                                {
                                    x.ReducedQty = x.InputQty;
                                    x.InputBalQty = 0;
                                    x.OutputBalQty = outputtempqty - x.InputQty;
                                    outputtempqty = x.OutputBalQty;
                                }
                                else if (outputtempqty < x.InputQty)
                                {
                                    x.ReducedQty = outputtempqty;
                                    x.InputBalQty = x.InputQty - outputtempqty;
                                    x.OutputBalQty = 0;
                                    x.InputQty = x.InputBalQty;
                                    outputtempqty = x.OutputBalQty;
                                }
                                else if (outputtempqty == x.InputQty)
                                {
                                    x.ReducedQty = x.InputQty;
                                    x.InputBalQty = 0;
                                    x.OutputBalQty = 0;
                                    outputtempqty = x.OutputBalQty;
                                }
                            }
                            List<StockValuationReportData> tempInputFilterList = new List<StockValuationReportData>();
                            tempInputFilterList = tempInputList.Where(x => (!x.InputBalQty.Equals(0))).ToList();
                            // An oversold product comes back as one row carrying the negative
                            // remainder.
                            if (tempInputFilterList.Count == 0)
                            {
                                if (!outputtempqty.Equals(0))
                                {
                                    tempInputList.Select(x => { x.InputBalQty = -outputtempqty; return x; }).ToList();
                                    tempInputList.Select(x => { x.InputQty = x.InputBalQty; return x; }).ToList();
                                    tempList.Add(tempInputList[0]);
                                }
                            }
                            else
                            {
                                tempList.AddRange(tempInputFilterList);
                            }
                        }
                        else
                        {
                            tempList.AddRange(tempInputList);
                        }
                    }

                    // A product that appears only in the output list gives a single negative row.
                    if (tempInputList.Count == 0)
                    {
                        var tempOutputList = outputFilterList.Where(x => x.Product.Equals(indata)).ToList();
                        if (tempOutputList != null && tempOutputList.Count > 0)
                        {
                            tempOutputList.Select(x => { x.InputBalQty = -x.Qty; return x; }).ToList();
                            tempOutputList.Select(x => { x.InputQty = x.InputBalQty; return x; }).ToList();
                            tempList.Add(tempOutputList[0]);
                        }
                    }
                }
                else
                {
                    // As in the per-bin version, an empty output list returns the input rows
                    // unchanged.
                    return inputFilterList;
                }
            }
            return tempList;
        }
    }
}
