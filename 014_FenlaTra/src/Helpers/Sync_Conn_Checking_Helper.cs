/*
 * Runs the checks made before a sync: whether the local network is up, whether the database
 * connections open, and whether the server reports itself available. The network and server checks
 * report a failure through the SynMSGHelper passed in. The class can also restart the application:
 * it closes the main window, writes user log entry 2, then starts the entry assembly again.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;

namespace FenlaTra.Helpers
{
    public class Sync_Conn_Checking_Helper
    {
        public bool IsNetworkIsAvailable(SynMSGHelper msh)
        {
            if (NetworkInterface.GetIsNetworkAvailable() == true)
                return true;
            else
            {
                msh.CommonMsg("Please check the local network.");
                return false;
            }
        }

        /// <summary>
        /// Outside scheduler sync, i is raised before it is used as an index, and the last count is
        /// skipped. With three configured strings, only indices 1 and 2 are resolved through
        /// GetCloudConnectionString and tested, and index 0 is never tested. In scheduler sync,
        /// only the service connection is tested. The first connection that fails returns false.
        /// </summary>
        public async Task<bool> CheckConnection()
        {
            if (!Enums.LoginUserSessionForDataLib._isSchedulerSync)
            {
                int i = 0;
                foreach (var item in ConfigurationManager.ConnectionStrings)
                {
                    i++;
                    if (ConfigurationManager.ConnectionStrings.Count != i)
                    {
                        //current connection
                        string conn = ConfigurationManager.ConnectionStrings[i].ToString();
                        conn = (await new DBHelper().GetCloudConnectionString(conn)).ConnString;
                        if (!new DataConnHelper().CheckConnectionExistOrNot(conn))
                            return false;
                    }
                }
            }
            else
            {

                string[] str = { Enums.LoginUserSessionForDataLib._serviceConnection1 };
                foreach (var item in str)
                {
                    if (!new DataConnHelper().CheckConnectionExistOrNot(item))
                        return false;
                }
            }
            return true;
        }

        public bool ServerAvailabilityCheckingProcess(SynMSGHelper msh)
        {
            XElement outerXml = new XElement("Trans", new XAttribute("UserId", Enums.LoginUserSessionForDataLib._userId));

            long outData = 0;

            // Passes only when the stored procedure's result parses as a long greater than zero. A
            // non-numeric, zero or negative result falls through to the "Server Not Available."
            // message.
            if (long.TryParse(new DataConnHelper().GetResultFromDataBaseForSync(OldSPNames.Login_LoginStatus_SP.ToString(), outerXml, OldTransTypes.CHECK_SERVER_AVAILABILITY.ToString()), out outData) && outData > 0)
            {
                return true;
            }

            msh.CommonMsg("Server Not Available.");
            return false;
        }

        public void ClosingandRelogintheApplication()
        {
            // The window closes before the log entry is written and the new process starts. If the
            // entry assembly's file is not found, no new process is started.
            Application.Current.MainWindow.Close();
            new TellaDex.Helpers.LogHelper().WriteUserLog(2);
            var app_Name = System.Reflection.Assembly.GetEntryAssembly().Location;
            if (File.Exists(app_Name) == true)
            {
                Process.Start(app_Name);
            }
        }


    }


}
