/*
 * Drives the first step of the user report wizard. It fills the module combo with menu rows under
 * parent id 2. Whenever a module is picked, it finds that module's type-0 child menu rows, or uses
 * the module itself when there are none. It then loads every menu item, user menu item and user
 * transaction under those ids into the transactions combo. The shared UserReportWizardData carries
 * the chosen module, sub-module and transaction between this step and the rest of the wizard.
 */
using BelveLin.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using DevExpress.Xpf.Grid;
using TellaDex.Helpers;
using System.Reflection;
using FI_TransDesigner.CustomControls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;

namespace FI_TransDesigner.General
{
    /// <summary>
    /// Interaction logic for UserReportStep1UC.xaml
    /// </summary>
    public partial class UserReportStep1UC : UserControl
    {
        UserReportWizardData _headerData;
        /// <summary>
        /// List last bound to comboTransactions; it is replaced, or set to null, on every module
        /// change that has a valid module.
        /// </summary>
        List<FusilMenuItemData> MenuTransactionNameList = null;

        /// <summary>
        /// The module list is stored on the shared wizard data before it is bound, so the combo
        /// items and _headerData.modulesList are the same list.
        /// </summary>
        public UserReportStep1UC(UserReportWizardData headerData, UserReportWizardControl wizardControl)
        {
            InitializeComponent();
            this._headerData = headerData;
            this.wpheader.DataContext = _headerData;

            MenuTransactionNameList = new List<FusilMenuItemData>();
            _headerData.modulesList = GetModulesList();

            comboModule.ItemsSource = _headerData.modulesList;
 
            comboModule.SelectionChanged += ComboModule_SelectionChanged;

        }
        private void ComboTransactions_PopupClosed(object sender, ClosePopupEventArgs e)
        {
           
        }

        /// <summary>
        /// Builds one FusilMenuItemData per row of the three-way union; the local list hides the
        /// field of the same name, and the caller stores the result into that field.
        /// </summary>
        public List<FusilMenuItemData> GetMenuItemNameList(string id)
        {
            List<FusilMenuItemData> MenuTransactionNameList = new List<FusilMenuItemData>();
            // id is spliced into each IN clause as it is, so it must already be an id list ready
            // for SQL, as GetSubModulesList returns; the Menu branch skips type-0 rows, which
            // GetSubModulesList treats as sub-modules.
            string query = " select  MenuItemId as MenuItemId , MenuItemName as MenuItemName \r\n" +
                " from dbo.Menu where MenuItemParentId in( "+id+ ")and MenuItemTypeId !=0 \r\n" +
                " union all  \r\n" +
                " select  UserMenuItemId as MenuItemId , UserMenuItemName as MenuItemName \r\n " +
                "from dbo.UserDefinedMenu  where MenuItemParentId in( "+id+ ")\r\n" +
                " Union all  \r\n" +
                " select MenuItemId as MenuItemId, MenuItemName as MenuItemName \r\n" +
                " from dbo.FusilUserTransactions  where MenuItemParentId in( "+id+ ")";

            DataTable menuList = new GetDataBaseResultHelper().GetDataTableByQuery(query);

            if (menuList != null && menuList.Rows.Count > 0)
            {
                for (int i = 0; i < menuList.Rows.Count; i++)
                {
                    FusilMenuItemData menuData = new FusilMenuItemData();
                    menuData.MenuItemId = Convert.ToInt32(menuList.Rows[i]["MenuItemId"]);
                    menuData.MenuItemName = menuList.Rows[i]["MenuItemName"].ToString();
                    // When a transaction was already chosen, the stored one is swapped for the new
                    // list's item with the same id, so the wizard data holds the very object found
                    // in the combo's item source rather than a separate object with an equal id.
                    if(_headerData.Transaction != null && _headerData.Transaction.MenuItemId > 0)
                    {
                        if (_headerData.Transaction.MenuItemId.Equals(menuData.MenuItemId))
                        {
                            _headerData.Transaction = menuData;
                        }
                    }
                    MenuTransactionNameList.Add(menuData);
                }
            }
            return MenuTransactionNameList;
        }

        private void ComboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reads _headerData.Module, not the event arguments; with no module or an id of zero
            // or less, only SubModule is cleared and the transactions combo keeps its old items.
            if (_headerData.Module != null && _headerData.Module.Id > 0)
            {
                string id = GetSubModulesList();
                if (!string.IsNullOrEmpty(id))
                {
                    MenuTransactionNameList = GetMenuItemNameList(id);
                }
                else
                {
                    MenuTransactionNameList = null;
                }
                comboTransactions.ItemsSource = MenuTransactionNameList;
            }
            else
            {
                _headerData.SubModule = null;
            }
        }

        private string GetSubModulesList()
        {
            List<MstType> subModuleIdList = new List<MstType>();
            string query = "select * from dbo.Menu where MenuItemParentId = " + _headerData.Module.Id.ToString() + "and MenuItemTypeId = 0 For xml Raw('MenuData'),Root('Menu')";
            string Id;
            Id = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(Id))
            {
                var xEle = XElement.Parse(Id);
                foreach (var dataXEle in xEle.Elements())
                {
                    MstType item = GetMstTypeData(dataXEle);
                    subModuleIdList.Add(item);
                }
            }
            // A module with no type-0 children falls back to its own id, so its transactions are
            // then looked up directly beneath it.
            if(subModuleIdList.Count() == 0)
            {
                subModuleIdList.Add(_headerData.Module);
            }
            return new PrepareQueryHelper().list(subModuleIdList.Select(x => x.Id.ToString()));
        }

        private MstType GetMstTypeData(XElement dataXEle)
        {
            MstType mstType = new MstType();
            mstType.Id = Convert.ToInt32(dataXEle.Attribute("MenuItemId").Value);
            mstType.Name = dataXEle.Attribute("MenuItemName").Value;
            return mstType;

        }
        private List<MstType> GetModulesList()
        {
            return GetModulesListByMenuItemParentId(2);
        }
        public List<MstType> GetModulesListByMenuItemParentId(long menuItemParentId)
        {
            List<MstType> MenuList = new List<MstType>();

            string query = " select * from dbo.Menu where  MenuItemParentId = " + menuItemParentId.ToString();

            DataTable menuList = new GetDataBaseResultHelper().GetDataTableByQuery(query);

            if (menuList != null && menuList.Rows.Count > 0)
            {
                for (int i = 0; i < menuList.Rows.Count; i++)
                {
                    MstType menu = new MstType();
                    menu.Id = (int)menuList.Rows[i]["MenuItemId"];
                    menu.Name = (string)menuList.Rows[i]["MenuItemName"];
                    var module = (string)menuList.Rows[i]["Module"];

                    // Rows with an id above 35000 are listed without the module check; all others
                    // need their Module value in the session's configured module list.
                    if (menu.Id > 35000)
                    {
                        MenuList.Add(menu);
                        continue;
                    }
                    var menuz = LoginUserSession._AppConfigModulesList.Where(x => x.Equals(module)).ToList();

                    if (menuz != null && menuz.Count > 0)
                    {
                        MenuList.Add(menu);
                    }
                }
            }
            return MenuList;
        }
    }
}
