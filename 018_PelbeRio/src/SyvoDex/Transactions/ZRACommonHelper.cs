// The link to the ZRA smart invoice device (VSDC): each upload (sales, returns, purchases, stock adjustments, imports)
// reads the voucher from its screen, builds the device's request and posts it through ZRAHttpWebReqHelper; the device
// itself is a stand-in (stubs/ZRAVsdc) that can't be reached, so the user is told so and false is returned, which
// makes the callers keep the transaction unsaved or in the failed uploads, as they do when the device refuses it.
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using System.Xml.Linq;

namespace SyvoDex.Transactions
{
    public class ZRACommonHelper
    {
        public bool IsConnectedToInternet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// The TPIN (column TIN) and branch (column BranchId) the device was initialised with.
        /// </summary>
        public DataTable GetCompanyTPINAndBranchId(FTransFeaturesData configData)
        {
            return new GetDataBaseResultHelper().GetDataTableByQuery(" select top(1) tin as TIN, bhfId as BranchId from dbo.FI_Trans_ZRA_InitilizedData ");
        }

        /// <summary>
        /// The body every device request starts with: the TPIN, the branch and the date of the last request.
        /// </summary>
        public Dictionary<string, object> CreateRequestBodyGeneral(string tPIN, string branchId, DateTime lastRequestDate)
        {
            return new Dictionary<string, object>()
            {
                { "tpin", tPIN },
                { "bhfId", branchId },
                { "lastReqDt", lastRequestDate.ToString("yyyyMMddHHmmss") }
            };
        }

        /// <summary>
        /// Keeps a request or reply of the device for the transaction (shown by the smart invoice log report).
        /// </summary>
        public void SaveZRATransMetaData(long transId, string type, string metaData)
        {
            XElement input = new XElement("MetaData",
                new XAttribute("TransId", transId),
                new XAttribute("Type", type ?? string.Empty),
                new XAttribute("MetaData", metaData ?? string.Empty));
            string query = " Insert into dbo.FI_Trans_ZRA_TransMetaData (TransId, Type, MetaData) " +
                           " Select @input.value('(/MetaData/@TransId)[1]', 'bigint'), @input.value('(/MetaData/@Type)[1]', 'nvarchar(250)'), " +
                           " @input.value('(/MetaData/@MetaData)[1]', 'nvarchar(max)') ";
            new GetDataBaseResultHelper().ExecuteQueryWithXML(input, query);
        }

        /// <summary>
        /// Uploads a sale (type S), return (R) or debit note (D) with its items; direction 2 takes stock out, 1
        /// brings it back.
        /// </summary>
        public bool ZRASalesOrReturnProcess(long transId, string voucherSeries, int voucherNo, FTransFeaturesData configData, string type, int direction, int menuItemId)
        {
            FTransDynamicData headerData = configData._headerData;
            List<Dictionary<string, object>> items = ItemList(configData);
            Dictionary<string, object> request = RequestBody(configData);
            request.Add("cisInvcNo", voucherSeries + voucherNo.ToString());
            request.Add("orgInvcNo", headerData.GetStringTValue(FCols.RefBillNo.ToString()));
            request.Add("custTpin", headerData.GetStringTValue(FCols.PartyTIN.ToString()));
            request.Add("custNm", headerData.GetCMDTValue(FCols.AccountId.ToString()).Name);
            request.Add("rcptTyCd", type);
            request.Add("pmtTyCd", MstCode(headerData.GetCMDTValue(AccERPColNames.PaymentMethodId.ToString()).Id));
            request.Add("salesDt", headerData.GetDateTimeTValue(FCols.Date.ToString()).ToString("yyyyMMdd"));
            AddTotals(request, items);
            return SendToDevice("trnsSales/saveSales", "Sales", transId, request);
        }

        /// <summary>
        /// Uploads a purchase (type P) or purchase return (R) with its items.
        /// </summary>
        public bool ZRAPurchaseOrReturnProcess(long transId, FTransFeaturesData configData, int voucherNo, string type, int direction)
        {
            FTransDynamicData headerData = configData._headerData;
            List<Dictionary<string, object>> items = ItemList(configData);
            Dictionary<string, object> request = RequestBody(configData);
            request.Add("invcNo", voucherNo);
            request.Add("orgInvcNo", headerData.GetStringTValue(FCols.RefBillNo.ToString()));
            request.Add("spplrTpin", headerData.GetStringTValue(FCols.PartyTIN.ToString()));
            request.Add("spplrNm", headerData.GetCMDTValue(FCols.AccountId.ToString()).Name);
            request.Add("rcptTyCd", type);
            request.Add("pmtTyCd", MstCode(headerData.GetCMDTValue(AccERPColNames.PaymentMethodId.ToString()).Id));
            request.Add("pchsDt", headerData.GetDateTimeTValue(FCols.Date.ToString()).ToString("yyyyMMdd"));
            AddTotals(request, items);
            return SendToDevice("trnsPurchase/savePurchase", "Purchase", transId, request);
        }

        /// <summary>
        /// Uploads the stock movement of the voucher's items (adjustmentType is the movement's type code), then the
        /// stock of those items.
        /// </summary>
        public bool ZRAStockAdjustmentProcess(long transId, FTransFeaturesData configData, int voucherNo, string adjustmentType, int direction)
        {
            return ZRAStockAdjustmentProcessForFaildTrans(transId, configData, voucherNo, adjustmentType, direction)
                && ZRAStockMasterAdjustmentProcessForFaildTrans(transId, configData, direction);
        }

        /// <summary>
        /// Uploads the stock movement of the voucher's items.
        /// </summary>
        public bool ZRAStockAdjustmentProcessForFaildTrans(long transId, FTransFeaturesData configData, int voucherNo, string adjustmentType, int direction)
        {
            List<Dictionary<string, object>> items = ItemList(configData);
            Dictionary<string, object> request = RequestBody(configData);
            request.Add("sarNo", voucherNo);
            request.Add("sarTyCd", adjustmentType);
            request.Add("ocrnDt", configData._headerData.GetDateTimeTValue(FCols.Date.ToString()).ToString("yyyyMMdd"));
            AddTotals(request, items);
            return SendToDevice("stock/saveStockItems", "Stock Items", transId, request);
        }

        /// <summary>
        /// Uploads the stock of the voucher's items: each item's quantity, into stock for direction 1 and out of
        /// it for direction 2.
        /// </summary>
        public bool ZRAStockMasterAdjustmentProcessForFaildTrans(long transId, FTransFeaturesData configData, int direction)
        {
            Dictionary<string, object> request = RequestBody(configData);
            request.Add("stockItemList", ItemList(configData).Select(x => new Dictionary<string, object>
            {
                { "itemCd", x["itemCd"] },
                { "qty", direction == 2 ? -(decimal)x["qty"] : (decimal)x["qty"] }
            }).ToList());
            return SendToDevice("stockMaster/saveStockMaster", "Stock Master", transId, request);
        }

        /// <summary>
        /// After a sale, return or purchase: its stock movement, then the stock of its items.
        /// </summary>
        public void SaveStockItemAndSaveStockMasterProcessForSale(long transId, FTransFeaturesData configData, int voucherNo, string type, string adjustmentType, int direction)
        {
            ZRAStockAdjustmentProcess(transId, configData, voucherNo, adjustmentType, direction);
        }

        /// <summary>
        /// Fetches the imports declared to the device since the last request date into the screen's grid.
        /// </summary>
        public void ZRAImportsProcess(FTransFeaturesData configData)
        {
            Dictionary<string, object> request = RequestBody(configData);
            DateTime lastRequestDate = configData._headerData.GetDateTimeTValue("LastReqDate");
            request["lastReqDt"] = (lastRequestDate == DateTime.MinValue ? new DateTime(2000, 1, 1) : lastRequestDate).ToString("yyyyMMddHHmmss");
            JObject response;
            if (!SendToDevice("imports/selectImportItems", "Get Imports", 0, request, out response))
            {
                return;
            }
            FIDevExpHelper dexph = new FIDevExpHelper();
            BFD bfd = dexph.GetBFD(FTabs.Body.ToString(), configData);
            foreach (JToken item in response.SelectToken("data.itemList") ?? new JArray())
            {
                FTransDynamicData row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(dexph.GetBodyDict(bfd)));
                row.AssignKeyValue("TaskCode", (string)item["taskCd"]);
                row.AssignKeyValue("DeclarationDate", (string)item["dclDe"]);
                row.AssignKeyValue("ItemSequence", (string)item["itemSeq"]);
                row.AssignKeyValue("DeclarationNo", (string)item["dclNo"]);
                row.AssignKeyValue("HSCode", (string)item["hsCd"]);
                row.AssignKeyValue("ItemName", (string)item["itemNm"]);
                row.AssignKeyValue("ImptItemSttsCd", (string)item["imptItemsttsCd"]);
                row.AssignKeyValue("OriginNationCode", (string)item["orgnNatCd"]);
                row.AssignKeyValue("ExportNationCode", (string)item["exptNatCd"]);
                row.AssignKeyValue("Package", (string)item["pkg"]);
                row.AssignKeyValue("PkgUnitCode", (string)item["pkgUnitCd"]);
                row.AssignKeyValue("MainUnitQty", (string)item["qty"]);
                row.AssignKeyValue("QtyUnitCode", (string)item["qtyUnitCd"]);
                row.AssignKeyValue("GrossWeight", (string)item["totWt"]);
                row.AssignKeyValue("NetWeight", (string)item["netWt"]);
                row.AssignKeyValue("SupplierName", (string)item["spplrNm"]);
                row.AssignKeyValue("AgentName", (string)item["agntNm"]);
                row.AssignKeyValue("InvcFcurAmt", (string)item["invcFcurAmt"]);
                row.AssignKeyValue("InvcFcurCd", (string)item["invcFcurCd"]);
                row.AssignKeyValue("InvcFcurExcrt", (string)item["invcFcurExcrt"]);
                row.AssignKeyValue("DeclarationRefNum", (string)item["dclRefNum"]);
                dexph.AddItemsToSource(bfd, row);
            }
        }

        /// <summary>
        /// Tells the device the import row's product, classification and status (accepted or rejected).
        /// </summary>
        public bool ZRAImportsUpdateProcess(long transId, FTransFeaturesData configData, FTransDynamicData importRow, int voucherNo)
        {
            Dictionary<string, object> request = RequestBody(configData);
            request.Add("taskCd", importRow.GetStringTValue("TaskCode"));
            request.Add("dclDe", importRow.GetStringTValue("DeclarationDate"));
            request.Add("importItemList", new List<Dictionary<string, object>>
            {
                new Dictionary<string, object>
                {
                    { "itemSeq", importRow.GetStringTValue("ItemSequence") },
                    { "hsCd", importRow.GetStringTValue("HSCode") },
                    { "itemClsCd", MstCode(importRow.GetCMDTValue("ClassificationCode").Id) },
                    { "itemCd", ProductCode(importRow.GetCMDTValue(FCols.ProductName.ToString()).Id) },
                    { "imptItemSttsCd", MstCode(importRow.GetCMDTValue("ImportsStatus").Id) }
                }
            });
            return SendToDevice("imports/updateImportItems", "Update Imports", transId, request);
        }

        /// <summary>
        /// The import row's product, by its item name: a product of that name is created when there is none, and
        /// the row's product column takes it, so the update posts the row's stock to it.
        /// </summary>
        public void CreateNotExistsProductForUpdateImports(FTransDynamicData importRow)
        {
            string itemName = importRow.GetStringTValue("ItemName");
            if (string.IsNullOrEmpty(itemName))
            {
                return;
            }
            long productId = new TellaDex.Helpers.CommonHelper().MasterCreation(Convert.ToInt32(MstTypeId.Products), itemName);
            CommonMstData product = productId > 0 ? new CommonMstData(productId, itemName) : new TellaDex.Helpers.GetMstListHelper().GetMstIdByName(itemName, Convert.ToInt32(MstTypeId.Products));
            importRow.AssignKeyValue(FCols.ProductName.ToString(), product);
        }

        /// <summary>
        /// The general request body (CreateRequestBodyGeneral) with the device's TPIN and branch.
        /// </summary>
        internal Dictionary<string, object> RequestBody(FTransFeaturesData configData)
        {
            DataTable dt = GetCompanyTPINAndBranchId(configData);
            bool initialised = dt != null && dt.Rows.Count > 0;
            return CreateRequestBodyGeneral(initialised ? dt.Rows[0]["TIN"].ToString() : string.Empty,
                initialised ? dt.Rows[0]["BranchId"].ToString() : string.Empty, DateTime.Now);
        }

        /// <summary>
        /// The voucher's item rows (rows with a product), numbered from 1, with their product's ZRA code.
        /// </summary>
        private List<Dictionary<string, object>> ItemList(FTransFeaturesData configData)
        {
            FIDevExpHelper dexph = new FIDevExpHelper();
            List<FTransDynamicData> rows = dexph.GetBodyDataSource(dexph.GetBFD(FTabs.Body.ToString(), configData)).Where(x => x.GetCMDTValue(FCols.Product.ToString()).Id > 0).ToList();
            return rows.Select((x, i) => new Dictionary<string, object>
            {
                { "itemSeq", i + 1 },
                { "itemCd", ProductCode(x.GetCMDTValue(FCols.Product.ToString()).Id) },
                { "itemNm", x.GetCMDTValue(FCols.Product.ToString()).Name },
                { "qty", x.GetDecimalTValue(FCols.Qty.ToString()) },
                { "prc", x.GetDecimalTValue(FCols.Rate.ToString()) },
                { "splyAmt", x.GetDecimalTValue(FCols.Gross.ToString()) },
                { "dcAmt", x.GetDecimalTValue(FCols.Disc.ToString()) },
                { "vatCatCd", x.GetStringTValue(AccERPColNames.TaxRateCode.ToString()) },
                { "taxblAmt", x.GetDecimalTValue(FCols.AV.ToString()) },
                { "vatAmt", x.GetDecimalTValue(FCols.SGST.ToString()) },
                { "totAmt", x.GetDecimalTValue(FCols.Net.ToString()) }
            }).ToList();
        }

        private static void AddTotals(Dictionary<string, object> request, List<Dictionary<string, object>> items)
        {
            request.Add("totItemCnt", items.Count);
            request.Add("totTaxblAmt", items.Sum(x => (decimal)x["taxblAmt"]));
            request.Add("totTaxAmt", items.Sum(x => (decimal)x["vatAmt"]));
            request.Add("totAmt", items.Sum(x => (decimal)x["totAmt"]));
            request.Add("itemList", items);
        }

        /// <summary>
        /// The code of a master (a payment method, classification or import status); empty for none.
        /// </summary>
        internal static string MstCode(long mstId)
        {
            return MstValue("select Code from dbo.Mst where MstId = @MstId", mstId);
        }

        /// <summary>
        /// The product's ZRA product code, which its master keeps as its description.
        /// </summary>
        private static string ProductCode(long productId)
        {
            return MstValue("select Description from dbo.Mst where MstId = @MstId", productId);
        }

        internal static string MstValue(string query, long mstId)
        {
            ParameterizedQuery parameterized = new ParameterizedQuery(query);
            parameterized.Parameters.Add("@MstId", mstId);
            return new GetDataBaseResultHelper().GetResultFromDB(parameterized);
        }

        private bool SendToDevice(string endPoint, string title, long transId, Dictionary<string, object> request)
        {
            JObject response;
            return SendToDevice(endPoint, title, transId, request, out response);
        }

        /// <summary>
        /// Posts the request to the device, keeping it and the reply in the log and the transaction's metadata;
        /// true when the device accepted it (result code 000). Otherwise, or when the device can't be reached, the
        /// user is told why.
        /// </summary>
        internal bool SendToDevice(string endPoint, string title, long transId, Dictionary<string, object> request, out JObject response)
        {
            response = null;
            string requestBody = JsonConvert.SerializeObject(request);
            ZRAHttpWebReqHelper httpHelper = new ZRAHttpWebReqHelper();
            httpHelper.ZRAJSONCreateLogProcess(title + " Req", requestBody);
            SaveZRATransMetaData(transId, title + " Req", requestBody);
            try
            {
                string responseBody = httpHelper.ResponseProcess(LoginUserSession.ZRAURL + endPoint, requestBody).Result;
                httpHelper.ZRAJSONCreateLogProcess(title + " Resp", responseBody);
                SaveZRATransMetaData(transId, title + " Resp", responseBody);
                response = JObject.Parse(responseBody);
                if ((string)response["resultCd"] == "000")
                {
                    return true;
                }
                new MSGHelper().MessageBox(MessageType.Error, response["resultCd"] + " : " + response["resultMsg"]);
            }
            catch (Exception ex)
            {
                new MSGHelper().MessageBox(MessageType.Error, (ex.InnerException ?? ex).Message);
            }
            return false;
        }
    }
}
