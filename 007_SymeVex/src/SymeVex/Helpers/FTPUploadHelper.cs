using System;
using System.Configuration;
using System.IO;
using System.Net;

namespace SymeVex
{
    /// <summary>
    /// Uploads a backup file to the backup folder of the FTP server: the folder's address is the
    /// BackupFtpUrl application setting (this machine by default), the login BackupFtpUser and
    /// BackupFtpPassword. A missing address or a failed upload throws, for the caller to report.
    /// </summary>
    public class FTPUploadHelper : IDisposable
    {
        public void FTPFileUploadProcess(string filePath)
        {
            string folder = ConfigurationManager.AppSettings["BackupFtpUrl"];
            if (string.IsNullOrEmpty(folder))
                throw new InvalidOperationException("No backup FTP folder is set (BackupFtpUrl).");
            FtpWebRequest ftpReq = (FtpWebRequest)WebRequest.Create(folder.TrimEnd('/') + "/" + Path.GetFileName(filePath));
            ftpReq.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["BackupFtpUser"], ConfigurationManager.AppSettings["BackupFtpPassword"]);
            ftpReq.Method = WebRequestMethods.Ftp.UploadFile;
            ftpReq.UsePassive = true;
            ftpReq.KeepAlive = false;
            using (Stream fileStream = File.OpenRead(filePath))
            using (Stream ftpStream = ftpReq.GetRequestStream())
            {
                fileStream.CopyTo(ftpStream);
            }
            using (ftpReq.GetResponse())
            {
            }
        }

        public void Dispose()
        {
        }
    }
}
