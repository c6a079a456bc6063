using System.Windows;
using BranoVo;

namespace ERPStart
{
    /// <summary>
    /// Starts the ERP program: the main window with a MainPanel as its content, then the login.
    /// The program stays up until the main window closes.
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // MainWindowPanelHelper and WindowClosingHelper find the panel through
            // Application.Current.MainWindow.Content.
            Window mainWindow = new Window { Title = "ERP" };
            MainPanel mainPanel = new MainPanel(mainWindow);
            mainWindow.Content = mainPanel;
            MainWindow = mainWindow;

            LoginWindow loginWindow = new LoginWindow();
            if (loginWindow.ShowDialog() != true)
            {
                Shutdown();
                return;
            }

            // LOGIN (006_GarbeVik, not yet in the build): here the login procedure's result becomes
            // session state through LoginDataHelper.AssignLoginData, and the menus go into
            // mainPanel through MenuListPreparation.

            ShutdownMode = ShutdownMode.OnMainWindowClose;
            mainWindow.Show();
            // The maintenance contract check of the main panel; it closes the main window when the
            // contract has run out.
            mainPanel.ThreadProcessForAMC();
        }
    }
}
