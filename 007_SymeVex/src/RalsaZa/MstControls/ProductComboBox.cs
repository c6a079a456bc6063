/*
 * An editable combo box for master records that uses the session's font settings and clears any
 * typed text that matches no item when focus leaves. The constructor builds its context menu once:
 * an Edit entry and a Stock Ledger entry are each added only if the menu helper returns data with
 * a positive menu item id, and the menu is attached only if at least one entry was added. Both
 * entries read the selection first as ItemMstData and then as CommonMstData. Stock Ledger opens
 * the ledger screen with the item's name in the menu data's Tag. Edit raises the edit screen for
 * the record's id and, if that returns true, reloads the record and makes it the combo's only
 * item.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Markup;
using System.Windows.Resources;
using System.Windows.Documents;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using TellaDex.Helpers;

using BelveLin.Helpers;
using CalroVio.Enums;
using RalsaZa.DataModels;
using SyveNix.Helpers;

namespace RalsaZa.MstControls
{
    public class ProductComboBox : ComboBox
    {
        DataConnHelper dch;
        public static Boolean accoountWindowOpened = false;
        private int typeId;

        public int TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }

        /// <summary>
        /// Static, so this value is shared by every ProductComboBox instead of being kept per
        /// instance.
        /// </summary>
        public static int typeIdOfComboBox = 0;

        /// <summary>
        /// A static initializer runs this constructor once, menu lookups included, when the class
        /// is first used.
        /// </summary>
        public static ProductComboBox selfComboBox = new ProductComboBox();

        public ProductComboBox()
        {
            dch = new DataConnHelper();
            this.IsEditable = true;
            this.FontSize = 12;
            this.Padding = new Thickness(2, 4, 0, 0);
            string _appFontStyle = LoginUserSessionForDataLib._appFontStyle;
            this.FontSize = LoginUserSessionForDataLib._appFontSize;
            this.FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);
            if (_appFontStyle == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }

            this.LostFocus += ProductComboBox_LostFocus;
            GetContextMenu();
        }

        private void ProductComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.LeftCtrl)
            {
                Key key = e.Key;
            }
        }

        /// <summary>
        /// SelectedIndex stays at -1 when the typed text matches no item, so leaving the box then
        /// discards the free text instead of keeping it.
        /// </summary>
        private void ProductComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (this.SelectedIndex < 0)
                this.Text = String.Empty;
        }

        private void GetContextMenu()
        {
            ContextMenu contextMenu = new ContextMenu();
            FusilMenuItemData fusilData; MenuListHelper mlHelper = new MenuListHelper();
            // Whether the Edit entry is shown depends on the menu data found for the account name
            // entry master type id.
            fusilData = mlHelper.GetLandevelMenuItemData(Convert.ToInt32(MstTypeId.AccountNameEntryMaster));
            if (fusilData != null && fusilData.MenuItemId > 0)
            {
                MenuItem miModify = new MenuItem { Header = "Edit" };
                miModify.Click += miModify_Click;
                contextMenu.Items.Add(miModify);
            }
            mlHelper = new MenuListHelper();
            fusilData = mlHelper.GetLandevelMenuItemData(Convert.ToInt32(MenuItemId.StockLedger));
            if (fusilData != null && fusilData.MenuItemId > 0)
            {
                MenuItem miStockLedger = new MenuItem { Header = "Stock Ledger" };
                miStockLedger.Click += miStockLedger_Click;
                contextMenu.Items.Add(miStockLedger);
            }

            // If neither lookup produced an entry, ContextMenu is not assigned here and the
            // background is not set.
            if(contextMenu.HasItems)
            {
                this.ContextMenu = contextMenu;
            this.ContextMenu.Background = new SolidColorBrush(Colors.LightYellow);
        }
        }

        private void miStockLedger_Click(object sender, RoutedEventArgs e)
        {
            // Both conditions must hold, so nothing happens when no item is selected.
            if (this.SelectedItem != null && this.SelectedIndex > -1)
            {
                String name = String.Empty;
                // ItemMstData keeps its name in BaseData, and CommonMstData is tried only when
                // this cast fails; if neither type matches, the name stays empty and no screen
                // opens.
                ItemMstData accCombotData = this.SelectedItem as ItemMstData;

                CommonMstData commonCombotData = new CommonMstData();

                if (accCombotData != null)
                {
                    name = accCombotData.BaseData.Name;
                }
                else
                {
                    commonCombotData = this.SelectedItem as CommonMstData;
                    if (commonCombotData != null)
                    {
                        name = commonCombotData.Name;
                    }
                }

                if (!String.IsNullOrEmpty(name))
                {
                    FusilMenuItemData fusilData; MenuListHelper mlHelper = new MenuListHelper();
                    fusilData = mlHelper.GetLandevelMenuItemData(Convert.ToInt32(MenuItemId.StockLedger));

                    // The name is stored in the Tag of the menu data just fetched, and the screen
                    // is then assigned to the main panel by that menu item id.
                    fusilData.Tag = name;

                    MastersHelper mstHelper = new MastersHelper();
                    mstHelper.AssignScreenToContentPanel(fusilData.MenuItemId, LoginUserSession._mainWindowPanelmenuItemList);
                }
            }
        }

        private void miModify_Click(object sender, RoutedEventArgs e)
        {
            if (this.SelectedItem != null && this.SelectedIndex > -1)
            {
                // typeId stays 0 for ItemMstData, so the menu lookup below uses 0 for those items
                // and the record's own TypeId for common data.
                long id = 0; int typeId = 0;
                ItemMstData accCombotData = this.SelectedItem as ItemMstData;

                CommonMstData commonCombotData = new CommonMstData();

                if (accCombotData != null)
                {
                    id = accCombotData.BaseData.Id;
                }
                else
                {
                    commonCombotData = this.SelectedItem as CommonMstData;
                    if (commonCombotData != null)
                    {
                        id = commonCombotData.Id;
                        typeId = commonCombotData.TypeId;
                    }
                }

                // Only a positive id goes on, so a selection of neither known type, which leaves
                // the id at 0, does nothing.
                if (id > 0)
                {
                    FusilMenuItemData fusilData; MenuListHelper mlHelper = new MenuListHelper();
                    fusilData = mlHelper.GetLandevelMenuItemData(typeId);

                    if (fusilData != null && fusilData.MenuItemId > 0)
                    {
                        fusilData.Tag = id;

                        MastersHelper mstHelper = new MastersHelper();
                        // The edit screen is raised through the main window's list of other menu
                        // items using the menu id and the record id; the combo is refreshed only
                        // when this returns true.
                        Boolean result = mstHelper.RaiseEventForOtherMenu(LoginUserSession._mainWindowPanelOthermenuItemList, fusilData.MenuItemId, id);

                        if (result)
                        {
                            if (accCombotData != null)
                            {
                                List<ItemMstData> _lstAccCombotData = new List<ItemMstData>();
                                _lstAccCombotData.Add(mstHelper.GetItemMstData(id));
                                // ItemsSource is cleared first and then set to a one-item list, so
                                // the earlier items are dropped and the combo holds only the
                                // reloaded record, which is selected.
                                this.ItemsSource = null;
                                this.ItemsSource = _lstAccCombotData;
                                this.SelectedItem = _lstAccCombotData[0];
                            }
                            else
                            {
                                // For common master data the record is reloaded by id and
                                // the list is replaced by that single item, which is selected.
                                MstListHelper mstlHelper = new MstListHelper();
                                commonCombotData = mstlHelper.GetMasterDataFromDataBaseUsingMstId(id.ToString());
                                List<CommonMstData> _lstCommonCombotData = new List<CommonMstData>();
                                _lstCommonCombotData.Add(commonCombotData);
                                this.ItemsSource = null;
                                this.ItemsSource = _lstCommonCombotData;
                                this.SelectedItem = commonCombotData;
                            }
                        }

                    }
                }
            }
        }
    }
}
