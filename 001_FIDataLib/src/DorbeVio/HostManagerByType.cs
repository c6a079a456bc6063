/*
 * Runs a stored procedure that takes a table-valued parameter and passes its command to one of two
 * readers: one joins the first column of every row into a string, the other loads the rows into a
 * DataTable. RunByType owns the connection, the retries and the error reporting, while each reader
 * only reads. Each reader resets what it built at the start of every attempt, so a try that failed
 * midway leaves nothing behind.
 */
using CalroVio.Enums;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace DorbeVio
{
    /// <summary>
    /// The table-type forms of the direct database calls: the rows go to the stored procedure as the
    /// table-valued parameter @typetable. A failed call is tried again, up to attempts times in all.
    /// </summary>
    public partial class HostManager
    {
        private async Task<string> GetNonServiceResultForSyncByType(string cs, string spName, DataTable typeData, int attempts)
        {
            string output = string.Empty;
            await RunByType(cs, spName, typeData, attempts, async command =>
            {
                // Cleared on every attempt so that text read by a try that failed partway never
                // comes before the next try's text.
                output = string.Empty;
                using (SqlDataReader reader = await command.ExecuteReaderAsync())
                {
                    while (await reader.ReadAsync())
                    {
                        // A DBNull cell gives an empty string and adds nothing. After the final
                        // failure the whole string is replaced by the exception message.
                        output += reader[0]?.ToString();
                    }
                }
            }, ex => output = ex.Message);
            return output;
        }

        private async Task<DataTable> GetDataTableByTypeForSync(string cs, DataTable typeData, string tableName, string spName, int attempts)
        {
            DataTable dt = new DataTable(tableName ?? "LandevelDataTable");
            await RunByType(cs, spName, typeData, attempts, async command =>
            {
                // Drops rows loaded by a failed try. After the last failure the handler does
                // nothing, so the table keeps whatever that try managed to load.
                dt.Clear();
                using (SqlDataReader reader = await command.ExecuteReaderAsync())
                {
                    dt.Load(reader);
                }
            }, ex => { });
            return dt;
        }

        private async Task RunByType(string cs, string spName, DataTable typeData, int attempts, Func<SqlCommand, Task> read, Action<Exception> failed)
        {
            // At least one try is always made. With attempts 3, failures on tries 1 and 2 loop
            // straight back with no delay, and a third failure is final. With attempts 1, 0 or
            // less, the first failure is final.
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    using (SqlConnection myConnection = new SqlConnection(cs))
                    using (SqlCommand myCommand = new SqlCommand(spName, myConnection))
                    {
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Parameters.Add("@typetable", SqlDbType.Structured).Value = typeData;
                        // 0 lets the command run with no time limit.
                        myCommand.CommandTimeout = 0;
                        await myConnection.OpenAsync();
                        await read(myCommand);
                    }
                    return;
                }
                catch (Exception ex)
                {
                    if (attempt < attempts)
                    {
                        continue;
                    }
                    failed(ex);
                    // Interactive sessions get an XML error file and a toast. Scheduler sync runs
                    // write the service log instead.
                    if (!LoginUserSessionForDataLib._isSchedulerSync)
                    {
                        WriteErrorDetialsInXMLFile(" SP Name :" + spName, new XElement("Data"), "Trans Type :", ex.Message);
                        _tmsgh.ToastMessage(MessageType.Error, ex.Message);
                    }
                    else
                    {
                        WriteServiceLog(" SP Name :" + spName + " \n", ex.Message);
                    }
                    return;
                }
            }
        }
    }
}
