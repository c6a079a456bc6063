/*
 * Builds SQL text for the stock postings of one transaction: stock ledger, stock valuation, hold
 * stock, barcode detail and barcode rate rows. The getter methods read each posted value from
 * either the header data or the current row data, as directed by the stock-ledger settings in
 * slData. The Prepare methods turn those values into a column-to-value dictionary and hand it to
 * _pqh.PrepareInsertQuery, returning the statement as a string. StockValuationQueryPreparation and
 * WithoutBarcodeInventoryPreparation pair the getters with the builders, and
 * GetHoldStockQueryForBody walks the body screens and delegates to module-specific builders.
 * Statements are joined line by line into one string for the caller.
 */
#region References

using System;
using System.Collections.Generic;
using System.Linq;

using System.Text;
using TellaDex.Helpers;
using CalveRel.Constants;
using CalroVio.Enums;
using FI_SessionLib.Constants;

using Newtonsoft.Json;
using System.Data;
using System.Data.OleDb;

using FI_TransDesigner.Enums;
using FI_TransDesigner.TransData;
using LandevelQueryHelper = FI_TransDesigner.Helpers.LandevelQueryHelper;
using CalroVio.Enums;

#endregion

namespace FI_TransDesigner.Helpers
{
    public partial struct LandevelQueryHelper
    {
        #region LandevelQueryHelper
        /// <summary>
        /// Collects hold-stock statements for every body screen that has stock-ledger settings. For
        /// each such screen it resolves the body definition with GetBFD and loads that body's rows.
        /// It then appends one statement per ledger setting whose Key is filled in. The result is
        /// an empty string when no screen qualifies, when a body has no rows, or when the module is
        /// neither CYRAREL nor ERP.
        /// </summary>
        private string GetHoldStockQueryForBody(long transId, FTransFeaturesData configData, FTransDynamicData headerData, LandevelMenuItemData fmData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            StringBuilder sb = new StringBuilder();
            // Only screens whose address starts with "B" and that carry at least one ledger
            // setting are kept. ToList returns an empty list rather than null when nothing
            // matches, so the count test is what decides. Where throws if screenFunctionalityList
            // itself is null.
            var filteredList = screenFunctionalityList.Where(x => x.address.StartsWith("B") && x._screenLevelStockLedgerList.Count() > 0).ToList();
            if (filteredList != null && filteredList.Count() > 0)
            {
                for (int j = 0; j < filteredList.Count(); j++)
                {
                    LandevelDesignerHelper _fdh = new LandevelDesignerHelper();
                    // bd is the body definition for this screen's address, looked up in
                    // configData; it is what the module builders receive.
                    var bd = _fdh.GetBFD(filteredList[j].address, configData);
                    if (filteredList[j]._screenLevelStockLedgerList.Count() > 0)
                    {
                        FIDevExpHelper fdx = new FIDevExpHelper();
                        // The rows only act as a gate here: a body with no rows posts nothing, and
                        // the rows themselves are not passed on, since the builders get bd
                        // instead.
                        var rowDataL = fdx.GetBodyDataSource(bd).ToList();
                        if (rowDataL != null && rowDataL.Count > 0)
                        {
                            for (int i = 0; i < filteredList[j]._screenLevelStockLedgerList.Count(); i++)
                            {
                                // Ledger settings with a null or empty Key are skipped silently,
                                // and the remaining ones are emitted in list order.
                                if (!string.IsNullOrEmpty(filteredList[j]._screenLevelStockLedgerList[i].Key))
                                {
                                    // Only the CYRAREL and ERP modules post held stock; any other
                                    // module yields an empty string. Both branches call a method
                                    // with the same name on different builder classes.
                                    switch (fmData.Module)
                                    {
                                        case "CYRAREL":
                                            sb.AppendLine(new CYRARELStockLederBarcodeQuery().CYRARELHoldStockQueryPreparation(filteredList[j]._screenLevelStockLedgerList[i], transId, bd, headerData, fmData));
                                            break;

                                        case "ERP":
                                            sb.AppendLine(new ERPStockLederBarcodeQuery().CYRARELHoldStockQueryPreparation(filteredList[j]._screenLevelStockLedgerList[i], transId, bd, headerData, fmData));
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Each AppendLine adds a line break even when a builder returns an empty string, so
            // the text can contain blank lines.
            return sb.ToString();
        }

        /// <summary>
        /// Resolves barcode, bin, input and output quantity, rate and tab id from the header and
        /// row data according to slData, then builds a single FStockValuation insert. PRNo is
        /// copied from rno and CRNo is fixed at 0. For example, rno 3 gives RNo 3, PRNo 3 and CRNo
        /// 0.
        /// </summary>
        public string StockValuationQueryPreparation(FTransStockLedgerData slData, FTransDynamicData headerData, long transId, FTransDynamicData rowData, int rno)
        {
            var barcodeId = GetBarcodeId(slData, headerData, rowData);
            var binId = GetBinId(slData, headerData, rowData);
            var inputQty = GetInputQty(slData, headerData, rowData);
            var outputQty = GetOutputQty(slData, headerData, rowData);
            // When slData.Rate is empty, GetRate falls back to the header's ICost value, so the
            // valuation row still carries a rate.
            decimal rate = this.GetRate(slData, headerData, rowData);
            // This is 0 when slData.TabId is empty. Otherwise it is the integer value of the named
            // StockLedgerTabIds member.
            int tabId = this.GetStockLedgerTabId(slData);
            int prNo = rno;
            long crNo = 0;
            return PrepareStockValuationQuery(transId, rno, prNo, crNo, barcodeId, inputQty, outputQty, tabId, binId, rate);
        }

        /// <summary>
        /// Column names come from FStockLedgerTableColumns member names, apart from the literal
        /// "Rate" key. The values go into the dictionary unformatted, and turning them into SQL is
        /// left to _pqh.PrepareInsertQuery.
        /// </summary>
        internal string PrepareStockValuationQuery(long transId, int rno, int prNo, long crNo, long barcodeId, decimal inputQty, decimal outputQty, int tabId, long binId, decimal rate)
        {
            Dictionary<string, object> _FQC = new Dictionary<string, object>{
                 { FStockLedgerTableColumns.TransId.ToString(), transId},
                 { FStockLedgerTableColumns.RNo.ToString(), rno},
                 { FStockLedgerTableColumns.PRNo.ToString(), prNo},
                 { FStockLedgerTableColumns.CRNo.ToString(), crNo},
                 { FStockLedgerTableColumns.BarcodeId.ToString(), barcodeId},
                 { FStockLedgerTableColumns.InputQty.ToString(), inputQty},
                 { FStockLedgerTableColumns.OutputQty.ToString(), outputQty},
                 { FStockLedgerTableColumns.TabId.ToString(), tabId},
                 { FStockLedgerTableColumns.BinId.ToString(), binId},
                 { "Rate", rate},
            };
            return _pqh.PrepareInsertQuery("FStockValuation", _FQC);
        }

        /// <summary>
        /// CYRAREL variant of the valuation row. The crNo argument is stored in the BId column
        /// rather than CRNo, only inputQty is posted, as Qty, and Cost is added. For example, crNo
        /// 12 and inputQty 5 give BId 12 and Qty 5.
        /// </summary>
        internal string PrepareStockValuationQueryForCYRAREL(long transId, int rno, int prNo, long crNo, long barcodeId, decimal inputQty, int tabId, long binId, decimal rate, decimal cost)
        {
            Dictionary<string, object> _FQC = new Dictionary<string, object>{
                 { FStockLedgerTableColumns.TransId.ToString(), transId},
                 { FStockLedgerTableColumns.RNo.ToString(), rno},
                 { FStockLedgerTableColumns.PRNo.ToString(), prNo},
                 { FStockLedgerTableColumns.BarcodeId.ToString(), barcodeId},
                 { FStockLedgerTableColumns.BId.ToString(), crNo},
                 { "Qty", inputQty},
                 { FStockLedgerTableColumns.TabId.ToString(), tabId},
                 { FStockLedgerTableColumns.BinId.ToString(), binId},
                 { "Rate", rate},
                 { "Cost", cost},
            };
            // The valuation rows for CYRAREL go to FI_Trans_CYRAREL_StockValuation, not
            // FStockValuation, and carry Cost as well as Rate.
            return _pqh.PrepareInsertQuery(CalroVio.Enums.FTables.FI_Trans_CYRAREL_StockValuation.ToString(), _FQC);
        }

        /// <summary>
        /// Always builds an FStockLedger insert from the resolved values. It appends a matching
        /// FStockValuation insert only when slData.RequiredStockValuationPostings is set. Both
        /// statements receive exactly the same values, so the valuation row mirrors the ledger row.
        /// PRNo equals rno and CRNo is 0, as in StockValuationQueryPreparation.
        /// </summary>
        public string WithoutBarcodeInventoryPreparation(FTransStockLedgerData slData, FTransDynamicData headerData, long transId, FTransDynamicData rowData, int rno)
        {
            StringBuilder sb = new StringBuilder();
            var barcodeId = GetBarcodeId(slData, headerData, rowData);
            var binId = GetBinId(slData, headerData, rowData);
            var inputQty = GetInputQty(slData, headerData, rowData);
            var outputQty = GetOutputQty(slData, headerData, rowData);
            int tabId = this.GetStockLedgerTabId(slData);
            var rate = this.GetRate(slData, headerData, rowData);
            int prNo = rno;
            long crNo = 0;
            var query = PrepareStockLedgerQuery(transId, rno, prNo, crNo, barcodeId, inputQty, outputQty, tabId, binId, rate);
            sb.AppendLine(query);
            if (slData.RequiredStockValuationPostings)
            {
                sb.AppendLine(new LandevelQueryHelper().PrepareStockValuationQuery(transId, rno, prNo, crNo, barcodeId, inputQty, outputQty, tabId, binId, rate));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Qty is the sum of absolute values, so the direction of movement is dropped: input 5 and
        /// output 0 give 5, and input 2 and output -3 also give 5. The row goes to
        /// CYRARELProductBarcodeDetails.
        /// </summary>
        internal string PrepareProductBarcodeDetailsQueryForCYRAREL(long transId, int rno, int prNo, long bId, long barcodeId, decimal inputQty, decimal outputQty)
        {
            decimal qty = Math.Abs(inputQty) + Math.Abs(outputQty);
            Dictionary<string, object> _FQC = new Dictionary<string, object>{
                 { FStockLedgerTableColumns.TransId.ToString(), transId},
                 { FStockLedgerTableColumns.RNo.ToString(), rno},
                 { FStockLedgerTableColumns.PRNo.ToString(), prNo},
                 { FStockLedgerTableColumns.BId.ToString(), bId},
                 { FStockLedgerTableColumns.BarcodeId.ToString(), barcodeId},
                 { "Qty", qty},
            };
            return _pqh.PrepareInsertQuery(CalroVio.Enums.FTables.CYRARELProductBarcodeDetails.ToString(), _FQC);
        }

        /// <summary>
        /// The columns and the Qty rule are identical to the CYRAREL product version; only the
        /// target table differs.
        /// </summary>
        internal string PrepareProductBarcodeDetailsQueryForRGFH(long transId, int rno, int prNo, long bId, long barcodeId, decimal inputQty, decimal outputQty)
        {
            // Same magnitude sum as the body barcode details table, e.g. input 0 and output -4 give
            // Qty 4.
            decimal qty = Math.Abs(inputQty) + Math.Abs(outputQty);
            Dictionary<string, object> _FQC = new Dictionary<string, object>{
                 { FStockLedgerTableColumns.TransId.ToString(), transId},
                 { FStockLedgerTableColumns.RNo.ToString(), rno},
                 { FStockLedgerTableColumns.PRNo.ToString(), prNo},
                 { FStockLedgerTableColumns.BId.ToString(), bId},
                 { FStockLedgerTableColumns.BarcodeId.ToString(), barcodeId},
                 { "Qty", qty},
            };
            return _pqh.PrepareInsertQuery(CalroVio.Enums.FTables.FI_Trans_CYRARELHeaderBarcodeDetails.ToString(), _FQC);
        }

        /// <summary>
        /// Produces a T-SQL IF EXISTS block for FBRates keyed on BarcodeId and BId. If a row
        /// exists, the update runs only when FGRSP and FGRate are both positive. If no row exists,
        /// the insert runs unconditionally. Both the insert and the update statements are built up
        /// front from the same fourteen rate values of the row, along with bId, vendor and date.
        /// </summary>
        internal string InsertBarcodeRatesH(long barcodeMstId, FTransDynamicData rowData, long bId, long vendor, DateTime date)
        {
            var insertQuery = PrepareFBRatesQuery(barcodeMstId.ToString(), rowData.GetDecimalTValue("FGMRP"), rowData.GetDecimalTValue("FGRSP"), rowData.GetDecimalTValue(FTableColumns.PurchaseRate.ToString()), rowData.GetDecimalTValue(FTableColumns.PurchaseTax.ToString()), rowData.GetDecimalTValue("FGRate"), rowData.GetDecimalTValue(FTableColumns.PurchaseWRate.ToString()), bId, vendor, date
                                , rowData.GetDecimalTValue("FGWSP"), rowData.GetDecimalTValue("FGTokenAmt"), rowData.GetDecimalTValue("FGTokenRate"), rowData.GetDecimalTValue(FTransCols.OSP.ToString())
                                );
            var updateQuery = PrepareFBRatesUpdateQuery(barcodeMstId.ToString(), rowData.GetDecimalTValue("FGMRP"), rowData.GetDecimalTValue("FGRSP"), rowData.GetDecimalTValue(FTableColumns.PurchaseRate.ToString()), rowData.GetDecimalTValue(FTableColumns.PurchaseTax.ToString()), rowData.GetDecimalTValue("FGRate"), rowData.GetDecimalTValue(FTableColumns.PurchaseWRate.ToString()), bId, vendor, date
                , rowData.GetDecimalTValue("FGWSP"), rowData.GetDecimalTValue("FGTokenAmt"), rowData.GetDecimalTValue("FGTokenRate"), rowData.GetDecimalTValue(FTransCols.OSP.ToString())
                );

            // The barcode id, BId and the two guard values are spliced into the SQL as text. For
            // example, with an existing row, FGRSP 120 and FGRate 100 run the update, while FGRSP
            // 0 leaves the row unchanged and inserts nothing.
            return "if exists( select top(1) BarcodeId from dbo.FBRates Where BarcodeId =" + barcodeMstId.ToString() + " and BId =" + bId.ToString() + ")\r\nbegin\r\n" +
              "if(" + rowData.GetDecimalTValue("FGRSP").ToString() + " > 0 and " + rowData.GetDecimalTValue("FGRate").ToString() + " > 0)\r\nbegin\r\n" + updateQuery + "\r\nend\r\nend\r\nelse\r\nBegin\r\n" + insertQuery + "\r\nEnd";
        }

        /// <summary>
        /// Ledger row for CYRAREL: crNo is written to BId instead of CRNo, there is no Rate column,
        /// and the target table is FI_Trans_CYRAREL_StockLedger.
        /// </summary>
        internal string PrepareStockLedgerQueryForCYRAREL(long transId, int rno, int prNo, long crNo, long barcodeId, decimal inputQty, decimal outputQty, int tabId, long binId)
        {
            Dictionary<string, object> _FQC = new Dictionary<string, object>{
                 { FStockLedgerTableColumns.TransId.ToString(), transId},
                 { FStockLedgerTableColumns.RNo.ToString(), rno},
                 { FStockLedgerTableColumns.PRNo.ToString(), prNo},
                 { FStockLedgerTableColumns.BId.ToString(), crNo},
                 { FStockLedgerTableColumns.BarcodeId.ToString(), barcodeId},
                 { FStockLedgerTableColumns.InputQty.ToString(), inputQty},
                 { FStockLedgerTableColumns.OutputQty.ToString(), outputQty},
                 { FStockLedgerTableColumns.TabId.ToString(), tabId},
                 { FStockLedgerTableColumns.BinId.ToString(), binId},
            };
            return _pqh.PrepareInsertQuery(CalroVio.Enums.FTables.FI_Trans_CYRAREL_StockLedger.ToString(), _FQC);
        }

        /// <summary>
        /// General ledger row with ten columns. These are the same columns as
        /// PrepareStockValuationQuery, except that the rate key here comes from
        /// FStockLedgerTableColumns.Rate rather than a literal string.
        /// </summary>
        internal string PrepareStockLedgerQuery(long transId, int rno, int prNo, long crNo, long barcodeId, decimal inputQty, decimal outputQty, int tabId, long binId, decimal rate)
        {
            Dictionary<string, object> _FQC = new Dictionary<string, object>{
                 { FStockLedgerTableColumns.TransId.ToString(), transId},
                 { FStockLedgerTableColumns.RNo.ToString(), rno},
                 { FStockLedgerTableColumns.PRNo.ToString(), prNo},
                 { FStockLedgerTableColumns.CRNo.ToString(), crNo},
                 { FStockLedgerTableColumns.BarcodeId.ToString(), barcodeId},
                 { FStockLedgerTableColumns.InputQty.ToString(), inputQty},
                 { FStockLedgerTableColumns.OutputQty.ToString(), outputQty},
                 { FStockLedgerTableColumns.TabId.ToString(), tabId},
                 { FStockLedgerTableColumns.BinId.ToString(), binId},
                 { FStockLedgerTableColumns.Rate.ToString(), rate},
            };
            return _pqh.PrepareInsertQuery(CalroVio.Enums.FTables.FStockLedger.ToString(), _FQC);
        }

        /// <summary>
        /// Hold-stock row for the ERP module. It has the same nine columns as the other hold-stock
        /// builders, with no rate, and the table is named by the literal FI_Trans_ERP_HoldStock.
        /// </summary>
        internal string PrepareERPHoldStockQuery(long transId, int rno, int prNo, long crNo, long barcodeId, decimal inputQty, decimal outputQty, int tabId, long binId)
        {
            Dictionary<string, object> _FQC = new Dictionary<string, object>{
                 { FStockLedgerTableColumns.TransId.ToString(), transId},
                 { FStockLedgerTableColumns.RNo.ToString(), rno},
                 { FStockLedgerTableColumns.PRNo.ToString(), prNo},
                 { FStockLedgerTableColumns.CRNo.ToString(), crNo},
                 { FStockLedgerTableColumns.BarcodeId.ToString(), barcodeId},
                 { FStockLedgerTableColumns.InputQty.ToString(), inputQty},
                 { FStockLedgerTableColumns.OutputQty.ToString(), outputQty},
                 { FStockLedgerTableColumns.TabId.ToString(), tabId},
                 { FStockLedgerTableColumns.BinId.ToString(), binId},
            };
            return _pqh.PrepareInsertQuery("FI_Trans_ERP_HoldStock", _FQC);
        }

        /// <summary>
        /// Hold-stock row written to CYRARELHoldStock, with the same nine columns as the ERP and SM
        /// variants.
        /// </summary>
        internal string PrepareHoldStockQuery(long transId, int rno, int prNo, long crNo, long barcodeId, decimal inputQty, decimal outputQty, int tabId, long binId)
        {
            Dictionary<string, object> _FQC = new Dictionary<string, object>{
                 { FStockLedgerTableColumns.TransId.ToString(), transId},
                 { FStockLedgerTableColumns.RNo.ToString(), rno},
                 { FStockLedgerTableColumns.PRNo.ToString(), prNo},
                 { FStockLedgerTableColumns.CRNo.ToString(), crNo},
                 { FStockLedgerTableColumns.BarcodeId.ToString(), barcodeId},
                 { FStockLedgerTableColumns.InputQty.ToString(), inputQty},
                 { FStockLedgerTableColumns.OutputQty.ToString(), outputQty},
                 { FStockLedgerTableColumns.TabId.ToString(), tabId},
                 { FStockLedgerTableColumns.BinId.ToString(), binId},
            };
            return _pqh.PrepareInsertQuery(CalroVio.Enums.FTables.CYRARELHoldStock.ToString(), _FQC);
        }

        /// <summary>
        /// Same nine columns as the other hold-stock builders, but crNo is an int here rather than
        /// a long; the table is SMHoldStock.
        /// </summary>
        internal string PrepareSMHoldStockQuery(long transId, int rno, int prNo, int crNo, long barcodeId, decimal inputQty, decimal outputQty, int tabId, long binId)
        {
            Dictionary<string, object> _FQC = new Dictionary<string, object>{
                 { FStockLedgerTableColumns.TransId.ToString(), transId},
                 { FStockLedgerTableColumns.RNo.ToString(), rno},
                 { FStockLedgerTableColumns.PRNo.ToString(), prNo},
                 { FStockLedgerTableColumns.CRNo.ToString(), crNo},
                 { FStockLedgerTableColumns.BarcodeId.ToString(), barcodeId},
                 { FStockLedgerTableColumns.InputQty.ToString(), inputQty},
                 { FStockLedgerTableColumns.OutputQty.ToString(), outputQty},
                 { FStockLedgerTableColumns.TabId.ToString(), tabId},
                 { FStockLedgerTableColumns.BinId.ToString(), binId},
            };
            return _pqh.PrepareInsertQuery("SMHoldStock", _FQC);
        }

        /// <summary>
        /// TabId must be the name of a StockLedgerTabIds member or a numeric string, since
        /// Enum.Parse matches case-sensitively and throws ArgumentException on anything else. An
        /// empty or null TabId gives 0.
        /// </summary>
        internal int GetStockLedgerTabId(FTransStockLedgerData slData)
        {
            int id = 0;
            if (!string.IsNullOrEmpty(slData.TabId))
            {
                id = (int)(StockLedgerTabIds)Enum.Parse(typeof(StockLedgerTabIds), slData.TabId);
                return id;
            }
            return id;
        }

        /// <summary>
        /// slData.InputQty holds a column name, and InputQtyTabName selects the source. A tab name
        /// starting with "H", or an empty tab name, reads the header; any other tab name reads the
        /// current row. An empty column name gives 0. For example, column "Qty" with tab "B1"
        /// returns the row's Qty.
        /// </summary>
        internal decimal GetInputQty(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            decimal inputQty = 0;
            if (!string.IsNullOrEmpty(slData.InputQty))
            {
                if (!string.IsNullOrEmpty(slData.InputQtyTabName))
                {
                    if (slData.InputQtyTabName.StartsWith("H"))
                    {
                        inputQty = headerData.GetDecimalTValue(slData.InputQty);
                    }
                    else inputQty = rowData.GetDecimalTValue(slData.InputQty);
                }
                else inputQty = headerData.GetDecimalTValue(slData.InputQty);
            }
            return inputQty;
        }

        /// <summary>
        /// Follows the same header-or-row rule as GetInputQty, but reads OutputQty and
        /// OutputQtyTabName; an empty column name gives 0.
        /// </summary>
        internal decimal GetOutputQty(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            decimal outputQty = 0;
            if (!string.IsNullOrEmpty(slData.OutputQty))
            {
                if (!string.IsNullOrEmpty(slData.OutputQtyTabName))
                {
                    if (slData.OutputQtyTabName.StartsWith("H"))
                    {
                        outputQty = headerData.GetDecimalTValue(slData.OutputQty);
                    }
                    else outputQty = rowData.GetDecimalTValue(slData.OutputQty);
                }
                else outputQty = headerData.GetDecimalTValue(slData.OutputQty);
            }
            return outputQty;
        }

        /// <summary>
        /// Follows the same source rule as the quantity getters. The difference is that an unset
        /// Rate column falls back to the header ICost value instead of 0.
        /// </summary>
        internal decimal GetRate(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            decimal rate = 0;
            if (!string.IsNullOrEmpty(slData.Rate))
            {
                if (!string.IsNullOrEmpty(slData.RateTabName))
                {
                    if (slData.RateTabName.StartsWith("H"))
                    {
                        rate = headerData.GetDecimalTValue(slData.Rate);
                    }
                    else rate = rowData.GetDecimalTValue(slData.Rate);
                }
                else rate = headerData.GetDecimalTValue(slData.Rate);
            }
            else
            {
                rate = headerData.GetDecimalTValue(FCols.ICost.ToString());
            }
            return rate;
        }

        /// <summary>
        /// Follows the same source rule, but an unset Cost column falls back to the header value
        /// named "PCost".
        /// </summary>
        internal decimal GetCost(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            decimal cost = 0;
            if (!string.IsNullOrEmpty(slData.Cost))
            {

                if (!string.IsNullOrEmpty(slData.CostTabName))
                {
                    if (slData.CostTabName.StartsWith("H"))
                    {
                        cost = headerData.GetDecimalTValue(slData.Cost);
                    }
                    else cost = rowData.GetDecimalTValue(slData.Cost);
                }
                else cost = headerData.GetDecimalTValue(slData.Cost);
            }
            else
            {
                cost = headerData.GetDecimalTValue("PCost");
            }
            return cost;
        }
        /// <summary>
        /// Unlike the quantity getters, an empty tab name has no header fallback here, so
        /// BarcodeIdTabName must be set whenever BarcodeId is. The getter takes the master-data Id
        /// first. If that Id is 0, it parses the raw value as a number, so a raw "4521" yields 4521
        /// and unparsable text yields 0.
        /// </summary>
        internal long GetBarcodeId(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            long barcodeId = 0;
            if (!string.IsNullOrEmpty(slData.BarcodeId))
            {
                if (slData.BarcodeIdTabName.StartsWith("H"))
                {
                    barcodeId = headerData.GetCMDTValue(slData.BarcodeId).Id;
                    if (barcodeId == 0)
                    {
                        long bId = 0;
                        long.TryParse(headerData.GetTValue(slData.BarcodeId).ToString(), out bId);
                        barcodeId = bId;
                    }
                }
                else
                {
                    barcodeId = rowData.GetCMDTValue(slData.BarcodeId).Id;
                    if (barcodeId == 0)
                    {
                        long bId = 0;
                        // The null-conditional passes null to TryParse when the row has no raw
                        // value; TryParse then returns false and the id stays 0.
                        long.TryParse(rowData.GetTValue(slData.BarcodeId)?.ToString(), out bId);
                        barcodeId = bId;
                    }
                }

            }
            return barcodeId;
        }

        /// <summary>
        /// Returns the display name of the configured barcode master value, or an empty string when
        /// no barcode column is configured.
        /// </summary>
        internal string GetBarcodeName(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            string barcode = string.Empty;

            if (!string.IsNullOrEmpty(slData.BarcodeId))
            {
                if (slData.BarcodeIdTabName.StartsWith("H"))
                {
                    barcode = headerData.GetCMDTValue(slData.BarcodeId).Name;
                }
                else barcode = rowData.GetCMDTValue(slData.BarcodeId).Name;
            }
            return barcode;
        }

        /// <summary>
        /// Follows the header-or-row rule of the quantity getters but returns the master-data Id.
        /// When no bin column is configured, it falls back to the header BinMid value.
        /// </summary>
        internal long GetBinId(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            long binId = 0;
            if (!string.IsNullOrEmpty(slData.BinId))
            {
                if (!string.IsNullOrEmpty(slData.BinIdTabName))
                {
                    if (slData.BinIdTabName.StartsWith("H"))
                    {
                        binId = headerData.GetCMDTValue(slData.BinId).Id;
                    }
                    else binId = rowData.GetCMDTValue(slData.BinId).Id;
                }
                else binId = headerData.GetCMDTValue(slData.BinId).Id;
            }
            else
            {
                binId = headerData.GetCMDTValue(FCols.BinMid.ToString()).Id;
            }
            return binId;
        }


        /// <summary>
        /// Reads the stored edit value rather than the typed master value. A CommonMstData value
        /// yields its Id, any other value is parsed from its text, and null or unparsable values
        /// give 0. Unlike GetBinId, there is no BinMid fallback when the bin column is unset.
        /// </summary>
        internal long GetOldBinValue(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            long binId = 0;
            if (!string.IsNullOrEmpty(slData.BinId))
            {
                if (!string.IsNullOrEmpty(slData.BinIdTabName))
                {
                    if (slData.BinIdTabName.StartsWith("H"))
                    {
                        var bdata = headerData.GetValue(slData.BinId);
                        if (bdata != null && bdata.TEditValue != null && bdata.TEditValue is CommonMstData)
                        {
                            long.TryParse((bdata.TEditValue as CommonMstData).Id.ToString(), out binId);
                        }
                        else if (bdata != null && bdata.TEditValue != null)
                        {
                            long.TryParse(bdata.TEditValue.ToString(), out binId);
                        }
                    }
                    else
                    {
                        var bdata = rowData.GetValue(slData.BinId);
                        if (bdata != null && bdata.TEditValue != null && bdata.TEditValue is CommonMstData)
                        {
                            long.TryParse((bdata.TEditValue as CommonMstData).Id.ToString(), out binId);
                        }
                        else if (bdata != null && bdata.TEditValue != null)
                        {
                            long.TryParse(bdata.TEditValue.ToString(), out binId);
                        }
                    }
                }
                else
                {
                    var bdata = headerData.GetValue(slData.BinId);
                    if (bdata != null && bdata.TEditValue != null)
                    {
                        if (bdata.TEditValue is CommonMstData)
                        {
                            long.TryParse((bdata.TEditValue as CommonMstData).Id.ToString(), out binId);
                        }
                        else
                        {
                            long.TryParse(bdata.TEditValue.ToString(), out binId);
                        }
                    }
                }
            }
            return binId;
        }

        /// <summary>
        /// Picks the configured list column from the header or the row by tab prefix, or the row's
        /// ItemList when no column is configured. Because the cast uses as, a value of any other
        /// type turns the result into null rather than the empty list it started as.
        /// </summary>
        internal List<CommonMstData> GetBarcodeList(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            List<CommonMstData> barcodeList = new List<CommonMstData>();
            if (!string.IsNullOrEmpty(slData.BarcodeList))
            {
                if (slData.BarcodeListTabName.StartsWith("H"))
                {
                    var barcodeListData = headerData.GetTValue(slData.BarcodeList);
                    if (barcodeListData != null)
                    {
                        barcodeList = barcodeListData as List<CommonMstData>;
                    }
                }
                else
                {
                    var barcodeListData = rowData.GetTValue(slData.BarcodeList);
                    if (barcodeListData != null)
                    {
                        barcodeList = barcodeListData as List<CommonMstData>;
                    }
                }

            }
            else
            {
                var barcodeListData = rowData.GetTValue(FCols.ItemList.ToString());
                if (barcodeListData != null)
                {
                    barcodeList = barcodeListData as List<CommonMstData>;
                }
            }
            return barcodeList;
        }

        /// <summary>
        /// Header statements are appended before body statements. A null or empty screen list
        /// yields an empty string, and neither part is built in that case.
        /// </summary>
        internal string OtherTablesPostingsQueryPreparation(long transId, FTransFeaturesData configData, FTransDynamicData headerData, LandevelMenuItemData FMData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            StringBuilder _sb = new StringBuilder();
            if (screenFunctionalityList != null && screenFunctionalityList.Count > 0)
            {
                _sb.AppendLine(OtherTablesHeaderQueryPreparation(transId, configData, screenFunctionalityList));
                _sb.AppendLine(OtherTablesBodyQueryPreparation(transId, configData, screenFunctionalityList));
            }
            return _sb.ToString();
        }

        #endregion
    }
}
