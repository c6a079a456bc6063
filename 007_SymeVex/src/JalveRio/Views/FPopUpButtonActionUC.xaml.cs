/*
 * A WPF form for maintaining rows of the FusilAssignPopupBAData table, each linking a popup button
 * name to a menu item with a tab name, position, caption, hide flag and width. The constructor
 * fills the module, button and tab combo boxes and loads the saved rows into the list view.
 * Picking a module, then a submodule, narrows the transaction list. Double-clicking a saved row
 * copies it into the bound _headerData and switches from Save to Update. Both Save and Update
 * validate, build SQL through PrepareQueryHelper and run it, then reload the list and clear the
 * form. A report window lists the same table.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using JalveRio.Helpers;
using JalveRio.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for FPopUpButtonActionUC.xaml
    /// </summary>
    public partial class FPopUpButtonActionUC : UserControl
    {
        /// <summary>
        /// Holds every row loaded by GetExistingData with only EntityId and button name filled.
        /// FindProcess filters this list, so a search never queries the database again.
        /// </summary>
        List<PopUpButtonActionDataUC> treelist;
        /// <summary>
        /// The object bound to the header panel. Every edit, validation and generated query reads
        /// from or writes to it.
        /// </summary>
        PopUpButtonActionDataUC _headerData;
        ListViewItem editLvitem;
        ToolDesignerHelper _tth = new ToolDesignerHelper();
        List<MstType> modulesList;
        /// <summary>
        /// Holds the list comboModule_SelectionChanged built most recently, including the appended
        /// "Other Tabs" entry. It stays null until a module with Id above zero is chosen.
        /// </summary>
        List<MstType> subModuleslist;
        /// <summary>
        /// Holds the transaction list comboSubModule_SelectionChanged built most recently. The
        /// double-click handler may add an item to it.
        /// </summary>
        List<FusilMenuItemData> MenuItemNameList;
        List<FToolMstData> buttonlist;
        MSGHelper _msgh = new MSGHelper();
        List<string> tabNamesList;
        public FPopUpButtonActionUC()
        {
            // _headerData is created before InitializeComponent so it already exists when the
            // header panel's DataContext is set two lines below.
            _headerData = new PopUpButtonActionDataUC();
            InitializeComponent();
            wpheader.DataContext = _headerData;
            modulesList = _tth.GetModulesList();
            comboModule.ItemsSource = modulesList;
            buttonlist = _tth.GetPopupButtonGettingQuery(); 
            comboButtonName.ItemsSource = buttonlist;
            tabNamesList = _tth.GetTabNamesList();
            cbTabName.ItemsSource = tabNamesList;
            GetExistingData();
        }

        #region SAVE PROCESS
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // && stops after the first failure, so ValidationForSaving runs only once Transaction
            // and Button are known to be non-null. It dereferences both.
            if (ValidationProcess() && ValidationForSaving())
            {
                StringBuilder queryBuilder = new StringBuilder();
                queryBuilder.AppendLine(SaveProcess());
                string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(queryBuilder.ToString());
                // An empty or null result from ExecuteQueryFromDB counts as success. Any other
                // text leaves the form and list unchanged.
                if (string.IsNullOrEmpty(result))
                {
                    GetExistingData();
                    _msgh.ToastMessage(MessageType.Information, "Popup Button Action Query Saved Successfully."); 
                    ClearProcess();
                }
            }
        }
        private string SaveProcess()
        {
         
            PrepareQueryHelper pqh = new PrepareQueryHelper();
            Dictionary<string, object> InsertData = new Dictionary<string, object>();
            // MenuItemId, IsHide and Width are passed unconverted. Button name, tab name and
            // caption go through GetStringValueForPostingNew. Position is passed as its string
            // form.
            InsertData.Add("MenuItemId", _headerData.Transaction.MenuItemId);
            InsertData.Add("ButtonName", pqh.GetStringValueForPostingNew(_headerData.Button.Name));
            InsertData.Add("TabName", pqh.GetStringValueForPostingNew(_headerData.TabName.ToString()));
            InsertData.Add("Position", _headerData.Position.ToString());
            // ClearProcess resets Caption to string.Empty, not null, so this ToString call still
            // has a value after a clear.
            InsertData.Add("Caption", pqh.GetStringValueForPostingNew(_headerData.Caption.ToString()));
            InsertData.Add("IsHide", _headerData.IsHide);
            InsertData.Add("Width", _headerData.Width);
            return pqh.PrepareInsertQuery(FTables.FusilAssignPopupBAData.ToString(), InsertData);
        }
        #endregion
        #region GET EXISTED DATA
        private void GetExistingData()
        {
            // A new list replaces the old one and the view is emptied, so calling this again
            // rebuilds everything instead of adding duplicates.
            treelist = new List<PopUpButtonActionDataUC>();
            lvColumns.Items.Clear();
            // The query returns several columns, but the loop keeps only EntityId and BButtonName.
            // The other fields are read per row on double-click.
            var query = "select dbo.MenuItemName(MenuItemId) As MenuItemName,EntityId as EntityId ,MenuItemId as MenuItemId, ButtonName as BButtonName,TabName as TabName,Position as Position,IsHide as IsHide,Width as Width, Caption as Caption from dbo.FusilAssignPopupBAData";
            var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    PopUpButtonActionDataUC ptdata = new PopUpButtonActionDataUC();
                    ptdata.EntityId = Convert.ToInt32(dt.Rows[i]["EntityId"]);
                    ptdata.Button.Name = dt.Rows[i]["BButtonName"].ToString();
                    treelist.Add(ptdata);
                }
            }
            foreach (var item in treelist)
            {
                ListViewItem lvitem = new ListViewItem();
                // Every list item gets the double-click handler and carries its data object in
                // Tag. The handler reads Tag to find the EntityId.
                lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                lvitem.Content = item.Button.Name;
                lvitem.Tag = item;
                lvColumns.Items.Add(lvitem);
            }
        }
        private void Lvitem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            editLvitem = sender as ListViewItem;
            if (editLvitem != null && editLvitem.Tag != null)
            {
                PopUpButtonActionDataUC cellData = editLvitem.Tag as PopUpButtonActionDataUC;
                if (cellData != null)
                {
                    // Rows with EntityId 0 or below are refused. The form is cleared and a message
                    // is shown instead of loading the row.
                    if (cellData.EntityId > 0)
                    {
                        // The full row is fetched again by EntityId, so the form always shows the
                        // current database values rather than the cached list data.
                        var EditQuery = "select * from dbo.FusilAssignPopupBAData Where EntityId = " + cellData.EntityId.ToString() + "";
                        var dt = new GetDataBaseResultHelper().GetDataTableByQuery(EditQuery);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // The button is matched by exact name against the combo's list. If
                            // nothing matches, _headerData.Button keeps its previous value.
                            var getbuttonname = buttonlist.Where(x => x.Name.ToString().Equals(dt.Rows[0]["ButtonName"].ToString())).ToList();
                            if (getbuttonname != null && getbuttonname.Count() > 0)
                            {
                                _headerData.Button = getbuttonname[0];
                            }
                            // The row's MenuItemId is found in the session's menu item list by
                            // comparing string forms. That finds the module name and the parent id
                            // for the submodule.
                            var fmdata = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.ToString().Equals(dt.Rows[0]["MenuItemId"].ToString())).FirstOrDefault();
                            if (fmdata != null)
                            {
                                if (modulesList != null)
                                {
                                    _headerData.Module = modulesList.Where(x => x.Name.Equals(fmdata.Module)).FirstOrDefault();
                                    var subModulefmdata = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.Equals(fmdata.MenuItemId)).FirstOrDefault();
                                    if (subModulefmdata != null)
                                    {
                                        // The submodule can only be set if subModuleslist is
                                        // already filled, that is if a module was chosen since
                                        // this control was created. Otherwise SubModule is left
                                        // unchanged.
                                        if (subModuleslist != null && subModuleslist.Count > 0)
                                        {
                                            // A submodule matches when its Id equals the menu
                                            // item's MenuItemParentId.
                                            var subModule = subModuleslist.Where(x => x.Id.Equals(subModulefmdata.MenuItemParentId)).FirstOrDefault();
                                            if (subModule != null)
                                            {
                                                _headerData.SubModule = subModule;
                                            }
                                        }
                                    }
                                }
                                if (MenuItemNameList != null)
                                {
                                    var getmenuitem = MenuItemNameList.Where(x => x.MenuItemId.Equals(fmdata.MenuItemId)).FirstOrDefault();
                                    // If the current transaction list lacks this menu item, the
                                    // session entry is added to it. The bound transaction then has
                                    // a matching item in the list.
                                    if (getmenuitem != null)
                                    {
                                        _headerData.Transaction = getmenuitem;
                                    }
                                    else
                                    {
                                        MenuItemNameList.Add(fmdata);
                                        _headerData.Transaction = fmdata;
                                    }
                                }
                            }
                            else
                            {
                                _headerData.Module = null;
                                _headerData.SubModule = null;
                            }
                            // The tab name must match an entry in tabNamesList exactly. Otherwise
                            // TabName keeps its earlier value.
                            var gettabnames = tabNamesList.Where(x => x.Equals(dt.Rows[0]["TabName"].ToString())).ToList();
                            if (gettabnames != null && gettabnames.Count() > 0)
                            {
                                _headerData.TabName = gettabnames[0];
                            }
                            _headerData.Caption = dt.Rows[0]["Caption"].ToString();
                            // Position is read through its string form. IsHide and Width are
                            // converted from the raw column value.
                            _headerData.Position = Convert.ToInt32(dt.Rows[0]["Position"].ToString());
                            // Copying EntityId onto _headerData is what ties the later update and
                            // its duplicate check to this row.
                            _headerData.EntityId = cellData.EntityId;
                            _headerData.IsHide = Convert.ToInt32(dt.Rows[0]["IsHide"]);
                            _headerData.Width = Convert.ToInt32(dt.Rows[0]["Width"]);
                        }
                        // The switch to update mode happens whenever EntityId is positive, even
                        // when the fetch returned no rows.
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
        #endregion
        #region UPDATE PROCESS
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // The same short-circuit order as in saving applies: ValidationForUpdate dereferences
            // Transaction and Button, so it runs only after ValidationProcess passes.
            if (ValidationProcess() && ValidationForUpdate())
            {
                StringBuilder queryBuilder = new StringBuilder();
                queryBuilder.AppendLine(UpdateProcess());
                string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(queryBuilder.ToString());
                if (string.IsNullOrEmpty(result))
                {
                    GetExistingData();
                    _msgh.ToastMessage(MessageType.Information, "Popup Button Action Updated Successfully."); 
                    ClearProcess();
                    // After a successful update the form goes back to save mode. ClearProcess
                    // already does this, so these two lines repeat its effect.
                    btnSave.Visibility = Visibility.Visible;
                    btnUpdate.Visibility = Visibility.Collapsed; 
                }
            }
        }
        private string UpdateProcess()
        {
            
            PrepareQueryHelper pqh = new PrepareQueryHelper();
            Dictionary<string, object> UpdateData = new Dictionary<string, object>();
            UpdateData.Add("MenuItemId", _headerData.Transaction.MenuItemId);
            UpdateData.Add("ButtonName", pqh.GetStringValueForPostingNew(_headerData.Button.Name));
            UpdateData.Add("TabName", pqh.GetStringValueForPostingNew(_headerData.TabName.ToString()));
            UpdateData.Add("Position", _headerData.Position.ToString());
            UpdateData.Add("Caption", pqh.GetStringValueForPostingNew(_headerData.Caption.ToString()));
            UpdateData.Add("IsHide", _headerData.IsHide);
            UpdateData.Add("Width", _headerData.Width);
            // The WHERE clause uses the EntityId copied in by the double-click handler, so only
            // the row being edited changes.
            return pqh.PrepareUpdateQuery(FTables.FusilAssignPopupBAData.ToString(), UpdateData, "Where EntityId = " + _headerData.EntityId.ToString() + "");
        }
        #endregion
        #region CLEAR PROCESS
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }
        /// <summary>
        /// EntityId is not reset here. The save path never reads it, and the Update button only
        /// becomes visible after a double-click sets it again.
        /// </summary>
        private void ClearProcess()
        {
            _headerData.Module = null;
            _headerData.SubModule = null;
            _headerData.Transaction = null;
            _headerData.Button = null;
            _headerData.TabName = null;
            _headerData.Position = 0;
            _headerData.Caption = string.Empty;   
            btnSave.Visibility = Visibility.Visible;
            btnUpdate.Visibility = Visibility.Collapsed;
            _headerData.IsHide = 0;
            _headerData.Width = 0;
        }
        #endregion
        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a module with Id above zero loads submodules. A null or zero module clears the
            // submodule and empties its combo.
            if (_headerData.Module != null && _headerData.Module.Id > 0)
            {
                subModuleslist = _tth.GetSubModulesList(_headerData.Module);
                // An extra entry with Id 0 is appended to every submodule list.
                // comboSubModule_SelectionChanged treats Id 0 as the "Other Tabs" case.
                MstType ManageOtherTabs = new MstType(0, "Other Tabs");
                subModuleslist.Add(ManageOtherTabs);
                comboSubModule.ItemsSource = subModuleslist;
            }
            else
            {
                _headerData.SubModule = null;
                comboSubModule.ItemsSource = null;
            }
        }

        #region VALIDATION PROCESS
        /// <summary>
        /// The checks run in a fixed order: transaction, then button, then tab name. Only the first
        /// missing item is reported. The method returns true only when all three are present.
        /// </summary>
        private bool ValidationProcess()
        {
            if (_headerData.Transaction != null && _headerData.Transaction.MenuItemId > 0)//transaction
            {
                if (_headerData.Button != null && !string.IsNullOrEmpty(_headerData.Button.Name))//button
                {
                    if (!string.IsNullOrEmpty(_headerData.TabName))//tab name
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Please Enter Tab Name.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please Enter Button Name.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select Transaction.");
            }
            return false;
        }
        private bool ValidationForSaving()
        {
            // Single quotes in the button name are doubled before it goes into the SQL literal.
            // The query returns 1 if that menu item already has a row with this button name, and 0
            // if not.
            string getExistingQuery = "if Exists( Select MenuItemId,ButtonName from dbo.FusilAssignPopupBAData Where MenuItemId = " + _headerData.Transaction.MenuItemId.ToString() + " and ButtonName = '" + _headerData.Button.Name.Replace("'", "''") + "') select 1 else select 0 ";
            string result = new GetDataBaseResultHelper().GetResultFromDB(getExistingQuery);
            // Only the exact text "0" passes. Any other result, such as "1" or an empty reply, is
            // treated as a duplicate and clears the form.
            if (result == "0")
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Already Button Name Exists in Given Transaction");
                ClearProcess();
                return false;
            }
        }
        private bool ValidationForUpdate()
        {
            // The "EntityId !=" condition leaves out the row being edited. Saving a row under its
            // own unchanged name and menu item therefore passes, but taking the name of another
            // row does not.
            string getExistingQuery = "if Exists( Select MenuItemId,ButtonName from " + FTables.FusilAssignPopupBAData.ToString() + " Where MenuItemId = " + _headerData.Transaction.MenuItemId.ToString() + " and ButtonName = '" + _headerData.Button.Name.Replace("'", "''") + "' and EntityId != " + _headerData.EntityId.ToString() + ")select 1 else select 0 ";
            string result = new GetDataBaseResultHelper().GetResultFromDB(getExistingQuery);
            if (result == "0")
            {
                return true;
            }
            else
            {
                // Unlike the save check, a failed update check keeps the form filled, so the user
                // can correct the values.
                _msgh.MessageBox(MessageType.Information, "Already Exists");
                return false;
            }
        }
        #endregion
        private void comboSubModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Positive submodule ids load their menu items. Id 0 is the appended "Other Tabs"
            // entry and loads a separate list. A null submodule clears the transaction.
            if (_headerData.SubModule != null && _headerData.SubModule.Id > 0)
            {

                MenuItemNameList = _tth.GetMenuItemNameList(_headerData.SubModule.Id);
                comboTransactions.ItemsSource = MenuItemNameList;
            }
            else if (_headerData.SubModule != null && _headerData.SubModule.Id == 0)//other tabs
            {
                MenuItemNameList = new GetMstListHelper().GetOtherTabsList();
                comboTransactions.ItemsSource = MenuItemNameList;
            }
            else
            {
                _headerData.Transaction = null;
                comboTransactions.ItemsSource = null;
            }
        }

        /// <summary>
        /// The report is opened with menu item id 0. ReportDesign passes it to GetQuery, which
        /// ignores it, so the report always lists the whole table.
        /// </summary>
        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            int id = 0;
            PopUpBUttonActionReportDesign report = new PopUpBUttonActionReportDesign();
            PopUpButtonActionReportUC puc = new PopUpButtonActionReportUC(id, report.ReportDesign(0), false);
            CustomWindow cw = new CustomWindow(puc, "", "Close", "Pop Up Button Action Report");
            cw.Width = 780;
            cw.Height = 550;
            // Handing the window to the report control lets it refer to its host. ShowDialog then
            // blocks until the window is closed.
            puc.win = cw;
            cw.ShowDialog();

        }
        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            FindProcess();
        }
        /// <summary>
        /// The filter is a case-insensitive substring match on button name. An empty search box
        /// matches every row. The rebuilt items get the same Tag and double-click handler as in
        /// GetExistingData.
        /// </summary>
        void FindProcess()
        {
            lvColumns.Items.Clear();
            var filtereData = treelist.Where(x => x.Button.Name.ToLower().Contains(txtSearch.Text.ToLower())).ToList();
            if (filtereData != null && filtereData.Count > 0)
            {
                foreach (var item in filtereData)
                {
                    ListViewItem lvitem = new ListViewItem();
                    lvitem.Content = item.Button.Name;
                    lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                    lvitem.Tag = item;
                    lvColumns.Items.Add(lvitem);
                }
            }
        }

        private void txtSearch_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the search box runs the same filter as the Find button.
            if(e.Key == Key.Return)
            {
                FindProcess();
            }
        }

        private void chbxIsHidden_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void combopopUpBtnName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void comboTransactions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }

    #region Report
    /// <summary>
    /// A report control built on DynamicUserReports that shows the popup button action rows. It
    /// receives its column layout and query from PopUpBUttonActionReportDesign.
    /// </summary>
    public class PopUpButtonActionReportUC : DynamicUserReports
    {
        FusilUserReportData _reportData;
        CustomContextMenu _contextMenu;
        public DataRow _modifyRow;
        public CustomWindow win;
        /// <summary>
        /// The isPivotButton argument is not forwarded: the base constructor always gets false.
        /// ViewReportProcess runs as the last step, after the report data and context menu fields
        /// are set.
        /// </summary>
        public PopUpButtonActionReportUC(int menuItemId, FusilUserReportData reportData, bool isPivotButton)
            : base(menuItemId, reportData, false, null)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            ViewReportProcess();
        }
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
           
        }
    }

    /// <summary>
    /// Describes the report as one FusilUserReportData: an empty options list, a fixed column list
    /// and a query.
    /// </summary>
    public struct PopUpBUttonActionReportDesign
    {
        public FusilUserReportData ReportDesign(int menuItemId)
        {
            return new FusilUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery(menuItemId)
            };
        }
        string GetQuery(int menuItemId)
        {
            // This matches the list query in GetExistingData except that IsHide is not selected.
            return "select dbo.MenuItemName(MenuItemId) As MenuItemName,EntityId as EntityId ,MenuItemId as MenuItemId, ButtonName as BButtonName,TabName as TabName,Position as Position, Caption as Caption,Width as Width from dbo.FusilAssignPopupBAData";
        }
        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            return new List<FusilReportColumnsData>();
        }
        /// <summary>
        /// Each column's Position is the list count before it is added, so the seven columns get
        /// positions 0 through 6 in the order written. ColumnName must match the query's aliases,
        /// for example "BButtonName".
        /// </summary>
        public List<FusilReportColumnsData> GetReportColumnsList()
        {
            List<FusilReportColumnsData> reportColumnsList = new List<FusilReportColumnsData>();

            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "BButtonName",
                Caption = "Button Name",
                Width = 180,
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count()
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "MenuItemName",
                Caption = "MenuItem Name",
                Width = 180,
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count()
            });
            // MenuItemId is loaded with the data but hidden from view. All columns are declared as
            // strings, including Position and Width.
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "MenuItemId",
                Caption = "MenuItem Id",
                Width = 160,
                IsHidden = true,
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count()
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "TabName",
                Caption = "Tab Name",
                Width = 40,
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count()
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "Position",
                Caption = "Position",
                Width = 50,
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count()
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "Caption",
                Caption = "Caption",
                Width = 180,
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count()
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "Width",
                Caption = "Width",
                Width = 120,
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count()
            });
            return reportColumnsList;
        }
    }
    #endregion
}
