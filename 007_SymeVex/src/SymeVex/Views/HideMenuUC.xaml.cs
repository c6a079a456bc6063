/*
 * Shows the menu items of the logged-in session in three grids (masters, transactions and reports,
 * chosen by menu item type), lets the user filter the grids by name or module and set each row's
 * hide flag, and writes the flags to the database. The constructor fills the view model's three
 * full collections once and binds each grid to one of them. Searches and the Check All/Uncheck All
 * header menus rebind a grid to a new collection, built from its full collection and the filters
 * in the shared filterDict. Header buttons open a column's popup, and the list inside it sets that
 * column's filter character, which GetFilterList reads on every search. Save and Clear send XML
 * elements to one stored procedure and show a success message when the returned text is empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using RalsaZa.ToolModels;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using SymeVex.Helpers;
using SymeVex.ViewModels;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for HideMenuUC.xaml
    /// </summary>
    public partial class HideMenuUC : UserControl
    {
        #region "Variables"

        /// <summary>
        /// Host window wrapping this control, created and sized in the constructor; this class
        /// never opens it itself.
        /// </summary>
        public CustomWindow cwin;
        /// <summary>
        /// Holds the three full, unfiltered row collections. Filtering never removes rows from
        /// them, and Save reads from them rather than from the grids.
        /// </summary>
        MenuConfigurationViewModel _viewModel;
        /// <summary>
        /// Active search text per text box name, stored lowercased. All three grids share it, and
        /// GetFilterList uses only the keys that belong to the grid it is filtering.
        /// </summary>
        Dictionary<string, string> filterDict;
        /// <summary>
        /// Every text box that has received a key press, each added once.
        /// </summary>
        List<TextBox> textBoxList;
        /// <summary>
        /// Runs the stored procedure for Save and Clear; an empty returned string is taken as
        /// success.
        /// </summary>
        DataConnHelper dch;
        MSGHelper msh;

        #endregion

        #region "Constructor"

        public HideMenuUC()
        {
            // Must come first, because the later steps touch dgMasters, dgTransactions, dgReports
            // and the Hide columns created from the XAML.
            InitializeComponent();
            _viewModel = new MenuConfigurationViewModel();
            textBoxList = new List<TextBox>();
            filterDict = new Dictionary<string, string>();
            dch = new DataConnHelper();
            msh = new MSGHelper();
            cwin = new CustomWindow(this, string.Empty, string.Empty, "Hide Menu");
            // The window is 200 units shorter than the usable screen area, e.g. a 1040-high work
            // area gives an 840-high window.
            cwin.Height = SystemParameters.WorkArea.Height - 200;
            cwin.Width = 800;
            // Needs the view model created above, since it fills the view model's collections and
            // then assigns them to the grids.
            GetBodyDataSources();
            dgMasters.LoadingRow += dgMasters_LoadingRow;
            MastersDataGridCheckBoxColumnsContextMenuMechanism();
            dgTransactions.LoadingRow += dgTransactions_LoadingRow;
            TransactionsDataGridCheckBoxColumnsContextMenuMechanism();
            dgReports.LoadingRow += dgReports_LoadingRow;
            ReportsDataGridCheckBoxColumnsContextMenuMechanism();
        }

        #endregion

        #region "Events"

        #region "Common"

        /// <summary>
        /// Numbers rows from 1: GetIndex is zero-based, so the row at index 0 shows "1". The two
        /// handlers below do the same for their grids.
        /// </summary>
        private void dgReports_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void dgTransactions_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void dgMasters_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void GetBodyDataSources()
        {
            #region "dgMasters"

            // Only items whose MenuItemTypeId is Masters; items of a type other than masters,
            // transactions or reports appear in no grid.
            var masterMenuItems = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemTypeId.Equals((int)MenuItemTypeId.Masters)).ToList();
            foreach (var q in masterMenuItems)
            {
                MenuConfigurationData row = new MenuConfigurationData();
                // Keeps the source item so Save can read its id, parent id, name and module. The
                // row's Hide starts as the item's MenuItemHide and is the value that gets saved.
                row.MenuItemData = q;
                row.Name = q.MenuItemName;
                row.Module = q.Module;
                row.Hide = q.MenuItemHide;
                _viewModel.dgMastersDataSource.Add(row);
            }
            // The grid is bound to the full collection itself until a search or a Check
            // All/Uncheck All rebinds it to a separate list.
            dgMasters.ItemsSource = _viewModel.dgMastersDataSource;

            #endregion

            #region "dgTransactions"

            var transactionMenuItems = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemTypeId.Equals((int)MenuItemTypeId.Transactions)).ToList();
            foreach (var q in transactionMenuItems)
            {
                MenuConfigurationData row = new MenuConfigurationData();
                row.MenuItemData = q;
                row.Name = q.MenuItemName;
                row.Module = q.Module;
                row.Hide = q.MenuItemHide;
                _viewModel.dgTransactionsDataSource.Add(row);
            }
            dgTransactions.ItemsSource = _viewModel.dgTransactionsDataSource;

            #endregion

            #region "dgReports"

            var reportMenuItems = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemTypeId.Equals((int)MenuItemTypeId.Reports)).ToList();
            foreach (var q in reportMenuItems)
            {
                MenuConfigurationData row = new MenuConfigurationData();
                row.MenuItemData = q;
                row.Name = q.MenuItemName;
                row.Module = q.Module;
                row.Hide = q.MenuItemHide;
                _viewModel.dgReportsDataSource.Add(row);
            }
            dgReports.ItemsSource = _viewModel.dgReportsDataSource;

            #endregion
        }

        #endregion

        #region "Buttons"

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            List<XElement> xeHideMenuLists = new List<XElement>();

            #region "Masters"

            // Walks the full collections, not the grids' current ItemsSource, so rows hidden by a
            // filter are saved too, in the order masters, transactions, reports.
            foreach (var q in _viewModel.dgMastersDataSource)
            {
                // Id, name, parent id and module come from the source menu item; only MenuItemHide
                // comes from the row, so it carries the user's edit.
                XElement xeStyleSetttings = new XElement("Menu",
                                           new XAttribute("MenuItemId", q.MenuItemData.MenuItemId),
                                           new XAttribute("MenuItemName", q.MenuItemData.MenuItemName),
                                           new XAttribute("MenuItemParentId", q.MenuItemData.MenuItemParentId),
                                           new XAttribute("Module", q.MenuItemData.Module),
                                           new XAttribute("MenuItemHide", q.Hide));
                xeHideMenuLists.Add(xeStyleSetttings);
            }

            #endregion

            #region "Transactions"

            foreach (var q in _viewModel.dgTransactionsDataSource)
            {
                XElement xeStyleSetttings = new XElement("Menu",
                                           new XAttribute("MenuItemId", q.MenuItemData.MenuItemId),
                                           new XAttribute("MenuItemName", q.MenuItemData.MenuItemName),
                                           new XAttribute("MenuItemParentId", q.MenuItemData.MenuItemParentId),
                                           new XAttribute("Module", q.MenuItemData.Module),
                                           new XAttribute("MenuItemHide", q.Hide));
                xeHideMenuLists.Add(xeStyleSetttings);
            }

            #endregion

            #region "Reports"

            foreach (var q in _viewModel.dgReportsDataSource)
            {
                XElement xeStyleSetttings = new XElement("Menu",
                                           new XAttribute("MenuItemId", q.MenuItemData.MenuItemId),
                                           new XAttribute("MenuItemName", q.MenuItemData.MenuItemName),
                                           new XAttribute("MenuItemParentId", q.MenuItemData.MenuItemParentId),
                                           new XAttribute("Module", q.MenuItemData.Module),
                                           new XAttribute("MenuItemHide", q.Hide));
                xeHideMenuLists.Add(xeStyleSetttings);
            }

            #endregion

            var result = string.Empty;

            // With at least one row, each element gets Value=1 and is sent in its own call, so ten
            // rows in each grid make 30 calls. The result is overwritten on each call, so the
            // check below sees only the last call's result.
            if (xeHideMenuLists.Count > 0)
            {
                foreach (var xe in xeHideMenuLists)
                {
                    xe.Add(new XAttribute("Value", 1));
                    result = dch.GetResultFromDataBase(OldSPNames.usp_InsertHideMenu.ToString(), xe, OldTransTypes.InsertHideMenu.ToString());
                }
            }
            else
            {
                // With no rows in any grid, a single bare Menu element with Value=0 is sent, the
                // same request that Clear sends.
                XElement xeStyleSetttings = new XElement("Menu");
                xeStyleSetttings.Add(new XAttribute("Value", 0));
                result = dch.GetResultFromDataBase(OldSPNames.usp_InsertHideMenu.ToString(), xeStyleSetttings, OldTransTypes.InsertHideMenu.ToString());
            }

            // A null or empty result counts as success; any other result shows no message at all.
            if (string.IsNullOrEmpty(result))
            {
                msh.MessageBox(MessageType.Success, "Hide Menu Saved Successfully.");
            }
        }

        /// <summary>
        /// Sends only the Value=0 request, with no menu rows. The grids and the rows' Hide values
        /// stay as they are on screen.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            XElement xeStyleSetttings = new XElement("Menu");
            xeStyleSetttings.Add(new XAttribute("Value", 0));
            var result = dch.GetResultFromDataBase(OldSPNames.usp_InsertHideMenu.ToString(), xeStyleSetttings, OldTransTypes.InsertHideMenu.ToString());
            if (string.IsNullOrEmpty(result))
            {
                msh.MessageBox(MessageType.Success, "Hide Menu Cleared Successfully.");
            }
        }

        #endregion

        #region "Header"

        #region "Header Masters"

        /// <summary>
        /// The column's name is the button's name minus its first three characters, so a button
        /// named "btnheaderMModule" finds "headerMModule" in dgMasters. Such a column must exist
        /// there and be an EntryDataGridTextColumn.
        /// </summary>
        private void btnheaderMModule_Click(object sender, RoutedEventArgs e)
        {
            string buttonName = (sender as Button).Name;
            EntryDataGridTextColumn dataGridColumn = dgMasters.FindName(buttonName.Remove(0, 3)) as EntryDataGridTextColumn;
            // Each click flips the popup, so a second click on the same button closes it.
            if (dataGridColumn.PopupOpen == false)
            {
                dataGridColumn.PopupOpen = true;
            }
            else
            {
                dataGridColumn.PopupOpen = false;
            }
        }

        /// <summary>
        /// Same toggle, but the column is looked up in dgTransactions.
        /// </summary>
        private void btnheaderTModule_Click(object sender, RoutedEventArgs e)
        {
            string buttonName = (sender as Button).Name;
            EntryDataGridTextColumn dataGridColumn = dgTransactions.FindName(buttonName.Remove(0, 3)) as EntryDataGridTextColumn;
            if (dataGridColumn.PopupOpen == false)
            {
                dataGridColumn.PopupOpen = true;
            }
            else
            {
                dataGridColumn.PopupOpen = false;
            }
        }

        /// <summary>
        /// Same toggle, but the column is looked up in dgReports.
        /// </summary>
        private void btnheaderModule_Click(object sender, RoutedEventArgs e)
        {
            string buttonName = (sender as Button).Name;
            EntryDataGridTextColumn dataGridColumn = dgReports.FindName(buttonName.Remove(0, 3)) as EntryDataGridTextColumn;
            if (dataGridColumn.PopupOpen == false)
            {
                dataGridColumn.PopupOpen = true;
            }
            else
            {
                dataGridColumn.PopupOpen = false;
            }
        }

        private void btnheaderSModule_Click(object sender, RoutedEventArgs e)
        {

        }

        #endregion

        #region "Header Transactions"

        /// <summary>
        /// List views are named "lv" plus the column name, so removing two characters gives it,
        /// e.g. "lvheaderMModule" becomes "headerMModule". Remove(1) keeps only the first character
        /// of the chosen item's text, so an item reading "Abc" sets ButtonContent to "A". The
        /// selected item must be a ListViewItem whose content has at least one character.
        /// </summary>
        private void lvheaderMModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var listViewName = (sender as ListView).Name;
            EntryDataGridTextColumn dataGridColumn = dgMasters.FindName(listViewName.Remove(0, 2)) as EntryDataGridTextColumn;
            var buttonContent = ((sender as ListView).SelectedItem as ListViewItem).Content.ToString().Remove(1);
            dataGridColumn.ButtonContent = buttonContent;
        }

        #endregion

        #region "Header Reports"

        /// <summary>
        /// Same as the masters handler, but the column is looked up in dgTransactions.
        /// </summary>
        private void lvheaderTModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var listViewName = (sender as ListView).Name;
            EntryDataGridTextColumn dataGridColumn = dgTransactions.FindName(listViewName.Remove(0, 2)) as EntryDataGridTextColumn;
            var buttonContent = ((sender as ListView).SelectedItem as ListViewItem).Content.ToString().Remove(1);
            dataGridColumn.ButtonContent = buttonContent;
        }
        #endregion

        #region "Header Reports"

        private void lvheaderSModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        #endregion

        #endregion

        #region "TextBoxes"

        #region "Module"

        /// <summary>
        /// Only Return runs a search; other keys only register the box. Each search starts again
        /// from the full masters collection, so the grid then shows exactly the rows that pass
        /// every masters filter now in filterDict.
        /// </summary>
        private void txtMModule_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key.Equals(System.Windows.Input.Key.Return))
            {
                var filteredList = DoSearch(sender as TextBox, _viewModel.dgMastersDataSource, "Masters");
                dgMasters.ItemsSource = filteredList;
            }
            var textBox = sender as TextBox;
            if (!textBoxList.Contains(textBox))
            {
                textBoxList.Add(textBox);
            }
        }

        /// <summary>
        /// Same as the masters box, for the transactions collection and grid.
        /// </summary>
        private void txtTModule_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key.Equals(System.Windows.Input.Key.Return))
            {
                var filteredList = DoSearch(sender as TextBox, _viewModel.dgTransactionsDataSource, "Transactions");
                dgTransactions.ItemsSource = filteredList;
            }
            var textBox = sender as TextBox;
            if (!textBoxList.Contains(textBox))
            {
                textBoxList.Add(textBox);
            }
        }

        /// <summary>
        /// Same as the masters box, for the reports collection and grid.
        /// </summary>
        private void txtModule_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key.Equals(System.Windows.Input.Key.Return))
            {
                var filteredList = DoSearch(sender as TextBox, _viewModel.dgReportsDataSource, "Reports");
                dgReports.ItemsSource = filteredList;
            }
            var textBox = sender as TextBox;
            if (!textBoxList.Contains(textBox))
            {
                textBoxList.Add(textBox);
            }
        }

        /// <summary>
        /// Records this box's text as a filter, or removes it, then returns a new collection
        /// holding the rows of dgDataSource that pass every filter for the grid named by Variable.
        /// </summary>
        private ObservableCollection<MenuConfigurationData> DoSearch(TextBox textBox, ObservableCollection<MenuConfigurationData> dgDataSource, string Variable)
        {
            ObservableCollection<MenuConfigurationData> resultList = new ObservableCollection<MenuConfigurationData>();

            var column = textBox.Name;
            // Lowercased before storing, so "Sales" is kept as "sales".
            var searchText = textBox.Text.ToLower();
            // A later search from the same box replaces its earlier text, because the box's name
            // is the key.
            if (!string.IsNullOrEmpty(searchText))
            {
                if (filterDict.ContainsKey(column))
                {
                    filterDict[column] = searchText;
                }
                else
                {
                    filterDict.Add(column, searchText);
                }
            }
            else
            {
                // Clearing the box and pressing Return drops that box's filter; removing a key
                // that is absent does nothing.
                filterDict.Remove(column);
            }

            // A null source, or filters that match nothing, give an empty collection, so the grid
            // then shows no rows instead of keeping its old ones.
            if (dgDataSource != null)
            {
                var filteredList = GetFilterList(dgDataSource, Variable);
                if (filteredList != null)
                {
                    if (filteredList.Count > 0)
                    {
                        foreach (MenuConfigurationData item in filteredList)
                        {
                            resultList.Add(item);
                        }
                    }
                }
            }
            return resultList;
        }

        #endregion

        #region "Hide"

        private void lvheaderRModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Replaces the masters Hide column's header with a "Hide" TextBlock carrying a right-click
        /// menu with Check All and Uncheck All; the 20-unit left margin only positions the text.
        /// </summary>
        private void MastersDataGridCheckBoxColumnsContextMenuMechanism()
        {
            MenuItem miHideCheckAll = new MenuItem { Header = "Check All" };
            miHideCheckAll.Click += miMastersHideCheckAll_Click;
            MenuItem miHideUncheckAll = new MenuItem { Header = "Uncheck All" };
            miHideUncheckAll.Click += miMastersHideUncheckAll_Click;
            ContextMenu contextMenuHide = new ContextMenu();
            contextMenuHide.Items.Add(miHideCheckAll);
            contextMenuHide.Items.Add(miHideUncheckAll);
            TextBlock header = new TextBlock { Text = "Hide" };
            header.Margin = new Thickness(20, 0, 0, 0);
            header.ContextMenu = contextMenuHide;
            dgtcMastersHide.Header = header;
            contextMenuHide.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.LightYellow);
        }

        /// <summary>
        /// Only rows that pass the current masters filters are changed, which matches what the grid
        /// shows after a search. With no filter set, GetFilterList returns the full collection's
        /// own row objects, so the new values reach Save.
        /// </summary>
        private void miMastersHideCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (_viewModel.dgMastersDataSource.Count > 0)
            {
                var filteredList = GetFilterList(_viewModel.dgMastersDataSource, "Masters");
                ObservableCollection<MenuConfigurationData> checkedList = new ObservableCollection<MenuConfigurationData>();
                foreach (MenuConfigurationData item in filteredList)
                {
                    // Only 0 becomes 1; a row whose Hide is already 1 or holds any other value is
                    // left as it is.
                    if (item.Hide == 0)
                    {
                        item.Hide = 1;
                    }
                    checkedList.Add(item);
                }
                // Setting ItemsSource to null first makes the grid drop and rebuild its rows, so
                // the new Hide values show. Afterwards the grid is bound to this new list, not to
                // the view model's collection.
                dgMasters.ItemsSource = null;
                dgMasters.ItemsSource = checkedList;
            }
        }

        /// <summary>
        /// Mirror of Check All: within the filtered masters rows, only a Hide of 1 becomes 0.
        /// </summary>
        private void miMastersHideUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (_viewModel.dgMastersDataSource.Count > 0)
            {
                var filteredList = GetFilterList(_viewModel.dgMastersDataSource, "Masters");
                ObservableCollection<MenuConfigurationData> checkedList = new ObservableCollection<MenuConfigurationData>();
                foreach (MenuConfigurationData item in filteredList)
                {
                    if (item.Hide == 1)
                    {
                        item.Hide = 0;
                    }
                    checkedList.Add(item);
                }
                dgMasters.ItemsSource = null;
                dgMasters.ItemsSource = checkedList;
            }
        }

        /// <summary>
        /// Same header and right-click menu as for masters, on the transactions Hide column.
        /// </summary>
        private void TransactionsDataGridCheckBoxColumnsContextMenuMechanism()
        {
            MenuItem miHideCheckAll = new MenuItem { Header = "Check All" };
            miHideCheckAll.Click += miTransactionsHideCheckAll_Click;
            MenuItem miHideUncheckAll = new MenuItem { Header = "Uncheck All" };
            miHideUncheckAll.Click += miTransactionsHideUncheckAll_Click;
            ContextMenu contextMenuHide = new ContextMenu();
            contextMenuHide.Items.Add(miHideCheckAll);
            contextMenuHide.Items.Add(miHideUncheckAll);
            TextBlock header = new TextBlock { Text = "Hide" };
            header.Margin = new Thickness(20, 0, 0, 0);
            header.ContextMenu = contextMenuHide;
            dgtcTransactionsHide.Header = header;
            contextMenuHide.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.LightYellow);
        }

        /// <summary>
        /// Check All for the filtered transactions rows; only 0 becomes 1, and the grid is rebound
        /// to the new list.
        /// </summary>
        private void miTransactionsHideCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (_viewModel.dgTransactionsDataSource.Count > 0)
            {
                var filteredList = GetFilterList(_viewModel.dgTransactionsDataSource, "Transactions");
                ObservableCollection<MenuConfigurationData> checkedList = new ObservableCollection<MenuConfigurationData>();
                foreach (MenuConfigurationData item in filteredList)
                {
                    if (item.Hide == 0)
                    {
                        item.Hide = 1;
                    }
                    checkedList.Add(item);
                }
                dgTransactions.ItemsSource = null;
                dgTransactions.ItemsSource = checkedList;
            }
        }

        /// <summary>
        /// Uncheck All for the filtered transactions rows; only 1 becomes 0.
        /// </summary>
        private void miTransactionsHideUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (_viewModel.dgTransactionsDataSource.Count > 0)
            {
                var filteredList = GetFilterList(_viewModel.dgTransactionsDataSource, "Transactions");
                ObservableCollection<MenuConfigurationData> checkedList = new ObservableCollection<MenuConfigurationData>();
                foreach (MenuConfigurationData item in filteredList)
                {
                    if (item.Hide == 1)
                    {
                        item.Hide = 0;
                    }
                    checkedList.Add(item);
                }
                dgTransactions.ItemsSource = null;
                dgTransactions.ItemsSource = checkedList;
            }
        }

        /// <summary>
        /// Same header and right-click menu as for masters, on the reports Hide column.
        /// </summary>
        private void ReportsDataGridCheckBoxColumnsContextMenuMechanism()
        {
            MenuItem miHideCheckAll = new MenuItem { Header = "Check All" };
            miHideCheckAll.Click += miReportsHideCheckAll_Click;
            MenuItem miHideUncheckAll = new MenuItem { Header = "Uncheck All" };
            miHideUncheckAll.Click += miReportsHideUncheckAll_Click;
            ContextMenu contextMenuHide = new ContextMenu();
            contextMenuHide.Items.Add(miHideCheckAll);
            contextMenuHide.Items.Add(miHideUncheckAll);
            TextBlock header = new TextBlock { Text = "Hide" };
            header.Margin = new Thickness(20, 0, 0, 0);
            header.ContextMenu = contextMenuHide;
            dgtcReportsHide.Header = header;
            contextMenuHide.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.LightYellow);
        }

        /// <summary>
        /// Check All for the filtered reports rows; only 0 becomes 1, and the grid is rebound to
        /// the new list.
        /// </summary>
        private void miReportsHideCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (_viewModel.dgReportsDataSource.Count > 0)
            {
                var filteredList = GetFilterList(_viewModel.dgReportsDataSource, "Reports");
                ObservableCollection<MenuConfigurationData> checkedList = new ObservableCollection<MenuConfigurationData>();
                foreach (MenuConfigurationData item in filteredList)
                {
                    if (item.Hide == 0)
                    {
                        item.Hide = 1;
                    }
                    checkedList.Add(item);
                }
                dgReports.ItemsSource = null;
                dgReports.ItemsSource = checkedList;
            }
        }

        /// <summary>
        /// Uncheck All for the filtered reports rows; only 1 becomes 0.
        /// </summary>
        private void miReportsHideUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (_viewModel.dgReportsDataSource.Count > 0)
            {
                var filteredList = GetFilterList(_viewModel.dgReportsDataSource, "Reports");
                ObservableCollection<MenuConfigurationData> checkedList = new ObservableCollection<MenuConfigurationData>();
                foreach (MenuConfigurationData item in filteredList)
                {
                    if (item.Hide == 1)
                    {
                        item.Hide = 0;
                    }
                    checkedList.Add(item);
                }
                dgReports.ItemsSource = null;
                dgReports.ItemsSource = checkedList;
            }
        }

        #endregion

        #region "Filter"

        /// <summary>
        /// Starts from a copy of the whole source and narrows it once for each active filter,
        /// feeding every pass the previous result, so a name filter and a module filter both apply.
        /// Six key and grid pairs are recognised; any other key is skipped. Each pair passes the
        /// helper the property "Module" or "Name".
        /// </summary>
        private List<MenuConfigurationData> GetFilterList(ObservableCollection<MenuConfigurationData> dgDataSource, string var)
        {

            var dgDataList = dgDataSource.ToList();
            ReportFilterHelper rfh = new ReportFilterHelper();
            var headerName = string.Empty;
            // With no filters at all, the list of the source's own rows is returned unchanged.
            if (filterDict.Keys.Count > 0)
            {
                foreach (var q in filterDict.Keys)
                {
                    var key = q.ToString();
                    // For "txtModule", Remove(0, 3) gives "Module", which builds the header column
                    // name "headerModule" and is also the field passed to the helper.
                    if (key.Equals("txtModule") && var.Equals("Reports"))
                    {
                        // headerName is the single character chosen in that column's popup list.
                        // The header column must exist in the grid, or the ButtonContent read
                        // fails.
                        headerName = ((dgReports.FindName("header" + key.Remove(0, 3)) as EntryDataGridTextColumn).ButtonContent);
                        // Each item returned by the helper must be a MenuConfigurationData,
                        // because Cast throws on any other type.
                        dgDataList = rfh.GetStringFilterList(headerName, dgDataList, key.Remove(0, 3), filterDict[key]).Cast<MenuConfigurationData>().ToList();
                    }
                    else if (key.Equals("txtTModule") && var.Equals("Transactions"))
                    {
                        headerName = ((dgTransactions.FindName("header" + key.Remove(0, 3)) as EntryDataGridTextColumn).ButtonContent);
                        // Four characters are removed here, so "txtTModule" gives the field
                        // "Module", while the header lookup keeps the prefix and finds
                        // "headerTModule".
                        dgDataList = rfh.GetStringFilterList(headerName, dgDataList, key.Remove(0, 4), filterDict[key]).Cast<MenuConfigurationData>().ToList();
                    }
                    else if (key.Equals("txtMModule") && var.Equals("Masters"))
                    {
                        headerName = ((dgMasters.FindName("header" + key.Remove(0, 3)) as EntryDataGridTextColumn).ButtonContent);
                        // For "txtMModule", Remove(0, 3) gives "MModule", and "header" + "MModule"
                        // is the name looked up to read the chosen filter character.
                        dgDataList = rfh.GetStringFilterList(headerName, dgDataList, key.Remove(0, 4), filterDict[key]).Cast<MenuConfigurationData>().ToList();
                    }
                    else if (key.Equals("txtRName") && var.Equals("Reports"))
                    {
                        headerName = ((dgReports.FindName("header" + key.Remove(0, 3)) as EntryDataGridTextColumn).ButtonContent);
                        // "txtRName" gives the header "headerRName" and the field "Name"; the two
                        // name filters below follow the same pattern for their own grids.
                        dgDataList = rfh.GetStringFilterList(headerName, dgDataList, key.Remove(0, 4), filterDict[key]).Cast<MenuConfigurationData>().ToList();
                    }
                    else if (key.Equals("txtTName") && var.Equals("Transactions"))
                    {
                        headerName = ((dgTransactions.FindName("header" + key.Remove(0, 3)) as EntryDataGridTextColumn).ButtonContent);
                        dgDataList = rfh.GetStringFilterList(headerName, dgDataList, key.Remove(0, 4), filterDict[key]).Cast<MenuConfigurationData>().ToList();
                    }
                    else if (key.Equals("txtMName") && var.Equals("Masters"))
                    {
                        headerName = ((dgMasters.FindName("header" + key.Remove(0, 3)) as EntryDataGridTextColumn).ButtonContent);
                        dgDataList = rfh.GetStringFilterList(headerName, dgDataList, key.Remove(0, 4), filterDict[key]).Cast<MenuConfigurationData>().ToList();
                    }
                }
            }
            // Rows keep the order the source and the helper give them.
            return dgDataList;
        }

        #endregion

        #region "Name"

        /// <summary>
        /// Toggles the popup of the dgMasters column named by the button's name minus its first
        /// three characters.
        /// </summary>
        private void btnheaderName_Click(object sender, RoutedEventArgs e)
        {
            string buttonName = (sender as Button).Name;
            EntryDataGridTextColumn dataGridColumn = dgMasters.FindName(buttonName.Remove(0, 3)) as EntryDataGridTextColumn;
            if (dataGridColumn.PopupOpen == false)
            {
                dataGridColumn.PopupOpen = true;
            }
            else
            {
                dataGridColumn.PopupOpen = false;
            }
        }

        /// <summary>
        /// Sets the filter character of a dgMasters column from the first character of the chosen
        /// item, the same way as the masters module list.
        /// </summary>
        private void lvheaderName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var listViewName = (sender as ListView).Name;
            EntryDataGridTextColumn dataGridColumn = dgMasters.FindName(listViewName.Remove(0, 2)) as EntryDataGridTextColumn;
            var buttonContent = ((sender as ListView).SelectedItem as ListViewItem).Content.ToString().Remove(1);
            dataGridColumn.ButtonContent = buttonContent;
        }

        /// <summary>
        /// Runs a masters search with this box's name as the filter key. GetFilterList applies only
        /// "txtMName" and "txtMModule" to masters, so a box with any other name is stored but
        /// filters nothing.
        /// </summary>
        private void txtName_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key.Equals(System.Windows.Input.Key.Return))
            {
                var filteredList = DoSearch(sender as TextBox, _viewModel.dgMastersDataSource, "Masters");
                dgMasters.ItemsSource = filteredList;
            }
            var textBox = sender as TextBox;
            if (!textBoxList.Contains(textBox))
            {
                textBoxList.Add(textBox);
            }
        }

        /// <summary>
        /// Toggles the popup of the dgTransactions column named by the button's name minus "btn".
        /// </summary>
        private void btnheaderTName_Click(object sender, RoutedEventArgs e)
        {
            string buttonName = (sender as Button).Name;
            EntryDataGridTextColumn dataGridColumn = dgTransactions.FindName(buttonName.Remove(0, 3)) as EntryDataGridTextColumn;
            if (dataGridColumn.PopupOpen == false)
            {
                dataGridColumn.PopupOpen = true;
            }
            else
            {
                dataGridColumn.PopupOpen = false;
            }
        }

        /// <summary>
        /// Sets the filter character of a dgTransactions column from the first character of the
        /// chosen item.
        /// </summary>
        private void lvheaderTName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var listViewName = (sender as ListView).Name;
            EntryDataGridTextColumn dataGridColumn = dgTransactions.FindName(listViewName.Remove(0, 2)) as EntryDataGridTextColumn;
            var buttonContent = ((sender as ListView).SelectedItem as ListViewItem).Content.ToString().Remove(1);
            dataGridColumn.ButtonContent = buttonContent;
        }

        /// <summary>
        /// Runs a transactions search; GetFilterList applies only "txtTName" and "txtTModule" to
        /// this grid.
        /// </summary>
        private void txtTName_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key.Equals(System.Windows.Input.Key.Return))
            {
                var filteredList = DoSearch(sender as TextBox, _viewModel.dgTransactionsDataSource, "Transactions");
                dgTransactions.ItemsSource = filteredList;
            }
            var textBox = sender as TextBox;
            if (!textBoxList.Contains(textBox))
            {
                textBoxList.Add(textBox);
            }
        }

        /// <summary>
        /// Toggles the popup of the column in dgTransactions whose name is the button's name minus
        /// its first three characters.
        /// </summary>
        private void btnheaderRName_Click(object sender, RoutedEventArgs e)
        {
            string buttonName = (sender as Button).Name;
            EntryDataGridTextColumn dataGridColumn = dgTransactions.FindName(buttonName.Remove(0, 3)) as EntryDataGridTextColumn;
            if (dataGridColumn.PopupOpen == false)
            {
                dataGridColumn.PopupOpen = true;
            }
            else
            {
                dataGridColumn.PopupOpen = false;
            }
        }

        /// <summary>
        /// Sets the filter character of a dgReports column from the first character of the chosen
        /// item.
        /// </summary>
        private void lvheaderRName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var listViewName = (sender as ListView).Name;
            EntryDataGridTextColumn dataGridColumn = dgReports.FindName(listViewName.Remove(0, 2)) as EntryDataGridTextColumn;
            var buttonContent = ((sender as ListView).SelectedItem as ListViewItem).Content.ToString().Remove(1);
            dataGridColumn.ButtonContent = buttonContent;
        }

        /// <summary>
        /// Runs a reports search; GetFilterList applies only "txtRName" and "txtModule" to this
        /// grid.
        /// </summary>
        private void txtheaderRName_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key.Equals(System.Windows.Input.Key.Return))
            {
                var filteredList = DoSearch(sender as TextBox, _viewModel.dgReportsDataSource, "Reports");
                dgReports.ItemsSource = filteredList;
            }
            var textBox = sender as TextBox;
            if (!textBoxList.Contains(textBox))
            {
                textBoxList.Add(textBox);
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
