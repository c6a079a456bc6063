/*
 * Shows how a chosen transaction, or every transaction, is configured across nine database tables,
 * with one grid per tab. The constructor loads the module list and builds the nine tabs through
 * GridProcess, each from a hard-coded column list whose ColumnName values must match the aliases
 * the matching query returns. The module, sub-module and transaction combo boxes cascade: each
 * handler fills the next list from the choice kept in _headerData. Get runs each query with a
 * WHERE on the chosen transaction's MenuItemId, and All runs them unfiltered. Either way each row
 * becomes a dictionary keyed by column name, GenerationData JSON is expanded into extra keys for
 * three tabs, and the results are handed to the grids.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using JalveRio.Helpers;
using JalveRio.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for FusilTransHistoryUC.xaml
    /// </summary>
    public partial class FusilTransHistoryUC : UserControl
    {
        /// <summary>
        /// Order matters here. The selection handlers dereference _headerData, so it is created and
        /// bound before any combo gets items. The grids are built last because both button handlers
        /// assume the nine grid fields are already set.
        /// </summary>
        public FusilTransHistoryUC()
        {
            InitializeComponent();
            _headerData = new UserAssigningColumnsData();
            // Binds the header panel to _headerData, the object the combo handlers and the queries
            // read the current Module, SubModule and Transaction from.
            this.wpheader.DataContext = _headerData;
            ColumnList = _tth.GetFToolMstList((int)FToolMstTypes.FusilColumnType);
            List<string> strings = new List<string>();
                
            foreach (FTabs fTabs in Enum.GetValues(typeof(FTabs)))
            {
                strings.Add(fTabs.ToString());
            }
            // Only the module combo is filled up front; sub-modules and transactions are loaded on
            // demand by the SelectionChanged handlers further down.
            modulesList = _tth.GetModulesList();
            comboModule.ItemsSource = modulesList;
            // The grids get their columns now but no rows; rows arrive only when Get or All is
            // clicked.
            GridProcess();
        }
        #region Variables
        /// <summary>
        /// Shared header state. Module and SubModule drive the cascading combos, and
        /// Transaction.MenuItemId is the filter value for every filtered query.
        /// </summary>
        UserAssigningColumnsData _headerData;
        private List<MstType> modulesList;
        /// <summary>
        /// Sub-modules of the chosen module plus a trailing Other Tabs entry with Id 0, which
        /// comboSubModule_SelectionChanged treats as the marker for the other-tabs list.
        /// </summary>
        private List<MstType> subModuleslist;
        /// <summary>
        /// Transactions offered in comboTransactions, taken either from the sub-module lookup or
        /// from the other-tabs list.
        /// </summary>
        private List<FusilMenuItemData> MenuItemNameList;
        private List<FToolMstData> ColumnList;
        /// <summary>
        /// One grid per tab, created once in GridProcess and refilled on each Get or All click;
        /// each pairs with the data-source field of the same prefix below.
        /// </summary>
        private DevExpReportGridControl assignedColsGrid;
        private DevExpReportGridControl generatedPendingsGrid;
        private DevExpReportGridControl PendingSetoffGrid;
        private DevExpReportGridControl generateFinancialPostingsGrid;
        private DevExpReportGridControl generateInventoryPostingsGrid;
        private DevExpReportGridControl assignedInboundsGrid;
        private DevExpReportGridControl assignedDependencyGrid;
        private DevExpReportGridControl assignedTablePostingsGrid;
        private DevExpReportGridControl newTransactionsGrid;
        /// <summary>
        /// Row sets produced by the query methods. Each is replaced, not appended to, on every run,
        /// then pushed into its grid by the button handlers.
        /// </summary>
        private List<DynamicReportDataObject> assignedColsbodyDataSource;
        private List<DynamicReportDataObject> generatedPendingsbodyDataSource;
        private List<DynamicReportDataObject> pendingSetoffbodyDataSource;
        private List<DynamicReportDataObject> generateFinancialPostingsbodyDataSource;
        private List<DynamicReportDataObject> generateInventoryPostingsbodyDataSource;
        private List<DynamicReportDataObject> assignedInboundsbodyDataSource;
        private List<DynamicReportDataObject> assignedDependencybodyDataSource;
        private List<DynamicReportDataObject> assignedTablePostingsbodyDataSource;
        private List<DynamicReportDataObject> newTransactionsbodyDataSource;
        /// <summary>
        /// Lookup helper used by the constructor and the combo handlers for the module, sub-module
        /// and menu-item lists.
        /// </summary>
        ToolDesignerHelper _tth = new ToolDesignerHelper();


        #endregion
        #region  Button Click
        /// <summary>
        /// Refreshes all nine tabs for the selected transaction only. Every query reads
        /// _headerData.Transaction.MenuItemId, so a transaction has to be chosen in the header
        /// first. All nine row sets are fetched before any grid is updated, so the tabs change
        /// together once the last query returns.
        /// </summary>
        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
            GetAssignedColumnsQuery(false);
            GetGeneratedPendingsQuery(false);
            GetPendingSetoffQuery(false);
            GetFinancialPostingsData(false);
            GetInventoryPostingsData(false); 
            GetAssignedInboundsData(false); 
            GetAssignedDependencyData(false);
            GetAssignedTablePostingsData(false); 
            GetGeneratedNewTransactionsData(false);
            assignedColsGrid.SetItemssouceToBody(assignedColsbodyDataSource);
            generatedPendingsGrid.SetItemssouceToBody(generatedPendingsbodyDataSource);
            PendingSetoffGrid.SetItemssouceToBody(pendingSetoffbodyDataSource);
            generateFinancialPostingsGrid.SetItemssouceToBody(generateFinancialPostingsbodyDataSource);
            generateInventoryPostingsGrid.SetItemssouceToBody(generateInventoryPostingsbodyDataSource);
            assignedInboundsGrid.SetItemssouceToBody(assignedInboundsbodyDataSource);
            assignedDependencyGrid.SetItemssouceToBody(assignedDependencybodyDataSource);
            assignedTablePostingsGrid.SetItemssouceToBody(assignedTablePostingsbodyDataSource);
            newTransactionsGrid.SetItemssouceToBody(newTransactionsbodyDataSource);
        }
        /// <summary>
        /// Builds the nine tabs in the order they appear in tabCtrl and keeps each returned grid in
        /// its field. It only defines columns. Calling it a second time would add another nine tabs
        /// while the fields point only at the newest grids.
        /// </summary>
        private void GridProcess()
        {
            assignedColsGrid = AddTabItems(GetAssignedColumnsList(), "Assigned Columns");
            generatedPendingsGrid = AddTabItems(GetPendingGenerationList(), "Generated Pendings");
            PendingSetoffGrid = AddTabItems(GetPendingSetoffList(), "Pending Setoff");
            generateFinancialPostingsGrid = AddTabItems(GetGenerateFinancialPostingsList(), "Generated Financial Postings");
            generateInventoryPostingsGrid = AddTabItems(GetGenerateInventoryPostingsList(), "Generated Inventory Postings");
            assignedInboundsGrid = AddTabItems(GetAssignedInboundsList(), "Assigned Inbounds");
            assignedDependencyGrid = AddTabItems(GetAssignedDependencyList(), "Assigned Dependency");
            assignedTablePostingsGrid = AddTabItems(GetAssignedTablePostingsList(), "Assigned Table Postings");
            newTransactionsGrid = AddTabItems(GetNewTransactionsList(), "New Transactions");
        }
        #endregion
        #region methods
        /// <summary>
        /// Creates a grid with the given columns and wraps its mainGrid in a CustomScrollViewer
        /// inside a new tab labelled tabName. It appends that tab to tabCtrl and returns the grid,
        /// so the caller can feed rows to it later through SetItemssouceToBody.
        /// </summary>
        private DevExpReportGridControl AddTabItems(List<FusilReportColumnsData> colsList, string tabName)
        {
            DevExpReportGridControl gridControl = new DevExpReportGridControl();
            gridControl.AddDataGridColumns(colsList.ToArray(), null);
            TabItem tabitem = new TabItem();
            tabitem.Header = tabName;
            // The grid's maximum height is 350, while mainGrid is fixed at 330 with a 20-unit
            // margin on every side. That margin makes the grid take 330 + 20 + 20 = 370 units of
            // layout height inside the scroll viewer.
            gridControl.SetMaxHeightOfGC(350);
            gridControl.mainGrid.Height = 330;
            gridControl.mainGrid.Margin = new Thickness(20);
            CustomScrollViewer cs = new CustomScrollViewer();
            // Only mainGrid is placed in the tab; the control object itself is kept for its
            // methods.
            cs.Content = gridControl.mainGrid;
            tabitem.Content = cs;
            tabCtrl.Items.Add(tabitem);
            return gridControl;
        }
        /// <summary>
        /// Lists column properties joined to the user data structure by column name, so only
        /// columns present in both tables are returned. The function join is a LEFT JOIN with
        /// ISNULL defaults, so columns without a function still appear with an empty FunctionName
        /// and FunctionId 0.
        /// </summary>
        private void GetAssignedColumnsQuery(bool getAllData)
        {
            string query = @" select dbo.MenuItemName(MenuItemId) as MenuItemName, b.ColumnName as ColumnName,d.TabName as TabName, ISNULL(dbo.FusilToolMstName(c.FunctionId), '') as FunctionName, 
 ISNULL(c.FunctionParameter, '') as FunctionParameter, ISNULL(c.FunctionId, 0) as FunctionId, b.DataType as DataType,  b.ColumnType as ColumnType , 
 b.NonPostingColumn as NonPostingCol,'' as NonPostingColumn,  b.FunctionId as FunctionId,b.MstTypeId as MstTypeId,  
 ISNULL(dbo.MstTypeGroupName(b.MstTypeId), '') as MstTypeName, b.Formula as Formula,  b.TableName as TableName,  
 b.TableColumnName as TableColumnName, b.EventType as EventType  , d.Position as Position, d.Width as Width 
 from dbo.FusilColumnProperties b
 join dbo.FusilUserDataStructure d on b.ColumnName = d.ColumnName 
 Left join dbo.FusilFunctions c on b.FunctionName = c.FunctionName ";
            // With getAllData true no WHERE is added, and every menu item's rows come back, told
            // apart by the MenuItemName column. Otherwise the filter is on d.MenuItemId, the
            // data-structure table.
            if (!getAllData)
            {
                query += Environment.NewLine + " Where d.MenuItemId = " + _headerData.Transaction.MenuItemId.ToString();
            }
            assignedColsbodyDataSource = GetAssignedBodyDataSource(query);
        }

        /// <summary>
        /// Runs the query and turns each DataTable row into a column-name to value dictionary
        /// wrapped in a DynamicReportDataObject. Cell values are kept raw, DBNull included, and the
        /// only rewrite is the PendingType fallback below. An empty result gives an empty list.
        /// </summary>
        private List<DynamicReportDataObject> GetAssignedBodyDataSource(string query)
        {
            List<DynamicReportDataObject> dynDataSourceList = new List<DynamicReportDataObject>();
            // The query text is built by the caller and run exactly as given.
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh dictionary per row, so keys never carry over from one row to the next.
                Dictionary<string, object> dict = new Dictionary<string, object>();
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    string col = dt.Columns[j].ColumnName;
                    // A key already in the dictionary is never overwritten. This lets a
                    // PendingTypeName fallback added earlier in the row survive when the real
                    // PendingTypeName column is reached later.
                    if (!dict.ContainsKey(col))
                    {
                        dict.Add(col, dt.Rows[i][col]);
                        // Applies when the row's PendingTypeName is empty; DBNull from an
                        // unmatched left join also prints as empty. This needs PendingTypeName in
                        // the result whenever PendingTypeId is, placed after it. Example:
                        // PendingTypeId 3 with no FusilPendingTypeMst row. If 3 is a PendingType
                        // value, its member name is stored, and the later NULL PendingTypeName
                        // column is skipped because the key already exists.
                        if (col.Equals("PendingTypeId"))
                        {
                            if (string.IsNullOrEmpty(dt.Rows[i]["PendingTypeName"].ToString()))
                            {
                                // Convert.ToInt32 accepts the id whatever integer type the column
                                // comes back as.
                                int typeId = Convert.ToInt32(dt.Rows[i][col]);
                                // Ids that the enum does not define leave PendingTypeName to the
                                // database value, which is empty here.
                                if (Enum.IsDefined(typeof(PendingType), typeId))
                                {
                                    PendingType pending = (PendingType)typeId;
                                    if (!dict.ContainsKey("PendingTypeName"))
                                    {
                                        dict.Add("PendingTypeName", pending.ToString());
                                    }
                                }
                            }
                        }
                    }
                }
                DynamicReportDataObject dynamicDataSource = new DynamicReportDataObject(dict);
                dynDataSourceList.Add(dynamicDataSource);
            }
            return dynDataSourceList;
        }
        /// <summary>
        /// Reads custom pending-generation rows with their pending type name. CategoryId 1 is
        /// labelled Financial Pendings and 0 Inventory Pendings; any other value yields NULL. It
        /// uses the GenerationData-aware builder because the per-pending values shown in this tab
        /// live in that JSON column.
        /// </summary>
        private void GetGeneratedPendingsQuery(bool getAllData)
        {
            string query = @" select dbo.MenuItemName(MenuItemId) as MenuItemName, MenuItemId as MenuItemId, PendingTypeId as PendingTypeId, b.Name as PendingTypeName, 
 CASE   WHEN CategoryId = 1  THEN 'Financial Pendings' 
 WHEN CategoryId = 0 THEN 'Inventory Pendings'  END as PendingCategory,TabName as TabName, GenerationData as GenerationData 
 from dbo.FusilCustomPendingGeneration a 
 Left join dbo.FusilPendingTypeMst b ON a.PendingTypeId = b.Id ";
            // The WHERE is on a.MenuItemId, the generation table.
            if (!getAllData)
            {
                query += Environment.NewLine + " Where a.MenuItemId = " + _headerData.Transaction.MenuItemId.ToString();
            }
            generatedPendingsbodyDataSource = GetAssignedPendingBodyDataSource(query);

        }

        /// <summary>
        /// Does the same row-to-dictionary conversion as GetAssignedBodyDataSource, except that
        /// GenerationData is not stored as text. Its JSON is expanded into separate keys by
        /// FillingValuesOfGenerationData. Used by the generated pendings, financial postings and
        /// inventory postings tabs.
        /// </summary>
        private List<DynamicReportDataObject> GetAssignedPendingBodyDataSource(string query)
        {
            List<DynamicReportDataObject> dynDataSourceList = new List<DynamicReportDataObject>();
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    string col = dt.Columns[j].ColumnName;
                    if (!dict.ContainsKey(col))
                    {
                        // In each of those three queries GenerationData is the last column. The
                        // SQL columns are therefore already in the dictionary and win over JSON
                        // entries with the same name, since both paths skip existing keys.
                        if (col.Equals("GenerationData"))
                        {
                            // The helper adds to and returns the same dictionary, so reassigning
                            // keeps the row's earlier keys.
                            dict = FillingValuesOfGenerationData(dt.Rows[i][col].ToString(), dict);
                        }
                        else
                        {
                            dict.Add(dt.Columns[j].ColumnName, dt.Rows[i][col]);
                            // Same PendingType fallback as in GetAssignedBodyDataSource, with the
                            // same need for PendingTypeName to follow PendingTypeId.
                            if (col.Equals("PendingTypeId"))
                            {
                                if (string.IsNullOrEmpty(dt.Rows[i]["PendingTypeName"].ToString()))
                                {
                                    int typeId = Convert.ToInt32(dt.Rows[i][col]);
                                    if (Enum.IsDefined(typeof(PendingType), typeId))
                                    {
                                        PendingType pending = (PendingType)typeId;
                                        if (!dict.ContainsKey("PendingTypeName"))
                                        {
                                            dict.Add("PendingTypeName", pending.ToString());
                                        }
                                    }
                                }
                            }
                        }


                    }
                }
                DynamicReportDataObject dynamicDataSource = new DynamicReportDataObject(dict);
                dynDataSourceList.Add(dynamicDataSource);
            }
            return dynDataSourceList;
        }

        /// <summary>
        /// Expects JSON with a MainRoot object holding Key and a PendingsData array of objects with
        /// ColumnName, Value and TabName. MainRoot.Key becomes the Key entry, and each PendingsData
        /// object adds one entry named by its ColumnName. Keys already present are kept, so the
        /// first occurrence wins. Missing or wrongly typed sections are skipped, and a null parse
        /// result leaves the dictionary unchanged.
        /// </summary>
        private Dictionary<string, object> FillingValuesOfGenerationData(string generationData, Dictionary<string, object> dict)
        {
            JObject mainData = new JSONHelper().GetJObjectByString(generationData);
            if (mainData != null)
            {
                JToken mainRow = mainData["MainRoot"];
                if (mainRow != null && mainRow.Type == JTokenType.Object)
                {
                    if (mainRow["Key"] != null)
                    {
                        if (!dict.ContainsKey("Key"))
                        {
                            dict.Add("Key", mainRow["Key"].ToString());
                        }
                    }
                }
                JToken pendingRow = mainData["PendingsData"];

                // Only an array is read, and Children<JObject>() skips any element that is not an
                // object.
                if (pendingRow != null && pendingRow.Type == JTokenType.Array)
                {

                    JArray pendingArray = JArray.FromObject(pendingRow);
                    if (pendingArray != null)
                    {
                        int i = 0;
                        foreach (JObject obj in pendingArray.Children<JObject>())
                        {
                            if (!dict.ContainsKey((string)obj["ColumnName"]))
                            {
                                // Example: ColumnName PendingValue, Value Amount, TabName Body
                                // gives PendingValue = "Amount , Tab Name :Body". With an empty or
                                // missing TabName, pendingName stays empty or null and the entry
                                // is just "Amount".
                                string pendingName = (string)obj["TabName"];
                                if (!string.IsNullOrEmpty(pendingName))
                                {
                                    pendingName = " , Tab Name :" + pendingName;
                                }
                                // Stored as a display string, matching the String type of every
                                // grid column.
                                dict.Add((string)obj["ColumnName"], (string)obj["Value"] + pendingName);
                            }
                            i++;
                        }
                    }
                }
            }
            return dict;
        }
        /// <summary>
        /// Reads pending set-off definitions. GettingQueryName, FillingQueryName and
        /// PendingSetOffName are renamed to GettingQuery, FillingQuery and PendingSetoffPosting to
        /// match the grid's columns. PendingTypeId precedes PendingTypeName, so the enum fallback
        /// in GetAssignedBodyDataSource applies when the type row is missing.
        /// </summary>
        private void GetPendingSetoffQuery(bool getAllData)
        {
            string query = @"select  dbo.MenuItemName(MenuItemId) as MenuItemName, ButtonName as ButtonName, TabName as TabName,
a.EntityId as EntityId, PendingTypeId as PendingTypeId, b.Name as PendingTypeName, 
GettingQueryName as GettingQuery, FillingQueryName as FillingQuery,
PendingSetOffName as PendingSetoffPosting 
from dbo.FusilPendingsSetoff  a
left join dbo.FusilPendingTypeMst b on a.PendingTypeId = b.Id ";
            if (!getAllData)
                query += Environment.NewLine + "where MenuItemId = " + _headerData.Transaction.MenuItemId.ToString();
            pendingSetoffbodyDataSource = GetAssignedBodyDataSource(query);
        }
        /// <summary>
        /// Reads custom financial postings. In this tab only MenuItemName and TabName come straight
        /// from SQL. Key comes from MainRoot.Key, and Date, AccountId, Narration and the other
        /// columns come from PendingsData entries whose ColumnName matches.
        /// </summary>
        private void GetFinancialPostingsData(bool getAllData)
        {
            string query = @" select EntityId as EntityId, dbo.MenuItemName(MenuItemId) as MenuItemName, MenuItemId as MenuItemId,  " +
       Environment.NewLine + @" TabName as TabName, GenerationData as GenerationData " +
       Environment.NewLine + @" from dbo.FusilCustomFinancialPostings a ";
            if (!getAllData)
                query += Environment.NewLine + " Where MenuItemId = " + _headerData.Transaction.MenuItemId.ToString();
            // The GenerationData-aware builder is needed here, or the tab's JSON-derived columns
            // would have no values.
            generateFinancialPostingsbodyDataSource = GetAssignedPendingBodyDataSource(query);


        }
        /// <summary>
        /// Same approach as the financial postings read, but on the inventory table. Product,
        /// InputQty, OutputQty and TabId are expected as ColumnName entries in GenerationData.
        /// </summary>
        private void GetInventoryPostingsData(bool getAllData)
        {

            string query = @" select EntityId as EntityId, dbo.MenuItemName(MenuItemId) as MenuItemName, MenuItemId as MenuItemId, " +
Environment.NewLine + @" TabName as TabName,DoNotPostBarcodewise as DoNotPostBarcodewise, GenerationData as GenerationData  from dbo.FusilCustomInventoryPostings  a  ";
            if (!getAllData)
            {
                query += Environment.NewLine + @"Where MenuItemId = " + _headerData.Transaction.MenuItemId.ToString();
            }
            generateInventoryPostingsbodyDataSource = GetAssignedPendingBodyDataSource(query);
        }
        /// <summary>
        /// The join to FusilFunctions is an inner join on FunctionName, so inbound columns whose
        /// function name has no FusilFunctions row are left out of the tab.
        /// </summary>
        private void GetAssignedInboundsData(bool getAllData)
        {
            string query = @" select  dbo.MenuItemName(MenuItemId) as MenuItemName,a.ColumnName as ColumnName, a.TabName as TabName,  
 a.FunctionId as FunctionId, 
 b.FunctionName as FunctionName, 
 ISNULL(b.FunctionParameter, '') as FunctionParameter 
 from dbo.FusilAssignInboundColumns a 
 join dbo.FusilFunctions b on a.FunctionName = b.FunctionName "; if (!getAllData)
            {
                query += Environment.NewLine + " Where MenuItemId = " + _headerData.Transaction.MenuItemId.ToString();
            }
            assignedInboundsbodyDataSource = GetAssignedBodyDataSource(query);
        }
        /// <summary>
        /// Joins dependency properties to the assigned dependency columns by ColumnName and exposes
        /// it as DependingColumn to match the grid. By join rules, a column matched by several
        /// FusilAssignDependencyColumns rows appears once per match.
        /// </summary>
        private void GetAssignedDependencyData(bool getAllData)
        {
            string query = @" select  dbo.MenuItemName(MenuItemId) as MenuItemName, a.ColumnName as DependingColumn, 
 a.Query as Query, a.Dependent as Dependent, 
 a.DoNotFillTopOne as DoNotFillTopOne, 
 a.TabName as TabName 
 from dbo.FusilDependencyColumnProperties a 
 join dbo.FusilAssignDependencyColumns b on a.ColumnName = b.ColumnName ";
            if (!getAllData)
            {
                query += Environment.NewLine + " Where MenuItemId = " + _headerData.Transaction.MenuItemId.ToString();
            }
            assignedDependencybodyDataSource = GetAssignedBodyDataSource(query);

        }
        /// <summary>
        /// Uses the plain builder, so GenerationData is kept as one raw string value rather than
        /// split into keys.
        /// </summary>
        private void GetAssignedTablePostingsData(bool getAllData)
        {
            string query = @"Select  dbo.MenuItemName(MenuItemId) as MenuItemName,TabName,TableName,GenerationData " +
Environment.NewLine + @" from FusilAssignTablePostings ";
            if (!getAllData)
            {
                query += Environment.NewLine + @" Where MenuItemId =  " + _headerData.Transaction.MenuItemId.ToString();
            }
            assignedTablePostingsbodyDataSource = GetAssignedBodyDataSource(query);

        }
        /// <summary>
        /// Lists user transactions derived from the selected one, matched on BaseMenuItemId rather
        /// than MenuItemId. SELECT * means the row keys are whatever columns FusilUserTransactions
        /// has.
        /// </summary>
        private void GetGeneratedNewTransactionsData(bool getAllData)
        {
            string query = @" select * from dbo.FusilUserTransactions";
            if (!getAllData)
                query += Environment.NewLine + " Where BaseMenuItemId = " + _headerData.Transaction.MenuItemId.ToString();
            newTransactionsbodyDataSource = GetAssignedBodyDataSource(query);

        }



        /// <summary>
        /// Reads the selection from _headerData, not from the event args. A real module (Id &gt; 0)
        /// loads its sub-modules. Anything else clears SubModule and empties the sub-module combo.
        /// </summary>
        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.Module != null && _headerData.Module.Id > 0)
            {
                subModuleslist = _tth.GetSubModulesList(_headerData.Module);
                // Id 0 is the marker comboSubModule_SelectionChanged checks to load the other-tabs
                // menu items instead of a sub-module's.
                MstType mst = new MstType(0, "Other Tabs");
                subModuleslist.Add(mst);
                comboSubModule.ItemsSource = subModuleslist;
            }
            else
            {
                _headerData.SubModule = null;
                comboSubModule.ItemsSource = null;
            }
        }

        /// <summary>
        /// Three cases. Id &gt; 0 loads that sub-module's menu items. Id 0, the appended Other Tabs
        /// entry, loads the other-tabs list. No selection clears Transaction and the transaction
        /// combo.
        /// </summary>
        private void comboSubModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.SubModule != null && _headerData.SubModule.Id > 0)
            {
                MenuItemNameList = _tth.GetMenuItemNameList(_headerData.SubModule.Id);
                comboTransactions.ItemsSource = MenuItemNameList;
            }
            else if (_headerData.SubModule != null && _headerData.SubModule.Id == 0)
            {
                // The other-tabs list takes no argument, so it does not depend on the chosen
                // module or sub-module.
                MenuItemNameList = new GetMstListHelper().GetOtherTabsList();
                comboTransactions.ItemsSource = MenuItemNameList;
            }
            else
            {
                _headerData.Transaction = null;
                comboTransactions.ItemsSource = null;
            }
        }

        #endregion
        #region Grid Process
        private void GetAssignedColumnsGrid()
        {

        }
        /// <summary>
        /// Column definitions for the Assigned Columns tab. Each ColumnName is matched against the
        /// keys GetAssignedColumnsQuery produces.
        /// </summary>
        public List<FusilReportColumnsData> GetAssignedColumnsList()

        {

            List<FusilReportColumnsData> colsList = new List<FusilReportColumnsData>();
            // Position is read as colsList.Count before the Add, so positions run 0, 1, 2 in list
            // order: MenuItemName 0, ColumnName 1, DataType 2. The same pattern holds in every
            // column list here.
            colsList.Add(new FusilReportColumnsData() { ColumnName = "MenuItemName", Caption = "MenuItem Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "ColumnName", Caption = "Column Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 120 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "DataType", Caption = "Data Type", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 100 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "TabName", Caption = "Tab Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 100 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "MstTypeName", Caption = "Mst Type", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "ColumnType", Caption = "Column Type", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 100 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "TableName", Caption = "Table Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "TableColumnName", Caption = "Table ColumnName", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "EventType", Caption = "EvenType", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 120 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "FunctionName", Caption = "Function Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "FunctionParameter", Caption = "Function Parameter", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "NonpostingColumn", Caption = "Nonposting Column", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            return colsList;
        }
        /// <summary>
        /// Apart from the first four, these columns (PendingBranchId, PendingBaseId, PendingItemId,
        /// PendingValue, PendingToBranchId) are not selected by GetGeneratedPendingsQuery. They are
        /// expected as ColumnName entries in the GenerationData JSON.
        /// </summary>
        public List<FusilReportColumnsData> GetPendingGenerationList()

        {

            List<FusilReportColumnsData> colsList = new List<FusilReportColumnsData>();
            colsList.Add(new FusilReportColumnsData() { ColumnName = "MenuItemName", Caption = "MenuItem Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "PendingTypeName", Caption = "Pending Type", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "PendingCategory", Caption = "Pending Category", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "TabName", Caption = "Tab Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 100 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "PendingBranchId", Caption = "Pending BranchId", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "PendingBaseId", Caption = "Pending BaseId", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "PendingItemId", Caption = "Pending ItemId", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "PendingValue", Caption = "Pending Value", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "PendingToBranchId", Caption = "Pending ToBranchId", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            return colsList;
        }
        /// <summary>
        /// Names follow the aliases in GetPendingSetoffQuery, for example PendingSetoffPosting for
        /// PendingSetOffName.
        /// </summary>
        public List<FusilReportColumnsData> GetPendingSetoffList()

        {

            List<FusilReportColumnsData> colsList = new List<FusilReportColumnsData>();
            colsList.Add(new FusilReportColumnsData() { ColumnName = "MenuItemName", Caption = "MenuItem Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "ButtonName", Caption = "Button Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 100 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "TabName", Caption = "Tab Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 100 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "PendingTypeName", Caption = "Pending Type", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "GettingQuery", Caption = "Getting Query", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "FillingQuery", Caption = "Filling Query", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "PendingSetoffPosting", Caption = "PendingSetoff Postings", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            return colsList;
        }
        /// <summary>
        /// Key matches the entry FillingValuesOfGenerationData takes from MainRoot. The columns
        /// after it are matched against PendingsData ColumnName values, so a name such as
        /// Debit/Receivable must be spelled exactly as in the JSON.
        /// </summary>
        public List<FusilReportColumnsData> GetGenerateFinancialPostingsList()
        {

            List<FusilReportColumnsData> colsList = new List<FusilReportColumnsData>();
            colsList.Add(new FusilReportColumnsData() { ColumnName = "MenuItemName", Caption = "MenuItem Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "TabName", Caption = "Tab Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 100 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "Key", Caption = "Key", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 120 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "Date", Caption = "Date", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 100 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "BranchId", Caption = "BranchId", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 120 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "AccountId", Caption = "AccountId", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "ContraAccount", Caption = "Contra Account", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "Debit/Receivable", Caption = "Debit/Receivable", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "Credit/Payable", Caption = "Credit/Payable", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "Narration", Caption = "Narration", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "TabId", Caption = "TabId", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 100 });
            return colsList;
        }
        /// <summary>
        /// Product, InputQty, OutputQty and TabId are filled from GenerationData entries, as in the
        /// financial list.
        /// </summary>
        public List<FusilReportColumnsData> GetGenerateInventoryPostingsList()

        {

            List<FusilReportColumnsData> colsList = new List<FusilReportColumnsData>();
            colsList.Add(new FusilReportColumnsData() { ColumnName = "MenuItemName", Caption = "MenuItem Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "TabName", Caption = "Tab Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 100 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "Product", Caption = "Product", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "InputQty", Caption = "InputQty", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "OutputQty", Caption = "OutputQty", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "TabId", Caption = "TabId", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            return colsList;
        }
        /// <summary>
        /// The ColumnName key comes from a.ColumnName in GetAssignedInboundsData and is captioned
        /// Inbound Column.
        /// </summary>
        public List<FusilReportColumnsData> GetAssignedInboundsList()
        {
            List<FusilReportColumnsData> colsList = new List<FusilReportColumnsData>();
            colsList.Add(new FusilReportColumnsData() { ColumnName = "MenuItemName", Caption = "MenuItem Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "ColumnName", Caption = "Inbound Column", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "FunctionName", Caption = "Function Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "FunctionParameter", Caption = "Function Parameter", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "TabName", Caption = "Tab Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            return colsList;
        }
        /// <summary>
        /// DependingColumn is the alias GetAssignedDependencyData gives a.ColumnName.
        /// </summary>
        public List<FusilReportColumnsData> GetAssignedDependencyList()
        {
            List<FusilReportColumnsData> colsList = new List<FusilReportColumnsData>();
            colsList.Add(new FusilReportColumnsData() { ColumnName = "MenuItemName", Caption = "MenuItem Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "DependingColumn", Caption = "Dependency Column", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "Dependent", Caption = "Dependent", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "Query", Caption = "Query", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "TabName", Caption = "Tab Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "DoNotFillTopOne", Caption = "DonotFill TopOne", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 100 });
            return colsList;
        }
        /// <summary>
        /// Names match the MenuItemName, TabName and TableName selected in
        /// GetAssignedTablePostingsData.
        /// </summary>
        public List<FusilReportColumnsData> GetAssignedTablePostingsList()
        {
            List<FusilReportColumnsData> colsList = new List<FusilReportColumnsData>();
            colsList.Add(new FusilReportColumnsData() { ColumnName = "MenuItemName", Caption = "MenuItem Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "TabName", Caption = "Tab Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 100 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "TableName", Caption = "Table Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 100 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "TabName", Caption = "Tab Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 100 });
            return colsList;
        }
        /// <summary>
        /// These names are matched against whatever columns FusilUserTransactions returns through
        /// SELECT *.
        /// </summary>
        public List<FusilReportColumnsData> GetNewTransactionsList()
        {
            List<FusilReportColumnsData> colsList = new List<FusilReportColumnsData>();
            colsList.Add(new FusilReportColumnsData() { ColumnName = "MenuItemName", Caption = "MenuItem Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "MenuItemName", Caption = "New Menu Name", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "DefaultVoucherSeries", Caption = "Default VS", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "WithoutPostings", Caption = "Without Postings", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            colsList.Add(new FusilReportColumnsData() { ColumnName = "Position", Caption = "Position", DataType = FusilDataTypes.String.ToString(), Position = colsList.Count, Width = 150 });
            return colsList;
        }
        #endregion
        #region another methods
        /// <summary>
        /// Same refresh as btnGet_Click but with getAllData true. No WHERE is appended, so no
        /// transaction needs to be selected, and each tab mixes rows of every menu item, told apart
        /// by MenuItemName.
        /// </summary>
        private void btnAll_Click(object sender, RoutedEventArgs e)
        {
            GetAssignedColumnsQuery(true);
            GetGeneratedPendingsQuery(true);
            GetPendingSetoffQuery(true);
            GetFinancialPostingsData(true);
            GetInventoryPostingsData(true);
            GetAssignedInboundsData(true);
            GetAssignedDependencyData(true);
            GetAssignedTablePostingsData(true);
            GetGeneratedNewTransactionsData(true);
            // As in btnGet_Click, grids are refreshed only after all nine queries have finished.
            assignedColsGrid.SetItemssouceToBody(assignedColsbodyDataSource);
            generatedPendingsGrid.SetItemssouceToBody(generatedPendingsbodyDataSource);
            PendingSetoffGrid.SetItemssouceToBody(pendingSetoffbodyDataSource);
            generateFinancialPostingsGrid.SetItemssouceToBody(generateFinancialPostingsbodyDataSource);
            generateInventoryPostingsGrid.SetItemssouceToBody(generateInventoryPostingsbodyDataSource);
            assignedInboundsGrid.SetItemssouceToBody(assignedInboundsbodyDataSource);
            assignedDependencyGrid.SetItemssouceToBody(assignedDependencybodyDataSource);
            assignedTablePostingsGrid.SetItemssouceToBody(assignedTablePostingsbodyDataSource);
            newTransactionsGrid.SetItemssouceToBody(newTransactionsbodyDataSource);
        }
        #endregion
    }
}
