/*
 * Builds a two-sided balance sheet grid as at a chosen date for the selected branches, with
 * liability rows on the left and asset rows on the right of each grid row. The DetailedView and
 * SummaryView header buttons set the layout and call DataGridValuesGettingProcess, which sends one
 * XML request, computes a FIFO stock value into stkValue and passes both result strings to
 * ListLoadingProcess. That method fills the liabilitiesList and assetsList fields, adds opening
 * balance and control account rows, and calls ListAssignToDataGridProcess. It rolls group totals
 * up, puts each side in tree order, zips the two sides into shared rows and binds them. Footer
 * totals are kept in dicList and dicListInCC and handed to the grid by the CustomSummary handler;
 * export and pivot rebuild a DataTable from the bound rows.
 */
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using GarbeVik.DynamicAddedReports;
using GarbeVik.Helpers;
using GarbeVik.Models;
using GarbeVik.Pivot;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;

namespace GarbeVik
{
    /// <summary>
    /// All state for one load lives in instance fields: stkValue, liabilitiesList, assetsList and
    /// the footer dictionaries are rebuilt by each DataGridValuesGettingProcess run, so one load
    /// must finish before the next begins. GetOpeningControlAccountBalance queries the database
    /// each time it is called, which is four times in a load that reaches the grid: once in
    /// ListLoadingProcess, once in each filtering step and once in the fill method.
    /// </summary>
    public class FIBalanceSheetSummaryReportUC : DynamicUserReports
    {
        private LandevelUserReportData _reportData;
        private ReportContextMenu _contextMenu;

        /// <summary>
        /// Supplies the account tree, the branch check lists, the parent-row and indentation
        /// helpers, and holds _reportDataSource and _summaryData, the bound rows and footer figures
        /// of the last load.
        /// </summary>
        private BalanceSheetReportViewModel _viewModel;

        /// <summary>
        /// Left-side rows of the sheet. ListLoadingProcess replaces this list at the start of a
        /// load, PrepareLiablitiesList appends to it, and LiabilityListFiltering swaps in a
        /// tree-ordered copy before the rows are zipped with assetsList.
        /// </summary>
        private List<BalanceSheetReportData> liabilitiesList;
        /// <summary>
        /// Right-side rows. PrepareAssetsList appends to this field directly, so it has to be reset
        /// before each load, as ListLoadingProcess does, or rows from the last load would stay.
        /// </summary>
        private List<BalanceSheetReportData> assetsList;

        private MSGHelper msh;

        private List<string> keysList;

        private List<string> valuesList;

        private List<ReportConfigConditionsData> conditionsList;

        private DataConnHelper dch;

        /// <summary>
        /// Set by the DetailedView and SummaryView header buttons before they reload;
        /// ListAssignToDataGridProcess reads it to pick the fill method. It starts false, which
        /// means the detailed layout.
        /// </summary>
        private bool isSummary = false;

        private MstListHelper lh;

        /// <summary>
        /// FIFO stock value for the as-at date. DataGridValuesGettingProcess resets it to 0 before
        /// every load, and it is only changed when the company uses FIFO valuation and the
        /// valuation returns rows. Profit and loss asset rows read it while the lists are built.
        /// </summary>
        private decimal stkValue;
        /// <summary>
        /// Loaded from ReportGridStyles.xaml in the constructor and read by SetColorProcess. The
        /// constructor's TableView block loads a different dictionary into a local of the same
        /// name, which hides this field inside that block only.
        /// </summary>
        private ResourceDictionary MyStyle;
        
        /// <summary>
        /// Footer text keyed by column name for the Balance and BalanceInCC columns;
        /// ListAssignToDataGridProcess clears and refills it and dgReport_CustomSummary reads it.
        /// </summary>
        private Dictionary<string, string> dicList = new Dictionary<string, string>();
        /// <summary>
        /// Footer text for the Total and TotalInCC columns. dgReport_CustomSummary reads it after
        /// dicList, so on a shared key its value would win, but ListAssignToDataGridProcess never
        /// puts a column name in both.
        /// </summary>
        private Dictionary<string, string> dicListInCC = new Dictionary<string, string>();

        private ReportListHelper _rlh;
        /// <summary>
        /// The helpers are created before AccountstreeList runs, because that call queries through
        /// dch, and the summary handler is attached before any load. The last step sets the
        /// AsAtDate report option to the session's company to-date, and every later query reads
        /// that option back as the as-at date.
        /// </summary>
        public FIBalanceSheetSummaryReportUC(int menuItemId, LandevelUserReportData reportData, bool isPivot, LandevelMenuItemData fmData) : base(menuItemId, reportData, isPivot, fmData)
        {
            this._reportData = reportData;
            this._contextMenu = new ReportContextMenu();
            MyStyle = new ResourceDictionary();
            MyStyle.Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportGridStyles.xaml", UriKind.RelativeOrAbsolute);

            this.dch = new DataConnHelper();
            lh = new MstListHelper();
            msh = new MSGHelper();

            this._viewModel = new BalanceSheetReportViewModel();

            this.liabilitiesList = new List<BalanceSheetReportData>();
            this.assetsList = new List<BalanceSheetReportData>();

            keysList = new List<string>();

            valuesList = new List<string>();
            conditionsList = new List<ReportConfigConditionsData>();

            // Runs a database query while the control is being built. An empty result gives an
            // empty tree list, but a returned row that lacks an attribute or holds a non-integer
            // id throws out of the constructor.
            this._viewModel.AccountsTreeList = AccountstreeList();

            // The handler copies the totals worked out in ListAssignToDataGridProcess into the
            // footer cells; without it the precomputed strings in dicList and dicListInCC would
            // never reach the grid.
            this._design._gridControl.CustomSummary += dgReport_CustomSummary;

            // The balance sheet cell style is applied only when the grid's view is a TableView;
            // the is test also excludes a null view, so other views keep their own cell style.
            if (_design._gridControl.View != null && _design._gridControl.View is TableView)
            {
                ResourceDictionary MyStyle = new ResourceDictionary();
                MyStyle.Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportDataTableGridStyles.xaml", UriKind.RelativeOrAbsolute);
                ((TableView)_design._gridControl.View).CellStyle = (Style)MyStyle["BalanceSheetReportingGridControlCellStyle"];
            }

            _reportData._reportOptData.AssignKeyValue(ReportOptionEnum.AsAtDate.ToString(), LoginUserSession._companyToDate);
        }

        /// <summary>
        /// Passes a body button click on to the base class only when a column is given; a click
        /// with a null column does nothing.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                var columnName = columnData.ColumnName;

                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }

        /// <summary>
        /// DetailedView and SummaryView set isSummary before reloading, because
        /// ListAssignToDataGridProcess reads the flag at the end of that load. Pivot works on the
        /// rows already bound without reloading. Other button names go to the base class, and a
        /// null column is ignored.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "DetailedView":
                        isSummary = false;
                        DataGridValuesGettingProcess();
                        break;
                    case "SummaryView":
                        isSummary = true;
                        DataGridValuesGettingProcess();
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

        /// <summary>
        /// Works only on the rows currently bound, which must be a List of BalanceSheetReportData;
        /// a null source, another source type or an empty list shows the no-data message. The ten
        /// side columns of each row go into a DataTable, which is turned into dictionary rows for
        /// the export helper, whose result is returned. No data or an exception returns null.
        /// </summary>
        public override string ExportReport()
        {
            try
            {
                if (_design._gridControl.ItemsSource != null)
                {
                    var data = _design._gridControl.ItemsSource as List<BalanceSheetReportData>;

                    if (data != null && data.Count > 0)
                    {
                        // Column names are the property names of the ten exported fields. The
                        // account objects, debit and credit fields and RNo are not copied, so the
                        // export holds names, balances and totals only.
                        DataTable dt = new DataTable();
                        dt.Columns.Add("LiabilitiesAccountName");
                        dt.Columns.Add("LiabilitiesBalance");
                        dt.Columns.Add("LiabilitiesBalanceInCC");
                        dt.Columns.Add("LiabilitiesTotal");
                        dt.Columns.Add("LiabilitiesTotalInCC");
                        dt.Columns.Add("AssetsAccountName");
                        dt.Columns.Add("AssetsBalance");
                        dt.Columns.Add("AssetsBalanceInCC");
                        dt.Columns.Add("AssetsTotal");
                        dt.Columns.Add("AssetsTotalInCC");
                        for (int i = 0; i < data.Count(); i++)
                        {
                            var row = dt.NewRow();
                            row["LiabilitiesAccountName"] = data[i].LiabilitiesAccountName;
                            row["LiabilitiesBalance"] = data[i].LiabilitiesBalance;
                            row["LiabilitiesBalanceInCC"] = data[i].LiabilitiesBalanceInCC;
                            row["LiabilitiesTotal"] = data[i].LiabilitiesTotal;
                            row["LiabilitiesTotalInCC"] = data[i].LiabilitiesTotalInCC;
                            row["AssetsAccountName"] = data[i].AssetsAccountName;
                            row["AssetsBalance"] = data[i].AssetsBalance;
                            row["AssetsBalanceInCC"] = data[i].AssetsBalanceInCC;
                            row["AssetsTotal"] = data[i].AssetsTotal;
                            row["AssetsTotalInCC"] = data[i].AssetsTotalInCC;
                            dt.Rows.Add(row);
                        }
                        List<Dictionary<string, object>> rows = _design.GetDataTableDictionaryList(dt);
                        DynamicExportHelper exportProcess = new DynamicExportHelper(this._menuItemId, _menuItemName);

                        return exportProcess.ExportProcess111(_reportData, _reportData.reportColumnsList, rows, this._design._gridControl, new Dictionary<string, List<Dictionary<string, object>>>());
                    }
                    else
                    {
                        this._msgh.MessageBox(MessageType.Information, "There is no Data.");
                    }
                }
                else
                {
                    this._msgh.MessageBox(MessageType.Information, "There is no Data.");
                }
            }
            catch (Exception ex)
            {
                // A failure here is shown in a plain message box rather than through the message
                // helper, and the method then falls through to return null.
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        private void Pivot_Click(object sender, RoutedEventArgs e)
        {
            PivotProcess();
        }

        /// <summary>
        /// Builds the same ten-column DataTable as ExportReport from the bound rows and opens the
        /// pivot view on it; the same no-data rules apply, and errors are shown in a plain message
        /// box.
        /// </summary>
        private void PivotProcess()
        {
            try
            {
                if (this._design._gridControl.ItemsSource != null)
                {
                    var data = this._design._gridControl.ItemsSource as List<BalanceSheetReportData>;

                    if (data != null && data.Count > 0)
                    {
                        DataTable dt = new DataTable();
                        dt.Columns.Add("LiabilitiesAccountName");
                        dt.Columns.Add("LiabilitiesBalance");
                        dt.Columns.Add("LiabilitiesBalanceInCC");
                        dt.Columns.Add("LiabilitiesTotal");
                        dt.Columns.Add("LiabilitiesTotalInCC");
                        dt.Columns.Add("AssetsAccountName");
                        dt.Columns.Add("AssetsBalance");
                        dt.Columns.Add("AssetsBalanceInCC");
                        dt.Columns.Add("AssetsTotal");
                        dt.Columns.Add("AssetsTotalInCC");
                        for (int i = 0; i < data.Count(); i++)
                        {
                            var row = dt.NewRow();
                            row["LiabilitiesAccountName"] = data[i].LiabilitiesAccountName;
                            row["LiabilitiesBalance"] = data[i].LiabilitiesBalance;
                            row["LiabilitiesBalanceInCC"] = data[i].LiabilitiesBalanceInCC;
                            row["LiabilitiesTotal"] = data[i].LiabilitiesTotal;
                            row["LiabilitiesTotalInCC"] = data[i].LiabilitiesTotalInCC;
                            row["AssetsAccountName"] = data[i].AssetsAccountName;
                            row["AssetsBalance"] = data[i].AssetsBalance;
                            row["AssetsBalanceInCC"] = data[i].AssetsBalanceInCC;
                            row["AssetsTotal"] = data[i].AssetsTotal;
                            row["AssetsTotalInCC"] = data[i].AssetsTotalInCC;
                            dt.Rows.Add(row);
                        }
                        int isApplyAll;

                        // An admin user passes the report's ApplyAll setting converted to an
                        // integer; every other role passes 1.
                        if (LoginUserSessionForDataLib._userRoleId == (long)RoleEnum.Admin)
                        {
                            isApplyAll = Convert.ToInt32(reportData.ApplyAll);
                        }
                        else
                        {
                            isApplyAll = 1;
                        }

                        new ReportPivotProcess().PivotProcess(this._menuItemId, this._menuItemName, dt, isApplyAll, this._reportData);
                    }
                    else
                    {
                        this._msgh.MessageBox(MessageType.Information, "There is no Data.");
                    }
                }
                else
                {
                    this._msgh.MessageBox(MessageType.Information, "There is no Data.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns the default column layout for this menu item from a new FIBalanceSheetDesign;
        /// the loaded rows and the current options are not touched.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            FIBalanceSheetDesign design = new FIBalanceSheetDesign();

            return design.ReportDesign(this._menuItemId);
        }

        /// <summary>
        /// Items that are not GridSummaryItem are skipped. For the others the field name is looked
        /// up in dicList and then in dicListInCC, and a match with non-empty text becomes the
        /// footer value. A field with no entry, or with empty text, keeps the value the grid gives
        /// it.
        /// </summary>
        private void dgReport_CustomSummary(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            // Get the total value for a field.
            GridSummaryItem item = e.Item as GridSummaryItem;

            if (item != null)
            {
                if (dicList != null)
                {
                    foreach (var row in dicList)
                    {
                        if (item.FieldName.Equals(row.Key))
                        {
                            if (!string.IsNullOrEmpty(row.Value))
                            {
                                // The value is a string, the rounded total already turned to text
                                // in ListAssignToDataGridProcess, so a total rounded to 1234.57
                                // shows as exactly that text.
                                e.TotalValue = row.Value;
                            }
                        }
                    }
                }

                if (dicListInCC != null)
                {

                    foreach (var row in dicListInCC)
                    {
                        if (item.FieldName.Equals(row.Key))
                        {
                            if (!string.IsNullOrEmpty(row.Value))
                            {
                                e.TotalValue = row.Value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks the database for the account tree with an empty MstData request and maps each
        /// returned child element to a CommonMstData holding id, name, parent id and type id. Each
        /// attribute is read without a presence check, so a row missing one throws; an empty result
        /// returns an empty list.
        /// </summary>
        public List<CommonMstData> AccountstreeList()
        {
            List<CommonMstData> accountstreeList = new List<CommonMstData>();
            XElement xmlData = new XElement("Mst", new XElement("MstData"));

            string result = dch.GetResultFromDataBase(OldSPNames.GetMstList.ToString(), xmlData, OldTransTypes.TreeList.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                XElement xele = XElement.Parse(result);
                foreach (XElement childEle in xele.Elements())
                {
                    CommonMstData commonData = new CommonMstData();
                    commonData.Id = Convert.ToInt32(childEle.Attribute("MstId").Value);
                    commonData.Name = childEle.Attribute("Name").Value;
                    commonData.ParentId = Convert.ToInt32(childEle.Attribute("ParentId").Value);
                    commonData.TypeId = Convert.ToInt32(childEle.Attribute("TypeId").Value);

                    accountstreeList.Add(commonData);
                }
            }

            return accountstreeList;
        }

        /// <summary>
        /// Runs one whole load: reads the as-at date and financial year, builds the request,
        /// fetches working data and account working balances, computes stkValue and hands both
        /// results to ListLoadingProcess. The stock value is computed first because profit and loss
        /// asset rows read it while the lists are built. An exception raised before
        /// ListLoadingProcess ends the load with no message and leaves the grid as it was.
        /// </summary>
        public void DataGridValuesGettingProcess()
        {
            try
            {
                DateTime asAtDate = _reportData._reportOptData.GetDateTimeResultOfMember(ReportOptionEnum.AsAtDate.ToString());

                ReportCMD finYearData = _reportData._reportOptData.GetCommonMstDataResultOfMember(FCols.FYearId.ToString());

                // Cleared for every load, so a company without FIFO valuation, or a valuation that
                // returns no rows, does not carry a stock value over from an earlier load.
                stkValue = 0;
                XElement dataXEle = new XElement("ReportData");

                // Checking Branch Selection
                string strResult = string.Empty;
                string result = string.Empty;

                // The selected branch ids arrive as one comma separated string that may contain
                // line breaks, which are removed before splitting. An empty string splits into one
                // empty id, so the branch test below checks branchIds itself; a null string makes
                // Replace throw, which ends the load silently.
                string branchIds = _rlh.GetValueByType(FCols.BranchId.ToString(), _reportData);

                var selBranchIdsArr = branchIds.Replace(Environment.NewLine, string.Empty).Split(',').ToList().ToArray();
                var branchList = _reportData.reportOptionsList.Where(x => x.ColumnName.Equals(FCols.BranchId.ToString())).ToList();
                // Branches ticked in the view model's check list; GetStockValuation uses them when
                // the first entry of that list is not ticked.
                var obs = _viewModel.ComboCheckBoxBranchList.Where(x => x.Selected == true).ToList();

                if (!string.IsNullOrEmpty(branchIds))
                {

                    //Generating Final XML
                    XElement reportdataXele = new XElement("ReportData");
                    // Options carries the as-at date in yyyy-MM-dd form and the financial year id.
                    // The InputMenuData children list the menu ids of the document types sent with
                    // the request, and the branch MstData children are added to this same element
                    // below, so both queries see them.
                    XElement optionsEle = new XElement("Options", new XAttribute("AsAt", asAtDate.ToString("yyyy-MM-dd")), new XAttribute("FinancialYearId", finYearData.Id));
                    reportdataXele.Add(optionsEle);
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBBills))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBDirectBills))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBReceipts))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBPayments))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBCNotes))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBDNotes))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBJVouchers))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBContraVouchers))));

                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBPurchaseChallans))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBPurchaseInvoices))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBPurchaseReturnChallans))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBPurchaseReturnInvoices))));

                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBSalesChallans))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBSalesInvoices))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBSalesReturnChallans))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBSalesReturnInvoices))));

                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBPurchaseQuotations))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBPurchaseOrders))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBSalesQuotation))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBSalesOrders))));

                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBJobOrders))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBJobWorkIssues))));
                    optionsEle.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.IBJobWorkReceives))));

                    // The all-branches path is taken when the first entry of the branch option's
                    // check list is ticked and named All; then the ids from
                    // GetUserRequiredBranchesList are sent instead of those in branchIds.
                    // branchList[0] needs a BranchId entry among the report options; without one
                    // this throws and the load stops silently.
                    if (branchList[0].combocheckBoxList != null && branchList[0].combocheckBoxList.Count > 0 && branchList[0].combocheckBoxList[0].Selected && branchList[0].combocheckBoxList[0].Name.Equals("All"))
                    {
                        var allBranchIds = _rlh.GetUserRequiredBranchesList();
                        foreach (var ids in allBranchIds)
                        {
                            XElement xmlData = new XElement("MstData", new XAttribute("BranchId", ids));
                            optionsEle.Add(xmlData);
                        }

                        //Working Data 
                        result = dch.GetResultFromDataBase(OldSPNames.LoadGLJournalReports.ToString(), reportdataXele, OldTransTypes.GetAllWorkingData.ToString());
                        // Both queries use the same request element with the same branches. The
                        // first result is read for Liabilities and Assets sections by
                        // ListLoadingProcess; the second holds the control accounts read by
                        // GetReportDataListForControlAccounts.
                        strResult = dch.GetResultFromDataBase(OldSPNames.LoadGLJournalReports.ToString(), reportdataXele, OldTransTypes.GetAccountWorkingBalance.ToString());
                    }
                    else
                    {
                        // Each split id becomes its own MstData element, sent as text exactly as
                        // split, so spaces around the commas stay in the ids.
                        for (int i = 0; i < selBranchIdsArr.Count(); i++)
                        {
                            XElement xmlData = new XElement("MstData", new XAttribute("BranchId", selBranchIdsArr[i]));
                            optionsEle.Add(xmlData);
                        }

                        //Working Data 
                        result = dch.GetResultFromDataBase(OldSPNames.LoadGLJournalReports.ToString(), reportdataXele, OldTransTypes.GetAllWorkingData.ToString());
                        strResult = dch.GetResultFromDataBase(OldSPNames.LoadGLJournalReports.ToString(), reportdataXele, OldTransTypes.GetAccountWorkingBalance.ToString());
                    }

                    // Must run before ListLoadingProcess, since the profit and loss handling in
                    // PrepareAssetsList and GetAssetsReportDataList uses stkValue.
                    GetStkValue(obs);

                    //Assigning data to list
                    ListLoadingProcess(result, strResult);
                }
                else
                {
                    // With no branch chosen the user is told and nothing is loaded; the grid keeps
                    // the rows of the previous load.
                    msh.MessageBox(MessageType.Information, "Please Select Branch.");
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Reads the valuation method from the first company info element that has a StkValuation
        /// attribute. Only the FIFO method leads to a valuation, company wide or per branch
        /// according to the session option. Any other method, or no such attribute, leaves stkValue
        /// unchanged.
        /// </summary>
        public void GetStkValue(List<ReportSelectionCommonMstData> selBranchList)
        {
            int stkValuation = 0;
            XElement companyInfoEle = GetCompanyInfoDataXEle();
            List<string> branchIds = new List<string>();
            foreach (var element in companyInfoEle.Elements())
            {
                if (element.Attribute("StkValuation") != null)
                {
                    stkValuation = Convert.ToInt32(element.Attribute("StkValuation").Value);
                    break;
                }
            }

            if (stkValuation == (int)StockValuationEnum.SVFIFO)
            {
                if (LoginUserOptions.EnableCompanyWiseStockValuation)
                {
                    GetStockValuationCompanyWise();
                }
                else
                {
                    GetStockValuation(selBranchList);
                }
            }
        }

        /// <summary>
        /// Requests FIFO input batches and stock output rows for the as-at date, lets
        /// StockValuationFIFOHelper match them, and stores the sum of quantity times price in
        /// stkValue. When the first branch check entry is ticked every branch in the view model's
        /// branch list is sent, otherwise only the selected ones.
        /// </summary>
        private void GetStockValuation(List<ReportSelectionCommonMstData> selBranchList)
        {
            DateTime asAtDate = _reportData._reportOptData.GetDateTimeResultOfMember(ReportOptionEnum.AsAtDate.ToString());

            XElement dataXEle = new XElement("ReportData");
            XElement optionXEle = new XElement("Options", new XAttribute(ReportOptionEnum.AsAtDate.ToString(), asAtDate.ToString("yyyy-MM-dd")));

            new StockValuationFIFOHelper().InputMenuXELementPreparation(optionXEle);
            if (_viewModel.ComboCheckBoxBranchList[0].Selected)
            {
                foreach (var branchRow in _viewModel.BranchList)
                {
                    XElement optionDataXEle = new XElement("OptionsData", new XAttribute("BranchId", branchRow.Id));
                    optionXEle.Add(optionDataXEle);
                }
                dataXEle.Add(optionXEle);
            }
            else
            {
                foreach (var branchRow in selBranchList)
                {
                    XElement optionDataXEle = new XElement("OptionsData", new XAttribute("BranchId", branchRow.Id));
                    optionXEle.Add(optionDataXEle);
                }
                dataXEle.Add(optionXEle);
            }

            List<StockValuationReportData> inputFilterList = dch.GetReportDataList(OldSPNames.GetStockDetailedReport.ToString(), dataXEle, OldTransTypes.GetInputBatchDetailsByFIFOStockValuationQty.ToString(), new StockValuationReportData()).Cast<StockValuationReportData>().ToList();

            List<StockValuationReportData> outputFilterList = dch.GetReportDataList(OldSPNames.GetStockDetailedReport.ToString(), dataXEle, OldTransTypes.GetStockOutputDataReportData.ToString(), new StockValuationReportData()).Cast<StockValuationReportData>().ToList();

            List<StockValuationReportData> stockManagementList = new List<StockValuationReportData>();

            // No input batches means no valuation and stkValue keeps its earlier value; a null
            // output list leaves stockManagementList empty, so nothing is summed either.
            if (inputFilterList != null && inputFilterList.Count > 0)
            {
                if (outputFilterList != null)
                {
                    stockManagementList = new StockValuationFIFOHelper().GetFinalListDataByBalance(inputFilterList, outputFilterList);
                }

                if (stockManagementList != null && stockManagementList.Count > 0)
                {
                    // ToList forces the Select to run, and its lambda writes Value on each item in
                    // place, so the Sum below reads the new values. Items with InputQty 10 at
                    // Price 2.5 and InputQty 4 at Price 5 get Value 25 and 20, and stkValue
                    // becomes 45.
                    var parseData = stockManagementList.Select(x =>
                    {
                        x.Value = x.InputQty * x.Price;
                        return x;

                    }).ToList();

                    stkValue = stockManagementList.Sum(x => x.Value);
                }
            }
        }

        /// <summary>
        /// Same steps as GetStockValuation, but no branch elements are sent and the company-wide
        /// procedure and matching helper are used, so the value covers the whole company.
        /// </summary>
        private void GetStockValuationCompanyWise()
        {
            DateTime asAtDate = _reportData._reportOptData.GetDateTimeResultOfMember(ReportOptionEnum.AsAtDate.ToString());

            XElement dataXEle = new XElement("ReportData");
            XElement optionXEle = new XElement("Options", new XAttribute(ReportOptionEnum.AsAtDate.ToString(), asAtDate.ToString("yyyy-MM-dd")));

            new StockValuationFIFOHelper().InputMenuXELementPreparation(optionXEle);

            dataXEle.Add(optionXEle);

            List<StockValuationReportData> inputFilterList = dch.GetReportDataList(OldSPNames.GetCompanyWiseStockDetailedReport.ToString(), dataXEle, OldTransTypes.GetInputBatchDetailsByFIFOStockValuationQty.ToString(), new StockValuationReportData()).Cast<StockValuationReportData>().ToList();

            List<StockValuationReportData> outputFilterList = dch.GetReportDataList(OldSPNames.GetCompanyWiseStockDetailedReport.ToString(), dataXEle, OldTransTypes.GetStockOutputDataReportData.ToString(), new StockValuationReportData()).Cast<StockValuationReportData>().ToList();

            List<StockValuationReportData> stockManagementList = new List<StockValuationReportData>();

            if (inputFilterList != null && inputFilterList.Count > 0)
            {
                if (outputFilterList != null)
                {
                    stockManagementList = new StockValuationFIFOHelper().GetCompanyWiseFinalListDataByBalance(inputFilterList, outputFilterList);
                }

                if (stockManagementList != null && stockManagementList.Count > 0)
                {
                    var parseData = stockManagementList.Select(x =>
                    {
                        x.Value = x.InputQty * x.Price;
                        return x;

                    }).ToList();

                    stkValue = stockManagementList.Sum(x => x.Value);
                }
            }
        }

    
        /// <summary>
        /// Matches output quantity against input batches in FIFO order for each product and storage
        /// bin. It returns the batches with quantity left, plus negative rows where output exceeds
        /// input, and changes the passed-in objects in place. If the output list is empty, the
        /// input list itself is returned; with no input rows no bin is walked and the result is
        /// empty.
        /// </summary>
        public List<StockValuationReportData> GetFinalListData(List<StockValuationReportData> inputFilterList, List<StockValuationReportData> outputFilterList)
        {
            List<StockValuationReportData> filtereList = new List<StockValuationReportData>();

            // Bins come only from the input rows, so output in a bin that no input row uses is
            // never looked at; products come from both lists.
            List<string> inputStorageBinArr = inputFilterList.Select(x => x.StorageBin).Distinct().ToList();
            List<string> inputProductArr = inputFilterList.Select(x => x.Product).Distinct().ToList();
            List<string> outputProductArr = outputFilterList.Select(x => x.Product).Distinct().ToList();
            inputProductArr.AddRange(outputProductArr);

            foreach (var indata in inputProductArr.Distinct().ToList())
            {
                // This test does not change inside the loop: an empty output list returns the
                // input list at the first product.
                if (outputFilterList.Count > 0)
                {
                    foreach (var bin in inputStorageBinArr)
                    {
                        var prevTrancheData = inputFilterList.Where(x => x.Product.Equals(indata) && x.StorageBin.Equals(bin)).ToList();
                        if (prevTrancheData != null && prevTrancheData.Count > 0)
                        {
                            var currentTrancheData = outputFilterList.Where(x => x.Product.Equals(indata) && x.StorageBin.Equals(bin)).ToList();
                            if (currentTrancheData != null && currentTrancheData.Count > 0)
                            {
                                // Only the first output row's Qty for this product and bin is
                                // consumed; further output rows for the same pair are not added to
                                // it.
                                decimal outputqty = currentTrancheData[0].Qty;
                                decimal outputtempqty = outputqty;

                                // Walks the batches in list order and takes the outstanding output
                                // from each. With batches of 10 and 5 and output 12, the first is
                                // used up (ReducedQty 10, InputBalQty 0, 2 left) and the second
                                // gives 2 (ReducedQty 2, InputBalQty and InputQty 3), leaving 0.
                                // Once nothing is left, later batches take the smaller-than branch
                                // with 0 and keep their whole quantity as balance.
                                foreach (var prvRow in prevTrancheData)
                                {
                                    if (outputtempqty > prvRow.InputQty)
                                    {
                                        prvRow.ReducedQty = prvRow.InputQty;
                                        prvRow.InputBalQty = 0;
                                        prvRow.OutputBalQty = outputtempqty - prvRow.InputQty;
                                        outputtempqty = prvRow.OutputBalQty;
                                    }
                                    else if (outputtempqty < prvRow.InputQty)
                                    {
                                        prvRow.ReducedQty = outputtempqty;
                                        prvRow.InputBalQty = prvRow.InputQty - outputtempqty;
                                        prvRow.OutputBalQty = 0;
                                        prvRow.InputQty = prvRow.InputBalQty;
                                        outputtempqty = prvRow.OutputBalQty;
                                    }
                                    else if (outputtempqty == prvRow.InputQty)
                                    {
                                        prvRow.ReducedQty = prvRow.InputQty;
                                        prvRow.InputBalQty = 0;
                                        prvRow.OutputBalQty = 0;
                                        outputtempqty = prvRow.OutputBalQty;
                                    }
                                }

                                List<StockValuationReportData> tempRow1 = new List<StockValuationReportData>();
                                // Batches with quantity left are the result for this pair. If none
                                // is left but output remains, the excess becomes one negative row:
                                // one batch of 3 against output 5 leaves 2, and the first batch is
                                // returned with InputBalQty and InputQty of -2.
                                tempRow1 = prevTrancheData.Where(x => !x.InputBalQty.Equals(0)).ToList();

                                if (tempRow1.Count == 0)
                                {
                                    if (outputtempqty != 0)
                                    {
                                        // These Select calls run only for their side effects,
                                        // forced by ToList; every batch of the pair gets the
                                        // negative value, but only the first is added to the
                                        // result.
                                        prevTrancheData.Select(x =>
                                        {
                                            x.InputBalQty = -outputtempqty;
                                            return x;
                                        }).ToList();

                                        prevTrancheData.Select(x =>
                                        {
                                            x.InputQty = x.InputBalQty;
                                            return x;
                                        }).ToList();

                                        filtereList.Add(prevTrancheData[0]);
                                    }
                                }
                                else
                                {
                                    filtereList.AddRange(tempRow1);
                                }
                            }
                            else
                            {
                                // No output for this pair, so all its batches are kept as they
                                // came in.
                                filtereList.AddRange(prevTrancheData);
                            }
                        }

                        // Output with no input batch in this bin: the first output row is returned
                        // with InputBalQty and InputQty set to minus its Qty, so an output of 7
                        // gives -7.
                        if (prevTrancheData.Count == 0)
                        {
                            var currentTrancheData = outputFilterList.Where(x => x.Product.Equals(indata) && x.StorageBin.Equals(bin)).ToList();

                            if (currentTrancheData != null && currentTrancheData.Count > 0)
                            {
                                currentTrancheData.Select(x =>
                                {
                                    x.InputBalQty = -x.Qty;
                                    return x;
                                }).ToList();

                                currentTrancheData.Select(x =>
                                {
                                    x.InputQty = x.InputBalQty;
                                    return x;
                                }).ToList();

                                filtereList.Add(currentTrancheData[0]);
                            }
                        }
                    }
                }
                else
                {
                    return inputFilterList;
                }
            }

            return filtereList;
        }

        /// <summary>
        /// Same FIFO matching as GetFinalListData, but per product only, across all bins; the rules
        /// for an empty output list, excess output and the first output row's quantity are the
        /// same.
        /// </summary>
        public List<StockValuationReportData> GetFinalListDataComapnyWiseStockValuation(List<StockValuationReportData> inputFilterList, List<StockValuationReportData> outputFilterList)
        {
            List<StockValuationReportData> filtereList = new List<StockValuationReportData>();

            List<string> inputProductArr = inputFilterList.Select(x => x.Product).Distinct().ToList();
            List<string> outputProductArr = outputFilterList.Select(x => x.Product).Distinct().ToList();
            inputProductArr.AddRange(outputProductArr);

            foreach (var indata in inputProductArr.Distinct().ToList())
            {
                if (outputFilterList.Count > 0)
                {
                    var prevTrancheData = inputFilterList.Where(x => x.Product.Equals(indata)).ToList();

                    if (prevTrancheData != null && prevTrancheData.Count > 0)
                    {
                        var currentTrancheData = outputFilterList.Where(x => x.Product.Equals(indata)).ToList();

                        if (currentTrancheData != null && currentTrancheData.Count > 0)
                        {
                            decimal outputqty = currentTrancheData[0].Qty;
                            decimal outputtempqty = outputqty;

                            foreach (var prvRow in prevTrancheData)
                            {
                                if (outputtempqty > prvRow.InputQty)
                                {
                                    prvRow.ReducedQty = prvRow.InputQty;
                                    prvRow.InputBalQty = 0;
                                    prvRow.OutputBalQty = outputtempqty - prvRow.InputQty;
                                    outputtempqty = prvRow.OutputBalQty;
                                }
                                else if (outputtempqty < prvRow.InputQty)
                                {
                                    prvRow.ReducedQty = outputtempqty;
                                    prvRow.InputBalQty = prvRow.InputQty - outputtempqty;
                                    prvRow.OutputBalQty = 0;
                                    prvRow.InputQty = prvRow.InputBalQty;
                                    outputtempqty = prvRow.OutputBalQty;
                                }
                                else if (outputtempqty == prvRow.InputQty)
                                {
                                    prvRow.ReducedQty = prvRow.InputQty;
                                    prvRow.InputBalQty = 0;
                                    prvRow.OutputBalQty = 0;
                                    outputtempqty = prvRow.OutputBalQty;
                                }
                            }

                            List<StockValuationReportData> tempRow1 = new List<StockValuationReportData>();
                            tempRow1 = prevTrancheData.Where(x => !x.InputBalQty.Equals(0)).ToList();

                            if (tempRow1.Count == 0)
                            {
                                if (outputtempqty != 0)
                                {
                                    prevTrancheData.Select(x =>
                                    {
                                        x.InputBalQty = -outputtempqty;
                                        return x;
                                    }).ToList();

                                    prevTrancheData.Select(x =>
                                    {
                                        x.InputQty = x.InputBalQty;
                                        return x;
                                    }).ToList();

                                    filtereList.Add(prevTrancheData[0]);
                                }
                            }
                            else
                            {
                                filtereList.AddRange(tempRow1);
                            }
                        }
                        else
                        {
                            filtereList.AddRange(prevTrancheData);
                        }
                    }

                    // Products come from both lists, so a product found only in the output list
                    // reaches this branch and yields one row of minus its first output row's Qty.
                    if (prevTrancheData.Count == 0)
                    {
                        var currentTrancheData = outputFilterList.Where(x => x.Product.Equals(indata)).ToList();

                        if (currentTrancheData != null && currentTrancheData.Count > 0)
                        {
                            currentTrancheData.Select(x =>
                            {
                                x.InputBalQty = -x.Qty;
                                return x;
                            }).ToList();

                            currentTrancheData.Select(x =>
                            {
                                x.InputQty = x.InputBalQty;
                                return x;
                            }).ToList();

                            filtereList.Add(currentTrancheData[0]);
                        }
                    }
                }
                else
                {
                    return inputFilterList;
                }
            }

            return filtereList;
        }

        /// <summary>
        /// Returns the parsed company info, or the empty request element when the database returns
        /// nothing; in that case GetStkValue finds no StkValuation attribute and leaves the
        /// valuation alone.
        /// </summary>
        XElement GetCompanyInfoDataXEle()
        {
            XElement companyInfoXEle = new XElement("CompanyInfo");
            string result = dch.GetResultFromDataBase(SPName.GetCompanyInfo.ToString(), companyInfoXEle, TransType.Load.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                return XElement.Parse(result);
            }
            return companyInfoXEle;
        }

        /// <summary>
        /// Turns the two query results into the liability and asset lists and binds the grid. Both
        /// results must be non-empty and the working data must have child elements for anything to
        /// be bound. An exception is shown as an error message and leaves the partly built lists in
        /// the fields.
        /// </summary>
        public void ListLoadingProcess(string result, string strResult)
        {
            try
            {
                // Unbinding first means a failed or empty load leaves an empty grid, not the
                // previous rows.
                _design._gridControl.ItemsSource = null;
                _viewModel._reportDataSource = new List<BalanceSheetReportData>();

                liabilitiesList = new List<BalanceSheetReportData>();
                assetsList = new List<BalanceSheetReportData>();

                if (!string.IsNullOrEmpty(result) && !string.IsNullOrEmpty(strResult))
                {
                    XElement workingxele = XElement.Parse(result);
                    List<XElement> accountEle1 = workingxele.Elements().ToList();

                    if (workingxele.HasElements)
                    {
                        // With negative balances shown, each section keeps its own side and a
                        // negative figure stays negative. Otherwise
                        // GetLiabilitiesAndAssetsDataList moves most rows whose balance is
                        // negative for their section to the other side, where they show as
                        // positive amounts.
                        if (LoginUserOptions.ShowNegativeBalancesInBS)
                        {
                            foreach (XElement xe in workingxele.Elements())
                            {
                                if (xe.Name == ("Liabilities"))
                                {
                                    liabilitiesList = GetReportDataList(xe);
                                }
                                else if (xe.Name == ("Assets"))
                                {
                                    assetsList = GetAssetsReportDataList(xe);
                                }
                            }
                        }
                        else
                        {
                            // One parent list per side is passed to every call, across both the
                            // Liabilities and the Assets sections of this load.
                            List<CommonMstData> newLiabilityParentsList = new List<CommonMstData>();
                            List<CommonMstData> newAssetsParentsList = new List<CommonMstData>();

                            foreach (XElement xe in workingxele.Elements())
                            {
                                if (xe.Name == ("Liabilities"))
                                {
                                    GetLiabilitiesAndAssetsDataList(xe, true, newLiabilityParentsList, newAssetsParentsList);
                                }
                                else if (xe.Name == ("Assets"))
                                {
                                    GetLiabilitiesAndAssetsDataList(xe, false, newLiabilityParentsList, newAssetsParentsList);
                                }
                            }
                        }

                        decimal cBalInCC = 0;
                        // The opening balance control account goes to assets when positive and to
                        // liabilities as a positive amount when negative, so -250 gives a
                        // liability row of 250; exactly 0 adds no row. Id -99 gets special
                        // handling in LiabilitiesChildItemsCalculationProcess, and GroupId 1 puts
                        // the row among the candidates of the parent calculation.
                        decimal opnglCntrlBlnce = GetOpeningControlAccountBalance(out cBalInCC);

                        if (opnglCntrlBlnce > 0)
                        {
                            BalanceSheetReportData data = new BalanceSheetReportData();
                            data.AssetsAccountName = "  Opening Balances Control Account";
                            data.AssetsAccount.GroupId = 1;
                            data.AssetsAccount.Id = -99;
                            data.AssetsAccount.ParentId = Convert.ToInt32(MstTypeId.Assets);
                            data.AssetsBalance = opnglCntrlBlnce;
                            data.AssetsTotal = opnglCntrlBlnce;

                            data.AssetsBalanceInCC = cBalInCC;
                            data.AssetsTotalInCC = cBalInCC;
                            assetsList.Add(data);
                        }
                        else if (opnglCntrlBlnce < 0)
                        {
                            BalanceSheetReportData data = new BalanceSheetReportData();
                            data.LiabilitiesAccountName = "  Opening Balances Control Account";
                            data.LiabilitiesAccount.GroupId = 1;
                            data.LiabilitiesAccount.Id = -99;
                            data.LiabilitiesAccount.ParentId = Convert.ToInt32(MstTypeId.Liabilities);
                            data.LiabilitiesBalance = Math.Abs(opnglCntrlBlnce);
                            data.LiabilitiesTotal = Math.Abs(opnglCntrlBlnce);

                            data.LiabilitiesBalanceInCC = Math.Abs(cBalInCC);
                            data.LiabilitiesTotalInCC = Math.Abs(cBalInCC);
                            liabilitiesList.Add(data);
                        }

                        decimal cBalanceInCC = 0;

                        // Difference of the two sides' balances so far, assets minus liabilities,
                        // in both currencies; each control account row is given this whole amount
                        // as its balance.
                        decimal controlListBlnce = GetControlAccountListBalance(assetsList, liabilitiesList, out cBalanceInCC);

                        // strResult must be well-formed XML; a parse failure goes to the catch
                        // below and the grid stays unbound.
                        XElement xelecntrlAccntData = XElement.Parse(strResult);

                        List<BalanceSheetReportData> controlAccountsList = GetReportDataListForControlAccounts(xelecntrlAccntData, controlListBlnce, cBalanceInCC);

                        if (controlAccountsList != null && controlAccountsList.Count > 0)
                        {
                            if (liabilitiesList != null)
                            {
                                // When the difference is non-zero, there is no -99 liability row
                                // yet and a control row was mapped to -9, a -99 row with no
                                // amounts is added. It gives those -9 rows, whose ParentId is -99,
                                // a parent in the liability tree.
                                if (controlListBlnce != 0 || cBalanceInCC != 0)
                                {
                                    var liabilitiescntrlAccList = liabilitiesList.Where(x => x.LiabilitiesAccount.Id.Equals(-99)).ToList();

                                    if (liabilitiescntrlAccList.Count() == 0)
                                    {
                                        var aslcntrlAccList = controlAccountsList.Where(x => x.LiabilitiesAccount.Id.Equals(-9)).ToList();

                                        if (aslcntrlAccList.Count() > 0)
                                        {
                                            BalanceSheetReportData cntrlData = new BalanceSheetReportData();
                                            cntrlData.LiabilitiesAccountName = "  Opening Balances Control Account";
                                            cntrlData.LiabilitiesAccount.GroupId = 1;
                                            cntrlData.LiabilitiesAccount.Id = -99;
                                            cntrlData.LiabilitiesAccount.ParentId = Convert.ToInt32(MstTypeId.Liabilities);

                                            liabilitiesList.Add(cntrlData);
                                        }
                                    }
                                }
                            }

                            // Control rows go first, then earlier liability rows whose trimmed
                            // name is not already present, so a row named like a control row or
                            // one of its parents is dropped. Names are compared without their
                            // indentation.
                            List<BalanceSheetReportData> tempLiabilitiesList = liabilitiesList;

                            liabilitiesList = new List<BalanceSheetReportData>();
                            liabilitiesList.AddRange(controlAccountsList);

                            foreach (var tList in tempLiabilitiesList)
                            {
                                var sameNameRows = liabilitiesList.Where(x => x.LiabilitiesAccountName.Trim().Equals(tList.LiabilitiesAccountName.Trim())).ToList();
                                if (sameNameRows == null || sameNameRows.Count <= 0)
                                {
                                    liabilitiesList.Add(tList);
                                }
                            }
                        }

                        ListAssignToDataGridProcess();
                    }
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Reads the grandchildren of the control account result, one per account, and gives each
        /// the same controlBalance and controlBalanceInCC. An account whose lookup returns Id 0
        /// becomes the ' Control Account' row with Id -9 under parent -99. A row is kept, after its
        /// parent rows, only when one balance is non-zero, so a zero difference returns an empty
        /// list.
        /// </summary>
        public List<BalanceSheetReportData> GetReportDataListForControlAccounts(XElement dataXEle, decimal controlBalance, decimal controlBalanceInCC)
        {
            List<BalanceSheetReportData> rptLiList = new List<BalanceSheetReportData>();
            List<CommonMstData> newLiabilityParentsList = new List<CommonMstData>();

            foreach (XElement xele in dataXEle.Elements().Elements())
            {
                BalanceSheetReportData d = new BalanceSheetReportData();
                d.LiabilitiesAccount = lh.GetMasterDataFromDataBaseUsingMstId(xele.Attribute("AccountId").Value);
                d.LiabilitiesAccountName = d.LiabilitiesAccount.Name;

                if (d.LiabilitiesAccount.Id == 0)
                {
                    d.LiabilitiesAccount.ParentId = -99;
                    d.LiabilitiesAccount.Id = -9;
                    d.LiabilitiesAccountName = " Control Account";
                }

                if (xele.Attribute("TypeId") != null)
                {
                    d.TypeId = Convert.ToInt32(xele.Attribute("TypeId").Value);
                }
                d.LiabilitiesBalance = controlBalance;
                d.LiabilitiesBalanceInCC = controlBalanceInCC;

                if (d.LiabilitiesBalance != 0 || d.LiabilitiesBalanceInCC != 0)
                {
                    // Parent rows with ParentId 0 take their TypeId as parent, which the tree
                    // steps then match by ParentId; each parent name is indented by
                    // ApplyEmptySpaces before the row is added ahead of the account.
                    foreach (BalanceSheetReportData parentsData in _viewModel.GetLiabilitiesParentData(d, newLiabilityParentsList))
                    {
                        if (parentsData.LiabilitiesAccount.ParentId == 0)
                        {
                            parentsData.LiabilitiesAccount.ParentId = parentsData.LiabilitiesAccount.TypeId;
                        }

                        var parentListEmptySpaces = _viewModel.ApplyEmptySpaces(parentsData.LiabilitiesAccount, string.Empty);
                        parentsData.LiabilitiesAccountName = parentListEmptySpaces + parentsData.LiabilitiesAccountName;

                        rptLiList.Add(parentsData);
                    }

                    var emptySpaces = _viewModel.ApplyEmptySpaces(d.LiabilitiesAccount, string.Empty);
                    d.LiabilitiesAccountName = emptySpaces + d.LiabilitiesAccountName;

                    rptLiList.Add(d);
                }
            }
            return rptLiList;
        }

        /// <summary>
        /// Returns assets minus liabilities over the Balance fields and sets the InCC difference
        /// the same way: asset balances of 500 and liability balances of 420 return 80, and equal
        /// sides return 0.
        /// </summary>
        private decimal GetControlAccountListBalance(List<BalanceSheetReportData> assetsList, List<BalanceSheetReportData> liabilitiesList, out decimal controlBlnceInCC)
        {
            controlBlnceInCC = 0;

            decimal assetsTotal = 0, liabilityTotal = 0, balance;

            var assetsBalanceTotal = assetsList.Sum(x => x.AssetsBalance);
            liabilityTotal = liabilitiesList.Sum(x => x.LiabilitiesBalance);
            balance = assetsBalanceTotal - liabilityTotal;

            decimal assetsTotalInCC = 0, liabilityTotalInCC = 0;
            var assetsBalanceTotalInCC = assetsList.Sum(x => x.AssetsBalanceInCC);
            liabilityTotalInCC = liabilitiesList.Sum(x => x.LiabilitiesBalanceInCC);
            controlBlnceInCC = assetsBalanceTotalInCC - liabilityTotalInCC;

            return balance;
        }

        /// <summary>
        /// Builds liability rows straight from the section's elements; used when negative balances
        /// are shown. The Debit attribute fills LiabilitiesCredit and Credit fills
        /// LiabilitiesDebit, so LiabilitiesBalance is the source credit minus debit: Debit 100 with
        /// Credit 250 gives 150, and Debit 300 with Credit 100 gives -200, kept negative.
        /// </summary>
        public List<BalanceSheetReportData> GetReportDataList(XElement dataXEle)
        {
            List<BalanceSheetReportData> rptLiList = new List<BalanceSheetReportData>();
            List<CommonMstData> newLiabilityParentsList = new List<CommonMstData>();

            foreach (XElement xele in dataXEle.Elements())
            {
                BalanceSheetReportData d = new BalanceSheetReportData();
                d.LiabilitiesAccount = lh.GetMasterDataFromDataBaseUsingMstId(xele.Attribute("AccountId").Value);
                d.LiabilitiesAccountName = d.LiabilitiesAccount.Name;

                if (xele.Attribute("TypeId") != null)
                {
                    d.TypeId = Convert.ToInt32(xele.Attribute("TypeId").Value);
                }

                if (xele.Attribute("ExchangeRate") != null)
                {
                    // Debit and Credit are read without a presence check, so an element lacking
                    // either throws and ListLoadingProcess reports the error; the InCC attributes
                    // are optional and are simply not set when absent.
                    d.LiabilitiesCredit = Convert.ToDecimal(xele.Attribute("Debit").Value);
                    d.LiabilitiesDebit = Convert.ToDecimal(xele.Attribute("Credit").Value);
                    if (xele.Attribute("DebitInCC") != null)
                    {
                        d.LiabilitiesCreditInCC = Convert.ToDecimal(xele.Attribute("DebitInCC").Value);
                    }
                    if (xele.Attribute("CreditInCC") != null)
                    {
                        d.LiabilitiesDebitInCC = Convert.ToDecimal(xele.Attribute("CreditInCC").Value);
                    }
                }
                else
                {
                    d.LiabilitiesCredit = Convert.ToDecimal(xele.Attribute("Debit").Value);
                    d.LiabilitiesDebit = Convert.ToDecimal(xele.Attribute("Credit").Value);
                    if (xele.Attribute("DebitInCC") != null)
                    {
                        d.LiabilitiesCreditInCC = Convert.ToDecimal(xele.Attribute("DebitInCC").Value);
                    }
                    if (xele.Attribute("CreditInCC") != null)
                    {
                        d.LiabilitiesDebitInCC = Convert.ToDecimal(xele.Attribute("CreditInCC").Value);
                    }
                }
                d.LiabilitiesBalance = d.LiabilitiesDebit - d.LiabilitiesCredit;
                d.LiabilitiesBalanceInCC = d.LiabilitiesDebitInCC - d.LiabilitiesCreditInCC;

                // Rows with both balances zero are dropped, except Gains type rows, which are kept
                // even at zero.
                if (d.LiabilitiesBalance != 0 || d.LiabilitiesBalanceInCC != 0 || d.TypeId.Equals(Convert.ToInt32(MstTypeId.Gains)))
                {
                    foreach (BalanceSheetReportData parentsData in _viewModel.GetLiabilitiesParentData(d, newLiabilityParentsList))
                    {
                        if (parentsData.LiabilitiesAccount.ParentId == 0)
                        {
                            parentsData.LiabilitiesAccount.ParentId = parentsData.LiabilitiesAccount.TypeId;
                        }

                        var parentListEmptySpaces = _viewModel.ApplyEmptySpaces(parentsData.LiabilitiesAccount, string.Empty);
                        parentsData.LiabilitiesAccountName = parentListEmptySpaces + parentsData.LiabilitiesAccountName;

                        rptLiList.Add(parentsData);
                    }

                    var emptySpaces = _viewModel.ApplyEmptySpaces(d.LiabilitiesAccount, string.Empty);
                    d.LiabilitiesAccountName = emptySpaces + d.LiabilitiesAccountName;
                    if (d.LiabilitiesAccount.ParentId == 0)
                    {
                        d.LiabilitiesAccount.ParentId = d.LiabilitiesAccount.TypeId;
                    }

                    rptLiList.Add(d);
                }
            }
            return rptLiList;
        }

        /// <summary>
        /// Sorts each element onto a side by the sign of its balance for its section: credit minus
        /// debit for Liabilities, debit minus credit for Assets. Zero or positive stays; a negative
        /// liability moves to assets, and a negative asset moves to liabilities unless its type is
        /// profit and loss. A liability with Debit 300 and Credit 100 has balance -200 and shows
        /// 200 on the asset side.
        /// </summary>
        private void GetLiabilitiesAndAssetsDataList(XElement dataXEle, bool isLiability, List<CommonMstData> newLiabilityParentsList, List<CommonMstData> newAssetsParentsList)
        {
            foreach (XElement xele in dataXEle.Elements())
            {
                decimal debit = 0, credit = 0, balance = 0;
                int typeId = 0;
                if (xele.Attribute("TypeId") != null)
                {
                    typeId = Convert.ToInt32(xele.Attribute("TypeId").Value);
                }
                if (xele.Attribute("Debit") != null)
                {
                    // A missing Debit or Credit attribute counts as 0 here, unlike in
                    // GetReportDataList.
                    debit = Convert.ToDecimal(xele.Attribute("Debit").Value);
                }
                if (xele.Attribute("Credit") != null)
                {
                    credit = Convert.ToDecimal(xele.Attribute("Credit").Value);
                }
                if (isLiability)
                {
                    balance = credit - debit;
                }
                else
                {
                    balance = debit - credit;
                }

                // A balance of exactly zero counts as non-negative and stays on its section's
                // side.
                if (balance > 0 || balance == 0)
                {
                    if (isLiability)
                    {
                        // Arguments go in debit first into parameters named credit first, and the
                        // Prepare methods depend on that order: the liability balance comes out as
                        // source credit minus debit and the asset balance as source debit minus
                        // credit.
                        PrepareLiablitiesList(xele, debit, credit, newLiabilityParentsList);
                    }
                    else
                    {
                        PrepareAssetsList(xele, debit, credit, newAssetsParentsList);
                    }
                }
                else
                {
                    if (isLiability || typeId == Convert.ToInt32(MstTypeId.ProfitAndLossAccounts))
                    {
                        PrepareAssetsList(xele, debit, credit, newAssetsParentsList);
                    }
                    else
                    {
                        PrepareLiablitiesList(xele, debit, credit, newLiabilityParentsList);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a liability row, after its parent rows, straight to the liabilitiesList field.
        /// Because of the argument order, LiabilitiesDebit holds the source credit and
        /// LiabilitiesCredit the source debit, and the InCC fields are swapped the same way from
        /// the attributes. Rows with both balances zero are skipped unless of Gains type.
        /// </summary>
        private void PrepareLiablitiesList(XElement xele, decimal credit, decimal debit, List<CommonMstData> newLiabilityParentsList)
        {
            BalanceSheetReportData d = new BalanceSheetReportData();
            d.LiabilitiesAccount = lh.GetMasterDataFromDataBaseUsingMstId(xele.Attribute("AccountId").Value);
            d.LiabilitiesAccountName = d.LiabilitiesAccount.Name;

            if (xele.Attribute("TypeId") != null)
            {
                d.TypeId = Convert.ToInt32(xele.Attribute("TypeId").Value);
            }
            d.LiabilitiesCredit = credit;
            d.LiabilitiesDebit = debit;
            if (xele.Attribute("DebitInCC") != null)
            {
                d.LiabilitiesCreditInCC = Convert.ToDecimal(xele.Attribute("DebitInCC").Value);
            }
            if (xele.Attribute("CreditInCC") != null)
            {
                d.LiabilitiesDebitInCC = Convert.ToDecimal(xele.Attribute("CreditInCC").Value);
            }

            d.LiabilitiesBalance = d.LiabilitiesDebit - d.LiabilitiesCredit;
            d.LiabilitiesBalanceInCC = d.LiabilitiesDebitInCC - d.LiabilitiesCreditInCC;

            if (d.LiabilitiesBalance != 0 || d.LiabilitiesBalanceInCC != 0 || d.TypeId.Equals(Convert.ToInt32(MstTypeId.Gains)))
            {
                foreach (BalanceSheetReportData parentsData in _viewModel.GetLiabilitiesParentData(d, newLiabilityParentsList))
                {
                    if (parentsData.LiabilitiesAccount.ParentId == 0)
                    {
                        parentsData.LiabilitiesAccount.ParentId = parentsData.LiabilitiesAccount.TypeId;
                    }

                    var parentListEmptySpaces = _viewModel.ApplyEmptySpaces(parentsData.LiabilitiesAccount, string.Empty);
                    parentsData.LiabilitiesAccountName = parentListEmptySpaces + parentsData.LiabilitiesAccountName;

                    liabilitiesList.Add(parentsData);
                }

                var emptySpaces = _viewModel.ApplyEmptySpaces(d.LiabilitiesAccount, string.Empty);
                d.LiabilitiesAccountName = emptySpaces + d.LiabilitiesAccountName;
                if (d.LiabilitiesAccount.ParentId == 0)
                {
                    d.LiabilitiesAccount.ParentId = d.LiabilitiesAccount.TypeId;
                }
                liabilitiesList.Add(d);
            }
        }

        /// <summary>
        /// Adds an asset row, after its parent rows, straight to the assetsList field. AssetsCredit
        /// holds the source debit and AssetsDebit the source credit, so AssetsBalance is source
        /// debit minus credit, and the InCC fields follow the same swap. Rows with both balances
        /// zero are skipped.
        /// </summary>
        private void PrepareAssetsList(XElement xele, decimal credit, decimal debit, List<CommonMstData> newAssetsParentsList)
        {
            BalanceSheetReportData d = new BalanceSheetReportData();
            // AccountId is required on every element; the account with its id, parent and type
            // comes from the master data lookup.
            d.AssetsAccount = lh.GetMasterDataFromDataBaseUsingMstId(xele.Attribute("AccountId").Value);
            d.AssetsAccountName = d.AssetsAccount.Name;

            d.AssetsCredit = credit;
            d.AssetsDebit = debit;
            if (xele.Attribute("DebitInCC") != null)
            {
                d.AssetsCreditInCC = Convert.ToDecimal(xele.Attribute("DebitInCC").Value);
            }
            if (xele.Attribute("CreditInCC") != null)
            {
                d.AssetsDebitInCC = Convert.ToDecimal(xele.Attribute("CreditInCC").Value);
            }
            // Profit and loss rows are reworked from stkValue only when that value is positive and
            // AssetsCredit is non-zero; otherwise the row keeps the amounts read from the element.
            if (xele.Attribute("TypeId") != null && (Convert.ToInt32(xele.Attribute("TypeId").Value) == Convert.ToInt32(MstTypeId.ProfitAndLossAccounts)))
            {
                if (d.AssetsCredit != 0)
                {
                    if (stkValue > 0)
                    {
                        d.AssetsDebit = stkValue / d.AssetsCredit;
                        d.AssetsDebitInCC = d.AssetsDebit;
                        d.AssetsCredit = 0;
                    }
                }
            }

            d.AssetsBalance = d.AssetsCredit - d.AssetsDebit;
            d.AssetsBalanceInCC = d.AssetsCreditInCC - d.AssetsDebitInCC;
            if (d.AssetsBalance != 0 || d.AssetsBalanceInCC != 0)
            {
                // For profit and loss rows the shown balance is then taken the other way round.
                // Without the stock-value rework, a row with source debit 100 and credit 40 shows
                // -60 instead of 60.
                if (xele.Attribute("TypeId") != null && (Convert.ToInt32(xele.Attribute("TypeId").Value) == Convert.ToInt32(MstTypeId.ProfitAndLossAccounts)))
                {
                    d.AssetsBalance = d.AssetsDebit - d.AssetsCredit;
                    d.AssetsBalanceInCC = d.AssetsDebitInCC - d.AssetsCreditInCC;
                }

                foreach (BalanceSheetReportData parentsData in _viewModel.GetAssetsParentData(d, newAssetsParentsList))
                {
                    if (parentsData.AssetsAccount.ParentId == 0)
                    {
                        parentsData.AssetsAccount.ParentId = parentsData.AssetsAccount.TypeId;
                    }

                    var parentListEmptySpaces = _viewModel.ApplyEmptySpaces(parentsData.AssetsAccount, string.Empty);
                    parentsData.AssetsAccountName = parentListEmptySpaces + parentsData.AssetsAccountName;

                    assetsList.Add(parentsData);
                }

                var emptySpaces = _viewModel.ApplyEmptySpaces(d.AssetsAccount, string.Empty);
                d.AssetsAccountName = emptySpaces + d.AssetsAccountName;
                // ParentId 0 falls back to TypeId so the tree steps can find the account by
                // ParentId under the row whose id is that type.
                if (d.AssetsAccount.ParentId == 0)
                {
                    d.AssetsAccount.ParentId = d.AssetsAccount.TypeId;
                }
                assetsList.Add(d);
            }
        }

        /// <summary>
        /// Builds asset rows straight from the Assets section when negative balances are shown,
        /// returning a new list instead of appending to assetsList. The field mapping, zero-row
        /// rule and profit and loss sign flip match PrepareAssetsList, but missing Debit or Credit
        /// attributes are simply not set.
        /// </summary>
        public List<BalanceSheetReportData> GetAssetsReportDataList(XElement dataXEle)
        {
            List<BalanceSheetReportData> rptAssetsList = new List<BalanceSheetReportData>();
            List<CommonMstData> newAssetsParentsList = new List<CommonMstData>();

            foreach (XElement xele in dataXEle.Elements())
            {
                BalanceSheetReportData d = new BalanceSheetReportData();
                d.AssetsAccount = lh.GetMasterDataFromDataBaseUsingMstId(xele.Attribute("AccountId").Value);
                d.AssetsAccountName = d.AssetsAccount.Name;

                if (xele.Attribute("Debit") != null)
                {
                    d.AssetsCredit = Convert.ToDecimal(xele.Attribute("Debit").Value);
                }
                if (xele.Attribute("Credit") != null)
                {
                    d.AssetsDebit = Convert.ToDecimal(xele.Attribute("Credit").Value);
                }
                if (xele.Attribute("DebitInCC") != null)
                {
                    d.AssetsCreditInCC = Convert.ToDecimal(xele.Attribute("DebitInCC").Value);
                }
                if (xele.Attribute("CreditInCC") != null)
                {
                    d.AssetsDebitInCC = Convert.ToDecimal(xele.Attribute("CreditInCC").Value);
                }
                if (xele.Attribute("TypeId") != null && (Convert.ToInt32(xele.Attribute("TypeId").Value) == Convert.ToInt32(MstTypeId.ProfitAndLossAccounts)))
                {
                    if (d.AssetsCredit != 0)
                    {
                        d.AssetsDebit = stkValue / d.AssetsCredit;
                        d.AssetsDebitInCC = d.AssetsDebit;
                        d.AssetsCredit = 0;
                    }
                }

                d.AssetsBalance = d.AssetsCredit - d.AssetsDebit;
                d.AssetsBalanceInCC = d.AssetsCreditInCC - d.AssetsDebitInCC;
                if (d.AssetsBalance != 0 || d.AssetsBalanceInCC != 0)
                {
                    if (xele.Attribute("TypeId") != null && (Convert.ToInt32(xele.Attribute("TypeId").Value) == Convert.ToInt32(MstTypeId.ProfitAndLossAccounts)))
                    {
                        d.AssetsBalance = d.AssetsDebit - d.AssetsCredit;
                        d.AssetsBalanceInCC = d.AssetsDebitInCC - d.AssetsCreditInCC;
                    }

                    foreach (BalanceSheetReportData parentsData in _viewModel.GetAssetsParentData(d, newAssetsParentsList))
                    {
                        if (parentsData.AssetsAccount.ParentId == 0)
                        {
                            parentsData.AssetsAccount.ParentId = parentsData.AssetsAccount.TypeId;
                        }

                        var parentListEmptySpaces = _viewModel.ApplyEmptySpaces(parentsData.AssetsAccount, string.Empty);
                        parentsData.AssetsAccountName = parentListEmptySpaces + parentsData.AssetsAccountName;
                        rptAssetsList.Add(parentsData);
                    }

                    var emptySpaces = _viewModel.ApplyEmptySpaces(d.AssetsAccount, string.Empty);
                    d.AssetsAccountName = emptySpaces + d.AssetsAccountName;
                    if (d.AssetsAccount.ParentId == 0)
                    {
                        d.AssetsAccount.ParentId = d.AssetsAccount.TypeId;
                    }
                    rptAssetsList.Add(d);
                }
            }
            return rptAssetsList;
        }

        /// <summary>
        /// Group totals are rolled up while the lists are still flat, then each side is put in tree
        /// order, which appends the -999 opening balance rows, then the sides are zipped into grid
        /// rows and the footer totals worked out. The Liabilities root row is removed after the
        /// totals, rows are numbered, and the footer strings are rebuilt before UpdateTotalSummary
        /// asks the grid for them.
        /// </summary>
        public void ListAssignToDataGridProcess()
        {
            LiabilityParentDataCalculationProcess();

            AssetsParentDataCalculationProcess();

            LiabilityListFiltering();

            AssetsListFiltering();

            if (isSummary)
            {
                DataSourceFillingProcessForSummaryViewNew();
            }
            else
            {
                DataSourceFillingProcessForDetailedView();
            }

            // Totals are taken before the root row is removed, so that row still counts toward
            // them.
            UpdateSummaryData(_viewModel._reportDataSource);

            _design._gridControl.ItemsSource = null;

            if (_viewModel._reportDataSource.Count > 0)
            {
                // Only the first row whose liability account id is the Liabilities root id is
                // removed; if that grid row also carried asset fields, they leave the grid with
                // it.
                var oldcntrlList = _viewModel._reportDataSource.Where(x => x.LiabilitiesAccount.Id.Equals(Convert.ToInt32(MstTypeId.Liabilities))).ToList();
                if (oldcntrlList != null && oldcntrlList.Count > 0)
                {
                    _viewModel._reportDataSource.Remove(oldcntrlList[0]);
                }
            }

            // RNo is the 1-based position after the removal, so a three-row result is numbered 1,
            // 2 and 3.
            for (int i = 0; i < _viewModel._reportDataSource.Count; i++)
            {
                _viewModel._reportDataSource[i].RNo = i + 1;
            }

            _design._gridControl.ItemsSource = _viewModel._reportDataSource;

            List<BalanceSheetReportData> tList = new List<BalanceSheetReportData>();
            // tList is used only to check that the grid shows rows and to read the property names
            // of its last row; with no visible rows the dictionaries stay empty and no footer
            // value is set.
            for (int i = 0; i < _design._gridControl.VisibleRowCount; i++)
            {
                tList.Add(_design._gridControl.GetRow(i) as BalanceSheetReportData);
            }

            dicList.Clear();
            dicListInCC.Clear();

            // A column gets a footer value only when its name is a BalanceSheetReportData
            // property: Balance and BalanceInCC columns go to dicList, Total and TotalInCC columns
            // to dicListInCC. Balance and Total footers both show sums of Total fields, as set by
            // UpdateSummaryData. ContainsKey keeps the first entry when a column name repeats.
            foreach (var reportColumns in _reportData.reportColumnsList)
            {
                if (tList.Count > 0)
                {
                    foreach (var prop in tList[tList.Count - 1].GetType().GetProperties())
                    {
                        if (prop.Name.ToString() == reportColumns.ColumnName)
                        {
                            if (reportColumns.ColumnName == "LiabilitiesBalance")
                            {
                                if (!dicList.ContainsKey(reportColumns.ColumnName))
                                {
                                    dicList.Add(reportColumns.ColumnName, _viewModel._summaryData.LiabilitiesBalance.ToString());
                                }
                            }
                            else if (reportColumns.ColumnName == "LiabilitiesBalanceInCC")
                            {
                                if (!dicList.ContainsKey(reportColumns.ColumnName))
                                {
                                    dicList.Add(reportColumns.ColumnName, _viewModel._summaryData.LiabilitiesBalanceInCC.ToString());
                                }
                            }
                            else if (reportColumns.ColumnName == "LiabilitiesTotal")
                            {
                                if (!dicListInCC.ContainsKey(reportColumns.ColumnName))
                                {
                                    dicListInCC.Add(reportColumns.ColumnName, _viewModel._summaryData.LiabilitiesTotal.ToString());
                                }
                            }
                            else if (reportColumns.ColumnName == "LiabilitiesTotalInCC")
                            {
                                if (!dicListInCC.ContainsKey(reportColumns.ColumnName))
                                {
                                    dicListInCC.Add(reportColumns.ColumnName, _viewModel._summaryData.LiabilitiesTotalInCC.ToString());
                                }
                            }
                            else if (reportColumns.ColumnName == "AssetsBalance")
                            {
                                if (!dicList.ContainsKey(reportColumns.ColumnName))
                                {
                                    dicList.Add(reportColumns.ColumnName, _viewModel._summaryData.AssetsBalance.ToString());
                                }
                            }
                            else if (reportColumns.ColumnName == "AssetsBalanceInCC")
                            {
                                if (!dicList.ContainsKey(reportColumns.ColumnName))
                                {
                                    dicList.Add(reportColumns.ColumnName, _viewModel._summaryData.AssetsBalanceInCC.ToString());
                                }
                            }
                            else if (reportColumns.ColumnName == "AssetsTotal")
                            {
                                if (!dicListInCC.ContainsKey(reportColumns.ColumnName))
                                {
                                    dicListInCC.Add(reportColumns.ColumnName, _viewModel._summaryData.AssetsTotal.ToString());
                                }
                            }
                            else if (reportColumns.ColumnName == "AssetsTotalInCC")
                            {
                                if (!dicListInCC.ContainsKey(reportColumns.ColumnName))
                                {
                                    dicListInCC.Add(reportColumns.ColumnName, _viewModel._summaryData.AssetsTotalInCC.ToString());
                                }
                            }
                        }
                    }
                }
            }

            // Makes the grid recompute its footer, which raises dgReport_CustomSummary and copies
            // in the strings just stored.
            _design._gridControl.UpdateTotalSummary();
        }

        /// <summary>
        /// Walks the bound rows by position. Where a side's total is non-zero, its name and total
        /// cells get the highlight style; where a total is zero, that total cell's content is
        /// blanked. The list index is passed on as the grid row handle.
        /// </summary>
        public void SetColors()
        {
            if (_design._gridControl.ItemsSource != null)
            {
                #region TestCode
                int index = 0;
                foreach (var item in _viewModel._reportDataSource)
                {
                    if (index < _viewModel._reportDataSource.Count())
                    {
                        if (item.LiabilitiesTotal != 0)
                        {
                            foreach (var dgc in _design._gridControl.Columns)
                            {
                                if (dgc.FieldName.Equals(FCols.LiabilitiesAccountName.ToString()))
                                {
                                    SetColorProcess(index, dgc, true);
                                }
                                else if (dgc.FieldName.Equals(FCols.LiabilitiesTotal.ToString()))
                                {
                                    SetColorProcess(index, dgc, true);
                                }
                                else if (dgc.FieldName.Equals(FCols.LiabilitiesTotalInCC.ToString()))
                                {
                                    SetColorProcess(index, dgc, true);
                                }
                            }
                        }
                        if (item.AssetsTotal != 0)
                        {
                            foreach (var dgc in _design._gridControl.Columns)
                            {
                                if (dgc.FieldName.Equals(FCols.AssetsAccountName.ToString()))
                                {
                                    SetColorProcess(index, dgc, true);
                                }
                                else if (dgc.FieldName.Equals(FCols.AssetsTotal.ToString()))
                                {
                                    SetColorProcess(index, dgc, true);
                                }
                                else if (dgc.FieldName.Equals(FCols.AssetsTotalInCC.ToString()))
                                {
                                    SetColorProcess(index, dgc, true);
                                }
                            }
                        }
                        // Zero totals are blanked one column at a time, and the InCC tests look at
                        // the InCC value itself, so a row can keep a base total while its InCC
                        // total is blanked.
                        if (item.LiabilitiesTotal == 0)
                        {
                            foreach (var dgc in _design._gridControl.Columns)
                            {
                                if (dgc.FieldName.Equals(FCols.LiabilitiesTotal.ToString()))
                                {
                                    SetColorProcess(index, dgc, false);
                                    break;
                                }
                            }
                        }
                        if (item.LiabilitiesTotalInCC == 0)
                        {
                            foreach (var dgc in _design._gridControl.Columns)
                            {
                                if (dgc.FieldName.Equals(FCols.LiabilitiesTotalInCC.ToString()))
                                {
                                    SetColorProcess(index, dgc, false);
                                    break;
                                }
                            }
                        }
                        if (item.AssetsTotal == 0)
                        {
                            foreach (var dgc in _design._gridControl.Columns)
                            {
                                if (dgc.FieldName.Equals(FCols.AssetsTotal.ToString()))
                                {
                                    SetColorProcess(index, dgc, false);
                                    break;
                                }
                            }
                        }
                        if (item.AssetsTotalInCC == 0)
                        {
                            foreach (var dgc in _design._gridControl.Columns)
                            {
                                if (dgc.FieldName.Equals(FCols.AssetsTotalInCC.ToString()))
                                {
                                    SetColorProcess(index, dgc, false);
                                    break;
                                }
                            }
                        }
                    }
                    index++;
                }
                #endregion
            }
        }

        /// <summary>
        /// UpdateLayout runs first so the cell element exists before it is looked up. A true flag
        /// applies DevExpressDataGridCellStyle from the MyStyle field to a cell whose content is an
        /// in-place editor; a false flag clears the cell content. A missing cell does nothing, and
        /// any exception, including a cell element of another type, is swallowed.
        /// </summary>
        private void SetColorProcess(int index, GridColumn dgc, bool cellContent)
        {
            try
            {
                _design._gridControl.UpdateLayout();
                LightweightCellEditor OutputcellEditor = (LightweightCellEditor)_design._gridControl.View.GetCellElementByRowHandleAndColumn(index, dgc);

                if (cellContent && OutputcellEditor != null)
                {
                    var data = string.Empty;
                    var temp = string.Empty;

                    temp = OutputcellEditor.Column.FieldName;

                    var output = OutputcellEditor.Content as DevExpress.Xpf.Editors.InplaceBaseEdit;
                    if (output != null)
                    {
                        data = output.DisplayText;
                        OutputcellEditor.Style = (Style)MyStyle["DevExpressDataGridCellStyle"];
                    }
                }
                else if (!cellContent && OutputcellEditor != null)
                {
                    OutputcellEditor.Content = string.Empty;
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Depth-first search of the visual tree for the first descendant of type T: each child is
        /// tested, then its own subtree, before the next sibling. The parent itself is not tested,
        /// and null comes back when nothing matches.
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

        /// <summary>
        /// Rebuilds liabilitiesList in tree order: each row whose account id is the Liabilities or
        /// Assets root id, in list order, followed depth-first by its descendants. Rows not
        /// reachable from a root are dropped. A negative opening control balance then adds a -999
        /// row under -99 with the absolute amounts, after all tree rows.
        /// </summary>
        public void LiabilityListFiltering()
        {
            List<BalanceSheetReportData> treeOrderedList = new List<BalanceSheetReportData>();

            foreach (var parentItem in liabilitiesList.Where(x => x.LiabilitiesAccount.Id.Equals(Convert.ToInt32(MstTypeId.Liabilities)) || x.LiabilitiesAccount.Id.Equals(Convert.ToInt32(MstTypeId.Assets))).ToList())
            {
                treeOrderedList.Add(parentItem);
                var childList = liabilitiesList.Where(x => x.LiabilitiesAccount.ParentId.Equals(parentItem.LiabilitiesAccount.Id)).ToList();
                if (childList != null && childList.Count > 0)
                {
                    AddingLiabilityChildItemsToParentItem(parentItem, childList, treeOrderedList);
                }
            }

            liabilitiesList.Clear();
            liabilitiesList = treeOrderedList;
            //added for openingblancecontrolaccount
            decimal blnceInCC = 0;
            // The balance is fetched again here; the row added below comes after the roll-up, so
            // it is not part of the totals worked out by LiabilityParentDataCalculationProcess.
            decimal cBalance = GetOpeningControlAccountBalance(out blnceInCC);

            if (cBalance < 0)
            {
                BalanceSheetReportData data = new BalanceSheetReportData();
                data.LiabilitiesAccountName = "    Opening Balances Control Account";
                data.LiabilitiesAccount.Id = -999;
                data.LiabilitiesAccount.ParentId = -99;
                data.LiabilitiesBalance = Math.Abs(cBalance);

                data.LiabilitiesBalanceInCC = Math.Abs(blnceInCC);
                liabilitiesList.Add(data);
            }
        }

        /// <summary>
        /// Adds each child and then, recursively, its own children: rows whose ParentId is the
        /// child's id or, when there are none, rows with ParentId 0 whose TypeId is the child's id.
        /// </summary>
        private void AddingLiabilityChildItemsToParentItem(BalanceSheetReportData parentItem, List<BalanceSheetReportData> childList, List<BalanceSheetReportData> treeOrderedList)
        {
            foreach (var item in childList)
            {
                treeOrderedList.Add(item);

                var tempChildList = liabilitiesList.Where(x => x.LiabilitiesAccount.ParentId.Equals(item.LiabilitiesAccount.Id)).ToList();
                if (tempChildList != null && tempChildList.Count == 0)
                {
                    tempChildList = liabilitiesList.Where(x => x.LiabilitiesAccount.ParentId == 0 && x.LiabilitiesAccount.TypeId.Equals(item.LiabilitiesAccount.Id)).ToList();
                }

                if (tempChildList != null && tempChildList.Count > 0)
                {
                    AddingLiabilityChildItemsToParentItem(item, tempChildList, treeOrderedList);
                }
            }
        }

        /// <summary>
        /// Same ordering as LiabilityListFiltering, but roots are taken in descending id order, and
        /// a positive opening control balance adds a -999 row whose name has no indentation, the
        /// only one UpdateSummaryData matches by its exact name.
        /// </summary>
        public void AssetsListFiltering()
        {
            List<BalanceSheetReportData> treeOrderedList = new List<BalanceSheetReportData>();

            foreach (var parentItem in assetsList.Where(x => x.AssetsAccount.Id.Equals(Convert.ToInt32(MstTypeId.Assets)) ||
            x.AssetsAccount.Id.Equals(Convert.ToInt32(MstTypeId.Liabilities))).OrderByDescending(x => x.AssetsAccount.Id).ToList())
            {
                treeOrderedList.Add(parentItem);
                var childList = assetsList.Where(x => x.AssetsAccount.ParentId.Equals(parentItem.AssetsAccount.Id)).ToList();
                if (childList != null && childList.Count > 0)
                {
                    AddingAssetsChildItemsToParentItem(parentItem, childList, treeOrderedList);
                }
            }

            assetsList.Clear();

            assetsList = treeOrderedList;

            //added for openingblancecontrolaccount
            decimal blnceInCC = 0;
            decimal cBalance = GetOpeningControlAccountBalance(out blnceInCC);

            if (cBalance > 0)
            {
                BalanceSheetReportData data = new BalanceSheetReportData();
                data.AssetsAccountName = "Opening Balances Control Account";
                data.AssetsAccount.Id = -999;
                data.AssetsAccount.ParentId = -99;
                data.AssetsBalance = cBalance;
                data.AssetsBalanceInCC = blnceInCC;
                assetsList.Add(data);
            }
        }

        private void AddingAssetsChildItemsToParentItem(BalanceSheetReportData parentItem, List<BalanceSheetReportData> childList, List<BalanceSheetReportData> treeOrderedList)
        {
            foreach (var item in childList)
            {
                treeOrderedList.Add(item);

                var tempChildList = assetsList.Where(x => x.AssetsAccount.ParentId.Equals(item.AssetsAccount.Id)).ToList();
                if (tempChildList != null && tempChildList.Count == 0)
                {
                    tempChildList = assetsList.Where(x => x.AssetsAccount.ParentId == 0 && x.AssetsAccount.TypeId.Equals(item.AssetsAccount.Id)).ToList();
                }

                if (tempChildList != null && tempChildList.Count > 0)
                {
                    AddingAssetsChildItemsToParentItem(item, tempChildList, treeOrderedList);
                }
            }
        }

        /// <summary>
        /// Rolls balances up the liability tree before it is reordered. Candidates are rows with
        /// GroupId 1, ids between 3 and 10000 exclusive, or GroupId 0 directly under a root; from
        /// each root the recursion fills totals bottom-up. With negative balances shown, the root's
        /// fields then become sums over its direct children in the whole list, so children of 120
        /// and -20 give a root balance of 100.
        /// </summary>
        public void LiabilityParentDataCalculationProcess()
        {
            var parentList = liabilitiesList.Where(x => (x.LiabilitiesAccount.GroupId == 1) || (x.LiabilitiesAccount.Id > 3 && x.LiabilitiesAccount.Id < 10000) || (x.LiabilitiesAccount.GroupId == 0 && (x.LiabilitiesAccount.ParentId.Equals(Convert.ToInt32(MstTypeId.Liabilities)) || x.LiabilitiesAccount.ParentId.Equals(Convert.ToInt32(MstTypeId.Assets))))).ToList();

            foreach (var parentItem in parentList.Where(x => x.LiabilitiesAccount.Id.Equals(Convert.ToInt32(MstTypeId.Liabilities)) || x.LiabilitiesAccount.Id.Equals(Convert.ToInt32(MstTypeId.Assets))).ToList())
            {
                var childList = parentList.Where(x => x.LiabilitiesAccount.ParentId.Equals(parentItem.LiabilitiesAccount.Id)).ToList();
                if (childList != null && childList.Count > 0)
                {
                    LiabilitiesChildItemsCalculationProcess(parentItem, childList, parentList);
                }
                //added for show negative balances
                if (LoginUserOptions.ShowNegativeBalancesInBS)
                {
                    var tList = liabilitiesList.Where(x => x.LiabilitiesAccount.ParentId.Equals(parentItem.LiabilitiesAccount.Id)).ToList();
                    parentItem.LiabilitiesBalance = tList.Sum(x => x.LiabilitiesBalance);
                    parentItem.LiabilitiesTotal = tList.Sum(x => x.LiabilitiesTotal);
                    parentItem.LiabilitiesTotalInCC = tList.Sum(x => x.LiabilitiesTotalInCC);
                    parentItem.LiabilitiesDebit = tList.Sum(x => x.LiabilitiesDebit);
                    parentItem.LiabilitiesCredit = tList.Sum(x => x.LiabilitiesCredit);
                    parentItem.LiabilitiesDebitInCC = tList.Sum(x => x.LiabilitiesDebitInCC);
                    parentItem.LiabilitiesCreditInCC = tList.Sum(x => x.LiabilitiesCreditInCC);
                    parentItem.LiabilitiesBalanceInCC = tList.Sum(x => x.LiabilitiesBalanceInCC);
                }
            }
        }

        /// <summary>
        /// Post-order: the item's children among the candidates are worked out first, so each level
        /// sums already-updated children. The children used for the sums come from the whole
        /// liabilitiesList, falling back to rows with ParentId 0 and a matching TypeId, so leaf
        /// accounts outside the candidate list still count.
        /// </summary>
        private void LiabilitiesChildItemsCalculationProcess(BalanceSheetReportData parentItem, List<BalanceSheetReportData> childList, List<BalanceSheetReportData> list)
        {
            foreach (var item in childList)
            {
                var noChildCount1 = list.Where(x => x.LiabilitiesAccount.ParentId.Equals(item.LiabilitiesAccount.Id)).ToList();
                if (noChildCount1 != null && noChildCount1.Count > 0)
                {
                    LiabilitiesChildItemsCalculationProcess(item, noChildCount1, list);
                }
                else
                {
                    noChildCount1 = list.Where(x => x.LiabilitiesAccount.ParentId == 0 && x.LiabilitiesAccount.TypeId.Equals(item.LiabilitiesAccount.Id)).ToList();
                    if (noChildCount1 != null && noChildCount1.Count > 0)
                    {
                        LiabilitiesChildItemsCalculationProcess(item, noChildCount1, list);
                    }
                }

                var noChildCount = liabilitiesList.Where(x => x.LiabilitiesAccount.ParentId.Equals(item.LiabilitiesAccount.Id)).ToList();
                if (noChildCount != null && noChildCount.Count == 0)
                {
                    noChildCount = liabilitiesList.Where(x => x.LiabilitiesAccount.ParentId == 0 && x.LiabilitiesAccount.TypeId.Equals(item.LiabilitiesAccount.Id)).ToList();
                }

                // Items directly under a root put their figure in the Total column. With children,
                // Total is the sum of child balances and Balance is kept, so children of 100 and
                // 50 give 150; without children, Balance moves to Total and becomes 0. Deeper
                // items with children get Balance as the sum of child balances.
                if (item.LiabilitiesAccount.ParentId == Convert.ToInt32(MstTypeId.Liabilities) || item.LiabilitiesAccount.ParentId == Convert.ToInt32(MstTypeId.Assets))
                {
                    if (noChildCount != null && noChildCount.Count > 0 && item.LiabilitiesAccount.Id != -99)
                    {
                        item.LiabilitiesTotal = noChildCount.Sum(x => x.LiabilitiesBalance);

                        item.LiabilitiesTotalInCC = noChildCount.Sum(x => x.LiabilitiesBalanceInCC);
                    }
                    else if (noChildCount != null && noChildCount.Count > 0 && item.LiabilitiesAccount.Id == -99)
                    {
                        item.LiabilitiesTotal = noChildCount.Sum(x => x.LiabilitiesBalance);

                        item.LiabilitiesTotalInCC = noChildCount.Sum(x => x.LiabilitiesBalanceInCC);

                        item.LiabilitiesTotal = item.LiabilitiesBalance + item.LiabilitiesTotal;
                        item.LiabilitiesBalance = 0;

                        item.LiabilitiesTotalInCC = item.LiabilitiesBalanceInCC + item.LiabilitiesTotalInCC;
                        item.LiabilitiesBalanceInCC = 0;
                    }
                    else
                    {
                        item.LiabilitiesTotal = item.LiabilitiesBalance;
                        item.LiabilitiesBalance = 0;

                        item.LiabilitiesTotalInCC = item.LiabilitiesBalanceInCC;
                        item.LiabilitiesBalanceInCC = 0;
                    }
                }
                else if (noChildCount != null && noChildCount.Count() > 0)
                {
                    item.LiabilitiesBalance = noChildCount.Sum(x => x.LiabilitiesBalance);
                    item.LiabilitiesBalanceInCC = noChildCount.Sum(x => x.LiabilitiesBalanceInCC);
                }
                // Debit and credit always become sums over the direct children, so an item without
                // children ends with 0 in all four fields.
                item.LiabilitiesDebit = noChildCount.Sum(x => x.LiabilitiesDebit);
                item.LiabilitiesCredit = noChildCount.Sum(x => x.LiabilitiesCredit);

                item.LiabilitiesDebitInCC = noChildCount.Sum(x => x.LiabilitiesDebitInCC);
                item.LiabilitiesCreditInCC = noChildCount.Sum(x => x.LiabilitiesCreditInCC);
            }
        }

        /// <summary>
        /// Asset side of LiabilityParentDataCalculationProcess, with the same candidate rules, the
        /// same root selection and the same roll-up of the root when negative balances are shown.
        /// </summary>
        public void AssetsParentDataCalculationProcess()
        {
            var parentList = assetsList.Where(x => (x.AssetsAccount.GroupId == 1) || (x.AssetsAccount.Id > 3 && x.AssetsAccount.Id < 10000) || ((x.AssetsAccount.GroupId == 0) && (x.AssetsAccount.ParentId.Equals(Convert.ToInt32(MstTypeId.Assets)) || x.AssetsAccount.ParentId.Equals(Convert.ToInt32(MstTypeId.Liabilities))))).ToList();

            foreach (var parentItem in parentList.Where(x => x.AssetsAccount.Id.Equals(Convert.ToInt32(MstTypeId.Assets)) || x.AssetsAccount.Id.Equals(Convert.ToInt32(MstTypeId.Liabilities))).ToList())
            {
                var childList = parentList.Where(x => x.AssetsAccount.ParentId.Equals(parentItem.AssetsAccount.Id)).ToList();
                if (childList != null && childList.Count > 0)
                {
                    AssetsChildItemsCalculationProcess(parentItem, childList, parentList);
                }
                //added for show negative balances
                if (LoginUserOptions.ShowNegativeBalancesInBS)
                {
                    var tList = assetsList.Where(x => x.AssetsAccount.ParentId.Equals(parentItem.AssetsAccount.Id)).ToList();
                    parentItem.AssetsBalance = tList.Sum(x => x.AssetsBalance);
                    parentItem.AssetsTotal = tList.Sum(x => x.AssetsTotal);
                    parentItem.AssetsTotalInCC = tList.Sum(x => x.AssetsTotalInCC);
                    parentItem.AssetsDebit = tList.Sum(x => x.AssetsDebit);
                    parentItem.AssetsDebitInCC = tList.Sum(x => x.AssetsDebitInCC);
                    parentItem.AssetsCredit = tList.Sum(x => x.AssetsCredit);
                    parentItem.AssetsCreditInCC = tList.Sum(x => x.AssetsCreditInCC);
                    parentItem.AssetsBalanceInCC = tList.Sum(x => x.AssetsBalanceInCC);
                }
            }
        }

        /// <summary>
        /// Same bottom-up rules as the liability version without the -99 case: an item under a root
        /// with children gets the sum of their balances as Total, one without children has its
        /// Balance moved to Total, and debit and credit become child sums.
        /// </summary>
        private void AssetsChildItemsCalculationProcess(BalanceSheetReportData parentItem, List<BalanceSheetReportData> childList, List<BalanceSheetReportData> list)
        {
            foreach (var item in childList)
            {
                var noChildCount1 = list.Where(x => x.AssetsAccount.ParentId.Equals(item.AssetsAccount.Id)).ToList();
                if (noChildCount1 != null && noChildCount1.Count > 0)
                {
                    AssetsChildItemsCalculationProcess(item, noChildCount1, list);
                }
                else
                {
                    noChildCount1 = list.Where(x => x.AssetsAccount.ParentId == 0 && x.AssetsAccount.TypeId.Equals(item.AssetsAccount.Id)).ToList();
                    if (noChildCount1 != null && noChildCount1.Count > 0)
                    {
                        AssetsChildItemsCalculationProcess(item, noChildCount1, list);
                    }
                }

                var noChildCount = assetsList.Where(x => x.AssetsAccount.ParentId.Equals(item.AssetsAccount.Id)).ToList();
                if (noChildCount != null && noChildCount.Count == 0)
                {
                    noChildCount = assetsList.Where(x => x.AssetsAccount.ParentId == 0 && x.AssetsAccount.TypeId.Equals(item.AssetsAccount.Id)).ToList();
                }

                if (item.AssetsAccount.ParentId == Convert.ToInt32(MstTypeId.Assets) || item.AssetsAccount.ParentId == Convert.ToInt32(MstTypeId.Liabilities))
                {
                    if (noChildCount != null && noChildCount.Count > 0)
                    {
                        item.AssetsTotal = noChildCount.Sum(x => x.AssetsBalance);
                        item.AssetsTotalInCC = noChildCount.Sum(x => x.AssetsBalanceInCC);
                    }
                    else
                    {
                        item.AssetsTotal = item.AssetsBalance;
                        item.AssetsBalance = 0;

                        item.AssetsTotalInCC = item.AssetsBalanceInCC;
                        item.AssetsBalanceInCC = 0;
                    }
                }
                else if (noChildCount != null && noChildCount.Count > 0)
                {
                    item.AssetsBalance = noChildCount.Sum(x => x.AssetsBalance);
                    item.AssetsBalanceInCC = noChildCount.Sum(x => x.AssetsBalanceInCC);
                }

                item.AssetsDebit = noChildCount.Sum(x => x.AssetsDebit);
                item.AssetsDebitInCC = noChildCount.Sum(x => x.AssetsDebitInCC);
                item.AssetsCredit = noChildCount.Sum(x => x.AssetsCredit);
                item.AssetsCreditInCC = noChildCount.Sum(x => x.AssetsCreditInCC);
            }
        }

        /// <summary>
        /// Queries the opening balance control account as at the report date for the selected
        /// branches, returns the balance and sets blnceInCC to the InCC figure. With no branch
        /// chosen or an empty result, both stay 0.
        /// </summary>
        private decimal GetOpeningControlAccountBalance(out decimal blnceInCC)
        {
            decimal balance = 0;

            blnceInCC = 0;
            XElement reportDataXele = new XElement("ReportData");
            string strResult = string.Empty;

            string branchIds = _rlh.GetValueByType(FCols.BranchId.ToString(), _reportData);

            var selBranchIdsArr = branchIds.Replace(Environment.NewLine, string.Empty).Split(',').ToList().ToArray();
            var branchList = _reportData.reportOptionsList.Where(x => x.ColumnName.Equals(FCols.BranchId.ToString())).ToList();

            if (!string.IsNullOrEmpty(branchIds))
            {
                DateTime asAtDate = _reportData._reportOptData.GetDateTimeResultOfMember(ReportOptionEnum.AsAtDate.ToString());

                XElement dataXEle = new XElement("ReportData");

                XElement optionsXEle = new XElement("Options", new XAttribute("AsAt", asAtDate.ToString("yyyy-MM-dd")));
                dataXEle.Add(optionsXEle);

                // As in DataGridValuesGettingProcess, the "All" test checks Selected. Unlike
                // there, no branch elements are sent.
                if (branchList[0].combocheckBoxList != null && branchList[0].combocheckBoxList.Count > 0 && branchList[0].combocheckBoxList[0].Selected && branchList[0].combocheckBoxList[0].Name.Equals("All"))
                {
                    strResult = dch.GetResultFromDataBase(OldSPNames.LoadGLJournalReports.ToString(), dataXEle, OldTransTypes.GetAllOpenControlAccountBalance.ToString());
                }
                else
                {
                    for (int i = 0; i < selBranchIdsArr.Count(); i++)
                    {
                        XElement xmlData = new XElement("MstData", new XAttribute("BranchId", selBranchIdsArr[i]));
                        optionsXEle.Add(xmlData);
                    }

                    strResult = dch.GetResultFromDataBase(OldSPNames.LoadGLJournalReports.ToString(), dataXEle, OldTransTypes.GetOpenControlAccountBalance.ToString());
                }

                if (!string.IsNullOrEmpty(strResult))
                {
                    XElement xelecntrlAccntBallData = XElement.Parse(strResult);
                    // Each element may set either figure, and later elements overwrite earlier
                    // ones, so rows with balances 100 and 40 return 40.
                    foreach (XElement xele in xelecntrlAccntBallData.Elements())
                    {
                        if (xele.Attribute("Balance") != null)
                        {
                            balance = Convert.ToDecimal(xele.Attribute("Balance").Value);
                        }
                        if (xele.Attribute("BalanceInCC") != null)
                        {
                            blnceInCC = Convert.ToDecimal(xele.Attribute("BalanceInCC").Value);
                        }
                    }
                }
            }

            return balance;
        }

        /// <summary>
        /// Zips the two ordered sides into grid rows by position: the longer side's row objects are
        /// added as they are, and the shorter side's fields are copied onto the first rows. With 5
        /// liability rows and 3 asset rows, rows 1 to 3 get asset fields and rows 4 and 5 keep the
        /// asset fields the liability objects already carry. The copy also changes those objects in
        /// liabilitiesList or assetsList.
        /// </summary>
        public void DataSourceFillingProcessForDetailedView()
        {
            try
            {
                decimal blnceInCC = 0;

                decimal cBalance = GetOpeningControlAccountBalance(out blnceInCC);

                if (liabilitiesList.Count >= assetsList.Count)
                {
                    foreach (var data1 in liabilitiesList)
                    {
                        _viewModel._reportDataSource.Add(data1);
                    }

                    var index = 0;
                    foreach (var data in assetsList)
                    {
                        _viewModel._reportDataSource[index].AssetsAccount = data.AssetsAccount;
                        _viewModel._reportDataSource[index].AssetsAccountName = data.AssetsAccountName;

                        _viewModel._reportDataSource[index].AssetsCredit = data.AssetsCredit;
                        _viewModel._reportDataSource[index].AssetsCreditInCC = data.AssetsCreditInCC;
                        _viewModel._reportDataSource[index].AssetsDebit = data.AssetsDebit;
                        _viewModel._reportDataSource[index].AssetsDebitInCC = data.AssetsDebitInCC;
                        _viewModel._reportDataSource[index].AssetsBalance = data.AssetsBalance;
                        _viewModel._reportDataSource[index].AssetsBalanceInCC = data.AssetsBalanceInCC;
                        _viewModel._reportDataSource[index].AssetsTotal = data.AssetsTotal;
                        _viewModel._reportDataSource[index].AssetsTotalInCC = data.AssetsTotalInCC;
                        index++;
                    }
                }
                else
                {
                    foreach (var data1 in assetsList)
                    {
                        _viewModel._reportDataSource.Add(data1);
                    }

                    var index = 0;
                    foreach (var data in liabilitiesList)
                    {
                        _viewModel._reportDataSource[index].LiabilitiesAccount = data.LiabilitiesAccount;
                        _viewModel._reportDataSource[index].LiabilitiesAccountName = data.LiabilitiesAccountName;

                        _viewModel._reportDataSource[index].LiabilitiesCredit = data.LiabilitiesCredit;
                        _viewModel._reportDataSource[index].LiabilitiesCreditInCC = data.LiabilitiesCreditInCC;
                        _viewModel._reportDataSource[index].LiabilitiesDebit = data.LiabilitiesDebit;
                        _viewModel._reportDataSource[index].LiabilitiesDebitInCC = data.LiabilitiesDebitInCC;
                        _viewModel._reportDataSource[index].LiabilitiesBalance = data.LiabilitiesBalance;
                        _viewModel._reportDataSource[index].LiabilitiesBalanceInCC = data.LiabilitiesBalanceInCC;
                        _viewModel._reportDataSource[index].LiabilitiesTotal = data.LiabilitiesTotal;
                        _viewModel._reportDataSource[index].LiabilitiesTotalInCC = data.LiabilitiesTotalInCC;
                        index++;
                    }
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Picks a reduced set of rows from each side, then zips the two sets by position as the
        /// detailed view does, copying the same side fields.
        /// </summary>
        public void DataSourceFillingProcessForSummaryViewNew()
        {
            try
            {
                decimal blnceInCC = 0;
                decimal cBalance = GetOpeningControlAccountBalance(out blnceInCC);

                List<BalanceSheetReportData> newList1 = new List<BalanceSheetReportData>();
                List<BalanceSheetReportData> newList2 = new List<BalanceSheetReportData>();

                foreach (var data in liabilitiesList)
                {
                    // Liability rows with id 0 or between 3 and 10000 exclusive are taken.
                    // Otherwise a row whose ParentId is below 22 and not -99 is taken with those
                    // direct children whose ParentId is below 22; remaining rows fall to the
                    // Liabilities-root test.
                    if ((data.LiabilitiesAccount.Id == 0) || (data.LiabilitiesAccount.Id > 3 && data.LiabilitiesAccount.Id < 10000))
                    {
                        newList1.Add(data);
                        continue;
                    }
                    else if (data.LiabilitiesAccount.ParentId < 22)
                    {
                        if (data.LiabilitiesAccount.ParentId != -99)
                        {
                            newList1.Add(data);

                            var childList = liabilitiesList.Where(x => x.LiabilitiesAccount.ParentId.Equals(data.LiabilitiesAccount.Id)).ToList();
                            if (childList != null && childList.Count > 0)
                            {
                                foreach (var childData in childList)
                                {
                                    if (childData.LiabilitiesAccount.ParentId < 22)
                                    {
                                        newList1.Add(childData);
                                    }
                                }
                            }
                        }
                    }
                    else if (data.LiabilitiesAccount.ParentId == Convert.ToInt32(MstTypeId.Liabilities))
                    {
                        newList1.Add(data);

                        var groupList = liabilitiesList.Where(x => x.LiabilitiesAccount.ParentId.Equals(data.LiabilitiesAccount.Id)).ToList();

                        if (groupList != null && groupList.Count > 0)
                        {
                            foreach (var val in groupList)
                            {
                                newList1.Add(val);
                            }
                        }
                    }
                }

                foreach (var data in assetsList)
                {
                    // Asset rows with id 0, an id between 3 and 10000 exclusive, or ParentId below
                    // 999 are taken unless the id is the profit and loss type. Once newList2 holds
                    // two rows whose name contains 'Opening Balances Control Account', no further
                    // rows are added on this side.
                    if ((data.AssetsAccount.Id == 0) || ((data.AssetsAccount.Id > 3 && data.AssetsAccount.Id < 10000) || data.AssetsAccount.ParentId < 999))
                    {
                        if (data.AssetsAccount.Id != Convert.ToInt32(MstTypeId.ProfitAndLossAccounts))
                        {
                            var query1 = newList2.Where(x => x.AssetsAccountName.Contains("Opening Balances Control Account"));
                            if (query1.Count() <= 1)
                            {
                                newList2.Add(data);
                            }
                        }
                    }
                    else if (data.AssetsAccount.ParentId == Convert.ToInt32(MstTypeId.Assets))
                    {
                        if (data.AssetsAccount.ParentId != -99)
                        {
                            newList2.Add(data);
                            var assetslist = assetsList.Where(x => x.AssetsAccount.ParentId.Equals(data.AssetsAccount.Id)).ToList();
                            if (assetslist != null && assetslist.Count > 0)
                            {
                                foreach (var val in assetslist)
                                {
                                    var query1 = newList2.Where(x => x.AssetsAccountName.Contains("Opening Balances Control Account"));
                                    if (query1.Count() <= 1)
                                    {
                                        newList2.Add(val);
                                    }
                                }
                            }
                        }
                    }
                }

                // The longer list supplies the row objects and the shorter list's fields are
                // copied onto the first rows; 6 liability and 4 asset picks give 6 rows, the first
                // 4 with asset fields.
                if (newList1.Count >= newList2.Count)
                {
                    foreach (var temp1 in newList1)
                    {
                        _viewModel._reportDataSource.Add(temp1);
                    }

                    var count = 0;
                    foreach (var temp2 in newList2)
                    {
                        _viewModel._reportDataSource[count].AssetsAccount = temp2.AssetsAccount;
                        _viewModel._reportDataSource[count].AssetsAccountName = temp2.AssetsAccountName;

                        _viewModel._reportDataSource[count].AssetsBalance = temp2.AssetsBalance;
                        _viewModel._reportDataSource[count].AssetsTotal = temp2.AssetsTotal;
                        _viewModel._reportDataSource[count].AssetsTotalInCC = temp2.AssetsTotalInCC;
                        _viewModel._reportDataSource[count].AssetsBalanceInCC = temp2.AssetsBalanceInCC;
                        _viewModel._reportDataSource[count].AssetsCredit = temp2.AssetsCredit;
                        _viewModel._reportDataSource[count].AssetsCreditInCC = temp2.AssetsCreditInCC;
                        _viewModel._reportDataSource[count].AssetsDebit = temp2.AssetsDebit;
                        _viewModel._reportDataSource[count].AssetsDebitInCC = temp2.AssetsDebitInCC;
                        count++;
                    }
                }
                else
                {
                    foreach (var temp2 in newList2)
                    {
                        _viewModel._reportDataSource.Add(temp2);
                    }

                    var count = 0;
                    foreach (var temp1 in newList1)
                    {
                        _viewModel._reportDataSource[count].LiabilitiesAccount = temp1.LiabilitiesAccount;
                        _viewModel._reportDataSource[count].LiabilitiesAccountName = temp1.LiabilitiesAccountName;

                        _viewModel._reportDataSource[count].LiabilitiesTotal = temp1.LiabilitiesTotal;
                        _viewModel._reportDataSource[count].LiabilitiesTotalInCC = temp1.LiabilitiesTotalInCC;
                        _viewModel._reportDataSource[count].LiabilitiesBalance = temp1.LiabilitiesBalance;
                        _viewModel._reportDataSource[count].LiabilitiesBalanceInCC = temp1.LiabilitiesBalanceInCC;
                        _viewModel._reportDataSource[count].LiabilitiesCredit = temp1.LiabilitiesCredit;
                        _viewModel._reportDataSource[count].LiabilitiesCreditInCC = temp1.LiabilitiesCreditInCC;
                        _viewModel._reportDataSource[count].LiabilitiesDebit = temp1.LiabilitiesDebit;
                        _viewModel._reportDataSource[count].LiabilitiesDebitInCC = temp1.LiabilitiesDebitInCC;
                        count++;
                    }
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Footer figures come from the Liabilities and Assets root rows and from rows named
        /// exactly 'Opening Balances Control Account'; names built with leading spaces do not
        /// match. Balance and Total footers both get the sum of the Total fields, and each figure
        /// is rounded to the session's amount decimal places.
        /// </summary>
        public void UpdateSummaryData(List<BalanceSheetReportData> list)
        {
            List<BalanceSheetReportData> Liablilist = list.Where(x => x.LiabilitiesAccount.Id.Equals(Convert.ToInt32(MstTypeId.Liabilities)) || x.LiabilitiesAccountName.Equals("Opening Balances Control Account")).ToList();
            int decimalPlaces = LoginUserSessionForDataLib._amountDecimalPlaces;

            _viewModel._summaryData.LiabilitiesDebit = ApplyDecimalPlaces(Liablilist.Sum(x => x.LiabilitiesDebit), decimalPlaces);
            _viewModel._summaryData.LiabilitiesCredit = ApplyDecimalPlaces(Liablilist.Sum(x => x.LiabilitiesCredit), decimalPlaces);
            _viewModel._summaryData.LiabilitiesDebitInCC = ApplyDecimalPlaces(Liablilist.Sum(x => x.LiabilitiesDebitInCC), decimalPlaces);
            _viewModel._summaryData.LiabilitiesCreditInCC = ApplyDecimalPlaces(Liablilist.Sum(x => x.LiabilitiesCreditInCC), decimalPlaces);

            _viewModel._summaryData.LiabilitiesBalance = ApplyDecimalPlaces(Liablilist.Sum(x => x.LiabilitiesTotal), decimalPlaces);
            _viewModel._summaryData.LiabilitiesBalanceInCC = ApplyDecimalPlaces(Liablilist.Sum(x => x.LiabilitiesTotalInCC), decimalPlaces);

            _viewModel._summaryData.LiabilitiesTotal = ApplyDecimalPlaces(Liablilist.Sum(x => x.LiabilitiesTotal), decimalPlaces);
            _viewModel._summaryData.LiabilitiesTotalInCC = ApplyDecimalPlaces(Liablilist.Sum(x => x.LiabilitiesTotalInCC), decimalPlaces);

            List<BalanceSheetReportData> Assetlist = list.Where(x => x.AssetsAccount.Id.Equals(Convert.ToInt32(MstTypeId.Assets)) || x.AssetsAccountName.Equals("Opening Balances Control Account")).ToList();

            _viewModel._summaryData.AssetsDebit = ApplyDecimalPlaces(Assetlist.Sum(x => x.AssetsDebit), decimalPlaces);
            _viewModel._summaryData.AssetsCredit = ApplyDecimalPlaces(Assetlist.Sum(x => x.AssetsCredit), decimalPlaces);
            _viewModel._summaryData.AssetsDebitInCC = ApplyDecimalPlaces(Assetlist.Sum(x => x.AssetsDebitInCC), decimalPlaces);
            _viewModel._summaryData.AssetsCreditInCC = ApplyDecimalPlaces(Assetlist.Sum(x => x.AssetsCreditInCC), decimalPlaces);

            _viewModel._summaryData.AssetsBalance = ApplyDecimalPlaces(Assetlist.Sum(x => x.AssetsTotal), decimalPlaces);
            _viewModel._summaryData.AssetsBalanceInCC = ApplyDecimalPlaces(Assetlist.Sum(x => x.AssetsTotalInCC), decimalPlaces);

            _viewModel._summaryData.AssetsTotal = ApplyDecimalPlaces(Assetlist.Sum(x => x.AssetsTotal), decimalPlaces);
            _viewModel._summaryData.AssetsTotalInCC = ApplyDecimalPlaces(Assetlist.Sum(x => x.AssetsTotalInCC), decimalPlaces);
        }

        /// <summary>
        /// Math.Round on a decimal with a digit count rounds halves to even, so at two places 2.345
        /// gives 2.34, 2.355 gives 2.36 and 1234.5678 gives 1234.57.
        /// </summary>
        decimal ApplyDecimalPlaces(decimal value, int decimalPlaces)
        {
            return Math.Round(value, decimalPlaces);
        }

        private void ClearandAddNewRowForReportDataGrid()
        {
        }
    }
}
