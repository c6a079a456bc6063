/*
 * Fetches a purchase list from a remote service, lets the user pick one purchase, and loads it
 * into the current transaction's header and body. ZRAGetPurchaseProcess reads the company TIN and
 * BranchId, then calls ZRAGetPurchaseGetProcess and blocks on its result. It saves the JSON reply,
 * deserializes it, and on result code "000" calls GetPurchasesWindow. That method fills a modal
 * window's grid with one row per purchase and attaches GetPurchasesWindowOkClickProcess to OK. The
 * OK handler requires exactly one selected row. It creates or finds the supplier and item masters,
 * writes their extra rows through direct SQL, and replaces the transaction body with one
 * calculated row per item.
 */
using SyvoDex.Transactions;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace SyvoDex.Transactions
{
    public class ZRAGetPurchasesHelper
    {
        /// <summary>
        /// Created in the constructor. It supplies the company TIN and branch lookup, the request
        /// body, and the saving of request and response metadata.
        /// </summary>
        ZRACommonHelper _zch;
        MSGHelper _msgh;
        FIDevExpHelper _dexph;
        LandevelTransHelper _fth;
        public ZRAGetPurchasesHelper()
        {
            _zch = new ZRACommonHelper();
        }
        /// <summary>
        /// If the lookup table is null or empty, or lacks a column, tPIN or branchId stays an empty
        /// string and the request is still sent. Any exception raised here, including one from the
        /// dialog opened later, is caught and ignored without a message.
        /// </summary>
        public bool ZRAGetPurchaseProcess(FTransFeaturesData configData, FTransViewModel _viewModel)
        {
            bool result = false;
            try
            {
                string jsonResponse = string.Empty;
                string tPIN = string.Empty;
                string branchId = string.Empty;

                // Only the first row is read, even if the table has more.
                DataTable dataTable = _zch.GetCompanyTPINAndBranchId(configData);
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    if (dataTable.Columns.Contains("TIN"))
                    {
                        tPIN = dataTable.Rows[0]["TIN"].ToString();
                    }
                    if (dataTable.Columns.Contains("BranchId"))
                    {
                        branchId = dataTable.Rows[0]["BranchId"].ToString();
                    }
                }
                
                // Blocking on Result is possible because the awaited call inside uses
                // ConfigureAwait(false), so its continuation does not need the calling thread. An
                // empty string (the error path of ZRAGetPurchaseGetProcess) skips all further
                // steps.
                jsonResponse = ZRAGetPurchaseGetProcess(tPIN, branchId).Result;
                if (!string.IsNullOrEmpty(jsonResponse))
                {
                    // The raw reply is saved with id 0 before parsing, so it is stored even when
                    // deserialization fails.
                    _zch.SaveZRATransMetaData(0, "Get Purchase Resp", jsonResponse);
                    ZRAGetPurchasesResponse responseData = JsonConvert.DeserializeObject<ZRAGetPurchasesResponse>(jsonResponse);
                    // Only result code "000" opens the window. Any other code is shown to the user
                    // as code and message.
                    if (responseData != null && responseData.ResultCd.Equals("000"))
                    {
                        GetPurchasesWindow(responseData, configData, _viewModel);
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, responseData.ResultCd + " : " + responseData.ResultMsg);
                    }
                }              
            }
            catch (Exception)
            {

            }
            return result;
        }
        /// <summary>
        /// Each purchase becomes a grid row built from the default dictionary of the window's body
        /// fields. The supplier fields are set by key, and the item list is stored whole as a
        /// generic-list member so the OK handler can read it back. If the reply has no purchases,
        /// the window still opens with an empty grid.
        /// </summary>
        private void GetPurchasesWindow(ZRAGetPurchasesResponse responseData, FTransFeaturesData transconfigData, FTransViewModel _viewModel)
        {
            GetPurchasesWindowUC win = new GetPurchasesWindowUC();
            if (responseData.Data != null && responseData.Data.SaleList != null && responseData.Data.SaleList.Count > 0)
            {
                BFD configData = _dexph.GetBFD(FTabs.Body.ToString(), win._configData);
                foreach (PurchaseData rows in responseData.Data.SaleList)
                {
                    // A new dictionary is built for each row, so rows share no field storage.
                    FTransDynamicData _detailData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new FIDevExpHelper().GetBodyDict(configData)));
                    _detailData.AssignKeyValue("spplrNm", rows.SpplrNm);
                    _detailData.AssignKeyValue("spplrTpin", rows.SpplrTpin);
                    _detailData.AssignKeyValue("spplrBhfId", rows.SpplrBhfId);
                    _detailData.AssignKeyValue("spplrInvcNo", rows.SpplrInvcNo);
                    _detailData.AssignKeyValue("rcptTyCd", rows.RcptTyCd);
                    _detailData.AssignKeyValue("pmtTyCd", rows.PmtTyCd);
                    _detailData.AssignKeyValue("cfmDt", rows.CfmDt);
                    _detailData.AssignKeyValue("salesDt", rows.SalesDt);
                    // The list is stored as the object itself. The OK handler later casts it back
                    // to List<Item>.
                    _detailData.AddMemberToDict("itemList", FDataTypes.GenericList.ToString(), rows.ItemList);

                    _dexph.AddItemsToSource(configData, _detailData);
                }
            }
            CustomWindow cwin = new CustomWindow(win, "Ok", "Cancel", "Get Purchases", false);
            // The lambda captures the window, the dialog and both configuration objects, so the
            // handler works on the same grid and transaction that were set up here.
            cwin._ButtonOkClickEvent += (sender, e) => GetPurchasesWindowOkClickProcess(sender, e, win, transconfigData, cwin, _viewModel);
            cwin.Height = 500;
            cwin.Width = 900;
            // ShowDialog blocks until the dialog closes. The OK handler closes it only after a
            // single purchase has been loaded.
            cwin.ShowDialog();
        }
        /// <summary>
        /// Reads the window grid and keeps rows whose "Select" value is true. Zero or several
        /// selected rows show an error and leave the dialog open. With one row, it resolves the
        /// supplier and payment method into the header, then rebuilds the transaction body from
        /// that purchase's items.
        /// </summary>
        private void GetPurchasesWindowOkClickProcess(object sender, RoutedEventArgs e, GetPurchasesWindowUC win, FTransFeaturesData transconfigData, CustomWindow cwin, FTransViewModel _viewModel)
        {
            BFD configData = _dexph.GetBFD(FTabs.Body.ToString(), win._configData);
            List<FTransDynamicData> allData = _dexph.GetBodyDataSource(configData).ToList();
            if (allData != null && allData.Count > 0)
            {
                List<FTransDynamicData> sourceData = allData.Where(x => x.GetBooleanTValue("Select").Equals(true)).ToList();
                if (sourceData != null && sourceData.Count > 0)
                {
                    if (sourceData.Count == 1)
                    {
                        string spplrNm = sourceData[0].GetStringTValue("spplrNm");
                        string spplrTpin = sourceData[0].GetStringTValue("spplrTpin");
                        string spplrBhfId = sourceData[0].GetStringTValue("spplrBhfId");

                        // When MasterCreation returns a positive id, the supplier's TPIN is
                        // inserted into MstRegistrationInfo and its branch id into
                        // MstAddress.AltMobileNo. Otherwise the supplier id is looked up by name
                        // under the same master type.
                        long spplrMstId = new CommonHelper().MasterCreation(Convert.ToInt32(MstTypeId.SmartInvoiceSupplier), spplrNm);
                        if (spplrMstId > 0)
                        {
                            string spplrInsQuery = "Insert into dbo.MstRegistrationInfo (MstId,TIN) values(" + spplrMstId + ",'" + SqlText(spplrTpin) + "')";
                            string spplrAddQuery = "Insert into dbo.MstAddress (MstId,AltMobileNo) values(" + spplrMstId + ",'" + SqlText(spplrBhfId) + "')";
                            // Both inserts run in one call, joined by a newline.
                            new GetDataBaseResultHelper().ExecuteQueryFromDB(spplrInsQuery + Environment.NewLine + spplrAddQuery);

                            // PartyId must be set on both branches before GetHeaderPartyDetails
                            // reads it further down.
                            transconfigData._headerData.AssignKeyValue(FCols.PartyId.ToString(), spplrMstId);
                        }
                        else
                        {
                            CommonMstData mstIdDetails = new GetMstListHelper().GetMstIdByName(spplrNm, Convert.ToInt32(MstTypeId.SmartInvoiceSupplier));
                            transconfigData._headerData.AssignKeyValue(FCols.PartyId.ToString(), mstIdDetails.Id);
                        }

                        long pmtReasonMstId = 0;
                        // The payment type code is matched against master code under TypeId 1969.
                        // No match, or a result that does not parse, leaves pmtReasonMstId at 0.
                        string pmtReasonQuery = "select top(1)MstId from dbo.mst where code = '" + SqlText(sourceData[0].GetStringTValue("pmtTyCd")) + "' and TypeId = 1969";
                        string pmtReasonResult = new GetDataBaseResultHelper().GetResultFromDB(pmtReasonQuery);
                        if (!String.IsNullOrEmpty(pmtReasonResult))
                        {
                            long.TryParse(pmtReasonResult, out pmtReasonMstId);
                        }
                        transconfigData._headerData.AssignKeyValue(FCols.ReferenceId.ToString(), Convert.ToInt64(MstIdsEnum.SalesTax));
                        transconfigData._headerData.AssignKeyValue(AccERPColNames.PaymentMethodId.ToString(), pmtReasonMstId);

                        // Runs after PartyId is assigned, so the party details loaded into the
                        // header belong to the supplier just resolved.
                        _fth.GetHeaderPartyDetails(transconfigData._headerData, transconfigData._headerData.GetLongTValue(FCols.PartyId.ToString()));

                        object tempList = sourceData[0].GetTValue("itemList");
                        if (tempList != null)
                        {
                            // If the stored value is not a List<Item>, the as cast yields null.
                            // The body is then left untouched, but the dialog still closes.
                            List<Item> itemsList = tempList as List<Item>;
                            if (itemsList != null && itemsList.Count > 0)
                            {
                                BFD transConfig = _dexph.GetBFD(FTabs.Body.ToString(), transconfigData);
                                // Clears the existing body before any item is added, so the
                                // purchase's items replace the transaction's current rows instead
                                // of being appended.
                                _dexph.ClearBodyDataSource(transConfig, transconfigData._editTransDetails._EditTransId);
                                foreach (Item rows in itemsList)
                                {
                                    FTransDynamicData _detailData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new FIDevExpHelper().GetBodyDict(transConfig)));
                                    // Each item is created under the FixedAssets master type. A
                                    // positive id leads to its extra rows being written; otherwise
                                    // the existing item is looked up by name.
                                    long itemMasterId = new CommonHelper().MasterCreation(Convert.ToInt32(MstTypeId.FixedAssets), rows.ItemNm);
                                    if (itemMasterId > 0)
                                    {
                                        // The supplier's item code is stored in the new master's
                                        // Description.
                                        string itemCdUpdateQuery = "update dbo.mst set Description='" + SqlText(rows.ItemCd) + "' where MstId=" + itemMasterId;
                                        new GetDataBaseResultHelper().GetResultFromDB(itemCdUpdateQuery);

                                        long pcgMasterId = 0;
                                        // Package unit, base unit and VAT category are each
                                        // matched by code under their own TypeId. Product class is
                                        // matched by Name instead. A missing match or an
                                        // unparsable result leaves the id at 0.
                                        string pcgMasterQuery = "select top(1)MstId from dbo.mst where code = '" + SqlText(rows.PkgUnitCd) + "' and TypeId = 1971";
                                        string pcgMasterResult = new GetDataBaseResultHelper().GetResultFromDB(pcgMasterQuery);
                                        if (!String.IsNullOrEmpty(pcgMasterResult))
                                        {
                                            long.TryParse(pcgMasterResult, out pcgMasterId);
                                        }

                                        //Base Unit
                                        long baseUnitMasterId = 0;
                                        string baseUnitMasterQuery = "select top(1)MstId from dbo.mst where code = '" + SqlText(rows.QtyUnitCd) + "' and TypeId = 1120";
                                        string baseUnitResult = new GetDataBaseResultHelper().GetResultFromDB(baseUnitMasterQuery);
                                        if (!String.IsNullOrEmpty(baseUnitResult))
                                        {
                                            long.TryParse(baseUnitResult, out baseUnitMasterId);
                                        }

                                        //Product Class
                                        long prdClassMasterId = 0;
                                        string prdClassMasterQuery = "select top(1)MstId from dbo.mst where Name = '" + SqlText(rows.ItemClsCd) + "' and TypeId = 1138";
                                        string prdClassMasterResult = new GetDataBaseResultHelper().GetResultFromDB(prdClassMasterQuery);
                                        if (!String.IsNullOrEmpty(prdClassMasterResult))
                                        {
                                            long.TryParse(prdClassMasterResult, out prdClassMasterId);
                                        }
                                        // Only the product class is created when no match is
                                        // found. The other lookups that miss stay 0 and are
                                        // written as 0.
                                        if (prdClassMasterId == 0)
                                        {
                                            prdClassMasterId = new CommonHelper().MasterCreation(Convert.ToInt32(MstTypeId.ProductHSN), rows.ItemClsCd);
                                        }

                                        //VATCat MasterId
                                        long vatCatMasterId = 0;
                                        string vatCatMasterQuery = "select top(1) MstId from dbo.Mst where code = '" + SqlText(rows.VatCatCd) + "' and TypeId = 1108";
                                        string vatCatResult = new GetDataBaseResultHelper().GetResultFromDB(vatCatMasterQuery);
                                        if (!String.IsNullOrEmpty(vatCatResult))
                                        {
                                            long.TryParse(vatCatResult, out vatCatMasterId);
                                        }

                                        // The tax row's EffectiveFrom is today's local date in
                                        // yyyy-MM-dd form, for example "2024-03-05" on that day.
                                        string txpDt = DateTime.Now.ToString("yyyy-MM-dd"); //today's date
                                        string insQuery1 = "Insert into dbo.MstBaseUnit(MstId,BaseUnitId,HSN,ProductClassId) values(" + itemMasterId + "," + baseUnitMasterId + "," + prdClassMasterId + "," + Convert.ToInt64(MstIdsEnum.PackageUnitNA) + ")";
                                        string insQuery2 = "Insert into dbo.FI_Trans_ZRA_ProductMst (MstId,PackageUnitId,CountryId) values(" + itemMasterId + "," + pcgMasterId + ",0)";
                                        string TaxRateInsQuery = "Insert into dbo.MstTaxes (RNo,MstId,EffectiveFrom,TaxClassId,TaxRateId)values(1," + itemMasterId + ",'" + txpDt + "'," + Convert.ToInt64(MstIdsEnum.SalesTax) + "," + vatCatMasterId + ")";
                                        // The three inserts run in one call in this order: base
                                        // unit, tax, then product row.
                                        new GetDataBaseResultHelper().ExecuteQueryFromDB(insQuery1 + Environment.NewLine + TaxRateInsQuery + Environment.NewLine + insQuery2);

                                        _detailData.AssignKeyValue(FCols.ItemId.ToString(), itemMasterId);
                                    }
                                    else
                                    {
                                        CommonMstData mstIdDetails = new GetMstListHelper().GetMstIdByName(rows.ItemNm, Convert.ToInt32(MstTypeId.FixedAssets));
                                        _detailData.AssignKeyValue(FCols.ItemId.ToString(), mstIdDetails.Id);
                                    }

                                    // Quantity, rate, discount percent and discount amount come
                                    // straight from the item. TaxRateCode gets the raw VAT
                                    // category code, not the resolved master id.
                                    _detailData.AssignKeyValue(FCols.Qty.ToString(), rows.Qty);
                                    _detailData.AssignKeyValue(FCols.Rate.ToString(), rows.Prc);
                                    _detailData.AssignKeyValue(FCols.DiscPer.ToString(), rows.DcRt);
                                    _detailData.AssignKeyValue(FCols.DiscAmtP.ToString(), rows.DcAmt);
                                    _detailData.AssignKeyValue(AccERPColNames.TaxRateCode.ToString(), rows.VatCatCd);

                                    // The calculation runs on each row against the header data
                                    // before the row is added to the grid source.
                                    new AccERPCalculationHelper().AccERPCalculations(transConfig, _detailData, transconfigData._headerData, false, true, true, false);

                                    _dexph.AddItemsToSource(transConfig, _detailData);
                                }
                            }
                        }
                        // The dialog closes after a valid single selection, even when the item
                        // list was empty or missing.
                        cwin.Close();
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please select only one purchase.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please select atleast one purchase.");
                }
            }
        }
        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal. Null becomes an empty string, and
        /// each quote is doubled, so "Joe's" becomes "Joe''s".
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }
        /// <summary>
        /// Builds the URL from the session's ZRAURL plus a fixed path, and stamps the request body
        /// with the current time. The request is written to the log and saved as metadata before it
        /// is sent. The response is only written to the log here; the caller saves it. Any
        /// exception shows a message and returns an empty string, which makes the caller stop.
        /// </summary>
        public async Task<string> ZRAGetPurchaseGetProcess(string tPIN, string branchId)
        {
            try
            {
                string url = LoginUserSession.ZRAURL + "trnsPurchase/selectTrnsPurchaseSales";

                var requestData = _zch.CreateRequestBodyGeneral(tPIN, branchId, DateTime.Now);
                string requestBody = JsonConvert.SerializeObject(requestData);
                ZRAHttpWebReqHelper httpHelper = new ZRAHttpWebReqHelper();

                httpHelper.ZRAJSONCreateLogProcess("Get Purchase Req", requestBody);
                _zch.SaveZRATransMetaData(0, "Get Purchase Req", requestBody);

                // ConfigureAwait(false) lets the continuation run off the calling thread. This is
                // what allows ZRAGetPurchaseProcess to block on Result.
                string responseBody = await httpHelper.ResponseProcess(url, requestBody).ConfigureAwait(false);

                httpHelper.ZRAJSONCreateLogProcess("Get Purchase Resp", responseBody);

                return responseBody;
            }
            catch (System.Exception ex)
            {
                _msgh.MessageBox(MessageType.ExceptionLog, "An error occurred: " + ex.Message);
                return string.Empty;
            }
        }
    }
    /// <summary>
    /// The JsonProperty attributes map the service's camelCase keys onto these properties. ResultCd
    /// "000" is the only value the caller treats as success.
    /// </summary>
    public class ZRAGetPurchasesResponse
    {
        [JsonProperty("resultCd")]
        public string ResultCd { get; set; }

        [JsonProperty("resultMsg")]
        public string ResultMsg { get; set; }

        [JsonProperty("resultDt")]
        public string ResultDt { get; set; }

        [JsonProperty("data")]
        public Data Data { get; set; }
    }
    /// <summary>
    /// The purchases arrive under the key "saleList".
    /// </summary>
    public class Data
    {
        [JsonProperty("saleList")]
        public List<PurchaseData> SaleList { get; set; }
    }
    /// <summary>
    /// The window rows take only the supplier name, TPIN and branch id, invoice number, receipt and
    /// payment type, confirm and sales dates, and the item list. The totals, remark and stock
    /// release date are deserialized but not copied into the rows.
    /// </summary>
    public class PurchaseData
    {
        [JsonProperty("spplrTpin")]
        public string SpplrTpin { get; set; }

        [JsonProperty("spplrNm")]
        public string SpplrNm { get; set; }

        [JsonProperty("spplrBhfId")]
        public string SpplrBhfId { get; set; }

        [JsonProperty("spplrInvcNo")]
        public int SpplrInvcNo { get; set; }

        [JsonProperty("rcptTyCd")]
        public string RcptTyCd { get; set; }

        [JsonProperty("pmtTyCd")]
        public string PmtTyCd { get; set; }

        [JsonProperty("cfmDt")]
        public string CfmDt { get; set; }

        [JsonProperty("salesDt")]
        public string SalesDt { get; set; }

        [JsonProperty("stockRlsDt")]
        public string StockRlsDt { get; set; }

        [JsonProperty("totItemCnt")]
        public int TotItemCnt { get; set; }

        [JsonProperty("totTaxblAmt")]
        public decimal TotTaxblAmt { get; set; }

        [JsonProperty("totTaxAmt")]
        public decimal TotTaxAmt { get; set; }

        [JsonProperty("totAmt")]
        public decimal TotAmt { get; set; }

        [JsonProperty("remark")]
        public string Remark { get; set; }

        [JsonProperty("itemList")]
        public List<Item> ItemList { get; set; }
    }
    /// <summary>
    /// The OK handler reads item code, class, name, package and quantity unit codes, quantity,
    /// price, discount rate and amount, and VAT category. The other tax amounts are not used there.
    /// </summary>
    public class Item
    {
        [JsonProperty("itemSeq")]
        public int ItemSeq { get; set; }

        [JsonProperty("itemCd")]
        public string ItemCd { get; set; }

        [JsonProperty("itemClsCd")]
        public string ItemClsCd { get; set; }

        [JsonProperty("itemNm")]
        public string ItemNm { get; set; }

        [JsonProperty("bcd")]
        public string Bcd { get; set; }

        [JsonProperty("pkgUnitCd")]
        public string PkgUnitCd { get; set; }

        [JsonProperty("pkg")]
        public int Pkg { get; set; }

        [JsonProperty("qtyUnitCd")]
        public string QtyUnitCd { get; set; }

        [JsonProperty("qty")]
        public int Qty { get; set; }

        [JsonProperty("prc")]
        public decimal Prc { get; set; }

        [JsonProperty("splyAmt")]
        public decimal SplyAmt { get; set; }

        [JsonProperty("dcRt")]
        public int DcRt { get; set; }

        [JsonProperty("dcAmt")]
        public int DcAmt { get; set; }

        [JsonProperty("vatCatCd")]
        public string VatCatCd { get; set; }

        [JsonProperty("iplCatCd")]
        public string IplCatCd { get; set; }

        [JsonProperty("tlCatCd")]
        public string TlCatCd { get; set; }

        [JsonProperty("exciseTxCatCd")]
        public string ExciseTxCatCd { get; set; }

        [JsonProperty("vatTaxblAmt")]
        public decimal VatTaxblAmt { get; set; }

        [JsonProperty("exciseTaxblAmt")]
        public decimal ExciseTaxblAmt { get; set; }

        [JsonProperty("iplTaxblAmt")]
        public decimal IplTaxblAmt { get; set; }

        [JsonProperty("tlTaxblAmt")]
        public decimal TlTaxblAmt { get; set; }

        [JsonProperty("taxblAmt")]
        public decimal TaxblAmt { get; set; }

        [JsonProperty("vatAmt")]
        public decimal VatAmt { get; set; }

        [JsonProperty("iplAmt")]
        public decimal IplAmt { get; set; }

        [JsonProperty("tlAmt")]
        public decimal TlAmt { get; set; }

        [JsonProperty("exciseTxAmt")]
        public decimal ExciseTxAmt { get; set; }

        [JsonProperty("totAmt")]
        public decimal TotAmt { get; set; }
    }
}
