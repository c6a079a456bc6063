/*
 * Builds the text of stock-valuation statements for chassis entries that already have an id. It
 * applies the same body-row filter and row-number fallback as the ledger version. Each selected
 * row's nested chassis list is obtained through ASMStockLederChassisNoQuery.GetChassisNosList, and
 * one valuation statement is appended per entry with a positive ChassisNoId. Nothing is generated
 * for new chassis entries or for rows without a chassis list.
 */
using System;
using System.Linq;
using System.Text;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using CalroVio;

namespace FI_TransDesigner.Helpers
{
    public struct ASMStockValuationChassisNoQuery
    {
        LandevelQueryHelper _fqh;
        ASMInsertQueries _asmh;

        public string ASMStockQueryPreparation(FTransStockLedgerData slData, long transId, BFD bfd, FTransFeaturesData configData)
        {
            StringBuilder query = new StringBuilder();
            // Body rows are read from the given BFD through a new helper instance, not from a
            // field.
            var list = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
            if (list != null && list.Count() > 0)
            {
                for (int i = 0; i < list.Count(); i++)
                {
                    FTransDynamicData row = list[i];
                    if (row != null)
                    {
                        int rno = row.GetIntTValue(FCols.RNo.ToString());
                        // As in the ledger version, a zero RNo falls back to Serial; the newRow
                        // flag is passed along with the row.
                        if (rno == 0)
                        {
                            rno = row.GetIntTValue(FCols.Serial.ToString());
                            if (row.GetDecimalTValue(slData.Key) != 0 && _fqh.ConditionCheckProcess(slData, row))
                            {
                                query.AppendLine(GetStockLedgerQueryWithChassisNoGeneration(transId, slData, rno, row, configData, true));
                            }
                        }
                        else if (row.GetDecimalTValue(slData.Key) != 0 && _fqh.ConditionCheckProcess(slData, row))
                        {
                            query.AppendLine(GetStockLedgerQueryWithChassisNoGeneration(transId, slData, rno, row, configData, false));
                        }
                    }
                }
            }
            return query.ToString();
        }
        public string GetStockLedgerQueryWithChassisNoGeneration(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData rowData, FTransFeaturesData configData, bool newRow)
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine(SerialNoBarcodeQueryPreparation(transId, rno, slData, rowData, configData._headerData, configData._editTransDetails._EditTransId));
            return query.ToString();
        }
        private string SerialNoBarcodeQueryPreparation(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData, long edittransid)
        {
            StringBuilder query = new StringBuilder();

            // The nested chassis list comes from a new ledger-query instance, so none of that
            // type's counters are involved here.
            var list = new ASMStockLederChassisNoQuery().GetChassisNosList(rowData);
            decimal ipqty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal opqty = _fqh.GetOutputQty(slData, headerData, rowData);
            decimal rate = _fqh.GetRate(slData, headerData, rowData);
            long binId = _fqh.GetBinId(slData, headerData, rowData);
            int tabId = _fqh.GetStockLedgerTabId(slData);
            if (list != null && list.Count() > 0)
            {
                for (int j = 0; j < list.Count(); j++)
                {
                    int srno = j + 1;
                    long chassisNoId = list[j].GetLongTValue(ChassisNoCols.ChassisNoId.ToString());
                    decimal qty = list[j].GetDecimalTValue(ChassisNoCols.Qty.ToString());
                    // The per-entry quantities restart from the row values on every pass, so one
                    // entry's Qty never carries over to the next. For example, row input 3 with
                    // entries of qty 1 and 2 gives valuation inputs of 1 and 2.
                    decimal rowIpQty = ipqty, rowOpQty = opqty;
                    if (ipqty > 0)
                    { rowIpQty = qty; }
                    if (opqty > 0)
                    { rowOpQty = qty; }
                    // Entries whose id is zero or negative are skipped, because only the ledger
                    // version creates chassis ids.
                    if (chassisNoId > 0)
                    {
                        query.AppendLine(_asmh.PrepareStockValuationQueryForASM(transId, rno, srno, chassisNoId, rowIpQty, rowOpQty, rate, tabId, binId));
                    }
                }
            }
            return query.ToString();
        }
    }
}
