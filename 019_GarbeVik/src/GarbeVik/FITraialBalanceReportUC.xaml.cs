/*
 * Builds a trial balance in a DevExpress grid. Pressing View reads the date range, book type and
 * branches from the report options, sends them as XML to the RptTrailBalance procedure, and parses
 * the result into accountList, adding rows for the ancestor groups. GroupsTotalCalculation rolls
 * child amounts up into group rows. LoadingTree then orders the rows parent-before-child into
 * finalList, or flattens them when the SF option is set, binds the list and fills the footer
 * dictionaries that the CustomSummary handler reads. Export and pivot copy the rows the grid
 * currently shows.
 */
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using GarbeVik.Helpers;
using GarbeVik.Models;
using GarbeVik.Pivot;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;

namespace GarbeVik
{
    /// <summary>
    /// Interaction logic for FITraialBalanceReportUC
    /// </summary>
    public class FITraialBalanceReportUC : DynamicUserReports
    {
        #region ===================================================== Variables =========================================================
        /// <summary>
        /// Report definition given to the constructor; its column list decides which custom totals
        /// exist, and its option data supplies the dates, book type, branches and the SF flag.
        /// </summary>
        LandevelUserReportData _reportData;
        DataConnHelper dch;
        /// <summary>
        /// Flat rows parsed from the trial balance result, ancestor group rows included; replaced
        /// on each View, then read by the totals and ordering methods.
        /// </summary>
        List<TrailBalanceTreeViewSampleData> accountList;
        /// <summary>
        /// Rows in display order, rebuilt by LoadingTree from accountList and bound to the grid;
        /// the summary is computed from it.
        /// </summary>
        List<TrailBalanceTreeViewSampleData> finalList;
        MSGHelper msh;
        TrialBalanceReportViewModel _viewModel;
        /// <summary>
        /// Field initializer, so it runs before the constructor body; the format follows the user's
        /// decimal places and is used for almost every amount string except the opening balance
        /// text set in GetReportDataList.
        /// </summary>
        string preferedAmountFormat = new VoucherDataHelper().GetUserPreferedNumericFormatString(Enums.LoginUserSessionForDataLib._amountDecimalPlaces);
        /// <summary>
        /// Becomes true after the first MouseLeave rebinding, so that rebinding happens only once
        /// per control.
        /// </summary>
        bool isSummary;
        /// <summary>
        /// Account hierarchy (id, name, parent, type) loaded once in the constructor;
        /// ApplyEmptySpaces and GetParentData look parents up here before falling back to a
        /// database lookup.
        /// </summary>
        public List<CommonMstData> AccountsTreeList;
        ResourceDictionary MyStyle;
        /// <summary>
        /// Footer text for the Dr and Cr columns, keyed by field name; LoadingTree refills it and
        /// dgReport_CustomSummary reads it.
        /// </summary>
        Dictionary<string, string> dicList = new Dictionary<string, string>();
        /// <summary>
        /// Footer text for the DebitInCC and CreditInCC columns, filled and read the same way as
        /// dicList.
        /// </summary>
        Dictionary<string, string> dicListInCC = new Dictionary<string, string>();
        ReportListHelper _rlh;
        #endregion ================================================= Variables =========================================================

        #region --------------------------------------------- Constructor -----------------------------------------------------
        /// <summary>
        /// The order matters: dch must exist before AccountstreeList runs, because that call
        /// queries the database through it. The custom totals are registered before the
        /// CustomSummary handler is attached, so the footer cells exist when values are supplied.
        /// </summary>
        public FITraialBalanceReportUC(int menuItemId, LandevelUserReportData reportData, bool isPivot, LandevelMenuItemData fmData) : base(menuItemId, reportData, isPivot, fmData)
        {
            _menuItemId = menuItemId;
            _reportData = reportData;
            MyStyle = new ResourceDictionary();
            // Pack URI that loads ReportGridStyles from the GarbeVik assembly.
            MyStyle.Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportGridStyles.xaml", UriKind.RelativeOrAbsolute);
            dch = new DataConnHelper();
            _viewModel = new TrialBalanceReportViewModel();
            finalList = new List<TrailBalanceTreeViewSampleData>();
            accountList = new List<TrailBalanceTreeViewSampleData>();
            msh = new MSGHelper();
            // A database call made during construction; an empty result gives an empty hierarchy,
            // and parent lookups then go to the database for each account.
            AccountsTreeList = AccountstreeList();
            SetCustomTotals();
            ((TableView)_design._gridControl.View).ShowAutoFilterRow = false;
            // Supplies the values of the Custom total summaries added by SetCustomTotals.
            _design._gridControl.CustomSummary += dgReport_CustomSummary;
        }

        /// <summary>
        /// Adds one Custom total summary for each of the Dr, Cr, DebitInCC and CreditInCC columns
        /// that the report defines. With the Custom type the grid does not compute the total
        /// itself; it asks dgReport_CustomSummary, which returns the text stored in dicList or
        /// dicListInCC. Columns missing from the report get no footer total, and a report with no
        /// column list gets none at all.
        /// </summary>
        private void SetCustomTotals()
        {
            if (_reportData != null && _reportData.reportColumnsList != null && _reportData.reportColumnsList.Count() > 0)
            {
                List<LandevelReportColumnsData> clmList = _reportData.reportColumnsList.Where(x => x.ColumnName.Equals("Dr") || x.ColumnName.Equals("Cr") || x.ColumnName.Equals("DebitInCC") || x.ColumnName.Equals("CreditInCC")).ToList<LandevelReportColumnsData>();
                if (clmList != null && clmList.Count > 0)
                {
                    for (int i = 0; i < clmList.Count(); i++)
                    {
                        // One summary per matching column; a column listed twice would get two
                        // summaries.
                        _design._gridControl.TotalSummary.Add(DevExpress.Data.SummaryItemType.Custom, clmList[i].ColumnName);
                    }
                }
            }
        }
        #endregion ============================================= Constructor =========================================================

        /// <summary>
        /// Returns a new default design for this menu item, built by FITrialBalanceDesign rather
        /// than taken from the current grid.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            FITrialBalanceDesign _design = new FITrialBalanceDesign();
            return _design.ReportDesign(_menuItemId);
        }
        #region ------------------------------ Events ---------------------------------
        /// <summary>
        /// A body button click reaches the base handler only when column data is present; a null
        /// column is ignored.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                string columnName = columnData.ColumnName;
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }
        /// <summary>
        /// Routes header buttons: View loads the report, Pivot opens the pivot view, and any other
        /// column goes to the base class. Null column data does nothing.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "View":
                        GetAsAtDateValues();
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
        /// Copies the displayed rows into a DataTable of strings and passes it to
        /// DynamicExportHelper. Returns the exporter's result, or null when there are no rows or
        /// when an exception is shown.
        /// </summary>
        public override string ExportReport()
        {
            try
            {
                if (_design._gridControl.ItemsSource != null)
                {
                    // The as-cast means an ItemsSource of any other type is handled exactly like
                    // an empty grid.
                    List<TrailBalanceTreeViewSampleData> ReportData = _design._gridControl.ItemsSource as List<TrailBalanceTreeViewSampleData>;
                    if (ReportData != null && ReportData.Count > 0)
                    {
                        System.Data.DataTable dt = new System.Data.DataTable();
                        dt.Columns.Add("AccountName");
                        dt.Columns.Add("Dr");
                        dt.Columns.Add("Cr");
                        dt.Columns.Add("DebitInCC");
                        dt.Columns.Add("CreditInCC");
                        dt.Columns.Add("IsBold");
                        for (int i = 0; i < ReportData.Count(); i++)
                        {
                            System.Data.DataRow nwRow = dt.NewRow();
                            nwRow["AccountName"] = ReportData[i].AccountName;
                            // Already formatted Debit text is used first, since group rows and SF
                            // mode set it. Otherwise a positive Dr is formatted here: with a
                            // two-decimal format, Dr 1250 becomes "1250.00 Dr". A zero Dr leaves
                            // the cell empty.
                            if (!string.IsNullOrEmpty(ReportData[i].Debit))
                            {
                                nwRow["Dr"] = ReportData[i].Debit;
                            }
                            else if (ReportData[i].Dr > 0)
                            {
                                nwRow["Dr"] = ReportData[i].Dr.ToString(preferedAmountFormat) + " Dr";
                            }
                            // Same rule for the credit side: formatted Credit text first,
                            // otherwise a positive Cr with " Cr"; zero leaves the cell empty.
                            if (!string.IsNullOrEmpty(ReportData[i].Credit))
                            {
                                nwRow["Cr"] = ReportData[i].Credit;
                            }
                            else if (ReportData[i].Cr > 0)
                            {
                                nwRow["Cr"] = ReportData[i].Cr.ToString(preferedAmountFormat) + " Cr";
                            }
                            // The InCC columns are copied as raw numbers, without a Dr/Cr suffix.
                            nwRow["DebitInCC"] = ReportData[i].DebitInCC;
                            nwRow["CreditInCC"] = ReportData[i].CreditInCC;
                            // Bold group rows carry "1" in IsBold; other rows leave the column
                            // unset.
                            if (ReportData[i].IsBold)
                            {
                                nwRow["IsBold"] = "1";
                            }
                            dt.Rows.Add(nwRow);
                        }
                        // _design turns the table into one dictionary per row for the exporter.
                        List<Dictionary<string, object>> dataTableDictionaryList = _design.GetDataTableDictionaryList(dt);
                        DynamicExportHelper _ExportData = new DynamicExportHelper(_menuItemId, _menuItemName);
                        return _ExportData.ExportProcess111(_reportData, _reportData.reportColumnsList, dataTableDictionaryList, _design._gridControl, null);
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "There is no Data.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "There is no Data.");
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown in a plain message box, and the method then returns null.
                MessageBox.Show(ex.Message);
            }
            return null;
        }
        private void Pivot_Click(object sender, RoutedEventArgs e)
        {
            PivotProcess();
        }

        /// <summary>
        /// Copies the displayed rows into a DataTable and opens the pivot for this menu item. Dr
        /// and Cr take the formatted Debit and Credit strings, not the numeric fields, so a row
        /// whose strings were never set passes empty cells.
        /// </summary>
        private void PivotProcess()
        {
            try
            {
                if (_design._gridControl.ItemsSource != null)
                {
                    List<TrailBalanceTreeViewSampleData> ReportData = _design._gridControl.ItemsSource as List<TrailBalanceTreeViewSampleData>;
                    if (ReportData != null && ReportData.Count > 0)
                    {
                        System.Data.DataTable dt = new System.Data.DataTable();
                        dt.Columns.Add("AccountName");
                        dt.Columns.Add("AccountId");
                        dt.Columns.Add("Dr");
                        dt.Columns.Add("Cr");
                        dt.Columns.Add("DebitInCC");
                        dt.Columns.Add("CreditInCC");
                        for (int i = 0; i < ReportData.Count(); i++)
                        {
                            DataRow nwRow = dt.NewRow();
                            nwRow["AccountName"] = ReportData[i].AccountName;
                            nwRow["Dr"] = ReportData[i].Debit;
                            nwRow["Cr"] = ReportData[i].Credit;
                            nwRow["DebitInCC"] = ReportData[i].DebitInCC;
                            nwRow["CreditInCC"] = ReportData[i].CreditInCC;
                            dt.Rows.Add(nwRow);
                        }
                        int moveAllrows;
                        // A user with role id 1 takes the ApplyAll setting of reportData as the
                        // move-all value; every other user always gets 1.
                        if (LoginUserSessionForDataLib._userRoleId == 1)
                        {
                            moveAllrows = Convert.ToInt32(reportData.ApplyAll);
                        }
                        else
                        {
                            moveAllrows = 1;
                        }
                        ReportPivotProcess _Pivot = new ReportPivotProcess();

                        _Pivot.PivotProcess(_menuItemId, _menuItemName, dt, moveAllrows, _reportData);
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "There is no Data.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "There is no Data.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        #region --------------------------------------------------------------- Methods -------------------------------------------------
        /// <summary>
        /// For a total summary item, copies the stored text for its field from dicList, then from
        /// dicListInCC. A field with no entry, or with empty text, keeps whatever value the grid
        /// already holds. LoadingTree refills the dictionaries before GetAsAtDateValues calls
        /// UpdateTotalSummary, so the footer shows the latest totals.
        /// </summary>
        private void dgReport_CustomSummary(object sender, CustomSummaryEventArgs e)
        {
            GridSummaryItem item = e.Item as GridSummaryItem;
            if (item != null)
            {
                if (dicList != null)
                {
                    foreach (KeyValuePair<string, string> entry in dicList)
                    {
                        if (item.FieldName.Equals(entry.Key) && !string.IsNullOrEmpty(entry.Value))
                        {
                            e.TotalValue = entry.Value;
                        }
                    }
                }
                if (dicListInCC != null)
                {
                    foreach (KeyValuePair<string, string> entry in dicListInCC)
                    {
                        if (item.FieldName.Equals(entry.Key) && !string.IsNullOrEmpty(entry.Value))
                        {
                            e.TotalValue = entry.Value;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs its body only once: it rebinds finalList, clearing ItemsSource first so the grid
        /// reloads even when the same list instance is assigned again, and re-applies bold. Setting
        /// isSummary makes later mouse-leaves do nothing.
        /// </summary>
        private void dgReport_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!isSummary)
            {
                _design._gridControl.ItemsSource = null;
                _design._gridControl.ItemsSource = finalList;
                if (finalList.Count() > 0)
                {
                    SetColors(finalList);
                }
                isSummary = true;
            }

        }
        private void dgReport_MouseMove(object sender, MouseEventArgs e)
        {
            if (isSummary)
            {
            }
        }
        /// <summary>
        /// Shows a 1-based row number in the row header; the row at index 0 shows "1".
        /// </summary>
        private void dgReport_LoadingRow(object sender, System.Windows.Controls.DataGridRowEventArgs e)
        {
            e.Row.Header = Convert.ToString(e.Row.GetIndex() + 1);
        }
        #endregion ------------------------------------------------------ Methods -------------------------------------------------

        #endregion --------------------------------- Events --------------------------------

        #region ================================ Methods ==============================================

        /// <summary>
        /// Builds the branch choices: an "All" entry with id 0 first, then each branch of the view
        /// model in its existing order.
        /// </summary>
        private List<ReportSelectionCommonMstData> GetComboCheckBoxBranchList()
        {
            List<ReportSelectionCommonMstData> itemsSource = new List<ReportSelectionCommonMstData>();
            itemsSource.Add(new ReportSelectionCommonMstData(0, "All"));
            foreach (CommonMstData item in _viewModel.BranchList)
            {
                ReportSelectionCommonMstData data = new ReportSelectionCommonMstData(item.Id, item.Name);
                itemsSource.Add(data);
            }
            return itemsSource;
        }

        #region ------------------------------------------ Methods ------------------------------------------
        /// <summary>
        /// Loads the report. The version check picks the request's branch list: the old version
        /// always sends one fixed branch, while the newer one sends the branches the user picked,
        /// or all of the user's required branches when "All" is ticked. Both versions call the same
        /// procedure. After a non-empty result the steps run in a fixed order. Totals come first,
        /// so LoadingTree copies rolled-up values. LoadingTree fills dicList before
        /// UpdateTotalSummary reads it. Any exception shows its message.
        /// </summary>
        public void GetAsAtDateValues()
        {
            try
            {
                List<TrialBalanceReportData> lst = new List<TrialBalanceReportData>();
                var fromDate = _reportData._reportOptData.GetDateTimeResultOfMember("FromDate");
                var toDate = _reportData._reportOptData.GetDateTimeResultOfMember("ToDate");
                var refBookTypeId = _reportData._reportOptData.GetCommonMstDataResultOfMember(Enums.FCols.RefBookTypeId.ToString());
                string sResult = string.Empty;
                if (LoginUserSession._FVersion == Convert.ToInt32(Enums.FVersion.Old))
                {
                    // Request shape: ReportData/Options with FromDate and ToDate as yyyy-MM-dd,
                    // the book type id, and one MstData child per branch.
                    XElement xEleRpt = new XElement("ReportData",
                        new XElement("Options",
                        new XAttribute("FromDate", fromDate.ToString("yyyy-MM-dd")),
                        new XAttribute("ToDate", toDate.ToString("yyyy-MM-dd")),
                        new XAttribute(Enums.FCols.RefBookTypeId.ToString(), refBookTypeId.Id),
                        new XElement("MstData", new XAttribute("BranchId", Convert.ToInt64(Enums.MstIdsEnum.ALSalesBranchId)))
                        ));

                    sResult = dch.GetResultFromDataBase(Enums.OldSPNames.RptTrailBalance.ToString(), xEleRpt, Enums.OldTransTypes.TrailBalance.ToString());
                    accountList.Clear();
                }
                else
                {
                    string SelectedBranchIds = _rlh.GetValueByType("BranchId", _reportData);
                    // Line breaks are removed before splitting, so "12,\r\n15" becomes "12,15" and
                    // gives "12" and "15".
                    string[] BranchIds = SelectedBranchIds.Replace("\r\n", String.Empty).Split(',').ToList<string>().ToArray<string>();
                    var BranchData = _reportData.reportOptionsList.Where(x => x.ColumnName.Equals("BranchId")).ToList<LandevelReportColumnsData>();
                    // With no branch selected, a message is shown and sResult stays empty, so
                    // nothing is parsed.
                    if (!string.IsNullOrEmpty(SelectedBranchIds))
                    {
                        XElement xEleRpt = new XElement("ReportData");
                        XElement x = new XElement("Options",
                        new XAttribute("FromDate", fromDate.ToString("yyyy-MM-dd")),
                        new XAttribute("ToDate", toDate.ToString("yyyy-MM-dd")),
                        new XAttribute(Enums.FCols.RefBookTypeId.ToString(), refBookTypeId.Id)
                        );
                        xEleRpt.Add(x);
                        // Only the first entry of the first BranchId option's check list is
                        // tested. When that entry is a ticked "All", the request lists the user's
                        // required branches instead of the parsed ids. If the option or its list
                        // is empty, the indexing throws, and the catch below shows the error.
                        if (BranchData[0].combocheckBoxList[0].Selected && BranchData[0].combocheckBoxList[0].Name.Equals("All"))
                        {
                            List<string> userReqBranchesList = _rlh.GetUserRequiredBranchesList();
                            foreach (string s in userReqBranchesList)
                            {
                                XElement mstDataEle = new XElement("MstData", new XAttribute("BranchId", s));
                                x.Add(mstDataEle);
                            }
                            sResult = dch.GetResultFromDataBase(Enums.OldSPNames.RptTrailBalance.ToString(), xEleRpt, Enums.OldTransTypes.TrailBalance.ToString());
                        }
                        else
                        {
                            for (int i = 0; i < BranchIds.Count(); i++)
                            {
                                XElement mstDataEle = new XElement("MstData", new XAttribute("BranchId", BranchIds[i]));
                                x.Add(mstDataEle);
                            }

                            sResult = dch.GetResultFromDataBase(Enums.OldSPNames.RptTrailBalance.ToString(), xEleRpt, Enums.OldTransTypes.TrailBalance.ToString());
                        }
                        // Clears the previous rows only once a request has been sent.
                        accountList.Clear();
                    }
                    else
                    {
                        msh.MessageBox(Enums.MessageType.Error, "Please Select Branch.");
                    }
                }
                if (!string.IsNullOrEmpty(sResult))
                {
                    // The result is XML, and each child element becomes one account row.
                    XElement xEleData = XElement.Parse(sResult);
                    accountList = GetReportDataList(xEleData);
                }
                // An empty parsed list leaves the grid and the footer as they were.
                if (accountList != null && accountList.Count() > 0)
                {
                    GroupsTotalCalculation();
                    LoadingTree();
                    _design._gridControl.UpdateTotalSummary();
                    SetColors(finalList);
                }
            }
            catch (Exception e)
            {
                _msgh.MessageBox(Enums.MessageType.Error, e.Message);
            }
        }
        /// <summary>
        /// Rolls totals up into the four top group rows: CapitalAccount, CurrentLiabilities,
        /// CurrentAssets and LoansAndAdvances. A group's children are the rows whose ParentId
        /// equals the group's Id. A group with no child rows keeps its own values. Zero balances
        /// are written with " Cr", because only positive values take " Dr".
        /// </summary>
        public void GroupsTotalCalculation()
        {
            List<TrailBalanceTreeViewSampleData> newLiabilityParentsList = accountList.Where(x => x.BaseData.Id.Equals(Convert.ToInt32(Enums.MstTypeId.CapitalAccount))
                                                                                         || x.BaseData.Id.Equals(Convert.ToInt32(Enums.MstTypeId.CurrentLiabilities))
                                                                                         || x.BaseData.Id.Equals(Convert.ToInt32(Enums.MstTypeId.CurrentAssets))
                                                                                         || x.BaseData.Id.Equals(Convert.ToInt32(Enums.MstTypeId.LoansAndAdvances))
                                                                                         ).ToList<TrailBalanceTreeViewSampleData>();
            if (newLiabilityParentsList != null && newLiabilityParentsList.Count > 0)
            {
                foreach (var parent in newLiabilityParentsList)
                {
                    List<TrailBalanceTreeViewSampleData> childrenList = accountList.Where(x => x.BaseData.ParentId.Equals(parent.BaseData.Id)).ToList<TrailBalanceTreeViewSampleData>();
                    if (childrenList != null && childrenList.Count > 0)
                    {
                        // Called before summing, so each child already holds the totals of its own
                        // descendants when it is added to the group.
                        GroupChildTotalCalculation(childrenList);
                        // Example: children with opening 100 and -40, Dr 50 and 0, and Cr 0 and 30
                        // give the group an opening of 60 ("60 Dr"), Dr 50, Cr 30, and a closing
                        // of 60 + 50 - 30 = 80 ("80 Dr").
                        parent.OpeningBal = childrenList.Sum(x => x.OpeningBal);
                        if (parent.OpeningBal > 0)
                        {
                            parent.OpeningBalStr = parent.OpeningBal.ToString(preferedAmountFormat) + " Dr";
                        }
                        else
                        {
                            parent.OpeningBalStr = Math.Abs(parent.OpeningBal).ToString(preferedAmountFormat) + " Cr";
                        }
                        //Current Transactions
                        decimal credit = childrenList.Sum(x => x.Cr);
                        decimal debit = childrenList.Sum(x => x.Dr);
                        // Debit and Credit text is written only for non-zero sums, so a zero sum
                        // leaves any earlier text on the row; the numeric Dr and Cr are always
                        // overwritten.
                        if (credit != 0)
                        {
                            parent.Credit = credit.ToString(preferedAmountFormat) + " Cr";
                        }
                        if (debit != 0)
                        {
                            parent.Debit = debit.ToString(preferedAmountFormat) + " Dr";
                        }
                        parent.Cr = credit;
                        parent.Dr = debit;
                        //Base Currency Transactions
                        parent.CreditInCC = childrenList.Sum(x => x.CreditInCC);
                        parent.DebitInCC = childrenList.Sum(x => x.DebitInCC);
                        if (parent.CreditInCC != 0)
                        {
                            parent.CreditInCCStr = parent.CreditInCC.ToString(preferedAmountFormat) + " Cr";
                        }
                        if (parent.DebitInCC != 0)
                        {
                            parent.DebitInCCStr = parent.DebitInCC.ToString(preferedAmountFormat) + " Dr";
                        }
                        //Closing Balance
                        parent.CloseingBal = parent.OpeningBal + parent.Dr - parent.Cr;
                        // Closing text follows the same sign rule as the opening text: positive
                        // gives "Dr", otherwise the absolute value with "Cr".
                        if (parent.CloseingBal > 0)
                        {
                            parent.CloseingBalStr = parent.CloseingBal.ToString(preferedAmountFormat) + " Dr";
                        }
                        else
                        {
                            parent.CloseingBalStr = Math.Abs(parent.CloseingBal).ToString(preferedAmountFormat) + " Cr";
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Recursive and bottom-up: each child that has rows beneath it is first filled from its
        /// own subtree, then overwritten with the sums of those rows. Rows with nothing beneath
        /// them keep the values parsed from the server. A group's Dr and Cr are separate sums of
        /// its children's netted sides and are not netted again. For example, children with Dr 300
        /// and Cr 120 give the group Dr 300 and Cr 120, and a closing of opening + 180.
        /// </summary>
        private void GroupChildTotalCalculation(List<TrailBalanceTreeViewSampleData> childList)
        {
            foreach (var child in childList)
            {
                List<TrailBalanceTreeViewSampleData> inChildList = accountList.Where(x => x.BaseData.ParentId.Equals(child.BaseData.Id)).ToList<TrailBalanceTreeViewSampleData>();
                if (inChildList != null && inChildList.Count > 0)
                {
                    GroupChildTotalCalculation(inChildList);
                    decimal credit = inChildList.Sum(x => x.Cr);
                    decimal debit = inChildList.Sum(x => x.Dr);
                    child.OpeningBal = inChildList.Sum(x => x.OpeningBal);
                    if (child.OpeningBal > 0)
                    {
                        child.OpeningBalStr = child.OpeningBal.ToString(preferedAmountFormat) + " Dr";
                    }
                    else
                    {
                        child.OpeningBalStr = Math.Abs(child.OpeningBal).ToString(preferedAmountFormat) + " Cr";
                    }
                    if (credit != 0)
                    {
                        child.Credit = credit.ToString(preferedAmountFormat) + " Cr";
                    }
                    if (debit != 0)
                    {
                        child.Debit = debit.ToString(preferedAmountFormat) + " Dr";
                    }
                    child.Cr = credit;
                    child.Dr = debit;
                    child.CreditInCC = inChildList.Sum(x => x.CreditInCC);
                    child.DebitInCC = inChildList.Sum(x => x.DebitInCC);
                    if (child.CreditInCC != 0)
                    {
                        child.CreditInCCStr = child.CreditInCC.ToString(preferedAmountFormat) + " Cr";
                    }
                    if (child.DebitInCC != 0)
                    {
                        child.DebitInCCStr = child.DebitInCC.ToString(preferedAmountFormat) + " Dr";
                    }
                    // The closing balance is stored numerically here as well as in text, unlike
                    // for parsed leaf rows.
                    child.CloseingBal = child.OpeningBal + child.Dr - child.Cr;
                    if (child.CloseingBal > 0)
                    {
                        child.CloseingBalStr = child.CloseingBal.ToString(preferedAmountFormat) + " Dr";
                    }
                    else
                    {
                        child.CloseingBalStr = Math.Abs(child.CloseingBal).ToString(preferedAmountFormat) + " Cr";
                    }

                }
            }
        }


        /// <summary>
        /// Turns each result element into a row and adds rows for any of its ancestor groups not
        /// yet emitted. parentItemList is shared by all elements and filled by GetParentData, so
        /// each ancestor appears once, ahead of the first account under it. A missing attribute
        /// leaves that field at its default. Non-numeric amount text makes Convert.ToDecimal throw,
        /// and GetAsAtDateValues catches the error.
        /// </summary>
        public List<TrailBalanceTreeViewSampleData> GetReportDataList(XElement dataXEle)
        {
            List<TrailBalanceTreeViewSampleData> lstData = new List<TrailBalanceTreeViewSampleData>();
            List<CommonMstData> parentItemList = new List<CommonMstData>();
            foreach (XElement xEle in dataXEle.Elements())
            {
                TrailBalanceTreeViewSampleData data = new TrailBalanceTreeViewSampleData();
                if (xEle.Attribute("Account") != null)
                {
                    data.AccountName = xEle.Attribute("Account").Value;
                }


                if (xEle.Attribute("AccountId") != null)
                {
                    // BaseData comes from a database lookup of the account id, one call per
                    // element.
                    data.BaseData = new MstListHelper().GetMasterDataFromDataBaseUsingMstId(xEle.Attribute("AccountId").Value);
                }
                if (xEle.Attribute("OB") != null)
                {
                    data.OpeningBal = Convert.ToDecimal(xEle.Attribute("OB").Value);

                }
                if (xEle.Attribute("OBInCC") != null)
                {
                    data.OpeningBalInCC = Convert.ToDecimal(xEle.Attribute("OBInCC").Value);

                }
                // The opening balance text uses plain ToString instead of preferedAmountFormat,
                // and a zero balance leaves the text unset.
                if (data.OpeningBal > 0)
                {
                    data.OpeningBalStr = data.OpeningBal.ToString() + " Dr";
                }
                else if (data.OpeningBal < 0)
                {
                    data.OpeningBalStr = Math.Abs(data.OpeningBal).ToString() + " Cr";
                }
                if (xEle.Attribute("Debit") != null)
                {
                    data.Dr = Convert.ToDecimal(xEle.Attribute("Debit").Value);

                }
                if (xEle.Attribute("DebitInCC") != null)
                {
                    data.DebitInCC = Convert.ToDecimal(xEle.Attribute("DebitInCC").Value);

                }
                if (xEle.Attribute("Credit") != null)
                {
                    data.Cr = Convert.ToDecimal(xEle.Attribute("Credit").Value);

                }
                if (xEle.Attribute("CreditInCC") != null)
                {
                    data.CreditInCC = Convert.ToDecimal(xEle.Attribute("CreditInCC").Value);

                }
                // Debit and credit are netted to one side: Debit 500 and Credit 200 become Dr 300
                // and Cr 0, and equal amounts become both zero.
                if (data.Dr > data.Cr)
                {
                    data.Dr = data.Dr - data.Cr;
                    data.Cr = 0;
                }
                else if (data.Dr < data.Cr)
                {
                    data.Cr = data.Cr - data.Dr;
                    data.Dr = 0;
                }
                else
                {
                    data.Dr = 0;
                    data.Cr = 0;
                }
                // The InCC amounts are netted independently by the same rule, so they can end on a
                // different side than Dr/Cr.
                if (data.DebitInCC > data.CreditInCC)
                {
                    data.DebitInCC = data.DebitInCC - data.CreditInCC;
                    data.CreditInCC = 0;
                }
                else if (data.DebitInCC < data.CreditInCC)
                {
                    data.CreditInCC = data.CreditInCC - data.DebitInCC;
                    data.DebitInCC = 0;
                }
                else
                {
                    data.DebitInCC = 0;
                    data.CreditInCC = 0;
                }
                // Closing = opening + Dr - Cr; for example, opening -100 with Dr 300 gives 200,
                // shown as "200 Dr". Zero or negative shows the absolute value with " Cr". Only
                // the text is stored on the row.
                decimal closeingBal = data.OpeningBal + data.Dr - data.Cr;
                if (closeingBal > 0)
                {
                    data.CloseingBalStr = closeingBal.ToString(preferedAmountFormat) + " Dr";
                }
                else
                {
                    data.CloseingBalStr = Math.Abs(closeingBal).ToString(preferedAmountFormat) + " Cr";
                }
                // Ancestors arrive root first. Each is tagged as a group row: GroupId 1 makes it
                // bold and keeps it out of the tree-mode summary. TreeId copies its Id, and a
                // ParentId of 0 is replaced by its TypeId so later parent searches can find it.
                List<TrailBalanceTreeViewSampleData> parentsList = GetParentData(data, parentItemList);
                foreach (TrailBalanceTreeViewSampleData item in parentsList)
                {
                    item.TreeId = item.BaseData.Id;
                    item.BaseData.GroupId = 1;
                    if (item.BaseData.ParentId == 0)
                    {
                        item.BaseData.ParentId = item.BaseData.TypeId;
                    }
                    // The four top groups stay unindented; every other ancestor gets three spaces
                    // per level from ApplyEmptySpaces.
                    if (item.BaseData.Id != Convert.ToInt32(Enums.MstTypeId.CapitalAccount) && item.BaseData.Id != Convert.ToInt32(Enums.MstTypeId.CurrentAssets) && item.BaseData.Id != Convert.ToInt32(Enums.MstTypeId.CurrentLiabilities) && item.BaseData.Id != Convert.ToInt32(Enums.MstTypeId.LoansAndAdvances))
                    {
                        string parentEmptySpaces = ApplyEmptySpaces(item.BaseData, string.Empty);
                        item.AccountName = parentEmptySpaces + item.AccountName;
                    }
                    lstData.Add(item);
                }

                // A top-level account is hung under its type row and tagged GroupId 1.
                // ControlAccounts-type accounts are the exception: they keep ParentId 0, which is
                // how ListFiltering() and the TypeId fallback in AddingChildItemsToParentItem find
                // them.
                if (data.BaseData.ParentId == 0)
                {
                    if (data.BaseData.TypeId != (int)Enums.MstTypeId.ControlAccounts)
                    {
                        data.BaseData.ParentId = data.BaseData.TypeId;
                    }
                    data.BaseData.GroupId = 1;
                }
                // Indentation is computed after re-parenting, so it follows the updated ParentId.
                string chiledEmptySpaces = ApplyEmptySpaces(data.BaseData, string.Empty);
                data.AccountName = chiledEmptySpaces + data.AccountName;
                lstData.Add(data);
            }
            return lstData;
        }
        /// <summary>
        /// Returns the indentation prefix, three spaces per ancestor level, by walking up the
        /// hierarchy; emptySpace is the prefix built so far, and callers start with an empty
        /// string. The parent is found three ways: from TypeId when ParentId is 0, from
        /// AccountsTreeList when ParentId is between 4 and 9999, and otherwise by a database
        /// lookup.
        /// </summary>
        public string ApplyEmptySpaces(CommonMstData data, string emptySpace)
        {
            List<CommonMstData> parentItemList = new List<CommonMstData>();
            if (data.ParentId == 0)
            {
                parentItemList = AccountsTreeList.Where(x => x.Id.Equals(data.TypeId)).ToList<CommonMstData>();
            }
            else if (data.ParentId > 3 && data.ParentId < 10000)
            {
                parentItemList = AccountsTreeList.Where(x => x.Id.Equals(data.ParentId)).ToList<CommonMstData>();
            }
            else
            {
                parentItemList.Add(new MstListHelper().GetMasterDataFromDataBaseUsingMstId(data.ParentId.ToString()));
            }
            // Once a parent is found, one level is added. The grandparent is then looked up with a
            // similar set of rules to decide whether to keep climbing.
            if (parentItemList.Count > 0)
            {
                emptySpace = "   " + emptySpace;
                List<CommonMstData> parentsParentItemList = new List<CommonMstData>();
                if (parentItemList[0].Id == 0)
                {
                    parentsParentItemList = AccountsTreeList.Where(x => x.Id.Equals(parentItemList[0].TypeId)).ToList<CommonMstData>();
                }
                else if (parentItemList[0].Id > 3 && parentItemList[0].Id < 10000)
                {
                    parentsParentItemList = AccountsTreeList.Where(x => x.Id.Equals(parentItemList[0].ParentId)).ToList<CommonMstData>();
                }
                else if (parentItemList[0].ParentId == 0)
                {
                    parentsParentItemList = AccountsTreeList.Where(x => x.Id.Equals(parentItemList[0].TypeId)).ToList<CommonMstData>();
                }
                else if (parentItemList[0].ParentId > 3 && parentItemList[0].ParentId < 10000)
                {
                    parentsParentItemList = AccountsTreeList.Where(x => x.Id.Equals(parentItemList[0].ParentId)).ToList<CommonMstData>();
                }
                else
                {
                    parentsParentItemList.Add(new MstListHelper().GetMasterDataFromDataBaseUsingMstId(parentItemList[0].ParentId.ToString()));
                }
                if (parentsParentItemList.Count > 0)
                {
                    // Climbing continues while the grandparent's ParentId is 0 or above 3; each
                    // recursive call starts from the parent and adds its own three spaces.
                    // Otherwise one final level is added. Example: a parent is found and the
                    // grandparent's ParentId is 2, which gives six spaces. An unresolved
                    // grandparent adds nothing more.
                    if (parentsParentItemList[0].ParentId > 3 || parentsParentItemList[0].ParentId == 0)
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
        /// Returns rows for the account's ancestors that are not yet in newLiabilityParentsList,
        /// ordered root first, and records each ancestor in that list as its row is created.
        /// Parents are looked up by the same three-way rule as ApplyEmptySpaces. Climbing stops
        /// when a parent is already recorded or resolves to Id 0.
        /// </summary>
        public List<TrailBalanceTreeViewSampleData> GetParentData(TrailBalanceTreeViewSampleData data, List<CommonMstData> newLiabilityParentsList)
        {
            List<TrailBalanceTreeViewSampleData> parentData = new List<TrailBalanceTreeViewSampleData>();
            List<CommonMstData> parentItemList = new List<CommonMstData>();
            if (data.BaseData.ParentId == 0)
            {
                parentItemList = AccountsTreeList.Where(x => x.Id.Equals(data.BaseData.TypeId)).ToList<CommonMstData>();
            }
            else if (data.BaseData.ParentId < 10000 && data.BaseData.ParentId > 3)
            {
                parentItemList = AccountsTreeList.Where(x => x.Id.Equals(data.BaseData.ParentId)).ToList<CommonMstData>();
            }
            else
            {
                parentItemList.Add(new MstListHelper().GetMasterDataFromDataBaseUsingMstId(data.BaseData.ParentId.ToString()));
            }
            // With no match, parentItem stays an empty CommonMstData, and only a non-zero Id
            // produces a row.
            CommonMstData parentItem = new CommonMstData();
            if (parentItemList.Count > 0)
            {
                parentItem = parentItemList[0];
            }
            List<CommonMstData> parentsParentItemList = new List<CommonMstData>();
            // An already-seen parent is matched by its Id, or by TypeId when its Id is 0; entries
            // with Id 0 are never treated as seen.
            if (parentItem.Id == 0)
            {
                parentsParentItemList = newLiabilityParentsList.Where(x => x.Id.Equals(parentItem.TypeId) && x.Id != 0).ToList<CommonMstData>();
            }
            else
            {
                parentsParentItemList = newLiabilityParentsList.Where(x => x.Id.Equals(parentItem.Id) && x.Id != 0).ToList<CommonMstData>();
            }
            if (parentsParentItemList.Count <= 0)
            {
                if (parentItem.Id != 0)
                {
                    newLiabilityParentsList.Add(parentItem);

                    TrailBalanceTreeViewSampleData treeparentdata = new TrailBalanceTreeViewSampleData();
                    treeparentdata.BaseData = parentItem;
                    treeparentdata.AccountName = treeparentdata.BaseData.Name;
                    // Recursing before adding this row puts higher ancestors first, giving a group
                    // → subgroup → account order.
                    List<TrailBalanceTreeViewSampleData> currentList = GetParentData(treeparentdata, newLiabilityParentsList);
                    foreach (var item in currentList)
                    {
                        parentData.Add(item);
                    }
                    parentData.Add(treeparentdata);
                }
            }
            return parentData;
        }
        /// <summary>
        /// Marks each row with GroupId 1 as bold. IsBold is never cleared here, so a row that
        /// becomes bold stays bold.
        /// </summary>
        public void SetColors(List<TrailBalanceTreeViewSampleData> newList)
        {
            if (newList != null && newList.Count > 0)
            {
                List<TrailBalanceTreeViewSampleData> parentsizedDataList = newList.Where(x => x.BaseData.GroupId.Equals(1)).ToList<TrailBalanceTreeViewSampleData>();
                if (parentsizedDataList != null && parentsizedDataList.Count > 0)
                {
                    foreach (TrailBalanceTreeViewSampleData item in parentsizedDataList)
                    {
                        item.IsBold = true;
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search of the visual tree for the first descendant of type T. Each child is
        /// tested before its subtree is searched, and null is returned when none matches.
        /// </summary>
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);
            int NumVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < NumVisuals; i++)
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
        /// Rebuilds finalList from accountList in a fixed order: the four top groups with their
        /// subtrees, then the remaining top-level rows. It then binds the list, numbers the rows,
        /// recomputes the summary and refills the footer dictionaries. An empty accountList leaves
        /// the previous list bound.
        /// </summary>
        private void LoadingTree()
        {
            if (accountList != null && accountList.Count > 0)
            {
                finalList.Clear();
                ListFiltering(Convert.ToInt32(Enums.MstTypeId.CapitalAccount));
                ListFiltering(Convert.ToInt32(Enums.MstTypeId.CurrentLiabilities));
                ListFiltering(Convert.ToInt32(Enums.MstTypeId.CurrentAssets));
                ListFiltering(Convert.ToInt32(Enums.MstTypeId.LoansAndAdvances));
                ListFiltering();
                // ItemsSource is cleared first so that assigning the list always refreshes the
                // grid.
                _design._gridControl.ItemsSource = null;
                // With SF set, the tree becomes a flat, name-sorted list of non-group rows.
                if (_reportData._reportOptData.GetBooleanResultOfMember("SF"))
                {
                    var newDataList = finalList.Select(x =>
                    {
                        // ClosingStocks rows whose parent is also ClosingStocks are moved to
                        // GroupId 0 so they survive the flat filter.
                        if (x.BaseData.TypeId == Convert.ToInt32(Enums.MstTypeId.ClosingStocks) && x.BaseData.ParentId == Convert.ToInt32(Enums.MstTypeId.ClosingStocks))
                        {
                            x.BaseData.GroupId = 0;
                        }
                        return x;
                    }).ToList();

                    // Only GroupId 0 rows are kept. The OrderBy key both trims each name, which
                    // removes the tree indentation, and sorts by the trimmed name.
                    finalList = newDataList.Where(x => x.BaseData.GroupId.Equals(0)).OrderBy(x => x.AccountName = GetAcccoutName(x.AccountName)).ToList();
                    // Select with ToList runs only for its side effects: it formats Debit, Credit
                    // and the InCC text for non-zero amounts, and the returned list is discarded.
                    finalList.Select(x =>
                    {
                        if (x.Cr != 0)
                        {
                            x.Credit = x.Cr.ToString(preferedAmountFormat) + " Cr";
                        }
                        if (x.Dr != 0)
                        {
                            x.Debit = x.Dr.ToString(preferedAmountFormat) + " Dr";
                        }
                        if (x.CreditInCC != 0)
                        {
                            x.CreditInCCStr = x.CreditInCC.ToString(preferedAmountFormat) + " Cr";
                        }
                        if (x.DebitInCC != 0)
                        {
                            x.DebitInCCStr = x.DebitInCC.ToString(preferedAmountFormat) + " Dr";
                        }
                        return x;
                    }).ToList();

                    _design._gridControl.ItemsSource = finalList;
                }
                else
                {

                    _design._gridControl.ItemsSource = finalList;
                }
                // RNo is numbered 1-based after the list is final, so in SF mode the numbers
                // follow the sorted flat order.
                for (int i = 0; i < finalList.Count; i++)
                {
                    finalList[i].RNo = i + 1;
                }
                // The summary is recomputed from finalList first, because the dictionaries below
                // copy its totals as unformatted decimal strings.
                UpdateSummaryData();
                dicList.Clear();
                dicListInCC.Clear();
                if (!dicList.ContainsKey("Dr"))
                {
                    dicList.Add("Dr", _viewModel._summaryData.Dr.ToString());
                }
                if (!dicList.ContainsKey("Cr"))
                {
                    dicList.Add("Cr", _viewModel._summaryData.Cr.ToString());
                }
                if (!dicListInCC.ContainsKey("DebitInCC"))
                {
                    dicListInCC.Add("DebitInCC", _viewModel._summaryData.DebitInCC.ToString());
                }
                if (!dicListInCC.ContainsKey("CreditInCC"))
                {
                    dicListInCC.Add("CreditInCC", _viewModel._summaryData.CreditInCC.ToString());
                }
            }
        }
        /// <summary>
        /// Alternates backgrounds down a TreeViewItem hierarchy: a root gets AliceBlue, a child of
        /// AliceBlue gets Bisque, and a child of Bisque gets AliceBlue again. The compared strings
        /// are how those two WPF brushes print. A parent of any other color leaves the child
        /// unchanged and passes the same parent down.
        /// </summary>
        private void RecursionOfColorOfTree(TreeViewItem tvi, TreeViewItem ptvi)
        {
            if (ptvi != null)
            {
                if (ptvi.Background.ToString() == "#FFF0F8FF")// it is tree.
                {
                    tvi.Background = new SolidColorBrush(Colors.Bisque);
                    ptvi = tvi;
                }
                else if (ptvi.Background.ToString() == "#FFFFE4C4")// it is ProductGroup.
                {
                    tvi.Background = new SolidColorBrush(Colors.AliceBlue);
                    ptvi = tvi;
                }
            }
            else
            {
                tvi.Background = new SolidColorBrush(Colors.AliceBlue);
                ptvi = tvi;
            }
            if (tvi.HasItems)
            {
                if (tvi.Items.Count > 0)
                {
                    // The foreach casts each entry to TreeViewItem, so the items must be
                    // TreeViewItem containers.
                    foreach (TreeViewItem c in tvi.Items)
                    {
                        RecursionOfColorOfTree(c, ptvi);
                    }
                }
            }
        }
        /// <summary>
        /// Trims the name; null or empty input gives an empty string.
        /// </summary>
        private string GetAcccoutName(string name)
        {
            string m = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                m = name.Trim();
            }
            return m;
        }
        /// <summary>
        /// Appends to finalList each row whose Id equals parentId, followed by its whole subtree in
        /// pre-order.
        /// </summary>
        public void ListFiltering(int parentId)
        {
            List<TrailBalanceTreeViewSampleData> treeOrderedList = new List<TrailBalanceTreeViewSampleData>();
            foreach (var parentItem in accountList.Where(x => x.BaseData.Id.Equals(parentId)).ToList())
            {
                treeOrderedList.Add(parentItem);
                List<TrailBalanceTreeViewSampleData> chlidList = accountList.Where(x => x.BaseData.ParentId.Equals(parentItem.BaseData.Id)).ToList<TrailBalanceTreeViewSampleData>();
                if (chlidList != null && chlidList.Count > 0)
                {
                    AddingChildItemsToParentItem(parentItem, chlidList, treeOrderedList);
                }
            }
            finalList.AddRange(treeOrderedList);

        }
        /// <summary>
        /// Appends the rows still at ParentId 0 with a positive TypeId, each followed by its
        /// subtree. A row with no children gets a new indented child that copies its Dr, Cr and
        /// InCC amounts, so it shows both as a heading and as an entry.
        /// </summary>
        public void ListFiltering()
        {
            List<TrailBalanceTreeViewSampleData> treeOrderedList = new List<TrailBalanceTreeViewSampleData>();
            foreach (var parentItem in accountList.Where(x => x.BaseData.ParentId.Equals(0) && x.BaseData.TypeId > 0).ToList())
            {
                treeOrderedList.Add(parentItem);
                List<TrailBalanceTreeViewSampleData> chlidList = accountList.Where(x => x.BaseData.ParentId.Equals(parentItem.BaseData.Id)).ToList<TrailBalanceTreeViewSampleData>();
                if (chlidList != null && chlidList.Count > 0)
                {
                    AddingChildItemsToParentItem(parentItem, chlidList, treeOrderedList);
                }
                else
                {
                    TrailBalanceTreeViewSampleData child = new TrailBalanceTreeViewSampleData();
                    child.AccountName = "   " + parentItem.AccountName;
                    child.BaseData.ParentId = parentItem.BaseData.Id;
                    child.Dr = parentItem.Dr;
                    child.DebitInCC = parentItem.DebitInCC;
                    child.Cr = parentItem.Cr;
                    child.CreditInCC = parentItem.CreditInCC;
                    treeOrderedList.Add(child);
                }
            }
            finalList.AddRange(treeOrderedList);
        }
        /// <summary>
        /// Adds children depth-first in pre-order. When an item has no rows under it by ParentId,
        /// rows left at ParentId 0 whose TypeId equals the item's Id are used as its children
        /// instead. Example: a group row 20 with no children, plus an account with ParentId 0 and
        /// TypeId 20, places that account right after the group.
        /// </summary>
        private void AddingChildItemsToParentItem(TrailBalanceTreeViewSampleData parentItem, List<TrailBalanceTreeViewSampleData> childList, List<TrailBalanceTreeViewSampleData> treeOrderedList)
        {
            foreach (var item in childList)
            {
                treeOrderedList.Add(item);
                List<TrailBalanceTreeViewSampleData> chlidList = accountList.Where(x => x.BaseData.ParentId.Equals(item.BaseData.Id)).ToList<TrailBalanceTreeViewSampleData>();
                if (chlidList != null && chlidList.Count == 0)
                {
                    chlidList = accountList.Where(x => x.BaseData.ParentId == 0 && x.BaseData.TypeId.Equals(item.BaseData.Id)).ToList<TrailBalanceTreeViewSampleData>();
                }
                if (chlidList != null && chlidList.Count > 0)
                {
                    AddingChildItemsToParentItem(item, chlidList, treeOrderedList);
                }
            }
        }

        /// <summary>
        /// Calls GetAccount_Hierarchy with an empty MstData request and maps each element's MstId,
        /// Name, ParentId and TypeId. An empty result gives an empty list. Each element needs all
        /// four attributes, and the ids must be integer text, or the conversion fails.
        /// </summary>
        public List<CommonMstData> AccountstreeList()
        {
            List<CommonMstData> AccountTreeList = new List<CommonMstData>();
            XElement xEleAccountTree = new XElement("Mst", new XElement("MstData"));
            string rptBSResult = dch.GetResultFromDataBase(Enums.OldSPNames.GetAccount_Hierarchy.ToString(), xEleAccountTree, Enums.OldTransTypes.Account_Hierarchy.ToString());
            if (!string.IsNullOrEmpty(rptBSResult))
            {
                XElement xEle = XElement.Parse(rptBSResult);
                foreach (var xEleAccountTreeData in xEle.Elements())
                {
                    CommonMstData accountTreeData = new CommonMstData();
                    accountTreeData.Id = (long)Convert.ToInt32(xEleAccountTreeData.Attribute("MstId").Value);
                    accountTreeData.Name = xEleAccountTreeData.Attribute("Name").Value;
                    accountTreeData.ParentId = (long)Convert.ToInt32(xEleAccountTreeData.Attribute("ParentId").Value);
                    accountTreeData.TypeId = Convert.ToInt32(xEleAccountTreeData.Attribute("TypeId").Value);
                    AccountTreeList.Add(accountTreeData);
                }
            }
            return AccountTreeList;
        }

        #endregion ============================================= Methods =============================================================
        //******************** Update Summary data.********************//
        public void UpdateSummaryData()
        {
            // In SF mode finalList already holds only GroupId 0 rows, so every row is summed. In
            // tree mode the group rows are skipped, because their amounts already include their
            // children and would be counted twice. An empty finalList gives zero totals.
            decimal dr = 0;
            decimal cr = 0;
            decimal drInCC = 0;
            decimal crInCC = 0;
            decimal openBal = 0;
            decimal closeBal = 0;
            if (finalList.Count > 0)
            {
                if (_reportData._reportOptData.GetBooleanResultOfMember("SF"))
                {
                    openBal = finalList.Sum(x => x.OpeningBal);
                    dr = finalList.Sum(x => x.Dr);
                    cr = finalList.Sum(x => x.Cr);
                    drInCC = finalList.Sum(x => x.DebitInCC);
                    crInCC = finalList.Sum(x => x.CreditInCC);
                    closeBal = finalList.Sum(x => x.CloseingBal);
                }
                else
                {
                    List<TrailBalanceTreeViewSampleData> finalPopulationList = finalList.Where(x => x.BaseData.GroupId.Equals(0)).ToList<TrailBalanceTreeViewSampleData>();
                    openBal = finalPopulationList.Sum(x => x.OpeningBal);
                    dr = finalPopulationList.Sum(x => x.Dr);
                    cr = finalPopulationList.Sum(x => x.Cr);
                    drInCC = finalPopulationList.Sum(x => x.DebitInCC);
                    crInCC = finalPopulationList.Sum(x => x.CreditInCC);
                    closeBal = finalPopulationList.Sum(x => x.CloseingBal);
                }
            }
            // Zero or negative balances read as credit, so a zero opening shows as a formatted 0
            // followed by " Cr".
            if (openBal > 0)
            {
                _viewModel._summaryData.OpeningBalStr = openBal.ToString(preferedAmountFormat) + " Dr";
            }
            else
            {
                _viewModel._summaryData.OpeningBalStr = Math.Abs(openBal).ToString(preferedAmountFormat) + " Cr";
            }

            // Numeric totals kept for LoadingTree, which copies them into the footer dictionaries.
            _viewModel._summaryData.Dr = dr;
            _viewModel._summaryData.Cr = cr;
            _viewModel._summaryData.DebitInCC = drInCC;
            _viewModel._summaryData.CreditInCC = crInCC;
            if (closeBal > 0)
            {
                _viewModel._summaryData.CloseingBalStr = closeBal.ToString(preferedAmountFormat) + " Dr";
            }
            else
            {
                _viewModel._summaryData.CloseingBalStr = Math.Abs(closeBal).ToString(preferedAmountFormat) + " Cr";
            }
        }
        #endregion ================================ Methods ==============================================
    }
}
