/*
 * Code-behind for a touch panel user control whose log-out button ends the whole application, not
 * just this panel.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BranoVo.TouchMainPanel
{
    public partial class TouchPanelWindow : UserControl
    {
        public TouchPanelWindow()
        {
            InitializeComponent();
        }

        private void btnLogOut_Click(object sender, RoutedEventArgs e)
        {
            // Application.Current is null when no WPF Application object exists, so this check
            // avoids a null dereference.
            if (Application.Current != null)
            {
                Application.Current.Shutdown();
            }
        }
    }
}
