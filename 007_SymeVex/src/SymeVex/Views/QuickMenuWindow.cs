/*
 * Builds, in code, a panel for picking a menu item to add to a quick menu. The panel has three
 * labelled editable combos (Module, Menu Type, Menu) and Add and Clear Quick Menu buttons. Picking
 * a module or a menu type stores the text in Module or MenuType and calls GetData. GetData loads
 * the matching menu items and removes those already on the quick menu before showing the rest. The
 * Menu combo's selection is bound two-way to the session's menu item list. Module, MenuType and
 * the buttons are public, so the hosting code reads the choices and attaches the button actions.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using TellaDex.Helpers;
using CalroVio.Enums;

namespace SymeVex.Views
{
    public class QuickMenuWindow : UserControl
    {
        public ComboBox comboMenuItem;
        public ComboBox comboModule;
        public ComboBox comboMenuType;

        /// <summary>
        /// Holds the latest GetData result; GetFilteredFusilMenuItemDataList removes items from
        /// this same list, so those removals persist.
        /// </summary>
        private List<FusilMenuItemData> _menuItemList = new List<FusilMenuItemData>();
        /// <summary>
        /// The list passed to the constructor is kept by reference, not copied; its items are
        /// hidden from the Menu combo.
        /// </summary>
        private List<FusilMenuItemData> _existingQuickMenuItemList = new List<FusilMenuItemData>();

        /// <summary>
        /// Starts as an empty string rather than null, so the Module null check in
        /// comboMenuType_SelectionChanged passes even before a module is chosen.
        /// </summary>
        private string module = string.Empty;
        private string menuType = string.Empty;

        /// <summary>
        /// Assigned only in btnOk_Click and exposed through the read-only SelectedMenuItem
        /// property.
        /// </summary>
        private FusilMenuItemData selectedMenuItem;

        MSGHelper msh;
        MenuListHelper ch;

        private FusilMenuItemData SelectedMenuItem
        {
            get
            {
                return selectedMenuItem;
            }
        }

        public string Module
        {
            get
            {
                return module;
            }
            set
            {
                module = value;
            }
        }

        public string MenuType
        {
            get
            {
                return menuType;
            }
            set
            {
                menuType = value;
            }
        }

        public Button addButton;
        public Button clearQuickMenu;

        /// <summary>
        /// Lays the rows out top to bottom in spMain: module, menu type, menu and the button row;
        /// the whole stack is wrapped in a grid that becomes the control's content.
        /// </summary>
        public QuickMenuWindow(List<FusilMenuItemData> existingQuickMenuItemList)
        {
            StackPanel spModule = new StackPanel();
            spModule.Orientation = Orientation.Horizontal;
            spModule.Margin = new Thickness(10, 0, 10, 0);

            TextBlock lblModule = new TextBlock
            {
                Height = 28,
                Width = 55,
                Margin = new Thickness(10, 0, 10, 5),
                Text = "Module"
            };

            comboModule = new ComboBox
            {
                Margin = new Thickness(10, 0, 10, 10),
                IsEditable = true,
                Height = 25,
                Width = 240
            };

            spModule.Children.Add(lblModule);
            spModule.Children.Add(comboModule);

            StackPanel spMenuType = new StackPanel();
            spMenuType.Orientation = Orientation.Horizontal;
            spMenuType.Margin = new Thickness(10, 0, 10, 0);

            TextBlock lblMenuType = new TextBlock
            {
                Height = 28,
                Width = 55,
                Margin = new Thickness(10, 0, 10, 5),
                Text = "Menu Type"
            };

            comboMenuType = new ComboBox
            {
                Margin = new Thickness(10, 0, 10, 10),
                IsEditable = true,
                Height = 25,
                Width = 240
            };

            spMenuType.Children.Add(lblMenuType);
            spMenuType.Children.Add(comboMenuType);

            StackPanel spMenu = new StackPanel();
            spMenu.Orientation = Orientation.Horizontal;
            spMenu.Margin = new Thickness(10, 0, 10, 0);

            TextBlock lblMenu = new TextBlock
            {
                Height = 28,
                Width = 55,
                Margin = new Thickness(10, 0, 10, 10),
                Text = "Menu"
            };

            comboMenuItem = new ComboBox
            {
                Margin = new Thickness(10, 0, 10, 10),
                IsEditable = true
            };
            // Attached before the binding is set so that free text not matching an item is cleared
            // when the Menu combo loses focus.
            comboMenuItem.LostFocus += comboMenuItem_LostFocus;
            comboMenuItem.Height = 25;
            comboMenuItem.Width = 240;

            spMenu.Children.Add(lblMenu);
            spMenu.Children.Add(comboMenuItem);

            StackPanel sp = new StackPanel();
            sp.Orientation = Orientation.Horizontal;

            addButton = new Button();
            addButton.Content = "Add";
            addButton.Width = 80;
            addButton.HorizontalAlignment = HorizontalAlignment.Left;

            clearQuickMenu = new Button();
            clearQuickMenu.Content = "Clear Quick Menu";
            clearQuickMenu.Width = 150;
            clearQuickMenu.Margin = new Thickness(5, 0, 0, 0);
            clearQuickMenu.HorizontalAlignment = HorizontalAlignment.Left;

            sp.Children.Add(addButton);
            sp.Children.Add(clearQuickMenu);

            StackPanel spMain = new StackPanel();
            spMain.Children.Add(spModule);
            spMain.Children.Add(spMenuType);
            spMain.Children.Add(spMenu);
            spMain.Children.Add(sp);

            Grid main = new Grid();
            main.Children.Add(spMain);
            main.Margin = new Thickness(10);

            // Items sources and handlers are attached only after all controls exist, because both
            // handlers touch comboMenuItem through GetData.
            comboModule.ItemsSource = ch.GetModulesList();
            comboModule.SelectionChanged += comboModule_SelectionChanged;
            comboMenuType.SelectionChanged += comboMenuType_SelectionChanged;

            this._existingQuickMenuItemList = existingQuickMenuItemList;

            // Two-way binding writes the chosen item into the FusilMenuItemData property of the
            // session list object and reads it back from there.
            Binding selectedMenuItemBinding = new Binding();
            selectedMenuItemBinding.Mode = BindingMode.TwoWay;
            selectedMenuItemBinding.Source = LoginUserSession._FusilMenuItemDataList;
            selectedMenuItemBinding.Path = new PropertyPath("FusilMenuItemData");

            comboMenuItem.SetBinding(ComboBox.SelectedItemProperty, selectedMenuItemBinding);
            // Items are shown by their MenuItemName while SelectedItem stays the whole
            // FusilMenuItemData object.
            comboMenuItem.DisplayMemberPath = "MenuItemName";

            comboMenuType.ItemsSource = ch.GetMenuTypeList();

            this.Content = main;
        }

        /// <summary>
        /// A null selection, such as the one ClearProcess sets, is ignored, so clearing the combo
        /// does not reload the menu list.
        /// </summary>
        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboModule.SelectedItem != null)
            {
                Module = comboModule.SelectedItem.ToString();
                GetData();
            }
        }

        private void comboMenuType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboMenuType.SelectedItem != null && Module != null)
            {
                MenuType = comboMenuType.SelectedItem.ToString();
                GetData();
            }
        }

        /// <summary>
        /// Only the texts "Masters", "Transactions" and "Reports" load a list. Any other MenuType,
        /// including the empty starting value, keeps the previous _menuItemList, so choosing a
        /// module before a type shows the old items again.
        /// </summary>
        private void GetData()
        {
            if (MenuType == "Masters")
                _menuItemList = ch.GetMenuListBasedOnModuleAndMenuItemTypeId(Module, (int)ModuleMenuItemType.Masters);
            else if (MenuType == "Transactions")
                _menuItemList = ch.GetMenuListBasedOnModuleAndMenuItemTypeId(Module, (int)ModuleMenuItemType.Transactions);
            else if (MenuType == "Reports")
                _menuItemList = ch.GetMenuListBasedOnModuleAndMenuItemTypeId(Module, (int)ModuleMenuItemType.Reports);

            // When either list is null the Menu combo keeps its current items.
            if (_menuItemList != null && _existingQuickMenuItemList != null)
                comboMenuItem.ItemsSource = GetFilteredFusilMenuItemDataList(_menuItemList, _existingQuickMenuItemList);
        }

        private void QuickMenuWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.comboModule.Focus();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Saves the selection for SelectedMenuItem. The 'as' cast gives null when the selected
        /// item is not a FusilMenuItemData.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (this.comboMenuItem.SelectedItem != null)
            {
                this.selectedMenuItem = this.comboMenuItem.SelectedItem as FusilMenuItemData;                
            }
            else
                msh.MessageBox(MessageType.Information, "Please select a Menu.");
        }

        /// <summary>
        /// Removes from menuList itself the first entry that Remove treats as equal to each
        /// existing item, then returns that same list. For example, menu [A, B, C] with existing
        /// [B] becomes [A, C]. If an item appears twice in menuList, only the first copy is
        /// removed. Empty or null inputs return menuList unchanged.
        /// </summary>
        private List<FusilMenuItemData> GetFilteredFusilMenuItemDataList(List<FusilMenuItemData> menuList, List<FusilMenuItemData> existingItemList)
        {
            if (menuList != null && menuList.Count > 0 && existingItemList != null && existingItemList.Count > 0)
            {
                foreach (FusilMenuItemData item in existingItemList)
                {
                    menuList.Remove(item);
                }
            }

            return menuList;
        }

        private void comboMenuItem_LostFocus(object sender, RoutedEventArgs e)
        {
            // A negative SelectedIndex means the typed text matches no item, so the text is
            // cleared rather than left as an unresolved value.
            if (this.comboMenuItem.SelectedIndex < 0) this.comboMenuItem.Text = string.Empty;
        }

        /// <summary>
        /// The Menu combo is cleared first, then the type and module. The selection handlers skip
        /// null, so Module and MenuType keep their last values until a new selection is made.
        /// </summary>
        public void ClearProcess()
        {
            comboMenuItem.SelectedItem = null;
            comboMenuType.SelectedItem = null;
            comboModule.SelectedItem = null;
        }
    }
}
