using BelveLin.Helpers;
using FI_SessionLib.Constants;
using ReleaseUpdateLib.SetupDataLibProject;
using System;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// What the release updation asks of the database before it hands over to the release
    /// updater (GarriRex.exe): the release the server is on, the licence mode (LConfig.LMode), the
    /// module's name, and the static files the updater needs beside the program.
    /// </summary>
    public class VersionHelper
    {
        /// <summary>
        /// The release and minor release numbers of the newest ReleaseInfo row of the server's
        /// database (0 when there is none or they are not numbers); the caller compares them with
        /// the client's own version.
        /// </summary>
        public void CheckRelNoForServerAndClient(out int mainVerNo, out int subVerNo)
        {
            mainVerNo = 0;
            subVerNo = 0;
            System.Data.DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery("select top(1) ReleaseNo, MinorReleaseNo from dbo.ReleaseInfo order by EntityId desc");
            if (dt != null && dt.Rows.Count > 0)
            {
                int.TryParse(Convert.ToString(dt.Rows[0][0]), out mainVerNo);
                int.TryParse(Convert.ToString(dt.Rows[0][1]), out subVerNo);
            }
        }

        /// <summary>
        /// The mode of the database's first LConfig row ("Online" or "Offline"); empty when unset.
        /// </summary>
        public string GetLModeValue()
        {
            return new GetDataBaseResultHelper().GetResultFromDB("select top(1) LMode from dbo.LConfig") ?? string.Empty;
        }

        /// <summary>
        /// Fetches the static files (the release updater among them) into the program's folder
        /// before the updater is started.
        /// </summary>
        public bool DownloadStaticRequiredFilesForReleaseUpdater(string relNo, string subRelNo, string lmode)
        {
            return new DownloadLandevelStaticFilesFromFTP().DownloadFiles(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// The edition name of a module id (e.g. 5 gives "InfinityERP"); an unknown id is given as
        /// its number.
        /// </summary>
        public string GetModuleName(int moduleId)
        {
            if (Enum.IsDefined(typeof(ModuleVersion), moduleId))
            {
                return LoginUserSession.GetEnumDescription((ModuleVersion)moduleId);
            }
            return moduleId.ToString();
        }

        /// <summary>
        /// Closes the program and starts the release updater for the server's release relNo.subRelNo
        /// (ReleaseUpdationUC's five-argument form); the client's release is the program's own
        /// version, the one the release updation compares with the server's.
        /// </summary>
        public void ApplicationClosingandReplacetheDlls1(System.Collections.Generic.List<ProjectVersionData> copyList, string relNo, string subRelNo)
        {
            Version version = typeof(VersionHelper).Assembly.GetName().Version;
            new GarbeVik.Views.ReleaseUpdationUC().ApplicationClosingandReplacetheDlls1(copyList, relNo, subRelNo, version.Major.ToString(), version.Minor.ToString());
        }
    }
}
