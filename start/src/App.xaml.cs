using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Windows;
using System.Xml.Linq;
using BelveLin.Helpers;
using BranoVo;
using FenlaTra.Designs;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using GarbeVik.Helpers;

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

            // The configuration's mode and connections go into the session before the login.
            SessionConnection.SetFromConfiguration(ConfigurationManager.AppSettings["Mode"], ConfigurationManager.ConnectionStrings);

            // "--sync user password taskName time": the sync scheduler (012) runs a scheduled sync
            // under that login, with no login window; the sync ends the program when it is done.
            bool scheduledSync = e.Args.Length >= 5 && e.Args[0] == "--sync";
            if (scheduledSync)
            {
                LoginUserSessionForDataLib._userName = e.Args[1];
                LoginUserSession._userPassword = e.Args[2];
                // The data access logs its failures instead of showing them during a scheduled sync.
                LoginUserSessionForDataLib._isSchedulerSync = true;
            }
            else
            {
                LoginWindow loginWindow = new LoginWindow();
                if (loginWindow.ShowDialog() != true)
                {
                    Shutdown();
                    return;
                }
            }

            // The login procedure's result becomes session state, then the menus of the user go
            // into the main panel through MenuHelper.
            XElement loginRequest = new XElement("LoginData",
                new XAttribute("UserName", LoginUserSessionForDataLib._userName),
                new XAttribute("UserPassword", LoginUserSession._userPassword));
            DataTable loginMenuData = new DataConnHelper().GetDataTableFromDataBase("USP_FI_UserLoginData", loginRequest,
                OldTransTypes.GetUserLoginMenuData.ToString());
            mainPanel._landevelMenuItemList = new List<LandevelMenuItem>();
            SampleLoginData loginData = new LoginDataHelper(mainPanel, mainPanel._landevelMenuItemList).AssignLoginData(loginMenuData, new MenuListPreparation());
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            if (scheduledSync)
            {
                new Sync_NewUC().SyncProcess(false, true, e.Args[3], e.Args[4]);
            }
            else
            {
                // MenuHelper prepares the menu list, fills the main menu (a click opens its screen
                // through AddPage) and hands the list to the panel; then the user's start-up screen opens.
                // AssignLoginData has already put the menu data into the session once; MenuHelper puts
                // it there again with the main menu's own items, so the session keeps that pass only.
                LoginUserSession._LandevelMenuItemDataList.Clear();
                MenuHelper menuHelper = new MenuHelper(mainPanel, loginMenuData);
                menuHelper.GetUserStartUpScreen(loginData.UserStartupMenuItemId);
                mainWindow.Show();
            }
            // The maintenance contract check of the main panel, for a scheduled sync too; it closes
            // the main window, and so ends the program, when the contract has run out.
            mainPanel.ThreadProcessForAMC();
        }
    }
}
