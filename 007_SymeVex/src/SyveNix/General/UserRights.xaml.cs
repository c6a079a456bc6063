/*
 * Lets a user pick a role and set rights per menu item in five grids (Masters, Transactions,
 * Reports, Settings, Tools), each bound to its own ObservableCollection of
 * UserRightsTransactionsData. The constructor loads the role list and the default menu list from
 * the database, binds the grids, numbers their rows and wires right-click and header menus.
 * Choosing a role looks up its role type, which decides whether the transaction Edit/Delete
 * columns are shown and, for an admin user, whether the Tools tab is shown. Right-clicking a
 * menu-item name in four of the grids gives that row a Check All / Uncheck All menu. The Masters
 * column headers set one right across the rows that pass the grid's header filters. Those filters
 * live in one dictionary shared by all grids and are applied per grid by GetFilterList.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using SyveNix.ViewModels;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using FI_SessionLib.Constants;
using DevExpress.Xpf.Core;

namespace SyveNix.General
{
    /// <summary>
    /// Interaction logic for UserRights.xaml
    /// </summary>
    public partial class UserRights : UserControl
    {
        #region Declaration
        /// <summary>
        /// Element name for the inner node of the filter XML built by
        /// GetFilterXElementForMenuItemType, so it produces URData/UR.
        /// </summary>
        const string VS = "UR";

        /// <summary>
        /// Each grid owns one source collection. The Masters header handlers rebind dgMasters to a
        /// new filtered collection, and this field then still holds every row.
        /// </summary>
        ObservableCollection<UserRightsTransactionsData> dgMastersDataSource;
        ObservableCollection<UserRightsTransactionsData> dgTransactionsDataSource;
        ObservableCollection<UserRightsTransactionsData> dgReportsDataSource;
        ObservableCollection<UserRightsTransactionsData> dgSettingsDataSource;
        ObservableCollection<UserRightsTransactionsData> dgToolsDataSource;

        private List<CommonMstData> userRoleList;
        /// <summary>
        /// Key is a header TextBox's Name and value is its lower-cased text. It is shared by all
        /// grids, and GetFilterList keeps only the entries whose header column belongs to the grid
        /// being filtered.
        /// </summary>
        Dictionary<string, string> filterDict;
        List<TextBox> textBoxList;
        MstListHelper lh;
        /// <summary>
        /// Set by each right-button handler before the row menu is built. The menu's click handler
        /// reads it at click time to refresh that grid.
        /// </summary>
        DataGrid dg;
        MSGHelper msh;
        List<UserRightsTransactionsData> defaultMenuList;
        DataConnHelper dch;
        /// <summary>
        /// Role type of the selected role, 0 when none. comboUser_SelectionChanged fills it before
        /// ToolsConfigForAdmin reads it.
        /// </summary>
        long _userRoleTypeId;
        #endregion Declaration

        #region Constructor
        public UserRights()
        {
            InitializeComponent();

            // dch must exist before GetDefaultMenuList runs near the end of the constructor,
            // because that method queries through it.
            dch = new DataConnHelper();
            msh = new MSGHelper();
            userRoleList = new List<CommonMstData>();
            // Roles come from GetUserRolesByRoleType. The combo shows Name and yields Id as its
            // selected value.
            userRoleList = GetUserRoleList();
            comboUserRole.DataContext = userRoleList;
            comboUserRole.ItemsSource = userRoleList;
            comboUserRole.DisplayMemberPath = "Name";
            comboUserRole.SelectedValuePath = "Id";
            // Attached after ItemsSource is set, so every later selection recomputes the role type
            // and column and tab visibility.
            comboUserRole.SelectionChanged += new SelectionChangedEventHandler(comboUser_SelectionChanged);

            textBoxList = new List<TextBox>();
            filterDict = new Dictionary<string, string>();


            dgMastersDataSource = new ObservableCollection<UserRightsTransactionsData>();
            dgMasters.ItemsSource = dgMastersDataSource;
            dgMasters.LoadingRow += new EventHandler<DataGridRowEventArgs>(dgMasters_LoadingRow);
            // Replaces the text headers of the Masters View, Save, Edit and Group columns with
            // headers that carry Check All / Uncheck All menus.
            MastersDataGridCheckBoxColumnsContextMenuMechanism();



            dgTransactionsDataSource = new ObservableCollection<UserRightsTransactionsData>();
            dgTransactions.ItemsSource = dgTransactionsDataSource;
            dgTransactions.LoadingRow += new EventHandler<DataGridRowEventArgs>(dgTransactions_LoadingRow);

            TransactionsDataGridCheckBoxColumnsContextMenuMechanism();


            dgReportsDataSource = new ObservableCollection<UserRightsTransactionsData>();
            dgReports.ItemsSource = dgReportsDataSource;
            dgReports.LoadingRow += new EventHandler<DataGridRowEventArgs>(dgReports_LoadingRow);

            ReportsDataGridCheckBoxColumnsContextMenuMechanism();

            dgSettingsDataSource = new ObservableCollection<UserRightsTransactionsData>();
            dgSettings.ItemsSource = dgSettingsDataSource;
            dgSettings.LoadingRow += new EventHandler<DataGridRowEventArgs>(dgSettings_LoadingRow);

            SettingsDataGridCheckBoxColumnsContextMenuMechanism();

            dgToolsDataSource = new ObservableCollection<UserRightsTransactionsData>();
            dgTools.ItemsSource = dgToolsDataSource;
            dgTools.LoadingRow += new EventHandler<DataGridRowEventArgs>(dgTools_LoadingRow);

            ToolsDataGridCheckBoxColumnsContextMenuMechanism();



            // dgTools gets no right-button handler, so its name cells get no row menu.
            dgMasters.PreviewMouseRightButtonDown +=
                      new MouseButtonEventHandler(dgMasters_PreviewMouseRightButtonDown);

            dgTransactions.PreviewMouseRightButtonDown +=
                      new MouseButtonEventHandler(dgTransactions_PreviewMouseRightButtonDown);

            dgSettings.PreviewMouseRightButtonDown +=
                      new MouseButtonEventHandler(dgSettings_PreviewMouseRightButtonDown);

            dgReports.PreviewMouseRightButtonDown +=
                      new MouseButtonEventHandler(dgReports_PreviewMouseRightButtonDown);

            // Loaded once per control, after the database connection helper exists.
            defaultMenuList = GetDefaultMenuList();


            this.Loaded += UserRights_Loaded;
        }

        private void UserRights_Loaded(object sender, RoutedEventArgs e)
        {
            comboUserRole.Focus();
        }
        #endregion Constructor


        #region Event
        private void dgReports_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            dg = dgReports;
            PreviewMouseRightButtonClick(sender, e);
        }

        private void dgSettings_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            dg = dgSettings;
            PreviewMouseRightButtonClick(sender, e);
        }

        private void dgTransactions_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            dg = dgTransactions;
            PreviewMouseRightButtonClick(sender, e);
        }

        private void dgMasters_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            dg = dgMasters;
            PreviewMouseRightButtonClick(sender, e);
        }

        /// <summary>
        /// Shared body of the four right-button handlers; dg has already been set to the grid that
        /// was clicked.
        /// </summary>
        private void PreviewMouseRightButtonClick(object sender, MouseButtonEventArgs e)
        {

            // DirectlyOver is the innermost element under the mouse, normally the TextBlock inside
            // a cell, so its Parent is tested for being the DataGridCell.
            IInputElement row = e.MouseDevice.DirectlyOver;
            if (row != null && row is FrameworkElement && ((FrameworkElement)row).Parent is DataGridCell)
            {
                DataGridCell dgc = ((FrameworkElement)row).Parent as DataGridCell;
                // Only the MenuItemName column gets the menu, and only when the cell shows text;
                // cells in other columns keep whatever menu they had.
                if (dgc.Column.SortMemberPath.Equals("MenuItemName") && !String.IsNullOrEmpty((dgc.Content as TextBlock).Text))
                {
                    // A new menu is built on each qualifying right-click, so it never carries
                    // state from another row or grid.
                    dgc.ContextMenu = ApplyContextMenu();
                }
            }
        }

        private void dgMasters_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row shows "1"; LoadingRow fires again when a
            // row is realized, which keeps numbers right while scrolling.
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void dgTransactions_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void dgReports_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void dgSettings_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void dgTools_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }
        #endregion Event


        #region ComboBoxEvent
        /// <summary>
        /// Asks the database, through the _DefaultMenu transaction type and an empty Data element,
        /// for the menu items. Each element with MenuItemParentId not "0" becomes one row;
        /// top-level items are skipped. An empty result gives an empty list.
        /// </summary>
        private List<UserRightsTransactionsData> GetDefaultMenuList()
        {

            List<UserRightsTransactionsData> defaultMenuList = new List<UserRightsTransactionsData>();
            XElement xmlFile = new XElement("Data");
            string resultArray = dch.GetResultFromDataBase(OldSPNames.PR_MST_GetDataById.ToString(), xmlFile, OldTransTypes._DefaultMenu.ToString());
            if (!String.IsNullOrEmpty(resultArray))
            {
                XElement xmlLines = XElement.Parse(resultArray);
                if (xmlLines.HasElements)
                {

                    foreach (var product in xmlLines.Elements())
                    {
                        if (!product.Attribute("MenuItemParentId").Value.Equals("0"))
                        {
                            UserRightsTransactionsData ur = new UserRightsTransactionsData();
                            // MenuItemId, MenuItemName, Module and MenuItemTypeId are read without
                            // a null check, so an element lacking one throws; a non-numeric id
                            // makes Convert.ToInt32 throw FormatException.
                            ur.MenuItemId = Convert.ToInt32(product.Attribute("MenuItemId").Value);
                            ur.MenuItemName = product.Attribute("MenuItemName").Value;
                            ur.Module = product.Attribute("Module").Value;
                            // SubModule is optional and stays unset when the attribute is missing.
                            if (product.Attribute("SubModule") != null)
                            {
                                ur.SubModule = product.Attribute("SubModule").Value;
                            }
                            ur.MenuItemTypeId = Convert.ToInt32(product.Attribute("MenuItemTypeId").Value);

                            defaultMenuList.Add(ur);
                        }
                    }
                }
            }
            return defaultMenuList;
        }

        /// <summary>
        /// Runs on every role change. It first stores the role type, then toggles the four
        /// transaction edit/delete columns, then lets ToolsConfigForAdmin decide the Tools tab
        /// using the stored type.
        /// </summary>
        private void comboUser_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _userRoleTypeId = GetUserRoleTypeId();
            try
            {
                // Convert.ToInt64 on the enum member yields its underlying number. A role of that
                // type hides the Edit, Delete, EditAuth and DeleteAuth transaction columns; any
                // other type, including 0, shows them.
                if (_userRoleTypeId.Equals(Convert.ToInt64(MstIdsEnum.MSTID10009100000210)))
                {
                    dgtcTransactionEdit.Visibility = Visibility.Hidden;
                    dgtcTransactionDelete.Visibility = Visibility.Hidden;
                    dgtcTransactionEditAuth.Visibility = Visibility.Hidden;
                    dgtcTransactionDeleteAuth.Visibility = Visibility.Hidden;
                }
                else
                {
                    dgtcTransactionEdit.Visibility = Visibility.Visible;
                    dgtcTransactionDelete.Visibility = Visibility.Visible;
                    dgtcTransactionEditAuth.Visibility = Visibility.Visible;
                    dgtcTransactionDeleteAuth.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {

                // A failure here only shows an information message; ToolsConfigForAdmin below
                // still runs.
                msh.MessageBox(MessageType.Information, ex.Message);
            }

            ToolsConfigForAdmin();

        }

        /// <summary>
        /// Returns 0 when nothing is selected, when the Id is not positive, when the query returns
        /// nothing, or when the text does not parse; TryParse leaves 0 in those cases.
        /// </summary>
        private long GetUserRoleTypeId()
        {
            long _UserRoleTypeId = 0;
            CommonMstData cmd = comboUserRole.SelectedItem as CommonMstData;

            if (cmd != null && cmd.Id > 0)
            {

                // The selected role's Id is matched against MstId to read its UserRoleTypeId; the
                // query text is built by concatenating the numeric Id.
                string sp = "select UserRoleTypeId from dbo.MstUserRoleType where MstId = " + cmd.Id;
                string result = new GetDataBaseResultHelper().GetResultFromDB(sp);
                if (result != null && !string.IsNullOrEmpty(result))
                {
                    long.TryParse(result, out _UserRoleTypeId);
                }

            }

            return _UserRoleTypeId;
        }

        /// <summary>
        /// Does nothing unless the current user passes UserValidationHelper.ValidationForAdminUser.
        /// Then the Tools tab and its button are shown only for the two role types tested below;
        /// otherwise they collapse and the Tools rows are cleared.
        /// </summary>
        private void ToolsConfigForAdmin()
        { 
            if (UserValidationHelper.ValidationForAdminUser())
            {
               
            
          
            if (comboUserRole.SelectedItem != null)
            {
                if (_userRoleTypeId == Convert.ToInt64(MstIdsEnum.MSTID10009100000212) ||
                    _userRoleTypeId == Convert.ToInt64(MstIdsEnum.MSTID10009100000211))
                {
                    tabItemTools.Visibility = Visibility.Visible;
                    btnGetTools.Visibility = Visibility.Visible;
                }
                else
                {
                    tabItemTools.Visibility = Visibility.Collapsed;
                    btnGetTools.Visibility = Visibility.Collapsed;

                    // Emptying the collection removes the previous role's tools rows, so a hidden
                    // tab keeps no stale data.
                    dgToolsDataSource.Clear();
                    dgTools.ItemsSource = dgToolsDataSource;
                }
            }
            else
            {
                tabItemTools.Visibility = Visibility.Collapsed;
                btnGetTools.Visibility = Visibility.Collapsed;

                dgToolsDataSource.Clear();
                dgTools.ItemsSource = dgToolsDataSource;
            }
        }
        }



        #endregion

        #region helper

        private List<CommonMstData> GetUserRoleList()
        {
            return GetUserRolesByRoleType(Convert.ToInt32(MstTypeId._UserRole));
        }

        /// <summary>
        /// Returns active, non-group entries of the given type, leaving out roles whose
        /// UserRoleTypeId is one of the two enum values. Each row is mapped by GetCMD and tagged
        /// with typeId, and a null table gives an empty list.
        /// </summary>
        public List<CommonMstData> GetUserRolesByRoleType(int typeId)
        {
            List<CommonMstData> cmd = new List<CommonMstData>();
            string qry = @"select a.MstId as MstId, Name as Name,ParentId as ParentId from dbo.Mst a
join dbo.MstUserRoleType b on a.MstId = b.MstId
where TypeId=" + typeId + @" and GroupId=0 and inactive =0
and b.UserRoleTypeId not in (" + Convert.ToInt64(MstIdsEnum.MSTID10009100000212) + " , " + Convert.ToInt64(MstIdsEnum.MSTID10009100000211) + ")";
            var ds = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
            if (ds != null)
            {
                for (int i = 0; i < ds.Rows.Count; i++)
                {
                    CommonMstData CMD = GetCMD(ds.Rows[i]);
                    CMD.TypeId = typeId;
                    cmd.Add(CMD);
                }
            }

            return cmd;
        }

        public CommonMstData GetCMD(DataRow dr)
        {
            // Needs MstId, Name and ParentId columns. A DBNull in MstId or ParentId makes
            // Convert.ToInt64 throw, while a DBNull Name becomes an empty string.
            return new CommonMstData(Convert.ToInt64(dr["MstId"]), dr["Name"].ToString()) { ParentId = Convert.ToInt64(dr["ParentId"]) };
        }

        /// <summary>
        /// Builds filter XML for one menu type and the selected role, e.g. type 2 and role 15 give
        /// &lt;URData&gt;&lt;UR MenuItemTypeId="2" UserRoleId="15" /&gt;&lt;/URData&gt;. With no
        /// role selected, the cast yields null and reading Id throws.
        /// </summary>
        private XElement GetFilterXElementForMenuItemType(int menuItemTypeId)
        {
            XElement xmlFile = new XElement("URData",
                                    new XElement(VS,
                                 new XAttribute("MenuItemTypeId", menuItemTypeId),
                                 new XAttribute("UserRoleId", (comboUserRole.SelectedItem as CommonMstData).Id)
                                    )
                                );
            return xmlFile;
        }

        /// <summary>
        /// Keeps the header box's lower-cased text under its name (an empty box drops its filter)
        /// and gives the grid's rows that pass every filter of that grid.
        /// </summary>
        private ObservableCollection<UserRightsTransactionsData> DoSearch(TextBox textBox, ObservableCollection<UserRightsTransactionsData> dgDataSource, string gridName)
        {
            // Lower-casing happens before storing, so typing "Sales" keeps "sales"; clearing the
            // box removes its entry so the column no longer filters.
            string searchText = textBox.Text.ToLower();
            if (!string.IsNullOrEmpty(searchText))
                filterDict[textBox.Name] = searchText;
            else
                filterDict.Remove(textBox.Name);
            // The filtered rows go into a new collection, and the grid's source collection keeps
            // every row.
            return new ObservableCollection<UserRightsTransactionsData>(GetFilterList(dgDataSource, gridName));
        }

        /// <summary>
        /// The rows of the grid named dg + gridName that pass its header filters, one after the
        /// other: the box txtX filters the column headerX by its bound member, with the criteria
        /// its button shows (ReportFilterHelper's S, E, D, else contains). Filters of the other
        /// grids are left out; with none, all rows in their order.
        /// </summary>
        private List<UserRightsTransactionsData> GetFilterList(ObservableCollection<UserRightsTransactionsData> dgDataSource, string gridName)
        {
            // Filters are chained lazily: each matching entry wraps the previous sequence, so a
            // row must pass all of them.
            IEnumerable<object> rows = dgDataSource;
            DataGrid grid = FindName("dg" + gridName) as DataGrid;
            foreach (KeyValuePair<string, string> filter in filterDict)
            {
                // Remove(0, 3) drops the first three characters of the box name, e.g.
                // "txtMenuItemName" becomes "MenuItemName", then looks up "headerMenuItemName".
                EntryDataGridTextColumn column = FindName("header" + filter.Key.Remove(0, 3)) as EntryDataGridTextColumn;
                // The Contains test skips filters typed in another grid's header, since filterDict
                // holds them all.
                if (column != null && grid != null && grid.Columns.Contains(column))
                    rows = new ReportFilterHelper().GetStringFilterList(column.ButtonContent, rows, column.SortMemberPath, filter.Value);
            }
            return rows.Cast<UserRightsTransactionsData>().ToList();
        }

        /// <summary>
        /// The menu of a menu-item cell: Check All and Uncheck All set every right of that row.
        /// </summary>
        private ContextMenu ApplyContextMenu()
        {
            ContextMenu menu = new ContextMenu() { Background = new SolidColorBrush(Colors.LightYellow) };
            // Loops true then false so Check All comes first and each click handler captures its
            // own value.
            foreach (bool check in new[] { true, false })
            {
                MenuItem item = new MenuItem() { Header = check ? "Check All" : "Uncheck All" };
                item.Click += (s, e) =>
                {
                    // PlacementTarget is the cell the menu was opened on, and its DataContext is
                    // that row's item; anything else ends the click without change.
                    UserRightsTransactionsData ur = (menu.PlacementTarget as FrameworkElement)?.DataContext as UserRightsTransactionsData;
                    if (ur == null)
                        return;
                    // The two chained assignments set all sixteen right flags of the row to the
                    // same value.
                    ur.View = ur.Save = ur.Edit = ur.PrintDesign = ur.Print = ur.Reprint = ur.Configuration = ur.Delete = ur.Cancel = check;
                    ur.Export = ur.Email = ur.ManualVoucher = ur.EditAuth = ur.DeleteAuth = ur.Import = ur.Visible = check;
                    // Refresh re-reads the rows of the grid stored in dg, so the row's check boxes
                    // show the new values.
                    dg.Items.Refresh();
                };
                menu.Items.Add(item);
            }
            return menu;
        }
        #endregion helper


        #region MastersDataGridCheckBoxColumnsContextMenuMechanism


        /// <summary>
        /// Each of the four columns gets the same pattern: a TextBlock header indented 20 units,
        /// carrying a light-yellow menu with Check All and Uncheck All wired to that column's
        /// handlers.
        /// </summary>
        private void MastersDataGridCheckBoxColumnsContextMenuMechanism()
        {
            MenuItem miViewCheckAll = new MenuItem() { Header = "Check All" };
            miViewCheckAll.Click += new RoutedEventHandler(miMasterViewCheckAll_Click);

            MenuItem miViewUncheckAll = new MenuItem() { Header = "Uncheck All" };
            miViewUncheckAll.Click += new RoutedEventHandler(miMasterViewUncheckAll_Click);

            ContextMenu cmViewContextMenu = new ContextMenu();
            cmViewContextMenu.Items.Add(miViewCheckAll);
            cmViewContextMenu.Items.Add(miViewUncheckAll);

            TextBlock tbMasterView = new TextBlock() { Text = "View" };
            tbMasterView.Margin = new Thickness(20, 0, 0, 0);
            tbMasterView.ContextMenu = cmViewContextMenu;
            dgtcMasterView.Header = tbMasterView;
            cmViewContextMenu.Background = new SolidColorBrush(Colors.LightYellow);


            MenuItem miSaveCheckAll = new MenuItem() { Header = "Check All" };
            miSaveCheckAll.Click += new RoutedEventHandler(miMasterSaveCheckAll_Click);

            MenuItem miSaveUncheckAll = new MenuItem() { Header = "Uncheck All" };
            miSaveUncheckAll.Click += new RoutedEventHandler(miMasterSaveUncheckAll_Click);

            ContextMenu cmSaveContextMenu = new ContextMenu();
            cmSaveContextMenu.Items.Add(miSaveCheckAll);
            cmSaveContextMenu.Items.Add(miSaveUncheckAll);

            TextBlock tbMasterSave = new TextBlock() { Text = "Save" };
            tbMasterSave.Margin = new Thickness(20, 0, 0, 0);
            tbMasterSave.ContextMenu = cmSaveContextMenu;
            dgtcMasterSave.Header = tbMasterSave;
            cmSaveContextMenu.Background = new SolidColorBrush(Colors.LightYellow);


            MenuItem miEditCheckAll = new MenuItem() { Header = "Check All" };
            miEditCheckAll.Click += new RoutedEventHandler(miMasterEditCheckAll_Click);

            MenuItem miEditUncheckAll = new MenuItem() { Header = "Uncheck All" };
            miEditUncheckAll.Click += new RoutedEventHandler(miMasterEditUncheckAll_Click);

            ContextMenu cmEditContextMenu = new ContextMenu();
            cmEditContextMenu.Items.Add(miEditCheckAll);
            cmEditContextMenu.Items.Add(miEditUncheckAll);

            TextBlock tbMasterEdit = new TextBlock() { Text = "Edit" };
            tbMasterEdit.Margin = new Thickness(20, 0, 0, 0);
            tbMasterEdit.ContextMenu = cmEditContextMenu;
            dgtcMasterEdit.Header = tbMasterEdit;
            cmEditContextMenu.Background = new SolidColorBrush(Colors.LightYellow);

            // The Group header's items are wired to handlers that set or clear the Reprint flag of
            // the filtered Masters rows.
            MenuItem miGroupCheckAll = new MenuItem() { Header = "Check All" };
            miGroupCheckAll.Click += new RoutedEventHandler(miMasterGroupCheckAll_Click);

            MenuItem miGroupUncheckAll = new MenuItem() { Header = "Uncheck All" };
            miGroupUncheckAll.Click += new RoutedEventHandler(miMasterGroupUncheckAll_Click);

            ContextMenu cmGroupContextMenu = new ContextMenu();
            cmGroupContextMenu.Items.Add(miGroupCheckAll);
            cmGroupContextMenu.Items.Add(miGroupUncheckAll);

            TextBlock tbMasterGroup = new TextBlock() { Text = "Group" };
            tbMasterGroup.Margin = new Thickness(20, 0, 0, 0);
            tbMasterGroup.ContextMenu = cmGroupContextMenu;
            dgtcMasterGroup.Header = tbMasterGroup;
            cmGroupContextMenu.Background = new SolidColorBrush(Colors.LightYellow);
        }

        private void miMasterGroupUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            // With no rows loaded, the click does nothing.
            if (dgMastersDataSource.Count > 0)
            {
                // Only the rows that pass the Masters header filters are changed; rows filtered
                // out keep their value in dgMastersDataSource.
                var dgFilteredGroupTransactionsDataSource = GetFilterList(dgMastersDataSource, "Masters");
                ObservableCollection<UserRightsTransactionsData> groupFilteredTransactionsDataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (var ur in dgFilteredGroupTransactionsDataSource)
                {
                    if (ur.Reprint == true)
                    {
                        ur.Reprint = false;
                    }
                    groupFilteredTransactionsDataSource.Add(ur);
                }
                // Clearing ItemsSource before assigning the new collection makes the grid rebuild
                // its rows and show the changed flags. The grid now lists just the filtered rows.
                dgMasters.ItemsSource = null;
                dgMasters.ItemsSource = groupFilteredTransactionsDataSource;
            }
        }

        private void miMasterGroupCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgMastersDataSource.Count > 0)
            {
                var dgFilteredGroupTransactionsDataSource = GetFilterList(dgMastersDataSource, "Masters");
                ObservableCollection<UserRightsTransactionsData> groupFilteredTransactionsDataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (var ur in dgFilteredGroupTransactionsDataSource)
                {
                    if (ur.Reprint != true)
                    {
                        ur.Reprint = true;
                    }
                    groupFilteredTransactionsDataSource.Add(ur);
                }
                dgMasters.ItemsSource = null;
                dgMasters.ItemsSource = groupFilteredTransactionsDataSource;
            }

        }

        /// <summary>
        /// Sets View on every Masters row passing the current header filters and rebinds the grid
        /// to those rows, as the Group handlers do.
        /// </summary>
        private void miMasterViewCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgMastersDataSource.Count > 0)
            {
                var dgFilteredViewTransactionsDataSource = GetFilterList(dgMastersDataSource, "Masters");

                ObservableCollection<UserRightsTransactionsData> viewFilteredTransactionsDataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (var ur in dgFilteredViewTransactionsDataSource)
                {
                    if (ur.View != true)
                    {
                        ur.View = true;
                    }
                    viewFilteredTransactionsDataSource.Add(ur);
                }
                dgMasters.ItemsSource = null;
                dgMasters.ItemsSource = viewFilteredTransactionsDataSource;
            }
        }

        /// <summary>
        /// Clears View on the filtered Masters rows; rows hidden by a filter keep their View value.
        /// </summary>
        private void miMasterViewUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgMastersDataSource.Count > 0)
            {
                var dgFilteredViewTransactionsDataSource = GetFilterList(dgMastersDataSource, "Masters");

                ObservableCollection<UserRightsTransactionsData> viewFilteredTransactionsDataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (var ur in dgFilteredViewTransactionsDataSource)
                {
                    if (ur.View == true)
                    {
                        ur.View = false;

                    }
                    viewFilteredTransactionsDataSource.Add(ur);
                }
                dgMasters.ItemsSource = null;
                dgMasters.ItemsSource = viewFilteredTransactionsDataSource;
            }
        }

        /// <summary>
        /// Sets Save on the filtered Masters rows and rebinds dgMasters to them, leaving
        /// dgMastersDataSource with all rows.
        /// </summary>
        private void miMasterSaveCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgMastersDataSource.Count > 0)
            {
                var dgFilteredSaveTransactionsDataSource = GetFilterList(dgMastersDataSource, "Masters");

                ObservableCollection<UserRightsTransactionsData> saveFilteredTransactionsDataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (var ur in dgFilteredSaveTransactionsDataSource)
                {
                    if (ur.Save != true)
                    {
                        ur.Save = true;
                    }
                    saveFilteredTransactionsDataSource.Add(ur);
                }
                dgMasters.ItemsSource = null;
                dgMasters.ItemsSource = saveFilteredTransactionsDataSource;
            }
        }
        #endregion MastersDataGridCheckBoxColumnsContextMenuMechanism
    }
}
