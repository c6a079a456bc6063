/*
 * Downloads a zip archive of static files from an FTP server named in the app settings, unpacks it
 * into the installation folder, and moves the unpacked files up into that folder. DownloadFiles
 * runs the whole sequence: FTP download to a local zip, extraction, deletion of the zip, then
 * FilesCopyFromOneFolderToAnother to move the files up and remove the unpacked folder. Each step
 * writes a timestamped entry through LogFileProcess to LOG\ReleaseUpdateLog.txt under the
 * application base directory. Any exception is logged and the run returns false.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using Ionic.Zip;
namespace GarbeVik
{
    public class DownloadLandevelStaticFilesFromFTP
    {
        public DownloadLandevelStaticFilesFromFTP()
        { }

        /// <summary>
        /// Writes two lines per call, a timestamp and then the message; any failure, including an
        /// unwritable log folder, is swallowed so logging cannot stop the update.
        /// </summary>
        private void LogFileProcess(string message)
        {
            try
            {
                DirectoryInfo logDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "LOG");
                if (!logDir.Exists)
                    logDir.Create();

                string path = AppDomain.CurrentDomain.BaseDirectory + "LOG\\ReleaseUpdateLog.txt";
                if (!File.Exists(path))
                    File.Create(path).Dispose();

                if (File.Exists(path))
                {
                    StreamWriter w = new StreamWriter(path, true);
                    w.WriteLine(DateTime.Now.ToString());
                    w.WriteLine("Text : " + message);
                    w.Flush();
                    w.Close();
                }
            }
            catch { }
        }
        /// <summary>
        /// Returns true only when download, extraction and file replacement all finish.
        /// installationPath is joined by plain concatenation, so it must end with a separator:
        /// "C:\App\" gives "C:\App\LandevelStaticFiles.zip".
        /// </summary>
        public bool DownloadFiles(string installationPath)
        {
            try
            {
                //To Download
                string downloadPath = "LandevelStaticFiles";
                FtpWebRequest reqFTP;
                //Give IP & PORT
                string uri1 = System.Configuration.ConfigurationManager.AppSettings["FtpReleasesUrl"] + downloadPath + ".zip";
                reqFTP = (FtpWebRequest)FtpWebRequest.Create(uri1);

                //To give user login credentials
                reqFTP.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["FtpReleasesUser"], System.Configuration.ConfigurationManager.AppSettings["FtpReleasesPassword"]);
                //Define the response connection type : Download
                reqFTP.Method = WebRequestMethods.Ftp.DownloadFile;

                // Passive mode has the client open the data connection; KeepAlive false closes the
                // control connection after this one request.
                reqFTP.UsePassive = true;
                reqFTP.KeepAlive = false;

                //Specify the target and download location on local system
                String downloadFilePath = installationPath + @downloadPath + ".zip";

                LogFileProcess(downloadFilePath + " Checking in ftp service.");
                using (Stream ftpStream11 = reqFTP.GetResponse().GetResponseStream())
                {
                    LogFileProcess("Connected to FTP Service.");
                    using (Stream fileStream = File.Create(downloadFilePath))
                    {

                        // Copies in 1 MiB chunks until Read returns 0 at end of stream.
                        byte[] buffer = new byte[1048576];
                        int bytesRead;
                        while ((bytesRead = ftpStream11.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fileStream.Write(buffer, 0, bytesRead);
                        }
                    }
                }
                String zipPath = installationPath;

                ZipFile zipFile = ZipFile.Read(downloadFilePath);
                // Overwriting silently lets a rerun extract over files left by an earlier run
                // instead of throwing.
                zipFile.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                zipFile.ExtractAll(zipPath);
                LogFileProcess("Files Extracted from zip.");
                zipFile.Dispose();
                // The zip is deleted only after Dispose has released its handle.
                File.Delete(downloadFilePath);

                // The archive is expected to hold a top-level LandevelStaticFiles folder, whose
                // files are moved up into installationPath.
                string filesPath = installationPath + @downloadPath + "\\";
                string installFilesPath = installationPath;
                LogFileProcess("Ready to replace files.");
                FilesCopyFromOneFolderToAnother(filesPath, installFilesPath);
                LogFileProcess("Files Replaced.");
                // The copy method already removes a folder that held files; this covers the case
                // where it was empty.
                if (Directory.Exists(filesPath))
                    Directory.Delete(filesPath, true);
                return true;
            }
            catch (Exception ex)
            {
                LogFileProcess(ex.ToString());
            }
            return false;
        }
        /// <summary>
        /// Copies only top-level files; subfolders are not copied and are removed along with the
        /// source folder.
        /// </summary>
        private void FilesCopyFromOneFolderToAnother(string sourceFolder, string desinationFolder)
        {
            string[] Files = Directory.GetFiles(sourceFolder);

            if (Files != null && Files.Count() > 0)
            {
                foreach (string file in Files)
                {
                    string name = Path.GetFileName(file);
                    string dest = Path.Combine(desinationFolder, name);
                    if (File.Exists(dest))
                    {
                        try
                        {
                            // A failed delete is ignored because File.Copy with overwrite still
                            // replaces the file, or throws to the caller's catch.
                            File.Delete(dest);
                        }
                        catch (Exception e) { }
                    }
                    File.Copy(file, dest, true);
                }
                Directory.Delete(sourceFolder, true);
            }
            else
                System.Windows.MessageBox.Show("No files found to replace. Please contact landevel");
        }


    }
}
