using CalroVio.Enums;
using FI_MessageLib.Helper;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using TaxProEWB.API;
using ZalnoLix.Helpers;

namespace ZalnoLix
{
    /// <summary>
    /// Generates the e-way bill of one voucher for the seller GSTIN it is built with: loads the e-way bill
    /// session of that GSTIN, sends the transport, dispatch and ship details (with the IRN when the voucher
    /// has one) and stores the returned bill number. A refusal is logged and shown, and false is returned.
    /// </summary>
    public class EWBGenerationHelper
    {
        GSPInsertHelper _gspH;
        EInvEwbAPIHelper _invHelp;
        public EWBSession EwbSession = new EWBSession(false, false);
        int _EwbStatus;
        string _branchGSTIN;

        public EWBGenerationHelper(string branchGSTIN)
        {
            _gspH = new GSPInsertHelper();
            _invHelp = new EInvEwbAPIHelper();
            _branchGSTIN = branchGSTIN;
        }

        public async Task<bool> GenerateEWayBill(string transId, string irn, Dictionary<string, dynamic> ewbDict)
        {
            _EwbStatus = await _invHelp.GetEwbSessionDetails(EwbSession, _branchGSTIN);
            if (_invHelp.ValidateStatus(_EwbStatus, "EWB"))
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                var reqDict = new Dictionary<string, dynamic>(ewbDict);
                if (!string.IsNullOrEmpty(irn))
                {
                    reqDict["Irn"] = irn;
                }
                string jsonReq = JsonConvert.SerializeObject(reqDict);
                _gspH.SaveGSPMetaData(transId, 2, 1, jsonReq);
                var TxnResp = await EWBAPI.GenEWBAsync(EwbSession, jsonReq);
                if (TxnResp.IsSuccess)
                {
                    _gspH.SaveGSPTransEwbData(transId, TxnResp.RespObj.ewayBillNo.ToString(), TxnResp.RespObj.ewayBillDate, TxnResp.RespObj.validUpto);
                    return true;
                }
                _gspH.SaveGSPMetaData(transId, 2, 3, TxnResp.TxnOutcome);
                new MSGHelper().MessageBox(MessageType.Okay, TxnResp.TxnOutcome);
            }
            return false;
        }
    }
}
