using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using FI.AtomikDataLayer.DataLayerTools;
using FI.BridgeLib;
using FI.BridgeLib.AppBar;
using FI.Data.ConfigFile;
using FI.Data.CrossTabelDT;
using FI.DataLib;
using FI.DataLib.TagSearch;
using FI.DataRuleLib.DataRule;
using FI.DataRuleLib.Rule;
using FI.DataRuleLib.Rule.Activity;
using FI.DataRuleLib.Rule.RuleParam;
using FI.EnumsLib;
using FI.HelperLib.ConfigurationFunctions;
using FI.HelperLib.Debugger;
using FI.HelperLib.Helpers;
using FI.HelperLib.HMI;
using FI.HelperLib.MessagesHelper;
using FI.HelperLib.NumberExtensions;
using FI.HelperLib.ServerConnection;
using FI.HelperLib.StringHandler;
using FI.Kernel;
using FI.Kernel.Features;
using FI.Kernel.Helper;
using FI.LiveEvent.Actions;
using FI.MainPanel.UI;
using BranoVo.MenuItemsRules.HMIOptions;
using BranoVo.ViewModel;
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
            // Application.Current is null when the control is hosted without a WPF Application
            // object, such as in a designer or a non-WPF host, so there is nothing to shut down.
            if (Application.Current != null)
            {
                // Logging out ends the whole process; Shutdown closes every window and raises
                // Application.Exit.
                Application.Current.Shutdown();
            }
        }
    }
}
