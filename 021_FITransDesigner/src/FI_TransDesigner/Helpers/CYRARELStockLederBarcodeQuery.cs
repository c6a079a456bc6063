/*
 * Builds SQL text that posts stock ledger, barcode detail and optional stock valuation rows for a
 * CYRAREL transaction, and hold-stock rows for output transactions. Posting can run for every body
 * row or for the header alone. The two stock entry points first load the branch's highest barcode
 * master id and BId with their prefixes into fields. They then resolve whether the transaction is
 * input or output and send each qualifying row, by product kind, to a serial, batch or non-barcode
 * builder. Input paths can mint barcodes from the header's barcode policy. Minting advances the
 * shared counters barcodeMstId and bid and a per-call map of next series numbers, so ids stay
 * distinct across rows handled in one call. Every builder only concatenates statement text
 * returned by _fqh; running that text is left to the caller.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
#endregion
namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// A struct, so each copy carries its own counters and cached policy. The entry points fill the
    /// fields and the builders read them, so any builder that mints ids relies on an entry point
    /// having loaded barcodeMstId, bid and their prefixes on the same instance first.
    /// </summary>
    public struct CYRARELStockLederBarcodeQuery
    {
        /// <summary>
        /// Supplies each row-derived value used here (bin, barcode id, quantities, rate, cost,
        /// table id) and each statement fragment that gets concatenated. The struct itself formats
        /// only its lookup queries.
        /// </summary>
        private FusilQueryHelper _fqh;
        /// <summary>
        /// Numeric part of the last barcode master id handed out. It is incremented before each new
        /// id and prefixed with barcodeMstIdCombin. For example, Combination "12" and MaxNo 40 give
        /// a first new id parsed from "1241".
        /// </summary>
        private long barcodeMstId;
        /// <summary>
        /// Prefix string put in front of barcodeMstId when a barcode master id is formed. It comes
        /// from the "Combination" column of the branch lookup.
        /// </summary>
        private string barcodeMstIdCombin;
        /// <summary>
        /// Numeric part of the last BId handed out. It is incremented, then joined after
        /// bidCombination and parsed to a long, each time a barcode needs a fresh BId.
        /// </summary>
        private long bid;
        /// <summary>
        /// Prefix string put in front of bid when a BId is formed, loaded together with it from the
        /// branch lookup.
        /// </summary>
        private string bidCombination;
        /// <summary>
        /// Maps a barcode prefix built by GetBarcodeData to the next series number string for that
        /// prefix. The database is queried only the first time a prefix is seen in one call. Each
        /// generating path writes the advanced number back, so later rows with the same prefix
        /// continue the sequence.
        /// </summary>
        private Dictionary<string,string> bsbnDict;
        /// <summary>
        /// incrementalDigits is the zero-pad width of series numbers. bsstartwith is the floor that
        /// GetMaxBN uses when a prefix has no series rows yet. Both are read from the policy's
        /// BarcodeIncrementalData row.
        /// </summary>
        private int incrementalDigits,bsstartwith;
        /// <summary>
        /// Ordered parts of the barcode policy; GetBarcodeData walks them to build a barcode
        /// prefix. It is loaded only on the paths that may generate barcodes.
        /// </summary>
        private List<FBarcodePolicyData> bpList;
        public string CYRARELStockQueryPreparation(FTransStockLedgerData slData, long transId, 
            BFD bfd, FTransFeaturesData configData,FusilMenuItemData fmData)
        {
            // A fresh map on each call makes the first use of every prefix read its series maximum
            // from the database, instead of reusing numbers left over from an earlier transaction.
            bsbnDict = new Dictionary<string, string>();
            StringBuilder sb = new StringBuilder();
            // When the header has a completed work-order flag set to true, nothing is built and an
            // empty string is returned.
            if(WOIValidationForCYRAREL(configData._headerData))
            {
                // Both max lookups are per branch, so ids minted here continue that branch's
                // sequences.
                long branchId = configData._headerData.GetCMDTValue(FCols.HBranchId.ToString()).Id;
                // The result is expected to carry "MaxNo" and "Combination" in its first row. If
                // no row comes back, the fields keep whatever this instance already held: zero and
                // null on a fresh struct.
                DataTable barcodeMstIDdt = _fqh.GetMaxBarcodeMstId(branchId);
                if (barcodeMstIDdt != null && barcodeMstIDdt.Rows.Count > 0)
                {
                    // The maximum already used, not the next free value. Every minting site
                    // increments before forming an id.
                    barcodeMstId = Convert.ToInt64(barcodeMstIDdt.Rows[0]["MaxNo"]);
                    barcodeMstIdCombin = barcodeMstIDdt.Rows[0]["Combination"].ToString();
                }
                // Same lookup pattern for BIds, the ids that group a barcode with one set of
                // rates.
                DataTable bIddt = _fqh.GetMaxBId(branchId);
                if (bIddt != null && bIddt.Rows.Count > 0)
                {
                    bid = Convert.ToInt64(bIddt.Rows[0]["MaxNo"]);
                    bidCombination = bIddt.Rows[0]["Combination"].ToString();
                }
                // The type set on the ledger definition wins when it is non-empty.
                string transBarcodeType = slData.TransBarcodeType;
                // Otherwise the type comes from the menu configuration. The inner test then
                // re-reads slData.TransBarcodeType, which is known to be empty here, so it always
                // runs: a non-empty InputQty picks input, else a non-empty OutputQty picks output,
                // and either replaces the configured value.
                if(string.IsNullOrEmpty(slData.TransBarcodeType))
                {
                    TransConfigHelper transConfigHelper = new TransConfigHelper();
                    transBarcodeType = transConfigHelper.GetCYRARELTransBarcodeTypes(fmData);
                    if (string.IsNullOrEmpty(slData.TransBarcodeType))
                    {
                        // The presence of an input-quantity mapping marks the ledger as receiving
                        // stock; only when it is empty is the output mapping considered.
                        if (!string.IsNullOrEmpty(slData.InputQty))
                        {
                            transBarcodeType = TransBarcodeTypes.InputTransaction.ToString();
                        }
                        else if (!string.IsNullOrEmpty(slData.OutputQty))
                        {
                            transBarcodeType  =TransBarcodeTypes.OutputTransaction.ToString();
                        }
                    }
                   }
                // Input transactions are the only body path that can create barcodes. The policy
                // settings are therefore loaded here and nowhere else in this method.
                if (transBarcodeType.Equals(TransBarcodeTypes.InputTransaction.ToString()))
                {
                    // Series width, start floor and policy parts are cached in fields because
                    // GetBarcodeData, GetMaxBN and GetMaxBNoInStr read them for every row.
                    incrementalDigits = GetBarcodeLength(configData._headerData);
                    bsstartwith = GetStartWith(configData._headerData);
                    bpList = GetBarcodePolicyData(configData._headerData);
                    // The grid's rows as a list. Later id assignment mutates barcode items inside
                    // these rows before any statement is built.
                    List<FTransDynamicData> bodysourcelist = 
                        new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
                    if (bodysourcelist != null && bodysourcelist.Count > 0)
                    {
                        // With creation disabled, barcodes typed in without an id keep Id 0, but
                        // BIds are still grouped by rates.
                        if(!LoginUserOptions.DisableBarcodeCreation)
                        {
                            // Ids must be settled before BIds, because BId matching compares
                            // barcode Ids across rows and passes them into the FBRates lookup.
                            AssingBarocodeIdToSource(bodysourcelist);
                            AssingBIdToSource(bodysourcelist, configData._headerData, configData._editTransDetails._EditTransId);
                        }
                        else
                        {
                            AssingBIdToSource(bodysourcelist, configData._headerData, configData._editTransDetails._EditTransId);
                        }

                        // Each row is posted on its own. The shared counters carry over from row
                        // to row, so ids minted for one row never repeat in the next.
                        for(int i=0;i< bodysourcelist.Count;i++)
                        {
                            FTransDynamicData rowData = bodysourcelist[i];
                            if(rowData!=null)
                            {
                                // A zero XRowNo marks a row not yet saved. Such a row takes its
                                // number from HRowNo and is flagged newRow = true for the builder.
                                int rowNo = rowData.GetIntTValue(FCols.XRowNo.ToString());
                                if(rowNo==0)
                                {
                                    rowNo= rowData.GetIntTValue(FCols.HRowNo.ToString());
                                    // Rows whose ledger key column is zero, or that fail the
                                    // ledger's configured conditions, produce no statements.
                                    if(rowData.GetDecimalTValue(slData.Key)!=decimal.Zero && _fqh.ConditionCheckProcess(slData, rowData))
                                        sb.AppendLine(GetStockLedgerQueryWithBarcodeGeneration(transId, slData, 
                                        rowNo, rowData, configData, true, bodysourcelist));    
                                }
                                else
                                {
                                    // Saved rows keep their XRowNo and are built with newRow =
                                    // false.
                                    if (rowData.GetDecimalTValue(slData.Key) != decimal.Zero && _fqh.ConditionCheckProcess(slData, rowData))
                                        sb.AppendLine(GetStockLedgerQueryWithBarcodeGeneration(transId, slData,
                                    rowNo, rowData, configData, false, bodysourcelist));
                                }                          
                            }
                                
                        }
                    }

                }
                else if (transBarcodeType.Equals(TransBarcodeTypes.OutputTransaction.ToString()))
                {                   
                    // Output transactions never generate barcodes, so no policy is loaded and no
                    // id assignment runs; the sale builders use the barcodes already on each row.
                    List<FTransDynamicData> bodysourcelist =
                        new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
                    if (bodysourcelist != null && bodysourcelist.Count > 0)
                    {
                        for (int i = 0; i < bodysourcelist.Count; i++)
                        {
                            FTransDynamicData rowData = bodysourcelist[i];
                            if (rowData != null)
                            {
                                int rowNo = rowData.GetIntTValue(FCols.XRowNo.ToString());
                                if (rowNo == 0)
                                {
                                    rowNo = rowData.GetIntTValue(FCols.HRowNo.ToString());
                                    if (rowData.GetDecimalTValue(slData.Key) != decimal.Zero && _fqh.ConditionCheckProcess(slData, rowData))
                                        sb.AppendLine(GetStockLedgerQueryWithBarcodeForSale(transId, slData,
                                        rowNo, rowData, configData._headerData, bfd));
                                }
                                else
                                {
                                    if (rowData.GetDecimalTValue(slData.Key) != decimal.Zero && _fqh.ConditionCheckProcess(slData, rowData))
                                        sb.AppendLine(GetStockLedgerQueryWithBarcodeForSale(transId, slData,
                                    rowNo, rowData, configData._headerData, bfd));
                                }
                            }

                        }
                    }
                }
            }
            
            // Empty when the work-order check fails, when the body has no rows, or when the
            // resolved type is neither input nor output.
            return sb.ToString();
        }
        /// <summary>
        /// Dispatches one body row by inventory flag, posting mode and product kind, and returns
        /// that row's statements. Ids minted along the way come from the shared counters, so this
        /// must run after CYRARELStockQueryPreparation has loaded them on the same instance.
        /// </summary>
        public string GetStockLedgerQueryWithBarcodeGeneration(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData rowData,
            FTransFeaturesData configData,bool newRow, List<FTransDynamicData> bodysourcelist)
        {
            StringBuilder sbr = new StringBuilder();
            // Despite the column name, the value read is a product-kind id compared against
            // MstIdsEnum members, not a product id.
            long productId = rowData.GetLongTValue(FCols.XIsSerialNoProduct.ToString());
            // Non-inventory rows skip the stock ledger and write only a barcode detail row.
            if (rowData.GetIntTValue(FCols.XIsNonInventory.ToString()).Equals(0))
            {
                // A non-zero DoNotPostBarcodewise makes every product kind post as one non-barcode
                // line.
                if (slData.DoNotPostBarcodewise == 0)
                {
                    // Serial-number products get one ledger line per serial barcode.
                    if (productId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct))
                    {
                        sbr.AppendLine(SerialNoBarcodeQueryPreparation(transId, rno, slData, rowData, configData._headerData, bodysourcelist));
                    }
                    else if (productId.Equals((long)MstIdsEnum.BatchBarcodeProduct) ||
                             productId.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) ||
                             productId.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) ||
                             productId.Equals((long)MstIdsEnum.BatchWithMultiUnits) ||
                             productId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                    {
                        // Batch-like kinds (batch, PLU, expiry, multi-unit and ThanBarcodeProduct)
                        // share one builder, which reuses grid barcodes or generates them.
                        sbr.AppendLine(BatchBarcodePreparation(transId, rno, slData, rowData, configData,newRow,bodysourcelist));
                    }
                    else
                    {
                        // Any other product kind posts the row once under its own barcode id.
                        sbr.AppendLine(QueryForNonBarcodes(transId, slData, rno, rowData, configData));
                    }
                }
                else
                {
                    sbr.AppendLine(QueryForNonBarcodes(transId, slData, rno, rowData, configData));
                }

            }
            else
            {
                sbr.AppendLine(QueryForCYRARELBarcodedetalstable(transId, slData, rno, rowData, configData));
            }

            return sbr.ToString();
        }
        /// <summary>
        /// For non-inventory rows, emits only the barcode detail statement. The row number serves
        /// as both row and sub-row, and the barcode id as both parent and barcode.
        /// </summary>
        private string QueryForCYRARELBarcodedetalstable(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData rowData,FTransFeaturesData configData)
        {
            StringBuilder sb = new StringBuilder();
            long bId = _fqh.GetBarcodeId(slData, configData._headerData, rowData);
            decimal inputQty = _fqh.GetInputQty(slData, configData._headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, configData._headerData, rowData);
            sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForCYRAREL(transId, rno, rno, bId, bId, inputQty, outputQty));
            return sb.ToString();
        }
        /// <summary>
        /// Posts a row as one unit, with no per-barcode split. It emits a ledger line and a barcode
        /// detail line, plus a valuation line when the ledger asks for it. The same barcode id
        /// fills both the parent and the barcode slot.
        /// </summary>
        private string QueryForNonBarcodes(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData rowData,
            FTransFeaturesData configData)
        {
            StringBuilder sb = new StringBuilder();
            long binId = _fqh.GetBinId(slData, configData._headerData, rowData); 
            long bId = _fqh.GetBarcodeId(slData, configData._headerData, rowData);
            decimal inputQty = _fqh.GetInputQty(slData, configData._headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, configData._headerData, rowData);
            int tableId = _fqh.GetStockLedgerTabId(slData);
            decimal rate = _fqh.GetRate(slData, configData._headerData, rowData);
            decimal cost = _fqh.GetCost(slData, configData._headerData, rowData);

            sb.AppendLine(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, rno, bId, bId, inputQty, outputQty, tableId, binId));
            sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForCYRAREL(transId, rno, rno, bId, bId, inputQty, outputQty));
            // Valuation postings are optional per ledger definition; when they are off, rate and
            // cost are fetched but unused.
            if (slData.RequiredStockValuationPostings)
            {
                sb.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, rno, bId, bId, inputQty, tableId, binId, rate, cost));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Builds input statements for a serial-number product row. If the grid already lists
        /// barcodes, each one is posted as a sub-row. Otherwise, unless creation is disabled,
        /// barcodes are generated from the policy prefix and a running series number. Each
        /// generated barcode gets a master insert, series insert, rates, ledger and detail lines,
        /// plus optional valuation.
        /// </summary>
        private string SerialNoBarcodeQueryPreparation(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData,
            FTransDynamicData headerData, List<FTransDynamicData> bodysourcelist)


        {
            StringBuilder sb = new StringBuilder();
            // The barcodes entered in the row's grid. After AssingBarocodeIdToSource and
            // AssingBIdToSource they carry a master id in Id and a BId in ParentId.
            List<CommonMstData> barcodeList = new FIDevExpHelper().GetBarcodeList(rowData);
            if (barcodeList != null && barcodeList.Count > 0)
            {
                long bmid = _fqh.GetBarcodeId(slData, headerData, rowData);
                decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                long binid = _fqh.GetBinId(slData, headerData, rowData);
                int tableId = _fqh.GetStockLedgerTabId(slData);
                decimal rate = _fqh.GetRate(slData, headerData, rowData);
                decimal cost = _fqh.GetCost(slData, headerData, rowData);
                // The value passed as branchId to the rate inserts is read from the header's
                // HVendorId column.
                long branchId= headerData.GetCMDTValue(FCols.HVendorId.ToString()).Id;
                DateTime transDate= headerData.GetDateTimeTValue(FCols.HTransDate.ToString());
                // For unique barcodes each one stands for a single unit, so any positive quantity
                // becomes 1 per barcode. For example, an input of 4 with four serials posts four
                // lines of 1.
                if (rowData.GetBooleanTValue(FCols.HIsUnique.ToString()))
                {
                    if (inputQty > decimal.Zero)
                    {
                        inputQty = decimal.One;
                    }

                    if (outputQty > decimal.Zero)
                    {
                        outputQty = decimal.One;
                    }
                }
                // Sub-row numbers start at 1 for each row, so the pair (rno, i + 1) tells the
                // barcodes of one row apart.
                for (int i = 0; i < barcodeList.Count; i++)
                {
                    int newRow = i+1;
                    // Inserts the barcode master record using the id and name already on the item,
                    // so barcodes entered in the grid are written out here as well.
                    sb.AppendLine(_fqh.LandevelBarcodeMstInsertForB(barcodeList[i].Id, barcodeList[i].Name, 
                        bmid, transDate, rowData));
                    // Rates are keyed by the item's ParentId, the BId chosen by rate grouping.
                    sb.AppendLine(_fqh.InsertBarcodeRates(barcodeList[i].Id,rowData, 
                        barcodeList[i].ParentId, branchId,transDate));
                    sb.AppendLine(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, newRow, barcodeList[i].ParentId,
                        barcodeList[i].Id, inputQty, outputQty, tableId, binid));
                    sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForCYRAREL(transId, rno, newRow, barcodeList[i].ParentId,
                        barcodeList[i].Id, inputQty, outputQty));
                    if (slData.RequiredStockValuationPostings)
                    {
                        sb.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, newRow, barcodeList[i].ParentId,
                        barcodeList[i].Id, inputQty, tableId,binid,rate,cost));
                    }
                }
            }
            else
            {
                // With no grid barcodes and creation allowed, barcodes are generated. When
                // creation is disabled, such a row produces no statements at all.
                if(!LoginUserOptions.DisableBarcodeCreation)
                {
                    // Generation needs a positive XPackQty; otherwise the row produces nothing.
                    if (rowData.GetDecimalTValue(FCols.XPackQty.ToString()) > decimal.Zero)
                    {
                        // Convert.ToInt32 on a decimal rounds to the nearest integer, with ties to
                        // even, so a pack quantity of 2.5 becomes 2.
                        int packQty = Convert.ToInt32(rowData.GetDecimalTValue(FCols.XPackQty.ToString()));
                        // The prefix is built from the policy parts for this header and row, so
                        // rows with equal values share one series.
                        string barcodeData = GetBarcodeData(headerData, rowData);
                        string bNo = string.Empty;
                        // The first row with this prefix reads the series maximum from the
                        // database; later rows continue from the map.
                        if (!bsbnDict.ContainsKey(barcodeData))
                        {
                            bNo = GetMaxBN(barcodeData);
                            bsbnDict.Add(barcodeData, bNo);
                        }
                        else
                        {
                            bNo = bsbnDict[barcodeData];
                        }
                        long bmid = _fqh.GetBarcodeId(slData, headerData, rowData);
                        decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                        decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                        long binid = _fqh.GetBinId(slData, headerData, rowData);
                        int tableId = _fqh.GetStockLedgerTabId(slData);
                        decimal rate = _fqh.GetRate(slData, headerData, rowData);
                        decimal cost = _fqh.GetCost(slData, headerData, rowData);
                        string barcodes = string.Empty;
                        long branchId = headerData.GetCMDTValue(FCols.HVendorId.ToString()).Id;
                        DateTime transDate = headerData.GetDateTimeTValue(FCols.HTransDate.ToString());
                        // Unique barcodes yield packQty barcodes of quantity 1 each. Otherwise a
                        // single barcode carries the row's whole quantity.
                        if (rowData.GetBooleanTValue(FCols.HIsUnique.ToString()))
                        {
                            if (inputQty > decimal.Zero)
                            {
                                inputQty = decimal.One;
                            }

                            if (outputQty > decimal.Zero)
                            {
                                outputQty = decimal.One;
                            }
                        }
                        else
                        {
                            packQty = 1;
                        }
                        // For example, with prefix "AB-", bNo "0041" and packQty 3, this builds
                        // AB-0041, AB-0042 and AB-0043.
                        for (int j = 0; j < packQty; j++)
                        {
                            int newRow = j + 1;
                            string barcode = barcodeData + bNo.ToString();
                            long newBarcodeMstId = 0, bId = 0;
                            // Both counters advance before use, because the loaded values are the
                            // maxima already taken.
                            barcodeMstId++;
                            bid++;
                            // Prefix and counter are joined as text, then parsed. If the result is
                            // not a valid long, TryParse leaves the id at 0.
                            long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out newBarcodeMstId);
                            long.TryParse(bidCombination + bid.ToString(), out bId);
                            sb.AppendLine(_fqh.LandevelBarcodeMstInsertForB(newBarcodeMstId, barcode, bmid, transDate, rowData));
                            // Records the prefix and number used, which is what a later GetMaxBN
                            // reads back as MAX(BN) for this prefix.
                            sb.AppendLine(_fqh.InsertLandevelBarcodeSeries(newBarcodeMstId, barcodeData, bNo));
                            sb.AppendLine(_fqh.InsertBarcodeRates(newBarcodeMstId, rowData, bId, branchId,transDate));
                            sb.AppendLine(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, newRow, bId, newBarcodeMstId, inputQty, outputQty, tableId, binid));
                            sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForCYRAREL(transId, rno, newRow, bId, newBarcodeMstId, inputQty, outputQty));
                            if (slData.RequiredStockValuationPostings)
                            {
                                sb.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, newRow, bId, newBarcodeMstId
                                    , inputQty, tableId, binid,rate,cost));
                            }
                            // Collects the generated barcodes for the row, each followed by a
                            // comma, including the last one.
                            barcodes = barcodes + barcode + ",";
                            // Steps the series number, keeping its zero padding.
                            bNo = GetMaxBNoInStr(bNo);
                        }
                        // Hands the generated barcode text back to the row so the caller can show
                        // or save it.
                        rowData.AssignKeyValue(FCols.XGeneratedIds.ToString(), barcodes);
                        // Saves the next unused number so a later row with the same prefix does
                        // not reuse a barcode.
                        if (bsbnDict.ContainsKey(barcodeData))
                        {
                            bsbnDict[barcodeData] = bNo;
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Adds one to a series number and pads it to incrementalDigits. For example, "0041" with 4
        /// digits gives "0042". Text that does not parse counts as 0 and gives "0001". A width of 0
        /// means no padding.
        /// </summary>
        private string GetMaxBNoInStr(string maxBNo)
        {
            int mBNo = 0;
            Int32.TryParse(maxBNo, out mBNo);
            mBNo++;
            maxBNo = mBNo.ToString("D" +incrementalDigits.ToString());
            return maxBNo;
        }

        /// <summary>
        /// Reads the series width for the header's barcode policy. It returns 0 when the header has
        /// no policy or the lookup gives nothing, and 0 means series numbers are not padded.
        /// </summary>
        private int GetBarcodeLength(FTransDynamicData headerData)
        {
            long policyId = headerData.GetCMDTValue(FCols.HBarcodePolicyId.ToString()).Id;
            int incrementalD = 0;
            if (policyId > 0)
            {
                string query = " select IncrementalDigits from dbo.BarcodeIncrementalData " + 
                               "where MstId =" + policyId.ToString();
                // The lookup returns the query result as a single string; an empty result leaves
                // the default of 0.
                string result= new GetDataBaseResultHelper().GetResultFromDB(query);
                if (!string.IsNullOrEmpty(result))
                {
                    Int32.TryParse(result, out incrementalD);
                }
            }
            return incrementalD;
        }

        /// <summary>
        /// Reads the policy's start value, the floor used when a prefix has no series yet. It
        /// returns 0 when there is no policy or no value.
        /// </summary>
        private int GetStartWith(FTransDynamicData headerData)
        {
            long policyId = headerData.GetCMDTValue(FCols.HBarcodePolicyId.ToString()).Id;
            int startwith = 0;
            if (policyId > 0)
            {
                string query = " select StartsWith from dbo.BarcodeIncrementalData " +
                               "where MstId =" + policyId.ToString();
                string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                if (!string.IsNullOrEmpty(result))
                {
                    Int32.TryParse(result, out startwith);
                }
            }
            return startwith;
        }

        /// <summary>
        /// Gives the first series number to use for a prefix: the largest BN stored for it, or
        /// bsstartwith if there is none, plus one, padded. For example, with no rows, bsstartwith
        /// 100 and 5 digits, the result is "00101"; with MAX(BN) = 57 it is "00058".
        /// </summary>
        private string GetMaxBN(string bs)
        {
            int mBNo = 0;
            // ISNULL makes a prefix with no rows fall back to bsstartwith. Single quotes in the
            // prefix are doubled so it stays inside the SQL literal.
            string query = "select ISNULL(MAX(BN)," + bsstartwith.ToString() + ") from dbo.FBarcodeSeries where BS='" + (bs ?? string.Empty).Replace("'", "''") + "'";
            string result= new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result))
            {
                Int32.TryParse(result, out mBNo);
            }
            // Both branches add one and pad in the same way, so a result of 0, whether from the
            // query or a failed parse, gives "1" padded.
            if (mBNo == 0)
            {
                mBNo++;
                return mBNo.ToString("D" +incrementalDigits.ToString());
            }
            else
            {
                mBNo++;
                return mBNo.ToString("D" + incrementalDigits.ToString());
            }
        }
        /// <summary>
        /// Cuts a policy part to optLength characters and appends the separator unless it is the
        /// literal "None". For example, "Warehouse" with "-" and 4 gives "Ware-", and "AB" with
        /// "None" and 4 gives "AB".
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
                    return (optvalue.Substring(0, optLength) + separator);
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
                    return (optvalue + separator);
                }
            }
        }
        /// <summary>
        /// Joins the barcode policy parts, in list order, into the prefix that a series number is
        /// added to. An empty policy list gives an empty prefix, so generated barcodes are bare
        /// series numbers.
        /// </summary>
        private string GetBarcodeData(FTransDynamicData headerData, FTransDynamicData rowData)
        {
            StringBuilder sb = new StringBuilder();
            if (bpList.Count>0)
            {
                for(int i=0;i<bpList.Count;i++)
                {
                    // Option names are matched exactly as stored in BarcodePolicyDetails. Any name
                    // not listed falls through to a column lookup on the header, then on the row.
                    switch(bpList[i].BarcodeOption)
                    {
                        // Branch parts read the header's branch selection; product, brand,
                        // category, type, style, variant, color and size parts read the row's
                        // selections.
                        case "Branch":
                            sb.Append(RetOptValue(headerData.GetCMDTValue(FCols.HBranchId.ToString()).Name,
                                bpList[i].Separator,bpList[i].OptionLength));
                            break;
                        case "BranchCode":
                            // When the branch selection carries no code, it is fetched once and
                            // stored on the header's selection object, so later rows take it from
                            // memory.
                            if (!string.IsNullOrEmpty(headerData.GetCMDTValue(FCols.HBranchId.ToString()).Code))
                            {
                                sb.Append(RetOptValue(headerData.GetCMDTValue(FCols.HBranchId.ToString()).Code,
                                bpList[i].Separator, bpList[i].OptionLength));
                            }
                            else
                            {
                                string query = "Select Code as Code From dbo.Mst where MstId = " + headerData.GetCMDTValue(FCols.HBranchId.ToString()).Id.ToString();
                                string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                                if (!string.IsNullOrEmpty(result))
                                {
                                    headerData.GetCMDTValue(FCols.HBranchId.ToString()).Code = result;
                                }
                                sb.Append(RetOptValue(headerData.GetCMDTValue(FCols.HBranchId.ToString()).Code,
                                bpList[i].Separator, bpList[i].OptionLength));
                            }
                            
                            break;
                        case "BranchDescription":
                            // Same pattern as the branch code: the description is fetched once and
                            // cached on the header.
                            if (!string.IsNullOrEmpty(headerData.GetCMDTValue(FCols.HBranchId.ToString()).Description))
                            {
                                sb.Append(RetOptValue(headerData.GetCMDTValue(FCols.HBranchId.ToString()).Description,
                                bpList[i].Separator, bpList[i].OptionLength));
                            }
                            else
                            {
                                string query = "Select Description as Description From dbo.Mst where MstId = " + headerData.GetCMDTValue(FCols.HBranchId.ToString()).Id.ToString();
                                string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                                if (!string.IsNullOrEmpty(result))
                                {
                                    headerData.GetCMDTValue(FCols.HBranchId.ToString()).Description = result;
                                }
                                sb.Append(RetOptValue(headerData.GetCMDTValue(FCols.HBranchId.ToString()).Description,
                                bpList[i].Separator, bpList[i].OptionLength));
                            }
                            break;
                        case "Product":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XProductId.ToString()).Name,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductCode":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XProductId.ToString()).Code,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductDescription":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XProductId.ToString()).Description,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductBrand":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XBrandId.ToString()).Name,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductBrandCode":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XBrandId.ToString()).Code,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductBrandDescription":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XBrandId.ToString()).Description,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductCategory":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XCategoryId.ToString()).Name,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductCategoryCode":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XCategoryId.ToString()).Code,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductCategoryDescription":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XCategoryId.ToString()).Description,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductType":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XTypeId.ToString()).Name,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductTypeCode":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XTypeId.ToString()).Code,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductTypeDescription":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XTypeId.ToString()).Description,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductStyle":
                            // Style is looked up under the literal "StyleId" column key rather
                            // than an FCols member.
                            sb.Append(RetOptValue(rowData.GetCMDTValue("StyleId").Name,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductStyleCode":
                            sb.Append(RetOptValue(rowData.GetCMDTValue("StyleId").Code,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductStyleDescription":
                            sb.Append(RetOptValue(rowData.GetCMDTValue("StyleId").Description,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductVariant":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XVariantId.ToString()).Name,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductVariantCode":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XVariantId.ToString()).Code,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductVariantDescription":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XVariantId.ToString()).Description,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductColor":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XColorId.ToString()).Name,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductColorCode":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XColorId.ToString()).Code,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductColorDescription":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XColorId.ToString()).Description,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductSize":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XSizeId.ToString()).Name,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductSizeCode":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XSizeId.ToString()).Code,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ProductSizeDescription":
                            sb.Append(RetOptValue(rowData.GetCMDTValue(FCols.XSizeId.ToString()).Description,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "StyleNo":
                            // Style, part and design numbers are plain text columns on the row,
                            // cut to the option length.
                            sb.Append(RetOptValue(rowData.GetStringTValue(FCols.XStyleNo.ToString()),
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "PartNo":
                            sb.Append(RetOptValue(rowData.GetStringTValue(FCols.XPartNo.ToString()),
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "DesignNo":
                            sb.Append(RetOptValue(rowData.GetStringTValue(FCols.XDesignNo.ToString()),
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "Party":
                            // Party parts use the header's vendor selection.
                            sb.Append(RetOptValue(headerData.GetCMDTValue(FCols.HVendorId.ToString()).Name,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "PartyCode":
                            sb.Append(RetOptValue(headerData.GetCMDTValue(FCols.HVendorId.ToString()).Code,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "PartyDescription":
                            sb.Append(RetOptValue(headerData.GetCMDTValue(FCols.HVendorId.ToString()).Description,
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "Rate":
                            // Rate and MRP use the decimal's default text form, which is then cut
                            // to the option length. For example, 125.50 with length 3 gives "125".
                            sb.Append(RetOptValue(rowData.GetDecimalTValue(FCols.XPRate.ToString()).ToString(),
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "MRP":
                            sb.Append(RetOptValue(rowData.GetDecimalTValue(FCols.XMRP.ToString()).ToString(),
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        // Date parts format the header's transaction date. For example, 5 March
                        // 2024 gives "05" for dd, "24" for yy and "20240305" for yyyyMMdd.
                        case "dd":
                            sb.Append(RetOptValue(headerData.GetDateTimeTValue(FCols.HTransDate.ToString()).ToString("dd"),
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "MM":
                            sb.Append(RetOptValue(headerData.GetDateTimeTValue(FCols.HTransDate.ToString()).ToString("MM"),
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "yy":
                            sb.Append(RetOptValue(headerData.GetDateTimeTValue(FCols.HTransDate.ToString()).ToString("yy"),
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "yyyy":
                            // Year.ToString() matches the yyyy format for four-digit years.
                            sb.Append(RetOptValue(headerData.GetDateTimeTValue(FCols.HTransDate.ToString()).Year.ToString(),
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "ddMMyyyy":
                            sb.Append(RetOptValue(headerData.GetDateTimeTValue(FCols.HTransDate.ToString()).ToString("ddMMyyyy"),
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "yyyyMMdd":
                            sb.Append(RetOptValue(headerData.GetDateTimeTValue(FCols.HTransDate.ToString()).ToString("yyyyMMdd"),
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "dd-MM-yyyy":
                            sb.Append(RetOptValue(headerData.GetDateTimeTValue(FCols.HTransDate.ToString()).ToString("dd-MM-yyyy"),
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "yyyy-MM-dd":
                            sb.Append(RetOptValue(headerData.GetDateTimeTValue(FCols.HTransDate.ToString()).ToString("yyyy-MM-dd"),
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "LCodeId":
                            // Session identifiers tie generated barcodes to the login's database,
                            // branch or user code.
                            sb.Append(RetOptValue(LoginUserSession._FDBId.ToString(),
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "BranchCodeId":
                            sb.Append(RetOptValue(LoginUserSession._branchCodeId.ToString(),
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        case "UserCodeId":
                            sb.Append(RetOptValue(LoginUserSession._userCodeId.ToString(),
                                bpList[i].Separator, bpList[i].OptionLength));
                            break;
                        default:
                            // Policies can name any header or row column. The header is checked
                            // first, so a header column shadows a row column with the same name.
                            FTransValuesData tempValue = headerData.GetValue(bpList[i].BarcodeOption);
                            if (tempValue == null)
                            {
                                tempValue = rowData.GetValue(bpList[i].BarcodeOption);
                            }
                            if (tempValue != null)
                            {
                                // Selection-type columns contribute the selected item's Name. A
                                // selection whose value is not a CommonMstData contributes
                                // nothing.
                                switch (FDataTypeNames.Meant(tempValue.DataType))
                                {
                                    case "LookUpCombo":
                                    case "Combo":
                                    case "CustomCombo":
                                    case "ComboString":
                                    case "VoucherString":
                                    case "ImportString":

                                        if (tempValue.TValue != null)
                                        {
                                            if (tempValue.TValue is CommonMstData cmnData)
                                            {
                                                // Applies the same cut and separator rule as
                                                // RetOptValue, inline.
                                                if (cmnData.Name.Length > bpList[i].OptionLength)
                                                {
                                                    if (bpList[i].Separator == "None")
                                                    {
                                                        sb.Append(cmnData.Name.ToString()
                                                            .Substring(0, bpList[i].OptionLength));
                                                    }
                                                    else
                                                    {
                                                        sb.Append(cmnData.Name.ToString()
                                                           .Substring(0, bpList[i].OptionLength)
                                                           + bpList[i].Separator);
                                                    }
                                                }
                                                else
                                                {
                                                    if (bpList[i].Separator == "None")
                                                    {
                                                        sb.Append(cmnData.Name.ToString());
                                                    }
                                                    else
                                                    {
                                                        sb.Append(cmnData.Name.ToString()
                                                         + bpList[i].Separator);
                                                    }
                                                }
                                            }

                                        }
                                        break;
                                    default:
                                        // Any other data type contributes its value's text form,
                                        // cut and separated in the same way.
                                        if (tempValue.TValue.ToString().Length > bpList[i].OptionLength)
                                        {
                                            if(bpList[i].Separator=="None")
                                            {
                                                sb.Append(tempValue.TValue.ToString()
                                                        .Substring(0, bpList[i].OptionLength));
                                            }
                                            else
                                            {
                                                sb.Append(tempValue.TValue.ToString()
                                                        .Substring(0, bpList[i].OptionLength)
                                                        + bpList[i].Separator);
                                            }

                                        }
                                        else
                                        {
                                            if (bpList[i].Separator == "None")
                                            {
                                                sb.Append(tempValue.TValue.ToString());
                                            }
                                            else
                                            {
                                                sb.Append(tempValue.TValue.ToString()
                                                + bpList[i].Separator);
                                            }

                                        }
                                        break;
                                }
                            }
                            break;
                    }
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Loads the policy's parts (option, separator, length, order number). It returns an empty
        /// list when the header has no policy or the policy has no detail rows. Items keep the row
        /// order the query returns.
        /// </summary>
        private List<FBarcodePolicyData> GetBarcodePolicyData(FTransDynamicData headerData)
        {
            long policyId = headerData.GetCMDTValue(FCols.HBarcodePolicyId.ToString()).Id;
            List<FBarcodePolicyData> bList = new List<FBarcodePolicyData>();
            if (policyId > 0)
            {
                string query = "  Select  a.Options as BarcodeOption, a.Separator as Separator, "+
                               "a.OptionLength as OptionLength, a.RNo as RNo "+
                               "From dbo.BarcodePolicyDetails a where a.MstId = " + 
                               policyId.ToString();
                DataTable dt= new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if(dt!=null && dt.Rows.Count>0)
                {
                    for(int i=0;i<dt.Rows.Count;i++)
                    {
                        FBarcodePolicyData tempData = new FBarcodePolicyData();
                        tempData.BarcodeOption = dt.Rows[i]["BarcodeOption"].ToString();
                        tempData.Separator = dt.Rows[i]["Separator"].ToString();
                        // Convert.ToInt32 throws on a DBNull length or order number, so every
                        // detail row needs both values.
                        tempData.OptionLength = Convert.ToInt32(dt.Rows[i]["OptionLength"]);
                        tempData.RNo = Convert.ToInt32(dt.Rows[i]["RNo"]);
                        bList.Add(tempData);
                    }
                }
            }
            return bList;
        }

        /// <summary>
        /// Input-side builder for batch-like products. It works like the serial builder, except
        /// that generation does not require a positive pack quantity, and quantities and ids are
        /// fetched before the branch. Existing grid barcodes are posted as sub-rows; otherwise,
        /// unless creation is disabled, barcodes are generated from the policy prefix.
        /// </summary>
        private string BatchBarcodePreparation(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData,
            FTransFeaturesData configData, bool newRow, List<FTransDynamicData> bodysourcelist)


        {
            StringBuilder sb = new StringBuilder();
            List<CommonMstData> barcodeList = new FIDevExpHelper().GetBarcodeList(rowData);
            decimal inputQty = _fqh.GetInputQty(slData, configData._headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, configData._headerData, rowData);
            // As in the serial builder, the value passed as branchId to the rate inserts comes
            // from the HVendorId column.
            long branchId = configData._headerData.GetCMDTValue(FCols.HVendorId.ToString()).Id;
            DateTime transDate = configData._headerData.GetDateTimeTValue(FCols.HTransDate.ToString());
            if (barcodeList!=null && barcodeList.Count>0)
            {
                long bmid = _fqh.GetBarcodeId(slData, configData._headerData, rowData);                
                long binid = _fqh.GetBinId(slData, configData._headerData, rowData);
                int tableId = _fqh.GetStockLedgerTabId(slData);
                decimal rate = _fqh.GetRate(slData, configData._headerData, rowData);
                decimal cost = _fqh.GetCost(slData, configData._headerData, rowData);
                // Unique batch barcodes stand for one unit each, so positive quantities become 1.
                if (rowData.GetBooleanTValue(FCols.HIsUnique.ToString()))
                {
                    if (inputQty > decimal.Zero)
                    {
                        inputQty = decimal.One;
                    }

                    if (outputQty > decimal.Zero)
                    {
                        outputQty = decimal.One;
                    }
                }
                // Each existing barcode is written with its own master id and the BId held in
                // ParentId, under sub-rows 1, 2, and so on.
                for (int i = 0; i < barcodeList.Count; i++)
                {
                    int newTransRow = i + 1;
                    sb.AppendLine(_fqh.LandevelBarcodeMstInsertForB(barcodeList[i].Id, barcodeList[i].Name,
                        bmid,transDate, rowData));
                    sb.AppendLine(_fqh.InsertBarcodeRates(barcodeList[i].Id, rowData, barcodeList[i].ParentId,
                          branchId,transDate));
                    sb.AppendLine(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, newTransRow, barcodeList[i].ParentId,
                        barcodeList[i].Id, inputQty, outputQty, tableId, binid));
                    sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForCYRAREL(transId, rno, newTransRow, barcodeList[i].ParentId,
                        barcodeList[i].Id, inputQty, outputQty));
                    if (slData.RequiredStockValuationPostings)
                    {
                        sb.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, newTransRow, barcodeList[i].ParentId,
                        barcodeList[i].Id, inputQty, tableId, binid,rate,cost));
                    }
                }
            }
            else
            {
                // When creation is disabled, a batch row with no grid barcodes produces no
                // statements.
                if (!LoginUserOptions.DisableBarcodeCreation)
                {
                    long bmid = _fqh.GetBarcodeId(slData, configData._headerData, rowData);                    
                    long binid = _fqh.GetBinId(slData, configData._headerData, rowData);
                    int tableId = _fqh.GetStockLedgerTabId(slData);
                    decimal rate = _fqh.GetRate(slData, configData._headerData, rowData);
                    decimal cost = _fqh.GetCost(slData, configData._headerData, rowData);
                    string barcodeData = GetBarcodeData(configData._headerData, rowData);

                    // Not checked for being positive here. A unique row with XPackQty 0 generates
                    // no barcodes and stores an empty XGeneratedIds.
                    int packQty = Convert.ToInt32(rowData.GetDecimalTValue(FCols.XPackQty.ToString()));
                    string bNo = string.Empty;
                    if (!bsbnDict.ContainsKey(barcodeData))
                    {
                        bNo = GetMaxBN(barcodeData);
                        bsbnDict.Add(barcodeData, bNo);
                    }
                    else
                    {
                        bNo = bsbnDict[barcodeData];
                    }

                    // Non-unique batches get one barcode that carries the row's full quantity,
                    // whatever the pack quantity.
                    if (rowData.GetBooleanTValue(FCols.HIsUnique.ToString()))
                    {
                        if (inputQty > decimal.Zero)
                        {
                            inputQty = decimal.One;
                        }

                        if (outputQty > decimal.Zero)
                        {
                            outputQty = decimal.One;
                        }
                    }
                    else
                    {
                        packQty = 1;
                    }
                    string barcodes = string.Empty;
                    // The ids, series and statements follow the same pattern as the serial
                    // generation loop; only the quantity rule above differs.
                    for (int j = 0; j < packQty; j++)
                    {
                        int newTransRow = j + 1;
                        string barcode = barcodeData + bNo.ToString();
                        long newBarcodeMstId = 0, bId = 0;
                        barcodeMstId++;
                        bid++;
                        long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out newBarcodeMstId);
                        long.TryParse(bidCombination + bid.ToString(), out bId);
                        sb.AppendLine(_fqh.LandevelBarcodeMstInsertForB(newBarcodeMstId, barcode,
                            bmid,transDate, rowData));
                        sb.AppendLine(_fqh.InsertLandevelBarcodeSeries(newBarcodeMstId, barcodeData, bNo));
                        sb.AppendLine(_fqh.InsertBarcodeRates(newBarcodeMstId, rowData, bId,
                           branchId,transDate));
                        sb.AppendLine(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, newTransRow, bId, newBarcodeMstId,
                            inputQty, outputQty, tableId, binid));
                        sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForCYRAREL(transId, rno, newTransRow,
                            bId, newBarcodeMstId, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            sb.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, newTransRow, bId, newBarcodeMstId
                                , inputQty, tableId, binid,rate,cost));
                        }
                        barcodes = barcodes + barcode + ",";
                        bNo = GetMaxBNoInStr(bNo);
                    }                    
                    // The list has a comma after each barcode. The updated series number is then
                    // saved for later rows with the same prefix.
                    rowData.AssignKeyValue(FCols.XGeneratedIds.ToString(), barcodes);
                    if (bsbnDict.ContainsKey(barcodeData))
                    {
                        bsbnDict[barcodeData] = bNo;
                    }
                }
            }
            return sb.ToString();
        }
        #region transheader
        /// <summary>
        /// Header-only entry point for transactions whose stock line lives on the header. It
        /// returns the statements for that single line.
        /// </summary>
        public string CYRARELStockQueryHeaderPreparation(FTransStockLedgerData slData, long transId, FTransDynamicData headerData, FusilMenuItemData fmData)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(GetStockLedgerQueryPreparationForHeader(transId, slData, headerData, fmData));
            return sb.ToString();
        }

        /// <summary>
        /// Header counterpart of the body entry point. It resets the series map, loads the branch's
        /// id maxima and resolves the input or output type the same way, then builds statements for
        /// the header alone with row number 0.
        /// </summary>
        private string GetStockLedgerQueryPreparationForHeader(long transId, FTransStockLedgerData slData, FTransDynamicData headerData, FusilMenuItemData fmData)
        {
            bsbnDict = new Dictionary<string, string>();
            StringBuilder sb = new StringBuilder();
            long branchId = headerData.GetCMDTValue(FCols.HBranchId.ToString()).Id;
            // Same branch lookups as the body path, so ids minted for the header continue the
            // branch's sequences.
            DataTable barcodeMstIDdt = _fqh.GetMaxBarcodeMstId(branchId);
            if (barcodeMstIDdt != null && barcodeMstIDdt.Rows.Count > 0)
            {
                barcodeMstId = Convert.ToInt64(barcodeMstIDdt.Rows[0]["MaxNo"]);
                barcodeMstIdCombin = barcodeMstIDdt.Rows[0]["Combination"].ToString();
            }
            DataTable bIddt = _fqh.GetMaxBId(branchId);
            if (bIddt != null && bIddt.Rows.Count > 0)
            {
                bid = Convert.ToInt64(bIddt.Rows[0]["MaxNo"]);
                bidCombination = bIddt.Rows[0]["Combination"].ToString();
            }
            string transBarcodeType = slData.TransBarcodeType;
            if (string.IsNullOrEmpty(slData.TransBarcodeType))
            {
                TransConfigHelper transConfigHelper = new TransConfigHelper();
                transBarcodeType = transConfigHelper.GetCYRARELTransBarcodeTypes(fmData);
                // As on the body path, this test re-reads the empty slData.TransBarcodeType, so
                // the quantity mappings decide the type whenever either is set.
                if (string.IsNullOrEmpty(slData.TransBarcodeType))
                {
                    if (!string.IsNullOrEmpty(slData.InputQty))
                    {
                        transBarcodeType = TransBarcodeTypes.InputTransaction.ToString();
                    }
                    else if (!string.IsNullOrEmpty(slData.OutputQty))
                    {
                        transBarcodeType = TransBarcodeTypes.OutputTransaction.ToString();
                    }
                }

            }
            if (transBarcodeType.Equals(TransBarcodeTypes.InputTransaction.ToString()))
            {
                // GetStartWith is not called on the header path. GetMaxBN therefore uses whatever
                // bsstartwith already holds on this instance, which is 0 for a fresh one.
                incrementalDigits = GetBarcodeLength(headerData);
                bpList = GetBarcodePolicyData(headerData);
                // The header must pass the ledger's conditions and carry a non-zero key value
                // before anything is built.
                if (_fqh.ConditionCheckProcess(slData, headerData))
                {
                    if (headerData.GetDecimalTValue(slData.Key) != decimal.Zero)
                        sb.AppendLine(GetStockLedgerQueryWithBarcodeGenerationH(transId, slData, 0, headerData));                   
                }
            }
            else if (transBarcodeType.Equals(TransBarcodeTypes.OutputTransaction.ToString()))
            {
                // The output path loads width and policy too, although its builders reuse listed
                // barcodes.
                incrementalDigits = GetBarcodeLength(headerData);
                bpList = GetBarcodePolicyData(headerData);
                // The second if is the body of the first, so both tests must pass.
                if (_fqh.ConditionCheckProcess(slData, headerData))
                if (headerData.GetDecimalTValue(slData.Key) != decimal.Zero)
                    sb.AppendLine(GetStockLedgerQueryWithBarcodeForSaleH(transId, slData,
                                                    0, headerData));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Output-side dispatch for a header line. The header serves as both row and header.
        /// Product kind and inventory flag are read under either an X or an H column name,
        /// depending on which the header carries.
        /// </summary>
        private string GetStockLedgerQueryWithBarcodeForSaleH(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData headerData)
        {
            StringBuilder sb = new StringBuilder();
            // The helper chooses which barcodes the header line consumes; the same header is
            // passed for both its row and header arguments.
            List<CommonMstData> barcodeList = _fqh.GetBarcodeList(slData, headerData, headerData);
            int nonInvStock = 0;
            // Either key name is accepted. When neither is present, the line counts as inventory
            // (0).
            if (headerData._MyDict.ContainsKey(FCols.XIsNonInventory.ToString()))
            {
                nonInvStock = headerData.GetIntTValue(FCols.XIsNonInventory.ToString());
            }
            else if (headerData._MyDict.ContainsKey("HIsNonInventory"))
            {
                nonInvStock = headerData.GetIntTValue("HIsNonInventory");
            }
            long productId = 0;
            if (headerData._MyDict.ContainsKey(FCols.XIsSerialNoProduct.ToString()))
            {
                productId = headerData.GetLongTValue(FCols.XIsSerialNoProduct.ToString());
            }
            else if (headerData._MyDict.ContainsKey("HIsSerialNoProduct"))
            {
                // The H column may hold a selection object, in which case its Id is the product
                // kind; otherwise the raw value is read as a long.
                var tvalue = headerData.GetValue("HIsSerialNoProduct");
                if (tvalue != null && tvalue.TValue != null)
                {
                    if (tvalue.TValue is CommonMstData cmnData)
                    {
                        productId = cmnData.Id;
                    }
                    else
                    {
                        productId = headerData.GetLongTValue("HIsSerialNoProduct");
                    }
                }
                else
                {
                    productId = headerData.GetLongTValue("HIsSerialNoProduct");
                }
            }
            // The branches follow the body dispatch. The batch builder gets a default BFD, since
            // there is no grid here.
            if (nonInvStock.Equals(0))
            {
                if(slData.DoNotPostBarcodewise==0)
                {
                    if (productId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct))
                    {
                        sb.AppendLine(SerialNoBarcodeQueryPreparationForSale(transId, rno, slData, barcodeList, headerData, headerData));
                    }
                    else if (productId.Equals((long)MstIdsEnum.BatchBarcodeProduct) ||
                             productId.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) ||
                             productId.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) ||
                             productId.Equals((long)MstIdsEnum.BatchWithMultiUnits) ||
                             productId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                    {
                        sb.AppendLine(BatchBarcodePreparationForSale(transId, rno, slData, barcodeList, headerData, headerData, default(BFD)));
                    }
                    else
                    {
                        sb.AppendLine(PrepareQueryForNonBarcodeProducts(transId, slData, rno, headerData, headerData));
                    }
                }
                else
                {
                    sb.AppendLine(PrepareQueryForNonBarcodeProducts(transId, slData, rno, headerData, headerData));

                }
            }
            else
            {
                // Non-inventory header lines write only a barcode detail row.
                sb.AppendLine(PrepareCYRARELBarcodeDetailsTableQuery(transId, slData, rno, headerData, headerData));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Input-side dispatch for a header line. Splitable products share the serial builder with
        /// serial products. Other kinds post one ledger line under the header's barcode id, a
        /// detail row through the RGFH variant, and an optional valuation line. It relies on the
        /// counters loaded by GetStockLedgerQueryPreparationForHeader.
        /// </summary>
        public string GetStockLedgerQueryWithBarcodeGenerationH(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData headerData)
        {
            StringBuilder sbr = new StringBuilder();
            int nonInvStock = 0;
            // The key fallback matches GetStockLedgerQueryWithBarcodeForSaleH.
            if (headerData._MyDict.ContainsKey(FCols.XIsNonInventory.ToString()))
            {
                nonInvStock = headerData.GetIntTValue(FCols.XIsNonInventory.ToString());
            }
            else if (headerData._MyDict.ContainsKey("HIsNonInventory"))
            {
                nonInvStock = headerData.GetIntTValue("HIsNonInventory");
            }
            long productId = 0;
            if (headerData._MyDict.ContainsKey(FCols.XIsSerialNoProduct.ToString()))
            {
                productId = headerData.GetLongTValue(FCols.XIsSerialNoProduct.ToString());
            }
            else if (headerData._MyDict.ContainsKey("HIsSerialNoProduct"))
            {
                var tvalue = headerData.GetValue("HIsSerialNoProduct");
                if (tvalue != null && tvalue.TValue != null)
                {
                    if (tvalue.TValue is CommonMstData cmnData)
                    {
                        productId = cmnData.Id;
                    }
                    else
                    {
                        productId = headerData.GetLongTValue("HIsSerialNoProduct");
                    }
                }
                else
                {
                    productId = headerData.GetLongTValue("HIsSerialNoProduct");
                }
            }
            if (nonInvStock.Equals(0))
            {
                // Unlike the body dispatch, DoNotPostBarcodewise is not consulted here.
                if (productId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || productId.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                {
                    sbr.AppendLine(SerialNoBarcodeQueryPreparationH(transId, rno, slData, headerData, headerData));
                }
                else if (productId.Equals((long)MstIdsEnum.BatchBarcodeProduct) ||
                         productId.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) ||
                         productId.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) ||
                         productId.Equals((long)MstIdsEnum.BatchWithMultiUnits) ||
                         productId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                {
                    sbr.AppendLine(BatchBarcodePreparationH(transId, rno, slData, headerData, headerData));
                }
                else
                {
                    // The BId counter is stepped here too, so later ids in this call start one
                    // higher.
                    bid++;
                    long binId = _fqh.GetBinId(slData, headerData, headerData);
                    long headerbmid = _fqh.GetBarcodeId(slData, headerData, headerData);
                    decimal inputQty = _fqh.GetInputQty(slData, headerData, headerData);
                    decimal outputQty = _fqh.GetOutputQty(slData, headerData, headerData);
                    decimal rate = _fqh.GetRate(slData, headerData, headerData);
                    int tableId = _fqh.GetStockLedgerTabId(slData);
                    sbr.AppendLine(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, rno, headerbmid, headerbmid, inputQty, outputQty, tableId, binId));
                    // The detail row uses 0 as row number and as parent id, with rno as the
                    // sub-row.
                    sbr.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForRGFH(transId, 0, rno, 0,
                        headerbmid, inputQty, outputQty));
                    if (slData.RequiredStockValuationPostings)
                    {
                        // This valuation overload takes both quantities and a rate but no cost,
                        // unlike the CYRAREL variant used elsewhere.
                        sbr.AppendLine(_fqh.PrepareStockValuationQuery
                            (transId, rno, rno, 0, headerbmid, inputQty, outputQty, tableId, binId,rate));
                    }
                }
            }
            return sbr.ToString();
        }



        /// <summary>
        /// Input-side batch builder for a header line. Barcodes come from the header's
        /// HBarcodesList. Listed barcodes with Id 0 get a new master id and BId unless creation is
        /// disabled, in which case they are skipped. Listed barcodes with an id keep their ParentId
        /// as BId when it is positive, and otherwise get a new BId. With no listed barcodes,
        /// barcodes are generated from the policy. Valuation lines always pass a cost of zero.
        /// </summary>
        private string BatchBarcodePreparationH(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData)

        {
            StringBuilder sb = new StringBuilder();
            List<CommonMstData> barcodeList = GetHBarcodeList(rowData);
            long branchId=headerData.GetCMDTValue(FCols.HVendorId.ToString()).Id;
            DateTime transDate = headerData.GetDateTimeTValue(FCols.HTransDate.ToString());
            if (barcodeList != null && barcodeList.Count > 0)
            {
                long bmid = _fqh.GetBarcodeId(slData, headerData, rowData);
                decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                long binid = _fqh.GetBinId(slData, headerData, rowData);
                // The rate is read from the header for both arguments.
                decimal rate = _fqh.GetRate(slData, headerData, headerData);
                int tableId = _fqh.GetStockLedgerTabId(slData);
                // Unique barcodes are posted at one unit each.
                if (rowData.GetBooleanTValue(FTransCols.HIsUnique.ToString()))
                {
                    if (inputQty > decimal.Zero)
                    {
                        inputQty = decimal.One;
                    }

                    if (outputQty > decimal.Zero)
                    {
                        outputQty = decimal.One;
                    }
                }
                for (int i = 0; i < barcodeList.Count; i++)
                {
                    int newRow = i + 1;
                    // An Id of 0 marks a barcode typed in that has no master record yet.
                    if (barcodeList[i].Id == 0)
                    {
                        if (!LoginUserOptions.DisableBarcodeCreation)
                        {
                            long newBarcodeMstId = 0, bId = 0;
                            barcodeMstId++;
                            bid++;
                            long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out newBarcodeMstId);
                            long.TryParse(bidCombination + bid.ToString(), out bId);
                            sb.AppendLine(_fqh.LandevelBarcodeMstInsertForH(newBarcodeMstId, barcodeList[i].Name, bmid,
                                transDate, rowData));
                            sb.AppendLine(_fqh.InsertBarcodeRatesH(newBarcodeMstId, rowData, bId,
                                 branchId,transDate));
                            sb.AppendLine(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, newRow, bId, newBarcodeMstId,
                                inputQty, outputQty, tableId, binid));
                            sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForRGFH(transId, 0, newRow, bId,
                            newBarcodeMstId, inputQty, outputQty));
                            if (slData.RequiredStockValuationPostings)
                            {
                                sb.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, newRow, bId, newBarcodeMstId,
                                    inputQty, tableId, binid,rate,decimal.Zero));
                            } 
                        }
                    }
                    else
                    {
                        long bId = 0;
                        // A positive ParentId is an existing BId and is reused, so rates stay
                        // grouped; otherwise a new BId is minted.
                        if (barcodeList[i].ParentId > 0)
                        {
                            bId = barcodeList[i].ParentId;
                        }
                        else
                        {
                            bid++;
                            long.TryParse(bidCombination + bid.ToString(), out bId);
                        }
                        sb.AppendLine(_fqh.LandevelBarcodeMstInsertForH(barcodeList[i].Id, barcodeList[i].Name, bmid,
                            transDate, rowData));
                        sb.AppendLine(_fqh.InsertBarcodeRatesH(barcodeList[i].Id, rowData, bId,
                             branchId,transDate));
                        sb.AppendLine(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, newRow, bId,
                            barcodeList[i].Id, inputQty, outputQty, tableId, binid));
                        sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForRGFH(transId, 0, newRow, bId,
                        barcodeList[i].Id, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            sb.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, newRow, bId,
                                barcodeList[i].Id, inputQty, tableId, binid,rate,decimal.Zero));
                        }
                    }
                    
                }
            }
            else
            {
                
                if (!LoginUserOptions.DisableBarcodeCreation)
                {
                    // Unique header batches generate one barcode per unit of input plus output,
                    // each rounded on its own. For example, an input of 3 and an output of 0 give
                    // three barcodes of quantity 1.
                    if(rowData.GetBooleanTValue(FTransCols.HIsUnique.ToString()))
                    {
                        decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                        decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                        // A zero total generates nothing, and the header gets no XGeneratedIds
                        // value.
                        if (inputQty + outputQty > decimal.Zero)
                        {
                            int packQty = Convert.ToInt32(inputQty) + Convert.ToInt32(outputQty);
                            string barcodeData = GetBarcodeData(headerData, rowData);

                            string bNo = string.Empty;
                            if (!bsbnDict.ContainsKey(barcodeData))
                            {
                                bNo = GetMaxBN(barcodeData);
                                bsbnDict.Add(barcodeData, bNo);
                            }
                            else
                            {
                                bNo = bsbnDict[barcodeData];
                            }
                            long bmid = _fqh.GetBarcodeId(slData, headerData, rowData);
                            long binid = _fqh.GetBinId(slData, headerData, rowData);
                            decimal rate = _fqh.GetRate(slData, headerData, headerData);
                            int tableId = _fqh.GetStockLedgerTabId(slData);
                            if (inputQty > decimal.Zero)
                            {
                                inputQty = decimal.One;
                            }

                            if (outputQty > decimal.Zero)
                            {
                                outputQty = decimal.One;
                            }
                            string barcodes = string.Empty;
                            for (int j = 0; j < packQty; j++)
                            {
                                int newRow = j + 1;
                                string barcode = barcodeData + bNo.ToString();
                                long newBarcodeMstId = 0, bId = 0;
                                barcodeMstId++;
                                bid++;
                                long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out newBarcodeMstId);
                                long.TryParse(bidCombination + bid.ToString(), out bId);
                                sb.AppendLine(_fqh.LandevelBarcodeMstInsertForH(newBarcodeMstId, barcode, bmid,
                                    transDate, rowData));
                                sb.AppendLine(_fqh.InsertLandevelBarcodeSeries(newBarcodeMstId, barcodeData, bNo));
                                sb.AppendLine(_fqh.InsertBarcodeRatesH(newBarcodeMstId, rowData, bId, 
                                     branchId,transDate));
                                sb.AppendLine(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, newRow, bId, 
                                   newBarcodeMstId, inputQty, outputQty, tableId, binid));
                                sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForRGFH(transId, 0, newRow, bId,
                            newBarcodeMstId, inputQty, outputQty));
                                if (slData.RequiredStockValuationPostings)
                                {
                                    sb.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, newRow, bId, newBarcodeMstId
                                        , inputQty, tableId, binid,rate,decimal.Zero));
                                }

                                // Barcodes are joined with commas between them and none after the
                                // last, unlike the body builders.
                                if ((j + 1) < packQty)
                                {
                                    barcodes = barcodes + barcode + ",";
                                }
                                else
                                {
                                    barcodes += barcode;
                                }
                                
                                bNo = GetMaxBNoInStr(bNo);
                            }
                            rowData.AssignKeyValue(FCols.XGeneratedIds.ToString(), barcodes);
                            // The list is mirrored into HBarcodes only when the header already has
                            // that column.
                            if (rowData._MyDict.ContainsKey("HBarcodes"))
                            {
                                rowData.AssignKeyValue("HBarcodes", barcodes);
                            }
                            if (bsbnDict.ContainsKey(barcodeData))
                            {
                                bsbnDict[barcodeData] = bNo;
                            }
                        }
                        
                    }
                    else
                    {
                        // Non-unique header batches generate exactly one barcode, which carries
                        // the full input and output quantities.
                        long binid = _fqh.GetBinId(slData, headerData, rowData);
                        long bmid = _fqh.GetBarcodeId(slData, headerData, rowData);
                        decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                        decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                        decimal rate = _fqh.GetRate(slData, headerData, headerData);

                        int tableId = _fqh.GetStockLedgerTabId(slData);
                        string barcodeData = GetBarcodeData(headerData, rowData);
                        string bNo = string.Empty;
                        if (!bsbnDict.ContainsKey(barcodeData))
                        {
                            bNo = GetMaxBN(barcodeData);
                            bsbnDict.Add(barcodeData, bNo);
                        }
                        else
                        {
                            bNo = bsbnDict[barcodeData];
                        }
                        // Builds a single barcode from the prefix and the current series number,
                        // then saves the next number for this prefix.
                        string barcode = barcodeData + bNo.ToString();
                        long newBarcodeMstId = 0, bId = 0;
                        barcodeMstId++;
                        bid++;
                        long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out newBarcodeMstId);
                        long.TryParse(bidCombination + bid.ToString(), out bId);
                        sb.AppendLine(_fqh.LandevelBarcodeMstInsertForH(newBarcodeMstId, barcode, bmid,
                                transDate, rowData));
                        sb.AppendLine(_fqh.InsertLandevelBarcodeSeries(newBarcodeMstId, barcodeData, bNo));
                        sb.AppendLine(_fqh.InsertBarcodeRatesH(newBarcodeMstId, rowData, bId,
                              branchId,transDate));
                        // Header callers pass rno = 0, so the sub-row becomes 1. A non-zero rno is
                        // used as it is.
                        int newRow = 0;
                        if (rno == 0)
                        {
                            newRow = 1;
                        }
                        else
                        {
                            newRow = rno;
                        }
                        sb.AppendLine(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, newRow, bId, newBarcodeMstId,
                            inputQty, outputQty, tableId, binid));
                        sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForRGFH(transId, 0, newRow, bId,
                        newBarcodeMstId, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            sb.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, newRow, bId, newBarcodeMstId
                                , inputQty, tableId, binid,rate,decimal.Zero));
                        }
                        bNo = GetMaxBNoInStr(bNo);
                        if (bsbnDict.ContainsKey(barcodeData))
                        {
                            bsbnDict[barcodeData] = bNo;
                        }
                        // The header stores the single generated barcode with no separator.
                        rowData.AssignKeyValue(FCols.XGeneratedIds.ToString(), barcode);
                        if (rowData._MyDict.ContainsKey("HBarcodes"))
                        {
                            rowData.AssignKeyValue("HBarcodes", barcode);
                        }
                    }
                    
                }
            }
            
            return sb.ToString();
        }
        /// <summary>
        /// Input-side serial builder for a header line. Listed barcodes are posted one per sub-row
        /// at unit quantity. Id 0 items get a new master id and BId unless creation is disabled;
        /// items with an id always get a fresh BId and get no rate insert. With no listed barcodes,
        /// one barcode per unit of quantity is generated.
        /// </summary>
        private string SerialNoBarcodeQueryPreparationH(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData,
           FTransDynamicData headerData)
        {
            StringBuilder sb = new StringBuilder();
            List<CommonMstData> barcodeList = GetHBarcodeList(rowData);
            long branchId= headerData.GetCMDTValue(FCols.HVendorId.ToString()).Id;
            DateTime transDate = headerData.GetDateTimeTValue(FCols.HTransDate.ToString());
            if (barcodeList != null && barcodeList.Count > 0)
            {
                long bmid = _fqh.GetBarcodeId(slData, headerData, rowData);
                decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                long binid = _fqh.GetBinId(slData, headerData, rowData);
                int tableId = _fqh.GetStockLedgerTabId(slData);
                decimal rate = _fqh.GetRate(slData, headerData, headerData);
                // Whenever barcodes are listed, quantities are cut to one per barcode, whatever
                // the HIsUnique flag says.
                if (barcodeList != null && barcodeList.Count > 0)
                {
                    if (inputQty > decimal.Zero)
                    {
                        inputQty = decimal.One;
                    }
                    if (outputQty > decimal.Zero)
                    {
                        outputQty = decimal.One;
                    }
                }
                for (int i = 0; i < barcodeList.Count; i++)
                {
                    int newRow = i + 1;
                    if (barcodeList[i].Id == 0)
                    {
                        if (!LoginUserOptions.DisableBarcodeCreation)
                        {
                            long newBarcodeMstId = 0, bId = 0;
                            barcodeMstId++;
                            bid++;
                            long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out newBarcodeMstId);
                            long.TryParse(bidCombination + bid.ToString(), out bId);
                            sb.AppendLine(_fqh.LandevelBarcodeMstInsertForH(newBarcodeMstId, barcodeList[i].Name, bmid,
                                transDate, rowData));
                            sb.AppendLine(_fqh.InsertBarcodeRatesH(newBarcodeMstId, rowData, bId,
                                 branchId,transDate));
                            sb.AppendLine(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, newRow, bId, newBarcodeMstId,
                                inputQty, outputQty, tableId, binid));
                            sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForRGFH(transId, 0, newRow, bId,
                            newBarcodeMstId, inputQty, outputQty));
                            if (slData.RequiredStockValuationPostings)
                            {
                                sb.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, newRow, bId, newBarcodeMstId
                                    , inputQty, tableId, binid,rate,decimal.Zero));
                            } 
                        }
                    }
                    else
                    {
                        long bId = 0;
                        // Existing serial barcodes always get a new BId here, even if the item
                        // already carries a ParentId.
                        bid++;
                        long.TryParse(bidCombination + bid.ToString(), out bId);
                        sb.AppendLine(_fqh.LandevelBarcodeMstInsertForH(barcodeList[i].Id, barcodeList[i].Name, bmid,
                            transDate, rowData));
                        sb.AppendLine(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, newRow, bId,
                            barcodeList[i].Id, inputQty, outputQty, tableId, binid));
                        sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForRGFH(transId, 0, newRow, bId,
                        barcodeList[i].Id, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            sb.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, newRow, bId,
                                barcodeList[i].Id, inputQty, tableId, binid,rate,decimal.Zero));
                        }
                    }
                }
            }
            else
            {
                // Generation does not depend on HIsUnique here: serial header lines always get one
                // barcode per unit.
                if (!LoginUserOptions.DisableBarcodeCreation)
                {
                    decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                    decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                    if (inputQty + outputQty > decimal.Zero)
                    {
                        // Input and output are rounded separately and added. For example, 2.5 and
                        // 0 give 2, since ties round to even.
                        int packQty = Convert.ToInt32(inputQty) + Convert.ToInt32(outputQty);
                        string barcodeData = GetBarcodeData(headerData, rowData);

                        string bNo = string.Empty;
                        if (!bsbnDict.ContainsKey(barcodeData))
                        {
                            bNo = GetMaxBN(barcodeData);
                            bsbnDict.Add(barcodeData, bNo);
                        }
                        else
                        {
                            bNo = bsbnDict[barcodeData];
                        }
                        long bmid = _fqh.GetBarcodeId(slData, headerData, rowData);
                        long binid = _fqh.GetBinId(slData, headerData, rowData);
                        decimal rate = _fqh.GetRate(slData, headerData, headerData);
                        int tableId = _fqh.GetStockLedgerTabId(slData);
                        if (inputQty > decimal.Zero)
                        {
                            inputQty = decimal.One;
                        }

                        if (outputQty > decimal.Zero)
                        {
                            outputQty = decimal.One;
                        }
                        string barcodes = string.Empty;
                        for (int j = 0; j < packQty; j++)
                        {
                            int newRow = j + 1;
                            string barcode = barcodeData + bNo.ToString();
                            long newBarcodeMstId = 0, bId = 0;
                            barcodeMstId++;
                            bid++;
                            long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out newBarcodeMstId);
                            long.TryParse(bidCombination + bid.ToString(), out bId);
                            sb.AppendLine(_fqh.LandevelBarcodeMstInsertForH(newBarcodeMstId, barcode, bmid,
                                transDate, rowData));
                            sb.AppendLine(_fqh.InsertLandevelBarcodeSeries(newBarcodeMstId, barcodeData, bNo));
                            sb.AppendLine(_fqh.InsertBarcodeRatesH(newBarcodeMstId, rowData, bId,
                                 branchId,transDate));
                            sb.AppendLine(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, newRow, bId, newBarcodeMstId,
                                inputQty, outputQty, tableId, binid));
                            sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForRGFH(transId, 0, newRow, bId,
                            newBarcodeMstId, inputQty, outputQty));
                            if (slData.RequiredStockValuationPostings)
                            {
                                sb.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, newRow, bId, newBarcodeMstId
                                    , inputQty, tableId, binid,rate,decimal.Zero));
                            }
                            // Commas go only between barcodes, as in the header batch builder.
                            if ((j + 1) < packQty)
                            {
                                barcodes = barcodes + barcode + ",";
                            }
                            else
                            {
                                barcodes += barcode;
                            }
                            bNo = GetMaxBNoInStr(bNo);
                        }
                        // The generated list goes to XGeneratedIds and, if present, to HBarcodes.
                        rowData.AssignKeyValue(FCols.XGeneratedIds.ToString(), barcodes);
                        if (rowData._MyDict.ContainsKey("HBarcodes"))
                        {
                            rowData.AssignKeyValue("HBarcodes", barcodes);
                        }
                    }                    
                }
            }
            
            return sb.ToString();
        }
        #endregion
        #region Latest

        /// <summary>
        /// Gives a barcode master id to every grid barcode whose Id is 0. It first looks for an
        /// existing master record with the same barcode text and product; if there is none, it
        /// mints a new id from the shared counter. Each id is then copied to the other rows that
        /// hold the same text for the same product, so duplicates across rows share one id.
        /// </summary>
        private void AssingBarocodeIdToSource(List<FTransDynamicData> bodysourcelist)
        {
            // Only rows that have the ValueGridField column and at least one barcode with Id 0 are
            // candidates.
            IEnumerable<FTransDynamicData> r1 = bodysourcelist.Where(mainRowData =>
            {
                if (mainRowData._MyDict != null)
                {
                    if (mainRowData._MyDict.ContainsKey(FCols.ValueGridField.ToString()))
                    {

                        return new FIDevExpHelper().GetBarcodeList(mainRowData).ToList()
                        .Where(x => x.Id.Equals(0)).ToList().Count>0;
                    }
                }
                return false;
            });
            if (r1 != null && r1.Count() > 0)
            {
                List<FTransDynamicData> mainRows = r1.ToList();
                if (mainRows != null && mainRows.Count > 0)
                {
                    for (int i = 0; i < mainRows.Count; i++)
                    {
                        // The barcodes are fetched again and filtered to Id 0, so items already
                        // updated through another row are skipped.
                        List<CommonMstData> barcodes = new FIDevExpHelper().GetBarcodeList(mainRows[i]).Where(x=>x.Id.Equals(0)).ToList();
                        if (barcodes != null && barcodes.Count > 0 )
                        {
                            for (int j = 0; j < barcodes.Count; j++)
                            {
                                if(barcodes[j].Id==0)
                                {
                                    // The barcode text has its single quotes doubled; the product
                                    // id comes from the row's product selection.
                                    string query = "Select  a.BarcodeId from dbo.FBarcodeMst a\r\n" +
                                       "where barcode = '" + (barcodes[j].Name ?? string.Empty).Replace("'", "''") + "' and ProductId = "
                                       + mainRows[i].GetCMDTValue(FCols.XProductId.ToString()).Id.ToString();
                                    string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                                    if (!string.IsNullOrEmpty(result))
                                    {
                                        long existingBarcodeId = 0;
                                        // If the text does not parse, the id becomes 0 and the
                                        // barcode stays unassigned.
                                        Int64.TryParse(result, out existingBarcodeId);
                                        barcodes[j].Id = existingBarcodeId;
                                        AssingBarocodeIdToExistingBarcodeName(barcodes[j].Name,
                                        mainRows[i].GetCMDTValue(FCols.XProductId.ToString()).Id,
                                        existingBarcodeId,bodysourcelist);
                                    }
                                    else
                                    {
                                        long newBarcodeMstId = 0;
                                        // Only the master counter advances here. BIds are handled
                                        // later, by AssingBIdToSource.
                                        barcodeMstId++;
                                        long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out newBarcodeMstId);
                                        barcodes[j].Id = newBarcodeMstId;
                                        AssingBarocodeIdToExistingBarcodeName(barcodes[j].Name,
                                            mainRows[i].GetCMDTValue(FCols.XProductId.ToString()).Id, 
                                            newBarcodeMstId,bodysourcelist);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies a barcode id to other rows of the same product that list the same barcode text
        /// and still have Id 0. In each such row only the first item with that text is updated, and
        /// only while its Id is 0.
        /// </summary>
        private void AssingBarocodeIdToExistingBarcodeName(string barcodeName,long productId,long barcodeId,
            List<FTransDynamicData> bodysourcelist)
        {
            IEnumerable<FTransDynamicData> r1 = bodysourcelist.Where(mainRowData =>
            {
                if (mainRowData._MyDict != null)
                {
                    if (mainRowData._MyDict.ContainsKey(FCols.ValueGridField.ToString()))
                    {
                        return new FIDevExpHelper().GetBarcodeList(mainRowData).ToList()
                        .Where(x => x.Id.Equals(0) &&
                        x.Name.Equals(barcodeName)).ToList().Count > 0;
                    }
                }
                return false;
            });
            if (r1 != null && r1.Count() > 0)
            {
                List<FTransDynamicData> mainRows = r1.ToList();
                if (mainRows != null && mainRows.Count > 0)
                {
                    for (int i = 0; i < mainRows.Count; i++)
                    {
                        if(mainRows[i].GetCMDTValue(FCols.XProductId.ToString()).Id.Equals(productId))
                        {
                            List<CommonMstData> barcodes = new FIDevExpHelper().
                            GetBarcodeList(mainRows[i]).Where(x => x.Name.Equals(barcodeName)).ToList();
                            if (barcodes != null && barcodes.Count > 0 && barcodes[0].Id == 0)
                            {
                                barcodes[0].Id = barcodeId;
                            }
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when barcodes may carry several rate sets. For new rows, or for a transaction
        /// not yet saved, each barcode that already has a BId is checked against FBRates with the
        /// row's rates. When no stored BId matches, a new BId is minted and applied both to this
        /// barcode and to other rows with the same rates that hold the same barcode under the old
        /// BId.
        /// </summary>
        private void AssingExistsBIdToSource(List<FTransDynamicData> bodysourcelist,
            FTransDynamicData headerData, long edittransid)
        {
            if(LoginUserOptions.AllowBarcodeMultipleRates)
            {
                IEnumerable<FTransDynamicData> r1 = bodysourcelist.Where(mainRowData =>
                {
                    if (mainRowData._MyDict != null)
                    {
                        if (mainRowData._MyDict.ContainsKey(FCols.ValueGridField.ToString()))
                        {
                            return new FIDevExpHelper().GetBarcodeList(mainRowData).ToList()
                            .Where(x => x.ParentId > 0).ToList().Count > 0;
                        }
                    }
                    return false;
                });
                if (r1 != null && r1.Count() > 0)
                {
                    List<FTransDynamicData> mainRows = r1.ToList();
                    if (mainRows != null && mainRows.Count > 0)
                    {
                        for (int i = 0; i < mainRows.Count; i++)
                        {
                            // Saved rows of a transaction being edited keep their BIds; only
                            // unsaved rows, or any row of a new transaction, are rechecked.
                            if (mainRows[i].GetIntTValue(FCols.XRowNo.ToString()) <= 0
                                || edittransid <= 0)
                            {
                                List<CommonMstData> barcodes = new FIDevExpHelper().GetBarcodeList(mainRows[i]).Where(x => x.ParentId > 0).ToList();
                                if (barcodes != null && barcodes.Count > 0)
                                {
                                    for (int j = 0; j < barcodes.Count; j++)
                                    {
                                        long heaederBId = ValidateBarcodeWithRatesCombination(
                                            barcodes[j].Id.ToString(), mainRows[i], headerData);
                                        // A result of 0 means no stored rate set matches these
                                        // rates on the lookup date, so the old BId cannot be kept.
                                        if (heaederBId <= 0)
                                        {
                                            long bId = 0;
                                            bid++;
                                            long.TryParse(bidCombination + bid.ToString(), out bId);
                                            // Other rows are updated first, because they are
                                            // matched by the old BId, which is only then
                                            // overwritten on this item.
                                            AssingBIdToExistingRates1(mainRows[i], bId, bodysourcelist,
                                            barcodes[j].Id, barcodes[j].ParentId, edittransid);
                                            barcodes[j].ParentId = bId;
                                        }
                                    }
                                }
                            }
                            
                        }
                    }
                }
            }
            
        }
        /// <summary>
        /// Replaces an old BId with a new one on rows whose six rate values all equal the given
        /// row's. A matching row must list this barcode id under the old BId, and only its first
        /// barcode item is changed, provided it matches. Saved rows of an edited transaction are
        /// left alone.
        /// </summary>
        private void AssingBIdToExistingRates1(FTransDynamicData rowData, long bId,
            List<FTransDynamicData> bodysourcelist, 
            long barcodeId, long existBId, long edittransid)
        {
            // PRate, PCost, RSP, MRP, RSPDiscRate and RSPDisc must all be equal. The given row
            // matches itself, so it is included.
            List<FTransDynamicData> toBeUpdatedRows = bodysourcelist.Where(x =>
                x.GetDecimalTValue(FCols.XPRate.ToString()).Equals
                (rowData.GetDecimalTValue(FCols.XPRate.ToString())) &&
                x.GetDecimalTValue("PCost").Equals
                (rowData.GetDecimalTValue("PCost")) &&
                x.GetDecimalTValue(FCols.XRSP.ToString()).Equals
                (rowData.GetDecimalTValue(FCols.XRSP.ToString())) &&
                x.GetDecimalTValue(FCols.XMRP.ToString()).Equals
                (rowData.GetDecimalTValue(FCols.XMRP.ToString())) &&
                x.GetDecimalTValue("RSPDiscRate").Equals
                (rowData.GetDecimalTValue("RSPDiscRate")) &&
                x.GetDecimalTValue("RSPDisc").Equals
                (rowData.GetDecimalTValue("RSPDisc"))).ToList();
            if (toBeUpdatedRows != null && toBeUpdatedRows.Count > 0)
            {
                IEnumerable<FTransDynamicData> dt = toBeUpdatedRows.Where(mainRowData =>
                {
                    if (mainRowData._MyDict != null)
                    {
                        if (mainRowData._MyDict.ContainsKey(FCols.ValueGridField.ToString()))
                        {
                            return new FIDevExpHelper().GetBarcodeList(mainRowData).ToList()
                            .Where(x => x.Id > 0 &&
                            x.Id.Equals(barcodeId) && x.ParentId.Equals(existBId)).ToList().Count > 0;
                        }
                    }
                    return false;
                });
                if (dt != null && dt.Count() > 0)
                {
                    List<FTransDynamicData> mainRows = dt.ToList();
                    if (mainRows != null && mainRows.Count > 0)
                    {
                        for (int i = 0; i < mainRows.Count; i++)
                        {
                            if (mainRows[i].GetIntTValue(FCols.XRowNo.ToString()) <= 0
                                || edittransid <= 0)
                            {
                                List<CommonMstData> barcodes = 
                                    new FIDevExpHelper().GetBarcodeList(mainRows[i]);
                                if (barcodes != null && barcodes.Count > 0 && barcodes[0].Id > 0
                                    && barcodes[0].Id == barcodeId && barcodes[0].ParentId > 0)
                                {
                                    barcodes[0].ParentId = bId;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Assigns a BId to every barcode that has none.
        /// When PRate, PCost, RSP, MRP, RSPDiscRate and RSPDisc match an existing FBRates
        /// entry of the barcode, that BId is reused; otherwise a new BId is generated
        /// and given to all rows with the same barcode and rates.
        /// </summary>
        /// <param name="bodysourcelist"></param>
        /// <param name="headerData"></param>
        /// <param name="edittransid"></param>
        private void AssingBIdToSource(List<FTransDynamicData> bodysourcelist, FTransDynamicData headerData,
            long edittransid)
        {
            // Existing BIds are rechecked first, so the pass below only sees barcodes that still
            // have no BId (ParentId 0).
            AssingExistsBIdToSource(bodysourcelist, headerData, edittransid);
                IEnumerable<FTransDynamicData> dt = bodysourcelist.Where(mainRowData =>
                {
                    if (mainRowData._MyDict != null)
                    {
                        if (mainRowData._MyDict.ContainsKey(FCols.ValueGridField.ToString()))
                        {
                            // Rows take part when at least one of their barcodes has no BId yet.
                            return new FIDevExpHelper().GetBarcodeList(mainRowData).ToList()
                            .Where(x => x.ParentId.Equals(0)).ToList().Count > 0;
                        }
                    }
                    return false;
                });
                if (dt != null && dt.Count() > 0)
                {
                    List<FTransDynamicData> mainRows = dt.ToList();
                    if (mainRows != null && mainRows.Count > 0)
                    {
                        for (int i = 0; i < mainRows.Count; i++)
                        {
                            List<CommonMstData> barcodes = new FIDevExpHelper().GetBarcodeList(mainRows[i]).
                            Where(x => x.ParentId.Equals(0)).ToList();
                            if (barcodes != null && barcodes.Count > 0)
                            {
                                for (int j = 0; j < barcodes.Count; j++)
                                {
                                    // Edited and new transactions follow the same steps here. An
                                    // existing FBRates BId for these rates is reused; otherwise a
                                    // new one is minted from bid and bidCombination. The chosen
                                    // BId is then shared with every row that has the same rates
                                    // and the same barcode id.
                                    if (edittransid > 0)
                                    {
                                        if (barcodes[j].ParentId > 0)
                                        {
                                            AssingBIdToExistingRates(mainRows[i],
                                             barcodes[j].ParentId, bodysourcelist, barcodes[j].Id);
                                        }
                                        else
                                        {
                                            // The lookup matches the barcode id plus the row's
                                            // rates, and vendor and date when those options are
                                            // on.
                                            long heaederBId = ValidateBarcodeWithRatesCombination(
                                                barcodes[j].Id.ToString(), mainRows[i], headerData);
                                            if (heaederBId > 0)
                                            {
                                                barcodes[j].ParentId = heaederBId;
                                                AssingBIdToExistingRates(mainRows[i],
                                                 heaederBId, bodysourcelist, barcodes[j].Id);
                                            }
                                            else
                                            {
                                                long bId = 0;
                                                bid++;
                                                long.TryParse(bidCombination + bid.ToString(), out bId);
                                                barcodes[j].ParentId = bId;
                                                AssingBIdToExistingRates(mainRows[i], bId, bodysourcelist,
                                                barcodes[j].Id);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For new transactions, the lookup and the minting
                                        // fallback are the same as above.
                                        long heaederBId = ValidateBarcodeWithRatesCombination(
                                            barcodes[j].Id.ToString(), mainRows[i], headerData);
                                        if (heaederBId > 0)
                                        {
                                            barcodes[j].ParentId = heaederBId;
                                            AssingBIdToExistingRates(mainRows[i],
                                             heaederBId, bodysourcelist, barcodes[j].Id);
                                        }
                                        else
                                        {
                                            long bId = 0;
                                            bid++;
                                            long.TryParse(bidCombination + bid.ToString(), out bId);
                                            barcodes[j].ParentId = bId;
                                            AssingBIdToExistingRates(mainRows[i], bId, bodysourcelist,
                                            barcodes[j].Id);
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
        }
        /// <summary>
        /// Gives a BId to rows whose six rate values all equal the given row's and that list this
        /// barcode id with no BId yet. Only the first barcode item of each matching row is set, and
        /// only when it has a positive Id and a zero ParentId. Rows already holding a BId keep it.
        /// </summary>
        private void AssingBIdToExistingRates(FTransDynamicData rowData, long bId ,
             List<FTransDynamicData> bodysourcelist,
             long barcodeId)
        {

            // The rate comparison uses decimal equality, so 10.0 and 10.00 count as equal.
            List<FTransDynamicData> toBeUpdatedRows = bodysourcelist.Where(x =>
                x.GetDecimalTValue(FCols.XPRate.ToString()).Equals
                (rowData.GetDecimalTValue(FCols.XPRate.ToString())) &&
                x.GetDecimalTValue("PCost").Equals
                (rowData.GetDecimalTValue("PCost")) &&
                x.GetDecimalTValue(FCols.XRSP.ToString()).Equals
                (rowData.GetDecimalTValue(FCols.XRSP.ToString())) &&
                x.GetDecimalTValue(FCols.XMRP.ToString()).Equals
                (rowData.GetDecimalTValue(FCols.XMRP.ToString())) &&
                x.GetDecimalTValue("RSPDiscRate").Equals
                (rowData.GetDecimalTValue("RSPDiscRate")) &&
                x.GetDecimalTValue("RSPDisc").Equals
                (rowData.GetDecimalTValue("RSPDisc"))).ToList();
            if (toBeUpdatedRows != null && toBeUpdatedRows.Count > 0)
            {
                IEnumerable<FTransDynamicData> dt = toBeUpdatedRows.Where(mainRowData =>
                {
                    if (mainRowData._MyDict != null)
                    {
                        if (mainRowData._MyDict.ContainsKey(FCols.ValueGridField.ToString()))
                        {
                            return new FIDevExpHelper().GetBarcodeList(mainRowData).ToList()
                            .Where(x => x.Id>0 &&
                            x.Id.Equals(barcodeId) && x.ParentId.Equals(0)).ToList().Count > 0;
                        }
                    }
                    return false;
                });
                if (dt != null && dt.Count() > 0)
                {
                    List<FTransDynamicData> mainRows = dt.ToList();
                    if (mainRows!=null && mainRows.Count>0)
                    {
                        for(int i=0;i< mainRows.Count; i++)
                        {
                           List<CommonMstData> barcodes = new FIDevExpHelper().GetBarcodeList(mainRows[i]);
                            if (barcodes != null && barcodes.Count > 0 && barcodes[0].Id > 0 && barcodes[0].ParentId == 0)
                            {
                                barcodes[0].ParentId = bId;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the BId of an FBRates entry for this barcode whose rates, creation date and,
        /// optionally, vendor match the row. It returns 0 when the barcode has rates but none
        /// match, and also when the barcode has no rates at all, since the outer block then selects
        /// nothing.
        /// </summary>
        private long ValidateBarcodeWithRatesCombination(string barcodeId, FTransDynamicData rowData
              , FTransDynamicData headerData)
        {
            long bidInt = 0;
            string query = string.Empty;
            DateTime tdate = headerData.GetDateTimeTValue(FCols.HTransDate.ToString());
            // With barcode age calculation off, the date compared is 1800-01-01, so only rate rows
            // stored with that date can match.
            if (!LoginUserOptions.EnableBarcodeAgeCalculation)
            {
                tdate = new DateTime(1800, 1, 1);
            }
            string condition = string.Empty;
            // With vendor-wise barcodes on, the match is limited to the header vendor's rate rows.
            if(LoginUserOptions.EnableVendorWiseBarcode)
            {
                condition = " and VendorId =" + 
                    headerData.GetCMDTValue(FCols.HVendorId.ToString()).Id.ToString(); 
            }
            decimal prate = rowData.GetDecimalTValue(FCols.XPRate.ToString());
            decimal mrp = rowData.GetDecimalTValue(FCols.XMRP.ToString());
            decimal rsp = rowData.GetDecimalTValue(FCols.XRSP.ToString());
            decimal rspdiscrate = rowData.GetDecimalTValue("RSPDiscRate");
            decimal rspDisc = rowData.GetDecimalTValue("RSPDisc");
            decimal pcost = rowData.GetDecimalTValue("PCost");
            // The date is formatted as yyyy-MM-dd for the CreatedDate comparison.
            string tdateN = tdate.ToString("yyyy-MM-dd");
            // The decimal values are put into the SQL as their text form. When several rows match,
            // sorting by BId descending returns the highest BId.
            query = " if exists(select BarcodeId from dbo.FBRates where BarcodeId=" + barcodeId + ") " +
                    "\r\nbegin \r\nif exists(select BarcodeId from dbo.FBRates where BarcodeId=" + 
                    barcodeId + " and PRate = " + prate.ToString() + " and MRP = " + mrp.ToString() + 
                    " and RSP = " + rsp.ToString() + " and RSPDiscRate = " + 
                    rspdiscrate.ToString() + " and RSPDisc = " + rspDisc.ToString() + 
                    " and PCost = " + pcost.ToString() + condition + " and CreatedDate='" + tdateN + "') " +
                    "\r\nbegin  \r\nselect top(1)  BId from dbo.FBRates  \r\nwhere BarcodeId=" + barcodeId +
                    " and PRate = " + prate.ToString() + "   and MRP = " + mrp.ToString() + " and RSP = " + 
                    rsp.ToString() + " and RSPDiscRate = " + rspdiscrate.ToString() + " and RSPDisc = " + 
                    rspDisc.ToString() + " and PCost = " + pcost.ToString() + condition + " and CreatedDate='"
                    + tdateN + "' order by BarcodeId,BId desc  " +
                    "\r\nend  \r\nelse  \r\nbegin   \r\nselect 0  \r\nend \r\nend";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result))
            {
                // If the result does not parse, 0 is returned, as for no match.
                Int64.TryParse(result, out bidInt);
            }
            return bidInt;
        }
        /// <summary>
        /// Output-side dispatch for a body row. It follows the input dispatch, but uses the
        /// barcodes that _fqh picks for the row and never generates barcode text.
        /// </summary>
        private string GetStockLedgerQueryWithBarcodeForSale(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData rowData
            , FTransDynamicData headerData, BFD bfd)
        {
            StringBuilder sbr = new StringBuilder();
            // Fetched for every row, though only the serial and batch builders use it.
            List<CommonMstData> barcodeList = _fqh.GetBarcodeList(slData, headerData, rowData);
            long productId = rowData.GetLongTValue(FCols.XIsSerialNoProduct.ToString());
            if (rowData.GetIntTValue(FCols.XIsNonInventory.ToString()).Equals(0))
            {
                if (slData.DoNotPostBarcodewise == 0)
                {
                    if (productId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct))
                    {
                        sbr.AppendLine(SerialNoBarcodeQueryPreparationForSale(transId, rno, slData, barcodeList, rowData, headerData));
                    }
                    else if (productId.Equals((long)MstIdsEnum.BatchBarcodeProduct) ||
                             productId.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) ||
                             productId.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) ||
                             productId.Equals((long)MstIdsEnum.BatchWithMultiUnits) ||
                             productId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                    {
                        sbr.AppendLine(BatchBarcodePreparationForSale(transId, rno, slData, barcodeList, rowData, headerData, bfd));
                    }
                    else
                    {
                        sbr.AppendLine(PrepareQueryForNonBarcodeProducts(transId, slData, rno, rowData, headerData));
                    }
                }
                else
                {
                    sbr.AppendLine(PrepareQueryForNonBarcodeProducts(transId, slData, rno, rowData, headerData));
                }

            }
            else
            {
                sbr.AppendLine(PrepareCYRARELBarcodeDetailsTableQuery(transId, slData, rno, rowData, headerData));
            }
            return sbr.ToString();
        }
        /// <summary>
        /// Non-inventory output rows write only a barcode detail row. A negative output is turned
        /// into a positive input: for example, an output of -3 becomes an input of 3 and an output
        /// of 0, replacing any input value.
        /// </summary>
        private string PrepareCYRARELBarcodeDetailsTableQuery(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder sb = new StringBuilder();
            long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
            decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
            if (outputQty < decimal.Zero)
            {
                inputQty = Math.Abs(outputQty);
                outputQty = decimal.Zero;
            }
            sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForCYRAREL(transId, rno, rno, barcodeId, barcodeId, inputQty, outputQty));
            return sb.ToString();
        }
        /// <summary>
        /// Posts an output row as one unit under its barcode id, with the same handling of negative
        /// output as the detail-only builder, and adds valuation when enabled.
        /// </summary>
        private string PrepareQueryForNonBarcodeProducts(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData rowData,
            FTransDynamicData headerData)
        {
            StringBuilder sb = new StringBuilder();
            long headerbmid = _fqh.GetBarcodeId(slData, headerData, rowData);
            long binId = _fqh.GetBinId(slData, headerData, rowData);
            decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
            if (outputQty < decimal.Zero)
            {
                inputQty = Math.Abs(outputQty);
                outputQty = decimal.Zero;
            }
            int tableId = _fqh.GetStockLedgerTabId(slData);
            decimal rate = _fqh.GetRate(slData, headerData, rowData);
            decimal cost = _fqh.GetCost(slData, headerData, rowData);
            sb.AppendLine(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, rno, headerbmid, headerbmid, inputQty, outputQty, tableId, binId));
            sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForCYRAREL(transId, rno, rno, headerbmid, headerbmid, inputQty, outputQty));
            if (slData.RequiredStockValuationPostings)
            {
                sb.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, rno, headerbmid, headerbmid, inputQty, tableId, binId, rate, cost));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Output-side serial builder. It posts each listed barcode that has a positive Id, writing
        /// master, rate, ledger and detail statements plus optional valuation. With more than one
        /// barcode, a barcode's TypeName, when it parses to a number, replaces the quantity for
        /// that barcode. Barcodes with Id 0 are skipped.
        /// </summary>
        private string SerialNoBarcodeQueryPreparationForSale(long transId, int rno, FTransStockLedgerData slData, List<CommonMstData> barcodeList,
            FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder sb = new StringBuilder();
            long headerbmid = _fqh.GetBarcodeId(slData, headerData, rowData);
            long binId = _fqh.GetBinId(slData, headerData, rowData);
            decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
            int tableId = _fqh.GetStockLedgerTabId(slData);
            decimal rate = _fqh.GetRate(slData, headerData, rowData);
            decimal cost = _fqh.GetCost(slData, headerData, rowData);
            long branchId = headerData.GetCMDTValue(FCols.HVendorId.ToString()).Id;
            DateTime transDate = headerData.GetDateTimeTValue(FCols.HTransDate.ToString());
            // A negative output is first turned into a positive input, so a return posts as stock
            // coming in.
            if (outputQty < decimal.Zero)
            {
                inputQty = Math.Abs(outputQty);
                outputQty = decimal.Zero;
            }
            if (barcodeList != null && barcodeList.Count > 0)
            {
                // A still-negative quantity becomes -1 before the per-barcode quantities are
                // applied.
                if (inputQty < decimal.Zero)
                {
                    inputQty = decimal.MinusOne;
                }
                if (outputQty < decimal.Zero)
                {
                    outputQty = decimal.MinusOne;
                }
                for (int i = 0; i < barcodeList.Count(); i++)
                {
                    int newrno = i + 1;
                    // A single barcode keeps the row's quantity; only lists of two or more use
                    // TypeName quantities. For example, with TypeNames "2" and "3" and an output
                    // of 5, the lines post outputs of 2 and 3.
                    if (barcodeList.Count > 1)
                    {
                        if (inputQty > decimal.Zero && !string.IsNullOrEmpty(barcodeList[i].TypeName))
                        {
                            decimal quantity = decimal.Zero;
                            Decimal.TryParse(barcodeList[i].TypeName, out quantity);
                            if (quantity > decimal.Zero)
                            {
                                inputQty = quantity;
                            }
                        }
                        if (outputQty > decimal.Zero && !string.IsNullOrEmpty(barcodeList[i].TypeName))
                        {
                            decimal quantity = decimal.Zero;
                            Decimal.TryParse(barcodeList[i].TypeName, out quantity);
                            if (quantity > decimal.Zero)
                            {
                                outputQty = quantity;
                            }
                        }
                        // Negative quantities take the negated TypeName value, so the sign is
                        // kept.
                        if (inputQty < decimal.Zero && !string.IsNullOrEmpty(barcodeList[i].TypeName))
                        {
                            decimal quantity = decimal.Zero;
                            Decimal.TryParse(barcodeList[i].TypeName, out quantity);
                            if (quantity != decimal.Zero)
                            {
                                inputQty = -quantity;
                            }
                        }
                        if (outputQty < decimal.Zero && !string.IsNullOrEmpty(barcodeList[i].TypeName))
                        {
                            decimal quantity = decimal.Zero;
                            Decimal.TryParse(barcodeList[i].TypeName, out quantity);
                            if (quantity != decimal.Zero)
                            {
                                outputQty = -quantity;
                            }
                        }
                    }

                    if (barcodeList[i].Id > 0)
                    {
                        sb.AppendLine(_fqh.LandevelBarcodeMstInsertForB(barcodeList[i].Id, barcodeList[i].Name, headerbmid,
                            transDate, rowData));
                        // The adhoc rate insert gets the transaction date and the barcode's BId,
                        // with the value read from the HVendorId column as branch.
                        sb.AppendLine(_fqh.InsertBarcodeRatesForAdhocStock(barcodeList[i].Id, rowData,
                            headerData.GetDateTimeTValue(FCols.HTransDate.ToString()), 
                            barcodeList[i].ParentId,branchId));

                        sb.Append(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, newrno, barcodeList[i].ParentId, barcodeList[i].Id,
                            inputQty, outputQty, tableId, binId));

                        // The detail statement passes rno as the sub-row, while the ledger and
                        // valuation lines pass newrno.
                        sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForCYRAREL(transId, rno, rno, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            sb.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, newrno, barcodeList[i].ParentId, barcodeList[i].Id,
                            inputQty, tableId, binId, rate, cost));
                        }
                    }

                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Output-side batch builder. Listed barcodes with a positive Id post ledger and detail
        /// lines plus optional valuation. Those with Id 0 get a new master id, BId, master insert
        /// and adhoc rates, unless creation is disabled, in which case they are skipped. TypeName
        /// quantities apply as in the serial sale builder.
        /// </summary>
        private string BatchBarcodePreparationForSale(long transId, int rno, FTransStockLedgerData slData, List<CommonMstData> barcodeList,
            FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            StringBuilder sb = new StringBuilder();
            long headerbmid = _fqh.GetBarcodeId(slData, headerData, rowData);            
            long binId = _fqh.GetBinId(slData, headerData, rowData);
            decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
            int tableId = _fqh.GetStockLedgerTabId(slData);
            decimal rate = _fqh.GetRate(slData, headerData, rowData);
            decimal cost = _fqh.GetCost(slData, headerData, rowData);
            long branchId = headerData.GetCMDTValue(FCols.HVendorId.ToString()).Id;
            DateTime transDate = headerData.GetDateTimeTValue(FCols.HTransDate.ToString());
            // Negative output becomes positive input, as in the other sale builders.
            if (outputQty < decimal.Zero)
            {
                inputQty = Math.Abs(outputQty);
                outputQty = decimal.Zero;
            }

            if (barcodeList != null && barcodeList.Count > 0)
            {
                for (int i = 0; i < barcodeList.Count(); i++)
                {
                    int newrno = i + 1;                   
                    // Per-barcode quantities apply only when the row lists two or more barcodes.
                    if (barcodeList.Count>1)
                    {
                        if (inputQty > decimal.Zero && !string.IsNullOrEmpty(barcodeList[i].TypeName))
                        {
                            decimal quantity = decimal.Zero;
                            Decimal.TryParse(barcodeList[i].TypeName, out quantity);
                            if(quantity>decimal.Zero)
                            {
                                inputQty = quantity;
                            }                            
                        }
                        if (outputQty > decimal.Zero && !string.IsNullOrEmpty(barcodeList[i].TypeName))
                        {
                            decimal quantity = decimal.Zero;
                            Decimal.TryParse(barcodeList[i].TypeName, out quantity);
                            if (quantity > decimal.Zero)
                            {
                                outputQty = quantity;
                            }
                        }
                        if (inputQty < decimal.Zero && !string.IsNullOrEmpty(barcodeList[i].TypeName))
                        {
                            decimal quantity = decimal.Zero;
                            Decimal.TryParse(barcodeList[i].TypeName, out quantity);
                            if (quantity != decimal.Zero)
                            {
                                inputQty = -quantity;
                            }
                        }
                        if (outputQty < decimal.Zero && !string.IsNullOrEmpty(barcodeList[i].TypeName))
                        {
                            decimal quantity = decimal.Zero;
                            Decimal.TryParse(barcodeList[i].TypeName, out quantity);
                            if (quantity != decimal.Zero)
                            {
                                outputQty = -quantity;
                            }
                        }
                    }  
                    
                    if (barcodeList[i].Id > 0)
                    {
                        sb.AppendLine(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, newrno, barcodeList[i].ParentId, barcodeList[i].Id,
                        inputQty, outputQty, tableId, binId));
                        sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForCYRAREL(transId, rno, newrno, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            sb.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, newrno, 
                                barcodeList[i].ParentId, barcodeList[i].Id,
                            inputQty, tableId, binId, rate, cost));
                        }
                    }
                    else if(!LoginUserOptions.DisableBarcodeCreation)
                    {
                        long newBarcodeMstId = 0, bId = 0;
                        barcodeMstId++;
                        bid++;
                        long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out newBarcodeMstId);
                        long.TryParse(bidCombination + bid.ToString(), out bId);
                        sb.AppendLine(_fqh.LandevelBarcodeMstInsertForB(newBarcodeMstId, barcodeList[i].Name, headerbmid,
                            transDate, rowData));
                        sb.AppendLine(_fqh.InsertBarcodeRatesForAdhocStock(newBarcodeMstId, rowData,
                            headerData.GetDateTimeTValue(FCols.HTransDate.ToString()), bId,branchId));
                        sb.AppendLine(_fqh.PrepareStockLedgerQueryForCYRAREL(transId, rno, newrno, bId, newBarcodeMstId,
                            inputQty, outputQty, tableId, binId));
                        sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForCYRAREL(transId, rno, newrno, bId, newBarcodeMstId, inputQty, outputQty));
                        if (slData.RequiredStockValuationPostings)
                        {
                            sb.AppendLine(_fqh.PrepareStockValuationQueryForCYRAREL(transId, rno, newrno, 
                                bId, newBarcodeMstId,
                            inputQty, tableId, binId, rate, cost));
                        }
                    }
                    
                }
            }
            return sb.ToString();
        }
        #endregion
        //barcode on hold
        #region
        public string CYRARELHoldStockQueryPreparation(FTransStockLedgerData slData, long transId, BFD bfd, FTransDynamicData headerData, FusilMenuItemData fmData)
        {
            // Builds hold-stock statements for an output transaction's unsaved rows. It returns an
            // empty string for any other type. Unlike the stock entry points, it loads no counters
            // and does not reset the series map.
            StringBuilder sb = new StringBuilder();
            string transBarcodeType = slData.TransBarcodeType;
            // Only the configured type is used as a fallback; the quantity-based override of the
            // stock entry points is not applied.
            if (string.IsNullOrEmpty(slData.TransBarcodeType))
            {
                TransConfigHelper transConfigHelper = new TransConfigHelper();
                transBarcodeType = transConfigHelper.GetCYRARELTransBarcodeTypes(fmData);
            }
            if (transBarcodeType.Equals(TransBarcodeTypes.OutputTransaction.ToString()))
            {
                List<FTransDynamicData> bodysourcelist =
                   new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
                if (bodysourcelist != null && bodysourcelist.Count > 0)
                {
                    for (int i = 0; i < bodysourcelist.Count; i++)
                    {
                        FTransDynamicData rowData = bodysourcelist[i];
                        // Rows must pass the ledger's conditions and have a non-zero key value.
                        if (rowData != null && _fqh.ConditionCheckProcess(slData, rowData))
                        {
                            if (rowData.GetDecimalTValue(slData.Key) != decimal.Zero)
                            {
                                int rowNo = rowData.GetIntTValue(FCols.XRowNo.ToString());
                                // Only rows with XRowNo 0, meaning not yet saved, get hold
                                // statements, numbered by HRowNo.
                                if (rowNo == 0)
                                {
                                    rowNo = rowData.GetIntTValue(FCols.HRowNo.ToString());
                                    sb.AppendLine(GetHoldStockQueryWithBarcodeForSale(transId, slData,
                                    rowNo, rowData, headerData, bfd));
                                }
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Dispatches a hold row by product kind. Non-inventory rows produce nothing, and
        /// DoNotPostBarcodewise is not consulted. Other kinds post one hold line and one detail
        /// line with parent id 0.
        /// </summary>
        private string GetHoldStockQueryWithBarcodeForSale(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData rowData
           , FTransDynamicData headerData, BFD bfd)
        {
            StringBuilder sbr = new StringBuilder();
            List<CommonMstData> barcodeList = _fqh.GetBarcodeList(slData, headerData, rowData);
            long productId = rowData.GetLongTValue(FCols.XIsSerialNoProduct.ToString());
            if (rowData.GetIntTValue(FCols.XIsNonInventory.ToString()).Equals(0))
            {
                if (productId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct))
                {
                    sbr.AppendLine(HoldSerialNoBarcodeQueryPreparationForSale(transId, rno, slData, barcodeList, rowData, headerData));
                }
                else if (productId.Equals((long)MstIdsEnum.BatchBarcodeProduct) ||
                         productId.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) ||
                         productId.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) ||
                         productId.Equals((long)MstIdsEnum.BatchWithMultiUnits) ||
                         productId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                {
                    sbr.AppendLine(HoldBatchBarcodePreparationForSale(transId, rno, slData, barcodeList, rowData, headerData, bfd));
                }
                else
                {
                    long headerbmid = _fqh.GetBarcodeId(slData, headerData, rowData);
                    long binId = _fqh.GetBinId(slData, headerData, rowData);
                    decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
                    decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
                    int tableId = _fqh.GetStockLedgerTabId(slData);

                    // The hold entry and its detail row both use the row's barcode id, with 0 as
                    // the parent.
                    sbr.AppendLine(_fqh.PrepareHoldStockQuery(transId, rno, rno, 0, headerbmid, inputQty, outputQty, tableId, binId));
                    sbr.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForCYRAREL(transId, rno, rno, 0,headerbmid, inputQty, outputQty));
                }

            }
            return sbr.ToString();
        }
        /// <summary>
        /// Posts one hold line and one detail line for each listed serial barcode. Positive
        /// quantities become 1 and negative ones -1, so each serial counts as a single unit either
        /// way.
        /// </summary>
        private string HoldSerialNoBarcodeQueryPreparationForSale(long transId, int rno, FTransStockLedgerData slData, List<CommonMstData> barcodeList, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder sb = new StringBuilder();
            long binId = _fqh.GetBinId(slData, headerData, rowData);
            decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
            int tableId = _fqh.GetStockLedgerTabId(slData);
            if (barcodeList != null && barcodeList.Count > 0)
            {
                if (inputQty > decimal.Zero)
                {
                    inputQty = decimal.One;
                }
                else if (inputQty < decimal.Zero)
                {
                    inputQty = decimal.MinusOne;
                }
                if (outputQty > decimal.Zero)
                {
                    outputQty = decimal.One;
                }
                else if (outputQty < decimal.Zero)
                {
                    outputQty = decimal.MinusOne;
                }
                // An empty or null barcode list produces nothing.
                for (int i = 0; i < barcodeList.Count(); i++)
                {
                    int newrno = i + 1;
                    sb.Append(_fqh.PrepareHoldStockQuery(transId, rno, newrno, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, outputQty, tableId, binId));
                    sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForCYRAREL(transId, rno, newrno, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, outputQty));
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Posts each listed batch barcode with the row's full quantities, unclamped, in hold and
        /// detail lines under sub-rows 1, 2, and so on.
        /// </summary>
        private string HoldBatchBarcodePreparationForSale(long transId, int rno, FTransStockLedgerData slData, List<CommonMstData> barcodeList,
            FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            StringBuilder sb = new StringBuilder();
            long binId = _fqh.GetBinId(slData, headerData, rowData);
            decimal inputQty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal outputQty = _fqh.GetOutputQty(slData, headerData, rowData);
            int tableId = _fqh.GetStockLedgerTabId(slData);
            if (barcodeList != null && barcodeList.Count > 0)
            {
                for (int i = 0; i < barcodeList.Count(); i++)
                {
                    int newrno = i + 1;
                    sb.Append(_fqh.PrepareHoldStockQuery(transId, rno, newrno, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, outputQty, tableId, binId));
                    sb.AppendLine(_fqh.PrepareProductBarcodeDetailsQueryForCYRAREL(transId, rno, newrno, barcodeList[i].ParentId, barcodeList[i].Id, inputQty, outputQty));
                }
            }
            return sb.ToString();
        }
        #endregion
        #region validation for CYRAREL

        /// <summary>
        /// Returns true when the header has no work-order-completed column or its flag is false. It
        /// returns false only when the column exists and is true, which stops stock posting for the
        /// body.
        /// </summary>
        private bool WOIValidationForCYRAREL(FTransDynamicData headerData)
        {
            bool status = false;
            if(headerData._MyDict.ContainsKey(FCols.HIsWorkOrderCompleted.ToString()))
            {
                if(!headerData.GetBooleanTValue(FCols.HIsWorkOrderCompleted.ToString()))
                {
                    status = true;
                }
            }
            else
            {
                status = true;
            }
            return status;
        }
        #endregion
        /// <summary>
        /// Reads the header's HBarcodesList. It returns an empty list when the value is missing or
        /// is not a list of CommonMstData, so callers can test Count without a null check.
        /// </summary>
        public List<CommonMstData> GetHBarcodeList(FTransDynamicData rowData)
        {
            if (rowData.GetTValue("HBarcodesList".ToString()) != null &&
                 rowData.GetTValue("HBarcodesList") is List<CommonMstData>)
            {
                List<CommonMstData> obj = rowData.GetTValue("HBarcodesList".ToString()) as List<CommonMstData>;
                if (obj != null)
                {
                    return obj;
                }
            }
            return new List<CommonMstData>();
        }
    }
}
