/*
 * Cancels an e-invoice IRN through the TaxProEInvoice API for one branch and records each step
 * through GSPInsertHelper. GetEInvStatus must be awaited first, because it fills the shared
 * eInvSession and the status that EInvcancelByGivenIRN checks before sending anything.
 */
using CalroVio;
using ZalnoLix.Helpers;
using CalveRel.Constants;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Threading.Tasks;
using TaxProEInvoice.API;

namespace ZalnoLix
{
    public class EInvCancelHelper
    {
        private GSPInsertHelper _gspH;
        private EInvEwbAPIHelper _invHelp;
        /// <summary>
        /// Stays 0 until GetEInvStatus runs, and ValidateStatus then decides whether a cancel may
        /// proceed.
        /// </summary>
        private int _EInvStatus;
        private string _branchGSTIN;
        private eInvoiceSession eInvSession = new eInvoiceSession(false, false);
        public string response = string.Empty;
      
        public EInvCancelHelper(string branchGSTIN)
        {
            _gspH = new GSPInsertHelper();
            _invHelp = new EInvEwbAPIHelper();
            _branchGSTIN = branchGSTIN;
        }
        public async Task GetEInvStatus(string branchGSTIN)
        {
            // Fills eInvSession for the GSTIN passed here, which can differ from the one given to
            // the constructor.
            _EInvStatus = await _invHelp.GetEInvSessionDetails(eInvSession, branchGSTIN);
        }
        public async Task<bool> EInvcancelByGivenIRN(string transId, string irn)
        {
            if (_invHelp.ValidateStatus(_EInvStatus, "EInv"))
            {              
                // This sets TLS 1.2 for the whole process through the global ServicePointManager,
                // not only for this call.
                ServicePointManager.SecurityProtocol = (SecurityProtocolType.Tls12);

                ReqPlCancelIRN cancelRequest = new ReqPlCancelIRN();
                cancelRequest.CnlRem = "Data Entry Mistake";
                // Every cancellation sends the same fixed reason code and remark.
                cancelRequest.CnlRsn = "2";
                cancelRequest.Irn = irn;                
                // The request JSON is logged with Request status before the API call, so a record
                // exists even if the call fails.
                _gspH.SaveGSPMetaData(transId, (int)EGSPTransType.EInvCancel, (int)ETransStatus.Request, JsonConvert.SerializeObject(cancelRequest));                
                TxnRespWithObj<RespPlCancelIRN> txnRespWithObj = await eInvoiceAPI.CancelIRNIRNAsync(eInvSession, cancelRequest, false);
                if (txnRespWithObj.IsSuccess)
                {
                    _gspH.UpdateEInvoiceStatus(transId);
                    _gspH.SaveGSPTransEInvCancelData(transId, txnRespWithObj.RespObj, cancelRequest);
                    return true;
                }
                else
                {
                    // The failure outcome is logged with Err status and shown to the user, and the
                    // method then returns false.
                    _gspH.SaveGSPMetaData(transId, (int)EGSPTransType.EInvCancel, (int)ETransStatus.Err, txnRespWithObj.TxnOutcome);
                    new FI_MessageLib.Helper.MSGHelper().MessageBox(CalroVio.Enums.MessageType.Error, txnRespWithObj.TxnOutcome);
                }
            }
            // False is also returned when status validation fails, and in that case nothing is
            // logged.
            return false;              
        }
    }
}
