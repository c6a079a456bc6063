using CalroVio.Enums;
using System;
using System.Data;
using System.Data.SqlClient;

namespace DorbeVio.Helpers
{
    /// <summary>
    /// Keeps the history of saved vouchers: after a voucher's query has run, a row of
    /// dbo.FI_Trans_VoucherSaveHistory records the transaction, the menu, the query that saved it, who
    /// saved it on which machine, when, and how (the VoucherMethod number). Returns an empty string,
    /// or the error message when the row could not be written.
    /// </summary>
    public class VoucherSaveHistoryHelper
    {
        public string SaveVoucherHistory(string query, long transId, int menuItemId, int voucherMethod, string sysCode, long userId)
        {
            return SaveHistory(query, transId, menuItemId, voucherMethod, sysCode, userId);
        }

        /// <summary>An edit of a saved voucher, recorded as a Save.</summary>
        public string SaveUpdateVoucherHistory(string query, long transId, int menuItemId, string sysCode, long userId)
        {
            return SaveHistory(query, transId, menuItemId, (int)VoucherMethod.Save, sysCode, userId);
        }

        public string RestoreDeletedVouchersSaveHistory(string query, long transId, int menuItemId, string sysCode, long userId)
        {
            return SaveHistory(query, transId, menuItemId, (int)VoucherMethod.RestoreDeletedVouchers, sysCode, userId);
        }

        private static string SaveHistory(string query, long transId, int menuItemId, int voucherMethod, string sysCode, long userId)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(LoginUserSessionForDataLib._connectionString))
                using (SqlCommand command = new SqlCommand(
                    "Insert Into dbo.FI_Trans_VoucherSaveHistory (TransId, MenuItemId, VoucherQuery, CreatedDate, CreatedTime, MachineId, UserId, VoucherMethod) " +
                    "Values (@TransId, @MenuItemId, @VoucherQuery, @CreatedDate, @CreatedTime, @MachineId, @UserId, @VoucherMethod)", connection))
                {
                    DateTime now = DateTime.Now;
                    command.Parameters.Add("@TransId", SqlDbType.BigInt).Value = transId;
                    command.Parameters.Add("@MenuItemId", SqlDbType.Int).Value = menuItemId;
                    command.Parameters.Add("@VoucherQuery", SqlDbType.NVarChar, -1).Value = query ?? string.Empty;
                    command.Parameters.Add("@CreatedDate", SqlDbType.DateTime).Value = now.Date;
                    command.Parameters.Add("@CreatedTime", SqlDbType.NVarChar, 150).Value = now.ToString("HH:mm:ss");
                    command.Parameters.Add("@MachineId", SqlDbType.NVarChar, 150).Value = sysCode ?? string.Empty;
                    command.Parameters.Add("@UserId", SqlDbType.BigInt).Value = userId;
                    command.Parameters.Add("@VoucherMethod", SqlDbType.Int).Value = voucherMethod;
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
    }
}
