using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using LanvaTo.Masters.MstColumns;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;

namespace LanvaTo.Masters
{
    /// <summary>
    /// Registers a master with the ZRA smart invoice device (VSDC, at LoginUserSession.ZRAURL): the request is
    /// built from the master's form, logged, and posted to the device (ZRAVsdc); true only when the device
    /// accepts it (result code 000), so the callers save the master only then.
    /// </summary>
    public class ZRA_MstSavingHelper
    {
        /// <summary>
        /// Registers a product (mode 1: new, its ZRA product code made from its country, package and base units
        /// and the code counter, and kept in the form's ZRA product code (Description); mode 2: update) with the
        /// device; true when the device accepted it.
        /// </summary>
        public bool SaveForZRA(long mstId, FMstFeaturesData configData, long mstCodeId, int mode)
        {
            FMstDynamicData headerData = configData._headerData;
            if (mode == 1)
            {
                headerData.AssignKeyValue(FMstCols.Description.ToString(), MstCode(headerData, MstColNames.CountryId)
                    + MstCode(headerData, MstColNames.PackageUnitId) + MstCode(headerData, MstColNames.BaseUnitId) + mstCodeId.ToString("0000000"));
            }
            Dictionary<string, object> request = RequestBodyGeneral();
            request.Add("itemCd", headerData.GetStringTValue(FMstCols.Description.ToString()));
            request.Add("itemClsCd", MstCode(headerData, MstColNames.ProductClassId));
            request.Add("itemNm", headerData.GetStringTValue(FMstCols.Name.ToString()));
            request.Add("orgnNatCd", MstCode(headerData, MstColNames.CountryId));
            request.Add("pkgUnitCd", MstCode(headerData, MstColNames.PackageUnitId));
            request.Add("qtyUnitCd", MstCode(headerData, MstColNames.BaseUnitId));
            request.Add("dftPrc", FirstRate(configData));
            request.Add("useYn", "Y");
            request.Add("regrId", LoginUserSessionForDataLib._userId);
            return SendToDevice(mode == 1 ? "items/saveItem" : "items/updateItem", "Save Item", request);
        }

        /// <summary>
        /// Registers a customer or supplier (its TPIN, name, address and contacts) with the device; true when the
        /// device accepted it.
        /// </summary>
        public bool SaveCustomerForZRA(long mstId, FMstFeaturesData configData)
        {
            FMstDynamicData headerData = configData._headerData;
            Dictionary<string, object> request = RequestBodyGeneral();
            request.Add("custNo", mstId.ToString());
            request.Add("custTpin", headerData.GetStringTValue(MstColNames.TIN.ToString()));
            request.Add("custNm", headerData.GetStringTValue(FMstCols.Name.ToString()));
            request.Add("adrs", headerData.GetStringTValue(MstColNames.Address1.ToString()));
            request.Add("telNo", headerData.GetStringTValue(MstColNames.MobileNo.ToString()));
            request.Add("email", headerData.GetStringTValue(MstColNames.Email.ToString()));
            request.Add("useYn", "Y");
            request.Add("regrId", LoginUserSessionForDataLib._userId);
            return SendToDevice("branches/saveBrancheCustomers", "Save Customer", request);
        }

        /// <summary>
        /// The TPIN and branch the device was initialised with, which every request starts with.
        /// </summary>
        private static Dictionary<string, object> RequestBodyGeneral()
        {
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(" select top(1) tin as TIN, bhfId as BranchId from dbo.FI_Trans_ZRA_InitilizedData ");
            bool initialised = dt != null && dt.Rows.Count > 0;
            return new Dictionary<string, object>()
            {
                { "tpin", initialised ? dt.Rows[0]["TIN"].ToString() : string.Empty },
                { "bhfId", initialised ? dt.Rows[0]["BranchId"].ToString() : string.Empty }
            };
        }

        /// <summary>
        /// The code of the master chosen in the form's column; empty when none is chosen.
        /// </summary>
        private static string MstCode(FMstDynamicData headerData, MstColNames column)
        {
            ParameterizedQuery query = new ParameterizedQuery("select Code from dbo.Mst where MstId = @MstId");
            query.Parameters.Add("@MstId", headerData.GetCMDTValue(column.ToString()).Id);
            return new GetDataBaseResultHelper().GetResultFromDB(query);
        }

        /// <summary>
        /// The rate of the first row of the Rates tab; 0 when it has none.
        /// </summary>
        private static decimal FirstRate(FMstFeaturesData configData)
        {
            DataTable dt = new FIMstDevExpHelper().GetBodyDataSource(new FIMstDevExpHelper().GetBFD(FTabs.Rates.ToString(), configData));
            decimal rate = 0;
            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains(MstColNames.Rate.ToString()))
            {
                decimal.TryParse(dt.Rows[0][MstColNames.Rate.ToString()].ToString(), out rate);
            }
            return rate;
        }

        /// <summary>
        /// Posts the request to the device, logging it and the reply; when the device does not accept it (or
        /// can't be reached) the user is told why.
        /// </summary>
        private static bool SendToDevice(string endPoint, string title, Dictionary<string, object> request)
        {
            string requestBody = JsonConvert.SerializeObject(request);
            FI_URALib.Helpers.PrintLogStatus.WriteStatusToFile(title + " Req", requestBody);
            try
            {
                string responseBody = new ZRAVsdc.VsdcDevice().PostAsync(LoginUserSession.ZRAURL + endPoint, requestBody).Result;
                FI_URALib.Helpers.PrintLogStatus.WriteStatusToFile(title + " Resp", responseBody);
                JObject response = JObject.Parse(responseBody);
                if ((string)response["resultCd"] == "000")
                {
                    return true;
                }
                new FI_MessageLib.Helper.MSGHelper().MessageBox(MessageType.Error, response["resultCd"] + " : " + response["resultMsg"]);
            }
            catch (Exception ex)
            {
                new FI_MessageLib.Helper.MSGHelper().MessageBox(MessageType.Error, ex.Message);
            }
            return false;
        }
    }
}
