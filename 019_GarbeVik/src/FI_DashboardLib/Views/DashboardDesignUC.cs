using CalroVio.Enums;
using DevExpress.Xpf.Editors;
using FI_DashboardLib.Constants;
using FI_DashboardLib.Helpers;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace FI_DashboardLib.Views
{
    /// <summary>
    /// The dashboard page of the main panel: a header (branches, refresh) shown while "Load
    /// Dashboard" is ticked, and a flowing area of titled sections: the menu tile sections
    /// (quick menu and blocks) and, when prepared, the dashboard of the user's configured items.
    /// </summary>
    public class DashboardDesignUC : UserControl
    {
        public StackPanel spHeader;
        public ComboBoxEdit comboBranches;
        public Button btnRefresh;
        public CheckBox chbxLoadDashboard;
        /// <summary>
        /// The user's dashboard items; read from the database on the first PrepareDashboard when
        /// the caller set none.
        /// </summary>
        public List<DashBoardConfigData> list;

        readonly WrapPanel flowControl;
        CustomLayoutGroupBox dashboardBox;

        public DashboardDesignUC()
        {
            comboBranches = new ComboBoxEdit { Width = 200, Margin = new Thickness(5), DisplayMember = "Name", ValueMember = "Id" };
            comboBranches.ItemsSource = new TellaDex.Helpers.MstReportListHelper().GetMastersByTypeIds((int)MstTypeId.Branches, string.Empty);
            btnRefresh = new Button { Content = "Refresh", Margin = new Thickness(5), Padding = new Thickness(10, 2, 10, 2) };
            spHeader = new StackPanel { Orientation = Orientation.Horizontal, Visibility = Visibility.Collapsed };
            spHeader.Children.Add(new TextBlock { Text = "Branch", Margin = new Thickness(5), VerticalAlignment = VerticalAlignment.Center });
            spHeader.Children.Add(comboBranches);
            spHeader.Children.Add(btnRefresh);

            chbxLoadDashboard = new CheckBox { Content = "Load Dashboard", Margin = new Thickness(5), VerticalAlignment = VerticalAlignment.Center };
            StackPanel top = new StackPanel { Orientation = Orientation.Horizontal };
            top.Children.Add(chbxLoadDashboard);
            top.Children.Add(spHeader);

            flowControl = new WrapPanel { Orientation = Orientation.Horizontal };
            ScrollViewer scroll = new ScrollViewer { VerticalScrollBarVisibility = ScrollBarVisibility.Auto, Content = flowControl };

            DockPanel root = new DockPanel();
            DockPanel.SetDock(top, Dock.Top);
            root.Children.Add(top);
            root.Children.Add(scroll);
            Content = root;
        }

        /// <summary>
        /// Removes every section, the dashboard included.
        /// </summary>
        public void ClearFlowcontrol()
        {
            flowControl.Children.Clear();
            dashboardBox = null;
        }

        public void ClearHeaderFields()
        {
            comboBranches.EditValue = null;
        }

        /// <summary>
        /// Adds a titled section holding the given tiles. A maximized section (the first fill,
        /// with no dashboard beside it) takes the whole width; the others keep their normal size.
        /// </summary>
        public void SetQuickMenuOnDashboard(ScrollViewer content, string title, bool isMaximized)
        {
            CustomLayoutGroupBox box = new CustomLayoutGroupBox { Header = title, Content = content, Margin = new Thickness(5) };
            box.NormalWidth = 560;
            box.NormalHeight = 320;
            if (isMaximized)
            {
                box.SetBinding(WidthProperty, new System.Windows.Data.Binding("ActualWidth") { Source = flowControl });
            }
            else
            {
                box.Width = box.NormalWidth;
                box.MaxHeight = box.NormalHeight;
            }
            flowControl.Children.Add(box);
        }

        /// <summary>
        /// Builds the dashboard of the user's configured items (the period options bar above them)
        /// as the last section, replacing the one built before. Nothing is added when the user has
        /// no item.
        /// </summary>
        public void PrepareDashboard()
        {
            if (dashboardBox != null)
            {
                flowControl.Children.Remove(dashboardBox);
                dashboardBox = null;
            }
            if (list == null)
            {
                list = new DashboardHelper().GetDBCData(LoginUserSessionForDataLib._userId);
            }
            if (list.Count == 0)
                return;

            Grid dashboardGrid = new LandevelDashBoardHelper().GetLandevelDashboard();
            if (dashboardGrid != null)
            {
                dashboardBox = new CustomLayoutGroupBox { Header = "Dashboard", Content = dashboardGrid, Margin = new Thickness(5) };
                dashboardBox.NormalHeight = 600;
                dashboardBox.Height = dashboardBox.NormalHeight;
                dashboardBox.SetBinding(WidthProperty, new System.Windows.Data.Binding("ActualWidth") { Source = flowControl });
                flowControl.Children.Add(dashboardBox);
            }
        }

        /// <summary>
        /// The branch choice was confirmed: the dashboard is built again.
        /// </summary>
        public void BranchesComboBoxOkClickProcess(object sender, ClosePopupEventArgs e)
        {
            PrepareDashboard();
        }
    }
}
