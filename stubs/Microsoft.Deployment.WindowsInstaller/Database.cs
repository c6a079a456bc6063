// Stand-in for Microsoft.Deployment.WindowsInstaller.Database (Windows Installer managed API).
// There is no Windows Installer engine on this machine: opening a package always fails with an
// InstallerException, as the real class does when the engine cannot open the file.
using System;
using System.IO;

namespace Microsoft.Deployment.WindowsInstaller
{
    public enum DatabaseOpenMode
    {
        ReadOnly
    }

    public class InstallerException : Exception
    {
        public InstallerException(string message) : base(message) { }
    }

    /// <summary>The package's summary information stream.</summary>
    public class SummaryInfo
    {
        public int RevisionNumber { get; internal set; }
        public string Author { get; internal set; }
        public string Title { get; internal set; }
        public string Subject { get; internal set; }
    }

    public class Database : IDisposable
    {
        public Database(string filePath, DatabaseOpenMode mode)
        {
            if (!File.Exists(filePath))
                throw new InstallerException("The installer database could not be opened: " + filePath + " was not found.");
            throw new InstallerException("The installer database " + filePath + " could not be opened: no Windows Installer engine is available.");
        }

        public SummaryInfo SummaryInfo { get; } = new SummaryInfo();

        /// <summary>Runs a query and returns the first field of its first record.</summary>
        public object ExecuteScalar(string sql)
        {
            throw new InstallerException("No Windows Installer engine is available to run: " + sql);
        }

        public void Dispose() { }
    }
}
