/*
 * Builds a trial balance tree for the report grid. When the View header button is pressed, each
 * row of the grid's body table becomes an account row with debit and credit netted to one side,
 * preceded by any account-group ancestors not yet emitted, and indented by depth. Group rows then
 * get opening, debit, credit and closing totals summed bottom-up from their children. The rows are
 * reordered depth-first under Assets, Liabilities, Incomes and Expenses, followed by the remaining
 * top-level rows, and bound to the grid. With the SF report option set, the grid instead gets a
 * flat, name-sorted list of the rows whose GroupId is 0. The master account tree is read once at
 * construction and serves every parent lookup, while accountList and finalList carry state from
 * one View press to the next.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using CalveRel.Constants;
using TellaDex.Helpers;


namespace GarbeVik
{
    public class TrialBalanceReportUC : DynamicUserReports
    {
        /// <summary>
        /// Kept so the SF boolean option can be read each time the tree is rebuilt and totals are
        /// computed.
        /// </summary>
        LandevelUserReportData _reportData;
        ReportContextMenu _contextMenu;
        /// <summary>
        /// Flat master account tree (Id, Name, ParentId, TypeId), loaded once per instance. Parent
        /// lookups for ParentId values from 4 to 9999 and for ParentId 0 (by TypeId) search this
        /// list; other values go to the database. Parent rows reuse these CommonMstData instances,
        /// so GroupId and ParentId written by GetReportDataList persist here across View presses.
        /// </summary>
        public List<CommonMstData> AccountsTreeList;
        /// <summary>
        /// Numeric format string built from the session's amount decimal places; it is used for
        /// every Dr/Cr display string except the leaf opening balance.
        /// </summary>
        string preferedAmountFormat;
        /// <summary>
        /// Rows from the last GetReportDataList run: account rows plus synthesized ancestor rows,
        /// in emission order.
        /// </summary>
        List<TrailBalanceTreeViewSampleData> accountList;
        /// <summary>
        /// Display-ordered rows bound to the grid; it is cleared and refilled by LoadingTree.
        /// </summary>
        List<TrailBalanceTreeViewSampleData> finalList;
        Dictionary<string, string> dicList;
        Dictionary<string, string> dicListInCC;

        public TrialBalanceReportUC(int menuItemId, LandevelUserReportData reportData, LandevelMenuItemData fmData)
            : base(menuItemId, reportData, fmData)
        {
            _reportData = reportData;
            _contextMenu = new ReportContextMenu();
            _design.EnableQtyToPrintToEditMode();
            // Runs the master-data query during construction, so the tree reflects the database as
            // it stood when the control was created.
            AccountsTreeList = AccountstreeList();
            finalList = new List<TrailBalanceTreeViewSampleData>();
            accountList = new List<TrailBalanceTreeViewSampleData>();
            dicList = new Dictionary<string, string>();
            dicListInCC = new Dictionary<string, string>();
            preferedAmountFormat = new VoucherDataHelper().GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._amountDecimalPlaces);
        }

        /// <summary>
        /// Returns an empty list when the query result is null or empty. Each returned element must
        /// carry MstId, Name, ParentId and TypeId attributes, because a missing attribute fails on
        /// .Value and a non-numeric value fails in Convert.ToInt32.
        /// </summary>
        public List<CommonMstData> AccountstreeList()
        {
            List<CommonMstData> finalResult = new List<CommonMstData>();
            // Request body for the master-data stored procedure: an Mst element wrapping one empty
            // MstData element.
            XElement Mat = new XElement("Mst", new XElement("MstData"));
            string result = new DataConnHelper().GetResultFromDataBase(OldSPNames.Master_Data.ToString(), Mat, OldTransTypes.GetMstData.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                var resultList = XElement.Parse(result).Elements();
                foreach (var item in resultList)
                {
                    CommonMstData data = new CommonMstData();
                    data.Id = Convert.ToInt32(item.Attribute("MstId").Value);
                    data.Name = item.Attribute("Name").Value;
                    data.ParentId = Convert.ToInt32(item.Attribute("ParentId").Value);
                    data.TypeId = Convert.ToInt32(item.Attribute("TypeId").Value);
                    finalResult.Add(data);
                }
            }
            return finalResult;
        }

        /// <summary>
        /// A null column does nothing; any other column is passed straight to the base handler.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                string colName = columnData.ColumnName;
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                // Only the View button triggers a rebuild. The base handler runs before the body
                // data source is read, so the tree is built from whatever the base handling left
                // in the grid.
                if (columnData.ColumnName == "View")
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                    var datatable = _design.GetBodyDataSource();

                    SetGroupsData(datatable);
                }
                else { base.HeaderButtonProcess(sender, e, columnData, rowData); }
            }
        }

        /// <summary>
        /// An empty or unreadable table leaves finalList and the grid holding the previous results.
        /// Totals must be computed before LoadingTree, because LoadingTree only orders and binds
        /// rows that already carry their totals.
        /// </summary>
        private void SetGroupsData(DataTable resutlDt)
        {
            accountList = GetReportDataList(resutlDt);
            if (accountList is not null && accountList.Count() > 0)
            {
                GroupsTotalCalculation();
                LoadingTree();
                _design._gridControl.UpdateTotalSummary();
            }
        }

        /// <summary>
        /// Rebuilds finalList from accountList. Under the SF option it also trims names and adds
        /// Dr/Cr display strings to the flattened rows. It then binds the result to the grid.
        /// </summary>
        private void LoadingTree()
        {
            if (accountList is not null && accountList.Count > 0)
            {
                finalList.Clear();
                // The four top-level groups are appended in this fixed order, each followed
                // depth-first by its descendants. The parameterless overload then appends the
                // remaining top-level rows.
                ListFiltering((int)MstTypeId.Assets);
                ListFiltering((int)MstTypeId.Liabilities);
                ListFiltering((int)MstTypeId.Incomes);
                ListFiltering((int)MstTypeId.Expenses);
                ListFiltering();
                // The source is cleared first so the grid sees a new source even though, outside
                // SF, finalList is the same instance it already held.
                _design._gridControl.ItemsSource = null;
                if (_reportData._reportOptData.GetBooleanResultOfMember("SF"))
                {
                    // This is the same list instance, not a copy, so the changes below act
                    // directly on finalList's rows.
                    var finallistForProfitAsPerLeg = finalList;
                    // The Select is materialised only for its side effect. CurrentProfits rows
                    // whose TypeId and ParentId both equal CurrentProfits get GroupId 0, so they
                    // survive the GroupId filter that follows.
                    finallistForProfitAsPerLeg.Select(x =>
                    {
                        if (x.BaseData.TypeId == Convert.ToInt32((int)MstTypeId.CurrentProfits) && x.BaseData.ParentId == Convert.ToInt32((int)MstTypeId.CurrentProfits))
                        {
                            x.BaseData.GroupId = 0;
                        }
                        return x;
                    }).ToList();
                    // GetReportDataList sets GroupId 1 on synthesized ancestors and on rows that
                    // had ParentId 0, and other rows keep the GroupId from the master lookup. Only
                    // GroupId 0 rows remain. The OrderBy key assigns the trimmed name back to
                    // AccountName, so the flat list loses its indentation while it is sorted.
                    finalList = finallistForProfitAsPerLeg.Where(x => x.BaseData.GroupId.Equals(0)).OrderBy(x => x.AccountName = GetAcccoutName(x.AccountName)).ToList();
                    // Display strings are written only for non-zero amounts, so a zero amount
                    // keeps whatever string the row already had.
                    var finalstringList = finalList.Select(x =>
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
                // Computes its totals into locals only. The grid's own summary is refreshed
                // separately in SetGroupsData.
                UpdateSummaryData();
                var records = new List<TrailBalanceTreeViewSampleData>();
                for (var i = 0; i < _design._gridControl.VisibleRowCount; i++)
                {
                    records.Add(_design._gridControl.GetRow(i) as TrailBalanceTreeViewSampleData);
                }
            }
        }

        /// <summary>
        /// Under SF every row in finalList is summed. Otherwise only the first Liabilities, Assets,
        /// Incomes and Expenses group rows are added, plus the first row with ParentId 0, because
        /// group rows already hold their descendants' totals.
        /// </summary>
        public void UpdateSummaryData()
        {
            decimal drTotal = 0.0M;
            decimal crTotal = 0.0M;
            decimal drTotalInCC = 0.0M;
            decimal crTotalInCC = 0.0M;
            decimal obTotal = 0.0M;
            decimal cbTotal = 0.0M;

            // An empty finalList leaves every total at zero.
            if (finalList.Count > 0)
            {
                if (_reportData._reportOptData.GetBooleanResultOfMember("SF"))
                {
                    obTotal = finalList.Sum(x => x.OpeningBal);
                    drTotal = finalList.Sum(x => x.Dr);
                    crTotal = finalList.Sum(x => x.Cr);
                    drTotalInCC = finalList.Sum(x => x.DebitInCC);
                    crTotalInCC = finalList.Sum(x => x.CreditInCC);
                    cbTotal = finalList.Sum(x => x.CloseingBal);
                }
                else
                {
                    List<TrailBalanceTreeViewSampleData> itemList = finalList.Where(x => x.BaseData.Id.Equals(Convert.ToInt32((int)MstTypeId.Liabilities))).ToList();
                    if (itemList is not null && itemList.Count > 0)
                    {
                        obTotal += itemList[0].OpeningBal;
                        drTotal += itemList[0].Dr;
                        crTotal += itemList[0].Cr;
                        drTotalInCC += itemList[0].DebitInCC;
                        crTotalInCC += itemList[0].CreditInCC;
                        cbTotal += itemList[0].CloseingBal;
                    }
                    itemList = finalList.Where(x => x.BaseData.Id.Equals(Convert.ToInt32((int)MstTypeId.Assets))).ToList();
                    if (itemList is not null && itemList.Count > 0)
                    {
                        obTotal += itemList[0].OpeningBal;
                        drTotal += itemList[0].Dr;
                        crTotal += itemList[0].Cr;
                        drTotalInCC += itemList[0].DebitInCC;
                        crTotalInCC += itemList[0].CreditInCC;
                        cbTotal += itemList[0].CloseingBal;
                    }
                    itemList = finalList.Where(x => x.BaseData.Id.Equals(Convert.ToInt32((int)MstTypeId.Incomes))).ToList();
                    if (itemList is not null && itemList.Count > 0)
                    {
                        obTotal += itemList[0].OpeningBal;
                        drTotal += itemList[0].Dr;
                        crTotal += itemList[0].Cr;
                        drTotalInCC += itemList[0].DebitInCC;
                        crTotalInCC += itemList[0].CreditInCC;
                        cbTotal += itemList[0].CloseingBal;
                    }
                    itemList = finalList.Where(x => x.BaseData.Id.Equals(Convert.ToInt32((int)MstTypeId.Expenses))).ToList();
                    if (itemList is not null && itemList.Count > 0)
                    {
                        obTotal += itemList[0].OpeningBal;
                        drTotal += itemList[0].Dr;
                        crTotal += itemList[0].Cr;
                        drTotalInCC += itemList[0].DebitInCC;
                        crTotalInCC += itemList[0].CreditInCC;
                        cbTotal += itemList[0].CloseingBal;
                    }
                    // Given how GetReportDataList rewrites ParentId, a row keeps ParentId 0 only
                    // if it is an account row of type Offbalancesheet or its TypeId is 0.
                    itemList = finalList.Where(x => x.BaseData.ParentId.Equals(0)).ToList();
                    if (itemList is not null && itemList.Count > 0)
                    {
                        obTotal += itemList[0].OpeningBal;
                        drTotal += itemList[0].Dr;
                        crTotal += itemList[0].Cr;
                        drTotalInCC += itemList[0].DebitInCC;
                        crTotalInCC += itemList[0].CreditInCC;
                        cbTotal += itemList[0].CloseingBal;
                    }
                }
            }
        }

        /// <summary>
        /// Appends the subtree rooted at rows whose Id equals parentId. Nothing is appended when no
        /// row has that Id, for example when GetReportDataList emitted no account under that group.
        /// </summary>
        public void ListFiltering(int parentId)
        {
            List<TrailBalanceTreeViewSampleData> treeOrderedList = new List<TrailBalanceTreeViewSampleData>();
            foreach (TrailBalanceTreeViewSampleData parentItem in accountList.Where(x => x.BaseData.Id.Equals(parentId)).ToList())
            {
                treeOrderedList.Add(parentItem);
                // Direct children are found by ParentId. GetReportDataList has already turned
                // ParentId 0 into the TypeId for these rows, so accounts sitting directly under a
                // type appear here.
                List<TrailBalanceTreeViewSampleData> childList = accountList.Where(x => x.BaseData.ParentId.Equals(parentItem.BaseData.Id)).ToList();
                if (childList is not null && childList.Count > 0)
                {
                    AddingChildItemsToParentItem(parentItem, childList, treeOrderedList);

                }
            }
            finalList.AddRange(treeOrderedList);
        }

        /// <summary>
        /// Appends the top-level rows that the four fixed groups do not cover. Given
        /// GetReportDataList's rewrites, the only rows that can match here are account rows of type
        /// Offbalancesheet, because the TypeId &gt; 0 test drops rows whose TypeId is also 0.
        /// </summary>
        public void ListFiltering()
        {
            List<TrailBalanceTreeViewSampleData> treeOrderedList = new List<TrailBalanceTreeViewSampleData>();
            foreach (TrailBalanceTreeViewSampleData parentItem in accountList.Where(x => x.BaseData.ParentId.Equals(0) && x.BaseData.TypeId > 0).ToList())
            {
                treeOrderedList.Add(parentItem);
                List<TrailBalanceTreeViewSampleData> childList = accountList.Where(x => x.BaseData.ParentId.Equals(parentItem.BaseData.Id)).ToList();
                if (childList is not null && childList.Count > 0)
                {
                    AddingChildItemsToParentItem(parentItem, childList, treeOrderedList);

                }
                else
                {
                    // A top-level row with no children gets a copy placed beneath it, indented by
                    // three more spaces and carrying the same amounts. The nested initializer sets
                    // ParentId on the BaseData object the new row already holds; it does not
                    // create a new one.
                    TrailBalanceTreeViewSampleData parentitm = new()
                    {
                        AccountName = "   " + parentItem.AccountName,
                        BaseData = { ParentId = parentItem.BaseData.Id },
                        Dr = parentItem.Dr,
                        DebitInCC = parentItem.DebitInCC,
                        Cr = parentItem.Cr,
                        CreditInCC = parentItem.CreditInCC
                    };
                    treeOrderedList.Add(parentitm);
                }
            }
            finalList.AddRange(treeOrderedList);
        }

        /// <summary>
        /// Appends the children depth-first in pre-order. For Assets (A) over group G over account
        /// X, the list becomes A, G, X. The parentItem argument is not read.
        /// </summary>
        private void AddingChildItemsToParentItem(TrailBalanceTreeViewSampleData parentItem, List<TrailBalanceTreeViewSampleData> childList, List<TrailBalanceTreeViewSampleData> treeOrderedList)
        {
            foreach (var item in childList)
            {
                treeOrderedList.Add(item);
                List<TrailBalanceTreeViewSampleData> childItemsList = accountList.Where(x => x.BaseData.ParentId.Equals(item.BaseData.Id)).ToList();
                // If a child has no rows pointing at it by ParentId, rows with ParentId 0 whose
                // TypeId equals the child's Id are treated as its children instead.
                if (childItemsList is not null && childItemsList.Count == 0)
                {
                    childItemsList = accountList.Where(x => x.BaseData.ParentId == 0 && x.BaseData.TypeId.Equals(item.BaseData.Id)).ToList();
                }
                if (childItemsList is not null && childItemsList.Count > 0)
                {
                    AddingChildItemsToParentItem(item, childItemsList, treeOrderedList);

                }
            }
        }


        /// <summary>
        /// Trims the name, and returns an empty string for a null or empty name, so sorting never
        /// sees null.
        /// </summary>
        private string GetAcccoutName(string name)
        {
            string accountName = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                accountName = name.Trim();
            }
            return accountName;
        }


        /// <summary>
        /// Bottom-up totals for the four top-level groups. A group with no direct children keeps
        /// its own values.
        /// </summary>
        public void GroupsTotalCalculation()
        {
            List<TrailBalanceTreeViewSampleData> supperParentsList = accountList.Where(x => x.BaseData.Id.Equals(Convert.ToInt32((int)MstTypeId.Liabilities)) || x.BaseData.Id.Equals(Convert.ToInt32((int)MstTypeId.Assets)) || x.BaseData.Id.Equals(Convert.ToInt32((int)MstTypeId.Incomes)) || x.BaseData.Id.Equals(Convert.ToInt32((int)MstTypeId.Expenses))).ToList();
            if (supperParentsList is not null && supperParentsList.Count > 0)
            {
                foreach (TrailBalanceTreeViewSampleData parent in supperParentsList)
                {
                    List<TrailBalanceTreeViewSampleData> childList = accountList.Where(x => x.BaseData.ParentId.Equals(parent.BaseData.Id)).ToList();
                    if (childList is not null && childList.Count > 0)
                    {
                        // Nested groups are totalled first, so the sums below already include
                        // every deeper level.
                        GroupChildTotalCalculation(childList);
                        // Opening balances are signed, with debit positive. A zero total is shown
                        // as a zero followed by Cr.
                        parent.OpeningBal = childList.Sum(x => x.OpeningBal);
                        if (parent.OpeningBal > 0.0M)
                            parent.OpeningBalStr = parent.OpeningBal.ToString(preferedAmountFormat) + " Dr";
                        else
                            parent.OpeningBalStr = Math.Abs(parent.OpeningBal).ToString(preferedAmountFormat) + " Cr";

                        // The children were netted individually but the group is not. A child with
                        // Dr 100 and another with Cr 40 give the parent Dr 100 and Cr 40 at once.
                        decimal crAmt = childList.Sum(x => x.Cr);
                        decimal drAmt = childList.Sum(x => x.Dr);

                        if (crAmt != 0) parent.Credit = crAmt.ToString(preferedAmountFormat) + " Cr";
                        if (drAmt != 0) parent.Debit = drAmt.ToString(preferedAmountFormat) + " Dr";

                        parent.Cr = crAmt;
                        parent.Dr = drAmt;

                        parent.CreditInCC = childList.Sum(x => x.CreditInCC);
                        parent.DebitInCC = childList.Sum(x => x.DebitInCC);

                        if (parent.CreditInCC != 0) parent.CreditInCCStr = parent.CreditInCC.ToString(preferedAmountFormat) + " Cr";
                        if (parent.DebitInCC != 0) parent.DebitInCCStr = parent.DebitInCC.ToString(preferedAmountFormat) + " Dr";
                        // Closing = opening + Dr − Cr. With opening 100, Dr 50 and Cr 200 the
                        // result is −50, shown as 50 in the preferred format followed by Cr.
                        parent.CloseingBal = (parent.OpeningBal + parent.Dr) - parent.Cr;
                        if (parent.CloseingBal > 0.0M)
                            parent.CloseingBalStr = parent.CloseingBal.ToString(preferedAmountFormat) + " Dr";
                        else
                            parent.CloseingBalStr = Math.Abs(parent.CloseingBal).ToString(preferedAmountFormat) + " Cr";
                    }
                }
            }
        }

        /// <summary>
        /// Gives every child that has descendants the summed opening, Dr, Cr, in-CC amounts and
        /// closing balance of its direct children, recursing first so deeper groups are already
        /// complete. Leaf children keep the values set by GetReportDataList.
        /// </summary>
        private void GroupChildTotalCalculation(List<TrailBalanceTreeViewSampleData> childList)
        {
            foreach (TrailBalanceTreeViewSampleData child in childList)
            {
                List<TrailBalanceTreeViewSampleData> nestedchildList = accountList.Where(x => x.BaseData.ParentId.Equals(child.BaseData.Id)).ToList();
                if (nestedchildList is not null && nestedchildList.Count > 0)
                {
                    GroupChildTotalCalculation(nestedchildList);
                    decimal crAmt = nestedchildList.Sum(x => x.Cr);
                    decimal drAmt = nestedchildList.Sum(x => x.Dr);
                    child.OpeningBal = nestedchildList.Sum(x => x.OpeningBal);
                    if (child.OpeningBal > 0.0M)
                        child.OpeningBalStr = child.OpeningBal.ToString(preferedAmountFormat) + " Dr";
                    else
                        child.OpeningBalStr = Math.Abs(child.OpeningBal).ToString(preferedAmountFormat) + " Cr";

                    if (crAmt != 0) child.Credit = crAmt.ToString(preferedAmountFormat) + " Cr";
                    if (drAmt != 0) child.Debit = drAmt.ToString(preferedAmountFormat) + " Dr";
                    child.Cr = crAmt;
                    child.Dr = drAmt;

                    child.CreditInCC = nestedchildList.Sum(x => x.CreditInCC);
                    child.DebitInCC = nestedchildList.Sum(x => x.DebitInCC);

                    if (child.CreditInCC != 0) child.CreditInCCStr = child.CreditInCC.ToString(preferedAmountFormat) + " Cr";
                    if (child.DebitInCC != 0) child.DebitInCCStr = child.DebitInCC.ToString(preferedAmountFormat) + " Dr";
                    child.CloseingBal = (child.OpeningBal + child.Dr) - child.Cr;
                    if (child.CloseingBal > 0.0M)
                        child.CloseingBalStr = child.CloseingBal.ToString(preferedAmountFormat) + " Dr";
                    else
                        child.CloseingBalStr = Math.Abs(child.CloseingBal).ToString(preferedAmountFormat) + " Cr";
                }
            }
        }

        /// <summary>
        /// Flattens the report list back into a table with the source's columns, filling only
        /// Account, Debit and Credit, and including the synthesized ancestor rows. An empty list
        /// gives a table with no columns. The source must have Account, Debit and Credit columns,
        /// because assigning a missing column throws.
        /// </summary>
        private DataTable GetFinalResult(DataTable resutlDt)
        {
            DataTable newDt = new DataTable();
            var newListData = GetReportDataList(resutlDt);
            if (newListData.Count > 0)
            {
                for (int i = 0; i < resutlDt.Columns.Count; i++)
                {
                    System.Data.DataColumn newColumn = new System.Data.DataColumn();
                    newColumn.ColumnName = resutlDt.Columns[i].ColumnName;
                    newColumn.DataType = resutlDt.Columns[i].DataType;
                    // Column names are checked before adding, because DataTable rejects a
                    // duplicate name.
                    if (!newDt.Columns.Contains(resutlDt.Columns[i].ColumnName))
                    {
                        newDt.Columns.Add(newColumn);
                    }
                }
                for (int lp = 0; lp < newListData.Count; lp++)
                {
                    System.Data.DataRow newDr = newDt.NewRow();
                    newDr["Account"] = newListData[lp].AccountName;
                    newDr["Debit"] = newListData[lp].Dr;
                    newDr["Credit"] = newListData[lp].Cr;
                    newDt.Rows.Add(newDr);
                }
            }
            return newDt;
        }
        /// <summary>
        /// Turns each body row into a report row preceded by its not-yet-emitted ancestor groups.
        /// The table must have Account, AccountId, Debit and Credit columns; OB, OBInCC, DebitInCC
        /// and CreditInCC are optional. A null or empty table yields an empty list.
        /// </summary>
        public List<TrailBalanceTreeViewSampleData> GetReportDataList(DataTable resutlDt)
        {
            List<TrailBalanceTreeViewSampleData> newDt = new List<TrailBalanceTreeViewSampleData>();
            // Ancestors already emitted during this call are recorded here, so each group row
            // appears only once, before the first account that needs it.
            List<CommonMstData> newLiabilityParentsList = new List<CommonMstData>();
            if (resutlDt is not null && resutlDt.Rows.Count > 0)
            {
                for (int i = 0; i < resutlDt.Rows.Count; i++)
                {
                    TrailBalanceTreeViewSampleData baseData = new TrailBalanceTreeViewSampleData();
                    // A DBNull cell is not null, so it passes the Account and AccountId checks. The
                    // amount checks below also skip DBNull before converting.
                    if (resutlDt.Rows[i]["Account"] is not null)
                    {
                        // DBNull.ToString() returns an empty string, so a DBNull Account becomes
                        // an empty name.
                        baseData.AccountName = resutlDt.Rows[i]["Account"].ToString();
                    }
                    if (resutlDt.Rows[i]["AccountId"] is not null)
                    {
                        // One master-data lookup is made per row, keyed by the AccountId text.
                        baseData.BaseData = new MstListHelper().GetMasterDataFromDataBaseUsingMstId(resutlDt.Rows[i]["AccountId"].ToString());
                    }

                    if (resutlDt.Columns.Contains("OB") && resutlDt.Rows[i]["OB"] is not (null or DBNull))
                    {
                        baseData.OpeningBal = Convert.ToDecimal(resutlDt.Rows[i]["OB"]);
                    }

                    if (resutlDt.Columns.Contains("OBInCC") && resutlDt.Rows[i]["OBInCC"] is not (null or DBNull))
                    {
                        baseData.OpeningBalInCC = Convert.ToDecimal(resutlDt.Rows[i]["OBInCC"]);
                    }

                    // Leaf opening strings use plain ToString, not the preferred format. A zero
                    // opening balance leaves OpeningBalStr unset.
                    if (baseData.OpeningBal > 0.0M)
                    {
                        baseData.OpeningBalStr = baseData.OpeningBal.ToString() + " Dr";
                    }
                    else if (baseData.OpeningBal < 0.0M)
                    {

                        baseData.OpeningBalStr = Math.Abs(baseData.OpeningBal).ToString() + " Cr";
                    }

                    // Debit and Credit must exist as columns, because only their values are
                    // checked for DBNull.
                    if (resutlDt.Rows[i]["Debit"] is not (null or DBNull))
                    {
                        baseData.Dr = Convert.ToDecimal(resutlDt.Rows[i]["Debit"]);
                    }

                    if (resutlDt.Columns.Contains("DebitInCC") && resutlDt.Rows[i]["DebitInCC"] is not (null or DBNull))
                    {
                        baseData.DebitInCC = Convert.ToDecimal(resutlDt.Rows[i]["DebitInCC"]);
                    }

                    if (resutlDt.Rows[i]["Credit"] is not (null or DBNull))
                    {
                        baseData.Cr = Convert.ToDecimal(resutlDt.Rows[i]["Credit"]);
                    }

                    if (resutlDt.Columns.Contains("CreditInCC") && resutlDt.Rows[i]["CreditInCC"] is not (null or DBNull))
                    {
                        baseData.CreditInCC = Convert.ToDecimal(resutlDt.Rows[i]["CreditInCC"]);
                    }

                    // Debit and credit are netted to one side. Dr 500 and Cr 200 become Dr 300 and
                    // Cr 0, and equal amounts become zero on both sides.
                    if (baseData.Dr > baseData.Cr)
                    {
                        baseData.Dr = baseData.Dr - baseData.Cr;
                        baseData.Cr = 0.0M;
                    }
                    else if (baseData.Dr < baseData.Cr)
                    {
                        baseData.Cr = baseData.Cr - baseData.Dr;
                        baseData.Dr = 0.0M;
                    }
                    else
                    {
                        baseData.Dr = 0.0M;
                        baseData.Cr = 0.0M;
                    }

                    if (baseData.DebitInCC > baseData.CreditInCC)
                    {
                        baseData.DebitInCC = baseData.DebitInCC - baseData.CreditInCC;
                        baseData.CreditInCC = 0.0M;
                    }
                    else if (baseData.DebitInCC < baseData.CreditInCC)
                    {
                        baseData.CreditInCC = baseData.CreditInCC - baseData.DebitInCC;
                        baseData.DebitInCC = 0.0M;
                    }
                    else
                    {
                        baseData.DebitInCC = 0.0M;
                        baseData.CreditInCC = 0.0M;
                    }
                    // Uses the netted amounts. Only the display string is set here; CloseingBal
                    // itself is left as it was for account rows. With OB 100, Dr 300 and Cr 0 the
                    // string is 400 followed by Dr.
                    decimal cbBalance = (baseData.OpeningBal + baseData.Dr) - baseData.Cr;
                    if (cbBalance > 0.0M)
                    {
                        baseData.CloseingBalStr = cbBalance.ToString(preferedAmountFormat) + " Dr";
                    }
                    else
                    {
                        baseData.CloseingBalStr = Math.Abs(cbBalance).ToString(preferedAmountFormat) + " Cr";
                    }

                    // Ancestors come back root-first, so they are added before the account row and
                    // the flat list reads top-down.
                    List<TrailBalanceTreeViewSampleData> parentsList = GetParentData(baseData, newLiabilityParentsList);
                    foreach (TrailBalanceTreeViewSampleData parent in parentsList)
                    {
                        // GroupId and ParentId are set before ApplyEmptySpaces runs, so the
                        // indentation depth is computed from the rewritten ParentId.
                        parent.TreeId = parent.BaseData.Id;
                        parent.BaseData.GroupId = 1;
                        if (parent.BaseData.ParentId == 0)
                        {
                            parent.BaseData.ParentId = parent.BaseData.TypeId;
                        }
                        // The four top-level groups keep their names unindented.
                        if (parent.BaseData.Id != Convert.ToInt32((int)MstTypeId.Liabilities) && parent.BaseData.Id != Convert.ToInt32((int)MstTypeId.Assets) && parent.BaseData.Id != Convert.ToInt32((int)MstTypeId.Incomes) && parent.BaseData.Id != Convert.ToInt32((int)MstTypeId.Expenses))
                        {
                            string emptySpace = ApplyEmptySpaces(parent.BaseData, string.Empty);
                            parent.AccountName = emptySpace + parent.AccountName;
                        }
                        newDt.Add(parent);
                    }
                    // Top-level account rows are re-parented to their type so ListFiltering finds
                    // them under that group. Offbalancesheet rows keep ParentId 0 and are picked
                    // up by the parameterless ListFiltering instead.
                    if (baseData.BaseData.ParentId == 0)
                    {
                        if (baseData.BaseData.TypeId != (int)MstTypeId.Offbalancesheet)
                        {
                            baseData.BaseData.ParentId = baseData.BaseData.TypeId;
                        }
                        baseData.BaseData.GroupId = 1;
                    }
                    string emptyspaceStr = ApplyEmptySpaces(baseData.BaseData, string.Empty);
                    baseData.AccountName = emptyspaceStr + baseData.AccountName;
                    newDt.Add(baseData);
                }
            }
            return newDt;
        }
        /// <summary>
        /// Returns the chain of ancestors of data not yet in newLiabilityParentsList, root first.
        /// With an empty seen list, account X under G under Assets returns [Assets, G]; a later
        /// account under G returns an empty list.
        /// </summary>
        public List<TrailBalanceTreeViewSampleData> GetParentData(TrailBalanceTreeViewSampleData data, List<CommonMstData> newLiabilityParentsList)
        {
            List<TrailBalanceTreeViewSampleData> newDt = new List<TrailBalanceTreeViewSampleData>();
            List<CommonMstData> parentItemList = new List<CommonMstData>();
            // The parent is resolved from ParentId. ParentId 0 matches the type by TypeId, values
            // 4 to 9999 are found in AccountsTreeList, and any other value (1 to 3, negative, or
            // 10000 and up) is looked up in the database.
            if (data.BaseData.ParentId == 0)
            {
                parentItemList = AccountsTreeList.Where(x => x.Id.Equals(data.BaseData.TypeId)).ToList();
            }
            else if (data.BaseData.ParentId < 10000 && data.BaseData.ParentId > 3)
            {
                parentItemList = AccountsTreeList.Where(x => x.Id.Equals(data.BaseData.ParentId)).ToList();
            }
            else
            {
                parentItemList.Add(new MstListHelper().GetMasterDataFromDataBaseUsingMstId(data.BaseData.ParentId.ToString()));
            }
            // When no parent is found, this fresh record stands in for it, and the Id != 0 test
            // below then stops the walk.
            CommonMstData parentItem = new CommonMstData();
            if (parentItemList.Count > 0)
            {
                parentItem = parentItemList[0];
            }
            List<CommonMstData> parentList = new List<CommonMstData>();
            if (parentItem.Id == 0)
            {
                parentList = newLiabilityParentsList.Where(x => x.Id.Equals(parentItem.TypeId) && x.Id != 0).ToList();
            }
            else
            {
                parentList = newLiabilityParentsList.Where(x => x.Id.Equals(parentItem.Id) && x.Id != 0).ToList();
            }
            // The parent is recorded as seen before recursing, so the walk stops both at an
            // already emitted ancestor and on a ParentId chain that loops back.
            if (parentList.Count <= 0 && parentItem.Id != 0)
            {
                newLiabilityParentsList.Add(parentItem);
                TrailBalanceTreeViewSampleData newRow = new TrailBalanceTreeViewSampleData();
                newRow.BaseData = parentItem;
                newRow.AccountName = newRow.BaseData.Name;

                List<TrailBalanceTreeViewSampleData> nextParentList = GetParentData(newRow, newLiabilityParentsList);
                foreach (TrailBalanceTreeViewSampleData n in nextParentList)
                {
                    newDt.Add(n);
                }
                // Added after its own ancestors, which keeps the result ordered root first.
                newDt.Add(newRow);
            }
            return newDt;
        }

        /// <summary>
        /// Table-based counterpart of GetReportDataList. It works in place on dt, adding a BaseData
        /// column, netting Debit against Credit, and indenting Account. Any exception is shown in a
        /// message box and stops processing, leaving the rows handled so far changed.
        /// </summary>
        private void GettingReportDataList(DataTable dt)
        {
            try
            {
                List<CommonMstData> newLiabilityParentsList = new List<CommonMstData>();
                // dt.Rows.Count is read on every pass, so rows appended inside the loop are
                // visited as well.
                for (int lp = 0; lp < dt.Rows.Count; lp++)
                {
                    if (!dt.Columns.Contains("BaseData"))
                    {
                        dt.Columns.Add(new DataColumn("BaseData"));
                    }
                    long accountId = Convert.ToInt64(dt.Rows[lp]["AccountId"]);
                    CommonMstData accountData = new MstListHelper().GetMasterDataFromDataBaseUsingMstId(accountId.ToString());
                    dt.Rows[lp]["BaseData"] = accountData;

                    // Convert.ToDecimal throws on a DBNull Debit or Credit, which lands in the
                    // catch below.
                    decimal dr = Convert.ToDecimal(dt.Rows[lp]["Debit"]);
                    decimal cr = Convert.ToDecimal(dt.Rows[lp]["Credit"]);
                    if (dr > cr)
                    {
                        dt.Rows[lp]["Debit"] = dr - cr;
                        dt.Rows[lp]["Credit"] = 0.0M;
                    }
                    else if (dr < cr)
                    {
                        dt.Rows[lp]["Credit"] = cr - dr;
                        dt.Rows[lp]["Debit"] = 0.0M;
                    }
                    else
                    {
                        dt.Rows[lp]["Debit"] = 0.0M;
                        dt.Rows[lp]["Credit"] = 0.0M;
                    }

                    DataTable newDt = GetParentData(dt, accountData, newLiabilityParentsList);
                    if (newDt is not null && newDt.Rows.Count > 0)
                    {
                        for (int lp1 = 0; lp1 < newDt.Rows.Count; lp1++)
                        {
                            System.Data.DataRow newRow = dt.NewRow();
                            CommonMstData parentData = newDt.Rows[lp1]["BaseData"] as CommonMstData;
                            parentData.GroupId = 1;
                            newRow["BaseData"] = parentData;
                            if (parentData.ParentId == 0)
                            {
                                parentData.ParentId = parentData.TypeId;
                            }
                            if (parentData.Id != Convert.ToInt32((int)MstTypeId.Liabilities) && parentData.Id != Convert.ToInt32((int)MstTypeId.Assets) && parentData.Id != Convert.ToInt32((int)MstTypeId.Incomes) && parentData.Id != Convert.ToInt32((int)MstTypeId.Expenses))
                            {
                                string emptySpace = ApplyEmptySpaces(parentData, string.Empty);
                                newRow["AccountName"] = emptySpace + newDt.Rows[lp1]["AccountName"]?.ToString();
                            }

                            dt.Rows.Add(newDt.Rows[lp1]);
                        }
                    }
                    // Applies the same top-level re-parenting as GetReportDataList, with
                    // Offbalancesheet rows keeping ParentId 0.
                    if (accountData.ParentId == 0)
                    {
                        if (accountData.TypeId != (int)MstTypeId.Offbalancesheet)
                        {
                            accountData.ParentId = accountData.TypeId;
                        }
                        accountData.GroupId = 1;
                    }
                    var emptyspace = ApplyEmptySpaces(accountData, string.Empty);
                    dt.Rows[lp]["Account"] = emptyspace + dt.Rows[lp]["Account"]?.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }


        /// <summary>
        /// Table-based counterpart of the list GetParentData. It returns a table with newDt's
        /// columns, resolves the parent with the same ParentId ranges, and shares the same seen
        /// list, so each ancestor is handled once.
        /// </summary>
        public DataTable GetParentData(DataTable newDt, CommonMstData parentData, List<CommonMstData> newLiabilityParentsList)
        {
            DataTable newResultsDt = new DataTable();
            // The schema is copied so rows returned to the caller match dt's columns.
            for (int i = 0; i < newDt.Columns.Count; i++)
            {
                System.Data.DataColumn newColumn = new System.Data.DataColumn();
                newColumn.ColumnName = newDt.Columns[i].ColumnName;
                newColumn.DataType = newDt.Columns[i].DataType;
                if (!newResultsDt.Columns.Contains(newDt.Columns[i].ColumnName))
                {
                    newResultsDt.Columns.Add(newColumn);
                }
            }
            List<CommonMstData> parentItemList = new List<CommonMstData>();
            if (parentData.ParentId == 0)
            {
                parentItemList = AccountsTreeList.Where(x => x.Id.Equals(parentData.TypeId)).ToList();
            }
            else if (parentData.ParentId < 10000 && parentData.ParentId > 3)
            {
                parentItemList = AccountsTreeList.Where(x => x.Id.Equals(parentData.ParentId)).ToList();
            }
            else
            {
                parentItemList.Add(new MstListHelper().GetMasterDataFromDataBaseUsingMstId(parentData.ParentId.ToString()));
            }
            CommonMstData parentItem = new CommonMstData();
            if (parentItemList.Count > 0)
            {
                parentItem = parentItemList[0];
            }
            List<CommonMstData> parentList = new List<CommonMstData>();
            if (parentItem.Id == 0)
            {
                parentList = newLiabilityParentsList.Where(x => x.Id.Equals(parentItem.TypeId) && x.Id != 0).ToList();
            }
            else
            {
                parentList = newLiabilityParentsList.Where(x => x.Id.Equals(parentItem.Id) && x.Id != 0).ToList();
            }
            // A parent is only followed when it has a non-zero Id and is not already in the seen
            // list, which also ends the recursion.
            if (parentList.Count <= 0 && parentItem.Id != 0)
            {
                newLiabilityParentsList.Add(parentItem);
                System.Data.DataRow newRow = newResultsDt.NewRow();
                newRow["BaseData"] = parentItem;
                newRow["Account"] = parentItem.Name;
                DataTable newNextDt = GetParentData(newResultsDt, parentItem, newLiabilityParentsList);
                if (newNextDt is not null && newNextDt.Rows.Count > 0)
                {
                    for (int lp1 = 0; lp1 < newNextDt.Rows.Count; lp1++)
                    {
                        newResultsDt.Rows.Add(newNextDt.Rows[lp1]);
                    }

                }
            }
            return newResultsDt;
        }

        /// <summary>
        /// Returns three spaces per resolved ancestor level, prepended to the accumulated
        /// emptySpace. For X with ParentId 50, where parent P (Id 50, ParentId 60) and G (Id 60,
        /// ParentId 2) are both in AccountsTreeList, the result is six spaces: one level for P and
        /// one for G, and G's ParentId of 2 ends the walk.
        /// </summary>
        public string ApplyEmptySpaces(CommonMstData data, string emptySpace)
        {
            List<CommonMstData> parentItemList = new List<CommonMstData>();
            // The parent is resolved with the same ParentId ranges as GetParentData. The database
            // branch always yields one element, so it always adds a level.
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
                parentItemList.Add(new MstListHelper().GetMasterDataFromDataBaseUsingMstId(data.ParentId.ToString()));
            }
            if (parentItemList.Count > 0)
            {
                emptySpace = "   " + emptySpace;
                List<CommonMstData> parentTypeList = new List<CommonMstData>();
                // The grandparent is chosen from the parent's Id range first and its ParentId
                // second. A parent Id of 4 to 9999 is followed through its ParentId in
                // AccountsTreeList.
                if (parentItemList[0].Id == 0)
                {
                    parentTypeList = AccountsTreeList.Where(x => x.Id.Equals(parentItemList[0].TypeId)).ToList();
                }
                else if (parentItemList[0].Id > 3 && parentItemList[0].Id < 10000)
                {
                    parentTypeList = AccountsTreeList.Where(x => x.Id.Equals(parentItemList[0].ParentId)).ToList();
                }
                else if (parentItemList[0].ParentId == 0)
                {
                    parentTypeList = AccountsTreeList.Where(x => x.Id.Equals(parentItemList[0].TypeId)).ToList();
                }
                else if (parentItemList[0].ParentId > 3 && parentItemList[0].ParentId < 10000)
                {
                    parentTypeList = AccountsTreeList.Where(x => x.Id.Equals(parentItemList[0].ParentId)).ToList();
                }
                else
                {
                    parentTypeList.Add(new MstListHelper().GetMasterDataFromDataBaseUsingMstId(parentItemList[0].ParentId.ToString()));
                }
                if (parentTypeList.Count > 0)
                {
                    // A grandparent whose ParentId is 0 or above 3 continues the walk from the
                    // parent. Any other ParentId adds one final level and stops.
                    if (parentTypeList[0].ParentId > 3 || parentTypeList[0].ParentId == 0)
                    {
                        emptySpace = ApplyEmptySpaces(parentItemList[0], emptySpace);
                    }
                    else
                        emptySpace = "   " + emptySpace;
                }

            }
            return emptySpace;
        }
    }
}
