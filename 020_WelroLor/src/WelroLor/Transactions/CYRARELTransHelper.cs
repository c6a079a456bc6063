/*
 * Provides helper routines for a stock transaction screen. It finds a product by the header code
 * along with its latest price-list rates, and moves focus to the alias or product combo. Most of
 * the work reads the body grid (tab B1, reached through a BFD) as FTransDynamicData rows keyed by
 * column name. It runs barcode stock checks before save or delete, where the first failing row
 * shows a message and returns false. It also fills barcode rates and attributes from the database,
 * runs margin, markup and discount arithmetic, and builds audit inserts for edited barcodes. Login
 * options steer several paths, and some methods rely on the struct's helper fields rather than
 * creating fresh helpers.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml.Linq;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Because this is a struct, a default instance has _fdh, _dexph and _cyrarelCalHelper set to
    /// null, and copies share the same helper references. Methods that read those fields need them
    /// assigned first.
    /// </summary>
    public struct CYRARELTransHelper
    {
        /// <summary>
        /// The product alias column of a design, or null when product aliases are off (the
        /// designs then leave it out).
        /// </summary>
        public TransColumnPropertiesData AddProductAliasColumn(int position, string address)
        {
            if (LoginUserOptions.EnableProductAlias)
                return new CYRARELProductAlias(position, address).colData;
            return null;
        }


        /// <summary>
        /// Used by ProductOrAliasFocus, ProductComboFocus and GetBarcodesMstRatesAndAttributiesData
        /// to find header column data and the body grid's BFD.
        /// </summary>
        LandevelDesignerHelper _fdh;
        /// <summary>
        /// Supplies the body data source in GetBarcodesMstRatesAndAttributiesData; the validation
        /// methods create their own FIDevExpHelper instead.
        /// </summary>
        internal FIDevExpHelper _dexph;
        /// <summary>
        /// Provides the rate used by the margin methods, the round-off applied to barcode rates,
        /// and the row and bill recalculations after rates are copied.
        /// </summary>
        CYRARELCalculationHelper _cyrarelCalHelper;
        MSGHelper _msgh;

        #region "Product And Alias Helper Methods"

        /// <summary>
        /// Runs only when the header HCode is filled. It selects at most one product with that
        /// code, limited to the header's price list and to rates whose effective date is on or
        /// before the header date. On a match it writes the product and its Rate, MRP, DiscRate and
        /// Disc into the header. With no match the header is left as it was, and the same
        /// configData instance is returned either way.
        /// </summary>
        public FTransFeaturesData CodeProductAddingProcess(TransColumnPropertiesData columnData, FTransFeaturesData configData)
        {
            if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(FCols.HCode.ToString()))) 
            {
                string query = string.Empty;

                // GroupValue goes straight into an IN(...) list, so it must already be a
                // comma-separated list of parent ids; when it is empty, products under any parent
                // qualify.
                if (!string.IsNullOrEmpty(columnData.GroupValue))
                {
                    // The left join keeps a product that has no rate row, and isnull turns its
                    // missing rates into 0. Ordering by EffectiveFrom desc with top(1) picks the
                    // newest rate that is still effective on the header date.
                    query = $@" Select top(1)  m.MstId,m.Name,isnull(a.Rate,0) as Rate,isnull(a.MRP,0) as MRP,isnull(a.DiscRate,0) as DiscRate,isnull(a.Disc,0) as Disc" +
                    $@" from dbo.Mst m " +
                    $@" left join dbo.MstRates a on m.MstId=a.MstId And a.PriceListId IN({configData._headerData.GetCMDTValue($"{CYRARELColNames.PriceListId}").Id}) And a.EffectiveFrom <=('{configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString())}')" +
                    $@" Where m.Code = '{configData._headerData.GetStringTValue(FCols.HCode.ToString()).Replace("'", "''")}'" +
                    $@" And TypeId={(long)MstTypeGroups.Product} and m.ParentId in ({columnData.GroupValue})" +
                    $@" And GroupId = 0 Order by a.EffectiveFrom desc";
                }
                else
                {
                    // Same lookup as the grouped query, without the ParentId restriction.
                    query = $@" Select top(1)  m.MstId,m.Name,isnull(a.Rate,0) as Rate,isnull(a.MRP,0) as MRP,isnull(a.DiscRate,0) as DiscRate,isnull(a.Disc,0) as Disc" +
                    $@" from dbo.Mst m " +
                    $@" left join dbo.MstRates a on m.MstId=a.MstId And a.PriceListId IN({configData._headerData.GetCMDTValue($"{CYRARELColNames.PriceListId}").Id}) And a.EffectiveFrom <=('{configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString())}')" +
                    $@" Where m.Code = '{configData._headerData.GetStringTValue(FCols.HCode.ToString()).Replace("'", "''")}'" +
                    $@" And TypeId={(long)MstTypeGroups.Product} And GroupId = 0 Order by a.EffectiveFrom desc";
                }

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);

                // top(1) means at most one row arrives, so the list below holds at most one
                // product, and the rates are read from row 0.
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<CommonMstData> cmList = new List<CommonMstData>();

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        CommonMstData cm = new CommonMstData(Convert.ToInt64(dt.Rows[i]["MstId"]),
                            dt.Rows[i]["Name"].ToString());
                        // The product is stored with the product type id so later code sees it as
                        // a product master, not just an id and name.
                        cm.TypeId = Convert.ToInt32(CalroVio.Enums.MstTypeGroups.Product);

                        cmList.Add(cm);
                    }

                    if (cmList != null && cmList.Count() > 0)
                    {
                        configData._headerData.AssignKeyValue(FCols.HProduct.ToString(), cmList[0]);
                        configData._headerData.AssignKeyValue(FCols.HRate.ToString(), dt.Rows[0]["Rate"]);
                        configData._headerData.AssignKeyValue(FCols.HMRP.ToString(), dt.Rows[0]["MRP"]);
                        configData._headerData.AssignKeyValue(FCols.HDiscRate.ToString(), dt.Rows[0]["DiscRate"]);
                        configData._headerData.AssignKeyValue(FCols.HDisc.ToString(), dt.Rows[0]["Disc"]);
                    }
                }
            }
            return configData;
        }

        /// <summary>
        /// Focuses the Alias combo only when the Alias header column exists, is not hidden and its
        /// element is a ComboBox. Every other case falls back to ProductComboFocus.
        /// </summary>
        public void ProductOrAliasFocus(FTransFeaturesData configData)
        {
            TransColumnPropertiesData column = _fdh.GetColumnDataByNameAndList(configData.HeaderColsList, FCols.Alias.ToString());

            if (column != null)
            {
                if (!column.IsHidden)
                {
                    FTransValuesData ftvd = configData._headerData.GetValue(FCols.Alias.ToString());

                    if (ftvd != null && ftvd.Element != null && ftvd.Element is ComboBox)
                        ((ComboBox)ftvd.Element).Focus();
                    else
                        ProductComboFocus(configData);
                }
                else
                    ProductComboFocus(configData);
            }
            else
                ProductComboFocus(configData);
        }

        /// <summary>
        /// Does nothing when the Product column is missing or hidden, or when its element is not a
        /// ComboBox.
        /// </summary>
        void ProductComboFocus(FTransFeaturesData configData)
        {
            TransColumnPropertiesData column = _fdh.GetColumnDataByNameAndList(configData.HeaderColsList, FCols.Product.ToString());

            if (column != null)
            {
                if (!column.IsHidden)
                {
                    FTransValuesData ftvd = configData._headerData.GetValue(FCols.Product.ToString());

                    if (ftvd != null && ftvd.Element != null && ftvd.Element is ComboBox)
                        ((ComboBox)ftvd.Element).Focus();
                }
            }
        }

        #endregion "Product And Alias Helper Methods"

        #region "Barcode Helper Methods"

        /// <summary>
        /// Returns an empty string when PrepareQueryHelper.list yields nothing for the list, so
        /// callers must check for an empty query before running it.
        /// </summary>
        public string PrepareDeleteQueryFromBarcodeMstAttributesRatesSeries(List<string> barcodesList)
        {
            string barcodes = new PrepareQueryHelper().list(barcodesList);
            if(!string.IsNullOrEmpty(barcodes))
                return new FusilQueryHelper().PrepareDeleteQueryFromBarcodeMstAttributesRatesSeries(barcodes);
            return string.Empty;
        }

        /// <summary>
        /// Collects every BarcodeId the stock ledger holds for the transaction, as strings, in
        /// ledger row order. The list is empty when the query returns no rows, and may contain
        /// duplicates when a barcode appears on several ledger rows.
        /// </summary>
        public List<string> BarcodesListByVoucher(long transId)
        {
            List<string> barcodes = new List<string>();
            string query = $@" select sl.BarcodeId from dbo.FI_Trans_CYRAREL_StockLedger sl" +
                $@"  where sl.TransId = {transId}";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if(dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Columns.Contains("BarcodeId"))
                    {
                        barcodes.Add(dt.Rows[i]["BarcodeId"].ToString());
                    }
                }
            }
            return barcodes;
        }

        /// <summary>
        /// Blocks deleting a transaction when negative stock is not allowed and any batch (BId &gt;
        /// 0) it put into stock has already been issued (OutputQty &gt; 0) by a different
        /// transaction. For example, if transaction 10 received BId 7 and transaction 12 sold from
        /// BId 7, deleting 10 returns false. With AllowNegativeStock on, no query runs and the
        /// result is true.
        /// </summary>
        public bool DeleteTransactionValidationForInputBarcodes(long transId)
        {
            if (!LoginUserOptions.AllowNegativeStock)
            {
                // The transaction's ledger rows are grouped per BId into #temp. The summed
                // quantities are not compared; only the BId list is used by the EXISTS test, and
                // the temp table is dropped in the same batch.
                string query = $@" select BId as Barcode, SUM(InputQty) as InputQty, SUM(OutputQty) as OutputQty {Environment.NewLine}" +
                    $@" into #temp From dbo.FI_Trans_CYRAREL_StockLedger where TransId ={transId} and BId > 0 group by BId {Environment.NewLine}" +
                $@" if exists(select BId from dbo.FI_Trans_CYRAREL_StockLedger where OutputQty > 0 {Environment.NewLine}" +
                $@" and BId in (Select Barcode from dbo.#temp )and TransId not in({transId})) {Environment.NewLine}" +
                $@" select 1 else select 0 drop table #temp ";

                string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                // Only the exact text "1" fails the check; any other result, including an empty
                // one, lets the delete proceed.
                if (result.Equals("1"))
                    return false;
                else
                    return true;
            }
            return true;
        }

        public bool DeleteTransactionValidationForStockTransferBarcodes(long transId)
        {
            return true;
        }

        public bool BarcodeValidationProcess(FTransFeaturesData configData)
        {
            return BarcodeValidation(configData);
        }

        /// <summary>
        /// Groups body rows by product and then by their Barcodes text. For each group it compares
        /// the summed GetEditTValue Qty (inputQty) and current Qty (outputQty) against the bin
        /// balance of the first barcode of the group's first row. It passes when |outputQty| ≤
        /// inputQty + balance: editing a row from 3 to 5 with a balance of 2 gives 5 ≤ 3 + 2, which
        /// passes. It returns false at the first failing group and false when the body is empty.
        /// </summary>
        bool BarcodeValCheckWhenDNAQWSOptionEnable(FTransFeaturesData configData,long binId)
        {
            bool result = false;
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
            List<FTransDynamicData> bodyDataSource = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
            if(bodyDataSource != null && bodyDataSource.Count > 0)
            {
                // Only rows whose Code is positive and not OB decide which products are checked.
                List<long> productsList = bodyDataSource
                                         .Where(x => x.GetLongTValue(FCols.Code.ToString()) > 0 
                                         && x.GetLongTValue(FCols.Code.ToString()) != (long)MstIdsEnum.OB)
                                         .Select(x => x.GetCMDTValue(FCols.Product.ToString()).Id)
                                         .Distinct()
                                         .ToList();
                if (productsList != null && productsList.Count > 0)
                {
                    for (int i = 0; i < productsList.Count; i++)
                    {
                        // The grouping below filters on product alone, so every row of a listed
                        // product counts toward the sums, whatever its Code.
                        List<string> barcodesStringList = bodyDataSource.Where(x => x.GetCMDTValue(FCols.Product.ToString()).Id.Equals(productsList[i]))
                                                            .Select(x => x.GetStringTValue(FCols.Barcodes.ToString())).Distinct().ToList();
                        if (barcodesStringList != null && barcodesStringList.Count > 0)
                        {
                            for (int j = 0; j < barcodesStringList.Count; j++)
                            {
                                List<FTransDynamicData> rowsList = bodyDataSource.Where(x =>
                                                                    x.GetCMDTValue(FCols.Product.ToString()).Id.Equals(productsList[i]) &&
                                                                    x.GetStringTValue(FCols.Barcodes.ToString()).Equals(barcodesStringList[j])).ToList();
                                if (rowsList != null && rowsList.Count > 0)
                                {
                                    decimal inputQty = rowsList.Sum(x => Convert.ToDecimal( x.GetEditTValue(FCols.Qty.ToString())));
                                    decimal outputQty = rowsList.Sum(x=> x.GetDecimalTValue(FCols.Qty.ToString()));
                                    if (outputQty > 0)
                                    {
                                        FIDevExpHelper dexph = new FIDevExpHelper();
                                        var barcodesList = dexph.GetBarcodeList(rowsList[0]);
                                        if (barcodesList.Count > 0)
                                        {
                                            decimal balQty = GetBalQtyBarcodeBalQtyByBin(barcodesList[0].Id, binId, barcodesList[0].ParentId);
                                            bool codn = false;
                                            // A zero balance is accepted only while editing an
                                            // existing transaction (_EditTransId > 0). For a new
                                            // transaction, zero stock always fails.
                                            if (balQty == decimal.Zero)
                                            {
                                                if (configData._editTransDetails._EditTransId > 0)
                                                {
                                                    codn = true;
                                                }
                                                else
                                                {
                                                    codn = false;
                                                }
                                            }
                                            else
                                                codn = true;

                                            if (Math.Abs(outputQty) <= inputQty + balQty && codn)
                                                result = true;
                                            else
                                            {
                                                CYRARELBarcodeValidationWindow bvw = new CYRARELBarcodeValidationWindow(rowsList[0]);
                                                return false;
                                            }
                                        }
                                    }
                                    else
                                        result = true;
                                }
                            }
                        }
                    }
                }
                else
                    result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns the current stock Qty for a barcode, bin and BId, counting only positive stock.
        /// Zero, negative or absent stock all read as 0. Note the argument order (barcodeId, binId,
        /// bid) differs from GetBalQtyBarcodeBalQty.
        /// </summary>
        public decimal GetBalQtyBarcodeBalQtyByBin(long barcodeId, long binId, long bid)
        {
            decimal qty = 0;
            string query = $@" select Qty as Qty from dbo.{FTables.FI_Trans_CYRAREL_CurrentStock} a" +
                $@"  Where a.BarcodeId IN({barcodeId}) and a.BinId IN({binId})" +
                $@"  and BId IN({bid}) and Qty > 0";
            DataTable dt= new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if(dt != null && dt.Rows.Count > 0)
            {
                return Convert.ToDecimal(dt.Rows[0]["Qty"]);
            }
            return qty;
        }

        /// <summary>
        /// Like GetBalQtyBarcodeBalQtyByBin but without the Qty &gt; 0 filter, so a negative
        /// balance is returned as it is. The arguments are ordered barcodeId, bid, binId.
        /// </summary>
        decimal GetBalQtyBarcodeBalQty(long barcodeId, long bid, long binId)
        {
            decimal qty = 0;
            string query = $@" select Qty as Qty from dbo.{FTables.FI_Trans_CYRAREL_CurrentStock} a" +
                $@"  Where a.BarcodeId IN({barcodeId}) and BId IN({bid})" +
                $@" and BinId IN({binId})";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                return Convert.ToDecimal(dt.Rows[0]["Qty"]);
            }
            return qty;
        }

        public bool BarcodeValidationProcessPV(FTransFeaturesData configData)
        {
            return BarcodeValidationPV(configData);
        }

        /// <summary>
        /// Used on the purchase path when barcode creation is disabled. It reads the negative-stock
        /// option and the edit id once and hands the body grid to BarcodeValidationWhileSavePV.
        /// </summary>
        bool BarcodeValidationPV(FTransFeaturesData configData)
        {
            bool allowNegativeStock = LoginUserOptions.AllowNegativeStock;
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);

            if (BarcodeValidationWhileSavePV(bfd, configData._editTransDetails._EditTransId, allowNegativeStock))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Skips rows whose Code is 0, OB or CB. Every other row must carry a non-empty Barcode
        /// list, or a message names its 1-based row number. A single barcode goes to the batch
        /// check and several go to the multi-barcode check. The first failure returns false, and an
        /// empty body also returns false because result starts false.
        /// </summary>
        bool BarcodeValidationWhileSavePV(BFD bfd, long editTransId, bool allowNegativeStock)
        {
            bool result = false;
            List<FTransDynamicData> bodyDataSource = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();

            for (int i = 0; i < bodyDataSource.Count; i++)
            {
                long code = bodyDataSource[i].GetLongTValue(FCols.Code.ToString());
                if (code != 0 && code != (long)MstIdsEnum.OB && code != (long)MstIdsEnum.CB)
                {
                    List<CommonMstData> barcodeList = new List<CommonMstData>();
                    if (bodyDataSource[i].GetTValue(FCols.Barcode.ToString()) != null)
                    {
                        if (bodyDataSource[i].GetTValue(FCols.Barcode.ToString()) is List<CommonMstData>)
                            barcodeList = bodyDataSource[i].GetTValue(FCols.Barcode.ToString()) as List<CommonMstData>;
                    }

                    // The bin is read before the barcode count is checked, so every non-skipped
                    // row needs a BBinId value.
                    long binId = bodyDataSource[i].GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id;

                    if (barcodeList.Count > 0)
                    {
                        if (barcodeList.Count == 1)
                        {
                            result = BarcodeValidationCheckForBatchPV(bodyDataSource[i], binId, editTransId, allowNegativeStock, i + 1);
                            if (!result)
                                return false;
                        }
                        else if (barcodeList.Count > 1)
                        {
                            result = BarcodeValidationCheckPV(bodyDataSource[i], binId, editTransId, allowNegativeStock, i + 1);
                            if (!result)
                                return false;
                        }
                    }
                    else
                    {
                        new MSGHelper().MessageBox(MessageType.Validate, $"Mismatch of Qty and Barcodes in RNo:{i + 1}");
                        return false;
                    }
                }
                else
                    result = true;
            }
            return result;
        }

        /// <summary>
        /// When GetBarcodeList finds any barcode, the outcome rests only on allowNegativeStock, and
        /// a false result shows no message here. When it finds none, the row passes.
        /// </summary>
        bool BarcodeValidationCheckPV(FTransDynamicData rowData, long binId, long editTransId, bool allowNegativeStock, int rno)
        {
            bool result = true;
            FIDevExpHelper dexph = new FIDevExpHelper();
            List<CommonMstData> barcodesList = dexph.GetBarcodeList(rowData);

            if (barcodesList.Count > 0)
            {
                if (allowNegativeStock)
                    return true;
                else
                {
                    return false;
                }
            }
            return result;
        }

        /// <summary>
        /// Passes any row whose Barcode value is a non-empty List&lt;CommonMstData&gt;, without a
        /// stock check. An empty list fails silently; a null or differently typed value fails with
        /// the row-number message.
        /// </summary>
        bool BarcodeValidationCheckForBatchPV(FTransDynamicData rowData, long binId, long editTransId, bool allowNegativeStock, int rno)
        {
            if (rowData.GetTValue(FCols.Barcode.ToString()) != null)
            {
                if (rowData.GetTValue(FCols.Barcode.ToString()) is List<CommonMstData>)
                {
                    List<CommonMstData> barcodesList = rowData.GetTValue(FCols.Barcode.ToString()) as List<CommonMstData>;

                    if (barcodesList != null && barcodesList.Count > 0)
                    {
                        return true;
                    }
                    return false;
                }
            }
            new MSGHelper().MessageBox(MessageType.Validate, $" Mismatch of Qty and Barcodes in RNo:{rno}");

            return false;
        }

        /// <summary>
        /// Save-time barcode validation for the non-purchase flow. It reads the negative-stock
        /// option and edit id and delegates to BarcodeValidationWhileSave.
        /// </summary>
        bool BarcodeValidation(FTransFeaturesData configData)
        {
            bool allowNegativeStock = LoginUserOptions.AllowNegativeStock;
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);

            if (BarcodeValidationWhileSave(bfd, configData._editTransDetails._EditTransId, allowNegativeStock))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Same row walk as BarcodeValidationWhileSavePV, except only Code 0 rows are skipped and
        /// the bin is read only for rows that have barcodes. Rows with one barcode get the batch
        /// stock check and rows with several get the per-barcode check.
        /// </summary>
        bool BarcodeValidationWhileSave(BFD bfd, long editTransId, bool allowNegativeStock)
        {
            bool result = false;
            List<FTransDynamicData> bodyDataSource = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();

            for (int i = 0; i < bodyDataSource.Count; i++)
            {
                if (bodyDataSource[i].GetLongTValue(FCols.Code.ToString()) != 0)
                {
                    List<CommonMstData> barcodeList = new List<CommonMstData>();
                    if (bodyDataSource[i].GetTValue(FCols.Barcode.ToString()) != null)
                    {
                        if (bodyDataSource[i].GetTValue(FCols.Barcode.ToString()) is List<CommonMstData>)
                            barcodeList = bodyDataSource[i].GetTValue(FCols.Barcode.ToString()) as List<CommonMstData>;
                    }

                    if (barcodeList.Count > 0)
                    {
                        long binId = bodyDataSource[i].GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id;
                        if (barcodeList.Count == 1)
                        {
                            result = BarcodeValidationCheckForBatch(bodyDataSource[i], binId, editTransId, allowNegativeStock, i + 1);
                            if (!result)
                                return false;
                        }
                        else if (barcodeList.Count > 1)
                        {
                            result = BarcodeValidationCheck(bodyDataSource[i], binId, editTransId, allowNegativeStock, i + 1);
                            if (!result)
                                return false;
                        }
                    }
                    else
                    {
                        new MSGHelper().MessageBox(MessageType.Validate, $"Mismatch of Qty and Barcodes in RNo:{i + 1}");
                        return false;
                    }
                }
                else
                    result = true;
            }
            return result;
        }

        /// <summary>
        /// For a row with several barcodes, each barcode's quantity is parsed from its TypeName (a
        /// failed parse counts as 0). The parts must add up to |QtyInBU|: "2" and "3" against
        /// QtyInBU 5 matches. Each barcode's bin balance must then cover its part less the row's
        /// GetEditTValue QtyInBU. With a balance of 1 and part 2, a new row fails (1 &lt; 2), while
        /// an edited row with edit quantity 5 passes (1 ≥ 2 − 5).
        /// </summary>
        bool BarcodeValidationCheck(FTransDynamicData rowData,long binId, long editTransId, bool allowNegativeStock, int rno)
        {
            bool result = true;
            FIDevExpHelper dexph = new FIDevExpHelper();
            List<CommonMstData> barcodesList = dexph.GetBarcodeList(rowData);

            if (barcodesList.Count > 0)
            {
                if (allowNegativeStock)
                    return true;
                else
                {
                    decimal qty = Math.Abs(rowData.GetDecimalTValue(CYRARELColNames.QtyInBU.ToString()));
                    decimal allBarcodesQty = 0;
                    for (int i = 0; i < barcodesList.Count; i++)
                    {
                        decimal barcodeQty = 0;
                        // A lone barcode takes the whole row quantity instead of a parsed TypeName
                        // share.
                        if (barcodesList.Count == 1)
                            barcodeQty = qty;
                        else
                            decimal.TryParse(barcodesList[i].TypeName, out barcodeQty);

                        allBarcodesQty += barcodeQty;
                    }

                    if (allBarcodesQty == qty)
                    {
                        for (int i = 0; i < barcodesList.Count; i++)
                        {
                            decimal rdBu = rowData.GetDecimalTValue(CYRARELColNames.QtyInBU.ToString());
                            decimal balQty = GetBalQtyBarcodeBalQtyByBin(barcodesList[i].Id, binId, barcodesList[i].ParentId);
                            decimal editQty = Math.Abs(Convert.ToDecimal(rowData.GetEditTValue(CYRARELColNames.QtyInBU.ToString())));
                            decimal barcodeQty = 0;
                            if (barcodesList.Count == 1)
                                barcodeQty = qty;
                            else
                                decimal.TryParse(barcodesList[i].TypeName, out barcodeQty);

                            bool codn = false;
                            // With zero stock the check can still go on: in edit mode, for a
                            // return row (negative QtyInBU), or for a row linked to another
                            // transaction.
                            if (balQty == 0)
                            {
                                if(editTransId > 0)
                                {
                                    codn = true;
                                }
                                else if(rdBu < 0)
                                {
                                    codn = true;
                                }
                                else if(rowData.GetLongTValue(FCols.LinkedTransId.ToString()) > 0)
                                {
                                    // For a linked row, the row's own quantity becomes the
                                    // available balance; for example, balance 0 and QtyInBU 4 make
                                    // 4 available.
                                    balQty = balQty + rdBu;
                                    codn = true;
                                }
                                else
                                {
                                    codn = false;
                                }
                            }
                            else
                                codn = true;

                            if (codn)
                            {
                                if (balQty >= barcodeQty - editQty)
                                    result = true;
                                else
                                {
                                    // A negative row quantity passes even when the balance is
                                    // short, because it adds stock.
                                    if (rdBu < 0)
                                        result = true;
                                    else
                                    {
                                        new MSGHelper().MessageBox(MessageType.Validate, $"Mismatch of Qty and Barcodes in RNo:{rno}");
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                CYRARELBarcodeValidationWindow bvw = new CYRARELBarcodeValidationWindow(rowData);
                                new MSGHelper().MessageBox(MessageType.Validate, $"Mismatch of Qty and Barcodes in RNo:{rno}");
                                return false;
                            }
                        }
                    }
                    else
                    {
                        new MSGHelper().MessageBox(MessageType.Validate, $"Mismatch of Qty and Barcodes.");
                        return false;
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// Stock check for a row with a single barcode, using the first entry's Id and ParentId. It
        /// passes when balance ≥ |QtyInBU| − edit quantity: balance 3, quantity 5 and edit quantity
        /// 2 gives 3 ≥ 3, which passes. Zero stock follows the same edit, return and linked-row
        /// exceptions as BarcodeValidationCheck. Negative stock allowed, or a negative row
        /// quantity, always passes.
        /// </summary>
        bool BarcodeValidationCheckForBatch(FTransDynamicData rowData, long binId, long editTransId, bool allowNegativeStock, int rno)
        {
            if (rowData.GetTValue(FCols.Barcode.ToString()) != null)
            {
                if (rowData.GetTValue(FCols.Barcode.ToString()) is List<CommonMstData>)
                {
                    List<CommonMstData> barcodesList = rowData.GetTValue(FCols.Barcode.ToString()) as List<CommonMstData>;

                    if (barcodesList != null && barcodesList.Count > 0)
                    {
                        if (allowNegativeStock)
                            return true;
                        else
                        {
                            decimal rdBu = rowData.GetDecimalTValue(CYRARELColNames.QtyInBU.ToString());
                            decimal balQty = GetBalQtyBarcodeBalQtyByBin(barcodesList[0].Id, binId, barcodesList[0].ParentId);
                            decimal editQty = Math.Abs(Convert.ToDecimal(rowData.GetEditTValue(CYRARELColNames.QtyInBU.ToString())));
                            decimal qty = Math.Abs(rdBu);

                            bool codn = false;
                            if (balQty == 0)
                            {
                                if (editTransId > 0)
                                {
                                    codn = true;
                                }
                                else if (rdBu < 0)
                                    codn = true;
                                else
                                {
                                    if (rowData.GetLongTValue(FCols.LinkedTransId.ToString()) > 0)
                                    {
                                        balQty = balQty + rdBu;
                                        codn = true;
                                    }
                                    else
                                        codn = false;
                                }
                            }
                            else
                                codn = true;

                            if (codn)
                            {
                                if (balQty >= qty - editQty)
                                    return true;
                                else if (rdBu < 0)
                                    return true;
                                else
                                {
                                    new MSGHelper().MessageBox(MessageType.Validate, $"Mismatch of Qty and Barcodes in RNo:{rno}");
                                    return false;
                                }
                            }
                            else
                            {
                                // The available quantity shown adds back the edit quantity, which
                                // matches the amount the comparison above allows.
                                new MSGHelper().MessageBox(MessageType.Validate, $"Row {rno}: Avl Qty:{(balQty + editQty).ToString("0.00")} given Qty:{qty.ToString("0.00")}. Avl Qty should be greaterthan or equals to given qty.");
                                return false;
                            }
                        }
                    }
                    // An empty barcode list fails here without a message; only a missing or
                    // wrongly typed Barcode value gets the row-number message.
                    return false;
                }
            }
            new MSGHelper().MessageBox(MessageType.Validate, $" Mismatch of Qty and Barcodes in RNo:{rno}");
            return false;
        }

        /// <summary>
        /// When barcode creation is disabled, purchases fall back to the PV stock validation.
        /// Otherwise the base menu item, when set, decides the screen. SalesVsPurchaseMrn skips the
        /// checks entirely, and every other screen runs the per-row purchase checks with the
        /// header's DisableSystemBarcode flag.
        /// </summary>
        public bool PurchaseBarcodeValidation(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            if (LoginUserOptions.DisableBarcodeCreation)
            {
                return BarcodeValidationProcessPV(configData);
            }

            int menuItemId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
                menuItemId = fmData.BaseMenuItemId;

            if (!menuItemId.Equals(Convert.ToInt32(MenuItemId.SalesVsPurchaseMrn)))
            {
                bool disableSystemBarcode = configData._headerData.GetBooleanTValue(CYRARELColNames.DisableSystemBarcode.ToString());

                BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);

                if (PurchaseBarcodeValidationWhileSave(bfd, disableSystemBarcode) == true)
                {
                    return true;
                }
            }
            else
                return true;
            return false;
        }

        /// <summary>
        /// Routes each row by Code. OS and CB rows get the serial-number check, which compares the
        /// Barcodes text with Qty. Batch, OS_MSR, OS_PUR_Credit, PV and PV_N rows get the batch
        /// check. All other codes pass. The first failure returns false, and an empty body returns
        /// false.
        /// </summary>
        bool PurchaseBarcodeValidationWhileSave(BFD bfd, bool disableSystemBarcode)
        {
            bool result = false;
            List<FTransDynamicData> bodyDataSource = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();

            for (int i = 0; i < bodyDataSource.Count; i++)
            {
                long binId = bodyDataSource[i].GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id;
                long code = bodyDataSource[i].GetLongTValue(FCols.Code.ToString());
                if (code.Equals((long)MstIdsEnum.OS) || code.Equals((long)MstIdsEnum.CB))
                {
                    if (PurchaseBarcodeValidationCheck(bodyDataSource[i], disableSystemBarcode))
                    {
                        result = true;
                    }
                    else
                        return false;
                }
                else if (code.Equals((long)MstIdsEnum.Batch) || code.Equals((long)MstIdsEnum.OS_MSR)
                    || code.Equals((long)MstIdsEnum.OS_PUR_Credit) || code.Equals((long)MstIdsEnum.PV)
                    || code.Equals((long)MstIdsEnum.PV_N))
                {
                    if (PurchaseBarcodeValidationCheckForBatch(bodyDataSource[i], binId, disableSystemBarcode))
                    {
                        result = true;
                    }
                    else
                        return false;
                }
                else
                    result = true;
            }

            return result;
        }

        /// <summary>
        /// The Barcodes value must not be null, since ToString is called on it. Trailing commas are
        /// stripped before splitting, so "A,B,C," gives three barcodes. A General row needs one
        /// barcode per unit (three barcodes for Qty 3); any other row needs exactly one barcode. An
        /// empty string fails only when system barcodes are disabled, since the system would
        /// otherwise supply one.
        /// </summary>
        bool PurchaseBarcodeValidationCheck(FTransDynamicData rowData, bool disableSystemBarcode)
        {
            if (!string.IsNullOrEmpty(rowData.GetTValue(FCols.Barcodes.ToString()).ToString()))
            {
                string barcode = rowData.GetTValue(FCols.Barcodes.ToString()).ToString();
                if (barcode.EndsWith(","))
                {
                    barcode = barcode.TrimEnd(',');
                }
                string[] Barcodes = barcode.Split(',');
                if (Barcodes != null && Barcodes.Count() > 0)
                {
                    if (rowData.GetBooleanTValue(FCols.General.ToString()))
                    {
                        if (Barcodes.Count() == rowData.GetDecimalTValue(FCols.Qty.ToString()))
                        {
                            return true;
                        }
                        else
                        {
                            new MSGHelper().MessageBox(MessageType.Validate, $"Mismatch of Qty and Barcodes.");
                            return false;
                        }
                    }
                    else
                    {
                        if (Barcodes.Count() == 1)
                        {
                            return true;
                        }
                        else
                        {
                            new MSGHelper().MessageBox(MessageType.Validate, $"Mismatch of Qty and Barcodes.");
                            return false;

                        }
                    }
                }
            }
            else
            {
                if (disableSystemBarcode)
                {
                    new MSGHelper().MessageBox(MessageType.Validate, $"Mismatch of Qty and Barcodes.");
                    return false;
                }
                else
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A non-General row must hold exactly one barcode, and its Qty may drop only as far as
        /// stock allows. With edit quantity 10 and balance 4, the new Qty must be at least 6. A
        /// General row instead needs as many barcodes as Qty and returns without any stock check. A
        /// row without a barcode list fails only when system barcodes are disabled.
        /// </summary>
        bool PurchaseBarcodeValidationCheckForBatch(FTransDynamicData rowData, long binId, bool disableSystemBarcode)
        {
            if (rowData.GetTValue(FCols.Barcode.ToString()) != null)
            {
                if (rowData.GetTValue(FCols.Barcode.ToString()) is List<CommonMstData>)
                {
                    List<CommonMstData> barcodesList = rowData.GetTValue(FCols.Barcode.ToString()) as List<CommonMstData>;

                    if (barcodesList != null && barcodesList.Count > 0)
                    {

                        if (!rowData.GetBooleanTValue(FCols.General.ToString()))
                        {

                            if (barcodesList.Count != 1)
                            {
                                new MSGHelper().MessageBox(MessageType.Validate, $"Mismatch of Qty and Barcodes.");
                                return false;
                            }
                        }
                        else
                        {
                            if (barcodesList.Count() == rowData.GetDecimalTValue(FCols.Qty.ToString()))
                            {
                                return true;
                            }
                            else
                            {
                                new MSGHelper().MessageBox(MessageType.Validate, $"Mismatch of Qty and Barcodes.");
                                return false;
                            }
                        }

                        decimal balQty = GetBalQtyBarcodeBalQtyByBin(barcodesList[0].Id, binId, barcodesList[0].ParentId);

                        decimal qty = Convert.ToDecimal(rowData.GetEditTValue(FCols.Qty.ToString()));

                        if (rowData.GetDecimalTValue(FCols.Qty.ToString()) >= qty - balQty)
                        {
                            return true;
                        }
                        else
                        {
                            new MSGHelper().MessageBox(MessageType.Validate, $"Qty should be greater than or equals to " + (qty - balQty).ToString("0.00"));
                            return false;
                        }
                    }
                }
            }
            if (disableSystemBarcode)
            {
                new MSGHelper().MessageBox(MessageType.Validate, $"Mismatch of Qty and Barcodes.");
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Runs only when barcode creation is enabled. Each typed barcode name that already exists
        /// in FBarcodeMst must belong to the row's product. A name not yet saved must not appear in
        /// another grid row with a different product. The first clash shows the product or grid
        /// message and returns false; an empty body returns false.
        /// </summary>
        public bool PurchaseBarcodeNameValidationForSave(FTransFeaturesData configData)
        {
            if (!LoginUserOptions.DisableBarcodeCreation)
            {
                bool result = false;
                BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
                List<FTransDynamicData> bodyDataSource = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();

                for (int i = 0; i < bodyDataSource.Count; i++)
                {
                    if (bodyDataSource[i].GetTValue(FCols.Barcode.ToString()) != null)
                    {
                        if (bodyDataSource[i].GetTValue(FCols.Barcode.ToString()) is List<CommonMstData>)
                        {
                            List<CommonMstData> barcodesList = bodyDataSource[i].GetTValue(FCols.Barcode.ToString()) as List<CommonMstData>;
                            if (barcodesList != null && barcodesList.Count > 0)
                            {
                                for (int j = 0; j < barcodesList.Count; j++)
                                {
                                    // The query uses LIKE with the name, with single quotes
                                    // doubled, and TOP(1) so only the first matching barcode's
                                    // product is compared.
                                    string barcodeValidationQuery = $"Select TOP(1) ProductId, dbo.Mstname(ProductId) as ProductName From dbo.FBarcodeMst Where Barcode like '{barcodesList[j].Name?.Replace("'", "''")}'";
                                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(barcodeValidationQuery);
                                    if (dt != null && dt.Rows.Count > 0)
                                    {
                                        string productName = dt.Rows[0]["ProductName"].ToString();
                                        long productId = 0;
                                        // A ProductId that cannot be parsed stays 0 and so matches
                                        // only a row whose product id is also 0.
                                        long.TryParse(dt.Rows[0]["ProductId"].ToString(), out productId);

                                        if (productId.Equals(bodyDataSource[i].GetCMDTValue(FCols.Product.ToString()).Id))
                                            result = true;
                                        else
                                        {
                                            new MSGHelper().MessageBox(MessageType.Validate, "'" + barcodesList[j].Name + "' Barcode already exist for another product '" + productName + "'.");
                                            return false;
                                        }
                                    }
                                    else if (CheckBarcodeInBodyDataSource(barcodesList[j].Name, bodyDataSource, bodyDataSource[i]))
                                        result = true;
                                    else
                                    {
                                        new MSGHelper().MessageBox(MessageType.Validate, "'" + barcodesList[j].Name + "' Barcode already exist for another product in current souce.");
                                        return false;
                                    }
                                }
                            }
                            else
                                result = true;
                        }
                        else
                            result = true;
                    }
                    else
                        result = true;
                }
                return result;
            }
            return true;
        }

        /// <summary>
        /// Finds every grid row whose Barcodes text, split by CYRARELBarcodeArrayHelp, contains the
        /// name. It returns false if any of them has a different product. The row itself always
        /// matches its own product, so a name used only by rows of one product passes; a null or
        /// empty name passes.
        /// </summary>
        bool CheckBarcodeInBodyDataSource(string barcode, List<FTransDynamicData> bodyDataSource, FTransDynamicData rowData)
        {
            if (!string.IsNullOrEmpty(barcode))
            {
                var rows = bodyDataSource.Where(x=> new CYRARELBarcodeArrayHelp().GetBarcodeArray(x.GetStringTValue(FCols.Barcodes.ToString())).Contains(barcode)).ToArray();
                if(rows != null && rows.Count() > 0)
                {
                    for (int i = 0; i < rows.Count(); i++)
                    {
                        if (rows[i].GetCMDTValue(FCols.Product.ToString()).Id != rowData.GetCMDTValue(FCols.Product.ToString()).Id)
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// An empty name returns false. A name and id pair with no FBarcodeMst row returns true.
        /// </summary>
        public bool BarcodeNameValidation(string barcode, long barcodeId)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(barcode))
            {
                string barcodeValidationQuery = $@" select BarcodeId from dbo.FBarcodeMst where Barcode = '{barcode.Replace("'", "''")}' And BarcodeId = {barcodeId}";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(barcodeValidationQuery);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Columns.Contains(FCols.ProductId.ToString()))
                        {
                            long productId = Convert.ToInt64(dt.Rows[i][FCols.ProductId.ToString()]);
                            if (barcodeId == productId)
                                result = true;
                        }
                    }
                }
                else
                    return true;
            }
            return result;
        }

        #region "Methods for CYRAREL Transactions"

        /// <summary>
        /// Loads the rates row (FBRates) and the attribute row (FBarcodeMst) for one barcode and
        /// its BId into temp tables, joins them on BId, and copies each returned column into
        /// rowData. Only columns whose alias already exists as a key in the row dictionary are
        /// copied. When branch-wise rates are enabled and the row has a BranchWiseRates key, it
        /// also builds the branch rates sub-grid and stores that config object in the row.
        /// </summary>
        public void BarcodePropetiesFillingProcessInEdit(CommonMstData barcode, long binId, string date, 
            FTransDynamicData rowData, LandevelBaseTrans baseTrans)
        {
            string query = $@" " +
                    $@" Declare @barcodeId bigint set @barcodeId = {barcode.Id}{Environment.NewLine}" +
                    $@"  Declare @bid bigint set @bid = {barcode.ParentId}{Environment.NewLine}" +
                    $@"  Select top(1) BarcodeId as BarcodeId, MRP as MRP, RSP as RSP, RSPDiscRate as RSPDiscRate ,a.PRate as PRate,WSP as WSP,OSP as OSP,TokenAmt as TokenAmt, TokenRate as TokenRate, {Environment.NewLine}" +
                    $@"  a.PCost as PCost, a.RSPDisc as RSPDisc ,a.BId as BId  {Environment.NewLine}" +
                    $@"  into #tempBRates From dbo.FBRates a   {Environment.NewLine}" +
                    $@"  Where a.BarcodeId IN(@barcodeId) { Environment.NewLine}" +
                    $@"  And a.BId = @bid  { Environment.NewLine}" +
                    $@"  Order by a.BId desc { Environment.NewLine}" +
                    $@"  Select top(1)  * , {Environment.NewLine}" +
                    $@"  @bid as BId {Environment.NewLine}" +
                    $@"  into #tempAttribute From dbo.FBarcodeMst a {Environment.NewLine}" +
                    $@"  Where a.BarcodeId IN(@barcodeId)  {Environment.NewLine}" +
                    $@"  select br.RSP as RSP, br.RSPDiscRate as RSPDiscRate,br.RSPDisc as RSPDisc,  {Environment.NewLine}" +
                    $@"  br.PRate as PRate,br.PCost as PCost," +
                    $@"  br.MRP as MRP,br.TokenAmt as TokenAmt, br.TokenRate as TokenRate, br.WSP as WSP, br.OSP as OSP,     {Environment.NewLine}" +
                    $@"  ba.BrandId as BrandId,ba.CategoryId as CategoryId,ba.SubCategoryId as SubCategoryId,ba.TypeId as TypeId,  {Environment.NewLine}" +
                    $@"  ba.SubTypeId as SubTypeId,ba.FitId as FitId,ba.FashionId as FashionId,ba.PatternId as PatternId, {Environment.NewLine}" +
                    $@"  ba.ColourId as ColourId,ba.SizeId as SizeId,ba.PartNo as PartNo,ba.StyleNo as StyleNo, ba.DesignNo as DesignNo,ISNULL(ba.ExpiryDate,'') as ExpiryDate,DNADisc  {Environment.NewLine}" +
                    $@"  from #tempAttribute ba  {Environment.NewLine}" +
                    $@"  join #tempBRates br on ba.BId = br.BId   {Environment.NewLine}" +
                    $@"  where ba.Bid = @bid {Environment.NewLine}" +
                    $@"  drop table #tempAttribute,#tempBRates";

            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);

            // Columns the row dictionary does not hold are ignored, so any new column added to the
            // query must use an alias that matches a row key.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    DataColumn dc = dt.Columns[j];

                    if (rowData._MyDict.ContainsKey(dc.ColumnName))
                    {
                        rowData.AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);
                    }
                }
            }

            if (LoginUserOptions.EnableBranchWiseBarcodeRates)
            {
                if (rowData._MyDict.ContainsKey(CYRARELColNames.BranchWiseRates.ToString()))
                {
                    string bwbarcodeQuery = $@"select BranchId as BranchId,BRSP1 as BRSP1,BRSP2 as BRSP2
From dbo.FBBranchRates 
where BarcodeId = {barcode.Id} 
and BId = {barcode.ParentId} ";
                    DataTable bwDt = new GetDataBaseResultHelper().GetDataTableByQuery(bwbarcodeQuery);
                    if(bwDt != null && bwDt.Rows.Count > 0)
                    {
                        FTransFeaturesData bwConfigData = new FTransFeaturesData(0);
                        if(baseTrans != null)
                        {
                            // Without baseTrans the fresh FTransFeaturesData(0) is used, and
                            // branch rates are stored only when its BfdList holds a grid.
                            bwConfigData = baseTrans.GetSubWindowsConfigData(baseTrans, Convert.ToInt32(FOtherTabs.BarcodeBranchWiseRates));
                        }
                        if(bwConfigData.BfdList.Count > 0)
                        {
                            BFD bfd = bwConfigData.BfdList[0];
                            // The sub-grid body is recreated before rows are added, so the loaded
                            // branch rows fill a freshly prepared grid.
                            new FIDevExpHelper().RecreateDevExpBodyForButtons(bfd, baseTrans);
                            for (int i = 0; i < bwDt.Rows.Count; i++)
                            {
                                // Each branch row starts from the default dictionary of the
                                // sub-grid's body columns, so only columns present in that grid
                                // receive values.
                                FTransDynamicData rowBwData = new FTransDynamicData(
                                    new FV2DesignerHelper().GetDefaultDictionary(
                                        new FIDevExpHelper().GetBodyDict(bfd)));
                                for (int j = 0; j < bwDt.Columns.Count; j++)
                                {
                                    DataColumn dc = bwDt.Columns[j];
                                    if (rowBwData._MyDict.ContainsKey(dc.ColumnName))
                                    {
                                        rowBwData.AssignKeyValue(dc.ColumnName, bwDt.Rows[i][dc]);
                                    }
                                }
                                new FIDevExpHelper().AddItemsToSource(bfd, rowBwData);
                            }
                            rowData.AssignKeyValue(CYRARELColNames.BranchWiseRates.ToString(), bwConfigData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attribute columns are aliased with an H prefix so they land on header keys. As in the
        /// body version, only keys already present in the row dictionary are assigned.
        /// </summary>
        public void BarcodePropetiesFillingProcessInHeaderEdit(CommonMstData barcode,FTransDynamicData rowData)
        {
            string query = $" select ba.BrandId as HBrandId,ba.CategoryId as HCategoryId,ba.SubCategoryId as HSubCategoryId,ba.TypeId as HTypeId, {System.Environment.NewLine}" +
                $" ba.ColourId as HColourId,ba.SizeId as HSizeId,ba.PartNo as HPartNo,ba.StyleNo as HStyleNo, ba.DesignNo as HDesignNo from dbo.FBarcodeMst ba "+
                $" where BarcodeId in ({barcode.Id})";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    DataColumn dc = dt.Columns[j];

                    if (rowData._MyDict.ContainsKey(dc.ColumnName))
                    {
                        rowData.AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);
                    }
                }
            }
        }

        /// <summary>
        /// Margin over purchase rate: (mrp − prate) / prate × 100, rounded to the rate decimal
        /// places. prate 80 and mrp 100 give 25. The result is negative when mrp is below prate,
        /// and 0 when either input is not positive.
        /// </summary>
        public decimal MRPMarginCalculation(decimal prate, decimal mrp)
        {
            if (mrp > decimal.Zero && prate > decimal.Zero)
            {
                return Math.Round((mrp - prate) / prate * 100, LoginUserSessionForDataLib._rateDecimalPlaces);
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Inverse of MRPMarginCalculation: prate 80 with margin 25 gives 80 + 20 = 100, rounded to
        /// the amount decimal places. Note the argument order (margin first) differs from the WSP
        /// and OSP versions.
        /// </summary>
        public decimal MRPCalculationByMargin(decimal mrpMargin, decimal prate)
        {
            if (mrpMargin > decimal.Zero && prate > decimal.Zero)
            {
                return Math.Round(prate + (prate * mrpMargin / 100), LoginUserSessionForDataLib._amountDecimalPlaces);
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Same formula as the MRP margin, except a loss (rsp below prate) is reported as 0 instead
        /// of a negative margin.
        /// </summary>
        public decimal RSPMarginCalculation(decimal prate, decimal rsp)
        {
            decimal margin = 0;

            if (rsp > decimal.Zero && prate > decimal.Zero)
            {
                margin = (rsp - prate) / prate * 100;
                if (margin > decimal.Zero)
                    return Math.Round(margin, LoginUserSessionForDataLib._rateDecimalPlaces);
                else
                    return decimal.Zero;
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Markup is measured on the selling price, not the cost: (rsp − prate) / rsp × 100, so
        /// prate 80 and rsp 100 give 20. The result is not rounded.
        /// </summary>
        public decimal RSPMarkupCalculation(decimal prate, decimal rsp)
        {
            decimal markup = 0;

            if (rsp > decimal.Zero && prate > decimal.Zero)
            {
                markup = (100 * rsp - prate * 100) / rsp;
                if (markup > decimal.Zero)
                    return markup;
                else
                    return decimal.Zero;
            }
            return decimal.Zero;
        }

        /// <summary>
        /// prate 80 with margin 30 gives an RSP of 104. Unless dmv is set, an RSP above a positive
        /// MRP is rejected as 0: against MRP 100, 104 returns 0. The comparison rounds both to the
        /// amount places, but the returned RSP is unrounded.
        /// </summary>
        public decimal RSPCalculationByMargin(decimal rspMargin, decimal prate, decimal mrp, bool dmv)
        {
            decimal rsp = 0;

            if (rspMargin > decimal.Zero && prate > decimal.Zero)
            {
                rsp = prate + (prate * rspMargin / 100);

                if (!dmv && mrp > decimal.Zero)
                {
                    if (Math.Round(rsp, LoginUserSessionForDataLib._amountDecimalPlaces) <= Math.Round(mrp, LoginUserSessionForDataLib._amountDecimalPlaces))
                        return rsp;
                    else
                        return decimal.Zero;
                }
                return rsp;
            }

            return rsp;
        }

        /// <summary>
        /// Inverse of the markup: rsp = prate × 100 / (100 − markup), so prate 80 with markup 20
        /// gives 100. A markup of 100 or more returns 0 to avoid a zero or negative divisor. The
        /// MRP cap here is unrounded and cannot be turned off.
        /// </summary>
        public decimal RSPCalculationByMarkup(decimal rspMarkup, decimal prate, decimal mrp)
        {
            decimal rsp = 0;

            if (rspMarkup > decimal.Zero && prate > decimal.Zero)
            {
                if (100 - rspMarkup > decimal.Zero)
                {
                    rsp = (prate * 100) / (100 - rspMarkup);
                    if (mrp > decimal.Zero)
                    {
                        if (rsp <= mrp)
                            return rsp;
                        else
                            return decimal.Zero;
                    }

                    return rsp;
                }

                return rsp;
            }
            return rsp;
        }

        /// <summary>
        /// Same margin-over-purchase-rate formula and rounding as MRPMarginCalculation, applied to
        /// the wholesale price.
        /// </summary>
        public decimal WSPMarginCalculation(decimal prate, decimal wsp)
        {
            if (wsp > decimal.Zero && prate > decimal.Zero)
            {
                return Math.Round((wsp - prate) / prate * 100, LoginUserSessionForDataLib._rateDecimalPlaces);
            }
            return decimal.Zero;
        }

        /// <summary>
        /// prate comes first here, unlike MRPCalculationByMargin; 80 with margin 10 gives 88.
        /// </summary>
        public decimal WSPCalculationByMargin(decimal prate, decimal wspMargin)
        {
            if (wspMargin > decimal.Zero && prate > decimal.Zero)
            {
                return Math.Round(prate + (prate * wspMargin / 100), LoginUserSessionForDataLib._amountDecimalPlaces);
            }
            return decimal.Zero;
        }

        public decimal OSPMarginCalculation(decimal prate, decimal osp)
        {
            if (osp > decimal.Zero && prate > decimal.Zero)
            {
                return Math.Round((osp - prate) / prate * 100, LoginUserSessionForDataLib._rateDecimalPlaces);
            }
            return decimal.Zero;
        }

        public decimal OSPCalculationByMargin(decimal prate, decimal ospMargin)
        {
            if (ospMargin > decimal.Zero && prate > decimal.Zero)
            {
                return Math.Round(prate + (prate * ospMargin / 100), LoginUserSessionForDataLib._amountDecimalPlaces);
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Expresses a discount as a percentage of a value: 10 off 200 gives 5. A discount larger
        /// than the value, or a non-positive input, gives 0. The result is not rounded.
        /// </summary>
        public decimal RSPDiscRateCalculation(decimal disc, decimal value)
        {
            if (value > decimal.Zero && disc > decimal.Zero && value >= disc)
            {
                return disc / value * 100;
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Rate 15 on RSP 100 gives 15. A discount equal to or above the RSP (a rate of 100 or
        /// more) gives 0 rather than a free item.
        /// </summary>
        public decimal RSPDiscCalculation(decimal rsp, decimal rspDiscRate)
        {
            if (rsp > decimal.Zero)
            {
                decimal rspDisc = (rspDiscRate * rsp) / 100;

                if (rspDisc < rsp)
                    return rspDisc;
                else
                    return decimal.Zero;
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Only rows of an existing transaction are checked, since new rows have put nothing into
        /// stock yet. OS and CB rows go through the per-barcode serial check, the batch-type codes
        /// through the batch check, and all other codes pass.
        /// </summary>
        public bool CheckBarcodesExecutedWhileDeleteRow(FTransDynamicData rowData, long editTransId,long binId)
        {
            bool result = false;
            if (editTransId > 0)
            {
                long code = rowData.GetLongTValue(FCols.Code.ToString());
                if (code.Equals((long)MstIdsEnum.OS) || code.Equals((long)MstIdsEnum.CB))
                {
                    result = SerialNoBarcodeCheckProcess(rowData, binId);
                }
                else if (code.Equals((long)MstIdsEnum.Batch) || code.Equals((long)MstIdsEnum.OS_MSR) || code.Equals((long)MstIdsEnum.OS_PUR_Credit) ||
                    code.Equals((long)MstIdsEnum.PV) || code.Equals((long)MstIdsEnum.PV_N))
                {
                    result = BatchBarcodeCheckProcessWhileDelete(rowData, binId);
                }
                else
                    result = true;
            }
            else
                return true;

            return result;
        }

        /// <summary>
        /// The first barcode's current stock, negative values included, must still cover the
        /// quantity the row added when it was saved. Edit quantity 10 against a balance of 6 fails,
        /// since removing the row would drive stock below zero. No message is shown here.
        /// </summary>
        private bool BatchBarcodeCheckProcessWhileDelete(FTransDynamicData rowData, long binId)
        {
            bool result = false;
            FIDevExpHelper dexph = new FIDevExpHelper();
            List<CommonMstData> barcodesList = dexph.GetBarcodeList(rowData);

            if (barcodesList.Count > 0)
            {
                decimal balQty = GetBalQtyBarcodeBalQty(barcodesList[0].Id, barcodesList[0].ParentId, binId);
                decimal qty = Convert.ToDecimal(rowData.GetEditTValue(FCols.Qty.ToString()));

                if (balQty >= qty)
                {
                    result = true;
                }
                else
                {
                    return false;
                }
            }
            else
                result = true;
            return result;
        }

        /// <summary>
        /// Every barcode on the row must still have positive stock covering its quantity. That is 1
        /// for a General row, where each barcode is one unit, and the row Qty otherwise. Any
        /// barcode at zero or below fails at once; a row without barcodes passes.
        /// </summary>
        private bool SerialNoBarcodeCheckProcess(FTransDynamicData rowData, long binId)
        {
            bool result = false;
            FIDevExpHelper dexph = new FIDevExpHelper();
            List<CommonMstData> barcodesList = dexph.GetBarcodeList(rowData);

            if (barcodesList.Count > 0)
            {
                for (int i = 0; i < barcodesList.Count; i++)
                {
                    decimal balQty = GetBalQtyBarcodeBalQty(barcodesList[i].Id, barcodesList[i].ParentId, binId);
                    if (balQty > decimal.Zero)
                    {
                        decimal qty = 0;
                        if (rowData.GetBooleanTValue(FCols.General.ToString()))
                        {
                            qty = decimal.One;
                        }
                        else
                        {
                            qty = rowData.GetDecimalTValue(FCols.Qty.ToString());
                        }

                        if (balQty >= qty)
                        {
                            result = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
                result = true;
            return result;
        }

        /// <summary>
        /// Only OS_PUR_Credit rows are checked. Their ExpiryDate must be strictly later than the
        /// header date, so an expiry on the transaction day itself fails. An empty body returns
        /// false.
        /// </summary>
        public bool ExpiryDateValidationForBatchWithExpiryProduct(FTransFeaturesData configData)
        {
            bool result = false;
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
            List<FTransDynamicData> bodyDataSource = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();

            for (int i = 0; i < bodyDataSource.Count; i++)
            {
                long code = bodyDataSource[i].GetLongTValue(FCols.Code.ToString());

                if (code.Equals((long)MstIdsEnum.OS_PUR_Credit))
                {
                    if (bodyDataSource[i].GetDateTimeTValue(CYRARELColNames.ExpiryDate.ToString()) > configData._headerData.GetDateTimeTValue(FCols.Date.ToString()))
                    {
                        result = true;
                    }
                    else
                    {
                        new MSGHelper().MessageBox(MessageType.Validate, $"ExpiryDate must be greater then transaction date .\nIn Body RNo {i + 1}.");
                        return false;
                    }
                }
                else
                    result = true;
            }
            return result;
        }



        /// <summary>
        /// Recomputes MRP and RSP margins from the row's current prices against the rate chosen by
        /// _cyrarelCalHelper.GetRateValue. WSP and OSP margins follow only when those features are
        /// enabled. When the header disables margin calculation, nothing changes.
        /// </summary>
        public void CalculateMargings(FTransDynamicData rowData, FTransDynamicData headerData)
        {
            if (!headerData.GetBooleanTValue(CYRARELColNames.DisableMarginsCalculation.ToString()))
            {
                decimal rate = _cyrarelCalHelper.GetRateValue(headerData, rowData);

                decimal MRPMargin = MRPMarginCalculation(rate, rowData.GetDecimalTValue(FCols.MRP.ToString()));

                rowData.AssignKeyValue(CYRARELColNames.MRPMargin.ToString(), MRPMargin);

                decimal RSPMargin = RSPMarginCalculation(rate, rowData.GetDecimalTValue(FCols.RSP.ToString()));

                rowData.AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), RSPMargin);

                if (LoginUserFeatures.EnableWSP)
                {
                    decimal WSPMargin = WSPMarginCalculation(rate, rowData.GetDecimalTValue(CYRARELColNames.WSP.ToString()));

                    rowData.AssignKeyValue(CYRARELColNames.WSPMargin.ToString(), WSPMargin);
                }
                if (LoginUserFeatures.EnableOSP)
                {
                    decimal OSPMargin = OSPMarginCalculation(rate, rowData.GetDecimalTValue(CYRARELColNames.OSP.ToString()));

                    rowData.AssignKeyValue(CYRARELColNames.OSPMargin.ToString(), OSPMargin);
                }
            }
        }

        /// <summary>
        /// Works in the reverse direction from the margins to the prices, and only when margin
        /// calculation is enabled. MRP is set first so the RSP cap checks the new MRP. RSPDisc is
        /// then recomputed from the stored RSP and its rate. Each price passes through
        /// SetRounoffForBarcodeRates. A zero margin leaves that price untouched. WSP and OSP are
        /// not gated by the feature flags here.
        /// </summary>
        public void CalculateAmountsByMargins(FTransDynamicData rowData, FTransDynamicData headerData)
        {
            bool dmc = headerData.GetBooleanTValue(CYRARELColNames.DisableMarginsCalculation.ToString());
            bool dmv = headerData.GetBooleanTValue(CYRARELColNames.DisableMRPValidate.ToString());
            if (!dmc)
            {
                decimal rate = _cyrarelCalHelper.GetRateValue(headerData, rowData);

                decimal mrpmargin = rowData.GetDecimalTValue(CYRARELColNames.MRPMargin.ToString());

                if (mrpmargin > decimal.Zero)
                {
                    decimal mrp = MRPCalculationByMargin(mrpmargin, rate);
                    _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.MRP.ToString(), mrp, headerData, rowData);
                }

                decimal rspMargin = rowData.GetDecimalTValue(CYRARELColNames.RSPMargin.ToString());

                if (rspMargin > decimal.Zero)
                {
                    decimal rsp = RSPCalculationByMargin(rspMargin, rate, rowData.GetDecimalTValue(FCols.MRP.ToString()), dmv);
                    _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.RSP.ToString(), rsp, headerData, rowData);
                }

                decimal rspDisc = RSPDiscCalculation(rowData.GetDecimalTValue(FCols.RSP.ToString()),
                            rowData.GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString()));

                rowData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), rspDisc);

                decimal wspMarign = rowData.GetDecimalTValue(CYRARELColNames.WSPMargin.ToString());

                if (wspMarign > decimal.Zero)
                {
                    decimal wsp = WSPCalculationByMargin(rate, wspMarign);
                    _cyrarelCalHelper.SetRounoffForBarcodeRates(CYRARELColNames.WSP.ToString(), wsp, headerData, rowData);
                }

                decimal ospMarign = rowData.GetDecimalTValue(CYRARELColNames.OSPMargin.ToString());

                if (ospMarign > decimal.Zero)
                {
                    decimal osp = OSPCalculationByMargin(rate, ospMarign);
                    _cyrarelCalHelper.SetRounoffForBarcodeRates(CYRARELColNames.OSP.ToString(), osp, headerData, rowData);
                }
            }
        }

        /// <summary>
        /// Header counterpart of CalculateAmountsByMargins, using the H-prefixed keys on the given
        /// data. Results are assigned directly, without SetRounoffForBarcodeRates.
        /// </summary>
        public void CalculateAmountsByMarginsForH(FTransDynamicData rowData, FTransDynamicData headerData)
        {
            bool dmc = headerData.GetBooleanTValue(CYRARELColNames.DisableMarginsCalculation.ToString());
            bool dmv = headerData.GetBooleanTValue(CYRARELColNames.DisableMRPValidate.ToString());
            if (!dmc)
            {
                decimal rate = _cyrarelCalHelper.GetRateValue(headerData, rowData);

                decimal mrpmargin = rowData.GetDecimalTValue(CYRARELColNames.HMRPMargin.ToString());

                if (mrpmargin > decimal.Zero)
                {
                    decimal mrp = MRPCalculationByMargin(mrpmargin, rate);

                    rowData.AssignKeyValue(FCols.HMRP.ToString(), mrp);
                }

                decimal rspMargin = rowData.GetDecimalTValue(CYRARELColNames.HRSPMargin.ToString());

                if (rspMargin > decimal.Zero)
                {
                    decimal rsp = RSPCalculationByMargin(rspMargin, rate, rowData.GetDecimalTValue(FCols.HMRP.ToString()), dmv);

                    rowData.AssignKeyValue(CYRARELColNames.HRSP.ToString(), rsp);
                }

                decimal rspDisc = RSPDiscCalculation(rowData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()),
                            rowData.GetDecimalTValue(CYRARELColNames.HRSPDiscRate.ToString()));

                rowData.AssignKeyValue(CYRARELColNames.HRSPDisc.ToString(), rspDisc);

                decimal wspMarign = rowData.GetDecimalTValue(CYRARELColNames.HWSPMargin.ToString());

                if (wspMarign > decimal.Zero)
                {
                    decimal wsp = WSPCalculationByMargin(rate, wspMarign);
                    rowData.AssignKeyValue(CYRARELColNames.HWSP.ToString(), wsp);
                }

                decimal ospMarign = rowData.GetDecimalTValue(CYRARELColNames.HOSPMargin.ToString());

                if (ospMarign > decimal.Zero)
                {
                    decimal osp = OSPCalculationByMargin(rate, ospMarign);
                    rowData.AssignKeyValue(CYRARELColNames.HOSP.ToString(), osp);
                }
            }
        }

        /// <summary>
        /// Spreads the purchase discount over the quantity, so 50 over 4 units gives 12.5. A
        /// non-positive discount or quantity stores 0.
        /// </summary>
        public void CalculatePDiscPerQty(FTransDynamicData rowData,decimal qty,decimal pDisc)
        {
            if (pDisc > decimal.Zero && qty > decimal.Zero)
            {
                rowData.AssignKeyValue(CYRARELColNames.PDiscPerQty.ToString(), (pDisc / qty));
            }
            else
                rowData.AssignKeyValue(CYRARELColNames.PDiscPerQty.ToString(), decimal.Zero);
        }

        /// <summary>
        /// Applies only to rows holding PV_NetPOV. PCost becomes net value divided by Qty, so 1000
        /// over 8 gives 125. Negative values still divide because the test is for non-zero; a zero
        /// value or quantity stores 0.
        /// </summary>
        public void CalculatePCost(FTransDynamicData rowData,decimal prate, decimal pDiscPerQty, FTransFeaturesData configData)
        {
            if (rowData._MyDict.ContainsKey(FCols.PV_NetPOV.ToString()))
            {
                decimal npov = rowData.GetDecimalTValue(FCols.PV_NetPOV.ToString());
                decimal qty = rowData.GetDecimalTValue(FCols.Qty.ToString());

                if (npov != decimal.Zero && qty != decimal.Zero)
                {
                    rowData.AssignKeyValue(CYRARELColNames.PCost.ToString(), (npov / qty));
                }
                else
                    rowData.AssignKeyValue(CYRARELColNames.PCost.ToString(), decimal.Zero);
            }
        }

        /// <summary>
        /// RSP less its discount, never below 0: 100 − 120 gives 0.
        /// </summary>
        public decimal CalculateNetRSP(decimal rsp, decimal rspDisc)
        {
            decimal netrsp = rsp - rspDisc;

            if (netrsp > decimal.Zero)
                return netrsp;
            else
                return decimal.Zero;
        }

        /// <summary>
        /// Reads ExchangeDays from the first settings row. Any query or conversion error is shown
        /// in a message box and then treated like a missing value. A missing, zero or failed value
        /// falls back to 7.
        /// </summary>
        public int GetExchangeDays()
        {
            int ExchangeDays = 0;

            try
            {
                string query = $"select ExchangeDays from dbo.{CYRARELTables.CYRARELSettings.ToString()}";

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    ExchangeDays = Convert.ToInt32(dt.Rows[0]["ExchangeDays"].ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            if(ExchangeDays == 0)
            {
                ExchangeDays = 7;
            }

            return ExchangeDays;
        }

        /// <summary>
        /// Rows linked to another transaction and row number may not exceed the quantity still
        /// returnable in their ExQty value. ExQty 3 with Qty −4 fails, since the sign is ignored.
        /// Unlinked rows pass, and an empty body returns false.
        /// </summary>
        public bool BalanceQtyValidation(FTransFeaturesData configData)
        {
            BFD bfd = new FIDevExpHelper().GetBFD(FTabs.B1.ToString(), configData);
            List<FTransDynamicData> bodyDataSource = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
            bool result = false;
            for (int i = 0; i < bodyDataSource.Count; i++)
            {
                long linkedId = bodyDataSource[i].GetCMDTValue(CYRARELColNames.LinkedTransId.ToString()).Id;
                int linkedRNo = bodyDataSource[i].GetIntTValue(CYRARELColNames.LinkedRNo.ToString());

                if(linkedId > 0 && linkedRNo > 0)
                {
                    decimal Balqty = bodyDataSource[i].GetDecimalTValue("ExQty");
                    if(Balqty >= Math.Abs(bodyDataSource[i].GetDecimalTValue(FCols.Qty.ToString())))
                    {
                        result = true;
                    }
                    else
                    {
                        new MSGHelper().MessageBox(MessageType.Validate, $@"Row {i+1} : Qty should be Less than or equals to Ret Qty: {Balqty.ToString("0.00")}");

                        return false;
                    }
                }
                else
                    result = true;
            }
            return result;
        }

        public bool ValidationForPV_OS_MRN()
        {
            if (LoginUserOptions.EnableRowAddingInPV_OS_MRN)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Writes one EditedBarcodeMst row at once, with the current user, date, millisecond time,
        /// empty EditedData and machine code. barcodeId is placed unquoted, so it must be a numeric
        /// string.
        /// </summary>
        public void InsertEditedBarcodeMst(string barcodeId)
        {
            //Append current time
            string time = string.Format("{0:HH:mm:ss.fff}", DateTime.Now);
            DateTime now = DateTime.Now;

            string date = now.ToString("yyyy-MM-dd");

            string checkQuery = $@"Insert into dbo.EditedBarcodeMst (BarcodeId,UserId,EditedDate,EditedTime,EditedData,MachineId) 
values({barcodeId},{LoginUserSessionForDataLib._userId},'{date}','{time}','','{LoginUserSessionForDataLib._SysCode}')";

            new GetDataBaseResultHelper().GetResultFromDB(checkQuery);
        }

        /// <summary>
        /// Builds the same insert as InsertEditedBarcodeMst but returns the SQL, so the caller can
        /// run it with other statements.
        /// </summary>
        public string InsertEditedBarcodeMstQuery(string barcodeId)
        {
            //Append current time
            string time = string.Format("{0:HH:mm:ss.fff}", DateTime.Now);
            DateTime now = DateTime.Now;

            string date = now.ToString("yyyy-MM-dd");

            return $@"Insert into dbo.EditedBarcodeMst (BarcodeId,UserId,EditedDate,EditedTime,EditedData,MachineId) 
values({barcodeId},{LoginUserSessionForDataLib._userId},'{date}','{time}','','{LoginUserSessionForDataLib._SysCode}')";
        }

        /// <summary>
        /// For each body row with barcodes, loads rates and attribute names for the first barcode's
        /// BId. The attribute names are written into the row's Id-named keys. The row's Rate comes
        /// from the first header copy flag set, in order WSP, PRate, MRP, PCost, OSP, with RSP as
        /// the default. Each updated row is recalculated, and the bill value and balance are
        /// recomputed once after the loop.
        /// </summary>
        public void GetBarcodesMstRatesAndAttributiesData(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);

            ObservableCollection<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd);

            if (bodyDataSource != null && bodyDataSource.Count > 0)
            {
                for (int i = 0; i < bodyDataSource.Count(); i++)
                {
                    var barcodesList = new List<CommonMstData>();
                    if (bodyDataSource[i].GetTValue(FCols.Barcode.ToString()) != null)
                    {
                        if (bodyDataSource[i].GetTValue(FCols.Barcode.ToString()) is List<CommonMstData>)
                            barcodesList = bodyDataSource[i].GetTValue(FCols.Barcode.ToString()) as List<CommonMstData>;
                    }

                    if (barcodesList != null && barcodesList.Count > 0)
                    {
                        // The join filters only on BId, and TOP(1) keeps the first match. The
                        // attribute columns come back as master names through dbo.MstName, not as
                        // ids.
                        string qry = $@"select Top(1) MRP,RSP,RSPDiscRate as DiscRate,RSPDisc as Disc,PRate,WSP,OSP,a.PCost as PCost,dbo.MstName(b.BrandId) as BrandId,
dbo.MstName(b.CategoryId) as CategoryId,dbo.MstName(b.ColourId) as ColourId,b.DesignNo ,dbo.MstName(b.FashionId) as FashionId,
dbo.MstName(b.FitId) as FitId,b.PartNo,dbo.MstName(b.PatternId) as PatternId,dbo.MstName(b.SizeId) as SizeId,
b.StyleNo,dbo.MstName(b.SubCategoryId) as SubCategoryId,dbo.MstName(b.SubTypeId) as SubTypeId,dbo.MstName(b.TypeId) as TypeId
From dbo.FBRates a
join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId
where a.BId = {barcodesList[0].ParentId}";

                        DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            bodyDataSource[i].AssignKeyValue(FCols.BrandId.ToString(), dt.Rows[0][FCols.BrandId.ToString()]);
                            bodyDataSource[i].AssignKeyValue(FCols.CategoryId.ToString(), dt.Rows[0][FCols.CategoryId.ToString()]);
                            bodyDataSource[i].AssignKeyValue(FCols.ColourId.ToString(), dt.Rows[0][FCols.ColourId.ToString()]);
                            bodyDataSource[i].AssignKeyValue(FCols.DesignNo.ToString(), dt.Rows[0][FCols.DesignNo.ToString()]);
                            bodyDataSource[i].AssignKeyValue(FCols.FashionId.ToString(), dt.Rows[0][FCols.FashionId.ToString()]);
                            bodyDataSource[i].AssignKeyValue(FCols.FitId.ToString(), dt.Rows[0][FCols.FitId.ToString()]);
                            bodyDataSource[i].AssignKeyValue(FCols.PartNo.ToString(), dt.Rows[0][FCols.PartNo.ToString()]);
                            bodyDataSource[i].AssignKeyValue(FCols.PatternId.ToString(), dt.Rows[0][FCols.PatternId.ToString()]);
                            bodyDataSource[i].AssignKeyValue(FCols.SizeId.ToString(), dt.Rows[0][FCols.SizeId.ToString()]);
                            bodyDataSource[i].AssignKeyValue(FCols.StyleNo.ToString(), dt.Rows[0][FCols.StyleNo.ToString()]);
                            bodyDataSource[i].AssignKeyValue(FCols.SubCategoryId.ToString(), dt.Rows[0][FCols.SubCategoryId.ToString()]);
                            bodyDataSource[i].AssignKeyValue(FCols.SubTypeId.ToString(), dt.Rows[0][FCols.SubTypeId.ToString()]);
                            bodyDataSource[i].AssignKeyValue(FCols.TypeId.ToString(), dt.Rows[0][FCols.TypeId.ToString()]);
                            if(configData._headerData.GetBooleanTValue(CYRARELColNames.CopyWSPToRate.ToString()))
                            {
                                bodyDataSource[i].AssignKeyValue(FCols.Rate.ToString(), dt.Rows[0][CYRARELColNames.WSP.ToString()]);
                            } else if(  configData._headerData.GetBooleanTValue(CYRARELColNames.CopyPRateToRate.ToString()))
                            {
                                bodyDataSource[i].AssignKeyValue(FCols.Rate.ToString(), dt.Rows[0][CYRARELColNames.PRate.ToString()]);
                            }
                            else if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyMRPToRate.ToString()))
                            {
                                bodyDataSource[i].AssignKeyValue(FCols.Rate.ToString(), dt.Rows[0][FCols.MRP.ToString()]);
                            }
                            else if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyPCostToRate.ToString()))
                            {
                                bodyDataSource[i].AssignKeyValue(FCols.Rate.ToString(), dt.Rows[0][CYRARELColNames.PCost.ToString()]);
                            }
                            else if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyOSPToRate.ToString()))
                            {
                                bodyDataSource[i].AssignKeyValue(FCols.Rate.ToString(), dt.Rows[0][CYRARELColNames.OSP.ToString()]);
                            }
                            else
                            {
                                bodyDataSource[i].AssignKeyValue(FCols.Rate.ToString(), dt.Rows[0][FCols.RSP.ToString()]);
                            }
                            bodyDataSource[i].AssignKeyValue(FCols.DiscRate.ToString(), dt.Rows[0][FCols.DiscRate.ToString()]);
                            bodyDataSource[i].AssignKeyValue(FCols.Disc.ToString(), dt.Rows[0][FCols.Disc.ToString()]);
                            bodyDataSource[i].AssignKeyValue(FCols.MRP.ToString(), dt.Rows[0][FCols.MRP.ToString()]);
                            bodyDataSource[i].AssignKeyValue(CYRARELColNames.WSP.ToString(), dt.Rows[0][CYRARELColNames.WSP.ToString()]);
                            bodyDataSource[i].AssignKeyValue(CYRARELColNames.OSP.ToString(), dt.Rows[0][CYRARELColNames.OSP.ToString()]);
                            bodyDataSource[i].AssignKeyValue(FCols.RSP.ToString(), dt.Rows[0][FCols.RSP.ToString()]);

                            // A zero Rate after copying asks CYRARELCalculations to treat the rate
                            // differently (its first flag true) from a row that received a price.
                            if (bodyDataSource[i].GetDecimalTValue(FCols.Rate.ToString()) == decimal.Zero)
                            {
                                _cyrarelCalHelper.CYRARELCalculations(bfd, bodyDataSource[i], configData._headerData, true, true, false, false, fmData);
                            }
                            else
                            {
                                _cyrarelCalHelper.CYRARELCalculations(bfd, bodyDataSource[i], configData._headerData, false, true, false, false, fmData);
                            }
                        }
                    }
                }
                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, configData);
                _cyrarelCalHelper.CalculateBillValueAndBalance(configData, null);
            }
        }

        /// <summary>
        /// Builds an insert for EditedBarcodeMstHistory. The task name, XML edit data, date,
        /// millisecond time and machine code are wrapped by GetStringValueForPostingNew; the ids
        /// and user id are passed as they are.
        /// </summary>
        public string InsertEditBarcodeHistoryQuery(long bacodeId, long bId, string editHistoryXEle, string taskName)
        {
            //Append current time
            string time = string.Format("{0:HH:mm:ss.fff}", DateTime.Now);
            DateTime now = DateTime.Now;

            string date = now.ToString("yyyy-MM-dd");

            PrepareQueryHelper pqh = new PrepareQueryHelper();

            Dictionary<string, object> valDict = new Dictionary<string, object>();
            valDict.Add("BarcodeId", bacodeId);
            valDict.Add("BId", bId);
            valDict.Add("TaskName", pqh.GetStringValueForPostingNew(taskName));
            valDict.Add("EditedData", pqh.GetStringValueForPostingNew(editHistoryXEle));
            valDict.Add("UserId",LoginUserSessionForDataLib._userId);
            valDict.Add("EditedDate", pqh.GetStringValueForPostingNew(date));
            valDict.Add("EditedTime", pqh.GetStringValueForPostingNew(time));
            valDict.Add("MachineId", pqh.GetStringValueForPostingNew(LoginUserSessionForDataLib._SysCode));

            PrepareQueryHelper pqh2 = new PrepareQueryHelper();

            return pqh2.PrepareInsertQuery("EditedBarcodeMstHistory", valDict);
        }

        /// <summary>
        /// Produces one Columns element per changed column, holding its name and the old and new
        /// values as attributes. None of the three strings may be null, since XAttribute rejects a
        /// null value.
        /// </summary>
        public XElement PrepareEditMstXelement(string colName, string oldValue, string newValue)
        {
            return new XElement("Columns",
                new XAttribute("ColumnName", colName),
                new XAttribute("OldValue", oldValue),
                new XAttribute("NewValue", newValue)
                );
        }

        #endregion
    }

    #endregion "Methods for CYRAREL Transactions"
}
