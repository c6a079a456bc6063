using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Windows;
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
            // The print designer disables the panel's minimized windows while it is open.
            LoginUserSession._mainWindowPanelMinimizeContainer = mainPanel.MinimizeContainer;
            // The panel's close button closes the program as the main window's close does.
            mainPanel.btnClose.Click += (s, a) => new MainScreenHelper().WindowCloseProcess(mainWindow);

            // The configuration's mode and connections go into the session before the login;
            // the sync's log files go into the program's folder.
            SessionConnection.SetFromConfiguration(ConfigurationManager.AppSettings["Mode"], ConfigurationManager.ConnectionStrings);
            LoginUserSessionForDataLib._syncLogFilePath = AppDomain.CurrentDomain.BaseDirectory;

            // "--sync user password taskName time": the sync scheduler (012) runs a scheduled sync
            // under that login, with no login window; the sync ends the program when it is done.
            bool scheduledSync = e.Args.Length >= 5 && e.Args[0] == "--sync";
            if (scheduledSync)
            {
                LoginUserSessionForDataLib._userName = e.Args[1];
                LoginUserSession._userPassword = e.Args[2];
            }

            // The login: GetModule reads the user, the role and the licensed module; GettingMenuData
            // checks the module licence and reads the menu rows of the licensed modules. An unknown
            // user or password, or a deactivated licence, gives no menu rows: the login window
            // comes back (a scheduled sync ends).
            GettingMenusHelper gettingMenusHelper = new GettingMenusHelper();
            DataTable loginMenuData = null;
            do
            {
                if (!scheduledSync && new LoginWindow().ShowDialog() != true)
                {
                    Shutdown();
                    return;
                }
                LoginUserSession._AppConfigModulesList.Clear();
                gettingMenusHelper.GetModule(LoginUserSessionForDataLib._userName, LoginUserSession._userPassword);
                loginMenuData = gettingMenusHelper.GettingMenuData(LoginUserSessionForDataLib._userName, LoginUserSession._userPassword);
            } while (loginMenuData == null && !scheduledSync);
            if (loginMenuData == null)
            {
                Shutdown();
                return;
            }

            // The login procedure's result becomes session state, then the menus of the user go
            // into the main panel through MenuHelper.
            mainPanel._landevelMenuItemList = new List<LandevelMenuItem>();
            SampleLoginData loginData = new LoginDataHelper(mainPanel, mainPanel._landevelMenuItemList).AssignLoginData(loginMenuData, new MenuListPreparation());
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            if (scheduledSync)
            {
                // The sync screen shows the run; a scheduler run records its status row
                // (VelleVoStatus) and shuts the program down, as from the log-out.
                Sync_NewUC syncUC = new Sync_NewUC();
                mainWindow.Content = syncUC;
                mainWindow.Show();
                syncUC.SyncProcess(true, true, e.Args[3], e.Args[4]);
            }
            else if ((LoginUserSession._EnableTouch = new MainScreenHelper().IsTouchScreen()) == 1)
            {
                // Touch mode: the module, transaction and report buttons in place of the menus;
                // the panel's window toggle takes its touch branch.
                mainPanel.isTouchLoginClicked = true;
                new TouchHelper(mainPanel).PrapareModuleWiseMenuButtons();
                mainWindow.Show();
            }
            else
            {
                // The dashboard (quick menu and shortcuts of the login) first, then MenuHelper
                // prepares the menu list, fills the main menu (a click opens its screen
                // through AddPage) and hands the list to the panel; then the user's start-up screen opens.
                // AssignLoginData has already put the menu data into the session once; MenuHelper puts
                // it there again with the main menu's own items, so the session keeps that pass only.
                new DBHHelper().GetDashboardPanel(mainPanel, loginData.QuickMenuList, loginData.UserShortcutslist);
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
