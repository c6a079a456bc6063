using System;
using System.Windows;

namespace GarriRex
{
    /// <summary>
    /// Shows the installed setup's version against the MSI's, and the release numbers and module
    /// that App read from the command line into RelUpdaterSession.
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
    }
}
