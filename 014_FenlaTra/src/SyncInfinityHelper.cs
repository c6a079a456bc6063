/*
 * Runs the client's synchronization workflows against the sync server, and then ends or restarts
 * the application. Every public sync entry point first awaits SyncValidations and then calls the
 * download and upload helpers in a fixed order: masters, admin data, tool masters and
 * transactions, transaction download, transaction upload. ClosingApplication then runs the
 * offline-sync update procedure, tells the user and relaunches the application. When the shared
 * _isSchedulerSync flag is set, it only writes the message to the monthly SyncSchedulerLog file
 * and leaves the process running. UpdatePendingTransEntityIdInBranch compares voucher ids between
 * the client and server databases to reset the entity counter and queue missing uploads.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FenlaTra.Designs;
using FenlaTra.Helpers;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;
using static FenlaTra.Designs.InfinitySyncWindowUC;

namespace FenlaTra
{
    public class SyncInfinityHelper
    {
        /// <summary>
        /// Helpers shared by every method in this instance: mode validation, message display,
        /// connectivity checks, release-number comparison and stored-procedure calls.
        /// </summary>
        private ModeHelper mh = new ModeHelper();
        private SynMSGHelper msh = new SynMSGHelper();
        private Sync_Conn_Checking_Helper cch = new Sync_Conn_Checking_Helper();
        private Sync_Validate_ReleaseNo vrn = new Sync_Validate_ReleaseNo();
        private DataConnHelper dch = new DataConnHelper();
        /// <summary>
        /// Checks the network first and returns false when it is down. When client validation fails
        /// it returns true without syncing, so only a failed connection check after passing
        /// validation reports false, together with a connection-string message.
        /// </summary>
        public async Task<Boolean> SynchronizationProcessForInfinityInNewlyCreatedDataBase(long branchId)
        {
            Boolean isDBCreated = false;
            if (cch.IsNetworkIsAvailable(msh))
            {
                if (mh.GetClientValidation())
                {

                    if (await cch.CheckConnection())
                    {
                        // The first-sync helper runs synchronously here, so true is returned only
                        // after it has finished.
                        new Infinity_FirstSync_Helper().SyncProcessForNewlyCreatedDB(branchId);
                        isDBCreated = true;
                    }
                    else
                        msh.CommonMsg("Please Check Connection String");
                }
                else
                {
                    isDBCreated = true;
                }

            }
            return isDBCreated;
        }
        /// <summary>
        /// The full sync runs each stage only after validation succeeds. Masters and admin data
        /// come before the tool and transaction stages, and the last-sync stamps are written only
        /// after the upload.
        /// </summary>
        public async void SynchronizationAllProcessForInfinityModule()
        {
            if (await SyncValidations())
            {
                new Infinity_Down_Mst_Helper().DownloadMastersDataProcessForInfinity();
                new Infinity_Down_AdminData_Helper().DownloadAdminDataProcessforInfinity();
                Sync_ToolHelper sth = new Sync_ToolHelper();
                // The second argument selects the tool kind: 1 pairs with the master tool-type
                // query and 2 with the transaction tool query, matching the values passed to
                // InfinitySyncDynamicUC below.
                sth.SyncProcessForTools("Select Id from dbo.FusilToolMstTypes", 1);
                sth.SyncProcessForTools("Select Id from dbo.FusilTransTool", 2);
                new Infinity_Down_Trans_Helper().DownloadTransData();
                new Infinity_Up_Trans_Helper().UploadingTransactionsProcessForInfinityInDBClient();
                LastSyncDetailsInsertForNewSync();
                ClosingApplication("Synchronized Successfully.");
            }
        }
        /// <summary>
        /// Replaces the whole Sync_LastSyncDetails table with one row per LastSyncDetails task, all
        /// with the same date and time, in a single batch. It then sets the DisableNewSyncProcess
        /// option to Enable = 0, updating the row if it exists and inserting it under menu item
        /// 9921 otherwise.
        /// </summary>
        private void LastSyncDetailsInsertForNewSync()
        {
            string disEnabQuery = "if exists(select OptionName from dbo.Options where OptionName ='DisableNewSyncProcess')\r\nbegin\r\nupdate dbo.Options set Enable = 0 where OptionName='DisableNewSyncProcess'\r\nend\r\nelse\r\nbegin\r\nInsert into dbo.Options (MenuItemId, Module, OptionName, Enable) values\r\n(9921,'General','DisableNewSyncProcess',0)\r\nend";

            DateTime currentTime = DateTime.Now;
            // The date is written as yyyy-MM-dd and the time as HH:mm:ss.fff, so the two values
            // can be stored in separate columns.
            string dateOnly = currentTime.ToString("yyyy-MM-dd");
            string timeOnly = string.Format("{0:HH:mm:ss.fff}", DateTime.Now);
            // The leading Delete means that only the latest sync time per task is kept, never a
            // history of syncs.
            string insertQry = "Delete from dbo.Sync_LastSyncDetails\r\nInsert into dbo.Sync_LastSyncDetails (TaskName,CreatedDate,CreatedTime)values " +
                "\r\n" +
                $"('{LastSyncDetails.BatchMstDownload.ToString()}','{dateOnly}','{timeOnly}')," +
                $"\r\n('{LastSyncDetails.BatchMstEditDownload.ToString()}','{dateOnly}','{timeOnly}')," +
                $"\r\n('{LastSyncDetails.CustomerMstDownloadAndUpload.ToString()}','{dateOnly}','{timeOnly}')," +
                $"\r\n('{LastSyncDetails.CustomerMstEditDownloadAndUpload.ToString()}','{dateOnly}','{timeOnly}')," +
                $"\r\n('{LastSyncDetails.DeleteTransDownloadAndUpload.ToString()}','{dateOnly}','{timeOnly}')," +
                $"\r\n('{LastSyncDetails.EditTransDownloadAndUpload.ToString()}','{dateOnly}','{timeOnly}')," +
                $"\r\n('{LastSyncDetails.MstDownload.ToString()}','{dateOnly}','{timeOnly}')," +
                $"\r\n('{LastSyncDetails.MstEditDownload.ToString()}','{dateOnly}','{timeOnly}')," +
                $"\r\n('{LastSyncDetails.TransDownloadAndUpload.ToString()}','{dateOnly}','{timeOnly}')" +
                "" + Environment.NewLine + disEnabQuery + "";

            GetDataBaseResultHelper gdbrh = new GetDataBaseResultHelper();
            gdbrh.ExecuteQueryFromDB(insertQry);
        }
        /// <summary>
        /// This is the same stage sequence as the full sync, gated also by
        /// CheckZRASmartInvoicesPending, but it does not write the last-sync stamps.
        /// </summary>
        public async void ZRAUploadAndSynchronizationAllProcessForInfinityModule()
        {
            if (await SyncValidations())
            {
                if (await CheckZRASmartInvoicesPending())
                {
                    new Infinity_Down_Mst_Helper().DownloadMastersDataProcessForInfinity();
                    new Infinity_Down_AdminData_Helper().DownloadAdminDataProcessforInfinity();
                    Sync_ToolHelper sth = new Sync_ToolHelper();
                    sth.SyncProcessForTools("Select Id from dbo.FusilToolMstTypes", 1);
                    sth.SyncProcessForTools("Select Id from dbo.FusilTransTool", 2);
                    new Infinity_Down_Trans_Helper().DownloadTransData();
                    new Infinity_Up_Trans_Helper().UploadingTransactionsProcessForInfinityInDBClient();
                    ClosingApplication("Synchronized Successfully.");
                }

            }
        }
        /// <summary>
        /// Scheduler runs return true at once. For interactive runs, every branch of the URL test
        /// also returns true as written, so callers continue whenever SyncValidations has passed.
        /// </summary>
        public async Task<Boolean> CheckZRASmartInvoicesPending()
        {

            if (CalroVio.Enums.LoginUserSessionForDataLib._isSchedulerSync == true)
                return true;
            else
            {
                if (!CalroVio.Enums.LoginUserSessionForDataLib._isSchedulerSync && LoginUserSession.ZRAURL != "" && LoginUserSession.ZRAURL != null)
                {
                    return true;
                }
                else
                    return true;

            }

        }
        public async void MastersAndTransDataSynchronizationProcessForInfinityModule()
        {
            if (await SyncValidations())
            {

                new Infinity_Down_Mst_Helper().DownloadMastersDataProcessForInfinity();
                new Infinity_Down_Trans_Helper().DownloadTransData();
                new Infinity_Up_Trans_Helper().UploadingTransactionsProcessForInfinityInDBClient();
                ClosingApplication("Masters and Transactions Data Synchronized Successfully.");
            }
        }
        public async void AdminDataSyncForInfinityModule()
        {
            if (await SyncValidations())
            {
                new Infinity_Down_AdminData_Helper().DownloadAdminDataProcessforInfinity();
                ClosingApplication("Admin Data Synchronized Successfully.");
            }

        }
        public async void MastersDataSyncForInfinityModule()
        {
            if (await SyncValidations())
            {
                new Infinity_Down_Mst_Helper().DownloadMastersDataProcessForInfinity();
                ClosingApplication("Masters Data Synchronized Successfully.");
            }

        }
        /// <summary>
        /// Instead of syncing directly, this swaps the sync window's content for a dynamic
        /// selection control in mode 1 (tool masters). DynamicToolTransDataSyncForInfinityModule
        /// does the same with mode 2.
        /// </summary>
        public async void DynamicToolMastersDataSyncForInfinityModule(InfinitySyncWindowUC syncWin)
        {
            if (await SyncValidations())
            {
                syncWin.SetChildrenLayout(new InfinitySyncDynamicUC(syncWin, 1));
            }

        }
        public async void DynamicToolTransDataSyncForInfinityModule(InfinitySyncWindowUC syncWin)
        {
            if (await SyncValidations())
            {
                syncWin.SetChildrenLayout(new InfinitySyncDynamicUC(syncWin, 2));
            }

        }
        public async void UploadTransactionDataForInfinityModule()
        {
            if (await SyncValidations())
            {
                new Infinity_Up_Trans_Helper().UploadingTransactionsProcessForInfinityInDBClient();
                ClosingApplication("Upload Transactions Data Synchronized Successfully.");
            }

        }
        public async void DownloadTransactionDataForInfinityModule()
        {
            if (await SyncValidations())
            {
                new Infinity_Down_Trans_Helper().DownloadTransData();
                ClosingApplication("Download Transactions Data Synchronized Successfully.");
            }

        }
        /// <summary>
        /// Works in two passes. First it resets the server-side entity counter to just below the
        /// first branch voucher the client lacks. Then it queues into VoucherSynchronizationData
        /// every client voucher the server lacks, so the next full sync uploads it. Both passes use
        /// the first branch in _userRequiredBranchesList.
        /// </summary>
        public async void UpdatePendingTransEntityIdInBranch()
        {
            if (await SyncValidations())
            {
                MSGHelper msgh = new MSGHelper();
                if (msgh.MessageBox(CalroVio.Enums.MessageType.Question, "Please complete once sync all process before updating. Are you sure, want to update transdata?", "Yes", "No"))
                {
                    string sqlToGetTransIdFormBranchTransactionsInClient = "select a.TransId From dbo.Voucher a\r\njoin dbo.FHeader b on a.TransId = b.TransId";

                    // Client voucher ids are collected as ReportData elements under a Report root
                    // and passed to the sync database as an XML string, which OPENXML shreds into
                    // a table variable.
                    DataTable dtInserted = new GetDataBaseResultHelper().GetDataTableByQueryForClient(sqlToGetTransIdFormBranchTransactionsInClient);
                    if (dtInserted != null && dtInserted.Rows.Count > 0)
                    {
                        XElement xEle = new XElement("Report");
                        foreach (DataRow r in dtInserted.Rows)
                        {
                            XElement child = new XElement("ReportData", new XAttribute("TransId", r["TransId"]));
                            xEle.Add(child);
                        }
                        // On the sync side, the query selects the branch's vouchers that are
                        // missing from the client XML, orders them by EntityId and returns the
                        // first EntityId minus one. For example, if the branch holds 101, 102 and
                        // 103 and the client has only 101, the rows are 102 and 103 and the result
                        // is 101.
                        string sqlToGetTransData = string.Format
                            ("\r\ndeclare @input as xml set @input = '{0}'\r\nDeclare @xmlCountImportingAccountWithProperties int \r\nexec sp_xml_preparedocument @xmlCountImportingAccountWithProperties output, @input \r\nDECLARE @TransIdTemp TABLE\r\n(TransId bigint)\r\nINSERT INTO  @TransIdTemp(TransId)    \r\nSelect TransId\r\nFrom Openxml(@xmlCountImportingAccountWithProperties, '/Report/ReportData')    \r\nWith(TransId bigint)   \r\n\r\nselect a.EntityId, a.TransId into #temp1 From dbo.Voucher a\r\njoin dbo.FHeader b on a.TransId = b.TransId \r\nwhere BranchId = {1}\r\n\r\nselect * into #temp2 from #temp1\r\nwhere TransId not in (SElect TransId from @TransIdTemp)\r\norder by EntityId \r\n\r\nselect top(1) (EntityId)-1 as EntityId from #temp2\r\ndrop table #temp1,#temp2"
                            , xEle, LoginUserSession._userRequiredBranchesList[0].BranchId);
                        DataTable dtUpdatedLastEntityId = new GetDataBaseResultHelper().GetDataTableByQueryForSync(sqlToGetTransData);
                        if (dtUpdatedLastEntityId != null && dtUpdatedLastEntityId.Rows.Count > 0)
                        {
                            // This value sets LastEntityIdForTransaction, so numbering resumes
                            // right after the last voucher the client already holds. If the query
                            // returns no row, the counter is left unchanged.
                            string sqlUpdateMaxTransId = "update dbo.MaxEntityIdData set LastEntityIdForTransaction = " + dtUpdatedLastEntityId.Rows[0]["EntityId"].ToString();
                            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(sqlUpdateMaxTransId)))
                            {
                            }
                        }
                    }
                    // Server ids are gathered in the reverse direction: vouchers of the branch,
                    // plus vouchers linked to it through FLinkedData with LinkedId equal to the
                    // branch id. UNION ALL keeps duplicates, and the NOT IN test below ignores
                    // them.
                    string sqlToGetTransIdFormBranchTransactions = string.Format("select a.TransId From dbo.Voucher a\r\njoin dbo.FHeader b on a.TransId = b.TransId\r\nwhere BranchId = {0} " +
                        "\r\nUnion all\r\nselect a.TransId From dbo.Voucher a\r\njoin dbo.FHeader b on a.TransId = b.TransId\r\njoin dbo.FLinkedData fl on a.TransId = fl.TransId\r\nwhere fl.LinkedId ={1} ", LoginUserSession._userRequiredBranchesList[0].BranchId, LoginUserSession._userRequiredBranchesList[0].BranchId);
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQueryForSync(sqlToGetTransIdFormBranchTransactions);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        XElement xEle = new XElement("Report");
                        foreach (DataRow r in dt.Rows)
                        {
                            XElement child = new XElement("ReportData", new XAttribute("TransId", r["TransId"]));
                            xEle.Add(child);
                        }
                        // Runs on the client. It keeps vouchers absent from the server list that
                        // are also not already queued in VoucherSynchronizationData, so running
                        // this method twice does not queue a voucher twice.
                        string sqlToGetTransIdFormBranchTransactionsNotExistsInClient = string.Format("declare @input as xml set @input = '{0}'\r\nDeclare @xmlCountImportingAccountWithPropertiess int \r\nexec sp_xml_preparedocument @xmlCountImportingAccountWithPropertiess output, @input \r\nDECLARE @TransIdTempp TABLE\r\n(TransId bigint)\r\nINSERT INTO  @TransIdTempp(TransId)    \r\nSelect TransId\r\nFrom Openxml(@xmlCountImportingAccountWithPropertiess, '/Report/ReportData')    \r\nWith(TransId bigint)  " +
                            "\r\n\r\nselect a.TransId\r\nFrom dbo.Voucher a\r\njoin dbo.FHeader b on a.TransId = b.TransId \r\nwhere  a.TransId not in (SElect TransId from @TransIdTempp)\r\nand a.TransId not in (select TransId From dbo.VoucherSynchronizationData)\r\norder by a.EntityId", xEle);
                        DataTable transIdsNotQueued = new GetDataBaseResultHelper().GetDataTableByQueryForClient(sqlToGetTransIdFormBranchTransactionsNotExistsInClient);
                        if (transIdsNotQueued != null && transIdsNotQueued.Rows.Count > 0)
                        {
                            StringBuilder sbInsertUploadingTransData = new StringBuilder();
                            foreach (DataRow r in transIdsNotQueued.Rows)
                            {
                                // One INSERT per voucher is appended, and all of them are sent as
                                // a single batch.
                                string sqlInsertUploadingTransData = string.Format("Insert Into dbo.VoucherSynchronizationData(TransId) Values ({0})", r["TransId"]);
                                sbInsertUploadingTransData.AppendLine(sqlInsertUploadingTransData);
                            }
                            if (!string.IsNullOrEmpty(sbInsertUploadingTransData.ToString()))
                            {
                                if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(sbInsertUploadingTransData.ToString())))
                                {
                                }
                            }
                        }
                    }
                    // The closing message is shown whenever the user confirmed, even when neither
                    // pass found any rows.
                    msh.CommonMsg("Not uploaded tansdata resolved.\nPlease complete once again sync all process. ");
                }
            }

        }
        /// <summary>
        /// The checks run in this order: server mode must be off, client validation on, then the
        /// connection, network, server availability and equal release numbers. Only a server-mode
        /// block or a failed connection check shows a message here; the other checks pass msh to
        /// their helpers or fail without a message.
        /// </summary>
        public async Task<Boolean> SyncValidations()
        {
            if (!mh.GetServerValidation())
            {

                if (mh.GetClientValidation())
                {
                    if (await cch.CheckConnection())
                    {
                        if (cch.IsNetworkIsAvailable(msh))
                        {
                            if (cch.ServerAvailabilityCheckingProcess(msh))
                            {
                                if (vrn.ValidateAppandServerDBReleaseNoIsEquals())
                                {
                                    return true;
                                }
                            }

                        }
                    }
                    else
                        msh.CommonMsg("Please Check Connection String");
                }


            }
            else
            {
                msh.CommonMsg("Server, Could not be Synchronized.");

            }
            return false;
        }
        /// <summary>
        /// Interactive runs first apply the offline-sync update procedure, then show the message
        /// and hand over to the checking helper to close and relogin. Scheduler runs only log the
        /// message and keep the process alive.
        /// </summary>
        public void ClosingApplication(string msg)
        {
            if (!CalroVio.Enums.LoginUserSessionForDataLib._isSchedulerSync)
            {
                OfflineSyncExecutionProcedureProcess();
                msh.CommonMessageBox(msg + " Please relogin the application.");
                cch.ClosingandRelogintheApplication();
            }
            else
                SyncSchedulerLog.WriteErrorLog(msg);


        }
        /// <summary>
        /// The overload lets callers choose how to notify. A logout gets a toast, an interactive
        /// run gets a message box, and a scheduler-origin call gets a Done row in VelleVoStatus
        /// instead of any dialog. Closing then relaunches the application only when isfromlogout is
        /// false.
        /// </summary>
        public void ClosingApplication(string msg,bool isfromlogout,bool isfromSyncScheduler,string taskname,string tasktime)
        {
            if (!CalroVio.Enums.LoginUserSessionForDataLib._isSchedulerSync)
            {
                OfflineSyncExecutionProcedureProcess();

                if (!isfromSyncScheduler)
                {
                    if (isfromlogout)
                        new ToastMSGHelper().ToastMessage(MessageType.Information, msg + " Please relogin the application.");
                    else
                        msh.CommonMessageBox(msg + " Please relogin the application.");
                }
                else
                {
                    // Single quotes in the task name and time are doubled so they can sit inside
                    // SQL string literals, and null values become empty strings. Only the date
                    // part of the current time is stored.
                    string query = "Insert into dbo.VelleVoStatus (TaskName,ScheduleTime,SyncDate,SyncStatus) values\r\n('"+ (taskname ?? "").Replace("'", "''") + "','"+ (tasktime ?? "").Replace("'", "''") + "','"+ DateTime.Now.ToString("yyyy-MM-dd") + "','Done')";
                    new GetDataBaseResultHelper().GetResultFromDB(query);
                }

                ClosingandRelogintheApplication(isfromlogout);
            }
            else
                SyncSchedulerLog.WriteErrorLog(msg);

        }
        /// <summary>
        /// Shutdown is requested first, but the rest of this method still runs in the current call.
        /// The user log entry is written with code 2, and unless the call came from logout, the
        /// entry assembly is started again as a new process if its file still exists.
        /// </summary>
        public void ClosingandRelogintheApplication(bool isfromlogout)
        {

            Application.Current.Shutdown();
            LogHelper lh = new LogHelper();
            lh.WriteUserLog(2);
            if (!isfromlogout)
            {
                string appPath = Assembly.GetEntryAssembly().Location;
                if (System.IO.File.Exists(appPath))
                {
                    System.Diagnostics.Process.Start(appPath);
                }
            }


        }

        #region offlineSync
        /// <summary>
        /// Fetches the current script text of the offline-sync update procedure from the sync
        /// server. It then recreates the procedure locally by dropping any existing copy and
        /// executing the script, and runs it with the current user id only when the create batch
        /// returned an empty result.
        /// </summary>
        private void OfflineSyncExecutionProcedureProcess()
        {
            XElement xEle = new XElement("ReportData", new XAttribute("SPName", CalroVio.Enums.SPName.FI_Sp_OfflineSync_ExeUpdateScript.ToString()));
            string sqlQuery = dch.GetResultFromDataBaseForSync(CalroVio.Enums.SPName.FI_Sp_OfflineSync_GetExeUpdateScript.ToString(), xEle, CalroVio.Enums.TransType.FusilScriptExecution.ToString());
            if (!string.IsNullOrEmpty(sqlQuery))
            {
                // The script is placed inside an nvarchar literal, so its single quotes are
                // doubled. Otherwise the first quote in the procedure body would end the literal
                // early.
                sqlQuery = sqlQuery.Replace("'", "''");
                string sqlDropCreatePRoc = @" Declare @spScript nvarchar(max) set @spScript ='" + sqlQuery + @"'
                                            If Exists(select Name from sys.procedures Where Name ='" + CalroVio.Enums.SPName.FI_Sp_OfflineSync_ExeUpdateScript.ToString() + @"')
                                              Begin
                                              declare @dropPro nvarchar(max)  set @dropPro = 'drop procedure " + CalroVio.Enums.SPName.FI_Sp_OfflineSync_ExeUpdateScript.ToString() + @"'
                                              exec sp_executesql @dropPro
                                              End
                                              exec sp_executesql @spScript ";
                if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(sqlDropCreatePRoc)))
                {
                    new GetDataBaseResultHelper().GetResultBySPName(CalroVio.Enums.SPName.FI_Sp_OfflineSync_ExeUpdateScript.ToString(), CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString());
                }
            }
        }

        #endregion
    }
    /// <summary>
    /// Appends timestamped lines to a per-month text file under _syncLogFilePath. The file name is
    /// SyncLogFile followed by the full month name in the current culture and the four-digit year,
    /// so a new file starts each month. The folder is created on demand.
    /// </summary>
    public static class SyncSchedulerLog
    {
        /// <summary>
        /// Writes the exception's Source and Message separated by a semicolon. Any failure while
        /// logging is swallowed, so logging can never throw into the sync flow.
        /// </summary>
        public static void WriteErrorLog(Exception ex)
        {
            StreamWriter sw = null;
            try
            {
                string sLogFormat = CalroVio.Enums.LoginUserSessionForDataLib._syncLogFilePath;

                string sYear = DateTime.Now.ToString("MMMM") + DateTime.Now.Year.ToString();

                string sPathName = sLogFormat + "\\" + "SyncLogFile" + sYear + ".txt";

                DirectoryInfo dirQuery = new DirectoryInfo(sLogFormat);

                if (!dirQuery.Exists)
                {
                    dirQuery.Create();
                }


                sw = new StreamWriter(sPathName, true);

                sw.WriteLine(DateTime.Now.ToString() + ":" + ex.Source.ToString().Trim() + ";" + ex.Message.ToString());
                sw.Flush();
                sw.Close();
            }
            catch
            {

            }


        }
        /// <summary>
        /// Same file and folder rules as the exception overload, but it writes the message text as
        /// given. The scheduler path of ClosingApplication uses this overload for success messages
        /// as well.
        /// </summary>
        public static void WriteErrorLog(string Message)
        {
            try
            {
                string sLogFormat = CalroVio.Enums.LoginUserSessionForDataLib._syncLogFilePath;

                string sYear = DateTime.Now.ToString("MMMM") + DateTime.Now.Year.ToString();

                string sPathName = sLogFormat + "\\" + "SyncLogFile" + sYear + ".txt";

                DirectoryInfo dirQuery = new DirectoryInfo(sLogFormat);

                if (!dirQuery.Exists)
                {
                    dirQuery.Create();
                }


                StreamWriter sw = new StreamWriter(sPathName, true);

                sw.WriteLine(DateTime.Now.ToString() + ":" + Message);
                sw.Flush();
                sw.Close();
            }
            catch
            {

            }


        }
    }
}
