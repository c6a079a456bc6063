/*
 * Maintains rows of dbo.FusilPopupFillingQuery, each linking a popup button name to a filling
 * query name, a stored procedure name and a tab name. GetExistingData loads every row into
 * treelist and the list view. Double-clicking an item rereads that row by EntityId into
 * _headerData, which is bound to the header panel, and switches the form from Save to Update. Save
 * and Update both run Headervalidation, then a duplicate check on the button and filling query
 * pair, then execute SQL built from _headerData; on success they reload the list and call
 * ClearProcess. FindProcess filters the already loaded treelist in memory and does not query the
 * database again.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using GarbeVik;
using JalveRio.Helpers;
using JalveRio.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for FusilPopUpFillingQueryUC.xaml
    /// </summary>
    public partial class FusilPopUpFillingQueryUC
    {
        /// <summary>
        /// Rows loaded by GetExistingData, each holding only EntityId and the button name;
        /// FindProcess filters this list instead of querying again.
        /// </summary>
        List<FPopGettingQueryData> treelist;
        /// <summary>
        /// Last list item that was double-clicked.
        /// </summary>
        ListViewItem editLvitem;
        ToolDesignerHelper _tth;
        /// <summary>
        /// Source for comboTabName; Lvitem_MouseDoubleClick sets TabName only when the stored tab
        /// name appears in this list.
        /// </summary>
        List<string> tabNamesList = null;
        List<FToolMstData> fillingQueryList = null;
        /// <summary>
        /// Source for comboButtonName; an edited row's button is taken from this list by exact
        /// name, so a stored name that is not in it leaves the previous Button in place.
        /// </summary>
        List<FToolMstData> buttonlist = null;
        /// <summary>
        /// Bound to wpheader. Save, Update and both duplicate checks read the entered values from
        /// it, and its EntityId names the row that an update targets.
        /// </summary>
        FPopGettingQueryData _headerData;
        MSGHelper _msgh;


        /// <summary>
        /// Binds an empty header entry, fills both combo boxes, then loads the saved rows into the
        /// list.
        /// </summary>
        public FusilPopUpFillingQueryUC()
        {
            InitializeComponent();
            _headerData = new FPopGettingQueryData();
            wpheader.DataContext = _headerData;
            buttonlist = _tth.GetPopupButtonName();
            comboButtonName.ItemsSource = buttonlist;
            tabNamesList = _tth.GetTabNamesList();
            comboTabName.ItemsSource = tabNamesList;
            GetExistingData();
        }

        /// <summary>
        /// Rebuilds treelist and the list view from every row of the table. Only EntityId and the
        /// button name are copied; the other selected columns are read again from the database when
        /// an item is double-clicked. With a null table or no rows, the list view stays empty after
        /// the Clear.
        /// </summary>
        void GetExistingData()
        {
            treelist = new List<FPopGettingQueryData>();
            lvColumns.Items.Clear();
            string popupList = "select EntityId as EntityId,ButtonName as BButtonName," +
                            "FillingQueryName as FillingQueryId,SPName as SPName,TabName as TabName" +
                            " from dbo.FusilPopupFillingQuery";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(popupList);

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FPopGettingQueryData _newdata = new FPopGettingQueryData();
                    _newdata.EntityId = Convert.ToInt32(dt.Rows[i]["EntityId"]);
                    _newdata.Button.Name = dt.Rows[i]["BButtonName"].ToString();
                    treelist.Add(_newdata);
                }

                foreach (var item in treelist)
                {
                    ListViewItem lvitem = new ListViewItem();
                    lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                    lvitem.Content = item.Button.Name;
                    // Tag carries the entry so that the double-click handler can read its
                    // EntityId.
                    lvitem.Tag = item;
                    lvColumns.Items.Add(lvitem);
                }
            }
        }

        /// <summary>
        /// Loads the clicked row into the header for editing. The row is reread by EntityId, the
        /// button and tab are matched by text against the combo lists, and the filling query and SP
        /// names are copied as text. EntityId is kept on _headerData so that UpdateQuery targets
        /// that row, and the form then shows Update instead of Save. An entry with EntityId of zero
        /// or less is refused: the header is cleared and a message is shown.
        /// </summary>
        private void Lvitem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            editLvitem = sender as ListViewItem;
            if (editLvitem != null)
            {
                if (editLvitem.Tag != null)
                {
                    FPopGettingQueryData _editData = editLvitem.Tag as FPopGettingQueryData;
                    if (_editData != null)
                    {
                        if (_editData.EntityId > 0)
                        {
                            string editQuery = "select * from dbo.FusilPopupFillingQuery Where EntityId = " + _editData.EntityId.ToString();
                            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(editQuery);

                            if (dt != null && dt.Rows.Count > 0)
                            {
                                // Equals is case-sensitive, so a combo entry "Ok" does not match a
                                // stored "OK", and in that case Button keeps its previous value.
                                List<FToolMstData> btnData = buttonlist.Where(x => x.Name.ToString().Equals(dt.Rows[0]["ButtonName"].ToString())).ToList();
                                if (btnData != null && btnData.Count() > 0)
                                {
                                    _headerData.Button = btnData[0];
                                }
                                _headerData.FillingQuery.Name = dt.Rows[0]["FillingQueryName"].ToString();

                                List<string> tabNameData = tabNamesList.Where(x => x.Equals(dt.Rows[0]["TabName"].ToString())).ToList();
                                if (tabNameData != null && tabNameData.Count() > 0)
                                {
                                    _headerData.TabName = tabNameData[0];
                                }

                                _headerData.SPName = dt.Rows[0]["SPName"].ToString();
                                _headerData.EntityId = _editData.EntityId;
                            }
                            // Switches to update mode even when the reread returned no row; in
                            // that case the header keeps its earlier values.
                            btnSave.Visibility = Visibility.Hidden;
                            btnUpdate.Visibility = Visibility.Visible;
                            
                        }
                        else
                        {
                            ClearProcess();
                            MSGHelper msg = new MSGHelper();
                            msg.MessageBox(Enums.MessageType.Message, "You can not access system tabids.");
                           
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Inserts a new row only if the header passes Headervalidation and the button and filling
        /// query pair does not exist yet. An empty result from ExecuteQueryFromDB counts as
        /// success; any other result leaves both the form and the list unchanged.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (Headervalidation())
            {
                if (ValidationForSaving())
                {
                    StringBuilder stbuilder = new StringBuilder();
                    stbuilder.AppendLine(SaveProcess());

                    string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(stbuilder.ToString());
                    if (string.IsNullOrEmpty(result))
                    {
                        // The list is reloaded before clearing so that the new row appears in it.
                        GetExistingData();
                        _msgh.ToastMessage(Enums.MessageType.Message, "Popup Filling Query Saved Successfully.");
                        ClearProcess();
                    }
                }                
            }
        }
        /// <summary>
        /// Builds the INSERT text from the four header values, each passed through
        /// GetStringValueForPostingNew; EntityId is not part of the column list.
        /// </summary>
        private string SaveProcess()
        {
            PrepareQueryHelper _prepareQueryHelper = new PrepareQueryHelper();
            Dictionary<string, object> columValuePair = new Dictionary<string, object>();

            columValuePair.Add("ButtonName", _prepareQueryHelper.GetStringValueForPostingNew(_headerData.Button.Name));
            columValuePair.Add("FillingQueryName", _prepareQueryHelper.GetStringValueForPostingNew(_headerData.FillingQuery.Name));
            columValuePair.Add("SPName", _prepareQueryHelper.GetStringValueForPostingNew(_headerData.SPName.ToString()));
            columValuePair.Add("TabName", _prepareQueryHelper.GetStringValueForPostingNew(_headerData.TabName.ToString()));

            return _prepareQueryHelper.PrepareInsertQuery(Enums.FTables.FusilPopupFillingQuery.ToString(), columValuePair);
        }

        void ClearProcess()
        {
            // Button and FillingQuery are reset to empty instances, because Headervalidation and
            // SaveProcess read members of them directly. TabName is set to null.
            _headerData.Button = new FToolMstData();
            _headerData.FillingQuery = new FToolMstData();
            _headerData.TabName = null;
            _headerData.SPName = string.Empty;
            // Returns the form to Save mode.
            btnSave.Visibility = Visibility.Visible;
            btnUpdate.Visibility = Visibility.Hidden;
        }
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }
        /// <summary>
        /// Follows the same flow as btnSave_Click, but the duplicate check skips the row being
        /// edited and the SQL is an UPDATE on _headerData.EntityId.
        /// </summary>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (Headervalidation())
            {
                if (ValidationForUpdate())
                {
                    StringBuilder stbuilder = new StringBuilder();
                    stbuilder.AppendLine(UpdateQuery());
                    
                    string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(stbuilder.ToString());
                    if (string.IsNullOrEmpty(result))
                    {
                        GetExistingData();
                        _msgh.ToastMessage(Enums.MessageType.Message, " Popup Filling Query Updated Successfully.");
                        ClearProcess();
                        btnSave.Visibility = Visibility.Visible;
                        btnUpdate.Visibility = Visibility.Hidden;
                    }
                }
            }
        }
        /// <summary>
        /// Sets the same four columns as SaveProcess and limits the update to the row whose
        /// EntityId the double-click handler loaded.
        /// </summary>
        private string UpdateQuery()
        {
            PrepareQueryHelper _prepareQueryHelper = new PrepareQueryHelper();
            Dictionary<string, object> columValuePair = new Dictionary<string, object>();
            columValuePair.Add("ButtonName", _prepareQueryHelper.GetStringValueForPostingNew(_headerData.Button.Name));
            columValuePair.Add("FillingQueryName", _prepareQueryHelper.GetStringValueForPostingNew(_headerData.FillingQuery.Name));
            columValuePair.Add("SPName", _prepareQueryHelper.GetStringValueForPostingNew(_headerData.SPName.ToString()));
            columValuePair.Add("TabName", _prepareQueryHelper.GetStringValueForPostingNew(_headerData.TabName.ToString()));
            return _prepareQueryHelper.PrepareUpdateQuery(Enums.FTables.FusilPopupFillingQuery.ToString(), columValuePair, " Where EntityId = " + _headerData.EntityId.ToString());
        }

        private void combopopUpBtnName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Checks the fields in a fixed order (button, filling query, tab, SP name) and reports
        /// only the first one that is missing. For example, if a button is chosen but the filling
        /// query is empty, the message is "Please Enter Filling Query" and the tab and SP name are
        /// not checked.
        /// </summary>
        private bool Headervalidation()
        {
            MSGHelper _msg = new MSGHelper();
            if (!string.IsNullOrEmpty(_headerData.Button.Name))
            {
                if (!string.IsNullOrEmpty(_headerData.FillingQuery.Name))
                {
                    if (!string.IsNullOrEmpty(_headerData.TabName))
                    {
                        if (!string.IsNullOrEmpty(_headerData.SPName.ToString()))
                        {
                            return true;
                        }
                        else
                        {
                            _msg = new MSGHelper();
                            _msg.MessageBox(Enums.MessageType.Message, "Please Enter SP Name");
                            return false;
                        }
                    }
                    else
                    {
                        _msg = new MSGHelper();
                        _msg.MessageBox(Enums.MessageType.Message, "Please Select Tab Name");
                        return false;
                    }
                }
                else
                {
                    _msg = new MSGHelper();
                    _msg.MessageBox(Enums.MessageType.Message, "Please Enter Filling Query");
                    return false;
                }
            }
            else
            {
                _msg = new MSGHelper();
                _msg.MessageBox(Enums.MessageType.Message, "Please Select Button Name");
                return false;
            }
        }
        /// <summary>
        /// Asks the database whether any row already has this button and filling query pair. The
        /// T-SQL returns 1 or 0, and only "0" allows the save; any other result blocks it with a
        /// message. Single quotes are doubled so that a name such as Cust's stays inside the string
        /// literal.
        /// </summary>
        private bool ValidationForSaving()
        {
            string query = "if Exists( Select ButtonName,FillingQueryName from " + Enums.FTables.FusilPopupFillingQuery.ToString() + " Where ButtonName = '" + _headerData.Button.Name.Replace("'", "''") + "' and FillingQueryName = '" + _headerData.FillingQuery.Name.Replace("'", "''") + "')select 1 else select 0 ";

            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (result == "0")
            {
                return true;
            }
            else
            {
                MSGHelper _msg = new MSGHelper();
                _msg.MessageBox(Enums.MessageType.Message, "Already ButtonName and Filling Query Name Exists");
                return false;
            }
        }

        /// <summary>
        /// Works like ValidationForSaving, but rows with the edited EntityId are excluded, so
        /// saving a row under its own unchanged names is not treated as a duplicate. For example,
        /// editing row 5 with its stored pair finds only row 5, which is excluded, so the result is
        /// 0.
        /// </summary>
        private bool ValidationForUpdate()
        {
            string query = "if Exists( Select ButtonName,FillingQueryName from " + Enums.FTables.FusilPopupFillingQuery.ToString() + " Where ButtonName = '" + _headerData.Button.Name.Replace("'", "''") + "' and FillingQueryName = '" + _headerData.FillingQuery.Name.Replace("'", "''") + "' and EntityId != " + _headerData.EntityId + ")select 1 else select 0 ";

            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (result == "0")
            {
                return true;
            }
            else
            {
                MSGHelper _msg = new MSGHelper();
                _msg.MessageBox(Enums.MessageType.Message, "Already ButtonName and Fililing Query Name Exists");
                return false;
            }
        }

        /// <summary>
        /// Opens the report of the popup filling query rows in a modal window of 700 by 550; menu
        /// item id 0 is passed to both the report design and the report control.
        /// </summary>
        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            int MenuItemId = 0;
            PendingFillingQueryReportDesign _reportDesign = new PendingFillingQueryReportDesign();
            PendingFillingQueryReportUC reportWindow = new PendingFillingQueryReportUC(MenuItemId, _reportDesign.ReportDesign(MenuItemId), false);
            var winTitle = "";
            CustomWindow _win = new CustomWindow(reportWindow, winTitle, "Close", "Pop Up Filling Query Report");
            _win.Width = 700;
            _win.Height = 550;
            // The report receives its host window before ShowDialog, which blocks until the window
            // is closed.
            reportWindow.win = _win;
            _win.ShowDialog();

        }

        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            FindProcess();
        }

        /// <summary>
        /// Filters the cached treelist with a case-insensitive substring match on the button name.
        /// An empty search box matches every entry, because Contains returns true for an empty
        /// string. The new list items get the same double-click handler as in GetExistingData.
        /// </summary>
        void FindProcess()
        {
            lvColumns.Items.Clear();
            var list = treelist.Where(x => x.Button.Name.ToLower().Contains(txtSearch.Text.ToLower())).ToList();

            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    ListViewItem lvitem = new ListViewItem();
                    lvitem.Content = item.Button.Name;
                    lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                    lvitem.Tag = item;
                    lvColumns.Items.Add(lvitem);
                }
            }
        }

        /// <summary>
        /// Pressing Enter in the search box runs the same filter as the Find button.
        /// </summary>
        private void txtSearch_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                FindProcess();
            }
        }
    }
}
