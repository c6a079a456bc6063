/*
 * Builds SQL text for the stock ledger rows of a transaction, one statement per body row or per
 * barcode on that row, and returns it as a string for the caller to run.
 * CYRARELStockQueryPreparation walks the body grid and sends each row to an insert path for new
 * rows (RowID 0) or an update path for saved rows, while the deletion method builds one delete for
 * removed top-level rows. Each path dispatches on the row's ItemID: serial and splittable items
 * get one ledger row per barcode at one unit each, batch items get one per barcode with the line
 * quantity except where QC check applies, and other items get a single row. Quantities, rates,
 * costs, bins and barcodes all come from the shared _fqh helper, which reads them from the header
 * or the row as slData directs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CalroVio;
using CalroVio.Enums;
using TellaDex;
using TellaDex.Helpers;
using LanvaTo;
using FI_TransDesigner.TransData;
using CalveRel.Constants;
using ZenviRex;
using FI_SessionLib;
using FI_SessionLib.Constants;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Holds the two query helpers and joins the generated statements; it keeps no other state, so
    /// each call depends only on its arguments and the helpers.
    /// </summary>
    public struct CYRARELStockValuationBarcodeQuery
    {
        /// <summary>
        /// Supplies every value lookup (bin, barcode, quantities, rate, cost, tab id, barcode list)
        /// and both statement builders, insert-style and update-style, so every generation path in
        /// this struct goes through it.
        /// </summary>
        LandevelQueryHelper _fqh;
        /// <summary>
        /// Used only to turn the deleted row numbers into the list text placed inside the IN
        /// clause.
        /// </summary>
        PrepareQueryHelper _pqh;

        /// <summary>
        /// Returns the statements for all body rows joined by line breaks, or an empty string when
        /// the grid has no rows. A row counts only when its value under slData.Key is nonzero and
        /// the helper's condition check passes; null rows are skipped.
        /// </summary>
        public string CYRARELStockQueryPreparation(FTransStockLedgerData slData, long transId, BFD bfd, FTransDynamicData headerData, LandevelMenuItemData fmData)
        {
            StringBuilder query = new StringBuilder();

            FIDevExpHelper fiDevHelper = new FIDevExpHelper();
            List<FTransDynamicData> rowList = fiDevHelper.GetBodyDataSource(bfd).ToList();
            if (rowList != null && rowList.Count > 0)
            {
                for (int i = 0; i < rowList.Count; i++)
                {
                    FTransDynamicData rowData = rowList[i];
                    if (rowData != null)
                    {
                        // RowID is zero for a row not yet saved; such a row is numbered by its
                        // grid RNo and takes the insert path, while a saved row keeps its RowID as
                        // the ledger row number and takes the update path. For example, a new row
                        // with RNo 4 yields insert statements numbered 4, and a saved row with
                        // RowID 9 yields update statements numbered 9.
                        int rNo = rowData.GetIntTValue(FCols.RowID.ToString());
                        if (rNo == 0)
                        {
                            rNo = rowData.GetIntTValue(FCols.RNo.ToString());
                            if (rowData.GetDecimalTValue(slData.Key) != 0 && _fqh.ConditionCheckProcess(slData, rowData))
                            {
                                query.AppendLine(GetStockLedgerQueryWithBarcodeForSale(transId, slData, rNo, rowData, headerData, bfd));
                            }
                        }
                        else
                        {
                            if (rowData.GetDecimalTValue(slData.Key) != 0 && _fqh.ConditionCheckProcess(slData, rowData))
                            {
                                query.AppendLine(GetStockLedgerQueryWithBarcodeForSaleInTransUpdation(transId, slData, rNo, rowData, headerData, bfd));
                            }
                        }



                    }
                }
            }

            return query.ToString();
        }

        /// <summary>
        /// Builds at most one delete statement covering all removed top-level rows of the
        /// transaction; returns an empty string when nothing was deleted or every deleted row is a
        /// child row.
        /// </summary>
        public string DeletedRowsPrepareStockLedgerAndCurrentStockQuery(BFD bfd, long transId)
        {
            StringBuilder query = new StringBuilder();

            FIDevExpHelper fiDevHelper = new FIDevExpHelper();
            List<FTransDynamicData> rowList = fiDevHelper.GetDeletedRowsList(bfd);
            if (rowList != null && rowList.Count > 0)
            {
                //1. delete from fistocklenger where transid = @transid and rno
                List<string> rNos = rowList.Where(y => y.GetIntTValue(FCols.ParentRefID.ToString()).Equals(0)).Select(x => x.GetIntTValue(FCols.RowID.ToString()).ToString()).ToList();
                if (rNos.Count > 0)
                {
                    string strRNos = _pqh.list<string>(rNos);
                    // For example, deleted RowIDs 3 and 7 give one delete limited to this TransId
                    // and to RNo values in the list built from "3" and "7".
                    query.AppendLine("Delete from dbo." + FTables.FTransStockLedger.ToString() + " where TransId = " + transId + " and RNo IN( " + strRNos + " ) ");
                }

            }

            return query.ToString();
        }

        #region Stock Ledger preparation

        /// <summary>
        /// For a top-level row (ParentRefID 0) returns insert statements for new stock; child rows
        /// yield an empty string. The ItemID decides the layout: serial and splittable items go per
        /// barcode at one unit each, the listed batch kinds go per barcode, and any other item gets
        /// one statement.
        /// </summary>
        public string GetStockLedgerQueryWithBarcodeGeneration(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder query = new StringBuilder();
            long itemId = rowData.GetLongTValue(FCols.ItemID.ToString());

            if (rowData.GetIntTValue(FCols.ParentRefID.ToString()).Equals(0))
            {
                if (itemId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || itemId.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                {
                    //serial item
                    query.AppendLine(SerialNoBarcodeQueryPreparation(transId, rno, slData, rowData, headerData));
                }
                else if (itemId.Equals((long)MstIdsEnum.BatchBarcodeProduct) || itemId.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) || itemId.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) || itemId.Equals((long)MstIdsEnum.BatchWithMultiUnits) || itemId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                {
                    //batch item
                    query.AppendLine(BatchBarcodePreparation(transId, rno, slData, rowData, headerData));
                }
                else
                {
                    // A plain item has a single ledger row, so the row number doubles as the
                    // sub-row number and the parent barcode id is 0; only the input quantity
                    // reaches the builder.
                    long bId = _fqh.GetBinId(slData, headerData, rowData);
                    long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
                    decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                    decimal rate = _fqh.GetRate(slData, headerData, rowData);
                    decimal cost = _fqh.GetCost(slData, headerData, rowData);
                    int stkLdgerTabId = _fqh.GetStockLedgerTabId(slData);

                    query.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, rno, 0, barcodeId, inputQty, stkLdgerTabId, bId, rate, cost));
                }

            }

            return query.ToString();
        }

        /// <summary>
        /// Emits one insert per barcode attached to the grid row; returns an empty string when the
        /// row has no barcodes.
        /// </summary>
        private string SerialNoBarcodeQueryPreparation(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder query = new StringBuilder();

            FIDevExpHelper fiDevHelper = new FIDevExpHelper();
            List<CommonMstData> barcodeList = fiDevHelper.GetBarcodeList(rowData);
            if (barcodeList != null && barcodeList.Count > 0)
            {
                long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
                decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                decimal rate = _fqh.GetRate(slData, headerData, rowData);
                decimal cost = _fqh.GetCost(slData, headerData, rowData);
                long bId = _fqh.GetBinId(slData, headerData, rowData);
                int stkLdgerTabId = _fqh.GetStockLedgerTabId(slData);

                // A serial barcode stands for one unit, so each barcode carries a quantity of 1
                // instead of the line total, whether or not QC check is on. For example, an input
                // of 5 becomes 1 per barcode. Zero and negative quantities are left as they are.
                if (inputQty > 0)
                {
                    inputQty = 1;
                }

                if (outputQty > 0)
                {
                    outputQty = 1;
                }

                // The sub-row number follows the barcode's position, not a count of emitted
                // statements, so a barcode with Id 0 or less is skipped but still uses up its
                // number. For barcodes with Ids 5, 0 and 7, sub-rows 1 and 3 are written.
                for (int i = 0; i < barcodeList.Count; i++)
                {
                    int updatedRNo = i + 1;

                    if (barcodeList[i].Id > 0)
                    {
                        query.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, updatedRNo, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, stkLdgerTabId, bId, rate, cost));
                    }

                }
            }

            return query.ToString();
        }

        /// <summary>
        /// Same per-barcode layout as the serial path, with the same positional sub-row numbering
        /// and the same skipping of non-positive Ids.
        /// </summary>
        private string BatchBarcodePreparation(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder query = new StringBuilder();

            FIDevExpHelper fiDevHelper = new FIDevExpHelper();
            List<CommonMstData> barcodeList = fiDevHelper.GetBarcodeList(rowData);
            if (barcodeList != null && barcodeList.Count > 0)
            {

                long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
                decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                decimal rate = _fqh.GetRate(slData, headerData, rowData);
                decimal cost = _fqh.GetCost(slData, headerData, rowData);
                long bId = _fqh.GetBinId(slData, headerData, rowData);
                int stkLdgerTabId = _fqh.GetStockLedgerTabId(slData);

                //newly added for QCCheck
                bool isQCCheckEnabled = rowData.GetBooleanTValue(FCols.IsQcCheck.ToString());
                if (isQCCheckEnabled)
                {
                    if (inputQty > 0)
                    {
                        inputQty = 1;
                    }

                    if (outputQty > 0)
                    {
                        outputQty = 1;
                    }
                }

                for (int i = 0; i < barcodeList.Count; i++)
                {
                    int updatedRNo = i + 1;

                    if (barcodeList[i].Id > 0)
                    {
                        query.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, updatedRNo, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, stkLdgerTabId, bId, rate, cost));
                    }

                }
            }

            return query.ToString();
        }
        #endregion

        #region In Transaction Updation

        /// <summary>
        /// Update counterpart of the generation method: same ItemID dispatch for top-level rows,
        /// but statements come from the update builder, which also receives the bin the row held
        /// before the edit.
        /// </summary>
        public string GetStockLedgerQueryWithBarcodeGenerationInTransactionUpdation(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            StringBuilder query = new StringBuilder();
            long itemId = rowData.GetLongTValue(FCols.ItemID.ToString());

            if (rowData.GetIntTValue(FCols.ParentRefID.ToString()).Equals(0))
            {
                if (itemId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || itemId.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                {
                    //serial item
                    query.AppendLine(SerialNoBarcodeQueryPreparationInTransUpdation(transId, rno, slData, rowData, headerData, bfd));
                }
                else if (itemId.Equals((long)MstIdsEnum.BatchBarcodeProduct) || itemId.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) || itemId.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) || itemId.Equals((long)MstIdsEnum.BatchWithMultiUnits) || itemId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                {
                    //batch item
                    query.AppendLine(BatchBarcodePreparationInTransUpdation(transId, rno, slData, rowData, headerData, bfd));
                }
                else
                {

                    long bId = _fqh.GetBinId(slData, headerData, rowData);
                    long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
                    // When no earlier bin is recorded, the current bin stands in for it, so the
                    // update is built as if the bin did not change.
                    long oldBId = _fqh.GetOldBinValue(slData, headerData, rowData);
                    if (oldBId == 0)
                    {
                        oldBId = bId;
                    }

                    decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                    decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                    decimal rate = _fqh.GetRate(slData, headerData, rowData);
                    decimal cost = _fqh.GetCost(slData, headerData, rowData);
                    int stkLdgerTabId = _fqh.GetStockLedgerTabId(slData);

                    query.AppendLine(_fqh.PrepareStockValuationUpdateQueryForCYRAREL(transId, rno, rno, 0, barcodeId, inputQty, stkLdgerTabId, bId, oldBId, rate, cost));

                    //get the old input value from header or body
                    decimal oldInputQtyValue = GetOldValueInputQty(slData, headerData, rowData);
                }
            }

            return query.ToString();
        }

        /// <summary>
        /// Reads the barcodes through the shared helper rather than the grid, and numbers each
        /// statement by the barcode's GroupId instead of its position, so an edited transaction
        /// keeps the sub-row numbers its barcodes already had. The QC check rule matches the insert
        /// path.
        /// </summary>
        private string BatchBarcodePreparationInTransUpdation(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            StringBuilder query = new StringBuilder();

            long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
            decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
            decimal rate = _fqh.GetRate(slData, headerData, rowData);
            decimal cost = _fqh.GetCost(slData, headerData, rowData);
            long bId = _fqh.GetBinId(slData, headerData, rowData);
            long oldBId = _fqh.GetOldBinValue(slData, headerData, rowData);
            if (oldBId == 0)
            {
                oldBId = bId;
            }
            int stkLdgerTabId = _fqh.GetStockLedgerTabId(slData);

            //newly added for QCCheck
            bool isQCCheckEnabled = rowData.GetBooleanTValue(FCols.IsQcCheck.ToString());
            if (isQCCheckEnabled)
            {
                if (inputQty > 0)
                {
                    inputQty = 1;
                }

                if (outputQty > 0)
                {
                    outputQty = 1;
                }
            }

            List<CommonMstData> barcodeList = _fqh.GetBarcodeList(slData, headerData, rowData);
            if (barcodeList != null && barcodeList.Count > 0)
            {
                for (int i = 0; i < barcodeList.Count; i++)
                {
                    if (barcodeList[i].Id > 0)
                    {
                        query.AppendLine(_fqh.PrepareStockValuationUpdateQueryForCYRAREL(transId, rno, barcodeList[i].GroupId, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, stkLdgerTabId, bId, oldBId, rate, cost));
                    }

                }
            }

            return query.ToString();
        }

        /// <summary>
        /// Reads the quantity field named by slData.InputQty from the header when its tab name
        /// starts with "H" or is empty, and from the row otherwise. Returns 0 when no field is
        /// named, the field is missing or has no value, or its text is not a decimal, since a
        /// failed TryParse sets the output to 0.
        /// </summary>
        internal decimal GetOldValueInputQty(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            decimal oldInputQty = 0;

            if (!string.IsNullOrEmpty(slData.InputQty))
            {
                if (!string.IsNullOrEmpty(slData.InputQtyTabName))
                {
                    if (slData.InputQtyTabName.StartsWith("H"))
                    {
                        FTransValuesData valueData = headerData.GetValue(slData.InputQty);
                        if (valueData != null && valueData.TEditValue != null)
                        {
                            decimal.TryParse(valueData.TEditValue.ToString(), out oldInputQty);
                        }
                    }
                    else
                    {
                        FTransValuesData valueData = rowData.GetValue(slData.InputQty);
                        if (valueData != null && valueData.TEditValue != null)
                        {
                            decimal.TryParse(valueData.TEditValue.ToString(), out oldInputQty);
                        }
                    }
                }
                else
                {
                    FTransValuesData valueData = headerData.GetValue(slData.InputQty);
                    if (valueData != null && valueData.TEditValue != null)
                    {
                        decimal.TryParse(valueData.TEditValue.ToString(), out oldInputQty);
                    }
                }
            }

            return oldInputQty;
        }

        /// <summary>
        /// Mirror of the input version for the field named by slData.OutputQty and its tab name,
        /// with the same header-first rule and the same 0 result when nothing readable is found.
        /// </summary>
        internal decimal GetOldValueOutputQty(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            decimal oldOutputQty = 0;

            if (!string.IsNullOrEmpty(slData.OutputQty))
            {
                if (!string.IsNullOrEmpty(slData.OutputQtyTabName))
                {
                    if (slData.OutputQtyTabName.StartsWith("H"))
                    {
                        FTransValuesData valueData = headerData.GetValue(slData.OutputQty);
                        if (valueData != null && valueData.TEditValue != null)
                        {
                            decimal.TryParse(valueData.TEditValue.ToString(), out oldOutputQty);
                        }
                    }
                    else
                    {
                        FTransValuesData valueData = rowData.GetValue(slData.OutputQty);
                        if (valueData != null && valueData.TEditValue != null)
                        {
                            decimal.TryParse(valueData.TEditValue.ToString(), out oldOutputQty);
                        }
                    }
                }
                else
                {
                    FTransValuesData valueData = headerData.GetValue(slData.OutputQty);
                    if (valueData != null && valueData.TEditValue != null)
                    {
                        decimal.TryParse(valueData.TEditValue.ToString(), out oldOutputQty);
                    }
                }
            }

            return oldOutputQty;
        }

        /// <summary>
        /// Update counterpart of the serial path: each barcode from the shared helper is written
        /// under its stored GroupId as sub-row and with one unit of quantity, whatever the QC
        /// setting.
        /// </summary>
        private string SerialNoBarcodeQueryPreparationInTransUpdation(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            StringBuilder query = new StringBuilder();

            List<CommonMstData> barcodeList = _fqh.GetBarcodeList(slData, headerData, rowData);

            // while updating need to get the updated data
            if (barcodeList == null)
            {
                barcodeList = new List<CommonMstData>();
            }

            if (barcodeList != null && barcodeList.Count > 0)
            {
                long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
                decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                decimal rate = _fqh.GetRate(slData, headerData, rowData);
                decimal cost = _fqh.GetCost(slData, headerData, rowData);
                long bId = _fqh.GetBinId(slData, headerData, rowData);
                long oldBId = _fqh.GetOldBinValue(slData, headerData, rowData);
                if (oldBId == 0)
                {
                    oldBId = bId;
                }

                int stkLdgerTabId = _fqh.GetStockLedgerTabId(slData);

                if (inputQty > 0)
                {
                    inputQty = 1;
                }

                if (outputQty > 0)
                {
                    outputQty = 1;
                }

                for (int i = 0; i < barcodeList.Count; i++)
                {
                    if (barcodeList[i].Id > 0)
                    {
                        query.AppendLine(_fqh.PrepareStockValuationUpdateQueryForCYRAREL(transId, rno, barcodeList[i].GroupId, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, stkLdgerTabId, bId, oldBId, rate, cost));
                    }
                }

            }

            return query.ToString();
        }

        #endregion


        #region For Sale operation

        /// <summary>
        /// Finds the next free barcode sub-row number for a row being edited in a sale. The highest
        /// GroupId among the given barcodes and among the row's saved edit values are compared; if
        /// the number passed in already exceeds the saved maximum it is advanced by one, otherwise
        /// the result is one past the larger maximum. Fed back its own result, it gives consecutive
        /// numbers.
        /// </summary>
        private int GetMaxBarcodeRefRNo(BFD bfd, List<CommonMstData> barcodeMstList, int updatedRNo, FTransDynamicData rowData)
        {
            int maxRNoInMst = 0;
            int maxRNoInRowData = 0;
            if (barcodeMstList.Count > 0)
            {
                maxRNoInMst = barcodeMstList.Max(x => x.GroupId);
            }

            FIDevExpHelper fiDevHelper = new FIDevExpHelper();
            List<CommonMstData> barcodeList = fiDevHelper.GetEditBarcodeValuesList(rowData);
            if (barcodeList != null && barcodeList.Count() > 0)
            {
                maxRNoInRowData = barcodeList.Max(x => x.GroupId);
            }

            // Example: saved GroupIds go up to 2 and the given ones are no higher. The first call
            // with 0 returns 3; the next call with 3 finds 3 above 2 and returns 4.
            if (updatedRNo > maxRNoInRowData)
            {
                return updatedRNo = updatedRNo + 1;
            }


            if (maxRNoInRowData < maxRNoInMst)
            {
                return maxRNoInMst = maxRNoInMst + 1;
            }
            else
            {
                return maxRNoInRowData = maxRNoInRowData + 1;
            }
        }

        /// <summary>
        /// Insert path for sale rows. The barcode list is read once here through the shared helper
        /// and passed to the serial and batch paths; child rows (ParentRefID not 0) yield an empty
        /// string.
        /// </summary>
        private string GetStockLedgerQueryWithBarcodeForSale(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            StringBuilder query = new StringBuilder();
            List<CommonMstData> barcodeList = _fqh.GetBarcodeList(slData, headerData, rowData);
            long itemId = rowData.GetLongTValue(FCols.ItemID.ToString());

            if (rowData.GetIntTValue(FCols.ParentRefID.ToString()).Equals(0))
            {
                if (itemId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || itemId.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                {
                    //serial item
                    query.AppendLine(SerialNoBarcodeQueryPreparationForSale(transId, rno, slData, barcodeList, rowData, headerData));
                }
                else if (itemId.Equals((long)MstIdsEnum.BatchBarcodeProduct) || itemId.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) || itemId.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) || itemId.Equals((long)MstIdsEnum.BatchWithMultiUnits) || itemId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                {
                    //batch item
                    query.AppendLine(BatchBarcodePreparationForSale(transId, rno, slData, barcodeList, rowData, headerData, bfd));
                }
                else
                {
                    long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);

                    long bId = _fqh.GetBinId(slData, headerData, rowData);
                    decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                    decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                    decimal rate = _fqh.GetRate(slData, headerData, rowData);
                    decimal cost = _fqh.GetCost(slData, headerData, rowData);
                    // A negative output quantity is written as positive input and output is
                    // cleared, so output -3 becomes input 3. Otherwise the input quantity is
                    // written as read, because only input reaches the statement builder.
                    if (outputQty < 0)
                    {
                        inputQty = Math.Abs(outputQty);
                        outputQty = 0;
                    }
                    int stkLdgerTabId = _fqh.GetStockLedgerTabId(slData);
                    query.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, rno, 0, barcodeId, inputQty, stkLdgerTabId, bId, rate, cost));
                }

            }

            return query.ToString();
        }

        /// <summary>
        /// Writes one insert per barcode for a sale row, after turning a negative output into
        /// positive input.
        /// </summary>
        private string SerialNoBarcodeQueryPreparationForSale(long transId, int rno, FTransStockLedgerData slData, List<CommonMstData> barcodeList, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder query = new StringBuilder();


            long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
            long bId = _fqh.GetBinId(slData, headerData, rowData);
            decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
            decimal rate = _fqh.GetRate(slData, headerData, rowData);
            decimal cost = _fqh.GetCost(slData, headerData, rowData);
            int stkLdgerTabId = _fqh.GetStockLedgerTabId(slData);

            if (outputQty < 0)
            {
                inputQty = Math.Abs(outputQty);
                outputQty = 0;
            }

            if (barcodeList != null && barcodeList.Count > 0)
            {

                // A serial barcode is one unit, so each quantity is reduced to its sign: input 4
                // becomes 1 and -2 becomes -1. Because the output flip runs first, output -4 ends
                // as input 1.
                if (inputQty > 0)
                {
                    inputQty = 1;
                }
                else if (inputQty < 0)
                {
                    inputQty = -1;
                }

                if (outputQty > 0)
                {
                    outputQty = 1;
                }
                else if (outputQty < 0)
                {
                    outputQty = -1;
                }


                // Append adds no line break, so the statements for one row's barcodes follow each
                // other directly; any separator has to come from the text the builder returns.
                // Positional sub-row numbering with skipped non-positive Ids matches the other
                // insert loops.
                for (int i = 0; i < barcodeList.Count(); i++)
                {
                    int updatedRNo = i + 1;

                    if (barcodeList[i].Id > 0)
                    {
                        query.Append(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, updatedRNo, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, stkLdgerTabId, bId, rate, cost));
                    }
                }
            }

            return query.ToString();
        }

        /// <summary>
        /// Batch sale rows take the same sign flip but no unit reduction, so each barcode gets the
        /// whole line quantity; output -6 with two barcodes writes input 6 on both.
        /// </summary>
        private string BatchBarcodePreparationForSale(long transId, int rno, FTransStockLedgerData slData, List<CommonMstData> barcodeList, FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            StringBuilder query = new StringBuilder();


            long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
            long bId = _fqh.GetBinId(slData, headerData, rowData);
            decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
            decimal rate = _fqh.GetRate(slData, headerData, rowData);
            decimal cost = _fqh.GetCost(slData, headerData, rowData);
            if (outputQty < 0)
            {
                inputQty = Math.Abs(outputQty);
                outputQty = 0;
            }
            int stkLdgerTabId = _fqh.GetStockLedgerTabId(slData);

            if (barcodeList != null && barcodeList.Count > 0)
            {

                for (int i = 0; i < barcodeList.Count(); i++)
                {
                    int updatedRNo = i + 1;

                    if (barcodeList[i].Id > 0)
                    {
                        query.Append(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, updatedRNo, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, stkLdgerTabId, bId, rate, cost));
                    }
                }
            }

            return query.ToString();
        }



        #endregion

        #region In Transaction Updation While sale

        /// <summary>
        /// Update path for saved sale rows, with the same ItemID dispatch and output-to-input flip
        /// as the insert path, plus the old bin for the update builder.
        /// </summary>
        private string GetStockLedgerQueryWithBarcodeForSaleInTransUpdation(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            StringBuilder query = new StringBuilder();
            List<CommonMstData> barcodeList = _fqh.GetBarcodeList(slData, headerData, rowData);
            long itemId = rowData.GetLongTValue(FCols.ItemID.ToString());

            if (rowData.GetIntTValue(FCols.ParentRefID.ToString()).Equals(0))
            {
                if (itemId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || itemId.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                {
                    //serial item
                    query.AppendLine(SerialNoBarcodeQueryPreparationForSaleInUpdation(transId, rno, slData, barcodeList, rowData, headerData, bfd));
                }
                else if (itemId.Equals((long)MstIdsEnum.BatchBarcodeProduct) || itemId.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) || itemId.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) || itemId.Equals((long)MstIdsEnum.BatchWithMultiUnits) || itemId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                {
                    //batch item
                    query.AppendLine(BatchBarcodePreparationForSaleForUpdation(transId, rno, slData, barcodeList, rowData, headerData));
                }
                else
                {
                    long bId = _fqh.GetBinId(slData, headerData, rowData);
                    long oldBId = _fqh.GetOldBinValue(slData, headerData, rowData);
                    if (oldBId == 0)
                    {
                        oldBId = bId;
                    }
                    long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);

                    decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                    decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                    decimal rate = _fqh.GetRate(slData, headerData, rowData);
                    decimal cost = _fqh.GetCost(slData, headerData, rowData);

                    if (outputQty < 0)
                    {
                        inputQty = Math.Abs(outputQty);
                        outputQty = 0;
                    }

                    int stkLdgerTabId = _fqh.GetStockLedgerTabId(slData);

                    query.AppendLine(_fqh.PrepareStockValuationUpdateQueryForCYRAREL(transId, rno, rno, 0, barcodeId, inputQty, stkLdgerTabId, bId, oldBId, rate, cost));

                }
            }

            return query.ToString();
        }

        /// <summary>
        /// Handles edits of a serial sale row where barcodes may have been added. Each barcode on
        /// the grid row is matched by Id against the row's saved edit values: a match is updated
        /// under its saved GroupId and ParentId, and a new barcode is inserted under the next free
        /// sub-row number.
        /// </summary>
        private string SerialNoBarcodeQueryPreparationForSaleInUpdation(long transId, int rno, FTransStockLedgerData slData, List<CommonMstData> barcodeList, FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            StringBuilder query = new StringBuilder();

            long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
            long bId = _fqh.GetBinId(slData, headerData, rowData);
            long oldBId = _fqh.GetOldBinValue(slData, headerData, rowData);
            if (oldBId == 0)
            {
                oldBId = bId;
            }
            decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
            decimal rate = _fqh.GetRate(slData, headerData, rowData);
            decimal cost = _fqh.GetCost(slData, headerData, rowData);
            int stkLdgerTabId = _fqh.GetStockLedgerTabId(slData);

            // Reduction to ±1 runs before the flip in the loop, so output -5 first becomes -1 and
            // then input 1; the flip changes values only on the first pass, since output is 0
            // afterwards.
            if (inputQty > 0)
            {
                inputQty = 1;
            }
            else if (inputQty < 0)
            {
                inputQty = -1;
            }

            if (outputQty > 0)
            {
                outputQty = 1;
            }
            else if (outputQty < 0)
            {
                outputQty = -1;
            }

            FIDevExpHelper fiDevHelper = new FIDevExpHelper();
            // The barcodes come from the grid row, not from the barcodeList argument, so the
            // current selection, including any newly added barcodes, is what gets written.
            List<CommonMstData> barcodesList = fiDevHelper.GetBarcodeList(rowData);
            if (barcodesList != null)
            {
                int maxBarcodeRNo = 0;
                List<CommonMstData> editData = fiDevHelper.GetEditBarcodeValuesList(rowData);

                for (int i = 0; i < barcodesList.Count; i++)
                {

                    if (outputQty < 0)
                    {
                        inputQty = Math.Abs(outputQty);
                        outputQty = 0;
                    }

                    List<CommonMstData> editedValue = editData.Where(x => x.Id.Equals(barcodesList[i].Id)).ToList().ToList();

                    if (editedValue != null && editedValue.Count == 0)
                    {
                        // maxBarcodeRNo carries the last number handed out, so two new barcodes in
                        // one row get consecutive sub-rows instead of the same one.
                        maxBarcodeRNo = GetMaxBarcodeRefRNo(bfd, barcodesList, maxBarcodeRNo, rowData);
                        query.Append(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, maxBarcodeRNo, barcodesList[i].ParentId, barcodesList[i].Id, inputQty, stkLdgerTabId, bId, rate, cost));
                    }
                    else
                    {
                        // editedValue[0] is the first saved entry with this Id; its GroupId keeps
                        // the sub-row the barcode was stored under before the edit.
                        query.Append(_fqh.PrepareStockValuationUpdateQueryForCYRAREL(transId, rno, editedValue[0].GroupId, editedValue[0].ParentId, barcodesList[i].Id, inputQty, stkLdgerTabId, bId, oldBId, rate, cost));
                    }
                }
            }


            return query.ToString();
        }

        /// <summary>
        /// Writes one update per barcode, numbered by position, with the full line quantity after
        /// the output flip. Unlike the other loops there is no Id check, so every entry in the list
        /// produces a statement.
        /// </summary>
        private string BatchBarcodePreparationForSaleForUpdation(long transId, int rno, FTransStockLedgerData slData, List<CommonMstData> barcodeList, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder query = new StringBuilder();


            long bId = _fqh.GetBinId(slData, headerData, rowData);
            long oldBId = _fqh.GetOldBinValue(slData, headerData, rowData);
            if (oldBId == 0)
            {
                oldBId = bId;
            }
            decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
            decimal rate = _fqh.GetRate(slData, headerData, rowData);
            decimal cost = _fqh.GetCost(slData, headerData, rowData);

            if (outputQty < 0)
            {
                inputQty = Math.Abs(outputQty);
                outputQty = 0;
            }

            int stkLdgerTabId = _fqh.GetStockLedgerTabId(slData);

            if (barcodeList != null && barcodeList.Count > 0)
            {
                for (int i = 0; i < barcodeList.Count(); i++)
                {

                    int updatedRNo = i + 1;

                    query.Append(_fqh.PrepareStockValuationUpdateQueryForCYRAREL(transId, rno, updatedRNo, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, stkLdgerTabId, bId, oldBId, rate, cost));
                }
            }


            return query.ToString();
        }
        #endregion
    }
}
