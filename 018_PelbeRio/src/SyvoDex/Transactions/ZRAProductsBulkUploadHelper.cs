// The product upload to the ZRA smart invoice device (VSDC) of the products upload screen: each product row is
// registered with the device as the product master registers a product (ZRA_MstSavingHelper), posted through
// ZRAHttpWebReqHelper (the device is the stand-in of stubs/ZRAVsdc); a product the device takes is marked uploaded,
// one it refuses (or can't be reached for) comes back as pending and is listed to the user at the end.
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using LanvaTo.Masters.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// A product the device did not take.
    /// </summary>
    public class ZRAPendingProdList
    {
        public string ProductId { get; set; }
        public string Product { get; set; }
    }

    public struct ZRAProductsBulkUploadHelper
    {
        /// <summary>
        /// Registers one product row of the upload screen with the device under the company's TPIN and branch: its
        /// ZRA product code (made as the product master makes it when the product has none), classification,
        /// product class, name, country, package and base units, tax rate and default rate. Returns null when the
        /// device took it (the product is then marked uploaded), else the product as pending.
        /// </summary>
        public async Task<ZRAPendingProdList> UploadProductsBulkProcess(FTransDynamicData rowData, string tPIN, string branchId)
        {
            long productId = rowData.GetLongTValue(FCols.ProductId.ToString());
            string product = ZRACommonHelper.MstValue("select Name from dbo.Mst where MstId = @MstId", productId);
            string itemCode = rowData.GetStringTValue(FCols.ProductCode.ToString());
            long codeId = string.IsNullOrEmpty(itemCode) ? await new MstCodeHelper().GetZRAMaxMstCodeId() : 0;
            if (codeId > 0)
            {
                itemCode = Code(rowData, FCols.CountryId) + Code(rowData, FCols.PackageUnitId) + Code(rowData, FCols.BaseUnitId) + codeId.ToString("0000000");
            }
            Dictionary<string, object> request = new ZRACommonHelper().CreateRequestBodyGeneral(tPIN, branchId, DateTime.Now);
            request.Add("itemCd", itemCode);
            request.Add("itemClsCd", Code(rowData, FCols.ClassificationId));
            request.Add("itemTyCd", Code(rowData, FCols.ProductClassId));
            request.Add("itemNm", product);
            request.Add("orgnNatCd", Code(rowData, FCols.CountryId));
            request.Add("pkgUnitCd", Code(rowData, FCols.PackageUnitId));
            request.Add("qtyUnitCd", Code(rowData, FCols.BaseUnitId));
            request.Add("vatCatCd", Code(rowData, FCols.TaxRateId));
            request.Add("dftPrc", rowData.GetDecimalTValue(FCols.DefaultRate.ToString()));
            request.Add("useYn", "Y");
            request.Add("regrId", LoginUserSessionForDataLib._userId);

            string requestBody = JsonConvert.SerializeObject(request);
            ZRAHttpWebReqHelper httpHelper = new ZRAHttpWebReqHelper();
            httpHelper.ZRAJSONCreateLogProcess("Save Item Req", requestBody);
            try
            {
                string responseBody = await httpHelper.ResponseProcess(LoginUserSession.ZRAURL + "items/saveItem", requestBody);
                httpHelper.ZRAJSONCreateLogProcess("Save Item Resp", responseBody);
                if ((string)JObject.Parse(responseBody)["resultCd"] == "000")
                {
                    ParameterizedQuery query = new ParameterizedQuery("update dbo.Mst set Description = @ItemCd where MstId = @MstId " +
                        "IF Not Exists (Select MstId From dbo.FI_Trans_ZRA_MstUpload where MstId = @MstId) insert into dbo.FI_Trans_ZRA_MstUpload(MstId,IsUploaded) Values (@MstId,1)");
                    query.Parameters.Add("@ItemCd", itemCode);
                    query.Parameters.Add("@MstId", productId);
                    new GetDataBaseResultHelper().GetResultFromDB(query);
                    if (codeId > 0)
                    {
                        new MstCodeHelper().UpdateZRAMaxMstCodeId(codeId);
                    }
                    return null;
                }
            }
            catch (Exception ex)
            {
                httpHelper.ZRAJSONCreateLogProcess("Save Item Resp", (ex.InnerException ?? ex).Message);
            }
            return new ZRAPendingProdList { ProductId = productId.ToString(), Product = product };
        }

        /// <summary>
        /// The code of the master chosen in the row's column.
        /// </summary>
        private static string Code(FTransDynamicData rowData, FCols column)
        {
            return ZRACommonHelper.MstCode(rowData.GetLongTValue(column.ToString()));
        }

        /// <summary>
        /// Lists the products that were not uploaded.
        /// </summary>
        public void NegativeBalancesListWindow(List<ZRAPendingProdList> pendingProducts)
        {
            new MSGHelper().MessageBox(MessageType.Information, "Products not uploaded to the smart invoice device (VSDC):\n"
                + string.Join("\n", pendingProducts.Select(x => x.Product)));
        }
    }
}
