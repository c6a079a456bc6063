/*
 * Builds a report view by taking the menu item's id, getting a ReportDesign from GSTR3BDesign and
 * hosting the resulting GSTR3BUC in a nested CustomGrid that becomes this control's Content.
 */
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using System.Windows;
using System.Windows.Controls;

namespace GalveFen.Transactions.Reports
{
    public class GSTR3BUUserControl : UserControl
    {
        public GSTR3BUUserControl(LandevelMenuItemData userMenuItemData)
        {
            var menuItemId = userMenuItemData.MenuItemId;
            var design = new GSTR3BDesign();
            var ucs = new GSTR3BUC(menuItemId, design.ReportDesign(userMenuItemData.MenuItemId), false);
            var childGrid = new CustomGrid();
            childGrid.Children.Add(ucs);
            CustomGrid House = new CustomGrid();
            RowDefinition rd = new RowDefinition();
            // With GridUnitType.Auto, WPF sizes the row to its content and ignores the 12. The
            // inner grid in row 0 sets that height, and row 1 takes the remaining star space.
            rd.Height = new GridLength(12, GridUnitType.Auto);
            RowDefinition rd1 = new RowDefinition();
            rd1.Height = new GridLength(88, GridUnitType.Star);
            House.RowDefinitions.Add(rd);
            House.RowDefinitions.Add(rd1);
            childGrid.SetValue(Grid.RowProperty, 0);
            House.Children.Add(childGrid);
            Content = House;
        }
    }
}
