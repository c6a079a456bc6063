/*
 * Builds a profit and loss grid report on top of the DynamicUserReports base. The
 * ProfitAndLossReportDesign struct supplies the default layout: a financial year picker, hidden
 * From Date, To Date and multi-select Branch options, View and Pivot buttons, and five expense and
 * five income columns. The report class fills the two date options from the login session, turns
 * sorting off and sets a grid cell style. A View click reads the chosen options and builds an XML
 * request holding the dates, the financial year, a fixed list of menu ids and one element per
 * branch. It sends the request through the data helper and puts the returned table into the grid.
 */
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Windows;

namespace GarbeVik.DynamicAddedReports
{
    public class ProfitAndLossReport : DynamicUserReports
    {
        /// <summary>
        /// Kept so the View handler can read the option values the user has set since construction.
        /// </summary>
        LandevelUserReportData _reportData;
        MSGHelper msh;
        DataConnHelper dch;
        /// <summary>
        /// Branch helper used by the View handler for the branch option text and for the user's own
        /// branch list.
        /// </summary>
        ReportListHelper _rlh;
        public ProfitAndLossReport(int menuItemId, LandevelUserReportData reportData, bool isPivot, LandevelMenuItemData fmData) 
            : base(menuItemId, reportData, isPivot, fmData)
        {
            _reportData = reportData;
            msh = new MSGHelper();
            dch = new DataConnHelper();
            // Fills the options named by the same casts as the design's From Date and To Date
            // fields with the company period from the login session. Those fields are hidden, so
            // these values are what a View click normally reads.
            _reportData._reportOptData.AssignKeyValue(((FCols)161).ToString(), LoginUserSession._companyFromDate);
            _reportData._reportOptData.AssignKeyValue(((FCols)162).ToString(), LoginUserSession._companyToDate);

            // Sorting is switched off on the live report data as well as in the default design.
            reportData.DisableSorting = 1;

            // Only a TableView has the CellStyle being set here; any other view keeps its default
            // cell look.
            if (_design._gridControl.View != null && _design._gridControl.View is TableView)
            {
                ResourceDictionary dict = new ResourceDictionary();
                // The style dictionary is loaded from the GarbeVik assembly by pack URI, and the
                // named style is then taken from it by key.
                dict.Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportDataTableGridStyles.xaml", UriKind.RelativeOrAbsolute);
                (_design._gridControl.View as TableView).CellStyle = (System.Windows.Style)dict["BalanceSheetReportCellStyleNew"];
            }
            new ReportRowColorConverter();
        }

        /// <summary>
        /// Body button clicks go to the base handler only when a column is supplied; a null column
        /// does nothing.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                string colName = columnData.ColumnName;
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }
        /// <summary>
        /// The View button is handled here, and every other header button, such as Pivot, goes to
        /// the base handler. A null column does nothing.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == "View")
                {
                    GetReportValuesWhenViewClick();
                }
                else
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                }
            }
        }
        /// <summary>
        /// Best-fits each visible column of a TableView in turn; a null view or any other view type
        /// is left unchanged.
        /// </summary>
        private void BSBestfitAllColumns(object view)
        {
            if (view != null)
            {
                if (view is TableView)
                {
                    TableView tv = view as TableView;
                    for (int i = 0; i < tv.VisibleColumns.Count; i++)
                    {
                        tv.BestFitColumn(tv.VisibleColumns[i]);
                    }
                }
            }
        }
        /// <summary>
        /// Gathers the current options, builds the XML request, runs it and replaces the grid body
        /// with the result. Any exception inside is shown to the user as a warning and is not
        /// rethrown.
        /// </summary>
        void GetReportValuesWhenViewClick()
        {
            try
            {
                List<string> reqstring = new List<string>();
                DateTime frDt = _reportData._reportOptData.GetDateTimeResultOfMember("FromDate");
                DateTime toDt = _reportData._reportOptData.GetDateTimeResultOfMember("ToDate");

                var financialYear = _reportData._reportOptData.GetCommonMstDataResultOfMember(((FCols)286).ToString());

                // The branch option comes back as one comma-separated string. For example, "3,5"
                // becomes the pieces "3" and "5" after line breaks are removed.
                string branchesSelected = _rlh.GetValueByType("BranchId", _reportData);

                string[] branches = branchesSelected.Replace(Environment.NewLine, String.Empty).Split(',').ToList().ToArray();

                // The first option whose ColumnName is BranchId decides below whether the All
                // entry was picked.
                List<LandevelReportColumnsData> selectedBranches = _reportData.reportOptionsList.Where(x => x.ColumnName.Equals("BranchId")).ToList();
                string repeat = string.Empty;
                // Empty branch text shows a warning and sends no request, so the grid keeps its
                // old rows.
                if (!string.IsNullOrEmpty(branchesSelected))
                {
                    XElement xml = new XElement("ReportData");
                    // The dates go out in a fixed year-month-day pattern, for example 2024-04-01,
                    // so the text does not follow the machine's date settings.
                    XElement optxml = new XElement("Options",
                                        new XAttribute("FromDate", frDt.ToString("yyyy-MM-dd")),
                                        new XAttribute("ToDate", toDt.ToString("yyyy-MM-dd")),
                                        new XAttribute("FinancialYearId", financialYear.Id));
                    // Twenty-three InputMenuData elements follow, each holding the integer value
                    // of one MenuItemId member. They appear in the order of these lines.
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MISPerson))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MISPersonGroups))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.PartyWiseTaxableValuesUploadXl))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.PartyWiseTaxableValuesUploadUpdate))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.VehicleVoucher))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.SparePartsOfASeller))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MappingandDownloadMobilityVoucher))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.RoadSignMark))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.CashHandover))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.DocIdRollBackDefinition))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.FGItemRawMaterialConsumption))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.PartsUsedInCreationOfRMandWP))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.RawMaterialConsumptionAsPerRPN))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.Decant))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.UniqueFlow))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.DecantMultiFrmrmAndPartyIntoOtherTypeOfKegs))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.HOStockEffectEntry))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.DocIdModify))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.CrateFlowWithLots))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.CrateCheckInRawMaterialConsumption))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.AssignLotDimensionULBtCratesNRPN))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.AssignCrateTypeToDimensionsUlb))));
                    optxml.Add(new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MISPersonOne))));

                    // Options is added before any BranchData, so it is always the first child of
                    // ReportData.
                    xml.Add(optxml);
                    DataTable dt = new DataTable();
                    // If the first checkbox entry is selected and named All, the user's own branch
                    // list replaces the parsed branch text. Each branch in that list becomes one
                    // BranchData element.
                    if (selectedBranches[0].combocheckBoxList != null && selectedBranches[0].combocheckBoxList.Count() > 0 && selectedBranches[0].combocheckBoxList[0].Selected && selectedBranches[0].combocheckBoxList[0].Name.Equals("All"))
                    {
                        List<string> userBranches = _rlh.GetUserRequiredBranchesList();
                        foreach (string br in userBranches)
                        {
                            XElement branchData = new XElement("BranchData", new XAttribute("BranchId", br));
                            xml.Add(branchData);
                        }
                    }
                    else
                    {
                        // Otherwise each split piece becomes one BranchData element, with the text
                        // used as it stands.
                        for (int i = 0; i < branches.Count(); i++)
                        {
                            XElement branchData = new XElement("BranchData", new XAttribute("BranchId", branches[i]));
                            xml.Add(branchData);
                        }
                    }
                    // The request runs under the names of the getreportdata and getdata enum
                    // members, and the returned table becomes the new grid body.
                    dt = dch.GetDataTableFromDataBase(OldSPNames.getreportdata.ToString(), xml, OldTransTypes.getdata.ToString());
                    _design.SetBodyDataSource(dt);
                }
                else
                {
                    msh.MessageBox(MessageType.Worning, "Please Select atleast one branch.");
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Worning, ex.Message);
            }
        }
        /// <summary>
        /// Rebuilds the layout from the design struct for this report's menu item, returning a
        /// fresh report data object.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            ProfitAndLossReportDesign rd = new ProfitAndLossReportDesign();
            return rd.ReportDesign(_menuItemId);
        }
    }
    /// <summary>
    /// Holds the default layout. Each call to ReportDesign builds new option and column lists.
    /// </summary>
    public struct ProfitAndLossReportDesign
    {
        int _menuItemId;
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            var d = new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                DisableSorting = 1
            };
            return d;
        }
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> lstOptions = new List<LandevelReportColumnsData>();
            // Position is set from the list count before each Add, so the options get positions 0
            // to 5 in the order they are added.
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((FCols)286).ToString(), Caption = "Financial Year", DataType = ((LandevelDataTypes)8).ToString(), Position = lstOptions.Count, MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeId.FinancialYear) } });
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((FCols)161).ToString(), IsHidden = true, Caption = "From Date", DataType = ((LandevelDataTypes)1).ToString(), Position = lstOptions.Count });
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((FCols)162).ToString(), IsHidden = true, Caption = "To Date", DataType = ((LandevelDataTypes)1).ToString(), Position = lstOptions.Count });
            // The Branch option allows multiple selection, with its choices taken from the
            // USERBRANCHESLIST master type. The View handler reads it by the name BranchId.
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((FCols)23).ToString(), IsHidden = true, Caption = "Branch", MultiSelection = 1, DataType = ((LandevelDataTypes)8).ToString(), Position = lstOptions.Count, MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeId.USERBRANCHESLIST) } });
            // The View and Pivot buttons reach HeaderButtonProcess under these column names.
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = "View", DataType = "Button", Position = lstOptions.Count });
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = "Pivot", DataType = "Button", Position = lstOptions.Count });
            return lstOptions;
        }
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> lstOptions = new List<LandevelReportColumnsData>();

            // Each side has an account column followed by two pairs of numbers. In each pair, the
            // hidden plain value comes before the shown InCC value.
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((StatementCols)12).ToString(), Caption = "Expense Account", DataType = ((LandevelDataTypes)0).ToString(), Position = lstOptions.Count, Width = 250 });
            // Every numeric column, hidden or not, has TotalSum set.
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((StatementCols)13).ToString(), Caption = "Expense Balance", DataType = ((LandevelDataTypes)6).ToString(), Width = 100, Position = lstOptions.Count, IsHidden = true, TotalSum = true });
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((StatementCols)14).ToString(), Caption = "Expense Balance InCC", DataType = ((LandevelDataTypes)6).ToString(), Width = 100, Position = lstOptions.Count, TotalSum = true });
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((StatementCols)15).ToString(), Caption = "Expense Total", DataType = ((LandevelDataTypes)6).ToString(), Width = 100, Position = lstOptions.Count, IsHidden = true, TotalSum = true });
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((StatementCols)16).ToString(), Caption = "Expense Total InCC", DataType = ((LandevelDataTypes)6).ToString(), Width = 100, Position = lstOptions.Count, TotalSum = true });
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((StatementCols)17).ToString(), Caption = "Income Account", DataType = ((LandevelDataTypes)0).ToString(), Width = 250, Position = lstOptions.Count });
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((StatementCols)18).ToString(), Caption = "Income Balance", DataType = ((LandevelDataTypes)6).ToString(), Width = 100, Position = lstOptions.Count, IsHidden = true, TotalSum = true });
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((StatementCols)19).ToString(), Caption = "Income Balance InCC", DataType = ((LandevelDataTypes)6).ToString(), Width = 100, Position = lstOptions.Count, TotalSum = true });
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((StatementCols)20).ToString(), Caption = "Income Total", DataType = ((LandevelDataTypes)6).ToString(), Width = 100, Position = lstOptions.Count, IsHidden = true, TotalSum = true });
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((StatementCols)21).ToString(), Caption = "Income Total InCC", DataType = ((LandevelDataTypes)6).ToString(), Width = 100, Position = lstOptions.Count, TotalSum = true });

            return lstOptions;
        }
    }
}
