/*
 * Takes a backup of the session's database from a WPF window, either as a native backup run
 * through a stored procedure or as a bacpac export through DacServices. The constructor fills the
 * target folder and a timestamped file name, and the radio-button handlers rebuild that name when
 * the format changes. btnOk_Click validates the inputs, makes sure the folder exists and sends the
 * work down one of the two paths. When the window was opened with fromStartup set, a finished
 * backup file is zipped, the unzipped file is deleted, the zip is uploaded and status rows are
 * inserted locally and through a web service.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using Ionic.Zip;
using Microsoft.SqlServer.Dac;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for Backup.xaml
    /// </summary>
    public partial class Backup
    {
        ModeHelper tvh;
        DataConnHelper dch;
        MSGHelper msh;
        /// <summary>
        /// Folder part of a save-dialog selection, or derived from txtBackupPath in btnOk_Click.
        /// Once it is non-empty, later clicks keep using it.
        /// </summary>
        public string backupPath = string.Empty;
        /// <summary>
        /// Holds only the generated file name, the same text written to txtFileName.
        /// </summary>
        string filepathwithext;
        /// <summary>
        /// When true, a successful backup goes on to BackupUploadProcess.
        /// </summary>
        bool _fromStartup;

        public Backup(bool fromStartup)
        {
            InitializeComponent();
            _fromStartup = fromStartup;
            tvh = new ModeHelper();
            dch = new DataConnHelper();
            msh = new MSGHelper();
            SetBackupFolderPathLocation();
            SetFileName();
        }

        /// <summary>
        /// Builds the name from the connection's InitialCatalog plus an unpadded day-month-year and
        /// (hour.minute.second) stamp. For example, hour 9, minute 7 and second 3 give "(9.7.3)".
        /// If neither radio button is checked, or the connection string or catalog is empty, the
        /// name is left as it was.
        /// </summary>
        private void SetFileName()
        {
            if (!string.IsNullOrEmpty(LoginUserSession._connectionString))
            {
                var builder = new SqlConnectionStringBuilder(LoginUserSession._connectionString);
                var dbName = builder.InitialCatalog;

                if (!string.IsNullOrEmpty(dbName))
                {
                    if (rbbackpack.IsChecked == true)
                    {
                        filepathwithext = dbName + "-" + DateTime.Now.Date.Day + "-" + DateTime.Now.Date.Month + "-" + DateTime.Now.Date.Year + "(" + DateTime.Now.Hour + "." + DateTime.Now.Minute + "." + DateTime.Now.Second + ")" + ".bacpac";
                        txtFileName.Text = filepathwithext;
                    }
                    else if (rbbak.IsChecked == true)
                    {
                        filepathwithext = dbName + "-" + DateTime.Now.Date.Day + "-" + DateTime.Now.Date.Month + "-" + DateTime.Now.Date.Year + "(" + DateTime.Now.Hour + "." + DateTime.Now.Minute + "." + DateTime.Now.Second + ")" + ".bak";
                        txtFileName.Text = filepathwithext;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the configured backup location when one exists and otherwise a fixed default
        /// folder. The folder is created if it is missing, and its path always ends with a
        /// backslash.
        /// </summary>
        private void SetBackupFolderPathLocation()
        {
            CommonHelper commonHelper = new CommonHelper();
            var backupDataLocation = commonHelper.GetBackupLocation();
            if (!string.IsNullOrEmpty(backupDataLocation))
            {
                // Any failure while creating the configured folder is swallowed, so txtBackupPath
                // keeps its previous text.
                try
                {
                    if (!backupDataLocation.EndsWith(@"\"))
                    {
                        backupDataLocation = backupDataLocation + @"\";
                    }

                    var directory = new DirectoryInfo(backupDataLocation);
                    if (!directory.Exists)
                    {
                        directory.Create();
                    }
                    txtBackupPath.Text = backupDataLocation;
                }
                catch (Exception)
                {
                }
            }
            else
            {
                var backupFolder = @"C:\LANDEVEL\BackUp\";
                if (!backupFolder.EndsWith(@"\"))
                {
                    backupFolder = backupFolder + @"\";
                }

                // This branch has no try, so a failure to create the default folder propagates out
                // of the constructor.
                var directory = new DirectoryInfo(backupFolder);
                if (!directory.Exists)
                {
                    directory.Create();
                }
                txtBackupPath.Text = backupFolder;
            }
        }

        public void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            // The dialog result is not checked, so the box takes whatever SelectedPath holds.
            // Validation rejects that value when it is empty.
            folderBrowserDialog.ShowDialog();
            txtBackupPath.Text = folderBrowserDialog.SelectedPath;

        }
        private void sfd_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var saveFileDialog = sender as Microsoft.Win32.FileDialog;
            txtBackupPath.Text = saveFileDialog.FileName;

            if (!string.IsNullOrEmpty(saveFileDialog.FileName) && !string.IsNullOrEmpty(saveFileDialog.SafeFileName))
            {
                // Cuts the file name off the full path, leaving the folder with its trailing
                // separator. For example, "D:\Bk\db.bak" with SafeFileName "db.bak" gives
                // "D:\Bk\".
                backupPath = saveFileDialog.FileName.Remove(saveFileDialog.FileName.Length - saveFileDialog.SafeFileName.Length);
            }
        }

        /// <summary>
        /// Returns true only when both the folder and the file name boxes are non-empty, and shows
        /// a message naming the first empty one otherwise.
        /// </summary>
        private bool Validation()
        {
            if (!string.IsNullOrEmpty(txtBackupPath.Text))
            {
                if (!string.IsNullOrEmpty(txtFileName.Text))
                {
                    return true;
                }
                else
                {
                    msh.MessageBox(MessageType.Confirmation, "Please enter filename.");
                }
            }
            else
            {
                msh.MessageBox(MessageType.Confirmation, "Please Select Folder.");
            }
            return false;
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Validation())
                {
                    // The folder is created here for both formats before branching.
                    var directory = new DirectoryInfo(txtBackupPath.Text);
                    if (!directory.Exists)
                    {
                        directory.Create();
                    }

                    if (rbbackpack.IsChecked == true)
                    {
                        BackpacProcess();
                    }
                    else if (!string.IsNullOrEmpty(txtBackupPath.Text))
                    {
                        if (string.IsNullOrEmpty(backupPath))
                        {
                            // GetDirectoryName keeps the folder itself when the text ends with a
                            // separator. "C:\B\" gives "C:\B", but "C:\B" without the separator
                            // gives "C:\".
                            var backupfilepath = Path.GetDirectoryName(txtBackupPath.Text);
                            backupPath = backupfilepath;
                        }
                        var dir = new DirectoryInfo(backupPath);
                        if (dir.Exists == true)
                        {
                            // When this check returns false, the method ends without showing
                            // anything.
                            if (tvh.GetDataBaseValidation())
                            {

                                string dbbackuppath = Path.Combine(txtBackupPath.Text, txtFileName.Text);

                                // Produces <BackupData><Backup UserId=".."
                                // BackupAddress=".."/></BackupData>, where BackupAddress is the
                                // full target file path.
                                XElement inputXml = new XElement("BackupData",
                               new XElement("Backup",
                               new XAttribute("UserId", LoginUserSessionForDataLib._userId),
                               new XAttribute("BackupAddress", dbbackuppath)));

                                string result = dch.GetResultFromDataBase(SPName.SP_ExcuteStatement.ToString(), inputXml, TransType.SP_ExcuteStatementTransType_Backup.ToString());
                                if (!string.IsNullOrEmpty(result))
                                {
                                    // A non-empty result counts as success only if it contains
                                    // this text. In that case the user log is written with code 2
                                    // and the application shuts down.
                                    if (result.Contains("BACKUP DATABASE successfully"))
                                    {
                                        msh.MessageBox(MessageType.Confirmation, "BACKUP DATABASE successfully.");
                                        LogHelper logHelper = new LogHelper();
                                        logHelper.WriteUserLog(2);
                                        if (Application.Current != null)
                                            Application.Current.Shutdown();
                                    }
                                    else
                                    {
                                        msh.MessageBox(MessageType.Critical, result + ". \nPlease check the Operating System or SQL Server User Rights. \n Access is denied.");
                                    }
                                }
                                else
                                {
                                    // An empty result is also treated as success. The upload runs
                                    // only for startup use, and the path box is then cleared.
                                    if (_fromStartup)
                                    {
                                        BackupUploadProcess(txtBackupPath.Text, txtFileName.Text, dbbackuppath);
                                    }
                                    msh.MessageBox(MessageType.Confirmation, "BACKUP DATABASE successfully.");
                                    txtBackupPath.Text = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            msh.MessageBox(MessageType.Confirmation, "Path Does Not Exists.");
                            txtBackupPath.Focus();
                        }
                    }
                    else
                    {
                        msh.MessageBox(MessageType.Confirmation, "Please select Path.");
                        txtBackupPath.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Critical, ex.Message);
            }
        }

        /// <summary>
        /// Does nothing when there is no connection string. Exceptions propagate to the catch in
        /// btnOk_Click.
        /// </summary>
        private void BackpacProcess()
        {
            if (!string.IsNullOrEmpty(LoginUserSession._connectionString))
            {
               
                var filepath = Path.Combine(txtBackupPath.Text, (txtFileName.Text));
                if (!Directory.Exists(Path.GetDirectoryName(filepath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filepath));
                }

                var builder = new SqlConnectionStringBuilder(LoginUserSession._connectionString);
                var dbName = builder.InitialCatalog;

                using (var conn = new SqlConnection(LoginUserSession._connectionString))
                {
                    // Opening the connection first makes an unreachable server fail here, before
                    // the export starts.
                    conn.Open();
                    var dacService = new DacServices(LoginUserSession._connectionString);
                    dacService.ExportBacpac(filepath, dbName);
                }

                // BackupUploadProcess is async void and is not awaited. Zipping, deletion, upload
                // and the status insert run synchronously before its first await, so only
                // InsertDataToClientDB can still be running when this message appears.
                if (_fromStartup)
                {
                    BackupUploadProcess(txtBackupPath.Text, txtFileName.Text, filepath);
                }
                msh.MessageBox(MessageType.Confirmation, "BACPAC Backup Completed Successfully");
            }
        }

        /// <summary>
        /// Catches every exception itself and reports it in a message box, because an async void
        /// method cannot pass failures back to its caller.
        /// </summary>
        public async void BackupUploadProcess(string backupFolder, string fileName, string filePath)
        {
            try
            {
                // The zip sits beside the backup and shares its base name. For example, folder
                // "D:\Bk" and file "db-5-3(9.7.3).bak" give "D:\Bk\db-5-3(9.7.3).zip".
                var backupZipFilePath = backupFolder + "\\" + Path.GetFileNameWithoutExtension(fileName) + ".zip";

                using (var zip = new ZipFile())
                {
                    // The empty directory argument places the file at the root of the archive.
                    zip.AddFile(filePath, "");
                    zip.Save(backupZipFilePath);
                }

                // Only the zip remains on disk after this point.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }


                using (var ftp = new FTPUploadHelper())
                {
                    FTPUploadHelper fTPUploadHelper = new FTPUploadHelper();
                    fTPUploadHelper.FTPFileUploadProcess(backupZipFilePath);
                }

                var client_curenttime = string.Format("{0:HH:mm:ss}", DateTime.Now);
                // Records the manual backup with the time as HH:mm:ss and the date as yyyy-MM-dd.
                // The query result is not used.
                var dbupdate_sqlquery = "Insert into dbo.FIBackupSchedulerStatus (TaskName,ScheduleTime,BackupDate,BackupStatus)" +
               "values('Manual Backup Taken','" + client_curenttime + "','" + DateTime.Now.ToString("yyyy-MM-dd") + "','Done')";

                GetDataBaseResultHelper ins = new GetDataBaseResultHelper();
                var result = ins.GetResultFromDB(dbupdate_sqlquery);


                // The inner try means a failure in the remote insert is reported without affecting
                // the zip, the upload or the local status row.
                try
                {
                    await InsertDataToClientDB();

                }
                catch (Exception ex)
                {
                    msh.MessageBox(MessageType.Critical, ex.Message);
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Critical, ex.Message);
            }
        }

        public async Task InsertDataToClientDB()
        {
            var client_curenttime = string.Format("{0:HH:mm:ss}", DateTime.Now);
            var client_todaysdate = DateTime.Now.ToString("yyyy-MM-dd");

            var builder = new SqlConnectionStringBuilder(LoginUserSession._connectionString);
            // Single quotes are doubled so the database name stays inside its quoted SQL literal.
            var clientdbname = builder.InitialCatalog.Replace("'", "''");

            var recentbackup_sqlquery = "Insert into dbo.RecentBackupDatabases (CompanyName,BackupDate,BackupTime) \r\n" +
                "values('" + clientdbname + "','" + client_todaysdate + "','" + client_curenttime + "') ";

            // The returned text is discarded.
            await GetClientAuthorizationDBResult(recentbackup_sqlquery);
        }


        /// <summary>
        /// Sends the query text as an escaped query-string parameter in a GET request on a
        /// thread-pool task. It returns the response body on a success status and an empty string
        /// on any other status or on an exception, which is also shown to the user.
        /// </summary>
        public async Task<string> GetClientAuthorizationDBResult(string query)
        {
            string result = string.Empty;
            try
            {
                result = await Task.Run(async () =>
                {
                    // EscapeDataString encodes spaces, quotes and line breaks so the whole query
                    // fits in one URL parameter.
                    var customqry = Uri.EscapeDataString(query);
                    var handler = new HttpClientHandler();
                    using (HttpClient httpClient = new HttpClient(handler))
                    {
                        var response = await httpClient.GetAsync("https://webservices.example/getClientAuthdbresult?query=" + customqry);
                        if (response.IsSuccessStatusCode)
                        {
                            return await response.Content.ReadAsStringAsync();
                        }
                        return "";
                    }
                });
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Critical, ex.Message);
            }
            return result;
        }

        private void btnCreateNew_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtBackupPath.Text))
            {
                // The text of the path box is sent as the new database name.
                string createdb = txtBackupPath.Text;

                XElement inputXml = new XElement("CreateDBData",
                              new XElement("CreateDB",
                              new XAttribute("UserId", LoginUserSessionForDataLib._userId),
                              new XAttribute("NewDBName", createdb)));

                string result = dch.GetResultFromDataBase(SPName.SP_ExcuteStatement.ToString(), inputXml, TransType.SPExecuteCreateDBDTransType_NewDB.ToString());
                // A non-empty result is treated as an error message, and an empty one as success.
                if (!string.IsNullOrEmpty(result))
                {
                    msh.MessageBox(MessageType.Critical, result);
                    return;
                }

                msh.MessageBox(MessageType.Confirmation, createdb + " DATABASE Created successfully.");
            }
        }

        private void rbbak_Click(object sender, RoutedEventArgs e)
        {            
            // Regenerates the name with the .bak extension and a fresh timestamp.
            SetFileName();
        }

        private void rbbackpack_Click(object sender, RoutedEventArgs e)
        {
            // Regenerates the name with the .bacpac extension and a fresh timestamp.
            SetFileName();
        }
    }
}
