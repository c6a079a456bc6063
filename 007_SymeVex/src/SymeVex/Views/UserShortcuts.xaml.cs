/*
 * A WPF screen for editing the menu shortcut keys of one user at a time. The constructor fills the
 * combos and preselects the logged-in user. Choosing a user empties the grid and reloads that
 * user's rows from the database through an XML request. Module and menu-type choices fill the menu
 * combo. Add checks the header entry against the grid rows, Clear empties the grid, and Save sends
 * the whole grid back as XML. All handlers share `_viewModel`: `_headerData` is bound to the
 * header panel, and `_bodyDataSource` is the grid's collection.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using SyveNix.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using SymeVex.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for UserShortcuts.xaml
    /// </summary>
    public partial class UserShortcuts : UserControl
    {
        UsersShortcutsViewModel _viewModel;
        /// <summary>
        /// Set by Clear and reset by Add; it only decides which success message Save shows, since
        /// both Save branches send the same XML.
        /// </summary>
        bool cleared;
        ConfigurationHelper ch;
        /// <summary>
        /// One message helper is shared for errors, the delete confirmation and success notices.
        /// </summary>
        MSGHelper msh;

        #region Constructor
        public UserShortcuts()
        {
            InitializeComponent();

            _viewModel = new UsersShortcutsViewModel();
            msh = new MSGHelper();

            // Binding Header Data
            spHeader.DataContext = _viewModel._headerData;

            // Configuration Helper
            ch = new ConfigurationHelper();

            // User List
            _viewModel.UsersList = _viewModel.GetUserList();
            // The user list is loaded once here; `LoadingUserShortcutsFromDB` later resolves each
            // row's UserId against this same list.
            comboUser.ItemsSource = _viewModel.UsersList;
            comboModule.ItemsSource = ch.GetModulesList();

            comboModule.SelectionChanged += new SelectionChangedEventHandler(comboModule_SelectionChanged);

            comboMenuType.ItemsSource = new MenuListHelper().GetMenuTypeList();

            comboMenuType.SelectionChanged += new SelectionChangedEventHandler(comboMenuType_SelectionChanged);

            dgUserShortcuts.LoadingRow += new EventHandler<DataGridRowEventArgs>(dgUserShortcuts_LoadingRow);
            dgUserShortcuts.ItemsSource = _viewModel._bodyDataSource;
            comboUser.SelectionChanged += new SelectionChangedEventHandler(comboUser_SelectionChanged);

            // Only the first user whose Id equals the session user id is used; with no match, the
            // header user stays unset.
            List<CommonMstData> CMDList = _viewModel.UsersList.Where(x => x.Id == LoginUserSessionForDataLib._userId).ToList();
            if (CMDList != null && CMDList.Count > 0)
            {
                _viewModel._headerData.User = CMDList[0];
            }

            // Shortcut Usage
            if (UserValidationHelper.ValidationForNonAdminUser())
            {
                // For non-admin users the user combo is locked and the ApplyAll panel and column
                // are hidden. The grid is narrowed to 465, the same width
                // `comboUser_SelectionChanged` uses when the column is hidden.
                comboUser.IsEnabled = false;
                spApplyAll.Visibility = Visibility.Collapsed;
                dgtcApplyAll.Visibility = Visibility.Collapsed;
                dgUserShortcuts.Width = 465;
            }
        }

        private void comboUser_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Cleared first so the previous user's rows do not mix with the reloaded ones.
            _viewModel._bodyDataSource.Clear();
            // The ApplyAll controls appear only when the selected user's Id is 1, widening the
            // grid from 465 to 550 for the extra column.
            if (_viewModel._headerData.User != null && _viewModel._headerData.User.Id == 1)
            {
                spApplyAll.Visibility = Visibility.Visible;
                dgtcApplyAll.Visibility = Visibility.Visible;
                dgUserShortcuts.Width = 550;
            }
            else
            {
                spApplyAll.Visibility = Visibility.Collapsed;
                dgtcApplyAll.Visibility = Visibility.Collapsed;
                dgUserShortcuts.Width = 465;
            }
            // The load reads `_headerData.User.Id` directly, so a user must be selected by this
            // point.
            LoadingUserShortcutsFromDB();
            dgUserShortcuts.ItemsSource = _viewModel._bodyDataSource;
            // The key list is rebuilt after every change to the grid rows (load, add, clear and
            // delete), since each of those paths calls `GetShortcutKeyList`.
            comboShortcutKey.ItemsSource = _viewModel.GetShortcutKeyList();
        }
        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the module is checked here; `GetData` leaves the menu combo unchanged when the
            // menu type matches none of its cases.
            if (!string.IsNullOrEmpty(_viewModel._headerData.Module))
            {
                GetData();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sends `&lt;UserShortcuts&gt;&lt;UserShortcutsData UserId="…"/&gt;&lt;/UserShortcuts&gt;`
        /// with the UserShortcutsIUD transaction type and parses the reply. Each child element of
        /// the reply's root becomes one grid row, unless the ApplyAll filter below drops it.
        /// </summary>
        private void LoadingUserShortcutsFromDB()
        {
            XElement xmlele = new XElement("UserShortcuts",
                                            new XElement("UserShortcutsData",
                                            new XAttribute("UserId", _viewModel._headerData.User.Id)));

            string _resultString = new DataConnHelper().GetResultFromDataBase(OldSPNames.XnTrans_SpDataRWT.ToString(), xmlele, OldTransTypes.UserShortcutsIUD.ToString());
            // An empty reply adds nothing, and the grid stays empty because the caller cleared it.
            if (!string.IsNullOrEmpty(_resultString))
            {
                XElement rootEle = XElement.Parse(_resultString);
                if (rootEle != null)
                {
                    foreach (XElement xele in rootEle.Elements())
                    {
                        UsersShortcutsData _userShortcutsData = new UsersShortcutsData();
                        if (xele.Attribute("ApplyAll") != null)
                        {
                            _userShortcutsData.ApplyAll = Convert.ToInt32(xele.Attribute("ApplyAll").Value);
                        }

                        // For the user with Id 1 every row is kept; for any other user, only rows
                        // whose ApplyAll is 0 are kept. For example, user 5 with a row whose
                        // ApplyAll is 1 gets no grid row for it.
                        if (_viewModel._headerData.User.Id == 1 || _userShortcutsData.ApplyAll == 0)
                        {
                            if (xele.Attribute("UserId") != null)
                            {
                                // The row's user is resolved by matching the UserId attribute
                                // against `UsersList`; with no match, the row's User is left
                                // unset.
                                List<CommonMstData> CMDList = _viewModel.UsersList.Where(x => x.Id.Equals(Convert.ToInt64(xele.Attribute("UserId").Value))).ToList();
                                if (CMDList != null && CMDList.Count > 0)
                                {
                                    _userShortcutsData.User = CMDList[0];
                                }
                            }
                            // Each row element must carry MenuItemId and ShortcutKey attributes,
                            // as both are read without a null check. The menu item is resolved
                            // from the session's menu item list.
                            List<FusilMenuItemData> FMIDList = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(xele.Attribute("MenuItemId").Value))).ToList();
                            if (FMIDList != null && FMIDList.Count > 0)
                            {
                                _userShortcutsData.MenuItemData = FMIDList[0];
                            }
                            _userShortcutsData.ShortcutKey = xele.Attribute("ShortcutKey").Value;
                            _viewModel._bodyDataSource.Add(_userShortcutsData);
                        }
                    }
                }
            }
        }

        #endregion

        private void dgUserShortcuts_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row headers show a 1-based index, so row index 0 shows "1". This runs only as rows
            // load, which is why deletion refreshes the headers separately.
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void comboMenuType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(_viewModel._headerData.MenuType))
            {
                GetData();
            }
        }

        /// <summary>
        /// Fills the menu combo for the chosen module, passing menu item type id 1 for "Masters", 2
        /// for "Transactions" and 3 for "Reports". For Masters under "General", Inventory masters
        /// are appended to the same list.
        /// </summary>
        private void GetData()
        {
            List<FusilMenuItemData> FMIDList;
            if (_viewModel._headerData.MenuType == "Masters")
            {
                FMIDList = new MenuListHelper().GetMenuListBasedOnModuleAndMenuItemTypeId(_viewModel._headerData.Module, 1);
                if (_viewModel._headerData.Module.Equals("General"))
                {
                    FMIDList.AddRange(new MenuListHelper().GetMenuListBasedOnModuleAndMenuItemTypeId("Inventory", 1));
                }
                comboMenu.ItemsSource = FMIDList;
            }
            else if (_viewModel._headerData.MenuType == "Transactions")
            {
                comboMenu.ItemsSource = new MenuListHelper().GetMenuListBasedOnModuleAndMenuItemTypeId(_viewModel._headerData.Module, 2);
            }
            else if (_viewModel._headerData.MenuType == "Reports")
            {
                comboMenu.ItemsSource = new MenuListHelper().GetMenuListBasedOnModuleAndMenuItemTypeId(_viewModel._headerData.Module, 3);
            }
        }

        #region :: Button Events  ::
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            AddClickProcess();
        }

        private void AddClickProcess()
        {
            // Reset so that a Save after any Add reports an assignment rather than a clearing.
            cleared = false;
            if (_viewModel._headerData.MenuItemData != null && _viewModel._headerData.MenuItemData.MenuItemId > 0)
            {
                if (!String.IsNullOrEmpty(_viewModel._headerData.ShortcutKey))
                {
                    // Duplicates are checked only against rows currently in the grid, comparing
                    // menu id and shortcut key separately. For example, if the grid has menu 12 on
                    // "F2", adding menu 12 with "F3" gives "Menu already exists."
                    List<UsersShortcutsData> MIDList = _viewModel._bodyDataSource.Where(x => x.MenuItemData.MenuItemId.Equals(_viewModel._headerData.MenuItemData.MenuItemId)).ToList();
                    List<UsersShortcutsData> SKDList = _viewModel._bodyDataSource.Where(x => x.ShortcutKey.Equals(_viewModel._headerData.ShortcutKey)).ToList();

                    // A row is added only when neither the menu nor the key is already used in the
                    // grid.
                    if (MIDList != null && MIDList.Count == 0
                        && SKDList != null && SKDList.Count == 0)
                    {
                        UsersShortcutsData USD = new UsersShortcutsData();

                        // The new row takes its user from the header, so it belongs to the user
                        // chosen in the user combo.
                        USD.User = _viewModel._headerData.User;
                        USD.MenuItemData = _viewModel._headerData.MenuItemData;
                        USD.ApplyAll = _viewModel._headerData.ApplyAll;
                        USD.ShortcutKey = _viewModel._headerData.ShortcutKey;

                        _viewModel._bodyDataSource.Add(USD);

                        comboShortcutKey.ItemsSource = _viewModel.GetShortcutKeyList();
                    }
                    else if (MIDList != null && MIDList.Count > 0
                            && SKDList != null && SKDList.Count > 0)
                    {
                        msh.MessageBox(MessageType.Critical, "Menu and Shortcut Key already exists.");
                    }
                    else if (MIDList != null && MIDList.Count > 0)
                    {
                        msh.MessageBox(MessageType.Critical, "Menu already exists.");
                    }
                    else if (SKDList != null && SKDList.Count > 0)
                    {
                        msh.MessageBox(MessageType.Critical, "Shortcut Key already exists.");
                    }
                }
                else
                {
                    msh.MessageBox(MessageType.Critical, "Please Select Shortcut Key.");
                }
            }
            else
            {
                msh.MessageBox(MessageType.Critical, "Please Select Menu.");
            }
        }

        /// <summary>
        /// Builds the save request: the root carries the header user's Id, and each grid row
        /// becomes a child with RNo counting 1..n in grid order and TransId fixed at 0. Two rows
        /// give RNo 1 and 2. An empty grid gives a root with no children, which is what a Save
        /// after Clear sends.
        /// </summary>
        private XElement GetUserShortcutsSaveXElement()
        {
            XElement retEle = new XElement("UserShortcuts", new XAttribute("UserId", _viewModel._headerData.User.Id));

            int i = 0;

            foreach (UsersShortcutsData USD in _viewModel._bodyDataSource)
            {
                i++;
                XElement finalEle = new XElement("UserShortcutsData",
                                                  new XAttribute("MenuItemId", USD.MenuItemData.MenuItemId),
                                                  new XAttribute("TransId", 0),
                                                  new XAttribute("RNo", i),
                                                  new XAttribute("UserId", USD.User.Id),
                                                  new XAttribute("ApplyAll", USD.ApplyAll),
                                                  new XAttribute("ShortcutKey", USD.ShortcutKey)
                                                );
                retEle.Add(finalEle);
            }
            return retEle;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            SaveProcessForDB();
        }
        private void SaveProcessForDB()
        {
            MstListHelper mstListHelper = new MstListHelper();
            if (!cleared)
            {
                XElement saveXEle = GetUserShortcutsSaveXElement();
                string _resultString = new DataConnHelper().GetResultFromDataBase(OldSPNames.XnTrans_SpDataRWT.ToString(), saveXEle, OldTransTypes.UserShortcutsI.ToString());
                // An empty reply is treated as success; a non-empty reply shows no message at all.
                if (string.IsNullOrEmpty(_resultString))
                {
                    // On success, a sync task and a save-history entry are recorded with the same
                    // XML that was sent.
                    mstListHelper.UpdateSyncAdminTasks(Convert.ToInt32(MenuItemId.UserShortcuts));
                    mstListHelper.SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.UserShortcuts), saveXEle, "");
                    msh.MessageBox(MessageType.Critical, "Shortcut Keys assigned successfully.");
                }
            }
            else if (cleared)
            {
                XElement saveXEle = GetUserShortcutsSaveXElement();
                string _resultString = new DataConnHelper().GetResultFromDataBase(OldSPNames.XnTrans_SpDataRWT.ToString(), saveXEle, OldTransTypes.UserShortcutsI.ToString());
                if (string.IsNullOrEmpty(_resultString))
                {
                    mstListHelper.UpdateSyncAdminTasks(Convert.ToInt32(MenuItemId.UserShortcuts));
                    mstListHelper.SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.UserShortcuts), saveXEle, "");
                    msh.MessageBox(MessageType.Critical, "Shortcut Keys cleared successfully.");
                }
            }
        }
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // This only empties the grid in memory; the database changes when Save sends the
            // now-empty list.
            _viewModel._bodyDataSource.Clear();
            comboShortcutKey.ItemsSource = _viewModel.GetShortcutKeyList();
            cleared = true;
        }

        #endregion


        #region Context Menu Events
        private void miDelete_Click(object sender, RoutedEventArgs e)
        {
            if (_viewModel._bodyDataSource.Count > 0)
            {
                // The row to delete is taken from the grid's current cell, not from the selection.
                UsersShortcutsData USD = dgUserShortcuts.CurrentCell.Item as UsersShortcutsData;
                if (msh.MessageBox(MessageType.Critical, "Are you sure, want to delete the Row?", "Yes", "No") == true)
                {
                    _viewModel._bodyDataSource.Remove(USD);
                    // Headers are renumbered because LoadingRow does not run again for the rows
                    // that remain.
                    DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(dgUserShortcuts, _viewModel._bodyDataSource.Count);
                    msh.MessageBox(MessageType.Critical, "Row deleted successfully.");
                    comboShortcutKey.ItemsSource = _viewModel.GetShortcutKeyList();
                }
            }
            // The selection unit is set whether or not a row was deleted.
            dgUserShortcuts.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
        }

        #endregion
    }
}
