/*
 * Runs SQL Server stored procedures for the application, either directly through ADO.NET or
 * through the WCF ServerServicesClient, and picks the route from the integer "Mode" app setting
 * that the constructor reads. For the general entry points, modes 1, 4 and 5 go straight to the
 * database on the user connection string and every other mode goes to the service. The scheduler
 * ("Syn") entry points go direct only in mode 5, using the server connection string. Most
 * procedures take an XML @input and an NVarChar @transType and return either text built from the
 * first column or a DataTable. Failures are mostly caught and reported through message boxes,
 * toasts, text logs or XML error files, so callers usually get an empty string, an empty table or
 * the exception text instead of an exception. Upload methods also post progress lines to a WPF
 * ListBox through the application dispatcher.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using DorbeVio.ServiceReference1;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using System.Windows.Input;
using System.Windows;
using System.Threading.Tasks;
using CalroVio.Helpers;
using System.Windows.Controls;
using System.Data.Common;

namespace DorbeVio
{
    public partial class HostManager
    {
        /// <summary>
        /// Shared service client for this instance. Routing methods that use it replace it with a
        /// newly opened client whenever its state is not Opened, so later calls reuse the
        /// replacement. It stays null if the constructor fails before assigning it.
        /// </summary>
        public ServerServicesClient _client;
        /// <summary>
        /// Routing switch read from the "Mode" setting. Values 1, 4 and 5 select direct SQL in the
        /// general methods, and 5 also selects the server connection string in the scheduler
        /// methods. A missing setting converts to 0, which takes the service route.
        /// </summary>
        public int _appConfigFileMode;
        /// <summary>
        /// Message boxes are used by the interactive direct-SQL paths. Toasts are used by the sync
        /// and scheduler paths and by the service-result failure handler.
        /// </summary>
        private MSGHelper _msgh = new MSGHelper();
        private ToastMSGHelper _tmsgh = new ToastMSGHelper();

        /// <summary>
        /// If creating or opening the service client throws, the error is swallowed. The mode is
        /// read first, so local modes still take their own path; service calls can then hit a
        /// null or faulted client.
        /// </summary>
        public HostManager()
        {
            try
            {
                // Convert.ToInt32 returns 0 for a null string, so an absent key gives mode 0
                // without an exception. A non-numeric value throws FormatException; the empty
                // catch swallows it, leaving mode 0 and _client null.
                _appConfigFileMode = Convert.ToInt32(ConfigurationManager.AppSettings["Mode"]);
                _client = new ServerServicesClient();
                _client.Open();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports true only for modes 4 and 5. Callers test mode 1 on its own first, so modes 1, 4
        /// and 5 together are the set that bypasses the service.
        /// </summary>
        public bool GetClientValidation()
        {
            // If the mode is Client and Scheduler then it should be Non Service
            if (_appConfigFileMode == 4 || _appConfigFileMode == 5)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// In modes 1, 4 and 5, runs the procedure locally through GetDataTableNonServiceResult on
        /// the user connection string and returns the filled table, which is named LandevelTable.
        /// </summary>
        public DataTable GetDataTableResult(string spName, XElement input, string transType)
        {
            DataTable dt = null;
            // The mode 1 branch and the client-validation branch make the same call. They differ
            // only in which condition selected them.
            if (_appConfigFileMode == 1)
            {
                return GetDataTableNonServiceResult(LoginUserSessionForDataLib._connectionString, spName, input, transType);
            }
            else if (GetClientValidation())
            {
                return GetDataTableNonServiceResult(LoginUserSessionForDataLib._connectionString, spName, input, transType);
            }
            if (_client.State != CommunicationState.Opened)
            {
                _client = new ServerServicesClient();
                _client.Open();
                if (_client.State == CommunicationState.Opened)
                {

                }
            }
            return dt;
        }

        /// <summary>
        /// Fills a DataTable with every result row through a SqlDataAdapter. On error it still
        /// returns the table object, which is empty or partly filled, and shows a message box
        /// chosen by matching the exception text.
        /// </summary>
        private DataTable GetDataTableNonServiceResult(string cs, string spName, XElement input, string transType)
        {
            DataTable dt = new DataTable("LandevelTable");
            try
            {
                SqlConnection myConnection = new SqlConnection(cs);
                myConnection.Open();
                using (myConnection)
                {
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = myConnection;
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.CommandText = spName;
                    // The XElement goes to the procedure as XML text through ToString(). A null
                    // input throws NullReferenceException inside the try, which then reaches the
                    // message-box handling below.
                    myCommand.Parameters.Add("@input", SqlDbType.Xml);
                    myCommand.Parameters.Add("@transType", SqlDbType.NVarChar);
                    myCommand.Parameters["@input"].Value = input.ToString();
                    myCommand.Parameters["@transType"].Value = transType;
                    // A timeout of 0 means the command never times out, so a slow procedure blocks
                    // this call until it finishes.
                    myCommand.CommandTimeout = 0;
                    using (SqlDataAdapter sqldataAdapter = new SqlDataAdapter(myCommand))
                    {
                        sqldataAdapter.Fill(dt);
                    }
                }
                myConnection.Close();
            }
            catch (Exception ex)
            {
                // Errors are classified by substring, and key violations are told apart by the
                // table name that ends the SQL Server message. For example, a message ending in
                // 'dbo.MstRates'. shows the duplicate-price text, and any other table shows the
                // generic text followed by the raw message.
                if (ex.Message.Contains("Violation of PRIMARY KEY constraint") || ex.Message.Contains(" Violation of UNIQUE KEY constraint"))
                {
                    if (ex.Message.EndsWith("'dbo.Mst'."))
                    {
                        _msgh.MessageBox(MessageType.Error, "Given Name already exists. Please change the Name.");
                    }
                    else if (ex.Message.EndsWith("'dbo.MstRates'."))
                    {
                        _msgh.MessageBox(MessageType.Error, "Already Prices Added to Product for the Given Date.");
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Given Properties Data is incorrect. \n " + ex.Message);
                    }
                }
                else if (ex.Message.Contains("The INSERT statement conflicted with the FOREIGN KEY constraint"))
                {
                    _msgh.MessageBox(MessageType.Error, ex.Message);
                }
                else if (ex.Message.Contains("with the FOREIGN KEY constraint"))
                {
                    _msgh.MessageBox(MessageType.Error, "Please Check the Entered Data.");
                }
                else if (!ex.Message.Contains("'\x001B', hexadecimal value 0x1B, is an invalid character."))
                {
                    _msgh.MessageBox(MessageType.Error, ex.Message);
                }
            }
            return dt;
        }

        #region Client
        /// <summary>
        /// Returns the procedure output as one string. In modes 1, 4 and 5 the text comes from
        /// GetNonServiceResult, which returns the exception message on failure. In other modes it
        /// comes from the service's CommonMst. If the client still cannot reach Opened after one
        /// reopen, the result is an empty string. Service calls here have no try block, so their
        /// exceptions reach the caller.
        /// </summary>
        public string GetResult(string spName, XElement input, string transType)
        {
            string output = string.Empty;
            if (_appConfigFileMode == 1)
            {
                return GetNonServiceResult(LoginUserSessionForDataLib._connectionString, spName, input, transType);
            }
            else if (GetClientValidation()) //For Client
            {
                return GetNonServiceResult(LoginUserSessionForDataLib._connectionString, spName, input, transType);
            }
            //For Client
            if (_client.State == CommunicationState.Opened)
            {
                output = _client.CommonMst(spName, input, transType);
            }
            else
            {
                // Assigning the field, not a local, means the reopened client is kept for every
                // later call on this HostManager.
                _client = new ServerServicesClient();
                _client.Open();
                if (_client.State == CommunicationState.Opened)
                {
                    output = _client.CommonMst(spName, input, transType);
                }
            }
            return output;
        }

        /// <summary>
        /// Always runs locally on the user connection string, whatever the mode. It uses the sync
        /// variant, whose errors are toasted and written to XML files or the service log rather
        /// than shown in message boxes.
        /// </summary>
        public string GetResultForClient(string spName, XElement input, string transType)
        {
            return GetNonServiceResultForSync(LoginUserSessionForDataLib._connectionString, spName, input, transType);
        }

        /// <summary>
        /// Sends a DataTable to the procedure through GetNonServiceResultForSyncByType on the user
        /// connection string, passing the fixed argument 3. No error handling is added at this
        /// level.
        /// </summary>
        public async Task<string> GetResultForClientByType(string spName,DataTable typeData)
        {
             return await GetNonServiceResultForSyncByType(LoginUserSessionForDataLib._connectionString, spName, typeData, 3);
        }

        /// <summary>
        /// Awaitable version of GetResultForClient. It always queries the user connection string
        /// through the async-reading helper.
        /// </summary>
        public async Task<string> GetTaskResultForClient(string spName, XElement input, string transType)
        {
            return await GetTaskNonServiceResultForSync(LoginUserSessionForDataLib._connectionString, spName, input, transType);
        }
        #endregion
        #region Scheduler
        /// <summary>
        /// Scheduler entry point. Mode 5 queries the server database directly; any other mode uses
        /// _client and reopens it once if needed. A service result is returned only when
        /// GetMessageIfExceptionOccured accepts it. A server failure envelope is logged and toasted
        /// by that helper, and this method then returns an empty string. A null client outside mode
        /// 5 also returns an empty string.
        /// </summary>
        public string GetResultForSyn(string spName, XElement input, string transType)
        {
            string output = string.Empty;
            try
            {
                if (_appConfigFileMode == 5)
                {
                    return GetNonServiceResultForSync(LoginUserSessionForDataLib.ServerConnectionString, spName, input, transType);
                }
                else if (_client != null)
                {
                    if (_client.State == CommunicationState.Opened)
                    {
                        string result = _client.CommonMstForSync(spName, input, transType);
                        // True means a normal result. For example, a reply whose first line is
                        // "Exception Occured@@" makes the helper return false, so the code falls
                        // through and output stays empty.
                        if (GetMessageIfExceptionOccured(result))
                        {
                            return result;
                        }
                    }
                    else
                    {
                        _client = new ServerServicesClient();
                        _client.Open();
                        if (_client.State == CommunicationState.Opened)
                        {
                            string result = _client.CommonMstForSync(spName, input, transType);
                            if (GetMessageIfExceptionOccured(result))
                            {
                                return result;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Local exceptions, such as a failed Open or a service fault, are written to a
                // timestamped XML file and toasted. Their text is returned, so callers see either
                // data, an empty string, or an exception message.
                WriteErrorDetialsInXMLFile(" SP Name :" + spName, input, "Trans Type :" + transType, ex.Message);
                _tmsgh.ToastMessage(MessageType.Error, ex.Message);
                output = ex.Message;
            }
            return output;
        }
        /// <summary>
        /// Uploads each list entry's table. Mode 5 uses the connection-string overload, which runs
        /// one database transaction. Other modes call the service's UploadSyncData once per entry,
        /// so each service call stands alone. After the loop, output holds the raw result of the
        /// last entry the failure check rejected, or an empty string when none were rejected.
        /// </summary>
        public async Task<string> UploadDataInServerByType(List<MstTableDetailsData> list,ListBox lb)
        {
            string output = string.Empty;
            try
            {
                if (_appConfigFileMode == 5)
                {
                    return await UploadDataInServerByType(LoginUserSessionForDataLib.ServerConnectionString, list, lb);
                }
                else if (_client != null)
                {
                    if (_client.State == CommunicationState.Opened)
                    {
                        foreach (var data in list)
                        {
                            string result = _client.UploadSyncData(data.tableResult, data.spName);
                            // The helper returns false for a server failure envelope, so only
                            // failing replies are kept in output. A later failure overwrites an
                            // earlier one.
                            if (!GetMessageIfExceptionOccured(result))
                            {
                                output= result;
                            }
                            // Invoke returns once the async lambda reaches its first await, and
                            // the resulting task is not awaited. The loop therefore moves on
                            // before the progress line is actually added.
                            Application.Current.Dispatcher.Invoke(async () =>
                            {
                                await SetListboxItem(data, lb, "Uploading");
                            });
                        }
                    }
                    else
                    {
                        _client = new ServerServicesClient();
                        _client.Open();
                        if (_client.State == CommunicationState.Opened)
                        {
                            foreach (var data in list)
                            {
                                string result = _client.UploadSyncData(data.tableResult, data.spName);
                                if (!GetMessageIfExceptionOccured(result))
                                {
                                    output= result;
                                }
                                Application.Current.Dispatcher.Invoke(async () =>
                                {
                                    await SetListboxItem(data, lb, "Uploading");
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A list upload has no single procedure or input, so the XML error file records a
                // fixed label and an empty Data element.
                WriteErrorDetialsInXMLFile(" SP Name :UploadingSyncNewProcess", new XElement("Data"), "Trans Type :", ex.Message);
                _tmsgh.ToastMessage(MessageType.Error, ex.Message);
                output = ex.Message;
            }
            return output;
        }
        /// <summary>
        /// Fetches a table by sending a typed DataTable. Mode 5 uses the local overload with the
        /// server connection string; otherwise the service is called. The service method takes
        /// spName before tableName, the reverse of this method's parameter order. When no client
        /// can be opened, the result is a new empty DataTable. The service path runs synchronously
        /// on the caller's thread even though the method is async.
        /// </summary>
        public async Task<DataTable> GetDataTableByTypeForSync(DataTable typeData,string tableName, string spName)
        {           
            if (_appConfigFileMode == 5)
            {
                return await GetDataTableByTypeForSync(LoginUserSessionForDataLib.ServerConnectionString, typeData,tableName, spName, 3);
            }
            else if (_client != null)
            {
                if (_client.State == CommunicationState.Opened)
                {
                    
                    return  _client.GetDataTableByTypeForSync(typeData, spName, tableName);
                }
                else
                {
                    _client = new ServerServicesClient();
                    _client.Open();
                    if (_client.State == CommunicationState.Opened)
                    {
                        return _client.GetDataTableByTypeForSync(typeData, spName, tableName);
                    }
                }
            }
            return new DataTable();
        }
      
        /// <summary>
        /// Always local: sends the typed table to the procedure on the user connection string
        /// through the same overload the scheduler uses in mode 5.
        /// </summary>
        public async Task<DataTable> GetDataTableByTypeForClient(DataTable typeData, string tableName, string spName)
        {
            return await GetDataTableByTypeForSync(LoginUserSessionForDataLib._connectionString, typeData, tableName, spName, 3);
        }

        /// <summary>
        /// Always uploads into the local database on the user connection string. The overload
        /// catches its own failures and returns their text, so this catch only sees exceptions
        /// raised outside that overload's try block.
        /// </summary>
        public async Task<string> UploadDataInClientByType(List<MstTableDetailsData> list, ListBox lb)
        {
            string output = string.Empty;
            try
            {
                return await UploadDataInServerByType(LoginUserSessionForDataLib._connectionString,list, lb);
            }
            catch (Exception ex)
            {
                WriteErrorDetialsInXMLFile(" SP Name :UploadingSyncNewProcess", new XElement("Data"), "Trans Type :", ex.Message);
                _tmsgh.ToastMessage(MessageType.Error, ex.Message);
                output = ex.Message;
            }
            return output;
        }
        public async Task<string> UploadDataInServerByType(string cs, List<MstTableDetailsData> list,ListBox lb)
        {
            string result = string.Empty;
            try
            {
                string res = await Task.Run(() =>
                {                    
                    using (SqlConnection myConnection = new SqlConnection(cs))
                    {
                        // This runs on a pool thread, so StartCursor marshals to the UI thread
                        // with a synchronous Invoke. The wait cursor is therefore showing before
                        // the connection opens, and the outer finally restores it on every path.
                        StartCursor();
                        myConnection.Open();
                        SqlTransaction myTransaction = myConnection.BeginTransaction();
                        // This placeholder entry is never read afterwards.
                        MstTableDetailsData lastTableDetailsData = new MstTableDetailsData();
                        try
                        {
                            foreach (var data in list)
                            {
                                // Entries with no rows are skipped because sending an empty table
                                // would execute the procedure for nothing. They still get a
                                // progress line showing a count of 0.
                                if (data.tableResult != null && data.tableResult.Rows.Count > 0)
                                {
                                    SqlCommand myCommand = new SqlCommand();
                                    myCommand.Connection = myConnection;
                                    myCommand.Transaction = myTransaction;
                                    myCommand.CommandType = CommandType.StoredProcedure;
                                    myCommand.CommandText = data.spName;
                                    // A Structured parameter carries the DataTable as a SQL Server
                                    // table-valued parameter. The table's columns must line up, in
                                    // order and type, with the table type the procedure declares,
                                    // or ExecuteNonQuery fails.
                                    myCommand.Parameters.Add("@typetable", SqlDbType.Structured);
                                    myCommand.Parameters["@typetable"].Value = data.tableResult;

                                    myCommand.CommandTimeout = 0;
                                    myCommand.ExecuteNonQuery();
                                }
                                // The progress line is posted only after the entry's procedure
                                // succeeds. For example, with three entries where the second
                                // throws, only the first gets an "Uploading" line, the first is
                                // rolled back, and the third is never attempted.
                                Application.Current.Dispatcher.Invoke(async () =>
                                {
                                    await SetListboxItem(data,lb,"Uploading");
                                });

                            }                            
                            myTransaction.Commit();
                            myConnection.Close();
                        }
                        catch (Exception ex)
                        {
                            result = ex.Message;
                            // Rollback is attempted only while the connection is still open;
                            // otherwise the call is skipped. The catch also toasts the message and
                            // returns it as the task result.
                            if (myTransaction != null && myConnection.State == ConnectionState.Open)
                                myTransaction.Rollback();

                            _tmsgh.ToastMessage(MessageType.Error, ex.Message.ToString());
                        }
                    }
                    return result;
                });

                result = res;
                return result;
            }
            catch (Exception e)
            {                
                // This outer catch covers exceptions thrown while the task is started or awaited,
                // outside the inner per-connection handler.
                result = e.Message;
                _tmsgh.ToastMessage(MessageType.Error, e.Message.ToString());
                return result;
            }
            finally
            {
                StopCursor();
            }
        }

        /// <summary>
        /// Adds one line to the ListBox in the form "status tableName...rowcount  HH:mm:ss", for
        /// example "Uploading Orders...120  14:05:09". A null or empty table shows 0.
        /// Dispatcher.Invoke returns the task created by the async lambda, and awaiting it means
        /// this method completes only after the item has been added.
        /// </summary>
        public async Task SetListboxItem(MstTableDetailsData tdData, ListBox lb,string status)
        {
            await Application.Current.Dispatcher.Invoke(async () =>
            {
                // The line is added 80 ms after the lambda starts running on the UI thread.
                await Task.Delay(80);
                ListBoxItem l = new ListBoxItem();
                int rowcount = 0;
                if (tdData.tableResult != null && tdData.tableResult.Rows.Count>0)
                {
                    rowcount = tdData.tableResult.Rows.Count;
                }
                l.Content = status +" "+ tdData.tableName + "..."+ rowcount + "  "+ DateTime.Now.ToString("HH:mm:ss");
                lb.Items.Add(l);
                // Scrolling to each new item keeps the latest progress line visible while the list
                // grows.
                lb.ScrollIntoView(l);
            });
        }

        /// <summary>
        /// Sets the application-wide override cursor, which applies over every window until it is
        /// changed. Invoke is used so the call works from the upload's pool thread.
        /// </summary>
        private static void StartCursor()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                Mouse.OverrideCursor = Cursors.AppStarting;
            });
        }
        /// <summary>
        /// The override cursor is set to Arrow rather than cleared, so an override stays in place
        /// after the upload.
        /// </summary>
        private static void StopCursor()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            });
        }
        /// <summary>
        /// Async counterpart of GetResultForSyn with the same routing and failure handling. Only
        /// the mode 5 path awaits anything; the service calls run synchronously.
        /// </summary>
        public async Task<string> GetTaskResultForSyn(string spName, XElement input, string transType)
        {
            string output = string.Empty;
            try
            {
                if (_appConfigFileMode == 5)
                {
                    return await GetTaskNonServiceResultForSync(LoginUserSessionForDataLib.ServerConnectionString, spName, input, transType);
                }
                else if (_client != null)
                {
                    if (_client.State == CommunicationState.Opened)
                    {
                        string result = _client.CommonMstForSync(spName, input, transType);
                        if (GetMessageIfExceptionOccured(result))
                        {
                            return result;
                        }
                    }
                    else
                    {
                        _client = new ServerServicesClient();
                        _client.Open();
                        if (_client.State == CommunicationState.Opened)
                        {
                            string result = _client.CommonMstForSync(spName, input, transType);
                            if (GetMessageIfExceptionOccured(result))
                            {
                                return result;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteErrorDetialsInXMLFile(" SP Name :" + spName, input, "Trans Type :" + transType, ex.Message);
                _tmsgh.ToastMessage(MessageType.Error, ex.Message);
                output = ex.Message;
            }
            return output;
        }

        /// <summary>
        /// Returns a table named LandevelDataTable, which is empty when the call fails or no client
        /// is available. The mode 5 branch reads the server database directly.
        /// </summary>
        public DataTable GetDataTableForSyn(string spName, XElement input, string transType)
        {
            DataTable dataTable = new DataTable("LandevelDataTable");
            try
            {
                if (_appConfigFileMode == 5)
                {
                    return GetNonServiceDataTableForSync(LoginUserSessionForDataLib.ServerConnectionString, spName, input, transType);
                }
                else if (_client != null)
                {
                    if (_client.State == CommunicationState.Opened)
                    {
                        // The service's table is returned unchanged, so its name and columns come
                        // from the server rather than from the LandevelDataTable created above.
                        return _client.CommonList(spName, input, transType);
                    }
                    else
                    {
                        _client = new ServerServicesClient();
                        _client.Open();
                        if (_client.State == CommunicationState.Opened)
                        {
                            return _client.CommonList(spName, input, transType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // No exception text reaches the caller here. Failures are visible only through the
                // XML file, the toast and the empty table that is returned.
                WriteErrorDetialsInXMLFile(" SP Name :" + spName, input, "Trans Type :" + transType, ex.Message);
                _tmsgh.ToastMessage(MessageType.Error, ex.Message);
            }
            return dataTable;
        }
        #endregion
        /// <summary>
        /// Always runs locally, regardless of mode, on _serviceConnection1 through the sync helper.
        /// Errors are therefore logged or toasted, and the returned string is the exception
        /// message.
        /// </summary>
        public string GetServiceResultForClient(string spName, XElement input, string transType)
        {
            return GetNonServiceResultForSync(LoginUserSessionForDataLib._serviceConnection1, spName, input, transType);
        }
        #region Non Service
        /// <summary>
        /// Checks the mode stored in LoginUserSessionForDataLib, not this instance's field, so the
        /// two can disagree. Outside mode 5 it builds a separate local client for _serviceEndPoint
        /// on every call; that local client hides the _client field, and the field is left
        /// untouched. Results pass through GetMessageIfExceptionOccured, so a server failure
        /// envelope yields an empty string.
        /// </summary>
        public string GetServiceResultForSyn(string spName, XElement input, string transType)
        {
            string output = string.Empty;
            try
            {
                if (LoginUserSessionForDataLib._appConfigFileMode == 5)
                {
                    return GetNonServiceResultForSync(LoginUserSessionForDataLib._serviceConnection2, spName, input, transType);
                }

                // Only the Name is set, so timeouts, message size quotas and security are
                // BasicHttpBinding defaults rather than values from a config file.
                BasicHttpBinding binding = new BasicHttpBinding
                {
                    Name = "BasicHttpBinding_IServerServices"
                };
                var _endPoint = new EndpointAddress(LoginUserSessionForDataLib._serviceEndPoint);
                ServerServicesClient _client = new ServerServicesClient(binding, _endPoint);

                //For Client
                if (_client.State == CommunicationState.Opened)
                {
                    string resultOutput = _client.CommonMstForSync(spName, input, transType);
                    if (GetMessageIfExceptionOccured(resultOutput))
                    {
                        return resultOutput;
                    }

                }
                else
                {
                    _client = new ServerServicesClient(binding, _endPoint);
                    _client.Open();
                    if (_client.State == CommunicationState.Opened)
                    {
                        string resultOutput = _client.CommonMstForSync(spName, input, transType);
                        if (GetMessageIfExceptionOccured(resultOutput))
                        {
                            return resultOutput;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the instance-client path, this catch writes to both the daily service log
                // and an XML file, and shows no toast. The exception message is returned to the
                // caller.
                WriteServiceLog(" SP Name :" + spName + " \n Parameter :" + input.ToString() + " \n Trans Type :" + transType + " \n", ex.Message);
                WriteErrorDetialsInXMLFile(" SP Name :" + spName, input, "Trans Type :" + transType, ex.Message);
                output = ex.Message;
            }
            return output;
        }
        /// <summary>
        /// Same routing as GetServiceResultForSyn, but returns a table; an empty LandevelDataTable
        /// means failure or no data.
        /// </summary>
        public DataTable GetServiceDataTableForSyn(string spName, XElement input, string transType)
        {
            DataTable dataTable = new DataTable("LandevelDataTable");
            try
            {
                if (LoginUserSessionForDataLib._appConfigFileMode == 5)
                {
                    return GetNonServiceDataTableForSync(LoginUserSessionForDataLib._serviceConnection2, spName, input, transType);
                }

                BasicHttpBinding binding = new BasicHttpBinding
                {
                    Name = "BasicHttpBinding_IServerServices"
                };
                var _endPoint = new EndpointAddress(LoginUserSessionForDataLib._serviceEndPoint);
                ServerServicesClient _client = new ServerServicesClient(binding, _endPoint);

                //For Client
                if (_client.State == CommunicationState.Opened)
                {
                    return _client.CommonList(spName, input, transType);

                }
                else
                {
                    _client = new ServerServicesClient(binding, _endPoint);
                    _client.Open();
                    if (_client.State == CommunicationState.Opened)
                    {
                        return _client.CommonList(spName, input, transType);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteServiceLog(" SP Name :" + spName + " \n Parameter :" + input.ToString() + " \n Trans Type :" + transType + " \n", ex.Message);
                WriteErrorDetialsInXMLFile(" SP Name :" + spName, input, "Trans Type :" + transType, ex.Message);
            }
            return dataTable;
        }
        #endregion

        /// <summary>
        /// Returns true for an ordinary result and false for the server's failure envelope. The
        /// envelope's lines are split on '\n': a "Exception Occured@@" marker, the error message,
        /// the procedure name, the trans type, and then the parameter XML. A false return has
        /// already logged the failure and toasted it.
        /// </summary>
        private bool GetMessageIfExceptionOccured(string outputResult)
        {
            #region Sent From server if Failure
            if (!string.IsNullOrEmpty(outputResult))
            {
                string[] outputResultArr = outputResult.Split('\n');
                if (outputResultArr != null && outputResultArr.Count() >= 1)
                {
                    // The marker must match the first line exactly. A reply that merely contains
                    // the marker somewhere else counts as an ordinary result.
                    string exceptionConstString = "Exception Occured@@";
                    if (outputResultArr[0].Equals(exceptionConstString))
                    {
                        string Output;
                        string spName = string.Empty;
                        string spTransType = string.Empty;
                        Output = outputResultArr[1];
                        if (outputResultArr.Count() > 2)
                        {
                            spName = outputResultArr[2];
                        }
                        if (outputResultArr.Count() > 3)
                        {
                            spTransType = outputResultArr[3];
                        }

                        string Result = string.Empty;
                        // Strips the marker, message, procedure and trans-type lines, each with
                        // its '\n', to leave the parameter text. For example, "Exception
                        // Occured@@\nDeadlock\nspSync\nT1\n<r/>" loses 20, 9, 7 and then 3
                        // characters, which leaves "<r/>".
                        Result = outputResult.Remove(0, exceptionConstString.Count() + 1);
                        // Each strip happens only while the remainder is longer than the piece
                        // being removed, so a shorter envelope does not trigger Remove past the
                        // end of the string.
                        if (Result.Count() > Output.Count())
                        {
                            Result = Result.Remove(0, Output.Count() + 1);
                        }
                        if (Result.Count() > spName.Count())
                        {
                            Result = Result.Remove(0, spName.Count() + 1);
                        }
                        if (Result.Count() > spTransType.Count())
                        {
                            Result = Result.Remove(0, spTransType.Count() + 1);
                        }

                        // Interactive sessions append to Synchronization.Log.txt, toast the
                        // message, and then close the application's main window. Scheduler
                        // sessions only write the daily service log and toast.
                        if (!LoginUserSessionForDataLib._isSchedulerSync)
                        {
                            WriteToLog(" SP Name :" + spName + " \n Parameter :" + Result + " \n Trans Type :" + spTransType + " \n", Output);
                            _tmsgh.ToastMessage(MessageType.Error, Output);
                            System.Windows.Application.Current.MainWindow.Close();
                        }
                        else
                        {
                            WriteServiceLog(" SP Name :" + spName + " \n Parameter :" + Result + " \n Trans Type :" + spTransType + " \n", Output);
                            _tmsgh.ToastMessage(MessageType.Error, Output);
                        }

                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            #endregion
            return true;
        }

        /// <summary>
        /// Concatenates column 0 of every row from the first result set. Output split across rows,
        /// as SQL Server does with long FOR XML results, therefore comes back as one string; for
        /// example, rows "&lt;a&gt;" and "&lt;b&gt;" give "&lt;a&gt;&lt;b&gt;". A DBNull cell adds
        /// nothing because its ToString is empty.
        /// </summary>
        private string GetNonServiceResult(string cs, string spName, XElement input, string transType)
        {
            string output = string.Empty;
            try
            {
                SqlConnection myConnection = new SqlConnection(cs);
                myConnection.Open();
                using (myConnection)
                {
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = myConnection;
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.CommandText = spName;
                    myCommand.Parameters.Add("@input", SqlDbType.Xml);
                    myCommand.Parameters.Add("@transType", SqlDbType.NVarChar);
                    myCommand.Parameters["@input"].Value = input.ToString();
                    myCommand.Parameters["@transType"].Value = transType;
                    myCommand.CommandTimeout = 0;
                    // CloseConnection makes disposing the reader close the connection as well, so
                    // the connection is closed before the outer using ends.
                    using (SqlDataReader reader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                        {
                            output += reader[0]?.ToString();
                        }
                    }
                }
                myConnection.Close();
            }
            catch (Exception ex)
            {
                // The exception text becomes the return value, so callers cannot tell a failure
                // from data except by its content. The message box that follows uses the same
                // classification as the table variant.
                output = ex.Message;
                if (ex.Message.Contains("Violation of PRIMARY KEY constraint") || ex.Message.Contains(" Violation of UNIQUE KEY constraint"))
                {
                    if (ex.Message.EndsWith("'dbo.Mst'."))
                    {
                        _msgh.MessageBox(MessageType.Error, "Given Name already exists. Please change the Name.");
                    }
                    else if (ex.Message.EndsWith("'dbo.MstRates'."))
                    {
                        _msgh.MessageBox(MessageType.Error, "Already Prices Added to Product for the Given Date.");
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Given Properties Data is incorrect. \n " + ex.Message);
                    }
                }
                else if (ex.Message.Contains("The INSERT statement conflicted with the FOREIGN KEY constraint"))
                {
                    _msgh.MessageBox(MessageType.Error, ex.Message);
                }
                else if (ex.Message.Contains("with the FOREIGN KEY constraint"))
                {
                    _msgh.MessageBox(MessageType.Error, "Please Check the Entered Data.");
                }
                else if (!ex.Message.Contains("'\x001B', hexadecimal value 0x1B, is an invalid character."))
                {
                    _msgh.MessageBox(MessageType.Error, ex.Message);
                }
            }
            return output;
        }

        /// <summary>
        /// Same query and row concatenation as GetNonServiceResult, but failures are never shown in
        /// message boxes. Interactive sessions get an XML error file and a toast, and scheduler
        /// sessions get only a service-log entry. In both cases the exception text is returned.
        /// </summary>
        private string GetNonServiceResultForSync(string cs, string spName, XElement input, string transType)
        {
            string output = string.Empty;
            try
            {
                SqlConnection myConnection = new SqlConnection(cs);
                myConnection.Open();
                using (myConnection)
                {
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = myConnection;
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.CommandText = spName;
                    myCommand.Parameters.Add("@input", SqlDbType.Xml);
                    myCommand.Parameters.Add("@transType", SqlDbType.NVarChar);
                    myCommand.Parameters["@input"].Value = input.ToString();
                    myCommand.Parameters["@transType"].Value = transType;
                    myCommand.CommandTimeout = 0;
                    using (SqlDataReader reader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                        {
                            output += reader[0]?.ToString();
                        }
                    }
                }
                myConnection.Close();
            }
            catch (Exception ex)
            {
                output = ex.Message;
                if (!LoginUserSessionForDataLib._isSchedulerSync)
                {
                    WriteErrorDetialsInXMLFile(" SP Name :" + spName, input, "Trans Type :" + transType, ex.Message);
                    _tmsgh.ToastMessage(MessageType.Error, ex.Message);
                }
                else
                {
                    WriteServiceLog(" SP Name :" + spName + " \n Parameter :" + input.ToString() + " \n Trans Type :" + transType + " \n", ex.Message);
                }
            }
            return output;
        }

        /// <summary>
        /// Only row reading is asynchronous. Opening the connection and ExecuteReader run
        /// synchronously, so the calling thread blocks until the procedure starts returning rows.
        /// </summary>
        private async Task<string> GetTaskNonServiceResultForSync(string cs, string spName, XElement input, string transType)
        {
            string output = string.Empty;
            try
            {
                SqlConnection myConnection = new SqlConnection(cs);
                myConnection.Open();
                using (myConnection)
                {
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = myConnection;
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.CommandText = spName;
                    myCommand.Parameters.Add("@input", SqlDbType.Xml);
                    myCommand.Parameters.Add("@transType", SqlDbType.NVarChar);
                    myCommand.Parameters["@input"].Value = input.ToString();
                    myCommand.Parameters["@transType"].Value = transType;
                    myCommand.CommandTimeout = 0;
                    using (SqlDataReader reader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (await reader.ReadAsync())
                        {
                            output += reader[0]?.ToString();
                        }
                    }
                }
                myConnection.Close();
            }
            catch (Exception ex)
            {
                output = ex.Message;
                if (!LoginUserSessionForDataLib._isSchedulerSync)
                {
                    WriteErrorDetialsInXMLFile(" SP Name :" + spName, input, "Trans Type :" + transType, ex.Message);
                    _tmsgh.ToastMessage(MessageType.Error, ex.Message);
                }
                else
                {
                    WriteServiceLog(" SP Name :" + spName + " \n Parameter :" + input.ToString() + " \n Trans Type :" + transType + " \n", ex.Message);
                }
            }
            return output;
        }

        /// <summary>
        /// Loads the whole first result set into a table named LandevelDataTable with
        /// DataTable.Load. On failure the table comes back empty or partly loaded, and the failure
        /// is reported in the same way as in the string sync helper.
        /// </summary>
        private DataTable GetNonServiceDataTableForSync(string cs, string spName, XElement input, string transType)
        {
            DataTable dt = new DataTable("LandevelDataTable");
            try
            {
                SqlConnection myConnection = new SqlConnection(cs);
                myConnection.Open();
                using (myConnection)
                {
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = myConnection;
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.CommandText = spName;
                    myCommand.Parameters.Add("@input", SqlDbType.Xml);
                    myCommand.Parameters.Add("@transType", SqlDbType.NVarChar);
                    myCommand.Parameters["@input"].Value = input.ToString();
                    myCommand.Parameters["@transType"].Value = transType;
                    myCommand.CommandTimeout = 0;
                    using (SqlDataReader reader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        dt.Load(reader);
                    }
                }
                myConnection.Close();
            }
            catch (Exception ex)
            {
                if (!LoginUserSessionForDataLib._isSchedulerSync)
                {
                    WriteErrorDetialsInXMLFile(" SP Name :" + spName, input, "Trans Type :" + transType, ex.Message);
                    _tmsgh.ToastMessage(MessageType.Error, ex.Message);
                }
                else
                {
                    WriteServiceLog(" SP Name :" + spName + " \n Parameter :" + input.ToString() + " \n Trans Type :" + transType + " \n", ex.Message);
                }
            }
            return dt;
        }

        /// <summary>
        /// Tests connectivity by opening and immediately closing a connection. A malformed
        /// connection string, an unreachable server and a login failure all give false, and the
        /// cause is not reported.
        /// </summary>
        public bool CheckConnectionExistOrNot(string cs)
        {
            bool isValid = false;
            try
            {
                SqlConnection conn = new SqlConnection(cs);
                conn.Open();
                conn.Close();
                isValid = true;
            }
            catch
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Table-returning counterpart of GetResult. Modes 1, 4 and 5 use GetDataTable, which
        /// always reads the user connection string. Other modes use the service's CommonList. If
        /// the client cannot be opened, a new unnamed empty table is returned. Service exceptions
        /// are not caught here.
        /// </summary>
        public DataTable GetResultForDataTable(string spName, XElement input, string transType)
        {
            if (_appConfigFileMode == 1)
            {
                return GetDataTable(spName, input, transType);
            }
            else if (GetClientValidation())
            {
                return GetDataTable(spName, input, transType);
            }
            //For Client
            if (_client.State == CommunicationState.Opened)
            {
                return _client.CommonList(spName, input, transType);
            }
            else
            {
                _client = new ServerServicesClient();
                _client.Open();
                if (_client.State == CommunicationState.Opened)
                {
                    return _client.CommonList(spName, input, transType);
                }
            }
            return new DataTable();
        }

        /// <summary>
        /// Loads the result into a table named LandevelDataTable on the user connection string. Its
        /// error handling has no MstRates case and no 0x1B suppression, so every unmatched
        /// exception message appears in a message box. The table may be empty after a failure.
        /// </summary>
        public DataTable GetDataTable(string spName, XElement input, string transType)
        {
            DataTable dt = new DataTable("LandevelDataTable");
            try
            {
                SqlConnection myConnection = new SqlConnection(LoginUserSessionForDataLib._connectionString);
                myConnection.Open();
                using (myConnection)
                {
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = myConnection;
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.CommandText = spName;
                    myCommand.Parameters.Add("@input", SqlDbType.Xml);
                    myCommand.Parameters.Add("@transType", SqlDbType.NVarChar);
                    myCommand.Parameters["@input"].Value = input.ToString();
                    myCommand.Parameters["@transType"].Value = transType;
                    myCommand.CommandTimeout = 0;
                    using (SqlDataReader reader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        dt.Load(reader);
                    }
                }
                myConnection.Close();
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("Violation of PRIMARY KEY constraint") || ex.Message.Contains(" Violation of UNIQUE KEY constraint"))
                {
                    if (ex.Message.EndsWith("'dbo.Mst'."))
                    {
                        _msgh.MessageBox(MessageType.Error, "Given Name already exists. Please change the Name.");
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Given Properties Data is incorrect. \n " + ex.Message);
                    }
                }
                else if (ex.Message.Contains("The INSERT statement conflicted with the FOREIGN KEY constraint"))
                {
                    _msgh.MessageBox(MessageType.Error, ex.Message);
                }
                else if (ex.Message.Contains("with the FOREIGN KEY constraint"))
                {
                    _msgh.MessageBox(MessageType.Error, "Please Check the Entered Data.");
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, ex.Message);
                }
            }
            return dt;
        }


        /// <summary>
        /// The obj argument is only used as a sample whose runtime type decides what each row
        /// becomes. Local modes map reader rows directly. The service route first receives a
        /// DataTable and then maps its rows by column name. When the client cannot be opened, the
        /// result is an empty list.
        /// </summary>
        public List<object> GetResultForReports(string spName, XElement input, string transType, object obj)
        {
            List<object> objList = new List<object>();
            if (_appConfigFileMode == 1)
            {
                objList = GetNonServiceResultForReports(LoginUserSessionForDataLib._connectionString, spName, input, transType, obj);
            }
            else if (GetClientValidation())
            {
                objList = GetNonServiceResultForReports(LoginUserSessionForDataLib._connectionString, spName, input, transType, obj);
            }
            //For Client
            else if (_client.State == CommunicationState.Opened)
            {
                DataTable dtReport = _client.CommonList(spName, input, transType);
                // If the type cannot be found by name, reportType is null and
                // Activator.CreateInstance throws for any row, and this path has no catch.
                Type reportType = GetTypeOfObject(obj);
                objList = GetReportDataListUsingDataTable<object>(dtReport, reportType);
            }
            else
            {
                _client = new ServerServicesClient();
                _client.Open();
                if (_client.State == CommunicationState.Opened)
                {
                    DataTable dtReport = _client.CommonList(spName, input, transType);
                    Type reportType = GetTypeOfObject(obj);
                    objList = GetReportDataListUsingDataTable<object>(dtReport, reportType);
                }
            }
            return objList;
        }

        /// <summary>
        /// To Get Report Data T
        /// using Data Table
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <param name="dataType"></param>
        /// <returns></returns>

        private List<T> GetReportDataListUsingDataTable<T>(DataTable dt, Type dataType)
        {
            // Creates one instance per row through the type's parameterless constructor and copies
            // each column into the property with exactly the same name, since GetProperty is
            // case-sensitive. Only Decimal, Int32, Int64 and String properties are filled; any
            // other type, including Nullable<int> whose type name is "Nullable`1", keeps its
            // default. For example, a "Qty" cell of "12" sets an int Qty to 12, while DBNull text
            // fails to parse and leaves 0.
            List<T> result = new List<T>();
            T obj = default(T);
            foreach (DataRow item in dt.Rows)
            {
                obj = (T)Activator.CreateInstance(dataType);
                for (int col = 0; col < dt.Columns.Count; col++)
                {
                    string colName = dt.Columns[col].ColumnName;
                    if (!string.IsNullOrEmpty(colName))
                    {
                        // A column with no matching public property is skipped without error, so
                        // extra columns in the result set do no harm.
                        PropertyInfo prop = obj.GetType().GetProperty(colName);
                        if (prop != null)
                        {
                            string DataType = prop.PropertyType.Name.ToString();
                            if (DataType.Equals("Decimal"))
                            {
                                decimal result1 = 0;
                                if (decimal.TryParse(item[colName].ToString(), out result1))
                                {
                                    obj.GetType().GetProperty(prop.Name).SetValue(obj, result1, null);
                                }
                            }
                            else if (DataType.Equals("Int32"))
                            {
                                int result1 = 0;
                                if (int.TryParse(item[colName].ToString(), out result1))
                                {
                                    obj.GetType().GetProperty(prop.Name).SetValue(obj, result1, null);
                                }
                            }
                            else if (DataType.Equals("Int64"))
                            {
                                Int64 result1 = 0;
                                if (Int64.TryParse(item[colName].ToString(), out result1))
                                {
                                    obj.GetType().GetProperty(prop.Name).SetValue(obj, result1, null);
                                }
                            }
                            else if (DataType.Equals("String"))
                            {
                                // String properties take the cell's text, so a DBNull cell becomes
                                // an empty string rather than null.
                                obj.GetType().GetProperty(prop.Name).SetValue(obj, item[colName].ToString(), null);
                            }
                        }

                    }

                }
                result.Add(obj);
            }
            return result;
        }

        /// <summary>
        /// To get the List of reports due to using DataReader
        /// </summary>
        /// <param name="cs"></param>
        /// <param name="spName"></param>
        /// <param name="input"></param>
        /// <param name="transType"></param>
        /// <param name="obj"></param>
        /// <returns></returns>

        public List<object> GetNonServiceResultForReports(string cs, string spName, XElement input, string transType, object obj)
        {
            List<object> listResult = new List<object>();
            try
            {
                SqlConnection myConnection = new SqlConnection(cs);
                myConnection.Open();
                using (myConnection)
                {
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = myConnection;
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.CommandText = spName;
                    myCommand.Parameters.Add("@input", SqlDbType.Xml);
                    myCommand.Parameters.Add("@transType", SqlDbType.NVarChar);
                    myCommand.Parameters["@input"].Value = input.ToString();
                    myCommand.Parameters["@transType"].Value = transType;
                    myCommand.CommandTimeout = 0;
                    // The target type is resolved before the procedure runs, so a lookup failure
                    // still lets the query execute; the mapping then yields nothing.
                    Type reportType = GetTypeOfObject(obj);
                    using (SqlDataReader reader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        listResult = DataReaderMapToList<object>(reader, reportType);
                    }
                }
                myConnection.Close();
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("Violation of PRIMARY KEY constraint") || ex.Message.Contains(" Violation of UNIQUE KEY constraint"))
                {
                    if (ex.Message.EndsWith("'dbo.Mst'."))
                    {
                        _msgh.MessageBox(MessageType.Error, "Given Name already exists. Please change the Name.");
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Given Properties Data is incorrect. \n " + ex.Message);
                    }
                }
                else if (ex.Message.Contains("The INSERT statement conflicted with the FOREIGN KEY constraint"))
                {
                    _msgh.MessageBox(MessageType.Error, ex.Message);
                }
                else if (ex.Message.Contains("with the FOREIGN KEY constraint"))
                {
                    _msgh.MessageBox(MessageType.Error, "Please Check the Entered Data.");
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, ex.Message);
                }
            }
            return listResult;
        }

        /// <summary>
        /// Reader-based version of the DataTable mapping, with the same name matching and the same
        /// four supported property types. Any exception during reading or mapping is swallowed,
        /// including one from a null type or a type without a parameterless constructor. The rows
        /// mapped up to that point are returned.
        /// </summary>
        public static List<T> DataReaderMapToList<T>(SqlDataReader reader, Type dataType)
        {

            List<T> res = new List<T>();
            T obj = default(T);

            try
            {
                while (reader.Read())
                {
                    obj = (T)Activator.CreateInstance(dataType);
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string columnName = reader.GetName(i);
                        if (!string.IsNullOrEmpty(columnName))
                        {
                            PropertyInfo prop = obj.GetType().GetProperty(columnName);
                            if (prop != null)
                            {
                                string DataType = prop.PropertyType.Name.ToString();
                                if (DataType.Equals("Decimal"))
                                {
                                    decimal result = 0;
                                    if (decimal.TryParse(reader[columnName].ToString(), out result))
                                    {
                                        obj.GetType().GetProperty(prop.Name).SetValue(obj, result, null);
                                    }
                                }
                                else if (DataType.Equals("Int32"))
                                {
                                    int result = 0;
                                    if (int.TryParse(reader[columnName].ToString(), out result))
                                    {
                                        obj.GetType().GetProperty(prop.Name).SetValue(obj, result, null);
                                    }

                                }
                                else if (DataType.Equals("Int64"))
                                {
                                    Int64 result = 0;
                                    if (Int64.TryParse(reader[columnName].ToString(), out result))
                                    {
                                        obj.GetType().GetProperty(prop.Name).SetValue(obj, result, null);
                                    }

                                }
                                else if (DataType.Equals("String"))
                                {
                                    obj.GetType().GetProperty(prop.Name).SetValue(obj, reader[columnName].ToString(), null);
                                }
                            }


                        }
                    }
                    res.Add(obj);
                }
            }
            catch
            {
            }
            return res;
        }


        /// <summary>
        /// Looks the type up again by namespace plus simple name across every loaded assembly and
        /// returns the first match, or null. A nested type's name is separated with '+', so it is
        /// not found by this dotted name and null is returned. A null data argument throws
        /// NullReferenceException.
        /// </summary>
        private Type GetTypeOfObject(object data)
        {
            string expectedTypeName = data.GetType().Name;
            string expectedTypeVarName = data.GetType().Namespace + "." + expectedTypeName;
            int count = 0;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                count++;
                Type expectedType = asm.GetType(expectedTypeVarName);
                if (expectedType != null)
                {
                    return expectedType;
                }
            }
            return null;
        }
        /// <summary>
        /// To Get Result For InLine Queries
        /// </summary>
        /// <param name="Xele"></param>
        /// <param name="script"></param>
        /// <returns></returns>
        public string GetResultForInlineQueries(string Xele, string script)
        {
            // Modes 1, 4 and 5 run the inline script on the user connection string through
            // GetResultByUsingInLineQueries. Every other mode returns an empty string.
            string output = string.Empty;
            if (_appConfigFileMode == 1)
            {
                return GetResultByUsingInLineQueries(LoginUserSessionForDataLib._connectionString, Xele, script);
            }

            else if (GetClientValidation())
            {
                return GetResultByUsingInLineQueries(LoginUserSessionForDataLib._connectionString, Xele, script);
            }

            if (_client.State == CommunicationState.Opened)
            {
            }
            return output;
        }

        /// <summary>
        /// A null or empty script returns an empty string without opening a connection. Otherwise
        /// the script runs as command text with one XML parameter whose name and value both come
        /// from the input argument. Column 0 of every row is concatenated, and any error is shown
        /// in a message box; the returned text is empty or whatever was read before the error.
        /// </summary>
        public string GetResultByUsingInLineQueries(string cs, string input, string script)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(script))
            {
                try
                {
                    SqlConnection myConnection = new SqlConnection(cs);
                    myConnection.Open();
                    using (myConnection)
                    {
                        SqlCommand myCommand = new SqlCommand(script, myConnection);
                        myCommand.Parameters.Add(input, SqlDbType.Xml);
                        myCommand.Parameters[input].Value = input.ToString();
                        myCommand.CommandTimeout = 0;
                        using (SqlDataReader reader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (reader.Read())
                            {
                                result += reader[0]?.ToString();
                            }
                        }
                        myConnection.Close();
                    }
                }
                catch (Exception ex)
                {
                    _msgh.MessageBox(MessageType.Error, ex.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the script text on the user connection string with no parameters, concatenating
        /// column 0 of each row in the same way. A null or empty script returns an empty string.
        /// </summary>
        public string GetResultByUsingInLineQueriesWithOutInput(string script)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(script))
            {
                try
                {
                    SqlConnection myConnection = new SqlConnection(LoginUserSessionForDataLib._connectionString);
                    myConnection.Open();
                    using (myConnection)
                    {
                        SqlCommand myCommand = new SqlCommand(script, myConnection);
                        myCommand.CommandTimeout = 0;
                        using (SqlDataReader reader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (reader.Read())
                            {
                                result += reader[0]?.ToString();
                            }
                        }
                        myConnection.Close();
                    }
                }
                catch (Exception ex)
                {
                    _msgh.MessageBox(MessageType.Error, ex.Message);
                }
            }
            return result;
        }


        #region Service

        /// <summary>
        /// Reads the service address from the OLSSetup.exe.config file in the application's base
        /// directory and calls CommonMst on a new local client. Every failure returns an empty
        /// string silently. For example, an empty address from GetEndPointAddress makes the
        /// EndpointAddress constructor throw, and that exception is swallowed here.
        /// </summary>
        public string GetResultFromLandevelServer(string spName, XElement input, string transType)
        {
            string output = string.Empty;
            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + "OLSSetup.exe.config";
                BasicHttpBinding binding = new BasicHttpBinding
                {
                    Name = "BasicHttpBinding_IServerServices"
                };
                var _endPoint = new EndpointAddress(GetEndPointAddress(path));
                ServerServicesClient _client = new ServerServicesClient(binding, _endPoint);

                //For Client
                if (_client.State == CommunicationState.Opened)
                {
                    // A freshly built client is in the Created state, so this branch is skipped
                    // and the else branch opens a new client.
                    return _client.CommonMst(spName, input, transType);

                }
                else
                {
                    _client = new ServerServicesClient(binding, _endPoint);
                    _client.Open();
                    if (_client.State == CommunicationState.Opened)
                    {
                        return _client.CommonMst(spName, input, transType);
                    }
                }
            }
            catch
            {

            }
            return output;
        }

        /// <summary>
        /// This Function is called for Exeternal Get Result
        /// </summary>
        /// <param name="spName"></param>
        /// <param name="input"></param>
        /// <param name="transType"></param>
        /// <param name="address"> Path From the App.config File </param>
        /// <returns></returns>
        public string GetResultFromLandevelServer(string spName, XElement input, string transType, string address)
        {
            // Same as the overload above, but the caller supplies the endpoint address directly
            // instead of having it read from the config file.
            string output = string.Empty;
            try
            {
                BasicHttpBinding binding = new BasicHttpBinding
                {
                    Name = "BasicHttpBinding_IServerServices"
                };
                var _endPoint = new EndpointAddress(address);
                ServerServicesClient _client = new ServerServicesClient(binding, _endPoint);

                //For Client
                if (_client.State == CommunicationState.Opened)
                {
                    return _client.CommonMst(spName, input, transType);

                }
                else
                {
                    _client = new ServerServicesClient(binding, _endPoint);
                    _client.Open();
                    if (_client.State == CommunicationState.Opened)
                    {
                        return _client.CommonMst(spName, input, transType);
                    }
                }
            }
            catch
            {

            }
            return output;
        }

        /// <summary>
        /// Parses the file as XML and looks only at elements exactly two levels below the root
        /// whose name is "endpoint". If several are found, the last address wins. When the file
        /// cannot be read or parsed, a message box is shown and an empty string is returned.
        /// </summary>
        private string GetEndPointAddress(string path)
        {
            string EndpointAddress = string.Empty;
            try
            {
                FileInfo fs = new FileInfo(path);
                StreamReader sr = fs.OpenText();
                XElement fiXML = XElement.Parse(sr.ReadToEnd());
                string adress = string.Empty;
                foreach (var item in fiXML.Elements().Elements())
                {
                    if (item.Name.ToString().Equals("endpoint"))
                    {
                        if (item.Attribute("address") != null)
                        {
                            EndpointAddress = item.Attribute("address").Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
            return EndpointAddress;
        }

        #endregion
        #region Log
        /// <summary>
        /// Appends to Synchronization.Log.txt in the base directory; File.AppendText creates the
        /// file if it does not exist. Each entry is the timestamp, a tab, the context text, a
        /// newline and the message.
        /// </summary>
        public void WriteToLog(string value, string message)
        {
            try
            {
                using (StreamWriter w = File.AppendText(AppDomain.CurrentDomain.BaseDirectory + "/" + "Synchronization" + "." + "Log.txt"))
                {
                    w.WriteLine(DateTime.Now + "\t" + value + "\n" + message);
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Writes to a daily file named Synchronization plus the date in dd-MM-yyyy form plus
        /// ".Log.txt", inside _syncLogFilePath, and creates that folder when it is missing. All
        /// errors are swallowed, which matters because this method is itself called from catch
        /// blocks.
        /// </summary>
        public static void WriteServiceLog(string value, string message)
        {
            StreamWriter w = null;
            try
            {
                string Path = LoginUserSessionForDataLib._syncLogFilePath;
                string path = Path + "\\" + "Synchronization" + DateTime.Now.Date.ToString("dd-MM-yyyy") + "." + "Log.txt";
                DirectoryInfo directoryInfo = new DirectoryInfo(Path);
                if (!directoryInfo.Exists)
                {
                    directoryInfo.Create();
                }
                w = new StreamWriter(path, true);
                w.WriteLine(DateTime.Now + "\t" + value + "\n" + message);
                w.Flush();
                w.Close();

            }
            catch
            {
            }

        }

        /// <summary>
        /// Writes one XML file per call under a root named XMLLogFile, holding SPName, TransType
        /// and Message elements followed by the parameter element. The file name uses unpadded
        /// day-month-year and hour.minute.second values, so two errors within the same second write
        /// to the same file name and the later Save replaces the earlier file.
        /// </summary>
        private void WriteErrorDetialsInXMLFile(string spname, XElement parameter, string transtype, string message)
        {
            try
            {
                string file = "XMLLogFile" + DateTime.Now.Date.Day.ToString() + "-" + DateTime.Now.Date.Month.ToString() + "-" + DateTime.Now.Date.Year.ToString()
                + "(" + DateTime.Now.Hour.ToString() + "." + DateTime.Now.Minute.ToString() + "." + DateTime.Now.Second.ToString() + ")" + ".xml";

                XElement spnameEle = new XElement("SPName");
                XElement parameterEle = new XElement("Parameter");
                XElement transtypeEle = new XElement("TransType");
                XElement messageEle = new XElement("Message");

                spnameEle.Add(spname);
                transtypeEle.Add(transtype);
                messageEle.Add(message);

                XElement Savexml = new XElement("XMLLogFile");
                Savexml.Add(spnameEle);
                Savexml.Add(transtypeEle);
                Savexml.Add(messageEle);
                Savexml.Add(parameter);
                // The target folder is created only on the scheduler path. In interactive sessions
                // a missing SyncFiles folder makes Save throw, and the empty catch drops that
                // error.
                Savexml.Save(GetBaseDirectoryPathWithFileName(file));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Interactive sessions use a SyncFiles folder under the base directory. Scheduler sessions
        /// append "SyncFiles" to _syncLogFilePath without a separator and create the folder, so
        /// that path needs a trailing backslash; for example, C:\Logs\ gives C:\Logs\SyncFiles.
        /// </summary>
        public string GetBaseDirectoryPathWithFileName(string fileName)
        {
            string fileNameWithPath = string.Empty;

            if (!LoginUserSessionForDataLib._isSchedulerSync)
            {
                fileNameWithPath = AppDomain.CurrentDomain.BaseDirectory + @"SyncFiles\" + fileName;
            }
            else
            {
                string path = LoginUserSessionForDataLib._syncLogFilePath + "SyncFiles";
                DirectoryInfo directoryInfo = new DirectoryInfo(path);
                if (!directoryInfo.Exists)
                {
                    directoryInfo.Create();
                }
                fileNameWithPath = path + @"\" + fileName;
            }
            return fileNameWithPath;
        }
        #endregion
    }
}
