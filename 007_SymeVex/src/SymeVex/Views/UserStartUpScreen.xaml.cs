/*
 * Code-behind for a screen where the logged-in user picks a module, a menu type and a menu item to
 * open at start-up. On construction it fills the module and menu-type combos, then restores the
 * user's previous choice from an XML file in the application folder into the shared header data.
 * Changing the module or menu type reloads the menu-item combo through GetData, which filters on
 * the header's Module and MenuType. Saving replaces the user's row in the start-up table with a
 * delete-then-insert batch, records the choice in save history and reports success, while Clear
 * resets everything except the module.
 */
using TellaDex.Helpers;
using SyveNix.Helpers;
using SymeVex.ViewModels;
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace SymeVex.Views
{
    public partial class UserStartUpScreen
    {
        /// <summary>
        /// Same path LoadingUserStartupScreen builds, so a file written by SaveFileProcess is what
        /// the next construction of this screen restores.
        /// </summary>
        string fslPath = AppDomain.CurrentDomain.BaseDirectory + "UserStartupScreen.xml";
        private UsersShortcutsViewModel _viewModel;
        private long userid;
        private List<string> MenuTypeList;
        private ConfigurationHelper ch;
        private FI_MessageLib.Helper.MSGHelper msh;
        public UserStartUpScreen()
        {

            this.InitializeComponent();
            this._viewModel = new UsersShortcutsViewModel();
            this.MenuTypeList = new List<string>();
            this.ch = new ConfigurationHelper();
            this.msh = new FI_MessageLib.Helper.MSGHelper();
            // The selection handlers below read Module and MenuType from this same _headerData
            // object, not from the combos themselves.
            this.spHeader.DataContext = this._viewModel._headerData;
            userid = CalroVio.Enums.LoginUserSessionForDataLib._userId;
            txtUser.Text = CalroVio.Enums.LoginUserSessionForDataLib._userName;
            comboModule.ItemsSource = this.ch.GetModulesList();  /// Binding modulesList
            comboModule.SelectionChanged += comboModule_SelectionChanged;

            MenuTypeList = new MenuListHelper().GetMenuTypeList();
            comboMenuType.ItemsSource = this.MenuTypeList;
            this.comboMenuType.SelectionChanged += comboMenuType_SelectionChanged;

            // Restoring happens only after both combo lists are assigned and both handlers are
            // attached.
            LoadingUserStartupScreen();


        }

        private void comboModule_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Skips the reload until a module is set, since GetData passes Module to the menu
            // lookup and, for Masters, calls Equals on it.
            if (!string.IsNullOrEmpty(this._viewModel._headerData.Module))
            {
                this.GetData();
            }
        }


        void LoadingUserStartupScreen()
        {
            var filename = AppDomain.CurrentDomain.BaseDirectory + "UserStartupScreen.xml";
            if (System.IO.File.Exists(filename))
            {
                XElement xml = XElement.Load(filename);
                if (xml != null)
                {
                    // Every child element is checked, and a later match for the same user
                    // overwrites an earlier one, so the last matching entry wins. Each element
                    // needs numeric UserId and MenuItemId attributes, since both are read through
                    // Value and converted.
                    foreach (var xele in xml.Elements())
                    {
                        if (CalroVio.Enums.LoginUserSessionForDataLib._userId == Convert.ToInt64(xele.Attribute("UserId").Value))
                        {
                            // Looks the saved MenuItemId up in the session's menu list; an id no
                            // longer in that list leaves the header untouched.
                            var menuItemDataList = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(xele.Attribute("MenuItemId").Value))).ToList();
                            if (menuItemDataList != null && menuItemDataList.Count > 0)
                            {
                                _viewModel._headerData.MenuItemData = menuItemDataList[0];

                                // The item's Module is used only if it appears in the configured
                                // modules list; otherwise its SubModule is shown as the module
                                // instead.
                                var modulelist = FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList.Where(x => x.Equals(menuItemDataList[0].Module)).ToList();
                                if (modulelist != null && modulelist.Count > 0)
                                {
                                    _viewModel._headerData.Module = menuItemDataList[0].Module;
                                }
                                else
                                {
                                    _viewModel._headerData.Module = menuItemDataList[0].SubModule;
                                }

                                // Maps the type id to one of the three strings GetData switches
                                // on; any other type id leaves MenuType unchanged.
                                if (_viewModel._headerData.MenuItemData.MenuItemTypeId == (int)MenuItemTypeId.Masters)
                                {
                                    _viewModel._headerData.MenuType = "Masters";
                                }
                                else if (_viewModel._headerData.MenuItemData.MenuItemTypeId == (int)MenuItemTypeId.Transactions)
                                {
                                    _viewModel._headerData.MenuType = "Transactions";
                                }
                                else if (_viewModel._headerData.MenuItemData.MenuItemTypeId == (int)MenuItemTypeId.Reports)
                                {
                                    _viewModel._headerData.MenuType = "Reports";
                                }
                            }
                        }
                    }
                }
            }
        }

        private XElement GetSaveXElement()
        {
            // Builds the single child element SaveFileProcess writes; LoadingUserStartupScreen
            // reads back only its UserId and MenuItemId. MenuItemData must be set before calling.
            return new XElement("UserStartupScreenData",
                        new XAttribute("UserId", CalroVio.Enums.LoginUserSessionForDataLib._userId),
                        new XAttribute("MenuTypeId", this._viewModel._headerData.MenuItemData.MenuItemTypeId),
                        new XAttribute("MenuItemId", this._viewModel._headerData.MenuItemData.MenuItemId),
                        new XAttribute("MenuItemName", this._viewModel._headerData.MenuItemData.MenuItemName));
        }

        private void comboMenuType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Same guard as the module handler: no menu type, no reload.
            if (!string.IsNullOrEmpty(this._viewModel._headerData.MenuType))
            {
                this.GetData();
            }
        }


        void GetData()
        {
            // Masters under the General module also list Inventory masters, so the combo shows
            // General's masters followed by Inventory's. A MenuType other than these three strings
            // leaves comboMenu's items unchanged.
            if (this._viewModel._headerData.MenuType == "Masters")
            {
                List<FI_SessionLib.Constants.LandevelMenuItemData> list = new MenuListHelper().GetMenuListBasedOnModuleAndMenuItemTypeId(_viewModel._headerData.Module, (int)CalroVio.Enums.MenuItemTypeId.Masters);
                if (this._viewModel._headerData.Module.Equals("General"))
                {
                    list.AddRange(new MenuListHelper().GetMenuListBasedOnModuleAndMenuItemTypeId("Inventory", (int)CalroVio.Enums.MenuItemTypeId.Masters));
                }
                this.comboMenu.ItemsSource = list;
            }
            else if (this._viewModel._headerData.MenuType == "Transactions")
            {
                this.comboMenu.ItemsSource = new MenuListHelper().GetMenuListBasedOnModuleAndMenuItemTypeId(_viewModel._headerData.Module, (int)CalroVio.Enums.MenuItemTypeId.Transactions);
            }
            else if (this._viewModel._headerData.MenuType == "Reports")
            {
                this.comboMenu.ItemsSource = new MenuListHelper().GetMenuListBasedOnModuleAndMenuItemTypeId(_viewModel._headerData.Module, (int)CalroVio.Enums.MenuItemTypeId.Reports);
            }
        }

        private void btnSave_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SaveprocessforUserStartupScreen();

        }

        private void SaveprocessforUserStartupScreen()
        {
            var prepareQuery = new PrepareQueryHelper();
            var sb = new StringBuilder();
            // The delete comes first in the same batch, so the insert replaces any earlier row for
            // this user instead of adding beside it. With a MenuItemId of zero or less, the batch
            // only deletes, clearing the user's setting.
            sb.AppendLine(" Delete from dbo." + CalroVio.Enums.FTables.FUserStartupScreen + " where UserId =" + CalroVio.Enums.LoginUserSessionForDataLib._userId);
            if (this._viewModel._headerData != null && this._viewModel._headerData.MenuItemData.MenuItemId > 0)
            {
                var columns = new Dictionary<string, object>();
                columns.Add("MenuItemId", this._viewModel._headerData.MenuItemData.MenuItemId);
                columns.Add("UserId", CalroVio.Enums.LoginUserSessionForDataLib._userId);
                sb.AppendLine(prepareQuery.PrepareInsertQuery(CalroVio.Enums.FTables.FUserStartupScreen.ToString(), columns));
            }

            // An empty string from GetResultFromDB is taken as success; any other result skips
            // both the history entry and the success message.
            if (!string.IsNullOrEmpty(sb.ToString()) && string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(sb.ToString())))
            {
                MstListHelper msTHelper = new MstListHelper();

                XElement mslst = new XElement("USS");

                // The history record mirrors the saved choice: menu item id and name plus the user
                // id.
                mslst.Add(new XElement("USSData",
                     new XAttribute("MenuItemId", this._viewModel._headerData.MenuItemData.MenuItemId),
                   new XAttribute("MenuItemName", this._viewModel._headerData.MenuItemData.MenuItemName),
                     new XAttribute("UserId", CalroVio.Enums.LoginUserSessionForDataLib._userId)
                    ));

                // Logged under the start-up screen's own menu item id, with an empty string as the
                // last argument.
                msTHelper.SaveFScreenSaveHistory(Convert.ToInt32(CalroVio.Enums.MenuItemId.USERSTARTUPSCREEN), mslst, "");


                msh.MessageBox(CalroVio.Enums.MessageType.Success, "Saved successfully.");

            }


        }
        private void SaveFileProcess()
        {
            // A new root holding a single child is saved over fslPath, so the file keeps only the
            // current user's entry and drops any others.
            XElement xml = new XElement("UserStartUpScreen");

            xml.Add(GetSaveXElement());

            xml.Save(fslPath);
        }

        private void btnClear_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Clears the menu type, menu item and menu list while keeping the chosen module.
            // Setting ItemsSource to null and then back to MenuTypeList makes the combo rebuild
            // its items and drop the old selection.
            this._viewModel._headerData.MenuType = null;
            comboMenuType.ItemsSource = null;
            comboMenuType.ItemsSource = this.MenuTypeList;
            _viewModel._headerData.MenuItemData = null;
            comboMenu.ItemsSource = null;
        }
    }
}
