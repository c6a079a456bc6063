/*
 * Builds a profit-and-loss report screen from stored-procedure XML. A View click sends the chosen
 * dates, financial year, menu ids and branch ids, then parses the returned rows into
 * ProfitAndLossReportData with their ancestor group rows and indented names. It adds a net profit
 * or loss row, rolls child amounts up into group rows, reorders everything into a tree and binds
 * it to the grid. For one company preference value it first computes opening and closing stock
 * values, which GetReportDataList then reads, so those calls must come first. Export and Pivot
 * both rebuild a five-column DataTable from whatever list the grid currently shows.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpo.DB;
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik.DynamicAddedReports;
using GarbeVik.Helpers;
using GarbeVik.Models;
using GarbeVik.Pivot;
using GarbeVik.ReportByDataTable;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;

namespace GarbeVik
{
	/// <summary>
	/// Report control built on DynamicUserReports. It overrides export, header-button handling and
	/// default-design restore, and keeps the flat row list, the tree-ordered output list and the
	/// stock values as state shared across one View run.
	/// </summary>
	public class FIProfitAndLossReportUC: DynamicUserReports   
	{
		/// <summary>
		/// Holds the report options (dates, financial year, branch selection) and the column list;
		/// the same object is passed to the base constructor and to the export and pivot helpers.
		/// </summary>
		private readonly FusilUserReportData _reportData;

        private readonly ProfitAndLossReportViewModel _viewModel;

        /// <summary>
        /// Flat list of rows for the current run: the parsed rows plus the net profit rows. Group
        /// totals are written into these objects in place, and the tree ordering reads from this
        /// list.
        /// </summary>
        private List<ProfitAndLossReportData> classList;
        /// <summary>
        /// Tree-ordered rows that are bound to the grid. It is cleared and refilled on each
        /// successful View, and replaced by a new empty list when no data comes back.
        /// </summary>
        private List<ProfitAndLossReportData> newClassList;
        /// <summary>
        /// msh shows the "Please Select Branch." prompt when no branch id is chosen; keysList is
        /// only checked for null during View.
        /// </summary>
        private readonly List<string> keysList; private readonly FI_MessageLib.Helper.MSGHelper msh;
        private readonly List<string> valuesList;
        private readonly List<ReportConfigConditionsData> conditionsList;
        /// <summary>
        /// Connection helper used for the account tree, the report query and the company preference
        /// query.
        /// </summary>
        private readonly BelveLin.Helpers.DataConnHelper dch;
        /// <summary>
        /// Cached account hierarchy (Id, Name, ParentId, TypeId). It is loaded in the constructor
        /// and reloaded during View; ApplyEmptySpaces and GetParentData resolve parents from it
        /// before falling back to a database lookup.
        /// </summary>
        public List<CommonMstData> AccountsTreeList;
        /// <summary>
        /// Debit and Credit totals keyed by column name. GetFilterList rebuilds this from the
        /// view-model summary each time rows are bound.
        /// </summary>
        private readonly Dictionary<string, string> dicList;
        /// <summary>
        /// Same as dicList but for the DebitInCC and CreditInCC columns.
        /// </summary>
        private readonly Dictionary<string, string> dicListInCC;
        //** Stock valuation reports purpose
        private decimal openingStkValue = 0;
        /// <summary>
        /// Sum of Value over the merged stock lots at the To date; it feeds the closing stock rows
        /// when stkValuation is 2.
        /// </summary>
        private decimal closingStkValue = 0;
        /// <summary>
        /// Company preference value read by the stock methods. It is reset to 0 at the start of
        /// each View, so if no preference element carries the attribute, the stock replacement and
        /// the zero-row filtering in GetReportDataList stay off.
        /// </summary>
        private int stkValuation = 0;
        /// <summary>
        /// Supplies the selected branch ids as text and the user's branch list used when "All" is
        /// chosen.
        /// </summary>
        private readonly ReportListHelper _rlh;
        /// <summary>
        /// Creates the working lists and helpers, then loads the account tree straight away, so
        /// building the control already makes a database call. The From and To date options are
        /// seeded with the company session dates, so the first View has a range even if the user
        /// changes nothing.
        /// </summary>
        public FIProfitAndLossReportUC(int menuItemId, FusilUserReportData reportData, bool isPivot, FI_SessionLib.Constants.LandevelMenuItemData fmData) : base(menuItemId, reportData, isPivot, fmData)
        {
            _reportData = reportData;
            _design.EnableQtyToPrintToEditMode();
            _viewModel = new ProfitAndLossReportViewModel();
            classList = new List<ProfitAndLossReportData>();
            newClassList = new List<ProfitAndLossReportData>();
            msh = new FI_MessageLib.Helper.MSGHelper();
            keysList = new List<string>();
            valuesList = new List<string>();
            conditionsList = new List<ReportConfigConditionsData>();
            dch = new BelveLin.Helpers.DataConnHelper();
            _rlh = new ReportListHelper();
            dicList = new Dictionary<string, string>();
            dicListInCC = new Dictionary<string, string>();
            // Loaded here so GetParentData and ApplyEmptySpaces have a tree even before the first
            // View reloads it.
            AccountsTreeList = AccountstreeList();
            // colorsColumnXEle is a field initializer, so it already exists when the constructor
            // body runs and Tag is never null here.
            this.Tag = colorsColumnXEle;
            // Stored by key in the options data; GetReportValuesWhenViewClick reads these two keys
            // back as DateTime values.
            _reportData._reportOptData.AssignKeyValue(FCols.FromDate.ToString(), LoginUserSession._companyFromDate);
            _reportData._reportOptData.AssignKeyValue(FCols.ToDate.ToString(), LoginUserSession._companyToDate);
        }

        #region export
        /// <summary>
        /// Exports only the rows currently bound to the grid, copied into a DataTable and converted
        /// to a dictionary list for the export helper. It returns the helper's result, or null when
        /// there is no data or an exception is caught and shown.
        /// </summary>
        public override string ExportReport()
        {
            try
            {
                // The grid's source is null before the first View, and that case gets the same "no
                // data" message as an empty list.
                if (_design._gridControl.ItemsSource != null)
                {
                    // The cast with "as" gives null when the grid holds anything other than this
                    // row list, which also falls into the "no data" message.
                    var dataSource = _design._gridControl.ItemsSource as List<ProfitAndLossReportData>;
                    if (dataSource != null && dataSource.Count > 0)
                    {
                        // Columns added by name only have string type, so the decimal amounts are
                        // stored as their text form in this table.
                        DataTable dt = new DataTable();
                        dt.Columns.Add("AccountName");
                        dt.Columns.Add("Debit");
                        dt.Columns.Add("Credit");
                        dt.Columns.Add("DebitInCC");
                        dt.Columns.Add("CreditInCC");
                       
                        // Copies rows in the grid's list order, which is the tree order built by
                        // the View run, not any sorting applied in the grid.
                        for (int i = 0; i < dataSource.Count(); i++)
                        {
                            DataRow dr = dt.NewRow();
                            dr["AccountName"] = dataSource[i].AccountName;
                            dr["Debit"] = dataSource[i].Debit;
                            dr["Credit"] = dataSource[i].Credit;
                            dr["DebitInCC"] = dataSource[i].DebitInCC;
                            dr["CreditInCC"] = dataSource[i].CreditInCC;
                            dt.Rows.Add(dr);
                        }
                        List<Dictionary<string, object>> dictList = _design.GetDataTableDictionaryList(dt);
                        DynamicExportHelper _dEH = new DynamicExportHelper(_menuItemId,_menuItemName);
                        // The last argument is an empty dictionary, so no extra named data sets go
                        // along with the main row list.
                        return _dEH.ExportProcess111(
                            _reportData,
                            _reportData.reportColumnsList,
                            dictList,
                            _design._gridControl,
                            new Dictionary<string, List<Dictionary<string, object>>>()
                            );
                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "There is no Data.");
                    }
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "There is no Data.");
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or exporting is shown to the user and the method
                // falls through to return null.
                MessageBox.Show(ex.Message);
            }
            return null;
        }
        #endregion
        #region Dynamic View Click
        /// <summary>
        /// Forwards the body button to the base handler only when column data is given; a null
        /// column does nothing.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                var colName = columnData.ColumnName;
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }
        /// <summary>
        /// Routes header buttons by column name: "View" builds the report, "Pivot" opens the pivot
        /// from the bound rows, and every other name goes to the base handler. A null column does
        /// nothing.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                var colName = columnData.ColumnName;
                switch (colName)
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
        #endregion
        #region Pivot
        private void Pivot_Click(object sender, RoutedEventArgs e)
        {
            PivotProcess();
        }
        /// <summary>
        /// Builds the same five-column string table as ExportReport from the bound rows and passes
        /// it to the pivot process. It shows "There is no Data." when the grid is unbound or empty.
        /// </summary>
        private void PivotProcess()
        {
            try
            {
                if (_design._gridControl.ItemsSource != null)
                {
                    var dataSource = _design._gridControl.ItemsSource as List<ProfitAndLossReportData>;
                    if (dataSource != null && dataSource.Count > 0)
                    {
                        DataTable dt = new DataTable();
                        dt.Columns.Add("AccountName");
                        dt.Columns.Add("Debit");
                        dt.Columns.Add("Credit");
                        dt.Columns.Add("DebitInCC");
                        dt.Columns.Add("CreditInCC");
                        for (int i = 0; i < dataSource.Count(); i++)
                        {
                            DataRow dr = dt.NewRow();
                            dr["AccountName"] = dataSource[i].AccountName;
                            dr["Debit"] = dataSource[i].Debit;
                            dr["Credit"] = dataSource[i].Credit;
                            dr["DebitInCC"] = dataSource[i].DebitInCC;
                            dr["CreditInCC"] = dataSource[i].CreditInCC;
                            dt.Rows.Add(dr);
                        }
                        // Users whose role id is 1 pass the ApplyAll setting from reportData;
                        // every other role passes 1.
                        int applyAll;
                        if (CalroVio.Enums.LoginUserSessionForDataLib._userRoleId == 1)
                        {
                            applyAll = Convert.ToInt32(reportData.ApplyAll);
                        }
                        else
                        {
                            applyAll = 1;
                        }
                        ReportPivotProcess _ppro = new ReportPivotProcess();
                        _ppro.PivotProcess(_menuItemId, _menuItemName, dt, applyAll, _reportData);
                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "There is no Data.");
                    }
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "There is no Data.");
                }
            }
            catch(Exception ex)
            {
                // Exceptions from the table build or the pivot helper are shown in a message box
                // and not rethrown.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #region tree


        /// <summary>
        /// Fetches the account hierarchy from the master procedure with an empty MstData request
        /// and maps each returned element's MstId, Name, ParentId and TypeId attributes. An empty
        /// result gives an empty list; an element missing any of the four attributes makes
        /// Attribute return null and the Value access throws.
        /// </summary>
        public List<CommonMstData> AccountstreeList()
        {
            List<CommonMstData> accountsList = new List<CommonMstData>();
            XElement AcXEle = new XElement("Mst", new XElement("MstData"));
            // The request XML carries no filter, so the result is whatever the
            // GetTheamAccountsList transaction returns in full.
            string Result = dch.GetResultFromDataBase(OldSPNames.GetMst.ToString(), AcXEle, OldTransTypes.GetTheamAccountsList.ToString());
            if (!string.IsNullOrEmpty(Result))
            {
                XElement Ac = XElement.Parse(Result);
                // Each direct child element becomes one entry, in document order.
                foreach (XElement item in Ac.Elements())
                {
                    CommonMstData data = new CommonMstData()
                    {
                        Id = Convert.ToInt32(item.Attribute(CommonMstDataConstants.MstId).Value),
                        Name = item.Attribute(CommonMstDataConstants.Name).Value,
                        ParentId = Convert.ToInt32(item.Attribute(CommonMstDataConstants.ParentId).Value),
                        TypeId = Convert.ToInt32(item.Attribute(CommonMstDataConstants.TypeId).Value)
                    };
                    accountsList.Add(data);
                }
            }
            return accountsList;
        }
        #endregion
        #region ViewClickProcess
        /// <summary>
        /// Main View pipeline: reset stock state, query the report procedure for the chosen
        /// branches, compute stock values, parse rows, add net profit rows, roll up group totals,
        /// order rows into a tree, bind the grid, then renumber rows. Any exception is shown in a
        /// message box and the grid keeps whatever was bound before the failure point.
        /// </summary>
        private void GetReportValuesWhenViewClick()
        {
            try
            {
                // Cleared so values from an earlier run cannot leak into this one when the
                // preference read or the stock queries do not set them.
                stkValuation = 0;
                openingStkValue = 0;
                closingStkValue = 0;
                // Reloaded so parent lookups see the current account masters.
                AccountsTreeList = AccountstreeList();

                DateTime dtFrom = _reportData._reportOptData.GetDateTimeResultOfMember(FCols.FromDate.ToString());
                DateTime dtTo = _reportData._reportOptData.GetDateTimeResultOfMember(FCols.ToDate.ToString());
                ReportCMD fYear = _reportData._reportOptData.GetCommonMstDataResultOfMember(CalroVio.Enums.FCols.FinancialYearId.ToString());
                string Result = string.Empty;
                // Branch ids come back as one comma-separated string. For example "3,7" splits
                // into "3" and "7"; line breaks are stripped first so they do not end up inside an
                // id.
                string branchIds=_rlh.GetValueByType("BranchId", _reportData);
                string[] selectedBranchany = branchIds.Replace(Environment.NewLine, string.Empty).Split(',').ToList().ToArray();
                // The [0] lookups on this list below assume a BranchId option exists; without one
                // they throw and the catch shows the error message.
                List<FusilReportColumnsData> branchData = _reportData.reportOptionsList.Where(x => x.ColumnName.Equals("BranchId")).ToList();
                // With no branch selected, Result stays empty, so the code after this block binds
                // an empty list.
                if (!string.IsNullOrEmpty(branchIds))
                {
                    XElement ReportDataXEle = new XElement("ReportData");
                    // Dates go out as yyyy-MM-dd text, together with the selected financial year's
                    // Id.
                    XElement OptionsXEle = new XElement("Options",
                        new XAttribute("FromDate", dtFrom.ToString("yyyy-MM-dd")),
                        new XAttribute("ToDate", dtTo.ToString("yyyy-MM-dd")),
                        new XAttribute("FinancialYearId", fYear.Id)
                        );
                    ReportDataXEle.Add(OptionsXEle);
                    // Each InputMenuData child carries one menu id from the enum; the stored
                    // procedure receives all of them in this order.
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.SalaryMaster))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.EmployeeMaster))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.SubTax))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.Tax))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.Campus))));

                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.Stores))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.ChOfAcc))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.VSeries))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.Product))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.ProductGroup))));

                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.TriMaster))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.TriMasterGroup))));

                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.BillSundry))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.Supplier))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.Customer))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.Branch))));

                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.Storage))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.StorageGroup))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.Unit))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.UnitGroup))));

                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.City))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.State))));
                    OptionsXEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.Country))));
                    // When the first checkbox entry is selected and named "All", the user's full
                    // branch list is sent instead of the ids parsed from the text.
                    if (branchData[0].combocheckBoxList != null && branchData[0].combocheckBoxList.Count() > 0 && branchData[0].combocheckBoxList[0].Selected && branchData[0].combocheckBoxList[0].Name.Equals("All"))
                    {
                        foreach (string each_branch in _rlh.GetUserRequiredBranchesList())
                        {
                            XElement reqXele = new XElement("MstData", new XAttribute(FCols.BranchId.ToString(), each_branch));
                            OptionsXEle.Add(reqXele);
                        }
                        // Both branch paths call the same procedure and transaction type; only the
                        // MstData branch children differ.
                        Result = dch.GetResultFromDataBase(CalroVio.Enums.OldSPNames.Zp_PrflAndLsTAccon.ToString(), ReportDataXEle, OldTransTypes.TrialBalance.ToString());
                    }
                    else
                    {
                        // One MstData child per parsed id, in the order they appeared in the text.
                        for (int i = 0; i < selectedBranchany.Count(); i++)
                        {
                            XElement reqXele = new XElement("MstData", new XAttribute(FCols.BranchId.ToString(), selectedBranchany[i]));
                            OptionsXEle.Add(reqXele);
                        }
                        Result = dch.GetResultFromDataBase(CalroVio.Enums.OldSPNames.Zp_PrflAndLsTAccon.ToString(), ReportDataXEle, OldTransTypes.TrialBalance.ToString());
                    }
                    // The company-wise option picks the stock procedure that takes no branch list.
                    // In both paths the From date computes the opening value (true) and the To
                    // date the closing value (false), and both must finish before
                    // GetReportDataList reads them.
                    if (LoginUserOptions.EnableCompanyWiseStockValuation)
                    {
                        GetStkValueCompanyWise(dtFrom.ToString("yyyy-MM-dd"), true);
                        GetStkValueCompanyWise(dtTo.ToString("yyyy-MM-dd"), false);
                    }
                    else
                    {
                        // This branch-wise path takes its dates from dtFrom and dtTo.
                        GetStkValue(selectedBranchany, dtFrom.ToString("yyyy-MM-dd"), true);
                        GetStkValue(selectedBranchany, dtTo.ToString("yyyy-MM-dd"), false);
                    }
                }
                else
                {
                    msh.MessageBox(MessageType.Information, "Please Select Branch.");
                }
                // An empty Result covers both the no-branch case and an empty procedure reply.
                if (!string.IsNullOrEmpty(Result))
                {
                    // Reloaded a second time right before parsing, so GetParentData and
                    // ApplyEmptySpaces work from a fresh tree.
                    AccountsTreeList = AccountstreeList();
                    XElement TrialBalanceXEle = XElement.Parse(Result);

                    // Parses the rows using openingStkValue, closingStkValue and stkValuation,
                    // which the stock calls above have just set.
                    List<ProfitAndLossReportData> mainClassList = GetReportDataList(TrialBalanceXEle);
                    int keysValuesCount = conditionsList.Count;
                    if (keysList != null && valuesList != null)
                    {
                        int valCount = valuesList.Count;

                    }
                    classList = mainClassList;
                    // Runs before GroupsTotalCalculation, so its sums cover rows before any parent
                    // totals are written; after the roll-up, parent rows would hold copies of
                    // their children's sums and add them in again.
                    GetNetProfitorLoss(classList);
                    // Writes each head's and group's totals into the row objects in classList,
                    // which are the same objects ListFiltering adds to newClassList.
                    GroupsTotalCalculation();
                    // ListFiltering appends with AddRange, so the list must be emptied first or
                    // the rows of the previous run would stay on top.
                    newClassList.Clear();
                    // Balance-sheet heads and their subtrees come first, then trading-account
                    // heads, then the remaining top-level rows, which sets the order seen in the
                    // grid.
                    ListFiltering(Convert.ToInt32(MstTypeId.BalanceSheetHeads));
                    ListFiltering(Convert.ToInt32(MstTypeId.TradingAccountHeads));
                    ListFiltering();
                    // newClassList is the same list instance as on the previous run, so setting it
                    // again without clearing first would not register as a change to the grid.
                    _design._gridControl.ItemsSource = null;
                    // Final Binding Process
                    _design._gridControl.ItemsSource = newClassList;
                    // Bolding runs on the bound list so the flag lands on the rows the grid shows.
                    MakeTotalRowBold(newClassList);
                    // Rebuilds the summary dictionaries from the rows visible after binding.
                    GetFilterList(_design._gridControl);
                    _design._gridControl.UpdateTotalSummary();
                }
                else
                {
                    _design._gridControl.ItemsSource = null;
                    newClassList = new List<ProfitAndLossReportData>();
                    _design._gridControl.ItemsSource = newClassList;
                    _design._gridControl.UpdateTotalSummary();
                }
                // Row numbers run from 1 in final tree order and are assigned on both the data
                // path and the empty path.
                for (int i = 0; i < newClassList.Count; i++)
                {
                    newClassList[i].RNo = i + 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }
        /// <summary>
        /// Computes one stock value, opening or closing, for the given branches when the company
        /// preference is 2. The method builds an AsAtDate request, fetches two lot lists from the
        /// branch-wise procedure, merges them through the helper, and sums InputQty times Price
        /// into openingStkValue or closingStkValue. For any other preference value it leaves both
        /// fields untouched.
        /// </summary>
        public void GetStkValue(string[] branchlist,string date, bool openingStockValue)
        {

            // The [0] lookups on this list assume a BranchId option exists, as in the View method.
            List<FusilReportColumnsData> branchData = _reportData.reportOptionsList.Where(x => x.ColumnName.Equals("BranchId")).ToList();
            List<String> branchids = new List<string>();
            XElement companyInfoXEle = GetCompanyInfoDataXEle();
            List<String> alertMessage = new List<string>();
            #region CompanyPreferenceOps
            // The first preference element that carries the attribute wins; if none does,
            // stkValuation keeps the value it already had, which is 0 after the View reset.
            foreach (XElement stockvaluationdata in companyInfoXEle.Elements())
            {
                if (stockvaluationdata.Attribute(CompanyInfoKeyConstants.StkValuation) != null)
                {
                    stkValuation = Convert.ToInt32(stockvaluationdata.Attribute(CompanyInfoKeyConstants.StkValuation).Value);
                    break;
                }
            }
            #endregion
            #region FIFOOps
            if (stkValuation == 2)
            {
                XElement ReportDataXEle = new XElement("ReportData");
                XElement InputXEle = new XElement("Options", new XAttribute("AsAtDate", date));
                // Convert.ToInt32 on a bool gives 1 for the opening call and 0 for the closing
                // call.
                InputXEle.Add(new XAttribute("DateChecking", Convert.ToInt32(openingStockValue)));
                StockValuationFIFOHelper _svfh = new StockValuationFIFOHelper();
                _svfh.InputMenuXELementPreparation(InputXEle);

                // With "All" selected, branch ids come from a direct table query instead of the
                // user's branch list used by the main report query.
                if (branchData[0].combocheckBoxList.Count() > 0 && branchData[0].combocheckBoxList[0].Selected && branchData[0].combocheckBoxList[0].Name.Equals("All"))// Seleted all 0ptions
                {

                    // Selects masters of the branch option's type ids that are not groups (GroupId
                    // 0) and whose Inactive value differs from the InActive enum value.
                    string branchids_Query = @"Select MstId from dbo.Mst Where TypeId in (" +
                         new ReportListHelper().GetMstTypeIdListData(Convert.ToInt32(branchData[0].MstType.Id)) + ") and GroupId=0" +" and Inactive !=" + Convert.ToInt32(CalroVio.Enums.MstInActive.InActive) + "";
                    DataTable gettbldata = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(branchids_Query);
                    if (gettbldata != null && gettbldata.Rows.Count > 0)
                    {
                        for (int i = 0; i < gettbldata.Rows.Count; i++)
                        {
                            branchids.Add(gettbldata.Rows[i]["MstId"].ToString());
                        }
                    }
                    // One OptionsData child per branch id; an empty query result sends the request
                    // with no branch children.
                    foreach (string item in branchids)
                    {
                        System.Xml.Linq.XElement branchdata = new System.Xml.Linq.XElement("OptionsData",
                        new XAttribute("BranchId", item));
                        InputXEle.Add(branchdata);
                    }
                    // The options element is attached only after all branch children are added, in
                    // both paths.
                    ReportDataXEle.Add(InputXEle);
                }
                else// not in Selected Options
                {

                    for (int i = 0; i < branchlist.Count(); i++)
                    {
                        System.Xml.Linq.XElement branchdata = new System.Xml.Linq.XElement("OptionsData",
                        new XAttribute("BranchId", branchlist[i]));
                        InputXEle.Add(branchdata);
                    }
                    ReportDataXEle.Add(InputXEle);
                }
                // The same request is sent twice with different transaction types: the first reply
                // gives the lots for the valuation, and the second gives the closing-side
                // quantities that the helper nets against them.
                List<StockValuationReportData> _ope_fifoData = new BelveLin.Helpers.DataConnHelper().GetReportDataList(CalroVio.Enums.OldSPNames.Zp_Rp_StockValuation_FIFO_BS_Ops.ToString(), ReportDataXEle, CalroVio.Enums.OldTransTypes.StockValuationFIFOReport.ToString(), new StockValuationReportData()).Cast<StockValuationReportData>().ToList();
                List<StockValuationReportData> _closingfifoData = new BelveLin.Helpers.DataConnHelper().GetReportDataList(CalroVio.Enums.OldSPNames.Zp_Rp_StockValuation_FIFO_BS_Ops.ToString(), ReportDataXEle, CalroVio.Enums.OldTransTypes.StockValuationFIFOReportClosing.ToString(), new StockValuationReportData()).Cast<StockValuationReportData>().ToList();
                List<StockValuationReportData> fifofinaldata = new List<StockValuationReportData>();
                // When the first reply is empty, no value is set and the field keeps its reset
                // value of 0.
                if (_ope_fifoData != null && _ope_fifoData.Count > 0)
                {
                    if (_closingfifoData != null)
                    {
                        fifofinaldata = new StockValuationFIFOHelper().GetFinalListDataByBalance(_ope_fifoData, _closingfifoData);
                    }
                    if (fifofinaldata != null && fifofinaldata.Count > 0)
                    {
                        // Select is lazy, so ToList is what actually runs the lambda; it writes
                        // Value on each lot in place and the returned list is discarded. For
                        // example, InputQty 4 at Price 12.5 gives Value 50.
                        fifofinaldata.Select(x => { x.Value = x.InputQty * x.Price; return x; }).ToList();
                        // The flag picks which field receives the sum, so one call never sets
                        // both.
                        if (openingStockValue)
                        {
                            openingStkValue = fifofinaldata.Sum(x => x.Value);
                        }
                        else
                        {
                            closingStkValue = fifofinaldata.Sum(x => x.Value);

                        }
                    }
                }

            }
            #endregion
        }
        /// <summary>
        /// Nets output quantities against input lots first in, first out, per product and storage
        /// bin, and returns the lots that still have a balance. The objects are changed in place.
        /// If the output list is empty, the input list is returned unchanged at the first product;
        /// if both lists are empty, an empty list comes back.
        /// </summary>
        public List<StockValuationReportData> GetFinalListData(List<StockValuationReportData> inputFilterList, List<StockValuationReportData> outputFilterList)
        {
            List<StockValuationReportData> finalbalList = new List<StockValuationReportData>();
            // Bins are taken only from the input list, so output rows in bins with no input row
            // are not visited.
            List<string> storagebinlist = inputFilterList.Select(x => x.StorageBin).Distinct().ToList();
            List<string> inproductlist = inputFilterList.Select(x => x.Product).Distinct().ToList();
            List<string> outputproductlist = outputFilterList.Select(x => x.Product).Distinct().ToList();
            // Products from both lists are merged and deduplicated, so a product that only has
            // output rows is still visited.
            inproductlist.AddRange(outputproductlist);
            foreach (string indata in (inproductlist.Distinct()).ToList())
            {
                if (outputFilterList.Count > 0)
                {
                    foreach (string bin in storagebinlist)
                    {
                        List<StockValuationReportData> _inputdata = inputFilterList.Where(x => x.Product.Equals(indata) && x.StorageBin.Equals(bin)).ToList();
                        if (_inputdata != null && _inputdata.Count > 0)
                        {
                            List<StockValuationReportData> _outputdata = outputFilterList.Where(x => x.Product.Equals(indata) && x.StorageBin.Equals(bin)).ToList();
                            if (_outputdata != null && _outputdata.Count > 0)
                            {
                                // Only the first matching output row's Qty is consumed for this
                                // product and bin.
                                decimal outputqty = _outputdata[0].Qty;
                                decimal outputtempqty = outputqty;
                                // Lots are consumed in list order. For example, lots of 5, 3 and 4
                                // against an output of 7: the first is used up (2 left), the
                                // second drops to 1, and the third keeps 4 because 0 remains to
                                // consume.
                                foreach (StockValuationReportData check_insertData in _inputdata)
                                {
                                    // The output exceeds this lot: the whole lot is used up and
                                    // the leftover carries on to the next lot.
                                    if (outputtempqty > check_insertData.InputQty)
                                    {
                                        check_insertData.ReducedQty = check_insertData.InputQty;
                                        check_insertData.InputBalQty = 0;
                                        check_insertData.OutputBalQty = outputtempqty - check_insertData.InputQty;
                                        outputtempqty = check_insertData.OutputBalQty;
                                    }
                                    else if (outputtempqty < check_insertData.InputQty)
                                    {
                                        check_insertData.ReducedQty = outputtempqty;
                                        check_insertData.InputBalQty = check_insertData.InputQty - outputtempqty;
                                        check_insertData.OutputBalQty = 0;
                                        check_insertData.InputQty = check_insertData.InputBalQty;
                                        outputtempqty = check_insertData.OutputBalQty;
                                    }
                                    else if (outputtempqty == check_insertData.InputQty)
                                    {
                                        check_insertData.ReducedQty = check_insertData.InputQty;
                                        check_insertData.InputBalQty = 0;
                                        check_insertData.OutputBalQty = 0;
                                        outputtempqty = check_insertData.OutputBalQty;
                                    }
                                }
                                List<StockValuationReportData> lotsWithBalance = new List<StockValuationReportData>();
                                // Lots with a non-zero balance are the ones still in stock after
                                // netting.
                                lotsWithBalance = _inputdata.Where(x => !x.InputBalQty.Equals(0)).ToList();
                                if (lotsWithBalance.Count == 0)
                                {
                                    // Every lot used up with output left over, for example lots 2
                                    // and 3 against 8, gives -3 on every lot, and only the first
                                    // lot is kept as the negative balance. An exact match adds
                                    // nothing.
                                    if (outputtempqty != 0)
                                    {
                                        _inputdata.Select(x => { x.InputBalQty = -outputtempqty; return x; }).ToList();
                                        _inputdata.Select(x => { x.InputQty = x.InputBalQty; return x; }).ToList();
                                        finalbalList.Add(_inputdata[0]);
                                    }
                                }
                                else
                                {
                                    finalbalList.AddRange(lotsWithBalance);
                                }
                            }
                            else
                            {
                                // No output for this product and bin, so all its input lots are
                                // kept unchanged.
                                finalbalList.AddRange(_inputdata);
                            }
                        }
                        // Output with no input lot in this bin becomes a negative balance equal to
                        // its Qty; only the first output row is added.
                        if (_inputdata.Count == 0)
                        {
                            List<StockValuationReportData> _outputdata = outputFilterList.Where(x => x.Product.Equals(indata) && x.StorageBin.Equals(bin)).ToList();
                            if (_outputdata != null && _outputdata.Count > 0)
                            {
                                _outputdata.Select(x => { x.InputBalQty = -x.Qty; return x; }).ToList();
                                _outputdata.Select(x => { x.InputQty = x.InputBalQty; return x; }).ToList();
                                finalbalList.Add(_outputdata[0]);

                            }
                        }

                    }
                }
                else
                {
                    return inputFilterList;
                }
            }
            return finalbalList;
        }
        /// <summary>
        /// Company-wide version of GetStkValue. It reads the same preference, sends only the date
        /// and the opening flag without branch children, uses the company-wise procedure and merge
        /// helper, and sums InputQty times Price into the opening or closing field. For any other
        /// preference value nothing is computed.
        /// </summary>
        public void GetStkValueCompanyWise(string date, bool openingStockValue)
        {
            XElement companyInfoXEle = GetCompanyInfoDataXEle();
            List<String> alertMessage = new List<string>();
            #region CompanyPreferenceOps
            // First element that carries the stock valuation attribute decides the mode; without
            // one, the earlier value stays.
            foreach(XElement stockvaluationdata in companyInfoXEle.Elements())
            {
                if(stockvaluationdata.Attribute(CompanyInfoKeyConstants.StkValuation)!=null)
                {
                    stkValuation = Convert.ToInt32(stockvaluationdata.Attribute(CompanyInfoKeyConstants.StkValuation).Value);
                    break;
                }
            }
            #endregion
            #region FIFOOps
            if (stkValuation == 2)
            {
                XElement ReportDataXEle = new XElement("ReportData");
                XElement InputXEle = new XElement("Options", new XAttribute("AsAtDate", date));
                InputXEle.Add(new XAttribute("DateChecking", Convert.ToInt32(openingStockValue)));
                StockValuationFIFOHelper _svfh = new StockValuationFIFOHelper();
                _svfh.InputMenuXELementPreparation(InputXEle);
                // No branch children are added, so the procedure values stock across the whole
                // company.
                ReportDataXEle.Add(InputXEle);
                List<StockValuationReportData> _ope_fifoData = new BelveLin.Helpers.DataConnHelper().GetReportDataList(CalroVio.Enums.OldSPNames.Zp_Rp_StockValuation_FIFO_BS_Ops_Com.ToString(), ReportDataXEle, CalroVio.Enums.OldTransTypes.StockValuationFIFOReport.ToString(), new StockValuationReportData()).Cast<StockValuationReportData>().ToList();
                List<StockValuationReportData> _closingfifoData = new BelveLin.Helpers.DataConnHelper().GetReportDataList(CalroVio.Enums.OldSPNames.Zp_Rp_StockValuation_FIFO_BS_Ops_Com.ToString(), ReportDataXEle, CalroVio.Enums.OldTransTypes.StockValuationFIFOReportClosing.ToString(), new StockValuationReportData()).Cast<StockValuationReportData>().ToList();
                List<StockValuationReportData> fifofinaldata = new List<StockValuationReportData>();
                if (_ope_fifoData != null && _ope_fifoData.Count > 0)
                {
                    if (_closingfifoData != null)
                    {
                        fifofinaldata = new StockValuationFIFOHelper().GetCompanyWiseFinalListDataByBalance(_ope_fifoData, _closingfifoData);
                    }
                    if (fifofinaldata != null && fifofinaldata.Count > 0)
                    {
                        // ToList forces the lazy Select so each lot's Value is written before the
                        // Sum below.
                        fifofinaldata.Select(x => { x.Value = x.InputQty * x.Price; return x; }).ToList();
                        if (openingStockValue)
                        {
                            openingStkValue = fifofinaldata.Sum(x => x.Value);
                        }
                        else
                        {
                            closingStkValue = fifofinaldata.Sum(x => x.Value);
                            
                        }
                    }
                }

            }
            #endregion
        }
        /// <summary>
        /// Same first-in, first-out netting as GetFinalListData but grouped by product only, with
        /// no storage bin split. It returns the lots with a balance, a single negative-balance row
        /// when output exceeds all input, or the input list unchanged when there is no output at
        /// all.
        /// </summary>
        public List<StockValuationReportData> GetFinalListDataCompanywiseStockValuation(List<StockValuationReportData> inputFilterList, List<StockValuationReportData> outputFilterList)
        {
            List<StockValuationReportData> finalbalList = new List<StockValuationReportData>();
            List<string> inproductlist = inputFilterList.Select(x => x.Product).Distinct().ToList();
            List<string> outputproductlist = outputFilterList.Select(x => x.Product).Distinct().ToList();
            inproductlist.AddRange(outputproductlist);
            foreach (string indata in (inproductlist.Distinct()).ToList())
            {
                if (outputFilterList.Count > 0)
                {
                    // All input lots of the product are taken together, in list order, across
                    // every bin.
                    List<StockValuationReportData> _inputdata = inputFilterList.Where(x => x.Product.Equals(indata)).ToList();
                    if (_inputdata != null && _inputdata.Count > 0)
                    {
                        List<StockValuationReportData> _outputdata = outputFilterList.Where(x => x.Product.Equals(indata)).ToList();
                        if (_outputdata != null && _outputdata.Count > 0)
                        {
                            // Only the first output row's Qty per product is netted.
                            decimal outputqty = _outputdata[0].Qty;
                            decimal outputtempqty = outputqty;
                            foreach (StockValuationReportData check_insertData in _inputdata)
                            {
                                if (outputtempqty > check_insertData.InputQty)
                                {
                                    check_insertData.ReducedQty = check_insertData.InputQty;
                                    check_insertData.InputBalQty = 0;
                                    check_insertData.OutputBalQty = outputtempqty - check_insertData.InputQty;
                                    outputtempqty = check_insertData.OutputBalQty;
                                }
                                else if (outputtempqty < check_insertData.InputQty)
                                {
                                    check_insertData.ReducedQty = outputtempqty;
                                    check_insertData.InputBalQty = check_insertData.InputQty - outputtempqty;
                                    check_insertData.OutputBalQty = 0;
                                    // A partly used lot has InputQty replaced by its remaining
                                    // balance, so the later InputQty times Price values only what
                                    // is left.
                                    check_insertData.InputQty = check_insertData.InputBalQty;
                                    outputtempqty = check_insertData.OutputBalQty;
                                }
                                else if (outputtempqty == check_insertData.InputQty)
                                {
                                    check_insertData.ReducedQty = check_insertData.InputQty;
                                    check_insertData.InputBalQty = 0;
                                    check_insertData.OutputBalQty = 0;
                                    outputtempqty = check_insertData.OutputBalQty;
                                }
                            }
                            List<StockValuationReportData> lotsWithBalance = new List<StockValuationReportData>();
                            lotsWithBalance = _inputdata.Where(x => !x.InputBalQty.Equals(0)).ToList();
                            if (lotsWithBalance.Count == 0)
                            {
                                // Output left over after all lots are used makes every lot carry
                                // the negative remainder, and only the first one is kept.
                                if (outputtempqty != 0)
                                {
                                    _inputdata.Select(x => { x.InputBalQty = -outputtempqty; return x; }).ToList();
                                    _inputdata.Select(x => { x.InputQty = x.InputBalQty; return x; }).ToList();
                                    finalbalList.Add(_inputdata[0]);
                                }
                            }
                            else
                            {
                                finalbalList.AddRange(lotsWithBalance);
                            }
                        }
                        else
                        {
                            finalbalList.AddRange(_inputdata);
                        }
                    }
                    // Products that only appear in the output list produce a single
                    // negative-balance row from their first output entry.
                    if (_inputdata.Count == 0)
                    {
                        List<StockValuationReportData> _outputdata = outputFilterList.Where(x => x.Product.Equals(indata)).ToList();
                        if (_outputdata != null && _outputdata.Count > 0)
                        {
                            _outputdata.Select(x => { x.InputBalQty = -x.Qty; return x; }).ToList();
                            _outputdata.Select(x => { x.InputQty = x.InputBalQty; return x; }).ToList();
                            finalbalList.Add(_outputdata[0]);

                        }
                    }
                }
                else
                {
                    return inputFilterList;
                }
            }
            return finalbalList;
        }
        /// <summary>
        /// Returns the company preference XML, or the bare CompanyInfo request element when the
        /// reply is empty, so callers looping over Elements find nothing and keep their current
        /// stkValuation.
        /// </summary>
        private XElement GetCompanyInfoDataXEle()
        {
            XElement CompanyXEle = new XElement("CompanyInfo");
            string Result = dch.GetResultFromDataBase(CalroVio.Enums.SPName.Zp_CompanyPreferences.ToString(), CompanyXEle, CalroVio.Enums.TransType.Select_OperationforPrinting.ToString());

            if (!string.IsNullOrEmpty(Result))
            {
                return XElement.Parse(Result);
            }
            else
            {
                return CompanyXEle;
            }
        }
        /// <summary>
        /// Refreshes the summary totals and fills dicList and dicListInCC with them, keyed by
        /// column name, for each configured column that matches a property of the row type. The
        /// visible rows are used only to check that rows exist and to read their property names;
        /// without visible rows both dictionaries stay empty.
        /// </summary>
        public void GetFilterList(ReportDataTableDevExpGridControl dgReport)
        {
            List<ProfitAndLossReportData> dataList = new List<ProfitAndLossReportData>();
            for (int i = 0; i < dgReport.VisibleRowCount; i++)
            {
                dataList.Add(dgReport.GetRow(i) as ProfitAndLossReportData);
            }
            // Totals come from classList, not from the visible rows, so grid filtering does not
            // change these values.
            UpdateSummaryData();
            dicList.Clear();
            dicListInCC.Clear();
            foreach (FusilReportColumnsData data in _reportData.reportColumnsList)
            {
                if (dataList.Count > 0)
                {
                    // Property names come from the last visible row's type, and a match only
                    // confirms that the column exists on the row.
                    foreach (PropertyInfo prop in dataList[dataList.Count - 1].GetType().GetProperties())
                    {
                        if (prop.Name.ToString() == data.ColumnName)
                        {
                            if (data.ColumnName == "Debit")
                            {
                                // The ContainsKey check keeps a column listed twice from making
                                // Dictionary.Add throw on a duplicate key.
                                if (!dicList.ContainsKey(data.ColumnName))
                                {
                                    dicList.Add(data.ColumnName, _viewModel._reportData.Debit.ToString());
                                }
                            }
                            else if (data.ColumnName == "Credit")
                            {
                                if (!dicList.ContainsKey(data.ColumnName))
                                {
                                    dicList.Add(data.ColumnName, _viewModel._reportData.Credit.ToString());
                                }
                            }
                            else if (data.ColumnName == "DebitInCC")
                            {
                                if (!dicListInCC.ContainsKey(data.ColumnName))
                                {
                                    dicListInCC.Add(data.ColumnName, _viewModel._reportData.DebitInCC.ToString());
                                }
                            }
                            else if (data.ColumnName == "CreditInCC")
                            {
                                if (!dicListInCC.ContainsKey(data.ColumnName))
                                {
                                    dicListInCC.Add(data.ColumnName, _viewModel._reportData.CreditInCC.ToString());
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Marks every row whose account GroupId is 1, which includes the net profit row created in
        /// GetNetProfitorLoss; a null or empty list does nothing.
        /// </summary>
        private void MakeTotalRowBold(List<ProfitAndLossReportData> dataList)
        {
            if (dataList != null && dataList.Count > 0)
            {
                var nullList = dataList.Where(x => x.Accounts.GroupId.Equals(1)).ToList();
                if (nullList != null && nullList.Count > 0)
                {
                    foreach (ProfitAndLossReportData item in nullList)
                    {
                        item.IsBold = true;
                    }
                }
            }
        }

        /// <summary>
        /// Nets all debits against all credits of the given rows and, when any amount is non-zero,
        /// appends a "Profit and Loss Account" row (Id 1) plus an indented child copy (Id -1,
        /// ParentId 1) to classList. The regular and InCC amounts are netted separately. For
        /// example, Debit 1200 and Credit 900 give Credit 300 on the new rows, and Debit 800 with
        /// Credit 1000 gives Debit 200.
        /// </summary>
        private void GetNetProfitorLoss(List<ProfitAndLossReportData> dataSource)
        {
            decimal creditTotl = dataSource.Sum(x => x.Credit);
            decimal creditTotlInCC = dataSource.Sum(x => x.CreditInCC);
            decimal debitTotal = dataSource.Sum(x => x.Debit);
            decimal debitTotalInCC = dataSource.Sum(x => x.DebitInCC);
            // Debit minus credit is positive when debits are larger, and that case is put on the
            // credit side so the two sides balance.
            decimal profit = debitTotal - creditTotl;
            decimal profitInCC = debitTotalInCC - creditTotlInCC;
            ProfitAndLossReportData plb = new ProfitAndLossReportData() { AccountName = "Profit and Loss Account" };         
            plb.Accounts.Name = plb.AccountName;
            plb.Accounts.Id = 1;
            plb.Accounts.TypeId = 1;
            plb.Accounts.GroupId = 1;
            if (profit > 0)
            {
                plb.Credit = profit;
                plb.Debit = 0;
            } else if (profit < 0) {
                plb.Debit = Math.Abs(profit);
                plb.Credit = 0;
            } else {
                plb.Debit = 0;
                plb.Credit = 0;
            }
            if (profitInCC > 0) {
                plb.CreditInCC = profitInCC;
                plb.DebitInCC = 0;
            } else if (profitInCC < 0) {
                plb.DebitInCC = Math.Abs(profitInCC);
                plb.CreditInCC = 0;
            } else {
                plb.DebitInCC = 0;
                plb.CreditInCC = 0;
            }
            // When all four amounts are zero, no profit rows are added.
            if (!(plb.Debit == 0 && plb.Credit == 0 && plb.DebitInCC == 0 && plb.CreditInCC == 0))
            {
                classList.Add(plb);
                ProfitAndLossReportData plbClosing = new ProfitAndLossReportData()
                {
                    AccountName = "  " + plb.AccountName
                };
                plbClosing.Accounts.ParentId = 1;
                plbClosing.Accounts.Id = -1;
                plbClosing.Accounts.Name = plbClosing.AccountName;
                plbClosing.Accounts.TypeId = 1;
                plbClosing.Debit = plb.Debit;
                plbClosing.Credit = plb.Credit;
                plbClosing.DebitInCC = plb.DebitInCC;
                plbClosing.CreditInCC = plb.CreditInCC;
                classList.Add(plbClosing);
            }
        }
        /// <summary>
        /// Builds the grid summary by adding the first row whose Id is BalanceSheetHeads, the first
        /// whose Id is TradingAccountHeads, and the first row with ParentId 0. An empty classList,
        /// or a missing match, contributes 0. For example, heads with Debit 500 and 300 plus a
        /// top-level row with Debit 100 give a summary Debit of 900.
        /// </summary>
        public void UpdateSummaryData()
        {
            decimal debitSum = 0;
            decimal creditSum = 0;
            decimal debitSumInCC = 0;
            decimal creditSumInCC = 0;
            if (classList.Count > 0)
            {
                var head = classList.Where(x => x.Accounts.Id.Equals(Convert.ToInt32(MstTypeId.BalanceSheetHeads))).ToList();

                if (head != null && head.Count > 0)
                {
                    debitSum = debitSum + head[0].Debit;
                    creditSum = creditSum + head[0].Credit;
                    debitSumInCC = debitSumInCC + head[0].DebitInCC;
                    creditSumInCC = creditSumInCC + head[0].CreditInCC;
                }
                head = classList.Where(x => x.Accounts.Id.Equals(Convert.ToInt32(MstTypeId.TradingAccountHeads))).ToList();
                if (head != null && head.Count > 0)
                {
                    debitSum = debitSum + head[0].Debit;
                    creditSum = creditSum + head[0].Credit;
                    debitSumInCC = debitSumInCC + head[0].DebitInCC;
                    creditSumInCC = creditSumInCC + head[0].CreditInCC;
                }
                head = classList.Where(x => x.Accounts.ParentId.Equals(0)).ToList();
                if (head != null && head.Count > 0)
                {
                    debitSum = debitSum + head[0].Debit;
                    creditSum = creditSum + head[0].Credit;
                    debitSumInCC = debitSumInCC + head[0].DebitInCC;
                    creditSumInCC = creditSumInCC + head[0].CreditInCC;
                }

            }
            // The view-model totals are what GetFilterList copies into the summary dictionaries.
            _viewModel._reportData.Debit = debitSum;
            _viewModel._reportData.Credit = creditSum;
            _viewModel._reportData.DebitInCC = debitSumInCC;
            _viewModel._reportData.CreditInCC = creditSumInCC;
        }

        /// <summary>
        /// For each row whose Id is one of the two head types, it recursively totals the subtree
        /// bottom-up and then sets the head's four amounts to the sum of its direct children.
        /// Amounts on a head are replaced, not added to; heads without children keep their own
        /// values.
        /// </summary>
        public void GroupsTotalCalculation()
        {
            // Each head type can match more than one row, and each such row is totalled on its
            // own.
            var Parents = classList.Where(x => x.Accounts.Id.Equals(Convert.ToInt32(MstTypeId.BalanceSheetHeads)) || x.Accounts.Id.Equals(Convert.ToInt32(MstTypeId.TradingAccountHeads))).ToList();
            if (Parents != null && Parents.Count > 0)
            {
                foreach (ProfitAndLossReportData parent in Parents)
                {
                    var Childs = classList.Where(x => x.Accounts.ParentId.Equals(parent.Accounts.Id)).ToList();
                    if (Childs != null && Childs.Count > 0)
                    {
                        // Children are totalled first, so their sums already include every deeper
                        // level when the parent is summed.
                        GroupChildTotalCalculation(Childs);

                        var cTotl = Childs.Sum(x => x.Credit);
                        var dTotl = Childs.Sum(x => x.Debit);
                        parent.Credit = cTotl;
                        parent.Debit = dTotl;
                        parent.CreditInCC = Childs.Sum(x => x.CreditInCC);
                        parent.DebitInCC = Childs.Sum(x => x.DebitInCC);
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first roll-up: a row with children gets its four amounts overwritten by the sum of
        /// its children after they are totalled; leaf rows keep their parsed amounts. For example,
        /// a group with leaves of Debit 30 and 20 becomes 50, and a parent holding that group and a
        /// leaf of 100 becomes 150.
        /// </summary>
        private void GroupChildTotalCalculation(List<ProfitAndLossReportData> childList)
        {
            foreach (ProfitAndLossReportData child in childList)
            {
                var Childs = classList.Where(x => x.Accounts.ParentId.Equals(child.Accounts.Id)).ToList();
                if (Childs != null && Childs.Count > 0)
                {
                    GroupChildTotalCalculation(Childs);
                    var cTotl = Childs.Sum(x => x.Credit);
                    var dTotl = Childs.Sum(x => x.Debit);
                    child.Credit = cTotl;
                    child.Debit = dTotl;
                    child.CreditInCC = Childs.Sum(x => x.CreditInCC);
                    child.DebitInCC = Childs.Sum(x => x.DebitInCC);
                }
            }
        }
    
        #endregion
        #region Restore Default Configuration
       
        /// <summary>
        /// Returns the default design from FIProfitAndLossDesign for the base class to apply.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            FIProfitAndLossDesign fI = new FIProfitAndLossDesign();
            return fI.ReportDesign();
        }
        /// <summary>
        /// Turns each returned element into a report row and inserts, just before it, any ancestor
        /// group rows not added yet. Names are indented by tree depth, each row's debit and credit
        /// are netted onto one side, and stock account rows get special handling. With stkValuation
        /// 2, rows whose four amounts are all zero are dropped.
        /// </summary>
        public List<ProfitAndLossReportData> GetReportDataList(XElement dataXEle)
        {
            // These flags make sure the opening and closing stock header rows are each added only
            // once per parse.
            bool _isTrueOp = false;
            bool _isTrueCloseOp = false;
            List<ProfitAndLossReportData> dataList = new List<ProfitAndLossReportData>();
            // Shared across all elements, so each ancestor group row is inserted only once, before
            // the first account under it.
            List<CommonMstData> newLiabilityParentsList = new List<CommonMstData>();
            foreach (XElement data in dataXEle.Elements())
            {
                ProfitAndLossReportData fDtata = new ProfitAndLossReportData();

                if (data.Attribute(TrialBalanceColumnNameConstants.AccountGroup) != null)
                {
                    fDtata.AccountGroup = data.Attribute(TrialBalanceColumnNameConstants.AccountGroup).Value;
                }
                if (data.Attribute(TrialBalanceColumnNameConstants.TypeName) != null)
                {
                    fDtata.TypeName = data.Attribute(TrialBalanceColumnNameConstants.TypeName).Value;
                }
                if (data.Attribute(TrialBalanceColumnNameConstants.AccountName) != null)
                {
                    // The account is resolved by its name through the view model.
                    fDtata.Accounts = _viewModel.GetMasterDataFromDataBaseUsingName(data.Attribute(TrialBalanceColumnNameConstants.AccountName).Value, Convert.ToInt32(CalroVio.Enums.MstTypeId.SundryCreditors));
                }
                //*******Stock Starts
                if (fDtata.TypeName == "Stock Accounts")
                {
                    // The stock handling below applies only to rows whose TypeName is "Stock
                    // Accounts"; the name suffix decides whether a row counts as opening or
                    // closing stock.
                    string accountName = string.Empty;
                    if (data.Attribute(TrialBalanceColumnNameConstants.AccountName) != null)
                    {
                        accountName = data.Attribute(TrialBalanceColumnNameConstants.AccountName).Value;
                    }
                    if (!string.IsNullOrEmpty(accountName))
                    {
                        // Closing rows lose the suffix so the name lookup finds the account. With
                        // stkValuation 2 and a positive Debit, the Credit attribute becomes
                        // closingStkValue divided by that Debit and the Debit becomes 0; for
                        // example, 5000 over 2 gives Credit 2500.
                        if (accountName.Contains(" (Closing)"))
                        {
                            accountName = accountName.Replace(" (Closing)", "");
                            if (stkValuation == 2)
                            {
                                if (data.Attribute(TrialBalanceColumnNameConstants.Debit) != null && Convert.ToDecimal(data.Attribute(TrialBalanceColumnNameConstants.Debit).Value) > 0)
								{
                                    if (data.Attribute(TrialBalanceColumnNameConstants.Credit) != null)
                                    {
                                        data.Attribute(TrialBalanceColumnNameConstants.Credit).Value = (closingStkValue / Convert.ToDecimal(data.Attribute(TrialBalanceColumnNameConstants.Debit).Value)).ToString();
                                    }
                                    data.Attribute(TrialBalanceColumnNameConstants.Debit).Value = 0.ToString();
                                }
                            }
                        }
                        else if (accountName.Contains("(Opening) "))
                        {
                            // Opening rows lose the prefix, and with stkValuation 2 and a positive
                            // Debit, the Debit becomes openingStkValue divided by it; for example,
                            // 3000 over 3 gives 1000.
                            accountName = accountName.Replace("(Opening) ", "");
                            if (stkValuation == 2)
                            {
                                if (data.Attribute(TrialBalanceColumnNameConstants.Debit) != null && Convert.ToDecimal(data.Attribute(TrialBalanceColumnNameConstants.Debit).Value) > 0)
                                {
                                    data.Attribute(TrialBalanceColumnNameConstants.Debit).Value = (openingStkValue / Convert.ToDecimal(data.Attribute(TrialBalanceColumnNameConstants.Debit).Value)).ToString();
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(accountName))
                    {
                        // The lookup is repeated with the stripped name, replacing the account
                        // found from the full name.
                        fDtata.Accounts = _viewModel.GetMasterDataFromDataBaseUsingName(accountName, Convert.ToInt32(CalroVio.Enums.MstTypeId.SundryCreditors));
                    }
                    if (data.Attribute(TrialBalanceColumnNameConstants.AccountName) != null)
                    {
                        // Closing rows attach to the header whose Id is 1025, and all other stock
                        // rows attach to the header whose Id is switched to -1025 below.
                        if (data.Attribute(TrialBalanceColumnNameConstants.AccountName).Value.Contains(" (Closing)"))
                        {
                            fDtata.Accounts.ParentId = 1025;
                        }
                        else
                        {
                            fDtata.Accounts.ParentId = -1025;
                        }
                    }
                    // Stock rows are forced under the trading-account head type and marked as
                    // non-group rows.
                    fDtata.Accounts.TypeId = Convert.ToInt32(CalroVio.Enums.MstTypeId.TradingAccountHeads);
                    fDtata.Accounts.GroupId = 0;
                    if (data.Attribute(TrialBalanceColumnNameConstants.AccountName) != null)
                    {
                        // The display name keeps its Opening or Closing text, even though the
                        // lookup used the stripped name.
                        fDtata.Accounts.Name = data.Attribute(TrialBalanceColumnNameConstants.AccountName).Value;
                    }
                    if (data.Attribute(TrialBalanceColumnNameConstants.AccountName) != null)
                    {
                        // The first opening row adds the opening stock header with parent 17, its
                        // ancestor rows (each indented unless it is one of the two heads), and
                        // then the header itself.
                        if (data.Attribute(TrialBalanceColumnNameConstants.AccountName).Value.Contains("(Opening) "))
                        {
                            if (!_isTrueOp)
                            {
                                ProfitAndLossReportData subData = new ProfitAndLossReportData();
                                subData.Accounts.ParentId = 17;
                                subData.Accounts.TypeId = Convert.ToInt32(CalroVio.Enums.MstTypeId.TradingAccountHeads);
                                subData.Accounts.GroupId = (int)CalroVio.Enums.GroupedMst.Group;
                                subData.Accounts.Id = 1025;
                                subData.Accounts.Name = "      Stock Accounts";
                                subData.AccountName = subData.Accounts.Name;
                                _isTrueOp = true;//addedting for condition checking as only one time list
                                foreach (ProfitAndLossReportData parentData in GetParentData(subData, newLiabilityParentsList))
                                {
                                    parentData.TreeId = parentData.Accounts.Id;
                                    parentData.Accounts.GroupId = (int)CalroVio.Enums.GroupedMst.Group;
                                    if (parentData.Accounts.ParentId == 0)
                                    {
                                        parentData.Accounts.ParentId = parentData.Accounts.TypeId;
                                    }
                                    if (parentData.Accounts.Id != Convert.ToInt32(CalroVio.Enums.MstTypeId.BalanceSheetHeads) &&
                                        parentData.Accounts.Id != Convert.ToInt32(CalroVio.Enums.MstTypeId.TradingAccountHeads))
                                    {
                                        string emptySpace = ApplyEmptySpaces(parentData.Accounts, string.Empty);
                                        parentData.Accounts.Name = emptySpace + parentData.Accounts.Name;
                                        parentData.AccountName = parentData.Accounts.Name;
                                    }
                                    else
                                    {
                                        parentData.AccountName = parentData.Accounts.Name;
                                    }
                                    dataList.Add(parentData);
                                }
                                // GetParentData reads only ParentId and TypeId, so the Id is
                                // switched to -1025 after the ancestor walk, letting opening rows
                                // with ParentId -1025 find this header.
                                subData.Accounts.Id = -1025;
                                dataList.Add(subData);
                            }
                        }
                    }
                    // The first stock row of either kind also adds a second header with Id 1025
                    // for the closing rows; its name has a double space, which sets its text apart
                    // from the opening header.
                    if (!_isTrueCloseOp)
                    {
                        ProfitAndLossReportData subData = new ProfitAndLossReportData();
                        subData.Accounts.ParentId = 17;
                        subData.Accounts.TypeId = Convert.ToInt32(CalroVio.Enums.MstTypeId.TradingAccountHeads);
                        subData.Accounts.GroupId = (int)CalroVio.Enums.GroupedMst.Group;
                        subData.Accounts.Id = 1025;
                        subData.Accounts.Name = "      Stock  Accounts";
                        subData.AccountName = subData.Accounts.Name;
                        _isTrueCloseOp = true;
                        dataList.Add(subData);// adding stock accounts to credit side
                        // Ancestors are fetched here only if the opening header did not already
                        // add them; GetParentData would return nothing for them anyway, since they
                        // are in the shared list.
                        if (!_isTrueOp)
                        {
                            foreach (ProfitAndLossReportData parentData in GetParentData(subData, newLiabilityParentsList))
                            {
                                parentData.TreeId = parentData.Accounts.Id;
                                parentData.Accounts.GroupId = (int)CalroVio.Enums.GroupedMst.Group;
                                if (parentData.Accounts.ParentId == 0)
                                {
                                    parentData.Accounts.ParentId = parentData.Accounts.TypeId;
                                }
                                if (parentData.Accounts.Id != Convert.ToInt32(CalroVio.Enums.MstTypeId.BalanceSheetHeads) &&
                                   parentData.Accounts.Id != Convert.ToInt32(CalroVio.Enums.MstTypeId.TradingAccountHeads))
                                {
                                    string emptySpace = ApplyEmptySpaces(parentData.Accounts, string.Empty);
                                    parentData.Accounts.Name = emptySpace + parentData.Accounts.Name;
                                    parentData.AccountName = parentData.Accounts.Name;
                                }
                                else
                                {
                                    parentData.AccountName = parentData.Accounts.Name;
                                }
                                dataList.Add(parentData);
                            }
                        }
                    }
                }
                //*********Stock Ends
                fDtata.AccountName = fDtata.Accounts.Name;
                // Part and AccountTypeId are copied only when their attributes are present.
                if (data.Attribute(TrialBalanceColumnNameConstants.Part) != null)
                {
                    fDtata.Part = Convert.ToInt32(data.Attribute(TrialBalanceColumnNameConstants.Part).Value);
                }
                if (data.Attribute(TrialBalanceColumnNameConstants.AccountTypeId) != null)
                {
                    fDtata.AccountTypeId = Convert.ToInt32(data.Attribute(TrialBalanceColumnNameConstants.AccountTypeId).Value);
                }
                // Debit and Credit Ops Start
                decimal dTotl = 0;
                decimal cTotl = 0;
                // Missing debit or credit attributes count as 0.
                if (data.Attribute(TrialBalanceColumnNameConstants.Debit) != null)
                {
                    dTotl = Convert.ToDecimal(data.Attribute(TrialBalanceColumnNameConstants.Debit).Value);
                }
                if (data.Attribute(TrialBalanceColumnNameConstants.Credit) != null)
                {
                    cTotl = Convert.ToDecimal(data.Attribute(TrialBalanceColumnNameConstants.Credit).Value);
                }
                // Only the net amount is kept, on one side: Debit 500 and Credit 800 give Credit
                // 300 with Debit left unset, and equal amounts set neither side.
                var prfit = dTotl - cTotl;
                if (prfit > 0)
                {
                    fDtata.Debit = prfit;
                }
                else if (prfit < 0)
                {
                    fDtata.Credit = Math.Abs(prfit);
                }
                //InCC
                decimal dTotlCC = 0;
                decimal cTotlCC = 0;
                if (data.Attribute(TrialBalanceColumnNameConstants.DebitInCC) != null)
                {
                    dTotlCC = Convert.ToDecimal(data.Attribute(TrialBalanceColumnNameConstants.DebitInCC).Value);
                }
                if (data.Attribute(TrialBalanceColumnNameConstants.CreditInCC) != null)
                {
                    cTotlCC = Convert.ToDecimal(data.Attribute(TrialBalanceColumnNameConstants.CreditInCC).Value);
                }
                // The InCC amounts are netted the same way, independently of the regular ones.
                var prfitCC = dTotlCC - cTotlCC;
                if (prfitCC > 0)
                {
                    fDtata.DebitInCC = prfitCC;
                }
                else if (prfitCC < 0)
                {
                    fDtata.CreditInCC = Math.Abs(prfitCC);
                }
                // Debit and Credit Ops End
                foreach (ProfitAndLossReportData parentData in GetParentData(fDtata, newLiabilityParentsList))
                {
                    // Ancestors arrive root first. Each becomes a group row with TreeId equal to
                    // its Id, and a ParentId of 0 is replaced by its TypeId so the tree ordering
                    // can attach it under its head. Every ancestor except the two heads gets its
                    // name indented by depth.
                    parentData.TreeId = parentData.Accounts.Id;
                    parentData.Accounts.GroupId = (int)CalroVio.Enums.GroupedMst.Group;
                    if (parentData.Accounts.ParentId == 0)
                    {
                        parentData.Accounts.ParentId = parentData.Accounts.TypeId;
                    }
                    if (parentData.Accounts.Id != Convert.ToInt32(CalroVio.Enums.MstTypeId.BalanceSheetHeads) &&
                        parentData.Accounts.Id != Convert.ToInt32(CalroVio.Enums.MstTypeId.TradingAccountHeads))
                    {
                        string emptySpace = ApplyEmptySpaces(parentData.Accounts, string.Empty);
                        parentData.Accounts.Name = emptySpace + parentData.Accounts.Name;
                        parentData.AccountName = parentData.Accounts.Name;
                    }
                    else
                    {
                        parentData.AccountName = parentData.Accounts.Name;
                    }
                    dataList.Add(parentData);
                }
                // A top-level account is hung under its type row unless its type is Journal, and
                // it is marked as a group in either case.
                if (fDtata.Accounts.ParentId == 0)
                {
                    if (fDtata.Accounts.TypeId != CalveRel.Constants.MasterTypeHead.Journal)
                    {
                        fDtata.Accounts.ParentId = fDtata.Accounts.TypeId;
                    }
                    fDtata.Accounts.GroupId = (int)CalroVio.Enums.GroupedMst.Group;
                }
                // Indentation is three spaces per resolved level of ancestry, as computed by
                // ApplyEmptySpaces.
                string usingEmpySpaceForFinalNode = ApplyEmptySpaces(fDtata.Accounts, string.Empty);
                fDtata.Accounts.Name = usingEmpySpaceForFinalNode + fDtata.Accounts.Name;
                // Opening stock rows get seven more spaces so they sit visibly under the opening
                // stock header.
                if (fDtata.Accounts.ParentId == -1025)
                {
                    fDtata.Accounts.Name = "       " + fDtata.Accounts.Name;
                }
                fDtata.AccountName = fDtata.Accounts.Name;

                // Zero rows are dropped only when stkValuation is 2; otherwise every parsed row is
                // kept.
                if (stkValuation == 2)
                {
                    if (!(fDtata.Debit==0 && fDtata.Credit == 0 && fDtata.DebitInCC == 0 && fDtata.CreditInCC == 0))
                    {
                        dataList.Add(fDtata);
                    }
                }
                else
                {
                    dataList.Add(fDtata);
                }
            }
            return dataList;
        }

        /// <summary>
        /// Returns the indentation for an account: three spaces for its parent plus more for each
        /// further ancestor. A ParentId of 0 resolves through TypeId, values from 4 to 9999 through
        /// the cached tree, and any other value through a database lookup. For example, a parent 50
        /// whose tree entry has parent 8, whose own parent is 2, gives six spaces; with no parent
        /// found, the input string comes back unchanged.
        /// </summary>
        public string ApplyEmptySpaces(CommonMstData data, string emptySpace)
        {
            List<CommonMstData> parentItemList = new List<CommonMstData>();
            if (data.ParentId == 0)
            {
                parentItemList = AccountsTreeList.Where(x => x.Id.Equals(data.TypeId)).ToList();
            }
            else if (data.ParentId > 3 && data.ParentId < 10000)
            {
                parentItemList = AccountsTreeList.Where(x => x.Id.Equals(data.ParentId)).ToList();
            }
            else
            {
                parentItemList.Add(new TellaDex.Helpers.MstListHelper().GetMasterDataFromDataBaseUsingMstId(data.ParentId.ToString()));
            }
            if (parentItemList.Count > 0)
            {
                // One level is added as soon as a parent is found.
                emptySpace = "   " + emptySpace;
                List<CommonMstData> ifParentMstData = new List<CommonMstData>();
                // The grandparent is resolved with the same id ranges, checking the parent's own
                // Id first and then its ParentId.
                if (parentItemList[0].Id == 0)
                {
                    ifParentMstData = AccountsTreeList.Where(x => x.Id.Equals(parentItemList[0].TypeId)).ToList();
                }
                else if (parentItemList[0].Id > 3 && parentItemList[0].Id < 10000)
                {
                    ifParentMstData = AccountsTreeList.Where(x =>
                        x.Id.Equals(parentItemList[0].ParentId)).ToList();
                }
                else if(parentItemList[0].ParentId == 0)
                {
                    ifParentMstData = AccountsTreeList.Where(x => x.Id.Equals(parentItemList[0].TypeId)).ToList();
                }
                else if (parentItemList[0].ParentId > 3 && parentItemList[0].ParentId < 10000)
                {
                    ifParentMstData = AccountsTreeList.Where(x =>
                        x.Id.Equals(parentItemList[0].ParentId)).ToList();
                }
                else
                {
                    ifParentMstData.Add(new TellaDex.Helpers.MstListHelper().GetMasterDataFromDataBaseUsingMstId(parentItemList[0].ParentId.ToString()));
                }
                if (ifParentMstData.Count > 0)
                {
                    // A grandparent that itself has a parent above 3, or 0, sends the walk up from
                    // the parent; otherwise one final level is added and the walk stops.
                    if (ifParentMstData[0].ParentId > 3 || ifParentMstData[0].ParentId == 0)
                    {
                        emptySpace = ApplyEmptySpaces(parentItemList[0], emptySpace);
                    }
                    else
                    {
                        emptySpace = "   " + emptySpace;
                    }
                }
            }
            return emptySpace;
        }
        /// <summary>
        /// Returns, root first, the ancestor rows of an account that are not yet in
        /// newLiabilityParentsList, and records them there. The parent is resolved with the same id
        /// ranges as ApplyEmptySpaces; the walk stops at a parent already recorded or at one with
        /// Id 0. For example, the first account under a new group returns that group's unrecorded
        /// ancestors and the group itself, and a second account under it returns nothing.
        /// </summary>
        public List<ProfitAndLossReportData> GetParentData(ProfitAndLossReportData data, List<CommonMstData> newLiabilityParentsList)
        {
            List<ProfitAndLossReportData> dataList = new List<ProfitAndLossReportData>();
            List<CommonMstData> parentDataForTypeId = new List<CommonMstData>();
            if (data.Accounts.ParentId == 0)
            {
                parentDataForTypeId = AccountsTreeList.Where(x => x.Id.Equals(data.Accounts.TypeId)).ToList();
            }
            else if (data.Accounts.ParentId < 10000 && data.Accounts.ParentId > 3)
            {
                parentDataForTypeId = AccountsTreeList.Where(x => x.Id.Equals(data.Accounts.ParentId)).ToList();
            }
            else
            {
                parentDataForTypeId.Add(new TellaDex.Helpers.MstListHelper().GetMasterDataFromDataBaseUsingMstId(data.Accounts.ParentId.ToString()));
            }
            // When no parent is found, this empty placeholder is used, and the Id check below ends
            // the walk if its Id is 0.
            CommonMstData parentItem = new CommonMstData();
            if (parentDataForTypeId.Count > 0)
            {
                parentItem = parentDataForTypeId[0];
            }
            List<CommonMstData> ifParentIsGroup = new List<CommonMstData>();
            if (parentItem.Id == 0)
            {
                // A parent with Id 0 is matched against recorded entries by its TypeId instead of
                // its Id.
                ifParentIsGroup = newLiabilityParentsList.Where(x => x.Id.Equals(parentItem.TypeId) && x.Id != 0).ToList();
            }
            else
            {
                ifParentIsGroup = newLiabilityParentsList.Where(x => x.Id.Equals(parentItem.Id) && x.Id != 0).ToList();
            }
            if (ifParentIsGroup.Count <= 0 && parentItem.Id != 0)
            {
                // The parent is recorded before recursing, so a later account under the same
                // parent does not add it again.
                newLiabilityParentsList.Add(parentItem);
                ProfitAndLossReportData prfdata = new ProfitAndLossReportData() { Accounts = parentItem };
                prfdata.AccountName = prfdata.Accounts.Name;
                // Grandparents are added before the parent, which keeps the returned rows in
                // top-down order.
                foreach (ProfitAndLossReportData parentData in GetParentData(prfdata, newLiabilityParentsList))
                {
                    dataList.Add(parentData);
                }
                dataList.Add(prfdata);
            }
            return dataList;
        }
        /// <summary>
        /// Appends to newClassList every active row whose Id equals the given head id, each
        /// followed by its active descendants in depth-first order. Inactive heads are skipped
        /// together with their whole subtree.
        /// </summary>
        public void ListFiltering(int parentId)
        {
            List<ProfitAndLossReportData> lastClassList = new List<ProfitAndLossReportData>();
            foreach (ProfitAndLossReportData item in classList.Where(x => x.Accounts.Id.Equals(parentId)).ToList())
            {
                if(item.Accounts.Inactive==0)
                {
                    lastClassList.Add(item);
                    var childData = classList.Where(x => x.Accounts.ParentId.Equals(item.Accounts.Id)).ToList();
                    if (childData != null && childData.Count > 0)
                    {
                        AddingChildItemsToParentItem(childData, lastClassList);
                    }
                }
            }
            newClassList.AddRange(lastClassList);
        }
        /// <summary>
        /// Appends the active top-level rows (ParentId 0 and TypeId above 0) with their subtrees. A
        /// top-level row without children gets an indented copy of itself as a child row carrying
        /// the same four amounts.
        /// </summary>
        public void ListFiltering()
        {
            List<ProfitAndLossReportData> lastClassList = new List<ProfitAndLossReportData>();
            foreach (ProfitAndLossReportData item in classList.Where(x => x.Accounts.ParentId.Equals(0) && x.Accounts.TypeId > 0).ToList())
            {
                if (item.Accounts.Inactive == 0)
                {
                    lastClassList.Add(item);
                    var childData = classList.Where(x => x.Accounts.ParentId.Equals(item.Accounts.Id)).ToList();
                    if (childData != null && childData.Count > 0)
                    {
                        AddingChildItemsToParentItem(childData, lastClassList);
                    }
                    else
                    {
                        // The copy gets ParentId equal to the row's Id, so it sits directly under
                        // that row in the output.
                        ProfitAndLossReportData closingdata = new ProfitAndLossReportData() { AccountName = "   " + item.AccountName };
                        closingdata.Accounts.ParentId = item.Accounts.Id;
                        closingdata.Debit = item.Debit;
                        closingdata.DebitInCC = item.DebitInCC;
                        closingdata.Credit = item.Credit;
                        closingdata.CreditInCC = item.CreditInCC;
                        lastClassList.Add(closingdata);
                    }
                }
            }
            newClassList.AddRange(lastClassList);
        }
        /// <summary>
        /// Adds rows in pre-order: each active item, then its children sorted by Id, recursively.
        /// An inactive item is left out with everything below it. When an item has no children by
        /// ParentId, rows with ParentId 0 whose TypeId equals the item's Id are used as its
        /// children instead.
        /// </summary>
        private void AddingChildItemsToParentItem(List<ProfitAndLossReportData> childList, List<ProfitAndLossReportData> treeOrderedList)
        {
            foreach (var item in childList)
            {
                if (item.Accounts.Inactive == 0)
                {
                    treeOrderedList.Add(item);
                    // Only the deeper levels are sorted by Id; the first level keeps the order the
                    // caller passed in, which is classList order.
                    var childlist = classList.Where(x => x.Accounts.ParentId.Equals(item.Accounts.Id)).OrderBy(x=>x.Accounts.Id).ToList();
                    if (childlist != null && childlist.Count == 0)
                    {
                        childlist = classList.Where(x => x.Accounts.ParentId == 0 && x.Accounts.TypeId.Equals(item.Accounts.Id)).ToList();

                    }
                    if (childlist != null && childlist.Count > 0)
                    {
                        AddingChildItemsToParentItem(childlist, treeOrderedList);
                    }
                }
            }
        }
        /// <summary>
        /// Depth-first search of the visual tree: it returns the first descendant of type T,
        /// checking each child before its subtree, or null when none exists.
        /// </summary>
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }
        #endregion

        #region For Colors
        /// <summary>
        /// Empty column element assigned to Tag in the constructor.
        /// </summary>
        private readonly XElement colorsColumnXEle = new XElement("ColumnsData");
        public void SetColors()
        {
        }
        #endregion
    }
}
