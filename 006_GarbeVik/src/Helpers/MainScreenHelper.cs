/*
 * Handles main-window actions: confirming and carrying out application close, forwarding
 * Alt+function-key shortcuts, applying themes, logging login details and reading the touch-screen
 * setting. On close, a logged-in user gets a confirmation prompt and, for non-cloud connections, a
 * backup offer. An offline client with multi-database enabled is switched to the sync screen
 * instead of closing; every other path logs the close event and shuts the application down.
 */
using System.Windows;
using System.Configuration;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using TellaDex.Helpers;

namespace GarbeVik.Helpers
{
    public struct MainScreenHelper
    {
        FI_MessageLib.Helper.MSGHelper msgh;

        public void WindowCloseProcess(Window mainwindow)
        {
            // A null window means nothing happens at all, not even the close log entry.
            if (mainwindow != null)
            {
                if (LoginUserSessionForDataLib._userId > 0)
                {
                    // Answering No to the confirmation leaves the application running, with
                    // nothing logged.
                    if (msgh.MessageBox(MessageType.Error, "Are you sure close the Application ?", "Yes", "No"))
                    {
                        if (!LoginUserSession.ConnStr1IsCloud)
                        {
                            if (msgh.MessageBox(MessageType.Error, "Do you want to take Backup ?", "Yes", "No"))
                            {
                                SymeVex.Views.Backup bkWin = new SymeVex.Views.Backup(false);
                                FI_MessageLib.Default.CustomWindow win = new FI_MessageLib.Default.CustomWindow(bkWin, string.Empty, "Close", "Back Up Window");
                                win.Width = 850; win.Height = 420;
                                win.ShowDialog();
                            }
                        }

                        // In this mode the window stays open, and its content is replaced by the
                        // sync control, which runs the sync instead of Close and Shutdown.
                        if (LoginUserSession._dataBaseMode == "Offline" && LoginUserSession._LType == "Client" && LoginUserFeatures.EnableMultiDataBaseForSingleBranchInOffline)
                        {
                            LogHelper lH = new LogHelper();
                            lH.WriteUserLog((int)UserLogType.Close_Application);

                            FenlaTra.Designs.Sync_NewUC syncUC = new FenlaTra.Designs.Sync_NewUC();
                            mainwindow.Content = syncUC;
                            syncUC.SyncProcess(true, false, string.Empty, string.Empty);
                        }
                        else
                        {
                            LogHelper lH = new LogHelper();
                            lH.WriteUserLog((int)UserLogType.Close_Application);

                            mainwindow.Close();
                            // Shutdown is called only when a WPF Application object exists, for
                            // example when the window is hosted outside a normal application
                            // start.
                            if (Application.Current != null)
                                Application.Current.Shutdown();
                        }
                       
                    }
                }
                else
                {
                    // With no logged-in user, closing happens at once, without confirmation or
                    // backup prompts.
                    LogHelper lH = new LogHelper();
                    lH.WriteUserLog((int)UserLogType.Close_Application);

                    mainwindow.Close();
                    if (Application.Current != null)
                        Application.Current.Shutdown();
                }
            }
        }
        
        public void SetUserLoginDetailsData(string status)
        {
            LogHelper lH = new LogHelper();
            lH.UserLoginDetailsData(status);
        }

        public void AssignThemes()
        {
            FI_MessageLib.Helper.ThemesHelper colHelper = new FI_MessageLib.Helper.ThemesHelper();
            colHelper.AssignThemes();
        }
        
        public void ShortcutKeyProcess(string key)
        {
            switch (key)
            {
                case "Alt+F1":
                    AssignUserShortcutScreen(key);
                    break;
                case "Alt+F2":
                    AssignUserShortcutScreen(key);
                    break;
                case "Alt+F3":
                    AssignUserShortcutScreen(key);
                    break;
                // Alt+F4 is matched and does nothing, so it is never passed to the user shortcut
                // handler; any unlisted key is ignored too.
                case "Alt+F4":
                    break;
                case "Alt+F5":
                    AssignUserShortcutScreen(key);
                    break;
                case "Alt+F6":
                    AssignUserShortcutScreen(key);
                    break;
                case "Alt+F7":
                    AssignUserShortcutScreen(key);
                    break;
                case "Alt+F8":
                    AssignUserShortcutScreen(key);
                    break;
                case "Alt+F9":
                    AssignUserShortcutScreen(key);
                    break;
                case "Alt+F10":
                    AssignUserShortcutScreen(key);
                    break;
                case "Alt+F11":
                    AssignUserShortcutScreen(key);
                    break;
                case "Alt+F12":
                    AssignUserShortcutScreen(key);
                    break;
                default:
                    break;
            }
        }
       
        void AssignUserShortcutScreen(string key)
        {
            BranoVo.Helpers.WindowClosingHelper wH = new BranoVo.Helpers.WindowClosingHelper();
            wH.FCharUserShortcuts(key);
        }
        
        /// <summary>
        /// Returns the EnableTouch app setting as an integer: "1" gives 1, while a missing or
        /// non-numeric value such as "yes" gives 0.
        /// </summary>
        public int IsTouchScreen()
        {
            int val = 0;

            if (ConfigurationManager.AppSettings["EnableTouch"] != null)
            {
                val = 0;
                int.TryParse(ConfigurationManager.AppSettings["EnableTouch"], out val);

                return val;
            }

            return val;
        }
    }
}
