/*
 * Wraps database and web-service calls for a WPF client: each public method creates a new
 * HostManager, GetDataBaseResult or ImportDataBaseResult for that one call, forwards its
 * arguments, and returns the result. Most blocking calls are bracketed by setting
 * Mouse.OverrideCursor to the AppStarting shape before the call and back to Arrow after it. In the
 * sync helpers, the static flag LoginUserSessionForDataLib._isSchedulerSync chooses between an
 * interactive route and a service route, and the service route never touches the cursor. DBHelper
 * and JSONHelper turn DataTables, dictionaries and anonymous objects into Newtonsoft JSON shapes.
 * GetCloudConnectionString uses the client-auth web endpoint to turn a connection string with no
 * login into one with a SQL user ID and password.
 */
using DorbeVio;
using CalroVio.Enums;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;

namespace BelveLin.Helpers
{
    /// <summary>
    /// Holds no state; every call builds its own HostManager. The cursor is set directly on
    /// Mouse.OverrideCursor, without the dispatcher marshaling that GetDataBaseResultHelper uses.
    /// </summary>
    public class DataConnHelper
    {
        public DataConnHelper() { }
        /// <summary>
        /// The busy cursor covers only the blocking GetResult call, and the string comes back from
        /// HostManager unchanged.
        /// </summary>
        public string  GetResultFromDataBase(string spName, XElement inputXEle, string transType)
        {
            StartCursor();
            var result = new HostManager().GetResult(spName, inputXEle, transType);
            StopCursor();
            return result;
        }
        public DataTable GetDataTableFromDataBase(string spName, XElement inputXEle, string transType)
        {
            StartCursor();
            var dt = new HostManager().GetResultForDataTable(spName, inputXEle, transType);
            StopCursor();
            return dt;
        }
        /// <summary>
        /// Passes the connection string cs straight to HostManager and returns its verdict, with
        /// the busy cursor shown while it runs.
        /// </summary>
        public bool CheckConnectionExistOrNot(string cs)
        {
            StartCursor();
            var status = new HostManager().CheckConnectionExistOrNot(cs);
            StopCursor();
            return status;
        }
        /// <summary>
        /// When _isSchedulerSync is false, GetResultForSyn runs with the busy cursor. When it is
        /// true, GetServiceResultForSyn runs without it. An exception from either route is shown in
        /// a message box, and the method then returns an empty string.
        /// </summary>
        public string GetResultFromDataBaseForSync(string spName, XElement inputXEle, string transType)
        {
            var result = string.Empty;
            try
            {
                if (!CalroVio.Enums.LoginUserSessionForDataLib._isSchedulerSync)
                {
                    StartCursor();
                    result = new HostManager().GetResultForSyn(spName, inputXEle, transType);
                    StopCursor();
                }
                else
                    result = new HostManager().GetServiceResultForSyn(spName, inputXEle, transType);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            return result;
        }
        /// <summary>
        /// Neither route touches the cursor. When _isSchedulerSync is true the service call is
        /// synchronous, so no await happens and the task is already complete when it is returned.
        /// Exceptions are shown in a message box and give an empty string.
        /// </summary>
        public async Task<string> GetTaskResultFromDataBaseForSync(string spName, XElement inputXEle, string transType)
        {
            string result = string.Empty;
            try
            {
                if (!CalroVio.Enums.LoginUserSessionForDataLib._isSchedulerSync)
                    result = await new HostManager().GetTaskResultForSyn(spName, inputXEle, transType);
                else
                    result = new HostManager().GetServiceResultForSyn(spName, inputXEle, transType);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            return result;
        }
        /// <summary>
        /// Same routing as GetResultFromDataBaseForSync, but with the Client methods and no
        /// try/catch, so exceptions from HostManager reach the caller.
        /// </summary>
        public string GetResultFromDataBaseForSyncForClient(string spName, XElement inputXEle, string transType)
        {
            var result = string.Empty;
            if (!CalroVio.Enums.LoginUserSessionForDataLib._isSchedulerSync)
            {
                StartCursor();
                result = new HostManager().GetResultForClient(spName, inputXEle, transType);
                StopCursor();
            }
            else
                result = new HostManager().GetServiceResultForClient(spName, inputXEle, transType);
            return result;
        }
        /// <summary>
        /// Has only the interactive route: when _isSchedulerSync is true nothing is called and an
        /// empty string is returned. The cursor is set before the await and reset after the
        /// continuation resumes.
        /// </summary>
        public async Task<string> GetResultFromDataBaseForSyncForClientByType(string spName, DataTable typeData)
        {
            var result = string.Empty;
            if (!CalroVio.Enums.LoginUserSessionForDataLib._isSchedulerSync)
            {
                StartCursor();
                result = await new HostManager().GetResultForClientByType(spName, typeData);
                StopCursor();
            }
            return result;
        }
        /// <summary>
        /// Async client variant with no cursor and no try/catch; the scheduler route calls the
        /// synchronous service method, so it completes without awaiting.
        /// </summary>
        public async Task<string> GetTaskResultFromDataBaseForSyncForClient(string spName, XElement inputXEle, string transType)
        {
            var result = string.Empty;
            if (!CalroVio.Enums.LoginUserSessionForDataLib._isSchedulerSync)
                result = await new HostManager().GetTaskResultForClient(spName, inputXEle, transType);
            else
                result = new HostManager().GetServiceResultForClient(spName, inputXEle, transType);
            return result;
        }
        public DataTable GetDataTableFromDataBaseForSync(string spName, XElement inputXEle, string transType)
        {
            // Starts with an empty table named "LandevelDataTable", so a call that throws returns
            // that empty table rather than null.
            DataTable dt = new DataTable("LandevelDataTable");
            try
            {
                if (!CalroVio.Enums.LoginUserSessionForDataLib._isSchedulerSync)
                {
                    StartCursor();
                    dt = new HostManager().GetDataTableForSyn(spName, inputXEle, transType);
                    StopCursor();
                }
                else
                    dt = new HostManager().GetServiceDataTableForSyn(spName, inputXEle, transType);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            return dt;
        }
        /// <summary>
        /// Same body as GetDataTableFromDataBase: both call HostManager.GetResultForDataTable with
        /// the busy cursor.
        /// </summary>
        public DataTable GetDataTableForWithoutXMLQueries(string spName, XElement inputXEle, string transType)
        {
            StartCursor();
            var dt = new HostManager().GetResultForDataTable(spName, inputXEle, transType);
            StopCursor();
            return dt;
        }
        /// <summary>
        /// obj is passed through untouched to GetResultForReports, which builds the returned list.
        /// </summary>
        public List<object> GetReportDataList(string spName, XElement inputXEle, string transType, object obj)
        {
            StartCursor();
            var dt = new HostManager().GetResultForReports(spName, inputXEle, transType, obj);
            StopCursor();
            return dt;
        }
        /// <summary>
        /// When isThread is true both cursor calls are skipped and only GetResult runs; when false
        /// it behaves like GetResultFromDataBase.
        /// </summary>
        public string GetResultFromDataBaseWithOutCursor(string spName, XElement inputXEle, string transType, bool isThread)
        {
            if (!isThread)
            {
                StartCursor();
            }
            var result = new HostManager().GetResult(spName, inputXEle, transType);
            if (!isThread)
            {
                StopCursor();
            }
            return result;
        }
        private void StartCursor()
        {
            Mouse.OverrideCursor = Cursors.AppStarting;
        }
        /// <summary>
        /// Sets the override to Arrow rather than clearing it to null, so an Arrow override stays
        /// in force over every element until something else sets it.
        /// </summary>
        private void StopCursor()
        {
            Mouse.OverrideCursor = Cursors.Arrow;
        }
        /// <summary>
        /// Builds a T-SQL exec text with each argument in single quotes and embedded quotes
        /// doubled. For example, spName "usp_X", input &lt;A n="O'K" /&gt; and transtype "T" give:
        /// exec usp_X '&lt;A n="O''K" /&gt;', 'T'. A null transtype becomes ''. The text is sent
        /// through GetClientAuthorizationDBResult. The reply must be a JSON array of objects, and
        /// the first property value of each object is appended in order, so
        /// [{"c":"&lt;R&gt;"},{"c":"&lt;/R&gt;"}] yields "&lt;R&gt;&lt;/R&gt;".
        /// </summary>
        public async Task<string> GetXMLResultFromClientAuthDB(string spName, XElement input, string transtype)
        {
            string xmlData = "exec " + spName + " '" + input.ToString().Replace("'", "''") + "', '" + transtype?.Replace("'", "''") + "'";
            var result = await GetClientAuthorizationDBResult(xmlData);
            // A failed HTTP call yields null or empty here, which falls through to the
            // empty-string return.
            if (!string.IsNullOrEmpty(result))
            {
                try
                {
                    var jArray = JArray.Parse(result);
                    if (jArray.Count > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        // The cast to JObject throws if any array element is not an object; the
                        // catch below then drops any text already appended and the method returns
                        // an empty string.
                        foreach (JObject obj in jArray)
                        {
                            var firstToken = obj.Properties().FirstOrDefault();
                            if (firstToken != null)
                            {
                                string resultVal = firstToken.Value.ToString();
                                sb.Append(resultVal);
                            }
                        }
                        return sb.ToString();
                    }
                }
                catch (Exception) { }
            }
            // Reached for an empty reply, an empty array or a parse failure, so callers cannot
            // tell these cases apart.
            return string.Empty;
        }
        /// <summary>
        /// Expects a JSON array of objects. Malformed JSON or a null argument leaves the empty list
        /// in place; the JSON literal null deserializes to null, which is returned as is.
        /// </summary>
        public List<Dictionary<string, object>> GetResultInDictList(string result)
        {
            List<Dictionary<string, object>> resData = new List<Dictionary<string, object>>();
            try
            {
                resData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(result);
                return resData;
            }
            catch (Exception) { }
            return resData;
        }
        /// <summary>
        /// Runs the GET on a thread-pool thread through Task.Run. The query is escaped with
        /// Uri.EscapeDataString and sent as the query parameter of WebServiceURL +
        /// "getClientAuthdbresult", so WebServiceURL must already end with a path separator. A
        /// non-success status returns null; any exception leaves the empty string. A new HttpClient
        /// is created and disposed for each call.
        /// </summary>
        public async Task<string> GetClientAuthorizationDBResult(string query)
        {
            string result = string.Empty;
            try
            {
                result = await Task.Run(async () =>
                {
                    var encodedVal = Uri.EscapeDataString(query);
                    var httpClientHandler = new HttpClientHandler();
                    using var httpClient = new HttpClient(httpClientHandler);
                    var response = await httpClient.GetAsync(CalroVio.Enums.LoginUserSessionForDataLib.WebServiceURL + "getClientAuthdbresult?query=" + encodedVal);
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsStringAsync();
                    }
                    else
                    {
                        return null;
                    }
                });
            }
            catch (Exception) { }
            return result;
        }
    }

    /// <summary>
    /// Result of GetCloudConnectionString: ConnString is always filled, and isCloud is true only
    /// when the server supplied login details.
    /// </summary>
    public class ConnStrDetails
    {
        public string ConnString;
        public bool isCloud;
    }

    public struct DBHelper : System.IDisposable
    {
        /// <summary>Holds nothing to release; lets callers scope it in a using block.</summary>
        public void Dispose() { }


        /// <summary>
        /// Runs the query through GetDataBaseResultHelper, so the cursor is marshaled to the
        /// dispatcher. Newtonsoft then serializes the DataTable as an array with one object per
        /// row, keyed by column name.
        /// </summary>
        public string GetJSONResult(string query)
        {
            string jsonRes = string.Empty;
            var dbResult = new GetDataBaseResultHelper();
            var dt = dbResult.GetDataTableByQuery(query);
            JSONHelper json = new JSONHelper();
            jsonRes = json.PrepareJSONStringByGivenDataTable(dt);
            return jsonRes;
        }

        /// <summary>
        /// Asks the server only when the string has a Data Source and an Initial Catalog but no
        /// User ID and no Password. For example, "Data Source=srv1;Initial Catalog=db1;Integrated
        /// Security=True" sends &lt;CloudData InstanceName="srv1" DatabaseName="db1" /&gt;. Any
        /// other string comes back unchanged with isCloud false. SqlConnectionStringBuilder throws
        /// on a malformed string, and that exception is not caught here.
        /// </summary>
        public async System.Threading.Tasks.Task<BelveLin.Helpers.ConnStrDetails> GetCloudConnectionString(string cs)
        {
            ConnStrDetails connDetails = new ConnStrDetails();
            connDetails.ConnString = cs;
            System.Data.SqlClient.SqlConnectionStringBuilder builder = new System.Data.SqlClient.SqlConnectionStringBuilder(cs);
            var serverName = builder.DataSource;
            var initialCat = builder.InitialCatalog;
            var noUserId = string.IsNullOrEmpty(builder.UserID);
            var noPassword = string.IsNullOrEmpty(builder.Password);
            if (noUserId && noPassword && !string.IsNullOrEmpty(serverName) && !string.IsNullOrEmpty(initialCat))
            {
                XElement inputXEle = new XElement("CloudData", new XAttribute("InstanceName", serverName), new XAttribute("DatabaseName", initialCat));
                var result = await new DataConnHelper().GetXMLResultFromClientAuthDB(CalroVio.Enums.SPName.usp_R_CloudDBDetailsForSQLAuth.ToString(), inputXEle, CalroVio.Enums.TransType.CloudDBDetailsForSQLAuth.ToString());
                if (!string.IsNullOrEmpty(result))
                {
                    // XElement.Parse throws on a reply that is not XML, and nothing here catches
                    // it.
                    var xleData = XElement.Parse(result);
                    if (xleData != null && xleData.HasElements)
                    {
                        // isCloud is set as soon as the root has child elements, before any
                        // attribute is read.
                        connDetails.isCloud = true;
                        // Only the first child element is used, because the loop returns on its
                        // first pass. That element must carry UserId and Password attributes, or
                        // .Value on the missing attribute throws.
                        foreach (var item in xleData.Elements())
                        {
                            var userId = item.Attribute("UserId").Value;
                            var password = item.Attribute("Password").Value;
                            // The rebuilt string keeps only password, user, catalog and server
                            // plus Persist Security Info; every other keyword of the original
                            // string, such as Integrated Security, is dropped.
                            cs = "Password=" + password + ";Persist Security Info=True;User ID=" + userId + ";Initial Catalog=" + initialCat + ";Data Source=" + serverName;
                            connDetails.ConnString = cs;
                            return connDetails;
                        }
                    }
                }
            }
            return connDetails;
        }
    }
    /// <summary>
    /// A stateless set of Newtonsoft conversions. Several methods wrap their input under a fixed
    /// key (edata, data, vdata, mdata), and these keys are the only difference between them.
    /// </summary>
    public struct JSONHelper
    {
        /// <summary>
        /// Changes the given dictionary in place and returns that same instance. Any value whose
        /// text contains a single quote is replaced by its string with quotes doubled, so "O'Neil"
        /// becomes "O''Neil". A non-string value with a quote in its text becomes a string. The
        /// matches are copied to a list first so the loop does not enumerate the dictionary it
        /// writes to.
        /// </summary>
        public Dictionary<string, object> GetDictList(Dictionary<string, object> dict)
        {
            var avaDict = dict.Where(x => x.Value != null && x.Value.ToString().Contains("'")).ToList();
            if (avaDict.Count > 0)
            {
                foreach (var item in avaDict)
                {
                    dict[item.Key] = item.Value.ToString().Replace("'", "''");
                }
            }
            return dict;
        }
        /// <summary>
        /// Converts any object to a JObject by going through JSON text. JObject.Parse throws if the
        /// object serializes to an array or a primitive rather than a JSON object.
        /// </summary>
        public Newtonsoft.Json.Linq.JObject GetJObject(object jsonData)
        {
            return Newtonsoft.Json.Linq.JObject.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(jsonData));
        }

        public Newtonsoft.Json.Linq.JArray GetJArray(object[] jsonArray)
        {
            return Newtonsoft.Json.Linq.JArray.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(jsonArray));
        }

        public string PrepareJSONStringByGivenDataTable(DataTable dt)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(dt);
        }
        /// <summary>
        /// Gives the same row array as PrepareJSONStringByGivenDataTable, as a JArray instead of a
        /// string.
        /// </summary>
        public Newtonsoft.Json.Linq.JArray PrepareJArrayByDataTable(DataTable dt)
        {
            return Newtonsoft.Json.Linq.JArray.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(dt, Newtonsoft.Json.Formatting.Indented));
        }
        /// <summary>
        /// {"a":1} becomes {"edata":{"a":1}}.
        /// </summary>
        public Newtonsoft.Json.Linq.JObject GetMainRootJSON(Dictionary<string, object> maindict)
        {
            return Newtonsoft.Json.Linq.JObject.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(new { edata = maindict }));
        }

        /// <summary>
        /// {"a":1} becomes {"data":{"a":1}}.
        /// </summary>
        public Newtonsoft.Json.Linq.JObject GetEditDataJObect(Dictionary<string, object> maindict)
        {
            return Newtonsoft.Json.Linq.JObject.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(new { data = maindict }));
        }
        /// <summary>
        /// {"a":1} becomes [{"data":{"a":1}}], an array holding one element.
        /// </summary>
        public Newtonsoft.Json.Linq.JArray GetEditDataJArray(Dictionary<string, object> maindict)
        {
            return Newtonsoft.Json.Linq.JArray.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(new[] { new { data = maindict } }));
        }
        /// <summary>
        /// Wraps the children as {"vdata":[...]} and merges them into mainRoot in place, so the
        /// caller's object is changed. With MergeArrayHandling.Merge, an existing vdata array is
        /// merged item by item by index instead of being appended to. For example, {"edata":{...}}
        /// with two children becomes {"edata":{...},"vdata":[{...},{...}]}, returned as indented
        /// text.
        /// </summary>
        public string MergeWithMainQuery(List<Dictionary<string, object>> childDict, Newtonsoft.Json.Linq.JObject mainRoot)
        {
            Newtonsoft.Json.Linq.JObject objB = Newtonsoft.Json.Linq.JObject.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(new { vdata = childDict }));
            mainRoot.Merge(objB, new Newtonsoft.Json.Linq.JsonMergeSettings { MergeArrayHandling = Newtonsoft.Json.Linq.MergeArrayHandling.Merge });
            return mainRoot.ToString();
        }

        public Newtonsoft.Json.Linq.JObject GetJObjectByString(string value)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(value);
        }
        /// <summary>
        /// Copies each top-level property of a JSON object into a dictionary, keeping each value as
        /// a JToken rather than a primitive. The JSON literal null gives no object and so an empty
        /// dictionary.
        /// </summary>
        public Dictionary<string, object> SaveESDTransData(string transData)
        {
            Dictionary<string, object> triggeredData = new Dictionary<string, object>();
            var transDataJObj = GetJObjectByString(transData);
            if (transDataJObj!=null)
            {
                foreach (var property in transDataJObj.Properties())
                {
                    JProperty prop = (JProperty)property;
                    triggeredData.Add(prop.Name, prop.Value);
                }
            }
            return triggeredData;
        }
        /// <summary>
        /// Starts from {"mdata":{}} and merges hjson first and bjson second. Where both set the
        /// same non-container property, bjson's value is kept; nested objects are merged
        /// recursively.
        /// </summary>
        public object MergeJObjects(object hjson, object bjson)
        {
            var dict = new Dictionary<string,object>();
            JSONHelper json = new JSONHelper();
            var edData = new {mdata = dict};
            Newtonsoft.Json.Linq.JObject mainRoot = json.GetJObject(edData);
            mainRoot.Merge(hjson, new Newtonsoft.Json.Linq.JsonMergeSettings { MergeArrayHandling = Newtonsoft.Json.Linq.MergeArrayHandling.Merge });
            mainRoot.Merge(bjson, new Newtonsoft.Json.Linq.JsonMergeSettings { MergeArrayHandling = Newtonsoft.Json.Linq.MergeArrayHandling.Merge });
            return mainRoot;
        }
        /// <summary>
        /// Same conversion as GetJObject, returned typed as object.
        /// </summary>
        public object GetJObjectForESD(object jsonData)
        {
            return Newtonsoft.Json.Linq.JObject.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(jsonData));
        }
    }

    /// <summary>
    /// Wraps GetDataBaseResult and HostManager. Its cursor helpers are static and go through
    /// Application.Current.Dispatcher.Invoke, so the wrappers can be called from worker threads as
    /// well as from the UI thread.
    /// </summary>
    public class GetDataBaseResultHelper : IDisposable
    {
        public GetDataBaseResultHelper() { }
        /// <summary>Holds nothing to release; lets callers scope it in a using block.</summary>
        public void Dispose() { }
        public string GetResultFromDB(string query)
        {
            StartCursor();
            var result = new GetDataBaseResult().GetResultFromDB(query);
            StopCursor();
            return result;
        }
        public string GetResultFromDB(CalveRel.Constants.ParameterizedQuery query)
        {
            StartCursor();
            var result = new GetDataBaseResult().GetResultFromDB(query);
            StopCursor();
            return result;
        }
        public DataTable GetDataTableByQuery(string query)
        {
            StartCursor();
            var dt = new GetDataBaseResult().GetDataTableByQuery(query);
            StopCursor();
            return dt;
        }
        public DataTable GetDataTableByQuery(CalveRel.Constants.ParameterizedQuery query)
        {
            StartCursor();
            var dt = new GetDataBaseResult().GetDataTableByQuery(query);
            StopCursor();
            return dt;
        }
        public DataTable GetDataTableByQueryForReports(string query)
        {
            StartCursor();
            var dt = new GetDataBaseResult().GetDataTableByQueryForReports(query);
            StopCursor();
            return dt;
        }
        /// <summary>
        /// No cursor is set for the awaited fetch; offSet and fetch are passed through unchanged.
        /// </summary>
        public async Task<DataTable> GetAsyncDataTableByQuery(int offSet,int fetch, string query)
        {
            return await new GetDataBaseResult().GetAsyncDataTableByQuery(offSet,fetch,query);
        }
        public DataTable GetDataTableBySPName(string spName, string parameters,Dictionary<string,string> paramsDict)
        {
            StartCursor();
            var dt = new GetDataBaseResult().GetDataTableBySPName(spName, parameters,paramsDict);
            StopCursor();
            return dt;
        }
        public DataTable GetDataTableBySPNameForReports(string spName, string parameters,Dictionary<string,string> paramsDict)
        {
            StartCursor();
            var dt = new GetDataBaseResult().GetDataTableBySPNameForReports(spName, parameters,paramsDict);
            StopCursor();
            return dt;
        }
        public string GetResultBySPName(string spName, string parameters)
        {
            StartCursor();
            var result = new GetDataBaseResult().GetResultBySPName(spName, parameters);
            StopCursor();
            return result;
        }
        /// <summary>
        /// Does nothing unless the session TokenKey is set. The payload carries the token, the
        /// title and the body both as notification content and in a data map under the keys title
        /// and message, and it is posted to WebServiceURL + "pushnotify/send". Dispatcher.Invoke
        /// returns the async lambda's Task, and awaiting it means the method finishes once the
        /// response body has been read. The body is read in both branches and discarded, and every
        /// exception is swallowed.
        /// </summary>
        public async Task SendtMobileNotification(string title, string body)
        {
            try
            {
                
                if (!string.IsNullOrEmpty(CalroVio.Enums.LoginUserSessionForDataLib.TokenKey))
                {
                    await Application.Current.Dispatcher.Invoke(async () =>
                    {
                        var postData = Newtonsoft.Json.JsonConvert.SerializeObject(new CalroVio.Helpers.PushRequest { message = new CalroVio.Helpers.Message { token = CalroVio.Enums.LoginUserSessionForDataLib.TokenKey, notification = new CalroVio.Helpers.NotificationContent { title = title, body = body }, data = new Dictionary<string, string>() { { "title", title }, { "message", body } } } }, Newtonsoft.Json.Formatting.Indented);
                        using var client = new HttpClient();
                        var content = new StringContent(postData, Encoding.UTF8, "application/json");
                        var response = await client.PostAsync(CalroVio.Enums.LoginUserSessionForDataLib.WebServiceURL + "pushnotify/send", content);
                        if (response.IsSuccessStatusCode)
                        {
                            await response.Content.ReadAsStringAsync();
                        }
                        else
                        {
                            await response.Content.ReadAsStringAsync();
                        }
                    });
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The ListBox is handed to HostManager as is. An exception is shown in a message box and
        /// leaves the result as an empty string.
        /// </summary>
        public async Task<string> UploadDataInServerByType(List<CalroVio.Helpers.MstTableDetailsData> list, System.Windows.Controls.ListBox lb)
        {
            string result = string.Empty;
            try
            {

                result = await new HostManager().UploadDataInServerByType(list, lb);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            return result;
        }
        public async Task<string> UploadDataInClientByType(List<CalroVio.Helpers.MstTableDetailsData> list, System.Windows.Controls.ListBox lb)
        {
            string result = string.Empty;
            try
            {

                result = await new HostManager().UploadDataInClientByType(list, lb);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            return result;
        }
        public DataTable GetDataTableByQueryForSync(string query)
        {
            StartCursor();
            var dt = new GetDataBaseResult().GetDataTableByQueryForSync(query);
            StopCursor();
            return dt;
        }
        /// <summary>
        /// The cursor is set before the await and reset after the continuation resumes, so it stays
        /// busy for the whole remote call.
        /// </summary>
        public async Task<DataTable> GetDataTableByTypeForSync(DataTable typeData,string tableName,string spName)
        {
            StartCursor();
            var dt =await new HostManager().GetDataTableByTypeForSync(typeData, tableName,spName);
            StopCursor();
            return dt;
        }
        public async Task<DataTable> GetDataTableByTypeForClient(DataTable typeData, string tableName, string spName)
        {
            StartCursor();
            var dt = await new HostManager().GetDataTableByTypeForClient(typeData, tableName, spName);
            StopCursor();
            return dt;
        }
        public DataTable GetDataTableByQueryForClient(string query)
        {
            StartCursor();
            var dt = new GetDataBaseResult().GetDataTableByQueryForClient(query);
            StopCursor();
            return dt;
        }
        public string ExecuteQueryFromDB(string query)
        {
            StartCursor();
            var result = new GetDataBaseResult().ExecuteQueryFromDB(query);
            StopCursor();
            return result;
        }
        /// <summary>
        /// An empty result from ExecuteQueryFromDB counts as success here. Only in that case is the
        /// voucher history written, using the session _SysCode and _userId, and any non-empty
        /// result is returned without writing history. A transId of zero or less skips the query,
        /// shows a message box and returns that same text. Callers that treat empty as success
        /// therefore see it as a failure.
        /// </summary>
        public string TransactionSaveProcess(string query,long transId,int menuItemId, int voucherMethod)
        {
            if (transId>0)
            {
                StartCursor();
                var result = new GetDataBaseResult().ExecuteQueryFromDB(query);
                if (string.IsNullOrEmpty(result))
                {
                    new DorbeVio.Helpers.VoucherSaveHistoryHelper().SaveVoucherHistory(query,transId,menuItemId,voucherMethod,CalroVio.Enums.LoginUserSessionForDataLib._SysCode, CalroVio.Enums.LoginUserSessionForDataLib._userId);
                }
                StopCursor();
                return result;
            }
            else
            {
                MessageBox.Show("TransId Should be greater than zero.");
                return "TransId Should be greater than zero.";
            }
        }
        /// <summary>
        /// Same flow as TransactionSaveProcess, but it writes history through
        /// SaveUpdateVoucherHistory and takes no voucherMethod.
        /// </summary>
        public string TransactionUpdateProcess(string query,long transId,int menuItemId)
        {
            if (transId>0)
            {
                StartCursor();
                var result = new GetDataBaseResult().ExecuteQueryFromDB(query);
                if (string.IsNullOrEmpty(result))
                {
                    new DorbeVio.Helpers.VoucherSaveHistoryHelper().SaveUpdateVoucherHistory(query, transId, menuItemId, CalroVio.Enums.LoginUserSessionForDataLib._SysCode, CalroVio.Enums.LoginUserSessionForDataLib._userId);
                }
                StopCursor();
                return result;
            }
            else
            {
                MessageBox.Show("TransId Should be greater than zero.");
                return "TransId Should be greater than zero.";
            }
        }
        /// <summary>
        /// Does not run the query itself; it passes the query to the history helper and returns an
        /// empty string whenever transId is positive.
        /// </summary>
        public string RestoreDeletedVouchersSaveHistory(string query, long transId, int menuItemId, int voucherMethod)
        {
            if (transId > 0)
            {
                StartCursor();
                new DorbeVio.Helpers.VoucherSaveHistoryHelper().RestoreDeletedVouchersSaveHistory(query, transId, menuItemId, CalroVio.Enums.LoginUserSessionForDataLib._SysCode, CalroVio.Enums.LoginUserSessionForDataLib._userId);
                StopCursor();
                return string.Empty;
            }
            else
            {
                MessageBox.Show("TransId Should be greater than zero.");
                return "TransId Should be greater than zero.";
            }
        }
        /// <summary>
        /// Pass-through with the busy cursor; the five paths go to GetDataBaseResult in order.
        /// </summary>
        public string ExecuteDocumentImagesQuery(long transId, string image1Path, string image2Path, string image3Path, string image4Path, string image5Path)
        {
            StartCursor();
            var result = new GetDataBaseResult().ExecuteDocumentImagesQuery(transId, image1Path, image2Path, image3Path, image4Path, image5Path);
            StopCursor();
            return result;
        }
        public string ExecuteUserImagesModelsQuery(byte[] imageArray, int numberOfColumns)
        {
            StartCursor();
            var result = new GetDataBaseResult().ExecuteUserImagesModelsQuery(imageArray, numberOfColumns);
            StopCursor();
            return result;
        }
        /// <summary>
        /// Returns whatever byte array GetDataBaseResult reads for the query, with the busy cursor
        /// shown while it runs.
        /// </summary>
        public byte[] GetImageFromDB(string query)
        {
            StartCursor();
            var result = new GetDataBaseResult().GetImageFromDB(query);
            StopCursor();
            return result;
        }
        public string ExecuteQueryWithXML(XElement inputXEle, string query)
        {
            StartCursor();
            var result = new GetDataBaseResult().ExecuteQueryWithXML(inputXEle, query);
            StopCursor();
            return result;
        }
        public string ExecuteQueryFromDBForClient(string query)
        {
            StartCursor();
            var result = new GetDataBaseResult().ExecuteQueryFromDBForClient(query);
            StopCursor();
            return result;
        }
        public string GetResultFromDBForSync(string query)
        {
            StartCursor();
            var result = new GetDataBaseResult().GetResultFromDBForSync(query);
            StopCursor();
            return result;
        }
        public string GetResultFromDBForClient(string query)
        {
            StartCursor();
            var result = new GetDataBaseResult().GetResultFromDBForClient(query);
            StopCursor();
            return result;
        }
        /// <summary>
        /// Dispatcher.Invoke is synchronous: from a worker thread it blocks until the UI thread has
        /// set the cursor, and on the UI thread it runs inline.
        /// </summary>
        public static void StartCursor()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                Mouse.OverrideCursor = Cursors.AppStarting;
            });
        }
        public static void StopCursor()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            });
        }
    }
    /// <summary>
    /// Wraps ImportDataBaseResult for import calls. Like DataConnHelper, it sets
    /// Mouse.OverrideCursor directly rather than through the dispatcher.
    /// </summary>
    public class GetImportDataBaseResultHelper
    {
        public GetImportDataBaseResultHelper() { }
        public string MastersImportProcess(long userId,long roleId,int groupId,int mstTypeId,DataTable dt,string machineId)
        {
            StartCursor();
            var temp = new ImportDataBaseResult().MastersImportProcessByDataTable(userId, roleId, groupId, mstTypeId, dt,machineId);
            StopCursor();
            return temp;
        }
        public string MstRatesImportProcess(long userId, long roleId, int groupId, int mstTypeId, DataTable dt,string spName,string typeName)
        {
            StartCursor();
            var temp = new ImportDataBaseResult().MstRatesImportProcess(userId, roleId, groupId, mstTypeId, dt,spName,typeName);
            StopCursor();
            return temp;
        }
        /// <summary>
        /// Takes the same arguments as MstRatesImportProcess but returns the DataTable from the
        /// validation call instead of a status string.
        /// </summary>
        public DataTable MstRatesImportValidationProcess(long userId, long roleId, int groupId, int mstTypeId, DataTable dt, string spName, string typeName)
        {
            StartCursor();
            var temp = new ImportDataBaseResult().MstRatesImportValidationProcess(userId, roleId, groupId, mstTypeId, dt, spName, typeName);
            StopCursor();
            return temp;
        }
        public string MstTaxesImportProcess(long userId, long roleId, int groupId, int mstTypeId, DataTable dt)
        {
            StartCursor();
            var temp = new ImportDataBaseResult().MstTaxesImportProcessByDataTable(userId, roleId, groupId, mstTypeId, dt);
            StopCursor();
            return temp;
        }
        private void StartCursor()
        {
            Mouse.OverrideCursor = Cursors.AppStarting;
        }
        private void StopCursor()
        {
            Mouse.OverrideCursor = Cursors.Arrow;
        }
    }
}
