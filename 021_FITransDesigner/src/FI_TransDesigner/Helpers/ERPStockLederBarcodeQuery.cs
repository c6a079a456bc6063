/*
 * Builds SQL text that posts a transaction's stock movements into the stock ledger, barcode
 * details, stock valuation and hold-stock tables, one line per item or per barcode, and adds
 * barcode master, BId and barcode series inserts when an inward item needs new barcodes.
 * CYRARELStockQueryPreparation walks the body rows and CYRARELStockQueryForHPreparation treats the
 * header as a single row 0. Each picks an inward or outward path, then routes every row by its
 * product batch type to a serial, batch, static-batch or plain generator. The generators share
 * instance state: two running id counters with their prefixes, a per-prefix serial cache, the
 * barcode naming policy and the serial digit width, all loaded by the preparation methods before
 * any generator runs.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;

namespace FI_TransDesigner.Helpers
{
    public class ERPStockLederBarcodeQuery
    {
        /// <summary>
        /// Source of every id, quantity, rate, tab id and SQL fragment built here, and of the
        /// per-row condition check that decides whether a row is posted at all.
        /// </summary>
        FusilQueryHelper _fqh;
        /// <summary>
        /// Running barcode master counter. It is loaded from the branch maximum and incremented
        /// before each new barcode, so the number appended to barcodeMstIdCombin is always one past
        /// the last one handed out in this instance.
        /// </summary>
        long barcodeMstId = 0;
        /// <summary>
        /// Text placed in front of barcodeMstId before the result is parsed as a long. For example,
        /// prefix "7" and counter 120 give the id 7120.
        /// </summary>
        string barcodeMstIdCombin = String.Empty;
        /// <summary>
        /// Running BId counter, loaded and advanced the same way as barcodeMstId. Each generated
        /// BId row consumes one value.
        /// </summary>
        long bid = 0;
        /// <summary>
        /// Prefix for bid, concatenated with the counter and parsed exactly like
        /// barcodeMstIdCombin.
        /// </summary>
        string bidCombination = String.Empty;
        /// <summary>
        /// Maps a barcode prefix built by GetBarcodeData to the next serial text for that prefix.
        /// Rows in one run that share a prefix therefore continue one series. The series inserts
        /// are only returned as text, so reading the database maximum again would hand out the same
        /// serials twice.
        /// </summary>
        Dictionary<string, string> bsbnDict;
        /// <summary>
        /// Zero-pad width for generated serials, read per warehouse by GetBarcodeLength on inward
        /// paths. With a width of 0 the format "D0" pads nothing, so 42 stays "42".
        /// </summary>
        int incrementalDigits = 0;
        /// <summary>
        /// Naming policy segments for the header's warehouse. The field stays null until an inward
        /// path loads it, and GetBarcodeData reads bpList.Count, so that inward path must run
        /// before any auto-naming generator.
        /// </summary>
        List<FBarcodePolicyData> bpList = null;

        /// <summary>
        /// Body-row entry point that returns the SQL for every qualifying row. The counters and
        /// cache load only while bsbnDict is still null. A second call on the same instance keeps
        /// counting from where the previous call stopped, rather than re-reading the branch
        /// maximum.
        /// </summary>
        public string CYRARELStockQueryPreparation(FTransStockLedgerData slData, long transId, BFD bfd, FTransDynamicData headerData, FusilMenuItemData fmData)
        {
            if (bsbnDict == null)
            {
                bsbnDict = new Dictionary<string, string>();
                long branchCodeId = headerData.GetCMDTValue(FCols.BranchCodeId.ToString()).Id;
                // Both max queries return MaxNo and Combination. If a query returns no row, its
                // counter and prefix keep their current values (0 and empty on a new instance), so
                // the first new id is parsed from the counter alone.
                DataTable maxBarcodeDT = _fqh.GetMaxBarcodeMstId(branchCodeId);
                if (maxBarcodeDT != null && maxBarcodeDT.Rows.Count > 0)
                {
                    barcodeMstId = Convert.ToInt64(maxBarcodeDT.Rows[0]["MaxNo"]);
                    barcodeMstIdCombin = maxBarcodeDT.Rows[0]["Combination"].ToString();
                }

                DataTable maxBIdDT = _fqh.GetMaxBIdForERP(branchCodeId);
                if (maxBIdDT != null && maxBIdDT.Rows.Count > 0)
                {
                    bid = Convert.ToInt64(maxBIdDT.Rows[0]["MaxNo"]);
                    bidCombination = maxBIdDT.Rows[0]["Combination"].ToString();
                }
            }

            StringBuilder resultQuery = new StringBuilder();

            // Barcode type resolution: an explicit TransBarcodeType wins; otherwise the menu
            // configuration is asked, and then the quantities may override the answer.
            string queryType = slData.TransBarcodeType;
            if (String.IsNullOrEmpty(slData.TransBarcodeType))
            {
                TransConfigHelper tch = new TransConfigHelper();
                queryType = tch.GetCYRARELTransBarcodeTypes(fmData);
                // This condition tests slData.TransBarcodeType again, which is still empty at this
                // point. A non-empty InputQty therefore makes the type InventoryIn, a non-empty
                // OutputQty makes it InventoryOut, and the configured value survives only when
                // both are empty.
                if (String.IsNullOrEmpty(slData.TransBarcodeType))
                {
                    if (!String.IsNullOrEmpty(slData.InputQty))
                    {
                        queryType = TransBarcodeTypes.InventoryIn.ToString();
                    }
                    else if (!String.IsNullOrEmpty(slData.OutputQty))
                    {
                        queryType = TransBarcodeTypes.InventoryOut.ToString();
                    }
                }
            }

            // Only InventoryIn and InventoryOut produce SQL; any other resolved type leaves the
            // result empty.
            if (queryType.Equals(TransBarcodeTypes.InventoryIn.ToString()))
            {
                // The digit width and naming policy are loaded before the loop because the inward
                // generators' auto-barcode branches read them through GetMaxBN, GetMaxBNoInStr and
                // GetBarcodeData. Both are reloaded on every inward call.
                incrementalDigits = GetBarcodeLength(headerData);
                bpList = GetBarcodePolicyData(headerData);
                FIDevExpHelper _fiHelper = new FIDevExpHelper();
                List<FTransDynamicData> fList = _fiHelper.GetBodyDataSource(bfd).ToList();
                if (fList != null && fList.Count > 0)
                {
                    for (int i = 0; i < fList.Count; i++)
                    {
                        FTransDynamicData rowData = fList[i];
                        if (rowData != null)
                        {
                            // A nonzero RNoX is the row number that gets posted; a zero RNoX falls
                            // back to RNo. After that choice both branches apply the same filter
                            // and call the same generator.
                            int rNox = rowData.GetIntTValue(FCols.RNoX.ToString());
                            if (rNox == 0)
                            {
                                rNox = rowData.GetIntTValue(FCols.RNo.ToString());
                                // A row is posted only when its decimal value under slData.Key is
                                // nonzero and the helper's condition check passes. For example, a
                                // key value of 0 skips the row, and it generates no barcodes.
                                if(rowData.GetDecimalTValue(slData.Key) != 0 && _fqh.ConditionCheckProcess(slData, rowData))
                                resultQuery.AppendLine( GetStockLedgerQueryWithBarcodeGeneration(transId, slData, rNox, rowData, headerData));
                            }
                            else
                            {
                                if (rowData.GetDecimalTValue(slData.Key) != 0 && _fqh.ConditionCheckProcess(slData, rowData))
                                    resultQuery.AppendLine(GetStockLedgerQueryWithBarcodeGeneration(transId, slData, rNox, rowData, headerData));
                            }
                        }
                    }
                }
            }
            else if (queryType.Equals((TransBarcodeTypes.InventoryOut.ToString())))
            {

                    //InventoryOut
                    FIDevExpHelper _fiHelper = new FIDevExpHelper();
                    // Outward rows follow the same row-number and filter rules as inward rows, but
                    // go to the sale generator. That generator creates barcodes only for list
                    // entries that have no id yet.
                    List<FTransDynamicData> fList = _fiHelper.GetBodyDataSource(bfd).ToList();
                    if (fList != null && fList.Count > 0)
                    {
                        for (int i = 0; i < fList.Count; i++)
                        {
                            FTransDynamicData rowData = fList[i];
                            if (rowData != null)
                            {
                                int rNox = rowData.GetIntTValue(FCols.RNoX.ToString());
                                if (rNox == 0)
                                {
                                    rNox = rowData.GetIntTValue(FCols.RNo.ToString());
                                    if (rowData.GetDecimalTValue(slData.Key) != 0 && _fqh.ConditionCheckProcess(slData, rowData))
                                        resultQuery.AppendLine( GetStockLedgerQueryWithBarcodeForSale(transId, slData, rNox, rowData, headerData, bfd));
                                }
                                else
                                {
                                    if (rowData.GetDecimalTValue(slData.Key) != 0 && _fqh.ConditionCheckProcess(slData, rowData))
                                        resultQuery.AppendLine(GetStockLedgerQueryWithBarcodeForSale(transId, slData, rNox, rowData, headerData, bfd));
                                }
                            }

                        }
                    }
            }
                // Each row's SQL was appended with a trailing line break; with no qualifying rows
                // the method returns an empty string.
                return resultQuery.ToString();
        }

        /// <summary>
        /// Header-level counterpart of CYRARELStockQueryPreparation. The header itself is treated as
        /// the single item row, with row number 0.
        /// </summary>
        public string CYRARELStockQueryForHPreparation(FTransStockLedgerData slData, long transId, FTransDynamicData headerData, FusilMenuItemData fmData)
        {
            // Unlike the body method, this resets the cache and reloads both counters from the
            // branch maximum on every call. Each header posting therefore starts from the current
            // database maximum.
            bsbnDict = new Dictionary<string, string>();
            StringBuilder resultQuery = new StringBuilder();

            long branchCodeId = headerData.GetCMDTValue(FCols.BranchCodeId.ToString()).Id;
            DataTable maxBarcodeDT = _fqh.GetMaxBarcodeMstId(branchCodeId);
            if (maxBarcodeDT != null && maxBarcodeDT.Rows.Count > 0)
            {
                barcodeMstId = Convert.ToInt64(maxBarcodeDT.Rows[0]["MaxNo"]);
                barcodeMstIdCombin = maxBarcodeDT.Rows[0]["Combination"].ToString();
            }

            DataTable maxBIdDT = _fqh.GetMaxBIdForERP(branchCodeId);
            if (maxBIdDT != null && maxBIdDT.Rows.Count > 0)
            {
                bid = Convert.ToInt64(maxBIdDT.Rows[0]["MaxNo"]);
                bidCombination = maxBIdDT.Rows[0]["Combination"].ToString();
            }
            // Same type resolution as the body method, including the override by InputQty or
            // OutputQty whenever TransBarcodeType is empty.
            string queryType = slData.TransBarcodeType;
            if (String.IsNullOrEmpty(slData.TransBarcodeType))
            {
                TransConfigHelper tch = new TransConfigHelper();
                queryType = tch.GetCYRARELTransBarcodeTypes(fmData);
                if (String.IsNullOrEmpty(slData.TransBarcodeType))
                {
                    if (!String.IsNullOrEmpty(slData.InputQty))
                    {
                        queryType = TransBarcodeTypes.InventoryIn.ToString();
                    }
                    else if (!String.IsNullOrEmpty(slData.OutputQty))
                    {
                        queryType = TransBarcodeTypes.InventoryOut.ToString();
                    }
                }
            }
            
            // The header is posted as row 0. Here the condition check is evaluated before the
            // key-value test, the reverse of the body loop.
            if (queryType.Equals(TransBarcodeTypes.InventoryIn.ToString()))
            {
                incrementalDigits = GetBarcodeLength(headerData);
                bpList = GetBarcodePolicyData(headerData);
                if(_fqh.ConditionCheckProcess(slData, headerData) && headerData.GetDecimalTValue(slData.Key) != 0)
                    resultQuery.AppendLine(GetStockLedgerQueryWithBarcodeGenerationH(transId, slData, 0, headerData));
            }
            else if(queryType.Equals(TransBarcodeTypes.InventoryOut.ToString()))
            {
                //InventoryOut
                if (_fqh.ConditionCheckProcess(slData, headerData) && headerData.GetDecimalTValue(slData.Key) != 0)
                    resultQuery.AppendLine(GetStockLedgerQueryWithBarcodeForSaleH(transId, slData, 0, headerData));
            }

            return resultQuery.ToString();
        }

        /// <summary>
        /// Posts the header as one item. The serial flag comes from IsSerialNoApplicable, or from
        /// HIsNonInventory when that key is absent; any nonzero value yields no SQL at all.
        /// </summary>
        public string GetStockLedgerQueryWithBarcodeGenerationH(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData headerData)
        {
            StringBuilder resultQuery = new StringBuilder();

            int serialNoApplicable = 0;
            if (headerData._MyDict.ContainsKey(FCols.IsSerialNoApplicable.ToString()))
            {
                serialNoApplicable = headerData.GetIntTValue(FCols.IsSerialNoApplicable.ToString());
            }
            else if (headerData._MyDict.ContainsKey(ERPColumns.HIsNonInventory))
            {
                serialNoApplicable = headerData.GetIntTValue(ERPColumns.HIsNonInventory);
            }

            // The batch type comes from IsBatchWiseProduct or, failing that, from
            // HIsSerialNoProduct. That value may hold a master record, in which case its Id is
            // used, or a plain number that is read directly.
            long batchWiseProduct = 0;
            if (headerData._MyDict.ContainsKey(FCols.IsBatchWiseProduct.ToString()))
            {
                batchWiseProduct = headerData.GetLongTValue(FCols.IsBatchWiseProduct.ToString());
            }
            else if (headerData._MyDict.ContainsKey(ERPColumns.HIsSerialNoProduct))
            {
                FTransValuesData tData = headerData.GetValue(ERPColumns.HIsSerialNoProduct);
                if (tData != null && tData.TValue != null)
                {
                    CommonMstData tvData = tData.TValue as CommonMstData;
                    if (tvData != null)
                        batchWiseProduct = tvData.Id;
                    else
                        batchWiseProduct = headerData.GetLongTValue(ERPColumns.HIsSerialNoProduct);
                }
                else
                    batchWiseProduct = headerData.GetLongTValue(ERPColumns.HIsSerialNoProduct);
            }
            // Serial-type values go to the serial generator and batch-type values to the batch
            // generator. Any other value, including 0 when neither key exists, posts one plain
            // line.
            if (serialNoApplicable.Equals(0))
            {
                if (batchWiseProduct.Equals(ProductBatchTypes.SerialDriven) || batchWiseProduct.Equals(ProductBatchTypes.SizeMandatoryWithSerialNo))
                {
                    resultQuery.AppendLine(SerialNoBarcodeQueryPreparationH(transId, rno, slData, headerData, headerData));
                }
                else if (batchWiseProduct.Equals(ProductBatchTypes.BatchDriven) || batchWiseProduct.Equals(ProductBatchTypes.SizeMandatoryWithBatch))
                {
                    resultQuery.AppendLine(BatchBarcodePreparationH(transId, rno, slData, headerData, headerData));
                }
                else
                {
                    // Plain posting: BId 0, a sub-row equal to rno, and a valuation line only when
                    // slData asks for stock valuation postings.
                    long barcodeId = _fqh.GetBinId(slData, headerData, headerData);
                    long rackId = _fqh.GetRackId(slData, headerData, headerData);
                    long binId = _fqh.GetBarcodeId(slData, headerData, headerData);
                    decimal inputQty = _fqh.GetInputQty(slData, headerData, headerData);
                    decimal outputQty = _fqh.GetOutputQty(slData, headerData, headerData);
                    decimal rate = _fqh.GetRate(slData, headerData, headerData);
                    int tabId = _fqh.GetStockLedgerTabId(slData);
                    resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rno, 0, binId, inputQty, outputQty, tabId, barcodeId, rackId, rate));
                    resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rno, 0, binId, inputQty, outputQty));
                    if (slData.RequiredStockValuationPostings)
                    {
                        resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rno, 0, binId, inputQty, outputQty, tabId, barcodeId, rate));
                    }
                }
            }

            return resultQuery.ToString();
        }

        /// <summary>
        /// Serial generator for the header. A scanned or entered barcode list gives one sub-row per
        /// entry, numbered from 1. Without a list, Qty barcodes are generated from the policy
        /// prefix and the cached serial.
        /// </summary>
        private string SerialNoBarcodeQueryPreparationH(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder resultQuery = new StringBuilder();
            List<CommonMstData> barcodeList = GetHBarcodeList(rowData);

            long branchId = headerData.GetCMDTValue(FCols.CustomerId.ToString()).Id;
            DateTime tDate = headerData.GetDateTimeTValue(FCols.TransDate.ToString());
            if (barcodeList != null && barcodeList.Count > 0)
            {
                long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
                decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                long binId = _fqh.GetBinId(slData, headerData, rowData);
                long rackId = _fqh.GetRackId(slData, headerData, rowData);
                int tabId = _fqh.GetStockLedgerTabId(slData);
                decimal rate = _fqh.GetRate(slData, headerData, headerData);
                // FQty is Always One (0r) -One Only, If Trans is SERIAL DRIVEN or EXPIRY & MRP MANDATORY, 
                // SIZE MANDATORY WITH SERIAL/BATCH NO don't have any Fqty
                bool statusHIsUnique = rowData.GetBooleanTValue(FTransCols.HIsUnique.ToString());
                // For unique rows each barcode carries 1 in whichever direction is positive. For
                // example, an input of 4 becomes 1 on each of the four barcode lines; a zero side
                // stays 0.
                if (statusHIsUnique)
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
                    int rNo = i + 1;
                    // An entry with Id 0 gets a new master id and a new BId from the counters.
                    // Both inserts are emitted before the ledger line that refers to them.
                    if (barcodeList[i].Id == 0) // New Barcode, has to be created
                    {
                        long maxBId = 0;
                        long maxBarcodeId = 0;
                        barcodeMstId++;
                        bid++;
                        // Example: Combination "3" with the counter advanced to 41 gives 341. If
                        // the joined text does not parse as a long, TryParse sets the id to 0.
                        long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out maxBarcodeId);
                        long.TryParse(bidCombination + bid.ToString(), out maxBId);

                        resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForH(maxBarcodeId, barcodeList[i].Name, barcodeId, tDate, rowData));
                        resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty, tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                    else
                    {
                        // An existing barcode still consumes a fresh BId, and its master row is
                        // written with the entry's own Id and name.
                        long maxBId = 0;
                        bid++;
                        long.TryParse(bidCombination + bid.ToString(), out maxBId);
                        resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForB(barcodeList[i].Id, barcodeList[i].Name, barcodeId, tDate, rowData));
                        resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, barcodeList[i].Id, inputQty, outputQty, tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId, barcodeList[i].Id, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId, barcodeList[i].Id, inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                }
            }
            else
            {
                // Without a list, Qty decides how many barcodes are generated. Convert.ToInt32
                // rounds decimals to the nearest integer, with halves going to even, so 2.5 gives
                // 2 barcodes and 3.5 gives 4.
                decimal fQty = rowData.GetDecimalTValue(FCols.Qty.ToString());
                if (fQty > 0)
                {
                    int noOfRows = Convert.ToInt32(rowData.GetDecimalTValue(FCols.Qty.ToString()));// Add FQty as Rows
                    string barcodeNameInStr = GetBarcodeData(headerData, rowData);
                    string maxBN = String.Empty;
                    // The first use of a prefix reads the database maximum through GetMaxBN and
                    // caches it; later rows with the same prefix take the cached next serial
                    // instead.
                    if (!bsbnDict.ContainsKey(barcodeNameInStr))
                    {
                        maxBN = GetMaxBN(barcodeNameInStr);
                        bsbnDict.Add(barcodeNameInStr, maxBN);
                    }
                    else
                    {
                        maxBN = bsbnDict[barcodeNameInStr];
                    }

                    long fBarcodeMstId = _fqh.GetBarcodeId(slData, headerData, rowData);
                    decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                    decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                    long binId = _fqh.GetBinId(slData, headerData, rowData);
                    long rackId = _fqh.GetRackId(slData, headerData, rowData);
                    decimal rate = _fqh.GetRate(slData, headerData, headerData);
                    int tabId = _fqh.GetStockLedgerTabId(slData);
                    // In this branch every generated barcode carries a quantity of 1, whatever the
                    // HIsUnique flag is.
                    if (inputQty > 0)
                    {
                        inputQty = 1;
                    }
                    if (outputQty > 0)
                    {
                        outputQty = 1;
                    }
                    string barcodesInStr = String.Empty;
                    for (int i = 0; i < noOfRows; i++)
                    {
                        int rNo = i + 1;
                        // The barcode name is the prefix followed by the padded serial, e.g.
                        // prefix "AB-" and serial "0007" give "AB-0007".
                        string barcodeName = barcodeNameInStr + maxBN.ToString();
                        long maxBId = 0;
                        long maxBarcodeId = 0;

                        barcodeMstId++;
                        bid++;
                        long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out maxBarcodeId);
                        long.TryParse(bidCombination + bid.ToString(), out maxBId);
                        resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForH(maxBarcodeId, barcodeName, fBarcodeMstId, tDate, rowData));
                        resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                        // The series row ties the new master id to the prefix and serial, so
                        // GetMaxBN sees this serial for the prefix once the SQL has been executed.
                        resultQuery.AppendLine(_fqh.InsertLandevelBarcodeSeries(maxBarcodeId, barcodeNameInStr, maxBN));
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty,
                            tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId,
                            maxBarcodeId, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId,
                                maxBarcodeId, inputQty, outputQty, tabId, binId, rate));
                        }
                        // Names are joined with commas and no trailing comma. Three barcodes give
                        // "AB-0007,AB-0008,AB-0009".
                        if(i + 1 < noOfRows)
                        {
                            barcodesInStr = barcodesInStr + barcodeName + ",";
                        }
                        else
                        {
                            barcodesInStr = barcodesInStr + barcodeName;
                        }
                        // The serial advances after each barcode, so when the loop ends maxBN
                        // holds the next unused value, which is then written back to the cache.
                        maxBN = GetMaxBNoInStr(maxBN);
                    }
                    // The generated names are written back into the row's HBarcodes value, so the
                    // caller's data shows which barcodes this posting created.
                    rowData.AssignKeyValue(FCols.HBarcodes.ToString(), barcodesInStr);
                    if (bsbnDict.ContainsKey(barcodeNameInStr))
                    {
                        bsbnDict[barcodeNameInStr] = maxBN;
                    }
                }
            }
            return resultQuery.ToString();
        }

        /// <summary>
        /// Returns the row's HBarcodesList value when it is a List&lt;CommonMstData&gt;, and
        /// otherwise a new empty list. The result is never null, so callers decide between the list
        /// and auto paths by Count alone.
        /// </summary>
        public List<CommonMstData> GetHBarcodeList(FTransDynamicData rowData)
        {
            if (rowData.GetTValue(ERPColumns.HBarcodesList.ToString()) != null && rowData.GetTValue(ERPColumns.HBarcodesList) is List<CommonMstData>)
            {
                List<CommonMstData> tList = rowData.GetTValue(ERPColumns.HBarcodesList.ToString()) as List<CommonMstData>;
                if (tList != null)
                {
                    return tList;
                }
            }
            return new List<CommonMstData>();
        }

        /// <summary>
        /// Batch generator for the header, with three cases. A present list posts its entries; no
        /// list on a unique row generates one barcode per unit of FGQty; no list on a non-unique
        /// row generates a single barcode for the full quantity.
        /// </summary>
        private string BatchBarcodePreparationH(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder resultQuery = new StringBuilder();
            List<CommonMstData> barcodeList = GetHBarcodeList(rowData);
            long branchId = headerData.GetCMDTValue(FCols.CustomerId.ToString()).Id;
            DateTime tDate = headerData.GetDateTimeTValue(FCols.TransDate.ToString());
            if (barcodeList != null && barcodeList.Count > 0)
            {
                long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
                decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                long binId = _fqh.GetBinId(slData, headerData, rowData);
                long rackId = _fqh.GetRackId(slData, headerData, rowData);
                int tabId = _fqh.GetStockLedgerTabId(slData);
                decimal rate = _fqh.GetRate(slData, headerData, headerData);
                bool statusHIsUnique = rowData.GetBooleanTValue(FTransCols.HIsUnique.ToString());
                if (statusHIsUnique)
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
                    int rNo = i + 1;
                    if (barcodeList[i].Id == 0) // New Barcode, has to be created
                    {
                        long maxBId = 0;
                        long maxBarcodeId = 0;
                        barcodeMstId++;
                        bid++;
                        long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out maxBarcodeId);
                        long.TryParse(bidCombination + bid.ToString(), out maxBId);

                        resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForH(maxBarcodeId, barcodeList[i].Name, barcodeId, tDate, rowData));
                        resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty, tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId, maxBarcodeId, 
                                inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                    else
                    {
                        long maxBId = 0;
                        // An existing batch barcode that already has a ParentId reuses it as its
                        // BId. Only entries without a ParentId consume a new value from the bid
                        // counter.
                        if (barcodeList[i].ParentId > 0)
                            maxBId = barcodeList[i].ParentId;
                        else
                        {
                            bid++;
                            long.TryParse(bidCombination + bid.ToString(), out maxBId);
                        }

                        resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForB(barcodeList[i].Id, barcodeList[i].Name, barcodeId, tDate, rowData));
                        resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, barcodeList[i].Id, inputQty, outputQty, 
                            tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId, barcodeList[i].Id, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId,
                                barcodeList[i].Id, inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                }
            }
            else if (rowData.GetBooleanTValue(FTransCols.HIsUnique.ToString()))
            {
                // Unique rows without a list count units in FGQty, not in Qty as the serial
                // generator does. A non-positive FGQty produces nothing.
                decimal fQty = rowData.GetDecimalTValue("FGQty");
                if (fQty > 0)
                {
                    int noOfRows = Convert.ToInt32(rowData.GetDecimalTValue("FGQty"));// Add FQty as Rows
                    string barcodeNameInStr = GetBarcodeData(headerData, rowData);
                    string maxBN = String.Empty;
                    if (!bsbnDict.ContainsKey(barcodeNameInStr))
                    {
                        maxBN = GetMaxBN(barcodeNameInStr);
                        bsbnDict.Add(barcodeNameInStr, maxBN);
                    }
                    else
                    {
                        maxBN = bsbnDict[barcodeNameInStr];
                    }

                    long fBarcodeMstId = _fqh.GetBarcodeId(slData, headerData, rowData);
                    decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                    decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                    long binId = _fqh.GetBinId(slData, headerData, rowData);
                    long rackId = _fqh.GetRackId(slData, headerData, rowData);
                    decimal rate = _fqh.GetRate(slData, headerData, headerData);
                    int tabId = _fqh.GetStockLedgerTabId(slData);
                    if (inputQty > 0)
                    {
                        inputQty = 1;
                    }
                    if (outputQty > 0)
                    {
                        outputQty = 1;
                    }
                    string barcodesInStr = String.Empty;
                    for (int i = 0; i < noOfRows; i++)
                    {
                        int rNo = i + 1;
                        string barcodeName = barcodeNameInStr + maxBN.ToString();
                        long maxBId = 0;
                        long maxBarcodeId = 0;

                        barcodeMstId++;
                        bid++;
                        long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out maxBarcodeId);
                        long.TryParse(bidCombination + bid.ToString(), out maxBId);
                        resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForH(maxBarcodeId, barcodeName, fBarcodeMstId, tDate, rowData));
                        resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                        resultQuery.AppendLine(_fqh.InsertLandevelBarcodeSeries(maxBarcodeId, barcodeNameInStr, maxBN));
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty,
                            tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId,
                            maxBarcodeId, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId,
                                maxBarcodeId, inputQty, outputQty, tabId, binId, rate));
                        }
                        if(i + 1 < noOfRows)
                        {
                            barcodesInStr = barcodesInStr + barcodeName + ",";
                        }
                        else
                        {
                            barcodesInStr = barcodesInStr + barcodeName;
                        }
                        maxBN = GetMaxBNoInStr(maxBN);
                    }
                    // The names go to HBarcodes unconditionally, and to the ERPColumns HBarcodes
                    // key only when the row already holds that key, so no new key is added to the
                    // row.
                    rowData.AssignKeyValue(FCols.HBarcodes.ToString(), barcodesInStr);
                    if (rowData._MyDict.ContainsKey(ERPColumns.HBarcodes))
                    {
                        rowData.AssignKeyValue(ERPColumns.HBarcodes, barcodesInStr);
                    }
                    if (bsbnDict.ContainsKey(barcodeNameInStr))
                    {
                        bsbnDict[barcodeNameInStr] = maxBN;
                    }
                }
            }
            else
            {
                // Non-unique rows without a list: exactly one barcode is generated, and it carries
                // the unclamped input and output quantities.
                long fBarcodeMstId = _fqh.GetBarcodeId(slData, headerData, rowData);
                decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                long binId = _fqh.GetBinId(slData, headerData, rowData);
                long rackId = _fqh.GetRackId(slData, headerData, rowData);
                decimal rate = _fqh.GetRate(slData, headerData, headerData);
                int tabId = _fqh.GetStockLedgerTabId(slData);

                string barcodeNameInStr = GetBarcodeData(headerData, rowData);
                string maxBN = String.Empty;
                if (!bsbnDict.ContainsKey(barcodeNameInStr))
                {
                    maxBN = GetMaxBN(barcodeNameInStr);
                    bsbnDict.Add(barcodeNameInStr, maxBN);
                }
                else
                {
                    maxBN = bsbnDict[barcodeNameInStr];
                }
                string barcodeName = barcodeNameInStr + maxBN.ToString();
                long maxBId = 0;
                long maxBarcodeId = 0;

                barcodeMstId++;
                bid++;
                long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out maxBarcodeId);
                long.TryParse(bidCombination + bid.ToString(), out maxBId);
                resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForB(maxBarcodeId, barcodeName, fBarcodeMstId, tDate, rowData));
                resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                resultQuery.AppendLine(_fqh.InsertLandevelBarcodeSeries(maxBarcodeId, barcodeNameInStr, maxBN));
                // The header arrives as rno 0, so its sub-row becomes 1; any other row number is
                // used as it is. For example, rno 0 gives 1 and rno 5 gives 5.
                int rNoX = 0;
                if (rno == 0)
                    rNoX = 1;
                else
                    rNoX = rno;

                resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNoX, maxBId, maxBarcodeId, inputQty,
                    outputQty, tabId, binId, rackId, rate));
                resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNoX, maxBId,
                     maxBarcodeId, inputQty, outputQty));
                if (slData.RequiredStockValuationPostings)
                {
                    resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNoX, maxBId,
                        maxBarcodeId, inputQty, outputQty, tabId, binId, rate));
                }
                // The serial is advanced and cached so that the next row with the same prefix
                // continues the series instead of reusing this serial.
                maxBN = GetMaxBNoInStr(maxBN);
                if (bsbnDict.ContainsKey(barcodeNameInStr))
                {
                    bsbnDict[barcodeNameInStr] = maxBN;
                }
                // The single generated name is stored as the row's barcode text, mirroring the
                // comma-joined form used when several barcodes are generated.
                rowData.AssignKeyValue(FCols.HBarcodes.ToString(), barcodeName);
                if (rowData._MyDict.ContainsKey(ERPColumns.HBarcodes))
                {
                    rowData.AssignKeyValue(ERPColumns.HBarcodes, barcodeName);
                }
            }
            return resultQuery.ToString();
        }


        /// <summary>
        /// Outward posting for the header as row 0. The barcode list comes from the query helper,
        /// and the flag and batch type are resolved exactly as for inward header postings.
        /// </summary>
        private string GetStockLedgerQueryWithBarcodeForSaleH(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData headerData)
        {
            StringBuilder resultQuery = new StringBuilder();
            List<CommonMstData> barcodeList = _fqh.GetBarcodeList(slData, headerData, headerData);

            int serialNoApplicable = 0;
            if (headerData._MyDict.ContainsKey(FCols.IsSerialNoApplicable.ToString()))
            {
                serialNoApplicable = headerData.GetIntTValue(FCols.IsSerialNoApplicable.ToString());
            }
            else if (headerData._MyDict.ContainsKey(ERPColumns.HIsNonInventory))
            {
                serialNoApplicable = headerData.GetIntTValue(ERPColumns.HIsNonInventory);
            }

            long batchWiseProduct = 0;
            if (headerData._MyDict.ContainsKey(FCols.IsBatchWiseProduct.ToString()))
            {
                batchWiseProduct = headerData.GetLongTValue(FCols.IsBatchWiseProduct.ToString());
            }
            else if (headerData._MyDict.ContainsKey(ERPColumns.HIsSerialNoProduct))
            {
                FTransValuesData tData = headerData.GetValue(ERPColumns.HIsSerialNoProduct);
                if (tData != null && tData.TValue != null)
                {
                    CommonMstData tvData = tData.TValue as CommonMstData;
                    if (tvData != null)
                        batchWiseProduct = tvData.Id;
                    else
                        batchWiseProduct = headerData.GetLongTValue(ERPColumns.HIsSerialNoProduct);
                }
                else
                    batchWiseProduct = headerData.GetLongTValue(ERPColumns.HIsSerialNoProduct);
            }
            if (serialNoApplicable.Equals(0))
            {
                if (batchWiseProduct.Equals(ProductBatchTypes.SerialDriven) || batchWiseProduct.Equals(ProductBatchTypes.SizeMandatoryWithSerialNo))
                {
                    resultQuery.AppendLine(SerialNoBarcodeQueryPreparationForSaleH(transId, rno, slData, barcodeList, headerData));
                }
                else if (batchWiseProduct.Equals(ProductBatchTypes.BatchDriven) || batchWiseProduct.Equals(ProductBatchTypes.SizeMandatoryWithBatch))
                {
                    resultQuery.AppendLine(BatchBarcodePreparationForSaleH(transId, rno, slData, barcodeList, headerData));
                }
                else
                {
                    long barcodeId = _fqh.GetBarcodeId(slData, headerData, headerData);
                    long binId = _fqh.GetBinId(slData, headerData, headerData);
                    long rackId = _fqh.GetRackId(slData, headerData, headerData);
                    decimal inputQty = _fqh.GetInputQty(slData, headerData, headerData);
                    decimal outputQty = _fqh.GetOutputQty(slData, headerData, headerData);
                    decimal rate = _fqh.GetRate(slData, headerData, headerData);
                    // A negative output is posted as inward stock. For example, an output of -3
                    // becomes input 3 and output 0, replacing whatever input had been read.
                    if (outputQty < 0)
                    {
                        inputQty = Math.Abs(outputQty);
                        outputQty = 0;
                    }
                    int tabId = _fqh.GetStockLedgerTabId(slData);
                    resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rno, 0, barcodeId, inputQty, outputQty, tabId, binId, rackId, rate));
                    resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rno, 0, barcodeId, inputQty, outputQty));
                    if (slData.RequiredStockValuationPostings)
                    {
                        resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rno, 0, barcodeId, inputQty, outputQty, tabId, binId, rate));
                    }
                }
            }
            return resultQuery.ToString();
        }

        /// <summary>
        /// Serial outward generator for the header. Entries with an Id are posted against their
        /// ParentId as BId, with no master or BId rows. Entries without an Id get new ids from the
        /// counters.
        /// </summary>
        private string SerialNoBarcodeQueryPreparationForSaleH(long transId, int rno, FTransStockLedgerData slData, List<CommonMstData> barcodeList,
            FTransDynamicData headerData)
        {
            StringBuilder resultQuery = new StringBuilder();
            long barcodeId = _fqh.GetBarcodeId(slData, headerData, headerData);
            long binId = _fqh.GetBinId(slData, headerData, headerData);
            long rackId = _fqh.GetRackId(slData, headerData, headerData);
            decimal inputQty = _fqh.GetInputQty(slData, headerData, headerData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, headerData);
            decimal rate = _fqh.GetRate(slData, headerData, headerData);
            int tabId = _fqh.GetStockLedgerTabId(slData);

            long branchId = headerData.GetCMDTValue(FCols.CustomerId.ToString()).Id;
            DateTime tDate = headerData.GetDateTimeTValue(FCols.TransDate.ToString());

            // The negative-output conversion runs before the clamping below, so the clamping sees
            // the already converted sign.
            if (outputQty < 0)
            {
                inputQty = Math.Abs(outputQty);
                outputQty = 0;
            }
            // With a list, each serial barcode represents one unit: input 5 becomes 1, -2 becomes
            // -1, and 0 stays 0; the same applies to output.
            if (barcodeList != null && barcodeList.Count > 0)
            {
                // FQty is Always One (Or) -One Only, If Trans is SERIAL DRIVEN or EXPIRY & MRP MANDATORY, 
                // SIZE MANDATORY WITH SERIAL/BATCH NO don't have any Fqty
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

                for (int i = 0; i < barcodeList.Count; i++)
                {
                    int rNo = i + 1;
                    // Existing barcodes need no inserts; the entry's ParentId is posted as the BId
                    // and its Id as the barcode.
                    if (barcodeList[i].Id > 0)
                    {
                        resultQuery.Append(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, outputQty, tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.Append(_fqh.PrepareStockValuationQuery(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id,
                                inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                    else
                    {
                        long maxBId = 0;
                        long maxBarcodeId = 0;
                        barcodeMstId++;
                        bid++;
                        long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out maxBarcodeId);
                        long.TryParse(bidCombination + bid.ToString(), out maxBId);
                        resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForH(maxBarcodeId, barcodeList[i].Name, barcodeId, tDate, headerData));
                        resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty,
                            tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId,
                                maxBarcodeId, inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                }
            }
            return resultQuery.ToString();
        }

        /// <summary>
        /// Batch outward generator for the header. Each list entry may carry its own batch quantity
        /// in TypeName.
        /// </summary>
        private string BatchBarcodePreparationForSaleH(long transId, int rno, FTransStockLedgerData slData, List<CommonMstData> barcodeList,
            FTransDynamicData headerData)
        {
            StringBuilder resultQuery = new StringBuilder();
            long barcodeId = _fqh.GetBarcodeId(slData, headerData, headerData);
            long binId = _fqh.GetBinId(slData, headerData, headerData);
            long rackId = _fqh.GetRackId(slData, headerData, headerData);
            decimal inputQty = _fqh.GetInputQty(slData, headerData, headerData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, headerData);
            decimal rate = _fqh.GetRate(slData, headerData, headerData);
            int tabId = _fqh.GetStockLedgerTabId(slData);

            long branchId = headerData.GetCMDTValue(FCols.CustomerId.ToString()).Id;
            DateTime tDate = headerData.GetDateTimeTValue(FCols.TransDate.ToString());

            if (outputQty < 0)
            {
                inputQty = Math.Abs(outputQty);
                outputQty = 0;
            }
            if (barcodeList != null && barcodeList.Count > 0)
            {
                for (int i = 0; i < barcodeList.Count; i++)
                {
                    decimal batchQty = 0;
                    // A parsed batch quantity replaces the row quantity only when the list has
                    // more than one entry. Entries "4" and "6" on an input of 10 post 4 and then
                    // 6. When an entry's TypeName does not parse, the quantity set by the previous
                    // entry stays in effect.
                    decimal.TryParse(barcodeList[i].TypeName, out batchQty);

                    if (batchQty > 0 && barcodeList.Count > 1)
                    {
                        if (inputQty > 0)
                        {
                            inputQty = batchQty;
                        }
                        else if (outputQty > 0)
                        {
                            outputQty = batchQty;
                        }
                    }

                    int rNo = i + 1;
                    // As in the serial path, entries with an Id post against their ParentId, and
                    // entries without one get new master and BId ids.
                    if (barcodeList[i].Id > 0)
                    {
                        resultQuery.Append(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, outputQty, tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.Append(_fqh.PrepareStockValuationQuery(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id,
                                inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                    else
                    {
                        long maxBId = 0;
                        long maxBarcodeId = 0;
                        barcodeMstId++;
                        bid++;
                        long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out maxBarcodeId);
                        long.TryParse(bidCombination + bid.ToString(), out maxBId);
                        resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForH(maxBarcodeId, barcodeList[i].Name, barcodeId, tDate, headerData));
                        resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty,
                            tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId,
                                maxBarcodeId, inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                }
            }
            return resultQuery.ToString();
        }

        /// <summary>
        /// Inward dispatcher for one body row. Unlike the header version, it reads the flag and
        /// batch type from the row first and falls back to header keys, and it adds a
        /// StaticBatchDriven route.
        /// </summary>
        public string GetStockLedgerQueryWithBarcodeGeneration(long transId, FTransStockLedgerData slData, int rno,
            FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder resultQuery = new StringBuilder();
         
            int serialNoApplicable = 0;
            if (rowData._MyDict.ContainsKey(FCols.IsSerialNoApplicable.ToString()))
            {
                serialNoApplicable = rowData.GetIntTValue(FCols.IsSerialNoApplicable.ToString());
            }
            else if (headerData._MyDict.ContainsKey(ERPColumns.HIsNonInventory))
            {
                serialNoApplicable = headerData.GetIntTValue(ERPColumns.HIsNonInventory);
            }

            long batchWiseProduct = 0;
            if (rowData._MyDict.ContainsKey(FCols.IsBatchWiseProduct.ToString()))
            {
                batchWiseProduct = rowData.GetLongTValue(FCols.IsBatchWiseProduct.ToString());
            }
            else if (headerData._MyDict.ContainsKey(ERPColumns.HIsSerialNoProduct))
            {
                FTransValuesData tData = headerData.GetValue(ERPColumns.HIsSerialNoProduct);
                if (tData != null && tData.TValue != null)
                {
                    CommonMstData tvData = tData.TValue as CommonMstData;
                    if (tvData != null)
                        batchWiseProduct = tvData.Id;
                    else
                        batchWiseProduct = headerData.GetLongTValue(ERPColumns.HIsSerialNoProduct);
                }
                else
                    batchWiseProduct = headerData.GetLongTValue(ERPColumns.HIsSerialNoProduct);
            }
            
            // A nonzero serial flag stops this row here, and the returned text is empty.
            if (serialNoApplicable.Equals(0))
            {
                if (batchWiseProduct.Equals(ProductBatchTypes.SerialDriven) ||
                        batchWiseProduct.Equals(ProductBatchTypes.SizeMandatoryWithSerialNo))
                {
                    resultQuery.AppendLine(SerialNoBarcodeQueryPreparation(transId, rno, slData, rowData, headerData));
                }
                else if (batchWiseProduct.Equals(ProductBatchTypes.BatchDriven) ||
                        batchWiseProduct.Equals(ProductBatchTypes.SizeMandatoryWithBatch))
                {
                    resultQuery.AppendLine(BatchBarcodePreparation(transId, rno, slData, rowData, headerData));
                }
                else if (batchWiseProduct.Equals(ProductBatchTypes.StaticBatchDriven))
                {
                    resultQuery.AppendLine(StaticBatchBarcodePreparation(transId, rno, slData, rowData, headerData));
                }
                else
                {
                    // Plain posting for any other batch type: BId 0, the sub-row equal to rno, and
                    // a rate read from the row.
                    long binId = _fqh.GetBinId(slData, headerData, rowData);
                    long rackId = _fqh.GetRackId(slData, headerData, rowData);
                    long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
                    decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                    decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                    decimal rate = _fqh.GetRate(slData, headerData, rowData);
                    int tabId = _fqh.GetStockLedgerTabId(slData);
                    resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rno, 0, barcodeId, inputQty, outputQty, tabId, binId, rackId, rate));
                    resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rno, 0, barcodeId, inputQty, outputQty));
                    if (slData.RequiredStockValuationPostings)
                    {
                        resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rno, 0, barcodeId, inputQty, outputQty, tabId, binId, rate));
                    }
                }
            }

            return resultQuery.ToString();
        }

        /// <summary>
        /// Serial inward generator for a body row. The barcode list comes from the grid helper, not
        /// from HBarcodesList as in the header path.
        /// </summary>
        private string SerialNoBarcodeQueryPreparation(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder resultQuery = new StringBuilder();
            FIDevExpHelper _fiHelper = new FIDevExpHelper();
            List<CommonMstData> barcodeList = _fiHelper.GetBarcodeList(rowData);

            if (barcodeList != null && barcodeList.Count > 0)
            {
                long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
                decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                long binId = _fqh.GetBinId(slData, headerData, rowData);
                long rackId = _fqh.GetRackId(slData, headerData, rowData);
                decimal rate = _fqh.GetRate(slData, headerData, rowData);
                int tabId = _fqh.GetStockLedgerTabId(slData);

                long branchId = headerData.GetCMDTValue(FCols.CustomerId.ToString()).Id;
                DateTime tDate = headerData.GetDateTimeTValue(FCols.TransDate.ToString());
                // FQty is Always One (0r) -One Only, If Trans is SERIAL DRIVEN or EXPIRY & MRP MANDATORY, 
                // SIZE MANDATORY WITH SERIAL/BATCH NO don't have any Fqty
                bool statusHIsUnique = rowData.GetBooleanTValue(FCols.HIsUnique.ToString());
                // Unique rows post 1 per barcode on the positive side. Non-unique rows keep the
                // full quantity on every list entry.
                if (statusHIsUnique)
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
                    int rNo = i + 1;
                    // New entries consume both counters. Existing entries reuse their ParentId as
                    // BId when it is set and otherwise take a new BId, as the batch generators do.
                    if (barcodeList[i].Id == 0) // New Barcode, has to be created
                    {
                        long maxBId = 0;
                        long maxBarcodeId = 0;
                        barcodeMstId++;
                        bid++;
                        long.TryParse(barcodeMstIdCombin+barcodeMstId.ToString(), out maxBarcodeId);
                        long.TryParse(bidCombination+bid.ToString(), out maxBId);

                        resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForB(maxBarcodeId, barcodeList[i].Name, barcodeId, tDate, rowData));
                        resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty, tabId, binId, 0, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId, maxBarcodeId, 
                                inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                    else
                    {
                        long maxBId = 0;
                        if (barcodeList[i].ParentId > 0)
                            maxBId = barcodeList[i].ParentId;
                        else
                        {
                            bid++;
                            long.TryParse(bidCombination + bid.ToString(), out maxBId);
                        }

                        resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForB(barcodeList[i].Id, barcodeList[i].Name, barcodeId, tDate, rowData));
                        resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, barcodeList[i].Id, inputQty, outputQty, tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId, barcodeList[i].Id, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId,
                                barcodeList[i].Id, inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                }
            }
            else
            {
                // HIsUnique is read before the quantity test because it decides, below, both the
                // barcode count and the per-barcode quantity.
                decimal fQty = rowData.GetDecimalTValue(FCols.Qty.ToString());
                bool statusHIsUnique = rowData.GetBooleanTValue(FCols.HIsUnique.ToString());
                if (fQty > 0)
                {
                    int noOfRows = Convert.ToInt32(rowData.GetDecimalTValue(FCols.Qty.ToString()));// Add FQty as Rows
                    string barcodeNameInStr = GetBarcodeData(headerData, rowData);
                    string maxBN = String.Empty;
                    if (!bsbnDict.ContainsKey(barcodeNameInStr))
                    {
                        maxBN = GetMaxBN(barcodeNameInStr);
                        bsbnDict.Add(barcodeNameInStr, maxBN);
                    }
                    else
                    {
                        maxBN = bsbnDict[barcodeNameInStr];
                    }

                    long fBarcodeMstId = _fqh.GetBarcodeId(slData, headerData, rowData);
                    decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                    decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                    long binId = _fqh.GetBinId(slData, headerData, rowData);
                    long rackId = _fqh.GetRackId(slData, headerData, rowData);
                    decimal rate = _fqh.GetRate(slData, headerData, rowData);
                    int tabId = _fqh.GetStockLedgerTabId(slData);

                    long branchId = headerData.GetCMDTValue(FCols.CustomerId.ToString()).Id;
                    DateTime tDate = headerData.GetDateTimeTValue(FCols.TransDate.ToString());

                    // A unique row yields one barcode per Qty unit, each carrying 1. A non-unique
                    // row is cut to a single barcode carrying the full quantity. For example, Qty
                    // 3 gives three barcodes of 1, or one barcode of 3.
                    if (statusHIsUnique)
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
                    else
                    {
                        noOfRows = 1;
                    }

                    string barcodesInStr = String.Empty;
                    // Each pass advances both counters and emits master, BId, series, ledger,
                    // detail and optional valuation lines, in that order.
                    for (int i = 0; i < noOfRows; i++)
                    {
                        int rNo = i + 1;
                        string barcodeName = barcodeNameInStr + maxBN.ToString();
                        long maxBId = 0;
                        long maxBarcodeId = 0;

                        barcodeMstId++;
                        bid++;
                        long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out maxBarcodeId);
                        long.TryParse(bidCombination + bid.ToString(), out maxBId);
                        resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForB(maxBarcodeId, barcodeName, fBarcodeMstId, tDate, rowData));
                        resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                        resultQuery.AppendLine(_fqh.InsertLandevelBarcodeSeries(maxBarcodeId, barcodeNameInStr, maxBN));
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty, tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId, 
                                maxBarcodeId, inputQty, outputQty, tabId, binId, rate));
                        }
                        if(i + 1 < noOfRows)
                        {
                            barcodesInStr = barcodesInStr + barcodeName + ",";
                        }
                        else
                        {
                            barcodesInStr = barcodesInStr + barcodeName;
                        }
                        // After the loop the cache holds the serial that follows the last one used
                        // for this prefix.
                        maxBN = GetMaxBNoInStr(maxBN);
                    }
                    rowData.AssignKeyValue(FCols.HBarcodes.ToString(), barcodesInStr);
                    if (bsbnDict.ContainsKey(barcodeNameInStr))
                    {
                        bsbnDict[barcodeNameInStr] = maxBN;
                    }
                }
            }
            return resultQuery.ToString();
        }

        /// <summary>
        /// Returns the serial after maxBNo, padded to incrementalDigits. "0042" with width 4 gives
        /// "0043". Text that does not parse counts as 0, so it gives "0001".
        /// </summary>
        private string GetMaxBNoInStr(string maxBNo)
        {
            int mNo = 0;
            int.TryParse(maxBNo, out mNo);
            mNo++;
            maxBNo = mNo.ToString("D" + this.incrementalDigits);

            return maxBNo;
        }

        /// <summary>
        /// Reads the serial width for the header's warehouse from BarcodeIncrementalData. It
        /// returns 0 when there is no warehouse, no result, or a value that does not parse.
        /// </summary>
        private int GetBarcodeLength(FTransDynamicData headerData)
        {
            long wareHouseId = headerData.GetCMDTValue(FCols.WarehouseId.ToString()).Id;
            int actualIncNumber = 0;
            if (wareHouseId > 0)
            {
                // The id is a long turned into text, so the query contains only digits after
                // "MstId =".
                string query = " select IncrementalDigits from dbo.BarcodeIncrementalData where MstId =" + wareHouseId.ToString();
                string barcodeString = new GetDataBaseResultHelper().GetResultFromDB(query);
                if (!String.IsNullOrEmpty(barcodeString))
                {
                    int.TryParse(barcodeString, out actualIncNumber);
                }
            }
            return actualIncNumber;
        }

        /// <summary>
        /// Returns the next serial for a prefix: the largest stored BN for that prefix plus one,
        /// padded to incrementalDigits. With width 4, a stored maximum of 41 gives "0042". No
        /// stored rows give ISNULL 0, which becomes "0001".
        /// </summary>
        private string GetMaxBN(string bs)
        {
            int maxBNo = 0;
            // Single quotes in the prefix are doubled so that it stays inside the SQL string
            // literal. A null prefix is matched as empty text.
            string query = "select ISNULL(MAX(BN),0) from dbo.FBarcodeSeries where BS='"+ (bs ?? String.Empty).Replace("'", "''") + "'";
            string barcodeString = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!String.IsNullOrEmpty(barcodeString))
            {
                int.TryParse(barcodeString, out maxBNo);
            }
            // Both branches add one and pad the same way, so a maximum of 0 and any other maximum
            // follow the same rule.
            if (maxBNo == 0)
            {
                maxBNo++;
                return maxBNo.ToString("D" + this.incrementalDigits);
            }
            else
            {
                maxBNo++;
                return maxBNo.ToString("D" + this.incrementalDigits);
            }
        }

        /// <summary>
        /// Formats one policy segment: text longer than optLength is cut to its first optLength
        /// characters, and the separator is appended unless it is the literal "None". "Warehouse"
        /// with length 3 and "-" gives "War-". optvalue must not be null.
        /// </summary>
        private string RetOptValue(string optvalue, string separator, int optLength)
        {
            if (optvalue.Length > optLength)
            {
                if (separator == "None")
                {
                    return optvalue.Substring(0, optLength);

                }
                else
                {
                    return optvalue.Substring(0, optLength) + separator;
                }
            }
            else
            {
                if (separator == "None")
                {
                    return optvalue;
                }
                else
                {
                    return optvalue + separator;
                }
            }
        }

        /// <summary>
        /// Builds the barcode prefix by appending each policy segment in bpList order. RNo is
        /// loaded into each entry but is not used to sort the segments here. An empty policy
        /// appends nothing.
        /// </summary>
        private string GetBarcodeData(FTransDynamicData headerData, FTransDynamicData rowData)
        {
            StringBuilder barcodeResStr = new StringBuilder();
            if (bpList.Count > 0)
            {
                for (int i = 0; i < bpList.Count; i++)
                {
                    switch (bpList[i].BarcodeOption)
                    {
                        // Branch segments read the BranchCodeId master from the header, taking its
                        // Name, Code or Description.
                        case BarcodeOptions.Branch:
                            {
                                barcodeResStr.Append(RetOptValue(headerData.GetCMDTValue(FCols.BranchCodeId.ToString()).Name, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.BranchCode:
                            {
                                barcodeResStr.Append(RetOptValue(headerData.GetCMDTValue(FCols.BranchCodeId.ToString()).Code, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.BranchDescription:
                            {
                                barcodeResStr.Append(RetOptValue(headerData.GetCMDTValue(FCols.BranchCodeId.ToString()).Description, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        // Product, brand, category and type segments read the matching master from
                        // the body row, so different rows can get different prefixes and separate
                        // serial series.
                        case BarcodeOptions.Product:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.ProductId.ToString()).Name, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductCode:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.ProductId.ToString()).Code, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductDescription:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.ProductId.ToString()).Description, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductBrand:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.ProductBrandId.ToString()).Name, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductBrandCode:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.ProductBrandId.ToString()).Code, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductBrandDescription:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.ProductBrandId.ToString()).Description, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductCategory:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.ProductCategoryId.ToString()).Name, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductCategoryCode:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.ProductCategoryId.ToString()).Code, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductCategoryDescription:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.ProductCategoryId.ToString()).Description, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductType:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.ProductTypeId.ToString()).Name, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductTypeCode:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.ProductTypeId.ToString()).Code, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductTypeDescription:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.ProductTypeId.ToString()).Description, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        // The style segments use the literal key "StyleId" on the row, not an
                        // FCols constant.
                        case BarcodeOptions.ProductStyle:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue("StyleId").Name, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductStyleCode:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue("StyleId").Code, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductStyleDescription:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue("StyleId").Description, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductVariant:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.HSizeId.ToString()).Name, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductVariantCode:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.HSizeId.ToString()).Code, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductVariantDescription:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.HSizeId.ToString()).Description, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductColor:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.ColourId.ToString()).Name, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductColorCode:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.ColourId.ToString()).Code, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductColorDescription:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.ColourId.ToString()).Description, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductSize:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.SizeId.ToString()).Name, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductSizeCode:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.SizeId.ToString()).Code, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ProductSizeDescription:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetCMDTValue(FCols.SizeId.ToString()).Description, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        // Style, part and design numbers are plain strings on the row, passed
                        // through RetOptValue as they are.
                        case BarcodeOptions.StyleNo:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetStringTValue(FCols.StyleNo.ToString()), bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.PartNo:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetStringTValue(FCols.PartNo.ToString()), bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.DesignNo:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetStringTValue(FCols.DesignNo.ToString()), bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        // Party segments come from the header's CustomerId master.
                        case BarcodeOptions.Party:
                            {
                                barcodeResStr.Append(RetOptValue(headerData.GetCMDTValue(FCols.CustomerId.ToString()).Name, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.PartyCode:
                            {
                                barcodeResStr.Append(RetOptValue(headerData.GetCMDTValue(FCols.CustomerId.ToString()).Code, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.PartyDescription:
                            {
                                barcodeResStr.Append(RetOptValue(headerData.GetCMDTValue(FCols.CustomerId.ToString()).Description, bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        // Rate and MRP are formatted with two decimals before truncation, e.g.
                        // 12.5 becomes "12.50".
                        case BarcodeOptions.Rate:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetDecimalTValue(FCols.PrintRate.ToString()).ToString("0.00"), bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.MRP:
                            {
                                barcodeResStr.Append(RetOptValue(rowData.GetDecimalTValue(FCols.FMRP.ToString()).ToString("0.00"), bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        // Day and month are not zero-padded, so the 5th gives "5" and the 12th
                        // gives "12".
                        case BarcodeOptions.dd:
                            {
                                barcodeResStr.Append(RetOptValue(headerData.GetDateTimeTValue(FCols.TransDate.ToString()).Day.ToString(),
                                    bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.MM:
                            {
                                barcodeResStr.Append(RetOptValue(headerData.GetDateTimeTValue(FCols.TransDate.ToString()).Month.ToString(),
                                    bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        // Both yy and yyyy take the full Year number; any shortening comes only
                        // from OptionLength.
                        case BarcodeOptions.yy:
                            {
                                barcodeResStr.Append(RetOptValue(headerData.GetDateTimeTValue(FCols.TransDate.ToString()).Year.ToString(),
                                    bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.yyyy:
                            {
                                barcodeResStr.Append(RetOptValue(headerData.GetDateTimeTValue(FCols.TransDate.ToString()).Year.ToString(),
                                    bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        // The composite date formats use fixed custom patterns, so their digit
                        // layout does not depend on culture.
                        case BarcodeOptions.ddMMyyyy:
                            {
                                barcodeResStr.Append(RetOptValue(headerData.GetDateTimeTValue(FCols.TransDate.ToString()).ToString("ddMMyyyy"),
                                    bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.yyyyMMdd:
                            {
                                barcodeResStr.Append(RetOptValue(headerData.GetDateTimeTValue(FCols.TransDate.ToString()).ToString("yyyyMMdd"),
                                   bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.ddHyphenMMHyphenyyyy:
                            {
                                barcodeResStr.Append(RetOptValue(headerData.GetDateTimeTValue(FCols.TransDate.ToString()).ToString("dd-MM-yyyy"),
                                   bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.yyyyHyphenMMHyphendd:
                            {
                                barcodeResStr.Append(RetOptValue(headerData.GetDateTimeTValue(FCols.TransDate.ToString()).ToString("yyyy-MM-dd"),
                                   bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        // These segments take ids from the login session, not from the transaction
                        // data.
                        case BarcodeOptions.LCodeId:
                            {
                                barcodeResStr.Append(RetOptValue(LoginUserSession._FDBId.ToString(),bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.BranchCodeId:
                            {
                                barcodeResStr.Append(RetOptValue(LoginUserSession._branchCodeId.ToString(), bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        case BarcodeOptions.UserCodeId:
                            {
                                barcodeResStr.Append(RetOptValue(LoginUserSession._userCodeId.ToString(), bpList[i].Separator, bpList[i].OptionLength));
                                break;
                            }
                        // Any other option text is treated as a column key, looked up on the
                        // header first and then on the row.
                        default:
                            {
                                FTransValuesData tData = headerData.GetValue(bpList[i].BarcodeOption);
                                if (tData == null)
                                    tData = rowData.GetValue(bpList[i].BarcodeOption);

                                if (tData != null)
                                {
                                    // List-type values contribute their CommonMstData Name. A
                                    // value that is not a CommonMstData contributes nothing.
                                    switch (FDataTypeNames.Meant(tData.DataType))
                                    {
                                        case "LookUpCombo":
                                        case "Combo":
                                        case "CustomCombo":
                                        case "ComboString":
                                        case "VoucherString":
                                        case "ImportString":
                                            {
                                                if (tData.TValue != null)
                                                {
                                                    CommonMstData cData = tData.TValue as CommonMstData;
                                                    if (cData != null)
                                                    {
                                                        // The same cut-and-separator rule as RetOptValue,
                                                        // applied inline to the Name.
                                                        if (cData.Name.Length > bpList[i].OptionLength)
                                                        {
                                                            if (bpList[i].Separator == "None")
                                                            {
                                                                barcodeResStr.Append(cData.Name.ToString().Substring(0, bpList[i].OptionLength));
                                                            }
                                                            else
                                                            {
                                                                barcodeResStr.Append(cData.Name.ToString().Substring(0, bpList[i].OptionLength) + bpList[i].Separator);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (bpList[i].Separator == "None")
                                                            {
                                                                barcodeResStr.Append(cData.Name.ToString());
                                                            }
                                                            else
                                                            {
                                                                barcodeResStr.Append(cData.Name.ToString() + bpList[i].Separator);
                                                            }
                                                        }
                                                    }
                                                }

                                                break;
                                            }
                                        // Every other data type contributes TValue.ToString()
                                        // under the same length and separator rule.
                                        default:
                                            {
                                                if (tData.TValue.ToString().Length > bpList[i].OptionLength)
                                                {
                                                    if (bpList[i].Separator == "None")
                                                    {
                                                        barcodeResStr.Append(tData.TValue.ToString().Substring(0, bpList[i].OptionLength));
                                                    }
                                                    else
                                                    {
                                                        barcodeResStr.Append(tData.TValue.ToString().Substring(0, bpList[i].OptionLength) + bpList[i].Separator);
                                                    }
                                                }
                                                else
                                                {
                                                    if (bpList[i].Separator == "None")
                                                    {
                                                        barcodeResStr.Append(tData.TValue.ToString());
                                                    }
                                                    else
                                                    {
                                                        barcodeResStr.Append(tData.TValue.ToString() + bpList[i].Separator);
                                                    }
                                                }
                                                break;
                                            }
                                    }
                                }
                                break;
                            }
                    }                    
                }
            }
            return barcodeResStr.ToString();
        }

        /// <summary>
        /// Loads the naming policy rows whose MstId equals the header's WarehouseId. It returns an
        /// empty list when that id is not positive or no rows match.
        /// </summary>
        private List<FBarcodePolicyData> GetBarcodePolicyData(FTransDynamicData headerData)
        {
            long barcodePolicyId = headerData.GetCMDTValue(FCols.WarehouseId.ToString()).Id;
            List<FBarcodePolicyData> returnList = new List<FBarcodePolicyData>();
            if(barcodePolicyId > 0)
            {
                string query = "  Select "
                    + " a.Options as BarcodeOption,"
                    + " a.Separator as Separator,"
                    + " a.OptionLength as OptionLength,"
                    + " a.RNo as RNo "
                    + "From dbo.BarcodePolicyDetails a"
                    + " where a.MstId = " + barcodePolicyId.ToString();
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each DataTable row is copied into a fresh entry with option, separator,
                        // length and RNo.
                        FBarcodePolicyData bp = default(FBarcodePolicyData);
                        bp.BarcodeOption = dt.Rows[i]["BarcodeOption"].ToString();
                        bp.Separator = dt.Rows[i]["Separator"].ToString();
                        bp.OptionLength = Convert.ToInt32(dt.Rows[i]["OptionLength"]);
                        bp.RNo = Convert.ToInt32(dt.Rows[i]["RNo"]);
                        returnList.Add(bp);
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Batch inward generator for a body row. A barcode list posts its entries; with no list,
        /// barcodes are generated from the naming policy.
        /// </summary>
        private string BatchBarcodePreparation(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder resultQuery = new StringBuilder();
            FIDevExpHelper _fiHelper = new FIDevExpHelper();
            List<CommonMstData> barcodeList = _fiHelper.GetBarcodeList(rowData);
            long branchId = headerData.GetCMDTValue(FCols.CustomerId.ToString()).Id;
            DateTime tDate = headerData.GetDateTimeTValue(FCols.TransDate.ToString());

            // List entries post unique rows at 1 per barcode. New entries consume both counters,
            // and existing ones reuse their ParentId as BId when it is set.
            if (barcodeList != null && barcodeList.Count > 0)
            {
                long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
                decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                long binId = _fqh.GetBinId(slData, headerData, rowData);
                long rackId = _fqh.GetRackId(slData, headerData, rowData);
                int tabId = _fqh.GetStockLedgerTabId(slData);
                decimal rate = _fqh.GetRate(slData, headerData, rowData);
                // FQty is Always One (0r) -One Only, If Trans is SERIAL DRIVEN or EXPIRY & MRP MANDATORY, 
                // SIZE MANDATORY WITH SERIAL/BATCH NO don't have any Fqty
                bool statusHIsUnique = rowData.GetBooleanTValue(FCols.HIsUnique.ToString());
                if (statusHIsUnique)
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
                    int rNo = i + 1;
                    if (barcodeList[i].Id == 0) // New Barcode, has to be created
                    {
                        long maxBId = 0;
                        long maxBarcodeId = 0;
                        barcodeMstId++;
                        bid++;
                        long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out maxBarcodeId);
                        long.TryParse(bidCombination + bid.ToString(), out maxBId);

                        resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForB(maxBarcodeId, barcodeList[i].Name, barcodeId, tDate, rowData));
                        resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty, tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId, maxBarcodeId, 
                                inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                    else
                    {
                        long maxBId = 0;
                        if (barcodeList[i].ParentId > 0)
                            maxBId = barcodeList[i].ParentId;
                        else
                        {
                            bid++;
                            long.TryParse(bidCombination + bid.ToString(), out maxBId);
                        }

                        resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForB(barcodeList[i].Id, barcodeList[i].Name, barcodeId,
                            tDate, rowData));
                        resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, barcodeList[i].Id, 
                            inputQty, outputQty, tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId, barcodeList[i].Id, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId,
                                barcodeList[i].Id, inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                }
            }
            else // Auto generation of Barcode ( OR ) Scan Barcode     ((((If not added from Barcode Validation, Barcode to be generated on Click of Save Button))))
            {
                // Auto path. The prefix comes from the naming policy, and the count starts at Qty,
                // rounded by Convert.ToInt32.
                long fBarcodeMstId = _fqh.GetBarcodeId(slData, headerData, rowData);
                decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                long binId = _fqh.GetBinId(slData, headerData, rowData);
                long rackId = _fqh.GetRackId(slData, headerData, rowData);
                int tabId = _fqh.GetStockLedgerTabId(slData);
                decimal rate = _fqh.GetRate(slData, headerData, rowData);
                string barcodeNameInStr = GetBarcodeData(headerData, rowData);
                int noOfRows = Convert.ToInt32(rowData.GetDecimalTValue(FCols.Qty.ToString()));// Add FQty as Rows
                string maxBN = String.Empty;
                if (!bsbnDict.ContainsKey(barcodeNameInStr))
                {
                    maxBN = GetMaxBN(barcodeNameInStr);
                    bsbnDict.Add(barcodeNameInStr, maxBN);
                }
                else
                {
                    maxBN = bsbnDict[barcodeNameInStr];
                }
                // FQty is Always One (0r) -One Only, If Trans is SERIAL DRIVEN or EXPIRY & MRP MANDATORY, 
                // SIZE MANDATORY WITH SERIAL/BATCH NO don't have any Fqty
                bool statusHIsUnique = rowData.GetBooleanTValue(FCols.HIsUnique.ToString());
                // A unique row keeps one barcode per Qty unit at 1 each; a non-unique row is cut
                // to one barcode with the full quantity.
                if (statusHIsUnique)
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
                else
                {
                    noOfRows = 1;
                }

                string barcodesInStr = String.Empty;
                for (int i = 0; i < noOfRows; i++)
                {
                    string barcodeName = barcodeNameInStr + maxBN.ToString();
                    long maxBId = 0;
                    long maxBarcodeId = 0;
                    barcodeMstId++;
                    bid++;
                    long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out maxBarcodeId);
                    long.TryParse(bidCombination + bid.ToString(), out maxBId);
                    resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForB(maxBarcodeId, barcodeName, fBarcodeMstId, tDate, rowData));
                    resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                    resultQuery.AppendLine(_fqh.InsertLandevelBarcodeSeries(maxBarcodeId, barcodeNameInStr, maxBN));
                    // Every generated line here passes rno as both the row and the sub-row,
                    // instead of numbering sub-rows from 1 as the list paths do.
                    resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rno, maxBId, maxBarcodeId, inputQty, outputQty, tabId, 
                        binId, rackId, rate));
                    resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rno, maxBId, maxBarcodeId, inputQty, outputQty));
                    if (slData.RequiredStockValuationPostings)
                    {
                        resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rno, maxBId, maxBarcodeId, 
                            inputQty, outputQty, tabId, binId, rate));
                    }
                    if(i + 1 < noOfRows)
                    {
                        barcodesInStr = barcodesInStr + barcodeName + ",";
                    }
                    else
                    {
                        barcodesInStr = barcodesInStr + barcodeName;
                    }
                    maxBN = GetMaxBNoInStr(maxBN);
                }
                // The serial reached after the loop is cached for later rows with the same prefix
                // before the names are written back to HBarcodes.
                if (bsbnDict.ContainsKey(barcodeNameInStr))
                {
                    bsbnDict[barcodeNameInStr] = maxBN;
                }
                rowData.AssignKeyValue(FCols.HBarcodes.ToString(), barcodesInStr);
            }
            return resultQuery.ToString();
        }

        /// <summary>
        /// Static-batch inward generator. It never advances either counter, so every barcode it
        /// posts already has an id or takes the row's barcode id.
        /// </summary>
        private string StaticBatchBarcodePreparation(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder resultQuery = new StringBuilder();
            FIDevExpHelper _fiHelper = new FIDevExpHelper();
            List<CommonMstData> barcodeList = _fiHelper.GetBarcodeList(rowData);
            long branchId = headerData.GetCMDTValue(FCols.CustomerId.ToString()).Id;
            DateTime tDate = headerData.GetDateTimeTValue(FCols.TransDate.ToString());

            if (barcodeList != null && barcodeList.Count > 0)
            {
                long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
                decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                long binId = _fqh.GetBinId(slData, headerData, rowData);
                long rackId = _fqh.GetRackId(slData, headerData, rowData);
                int tabId = _fqh.GetStockLedgerTabId(slData);
                decimal rate = _fqh.GetRate(slData, headerData, rowData);
                // FQty is Always One (0r) -One Only, If Trans is SERIAL DRIVEN or EXPIRY & MRP MANDATORY, 
                // SIZE MANDATORY WITH SERIAL/BATCH NO don't have any Fqty
                bool statusHIsUnique = rowData.GetBooleanTValue(FCols.HIsUnique.ToString());
                if (statusHIsUnique)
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
                    // An existing entry is posted against its own Id and ParentId, without any
                    // master or BId insert.
                    if (barcodeList[i].Id > 0)
                    {
                        int rNo = i + 1;
                        long parentId = barcodeList[i].ParentId;
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, parentId, barcodeList[i].Id, inputQty, outputQty, tabId, 
                            binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, parentId, barcodeList[i].Id, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, parentId, barcodeList[i].Id, 
                                inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                    else
                    {
                        // An entry without an Id writes a master row under the row's barcode id
                        // with the entry's name, then posts with BId 0.
                        int rNo = i + 1;
                        long maxBId = 0;
                        resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForB(barcodeId, barcodeList[i].Name, barcodeId, tDate, rowData));
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, barcodeId, inputQty, outputQty, tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId, barcodeId, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId,
                                barcodeId, inputQty, outputQty, tabId, binId, rate));
                        }
                    }

                }
            }
            else // Auto generation of Barcode ( OR ) Scan Barcode     ((((If not added from Barcode Validation, Barcode to be generated on Click of Save Button))))
            {
                // With no list, the row's barcode id and name both come from the helper. Unique
                // rows repeat the same insert and ledger lines once per Qty unit at 1 each;
                // non-unique rows post once with the full quantity.
                long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
                string barcodeName = _fqh.GetBarcodeName(slData, headerData, rowData);
                decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                long binId = _fqh.GetBinId(slData, headerData, rowData);
                long rackId = _fqh.GetRackId(slData, headerData, rowData);
                int tabId = _fqh.GetStockLedgerTabId(slData);
                decimal rate = _fqh.GetRate(slData, headerData, rowData);
                int noOfRows = Convert.ToInt32(rowData.GetDecimalTValue(FCols.Qty.ToString()));// Add FQty as Rows

                // FQty is Always One (0r) -One Only, If Trans is SERIAL DRIVEN or EXPIRY & MRP MANDATORY, 
                // SIZE MANDATORY WITH SERIAL/BATCH NO don't have any Fqty
                bool statusHIsUnique = rowData.GetBooleanTValue(FCols.HIsUnique.ToString());
                if (statusHIsUnique)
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
                else
                {
                    noOfRows = 1;
                }

                for (int i = 0; i < noOfRows; i++)
                {
                    long maxBId = 0;
                    resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForB(barcodeId, barcodeName, barcodeId, tDate, rowData));
                    resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rno, maxBId, barcodeId, inputQty, outputQty, tabId, 
                        binId, rackId, rate));
                    resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rno, maxBId, barcodeId, inputQty, outputQty));
                    if (slData.RequiredStockValuationPostings)
                    {
                        resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rno, maxBId,
                            barcodeId, inputQty, outputQty, tabId, binId, rate));
                    }
                }
            }
            return resultQuery.ToString();
        }

        /// <summary>
        /// Outward dispatcher for one body row. The flag and batch type are read only from the row,
        /// with no header fallback.
        /// </summary>
        private string GetStockLedgerQueryWithBarcodeForSale(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            StringBuilder resultQuery = new StringBuilder();
            List<CommonMstData> barcodeList = _fqh.GetBarcodeList(slData, headerData, rowData);
            long batchWiseProduct = rowData.GetLongTValue(FCols.IsBatchWiseProduct.ToString());
            if (rowData.GetIntTValue(FCols.IsSerialNoApplicable.ToString()).Equals(0))
            {
                if (batchWiseProduct.Equals(ProductBatchTypes.SerialDriven) || batchWiseProduct.Equals(ProductBatchTypes.SizeMandatoryWithSerialNo))
                {
                    resultQuery.AppendLine(SerialNoBarcodeQueryPreparationForSale(transId, rno, slData, barcodeList, rowData, headerData));
                }
                else if (batchWiseProduct.Equals(ProductBatchTypes.BatchDriven) || batchWiseProduct.Equals(ProductBatchTypes.SizeMandatoryWithBatch))
                {
                    resultQuery.AppendLine(BatchBarcodePreparationForSale(transId, rno, slData, barcodeList, rowData, headerData, bfd));
                }
                else if (batchWiseProduct.Equals(ProductBatchTypes.StaticBatchDriven))
                {
                    resultQuery.AppendLine(StaticBatchBarcodePreparationForSale(transId, rno, slData, barcodeList, rowData, headerData, bfd));
                }
                else
                {
                    long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
                    long binId = _fqh.GetBinId(slData, headerData, rowData);
                    long rackId = _fqh.GetRackId(slData, headerData, rowData);
                    decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                    decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                    decimal rate = _fqh.GetRate(slData, headerData, rowData);
                    // A negative output is posted as inward: -3 becomes input 3 and output 0.
                    if (outputQty < 0)
                    {
                        inputQty = Math.Abs(outputQty);
                        outputQty = 0;
                    }
                    int tabId = _fqh.GetStockLedgerTabId(slData);
                    resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rno, 0, barcodeId, inputQty, outputQty, tabId, 
                        binId, rackId, rate));
                    resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rno, 0, barcodeId, inputQty, outputQty));
                    if (slData.RequiredStockValuationPostings)
                    {
                        resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rno, 0, barcodeId, inputQty, outputQty, tabId, 
                            binId, rate));
                    }
                }
            }
            return resultQuery.ToString();
        }

        /// <summary>
        /// Serial outward generator for a body row; without a list it produces nothing.
        /// </summary>
        private string SerialNoBarcodeQueryPreparationForSale(long transId, int rno, FTransStockLedgerData slData, List<CommonMstData> barcodeList,
            FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder resultQuery = new StringBuilder();
            long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
            long binId = _fqh.GetBinId(slData, headerData, rowData);
            long rackId = _fqh.GetRackId(slData, headerData, rowData);
            decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
            decimal rate = _fqh.GetRate(slData, headerData, rowData);
            int tabId = _fqh.GetStockLedgerTabId(slData);

            long branchId = headerData.GetCMDTValue(FCols.CustomerId.ToString()).Id;
            DateTime tDate = headerData.GetDateTimeTValue(FCols.TransDate.ToString());

            if (outputQty < 0)
            {
                inputQty = Math.Abs(outputQty);
                outputQty = 0;
            }
            // Non-unique rows are clamped to ±1 per barcode. Unique rows, in the branch below,
            // post the quantities as read, after the negative-output conversion.
            if (rowData.GetBooleanTValue(FCols.HIsUnique.ToString()) == false)
            {
                if (barcodeList != null && barcodeList.Count > 0)
                {
                    // FQty is Always One (Or) -One Only, If Trans is SERIAL DRIVEN or EXPIRY & MRP MANDATORY, 
                    // SIZE MANDATORY WITH SERIAL/BATCH NO don't have any Fqty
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

                    for (int i = 0; i < barcodeList.Count; i++)
                    {
                        int rNo = i + 1;
                        // Entries with an Id post against their ParentId as BId; entries without
                        // one get a new master id and BId from the counters.
                        if (barcodeList[i].Id > 0)
                        {
                            resultQuery.Append(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, outputQty, tabId, 
                                binId, rackId, rate));
                            resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, outputQty));
                            if (slData.RequiredStockValuationPostings)
                            {
                                resultQuery.Append(_fqh.PrepareStockValuationQuery(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id,
                                    inputQty, outputQty, tabId, binId, rate));
                            }
                        }
                        else
                        {
                            long maxBId = 0;
                            long maxBarcodeId = 0;
                            barcodeMstId++;
                            bid++;
                            long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out maxBarcodeId);
                            long.TryParse(bidCombination + bid.ToString(), out maxBId);
                            resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForB(maxBarcodeId, barcodeList[i].Name, barcodeId, tDate, rowData));
                            resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                            resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty,
                                tabId, binId, rackId, rate));
                            resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty));
                            if (slData.RequiredStockValuationPostings)
                            {
                                resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId,
                                    maxBarcodeId, inputQty, outputQty, tabId, binId, rate));
                            }
                        }
                    }
                }
            }
            else
            {
                if (barcodeList != null && barcodeList.Count > 0)
                {
                    for (int i = 0; i < barcodeList.Count; i++)
                    {
                        int rNo = i + 1;
                        if (barcodeList[i].Id > 0)
                        {
                            resultQuery.Append(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, outputQty,
                                tabId, binId, rackId, rate));
                            resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, outputQty));
                            if (slData.RequiredStockValuationPostings)
                            {
                                resultQuery.Append(_fqh.PrepareStockValuationQuery(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id,
                                    inputQty, outputQty, tabId, binId, rate));
                            }
                        }
                        else
                        {
                            long maxBId = 0;
                            long maxBarcodeId = 0;
                            barcodeMstId++;
                            bid++;
                            long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out maxBarcodeId);
                            long.TryParse(bidCombination + bid.ToString(), out maxBId);
                            resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForB(maxBarcodeId, barcodeList[i].Name, barcodeId, tDate, rowData));
                            resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                            resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty,
                                tabId, binId, rackId, rate));
                            resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty));
                            if (slData.RequiredStockValuationPostings)
                            {
                                resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId,
                                    maxBarcodeId, inputQty, outputQty, tabId, binId, rate));
                            }
                        }
                    }
                }
            }
            return resultQuery.ToString();
        }

        /// <summary>
        /// Batch outward generator for a body row, with the same per-entry TypeName quantities as
        /// the header version. It does not use bfd.
        /// </summary>
        private string BatchBarcodePreparationForSale(long transId, int rno, FTransStockLedgerData slData, List<CommonMstData> barcodeList,
            FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            StringBuilder resultQuery = new StringBuilder();
            long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
            long binId = _fqh.GetBinId(slData, headerData, rowData);
            long rackId = _fqh.GetRackId(slData, headerData, rowData);
            decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
            decimal rate = _fqh.GetRate(slData, headerData, rowData);
            int tabId = _fqh.GetStockLedgerTabId(slData);

            long branchId = headerData.GetCMDTValue(FCols.CustomerId.ToString()).Id;
            DateTime tDate = headerData.GetDateTimeTValue(FCols.TransDate.ToString());

            if (outputQty < 0)
            {
                inputQty = Math.Abs(outputQty);
                outputQty = 0;
            }
            if (barcodeList != null && barcodeList.Count > 0)
            {
                for (int i = 0; i < barcodeList.Count; i++)
                {
                    decimal batchQty = 0;
                    decimal.TryParse(barcodeList[i].TypeName, out batchQty);

                    // The batch quantity applies only when the list has several entries. A single
                    // batch posts the row's full quantity.
                    if (batchQty > 0 && barcodeList.Count > 1)
                    {
                        if (inputQty > 0)
                        {
                            inputQty = batchQty;
                        }
                        else if (outputQty > 0)
                        {
                            outputQty = batchQty;
                        }
                    }

                    int rNo = i + 1;
                    // Existing batches post against their ParentId. New ones consume both counters
                    // and get master and BId inserts.
                    if (barcodeList[i].Id > 0)
                    {
                        resultQuery.Append(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, outputQty, 
                            tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.Append(_fqh.PrepareStockValuationQuery(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id,
                                inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                    else
                    {
                        long maxBId = 0;
                        long maxBarcodeId = 0;
                        barcodeMstId++;
                        bid++;
                        long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out maxBarcodeId);
                        long.TryParse(bidCombination + bid.ToString(), out maxBId);
                        resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForB(maxBarcodeId, barcodeList[i].Name, barcodeId, tDate, rowData));
                        resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty, 
                            tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId, maxBarcodeId, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId,
                                maxBarcodeId, inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                }
            }
            return resultQuery.ToString();
        }

        /// <summary>
        /// Static-batch outward generator. Every line posts against the row's own barcode id; list
        /// entries supply only the ParentId and the optional batch quantity.
        /// </summary>
        private string StaticBatchBarcodePreparationForSale(long transId, int rno, FTransStockLedgerData slData, List<CommonMstData> barcodeList,
            FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            StringBuilder resultQuery = new StringBuilder();
            long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
            long binId = _fqh.GetBinId(slData, headerData, rowData);
            long rackId = _fqh.GetRackId(slData, headerData, rowData);
            decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
            decimal rate = _fqh.GetRate(slData, headerData, rowData);
            int tabId = _fqh.GetStockLedgerTabId(slData);

            long branchId = headerData.GetCMDTValue(FCols.CustomerId.ToString()).Id;
            DateTime tDate = headerData.GetDateTimeTValue(FCols.TransDate.ToString());

            if (outputQty < 0)
            {
                inputQty = Math.Abs(outputQty);
                outputQty = 0;
            }
            if (barcodeList != null && barcodeList.Count > 0)
            {
                for (int i = 0; i < barcodeList.Count; i++)
                {
                    decimal batchQty = 0;
                    decimal.TryParse(barcodeList[i].TypeName, out batchQty);

                    // Entries "2" and "5" on an output of 7 post 2 and then 5. A single entry
                    // keeps the whole row quantity.
                    if (batchQty > 0 && barcodeList.Count > 1)
                    {
                        if (inputQty > 0)
                        {
                            inputQty = batchQty;
                        }
                        else if (outputQty > 0)
                        {
                            outputQty = batchQty;
                        }
                    }

                    int rNo = i + 1;
                    if (barcodeList[i].Id > 0)
                    {
                        resultQuery.Append(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, barcodeList[i].ParentId, barcodeId, inputQty, outputQty, 
                            tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, barcodeList[i].ParentId, barcodeId, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.Append(_fqh.PrepareStockValuationQuery(transId, rno, rNo, barcodeList[i].ParentId, barcodeId,
                                inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                    else
                    {
                        // An entry without an Id writes a master row under the row's barcode id
                        // and a BId insert for 0, then posts with BId 0. No counter advances.
                        long maxBId = 0;
                        resultQuery.AppendLine(_fqh.LandevelBarcodeMstInsertForB(barcodeId, barcodeList[i].Name, barcodeId, tDate, rowData));
                        resultQuery.AppendLine(_fqh.LandevelBIdInsert(maxBId));
                        resultQuery.AppendLine(_fqh.PrepareStockLedgerQuery(transId, rno, rNo, maxBId, barcodeId, inputQty, outputQty, 
                            tabId, binId, rackId, rate));
                        resultQuery.AppendLine(_fqh.PrepareERPProductBarcodeDetailsQueryForCYRAREL(transId, rno, rNo, maxBId, barcodeId, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            resultQuery.AppendLine(_fqh.PrepareStockValuationQuery(transId, rno, rNo, maxBId,
                                barcodeId, inputQty, outputQty, tabId, binId, rate));
                        }
                    }
                }
            }
            return resultQuery.ToString();
        }

        /// <summary>
        /// Builds hold-stock SQL for body rows on outward postings only. No counters are loaded,
        /// because hold postings never create barcodes.
        /// </summary>
        public string CYRARELHoldStockQueryPreparation(FTransStockLedgerData slData, long transId, BFD bfd, FTransDynamicData headerData, FusilMenuItemData fmData)
        {
            StringBuilder resultQuery = new StringBuilder();

            string queryType = slData.TransBarcodeType;
            if (String.IsNullOrEmpty(slData.TransBarcodeType))
            {
                TransConfigHelper tch = new TransConfigHelper();
                // Hold stock uses the ERP barcode-type configuration, not the CYRAREL one, and has no
                // quantity-based fallback.
                queryType = tch.GetERPTransBarcodeTypes(fmData);
            }

            // Any type other than InventoryOut, including a quantity-based one, returns an empty
            // string, since this method has no quantity fallback.
            if (queryType.Equals(TransBarcodeTypes.InventoryOut.ToString()))
            {
                FIDevExpHelper _fiHelper = new FIDevExpHelper();
                List<FTransDynamicData> fList = _fiHelper.GetBodyDataSource(bfd).ToList();
                if (fList != null && fList.Count > 0)
                {
                    for (int i = 0; i < fList.Count; i++)
                    {
                        FTransDynamicData rowData = fList[i];
                        // The condition check and the nonzero key value are tested before the row
                        // number is read.
                        if (rowData != null && _fqh.ConditionCheckProcess(slData, rowData) && rowData.GetDecimalTValue(slData.Key) != 0)
                        {
                            // Only rows whose RNoX is 0 are posted, numbered by RNo; rows that
                            // carry a nonzero RNoX produce nothing here.
                            int rNox = rowData.GetIntTValue(FCols.RNoX.ToString());
                            if (rNox == 0)
                            {
                                rNox = rowData.GetIntTValue(FCols.RNo.ToString());
                                resultQuery.AppendLine(GetHoldStockQueryWithBarcodeForSale(transId, slData, rNox, rowData, headerData, bfd));
                            }
                        }
                    }
                }
            }

            return resultQuery.ToString();
        }

        /// <summary>
        /// Hold dispatcher. Serial and batch types go to their hold generators. There is no
        /// static-batch route, so static-batch rows take the plain hold line.
        /// </summary>
        private string GetHoldStockQueryWithBarcodeForSale(long transId, FTransStockLedgerData slData, int rno,
            FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            StringBuilder resultQuery = new StringBuilder();
            List<CommonMstData> barcodeList = _fqh.GetBarcodeList(slData, headerData, rowData);
            long batchWiseProduct = rowData.GetLongTValue(FCols.IsBatchWiseProduct.ToString());
            if (rowData.GetIntTValue(FCols.IsSerialNoApplicable.ToString()).Equals(0))
            {
                if (batchWiseProduct.Equals(ProductBatchTypes.SerialDriven) || batchWiseProduct.Equals(ProductBatchTypes.SizeMandatoryWithSerialNo))
                {
                    resultQuery.AppendLine(HoldSerialNoBarcodeQueryPreparationForSale(transId, rno, slData, barcodeList, rowData, headerData));
                }
                else if (batchWiseProduct.Equals(ProductBatchTypes.BatchDriven) || batchWiseProduct.Equals(ProductBatchTypes.SizeMandatoryWithBatch))
                {
                    resultQuery.AppendLine(HoldBatchBarcodePreparationForSale(transId, rno, slData, barcodeList, rowData, headerData, bfd));
                }
                else
                {
                    // A plain hold line carries BId 0 and the row's barcode, with no rate, rack or
                    // valuation line.
                    long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
                    long binId = _fqh.GetBinId(slData, headerData, rowData);
                    decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                    decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                    int tabId = _fqh.GetStockLedgerTabId(slData);
                    resultQuery.AppendLine(_fqh.PrepareERPHoldStockQuery(transId, rno, rno, 0, barcodeId, inputQty, outputQty, 
                        tabId, binId));
                }
            }
            return resultQuery.ToString();
        }

        /// <summary>
        /// Hold serial generator. It posts every list entry as given, including entries whose Id is
        /// 0, and builds no barcode master or BId rows.
        /// </summary>
        private string HoldSerialNoBarcodeQueryPreparationForSale(long transId, int rno, FTransStockLedgerData slData, List<CommonMstData> barcodeList,
            FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder resultQuery = new StringBuilder();
            long binId = _fqh.GetBinId(slData, headerData, rowData);
            decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
            int tabId = _fqh.GetStockLedgerTabId(slData);

            // Each serial counts as one unit: positive quantities become 1 and negative ones -1,
            // before the entries are posted.
            if (barcodeList != null && barcodeList.Count > 0)
            {
                // FQty is Always One (Or) -One Only, If Trans is SERIAL DRIVEN or EXPIRY & MRP MANDATORY, 
                // SIZE MANDATORY WITH SERIAL/BATCH NO don't have any Fqty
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

                for (int i = 0; i < barcodeList.Count; i++)
                {
                    int rNo = i + 1;
                    resultQuery.Append(_fqh.PrepareERPHoldStockQuery(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id, 
                        inputQty, outputQty, tabId, binId));
                }
            }
            return resultQuery.ToString();
        }

        /// <summary>
        /// Hold batch generator. It applies the same TypeName batch quantity rule as the outward
        /// batch generators, and posts each entry's ParentId and Id directly.
        /// </summary>
        private string HoldBatchBarcodePreparationForSale(long transId, int rno, FTransStockLedgerData slData, List<CommonMstData> barcodeList,
            FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            StringBuilder resultQuery = new StringBuilder();
            long binId = _fqh.GetBinId(slData, headerData, rowData);
            decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
            int tabId = _fqh.GetStockLedgerTabId(slData);

            if (barcodeList != null && barcodeList.Count > 0)
            {
                for (int i = 0; i < barcodeList.Count; i++)
                {
                    decimal batchQty = 0;
                    decimal.TryParse(barcodeList[i].TypeName, out batchQty);

                    // With entries "3" and "4" on an output of 7, the hold lines carry 3 and then
                    // 4. An entry whose TypeName does not parse keeps the previous entry's
                    // quantity.
                    if (batchQty > 0 && barcodeList.Count > 1)
                    {
                        if (inputQty > 0)
                        {
                            inputQty = batchQty;
                        }
                        else if (outputQty > 0)
                        {
                            outputQty = batchQty;
                        }
                    }

                    int rNo = i + 1;
                    resultQuery.Append(_fqh.PrepareERPHoldStockQuery(transId, rno, rNo, barcodeList[i].ParentId, barcodeList[i].Id, 
                        inputQty, outputQty, tabId, binId));
                }
               
            }
            return resultQuery.ToString();
        }
    }
}
