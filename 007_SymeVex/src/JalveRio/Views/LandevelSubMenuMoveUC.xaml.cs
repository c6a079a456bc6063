/*
 * Moves a menu entry under a different parent in the database. Choosing a menu type loads the
 * module list and the "move to" list. Choosing a module loads its sub-modules, and choosing a
 * sub-module loads its menu items. Every choice is stored in one SubMenuData object bound to the
 * header panel, and each handler reads from that object. The Move button checks the choices,
 * refuses to move a sub-module onto itself, and runs one SQL batch that changes the parent id in
 * the first table found to hold the item.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using TeltaZa.ControlFactory;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using JalveRio.Helpers;
using JalveRio.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Views
{
    public partial class LandevelSubMenuMoveUC : UserControl
    {
        /// <summary>
        /// Set as the DataContext of wpheader. The handlers and the validation code read the
        /// current choices from this object, not from the combo boxes.
        /// </summary>
        private SubMenuData _headerData;
        /// <summary>
        /// The modules of the current menu type. GetMoveTo builds its IN list from this field, so
        /// it must be filled before GetMoveTo runs.
        /// </summary>
        private List<MstType> modulesList;
        private List<MstType> subModuleslist;
        private List<LandevelMenuItemData> MenuItemNameList;
        private ToolDesignerHelper _tth;
        private MSGHelper _msgh;
        public LandevelSubMenuMoveUC()
        {
            InitializeComponent();
            _headerData = new SubMenuData();
            // The binding is set before any ItemsSource, so choices made in the combos are stored
            // in _headerData.
            wpheader.DataContext = _headerData;
            comboMenuType.ItemsSource = MenuTypeList();
            comboModule.Focus();
            // Each time a move-to target is chosen, this handler fills ModuleName.
            comboMoveSubModule.SelectionChanged += comboMoveSubModule_SelectionChanged;
        }
        private void comboMoveSubModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(_headerData.MoveSubModule != null && _headerData.MoveSubModule.Id > 0)
            {
                // Reads the Module column of the target's Menu row. An empty result keeps the
                // ModuleName already shown.
                string qry = "select Module from dbo.Menu where MenuItemId = " + _headerData.MoveSubModule.Id;
                string result = new GetDataBaseResultHelper().GetResultFromDB(qry);
                if (!string.IsNullOrEmpty(result))
                {
                    _headerData.ModuleName = result;
                }
            }
        }

        private void btnMove_Click(object sender, RoutedEventArgs e)
        {
            // Validation runs first so that SubModuleValidation can read the Id of SubModule and
            // MoveSubModule knowing neither is null.
            if (Validation())
            {
                if (SubModuleValidation())
                {
                    MoveMenuQueryProcess();
                }
                else
                {
                    _msgh.ToastMessage(MessageType.Alert, " Sub module and move to should not be same.  Please select another move to.");
                    comboMoveSubModule.Focus();
                }
            }
        }

        /// <summary>
        /// Checks Module, then SubModule, then MoveSubModule. At the first one that is null or has
        /// an empty Name, it shows a message and focuses that combo. Only one message is shown per
        /// click.
        /// </summary>
        private bool Validation()
        {
            if (_headerData.Module != null && !string.IsNullOrEmpty(_headerData.Module.Name))
            {
               if(_headerData.SubModule != null && !string.IsNullOrEmpty(_headerData.SubModule.Name))
                {
                    if (_headerData.MoveSubModule != null && !string.IsNullOrEmpty(_headerData.MoveSubModule.Name))
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.ToastMessage(MessageType.Alert, "Please Select Move To.");
                        comboMoveSubModule.Focus();
                    }
                }
                else
                {
                    _msgh.ToastMessage(MessageType.Alert, "Please Select Sub Module.");
                    comboSubModule.Focus();
                }
            }
            else
            {
                _msgh.ToastMessage(MessageType.Alert, "Please Select Module.");
                comboModule.Focus();
            }
            return false;
        }
        private bool SubModuleValidation()
        {
            // Compares ids only. For example, sub-module 12 with target 12 fails, and 12 with
            // target 15 passes. The chosen menu item, if any, is not part of this check.
            if (_headerData.SubModule.Id != _headerData.MoveSubModule.Id)
            {
                return true;
            }
            return false;
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // ClearProcess also resets Module and SubModule. It then sets SubMenu to an empty
            // string, overwriting the null set here.
            _headerData.Module = null;
            _headerData.SubModule= null;
            _headerData.SubMenu =null;
            ClearProcess();
        }

        private void ClearProcess()
        {
            // Runs after a successful move or after Clear. Menu and MoveSubModule are not reset
            // here.
            _headerData.MenuType = null;
            _headerData.SubMenu = string.Empty;
            _headerData.Module = null;
            _headerData.SubModule = null;
            btnMove.Visibility = Visibility.Visible;
            _headerData.ModuleName = string.Empty;
        }

        private void comboMenuType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.MenuType != null && _headerData.MenuType.Id > 0)
            {
                // Modules are loaded before GetMoveTo runs, because GetMoveTo reads modulesList.
                modulesList = _tth.GetModulesList(_headerData.MenuType.Id);
                comboModule.ItemsSource = modulesList;
                comboMoveSubModule.ItemsSource = GetMoveTo();

            }else
            {
                // An empty list, not null, so later Count checks on modulesList still work.
                modulesList = new List<MstType>();
                comboModule.ItemsSource = modulesList;
                comboMoveSubModule.ItemsSource = null;
            }
           
        }

        private static string ToSqlText(string value)
        {
            // Doubles single quotes so the value can sit inside a SQL string literal. For example,
            // a'b becomes a''b. Null becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        private List<MstType> GetMoveTo()
        {
            List<MstType> result = new List<MstType>();

            // The first entry is the menu type itself, so an item can be moved straight under the
            // type.
            result.Add(_headerData.MenuType);

           
            // With no modules, no query runs and the list holds only the menu-type entry.
            if (modulesList.Count>0)
                {
                string ArrayString = string.Empty;

                // Builds a quoted, comma-separated list. For example, modules A and B's give
                // 'A','B''s'.
                for (int x = 0; x < modulesList.Count; x++)
                {
                    if (x == 0)
                    {
                        ArrayString = ArrayString + "'" + ToSqlText(modulesList[x].Name) + "'";
                    }
                    else
                    {
                        ArrayString = ArrayString + ",'" + ToSqlText(modulesList[x].Name) + "'";
                    }
                }


                // Combines two result sets. The first is type-0 rows whose parent is a type-0
                // child of the menu type. The second is type-0 rows directly under the menu type.
                // Both are limited to the modules in ArrayString.
                string query = "select MenuItemId as MenuItemId, MenuItemName as MenuItemName " +
                    "  from dbo." + FTables.Menu.ToString() + " where MenuItemTypeId = 0" +
                    "and Module in (" + ArrayString + ")" +
                    "and MenuItemParentId IN (select MenuItemId from dbo." + FTables.Menu.ToString() + " where MenuItemTypeId = 0 and" + 
                    " MenuItemParentId = " + _headerData.MenuType.Id.ToString() + ")" +
                    "union all select MenuItemId as MenuItemId,MenuItemName as MenuItemName" + 
                    " from dbo." + FTables.Menu.ToString() + " where MenuItemTypeId = 0" +
                    " and Module in ("+ ArrayString + ")" +
                    " and MenuItemParentId IN ("+ _headerData.MenuType.Id.ToString() + ")";
                    
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);

                if (dt != null && dt.Rows.Count > 0)
                {
                    for(int i = 0; i < dt.Rows.Count; i++)
                    {
                        MstType data = new MstType();
                        // The casts expect MenuItemId to be an int and MenuItemName to be a
                        // non-null string. A DBNull value throws.
                        data.Id = (int)dt.Rows[i]["MenuItemId"];
                        data.Name = (string)dt.Rows[i]["MenuItemName"];
                        result.Add(data);
                    }
                }
            }

            return result;
        }
        private void MoveMenuQueryProcess()
        {
            // By default the selected sub-module is the item that gets moved.
            long SubModuleId = _headerData.SubModule.Id;

            // A chosen menu item is moved instead of the sub-module. For example, sub-module 12
            // with menu 40 moves item 40, and with no menu it moves item 12.
            if (_headerData.Menu != null && _headerData.Menu.MenuItemId > 0)
            {
               SubModuleId = _headerData.Menu.MenuItemId;
            }

            // The id is checked against each table in turn and only the first table that holds it
            // is updated. For the Menu table the move is also logged in LandevelMoveMenu, with any
            // older entry for that id deleted first, so there is at most one entry per item. User
            // menu rows also get their PositionId set to the new parent id, and tool rows keep the
            // parent in SubModule.
            string query =
                 " if exists(select * from dbo." + FTables.Menu.ToString() + " where MenuItemId = " + SubModuleId + ")" + Environment.NewLine +
                 " Begin" + Environment.NewLine +
                 " Update " + FTables.Menu.ToString() + " set MenuItemParentId = " + _headerData.MoveSubModule.Id + " where MenuItemId = " + SubModuleId + Environment.NewLine +
                 " Delete from dbo.LandevelMoveMenu where MenuItemId  = " + SubModuleId + Environment.NewLine +
                 " Insert Into dbo.LandevelMoveMenu(MenuItemId,MenuItemParentId) Values ("+ SubModuleId + "," + _headerData.MoveSubModule.Id + ")" + 
                        Environment.NewLine +
                 " end" + Environment.NewLine +
                 " else if exists(select * from dbo." + FTables.LandevelUserMenu.ToString() + " where UserMenuItemId = " + SubModuleId + ")" + Environment.NewLine +
                 " Update dbo." + FTables.LandevelUserMenu.ToString() + " set MenuItemParentId = " + _headerData.MoveSubModule.Id + " , PositionId = " +
                     _headerData.MoveSubModule.Id + " where UserMenuItemId = " + SubModuleId + Environment.NewLine +
                 " else if exists(select * from dbo.LandevelUserTransactions where MenuItemId = " + SubModuleId + ")" + Environment.NewLine +
                 " update dbo.LandevelUserTransactions set MenuItemParentId = " + _headerData.MoveSubModule.Id + " where MenuItemId = " + SubModuleId + Environment.NewLine +
                 " else if exists(select * from dbo." + FTables.LandevelTools.ToString() + " where MenuItemId = " + SubModuleId + ")" + Environment.NewLine +
                 " Update dbo." + FTables.LandevelTools.ToString() + " set SubModule = " + _headerData.MoveSubModule.Id + " where MenuItemId = " + SubModuleId;
               

            // update LandevelUserMenu and Menu 
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(query)))
            {
                // An empty string from ExecuteQueryFromDB counts as success. ClearProcess then
                // resets the form for the next move.
                _msgh.ToastMessage(MessageType.Success, "Menu Moved Successfully.");
                ClearProcess();
            }
            else
            {
                _msgh.ToastMessage(MessageType.Success, "Please Check Details.");
            }
        }

        public List<MstType> GetSubModuleList()
        {
            List<MstType> SubModuleList = new List<MstType>();

            // Returns the type-0 rows directly under the module, plus the type-0 rows under any of
            // the module's children. So results can come from two levels below the module.
            string cmd_text = " select * from dbo. " + FTables.Menu.ToString() + " where MenuItemParentId = " + _headerData.Module.Id +
                " and MenuItemTypeId = 0 union all  select * from dbo. " + FTables.Menu.ToString() + " where MenuItemParentId IN " +
                "(select MenuItemId from dbo. " + FTables.Menu.ToString() + " where MenuItemParentId = " + _headerData.Module.Id + ") and MenuItemTypeId  = 0";


            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(cmd_text);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                MstType data = new MstType();
                // These casts follow the same rule as in GetMoveTo: MenuItemId must be an int and
                // MenuItemName must not be null.
                data.Id = (int)dt.Rows[i]["MenuItemId"];
                data.Name = (string)dt.Rows[i]["MenuItemName"];
                SubModuleList.Add(data);
            }

            return SubModuleList;
        }
        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.Module != null && _headerData.Module.Id > 0)
            {
                subModuleslist = GetSubModuleList();
                //add current module because module not added if module is last level
                if (subModuleslist.Count() == 0)
                {
                    subModuleslist.Add(_headerData.Module);
                }
                comboSubModule.ItemsSource = subModuleslist;
            }else
            {
                _headerData.SubModule = null;
                comboSubModule.ItemsSource = null;
            }
        }

        private void comboSubModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // There are three cases. A positive id loads that sub-module's menu items. Id 0 builds
            // the list from the FOtherTabs enum. Null clears the menu list and the selected menu.
            if (_headerData.SubModule != null && _headerData.SubModule.Id > 0)
            {
                MenuItemNameList = _tth.GetMenuItemNameList(_headerData.SubModule.Id);
                comboMenu.ItemsSource = MenuItemNameList;
            }
            else if (_headerData.SubModule != null && _headerData.SubModule.Id == 0)
            {
                MenuItemNameList = new List<LandevelMenuItemData>();
                foreach (FOtherTabs s in Enum.GetValues(typeof(FOtherTabs)))
                {
                    var data = new LandevelMenuItemData();

                    // Each enum value becomes the item id, and its description becomes the name
                    // shown.
                    data.MenuItemId = Convert.ToInt32(s);
                    data.MenuItemName = LoginUserSession.GetEnumDescription(s);
                    MenuItemNameList.Add(data);
                }
                comboMenu.ItemsSource = MenuItemNameList;
            }
            else
            {
                _headerData.Menu = null;
                comboMenu.ItemsSource = null;
            }
        }
        public List<MstType> MenuTypeList()
        {
            List<MstType> Menulist = new List<MstType>();

            // Menu types are the Menu rows with ids 1 to 3. A null or empty table gives an empty
            // list.
            string query = "select * from dbo." + FTables.Menu.ToString() + " where MenuItemId >0 and MenuItemId < 4" +
                "  and MenuItemTypeId >=0";

            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    MstType data = new MstType();
                    data.Id = (int)dt.Rows[i]["MenuItemId"];
                    data.Name = (string)dt.Rows[i]["MenuItemName"];
                    Menulist.Add(data);
                }
            }
            return Menulist;
        }

    }
}
