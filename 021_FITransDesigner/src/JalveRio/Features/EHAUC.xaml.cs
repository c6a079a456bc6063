/*
 * Presents enable and disable actions for user reports: each of the two click handlers forwards
 * straight to the matching method of the held helper, and construction builds a setup object from
 * five session values (connection string, configured modules list, integration type, version and
 * database mode) without keeping a reference to it.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using WelneTor.Helpers;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Features
{
    /// <summary>
    /// Interaction logic for EHAUC.xaml
    /// </summary>
    public partial class EHAUC : UserControl
    {
        DALDEFENToolScriptHelpr _daldefenHelp;
        public EHAUC()
        {
            InitializeComponent();
            new FIModuleWIseSetup(LoginUserSession._connectionString, LoginUserSession._AppConfigModulesList, LoginUserSession.IntegrationType, LoginUserSession._FVersion, LoginUserSession._dataBaseMode);
        }

        private void btnDALDEFENUserEnable_Click(object sender, RoutedEventArgs e)
        {
            _daldefenHelp.DALDEFENUserReportsEnableProcess();
        }

        private void btnDALDEFENUserDisable_Click(object sender, RoutedEventArgs e)
        {
            _daldefenHelp.DALDEFENDisableUserReport();
        }
    }
}
