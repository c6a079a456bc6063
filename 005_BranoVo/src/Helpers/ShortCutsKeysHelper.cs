/*
 * Builds and shows a modal help window that lists the keyboard shortcuts for a menu screen.
 * WindowHelper hands the menu item to HelperDesign, which wraps the vertical stack from
 * PrepareMainSP in a Grid. PrepareMainSP picks a shortcut table by window type, adds the
 * screen-specific table from TransWiseShortcutKeys for transaction screens, and ends with a
 * description box. Each shortcut box gets its size from PrepareGroupBoxHeight and records it in
 * _gbHeight. PrepareGB reads _gbHeight afterwards to take the remaining height, so the boxes must
 * be built in that order.
 */
using CalroVio;
using FI_MessageLib.Default;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BranoVo.Helpers
{
    public class ShortCutsKeysHelper
    {
        /// <summary>
        /// Running total of the heights of the shortcut boxes built so far for the current window.
        /// PrepareShortCutkeys overwrites it, PrepareScreenWiseShortCutkeys adds to it, and
        /// PrepareGB subtracts it from 390.
        /// </summary>
        int _gbHeight;
        /// <summary>
        /// Action-to-key tables, each entry shown as a label and a bold key. They are built with
        /// collection initializers, so a repeated key throws when the helper is constructed. Their
        /// entry counts also drive PrepareGroupBoxHeight.
        /// </summary>
        Dictionary<string, string> MastersInterfaceShortCuts = new Dictionary<string, string>() { { "Save", "Ctrl +S/F1" }, { "Clear", "Ctrl + L" }, { "Refresh", "Ctrl + F5" }, {"Show Inacative", "Ctrl +T"},{ "Configuration", "Ctrl + G" },{ "New Group", "Ctrl + P" }, { "New Master", "Ctrl + N" } };
        Dictionary<string, string> TranscationInterfaceShortCuts = new Dictionary<string, string>() { { "Save", "Ctrl + S/F1" }, { "Clear", "Ctrl + L" }, { "Refresh", "Ctrl + F5" }, { "Reprint", "Ctrl + F2" }, { "Print Design", "Ctrl + D" }, {"Configuration", "Ctrl + G" },{ "Edit", "Ctrl + E" }, { "Print", "Ctrl + P" }, { "Delete", "Ctrl + Del" }, { "Cancel", "Ctrl + F4" }, { "View", "Ctrl + W" }, {"Report ", "Ctrl + F6" } };
        Dictionary<string, string> ReportInterfaceShortCuts = new Dictionary<string, string>() { { "Print", "Ctrl + P" }, { "Print Design", "Ctrl + D" }, { "Clear", "Ctrl + L" }, { "Configuration", "CLT + G" }, { "Email", "Ctrl + E" }, { "Export", "Ctrl + X" }, { "SMS", "Ctrl + M" } };
        Dictionary<string, string> ImportInterfaceShortCuts = new Dictionary<string, string>() { { "Save", "Ctrl + S / F1" }, { "Clear", "Ctrl + L" } };
        Dictionary<string, string> CommonInterfaceShortCuts = new Dictionary<string, string>() { { "Help", "Ctrl + F1" }, { "Minimize", "Ctrl + I" }, { "Close", "Esc" } };

        /// <summary>
        /// windowTypeId is compared against Enums.ShortCutKeys values. A value that matches no case
        /// still opens the window, but it shows only the description box.
        /// </summary>
        public void WindowHelper(LandevelMenuItemData fmdata, int windowTypeId, string reportQuery)
        {
            Grid gcontainer = null;
            gcontainer = HelperDesign(fmdata, windowTypeId, reportQuery);
            if (gcontainer != null)
            {
                // Title suffix. For a menu with a base menu it holds the base menu's name and id,
                // taken from the session menu list. Otherwise it holds the master type id, but
                // only for master screens. It stays empty when the base menu id is not in the
                // list.
                string baseMenuDetails = string.Empty;
                if (fmdata.BaseMenuItemId > 0)
                {
                    var bmenu = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId == fmdata.BaseMenuItemId).ToList();
                    if (bmenu.Count > 0)
                    {
                        baseMenuDetails = " ---> BaseMenu (" + bmenu[0].MenuItemName.ToString() + " - " + fmdata.BaseMenuItemId.ToString() + ")";
                    }
                }
                else if (windowTypeId == Convert.ToInt32(Enums.ShortCutKeys.Master) && fmdata.MstTypeId > 0)
                {
                    baseMenuDetails = " -->  Mst TypeId - " + fmdata.MstTypeId.ToString();
                }

                CustomWindow cw = new CustomWindow(gcontainer, string.Empty, string.Empty, "Help    (" + fmdata.MenuItemName + " - " + fmdata.MenuItemId.ToString() + ")" + baseMenuDetails);
                // Reset once the layout has read it. Without this, a later window whose type
                // builds no shortcut box would inherit this window's total.
                _gbHeight = 0;
                cw.Height = 500;
                cw.Width = 800;
                cw.ShowDialog();
            }
        }
        Grid HelperDesign(LandevelMenuItemData fmdata, int windowTypeId, string reportQuery)
        {
            return new Grid
            {
                Children =
                {
                   PrepareMainSP(fmdata.MenuItemId, windowTypeId, reportQuery)
                }
            };
        }
        /// <summary>
        /// Description box that takes the height left under the shortcut boxes, e.g. 390 minus 115
        /// gives 275 for a master screen. It holds a read-only text box with reportQuery only when
        /// the session user id is 2 and the query is non-empty. Otherwise the box is empty.
        /// </summary>
        GroupBox PrepareGB(string reportQuery)
        {
            GroupBox gb = new GroupBox();
            gb.FontSize = 13;
            gb.Height = 390 - _gbHeight;
            gb.Header = "Description";
            if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 2 && reportQuery != null && !string.IsNullOrEmpty(reportQuery))
            {
                WrapPanel wp = new WrapPanel();
                wp.Orientation = Orientation.Vertical;
                StackPanel sp = new StackPanel();
                sp.Orientation = Orientation.Horizontal;
                sp.Margin = new Thickness(5, 0, 0, 5);
                TextBox tb = new TextBox();
                tb.Width = 100;
                tb.Height = 25;
                tb.FontSize = 13;
                tb.IsReadOnly = true;
                tb.Text = reportQuery;
                sp.Children.Add(tb);
                wp.Children.Add(sp);
                gb.Content = wp;
            }
            return gb;
        }
        /// <summary>
        /// Lists the screen-type table first, then the common table, each in dictionary enumeration
        /// order. It sets _gbHeight to this box's height instead of adding to it, so it must run
        /// before the screen-wise box.
        /// </summary>
        GroupBox PrepareShortCutkeys(Dictionary<string, string> interfaceList, Dictionary<string, string> commonList)
        {
            GroupBox gb = new GroupBox();
            int groupBoxHeight = PrepareGroupBoxHeight(interfaceList, commonList, null);
            gb.Height = groupBoxHeight;
            _gbHeight = groupBoxHeight;
            gb.Header = "Shortcut Keys";
            WrapPanel wp = new WrapPanel();
            wp.Orientation = Orientation.Vertical;

            foreach (KeyValuePair<string, string> data in interfaceList)
            {
                wp.Children.Add(PrepareSPForShortcuts(data));
            }

            foreach (KeyValuePair<string, string> data in commonList)
            {
                wp.Children.Add(PrepareSPForShortcuts(data));
            }

            gb.Content = wp;
            return gb;
        }
        /// <summary>
        /// Adds 25 units for every started group of four entries, plus padding: 40 up to 12
        /// entries, 45 up to 16, 50 up to 20 and 60 beyond. A null table counts as zero entries, so
        /// no entries gives 40. Example: the master table has 7 entries and the common table 3, so
        /// 10 entries give ceil(10 / 4) = 3 and 3 × 25 + 40 = 115.
        /// </summary>
        int PrepareGroupBoxHeight(Dictionary<string, string> interfaceList, Dictionary<string, string> commonList, Dictionary<string, string> screenWiseList)
        {
            int totalLength = 0;
            int additionalHeight = 0;
            if (interfaceList != null)
            {
                totalLength += interfaceList.Count;
            }
            if (commonList != null)
            {
                totalLength += commonList.Count;
            }
            if (screenWiseList != null)
            {
                totalLength += screenWiseList.Count;
            }
            if (totalLength <= 12)
            {
                additionalHeight = 40;
            }
            else if (totalLength > 12 && totalLength <= 16)
            {
                additionalHeight = 45;
            }
            else if (totalLength > 16 && totalLength <= 20)
            {
                additionalHeight = 50;
            }
            else if (totalLength > 20)
            {
                additionalHeight = 60;
            }

            // Decimal division keeps the fraction, so Math.Ceiling rounds a partial group up, e.g.
            // 2.5 becomes 3.
            return ((Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(totalLength) / 4))) * 25) + additionalHeight);
        }
        /// <summary>
        /// Adds its own height to _gbHeight on top of the main box's height. For the Accounting POS
        /// screen, 14 entries give 4 × 25 + 45 = 145. The main transaction box is also 145, so
        /// _gbHeight becomes 290 and the description box gets 100.
        /// </summary>
        GroupBox PrepareScreenWiseShortCutkeys(Dictionary<string, string> ScreenWiseList)
        {
            GroupBox gb = new GroupBox();
            int groupBoxHeight = PrepareGroupBoxHeight(null, null, ScreenWiseList);
            _gbHeight += groupBoxHeight;
            gb.Height = groupBoxHeight;            
            gb.Header = "Screen Wise Shortcut Keys";
            WrapPanel wp = new WrapPanel();
            wp.Orientation = Orientation.Vertical;

            foreach (KeyValuePair<string, string> data in ScreenWiseList)
            {
                wp.Children.Add(PrepareSPForShortcuts(data));
            }
            
            gb.Content = wp;
            return gb;
        }
        /// <summary>
        /// Builds one row: a 100-wide plain label for the action and an 80-wide bold label for the
        /// key, each 25 high, with a 5-unit left and bottom margin.
        /// </summary>
        StackPanel PrepareSPForShortcuts(KeyValuePair<string, string> data)
        {
            StackPanel sp = new StackPanel() { Orientation = Orientation.Horizontal, Margin = new Thickness(5, 0, 0, 5) }; 
            TextBlock tb = new TextBlock();
            tb.Width = 100;
            tb.Height = 25;
            tb.FontSize = 13;
            tb.Text = data.Key;
            TextBlock tb1 = new TextBlock();
            tb1.Width = 80;
            tb1.Height = 25;
            tb1.FontSize = 13;
            tb1.FontWeight = FontWeights.Bold;
            tb1.Text = data.Value;
            sp.Children.Add(tb);
            sp.Children.Add(tb1);
            return sp;
        }
        /// <summary>
        /// Stacks the children in a fixed order: the shortcut box, then the screen-wise box when
        /// there is one, then the description box. The description box comes last because it reads
        /// _gbHeight.
        /// </summary>
        StackPanel PrepareMainSP(int menuItemId, int windowTypeId, string reportQuery)
        {
            StackPanel sp = new StackPanel();
            sp.Orientation = Orientation.Vertical;
            sp.Margin = new Thickness(10, 20, 0, 0);
            switch (windowTypeId)
            {

                case (int)Enums.ShortCutKeys.Master:
                    sp.Children.Add(PrepareShortCutkeys(MastersInterfaceShortCuts, CommonInterfaceShortCuts));
                    break;
                // Only this case asks for screen-specific keys. POS transactions reuse the
                // transaction table without them. A null result means the screen has none, so no
                // extra box is added.
                case (int)Enums.ShortCutKeys.Transcation:
                    var screenWiseShortcutKeys = new TransWiseShortcutKeys().ScreenWiseShortcutKeysList(menuItemId);
                    sp.Children.Add(PrepareShortCutkeys(TranscationInterfaceShortCuts, CommonInterfaceShortCuts));
                    if (screenWiseShortcutKeys != null)
                    {
                        sp.Children.Add(PrepareScreenWiseShortCutkeys(screenWiseShortcutKeys));
                    }
                    break;
                case (int)Enums.ShortCutKeys.Pos_Transactions:
                    sp.Children.Add(PrepareShortCutkeys(TranscationInterfaceShortCuts, CommonInterfaceShortCuts));
                    break;
                case (int)Enums.ShortCutKeys.Report:
                    sp.Children.Add(PrepareShortCutkeys(ReportInterfaceShortCuts, CommonInterfaceShortCuts));
                    break;
                case (int)Enums.ShortCutKeys.ReportWithSMS:
                    sp.Children.Add(PrepareShortCutkeys(ReportInterfaceShortCuts, CommonInterfaceShortCuts));
                    break;
                case (int)Enums.ShortCutKeys.Importing:
                    sp.Children.Add(PrepareShortCutkeys(ImportInterfaceShortCuts, CommonInterfaceShortCuts));
                    break;
            }
            sp.Children.Add(PrepareGB(reportQuery));
            return sp;
        }

    }
}
