/*
 * Lets a user list, search, create and edit stock ledger tab entries kept in the
 * LandevelStockLedgerTabIds table. The constructor binds the header panel to one shared
 * LandevelTabIdsData, loads component names into the combo box and fills the list view from the
 * database. Double-clicking a list item copies its values into that shared header object and swaps
 * Save for Update. Save and Update both validate the header, write to the database, reload the
 * list and then reset the header through ClearProcess. Search filters the cached treelist in
 * memory rather than querying again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using JalveRio.Helpers;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for CreateStockLedgerTabIds.xaml
    /// </summary>
    public partial class CreateStockLedgerTabIds : UserControl
    {

        /// <summary>
        /// Rows last read by GetExistingData, kept so FindProcess can filter without another
        /// database call.
        /// </summary>
        List<LandevelTabIdsData> treelist;
        /// <summary>
        /// List item most recently double-clicked, set by Lvitem_MouseDoubleClick.
        /// </summary>
        ListViewItem editLvitem = null;
        private ToolDesignerHelper _tth;
        /// <summary>
        /// Single object bound as DataContext of the header panel, so edits in the name and
        /// component boxes land here. Save, Update and Clear read or reset its properties in place
        /// rather than replacing it, which keeps the binding attached.
        /// </summary>
        LandevelTabIdsData _headerData;
        List<string> _componentList;

        public CreateStockLedgerTabIds()
        {
            InitializeComponent();
            _headerData = new LandevelTabIdsData();
            wpheader.DataContext = _headerData;
            _componentList = _tth.GetComponentsList();
            // The combo box shows the same list that the double-click handler matches a stored
            // component name against.
            comboComponent.ItemsSource = _componentList;
            GetExistingData();
            txtTabName.Focus();
        }

        /// <summary>
        /// Rebuilds treelist and the list view from the table, ordered by TabName. On a null or
        /// empty result both end up empty. It runs at startup and after each successful save or
        /// update, so the list matches the database.
        /// </summary>
        public void GetExistingData()
        {
            treelist = new List<LandevelTabIdsData>();
            // Clearing first keeps a reload from appending duplicates to the existing items.
            lvColumns.Items.Clear();

            var selectquery = " select * from dbo.LandevelStockLedgerTabIds order by TabName";

            DataTable listDT = new GetDataBaseResultHelper().GetDataTableByQuery(selectquery);

            if (listDT != null && listDT.Rows.Count > 0)
            {
                for (int i = 0; i < listDT.Rows.Count; i++)
                {
                    LandevelTabIdsData landevelTabIdsData = new LandevelTabIdsData();
                    landevelTabIdsData.TabId = Convert.ToInt32(listDT.Rows[i]["TabId"]);
                    landevelTabIdsData.TabName = listDT.Rows[i]["TabName"].ToString();
                    if (landevelTabIdsData.Component != null)
                    {
                        landevelTabIdsData.Component = listDT.Rows[i]["ComponentName"].ToString();
                    }
                    treelist.Add(landevelTabIdsData);
                }
            }

            // Each item shows the tab name and carries its data object in Tag, so the double-click
            // handler can recover it without a lookup.
            foreach (LandevelTabIdsData fts in treelist)
            {
                ListViewItem lvitem = new ListViewItem();
                lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                lvitem.Content = fts.TabName;
                lvitem.Tag = fts;
                this.lvColumns.Items.Add(lvitem);
            }

        }

        /// <summary>
        /// Loads the double-clicked tab into the header for editing. Only entries with a non-empty
        /// name and a TabId above 500 are editable. Any other entry clears the form and shows a
        /// refusal message instead.
        /// </summary>
        private void Lvitem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            editLvitem = sender as ListViewItem;

            if (editLvitem != null && editLvitem.Tag != null)
            {
                LandevelTabIdsData selected = editLvitem.Tag as LandevelTabIdsData;
                if (selected != null)
                {
                    if (!string.IsNullOrEmpty(selected.TabName) && selected.TabId > 500)
                    {
                        _headerData.TabId = selected.TabId;
                        _headerData.TabName = selected.TabName;
                        _headerData.EntityId = selected.EntityId;
                        // Matching against the combo list makes the selected value the list's own
                        // string. When no entry matches, Component is set to null so the combo
                        // shows no selection.
                        List<string> getCompoName = _componentList.Where(x => x.Equals(selected.Component.ToString())).ToList();
                        if (getCompoName != null && getCompoName.Count > 0)
                        {
                            _headerData.Component = getCompoName[0];
                        }
                        else
                        {
                            _headerData.Component = null;
                        }

                        // Swapping the buttons routes the next submit to UpdateProcess, which
                        // relies on the TabId set above.
                        btnSave.Visibility = Visibility.Collapsed;
                        btnUpdate.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ClearProcess();
                        MSGHelper MSGHelper = new MSGHelper();
                        MSGHelper.MessageBox(CalroVio.Enums.MessageType.OkOnly, "You can not access system tabids.");
                    }
                }
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            SaveProcesss();
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            UpdateProcess();
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }

        /// <summary>
        /// Creates a new tab in order: header check, duplicate-name check, id allocation, then
        /// insert. The &amp;&amp; short-circuit keeps the database name check from running while
        /// the header is incomplete.
        /// </summary>
        private void SaveProcesss()
        {
            if (Headervalidation() && ValidationForSaving())
            {
                int maxTabId = 0;
                // The next id is one above the highest id of 500 or more, or 501 when none exist.
                // For example, with ids 501 and 507 present the new tab gets 508.
                var getmaxid = " select isnull(Max(TabId)+1,501) from " + FTables.LandevelStockLedgerTabIds.ToString() + " where TabId >= 500";
                string result = new GetDataBaseResultHelper().GetResultFromDB(getmaxid);
                if (!string.IsNullOrEmpty(result))
                {
                    // If the result does not parse, maxTabId stays 0 and that value goes into the
                    // insert.
                    int.TryParse(result, out maxTabId);
                    string savingquery = PrepareSavingQuery(maxTabId);

                    // An empty return is taken as success. Any other text skips the reload and
                    // message and leaves the form filled.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(savingquery)))
                    {
                        GetExistingData();
                        MSGHelper MSGHelper = new MSGHelper();
                        MSGHelper.MessageBox(CalroVio.Enums.MessageType.OkOnly, "Stock Ledger Tab Created Successfully.");
                        ClearProcess();
                    }
                }
            }
        }

        private string PrepareSavingQuery(int maxTabId)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(PrepareLedgerQuery(maxTabId));
            return stringBuilder.ToString();
        }

        /// <summary>
        /// String values are quoted here after their quotes are doubled, because the helper
        /// receives them as literal SQL text, while TabId goes in as an int. For example, the name
        /// O'Neil becomes 'O''Neil'.
        /// </summary>
        private string PrepareLedgerQuery(int maxTabId)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("ComponentName", "'" + EscapeSql(_headerData.Component) + "'");
            data.Add("TabId", maxTabId);
            data.Add("TabName", "'" + EscapeSql(_headerData.TabName) + "'");

            return new PrepareQueryHelper().PrepareInsertQuery(FTables.LandevelStockLedgerTabIds.ToString(), data);
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal. Null passes
        /// through unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Checks the component first, then the tab name, and shows a message only for the first
        /// one missing. It returns true only when both are non-empty, and focus returns to the name
        /// box on either failure.
        /// </summary>
        private bool Headervalidation()
        {
            if (!string.IsNullOrEmpty(_headerData.Component))
            {
                if (!string.IsNullOrEmpty(_headerData.TabName))
                {
                    return true;
                }
                else
                {
                    new MSGHelper().MessageBox(CalroVio.Enums.MessageType.OkOnly, "Please Enter the TabName");
                    txtTabName.Focus();
                }
            }
            else
            {
                new MSGHelper().MessageBox(CalroVio.Enums.MessageType.OkOnly, "Please Select Component");
                txtTabName.Focus();
            }
            return false;
        }

        /// <summary>
        /// Asks the database whether the tab name already exists; the query yields 1 or 0. Only an
        /// exact "0" counts as free, so null or any other result is treated as a duplicate.
        /// </summary>
        private bool ValidationForSaving()
        {
            string validateQuery = " if exists(select TabName from " + FTables.LandevelStockLedgerTabIds.ToString() + " Where TabName = '" + EscapeSql(_headerData.TabName) + "')" + Environment.NewLine +
                " select 1 else select 0 ";

            string result = new GetDataBaseResultHelper().GetResultFromDB(validateQuery);

            if (result == "0")
            {
                return true;
            }
            else
            {
                new MSGHelper().MessageBox(CalroVio.Enums.MessageType.OkOnly, "Already TabName Exists, Please Enter Another TabName");
                txtTabName.Focus();
                return false;
            }
        }

        /// <summary>
        /// Updates the tab loaded by double-click. TabId &gt; 0 stops a submit after ClearProcess
        /// has reset the id. Unlike saving, no duplicate-name check is made here.
        /// </summary>
        private void UpdateProcess()
        {
            if (Headervalidation() && _headerData.TabId > 0)
            {
                string updatequery = PrepareUpdatationQuery();

                if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(updatequery)))
                {
                    GetExistingData();
                    MSGHelper MSGHelper = new MSGHelper();
                    MSGHelper.MessageBox(CalroVio.Enums.MessageType.OkOnly, "Stock Ledger Tab Updated Successfully.");
                    ClearProcess();
                }
            }
        }

        private string PrepareUpdatationQuery()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(PrepareLedgerUpdationQuery());
            return stringBuilder.ToString();
        }

        private string PrepareLedgerUpdationQuery()
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("ComponentName", "'" + EscapeSql(_headerData.Component) + "'");
            data.Add("TabName", "'" + EscapeSql(_headerData.TabName) + "'");
            // The WHERE clause selects the one row by TabId. TabId is not in the set list, so the
            // id itself never changes.
            return new PrepareQueryHelper().PrepareUpdateQuery(FTables.LandevelStockLedgerTabIds.ToString(), data, " Where TabId =" + _headerData.TabId.ToString());
        }


        /// <summary>
        /// Resets the shared header in place and makes Save the visible action again, so the next
        /// submit creates a new tab. EntityId is left as it was.
        /// </summary>
        private void ClearProcess()
        {
            txtTabName.Focus();
            _headerData.TabId = 0;
            _headerData.TabName = string.Empty;
            _headerData.Component = null;

            btnUpdate.Visibility = Visibility.Collapsed;
            btnSave.Visibility = Visibility.Visible;
        }

        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            FindProcess();
        }

        /// <summary>
        /// Rebuilds the list view from treelist, keeping entries whose TabName contains the search
        /// text, ignoring case. An empty search box matches every entry. Items get the same
        /// double-click handler as in GetExistingData.
        /// </summary>
        private void FindProcess()
        {
            lvColumns.Items.Clear();

            List<LandevelTabIdsData> filterdataList = treelist.Where(x => x.TabName.ToLower().Contains(txtSearch.Text.ToLower())).ToList();

            if (filterdataList != null && filterdataList.Count > 0)
            {
                foreach (LandevelTabIdsData fts in filterdataList)
                {
                    ListViewItem lvitem = new ListViewItem();
                    lvitem.Content = fts.TabName;
                    lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                    lvitem.Tag = fts;
                    this.lvColumns.Items.Add(lvitem);
                }
            }
        }

        /// <summary>
        /// Pressing Enter in the search box runs the same filter as the Find button.
        /// </summary>
        private void txtSearch_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                FindProcess();
            }
        }
    }
}
