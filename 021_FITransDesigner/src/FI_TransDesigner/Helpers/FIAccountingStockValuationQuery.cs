/*
 * Builds stock valuation SQL text for each grid row of a transaction and joins the statements line
 * by line. It uses the same row-number fallback and amount filter as the ledger builder, but
 * without the StockStatus check.
 */
using CalroVio.Enums;
using TellaDex.Helpers;

using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System.Linq;
using System.Text;

namespace FI_TransDesigner.Helpers
{
    public struct FIAccountingStockValuationQuery
    {
        private LandevelQueryHelper _fqh;

        public string FIAccountingStockQueryPreparation(FTransStockLedgerData slData, long transId, BFD bfd, FTransDynamicData headerData)
        {
            StringBuilder _stockQuerySB = new StringBuilder();
            
            FIDevExpHelper _fidx = default;

            var bodyDataList = _fidx.GetBodyDataSource(bfd).ToList();
            
            if (bodyDataList != null && bodyDataList.Count > 0)
            {
                for (int i = 0; i < bodyDataList.Count; i++)
                {
                    var row = bodyDataList[i];
                    if (row != null)
                    {
                        // When RNo is 0 the row's RowNo is used instead, so RNo 0 and RowNo 4 post
                        // as row 4.
                        int rNo = row.GetIntTValue(FCols.RNo.ToString());
                        if (rNo == 0)
                        {
                            rNo = row.GetIntTValue(FCols.RowNo.ToString());

                            // The row needs a nonzero amount in the slData.Key column, and it must
                            // pass ConditionCheckProcess, which is called only after that amount
                            // is found nonzero.
                            if (row.GetDecimalTValue(slData.Key) != decimal.Zero && _fqh.ConditionCheckProcess(slData, row))
                            {
                                _stockQuerySB.AppendLine(_fqh.StockValuationQueryPreparation(slData, headerData, transId, row, rNo));
                            }
                        }
                        else
                        {
                            if (row.GetDecimalTValue(slData.Key) != decimal.Zero && _fqh.ConditionCheckProcess(slData, row))
                            {
                                _stockQuerySB.AppendLine(_fqh.StockValuationQueryPreparation(slData, headerData, transId, row, rNo));
                            }
                        }
                    }
                }
            }
            return _stockQuerySB.ToString();
        }
    }
}
