/*
 * An editable WPF combo box for choosing party or master records, which takes its font from the
 * login session and opens master screens from the keyboard or from a context menu. Holding Ctrl
 * and pressing N checks the user's role and menu rights, then asks the masters helper to open the
 * screen for TypeId. It also records this box and its ids in static fields that every instance
 * shares. Pressing Return rewrites the edit text with the selected record's trimmed name, and
 * losing focus with no selection clears the text.
 */
namespace RalsaZa.MstControls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Media;
    using CalveRel.Constants;
    using BelveLin.Helpers;
    using System.Windows;
    using System.Windows.Input;
    using TellaDex.Helpers;
    using CalroVio.Enums;
    using RalsaZa.DataModels;
    using GarbeVik.Reports;
    using System.Data;
    using FI_SessionLib.Constants;
    using SyveNix.Helpers;
    using System.Xml.Linq;
    using System.Windows.Controls.Primitives;

    public class CustomPartyComboBox : ComboBox
    {
        #region Properties
        DataConnHelper dch;
        /// <summary>
        /// Raised by a Ctrl key-down and left set until a Ctrl+N completes, so a later N pressed
        /// with Ctrl held still counts.
        /// </summary>
        bool clicked;
        /// <summary>
        /// Menu item id used for the rights lookup and for picking the screen; MasterWindowOpen and
        /// miModify_Click both overwrite it.
        /// </summary>
        private int typeId;
        private int uCTypeId;
        private int comboTypeId;
        /// <summary>
        /// These statics are shared by all instances and keep the box and ids from the latest
        /// Ctrl+N.
        /// </summary>
        public static bool accoountWindowOpened = false;
        public static int typeIdOfComboBox = 0;
        public static int UCTypeIdOfComboBox = 0;
        /// <summary>
        /// Built when the type is first used, so its constructor already reads the session font
        /// values.
        /// </summary>
        public static CustomPartyComboBox selfComboBox = new CustomPartyComboBox();

        #endregion
        public CustomPartyComboBox()
        {
            Height = 25;
            Width = 150;
            IsEditable = true;
            FontSize = 12;
            LostFocus += new RoutedEventHandler(CustomComboBox_LostFocus);
            Padding = new Thickness(2, 4, 0, 0);

            // These session values replace the FontSize of 12 set above. Bold applies only when
            // the style string equals "Bold" exactly, matched case-sensitively.
            string fontStyle = LoginUserSessionForDataLib._appFontStyle;
            FontSize = (double)LoginUserSessionForDataLib._appFontSize;
            FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);
            if (fontStyle == "Bold")
            {
                FontWeight = FontWeights.Bold;
            }
            this.KeyDown += new KeyEventHandler(CustomComboBox_KeyDown);
            this.KeyUp += new KeyEventHandler(CustomComboBox_KeyUp);
            // PreviewKeyUp tunnels and so runs before KeyUp; it handles Return, while KeyUp
            // handles Ctrl+N.
            this.PreviewKeyUp += new KeyEventHandler(CustomPartyComboBox_PreviewKeyUp);
            dch = new DataConnHelper();
            // The context menu is built once here, from ComboTypeId as it stands during
            // construction.
            GetContextMenu();
        }
        private void CustomPartyComboBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            ComboMastersPreviewKeyUPForAuto(sender as ComboBox, e);
        }
        #region Event
        private void CustomComboBox_KeyUp(object sender, KeyEventArgs e)
        {
            // clicked is set on Ctrl key-down and cleared here. N counts as Ctrl+N only while Ctrl
            // is still held.
            if (clicked && e.Key == Key.N && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                AccountsMasterWindowOpen(sender as CustomPartyComboBox);
                // These flags are set even when role or rights checks kept the screen from
                // opening.
                FI_SessionLib.Constants.LoginUserSession.openParentWindow = true;
                selfComboBox = sender as CustomPartyComboBox;
                accoountWindowOpened = true;
                clicked = false;
            }
        }

        private void CustomComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                clicked = true;
            }
        }
        /// <summary>
        /// Role id 1 needs only server validation and a positive TypeId. Any other role also needs
        /// a session menu entry for TypeId whose first match has both CanView and CanSave equal to
        /// 1.
        /// </summary>
        private void AccountsMasterWindowOpen(CustomPartyComboBox customCombo)
        {
            if (LoginUserSessionForDataLib._userRoleId == 1)
            {
                if (new ModeHelper().GetServerValidation() && TypeId > 0)
                {
                    MasterWindowOpen();
                }
            }
            else if (LoginUserSessionForDataLib._userRoleId != 1)
            {
                if (new ModeHelper().GetServerValidation() && TypeId > 0)
                {
                    var data = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.Equals(TypeId)).ToList();

                    #region Populate Controls
                    if (data != null && data.Count > 0)
                    {
                        FusilMenuItemData item = data[0];
                        if ((item.CanView == 1) && (item.CanSave == 1))
                        {
                            MasterWindowOpen();
                        }
                    }
                    #endregion
                }
            }
        }
        private void MasterWindowOpen()
        {
            // The statics keep the ids from before the remap below.
            typeIdOfComboBox = TypeId;
            UCTypeIdOfComboBox = UCTypeId;
            // Ids 1009 to 1099 are replaced by 1002, and the change stays on this instance. For
            // example, TypeId 1050 leaves typeIdOfComboBox at 1050, while TypeId and every later
            // open use 1002.
            if (TypeId > 1008 && TypeId < 1100)
            { TypeId = 1002; }
            // The screen opens only when the session menu list holds an entry for this id.
            var output = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.Equals(TypeId)).ToList();
            if (output.Count > 0)
            {
                // Only the first matching entry's id is passed, together with the main window's
                // panel menu list.
                new MastersHelper().AssignScreenByGivenMenu(LoginUserSession._mainWindowPanelmenuItemList, output[0].MenuItemId);
            }
        }
        private void CustomComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Typed text that matches no item is dropped when focus leaves, so the box never keeps
            // free text without a selection.
            if (this.SelectedIndex < 0)
            {
                this.Text = string.Empty;
            }
        }
        #endregion
        #region Properties
        public int TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }

        public int UCTypeId
        {
            get { return uCTypeId; }
            set { uCTypeId = value; }
        }

        public int ComboTypeId
        {
            get { return comboTypeId; }
            set { comboTypeId = value; }
        }
        #endregion
        #region IntializeContextMenu
        /// <summary>
        /// When ComboTypeId is 5, Edit is added only if at least one id in the parties group has a
        /// session menu entry; otherwise Edit is added unconditionally. Ledger is added when the
        /// menu helper returns data with a positive id. The menu and its light yellow background
        /// are attached only if something was added.
        /// </summary>
        private void GetContextMenu()
        {
            ContextMenu cm = new ContextMenu();
            List<FusilMenuItemData> output = new List<FusilMenuItemData>();
            if (this.ComboTypeId == 5)
            {
                #region Party Account Selection MenuItems
                List<int> idList = new CalveRel.Constants.MstTypeGroup().PartiesGroupWithCashBankODAccounts;
                foreach (var id in idList)
                {
                    FusilMenuItemData data = GetMstTypeId(id);
                    if (data != null)
                    {
                        output.Add(data);
                    }
                }
                if (output.Count > 0)
                {
                    MenuItem miModify = new MenuItem() { Header = "Edit" };
                    miModify.Click += miModify_Click;
                    cm.Items.Add(miModify);
                }
                #endregion
            }
            else
            {
                MenuItem miModify = new MenuItem() { Header = "Edit" };
                miModify.Click += miModify_Click;
                cm.Items.Add(miModify);
            }
            FusilMenuItemData resultFusilMenuItemData = new MenuListHelper().GetLandevelMenuItemData(Convert.ToInt32(MenuItemId.Ledger));
            if (resultFusilMenuItemData != null && resultFusilMenuItemData.MenuItemId > 0)
            {
                MenuItem miLedger = new MenuItem() { Header = "Ledger" };
                miLedger.Click += new RoutedEventHandler(miLedger_Click);
                cm.Items.Add(miLedger);
            }
            if (cm.HasItems)
            {
                this.ContextMenu = cm;
                this.ContextMenu.Background = new SolidColorBrush(Colors.LightYellow);
            }
        }
        /// <summary>
        /// The parameter shadows the typeId field. The method returns the first session entry with
        /// that id, or null for a non-positive or unmatched id.
        /// </summary>
        public FusilMenuItemData GetMstTypeId(int typeId)
        {
            if (typeId > 0)
            {
                var data = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.Equals(typeId)).ToList();

                #region Populate Controls
                if (data != null && data.Count > 0)
                {
                    return data[0];
                }
                #endregion
            }
            return null;
        }
        /// <summary>
        /// Takes the name from PartyMstData.BaseData first, then from CommonMstData. It opens the
        /// ledger screen only when a non-empty name was found, and carries that name on the menu
        /// data's Tag.
        /// </summary>
        private void miLedger_Click(object sender, RoutedEventArgs e)
        {
            if (this.SelectedItem != null && this.SelectedIndex > -1)
            {
                string Name = string.Empty;
                PartyMstData pmd = this.SelectedItem as PartyMstData;
                CommonMstData psd = new CommonMstData();
                if (pmd != null)
                {
                    Name = pmd.BaseData.Name;
                }
                else
                {
                    psd = this.SelectedItem as CommonMstData;
                    if (psd != null)
                    {
                        Name = psd.Name;
                    }
                }
                if (!string.IsNullOrEmpty(Name))
                {
                    // This fetches the same ledger menu data that GetContextMenu checked before it
                    // added this entry.
                    FusilMenuItemData selectedItem = new MenuListHelper().GetLandevelMenuItemData(Convert.ToInt32(MenuItemId.Ledger));
                    selectedItem.Tag = Name;
                    new MastersHelper().AssignScreenToContentPanel(selectedItem.MenuItemId, LoginUserSession._mainWindowPanelmenuItemList);
                }
            }
        }
        /// <summary>
        /// Takes the record id from the selected item and opens the edit screen, carrying the id on
        /// the menu data's Tag. Nothing opens when the id is 0.
        /// </summary>
        private void miModify_Click(object sender, RoutedEventArgs e)
        {
            if (this.SelectedItem != null && this.SelectedIndex > -1)
            {
                long Id = 0;
                PartyMstData pmd = this.SelectedItem as PartyMstData;
                CommonMstData psd = new CommonMstData();
                if (pmd != null)
                {
                    Id = pmd.BaseData.Id;
                }
                else
                {
                    psd = this.SelectedItem as CommonMstData;
                    if (psd != null)
                    {
                        Id = psd.Id;
                        // For CommonMstData the record's own TypeId replaces the field, so the
                        // edit screen follows the record. For PartyMstData the existing TypeId is
                        // used.
                        this.typeId = psd.TypeId;
                    }
                }
                if (Id > 0)
                {
                    FusilMenuItemData getSelectedItem = new MenuListHelper().GetLandevelMenuItemData(this.typeId);
                    getSelectedItem.Tag = Id;
                    new MastersHelper().AssignScreenToContentPanel(getSelectedItem.MenuItemId, LoginUserSession._mainWindowPanelmenuItemList);
                }
            }
        }
        /// <summary>
        /// For example, menu item type 7 with role 3 gives &lt;URData&gt;&lt;UR MenuItemTypeId="7"
        /// UserRoleId="3" /&gt;&lt;/URData&gt;.
        /// </summary>
        private XElement GetFilterXElementForMenuItemType(int menuItemTypeId)
        {
            XElement xFilterData = new XElement("URData", new XElement("UR",
                    new XAttribute("MenuItemTypeId", menuItemTypeId),
                    new XAttribute("UserRoleId", LoginUserSessionForDataLib._userRoleId)));
            return xFilterData;
        }
        #endregion
        public void ComboMastersPreviewKeyUPForAuto(ComboBox senderCB, KeyEventArgs e)
        {
            // Any exception here is swallowed, so a failure on Return leaves the box unchanged.
            try
            {
                if (e.Key == Key.Return)
                {
                    int selectedIndex = 0;
                    string name = string.Empty;
                    ComboBox combo = senderCB;
                    if (combo != null)
                    {
                        selectedIndex = combo.SelectedIndex;
                        // The name is tried as PartyMstData, then CommonMstData, then ItemMstData.
                        // If none match, it stays empty and the edit text is cleared.
                        PartyMstData pmd = combo.SelectedValue as PartyMstData;
                        if (pmd != null)
                        {
                            name = pmd.BaseData.Name;
                        }
                        else
                        {
                            CommonMstData cmd = combo.SelectedValue as CommonMstData;
                            if (cmd != null)
                            {
                                name = cmd.Name;
                            }
                            else
                            {
                                ItemMstData imd = combo.SelectedValue as ItemMstData;
                                if (imd != null)
                                {
                                    name = imd.BaseData.Name;
                                }
                            }
                        }
                        // Finds the editable part of the template in the visual tree. Without that
                        // TextBox, nothing is changed.
                        TextBox editBox = DataGridHelper.GetVisualChild<TextBox>(combo);
                        if (editBox != null)
                        {
                            // The index read at the start is applied again before the text is
                            // overwritten. The text is then fully selected, so the next keystroke
                            // replaces it.
                            combo.SelectedIndex = selectedIndex;
                            editBox.Text = name.Trim();
                            editBox.SelectAll();
                        }
                    }
                }
            }
            catch
            {
            }
        }

    }
}
