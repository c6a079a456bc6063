/*
 * Fetches zip archives over FTP, using a folder, user and password read from app settings, and
 * saves each one under the installation path. DownloadFiles downloads its archive, extracts it,
 * copies the unpacked subfolder's top-level files over the installation folder, and then removes
 * the temporary folder and the zip. CreateLandevelWhatsappFolder deletes any stale zip, calls the
 * private WhatsApp download and extracts the result. DownloadapachetomcatZipFolder only downloads.
 * The download steps append progress and exception text to one of two text logs under a LOG folder
 * next to the executable.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using Ionic.Zip;

namespace InfinitySetup
{
    /// <summary>
    /// The class holds no fields, so each method builds its own request and paths and the calls do
    /// not depend on each other; calls into the same installation path can still overwrite each
    /// other's files.
    /// </summary>
    public class DownloadLandevelStaticFilesFromFTP
    {
        public DownloadLandevelStaticFilesFromFTP()
        { }

        /// <summary>
        /// Appends a timestamp line and a "Text : " line to LOG\ReleaseUpdateLog.txt under the
        /// application base directory, creating the folder and file first if needed; any error is
        /// swallowed, so a logging failure does not stop the caller's work.
        /// </summary>
        private void LogFileProcess(string message)
        {
            try
            {
                DirectoryInfo logDirectory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + @"LOG");
                if (!logDirectory.Exists)
                {
                    logDirectory.Create();
                }
                string finalstring = DateTime.Now.Hour + "." + DateTime.Now.Minute + "." + DateTime.Now.Second;

                string filePathName = (AppDomain.CurrentDomain.BaseDirectory + @"LOG\ReleaseUpdateLog.txt");
                if (!System.IO.File.Exists(filePathName))
                {
                    // Dispose releases the handle that File.Create opens, so the StreamWriter
                    // below can open the same file.
                    System.IO.File.Create(filePathName).Dispose();
                }
                if (System.IO.File.Exists(filePathName))
                {
                    // Append mode keeps earlier entries, and the writer is closed after each
                    // message so every entry is flushed to disk before returning.
                    StreamWriter lg = new StreamWriter(filePathName, true);
                    lg.WriteLine(DateTime.Now.ToString());
                    lg.WriteLine("Text : " + message);
                    lg.Flush();
                    lg.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Downloads LandevelStaticFiles.zip into installationPath, extracts it there, copies the
        /// files of the extracted LandevelStaticFiles folder into installationPath itself, and
        /// deletes the zip and that folder. installationPath must end with a separator because
        /// paths are built by plain concatenation, e.g. "C:\App\" gives
        /// "C:\App\LandevelStaticFiles.zip". Returns true only if every step finishes; any
        /// exception is logged and false is returned.
        /// </summary>
        public bool DownloadFiles(string installationPath)
        {
            try
            {
                string FilesName = "LandevelStaticFiles";
                // The ReleasesFtpFolder setting is joined directly to the file name, so it has to
                // end with a slash.
                System.Net.FtpWebRequest request = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["ReleasesFtpFolder"] + FilesName + ".zip");
                request.Credentials = new System.Net.NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["ReleasesFtpUser"], System.Configuration.ConfigurationManager.AppSettings["ReleasesFtpPassword"]);

                request.Method = System.Net.WebRequestMethods.Ftp.DownloadFile;
                // In passive mode the client opens the data connection, and KeepAlive false closes
                // the control connection once the response ends.
                request.UsePassive = true;
                request.KeepAlive = false;

                string filepath = installationPath;
                string zipFilePath = filepath + FilesName + ".zip";

                LogFileProcess(zipFilePath + " Checking in ftp service.");
                using (Stream ftpStream = request.GetResponse().GetResponseStream())
                {
                    LogFileProcess("Connected to FTP Service.");
                    // File.Create truncates any zip left from an earlier run.
                    using (Stream fileStream = System.IO.File.Create(zipFilePath))
                    {
                        // Copies in 1 MiB (1024 × 1024 byte) chunks; Read returns 0 only at the
                        // end of the stream, which ends the loop.
                        byte[] buffer = new byte[1048576];

                        int read;
                        while ((read = ftpStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fileStream.Write(buffer, 0, read);
                        }
                    }
                }

                string zipPath = filepath;
                ZipFile zip = ZipFile.Read(zipFilePath);
                // Extracted entries replace files already on disk without prompting.
                zip.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;

                zip.ExtractAll(zipPath);
                LogFileProcess("Files Extracted from zip.");
                // The archive is disposed before the delete, so the zip file is released first.
                zip.Dispose();
                System.IO.File.Delete(zipFilePath);

                // The archive is expected to hold a top-level LandevelStaticFiles folder; if it
                // does not, GetFiles in the copy step throws and the method returns false.
                string filesDirectory = installationPath + FilesName + @"\";

                string LocalfilePath = installationPath;
                LogFileProcess("Ready to replace files.");
                FilesCopyFromOneFolderToAnother(filesDirectory, LocalfilePath);
                LogFileProcess("Files Replaced.");


                // The copy step already deletes the source folder when it found files, so this
                // check handles the case where it found none.
                if (System.IO.Directory.Exists(filesDirectory))
                {
                    System.IO.Directory.Delete(filesDirectory, true);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogFileProcess(ex.ToString());
            }
            return false;
        }
        /// <summary>
        /// Copies only the files directly inside sourceFolder (subfolders are skipped) into
        /// desinationFolder, overwriting same-named files, then deletes sourceFolder with its
        /// contents. If sourceFolder has no files, it shows a message box and deletes nothing.
        /// </summary>
        private void FilesCopyFromOneFolderToAnother(string sourceFolder, string desinationFolder)
        {
            string[] files = System.IO.Directory.GetFiles(sourceFolder);
            // GetFiles returns an empty array rather than null for a folder without files, so the
            // Count check is the one that decides.
            if (files != null && files.Count() > 0)
            {

                foreach (string name in files)
                {
                    string fileName = System.IO.Path.GetFileName(name);
                    string destFile = System.IO.Path.Combine(desinationFolder, fileName);
                    if (System.IO.File.Exists(destFile))
                    {
                        try
                        {
                            // A failed delete is ignored; File.Copy with overwrite true then still
                            // tries to replace the file and throws to the caller if the file is
                            // locked.
                            System.IO.File.Delete(destFile);
                        }
                        catch (Exception) { }
                    }
                    System.IO.File.Copy(name, destFile, true);
                }
                System.IO.Directory.Delete(sourceFolder, true);
            }
            else
            {
                MessageBox.Show("No files found to replace. Please contact landevel");
            }
        }
        /// <summary>
        /// Downloads the apache-tomcat zip into installationPath with the same FTP settings and
        /// path rules as DownloadFiles, but leaves it unextracted. Returns true on success, or
        /// false after logging the exception.
        /// </summary>
        public bool DownloadapachetomcatZipFolder(string installationPath)
        {
            try
            {
                string FilesName = "apache-tomcat-9.0.89";
                System.Net.FtpWebRequest request = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["ReleasesFtpFolder"] + FilesName + ".zip");
                request.Credentials = new System.Net.NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["ReleasesFtpUser"], System.Configuration.ConfigurationManager.AppSettings["ReleasesFtpPassword"]);

                request.Method = System.Net.WebRequestMethods.Ftp.DownloadFile;
                request.UsePassive = true;
                request.KeepAlive = false;

                string filepath = installationPath;
                string zipFilePath = filepath + FilesName + ".zip";

                LogFileProcess(zipFilePath + " Checking in ftp service.");
                using (Stream ftpStream = request.GetResponse().GetResponseStream())
                {
                    LogFileProcess("Connected to FTP Service.");
                    using (Stream fileStream = System.IO.File.Create(zipFilePath))
                    {
                        byte[] buffer = new byte[1048576];

                        int read;
                        while ((read = ftpStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fileStream.Write(buffer, 0, read);
                        }
                    }
                }

                LogFileProcess("File Downloaded.");
                return true;
            }
            catch (Exception ex)
            {
                LogFileProcess(ex.ToString());
            }
            return false;
        }
        /// <summary>
        /// Deletes any LandevelWhatsapp.zip already in installationPath, downloads a fresh copy,
        /// extracts it into installationPath overwriting existing files, and deletes the zip.
        /// Returns false if the download fails or the zip is missing afterwards; exceptions here
        /// are shown in a message box rather than logged.
        /// </summary>
        public bool CreateLandevelWhatsappFolder(string installationPath)
        {
            try
            {
                string filepath = installationPath + "LandevelWhatsapp" + ".zip";
                // Removing the old zip first means the later File.Exists check only succeeds for a
                // file written by this download.
                if (System.IO.File.Exists(filepath))
                {
                    System.IO.File.Delete(filepath);
                }
                if (DownloadWhatsAppZipFolder(installationPath))
                {
                    string filePath = installationPath + "LandevelWhatsapp" + ".zip";
                    if (System.IO.File.Exists(filePath))
                    {
                        string zipPath = installationPath;
                        ZipFile zip = ZipFile.Read(filePath);
                        zip.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;

                        zip.ExtractAll(zipPath);
                        zip.Dispose();
                        System.IO.File.Delete(filePath);

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return false;
        }
        /// <summary>
        /// Performs the same download as DownloadapachetomcatZipFolder for LandevelWhatsapp.zip,
        /// but writes its entries to the WhatsApp log.
        /// </summary>
        private bool DownloadWhatsAppZipFolder(string installationPath)
        {
            try
            {
                string FilesName = "LandevelWhatsapp";
                System.Net.FtpWebRequest request = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["ReleasesFtpFolder"] + FilesName + ".zip");
                request.Credentials = new System.Net.NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["ReleasesFtpUser"], System.Configuration.ConfigurationManager.AppSettings["ReleasesFtpPassword"]);

                request.Method = System.Net.WebRequestMethods.Ftp.DownloadFile;
                request.UsePassive = true;
                request.KeepAlive = false;

                string filepath = installationPath;
                string zipFilePath = filepath + FilesName + ".zip";

                whatsappLogFileProcess(zipFilePath + " Checking in ftp service.");
                using (Stream ftpStream = request.GetResponse().GetResponseStream())
                {
                    whatsappLogFileProcess("Connected to FTP Service.");
                    using (Stream fileStream = System.IO.File.Create(zipFilePath))
                    {
                        byte[] buffer = new byte[1048576];

                        int read;
                        while ((read = ftpStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fileStream.Write(buffer, 0, read);
                        }
                    }
                }

                whatsappLogFileProcess("File Downloaded.");
                return true;
            }
            catch (Exception ex)
            {
                whatsappLogFileProcess(ex.ToString());
            }
            return false;
        }
        /// <summary>
        /// Works like LogFileProcess but writes to LOG\WhatsappDownload.txt, which keeps this
        /// download's entries apart from the release update log.
        /// </summary>
        private void whatsappLogFileProcess(string message)
        {
            try
            {
                DirectoryInfo logDirectory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + @"LOG");
                if (!logDirectory.Exists)
                {
                    logDirectory.Create();
                }
                string finalstring = DateTime.Now.Hour + "." + DateTime.Now.Minute + "." + DateTime.Now.Second;

                string filePathName = (AppDomain.CurrentDomain.BaseDirectory + @"LOG\WhatsappDownload.txt");
                if (!System.IO.File.Exists(filePathName))
                {
                    System.IO.File.Create(filePathName).Dispose();
                }
                if (System.IO.File.Exists(filePathName))
                {
                    StreamWriter lg = new StreamWriter(filePathName, true);
                    lg.WriteLine(DateTime.Now.ToString());
                    lg.WriteLine("Text : " + message);
                    lg.Flush();
                    lg.Close();
                }
            }
            catch
            {
            }
        }
    }
}
