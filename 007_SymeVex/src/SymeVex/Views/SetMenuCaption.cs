/*
 * Lets the user pick a module, a menu kind and one of the matching menu items from the session's
 * menu list, then edit and save that item's caption. _data is the DataContext of the whole panel,
 * so a combo choice updates _data before the SelectionChanged handlers read it. The window cwin
 * hosts the control and runs SaveProcess when its OK button is clicked.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using RalsaZa.ToolModels;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Linq;

namespace SymeVex.Views
{
    /// <summary>
    /// Sets the caption a menu item shows: the item is chosen by module and menu kind (masters,
    /// transactions, reports) among the session's menu items. Save sends it as the hide-menu
    /// screen sends its rows (usp_InsertHideMenu), with the SetMenuCaption trans type.
    /// </summary>
    public class SetMenuCaption : UserControl
    {
        public CustomWindow cwin;
        private readonly SetMenuCaptionData _data = new SetMenuCaptionData();
        private readonly ComboBox comboMenuItem = new ComboBox { DisplayMemberPath = "MenuItemName", MinWidth = 250 };
        /// <summary>
        /// Maps each menu kind shown in the combo to the MenuItemTypeId that FillMenuItems filters
        /// on.
        /// </summary>
        private static readonly Dictionary<string, int> MenuTypes = new Dictionary<string, int> { { "Masters", 1 }, { "Transactions", 2 }, { "Reports", 3 } };

        public SetMenuCaption()
        {
            // Distinct keeps each module once, however many menu items it has.
            ComboBox comboModule = new ComboBox { ItemsSource = LoginUserSession._LandevelMenuItemDataList.Select(x => x.Module).Distinct().ToList(), MinWidth = 250 };
            comboModule.SetBinding(ComboBox.SelectedItemProperty, new Binding("Module"));
            comboModule.SelectionChanged += (s, e) => FillMenuItems();
            ComboBox comboMenuType = new ComboBox { ItemsSource = MenuTypes.Keys.ToList(), MinWidth = 250 };
            comboMenuType.SetBinding(ComboBox.SelectedItemProperty, new Binding("MenuType"));
            comboMenuType.SelectionChanged += (s, e) => FillMenuItems();
            comboMenuItem.SetBinding(ComboBox.SelectedItemProperty, new Binding("MenuItemData"));
            // Copies the chosen item's current caption into the text box. When refilling the list
            // clears the selection, the caption becomes empty.
            comboMenuItem.SelectionChanged += (s, e) => _data.Caption = _data.MenuItemData?.MenuItemCaption ?? string.Empty;
            TextBox txtCaption = new TextBox { MinWidth = 250 };
            // PropertyChanged pushes each keystroke into _data.Caption, so Save sees the typed
            // text even while the box still has focus.
            txtCaption.SetBinding(TextBox.TextProperty, new Binding("Caption") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });

            StackPanel panel = new StackPanel { Margin = new Thickness(10), DataContext = _data };
            foreach (var field in new (string, UIElement)[] { ("Module", comboModule), ("Menu Type", comboMenuType), ("Menu Item", comboMenuItem), ("Caption", txtCaption) })
            {
                panel.Children.Add(new TextBlock { Text = field.Item1, Margin = new Thickness(0, 6, 0, 2) });
                panel.Children.Add(field.Item2);
            }
            Content = panel;

            cwin = new CustomWindow(this, "Save", "Close", "Set Menu Caption") { Width = 350, Height = 400 };
            cwin._ButtonOkClickEvent += (s, e) => SaveProcess();
        }

        private void FillMenuItems()
        {
            int menuTypeId;
            // With no menu type chosen, the lookup fails and menuTypeId stays 0, so only items
            // whose type id is 0 are listed. Choosing Reports gives 3 and lists that module's
            // report items.
            MenuTypes.TryGetValue(_data.MenuType ?? string.Empty, out menuTypeId);
            comboMenuItem.ItemsSource = LoginUserSession._LandevelMenuItemDataList.Where(x => x.Module == _data.Module && x.MenuItemTypeId == menuTypeId).ToList();
        }

        private void SaveProcess()
        {
            // Nothing is sent unless a chosen item has a positive id.
            if (_data.MenuItemData == null || _data.MenuItemData.MenuItemId <= 0)
            {
                new MSGHelper().MessageBox(MessageType.Information, "Please select Menu Item.");
                return;
            }
            // A null caption is sent as an empty string.
            XElement menu = new XElement("Menu",
                new XAttribute("MenuItemId", _data.MenuItemData.MenuItemId),
                new XAttribute("MenuItemName", _data.MenuItemData.MenuItemName),
                new XAttribute("Module", _data.MenuItemData.Module),
                new XAttribute("MenuItemCaption", _data.Caption ?? string.Empty));
            // On success the caption is also written to the selected item, which is the session
            // list's own object, so choosing that item again shows the new caption.
            if (Send(menu, OldTransTypes.SetMenuCaption, "Menu Caption Saved Successfully."))
                _data.MenuItemData.MenuItemCaption = _data.Caption;
        }

        private bool Send(XElement menu, OldTransTypes transType, string message)
        {
            // Any non-empty result from the procedure counts as failure. No message is shown here
            // in that case, false is returned, and the caller leaves the item unchanged.
            if (!string.IsNullOrEmpty(new DataConnHelper().GetResultFromDataBase(OldSPNames.usp_InsertHideMenu.ToString(), menu, transType.ToString())))
                return false;
            new MSGHelper().MessageBox(MessageType.Success, message);
            return true;
        }
    }
}
