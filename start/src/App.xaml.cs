using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Xml.Linq;
using BelveLin.Helpers;
using BranoVo;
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

            LoginWindow loginWindow = new LoginWindow();
            if (loginWindow.ShowDialog() != true)
            {
                Shutdown();
                return;
            }

            // The login procedure's result becomes session state, then the menus of the user go
            // into the main panel.
            XElement loginRequest = new XElement("LoginData",
                new XAttribute("UserName", LoginUserSessionForDataLib._userName),
                new XAttribute("UserPassword", LoginUserSession._userPassword));
            DataTable loginMenuData = new DataConnHelper().GetDataTableFromDataBase("USP_FI_UserLoginData", loginRequest,
                OldTransTypes.GetUserLoginMenuData.ToString());
            mainPanel._landevelMenuItemList = new List<LandevelMenuItem>();
            MenuListPreparation menuListPreparation = new MenuListPreparation();
            new LoginDataHelper(mainPanel, mainPanel._landevelMenuItemList).AssignLoginData(loginMenuData, menuListPreparation);
            mainPanel._landevelMenuItemList = menuListPreparation.PrepareMenuList(mainPanel, loginMenuData);

            ShutdownMode = ShutdownMode.OnMainWindowClose;
            mainWindow.Show();
            // The maintenance contract check of the main panel; it closes the main window when the
            // contract has run out.
            mainPanel.ThreadProcessForAMC();
        }
    }
}
