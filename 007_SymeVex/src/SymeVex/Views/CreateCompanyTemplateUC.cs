/*
 * Builds a new company database from a backup of the current data, driven from a WPF form. The
 * Create handler awaits DataBaseBackUpCreationProcess, which runs PathVerification before
 * GetFileName, asks a stored procedure for a backup file, then calls GetDataBaseBackupAndRestore
 * (RESTORE FILELISTONLY first, then the RestoreBackUp script), the optional configuration clears,
 * DeleteTransData and InsertCompanyTemplateHistory, in that order. All form state lives in the
 * bound _data object, which ClearingProcess resets. Raw SQL goes through CommandExecution or
 * GetDataTableByQueryFromDB, each opening its own connection from
 * LoginUserSession._connectionString, with names wrapped by QuoteIdentifier or QuoteLiteral before
 * concatenation. A separate group of builders produces default-row insert scripts, where later
 * scripts look up rows that earlier ones inserted.
 */
using TeltaZa.ControlFactory;
using CalroVio.Enums;
using RalsaZa.ToolModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using FI_MessageLib.Helper;
using BelveLin.Helpers;
using FI_SessionLib.Constants;
using TellaDex.Helpers;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for CreateCompanyTemplateUC.xaml
    /// </summary>
    public partial class CreateCompanyTemplateUC : UserControl
    {
        #region Properties

        /// <summary>
        /// Form state bound to wpOptions through DataContext. The SQL builders read CompanyName,
        /// PhysicalPath, the date range and the carry-forward flags from it at the moment each
        /// script is built, so every script reflects the values on screen at that time.
        /// </summary>
        private CreateCompanyTemplateData _data;
        /// <summary>
        /// Runs the stored procedures, which here are the backup request and the default-company
        /// lookup, passing XML input. Raw SQL text goes through CommandExecution and
        /// GetDataTableByQueryFromDB instead.
        /// </summary>
        private DataConnHelper dch;
        /// <summary>
        /// Shared message box helper, used for every error and status popup in this control except
        /// the one in the restore catch block.
        /// </summary>
        private MSGHelper msh;
        /// <summary>
        /// Menu item passed in by the host. Only its MenuItemId is read, when the history row is
        /// written.
        /// </summary>
        private FusilMenuItemData _fmData;
        #endregion
        #region Constructor
        /// <summary>
        /// InitializeComponent must run before wpOptions is used, because it creates the named
        /// controls. The data object gets its default folder before it becomes the DataContext, so
        /// the path box can show that folder on first display.
        /// </summary>
        public CreateCompanyTemplateUC(FusilMenuItemData fmData)
        {
            _fmData = fmData;
            InitializeComponent();
            _data = new CreateCompanyTemplateData();
            dch = new DataConnHelper();
            msh = new MSGHelper();
            // Same default folder that ClearingProcess restores. It already ends in a backslash,
            // which GetFileName relies on; PathVerification adds the backslash back when the user
            // removes it.
            _data.PhysicalPath = @"D:\SQL\";
            wpOptions.DataContext = _data;
        }
        #endregion
        #region Events
        /// <summary>
        /// Async void because it is an event handler. The awaited method catches its own
        /// exceptions, so only its false result reaches here. Any false return, including a failed
        /// field check, adds this generic failure popup after the specific message that was already
        /// shown.
        /// </summary>
        private async void btnCreate_Click(object sender, RoutedEventArgs e)
        {
            if (!await DataBaseBackUpCreationProcess())
            {
                msh.MessageBox(MessageType.Information, "Company template failed.");
            }
        }
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearingProcess();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Database Backup and create
        /// </summary>
        private async Task<bool> DataBaseBackUpCreationProcess()
        {
            // The try spans the whole flow, so the finally re-enables the company box and resets
            // the cursor no matter which early return or exception ends it.
            try
            {
                // The progress list is made visible before validation, so it stays visible even
                // when the check below rejects the input.
                lb.Visibility = Visibility.Visible;
                txtCompanyName.IsEnabled = false;

                StartCursor();
                // Whitespace-only values count as missing. For example, a company name of three
                // spaces returns false before any folder is created or any SQL runs.
                if (string.IsNullOrWhiteSpace(_data.CompanyName) || string.IsNullOrWhiteSpace(_data.PhysicalPath))
                {
                    msh.MessageBox(MessageType.Information, "Please enter required fields.");
                    return false;
                }
                // Must run before GetFileName. It creates the folder if it is missing and appends
                // the trailing backslash that GetFileName's plain concatenation depends on;
                // without it, a path such as C:\Data would give C:\DataBkUpDataBaseOn... as the
                // file name.
                PathVerification();
                string fileName = GetFileName();
                await SetListboxItem(lb, "Taking Backup please wait...");
                // The stored procedure call blocks, so it runs on the thread pool while the UI
                // thread stays free to show progress lines. The lambda captures fileName.
                string errorResult = await Task.Run(() =>
                {
                    // Input shape is <BackupData><Backup BackupAddress="..."/></BackupData>, where
                    // the attribute carries the full .bak path built by GetFileName.
                    XElement inputXml = new XElement("BackupData",
                        new XElement("Backup",
                            new XAttribute("BackupAddress", fileName)));
                    // The transaction type is passed as the string form of OldTransTypes.Set. The
                    // call returns only when the procedure has finished.
                    string result = dch.GetResultFromDataBaseWithOutCursor(OldSPNames.USP_CreateTemplateDatabaseBackUp.ToString(),
                        inputXml, OldTransTypes.Set.ToString(), true);
                    return result;
                });
                // The procedure's return text is treated as an error message. Null or empty means
                // success; any other text is shown and stops the flow with false.
                if (!string.IsNullOrEmpty(errorResult))
                {
                    msh.MessageBox(MessageType.Information, errorResult);
                    return false;
                }
                await SetListboxItem(lb, "Backup Successfully please wait...");
                // The backup file must be visible to this process at the same path. If it is not
                // found, the method returns false without a message of its own, so the user sees
                // only the caller's generic failure popup.
                if (!File.Exists(fileName))
                {
                    return false;
                }
                await SetListboxItem(lb, "Restoring please wait...");
                // Restoring reads the file list and runs RESTORE DATABASE synchronously, so it is
                // moved off the UI thread. A false result has already shown its own message.
                var restoreBackup = await Task.Run(() =>
                {
                    return GetDataBaseBackupAndRestore(fileName);
                });
                if (!restoreBackup)
                {
                    return false;
                }
                await SetListboxItem(lb, "Restored successfully please wait...");
                // Each optional clear runs as a separate USE plus DELETE batch in the new
                // database, with a new connection per call. The bool from CommandExecution is not
                // read, so a failing DELETE only shows an error popup and the flow continues.
                await Task.Run(() =>
                {
                    // A flag triggers a clear only when it equals the int 1; ClearingProcess
                    // resets every flag to 0. Transaction configuration clears two tables, report
                    // configuration clears two, and voucher series and print designs clear one
                    // each.
                    if (_data.DonotCarryforwardTransactionConfigurations.Equals(1))
                    {
                        CommandExecution("USE " + QuoteIdentifier(_data.CompanyName) + " DELETE FROM dbo.TransactionConfiguration");
                        CommandExecution("USE " + QuoteIdentifier(_data.CompanyName) + " DELETE FROM dbo.TransConfiguration");

                    }
                    if (_data.DonotCarryforwardReportConfigurations.Equals(1))
                    {
                        CommandExecution("USE " + QuoteIdentifier(_data.CompanyName) + " DELETE FROM dbo.ReportConfiguration");
                        CommandExecution("USE " + QuoteIdentifier(_data.CompanyName) + " DELETE FROM dbo.PivotConfiguration");

                    }
                    if (_data.DonotCarryforwardVoucherSeriesConfigurations.Equals(1))
                    {
                        CommandExecution("USE " + QuoteIdentifier(_data.CompanyName) + " DELETE FROM dbo.VoucherSeriesConfigurationData");

                    }
                    if (_data.DonotCarryforwardPrintDesigns.Equals(1))
                    {
                        CommandExecution("USE " + QuoteIdentifier(_data.CompanyName) + " DELETE FROM dbo.PrintSettings");
                    }
                });


                // Runs after the optional clears and before the history insert. A failed deletion
                // is reported, but the template is still recorded and announced as created.
                var deletionResult = await DeleteTransData();
                if (!deletionResult)
                {
                    msh.MessageBox(MessageType.Information, "Transactions Data deletion Failed");
                }
                // Writes the history row to both the connected database and the new one. Failures
                // inside it are swallowed, so they never change the result.
                InsertCompanyTemplateHistory();
                msh.MessageBox(MessageType.Information, "Company Template Created Successfully.");
                txtCompanyName.IsEnabled = true;
                // Resets the form and empties the progress list for the next run.
                ClearingProcess();
                return true;
            }
            catch (Exception ex)
            {

                // Exceptions from any awaited step land here. Only the message is shown, and the
                // method then falls through to return false.
                msh.MessageBox(MessageType.Information, ex.Message);
            }
            finally
            {
                txtCompanyName.IsEnabled = true;
                StopCursor();
            }
            // Reached only after the catch, because every successful path returns true inside the
            // try.
            return false;

        }




        /// <summary>
        /// Database Backup and create
        /// </summary>
        private async void DataBaseBackUpCreationProcess1()
        {
            // Performs the same backup, restore, optional clears, transaction deletion and history
            // steps as DataBaseBackUpCreationProcess. It nests them instead of returning early,
            // runs the clears inside the dispatcher lambda rather than on the thread pool, and
            // gives separate validation messages with focus handling.
            try
            {
                // Dispatcher.Invoke lets the visibility change run whether or not the caller is on
                // the UI thread.
                this.Dispatcher.Invoke(() =>
                {
                    lb.Visibility = Visibility.Visible;
                });
                await Task.Run(() =>
                {
                    this.Dispatcher.Invoke(async () =>
                    {
                        // Trimmed values are tested here, but the untrimmed ones are tested in the
                        // else-if chain below. So a company name of only spaces with a valid path
                        // skips both specific branches and reaches the generic Required fields
                        // message.
                        if (!string.IsNullOrEmpty(_data.CompanyName.Trim()) && !string.IsNullOrEmpty(_data.PhysicalPath.Trim()))
                        {
                            StartCursor();
                            PathVerification();
                            string fileName = GetFileName();
                            await SetListboxItem(lb, "Taking Backup please wait...");
                            // Same backup request as the main flow; an empty result means success.
                            var opResult = await Task.Run(() =>
                            {
                                XElement inputXml = new XElement("BackupData",
                                       new XElement("Backup",
                                        new XAttribute("BackupAddress", fileName)));
                                string result = dch.GetResultFromDataBaseWithOutCursor(OldSPNames.USP_CreateTemplateDatabaseBackUp.ToString(),
                                    inputXml, OldTransTypes.Set.ToString(), true);
                                return result;
                            });
                            if (string.IsNullOrEmpty(opResult))
                            {
                                await SetListboxItem(lb, "Backup Successfully please wait...");
                                // When the backup file is not found, nothing is shown and the
                                // lambda simply ends.
                                if (File.Exists(fileName))
                                {
                                    await SetListboxItem(lb, "Restoring please wait...");

                                    var task1 = await Task.Run(() =>
                                    {
                                        return GetDataBaseBackupAndRestore(fileName);
                                    });

                                    if (task1)
                                    {
                                        await SetListboxItem(lb, "Restored successfully please wait...");
                                        // Here each USE is separated from its DELETE by a line
                                        // break; otherwise the clears match the main flow table
                                        // for table.
                                        if (_data.DonotCarryforwardTransactionConfigurations.Equals(1))
                                        {
                                            CommandExecution("USE " + QuoteIdentifier(_data.CompanyName) + Environment.NewLine + " Delete from dbo.TransactionConfiguration");
                                            CommandExecution("USE " + QuoteIdentifier(_data.CompanyName) + Environment.NewLine + " Delete from dbo.TransConfiguration");

                                        }
                                        if (_data.DonotCarryforwardReportConfigurations.Equals(1))
                                        {
                                            CommandExecution("USE " + QuoteIdentifier(_data.CompanyName) + Environment.NewLine + " Delete from dbo.ReportConfiguration");
                                            CommandExecution("USE " + QuoteIdentifier(_data.CompanyName) + Environment.NewLine + " Delete from dbo.PivotConfiguration");

                                        }
                                        if (_data.DonotCarryforwardVoucherSeriesConfigurations.Equals(1))
                                        {
                                            CommandExecution("USE " + QuoteIdentifier(_data.CompanyName) + Environment.NewLine + " Delete from dbo.VoucherSeriesConfigurationData");

                                        }
                                        if (_data.DonotCarryforwardPrintDesigns.Equals(1))
                                        {
                                            CommandExecution("USE " + QuoteIdentifier(_data.CompanyName) + Environment.NewLine + " Delete from dbo.PrintSettings");
                                        }

                                        // As in the main flow, a failed deletion is reported, but
                                        // history and the success popup still follow.
                                        var deletionResult = await DeleteTransData();
                                        if (!deletionResult)
                                        {
                                            msh.MessageBox(MessageType.Information, "Transactions Data deletion Failed");
                                        }

                                        InsertCompanyTemplateHistory();
                                        msh.MessageBox(MessageType.Information, "Company Template Created Successfully.");
                                        ClearingProcess();
                                    }

                                }
                            }

                        }
                        else if (string.IsNullOrEmpty(_data.CompanyName))
                        {
                            msh.MessageBox(MessageType.Information, "Please Enter Company Name.");
                            // An empty company name sends focus back to the name box.
                            txtCompanyName.Focus();
                        }
                        else if (string.IsNullOrEmpty(_data.PhysicalPath))
                        {
                            msh.MessageBox(MessageType.Information, "Please Enter Physical Path.");
                            // For a missing path, the text is selected as well as focused, so
                            // typing replaces it.
                            txtPhysicalPath.Focus();
                            txtPhysicalPath.SelectAll();
                        }
                        else
                        {
                            msh.MessageBox(MessageType.Information, "Please Enter Required fields.");
                        }

                    });
                });
            }
            catch (Exception ex)
            {

                msh.MessageBox(MessageType.Information, ex.Message);
            }
            finally
            {
                // Restores the arrow cursor when this method's try block exits.
                StopCursor();
            }
        }
        /// <summary>
        /// Setter for SetListboxItem
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public Task<ListBoxItem> SetListboxItem1(ListBox lb, string message)
        {
            // Returns the created item so the caller can rewrite its Content in place;
            // ExeDeleteTransTablesQuery uses this to show one changing progress line instead of
            // one line per table. A null message becomes an empty string. InvokeAsync queues the
            // add on the application dispatcher, so any thread may call this, and the task
            // completes once the item is in the list.
            return Application.Current.Dispatcher.InvokeAsync(() =>
            {
                ListBoxItem item = new ListBoxItem() { Content = message ?? "" };
                lb.Items.Add(item);
                lb.ScrollIntoView(item);
                return item;
            }).Task;
        }

        /// <summary>
        /// Setter for SetListboxItem
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public Task SetListboxItem(ListBox lb, string message)
        {
            // Adds a new line stamped with the current 24-hour time, for example "Restoring please
            // wait... 14:05:09". Each call adds a separate item and scrolls to it. Awaiting the
            // returned task ensures the line is in the list before the next step starts.
            return Application.Current.Dispatcher.InvokeAsync(() =>
            {
                ListBoxItem item = new ListBoxItem() { Content = string.Format("{0} {1:HH:mm:ss}", message, DateTime.Now) };
                lb.Items.Add(item);
                lb.ScrollIntoView(item);
                return;
            }).Task;
        }

        /// <summary>
        /// Builds one insert for the company template history table from the form values and the
        /// login session. It then runs that insert twice in one batch: first in the connection's
        /// own database, then after a USE in the new company database.
        /// </summary>
        private void InsertCompanyTemplateHistory()
        {

            // Any exception while preparing the values is swallowed here. CommandExecution reports
            // its own SQL errors and returns false, and that result is not read.
            try
            {
                PrepareQueryHelper pqh = new PrepareQueryHelper();
                DateTime dt = DateTime.Now;
                // The creation date and time are stored as separate strings. The time is
                // zero-padded, so 9:05:03 is stored as 09:05:03.
                string until = dt.ToString("yyyy-MM-dd");
                string createdTime = string.Format("{0:HH:mm:ss}", DateTime.Now);
                Dictionary<string, object> inputvalues = new Dictionary<string, object>();
                // Keys must be unique, because Dictionary.Add throws on a duplicate. The empty
                // catch would then swallow that exception, and no history row would be written.
                inputvalues.Add("MenuItemId", _fmData.MenuItemId);
                // Text values pass through GetStringValueForPostingNew; the ids and the four flags
                // are added unchanged.
                inputvalues.Add("CompanyName", pqh.GetStringValueForPostingNew(_data.CompanyName));
                inputvalues.Add("PhysicalPath", pqh.GetStringValueForPostingNew(_data.PhysicalPath));
                inputvalues.Add("DNCarryFwdTransConfig", _data.DonotCarryforwardTransactionConfigurations);
                inputvalues.Add("DNCarryFwdReportConfig", _data.DonotCarryforwardReportConfigurations);
                inputvalues.Add("DNCarryFwdVSConfig", _data.DonotCarryforwardVoucherSeriesConfigurations);
                inputvalues.Add("DNCarryFwdPrintSettings", _data.DonotCarryforwardPrintDesigns);
                // Only the date part of each end of the range is kept, formatted as yyyy-MM-dd.
                inputvalues.Add("FromDate", pqh.GetStringValueForPostingNew(_data.FromDate.ToString("yyyy-MM-dd")));
                inputvalues.Add("ToDate", pqh.GetStringValueForPostingNew(_data.ToDate.ToString("yyyy-MM-dd")));
                inputvalues.Add("CreatedDate", pqh.GetStringValueForPostingNew(until));
                inputvalues.Add("CreatedTime", pqh.GetStringValueForPostingNew(createdTime));
                inputvalues.Add("UserId", LoginUserSessionForDataLib._userId);
                inputvalues.Add("MachineId", pqh.GetStringValueForPostingNew(LoginUserSessionForDataLib._SysCode));
                // PrepareQueryHelper turns the table name and the values into insert text. The
                // same text is reused for both databases.
                var historyResult = pqh.PrepareInsertQuery(FTables.FCompanyTemplateHistory.ToString(), inputvalues);
                StringBuilder query = new StringBuilder();
                query.AppendLine(historyResult);
                // The second copy follows the USE, so it runs in the database named by the company
                // box rather than the connection's default one.
                query.AppendLine("USE " + QuoteIdentifier(_data.CompanyName) + Environment.NewLine + historyResult);
                CommandExecution(query.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks USP_GetDefaultCompany for the default company and returns the CompanyName attribute
        /// of the root element of the result. It returns an empty string when the result is empty
        /// or the attribute is absent.
        /// </summary>
        public string GetDataBaseName()
        {
            string databasename = string.Empty;
            XElement inNode = new XElement("Data");
            string branchResult = dch.GetResultFromDataBase(OldSPNames.USP_GetDefaultCompany.ToString(), inNode, OldTransTypes.Select.ToString());
            if (!string.IsNullOrEmpty(branchResult))
            {
                // XElement.Parse throws on malformed text, and nothing in this method catches that
                // exception.
                XElement xe = XElement.Parse(branchResult);
                if (xe.HasAttributes && xe.Attribute("CompanyName") != null)
                {
                    databasename = xe.Attribute("CompanyName").Value;
                }
            }
            return databasename;
        }

        /// <summary>
        /// Returns the form to its starting state: an empty company name, the default folder, today
        /// for both ends of the range, and 0 for all six flags. It then focuses the name box and
        /// empties the progress list.
        /// </summary>
        private void ClearingProcess()
        {
            _data.CompanyName = string.Empty;
            // Must match the default set in the constructor.
            _data.PhysicalPath = @"D:\SQL\";
            _data.FromDate = DateTime.Now;
            _data.ToDate = DateTime.Now;
            _data.DonotCarryforwardTransactionConfigurations = 0;
            _data.DonotCarryforwardReportConfigurations = 0;
            _data.DonotCarryforwardVoucherSeriesConfigurations = 0;
            _data.DonotCarryforwardPrintDesigns = 0;
            _data.DonotCarryforwardMasters = 0;
            _data.DonotCarryforwardTransactions = 0;
            txtCompanyName.Focus();
            lb.Items.Clear();

        }

        private bool GetDataBaseBackupAndRestore(string fileName)
        {
            // Works in two steps. RESTORE FILELISTONLY lists the logical files stored in the
            // backup, then the first data file (Type D) and the first log file (Type L) are fed
            // into RestoreBackUp's script. It returns CommandExecution's result, or false after a
            // message when the list is empty, when either logical name is missing, or when an
            // exception occurs.
            try
            {
                // Only @Path is read by the FILELISTONLY statement. Each value sits inside a SQL
                // string literal, which is why it goes through QuoteLiteral.
                string getFileName = " DECLARE @Path VARCHAR(1000)= '" + QuoteLiteral(fileName) + "', " + Environment.NewLine +
                        " @RestorePath NVARCHAR(max)='" + QuoteLiteral(_data.PhysicalPath) + "', " + Environment.NewLine +
                        " @DataBaseName NVARCHAR(250)='" + QuoteLiteral(_data.CompanyName) + "' " + Environment.NewLine + Environment.NewLine +

                        " RESTORE FILELISTONLY FROM DISK = @Path ";
                // A failed query comes back as an empty table from GetDataTableByQueryFromDB, so
                // it reaches the Restore back up failed message rather than the catch.
                DataTable dt = GetDataTableByQueryFromDB(getFileName);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // A backup holding several data or log files gives several rows of one type.
                    // FirstOrDefault keeps only the first, so only those two files receive MOVE
                    // clauses.
                    var dataFile = dt.AsEnumerable().Where(x => x["Type"].ToString().Equals("D")).Select(x => x["LogicalName"].ToString()).FirstOrDefault();
                    var logFile = dt.AsEnumerable().Where(x => x["Type"].ToString().Equals("L")).Select(x => x["LogicalName"].ToString()).FirstOrDefault();
                    if (!string.IsNullOrEmpty(dataFile) && !string.IsNullOrEmpty(logFile))
                    {
                        var query = RestoreBackUp(fileName, dataFile, logFile);
                        return CommandExecution(query);
                    }
                    msh.MessageBox(MessageType.Information, "Restore back up failed.");
                }
                else
                {
                    msh.MessageBox(MessageType.Information, "Restore back up failed.");
                }
            }
            catch (Exception ex)
            {
                // This catch creates its own MSGHelper and shows the full exception text,
                // including the stack trace, rather than just the message.
                MSGHelper msh = new MSGHelper();
                msh.MessageBox(MessageType.Information, ex.ToString());
            }
            return false;
        }

        private string RestoreBackUp(string fileName, string logicalNameData, string logicalNameLog)
        {
            return " DECLARE @Path VARCHAR(1000)= '" + QuoteLiteral(fileName) + "', " + Environment.NewLine +
                       " @RestorePath NVARCHAR(max)='" + QuoteLiteral(_data.PhysicalPath) + "', " + Environment.NewLine +
                       " @DataBaseName NVARCHAR(250)='" + QuoteLiteral(_data.CompanyName) + "' " + Environment.NewLine + Environment.NewLine +

                " DECLARE @LogicalNameData VARCHAR(128) , " + Environment.NewLine +
                " @LogicalNameLog VARCHAR(128) " + Environment.NewLine + Environment.NewLine +
                " Set @LogicalNameData= '" + QuoteLiteral(logicalNameData) + "'" + Environment.NewLine +
                " Set @LogicalNameLog= '" + QuoteLiteral(logicalNameLog) + "'" + Environment.NewLine + Environment.NewLine +
                " DECLARE @DataFile NVARCHAR(max)= @RestorePath + @DataBaseName + '.mdf', " + Environment.NewLine +
                " @LogFile NVARCHAR(max)= @RestorePath + @DataBaseName + '_1.ldf' " + Environment.NewLine +
                " RESTORE DATABASE @DataBaseName FROM DISK = @Path " + Environment.NewLine +
                " WITH MOVE @LogicalNameData TO @DataFile, MOVE @LogicalNameLog TO @LogFile";
        }

        /// <summary>
        /// Builds a single self-contained restore batch. It captures the RESTORE FILELISTONLY
        /// output into a temp table, picks the logical data and log names by Type, and restores
        /// with the same MOVE targets as RestoreBackUp. The temp table's columns must match the
        /// FILELISTONLY result set. SET with a subquery fails if more than one row of a type
        /// exists.
        /// </summary>
        private string GetRestoreScript(string fileName)
        {
            // The version test casts the first two characters of ProductVersion. For example,
            // 15.0.x gives 15, which is above 12, so SnapshotURL is added; 9.00.x gives "9." and
            // casts to 9, so it is not. sp_executesql passes @Path into the FILELISTONLY statement
            // as the typed parameter @p.
            return " DECLARE @Path VARCHAR(1000)= '" + QuoteLiteral(fileName) + "', " + Environment.NewLine +
                        " @RestorePath NVARCHAR(max)='" + QuoteLiteral(_data.PhysicalPath) + "', " + Environment.NewLine +
                        " @DataBaseName NVARCHAR(250)='" + QuoteLiteral(_data.CompanyName) + "' " + Environment.NewLine + Environment.NewLine +

                        " CREATE TABLE #Table  " + Environment.NewLine +
                        "     ( " + Environment.NewLine +
                        "       LogicalName VARCHAR(128) , [PhysicalName] VARCHAR(128) , [Type] VARCHAR , [FileGroupName] VARCHAR(128) , [Size] VARCHAR(128) , [MaxSize] VARCHAR(128) , " + Environment.NewLine +
                        "       [FileId] VARCHAR(128) , [CreateLSN] VARCHAR(128) , [DropLSN] VARCHAR(128) , [UniqueId] VARCHAR(128) , [ReadOnlyLSN] VARCHAR(128) , [ReadWriteLSN] VARCHAR(128) , " + Environment.NewLine +
                        "       [BackupSizeInBytes] VARCHAR(128) , [SourceBlockSize] VARCHAR(128) , [FileGroupId] VARCHAR(128) , [LogGroupGUID] VARCHAR(128) , [DifferentialBaseLSN] VARCHAR(128) , " + Environment.NewLine +
                        "       [DifferentialBaseGUID] VARCHAR(128) , [IsReadOnly] VARCHAR(128) , [IsPresent] VARCHAR(128) , [TDEThumbprint] VARCHAR(128) " + Environment.NewLine +
                        "     ) " + Environment.NewLine + Environment.NewLine + " IF cast(cast(SERVERPROPERTY('ProductVersion') as char(2)) as float) > 12 -- Greater than 2014 " + Environment.NewLine + " BEGIN " + Environment.NewLine +
                        " ALTER TABLE #Table ADD SnapshotURL Nvarchar(360) NULL" + Environment.NewLine + "END " + Environment.NewLine +
                        " INSERT  INTO #Table " + Environment.NewLine +
                        "         EXEC sp_executesql N'RESTORE FILELISTONLY FROM DISK = @p', N'@p VARCHAR(1000)', @Path " + Environment.NewLine + Environment.NewLine +

                        " DECLARE @LogicalNameData VARCHAR(128) , " + Environment.NewLine +
                        "     @LogicalNameLog VARCHAR(128) " + Environment.NewLine + Environment.NewLine +
                        " Set @LogicalNameData=(SELECT LogicalName FROM   #Table WHERE  Type = 'D') " + Environment.NewLine +
                        " Set @LogicalNameLog=(SELECT LogicalName FROM   #Table WHERE  Type = 'L') " + Environment.NewLine + Environment.NewLine +
                        " DECLARE @DataFile NVARCHAR(max)= @RestorePath + @DataBaseName + '.mdf', " + Environment.NewLine +
                        " @LogFile NVARCHAR(max)= @RestorePath + @DataBaseName + '_1.ldf' " + Environment.NewLine +
                        " RESTORE DATABASE @DataBaseName FROM DISK = @Path " + Environment.NewLine +
                        " WITH MOVE @LogicalNameData TO @DataFile, MOVE @LogicalNameLog TO @LogFile " + Environment.NewLine +
                        " DROP TABLE #Table";
        }
        private string GetFileName()
        {
            // Builds the backup file name in the physical path from the current day and an
            // unpadded hour, minute and second. At 9:07:03 the name ends with the dd-MM-yyyy date
            // followed by (9.7.3).bak. Two calls within the same second give the same name.
            // DateTime.Now is read separately for each part, so a call that crosses a second
            // boundary can mix values.
            return _data.PhysicalPath + @"BkUpDataBaseOn"
                    + DateTime.Now.Date.ToString("dd-MM-yyyy")
                    + "(" + DateTime.Now.Hour.ToString() + "." +
                    DateTime.Now.Minute.ToString() + "." +
                    DateTime.Now.Second.ToString() + ")" + ".bak";
        }
        #region Deletion of Transaction Data
        private async Task<bool> DeleteTransData()
        {
            // Collects table names from four sources in the connected database: FusilTransTables,
            // dbo.FusilAssignTablePostings, base tables matching FI_Trans_%, and
            // FSystemTransTables. These lookups run synchronously on the calling thread; only the
            // deletes are asynchronous. Duplicates are kept, so a table listed twice is processed
            // twice, and the second pass finds nothing left to delete.
            List<string> tablesList = new List<string>();
            var fusilTransTablesQuery = "select TableName from FusilTransTables";
            // A failed lookup returns an empty table and is skipped, so the remaining sources
            // still contribute.
            DataTable dtFusilTransTables = GetDataTableByQueryFromDB(fusilTransTablesQuery);
            if (dtFusilTransTables != null && dtFusilTransTables.Rows.Count > 0)
                for (int i = 0; i < dtFusilTransTables.Rows.Count; i++)
                {
                    {
                        string tableName = dtFusilTransTables.Rows[i]["TableName"].ToString();
                        tablesList.Add(tableName);
                    }
                }

            var assignedTablesQuery = "select TableName as TableName from dbo.FusilAssignTablePostings";
            DataTable dtFusilAssignTablePosting = GetDataTableByQueryFromDB(assignedTablesQuery);
            if (dtFusilAssignTablePosting != null && dtFusilAssignTablePosting.Rows.Count > 0)
                for (int i = 0; i < dtFusilAssignTablePosting.Rows.Count; i++)
                {
                    {
                        string tableName = dtFusilAssignTablePosting.Rows[i]["TableName"].ToString();
                        tablesList.Add(tableName);
                    }
                }
            //Get FI Trans_ Tables
            var fiTransTablesQuery = @"SELECT TABLE_NAME as TableName 
FROM INFORMATION_SCHEMA.TABLES 
WHERE TABLE_TYPE='BASE TABLE' 
AND TABLE_NAME like'FI_Trans_%'";
            // In the pattern above, each underscore is itself a LIKE wildcard for one character.
            // So FI_Trans_% matches FI, any character, Trans, any character, then anything at all.
            DataTable dtFiTransTables = GetDataTableByQueryFromDB(fiTransTablesQuery);
            if (dtFiTransTables != null && dtFiTransTables.Rows.Count > 0)
                for (int i = 0; i < dtFiTransTables.Rows.Count; i++)
                {
                    {
                        string tableName = dtFiTransTables.Rows[i]["TableName"].ToString();
                        tablesList.Add(tableName);
                    }
                }
            var fusilSysTransTablesQuery = "select TableName from FSystemTransTables";
            DataTable dtFusilSysTransTables = GetDataTableByQueryFromDB(fusilSysTransTablesQuery);
            if (dtFusilSysTransTables != null && dtFusilSysTransTables.Rows.Count > 0)
                for (int i = 0; i < dtFusilSysTransTables.Rows.Count; i++)
                {
                    {
                        string tableName = dtFusilSysTransTables.Rows[i]["TableName"].ToString();
                        tablesList.Add(tableName);
                    }
                }

            // An empty list returns true without opening a connection. Otherwise all deletions
            // share one transaction in ExeDeleteTransTablesQuery, so they commit or roll back
            // together.
            if (tablesList != null && tablesList.Count > 0)
            {
                return await ExeDeleteTransTablesQuery(tablesList);
            }
            return true;
        }

        /// <summary>
        /// Runs a query against the database of the session connection string and returns its rows.
        /// Any failure is shown as a popup, and an empty table named FusilDataTable is returned
        /// instead of null, so callers see zero rows. A CommandTimeout of 0 lets the query run
        /// without a time limit.
        /// </summary>
        private DataTable GetDataTableByQueryFromDB(string query)
        {
            DataTable dt = new DataTable("FusilDataTable");
            try
            {
                using (SqlConnection cnn = new SqlConnection(LoginUserSession._connectionString))
                {
                    SqlCommand cmd = new SqlCommand(query);
                    cmd.Connection = cnn;
                    cnn.Open();
                    SqlDataAdapter sda = new SqlDataAdapter(cmd);
                    sda.SelectCommand.CommandTimeout = 0;
                    // Fill receives an already open connection, so the adapter leaves it open; the
                    // using block then disposes it.
                    sda.Fill(dt);
                    cnn.Close();
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Information, ex.Message);
            }
            return dt;
        }

        private static void StartCursor()
        {
            // Both cursor helpers go through Application.Current.Dispatcher.Invoke, so they can be
            // called from worker threads. Invoke waits until the cursor has been set.
            Application.Current.Dispatcher.Invoke(delegate
            {
                Mouse.OverrideCursor = Cursors.AppStarting;
            });
        }
        private static void StopCursor()
        {
            // Sets Arrow as the override cursor. It applies over every control until
            // Mouse.OverrideCursor is changed again.
            Application.Current.Dispatcher.Invoke(delegate
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            });
        }

        private async Task<bool> ExeDeleteTransTablesQuery(List<string> tableslist)
        {
            // Empties each listed table in the company database inside one SQL transaction on one
            // connection. Progress is a single list line: the first table creates it through
            // SetListboxItem1, and later tables rewrite its Content, for example 1/3 A loading...
            // then 2/3 B loading.... When the caller started on the UI thread, each await resumes
            // there, so the Content update runs on the UI thread. Any SQL error rolls back every
            // table emptied so far and returns false after an error popup.
            try
            {
                using (SqlConnection connection = new SqlConnection(LoginUserSession._connectionString))
                {
                    // BeginTransaction needs the open connection. While that transaction is
                    // pending, every command on this connection must also be given the
                    // transaction, or ExecuteNonQuery throws.
                    await connection.OpenAsync();
                    using (SqlTransaction sqlTrans = connection.BeginTransaction())
                    {
                        try
                        {
                            int total = tableslist.Count;
                            int i = 0;
                            ListBoxItem item = null;
                            foreach (string tablename in tableslist)
                            {
                                i++;

                                // The item is assigned only on the first pass, so later passes
                                // depend on i starting at 1.
                                if (i == 1)
                                {
                                    // Awaited so that the item exists before the first command
                                    // runs and before later passes reuse it.
                                    item = await SetListboxItem1(lb, string.Format("{0}/{1} {2} loading...", i, total, tablename));
                                }
                                else
                                {
                                    item.Content = string.Format("{0}/{1} {2} loading...", i, total, tablename);
                                }

                                // Each command runs on the thread pool, but the loop awaits it
                                // before moving on, so commands on the shared connection never
                                // overlap.
                                await Task.Run(() =>
                                {
                                    // The batch switches to the company database and deletes only
                                    // if a base table of that name exists there. It deletes in
                                    // chunks of 10000 rows until @@ROWCOUNT is 0; a 25000-row
                                    // table takes passes of 10000, 10000 and 5000, then a pass of
                                    // 0 that breaks the loop. The name is escaped twice: as a
                                    // literal for the existence check and as a bracketed
                                    // identifier for the DELETE.
                                    using (SqlCommand cmd = new SqlCommand(@"
USE " + QuoteIdentifier(_data.CompanyName) + @"
IF EXISTS (
    SELECT 1 FROM INFORMATION_SCHEMA.TABLES
    WHERE TABLE_TYPE='BASE TABLE'
    AND TABLE_NAME='" + QuoteLiteral(tablename) + @"'
)
WHILE 1 = 1
BEGIN
    DELETE TOP (10000) FROM dbo." + QuoteIdentifier(tablename) + @";
    IF @@ROWCOUNT = 0 BREAK;
END",
connection, sqlTrans))
                                    {
                                        // 0 removes the time limit for the whole chunked loop of
                                        // one table.
                                        cmd.CommandTimeout = 0;
                                        cmd.ExecuteNonQuery();
                                    }
                                });

                            }
                            // Commits only after every table in the list has been processed.
                            sqlTrans.Commit();
                            // Returning inside the using blocks disposes the transaction first,
                            // then the connection.
                            return true;
                        }
                        catch (Exception ex)
                        {
                            // Undoes all chunks deleted so far in every table, because they all
                            // share this transaction.
                            sqlTrans.Rollback();
                            msh.MessageBox(MessageType.Error, ex.Message);
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when opening the connection or starting the transaction throws, or when
                // the rollback itself throws.
                msh.MessageBox(MessageType.Error, ex.Message);
                return false;
            }
        }
        #endregion

        private void PathVerification()
        {
            // Creates the folder when it is missing, including any missing parent folders, on the
            // machine running this code. It then ensures a trailing backslash, so C:\Work becomes
            // C:\Work\ in the bound data.
            DirectoryInfo dInfo = new DirectoryInfo(_data.PhysicalPath);
            if (!dInfo.Exists)
            {
                dInfo.Create();
            }
            if (!_data.PhysicalPath.EndsWith(@"\"))
            {
                _data.PhysicalPath = _data.PhysicalPath + @"\";
            }
        }
        /// <summary>
        /// Master table List
        /// </summary>
        private List<string> GetMasterTablesList()
        {
            // Fixed list of table names, mostly Mst-prefixed, plus several configuration, barcode,
            // credential and shortcut tables, ending with Mst itself. A list like this can be
            // passed to GetTablesDeletionScript, which emits one DELETE per entry in the order
            // given.
            return new List<string>()
                {
                    "MstAcademicYearHeader",
                    "MstAddress",
                    "MstAdhocCost",
                    "MstAlternativeUnits",
                    "MstApplicableVoucherTypes",
                    "MstAttendanceTypeInfo",
                    "MstAttributes",
                    "MstBankDetails",
                    "MstBankInfo",
                    "MstBaseUnit",
                    "MstBOM",
                    "MstBranchId",
                    "MstBranchZones",
                    "MstBulkHolidaysBodyData",
                    "MstChitFundMemberInfo",
                    "MstCityState",
                    "MstClassApplicableExams",
                    "MstClassApplicableFeeStructures",
                    "MstClassApplicableSections",
                    "MstClassApplicableSubjects",
                    "MstClassHolidayList",
                    "MstConsiderforMRP",
                    "MstConversionProcessFromProducts",
                    "MstConversionProcessToProducts",
                    "MstCRMInfo",
                    "MstCurrency",
                    "MstCurrentAcademicInfo",
                    "MstCustomerCRMInfo",
                    "MstDeliveryAddress",
                    "MstDiscStructureBody",
                    "MstDiscStructureHeader",
                    "MstEmpHealthCardInfo",
                    "MstEmpLabourCardInfo",
                    "MstEmpLabourContractInfo",
                    "MstEmpPermanentAddress",
                    "MstEmpPersonalInfo",
                    "MstExecutivesCommissions",
                    "MstFeeComponents",
                    "MstFeeStructureFeeComponents",
                    "MstGeneralInfo",
                    "MstGradeHeader",
                    "MstHolidayListAcademicYear",
                    "MstHotelRooms",
                    "MstLeaveTypeProperties",
                    "MstLocationBranches",
                    "MstLoyalityCardNo",
                    "MstMaxDiscountRate",
                    "MstOtherActivities",
                    "MstPayComponentTypeProperties",
                    "MstPayRollLocationProperties",
                    "MstPayRollPeriod",
                    "MstPayStructureComponents",
                    "MstPeriodicityQty",
                    "MstPhoto",
                    "MstPreferences",
                    "MstPreviousEducationInfo",
                    "MstPublicHolidaysData",
                    "MstRates",
                    "MstRegistrationInfo",
                    "MstReorder",
                    "MstRequiredDocumentTypes",
                    "MstRSDApplicableBranches",
                    "MstRSDBuyProducts",
                    "MstRSDHeader",
                    "MstSection",
                    "MstServiceTax",
                    "MstShiftsAttendanceInfo",
                    "MstShiftsHolidayInfo",
                    "MstShiftsOTInfo",
                    "MstShiftTimings",
                    "MstSignature",
                    "MstSizeSequence",
                    "MstSizeSet",
                    "MstStorageBinProperties",
                    "MstSubjects",
                    "MstTaxes",
                    "MstTaxRates",
                    "MstTaxTypesData",
                    "MstUserId",
                    "MstVehicleInfo",
                    "MstVehicleModelColor",
                    "MstVoucherSeriesText",
                    "MstWebLoginInfo",
                    "MstWeeklyHolidaysBodyData",
                    "MstWeeklyHolidaysHeaderData",
                    "AddMasterProperties",
                    "EditedMst",
                    "MstConsiderForMRP",
                    "OfflineBranchesInfo",
                    "UpdatedMst",
                    "BarcodePolicyDetails",
                    "BarcodeIncrementalData",
                    "UniqueMstCode",
                    "MstStages",
                    "MstSMSURI",
                    "MstPayModes",
                    "TransactionConfiguration",
                    "ReportConfiguration",
                    "PivotConfiguration",
                    "BarcodeConfiguration",
                    "SMSConfiguration",
                    "VoucherSeriesConfigurationData",
                    "PrintSettings",
                    "UserShortcuts",
                    "UserCredentials",
                    "Mst"
                };
        }
        /// <summary>
        /// Table Deletion Script
        /// </summary>
        private string GetTablesDeletionScript(List<string> tablesList)
        {
            // Builds one batch: a USE for the company database, then one DELETE per name, each
            // followed by a line break. For the list A, FeeCollectionOtherFee with the masters
            // flag not equal to 1, the output is USE [co], then DELETE dbo.[A], then DELETE
            // dbo.[FeeCollectionOtherFee] where MenuItemId Not In (n). Here n is the integer value
            // of MstTypeId.Select_School_Features, so rows with that menu item are kept.
            string result = string.Empty;
            result = "USE " + QuoteIdentifier(_data.CompanyName) + " \n";
            foreach (string tableName in tablesList)
            {
                if (tableName == "FeeCollectionOtherFee")
                {
                    // With the masters flag set, the fee table is emptied completely, like any
                    // other table.
                    if (_data.DonotCarryforwardMasters.Equals(1))
                    {
                        result = result + "DELETE dbo." + QuoteIdentifier(tableName) + " \n";
                    }
                    else
                        result = result + "DELETE dbo." + QuoteIdentifier(tableName) + " where MenuItemId Not In (" + Convert.ToInt32(MstTypeId.Select_School_Features) + ") \n";
                }
                else
                {
                    result = result + "DELETE dbo." + QuoteIdentifier(tableName) + " \n";
                }
            }
            return result;
        }

        /// <summary>
        /// Default values insertion
        /// </summary>
        private string DefaultValuesInsertion()
        {
            //Group insertion
            string mstGroupInserValueScript = GetMstDefaultGroupValuesScript();
            //default master insertion
            string mstInserValueScript = GetMstDefaultMasterValuesScript();
            //User Credentials default user value insertion           
            string userCredentialsValueScript = GetUserCredentialsDefaultInsertionScript();
            //MstBranchId
            string mstBranchIdInserValueScript = GetInsertMstBranchIdValuesScript();
            //MstBranchZones
            string mstBranchZonesInsertValueScript = GetInsertMstBranchZonesValuesScript();
            //MstLocationBranches
            string mstLocationBranchesInserValueScript = GetInsertMstLocationBranchesValuesScript();
            //MstStorageBinProperties
            string mstStorageBinPropertiesInsertValueScript = GetInsertMstStorageBinPropertiesValuesScript();
            //MstConsiderforMRP
            string mstConsiderforMRPInsertValueScript = GetInsertMstConsiderforMRPValuesScript();
            //MstBaseUnit
            string mstBaseUnitInserValueScript = GetInsertMstBaseUnitValuesScript();
            //Default General settings
            string defaultGeneralSettingsScript=GetInsertDefaultPDCAccountForGeneralSettingsScript();
            // Joins the default-row scripts into one text with three line breaks after each and no
            // batch separators. Order matters: group rows must exist before the master rows that
            // look up their parent by TypeId and Name. Master rows must exist before the branch,
            // location, storage bin, MRP and base unit scripts that look up Default Branch,
            // Default Location, Normal and similar names. PDC Account must exist before the
            // general settings script reads its id.
            return mstGroupInserValueScript + System.Environment.NewLine
                + System.Environment.NewLine
                + System.Environment.NewLine

                + mstInserValueScript + System.Environment.NewLine
                + System.Environment.NewLine
                + System.Environment.NewLine

                  + userCredentialsValueScript + System.Environment.NewLine
                + System.Environment.NewLine
                + System.Environment.NewLine

                  + mstBranchIdInserValueScript + System.Environment.NewLine
                + System.Environment.NewLine
                + System.Environment.NewLine

                + mstBranchZonesInsertValueScript + System.Environment.NewLine
                + System.Environment.NewLine
                + System.Environment.NewLine

                     + mstLocationBranchesInserValueScript + System.Environment.NewLine
                + System.Environment.NewLine
                + System.Environment.NewLine

                         + mstStorageBinPropertiesInsertValueScript + System.Environment.NewLine
                + System.Environment.NewLine
                + System.Environment.NewLine

                    + mstConsiderforMRPInsertValueScript + System.Environment.NewLine
                + System.Environment.NewLine
                + System.Environment.NewLine

                + mstBaseUnitInserValueScript + System.Environment.NewLine
                + System.Environment.NewLine
                + System.Environment.NewLine

                + defaultGeneralSettingsScript + System.Environment.NewLine
                + System.Environment.NewLine
                + System.Environment.NewLine;
        }

        public string GetMstDefaultGroupValuesScript()
        {
            // Inserts the top-level group rows into dbo.Mst. Each row supplies twelve values with
            // no column list, so they must match the column count and order of dbo.Mst. Later
            // subqueries select the first value as MstId and match on the third value and the
            // name. For example, Default Customer Account finds its parent with TypeId=1003 and
            // Name All Customer Accounts.
            return @" Insert Into dbo.Mst Values " + System.Environment.NewLine +
                    @" (10010100000001, 'All Customer Accounts', 1003, 0, '', '', 0, 1, 101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000002, 'All Supplier Accounts', 1004, 0, '', '', 0, 1, 101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000003, 'All Cash Accounts', 1005, 0, '', '', 0, 1, 101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000004, 'All Bank Accounts', 1006, 0, '', '', 0, 1, 101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000005, 'All Sales Accounts', 1007, 0, '', '', 0, 1, 101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000006, 'All Purchase Accounts', 1008, 0, '', '', 0, 1, 101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000007, 'All Branches', 1101, 0, '', '', 0, 1, 1101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000008, 'All Locations', 1102, 0, '', '', 0, 1, 1102, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000009, 'All Price Lists', 1104, 0, '', '', 0, 1, 1104, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000010, 'All Voucher Types', 1105, 0, '', '', 0, 1, 1105, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000011, 'All Executives', 1106, 0, '', '', 0, 1, 1106, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000012, 'All Tax Classes', 1107, 0, '', '', 0, 1, 1107, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000013, 'All Tax Rates', 1108, 0, '', '', 0, 1, 1108, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000014, 'All Reasons', 1116, 0, '', '', 0, 1, 1116, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000015, 'All Products', 1119, 0, '', '', 0, 1, 1119, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000016, 'All Units', 1120, 0, '', '', 0, 1, 1120, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000017, 'All Product Brands', 1121, 0, '', '', 0, 1, 1121, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000018, 'All Product Categories', 1123, 0, '', '', 0, 1, 1123, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000019, 'All Product Sub Categories', 1124, 0, '', '', 0, 1, 1124, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000020, 'All Product Types', 1125, 0, '', '', 0, 1, 1125, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000021, 'All Product Sub Types', 1126, 0, '', '', 0, 1, 1126, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000022, 'All Product Styles', 1127, 0, '', '', 0, 1, 1127, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000023, 'All Product Variants', 1130, 0, '', '', 0, 1, 1130, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000024, 'All Product Colors', 1133, 0, '', '', 0, 1, 1133, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000025, 'All Product Sizes', 1136, 0, '', '', 0, 1, 1136, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000026, 'All Other Incomes',1013,0,'','',0,1, 101, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000027, 'All User Roles',9902,0,'','',0,1, 9902, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000028, 'All Currencies',1187,0,'','',0,1, 1187, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000029, 'All Exchange Rate Types',1188,0,'','',0,1, 1188, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000030, 'All Branch Zones',1145,0,'','',0,1, 1145, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000031, 'All Storage Bins',1147,0,'','',0,1, 1147, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000032, 'All Agents',1181,0,'','',0,1, 1181, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000033, 'All Transporters',1182,0,'','',0,1, 1182, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
	  @" (10010100000078,'All PDC Accounts',1011,20,'','',0,1,101,1,GETDATE(),GETDATE())";
        }

        public string GetMstDefaultMasterValuesScript()
        {
            // Inserts the default master rows. Most fourth values are scalar subqueries that fetch
            // the MstId of a group row from the group script, so this script must run after it.
            // Each subquery must return at most one row; otherwise SQL Server raises an error and
            // the whole INSERT fails. Rows with a literal fourth value need no lookup.
            return @" Insert Into dbo.Mst Values  " + System.Environment.NewLine +
                    @" (10010100000034, 'Opening Balances Control Account', 1000, 0, '', '', 0, 0, 101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000035, 'VAT', 1191, 0, '', '', 0, 0, 1191, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000036, 'Male', 1192, 0,'','', 0, 0, 1192, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000037, 'Female', 1192, 0, '', '', 0, 0, 1192, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000038, 'Opening Stock (Asset)',1021,32,'','',0,0, 101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000039, 'Closing Stock (Asset)',1024,32,'','',0,0, 101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000040, 'Opening Stock (P&L)',1027,31,'','',0,0, 101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000041, 'Closing Stock (P&L)',1030,31,'','',0,0, 101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000042, 'Default Customer Account', 1003, (Select MstId From dbo.Mst Where TypeId=1003 And Name='All Customer Accounts'), '', '', 0, 0, 101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000043, 'Default Supplier Account', 1004, (Select MstId From dbo.Mst Where TypeId=1004 And Name='All Supplier Accounts'), '', '', 0, 0, 101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000044, 'Default Cash Account', 1005, (Select MstId From dbo.Mst Where TypeId=1005 And Name='All Cash Accounts'), '', '', 0, 0, 101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000045, 'Default Bank Account', 1006, (Select MstId From dbo.Mst Where TypeId=1006 And Name='All Bank Accounts'), '', '', 0, 0, 101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000046, 'Default Sales Account', 1007, (Select MstId From dbo.Mst Where TypeId=1007 And Name='All Sales Accounts'), '', '', 0, 0, 101, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000047, 'Default Purchase Account', 1008, (Select MstId From dbo.Mst Where TypeId=1008 And Name='All Purchase Accounts'),'','', 0, 0, 101, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000048, 'Default Price List', 1104, (Select MstId From dbo.Mst Where TypeId=1104 And Name='All Price Lists'), '', '', 0, 0, 1104, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000049, 'Default Voucher Type', 1105, (Select MstId From dbo.Mst Where TypeId=1105 And Name='All Voucher Types'), '', '', 0, 0, 1105, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000050, 'Default Executive', 1106, (Select MstId From dbo.Mst Where TypeId=1106 And Name='All Executives'), '', '', 0, 0, 1106, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000051, 'Default Reason', 1116, (Select MstId From dbo.Mst Where TypeId=1116 And Name='All Reasons'), '', '', 0, 0, 1116, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000052, 'Nos', 1120, (Select MstId From dbo.Mst Where TypeId=1120 And Name='All Units'), '', '', 0, 0, 1120, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000053, 'Default Product Brand', 1121, (Select MstId From dbo.Mst Where TypeId=1121 And Name='All Product Brands'), '', '', 0, 0, 1121, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000054, 'Default Product Category', 1123, (Select MstId From dbo.Mst Where TypeId=1123 And Name='All Product Categories'), '', '', 0, 0, 1123, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000055, 'Default Product Sub Category', 1124, (Select MstId From dbo.Mst Where TypeId=1124 And Name='All Product Sub Categories'), '', '', 0, 0, 1124, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000056, 'Default Product Type', 1125, (Select MstId From dbo.Mst Where TypeId=1125 And Name='All Product Types'), '', '', 0, 0, 1125, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000057, 'Default Product Sub Type', 1126, (Select MstId From dbo.Mst Where TypeId=1126 And Name='All Product Sub Types'), '', '', 0, 0, 1126, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +

                    @" (10010100000058, 'Default Product Style', 1127, (Select MstId From dbo.Mst Where TypeId=1127 And Name='All Product Styles'), '', '', 0, 0, 1127, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000059, 'Default Product Variant', 1130, (Select MstId From dbo.Mst Where TypeId=1130 And Name='All Product Variants'), '', '', 0, 0, 1130, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000060, 'Default Product Color', 1133, (Select MstId From dbo.Mst Where TypeId=1133 And Name='All Product Colors'), '', '', 0, 0, 1133, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000061, 'Default Product Size', 1136, (Select MstId From dbo.Mst Where TypeId=1136 And Name='All Product Sizes'), '', '', 0, 0, 1136, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000062, 'Normal', 1146, 0, '', '', 0, 0, 1146, 1, GETDATE(),GETDATE()),  " + System.Environment.NewLine +
                    @" (10010100000063, 'Damaged', 1146, 0,'','', 0, 0, 1146, 1, GETDATE(),GETDATE()) , " + System.Environment.NewLine +
                    @" (10010100000064, 'Transit Bin', 1146, 0,'','', 0, 0, 1146, 1, GETDATE(),GETDATE()) , " + System.Environment.NewLine +
                    @" (10010100000065, 'Profit and Loss Account',1035,26,'','',0,0, 101, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000066, 'Default User Role', 9902, (Select MstId From dbo.Mst Where TypeId=9902 And Name='All User Roles'), '', '', 0, 0, 9902, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000067, 'INR', 1187, (Select MstId From dbo.Mst Where TypeId=1187 And Name='All Currencies'), '', '', 0, 0, 1187, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000068, 'Default Exchange Rate Type', 1188, (Select MstId From dbo.Mst Where TypeId=1188 And Name='All Exchange Rate Types'), '', '', 0, 0, 1188, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000069, 'Default Branch Zone', 1145, (Select MstId From dbo.Mst Where TypeId=1145 And Name='All Branch Zones'), '', '', 0, 0, 1145, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000070, 'Default Branch', 1101, (Select MstId From dbo.Mst Where TypeId=1101 And Name='All Branches'), '', '',0, 0, 1101, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000071, 'Default Location', 1102, (Select MstId From dbo.Mst Where TypeId=1102 And Name='All Locations'), '', '', 0, 0, 1102, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000072, 'Default Storage Bin Normal', 1147, (Select MstId From dbo.Mst Where TypeId=1147 And Name='All Storage Bins'), '', '', 0, 0, 1147, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000073, 'Default Storage Bin Damaged', 1147, (Select MstId From dbo.Mst Where TypeId=1147 And Name='All Storage Bins'), '', '', 0, 0, 1147, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000074, 'Default Storage Bin Transit Bin', 1147, (Select MstId From dbo.Mst Where TypeId=1147 And Name='All Storage Bins'), '', '', 0, 0, 1147, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000075, 'Default Agent', 1181, (Select MstId From dbo.Mst Where TypeId=1181 And Name='All Agents'), '', '',0, 0, 1181, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000076, 'Default Transporter', 1182, (Select MstId From dbo.Mst Where TypeId=1182 And Name='All Transporters'), '', '', 0, 0, 1182, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
@" (10010100000077, 'Default Product', 1119, (Select MstId From dbo.Mst Where TypeId=1119 And Name='All Products'), '', '', 0, 0, 1119, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine + 
	  @" (10010100000079,'PDC Account',1011, (Select MstId From dbo.Mst Where TypeId=1011 And Name='All PDC Accounts'),'','',0,0,101,1,GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000080, 'Stock Account',1025,32,'','',0,0, 101, 1, GETDATE(),GETDATE()), " + System.Environment.NewLine +
                    @" (10010100000081,'Inter Branch Account',1010,34,'','',0,0,101,1,GETDATE(),GETDATE())";
        }


        public string GetUserCredentialsDefaultInsertionScript()
        {
            // Inserts one credential row of four string values with no column list, so the values
            // must match the table's column order.
            return @" INSERT INTO dbo.UserCredentials Values " +
System.Environment.NewLine + @"('1','Administrator','a','1')";
        }
        public string GetInsertMstBranchIdValuesScript()
        {
            // This builder and the ones below each insert rows whose ids come from scalar
            // subqueries on names inserted by the master script. When a looked-up row is absent,
            // the subquery yields NULL for that column.
            return @" Insert into dbo.MstBranchId Values " + System.Environment.NewLine +
                @" (1101,1101, (Select MstId From dbo.Mst Where TypeId=1101 And Name='Default Branch')) ";
        }
        public string GetInsertMstBranchZonesValuesScript()
        {
            // Links Default Branch to Default Branch Zone, stamped with GETDATE().
            return @" Insert into dbo.MstBranchZones Values  " + System.Environment.NewLine +
                @" (1101,1101, (Select MstId From dbo.Mst Where TypeId=1101 And Name='Default Branch'), (Select MstId From dbo.Mst Where TypeId=1145 And Name='Default Branch Zone'),GETDATE(),1) ";
        }
        public string GetInsertMstLocationBranchesValuesScript()
        {
            // Links Default Location to Default Branch.
            return @" Insert Into dbo.MstLocationBranches Values " + System.Environment.NewLine +
                @" (1102,1102,(Select MstId From dbo.Mst Where TypeId=1102 And Name='Default Location'), (Select MstId From dbo.Mst Where TypeId=1101 And Name='Default Branch')) ";
        }
        public string GetInsertMstStorageBinPropertiesValuesScript()
        {
            // Inserts three rows, one per bin kind. Each ties a Default Storage Bin row to Default
            // Location and to the matching Normal, Damaged or Transit Bin row, all of which the
            // master script inserted.
            return @" Insert Into dbo.MstStorageBinProperties Values " + System.Environment.NewLine +
                @" (1147,1147, (Select MstId From dbo.Mst Where TypeId=1147 And Name='Default Storage Bin Normal'), (Select MstId From dbo.Mst Where TypeId=1102 And Name='Default Location'),(Select MstId From dbo.Mst Where TypeId=1146 And Name='Normal')), " + System.Environment.NewLine +

                @" (1147,1147, (Select MstId From dbo.Mst Where TypeId=1147 And Name='Default Storage Bin Damaged'), (Select MstId From dbo.Mst Where TypeId=1102 And Name='Default Location'),(Select MstId From dbo.Mst Where TypeId=1146 And Name='Damaged')), " + System.Environment.NewLine +

                @" (1147,1147, (Select MstId From dbo.Mst Where TypeId=1147 And Name='Default Storage Bin Transit Bin'), (Select MstId From dbo.Mst Where TypeId=1102 And Name='Default Location'),(Select MstId From dbo.Mst Where TypeId=1146 And Name='Transit Bin')) ";
        }
        public string GetInsertMstConsiderforMRPValuesScript()
        {
            // Inserts one row for Default Storage Bin Normal, with a final value of 1.
            return @" Insert Into dbo.MstConsiderforMRP Values " + System.Environment.NewLine +
                @" (1147,1147,(Select MstId From dbo.Mst Where TypeId=1147 And Name='Default Storage Bin Normal'),1) ";
        }

        public string GetInsertMstBaseUnitValuesScript()
        {
            // Ties Default Product to the Nos unit, followed by four zeros and an empty string.
            return @" Insert Into dbo.MstBaseUnit Values " + System.Environment.NewLine +
                @" (1119,1119,(Select MstId From dbo.Mst Where TypeId=1119 And Name='Default Product'),(Select MstId From dbo.Mst Where TypeId=1120 And Name='Nos'),0,0,0,0,'') ";
        }

        public string GetInsertDefaultPDCAccountForGeneralSettingsScript()
        {
            // Looks up the PDC Account MstId and writes it into the PDCAccountId attribute of the
            // settings XML. It then inserts one GeneralSettings row whose MenuItemId and TransId
            // are read from the PDCSettingsData node, with the whole XML as the data column. The
            // XML can sit inside single quotes because XElement writes attributes with double
            // quotes and every value here is numeric. The doubled quotes around @id escape the
            // quotes of the inner sql:variable argument.
            return @" Declare @id as bigint " + Environment.NewLine +
                @" Set @id=(Select MstId from dbo.Mst Where TypeId=1011 and Name like 'PDC Account') " + Environment.NewLine +
                @" Declare @input as XMl " + Environment.NewLine +
                @" Set @input='" + GetGeneralSettingsXElementData().ToString() + "'" + Environment.NewLine +
                @" Set @input.modify('replace value of (/GeneralSettings/PDCSettings/PDCSettingsData/@PDCAccountId)[1] with sql:variable(''@id'')') " + Environment.NewLine +
                   @" Begin  " + Environment.NewLine +
                    " Declare @xmlCountSetGeneralSettings int  " + Environment.NewLine +
                    @" exec sp_xml_preparedocument @xmlCountSetGeneralSettings output, @input     " + Environment.NewLine +
                   @" Insert Into dbo.GeneralSettings   " + Environment.NewLine +
                   @" Select  " + Environment.NewLine +
                   @" (Select C.value('@MenuItemId','int') From @input.nodes('/GeneralSettings/PDCSettings/PDCSettingsData') T(C)) as MenuItemId,  " + Environment.NewLine +
                   @" (Select C.value('@TransId','bigint') From @input.nodes('/GeneralSettings/PDCSettings/PDCSettingsData') T(C)) as TransId,  " + Environment.NewLine +
                   @" @input as GeneralSettingsData  " + Environment.NewLine +
                   @" End ";
        }

        private XElement GetGeneralSettingsXElementData()
        {
            // Builds GeneralSettings holding PDCSettings and then PDCSettingsData. Both MenuItemId
            // values are the integer of MstTypeId.Module_General, and both TransId values are 0.
            // The PDCAccountId of 0 is overwritten in SQL by the modify step of the general
            // settings script.
            return new XElement("GeneralSettings",
                        new XAttribute("MenuItemId", (int)MstTypeId.Module_General),
                        new XAttribute("TransId", 0),
                        new XElement("PDCSettings",

                            new XElement("PDCSettingsData",
                            new XAttribute("MenuItemId", (int)MstTypeId.Module_General),
                            new XAttribute("TransId", 0),
                            new XAttribute("PDCAccountId", 0))));
        }

        /// <summary>
        /// Command Execution
        /// </summary>
        /// <param name="script"></param>
        private bool CommandExecution(string script)
        {
            // Runs one script on a new connection with no time limit. Null or empty text returns
            // true without connecting. An error shows its message and returns false, so callers
            // that do not read the result carry on after a failure.
            bool result = false;
            if (!string.IsNullOrEmpty(script))
            {
                try
                {
                    SqlConnection conn = new SqlConnection(LoginUserSession._connectionString);
                    conn.Open();
                    using (conn)
                    {
                        SqlCommand sq = new SqlCommand(script, conn);
                        sq.CommandTimeout = 0;
                        // The script may hold several statements, such as a USE followed by
                        // DELETEs, and they all run as one batch.
                        sq.ExecuteNonQuery();
                    }
                    conn.Close();
                    result = true;
                }
                catch (Exception ex)
                {
                    msh.MessageBox(MessageType.Error, ex.Message);
                }
            }
            else return true;
            return result;
        }

        private static string QuoteIdentifier(string name)
        {
            // Wraps a name in brackets and doubles every closing bracket, so a]b becomes [a]]b].
            // Null becomes [], an empty bracketed name.
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        private static string QuoteLiteral(string value)
        {
            // Doubles single quotes for use inside a quoted literal, so it's becomes it''s. Null
            // becomes an empty string. The result has no surrounding quotes, so callers add them.
            return (value ?? string.Empty).Replace("'", "''");
        }
        #endregion
        #region Events
        private void ckbMasters_Checked(object sender, RoutedEventArgs e)
        {
            // Only IsEnabled changes here. The checked state and the bound flags of the four
            // configuration boxes are left as they were.
            ckbTransactionConfigurations.IsEnabled = false;
            ckbReportConfigurations.IsEnabled = false;
            ckbVSConfigurations.IsEnabled = false;
            ckbPrintDesigns.IsEnabled = false;
        }

        private void ckbMasters_Unchecked(object sender, RoutedEventArgs e)
        {
            // Re-enables the same four configuration boxes.
            ckbTransactionConfigurations.IsEnabled = true;
            ckbReportConfigurations.IsEnabled = true;
            ckbVSConfigurations.IsEnabled = true;
            ckbPrintDesigns.IsEnabled = true;
        }

        private async void btnResetTableData_Click(object sender, RoutedEventArgs e)
        {
            // Runs only the transaction-table deletion, with no backup or restore. Deletes go to
            // the database named by the current value of the company box, while the table lists
            // still come from the connected database.
            var result = await DeleteTransData();
            if (!result)
            {
                msh.MessageBox(MessageType.Information, "Transactions Data deletion Failed");
            }
            else
            {
                msh.MessageBox(MessageType.Information, "Transactions Data deleted Successfully.");
            }
        }
        #endregion
    }
}
