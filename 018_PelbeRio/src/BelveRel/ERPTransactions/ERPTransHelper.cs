/*
 * Supports ERP transaction entry screens in several ways. It looks up a product and its price-list
 * rates by code, moves keyboard focus to the product alias or product combo, and checks barcode
 * quantities against current bin stock before a save or a delete. It also refills barcode rates
 * and attributes into grid rows and derives margins, selling prices and discounts. Queries are
 * built as SQL text and run through GetDataBaseResultHelper, and their results are written back
 * with AssignKeyValue into the header data or a row's dictionary. The save validators choose a
 * per-row check from the row's BarcodeType and return false at the first row that fails, often
 * after showing an error message box. The pricing methods are plain arithmetic returning 0 for
 * non-positive inputs, and CalculateMargings and CalculateAmountsByMargins chain them over one
 * row's fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;

using CalveRel.Constants;

using CalroVio.Enums;
using CalroVio;



using FI_SessionLib.Constants;
using FI_SessionLib;

using TeltaZa.Helpers;

using BelveLin.Helpers;

using TellaDex.Helpers;

using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;


using FI_MessageLib.Helper;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Only ProductOrAliasFocus and ProductComboFocus read instance state; every other method
    /// creates the helpers it needs on each call and keeps nothing between calls.
    /// </summary>
    public struct ERPTransHelper
    {
        /// <summary>
        /// Used by the two focus methods to find a column definition by name in the header column
        /// list.
        /// </summary>
        LandevelDesignerHelper _fdh;
        /// <summary>
        /// Fills the header's product, Rate, MRP, NetRate and ItemDisc from the single product
        /// whose Code equals the header Code. The product is left-joined to its rates in the
        /// header's price list with EffectiveFrom on or before the header Date, and ordering by
        /// EffectiveFrom descending makes top(1) pick the latest applicable rate. Because of the
        /// left join and isnull, a product with no matching rate still comes back, with all four
        /// amounts set to 0. The same configData instance is returned after being changed in place.
        /// </summary>
        public FTransFeaturesData CodeProductAddingProcess(TransColumnPropertiesData columnData, FTransFeaturesData configData)
        {
            // An empty header Code skips the lookup entirely, and configData is returned
            // unchanged.
            if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(FCols.Code.ToString())))
            {
                string query = string.Empty;

                // GroupValue is pasted into the IN(...) list as it stands, so it must already be
                // comma-separated numeric ids. For example, "12,15" yields "m.ParentId in
                // (12,15)", which limits the match to products under those parents.
                if (!string.IsNullOrEmpty(columnData.GroupValue))
                {
                    // The code text goes through EscapeSqlText, so a code such as O'Neil becomes
                    // O''Neil inside the quoted literal. The price list id and the date come from
                    // the header without escaping.
                    query = " Select top(1)  m.MstId,m.Name,isnull(a.Rate,0) as Rate,isnull(a.MRP,0) as MRP,isnull(a.DiscRate,0) as DiscRate,isnull(a.Disc,0) as Disc from dbo.Mst m " +
                            " left join dbo.MstRates a on m.MstId=a.MstId " +
                            "And a.PriceListId IN(" + configData._headerData.GetCMDTValue(ERPTransCols.PriceListId.ToString()).Id.ToString() + ") And a.EffectiveFrom <=('" + configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString()) + "') " +
                            "Where m.Code = '" + EscapeSqlText(configData._headerData.GetStringTValue(FCols.Code.ToString())) + "' And TypeId=" + ((long)MstTypeGroups.Products).ToString() + " and m.ParentId in (" + columnData.GroupValue + ") " +
                            "And GroupId = 0 " +
                            "Order by a.EffectiveFrom desc";
                }
                else
                {
                    // Same query as the grouped branch but without the ParentId filter, so any
                    // product of the Products type with this Code can match.
                    query = " Select top(1)  m.MstId,m.Name,isnull(a.Rate,0) as Rate,isnull(a.MRP,0) as MRP,isnull(a.DiscRate,0) as DiscRate,isnull(a.Disc,0) as Disc from dbo.Mst m " +
                            " left join dbo.MstRates a on m.MstId=a.MstId " +
                            "And a.PriceListId IN(" + configData._headerData.GetCMDTValue(ERPTransCols.PriceListId.ToString()).Id.ToString() + ") And a.EffectiveFrom <=('" + configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString()) + "') " +
                            "Where m.Code = '" + EscapeSqlText(configData._headerData.GetStringTValue(FCols.Code.ToString())) + "' And TypeId=" + ((long)MstTypeGroups.Products).ToString() +
                         " And GroupId = 0 " +
                            "Order by a.EffectiveFrom desc";
                }

                // top(1) limits the result to one row, so only row 0 is ever used below.
                DataTable dbt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dbt != null && dbt.Rows.Count > 0)
                {
                    List<CommonMstData> prodList = new List<CommonMstData>();

                    // Each result row becomes a CommonMstData tagged with the Products type id so
                    // the product cell carries a typed master entry rather than a bare id.
                    for (int i = 0; i < dbt.Rows.Count; i++)
                    {
                        CommonMstData CMData = new CommonMstData(Convert.ToInt64(dbt.Rows[i]["MstId"]), dbt.Rows[i]["Name"].ToString());
                        CMData.TypeId = Convert.ToInt32(MstTypeGroups.Products);
                        prodList.Add(CMData);
                    }

                    if (prodList != null && prodList.Count() > 0)
                    {
                        // Note the column mapping: the query's DiscRate is stored as NetRate and
                        // Disc is stored as ItemDisc, while Rate and MRP keep their names.
                        configData._headerData.AssignKeyValue(FCols.FPRODUCT.ToString(), prodList[0]);
                        configData._headerData.AssignKeyValue(FCols.Rate.ToString(), dbt.Rows[0]["Rate"]);
                        configData._headerData.AssignKeyValue(FCols.MRP.ToString(), dbt.Rows[0]["MRP"]);
                        configData._headerData.AssignKeyValue(FCols.NetRate.ToString(), dbt.Rows[0]["DiscRate"]);
                        configData._headerData.AssignKeyValue(FCols.ItemDisc.ToString(), dbt.Rows[0]["Disc"]);
                    }
                }
            }
            return configData;
        }
        /// <summary>
        /// Puts focus on the product alias combo only when the FPRODUCTALIAS column exists in
        /// HeaderColsList, is not hidden and its element is a ComboBox. Each other outcome falls
        /// back to ProductComboFocus.
        /// </summary>
        public void ProductOrAliasFocus(FTransFeaturesData configData)
        {
            TransColumnPropertiesData columnData = _fdh.GetColumnDataByNameAndList(configData.HeaderColsList, FCols.FPRODUCTALIAS.ToString());
            if (columnData != null)
            {
                if (!columnData.IsHidden)
                {
                    FTransValuesData tvData = configData._headerData.GetValue(FCols.FPRODUCTALIAS.ToString());
                    if (tvData != null && tvData.Element != null && tvData.Element is ComboBox)
                    {
                        ((ComboBox)tvData.Element).Focus();
                    }
                    else
                    {
                        ProductComboFocus(configData);
                    }
                }
                else
                {
                    ProductComboFocus(configData);
                }
            }
            else
            {
                ProductComboFocus(configData);
            }
        }
        /// <summary>
        /// Focuses the product combo only when the Product column exists, is visible and its bound
        /// element is a ComboBox. Otherwise it does nothing and focus stays where it was.
        /// </summary>
        void ProductComboFocus(FTransFeaturesData configData)
        {
            TransColumnPropertiesData columnData = _fdh.GetColumnDataByNameAndList(configData.HeaderColsList, FCols.Product.ToString());
            if (columnData != null)
            {
                if (!columnData.IsHidden)
                {
                    FTransValuesData tvData = configData._headerData.GetValue(FCols.Product.ToString());
                    if (tvData != null && tvData.Element != null)
                    {
                        if (tvData.Element is ComboBox)
                        {
                            ((ComboBox)tvData.Element).Focus();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Turns the barcode list into a single string with PrepareQueryHelper and hands it to
        /// FusilQueryHelper to build the delete statement. When that string comes back empty, an
        /// empty string is returned, so callers get no statement to run.
        /// </summary>
        public string PrepareDeleteQueryFromBarcodeMstAttributesRatesSeries(List<string> barcodesList)
        {
            string barcodesStr = new PrepareQueryHelper().list<string>(barcodesList);

            if (!string.IsNullOrEmpty(barcodesStr))
            {
                return new FusilQueryHelper().PrepareDeleteQueryFromBarcodeMstAttributesRatesSeries(barcodesStr);
            }
            return string.Empty;
        }
        /// <summary>
        /// Returns the BarcodeId of every FStockLedger row belonging to the transaction, as text
        /// and in the order the database returns them. Duplicates are kept, and a transaction with
        /// no ledger rows gives an empty list.
        /// </summary>
        public List<string> BarcodesListByVoucher(long transId)
        {
            List<string> barcodes = new List<string>();

            string query = " select sl.BarcodeId from dbo.FStockLedger sl " +
              " where sl.TransId = " + transId.ToString();

            DataTable dbt = new GetDataBaseResultHelper().GetDataTableByQuery(query);

            if (dbt != null && dbt.Rows.Count > 0)
            {
                for (int i = 0; i < dbt.Rows.Count; i++)
                {
                    // If the result has no BarcodeId column, the loop adds nothing and the list
                    // stays empty.
                    if (dbt.Columns.Contains("BarcodeId"))
                    {
                        barcodes.Add(dbt.Rows[i]["BarcodeId"].ToString());
                    }
                }
            }

            return barcodes;
        }
        /// <summary>
        /// here We are finding the barcode in FStockLedger where  barcode in InputQty but 
        /// that  barcode is dependent on other voucher OutputQty
        /// </summary>
        /// <param name="transId"></param>
        /// <returns></returns>
        public bool DeleteTransactionValidationForInputBarcodes(long transId)
        {
            // Collects this transaction's CRNo values (only those above 0) into #temp. It then
            // asks whether any other transaction has OutputQty above 0 on one of those CRNo
            // values. The summed quantities are selected but the exists test only uses the CRNo
            // list, and #temp is dropped in the same batch.
            string query ="  select CRNo as Barcode, SUM(InputQty) as InputQty, SUM(OutputQty) as OutputQty " +
" into #temp From dbo.FStockLedger where TransId =" + transId.ToString() + " and CRNo > 0 " +
" group by CRNo " +
" if exists(select CRNo from dbo.FStockLedger where OutputQty > 0 " +
" and CRNo in (Select Barcode from dbo.#temp )and TransId not in(" + transId.ToString() + ")) " +
" select 1 else select 0 drop table #temp";


            // A result of "1" means a later voucher has already issued one of these barcodes, so
            // deletion is refused. Any other result, including "0", allows it.
            if (new GetDataBaseResultHelper().GetResultFromDB(query).Equals("1"))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Stock Transfer For SerialNo Products => SNQWS=1
        /// </summary>
        /// <param name="transId"></param>
        /// <returns></returns>
        public bool DeleteTransactionValidationForStockTransferBarcodes(long transId)
        {
            // Stores the transaction's BarcodeIds in #temp and sets @toBinId from the
            // transaction's LinkedId in FLinkedData. Deletion is refused if another transaction
            // has OutputQty above 0 for one of those barcodes in that bin. If FLinkedData has no
            // row, @toBinId is NULL, "BinId = NULL" matches nothing, and the delete is allowed.
            string query = " select BarcodeId as Barcode, SUM(InputQty) as InputQty, SUM(OutputQty) as OutputQty " +
 Environment.NewLine + " into #temp From dbo.FStockLedger where TransId =" + transId.ToString() + " group by BarcodeId " +
 Environment.NewLine + " declare @toBinId bigint set @toBinId = (select LinkedId from dbo.FLinkedData where TransId = " + transId.ToString() + ")" +
 Environment.NewLine + " if exists(select BarcodeId from dbo.FStockLedger where OutputQty > 0 and BinId = @toBinId" +
 Environment.NewLine + " and BarcodeId in (Select Barcode from dbo.#temp left join dbo.MstBaseUnit ON MstId = BarcodeId " +
 Environment.NewLine + "and IsSerialNoProduct!=0)and TransId not in(" + transId.ToString() + ")) " +
 Environment.NewLine + " select 1 else select 0 drop table #temp ";


            // Same convention as the input check: "1" blocks the delete and anything else permits
            // it.
            if (new GetDataBaseResultHelper().GetResultFromDB(query).Equals("1"))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Serial-No Process == SNQWS=1 , Batch wise used the SNQWS=0
        /// 
        /// There is only batch based process only have batch balance and other product based
        /// </summary>
        /// <param name="configData"></param>
        /// <param name="binId"></param>
        /// <returns></returns>
        public bool BarcodeValidationProcess(FTransFeaturesData configData, long binId)
        {
            // The header DNAQWS flag picks the strategy. When it is off, rows are checked one by
            // one by barcode type. When it is on, rows are grouped by product and barcode string
            // and each group is checked against the bin stock of its first barcode.
            if (!configData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()))
            {
                return BarcodeValidation(configData, binId);
            }
            else
            {
                return BarcodeValCheckWhenDNAQWSOptionEnable(configData, binId);
            }
        }

        /// <summary>
        /// used it in PI/Opening Stock
        /// </summary>
        /// <param name="configData"></param>
        /// <param name="binId"></param>
        /// <returns></returns>
        private bool BarcodeValCheckWhenDNAQWSOptionEnable(FTransFeaturesData configData, long binId)
        {
            // isExist starts false, so an empty grid returns false. A grid with no product
            // carrying a non-system barcode type returns true.
            bool isExist = false;

            // Body rows come from the B1 tab's grid data source.
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);

            var bodyData = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();

            if (bodyData != null && bodyData.Count > 0)
            {
                // Only rows whose BarcodeType is positive and is not SystemBarcode take part,
                // reduced to the distinct product ids.
                var productsList = bodyData.
                     Where(x => x.GetLongTValue(FCols.BarcodeType.ToString()) > 0 && 
                     x.GetLongTValue(FCols.BarcodeType.ToString()) != Convert.ToInt64(MstIdsEnum.SystemBarcode))
                    .Select(x => x.GetCMDTValue(FCols.Product.ToString()).Id).Distinct().ToList();

                if (productsList != null && productsList.Count > 0)
                {
                    for (int i = 0; i < productsList.Count; i++)
                    {
                        // The distinct barcode strings are taken from all rows of that product,
                        // not only from the filtered rows above.
                        var barcodesStringList = bodyData.Where(x => x.GetCMDTValue(FCols.Product.ToString()).Id.Equals(productsList[i]))
                            .Select(x => x.GetStringTValue(FCols.BarcodeString.ToString())).Distinct().ToList();

                        if (barcodesStringList != null && barcodesStringList.Count > 0)
                        {
                            for (int j = 0; j < barcodesStringList.Count; j++)
                            {
                                // Rows sharing a product and a barcode string are validated
                                // together. For example, rows of 3 and 2 with the same barcode are
                                // checked as a total of 5.
                                var rowData = bodyData.Where(x => x.GetCMDTValue(FCols.Product.ToString()).Id.Equals(productsList[i])
                        && x.GetStringTValue(FCols.BarcodeString.ToString()).Equals(barcodesStringList[j])).ToList();

                                if (rowData != null && rowData.Count > 0)
                                {
                                    // rowQtyEdit sums the Qty edit values of the group and rowQty
                                    // sums the current Qty values, so only the increase over the
                                    // edit amount has to be covered by stock.
                                    var rowQtyEdit = rowData.Sum(x => Convert.ToDecimal(x.GetEditTValue(FCols.Qty.ToString())));
                                    var rowQty = rowData.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString()));
                                    // A group whose total quantity is zero or negative passes
                                    // without any stock lookup.
                                    if (rowQty > 0)
                                    {
                                        // Stock is looked up only for the first barcode of the
                                        // group's first row. If that row has no barcodes, the
                                        // group neither passes nor fails.
                                        var barcodesList = new FIDevExpHelper().GetBarcodeList(rowData[0]);
                                        if (barcodesList.Count > 0)
                                        {
                                            var balBarcodeQty = GetBalQtyBarcodeBalQtyByBin(barcodesList[0].Id, barcodesList[0].ParentId, binId);
                                            bool valAllow = false;
                                            // A zero balance is accepted only while editing an
                                            // existing transaction (_EditTransId above 0). For a
                                            // new transaction it fails.
                                            if (balBarcodeQty == 0)
                                            {
                                                if (configData._editTransDetails._EditTransId > 0)
                                                {
                                                    valAllow = true;
                                                }
                                                else
                                                {
                                                    valAllow = false;
                                                }
                                            }
                                            else
                                            {
                                                valAllow = true;
                                            }
                                            // Worked example: rowQty 5, rowQtyEdit 2 and stock 3
                                            // give 5 - 2 = 3 <= 3, which passes. With stock 2 the
                                            // group fails.
                                            if ((Math.Abs(rowQty) - rowQtyEdit) <= balBarcodeQty && valAllow)
                                            {
                                                isExist = true;
                                            }
                                            else
                                            {
                                                // On failure, a validation window is opened for the
                                                // group's first row and the whole check stops with
                                                // false.
                                                new ERPBarcodeValidationWindow(rowData[0]);
                                                return false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        isExist = true;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    isExist = true;
                }
            }

            return isExist;
        }
        /// <summary>
        /// Get the Balance from bin for removing from the given qty
        /// </summary>
        /// <param name="barcodeId"></param>
        /// <param name="bid"></param>
        /// <param name="binId"></param>
        /// <returns></returns>
        decimal GetBalQtyBarcodeBalQtyByBin(long barcodeId, long bid, long binId)
        {
            // Returns the Qty of the first current-stock row for this barcode in this bin that has
            // Qty above 0. If there is no such row it returns 0, so the zero-balance rules in the
            // callers apply. The query filters only on barcode and bin.
            decimal value = new decimal();

            string query = " select Qty as Qty from dbo." + FTables.FI_Trans_ERPCurrentStock.ToString() + " a " +
            " Where a.BarcodeId in(" + barcodeId.ToString() + ") and a.BinId IN(" + binId.ToString() + ") and Qty>0";

            DataTable dbt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dbt != null && dbt.Rows.Count > 0)
            {
                // With several matching rows only the first is returned, not a sum, and the query
                // has no ORDER BY.
                return Convert.ToDecimal(dbt.Rows[0]["Qty"]);
            }

            return value;
        }

        /// <summary>
        /// In app SaveProcess check
        /// </summary>
        /// <param name="configData"></param>
        /// <param name="binId"></param>
        /// <returns></returns>
        private bool BarcodeValidation(FTransFeaturesData configData, long binId)
        {
            // Passes the edit transaction id along so the row checks can accept zero stock while
            // an existing voucher is being edited.
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);

            if (BarcodeValidationWhileSave(bfd, binId, configData._editTransDetails._EditTransId))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Used in PI
        /// </summary>
        /// <param name="bfd"></param>
        /// <param name="binId"></param>
        /// <param name="editTransId"></param>
        /// <returns></returns>
        bool BarcodeValidationWhileSave(BFD bfd, long binId, long editTransId)
        {
            // Walks every body row and returns false at the first failing row, leaving later rows
            // unchecked. An empty grid returns false because isExist starts false.
            bool isExist = false;

            var bodyData = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();

            for (int i = 0; i < bodyData.Count; i++)
            {
                long flag = bodyData[i].GetLongTValue(FCols.BarcodeType.ToString());

                // Serial-number and batch barcode rows check the stock of their first barcode
                // against the row quantity.
                if (flag.Equals(ERPAutoBarcodeOptions.SerialNoBarcode) || flag.Equals(ERPAutoBarcodeOptions.BatchBarcode))
                {
                    if (BarcodeValidationCheck(bodyData[i], binId, editTransId))
                    {
                        isExist = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (flag.Equals(ERPAutoBarcodeOptions.BarcodeGeneratorBarcode)
                    || flag.Equals(ERPAutoBarcodeOptions.StickerRollBarcode))
                {
                    // Barcode-generator and sticker-roll rows sum stock over every barcode in the
                    // row's BarcodesList.
                    if (BarcodeValidationCheckForBatch(bodyData[i], binId, editTransId))
                    {
                        isExist = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (flag.Equals(ERPAutoBarcodeOptions.BatchDateBarcode))
                {
                    // Batch-date barcode rows pass without a stock check, the same as the types
                    // handled below.
                    isExist = true;
                }
                else
                {
                    isExist = true;
                }
            }

            return isExist;
        }
        /// <summary>
        /// Used in PI
        /// Serial No wise Barcode Validation Check
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="binId"></param>
        /// <param name="editTransId"></param>
        /// <returns></returns>
        bool BarcodeValidationCheck(FTransDynamicData rowData, long binId, long editTransId)
        {
            // An empty BarcodeString makes the method fall through to the final return false
            // without showing any message.
            if (!string.IsNullOrEmpty(rowData.GetTValue(FCols.BarcodeString.ToString()).ToString()))
            {
                string[] barcodeStrList = rowData.GetTValue(FCols.BarcodeString.ToString()).ToString()
                    .Split(new[] { ',' });

                if (barcodeStrList != null && barcodeStrList.Count() > 0)
                {
                    // Only the first barcode from the row's list is used for the stock lookup,
                    // however many comma-separated entries the string holds.
                    var barcodesList = new FIDevExpHelper().GetBarcodeList(rowData);

                    if (barcodesList.Count > 0)
                    {
                        var qty = rowData.GetDecimalTValue(FCols.Qty.ToString());
                        var balBarcodeQty = GetBalQtyBarcodeBalQtyByBin(barcodesList[0].Id, barcodesList[0].ParentId, binId);
                        // qtyEdit and qtyUnsigned are both absolute values, so the stock test
                        // below compares the balance with the growth of the row over its edit
                        // quantity.
                        var qtyEdit = Math.Abs(Convert.ToDecimal(rowData.GetEditTValue(FCols.Qty.ToString())));

                        var qtyUnsigned = Math.Abs(rowData.GetDecimalTValue(FCols.Qty.ToString()));

                        bool valAllow = false;

                        // A zero balance is still allowed in three cases: an existing transaction
                        // is being edited, the quantity is negative, or the row's
                        // AllowNegativeStock value is above 0. In the last case the row quantity
                        // is added to the balance, so for example qty 4 with edit 0 becomes 4 >= 4
                        // and passes.
                        if (balBarcodeQty == 0)
                        {
                            if (editTransId > 0)
                            {
                                valAllow = true;
                            }
                            else if (qty < 0)
                            {
                                valAllow = true;
                            }
                            else if (rowData.GetLongTValue(FCols.AllowNegativeStock.ToString()) > 0)
                            {
                                balBarcodeQty += qty;
                                valAllow = true;
                            }
                            else
                            {
                                valAllow = false;
                            }
                        }
                        else
                        {
                            valAllow = true;
                        }

                        if (valAllow)
                        {
                            // Worked example: stock 10, qty 12 and edit 3 give 10 >= 9, which
                            // passes. With edit 0 the test is 10 >= 12, which fails.
                            if (balBarcodeQty >= (qtyUnsigned - qtyEdit))
                            {
                                return true;
                            }
                            else
                            {
                                // Negative quantities are accepted even when the balance is short.
                                if (qty < 0)
                                {
                                    return true;
                                }
                                // After the message the code falls through to the final return
                                // false.
                                new MSGHelper().MessageBox(MessageType.Error, "Mismatch of Qty and Barcodes.");
                            }
                        }
                        else
                        {
                            // When a zero balance is not allowed, the validation window is opened
                            // for the row before the error message is shown.
                            new ERPBarcodeValidationWindow(rowData);

                            int rno = rowData.GetIntTValue(FCols.ColNo.ToString());

                            new MSGHelper().MessageBox(MessageType.Error, "Mismatch of Qty and Barcodes.");

                            return false;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// used in PI
        /// Batch wise Barcode Validation Check
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="binId"></param>
        /// <param name="editTransId"></param>
        /// <returns></returns>
        bool BarcodeValidationCheckForBatch(FTransDynamicData rowData, long binId, long editTransId)
        {
            // BarcodesList must hold a List<CommonMstData>. A null value or any other type reaches
            // the message at the end and returns false, while an empty list returns false without
            // a message.
            if (rowData.GetTValue(FCols.BarcodesList.ToString()) != null)
            {
                if (rowData.GetTValue(FCols.BarcodesList.ToString()) is List<CommonMstData>)
                {
                    if (rowData.GetTValue(FCols.BarcodesList.ToString()) is List<CommonMstData> barcodeStrList &&
                        barcodeStrList != null && barcodeStrList.Count > 0)
                    {
                        var qty = rowData.GetDecimalTValue(FCols.Qty.ToString());
                        var balBarcodeQty = new decimal();
                        var barcodesQty = new decimal();
                        
                        // Stock is summed over every barcode in the list. Each barcode's TypeName
                        // is also parsed as a quantity, and text that does not parse adds 0.
                        for (int i = 0; i < barcodeStrList.Count; i++)
                        {
                            var balBarcodeQtyOfBarcode = GetBalQtyBarcodeBalQtyByBin(barcodeStrList[i].Id, barcodeStrList[i].ParentId, binId);
                            balBarcodeQty += balBarcodeQtyOfBarcode;


                            if (!string.IsNullOrEmpty(barcodeStrList[i].TypeName))
                            {
                                decimal barcodeStrValue = 0;
                                decimal.TryParse(barcodeStrList[i].TypeName, out barcodeStrValue);

                                barcodesQty += barcodeStrValue;
                            }
                        }

                        // When the barcodes carry quantities, the row Qty must equal their total
                        // exactly. For example, TypeNames "2" and "3" require a Qty of 5.
                        if (barcodesQty > 0)
                        {
                            if (qty != barcodesQty)
                            {
                                new MSGHelper().MessageBox(MessageType.Error, "Mismatch of Qty and Barcodes.");

                                return false;
                            }
                        }

                        var qtyEdit = Math.Abs(Convert.ToDecimal(rowData.GetEditTValue(FCols.Qty.ToString())));

                        var qtyUnsigned = Math.Abs(qty);

                        bool valAllow = false;

                        // Same zero-balance rules as BarcodeValidationCheck, applied to the summed
                        // balance.
                        if (balBarcodeQty == 0)
                        {
                            if (editTransId > 0)
                            {
                                valAllow = true;
                            }
                            else if (qty < 0)
                            {
                                valAllow = true;
                            }
                            else if (rowData.GetLongTValue(FCols.AllowNegativeStock.ToString()) > 0)
                            {
                                balBarcodeQty += qty;
                                valAllow = true;
                            }
                            else
                            {
                                valAllow = false;
                            }
                        }
                        else
                        {
                            valAllow = true;
                        }

                        if (valAllow)
                        {
                            // Worked example: summed stock 4, qty 6 and edit 2 give 4 >= 4, which
                            // passes.
                            if (balBarcodeQty >= (qtyUnsigned - qtyEdit))
                            {
                                return true;
                            }
                            else
                            {
                                if (qty < 0)
                                {
                                    return true;
                                }
                                new MSGHelper().MessageBox(MessageType.Error, "Mismatch of Qty and Barcodes.");
                            }
                        }
                        else
                        {
                            int rno = rowData.GetIntTValue(FCols.ColNo.ToString());

                            // The message reports the available quantity as balance plus edit
                            // quantity. For example, zero stock, edit 0 and qty 5 show "Avl
                            // Qty:0.00 given Qty:5.00".
                            new MSGHelper().MessageBox(MessageType.Error, 
                                "Row " + rno.ToString() + ": Avl Qty:" + (balBarcodeQty + qtyEdit).ToString("0.00") + 
                                " given Qty:" + qtyUnsigned.ToString("0.00") + ". Avl Qty should be greaterthan or equals to given qty.");

                            return false;
                        }
                    }

                    return false;
                }
            }

            rowData.GetIntTValue(FCols.ColNo.ToString());

            // Reached when BarcodesList is null or not a List<CommonMstData>.
            new MSGHelper().MessageBox(MessageType.Error, " Mismatch of Qty and Barcodes.");

            return false;
        }
        /// <summary>
        /// This Function is used for PurchaseTransactions
        /// </summary>
        ///  
        /// <param name="configData"></param>
        /// <param name="binId"></param>
        /// <param name="fmData"></param>
        /// <returns></returns>
        public bool PurchaseBarcodeValidation(FTransFeaturesData configData, long binId, LandevelMenuItemData fmData)
        {
            // The base menu item wins when one is set. For example, MenuItemId 40 with
            // BaseMenuItemId 12 is judged as 12, and with BaseMenuItemId 0 it stays 40.
            int basemId = fmData.MenuItemId;

            if (fmData.BaseMenuItemId > 0)
            {
                basemId = fmData.BaseMenuItemId;
            }

            // Purchase Input screens skip every barcode check and return true.
            if (!basemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.PurchaseInput)))
            {
                // With DisableSystemBarcode on in the header, rows carrying no barcode fail
                // instead of passing.
                bool disableSystemBarcode = configData._headerData.GetBooleanTValue(
                ERPTransCols.DisableSystemBarcode.ToString());

                var bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
                if (PurchaseBarcodeValidationWhileSave(bfd, binId, disableSystemBarcode))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }
        bool PurchaseBarcodeValidationWhileSave(BFD bfd, long binId, bool disableSystemBarcode)
        {
            // Checks barcode counts against quantities per row by type, and runs a stock check
            // only for generator and sticker-roll rows. The first failing row returns false, and
            // an empty grid returns false.
            bool isExist = false;

            var bodyData = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();

            for (int i = 0; i < bodyData.Count; i++)
            {
                long flag = bodyData[i].GetLongTValue(FCols.BarcodeType.ToString());
                if (flag.Equals(ERPAutoBarcodeOptions.SerialNoBarcode) || flag.Equals(ERPAutoBarcodeOptions.BatchBarcode))
                {
                    if (PurchaseBarcodeValidationCheck(bodyData[i], disableSystemBarcode))
                    {
                        isExist = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (flag.Equals(ERPAutoBarcodeOptions.BarcodeGeneratorBarcode)
                    || flag.Equals(ERPAutoBarcodeOptions.StickerRollBarcode))
                {
                    if (PurchaseBarcodeValidationCheckForBatch(bodyData[i], binId, disableSystemBarcode))
                    {
                        isExist = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Rows of any other barcode type are accepted as they are.
                    isExist = true;
                }
            }

            return isExist;
        }
        bool BarcodeValidationWhileSave(BFD bfd, long binId, bool disableSystemBarcode,
            long editTransId, bool allowNegativeStock)
        {
            // Skips system, batch and batch-date barcode rows. A row with exactly one barcode in
            // BarcodesList goes to BarcodeValidationCheckForBatch1 and a row with more goes to
            // BarcodeValidationCheck1, and i + 1 is passed so messages show a one-based row
            // number.
            bool isExist = false;
            var bodyData = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
            for (int i = 0; i < bodyData.Count; i++)
            {
                long flag = bodyData[i].GetLongTValue(FCols.BarcodeType.ToString());
                if (!flag.Equals(Convert.ToInt64(MstIdsEnum.SystemBarcode)) &&
                    !flag.Equals(ERPAutoBarcodeOptions.BatchBarcode) &&
                    !flag.Equals(ERPAutoBarcodeOptions.BatchDateBarcode))
                {
                    List<CommonMstData> barcodeList = new List<CommonMstData>();
                    // A null or non-list BarcodesList leaves the empty list, so that row passes.
                    if (bodyData[i].GetTValue(FCols.BarcodesList.ToString()) != null)
                    {
                        if (bodyData[i].GetTValue(FCols.BarcodesList.ToString()) is List<CommonMstData>)
                        {
                            barcodeList = bodyData[i].GetTValue(FCols.BarcodesList.ToString()) as List<CommonMstData>;
                        }
                    }

                    if (barcodeList.Count > 0)
                    {
                        if (barcodeList.Count == 1)
                        {
                            isExist = BarcodeValidationCheckForBatch1(bodyData[i], binId, editTransId, allowNegativeStock, i + 1);
                            if (!isExist)
                            {
                                return false;
                            }
                        }
                        else if (barcodeList.Count > 1)
                        {
                            isExist = BarcodeValidationCheck1(bodyData[i], binId, editTransId, allowNegativeStock, i + 1);
                            if (!isExist)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        isExist = true;
                    }
                }
                else
                {
                    isExist = true;
                }
            }
            return isExist;
        }

        /// <summary>
        /// With allowNegativeStock set, any row that has barcodes passes at once. Otherwise the
        /// per-barcode quantities taken from TypeName must add up to the absolute row Qty, and each
        /// barcode's bin stock must cover its own quantity less the row's edit quantity.
        /// </summary>
        bool BarcodeValidationCheck1(FTransDynamicData rowData, long binId, long editTransId, bool allowNegativeStock, int rno)
        {
            // flag stays true when the row has no barcodes, so such a row passes.
            bool flag = true;
            var barcodesList = new FIDevExpHelper().GetBarcodeList(rowData);
            if (barcodesList.Count > 0)
            {
                if (allowNegativeStock)
                {
                    return true;
                }

                var rowQty = Math.Abs(rowData.GetDecimalTValue(FCols.Qty.ToString()));

                decimal qty = 0;

                for (int j = 0; j < barcodesList.Count; j++)
                {
                    decimal qty1 = 0;

                    // A single barcode takes the whole row quantity. With several barcodes, each
                    // one's TypeName is parsed as its share, and unparsable text counts as 0.
                    if (barcodesList.Count == 1)
                    {
                        qty1 = rowQty;
                    }
                    else
                    {
                        decimal.TryParse(barcodesList[j].TypeName, out qty1);
                    }
                    qty += qty1;
                }

                // Worked example: TypeNames "2" and "3" with Qty 5 match and go on to the stock
                // checks. With Qty 6 the row fails with the general mismatch message.
                if (qty == rowQty)
                {
                    for (int i = 0; i < barcodesList.Count; i++)
                    {
                        // qtyActual keeps its sign so that returns (negative quantities) can be
                        // recognised below.
                        var qtyActual = rowData.GetDecimalTValue(FCols.Qty.ToString());

                        var balBarcodeQty = GetBalQtyBarcodeBalQtyByBin(barcodesList[i].Id, barcodesList[i].ParentId, binId);

                        var qtyEdit = Math.Abs(Convert.ToDecimal(rowData.GetEditTValue(FCols.Qty.ToString())));

                        decimal qty1 = 0;

                        if (barcodesList.Count == 1)
                        {
                            qty1 = rowQty;
                        }
                        else
                        {
                            decimal.TryParse(barcodesList[i].TypeName, out qty1);
                        }

                        bool valAllow = false;

                        if (balBarcodeQty == 0)
                        {
                            if (editTransId > 0)
                            {
                                valAllow = true;
                            }
                            else if (qtyActual < 0)
                            {
                                valAllow = true;
                            }
                            else if (rowData.GetLongTValue(FCols.AllowNegativeStock.ToString()) > 0)
                            {
                                // With zero stock and the row's AllowNegativeStock value above 0,
                                // the signed row quantity is added to the balance before the
                                // comparison.
                                balBarcodeQty += qtyActual;
                                valAllow = true;
                            }
                            else
                            {
                                valAllow = false;
                            }
                        }
                        else
                        {
                            valAllow = true;
                        }

                        if (valAllow)
                        {
                            // Worked example: barcode quantity 3, edit 1 and stock 2 give 2 >= 2,
                            // which passes. With stock 1 it fails unless the row quantity is
                            // negative.
                            if (balBarcodeQty >= (qty1 - qtyEdit))
                            {
                                flag = true;
                            }
                            else
                            {
                                if (qtyActual < 0)
                                {
                                    flag = true;
                                }
                                else
                                {
                                    // Returns at the first barcode that fails, so later barcodes
                                    // in the row are not checked.
                                    new MSGHelper().MessageBox(MessageType.Error, "Mismatch of Qty and Barcodes in RNo:" + rno.ToString());
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            new MSGHelper().MessageBox(MessageType.Error, "Mismatch of Qty and Barcodes in RNo:" + rno.ToString());

                            return false;
                        }
                    }
                }
                else
                {
                    new MSGHelper().MessageBox(MessageType.Error, "Mismatch of Qty and Barcodes.");

                    return false;
                }
            }

            return flag;
        }

        /// <summary>
        /// Single-barcode version of the batch check. It looks up stock for the first barcode only,
        /// does not compare TypeName quantities, returns true at once when allowNegativeStock is
        /// set, and includes the row number in its messages.
        /// </summary>
        bool BarcodeValidationCheckForBatch1(FTransDynamicData rowData, long binId, long editTransId, bool allowNegativeStock, int rno)
        {
            if (rowData.GetTValue(FCols.BarcodesList.ToString()) != null)
            {
                if (rowData.GetTValue(FCols.BarcodesList.ToString()) is List<CommonMstData>)
                {
                    if (rowData.GetTValue(FCols.BarcodesList.ToString()) is List<CommonMstData> barcodeList &&
                        barcodeList != null && barcodeList.Count > 0)
                    {
                        if (allowNegativeStock)
                        {
                            return true;
                        }

                        var qty = rowData.GetDecimalTValue(FCols.Qty.ToString());

                        // Only barcodeList[0] is checked, which matches the caller sending just
                        // rows with exactly one barcode here.
                        var balBarcodeQty = GetBalQtyBarcodeBalQtyByBin(barcodeList[0].Id, barcodeList[0].ParentId, binId);
      
                        var qtyEdit = Math.Abs(Convert.ToDecimal(rowData.GetEditTValue(FCols.Qty.ToString())));

                        var qtyUnsigned = Math.Abs(qty);

                        bool valAllow = false;

                        if (balBarcodeQty == 0)
                        {
                            if (editTransId > 0)
                            {
                                valAllow = true;
                            }
                            else if (qty < 0)
                            {
                                valAllow = true;
                            }
                            else if (rowData.GetLongTValue(FCols.AllowNegativeStock.ToString()) > 0)
                            {
                                balBarcodeQty += qty;
                                valAllow = true;
                            }
                            else
                            {
                                valAllow = false;
                            }
                        }
                        else
                        {
                            valAllow = true;
                        }

                        if (valAllow)
                        {
                            // Worked example: stock 5, qty 7 and edit 2 give 5 >= 5, which passes.
                            if (balBarcodeQty >= (qtyUnsigned - qtyEdit))
                            {
                                return true;
                            }
                            else
                            {
                                if (qty < 0)
                                {
                                    return true;
                                }

                                // After this message the code falls through to the return false
                                // below.
                                new MSGHelper().MessageBox(MessageType.Error, 
                                    "Mismatch of Qty and Barcodes in RNo:" + rno.ToString());
                            }
                        }
                        else
                        {
                            // The available quantity is shown as balance plus edit quantity, the
                            // same convention as BarcodeValidationCheckForBatch.
                            new MSGHelper().MessageBox(MessageType.Error,
                                "Row " + rno.ToString() + ": Avl Qty:" + (balBarcodeQty + qtyEdit).ToString("0.00") +
                                " given Qty:" + qtyUnsigned.ToString("0.00") + ". Avl Qty should be greaterthan or equals to given qty.");

                            return false;
                        }
                    }

                    return false;
                }
            }

            // Reached when BarcodesList is null or not a List<CommonMstData>.
            new MSGHelper().MessageBox(MessageType.Error, " Mismatch of Qty and Barcodes in RNo:" + rno.ToString());

            return false;
        }

        /// <summary>
        /// Purchase Barcode validation
        /// only we called this method in purchase production input
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="disableSystemBarcode"></param>
        /// <returns></returns>
        bool PurchaseBarcodeValidationCheck(FTransDynamicData rowData, bool disableSystemBarcode)
        {
            // Counts the comma-separated barcode strings without checking stock. A serial product
            // needs one barcode per unit, for example "A1,A2,A3" for Qty 3, while any other
            // product needs exactly one barcode. Split keeps empty entries, so "A1,,A2" counts as
            // 3.
            if (!string.IsNullOrEmpty(rowData.GetTValue(FCols.BarcodeString.ToString()).ToString()))
            {
                string[] barcodeStrList = rowData.GetTValue(FCols.BarcodeString.ToString()).ToString()
                    .Split(new[] { ',' });

                if (barcodeStrList != null && barcodeStrList.Count() > 0)
                {
                    if (rowData.GetBooleanTValue(FCols.FIsSerialProduct.ToString()))
                    {
                        // The integer count is compared with the decimal Qty, so a fractional
                        // quantity such as 2.5 never matches.
                        if (barcodeStrList.Count() == rowData.GetDecimalTValue(FCols.Qty.ToString()))
                        {
                            return true;
                        }
                        else
                        {
                            new MSGHelper().MessageBox(MessageType.Error, "Mismatch of Qty and Barcodes.");

                            return false;
                        }
                    }
                    else
                    {
                        if (barcodeStrList.Count() == 1)
                        {
                            return true;
                        }
                        else
                        {
                            new MSGHelper().MessageBox(MessageType.Error, "Mismatch of Qty and Barcodes.");

                            return false;
                        }
                    }
                }
            }
            else
            {
                // A row with no barcode text fails only when DisableSystemBarcode is on in the
                // header.
                if (disableSystemBarcode)
                {
                    new MSGHelper().MessageBox(MessageType.Error, "Mismatch of Qty and Barcodes.");
                    return false;
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A non-serial product needs exactly one barcode and then a stock check. A serial product
        /// needs as many barcodes as its Qty and returns without a stock check.
        /// </summary>
        bool PurchaseBarcodeValidationCheckForBatch(FTransDynamicData rowData, long binId, bool disableSystemBarcode)
        {
            if (rowData.GetTValue(FCols.BarcodesList.ToString()) != null)
            {
                if (rowData.GetTValue(FCols.BarcodesList.ToString()) is List<CommonMstData>)
                {
                    if (rowData.GetTValue(FCols.BarcodesList.ToString()) is List<CommonMstData> barcodeStrList &&
                        barcodeStrList != null && barcodeStrList.Count > 0)
                    {
                        if (!rowData.GetBooleanTValue(FCols.FIsSerialProduct.ToString()))
                        {
                            if (barcodeStrList.Count != 1)
                            {
                                new MSGHelper().MessageBox(MessageType.Error, "Mismatch of Qty and Barcodes.");
                                return false;
                            }
                        }
                        else
                        {
                            // For serial products this comparison is the whole check, and the code
                            // below is not reached.
                            if (barcodeStrList.Count() == rowData.GetDecimalTValue(FCols.Qty.ToString()))
                            {
                                return true;
                            }
                            else
                            {
                                new MSGHelper().MessageBox(MessageType.Error, "Mismatch of Qty and Barcodes.");

                                return false;
                            }
                        }

                        var balBarcodeQty = GetBalQtyBarcodeBalQtyByBin(barcodeStrList[0].Id, barcodeStrList[0].ParentId, binId);

                        var qtyEdit = Convert.ToDecimal(rowData.GetEditTValue(FCols.Qty.ToString()));

                        // The new Qty must be at least the edit quantity minus the bin balance.
                        // For example, edit 10 and stock 4 require Qty >= 6, which means the stock
                        // left after the reduction (10 - Qty) stays at or above zero.
                        if (rowData.GetDecimalTValue(FCols.Qty.ToString()) >= (qtyEdit - balBarcodeQty))
                        {
                            return true;
                        }
                        else
                        {
                            // The message states the smallest accepted quantity, which is the same
                            // value as the right-hand side of the comparison.
                            new MSGHelper().MessageBox(MessageType.Error, "Qty should be greater than or equals to " + (qtyEdit - balBarcodeQty).ToString("0.00"));

                            return false;
                        }
                    }
                    else
                    {
                        new MSGHelper().MessageBox(MessageType.Error, "Mismatch of Qty and Barcodes.");

                        return false;
                    }
                }
            }

            // A null or non-list BarcodesList fails only when DisableSystemBarcode is on;
            // otherwise the row passes.
            if (disableSystemBarcode)
            {
                new MSGHelper().MessageBox(MessageType.Error, "Mismatch of Qty and Barcodes.");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Production BarcodeValidation
        ///  Purchase Input/Return
        ///  Sales Production Input/Return
        ///  Carpentry Input/Return
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="barcodeId"></param>
        /// <returns></returns>
        public bool BarcodeNameValidation(string barcode, long barcodeId)
        {
            // Returns true when the barcode text is unused, or when it already belongs to the
            // given barcodeId. Text used by another barcode gives false, and an empty barcode also
            // gives false because isExist starts false. For example, text owned by id 7 passes for
            // 7 and fails for 9.
            bool isExist = false;

            if (!string.IsNullOrEmpty(barcode))
            {
                string query = " select BarcodeId from dbo.FBarcodeMst where Barcode = '" + EscapeSqlText(barcode) + "'";

                DataTable dbt = new GetDataBaseResultHelper().GetDataTableByQuery(query);

                if (dbt != null && dbt.Rows.Count > 0)
                {
                    for (int i = 0; i < dbt.Rows.Count; i++)
                    {
                        // DataColumnCollection.Contains and the string indexer match column names
                        // without regard to case, so the "BarcodeId" column returned by the query
                        // is found by this key.
                        if (dbt.Columns.Contains(FCols.BARCODEID.ToString()))
                        {
                            long dbtBarcodeId = Convert.ToInt64(dbt.Rows[i][FCols.BARCODEID.ToString()]);
                            if (barcodeId == dbtBarcodeId)
                            {
                                isExist = true;
                            }
                        }
                    }
                }
                else
                {
                    return true;
                }
            }

            return isExist;
        }

        /// <summary>
        /// Automatic BarcodeRefill Process
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="binId"></param>
        /// <param name="date"></param>
        /// <param name="rowData"></param>
        public void BarcodePropetiesFillingProcessInEdit(CommonMstData barcode, long binId, string date,
            FTransDynamicData rowData)
        {
            // Puts the FBRates row for this barcode and BId into #tempBRates and the barcode's
            // FBarcodeMst row, tagged with @bid, into #tempAttribute. The two are then
            // left-joined, so attribute columns still come back when no rate row exists, with the
            // rate columns null. The binId and date arguments do not appear in this query.
            string query = " Declare @barcodeId bigint set @barcodeId = "+ barcode.Id.ToString() +Environment.NewLine+
                " Declare @bid bigint set @bid = "+ barcode.ParentId.ToString() + Environment.NewLine+ "  Select top(1) BarcodeId as BarcodeId, MRP as MRP, RSP as RSP, RSPDiscRate as RSPDiscRate ,a.PRate as PRate,WSP as WSP,TokenAmt as TokenAmt, TokenRate as TokenRate,  " +
 Environment.NewLine + " a.PCost as PCost, a.RSPDisc as RSPDisc ,a.BId as BId  " +
 Environment.NewLine + " into #tempBRates From dbo.FBRates a    " +
 Environment.NewLine + " Where a.BarcodeId IN(@barcodeId)  " +
 Environment.NewLine + " And a.BId = @bid   " +
 Environment.NewLine + " Order by a.BId desc  " +
 Environment.NewLine + " Select top(1)  * ,  @bid as BId  " +
 Environment.NewLine + " into #tempAttribute From dbo.FBarcodeMst a    " +
 Environment.NewLine + " Where a.BarcodeId IN(@barcodeId)  " +
 Environment.NewLine +
 Environment.NewLine + " select br.RSP as RSP, br.RSPDiscRate as RSPDiscRate,br.RSPDisc as RSPDisc,   " +
 Environment.NewLine + " br.PRate as PRate,br.PCost as PCost, " +
 Environment.NewLine + " br.MRP as MRP,br.TokenAmt as TokenAmt, br.TokenRate as TokenRate, br.WSP as WSP,   " +
 Environment.NewLine + " ba.BrandId as BrandId,ba.CategoryId as CategoryId,ba.SubCategoryId as SubCategoryId,ba.TypeId as TypeId,   " +
 Environment.NewLine + " ba.ColourId as ColourId,ba.SizeId as SizeId,ba.PartNo as PartNo,ba.StyleNo as StyleNo, ba.DesignNo as DesignNo  " +
 Environment.NewLine + " from #tempAttribute ba   " +
 Environment.NewLine + " left join #tempBRates br on ba.BId = br.BId    " +
 Environment.NewLine + " where ba.Bid = @bid " +
 Environment.NewLine + " drop table #tempAttribute,#tempBRates";

            DataTable dbt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            // Only result columns whose names already exist as keys in rowData._MyDict are
            // assigned, and other columns are ignored. The query returns at most one row because
            // of top(1).
            for (int i = 0; i < dbt.Rows.Count; i++)
            {
                for (int j = 0; j < dbt.Columns.Count; j++)
                {
                    DataColumn dc = dbt.Columns[j];
                    if (rowData._MyDict.ContainsKey(dc.ColumnName))
                    {
                        rowData.AssignKeyValue(dc.ColumnName, dbt.Rows[i][dc]);
                    }
                }
            }
        }
        public void BarcodePropetiesFillingProcessInHeaderEdit(CommonMstData barcode,FTransDynamicData rowData)
        {
            // The aliases carry an H prefix so the values land on the header's HBrandId-style keys
            // rather than on body row keys.
            string query = " select ba.BrandId as HBrandId,ba.CategoryId as HCategoryId,ba.SubCategoryId as HSubCategoryId,ba.TypeId as HTypeId, "+ Environment.NewLine +
                " ba.ColourId as HColourId,ba.SizeId as HSizeId,ba.PartNo as HPartNo,ba.StyleNo as HStyleNo, ba.DesignNo as HDesignNo from dbo.FBarcodeMst ba " +
                " where BarcodeId in (" + barcode.Id.ToString() + ")";

            DataTable dbt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            for (int i = 0; i < dbt.Rows.Count; i++)
            {
                for (int j = 0; j < dbt.Columns.Count; j++)
                {
                    DataColumn dc = dbt.Columns[j];
                    // As in the row version, only keys that already exist in the dictionary are
                    // overwritten.
                    if (rowData._MyDict.ContainsKey(dc.ColumnName))
                    {
                        rowData.AssignKeyValue(dc.ColumnName, dbt.Rows[i][dc]);
                    }
                }
            }
        }


        public void BarcodePropetiesFillingProcessInEdit(string barcode, long binId, string date,
            FTransDynamicData rowData)
        {
            // The barcode text is split only to confirm it holds at least one entry; the query
            // itself is keyed on the row's BarCodeBId value.
            string[] barcodeList = barcode.Split(new[] { ',' });

            if (barcodeList != null && barcodeList.Count() > 0)
            {
                long bId = rowData.GetLongTValue(FCols.BarCodeBId.ToString());

                // Takes the latest FBRates row for the BId with EFD on or before @date, and
                // attributes from the first FBarcodeMst row of any barcode of that BId. The inner
                // join means that when no rate row qualifies, no row is returned and nothing in
                // rowData changes. The date is escaped with EscapeSqlText before it is placed in
                // the literal.
                string query = " Declare @bid bigint set @bid = " + bId.ToString() + "\r\n" +
                    "declare @date nvarchar(250) set @date = ' " + EscapeSqlText(date) + "'  \r\n " +
                    " Select top(1) BarcodeId as BarcodeId, MRP as MRP, RSP as RSP, RSPDiscRate as RSPDiscRate ,a.PRate as PRate, a.PDiscRate as PDiscRate, a.PDisc as PDisc,  \r\n" +
                    "WSP as WSP,TokenAmt as TokenAmt, TokenRate as TokenRate,\r\n" +
                    "   a.PDiscPerQty as PDiscPerQty,a.PCost as PCost, a.RSPDisc as RSPDisc,a.BId as BId\r\n" +
                    "   into #tempBRates From dbo.FBRates a    \r\n" +
                    "   Where a.BId IN(@bid)  \r\n" +
                    "   And a.EFD <= (@date)  \r\n" +
                    "   Order by a.EFD desc     \r\n" +
                    "   Select top(1)  * , @bid as BId\r\n" +
                    "   into #tempAttribute From dbo.FBarcodeMst a    \r\n" +
                    "   Where a.BarcodeId IN(select BarcodeId from dbo.FBarcodeMst where BId =@bid)  \r\n" +
                    "   select br.RSP as RSP, br.RSPDiscRate as RSPDiscRate,br.RSPDisc as RSPDisc,   \r\n" +
                    "   br.PRate as PRate,br.PDiscRate as PDiscRate, br.PDisc as PDisc,br.PDiscPerQty as PDiscPerQty,br.PCost as PCost,   \r\n" +
                    "   br.MRP as MRP,br.TokenAmt as TokenAmt, br.TokenRate as TokenRate, br.WSP as WSP,   \r\n" +
                    "   ba.BrandId as BrandId,ba.CategoryId as CategoryId,ba.SubCategoryId as SubCategoryId,ba.TypeId as TypeId,   \r\n" +
                    "   ba.ColourId as ColourId,ba.SizeId as SizeId,ba.PartNo as PartNo,ba.StyleNo as StyleNo, ba.DesignNo as DesignNo  \r\n" +
                    "   from #tempAttribute ba   \r\n" +
                    "   join #tempBRates br on ba.BId = br.BId   \r\n" +
                    "   where ba.BId = @bid  \r\n" +
                    "   drop table #tempAttribute,#tempBRates";

                DataTable dbt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                for (int i = 0; i < dbt.Rows.Count; i++)
                {
                    for (int j = 0; j < dbt.Columns.Count; j++)
                    {
                        DataColumn dc = dbt.Columns[j];
                        if (rowData._MyDict.ContainsKey(dc.ColumnName))
                        {
                            rowData.AssignKeyValue(dc.ColumnName, dbt.Rows[i][dc]);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gives the MRP markup over the purchase rate as a percentage. For example, prate 80 and
        /// mrp 100 give 25. A zero or negative input returns 0, which also prevents division by
        /// zero.
        /// </summary>
        public decimal MRPMarginCalculation(decimal prate, decimal mrp)
        {
            if (mrp > 0 && prate > 0)
            {
                return ((mrp - prate) / prate) * 100;
            }

            return 0;
        }
        /// <summary>
        /// Inverse of MRPMarginCalculation. For example, margin 25 on prate 80 gives 100. A
        /// non-positive margin or rate returns 0.
        /// </summary>
        public decimal MRPCalculationByMargin(decimal mrpMargin, decimal prate)
        {
            if (mrpMargin > 0 && prate > 0)
            {
                return prate + ((prate * mrpMargin) / 100);
            }

            return 0;
        }
        /// <summary>
        /// Same percentage formula as the MRP margin, applied to the retail selling price.
        /// </summary>
        public decimal RSPMarginCalculation(decimal prate, decimal rsp)
        {
            if (rsp > 0 && prate > 0)
            {
                return ((rsp - prate) / prate) * 100;
            }

            return 0;
        }
        /// <summary>
        /// Adds the margin to the purchase rate and caps the result at MRP. For example, prate 80
        /// with margin 30 gives 104, which is returned when mrp is 0 or at least 104 and becomes 0
        /// when mrp is 100. The comparison uses both values rounded to the session's amount decimal
        /// places, but the unrounded rsp is returned.
        /// </summary>
        public decimal RSPCalculationByMargin(decimal rspMargin, decimal prate, decimal mrp)
        {
            decimal rsp = 0;

            if (rspMargin > 0 && prate > 0)
            {
                 rsp = prate + ((prate * rspMargin) / 100);

                if( mrp > 0)
                {
                    if (Math.Round(rsp, LoginUserSessionForDataLib._amountDecimalPlaces) 
                        <= Math.Round(mrp, LoginUserSessionForDataLib._amountDecimalPlaces))
                    {
                        return rsp;
                    }
                    return 0;
                }

                
            }

            return rsp;
        }
        /// <summary>
        /// Treats the markup as a share of the selling price: rsp = prate * 100 / (100 - markup).
        /// For example, prate 80 with markup 20 gives 100. A markup of 100 or more returns 0, and a
        /// result above a positive mrp also returns 0, compared without rounding.
        /// </summary>
        public decimal RSPCalculationByMarkup(decimal rspMarkup, decimal prate, decimal mrp)
        {
            decimal rsp = 0;

            if (rspMarkup > 0 && prate > 0)
            {
                if ((100 - rspMarkup) > 0)
                {
                    rsp = prate * 100 / (100 - rspMarkup);


                    if (mrp > 0)
                    {
                        if(rsp <= mrp)
                        {
                            return rsp;
                        }
                        return 0;
                    }
                   
                }
            }

            return rsp;
        }
        /// <summary>
        /// Same percentage formula as the MRP margin, applied to the wholesale price.
        /// </summary>
        public decimal WSPMarginCalculation(decimal prate,decimal wsp)
        {
            if (wsp > 0 && prate > 0)
            {
                return ((wsp - prate) / prate) * 100;
            }

            return 0;
        }
        /// <summary>
        /// For example, prate 80 with margin 10 gives 88. A non-positive margin or rate returns 0.
        /// </summary>
        public decimal WSPCalculationByMargin(decimal prate, decimal wspMargin)
        {
            if (wspMargin > 0 && prate > 0)
            {
                return prate + ((prate * wspMargin) / 100);
            }

            return 0;
        }
        /// <summary>
        /// Expresses a discount as a percentage of the value. For example, disc 10 on value 200
        /// gives 5. A discount larger than the value, or any non-positive input, returns 0.
        /// </summary>
        public decimal RSPDiscRateCalculation(decimal disc, decimal value)
        {
            if (value > 0 && disc>0 && value>= disc)
            {
                return (disc / value) * 100;
            }
            return 0;
        }
        /// <summary>
        /// For example, 10 percent of an rsp of 200 gives 20. A rate of 100 percent or more returns
        /// 0, because the discount would not be below rsp.
        /// </summary>
        public decimal RSPDiscCalculation(decimal rsp, decimal rspDiscRate)
        {
            if (rsp > 0)
            {
                var rspDisc = (rspDiscRate * rsp) / 100;
                if (rspDisc < rsp)
                {
                    return rspDisc;
                }
                else
                {
                    return 0;
                }
            }

            return 0;
        }
        /// <summary>
        /// Decides whether a row may be removed, based on current stock. Serial and batch barcode
        /// rows need every one of their barcodes to hold enough stock, generator and sticker-roll
        /// rows check only their first barcode, and all other types pass.
        /// </summary>
        public bool CheckBarcodesExecutedWhileDeleteRow(FTransDynamicData rowData)
        {
            bool flag = false;

            long barcodeType = rowData.GetLongTValue(FCols.BarcodeType.ToString());

            if (barcodeType.Equals(ERPAutoBarcodeOptions.SerialNoBarcode) || 
                barcodeType.Equals(ERPAutoBarcodeOptions.BatchBarcode))
            {
                flag = SerialNoBarcodeCheckProcess(rowData);
            }
            else if(barcodeType.Equals(ERPAutoBarcodeOptions.BarcodeGeneratorBarcode) || 
                barcodeType.Equals(ERPAutoBarcodeOptions.StickerRollBarcode))
            {
                flag = BatchBarcodeCheckProcessWhileDelete(rowData);
            }
            else
            {
                flag = true;
            }

            return flag;
        }
        /// <summary>
        /// Used while belting
        /// </summary>
        /// <param name="rowData"></param>
        /// <returns></returns>
        bool BatchBarcodeCheckProcessWhileDelete(FTransDynamicData rowData)
        {
            // Reads current stock for the first barcode without any bin filter and uses the first
            // returned row. A barcode with no stock row fails, and a row with no barcodes passes.
            bool flag = false;

            var barcodesList = new FIDevExpHelper().GetBarcodeList(rowData);
            if (barcodesList.Count > 0)
            {
                string query = " select Qty as Qty from dbo."+ FTables.FI_Trans_ERPCurrentStock.ToString() + " a " +
                " Where a.BarcodeId IN(" + barcodesList[0].Id.ToString() + ")";

                DataTable dbt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dbt != null && dbt.Rows.Count > 0)
                {
                    decimal qty = rowData.GetDecimalTValue(FCols.Qty.ToString());

                    // The stock must cover the row's full signed Qty. For example, stock 5 against
                    // Qty 6 refuses the delete.
                    if (Convert.ToDecimal(dbt.Rows[0]["Qty"]) >= qty)
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                    }
                }
                else
                {
                    flag = false;
                }

            }
            else
            {
                flag = true;
            }

            return flag;
        }
        /// <summary>
        /// used while belting
        /// </summary>
        /// <param name="rowData"></param>
        /// <returns></returns>
        bool SerialNoBarcodeCheckProcess(FTransDynamicData rowData)
        {
            // Each barcode's first current-stock row must hold at least the row's full Qty. A
            // barcode with no stock row, or too little stock, returns false at once, and a row
            // with no barcodes passes.
            bool flag = false;

            var barcodesList = new FIDevExpHelper().GetBarcodeList(rowData);
            if (barcodesList.Count > 0)
            {
                for (int i = 0; i < barcodesList.Count; i++)
                {
                    string query = " select Qty as Qty from dbo." + FTables.FI_Trans_ERPCurrentStock.ToString() + " a " +
               " Where a.BarcodeId IN(" + barcodesList[i].Id.ToString() + ")";

                    DataTable dbt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (dbt != null && dbt.Rows.Count > 0)
                    {
                        decimal qty = rowData.GetDecimalTValue(FCols.Qty.ToString());

                        if (Convert.ToDecimal(dbt.Rows[0]["Qty"]) >= qty)
                        {
                            flag = true;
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
            {
                flag = true;
            }

            return flag;
        }
        /// <summary>
        /// Uses R1RATE as the purchase rate, DrLedSpReserved16 as the mrp value and
        /// DrLedSpReserved63 as the rsp value, and stores the resulting percentage margins. The WSP
        /// margin is written only when EnableWSP is on.
        /// </summary>
        public void CalculateMargings(FTransDynamicData rowData)
        {
            var prate = rowData.GetDecimalTValue(FCols.R1RATE.ToString());
            var mrpMargin = MRPMarginCalculation(prate, rowData.GetDecimalTValue(FCols.DrLedSpReserved16.ToString()));
            rowData.AssignKeyValue(ERPTransCols.MRPMargin.ToString(), mrpMargin);

            var rspMargin = RSPMarginCalculation(prate, rowData.GetDecimalTValue(FCols.DrLedSpReserved63.ToString()));
            rowData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), rspMargin);

            if (LoginUserFeatures.EnableWSP)
            {
                var wspMargin = WSPMarginCalculation(prate, rowData.GetDecimalTValue(ERPTransCols.WSP.ToString()));
                rowData.AssignKeyValue(ERPTransCols.WSPMargin.ToString(), wspMargin);
            }
        }
        /// <summary>
        /// MRP is derived first because the RSP cap reads the DrLedSpReserved16 value just written.
        /// Margins of zero leave the existing amounts untouched.
        /// </summary>
        public void CalculateAmountsByMargins(FTransDynamicData rowData)
        {
            var prate = rowData.GetDecimalTValue(FCols.R1RATE.ToString());

            var mrpMargin = rowData.GetDecimalTValue(ERPTransCols.MRPMargin.ToString());
            if (mrpMargin > 0)
            {
                var mrp = MRPCalculationByMargin(mrpMargin, prate);
                rowData.AssignKeyValue(FCols.DrLedSpReserved16.ToString(), mrp);
            }

            var rspMargin = rowData.GetDecimalTValue(ERPTransCols.RSPMargin.ToString());
            if (rspMargin > 0)
            {
                var rsp = RSPCalculationByMargin(rspMargin, prate, rowData.GetDecimalTValue(FCols.DrLedSpReserved16.ToString()));
                rowData.AssignKeyValue(FCols.DrLedSpReserved63.ToString(), rsp);

                // When the cap sets RSP to 0, the MRPMargin field is reset to 0m.
                if (rowData.GetDecimalTValue(FCols.DrLedSpReserved63.ToString()) == 0)
                {
                    rowData.AssignKeyValue(ERPTransCols.MRPMargin.ToString(), 0m);
                }
            }

            // RSPDisc is recomputed on every call from the current RSP and RSPDiscRate, even when
            // no margin changed.
            var rspDisc = RSPDiscCalculation(rowData.GetDecimalTValue(FCols.DrLedSpReserved63.ToString()), rowData.GetDecimalTValue(ERPTransCols.RSPDiscRate.ToString()));
            rowData.AssignKeyValue(ERPTransCols.RSPDisc.ToString(), rspDisc);

            // The WSP is derived whenever a WSP margin is present, without checking EnableWSP.
            var wspMargin = rowData.GetDecimalTValue(ERPTransCols.WSPMargin.ToString());
            if (wspMargin > 0)
            {
                var wsp = WSPCalculationByMargin(prate, wspMargin);
                rowData.AssignKeyValue(ERPTransCols.WSP.ToString(), wsp);
            }

        }
        /// <summary>
        /// Gives the purchase discount per unit. For example, pDisc 30 over qty 6 gives 5. Any
        /// non-positive input stores 0m, so the field always holds a decimal.
        /// </summary>
        public void CalculatePDiscPerQty(FTransDynamicData rowData, decimal qty, decimal pDisc)
        {
            if (pDisc > 0 && qty > 0)
            {
                rowData.AssignKeyValue(ERPTransCols.PDiscPerQty.ToString(), (pDisc / qty));
            }
            else
            {
                rowData.AssignKeyValue(ERPTransCols.PDiscPerQty.ToString(), 0m);
            }
        }
        /// <summary>
        /// With the header TaxType flag on, PCost is RateWithCalc divided by Qty, for example 500 /
        /// 4 = 125, or 0 when Qty is 0; in that branch the prate and pDiscPerQty arguments are not
        /// used. Otherwise PCost is prate less the per-unit discount, for example 100 - 5 = 95.
        /// </summary>
        public void CalculatePCost(FTransDynamicData rowData, decimal prate, decimal pDiscPerQty, FTransFeaturesData configData)
        {
            if (configData._headerData.GetBooleanTValue(FCols.TaxType.ToString()))
            {
                var rate = rowData.GetDecimalTValue(FCols.RateWithCalc.ToString());
                var qty = rowData.GetDecimalTValue(FCols.Qty.ToString());
                rowData.AssignKeyValue(ERPTransCols.PCost.ToString(), (qty != 0 ? (rate/qty) : 0m));
            }
            else
            {
                rowData.AssignKeyValue(ERPTransCols.PCost.ToString(), prate - pDiscPerQty);
            }

        }
        /// <summary>
        /// Floors the net price at 0. For example, rsp 50 with a discount of 60 returns 0 rather
        /// than -10.
        /// </summary>
        public decimal CalculateNetRSP(decimal rsp, decimal rspDisc)
        {
            decimal netRSP = rsp - rspDisc;
            if (netRSP > 0)
            {
                return netRSP;
            }
            return 0;
        }

        /// <summary>
        /// Returns the alias column definition placed at the given position only when
        /// EnableProductAlias is on. Otherwise it returns null, which callers must handle.
        /// </summary>
        public TransColumnPropertiesData AddProductAliasColumn(int position, string address)
        {
            if (LoginUserOptions.EnableProductAlias)
            {
                return new ERPProductAlias(position, address).colData;
             }
            return null;
        }

        /// <summary>
        /// The column takes the current value of position, for example 5, and the caller's variable
        /// then holds 6.
        /// </summary>
        public static TransColumnPropertiesData AddProductAliasColumn(ref int position, string address)
        {
            // The running index only advances when the alias column is added.
            if (LoginUserOptions.EnableProductAlias)
            {
                return new ERPProductAlias(position++, address).colData;
            }
            return null;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null input is returned as null.
        /// </summary>
        static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
