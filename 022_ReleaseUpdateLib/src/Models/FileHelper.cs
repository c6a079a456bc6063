using ReleaseUpdateLib.SetupDataLibProject;
using System;
using System.IO;

namespace ReleaseUpdateLib.Models
{
    /// <summary>
    /// Locations of the release update's files: the combined SQL file (LandevelData.sql) that
    /// ships beside the application, or in the installation folder when the update runs from the
    /// setup, and the folder the database backups are written to.
    /// </summary>
    public class FileHelper
    {
        public const string LandevelDataSqlFileName = "LandevelData.sql";

        private static string ApplicationFolder
        {
            get
            {
                return FISetupSession.InstallationFromSetup && !string.IsNullOrEmpty(FISetupSession.InstallationPath)
                    ? FISetupSession.InstallationPath
                    : AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        /// <summary>
        /// The text of LandevelData.sql, or an empty string when the file is not there.
        /// </summary>
        public string GetLandevelDataSqlFileScript()
        {
            string path = Path.Combine(ApplicationFolder, LandevelDataSqlFileName);
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }

        /// <summary>
        /// The backup folder (BackUp under the application folder), created when missing; it ends
        /// with a separator, since the backup file name is appended to it directly.
        /// </summary>
        public string GetFileLocation()
        {
            string folder = Path.Combine(ApplicationFolder, "BackUp");
            Directory.CreateDirectory(folder);
            return folder + Path.DirectorySeparatorChar;
        }
    }
}
