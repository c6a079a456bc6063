/*
 * Builds SQL text for stock ledger postings and returns it as strings without running it. The body
 * path walks each grid row of a transaction and asks _fqh for one ledger statement per qualifying
 * row. The header path posts a single entry, with row number 0, from the header values. The update
 * path wraps an update and an insert in an existence check, and the deleted-rows path removes
 * ledger rows by row number. Both the _fqh and _pqh helpers build the statement fragments.
 */
using CalroVio.Enums;
using TellaDex.Helpers;

using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FI_TransDesigner.Helpers
{
    public struct FIAccountingStockLederQuery
    {
        private LandevelQueryHelper _fqh;
        private PrepareQueryHelper _pqh;

        public string FIAccountingStockQueryPreparation(FTransStockLedgerData slData, long transId, BFD bfd, FTransDynamicData headerData)
        {
            StringBuilder _stockQuerySB = new StringBuilder();            
            // The body rows are read through a default instance of this helper.
            FIDevExpHelper _fidx = default;

            var bodyDataList = _fidx.GetBodyDataSource(bfd).ToList();
            
            if (bodyDataList != null && bodyDataList.Count > 0)
            {
                for (int i = 0; i < bodyDataList.Count; i++)
                {
                    var row = bodyDataList[i];
                    if (row != null)
                    {
                        // A row with RNo 0 falls back to its RowNo, so RNo 0 and RowNo 3 post as
                        // row 3. Both branches then apply the same filter.
                        int rNo = row.GetIntTValue(FCols.RNo.ToString());
                        if(rNo == 0)
                        {
                            rNo = row.GetIntTValue(FCols.RowNo.ToString());                   

                            // The row must hold a nonzero amount in the column named by
                            // slData.Key. Because && short-circuits, ConditionCheckProcess is only
                            // called when that amount is nonzero.
                            if (row.GetDecimalTValue(slData.Key) != decimal.Zero && _fqh.ConditionCheckProcess(slData, row))
                            {
                                // Only rows whose StockStatus is 0 produce a ledger statement.
                                if(row.GetIntTValue(FCols.StockStatus.ToString()) == 0)
                                {
                                    _stockQuerySB.AppendLine(_fqh.WithoutBarcodeInventoryPreparation(slData, headerData, transId, row, rNo));
                                }
                            }
                        }
                        else
                        {
                            if (row.GetDecimalTValue(slData.Key) != decimal.Zero && _fqh.ConditionCheckProcess(slData, row))
                            {
                                if (row.GetIntTValue(FCols.StockStatus.ToString()) == 0)
                                {
                                    _stockQuerySB.AppendLine(_fqh.WithoutBarcodeInventoryPreparation(slData, headerData, transId, row, rNo));
                                }                                
                            }
                        }
                    }
                }
            }
            return _stockQuerySB.ToString();
        }

        public string FIAccountingStockQueryHeaderPreparation(FTransStockLedgerData slData, long transId, FTransDynamicData headerData, LandevelMenuItemData fmData)
        {
            StringBuilder _stockQuerySB = new StringBuilder();
            // Header postings use row number 0.
            _stockQuerySB.AppendLine(GetStockLedgerQueryPreparationForHeader(transId, slData, 0, headerData));
            
            return _stockQuerySB.ToString();            
        }

        public string GetStockLedgerQueryPreparationForHeader(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData headerData)
        {
            StringBuilder _stockQuerySB = new StringBuilder();
            // headerData is passed as both data arguments, so the bin, rack, barcode, quantities
            // and rate all come from the header.
            long _binId = _fqh.GetBinId(slData, headerData, headerData);
            long _rackId = _fqh.GetRackId(slData, headerData, headerData);
            long _barcodeid = _fqh.GetBarcodeId(slData, headerData, headerData);
            decimal _inputQty = _fqh.GetInputQty(slData, headerData, headerData);
            decimal _outputQty = _fqh.GetOutputQty(slData, headerData, headerData);
            decimal _rate = _fqh.GetRate(slData, headerData, headerData);
            int _tabId = _fqh.GetStockLedgerTabId(slData);

            // rno is passed as both the row and the parent row number, and the third row number is
            // 0.
            _stockQuerySB.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rno, 0, _barcodeid, _inputQty, _outputQty, _tabId, _binId, _rackId, _rate));

            // The valuation entry is added only when the ledger data asks for it, and it takes no
            // rack id.
            if (slData.RequiredStockValuationPostings)
            {
                _stockQuerySB.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rno, 0, _barcodeid, _inputQty, _outputQty, _tabId, _binId, _rate));
            }

            return _stockQuerySB.ToString();
        }

        /// <summary>
        /// Matches the existing row on oldBin and then sets BinId to binId, so a row moved to a new
        /// bin is found under its previous bin. crNo and barcodeId reach only the insert branch.
        /// </summary>
        internal string PrepareStockLedgerUpdateQuery(long transId, int rno, int prNo, int crNo, long barcodeId, decimal inputQty, decimal outputQty, int tabId, long binId, long oldBin, decimal rate)
        {
            Dictionary<string, object> _setValuePair = new Dictionary<string, object>();
            _setValuePair.Add(FStockLedgerTableColumns.InputQty.ToString(), inputQty);
            _setValuePair.Add(FStockLedgerTableColumns.OutputQty.ToString(), outputQty);
            _setValuePair.Add(FStockLedgerTableColumns.BinId.ToString(), binId);
            _setValuePair.Add(FStockLedgerTableColumns.Rate.ToString(), rate);

            // For example, transId 10, rno 2, prNo 2, tabId 5 and oldBin 7 give " Where TransId
            // =10 And RNo = 2 And PRNo = 2 and TabId = 5 and BinId = 7".
            string _whereCond = $" Where TransId =" + transId + " And RNo = " + rno + " And PRNo = " + prNo + " and TabId = " + tabId + " and BinId = " + oldBin + "";

            // The same clause feeds both the existence check and the update, so both target the
            // same rows.
            string _ifExistsCon = $" if exists(select TransId from dbo.FStockLedger {_whereCond} )";

            string _update = _pqh.PrepareUpdateQuery(
                FTables.FStockLedger.ToString(),
                _setValuePair,
                _whereCond);
                

            string elseIfNotExists = _fqh.PrepareStockLedgerQuery(transId, rno, prNo, crNo, barcodeId, inputQty, outputQty, tabId, binId, rate);
            // This delete follows the whole if/else, so it runs whichever branch was taken, on any
            // ledger row with both quantities zero.
            string _deleted = $" delete from dbo.{FTables.FStockLedger.ToString()} where InputQty = 0 and OutputQty = 0 ";
            // The update must sit directly after the if-exists line so that the else binds to it.
            return _ifExistsCon+Environment.NewLine+_update + Environment.NewLine 
                +" else "+ Environment.NewLine + elseIfNotExists + Environment.NewLine + _deleted;
        }

        public string DeletedRowsPrepareStockLedgerAndCurrentStockQuery(BFD bfd, long transId)
        {
            StringBuilder _deletedRowqueryStrBuilder = new StringBuilder();           
            FIDevExpHelper _fidx = default;
            var deletedRows = _fidx.GetDeletedRowsList(bfd);
            if (deletedRows != null && deletedRows.Count > 0)
            {
                // Keeps only deleted rows with StockStatus 0 and collects their RNo values as
                // strings.
                var v =  deletedRows.Where(y => y.GetIntTValue(FCols.StockStatus.ToString()).Equals(0)).Select(x => x.GetIntTValue(FCols.RNo.ToString()).ToString()).ToList();

                // No statement is emitted when nothing qualifies, so an empty IN list is never
                // written.
                if (v.Count > 0)
                {
                    var con = _pqh.list(v);
                    _deletedRowqueryStrBuilder.AppendLine($@"Delete from dbo.{FTables.FStockLedger.ToString()} where TransId = {transId} and RNo IN( {con} ) ");
                }
            }

            return _deletedRowqueryStrBuilder.ToString();
        }

    }
}
