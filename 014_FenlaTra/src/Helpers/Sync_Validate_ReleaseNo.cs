using CalroVio.Enums;
using System;
using System.Data;

namespace FenlaTra.Helpers
{
    /// <summary>
    /// The last check before a sync: the local database and the sync database must be on the same
    /// release (ReleaseNo and MinorReleaseNo of their newest dbo.ReleaseInfo row), because the
    /// sync moves rows table by table and both sides must have the same tables and procedures.
    /// </summary>
    public class Sync_Validate_ReleaseNo
    {
        public bool ValidateAppandServerDBReleaseNoIsEquals()
        {
            string localRelease = GetReleaseNo(LoginUserSessionForDataLib._connectionString);
            string serverRelease = GetReleaseNo(LoginUserSessionForDataLib.ServerConnectionString);
            if (IsSameRelease(localRelease, serverRelease))
                return true;
            new SynMSGHelper().CommonMsg("Release No of the application database (" + localRelease + ") and the server database (" + serverRelease +
                ") are not equal. Please update the release before synchronizing.");
            return false;
        }

        /// <summary>"ReleaseNo.MinorReleaseNo" of the newest row, or empty when none can be read.</summary>
        private string GetReleaseNo(string cs)
        {
            DataTable dt = Sync_Helper.Query(cs, "SELECT TOP(1) ReleaseNo, MinorReleaseNo FROM dbo.ReleaseInfo ORDER BY EntityId DESC", null);
            if (dt == null || dt.Rows.Count == 0)
                return string.Empty;
            return Convert.ToString(dt.Rows[0]["ReleaseNo"]).Trim() + "." + Convert.ToString(dt.Rows[0]["MinorReleaseNo"]).Trim();
        }

        /// <summary>Equal and known releases only; an unread release never matches.</summary>
        internal static bool IsSameRelease(string localRelease, string serverRelease)
        {
            return !string.IsNullOrEmpty(localRelease) && string.Equals(localRelease, serverRelease, StringComparison.OrdinalIgnoreCase);
        }
    }
}
