using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Net.Http;
using System.Text;

namespace FI_TransDesigner.VEFD
{
    /// <summary>
    /// The active virtual fiscal device settings: the Configuration JSON of the dbo.VEFDConfiguration
    /// row with Status 1, as VEFDConfigurationUC saves it.
    /// </summary>
    public class VEFDConstantData
    {
        public string VEFDBaseURL;
        public string VEFDAdditionalURL;
        public string Email;
        public string Password;
        public string X_Api_Key;
        public string Terminal_Id;
        public string posSerial_Number;
        public string posVendor;
        public string Content_Type;
    }

    /// <summary>
    /// The device's reply to a signed invoice: the raw text and the fiscal fields read from it.
    /// </summary>
    public class VEFDResponseData
    {
        public string InvResponse;
        public string InvoiceTime;
        public string TerminalId;
        public string InvoiceCode;
        public string InvoiceNumber;
        public string FiscalCode;
    }

    /// <summary>
    /// Signs a sale with the virtual fiscal device (ESDHelper, when IsVEFD is on): the request is
    /// built from the active settings, saved, posted to the configured address and its reply saved.
    /// </summary>
    public class VEFDHelper
    {
        /// <summary>
        /// transactionType 1 is a sales return, any other a sales invoice. True only when the device
        /// returns a fiscal code.
        /// </summary>
        public bool VEFDinvoiceSignProcess(int transactionType, FTransFeaturesData configData, LandevelMenuItemData fmData, long transId)
        {
            MSGHelper msgh = new MSGHelper();
            VEFDConstantData settings = GetActiveSettings();
            if (settings == null || string.IsNullOrEmpty(settings.VEFDBaseURL))
            {
                msgh.MessageBox(MessageType.Error, "No active VEFD configuration.");
                return false;
            }
            VEFDJSONPreparation prep = new VEFDJSONPreparation();
            string json = transactionType == 1 ? prep.GetVEFDJSONScriptForSalesReturn(transactionType, settings, configData)
                : prep.GetVEFDJSONScriptForSalesInvoice(transactionType, settings, configData);
            VEFD_Req_Res_Helper reqRes = new VEFD_Req_Res_Helper();
            if (!reqRes.SavetheGivenStringData(AppDomain.CurrentDomain.BaseDirectory, transId, transId.ToString(), json))
                return false;
            VEFDResponseData data = new VEFDResponseData();
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    if (!string.IsNullOrEmpty(settings.X_Api_Key))
                        client.DefaultRequestHeaders.Add("X-Api-Key", settings.X_Api_Key);
                    string mediaType = string.IsNullOrEmpty(settings.Content_Type) ? "application/json" : settings.Content_Type;
                    HttpResponseMessage response = client.PostAsync(settings.VEFDBaseURL + settings.VEFDAdditionalURL, new StringContent(json, Encoding.UTF8, mediaType)).GetAwaiter().GetResult();
                    data.InvResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
            }
            catch (Exception ex)
            {
                reqRes.WriteSignResponseToFile(ex.Message, transId.ToString());
                msgh.MessageBox(MessageType.Error, ex.Message);
                return false;
            }
            reqRes.SaveVEFDTransData(transId, data);
            if (string.IsNullOrEmpty(data.FiscalCode))
            {
                msgh.MessageBox(MessageType.Error, "The VEFD did not sign the invoice: " + data.InvResponse);
                return false;
            }
            return true;
        }

        private VEFDConstantData GetActiveSettings()
        {
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(new ParameterizedQuery("select Configuration from dbo.VEFDConfiguration where Status = @Status") { Parameters = { { "@Status", 1 } } });
            if (dt == null || dt.Rows.Count == 0)
                return null;
            return JsonConvert.DeserializeObject<VEFDConstantData>(dt.Rows[0]["Configuration"].ToString());
        }
    }
}
