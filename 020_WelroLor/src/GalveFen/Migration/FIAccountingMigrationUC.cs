using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using GalveFen.Transactions;

namespace GalveFen.Migration
{
    /// <summary>
    /// FI Accounting Migration (menu 8151): brings accounting vouchers into FI Finance through the
    /// finance vouchers' own import. The user picks one of the FI Finance voucher screens of the
    /// menu that may import, and Import opens that screen's import window (sample file, browse,
    /// save), which saves each imported voucher as the screen does. The sources say no more of what
    /// the migration takes (README).
    /// </summary>
    public class FIAccountingMigrationUC : UserControl
    {
        private readonly ComboBox _vouchers;

        public FIAccountingMigrationUC()
        {
            _vouchers = new ComboBox { DisplayMemberPath = nameof(LandevelMenuItemData.MenuItemName), Width = 300, Margin = new Thickness(5), ItemsSource = VoucherScreens(LoginUserSession._LandevelMenuItemDataList) };
            var import = new Button { Content = "Import", Width = 100, Margin = new Thickness(5) };
            import.Click += Import_Click;
            var panel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(10) };
            panel.Children.Add(new TextBlock { Text = "Voucher", Margin = new Thickness(5), VerticalAlignment = VerticalAlignment.Center });
            panel.Children.Add(_vouchers);
            panel.Children.Add(import);
            Content = new GroupBox { Header = "FI Accounting Migration", Content = panel, VerticalAlignment = VerticalAlignment.Top };
        }

        /// <summary>
        /// The user's FI Finance voucher screens (transaction entries of the module) that may import.
        /// </summary>
        internal static List<LandevelMenuItemData> VoucherScreens(IEnumerable<LandevelMenuItemData> menu)
        {
            return (menu ?? Enumerable.Empty<LandevelMenuItemData>()).Where(x => x.Module == "FI Finance" && x.MenuItemTypeId == (int)MenuItemTypeId.Transactions && x.CanImport == 1).ToList();
        }

        private void Import_Click(object sender, RoutedEventArgs e)
        {
            var menuData = _vouchers.SelectedItem as LandevelMenuItemData;
            if (menuData == null)
            {
                new MSGHelper().MessageBox(MessageType.Error, "Select the voucher to import.");
                return;
            }
            string screenViewType;
            var screen = new FinMenuHelper().GetUCData(menuData, out screenViewType) as FinanceMasterTransaction;
            if (screen == null)
            {
                new MSGHelper().MessageBox(MessageType.Error, "'" + menuData.MenuItemName + "' can't import.");
                return;
            }
            screen.ImportTransaction();
        }
    }
}
