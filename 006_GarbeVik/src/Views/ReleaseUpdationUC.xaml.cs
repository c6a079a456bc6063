/*
 * Compares the running assembly's major and minor version with the release numbers from
 * VersionHelper and, when those are newer, offers to update the libraries. The button click
 * queries the LibraryReleases stored procedure for the library rows, turns each row into a
 * ProjectVersionData, asks the user, and passes the list to VersionHelper to close the app and
 * replace the dlls. A separate public method builds a space-separated argument line of project
 * names and release numbers, closes the main window, writes a user log and starts GarriRex.exe
 * from the base directory with that line.
 */
using FI_AuthorizeLib.Helpers;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using GarbeVik.Helpers;
using FI_MessageLib.Helper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;

namespace GarbeVik.Views
{
    /// <summary>
    /// Interaction logic for ReleaseUpdationUC.xaml
    /// </summary>
    public partial class ReleaseUpdationUC : IDisposable
    {

        #region DataMembers
        /// <summary>
        /// Created anew on each update run rather than in the constructor.
        /// </summary>
        private DataConnHelper dch;
        private readonly MSGHelper msbh = new MSGHelper();
        #endregion DataMembers

        public ReleaseUpdationUC()
        {
            InitializeComponent();
        }

        public void Dispose()
        {

        }

        #region Events

        private void BtnReleaseUpdation_Click(object sender, RoutedEventArgs e)
        {
            ReleaseUpdationProcess();
        }
        #endregion Events

        #region Execute Method

        private bool ReleaseUpdationProcess()
        {
            try
            {
                dch = new DataConnHelper();
                // Only Major and Minor take part, so 2.5.3 against 2.5.9 counts as up to date.
                Version vrs = Assembly.GetExecutingAssembly().GetName().Version;

                int actMainVerNo = vrs.Major;
                int actSubVerNo = vrs.Minor;
                int mainVerNo, subVerNo;

                VersionHelper versionHelper = new VersionHelper();
                versionHelper.CheckRelNoForServerAndClient(out mainVerNo, out subVerNo);

                // The major part decides; the minor part counts only when the majors match. Server 3.0
                // against local 2.5 qualifies because 3 > 2.
                if (mainVerNo > actMainVerNo || (mainVerNo == actMainVerNo && subVerNo > actSubVerNo))
                {
                    // An empty LoginData element is sent, and the transaction type alone selects
                    // the version rows.
                    XElement LoginData = new XElement("LoginData");

                    string result = dch.GetResultFromDataBase(SPName.FI_SP_SIUD_LibraryReleases.ToString(), LoginData, TransType.SelectForVersions.ToString());

                    List<ProjectVersionData> copyList = new List<ProjectVersionData>();

                    // A null or empty result goes to the else branch, which clears the session
                    // user and shows the mismatch message.
                    if (result != null && !string.IsNullOrEmpty(result))
                    {
                        int dbmainverno = 0, dbsubverno = 0;
                        XElement lastelement = XElement.Parse(result);
                        int lastindval = 0;
                        // iterate through each element and its attributes
                        foreach (XElement element in lastelement.Elements())
                        {
                            // Only the first row sets the database release numbers; lastindval
                            // counts the rows read.
                            if (lastindval == 0)
                            {
                                int.TryParse(element.Attribute("DBRelNo").Value, out dbmainverno);
                                int.TryParse(element.Attribute("SubReleaseNo").Value, out dbsubverno);
                            }

                            // A missing attribute throws on .Value, and the outer catch ends the
                            // run with no message.
                            ProjectVersionData obj = new ProjectVersionData
                            {
                                AppId = element.Attribute("AppId").Value,
                                ProjectName = element.Attribute("LibName").Value,
                                Version = element.Attribute("ReleaseNo").Value,
                                SubRelease = element.Attribute("MinorReleaseNo").Value,
                                DBRelNo = element.Attribute("DBRelNo").Value
                            };
                            copyList.Add(obj);
                            lastindval = lastindval + 1;
                        }

                        // On Yes the server release numbers are passed as strings to
                        // VersionHelper; on No the method returns false.
                        if (msbh.MessageBox(MessageType.Message, "Application release mismatch. Do you want to update the dlls.",
                             "Yes", "No"))
                            new VersionHelper().ApplicationClosingandReplacetheDlls1(copyList, mainVerNo.ToString(), subVerNo.ToString());
                        else

                            return false;
                    }
                    else
                    {
                        // Resets the stored session user id to 0 before the message is shown.
                        LoginUserSessionForDataLib._userId = 0;
                        msbh.MessageBox(MessageType.Message, "Application release no '" + mainVerNo.ToString() + "' and database release no '" + "" +
                               "' mismatch, please contact landevel.");
                    }

                }
                else
                    msbh.MessageBox(MessageType.Message, "Release Up to date.");


            }
            catch (Exception)
            {
            }
            return false;
        }

        #region Replacing dlls

        /// <summary>
        /// Replace dll after device closing the application
        /// </summary>
        /// <param name="copyList"></param>
        public void ApplicationClosingandReplacetheDlls1(List<ProjectVersionData> copyList, string relNo, string subRelNo, string clientreleaseNo, string clientsubRelNo)
        {
            AuthorizationHelper authHelper = new AuthorizationHelper();


            string lmode = new VersionHelper().GetLModeValue();
            // The static updater files are downloaded before the main window closes, while the app
            // is still running.
            new VersionHelper().DownloadStaticRequiredFilesForReleaseUpdater(relNo, subRelNo, lmode);

            // For projects A and B, module name M, lmode L and release numbers 3, 1, 2 and 5, the
            // finished line is "ProjectName A B ModuleName M LMode L MainRelNo 3 SubRelNo 1
            // ClientRelNo 2 ClientSubRelNo 5", with values joined by single spaces and no quoting.
            string str = "ProjectName ";
            for (int i = 0; i < copyList.Count; i++)
            {
                if (i == 0)
                    str += copyList[i].ProjectName.ToString();
                else
                    str = str + " " + copyList[i].ProjectName.ToString();
            }

            int moduleId = authHelper.GetModuleId();
            str = str + " ModuleName " + new VersionHelper().GetModuleName(moduleId);

            //For Lmode
            str = str + " LMode " + lmode;
            //For Release Update
            str = str + " MainRelNo " + relNo;
            str = str + " SubRelNo " + subRelNo;
            str = str + " ClientRelNo " + clientreleaseNo;
            str = str + " ClientSubRelNo " + clientsubRelNo;

            // The window closes and the log entry is written whether or not GarriRex.exe exists;
            // if it is missing, nothing is started.
            Application.Current.MainWindow.Close();
            LogHelper lh = new LogHelper();
            lh.WriteUserLog(2);

            string fileName = AppDomain.CurrentDomain.BaseDirectory + "GarriRex.exe";
            if (File.Exists(fileName))
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(AppDomain.CurrentDomain.BaseDirectory);

                // Replaces the base directory given to the constructor with the full path to
                // GarriRex.exe.
                startInfo.FileName = fileName;
                startInfo.Arguments = str;

                Process.Start(startInfo);
            }


        }

        #endregion Replacing dlls

        #endregion Execute Method
    }
}
