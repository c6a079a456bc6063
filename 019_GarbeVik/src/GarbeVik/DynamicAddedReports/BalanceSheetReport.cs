/*
 * Runs a balance sheet screen. The constructor styles the grid cells from a compiled resource
 * dictionary and seeds the hidden AsAtDate option from the login session. The View header button
 * calls DataGridValuesGettingProcess. That method reads the as-at date, the financial year and the
 * branch choice, and builds a ReportData XML document holding twenty-three fixed menu ids and one
 * MstData element per branch. It fills a DataTable through DataConnHelper, binds it to the grid,
 * and shows any failure in an information message instead of throwing. The design struct supplies
 * five options and ten name-and-amount columns, split into a liabilities half and an assets half,
 * with sorting turned off.
 */
using GarbeVik.Models;
using System.Data;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_MessageLib.Helper;
using System;
using System.Xml.Linq;
using GarbeVik.Helpers;
using CalveRel.Constants;
using TellaDex.Helpers;
using System.Linq;
using CalroVio;
using System.Collections.Generic;

namespace GarbeVik.DynamicAddedReports
{
    public class BalanceSheetReport : DynamicUserReports
    {
        /// <summary>
        /// DataGridValuesGettingProcess reads the chosen values from _reportOptData and the branch
        /// entry from reportOptionsList on this object.
        /// </summary>
        private readonly LandevelUserReportData _reportData;
        /// <summary>
        /// Shows both the "Please Select Branch." prompt and the text of any exception caught
        /// during a fetch.
        /// </summary>
        private readonly MSGHelper msh;
        /// <summary>
        /// Runs the stored-procedure call whose DataTable fills the grid.
        /// </summary>
        private readonly DataConnHelper dch;
        /// <summary>
        /// Supplies the branch text and the user's branch list read in
        /// DataGridValuesGettingProcess.
        /// </summary>
        private readonly ReportListHelper _rlh;
        public BalanceSheetReport(int menuItemId, LandevelUserReportData reportData, bool isPivot, LandevelMenuItemData fmData) : base(menuItemId, reportData, isPivot, fmData)
        {
            _reportData = reportData;
            dch = new DataConnHelper();
            msh = new MSGHelper();
            // The custom cell style is applied only when a view exists and it is a TableView; any
            // other view keeps its current style.
            if (_design._gridControl.View != null)
            {
                DevExpress.Xpf.Grid.TableView tableView = _design._gridControl.View as DevExpress.Xpf.Grid.TableView;
                if (tableView != null)
                {
                    // The pack URI needs the style dictionary compiled into GarbeVik; if the
                    // key is missing, the as-cast leaves CellStyle null.
                    System.Windows.ResourceDictionary resDict = new System.Windows.ResourceDictionary() { Source = new System.Uri("pack://application:,,,/GarbeVik;component/Resources/ReportDataTableGridStyles.xaml", System.UriKind.RelativeOrAbsolute) };
                    tableView.CellStyle = resDict["BalanceSheetReportCellStyleNew"] as System.Windows.Style;
                }
            }
            // Stores LoginUserSession._companyToDate under the AsAtDate key, which
            // DataGridValuesGettingProcess later reads back by the same key.
            _reportData._reportOptData.AssignKeyValue("AsAtDate", LoginUserSession._companyToDate);
        }
        /// <summary>
        /// Clicks are forwarded to the base handler only when a column is supplied; Option is read
        /// but not used.
        /// </summary>
        public override void BodyButtonProcess(object sender, System.Windows.RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                string Option = columnData.ColumnName;
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }

        /// <summary>
        /// View runs the local fetch and returns without calling the base handler. Pivot and any
        /// other header button go to the base class. A null columnData does nothing.
        /// </summary>
        public override void HeaderButtonProcess(object sender, System.Windows.RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == "View")
                {
                    DataGridValuesGettingProcess();
                    return;
                }
                else
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                }
            }
        }
        /// <summary>
        /// Returns a new default layout. This design struct takes no menu id.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            BalanceSheetReportDesign design = new BalanceSheetReportDesign();
            return design.ReportDesign();
        }

        /// <summary>
        /// Reads every input first and builds the XML, then adds the branch elements, then makes a
        /// single database call. The grid is updated only when that call returns.
        /// </summary>
        public void DataGridValuesGettingProcess()
        {
            try
            {
                // Later written into the XML as yyyy-MM-dd, so any time part is dropped.
                DateTime AcsAtDate = _reportData._reportOptData.GetDateTimeResultOfMember("AsAtDate");
                ReportCMD yearData = _reportData._reportOptData.GetCommonMstDataResultOfMember(FCols.AccountYearId.ToString());
                string IC = _rlh.GetValueByType("BranchId", _reportData);
                // Newlines are removed before splitting on commas, so "3," + NewLine + "7" becomes
                // "3,7" and then "3" and "7". Spaces are not trimmed, so "3, 7" yields "3" and "
                // 7".
                String[] BranchIds = IC.Replace(System.Environment.NewLine, string.Empty).Split(',').ToList().ToArray();
                // Only the first matching entry's combocheckBoxList is consulted below.
                List<LandevelReportColumnsData> BranchList = _reportData.reportOptionsList.Where(x => x.ColumnName.Equals("BranchId")).ToList();
                List<ReportSelectionCommonMstData> selectedBranchList = new BalanceSheetReportViewModel().ComboCheckBoxBranchList.Where(x => x.Selected).ToList();
                // A null or empty branch text skips the fetch and prompts for a branch; the grid
                // then keeps what it showed before.
                if (!string.IsNullOrEmpty(IC))
                {
                    //  Inputs
                    XElement OptionsElement = new XElement("Options",
                        new XAttribute("AsAt", AcsAtDate.ToString("yyyy-MM-dd")),
                        new XAttribute("FinancialYearId", yearData.Id),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.AccountsAccountingGroup))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.AccountsGLAccounts))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MasterDataLedgerAccounts))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MasterDataAccountsCategory))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.ReportsBalanceSheet))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.ReportsLedger))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.ReportsStockSummary))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.ReportsTrialBalance))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.TransactionMasterDataBatch))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.AccountDataAccMasItems))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.AccountDataAccMasGodown))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MasterDataAccountsLedgerGroup))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MasterDataCashDisc))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MasterDataInvDisc))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MasterDataItemMaster))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MasterDataItemMasterBarcode))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MasterDataItemMasterCategory))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MasterDataItemMasterMake))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MasterDataItemMasterModel))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MasterDataItemMasterUnits))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MasterDataItemPriceList))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MasterDataItemsDetail))),
                        new XElement("InputMenuData", new XAttribute("MenuId", Convert.ToInt32(MenuItemId.MasterDataProcess)))
                        );
                    // OptionsElement has no parent when it is wrapped, so LINQ to XML attaches it
                    // rather than copying it. The MstData elements added to it below therefore
                    // appear inside InputPathValues: ReportData, then Options with AsAt and
                    // FinancialYearId, then 23 InputMenuData elements, then one MstData per
                    // branch.
                    XElement InputPathValues = new XElement("ReportData", OptionsElement);
                    DataTable dt = new DataTable();
                    // This case is chosen only when the first branch entry has a non-empty list
                    // whose first item is both selected and named "All". The branch ids then come
                    // from the user's own branch list, not from the text.
                    if (BranchList[0].combocheckBoxList != null && BranchList[0].combocheckBoxList.Count() > 0 && BranchList[0].combocheckBoxList[0].Selected && BranchList[0].combocheckBoxList[0].Name.Equals("All"))
                    {
                        string[] Branches = _rlh.GetUserRequiredBranchesList().ToArray();
                        foreach (var bId in Branches)
                        {
                            XElement Element2 = new XElement("MstData", new XAttribute("BranchId", bId));
                            OptionsElement.Add(Element2);
                        }
                        // Both paths call the same procedure with the same XML root and the Select
                        // type; they differ only in which branch ids become MstData elements.
                        dt = dch.GetDataTableFromDataBase(OldSPNames.AccountsCostCentreReport.ToString(), InputPathValues, OldTransTypes.Select.ToString());
                    }
                    else
                    {
                        // Each split value becomes one MstData in the order given, so a repeated
                        // id is added twice.
                        foreach (var bid in BranchIds)
                        {
                            XElement Element3 = new XElement("MstData", new XAttribute("BranchId", bid));
                            OptionsElement.Add(Element3);
                        }
                        dt = dch.GetDataTableFromDataBase(OldSPNames.AccountsCostCentreReport.ToString(), InputPathValues, OldTransTypes.Select.ToString());
                    }
                    // The returned table is handed to the grid body as is, even when it has no
                    // rows.
                    _design.SetBodyDataSource(dt);
                }
                else
                {
                    msh.MessageBox(MessageType.Information, "Please Select Branch.");
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the option lookups, is shown as an information
                // message and not rethrown. SetBodyDataSource is then not reached.
                msh.MessageBox(MessageType.Information, ex.Message);
            }
        }
    }
    public struct BalanceSheetReportDesign
    {
        /// <summary>
        /// Sets DisableSorting to 1. Unlike the other report designs, no stored procedure name is
        /// given here, because the View handler fetches the data itself.
        /// </summary>
        public LandevelUserReportData ReportDesign()
        {
            return new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                DisableSorting  = 1,
            };
        }
      /// <summary>
      /// The options are numbered 0 to 4: Financial Year (a check combo over year master data),
      /// hidden AsAtDate, hidden multi-select Branch, the Detailed View button and the Pivot
      /// button. The names AsAtDate, BranchId and View are the keys the screen class looks up.
      /// </summary>
      public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> TmpReportOptionsList = new List<LandevelReportColumnsData>();


            TmpReportOptionsList.Add(new LandevelReportColumnsData() { ColumnName = FCols.AccountYearId.ToString(), Caption = "Financial Year", DataType = LandevelDataTypes.CheckComboBoxType.ToString(), Position = TmpReportOptionsList.Count, MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeId.YearId) } });
            TmpReportOptionsList.Add(new LandevelReportColumnsData() { ColumnName = "AsAtDate", Caption = "AsAt Date", IsHidden = true, DataType = LandevelDataTypes.DateType.ToString(), Position = TmpReportOptionsList.Count });
            TmpReportOptionsList.Add(new LandevelReportColumnsData() { ColumnName = FCols.BranchId.ToString(), IsHidden = true, Caption = "Branch", DataType = LandevelDataTypes.CheckComboBoxType.ToString(), MultiSelection = 1, Position = TmpReportOptionsList.Count, MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeId.USERBRANCHESLIST) } });
            TmpReportOptionsList.Add(new LandevelReportColumnsData() { ColumnName = "View", Caption = "Detailed View", DataType = "Button", Position = TmpReportOptionsList.Count, Width = 120 });
            TmpReportOptionsList.Add(new LandevelReportColumnsData() { ColumnName = "Pivot", DataType = "Button", Position = TmpReportOptionsList.Count });
            return TmpReportOptionsList;

        }
        /// <summary>
        /// Positions 0 to 4 hold the liabilities side and 5 to 9 the assets side. Each side has a
        /// name, balance, balance InCC, total and total InCC column. The plain balance and total
        /// are hidden, the InCC versions are shown, and every amount column has TotalSum set.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> TmpReportColumnsList = new List<LandevelReportColumnsData>();
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = StatementCols.LiabilitiesAccountName.ToString(), Caption = "Liabilities Account", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count, Width = 250 });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = StatementCols.LiabilitiesBalance.ToString(), Caption = "Liabilities Balance", DataType = LandevelDataTypes.AmountType.ToString(), Position = TmpReportColumnsList.Count, Width = 100, IsHidden = true, TotalSum = true });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = StatementCols.LiabilitiesBalanceInCC.ToString(), Caption = "Liabilities Balance InCC", DataType = LandevelDataTypes.AmountType.ToString(), Position = TmpReportColumnsList.Count, Width = 100, TotalSum = true });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = StatementCols.LiabilitiesAccountTotal.ToString(), Caption = "Liabilities Total", DataType = LandevelDataTypes.AmountType.ToString(), Position = TmpReportColumnsList.Count, Width = 100, IsHidden = true, TotalSum = true });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = StatementCols.LiabilitiesAccountTotalInCC.ToString(), Caption = "Liabilities Total InCC", DataType = LandevelDataTypes.AmountType.ToString(), Position = TmpReportColumnsList.Count, Width = 100, TotalSum = true });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = StatementCols.AssetsAccountName.ToString(), Caption = "Assets Account", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count, Width = 250 });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = StatementCols.AssetsBalance.ToString(), Caption = "Assets Balance", DataType = LandevelDataTypes.AmountType.ToString(), Position = TmpReportColumnsList.Count, Width = 100, IsHidden = true, TotalSum = true });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = StatementCols.AssetsBalanceInCC.ToString(), Caption = "Assets Balance InCC", DataType = LandevelDataTypes.AmountType.ToString(), Position = TmpReportColumnsList.Count, Width = 100, TotalSum = true });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = StatementCols.AssetsAccountTotal.ToString(), Caption = "Assets Total", DataType = LandevelDataTypes.AmountType.ToString(), Position = TmpReportColumnsList.Count, Width = 100, IsHidden = true, TotalSum = true });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = StatementCols.AssetsAccountTotalInCC.ToString(), Caption = "Assets Total InCC", DataType = LandevelDataTypes.AmountType.ToString(), Position = TmpReportColumnsList.Count, Width = 100, TotalSum = true });
          return TmpReportColumnsList;
        }
    }
}
