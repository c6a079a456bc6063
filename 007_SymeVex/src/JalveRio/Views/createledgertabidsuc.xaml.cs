/*
 * A WPF user control that maintains rows of FusilLedgerTabIds. It lists existing ledger tabs,
 * filters them by name, creates tabs with ids from 501 upward, and edits tabs whose id is above
 * 500. The header panel binds to one FusilTabIdsData instance. Double-clicking a list item copies
 * that tab into the header and swaps Save for Update, and ClearProcess swaps them back. Loaded
 * rows are cached in treelist, which filtering reads and each save or update reloads. Queries are
 * built as strings, partly through PrepareQueryHelper, and run through GetDataBaseResultHelper,
 * where an empty result means success.
 */
using System;
using System.Data;
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using JalveRio.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for CreateLedgerTabIdsUC.xaml
    /// </summary>
    public partial class CreateLedgerTabIdsUC : UserControl
    {
        /// <summary>
        /// Cache of all rows from the last load; FindProcess filters this list instead of querying
        /// again.
        /// </summary>
        private List<FusilTabIdsData> treelist;
        private ListViewItem editLvitem;
        private ToolDesignerHelper _tth;
        private FusilTabIdsData _headerData;
        /// <summary>
        /// Component names that feed the combo. A double-clicked tab's Component is matched against
        /// this list.
        /// </summary>
        private List<string> _componentList;

        public CreateLedgerTabIdsUC()
        {
            InitializeComponent();
            _headerData = new FusilTabIdsData();
            wpheader.DataContext = _headerData;
            _componentList = _tth.GetComponentsList();
            comboComponent.ItemsSource = _componentList;
            GetExistingData();
            txtTabName.Focus();
        }

        /// <summary>
        /// Rebuilds both the cache and the list view from the table ordered by TabName. Every item
        /// gets the double-click handler that loads it for editing.
        /// </summary>
        public void GetExistingData()
        {
            treelist = new List<FusilTabIdsData>();
            lvColumns.Items.Clear();
            string query = " select * from dbo.FusilLedgerTabIds order by TabName";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            // An empty table leaves both the cache and the list view empty.
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FusilTabIdsData data = new FusilTabIdsData();
                    data.TabId = Convert.ToInt32(dt.Rows[i]["TabId"]);
                    data.TabName = dt.Rows[i]["TabName"].ToString();
                    if (data.Component != null)
                    {
                        data.Component = dt.Rows[i]["ComponentName"].ToString();
                    }
                    treelist.Add(data);
                }
            }
            foreach (FusilTabIdsData tresss in treelist)
            {
                ListViewItem lvitem = new ListViewItem();
                lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                lvitem.Content = tresss.TabName;
                // Tag carries the data object so the double-click handler can read the tab without
                // a query.
                lvitem.Tag = tresss;
                lvColumns.Items.Add(lvitem);
            }
        }

        private void Lvitem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            editLvitem = sender as ListViewItem;
            if (editLvitem != null && editLvitem.Tag != null)
            {
                FusilTabIdsData data = editLvitem.Tag as FusilTabIdsData;
                if (data != null)
                {
                    // Only ids above 500 can be edited. For example, 501 loads into the header,
                    // while 500 or lower clears the header and shows the system-tab message.
                    if (!string.IsNullOrEmpty(data.TabName) && data.TabId > 500)
                    {
                        _headerData.TabId = data.TabId;
                        _headerData.TabName = data.TabName;
                        _headerData.EntityId = data.EntityId;
                        // Exact string equality with an entry of _componentList, so the combo
                        // selects one of its own items; no match leaves Component null.
                        List<string> component = _componentList.Where(x => x.Equals(data.Component.ToString())).ToList();
                        if (component != null && component.Count > 0)
                        {
                            _headerData.Component = component[0];
                        }
                        else
                        {
                            _headerData.Component = null;
                        }
                        // After the swap, the next action updates this TabId instead of inserting
                        // a new tab.
                        btnSave.Visibility = Visibility.Collapsed;
                        btnUpdate.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ClearProcess();
                        MSGHelper msgh = new MSGHelper();
                        msgh.MessageBox(MessageType.Information, "You can not access system tabids.");
                    }
                }
            }
        }

        private void SaveProcesss()
        {
            // The header check runs first, so the name-exists query only runs with a non-empty
            // TabName.
            if (Headervalidation() && ValidationForSaving())
            {
                int maxTabId = 0;
                // The next id is the largest TabId at or above 500, plus one, or 501 when none
                // exist. For example, ids 501 and 502 give 503, and only ids below 500 give 501.
                string approval_MaxId_Query = " select isnull(Max(TabId)+1,501) from " + FTables.FusilLedgerTabIds.ToString() + " where TabId >= 500";
                string findMaxId = new GetDataBaseResultHelper().GetResultFromDB(approval_MaxId_Query);
                if (!string.IsNullOrEmpty(findMaxId))
                {
                    // A non-numeric result leaves maxTabId at 0, which is then used in the insert.
                    int.TryParse(findMaxId, out maxTabId);
                    string query = PrepareSavingQuery(maxTabId);
                    string saved = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
                    if (string.IsNullOrEmpty(saved))
                    {
                        // Reloads before clearing so the new tab appears in the list.
                        GetExistingData();
                        MSGHelper msgh = new MSGHelper();
                        msgh.MessageBox(MessageType.Information, "Ledger Tab Created Successfully.");
                        ClearProcess();
                    }
                }
            }
        }

        private bool ValidationForSaving()
        {
            // Exact match on TabName, with single quotes doubled inside the literal.
            string existsqry = " if exists(select TabName from " + FTables.FusilLedgerTabIds.ToString() + " Where TabName = '" + _headerData.TabName.Replace("'", "''") + "')" + Environment.NewLine +
                            " select 1 else select 0 ";
            // Any result other than "0" is treated as an existing name.
            if (new GetDataBaseResultHelper().GetResultFromDB(existsqry) == "0")
            {
                return true;
            }
            else
            {
                MSGHelper msgh = new MSGHelper();
                msgh.MessageBox(MessageType.Information, "Already TabName Exists, Please Enter Another TabName");
                txtTabName.Focus();
            }
            return false;
        }

        private void UpdateProcess()
        {
            // TabId above 0 is only set by a double-click, and ClearProcess resets it to 0, so
            // Update acts only on a loaded tab.
            if (Headervalidation() && _headerData.TabId > 0)
            {
                string query = PrepareUpdatationQuery();
                string updated = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
                if (string.IsNullOrEmpty(updated))
                {
                    GetExistingData();
                    MSGHelper msgh = new MSGHelper();
                    msgh.MessageBox(MessageType.Information, "Ledger Tab Updated Successfully.");
                    ClearProcess();
                }
            }
        }

        private bool Headervalidation()
        {
            MSGHelper msgh;
            // Component is checked before TabName; both failure messages move focus to the tab
            // name box.
            if (!string.IsNullOrEmpty(_headerData.Component))
            {
                if (!string.IsNullOrEmpty(_headerData.TabName))
                {
                    return true;
                }
                else
                {
                    msgh = new MSGHelper();
                    msgh.MessageBox(MessageType.Information, "Please Enter the TabName");
                    txtTabName.Focus();
                }
            }
            else
            {
                msgh = new MSGHelper();
                msgh.MessageBox(MessageType.Information, "Please Select Component");
                txtTabName.Focus();
            }
            return false;
        }

        /// <summary>
        /// Wraps the single insert statement; AppendLine adds a trailing newline to the query.
        /// </summary>
        private string PrepareSavingQuery(int maxTabId)
        {
            StringBuilder qry = new StringBuilder();
            qry.AppendLine(PrepareLedgerQuery(maxTabId));
            return qry.ToString();
        }

        private string PrepareUpdatationQuery()
        {
            StringBuilder qry = new StringBuilder();
            qry.AppendLine(PrepareLedgerUpdationQuery());
            return qry.ToString();
        }

        private string PrepareLedgerQuery(int maxTabId)
        {
            Dictionary<string, object> fieldValueList = new Dictionary<string, object>();
            // Values are passed as ready SQL fragments: text already wrapped in single quotes, and
            // TabId as a number.
            fieldValueList.Add("ComponentName", ("'" + _headerData.Component + "'"));
            fieldValueList.Add("TabId", maxTabId);
            fieldValueList.Add("TabName", "'" + _headerData.TabName.Replace("'", "''") + "'");
            PrepareQueryHelper prepareQueryHelper = new PrepareQueryHelper();
            return prepareQueryHelper.PrepareInsertQuery(FTables.FusilLedgerTabIds.ToString(), fieldValueList);
        }

        private string PrepareLedgerUpdationQuery()
        {
            Dictionary<string, object> fieldValueList = new Dictionary<string, object>();
            fieldValueList.Add("ComponentName", ("'" + _headerData.Component + "'"));
            fieldValueList.Add("TabName", ("'" + _headerData.TabName.Replace("'", "''") + "'"));
            PrepareQueryHelper prepareQueryHelper = new PrepareQueryHelper();
            // The update filters on the current TabId and leaves the id itself unchanged.
            return prepareQueryHelper.PrepareUpdateQuery(FTables.FusilLedgerTabIds.ToString(), fieldValueList, (" Where TabId =" + _headerData.TabId.ToString()));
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
        /// Returns the form to insert mode: clears the id, name and component, and shows Save
        /// instead of Update.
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

        private void FindProcess()
        {
            lvColumns.Items.Clear();
            // Case-insensitive substring match over the cached rows, keeping their TabName order;
            // empty search text matches every row.
            List<FusilTabIdsData> results = treelist.Where(x => x.TabName.ToLower().Contains(txtSearch.Text.ToLower())).ToList();
            if (results != null && results.Count > 0)
            {
                foreach (FusilTabIdsData ld in results)
                {
                    ListViewItem lvitem = new ListViewItem();
                    lvitem.Content = ld.TabName;
                    lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                    lvitem.Tag = ld;
                    lvColumns.Items.Add(lvitem);
                }
            }
        }

        private void txtSearch_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the search box runs the same filter as the Find button.
            if (e.Key == Key.Return)
            {
                FindProcess();
            }
        }
    }
}
