/*
 * Shows version and release details, and runs a release update when the button is clicked. The
 * constructor fills text blocks from ReleaseUpdaterHelper and the static RelUpdaterSession, so the
 * session values must be set before this window is created. Each version lookup has its own
 * try/catch, so a failure shows that exception's message in place of the version and still lets
 * the other lines fill. The update handler checks for a database name, configures a
 * ReleaseUpdationProcess from the session, and reports the outcome in tbResult.
 */
using ReleaseUpdateLib.Models;
using ReleaseUpdateLib.Views;
using System;
using System.Windows;

namespace GarriRex
{
    /// <summary>
    /// Shows the installed setup's version against the MSI's, and the release numbers and module
    /// that App read from the command line into RelUpdaterSession, and runs the release updation of
    /// ReleaseUpdateLib with them (the database's release, module and mode) on the company database
    /// of the ERP program's configuration.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            ReleaseUpdaterHelper helper = new ReleaseUpdaterHelper();
            try
            {
                tbInstalledVersion.Text = "Installed version: " + helper.GetInstalledExeVersionNumber();
            }
            catch (Exception ex)
            {
                tbInstalledVersion.Text = "Installed version: " + ex.Message;
            }
            try
            {
                tbMsiVersion.Text = "Setup (MSI) version: " + helper.GetVersionOfMSIfile();
            }
            catch (Exception ex)
            {
                tbMsiVersion.Text = "Setup (MSI) version: " + ex.Message;
            }

            tbModule.Text = "Module: " + RelUpdaterSession.ModuleName + "   LMode: " + RelUpdaterSession.Lmode;
            tbReleaseNo.Text = "Release: " + RelUpdaterSession.MainRelNo + "." + RelUpdaterSession.SubRelNo;
            tbClientReleaseNo.Text = "Client release: " + RelUpdaterSession.ClientRelNo + "." + RelUpdaterSession.ClientSubRelNo;
            // With an empty ReplaceLibsList this shows just "Projects: ".
            tbProjects.Text = "Projects: " + string.Join(" ", RelUpdaterSession.ReplaceLibsList);
        }

        private async void BtnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // Disabled while the awaits run, so a second click cannot start another update. The
            // finally block re-enables it on every path, including the early return.
            btnUpdate.IsEnabled = false;
            try
            {
                // A false result stops the handler here, before any update process is created.
                if (!await new SetupHelper().GetDataBaseName())
                {
                    tbResult.Text = "No company database is named in the program's configuration.";
                    return;
                }
                ReleaseUpdationProcess process = new ReleaseUpdationProcess(false);
                process.ModuleName = RelUpdaterSession.ModuleName;
                process.LMode = RelUpdaterSession.Lmode;
                // Called after ModuleName and LMode are assigned.
                process.RelUpdationInitializations();
                // A positive MainRelNo picks the overload with an explicit release. For example,
                // MainRelNo 5 and SubRelNo 2 pass (5, 2), while 0 calls the parameterless
                // overload.
                bool updated = RelUpdaterSession.MainRelNo > 0
                    ? await process.ReleaseUpdationButtonClickProcess(RelUpdaterSession.MainRelNo, RelUpdaterSession.SubRelNo)
                    : await process.ReleaseUpdationButtonClickProcess();
                tbResult.Text = updated ? "Release updated." : "Release not updated.";
            }
            catch (Exception ex)
            {
                // Any exception's message replaces the result text.
                tbResult.Text = ex.Message;
            }
            finally
            {
                btnUpdate.IsEnabled = true;
            }
        }
    }
}
