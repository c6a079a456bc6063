using DevExpress.Charts.Model;
using DevExpress.Utils.Extensions;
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
using FI.HelperLib.CompareHelper.CompareGraphListHelpers;
using FI.HelperLib.ConfigurationFunctions;
using FI.HelperLib.Debugger;
using FI.HelperLib.ExceptionExtensions;
using FI.HelperLib.Helpers;
using FI.HelperLib.HMI;
using FI.HelperLib.MessagesHelper;
using FI.HelperLib.MessagesHelper.Commands;
using FI.HelperLib.NumberExtensions;
using FI.HelperLib.ServerConnection;
using FI.HelperLib.StringHandler;
using FI.HelperLib.StyleHelper;
using FI.Kernel;
using FI.Kernel.Features;
using FI.Kernel.Helper;
using FI.LANG.DAT.HMI_.User_Controls;
using FI.LiveEvent.Actions;
using FI.LiveEvent.Viewer;
using FI.MainPanel.MenuItemsRules.LogonRules;
using FI.MainPanel.MenuItemsRules.MenuItems;
using FI.MainPanel.MenuItemsRules.MenuItems.Rules.FileMenu;
using FI.MainPanel.UI;
using FI.MainPanel.UserKeys;
using FI.UtilityClasses;
using FI.UtilityClasses.HMI.UI.TranscendingFunctions;
using FI.WpfGenericHelpers.Factories;
using FI.WpfGenericHelpers.HelperFunctions;
using FI.WPFHMIShared.Ctr.CmdControlCenter;
using BranoVo.Functionalities.WidgetFactories;
using BranoVo.MenuItemsRules.MenuItems.Rules.ViewMenu;
using System;
using System.Data.Linq;
using System.Runtime.Remoting.Lifetime;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using static FI.MainPanel.MenuItemsRules.MenuItems.Rules.ViewMenu.FxGraphOutputType_methods;
using Exception = System.Exception;

namespace BranoVo
{
    public partial class SettingsUC : UserControl
    {
        /// <summary>
        /// Settings view with the theme settings, quick menu and about buttons stacked in the first
        /// three rows, while the last row takes the remaining height.
        /// </summary>
        public SettingsUC()
        {
            // Loads the XAML and assigns the named fields such as btnfsThemeSettings; until this
            // returns they are null, so any code touching the buttons must come after it.
            InitializeComponent();
        }

    }
}
