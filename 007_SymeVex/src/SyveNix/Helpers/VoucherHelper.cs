/*
 * Makes sure the files needed for face recognition exist next to the executable.
 * CheckRequiredFilesForFaceRecognization first looks for a runtimes folder under the base
 * directory. If it is missing, it downloads a zip over FTP, using the URL and credentials from the
 * app settings, extracts it in place, deletes the zip and merges the extracted FaceLoginFiles
 * folder up into the base directory. It then writes the frontal-face Haar cascade XML from an
 * embedded WPF resource unless that file already exists. The download and cascade steps absorb
 * their errors quietly, while extraction errors are shown in a message box.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows;

namespace SyveNix.Helpers
{
    public class VoucherHelper
    {
        #region Methods
        /// <summary>
        /// Runs both setup steps in order; the cascade step runs whatever the runtimes step
        /// returns.
        /// </summary>
        public void CheckRequiredFilesForFaceRecognization()
        {
            CreateFaceDetectionRuntimesFolder(AppDomain.CurrentDomain.BaseDirectory);
            CreateLandevelFaceDetectionharcasecadeFile();
        }

        /// <summary>
        /// Returns true when runtimes already exists, after a successful extract and merge, and
        /// also when the download fails or the zip is absent; it returns false only after an
        /// exception, which is shown to the user. installationPath is joined by plain
        /// concatenation, so it must end with a directory separator, as the AppDomain base
        /// directory does.
        /// </summary>
        public bool CreateFaceDetectionRuntimesFolder(string installationPath)
        {
            try
            {
                // Only the presence of the runtimes folder decides whether to download; its
                // contents are not checked.
                if (!Directory.Exists(Path.Combine(installationPath, "runtimes")))
                { 
                    bool result = DownloadRuntimesFolder(installationPath);
                    if(result)
                    {
                        string filePath = installationPath + "FaceLoginFiles.zip";

                        if (File.Exists(filePath))
                        {
                            string fileFolderPath = installationPath;

                            using (ZipFile zip = ZipFile.Read(filePath))
                            {
                                // Overwriting silently lets a retry after an earlier partial
                                // extraction finish instead of throwing on files that already
                                // exist.
                                zip.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                                zip.ExtractAll(fileFolderPath);
                            }
                            File.Delete(filePath);

                            //move the extracted files to main folder path
                            string fromDir = installationPath + "FaceLoginFiles";
                            string toDir = installationPath;
                            // Lifts the archive's top folder one level, so for example
                            // FaceLoginFiles\runtimes\x.dll ends up as runtimes\x.dll under the
                            // base directory, which makes the check above pass on later runs.
                            CopyToMainDirectory(fromDir, toDir);
                            return true;
                        }
                    }

               }
                return true;
        }
            catch(Exception ex)
        {
           MessageBox.Show(ex.ToString());
            }

            return false;
        }

        /// <summary>
        /// Copies the top-level files of frompath into topath with overwrite, copies each subfolder
        /// tree through CopyDirectory, then deletes frompath recursively; an exception during any
        /// copy stops the method before the delete.
        /// </summary>
        private void CopyToMainDirectory(string frompath, string topath)
        {
            string sourceDir = frompath;
            string destinationDir = topath;

            // Copy all the files
            foreach (string file in Directory.GetFiles(sourceDir))
            {
                string fileName = Path.GetFileName(file);
                string destinationFile = Path.Combine(destinationDir, fileName);
                File.Copy(file, destinationFile, true);
            }

            // Recursively handle subfolders
            foreach (string subDir in Directory.GetDirectories(sourceDir))
            {
                string subDirName = Path.GetFileName(subDir);
                string destinationSubDir = Path.Combine(destinationDir, subDirName);
               CopyDirectory(subDir, destinationSubDir);
            }

            // Delete the source directory
            Directory.Delete(sourceDir, true);
        }

        /// <summary>
        /// Depth-first recursive copy that creates each destination folder before filling it and
        /// overwrites existing files; empty source folders are recreated empty.
        /// </summary>
        static void CopyDirectory(string sourceDir, string destinationDir)
        {
            // Create the destination directory
            Directory.CreateDirectory(destinationDir);

            // Copy all the files
            foreach (string file in Directory.GetFiles(sourceDir))
            {
                string destinationFile = Path.Combine(destinationDir, Path.GetFileName(file));
                File.Copy(file, destinationFile, true);
            }

            // Recursively copy subfolders
            foreach (string subDir in Directory.GetDirectories(sourceDir))
            {
                string destinationSubDir = Path.Combine(destinationDir, Path.GetFileName(subDir));
                CopyDirectory(subDir, destinationSubDir);
            }
        }

        /// <summary>
        /// Streams the remote FaceLoginFiles.zip to the install path in 1 MB chunks and returns
        /// true once the whole stream is written; any exception yields false.
        /// </summary>
        private bool DownloadRuntimesFolder(string installationPath)
        {
            try
            {
                string fileName = "FaceLoginFiles";
                var request = (FtpWebRequest)WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["FtpReleasesUrl"] + fileName+ ".zip");
                request.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["FtpReleasesUser"], System.Configuration.ConfigurationManager.AppSettings["FtpReleasesPassword"]); 
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                // In passive mode the client opens the data connection; with KeepAlive off the
                // control connection closes after this single transfer.
                request.UsePassive = true;             
                request.KeepAlive = false;
                string localFilePath = installationPath + fileName+".zip";

                using (Stream ftpStream = request.GetResponse().GetResponseStream())
                {
                    using (Stream fileStream = File.Create(localFilePath))
                    {
                        byte[] buffer = new byte[1024 * 1024];
                        int bytesRead;
                        // Read returns 0 only at the end of the stream, which ends the loop; each
                        // write uses bytesRead, so a short final chunk is written at its real
                        // length.
                        while ((bytesRead = ftpStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fileStream.Write(buffer, 0, bytesRead);
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Writes the embedded cascade XML into the base directory once; later calls return early
        /// while the file exists, and any error is ignored.
        /// </summary>
        private void CreateLandevelFaceDetectionharcasecadeFile()
        {
            try
            {
                // This relative component path names a resource compiled into the SyveNix
                // assembly, which Application.GetResourceStream resolves.
                string filePowerPoint = ("/SyveNix;component/Resources/haarcascade_frontalface_default.xml");
                var FilePath = AppDomain.CurrentDomain.BaseDirectory + "haarcascade_frontalface_default.xml";
                if (File.Exists(FilePath))
                {
                    return;
                }
                Uri iconUri = new Uri(filePowerPoint, UriKind.Relative);
                if (iconUri != null)
                {
                    // A null result skips writing, and an exception from here on is swallowed by
                    // the empty catch below.
                    System.Windows.Resources.StreamResourceInfo info = System.Windows.Application.GetResourceStream(iconUri);
                    if (info != null && info.Stream != null)
                    {
                        using (Stream fileStream = File.Create(FilePath))
                        {
                            info.Stream.CopyTo(fileStream);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        #endregion
    }
}
