/*
 * Cancels e-way bills and refreshes the e-way bill auth token through EWBAPI, then records the
 * outcome through the GSP and database helpers. The constructor keeps the branch GSTIN, and
 * GetEwbStatus must run before the other two methods: it fills the shared EwbSession and
 * _EwbStatus, and both CancelEWBByGivenEWB_No and GetAuthToken do nothing and return false unless
 * ValidateStatus accepts that status. Failures are shown to the user in a message box and reported
 * as false rather than thrown.
 */
using CalroVio;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib;
using FI_MessageLib.Helper;
using BelveLin.Helpers;
using System;
using System.Threading.Tasks;
using TaxProEWB.API;
using System.Xml.Linq;
using System.Net;
using ZalnoLix.Helpers;
namespace ZalnoLix
{
    public class EWBCancelHelper
    {
        GSPInsertHelper _gspH;
        EInvEwbAPIHelper _invHelp;
        /// <summary>
        /// Shared session object, filled by GetEwbSessionDetails and passed to every EWBAPI call
        /// made by this instance.
        /// </summary>
        public EWBSession EwbSession = new EWBSession(false, false);
        /// <summary>
        /// Stays at the int default of 0 until GetEwbStatus has completed.
        /// </summary>
        int _EwbStatus;
        string _branchGSTIN;
        public EWBCancelHelper(string branchGSTIN)
        {

            _gspH = new GSPInsertHelper();
            _invHelp = new EInvEwbAPIHelper();
            _branchGSTIN = branchGSTIN;
        }

        public async Task GetEwbStatus(string branchGSTIN)
        {
            _EwbStatus = await _invHelp.GetEwbSessionDetails(EwbSession, branchGSTIN);
        }
        public async Task<bool> CancelEWBByGivenEWB_No(string transId, string ewb_no)
        {
            if (_invHelp.ValidateStatus(_EwbStatus, "EWB"))
            {

                // Sets the protocol for the whole process, not only this request, before calling
                // the API.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                var reqCancelEWB = new ReqCancelEwbPl();
                // A non-numeric number throws FormatException here, while a null string converts
                // to 0.
                reqCancelEWB.ewbNo = Convert.ToInt64(ewb_no);
                // Reason code and remark are fixed, so every cancellation sent from here carries
                // the same values.
                reqCancelEWB.cancelRsnCode = 2;
                reqCancelEWB.cancelRmrk = "Cancelled the order";
                var TxnResp = await EWBAPI.CancelEWBAsync(EwbSession, reqCancelEWB);
                if (TxnResp.IsSuccess)
                {
                    // On success the transaction's EWB status is updated first, then the response
                    // and request are stored against the same transId.
                    _gspH.UpdateEWBStatus(transId);
                    _gspH.SaveGSPTransEWBCancelData(transId, TxnResp.RespObj, reqCancelEWB);
                    return true;
                }
                else
                {
                    // On failure the outcome text is stored with fixed codes 2 and 3 and also
                    // shown to the user.
                    _gspH.SaveGSPMetaData(transId, 2, 3, TxnResp.TxnOutcome);
                    new MSGHelper().MessageBox(MessageType.Okay, TxnResp.TxnOutcome);
                }
            }
            return false;
        }
        public async Task<bool> GetAuthToken()
        {
            if (_invHelp.ValidateStatus(_EwbStatus, "EWB"))
            {

                var TxnResp = await EWBAPI.GetAuthTokenAsync(EwbSession);

                if (TxnResp.IsSuccess)
                {
                    // The sandbox option is checked first, so when both options are set, the
                    // branch-wise procedure is not used.
                    if (FI_SessionLib.Constants.LoginUserOptions.TestSandBoxEInvoiceandEWayBill)
                    {
                        XElement GSPDoc = new XElement("GSPData",
                                                                new XAttribute("EwbAppKey", TxnResp.RespObj.EwbApiLoginDetails.EwbAppKey),
                                                                new XAttribute("EwbAuthToken", TxnResp.RespObj.EwbApiLoginDetails.EwbAuthToken),
                                                                new XAttribute("EwbGSTIN", _branchGSTIN),
                                                                new XAttribute("EwbSEK", TxnResp.RespObj.EwbApiLoginDetails.EwbSEK),
                                                                new XAttribute("EwbTokenExp", TxnResp.RespObj.EwbApiLoginDetails.EwbTokenExp)


                                                                );

                        // An empty or null result from the procedure is what counts as a
                        // successful save; any other text falls through to the message at the end
                        // and a false return.
                        if (string.IsNullOrEmpty(await new DataConnHelper().GetXMLResultFromClientAuthDB(SPName.Update_EWBAPI_AuthDetails.ToString(), GSPDoc, CalroVio.Enums.TransType.EWBLogin.ToString())))
                        {
                            new MSGHelper().MessageBox(MessageType.Okay, TxnResp.TxnOutcome);
                            return true;
                        }
                    }
                    else
                       if (FI_SessionLib.Constants.LoginUserOptions.EnableBranchWiseMultiCompanyEInvoiceandEWayBill)
                    {
                        XElement GSPDoc = new XElement("GSPData",
                                                               new XAttribute("EwbAppKey", TxnResp.RespObj.EwbApiLoginDetails.EwbAppKey),
                                                               new XAttribute("EwbAuthToken", TxnResp.RespObj.EwbApiLoginDetails.EwbAuthToken),
                                                               new XAttribute("EwbGSTIN", _branchGSTIN),
                                                               new XAttribute("EwbSEK", TxnResp.RespObj.EwbApiLoginDetails.EwbSEK),
                                                               new XAttribute("EwbTokenExp", TxnResp.RespObj.EwbApiLoginDetails.EwbTokenExp)


                                                               );

                        // Same XML as the sandbox branch, sent to the branch-wise procedure
                        // instead.
                        if (string.IsNullOrEmpty(await new DataConnHelper().GetXMLResultFromClientAuthDB(SPName.BranchWiseMultiCompany_Update_EWBAPI_AuthDetails.ToString(), GSPDoc, CalroVio.Enums.TransType.EWBLogin.ToString())))
                        {
                            new MSGHelper().MessageBox(MessageType.Okay, TxnResp.TxnOutcome);
                            return true;
                        }
                    }
                    else
                    {
                        // The statement has no WHERE clause, so it sets these columns on every row
                        // of the table; string values pass through EscapeSql to stay inside their
                        // quoted literals.
                        string qry = "Update dbo.GSP_EwbAPILoginDetails set EwbAppKey = '" + EscapeSql(TxnResp.RespObj.EwbApiLoginDetails.EwbAppKey) +
                          @"', EwbAuthToken = '" + EscapeSql(TxnResp.RespObj.EwbApiLoginDetails.EwbAuthToken) +
                          @"', EwbSEK = '" + EscapeSql(TxnResp.RespObj.EwbApiLoginDetails.EwbSEK) +
                          @"', EwbTokenExp = '" + TxnResp.RespObj.EwbApiLoginDetails.EwbTokenExp + "'";
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(qry)))
                        {
                            new MSGHelper().MessageBox(MessageType.Okay, TxnResp.TxnOutcome);
                            return true;
                        }
                    }

                }
                // Reached when the token call fails or the save returns text, so the user sees the
                // outcome and the method returns false.
                new MSGHelper().MessageBox(MessageType.Okay, TxnResp.TxnOutcome);
            }
            return false;
        }

        /// <summary>
        /// Doubles each single quote, so a'b becomes a''b; null returns null, which concatenation
        /// turns into an empty literal.
        /// </summary>
        static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }
    }
}
