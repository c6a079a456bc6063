/*
 * Lists the user roles other than the given one that have a report configuration for a menu item,
 * shown in a grid with every row pre-selected inside a custom window. The constructor builds the
 * grid from the GetUserRolesGridControlDesignUC layout, loads rows by query, and wires the OK
 * button. OK sets OKClicked and closes the window, leaving the selection in dguserRole.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System.Linq;
using System.Windows.Controls;

namespace GarbeVik.Helpers
{
    public partial class ReportUserRolesModificationUC : UserControl
    {
        public GetUserRolesGridControlUC? dguserRole;
        public FI_MessageLib.Default.CustomWindow cwin;

        public ReportUserRolesModificationUC(int menuItemId, long userRoleId)
        {
            InitializeComponent();
            // The grid itself receives 0 as its menu id, while the layout receives menuItemId and
            // userRoleId.
            dguserRole = new GetUserRolesGridControlUC(0, new GetUserRolesGridControlDesignUC().ReportDesign(menuItemId, userRoleId));
            // The negative top margin pulls the grid up by 30 units.
            dguserRole.Margin = new System.Windows.Thickness(0, -30, 0, 0);
            dgtcUSerRole.Children.Add(dguserRole);

            // The aliases must match the layout's column names. "1 as Selected" ticks every row at
            // first, and the given role is excluded.
            string scriptUserRoles = "Select UserRoleId as UserRoleId, dbo.MstName(UserRoleId) as UserRoleName, 1 as Selected from dbo.ReportConfiguration where MenuItemId = " + menuItemId.ToString() + " and UserRoleId != " + userRoleId.ToString() + "";
            System.Data.DataTable dtUserRoles = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(scriptUserRoles);
            dguserRole._design.SetBodyDataSource(dtUserRoles);

            cwin = new FI_MessageLib.Default.CustomWindow(this, "OK", "Close", "Alert", false);

            // Caps the window at the screen size minus 200 in each dimension, with content-driven
            // sizing inside those bounds.
            cwin.MaxHeight = System.Windows.SystemParameters.PrimaryScreenHeight - 200;
            cwin.MaxWidth = System.Windows.SystemParameters.PrimaryScreenWidth - 200;
            cwin.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;

            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
        }

        private void Cwin__ButtonOkClickEvent(object sender, System.Windows.RoutedEventArgs e)
        {
            // The flag is set before Close so it can still be read after the window shuts.
            cwin.OKClicked = true;
            cwin.Close();
        }
    }
}
