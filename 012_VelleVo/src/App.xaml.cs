using System.Linq;
using System.Windows;

namespace VelleVo
{
    /// <summary>
    /// Starts the sync scheduler. "--syncmain cs user password" (from the ERP's menu) opens
    /// SyncSchedulerUC; "--sync cs user password taskName time" (the action of a registered
    /// task) hands the sync on through SyncProcessFromSchedule and ends.
    /// </summary>
    public partial class App : Application
    {
        private void App_Startup(object sender, StartupEventArgs e)
        {
            string[] args = e.Args;
            if (args.Length > 1) SSLoginSession.ConnectionString = args[1];
            if (args.Length > 2) SSLoginSession.userName = args[2];
            if (args.Length > 3) SSLoginSession.userPassword = args[3];

            if (args.Length > 0 && args[0] == "--sync")
            {
                if (args.Length > 4) SSLoginSession.taskName = args[4];
                if (args.Length > 5) SSLoginSession.tasktime = args[5];
                new SyncSchedulerUC().SyncProcessFromSchedule();
                Shutdown();
            }
            else
            {
                new SyncSchedulerUC().Show();
            }
        }
    }
}
