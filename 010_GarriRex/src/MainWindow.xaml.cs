using ReleaseUpdateLib.Models;
using ReleaseUpdateLib.Views;
using System;
using System.Windows;

namespace GarriRex
{
    /// <summary>
    /// Shows the installed setup's version against the MSI's, and the release numbers and module
    /// that App read from the command line into RelUpdaterSession, and runs the release updation of
    /// ReleaseUpdateLib on the database of the configuration's connection string.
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
            tbProjects.Text = "Projects: " + string.Join(" ", RelUpdaterSession.ReplaceLibsList);
        }

        private async void BtnUpdate_Click(object sender, RoutedEventArgs e)
        {
            btnUpdate.IsEnabled = false;
            try
            {
                if (!await new SetupHelper().GetDataBaseName())
                {
                    tbResult.Text = "No database is named in the configuration's connection string.";
                    return;
                }
                ReleaseUpdationProcess process = new ReleaseUpdationProcess(false);
                process.RelUpdationInitializations();
                bool updated = await process.ReleaseUpdationButtonClickProcess();
                tbResult.Text = updated ? "Release updated." : "Release not updated.";
            }
            catch (Exception ex)
            {
                tbResult.Text = ex.Message;
            }
            finally
            {
                btnUpdate.IsEnabled = true;
            }
        }
    }
}
