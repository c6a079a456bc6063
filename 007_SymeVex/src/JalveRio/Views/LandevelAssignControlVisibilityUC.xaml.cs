/*
 * Sets up a screen for choosing a module, sub-module, transaction, tab name and functions, all
 * bound to a shared header object. The constructor fills the module, tab-name and function combos.
 * Picking a module then refreshes two lists: the sub-modules, with an "Other Tabs" entry added,
 * and the session's top-level transaction menu items for that module. Clearing resets the header
 * in two steps, so module and sub-module can be kept while the rest is reset.
 */
using TellaDex.Helpers;
using FI_MessageLib.Default;
using CalveRel.Constants;
using CalroVio.Enums;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for LandevelAssignControlVisibilityUC.xaml
    /// </summary>
    public partial class LandevelAssignControlVisibilityUC : System.Windows.Controls.UserControl
    {
        List<MstType> modulesList, subModuleslist;
        LandevelControlVisibilityDataUC _headerData;
        List<LandevelMenuItemData> MenuItemNameList;
        JalveRio.Helpers.ToolDesignerHelper _tth;
        JalveRio.Helpers.ToolUserTransHelper _th;
        List<string> tabNamesList;
        List<FunctionData> funNamesList;

        public LandevelAssignControlVisibilityUC()
        {
            InitializeComponent();

            _headerData = new LandevelControlVisibilityDataUC();
            // The selection handlers read the chosen values from this header object, not from the
            // combos, so they depend on the header being the panel's DataContext.
            this.wpheader.DataContext = this._headerData;

            modulesList = _tth.GetModulesList();
            comboModule.ItemsSource = modulesList;
            comboModule.Focus();

            //Tab Names
          tabNamesList = _tth.GetTabNamesList();
            comboTabName.ItemsSource = tabNamesList;
            funNamesList = _th.GetFunctionsList();
            comboFunctions.ItemsSource = funNamesList;
        }
        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A missing module or one with Id 0 or less counts as no selection and empties the
            // dependent sub-module list.
            if (this._headerData.Module != null && this._headerData.Module.Id > 0)
            {
                subModuleslist = _tth.GetSubModulesList(this._headerData.Module);
                // The "Other Tabs" entry uses Id 0 and goes after the fetched sub-modules, so it
                // always appears last in the combo.
                var item = new MstType(0, "Other Tabs");
                subModuleslist.Add(item);
                comboSubModule.ItemsSource = subModuleslist;               

            }
            else
            {
                _headerData.SubModule = null;
                comboSubModule.ItemsSource = null;
            }


            //Fill MenuItems
            if (this._headerData.Module != null && this._headerData.Module.Id > 0)
            {
                MenuItemNameList = new List<LandevelMenuItemData>();
                // Keeps only session menu items whose Module string equals the selected module's
                // Name exactly, whose type is Transactions, and whose BaseMenuItemId is 0, which
                // means top-level items only.
                MenuItemNameList = LoginUserSession._LandevelMenuItemDataList
                  .Where(x => x.Module.Equals(this._headerData.Module.Name) &&
                  x.MenuItemTypeId == (int)MenuItemTypeId.Transactions && x.BaseMenuItemId == 0).ToList();
                comboTransactions.ItemsSource = MenuItemNameList;

            }
            else
            {
                // Without a module, the transaction selection and its list are both cleared, so no
                // transaction from an earlier module is left behind.
                _headerData.Transaction = null;
                comboTransactions.ItemsSource = null;
            }
        }
        

        private void comboSubModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
        }
       

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
        }
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Module and SubModule are cleared only here; ClearProcess resets just the fields
            // below them, so other code can call it and keep the module choice.
            _headerData.Module = null;
            _headerData.SubModule = null;
            ClearProcess();
        }

        void ClearProcess()
        {
            _headerData.Transaction = null;
            _headerData.TabName = null;
            _headerData.Functions = null;
        }

        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
        }

        private void txtSearch_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

        }
    }
}
