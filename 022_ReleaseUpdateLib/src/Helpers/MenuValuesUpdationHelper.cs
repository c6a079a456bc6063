using System;
using System.Globalization;
using ReleaseUpdateLib.SetupDataLibProject;

namespace ReleaseUpdateLib.Helpers
{
    /// <summary>
    /// Per-release scripts for the menu, credentials and constraint values, and the ReleaseInfo
    /// update that records the release the database has reached. No release in this code holds
    /// menu, credentials or constraint values of its own (the menu is rebuilt from the module
    /// list by OthersHelper.UpdationOfMenuTable), so those scripts come back as they were given.
    /// </summary>
    public class MenuValuesUpdationHelper
    {
        public string GetMenuTableValuesUpdationScript(int version, string script, int oldVersionNo)
        {
            return script;
        }

        public string GetCredentialsTableValuesUpdationScript(int version, string script, int oldVersionNo)
        {
            return script;
        }

        public string GetTableConstraintsUpdationScript(int version, string script)
        {
            return script;
        }

        /// <summary>
        /// Sets the newest ReleaseInfo row (or adds one) to the release and sub release, with the
        /// release date when it is given as yyyy-MM-dd, and today as the update date and time. The
        /// values are parameters (FISetupSession.ScriptParameter).
        /// </summary>
        public string UpdateVersionNosInReleaseInfoTable(int currentVersionNo, string releaseDateyyyyMMdd, int subRelNo)
        {
            string releaseNo = FISetupSession.ScriptParameter("@UpdatedReleaseNo", currentVersionNo.ToString(CultureInfo.InvariantCulture));
            string minorReleaseNo = FISetupSession.ScriptParameter("@UpdatedMinorReleaseNo", subRelNo.ToString(CultureInfo.InvariantCulture));
            string releaseDate = "isnull(" + FISetupSession.ScriptParameter("@UpdatedReleaseDate", TablesScriptHelper.ReleaseDate(releaseDateyyyyMMdd)) + ", getdate())";
            return " if exists(select EntityId from dbo.ReleaseInfo)" + Environment.NewLine +
                " update dbo.ReleaseInfo set ReleaseNo = " + releaseNo + ", MinorReleaseNo = " + minorReleaseNo + ", ReleaseDate = " + releaseDate + "," +
                " ReleaseUpdatedDate = getdate(), ReleaseUpdatedTime = convert(nvarchar(8), getdate(), 108)" +
                " where EntityId = (select max(EntityId) from dbo.ReleaseInfo)" + Environment.NewLine +
                " else insert into dbo.ReleaseInfo(ReleaseNo, ReleaseDate, ReleaseUpdatedDate, ReleaseUpdatedTime, MinorReleaseNo)" +
                " values(" + releaseNo + ", " + releaseDate + ", getdate(), convert(nvarchar(8), getdate(), 108), " + minorReleaseNo + ")";
        }
    }
}
