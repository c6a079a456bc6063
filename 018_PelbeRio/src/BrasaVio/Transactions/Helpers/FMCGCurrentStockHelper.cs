/*
 * Builds SQL command text for a transaction's stock bookkeeping; nothing is executed here. The
 * transaction id is appended as plain digits, for example 42 gives "exec <procedure> 42".
 */
namespace BrasaVio.Transactions.Helpers
{
    using System.Text;

    using CalroVio.Enums;
    public struct FMCGCurrentStockHelper
    {
        /// <summary>
        /// In Save
        /// </summary>
        public string FMCGFCurrentStockUpdationQuery(long transId)
        {
            // Used on save to run the current-stock updation procedure for the given transaction.
            return ("exec " + SPName.moduleTrans_V_1_Sp_FMCG_CurrentStockUpdation.ToString() + " " + transId.ToString() + ""); 
        }

        /// <summary>
        /// Deleted All Rows ReferenceTable
        /// </summary>

        public string DeletedAllRowsFromStockLedgerQuery(long transId)
        {
            // Each statement goes on its own line, so the two deletes form a single batch.
            StringBuilder query = new StringBuilder();
            // remove stock ledgr 
            query.AppendLine("If Exists(select top(1) TransId from dbo." + FMCGTables.FI_Trans_FMCG_StockLedger.ToString() + " where TransId = " + transId + " ) Delete from dbo." + FMCGTables.FI_Trans_FMCG_StockLedger.ToString() + " where TransId = " + transId + "");
            // Valuation rows for the same transaction are removed in the same way, guarded by an
            // existence check.
            query.AppendLine("If Exists(select top(1) TransId from dbo." + FMCGTables.FI_Trans_FMCG_StockValuation.ToString() + " where TransId = " + transId + " ) Delete from dbo." + FMCGTables.FI_Trans_FMCG_StockValuation.ToString() + " where TransId = " + transId + "");

            return query.ToString();
        }
        public string FMCGUpdateFcurrentStockQueryInDelete(long transId)
        {
            // Counterpart of the save query, running the current-stock deletion procedure when a
            // transaction is deleted.
            return ("exec " + SPName.moduleTrans_V_1_Sp_FMCG_CurrentStockDeletion.ToString() + " " + transId.ToString() + "");
        }

    }
}
