/*
 * Builds SQL command strings, without executing them, for stock work tied to one transaction id.
 * Three of them exec a named stored procedure with the id as its only argument, and one deletes
 * that transaction's FStockLedger rows.
 */
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;

namespace BelveRel.ERPTransactions
{
    public struct ERPCurrentStockHelper
    {
        public string ERPUpdateFcurrentStockQueryInDelete(long transId)
        {
            return "exec " + SPName.SPErpUpdateFcurrentStockQueryInDelete + " " + transId;
        }

        public string ERPFCurrentStockUpdationInHoldTransQuery(long transId)
        {
            return "exec " + SPName.SPErpFCurrentStockUpdationInHoldTransQuery + " " + transId;
        }

        public string ERPUpdateFcurrentStockQueryInHoldTransDelete(long transId)
        {
            return "exec " + SPName.SPErpUpdateFcurrentStockQueryInHoldTransDelete + " " + transId;
        }

        public string ERPDeletedAllRowsFromStockLedgerQuery(long transId)
        {
            // The delete runs only when a matching row exists, e.g. id 42 gives If Exists(...
            // where TransId = 42) Delete ... where TransId = 42.
            return "If Exists(select top(1) TransId from dbo."+ FTables.FStockLedger + " where TransId = "+transId+" )" +
                " Delete from dbo."+FTables.FStockLedger+" where TransId = "+transId;
        }
    }
}
