/*
 * Downloads a zip archive from an FTP server whose address and login come from the application
 * settings, saves it into the installation folder, extracts it there and deletes the zip. It then
 * moves the files from the extracted subfolder, which carries the archive's name, up into the
 * installation folder. Both download methods follow this sequence and differ in archive name, copy
 * loop, message boxes and whether setup.exe is started. Each step is logged through
 * LogFileProcess, and failures end in a false return rather than an exception.
 */
using Ionic.Zip;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;

namespace FI_FilesUpdater
{

    public class DownloadLandevelStaticFilesFromFTP
    {
        public DownloadLandevelStaticFilesFromFTP()
        { }

        /// <summary>
        /// Returns true only when download, extraction and copy all succeed; any exception is
        /// shown, logged and turned into false. installationPath is joined by plain concatenation,
        /// so it must end with a separator: "C:\App\" gives "C:\App\&lt;name&gt;.zip".
        /// </summary>
        public bool DownloadFilesTest(string installationPath)
        {
            try
            {
                string zipFileName = "AlexTest";
                FtpWebRequest ftpReq = (FtpWebRequest)FtpWebRequest.Create(ConfigurationManager.AppSettings["FtpReleasesUrl"] + zipFileName + ".zip");
                ftpReq.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["FtpReleasesUser"], ConfigurationManager.AppSettings["FtpReleasesPassword"]);
                ftpReq.Method = WebRequestMethods.Ftp.DownloadFile;
                // Passive mode has the client open the data connection, and KeepAlive false closes
                // the control connection once the transfer ends.
                ftpReq.UsePassive = true;
                ftpReq.KeepAlive = false;
                string extractpath = installationPath;

                string localFile = extractpath + zipFileName + ".zip";

                LogFileProcess(localFile + " Checking in ftp service.");

                using (Stream ftpStream = ftpReq.GetResponse().GetResponseStream())
                {
                    LogFileProcess("Connected to FTP Service.");

                    using (Stream fileStream = File.Create(localFile))
                    {
                        // Copies in 1 MiB (1048576-byte) chunks until Read returns 0, the end of
                        // the stream.
                        byte[] buffer = new byte[1048576]; int read;

                        while ((read = ftpStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fileStream.Write(buffer, 0, read);
                        }
                    }
                }


                // read from zip file .                        

                string destinationPath = extractpath;
                // The archive is only read here, after the using blocks above have closed and
                // flushed the local file.
                ZipFile zf = ZipFile.Read(localFile);
                zf.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                zf.ExtractAll(destinationPath);

                MessageBox.Show("File extracted");
                LogFileProcess("Files Extracted from zip.");
                // Releasing the zip's file handle lets File.Delete on the next line remove it.
                zf.Dispose();

                File.Delete(localFile);

                // FilesCopyFromOneFolderToAnother throws if this subfolder is absent, which lands
                // in the catch and returns false.
                string sourcePath = extractpath + zipFileName + @"\";
                string desinationPath = extractpath;
                LogFileProcess("Ready to replace files.");
                // Calling method
                FilesCopyFromOneFolderToAnother(sourcePath, desinationPath);
                MessageBox.Show("File replaced");
                LogFileProcess("Files Replaced.");


                //call Setup
                string setupExePath = AppDomain.CurrentDomain.BaseDirectory + "setup.exe";
                // setup.exe is looked up beside the running executable, not in installationPath;
                // when it is absent the method still returns true.
                if (File.Exists(setupExePath))
                {
                    System.Diagnostics.Process.Start(setupExePath);
                }
                return true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                LogFileProcess(ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Appends the current date and time and then the message to LOG\ReleaseUpdateLog.txt
        /// beside the executable, creating the folder and file when needed. Any failure is
        /// swallowed, so logging never stops an update.
        /// </summary>
        private void LogFileProcess(string message)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "LOG");
                if (dir.Exists == false)
                    dir.Create();
                string timefortext = (DateTime.Now).Hour + "." + (DateTime.Now).Minute + "." + (DateTime.Now).Second;

                string fileName = AppDomain.CurrentDomain.BaseDirectory + "LOG\\ReleaseUpdateLog.txt";

                // Create a new file     
                if (!File.Exists(fileName))
                    File.Create(fileName).Dispose();


                if (File.Exists(fileName))
                {

                    StreamWriter logWriter = new StreamWriter(fileName, true);

                    logWriter.WriteLine(DateTime.Now.ToString());
                    logWriter.WriteLine("Text : " + message);

                    logWriter.Flush();
                    logWriter.Close();

                }
            }

            catch
            { }

        }
        /// <summary>
        /// Unlike DownloadFilesTest, this uses Stream.CopyTo and the default FTP connection
        /// settings, shows no message boxes and starts no setup.
        /// </summary>
        private bool DownloadFiles(string installationPath)
        {
            try
            {
                string zipFileName = "LandevelStaticFiles";
                FtpWebRequest ftpReq = (FtpWebRequest)FtpWebRequest.Create(ConfigurationManager.AppSettings["FtpReleasesUrl"] + zipFileName + ".zip");
                ftpReq.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["FtpReleasesUser"], ConfigurationManager.AppSettings["FtpReleasesPassword"]);
                ftpReq.Method = WebRequestMethods.Ftp.DownloadFile;
                string extractpath = installationPath;

                string localFile = extractpath + zipFileName + ".zip";
                LogFileProcess(localFile + " Checking in ftp service.");

                using (Stream ftpStream = ftpReq.GetResponse().GetResponseStream())
                {
                    LogFileProcess("Connected to FTP Service.");

                    using (Stream fileStream = File.Create(localFile))
                    {
                        LogFileProcess("Copying files");
                        ftpStream.CopyTo(fileStream);
                        LogFileProcess("Files Copied");
                    }
                }


                // read from zip file .                        

                string destinationPath = extractpath;
                ZipFile zf = ZipFile.Read(localFile);
                zf.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                zf.ExtractAll(destinationPath);
                LogFileProcess("Files Extracted from zip.");
                zf.Dispose();

                File.Delete(localFile);

                string sourcePath = extractpath + zipFileName + @"\";
                string desinationPath = extractpath;

                LogFileProcess("Ready to replace files.");
                // Calling method
                FilesCopyFromOneFolderToAnother(sourcePath, desinationPath);

                LogFileProcess("Files Replaced.");

                // The helper deletes the source folder only when it held files, so this removes it
                // in the empty case. The Exists check avoids an exception when the folder is
                // already gone.
                if (Directory.Exists(sourcePath))
                    Directory.Delete(sourcePath, true);


                return true;

            }
            catch (Exception ex)
            {
                LogFileProcess(ex.ToString());
            }
            return false;
        }
        /// <summary>
        /// Copies only the top-level files (GetFiles does not recurse), replacing same-named files,
        /// then deletes the source folder with all its subfolders. With no files it shows a message
        /// and leaves the folder. Exceptions reach the caller.
        /// </summary>
        private void FilesCopyFromOneFolderToAnother(string sourceFolder, string desinationFolder)
        {
            try
            {
                string[] files = Directory.GetFiles(sourceFolder);
                if (files != null && files.Count() > 0)
                {
                    foreach (string fileItem in files)
                    {
                        string fileName = System.IO.Path.GetFileName(fileItem);
                        string destFile = System.IO.Path.Combine(desinationFolder, fileName);
                        if (File.Exists(destFile))
                        {
                            try
                            {
                                // A failed delete is ignored because File.Copy with overwrite true
                                // replaces the file anyway. If the file is locked, Copy throws
                                // instead.
                                File.Delete(destFile);
                            }
                            catch (Exception ex1)
                            {
                                //do nothing
                            }
                        }
                        File.Copy(fileItem, destFile, true);
                    }
                    Directory.Delete(sourceFolder, true);
                }
                else
                {
                    MessageBox.Show("No files found to replace. Please contact landevel");
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

    }
}
