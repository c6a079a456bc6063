/*
 * Imports sheet rows through stored procedures. Every public method hands its user, role, group,
 * master type and rows to GetImportCommand, which builds a stored-procedure command on a new
 * connection. The import forms run that command through ExecuteImport, which gives back an empty
 * string on success or the error message. The validation form reads the procedure's result into a
 * table instead. The caller's using blocks dispose each command and connection.
 */
using CalroVio.Enums;
using System;
using System.Data;
using System.Data.SqlClient;

namespace DorbeVio
{
    /// <summary>
    /// Imports of masters, rates and taxes from a sheet: the prepared rows go in one call to the import
    /// procedure as the table-valued parameter @typetable (of the given table type), with the importing
    /// user, role, group and master type. The procedures run on the session's local connection string.
    /// </summary>
    public class ImportDataBaseResult
    {
        /// <summary>Masters (dbo.MstType rows); empty string on success, else the error message.</summary>
        public string MastersImportProcessByDataTable(long userId, long roleId, int groupId, int mstTypeId, DataTable dt, string machineId)
        {
            // Only the master import adds @MachineId. ExecuteImport calls this callback after the
            // shared parameters are in place.
            return ExecuteImport(SPName.USP_FI_Mst_Import.ToString(), "dbo.MstType", userId, roleId, groupId, mstTypeId, dt,
                command => command.Parameters.Add("@MachineId", SqlDbType.NVarChar, 150).Value = machineId ?? string.Empty);
        }

        public string MstRatesImportProcess(long userId, long roleId, int groupId, int mstTypeId, DataTable dt, string spName, string typeName)
        {
            // The caller names both the procedure and the table type, so the columns of dt must
            // match that type's column order and types.
            return ExecuteImport(spName, typeName, userId, roleId, groupId, mstTypeId, dt, null);
        }

        public string MstTaxesImportProcessByDataTable(long userId, long roleId, int groupId, int mstTypeId, DataTable dt)
        {
            return ExecuteImport("dbo.USP_MstTaxesImportProcedure", "dbo.MstTaxesType", userId, roleId, groupId, mstTypeId, dt, null);
        }

        /// <summary>The rows the validation procedure rejects (empty when all pass, null on a failed call).</summary>
        public DataTable MstRatesImportValidationProcess(long userId, long roleId, int groupId, int mstTypeId, DataTable dt, string spName, string typeName)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(LoginUserSessionForDataLib._connectionString))
                using (SqlCommand command = GetImportCommand(connection, spName, typeName, userId, roleId, groupId, mstTypeId, dt))
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    DataTable result = new DataTable("LandevelDataTable");
                    // Fill opens and closes the connection itself, so no Open call is needed. The
                    // rejected rows come from the procedure's first result set.
                    adapter.Fill(result);
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box here rather than returned as text, so callers
                // can only recognise a failure by the null.
                new FI_MessageLib.Helper.MSGHelper().MessageBox(MessageType.Error, ex.Message);
                return null;
            }
        }

        private static string ExecuteImport(string spName, string typeName, long userId, long roleId, int groupId, int mstTypeId, DataTable dt, Action<SqlCommand> addParameters)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(LoginUserSessionForDataLib._connectionString))
                using (SqlCommand command = GetImportCommand(connection, spName, typeName, userId, roleId, groupId, mstTypeId, dt))
                {
                    // Extra parameters are added before the connection opens, after the shared
                    // ones.
                    addParameters?.Invoke(command);
                    connection.Open();
                    command.ExecuteNonQuery();
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Failures are returned as the message text instead of being thrown, so callers
                // test for a non-empty string.
                return ex.Message;
            }
        }

        private static SqlCommand GetImportCommand(SqlConnection connection, string spName, string typeName, long userId, long roleId, int groupId, int mstTypeId, DataTable dt)
        {
            // CommandTimeout 0 lets a large import run with no time limit. The returned command
            // belongs to the caller's using block.
            SqlCommand command = new SqlCommand(spName, connection) { CommandType = CommandType.StoredProcedure, CommandTimeout = 0 };
            command.Parameters.Add("@UserId", SqlDbType.BigInt).Value = userId;
            command.Parameters.Add("@RoleId", SqlDbType.BigInt).Value = roleId;
            command.Parameters.Add("@GroupId", SqlDbType.Int).Value = groupId;
            command.Parameters.Add("@MstTypeId", SqlDbType.Int).Value = mstTypeId;
            // Structured sends dt as a table-valued parameter. TypeName must name the table type
            // declared in the database, for example dbo.MstType for masters.
            SqlParameter table = command.Parameters.Add("@typetable", SqlDbType.Structured);
            table.TypeName = typeName;
            table.Value = dt;
            return command;
        }
    }
}
