using CalroVio.Enums;
using FI_MessageLib.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace DorbeVio
{
    /// <summary>
    /// Runs the SQL text the screens build (queries, "exec" calls, updates) directly on a database:
    /// the plain and ForClient forms on the session's local connection string, the ForSync forms on
    /// the server's. Reads return the first column of every row joined (or the table); executes
    /// return an empty string on success and the error message on failure.
    /// </summary>
    public class GetDataBaseResult
    {
        private readonly MSGHelper _msgh = new MSGHelper();

        /// <summary>
        /// The values of save-batch statements, one row R (numbered N) a statement, which the batch
        /// reads from the XML parameter @batchValues; Execute binds them to the batch that names it
        /// and starts the rows anew.
        /// </summary>
        private static readonly XElement _batchValues = new XElement("V");
        private static int _batchRowNo;

        /// <summary>Keeps the values of a batch statement as a row; returns the row's number N.</summary>
        public static int AddBatchValues(IEnumerable<XAttribute> values)
        {
            lock (_batchValues)
            {
                _batchRowNo++;
                _batchValues.Add(new XElement("R", new XAttribute("N", _batchRowNo), values));
                return _batchRowNo;
            }
        }

        public string GetResultFromDB(string query)
        {
            return GetResult(LoginUserSessionForDataLib._connectionString, query);
        }

        /// <summary>As GetResultFromDB, the query's values bound as parameters.</summary>
        public string GetResultFromDB(CalveRel.Constants.ParameterizedQuery query)
        {
            return GetResult(LoginUserSessionForDataLib._connectionString, query.Text, query.Parameters);
        }

        public string GetResultFromDBForClient(string query)
        {
            return GetResult(LoginUserSessionForDataLib._connectionString, query);
        }

        public string GetResultFromDBForSync(string query)
        {
            return GetResult(LoginUserSessionForDataLib.ServerConnectionString, query);
        }

        public DataTable GetDataTableByQuery(string query)
        {
            return GetDataTable(LoginUserSessionForDataLib._connectionString, query);
        }

        /// <summary>As GetDataTableByQuery, the query's values bound as parameters.</summary>
        public DataTable GetDataTableByQuery(CalveRel.Constants.ParameterizedQuery query)
        {
            return GetDataTable(LoginUserSessionForDataLib._connectionString, query.Text, query.Parameters);
        }

        public DataTable GetDataTableByQueryForReports(string query)
        {
            return GetDataTable(LoginUserSessionForDataLib._connectionString, query);
        }

        public DataTable GetDataTableByQueryForClient(string query)
        {
            return GetDataTable(LoginUserSessionForDataLib._connectionString, query);
        }

        public DataTable GetDataTableByQueryForSync(string query)
        {
            return GetDataTable(LoginUserSessionForDataLib.ServerConnectionString, query);
        }

        /// <summary>One page of the query's rows: fetch rows from row offSet (0-based).</summary>
        public Task<DataTable> GetAsyncDataTableByQuery(int offSet, int fetch, string query)
        {
            string cs = LoginUserSessionForDataLib._connectionString;
            return Task.Run(() =>
            {
                DataTable dt = new DataTable("LandevelDataTable");
                try
                {
                    using (SqlConnection connection = new SqlConnection(cs))
                    using (SqlCommand command = new SqlCommand(query, connection) { CommandTimeout = 0 })
                    using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    {
                        adapter.Fill(offSet, fetch, dt);
                    }
                }
                catch (Exception ex)
                {
                    ShowError(ex);
                }
                return dt;
            });
        }

        /// <summary>
        /// Runs "exec spName parameters", parameters being the procedure's arguments already written
        /// as SQL values and joined with commas. The declared names with their values
        /// (paramsDict) are not needed for the call.
        /// </summary>
        public DataTable GetDataTableBySPName(string spName, string parameters, Dictionary<string, string> paramsDict)
        {
            return GetDataTable(LoginUserSessionForDataLib._connectionString, GetExecText(spName, parameters));
        }

        public DataTable GetDataTableBySPNameForReports(string spName, string parameters, Dictionary<string, string> paramsDict)
        {
            return GetDataTable(LoginUserSessionForDataLib._connectionString, GetExecText(spName, parameters));
        }

        public string GetResultBySPName(string spName, string parameters)
        {
            return GetResult(LoginUserSessionForDataLib._connectionString, GetExecText(spName, parameters));
        }

        public string ExecuteQueryFromDB(string query)
        {
            return Execute(LoginUserSessionForDataLib._connectionString, query, null);
        }

        public string ExecuteQueryFromDBForClient(string query)
        {
            return Execute(LoginUserSessionForDataLib._connectionString, query, null);
        }

        /// <summary>The query reads the XML as the parameter @input.</summary>
        public string ExecuteQueryWithXML(XElement inputXEle, string query)
        {
            return Execute(LoginUserSessionForDataLib._connectionString, query, command =>
            {
                command.Parameters.Add("@input", SqlDbType.Xml).Value = inputXEle?.ToString() ?? (object)DBNull.Value;
            });
        }

        /// <summary>
        /// Stores the transaction's attached documents (up to five files) as images of the transaction,
        /// replacing the ones stored before. A path that is empty or names no file stores no image.
        /// </summary>
        public string ExecuteDocumentImagesQuery(long transId, string image1Path, string image2Path, string image3Path, string image4Path, string image5Path)
        {
            string[] paths = { image1Path, image2Path, image3Path, image4Path, image5Path };
            string query = "Delete From dbo.FI_Trans_FVoucherImages Where TransId = @TransId " + Environment.NewLine +
                           "Insert Into dbo.FI_Trans_FVoucherImages (TransId, Image1, Image2, Image3, Image4, Image5) " +
                           "Values (@TransId, @Image1, @Image2, @Image3, @Image4, @Image5)";
            try
            {
                List<object> images = new List<object>();
                foreach (string path in paths)
                {
                    images.Add(!string.IsNullOrEmpty(path) && File.Exists(path) ? (object)File.ReadAllBytes(path) : DBNull.Value);
                }
                return Execute(LoginUserSessionForDataLib._connectionString, query, command =>
                {
                    command.Parameters.Add("@TransId", SqlDbType.BigInt).Value = transId;
                    for (int i = 0; i < images.Count; i++)
                    {
                        command.Parameters.Add("@Image" + (i + 1), SqlDbType.Image).Value = images[i];
                    }
                });
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Saves the trained face model: replaces the stored model when numberOfColumns (the count of
        /// models already stored) is above 0, else adds it.
        /// </summary>
        public string ExecuteUserImagesModelsQuery(byte[] imageArray, int numberOfColumns)
        {
            string query = numberOfColumns > 0
                ? "Update dbo.MstAllUserImageModels Set ImagesModel = @ImagesModel"
                : "Insert Into dbo.MstAllUserImageModels (ImagesModel) Values (@ImagesModel)";
            return Execute(LoginUserSessionForDataLib._connectionString, query, command =>
            {
                command.Parameters.Add("@ImagesModel", SqlDbType.VarBinary, -1).Value = imageArray ?? (object)DBNull.Value;
            });
        }

        /// <summary>The first cell of the query's result as bytes; null when there is none.</summary>
        public byte[] GetImageFromDB(string query)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(LoginUserSessionForDataLib._connectionString))
                using (SqlCommand command = new SqlCommand(query, connection) { CommandTimeout = 0 })
                {
                    connection.Open();
                    return command.ExecuteScalar() as byte[];
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            return null;
        }

        private static string GetExecText(string spName, string parameters)
        {
            return "exec " + spName + (string.IsNullOrEmpty(parameters) ? string.Empty : " " + parameters);
        }

        private string GetResult(string cs, string query, IDictionary<string, object> parameters = null)
        {
            string result = string.Empty;
            if (string.IsNullOrEmpty(query))
            {
                return result;
            }
            try
            {
                using (SqlConnection connection = new SqlConnection(cs))
                using (SqlCommand command = new SqlCommand(query, connection) { CommandTimeout = 0 })
                {
                    AddParameters(command, parameters);
                    connection.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result += reader[0]?.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            return result;
        }

        private DataTable GetDataTable(string cs, string query, IDictionary<string, object> parameters = null)
        {
            DataTable dt = new DataTable("LandevelDataTable");
            if (string.IsNullOrEmpty(query))
            {
                return dt;
            }
            try
            {
                using (SqlConnection connection = new SqlConnection(cs))
                using (SqlCommand command = new SqlCommand(query, connection) { CommandTimeout = 0 })
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    AddParameters(command, parameters);
                    adapter.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            return dt;
        }

        private static void AddParameters(SqlCommand command, IDictionary<string, object> parameters)
        {
            foreach (KeyValuePair<string, object> parameter in parameters ?? new Dictionary<string, object>())
            {
                command.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
            }
        }

        private static string Execute(string cs, string query, Action<SqlCommand> addParameters)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(cs))
                using (SqlCommand command = new SqlCommand(query, connection) { CommandTimeout = 0 })
                {
                    addParameters?.Invoke(command);
                    AddBatchValues(command, query);
                    connection.Open();
                    command.ExecuteNonQuery();
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private static void AddBatchValues(SqlCommand command, string query)
        {
            if (query != null && query.Contains("@batchValues"))
            {
                lock (_batchValues)
                {
                    command.Parameters.Add("@batchValues", SqlDbType.Xml).Value = _batchValues.ToString();
                    _batchValues.RemoveNodes();
                }
            }
        }

        /// <summary>Under the scheduler nobody sees a box, so the error goes to the sync log.</summary>
        private void ShowError(Exception ex)
        {
            if (LoginUserSessionForDataLib._isSchedulerSync)
            {
                HostManager.WriteServiceLog("GetDataBaseResult \n", ex.Message);
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }
    }
}
