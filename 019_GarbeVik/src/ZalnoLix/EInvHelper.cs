/*
 * Builds and submits e-invoice IRN requests for a branch GSTIN and records the outcome. A caller
 * first awaits GetEInvStatus, which stores a session status in _EInvStatus. GetAuthToken and
 * GenerateIRN both go on only when ValidateStatus accepts that value, so calling them before it
 * finds the default 0. GetAuthToken fetches a token and writes it to one of three stores chosen by
 * login options. GenerateIRN builds a ReqPlGenIRN JSON from header, item, charge and waybill
 * dictionaries through the GenerateReqJSONForIRN builders, writes request, response and error
 * files under ExportFiles\IRN, saves results through GSPInsertHelper, and writes IRN and e-way
 * values back into the caller's dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Net;
using System.Drawing;
using TaxProEInvoice.API;
using TaxProEWB.API;
using System.Globalization;
using System.Windows;
using CalroVio.Enums;
using BelveLin.Helpers;
using ZalnoLix.Helpers;
using FI_MessageLib.Helper;
using System.IO;
using Newtonsoft.Json;
using CalveRel;
using CalveRel.Constants;
namespace ZalnoLix
{
    public class EInvHelper
    {
        #region Declaration
        /// <summary>
        /// One session object per helper, passed to every API call here, so status lookup, token
        /// fetch and IRN generation all work on the same instance.
        /// </summary>
        eInvoiceSession eInvSession = new eInvoiceSession(false, false);
        GSPInsertHelper _gspH;
        EInvEwbAPIHelper _invHelp;
        /// <summary>
        /// Status returned by GetEInvSessionDetails; it stays 0 until GetEInvStatus has been
        /// awaited.
        /// </summary>
        int _EInvStatus;
        /// <summary>
        /// Used only in the GSPData XML written by GetAuthToken; GetEInvStatus takes its own GSTIN
        /// parameter instead.
        /// </summary>
        string _branchGSTIN;

       

         /// <summary>
         /// Holds the serialized IRN response after a success, or the accumulated error text after
         /// a failure. GenerateIRN resets it only once the request file is written, so a call that
         /// stops earlier leaves the previous value in place.
         /// </summary>
         public string response = string.Empty;
        #endregion

        #region Constructor

        public EInvHelper(string branchGSTIN)
        {
            _gspH = new GSPInsertHelper();
            _invHelp = new EInvEwbAPIHelper();
            _branchGSTIN = branchGSTIN;
        }
        #endregion

        #region e-Invice

        /// <summary>
        /// Must be awaited before GetAuthToken or GenerateIRN, since both check the status it
        /// stores.
        /// </summary>
        public async Task GetEInvStatus(string branchGSTIN)
        {
            _EInvStatus = await _invHelp.GetEInvSessionDetails(eInvSession, branchGSTIN);
        }

        public string GetBaseDirectoryPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. ab'c
        /// becomes ab''c; null stays null through the ?. operator.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Returns true only when the token call succeeds and the chosen store reports an empty
        /// result; every other path shows TxnOutcome and returns false. When both login options are
        /// set, the sandbox branch wins because it is tested first.
        /// </summary>
        public async Task<bool> GetAuthToken()
        {
            if (_invHelp.ValidateStatus(_EInvStatus, "EInv"))
            {
                var resp = await eInvoiceAPI.GetAuthTokenAsync(eInvSession, false);

                if (resp.IsSuccess)
                {
                    MSGHelper msgh;
                    if (FI_SessionLib.Constants.LoginUserOptions.TestSandBoxEInvoiceandEWayBill == true)
                    {
                        // Same GSPData shape as the branch-wise branch below; only the stored
                        // procedure name differs.
                        XElement infoLog = new XElement("GSPData"
                       , new XAttribute("AppKey", resp.RespObj.eInvApiLoginDetails.AppKey)
                       , new XAttribute("AuthToken", resp.RespObj.eInvApiLoginDetails.AuthToken)
                       , new XAttribute("GSTIN", _branchGSTIN)
                       , new XAttribute("Sek", resp.RespObj.eInvApiLoginDetails.Sek)
                       , new XAttribute("E_InvoiceTokenExp", resp.RespObj.eInvApiLoginDetails.E_InvoiceTokenExp)
                       );

                        string res = await new DataConnHelper().GetXMLResultFromClientAuthDB(Convert.ToString(SPName.SPR_UpdateGSPDetailsForSandboxEinvoice), infoLog, Convert.ToString(TransType.Update));
                        // An empty string from the DB helper means the update went through; any
                        // other text falls through to the generic message and a false result.
                        if (string.IsNullOrEmpty(res))
                        {
                            msgh = new MSGHelper();
                            msgh.MessageBox(MessageType.Information, resp.TxnOutcome);
                            return true;
                        }
                        
                    }
                    else if(FI_SessionLib.Constants.LoginUserOptions.EnableBranchWiseMultiCompanyEInvoiceandEWayBill == true)
                    {
                        XElement infoLog = new XElement("GSPData"
                       , new XAttribute("AppKey", resp.RespObj.eInvApiLoginDetails.AppKey)
                       , new XAttribute("AuthToken", resp.RespObj.eInvApiLoginDetails.AuthToken)
                       , new XAttribute("GSTIN", _branchGSTIN)
                       , new XAttribute("Sek", resp.RespObj.eInvApiLoginDetails.Sek)
                       , new XAttribute("E_InvoiceTokenExp", resp.RespObj.eInvApiLoginDetails.E_InvoiceTokenExp)
                       );

                        string res = await new DataConnHelper().GetXMLResultFromClientAuthDB(Convert.ToString(SPName.SPR_UpdateGSPDetailsForBranchWiseMultiCompanyEInvoice), infoLog, Convert.ToString(TransType.Update));
                        if (string.IsNullOrEmpty(res))
                        {
                            msgh = new MSGHelper();
                            msgh.MessageBox(MessageType.Information, resp.TxnOutcome);
                            return true;
                        }

                    }
                    else
                    {
                        // Only AppKey, AuthToken and Sek pass through EscapeSql; the expiry is
                        // inserted as its default ToString text.
                        var isauthSaved = "Update dbo.GSP_EInvoiceAPILoginDetails set AppKey = '" + EscapeSql(resp.RespObj.eInvApiLoginDetails.AppKey) + "'" +
                            ", AuthToken = '" + EscapeSql(resp.RespObj.eInvApiLoginDetails.AuthToken) + "'" +
                            ", Sek = '" + EscapeSql(resp.RespObj.eInvApiLoginDetails.Sek) + "'" +
                            ", E_InvoiceTokenExp = '" + resp.RespObj.eInvApiLoginDetails.E_InvoiceTokenExp.ToString() + "'";
                        var result = new GetDataBaseResultHelper().ExecuteQueryFromDB(isauthSaved);
                        if (string.IsNullOrEmpty(result))
                        {
                            msgh = new MSGHelper();
                            msgh.MessageBox(MessageType.Information, resp.TxnOutcome);
                            return true;
                        }
                    }
                    
                }
                // Reached when the token call failed or the store returned text, so the user sees
                // the API outcome in either case.
                var msg = new MSGHelper();
                msg.MessageBox(MessageType.Information, resp.TxnOutcome);
            }
            return false;
        }

        /// <summary>
        /// Returns true only after a successful IRN response has been saved. headerDict and
        /// waybillDict are changed in place with the returned IRN, acknowledgement, QR and e-way
        /// values. Failures show a message and return false, and any exception inside the try is
        /// shown through MessageBox and also ends in false.
        /// </summary>
        public async Task<bool> GenerateIRN(CompanyData compData, Dictionary<string, object> headerDict
            , List<Dictionary<string, object>> bodyDict
            , Dictionary<string, object> waybillDict
            , long transId
            , List<Dictionary<string, object>> cdBodyDict)
        {
            if (_invHelp.ValidateStatus(_EInvStatus, "EInv"))
            {
                // This sets the protocol for the whole process, not just this call, and it runs
                // before any request is sent.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                var jsonReq = GenerateReqJSONForIRN(compData, headerDict, waybillDict, bodyDict, cdBodyDict, transId);
                // GenerateReqJSONForIRN returns an empty string when building failed and has
                // already shown the error, so nothing is sent.
                if (!string.IsNullOrEmpty(jsonReq))
                {
                    try
                    {
                        var basePath = GetBaseDirectoryPath();
                        // Every file for one transaction shares the prefix IRN plus transId, e.g.
                        // transId 42 gives IRN42 Request.json, IRN42 Response.json or IRN42
                        // Error.json, so a retry overwrites the earlier files.
                        var fileBasePath = basePath + "ExportFiles\\IRN\\";

                        DirectoryInfo basedir = new DirectoryInfo(fileBasePath);
                        if (!basedir.Exists)
                        {
                            basedir.Create();
                        }

                        File.WriteAllText(fileBasePath + "IRN" + transId.ToString() + " Request.json", jsonReq);

                        // The request is stored before the API call, so a record of it exists even
                        // when the call throws.
                        _gspH.SaveGSPMetaData(transId.ToString(), 1, 1, jsonReq);

                        var resp = await eInvoiceAPI.GenIRNAsync(eInvSession, jsonReq, 250);
                        var respIrn = resp.RespObj;
                        var errs = "";
                        var errorMsg = "";
                        response = "";
                        if (resp.IsSuccess)
                        {
                            response = JsonConvert.SerializeObject(respIrn);

                            File.WriteAllText(fileBasePath + "IRN" + transId.ToString() + " Response.json", response);
                            // Two images are written: the API's own QR image per transaction, and
                            // a bitmap regenerated from SignedQRCode into one EInvQRCode.png in
                            // the base directory, which each success overwrites.
                            respIrn.QrCodeImage.Save(fileBasePath + "QRCode_IRN" + transId.ToString() + ".png");
                            try
                            {
                                Bitmap bitmap = new QRCodePrintHelper().GenerateQRCode(respIrn.SignedQRCode);

                                bitmap.Save(basePath + "EInvQRCode.png");
                                bitmap.Dispose();
                            }
                            catch (Exception qrEx)
                            {
                                // A QR rendering failure is only logged to a file and does not
                                // stop the save steps below.
                                File.WriteAllText(fileBasePath + "IRNFaild" + transId.ToString() + " QR_CodeFailed", qrEx.ToString());
                            }
                            // Cleared after the response text was serialized and written, so
                            // SaveGSPTransData below receives the object without the image.
                            respIrn.QrCodeImage = null;

                            
                            _gspH.SaveGSPTransResponseData(transId, response);
                            _gspH.SaveGSPTransData(transId, respIrn);

                            _gspH.SaveGSPResponseData(transId, "GSP_SignedInvData", JsonConvert.SerializeObject(respIrn.ExtractedSignedInvoiceData));
                            _gspH.SaveGSPResponseData(transId, "GSP_SignedQRData", JsonConvert.SerializeObject(respIrn.ExtractedSignedQrCode));
                            _gspH.SaveGSPResponseData(transId, "GSP_SignedInvCode", respIrn.SignedInvoice);
                            _gspH.SaveGSPResponseData(transId, "GSP_SignedQRCode", respIrn.SignedQRCode);

                            

                            // Each of these blocks inserts or overwrites one key, so the caller's
                            // dictionary ends up holding Irn, AckNo, AckDt and SignedQrcode
                            // whether or not they were there before.
                            if (headerDict.ContainsKey(Convert.ToString(EInvCols.Irn)))
                            {
                                headerDict[Convert.ToString(EInvCols.Irn)] = respIrn.Irn;
                            }
                            else
                            {
                                headerDict.Add(Convert.ToString(EInvCols.Irn), respIrn.Irn);
                            }

                            if (headerDict.ContainsKey(Convert.ToString(EInvCols.AckNo)))
                            {
                                headerDict[Convert.ToString(EInvCols.AckNo)] = respIrn.AckNo;
                            }
                            else
                            {
                                headerDict.Add(Convert.ToString(EInvCols.AckNo), respIrn.AckNo);
                            }

                            if (headerDict.ContainsKey(Convert.ToString(EInvCols.AckDt)))
                            {
                                headerDict[Convert.ToString(EInvCols.AckDt)] = respIrn.AckDt;
                            }
                            else
                            {
                                headerDict.Add(Convert.ToString(EInvCols.AckDt), respIrn.AckDt);
                            }

                            if (headerDict.ContainsKey(Convert.ToString(EInvCols.SignedQrcode)))
                            {
                                headerDict[Convert.ToString(EInvCols.SignedQrcode)] = respIrn.SignedQRCode;
                            }
                            else
                            {
                                headerDict.Add(Convert.ToString(EInvCols.SignedQrcode), respIrn.SignedQRCode);
                            }
                            var isEwayBill = false;
                            // The e-way flag is read from the IsEInvoice header entry. A missing
                            // key leaves it false; a present value must convert with
                            // Convert.ToBoolean, and a null value becomes an empty string that
                            // throws.
                            if (headerDict.ContainsKey(Convert.ToString(FCols.IsEInvoice)))
                            {
                                isEwayBill = Convert.ToBoolean(GetPropertyValue(headerDict, Convert.ToString(FCols.IsEInvoice)));
                            }

                            // Same two tests as GenerateReqJSONForIRN uses, so e-way results are
                            // saved under the same conditions that put e-way details into the
                            // request.
                            if (isEwayBill && CheckEwaybill(transId))
                            {
                                // Number, date and validity are written back only when the API
                                // returned an e-way number; the three detail saves after this
                                // block run whenever the outer test passed.
                                if (!string.IsNullOrEmpty(respIrn.EwbNo))
                                {
                                    if (waybillDict.ContainsKey(Convert.ToString(EInvCols.EWayNo)))
                                    {
                                        waybillDict[Convert.ToString(EInvCols.EWayNo)] = respIrn.EwbNo;
                                    }
                                    else
                                    {
                                        waybillDict.Add(Convert.ToString(EInvCols.EWayNo), respIrn.EwbNo);
                                    }

                                    if (waybillDict.ContainsKey(Convert.ToString(EInvCols.EWayDt)))
                                    {
                                        waybillDict[Convert.ToString(EInvCols.EWayDt)] = respIrn.EwbDt;
                                    }
                                    else
                                    {
                                        waybillDict.Add(Convert.ToString(EInvCols.EWayDt), respIrn.EwbDt);
                                    }

                                    if (waybillDict.ContainsKey(Convert.ToString(EInvCols.ValidTill)))
                                    {
                                        waybillDict[Convert.ToString(EInvCols.ValidTill)] = respIrn.EwbValidTill;
                                    }
                                    else
                                    {
                                        waybillDict.Add(Convert.ToString(EInvCols.ValidTill), respIrn.EwbValidTill);
                                    }

                                    if (headerDict.ContainsKey(Convert.ToString(EInvCols.EWayNo)))
                                    {
                                        headerDict[Convert.ToString(EInvCols.EWayNo)] = respIrn.EwbNo;
                                    }
                                    else
                                    {
                                        headerDict.Add(Convert.ToString(EInvCols.EWayNo), respIrn.EwbNo);
                                    }

                                    if (headerDict.ContainsKey(Convert.ToString(EInvCols.EWayDt)))
                                    {
                                        headerDict[Convert.ToString(EInvCols.EWayDt)] = respIrn.EwbDt;
                                    }
                                    else
                                    {
                                        headerDict.Add(Convert.ToString(EInvCols.EWayDt), respIrn.EwbDt);
                                    }
                                    if (headerDict.ContainsKey(Convert.ToString(EInvCols.ValidTill)))
                                    {
                                        headerDict[Convert.ToString(EInvCols.ValidTill)] = respIrn.EwbValidTill;
                                    }
                                    else
                                    {
                                        headerDict.Add(Convert.ToString(EInvCols.ValidTill), respIrn.EwbValidTill);
                                    }

                                    _gspH.SaveGSPTransEwbData(transId.ToString(), respIrn.EwbNo, respIrn.EwbDt, respIrn.EwbValidTill);

                                }
                                _gspH.SaveGSPTransEwbDetails(transId, respIrn.ExtractedSignedInvoiceData.EwbDtls);
                                _gspH.SaveGSPTransShipDetails(transId, respIrn.ExtractedSignedInvoiceData.ShipDtls);
                                _gspH.SaveGSPTransDispDetails(transId, respIrn.ExtractedSignedInvoiceData.DispDtls);


                            }

                            return true;

                        }
                        // Each error adds a "code: message" line to errorMsg, and response is set
                        // to the running text, so two errors leave two lines in response.
                        if (resp.ErrorDetails != null)
                        {
                            foreach (var item in resp.ErrorDetails)
                            {
                                errs = errs + item.ErrorCode + ",";
                                errorMsg = errorMsg + item.ErrorCode + ": " + item.ErrorMessage + Environment.NewLine;
                                response = errorMsg;
                            }
                        }

                        MSGHelper msgh;

                        // When no error details came back, TxnOutcome is used for the file, the
                        // metadata and the message instead.
                        if (!string.IsNullOrEmpty(response))
                        {
                            File.WriteAllText(fileBasePath + "IRN" + transId.ToString() + " Error.json", response);

                            _gspH.SaveGSPMetaData(transId.ToString(), 1, 3, response);

                            msgh = new MSGHelper();
                            msgh.MessageBox(MessageType.Information, response);
                        }
                        else
                        {
                            File.WriteAllText(fileBasePath + "IRN" + transId.ToString() + " Error.json", resp.TxnOutcome);

                            _gspH.SaveGSPMetaData(transId.ToString(), 1, 3, resp.TxnOutcome);

                            msgh = new MSGHelper();
                            msgh.MessageBox(MessageType.Information, resp.TxnOutcome);
                        }

                        RespInfoDtlsPl objErrInfoDtls = new RespInfoDtlsPl();
                        // Each info entry's Desc is serialized back to JSON and deserialized into
                        // the type picked by its InfCd; codes other than the three listed are
                        // skipped.
                        if (resp.InfoDetails != null)
                        {
                            foreach (var item in resp.InfoDetails)
                            {
                                string infoData = JsonConvert.SerializeObject(item.Desc);
                                switch (item.InfCd)
                                {
                                    case "DUPIRN":
                                        //Duplicate IRN details
                                        DupIrnPl objDupIrn = JsonConvert.DeserializeObject<DupIrnPl>(infoData);
                                        break;
                                    case "EWBERR":
                                        //EWB error details
                                        List<EwbErrPl> objEwbErrs = JsonConvert.DeserializeObject<List<EwbErrPl>>(infoData);
                                        break;
                                    case "ADDNLNFO":
                                        //Additional information
                                        string addlInfo = (string)(item.Desc);
                                        break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Covers file-system, API and save failures alike; control then reaches
                        // return false.
                        MessageBox.Show(ex.Message.ToString());
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false only when FEInvoice's IsEWayBill for this transaction reads exactly "1";
        /// no row, an empty result or any other value gives true. So a stored "1" keeps dispatch,
        /// ship and e-way details out of the request and out of the saves.
        /// </summary>
        private bool CheckEwaybill(long transId)
        {
            var sqlData = "Select IsEWayBill from dbo.FEInvoice where TransId = " + transId.ToString();
            var iSEwayBill = new GetDataBaseResultHelper().GetResultFromDB(sqlData);

            if (!string.IsNullOrEmpty(iSEwayBill) && iSEwayBill.Equals("1"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the value as a string, or an empty string when the key is missing or its value
        /// is null, since TryGetValue sets the out value to null on a miss. Decimals go through
        /// Convert.ToDecimal before ToString; every other type uses its own ToString.
        /// </summary>
        string GetPropertyValue(Dictionary<string, object> _Dict, string pname)
        {
            string badgeLine = string.Empty;

            object o = "";

            _Dict.TryGetValue(pname, out o);

            if (o != null)
            {
                string ty = string.Empty;

                var t = o.GetType();
                if (t != null)
                    ty = t.Name;

                if (ty.ToLower().Equals("decimal"))
                {
                    badgeLine = Convert.ToDecimal(o.ToString()).ToString();


                }
                else
                {
                    badgeLine = o.ToString();

                }
            }

            return badgeLine;
        }

        /// <summary>
        /// A missing key or null value gives 0. Otherwise the value's text is parsed with
        /// Convert.ToDecimal under the current culture, which throws on text such as an empty
        /// string.
        /// </summary>
        decimal GetPropertyValueForDecimal(Dictionary<string, object> _Dict, string pname)
        {
            decimal badgeLine;
            badgeLine = 0.0M;

            object o = "";

            _Dict.TryGetValue(pname, out o);


            if (o != null)
            {
                string ty = string.Empty;

                badgeLine = Convert.ToDecimal(o.ToString());
            }

            return badgeLine;
        }

        /// <summary>
        /// Returns the stored object only when its runtime type name is exactly CommonMstData, so a
        /// derived type does not match. Otherwise it returns a new CommonMstData, which lets
        /// callers read .Name or .Id without a null check on the entry.
        /// </summary>
        CommonMstData GetPropertyValueOfCMD(Dictionary<string, object> _Dict, string pname)
        {
            CommonMstData strVal = new CommonMstData();

            object o = "";
            _Dict.TryGetValue(pname, out o);

            if (o != null)
            {
                string ty = string.Empty;

                var t = o.GetType();
                if (t != null)
                    ty = t.Name;

                if (ty.Equals("CommonMstData"))
                {
                    return o as CommonMstData;
                }
                else
                    return strVal;
            }

            return strVal;
        }

        /// <summary>
        /// Builds the request sections in order and serializes them. Any exception from a builder
        /// is shown in a message box and yields the empty string, which GenerateIRN treats as a
        /// sign not to send.
        /// </summary>
        public string GenerateReqJSONForIRN(CompanyData compData, Dictionary<string, object> headerDict,
            Dictionary<string, object> waybillDict, List<Dictionary<string, object>> bodyDict
            , List<Dictionary<string, object>> cdBodyDict      
            , long transId)
        {
            string reqGenIRN = string.Empty;

            ReqPlGenIRN plReq = new ReqPlGenIRN();
            try
            {
                plReq.Version = "1.1";
                plReq.TranDtls = GenerateReqJSONForIRNTransDtls(headerDict);
                plReq.DocDtls = GenerateReqJSONForIRNDoccument(headerDict);
                plReq.SellerDtls = GenerateReqJSONForIRNSellerr(compData);
                plReq.BuyerDtls = GenerateReqJSONForIRNBuyer(headerDict);
                plReq.ItemList = GenerateReqJSONForIRNBody(bodyDict, cdBodyDict);
                plReq.ValDtls = GenerateReqJSONForIRNValDtls(bodyDict, headerDict, cdBodyDict);

                plReq.AddlDocDtls = null;
                plReq.RefDtls = null;
                plReq.ExpDtls = null;

                var isEwayBill = false;
                if (headerDict.ContainsKey(Convert.ToString(FCols.IsEInvoice)))
                {
                    isEwayBill = Convert.ToBoolean(GetPropertyValue(headerDict, Convert.ToString(FCols.IsEInvoice)));
                }

                // Same gate as in GenerateIRN: the IsEInvoice header flag and CheckEwaybill must
                // both pass. Otherwise only EwbDtls is set to null, and DispDtls and ShipDtls are
                // not assigned here.
                if (isEwayBill && CheckEwaybill(transId))
                {
                    plReq.DispDtls = GenerateReqJSONForIRNDispDtls(waybillDict);
                    plReq.ShipDtls = GenerateReqJSONForIRNShippedDtls(waybillDict);
                    plReq.EwbDtls = GenerateReqJSONForIRNEWBDtls(waybillDict);

                }
                else
                {
                    plReq.EwbDtls = null;
                }
                
                reqGenIRN = JsonConvert.SerializeObject(plReq);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            return reqGenIRN;
        }

        /// <summary>
        /// EcmGstin is always null; the other three come straight from header keys and are empty
        /// strings when absent.
        /// </summary>
        private ReqPlGenIRN.TranDetails GenerateReqJSONForIRNTransDtls(Dictionary<string, object> headerDict)
        {
            return new ReqPlGenIRN.TranDetails()
            {
                TaxSch = "GST",
                SupTyp = GetPropertyValue(headerDict, Convert.ToString(EInvCols.SupplyType)),
                RegRev = GetPropertyValue(headerDict, Convert.ToString(EInvCols.RegRev)),
                EcmGstin = null,
                IgstOnIntra = GetPropertyValue(headerDict, Convert.ToString(EInvCols.IgstOnIntra)),
            };

        }
        /// <summary>
        /// Typ, No and Dt are the header's DocType, RefNo and RefDt as rendered by
        /// GetPropertyValue, so Dt is whatever ToString gives for the stored value.
        /// </summary>
        private ReqPlGenIRN.DocSetails GenerateReqJSONForIRNDoccument(Dictionary<string, object> headerDict)
        {
            return new ReqPlGenIRN.DocSetails()
            {
                Typ = GetPropertyValue(headerDict, Convert.ToString(EInvCols.DocType)),
                No = GetPropertyValue(headerDict, Convert.ToString(EInvCols.RefNo)),
                Dt = GetPropertyValue(headerDict, Convert.ToString(EInvCols.RefDt))
            };

        }
        /// <summary>
        /// Pin is set only for a non-empty PIN and throws on non-numeric text;
        /// GenerateReqJSONForIRN catches that throw.
        /// </summary>
        private ReqPlGenIRN.SellerDetails GenerateReqJSONForIRNSellerr(CompanyData compData)
        {
            var sellerDtls = new ReqPlGenIRN.SellerDetails();
            sellerDtls.Gstin = compData.GST;
            sellerDtls.LglNm = compData.CompanyName;
            sellerDtls.TrdNm = null;
            sellerDtls.Addr1 = compData.Address1;
            sellerDtls.Addr2 = compData.Address2;
            sellerDtls.Loc = compData.City;

            if (!string.IsNullOrEmpty(compData.PIN))
            {
                sellerDtls.Pin = Convert.ToInt32(compData.PIN);
            }
            sellerDtls.Stcd = compData.StateCode;
            sellerDtls.Ph = compData.MobileNo;
            sellerDtls.Em = compData.Email;

            return sellerDtls;

            
        }

        /// <summary>
        /// Pos and Stcd both take the first two characters of PartyState, e.g. "27XYZ" gives "27";
        /// a one-character value makes Substring throw. TrdNm, Addr2, Ph and Em are always null.
        /// </summary>
        private ReqPlGenIRN.BuyerDetails GenerateReqJSONForIRNBuyer(Dictionary<string, object> headerDict)
        {
            var buyerDtls = new ReqPlGenIRN.BuyerDetails();
            buyerDtls.Gstin = GetPropertyValue(headerDict,"PartyGST");
            buyerDtls.LglNm = GetPropertyValueOfCMD(headerDict, Convert.ToString(FCols.PartyName)).Name;
            buyerDtls.TrdNm = null;

            if (!string.IsNullOrEmpty(GetPropertyValue(headerDict, "PartyState")))
            {
               buyerDtls.Pos = GetPropertyValue(headerDict, "PartyState").Substring(0, 2);
            }
          
            buyerDtls.Addr1 = GetPropertyValue(headerDict, "PartyAddress1");
            buyerDtls.Addr2 = null;
            buyerDtls.Loc = GetPropertyValue(headerDict, "PartyCity");

            if (!string.IsNullOrEmpty(GetPropertyValue(headerDict, "PartyPIN")))
            {
                buyerDtls.Pin = Convert.ToInt32(GetPropertyValue(headerDict, "PartyPIN"));
            }
            if (!string.IsNullOrEmpty(GetPropertyValue(headerDict, "PartyState")))
            {
                buyerDtls.Stcd = GetPropertyValue(headerDict, "PartyState").Substring(0, 2);
            }
            buyerDtls.Ph = null;
            buyerDtls.Em = null;

            return buyerDtls;
        }

        /// <summary>
        /// Emits one entry per body row, then one per charge row with a positive LineAmount. Body
        /// SlNo values are zero-based row indexes, and charge rows continue from the last body
        /// index, so three body rows (0, 1, 2) are followed by charges 3, 4 and so on.
        /// </summary>
        private List<ReqPlGenIRN.ItmList> GenerateReqJSONForIRNBody(List<Dictionary<string, object>> bodyDict, List<Dictionary<string, object>> cdBodyDict)
        {
            List<ReqPlGenIRN.ItmList> ItmList = new List<ReqPlGenIRN.ItmList>();

            // A row counts as a service when its HSN is a string starting with 99, and as goods
            // when it is a string that does not. A missing or non-string HSN fits neither list and
            // leaves IsServc unset.
            var services = bodyDict.Where(x => x.ContainsKey("HSN") && (x["HSN"] as string)?.StartsWith("99") == true).ToList();
            var goods = bodyDict.Where(x => x.ContainsKey("HSN") && (x["HSN"] as string)?.StartsWith("99") == false).ToList();
            var srlCnt = 0;

            for (int i = 0; i < bodyDict.Count; i++)
            {
                var itmList = new ReqPlGenIRN.ItmList();

               
                // When QtyInBU is present it replaces Qty, both here for the amount and below for
                // itmList.Qty.
                var qtyForBU = Convert.ToDecimal(GetPropertyValueForDecimal(bodyDict[i], Convert.ToString(FCols.Qty)));
                if (bodyDict[i].ContainsKey("QtyInBU"))
                {
                    qtyForBU = Convert.ToDecimal(GetPropertyValueForDecimal(bodyDict[i], "QtyInBU"));
                }


                var incluRate = Convert.ToDecimal(GetPropertyValueForDecimal(bodyDict[i], "InclRate"));

                itmList.SlNo = i.ToString();
                // Contains compares dictionaries by reference, so each row is matched against
                // itself in the filtered lists.
                if (services.Contains(bodyDict[i]))
                {
                    itmList.IsServc = "Y";
                }
                if (goods.Contains(bodyDict[i]))
                {
                    itmList.IsServc = "N";
                }
                // Later assignments win: ContraAccountId beats VehicleModelId, which beats Item.
                itmList.PrdDesc = GetPropertyValueOfCMD(bodyDict[i], Convert.ToString(FCols.Item)).Name;

                if (bodyDict[i].ContainsKey("VehicleModelId"))
                {
                    itmList.PrdDesc = GetPropertyValueOfCMD(bodyDict[i], "VehicleModelId").Name;
                }
                if (bodyDict[i].ContainsKey("ContraAccountId"))
                {
                    itmList.PrdDesc = GetPropertyValueOfCMD(bodyDict[i], "ContraAccountId").Name;
                }
                // HsnCd and Barcde carry the same value: the row's HSN, or the Unit entry's
                // TypeName when HSN is missing or empty.
                if (bodyDict[i].ContainsKey("HSN") && !string.IsNullOrEmpty(GetPropertyValue(bodyDict[i], "HSN")))
                {
                    itmList.HsnCd = GetPropertyValue(bodyDict[i], "HSN");
                }
                else
                {
                    itmList.HsnCd = GetPropertyValueOfCMD(bodyDict[i], "Unit").TypeName;
                }

                if (bodyDict[i].ContainsKey("HSN") && !string.IsNullOrEmpty(GetPropertyValue(bodyDict[i], "HSN")))
                {
                    itmList.Barcde = GetPropertyValue(bodyDict[i], "HSN");
                }
                else
                {
                    itmList.Barcde = GetPropertyValueOfCMD(bodyDict[i], "Unit").TypeName;
                }
                
                itmList.Qty = Convert.ToDouble(GetPropertyValueForDecimal(bodyDict[i], Convert.ToString(FCols.Qty)));
                if (bodyDict[i].ContainsKey("QtyInBU"))
                {
                    itmList.Qty = Convert.ToDouble(GetPropertyValueForDecimal(bodyDict[i], "QtyInBU"));
                }
                if (bodyDict[i].ContainsKey("FreeQty"))
                {
                    itmList.FreeQty = Convert.ToDouble(GetPropertyValueForDecimal(bodyDict[i], "FreeQty"));
                }
                // Unit falls back from the Unit entry's Code to its Name, and finally to "NOS".
                if (!string.IsNullOrEmpty(GetPropertyValueOfCMD(bodyDict[i], "Unit").Code))
                {
                    itmList.Unit = GetPropertyValueOfCMD(bodyDict[i], "Unit").Code;
                }
                else
                {
                    itmList.Unit = GetPropertyValueOfCMD(bodyDict[i], "Unit").Name;
                }

                if (string.IsNullOrEmpty(itmList.Unit))
                {
                    itmList.Unit = "NOS";
                }

                itmList.UnitPrice = Math.Round(Convert.ToDouble(GetPropertyValueForDecimal(bodyDict[i], "InclRate")), 3);
                // For a ContraAccountId row TotAmt is the inclusive rate alone; otherwise it is
                // quantity times rate, e.g. 3 × 10.456 = 31.368, rounded to 31.37.
                if (bodyDict[i].ContainsKey("ContraAccountId"))
                {
                    itmList.TotAmt = Math.Round(Convert.ToDouble(incluRate), 2);
                }
                else
                {
                    itmList.TotAmt = Math.Round(Convert.ToDouble(qtyForBU * incluRate), 2);
                }
                itmList.Discount = Math.Round(Convert.ToDouble(GetPropertyValueForDecimal(bodyDict[i], "InclDisc")), 2);
                itmList.PreTaxVal = 0.0;

                // Formatting with "0.00" and parsing back rounds each amount to two places, e.g.
                // 12.3456 becomes 12.35.
                var assAmt = Convert.ToDecimal(GetPropertyValueForDecimal(bodyDict[i], Convert.ToString(FCols.ExclAmount))).ToString("0.00");
                itmList.AssAmt = Convert.ToDouble(assAmt);

                var cgstRate = Convert.ToDecimal(GetPropertyValueForDecimal(bodyDict[i], Convert.ToString(FCols.CgstRate)));
                var sgstRate = Convert.ToDecimal(GetPropertyValueForDecimal(bodyDict[i], Convert.ToString(FCols.SgstRate)));
                var igstRate = Convert.ToDecimal(GetPropertyValueForDecimal(bodyDict[i], Convert.ToString(FCols.IgstRate)));
                var cessAmountRate = Convert.ToDecimal(GetPropertyValueForDecimal(bodyDict[i], Convert.ToString(FCols.CessRate)));

                // GstRt is the sum of the three rates, e.g. CGST 9 + SGST 9 + IGST 0 gives 18.
                itmList.GstRt = Convert.ToDouble(cgstRate + sgstRate + igstRate);

                
                var cgstAmt = Convert.ToDecimal(GetPropertyValueForDecimal(bodyDict[i], Convert.ToString(FCols.CgstAmount))).ToString("0.00");
                var sgstAmt = Convert.ToDecimal(GetPropertyValueForDecimal(bodyDict[i], Convert.ToString(FCols.SgstAmount))).ToString("0.00");
                var igstAmt = Convert.ToDecimal(GetPropertyValueForDecimal(bodyDict[i], Convert.ToString(FCols.IgstAmount))).ToString("0.00");
                var cessAmount = Convert.ToDecimal(GetPropertyValueForDecimal(bodyDict[i], Convert.ToString(FCols.CessAmount))).ToString("0.00");
                var stateCessAmt = Convert.ToDecimal(GetPropertyValueForDecimal(bodyDict[i], Convert.ToString(FCols.StateCessAmount))).ToString("0.00");

                itmList.SgstAmt = Convert.ToDouble(sgstAmt);
                itmList.IgstAmt = Convert.ToDouble(igstAmt);
                itmList.CgstAmt = Convert.ToDouble(cgstAmt);
                itmList.CesRt = Convert.ToDouble(cessAmountRate);
                itmList.CesAmt = Convert.ToDouble(cessAmount);

                // The StateCessAmount column is sent as CesNonAdvlAmt, while the three state cess
                // fields stay 0.
                itmList.CesNonAdvlAmt = Convert.ToDouble(stateCessAmt);
                itmList.StateCesRt = 0;
                itmList.StateCesAmt = 0;
                itmList.StateCesNonAdvlAmt = 0;
                itmList.OthChrg = 0;
                // E.g. AssAmt 1000 with CGST 90, SGST 90 and no cess gives TotItemVal 1180.00;
                // OthChrg and Discount are not part of this sum.
                itmList.TotItemVal = Math.Round(itmList.AssAmt + itmList.SgstAmt + itmList.CgstAmt + itmList.IgstAmt + itmList.CesAmt + itmList.CesNonAdvlAmt, 2);

                ItmList.Add(itmList);

                // Ends as the last body index, which is the base for charge numbering; with an
                // empty body it stays 0, so the first charge gets SlNo 1.
                srlCnt = i;
            }

            if (cdBodyDict.Count > 0)
            {
                // Only charge rows with a LineAmount above zero are sent.
                // GenerateReqJSONForIRNValDtls repeats the same filter so item lines and totals
                // agree.
                var chargesBodyCount = cdBodyDict.Where(x => x.ContainsKey(Convert.ToString(FCols.LineAmount)) && Convert.ToDecimal(x[Convert.ToString(FCols.LineAmount)]) > 0).ToList();

                var serviceds = chargesBodyCount.Where(x => x.ContainsKey("HSN") && (x["HSN"] as string)?.StartsWith("99") == true).ToList();
                var goodss = chargesBodyCount.Where(x => x.ContainsKey("HSN") && (x["HSN"] as string)?.StartsWith("99") == false).ToList();

                for (int i = 0; i < chargesBodyCount.Count; i++)
                {

                    srlCnt++;
                    var itmList = new ReqPlGenIRN.ItmList();
                    itmList.SlNo = srlCnt.ToString();
                    if (serviceds.Contains(chargesBodyCount[i]))
                    {
                        itmList.IsServc = "Y";
                    }
                    if (goodss.Contains(chargesBodyCount[i]))
                    {
                        itmList.IsServc = "N";
                    }
                    itmList.PrdDesc = GetPropertyValueOfCMD(chargesBodyCount[i], Convert.ToString(FCols.UnknownCharges)).Name;

                    // Charge rows without an HSN leave HsnCd and Barcde unset; unlike body rows,
                    // there is no Unit fallback here.
                    if (chargesBodyCount[i].ContainsKey("HSN") && !string.IsNullOrEmpty(GetPropertyValue(chargesBodyCount[i], "HSN")))
                    {
                        itmList.HsnCd = GetPropertyValue(chargesBodyCount[i], "HSN");
                    }

                    if (chargesBodyCount[i].ContainsKey("HSN") && !string.IsNullOrEmpty(GetPropertyValue(chargesBodyCount[i], "HSN")))
                    {
                        itmList.Barcde = GetPropertyValue(chargesBodyCount[i], "HSN");
                    }

                    itmList.TotAmt = Math.Round(Convert.ToDouble(GetPropertyValueForDecimal(chargesBodyCount[i], Convert.ToString(FCols.LineAmount))), 2);

                    var assAmt = Convert.ToDecimal(GetPropertyValueForDecimal(chargesBodyCount[i], Convert.ToString(FCols.CDExclAmount))).ToString("0.00");
                    itmList.AssAmt = Convert.ToDouble(assAmt);

                    var cgstRate = Convert.ToDecimal(GetPropertyValueForDecimal(chargesBodyCount[i], Convert.ToString(FCols.CDCgstRate)));
                    var sgstRate = Convert.ToDecimal(GetPropertyValueForDecimal(chargesBodyCount[i], Convert.ToString(FCols.CDSgstRate)));
                    var igstRate = Convert.ToDecimal(GetPropertyValueForDecimal(chargesBodyCount[i], Convert.ToString(FCols.CDIgstRate)));

                    itmList.GstRt = Convert.ToDouble(cgstRate + sgstRate + igstRate);


                    var cgstAmt = Convert.ToDecimal(GetPropertyValueForDecimal(chargesBodyCount[i], Convert.ToString(FCols.CDCgstAmount))).ToString("0.00");
                    var sgstAmt = Convert.ToDecimal(GetPropertyValueForDecimal(chargesBodyCount[i], Convert.ToString(FCols.CDSgstAmount))).ToString("0.00");
                    var igstAmt = Convert.ToDecimal(GetPropertyValueForDecimal(chargesBodyCount[i], Convert.ToString(FCols.CDIgstAmount))).ToString("0.00");

                    itmList.SgstAmt = Convert.ToDouble(sgstAmt);
                    itmList.IgstAmt = Convert.ToDouble(igstAmt);
                    itmList.CgstAmt = Convert.ToDouble(cgstAmt);
                    // Charge lines never carry cess, so TotItemVal is the assessable amount plus
                    // the three GST amounts.
                    itmList.CesRt = 0;
                    itmList.CesAmt = 0;

                    itmList.CesNonAdvlAmt = 0;
                    itmList.StateCesRt = 0;
                    itmList.StateCesAmt = 0;
                    itmList.StateCesNonAdvlAmt = 0;
                    itmList.OthChrg = 0;
                    itmList.TotItemVal = Math.Round(itmList.AssAmt + itmList.SgstAmt + itmList.CgstAmt + itmList.IgstAmt, 2);

                    ItmList.Add(itmList);
                }
            }

            return ItmList;
        }
        /// <summary>
        /// Each total is the body-row sum plus the sum over the same filtered charge rows used for
        /// the item lines.
        /// </summary>
        private ReqPlGenIRN.ValDetails GenerateReqJSONForIRNValDtls(List<Dictionary<string, object>> bodyDict, Dictionary<string, object> headerDict
            , List<Dictionary<string, object>> cdBodyDict)
        {
            decimal chargesCalGstAssAmt = 0.0M;
            decimal chargesCgstgstCalcAmt = 0.0M;
            decimal chargesSgstgstCalcAmt = 0.0M;
            decimal chargesIgstgstCalcAmt = 0.0M;

            if (cdBodyDict.Count > 0)
            {
                var chargesBodyCount = cdBodyDict.Where(x => x.ContainsKey(Convert.ToString(FCols.LineAmount)) && Convert.ToDecimal(x[Convert.ToString(FCols.LineAmount)]) > 0).ToList();

                // These sums index the CD columns directly, so a filtered charge row missing any
                // of them throws.
                chargesCalGstAssAmt = chargesBodyCount.Sum(X => Convert.ToDecimal(X[Convert.ToString(FCols.CDExclAmount)]));
                chargesCgstgstCalcAmt = chargesBodyCount.Sum(X => Convert.ToDecimal(X[Convert.ToString(FCols.CDCgstAmount)]));
                chargesSgstgstCalcAmt = chargesBodyCount.Sum(X => Convert.ToDecimal(X[Convert.ToString(FCols.CDSgstAmount)]));
                chargesIgstgstCalcAmt = chargesBodyCount.Sum(X => Convert.ToDecimal(X[Convert.ToString(FCols.CDIgstAmount)]));
            }

            ReqPlGenIRN.ValDetails valueDtls = new ReqPlGenIRN.ValDetails();
                // Every body row must have an ExclAmount key, because indexing a missing key
                // throws KeyNotFoundException. The caller then shows the message and builds no
                // request.
                var assVal = (bodyDict.Sum(X => Convert.ToDecimal(X[Convert.ToString(FCols.ExclAmount)])) + chargesCalGstAssAmt).ToString("0.00");

                var cgstVal = (bodyDict.Sum(X => Convert.ToDecimal(X[Convert.ToString(FCols.CgstAmount)])) + chargesCgstgstCalcAmt).ToString("0.00");

                var sgstVal = (bodyDict.Sum(X => Convert.ToDecimal(X[Convert.ToString(FCols.SgstAmount)])) + chargesSgstgstCalcAmt).ToString("0.00");

                var igstVal = (bodyDict.Sum(X => Convert.ToDecimal(X[Convert.ToString(FCols.IgstAmount)])) + chargesIgstgstCalcAmt).ToString("0.00");


                var cgstCess = "0";
                var sgstCess = "0";

                // Whether cess is summed depends only on the first row having the key. bodyDict[0]
                // throws on an empty list.
                if (bodyDict[0].ContainsKey(Convert.ToString(FCols.CessAmount)))
                {
                    var sumOfSGSTCess = bodyDict.Sum(X => Convert.ToDecimal(X[Convert.ToString(FCols.CessAmount)]));
                    cgstCess = sumOfSGSTCess.ToString("0.00");
                }

                if (bodyDict[0].ContainsKey(Convert.ToString(FCols.StateCessAmount)))
                {
                    var sumOfCGSTCess = bodyDict.Sum(X => Convert.ToDecimal(X[Convert.ToString(FCols.StateCessAmount)]));
                    sgstCess = sumOfCGSTCess.ToString("0.00");
                }

                valueDtls.AssVal = Convert.ToDouble(assVal);
                valueDtls.CgstVal = Convert.ToDouble(cgstVal);
                valueDtls.SgstVal = Convert.ToDouble(sgstVal);
                valueDtls.IgstVal = Convert.ToDouble(igstVal);

                // CesVal adds the CessAmount total and the StateCessAmount total, each already
                // formatted to two places.
                valueDtls.CesVal = Convert.ToDouble(Convert.ToDecimal(cgstCess) + Convert.ToDecimal(sgstCess));

                valueDtls.StCesVal = 0.0;


                // Discount is reported from BillDisc but is not subtracted in TotInvVal below; a
                // present key with a null value becomes an empty string, which throws.
                if (headerDict.ContainsKey("BillDisc"))
                {
                    var discVal = Convert.ToDecimal(GetPropertyValue(headerDict, "BillDisc"));
                    var billDisc = discVal.ToString("0.00"); 

                    valueDtls.Discount = Convert.ToDouble(billDisc);
                }
                else
                {                    
                    valueDtls.Discount = 0.0;
                }
                               
                valueDtls.OthChrg = 0.0;

                // Convert.ToDecimal of an empty string throws, so a missing Round key also goes to
                // the caller.
                var rndOff = Convert.ToDecimal(GetPropertyValue(headerDict, Convert.ToString(FCols.Round))).ToString("0.00");
                valueDtls.RndOffAmt = Convert.ToDouble(rndOff);

                // The CDCharges header value must also convert with Convert.ToDecimal, or this
                // throws.
                var ocVal = Convert.ToDecimal(GetPropertyValue(headerDict, Convert.ToString(FCols.CDCharges))).ToString("0.00");
                // E.g. AssVal 1000, CGST 90, SGST 90, IGST 0, cess 0 and round-off 0.40 give
                // 1180.40.
                valueDtls.TotInvVal = Math.Round((valueDtls.AssVal + valueDtls.CgstVal + valueDtls.SgstVal + valueDtls.IgstVal + valueDtls.CesVal + valueDtls.RndOffAmt).Value, 2);
            return valueDtls;
        }

        /// <summary>
        /// Called with waybillDict. Pin is set only when non-empty, and Stcd is the Code of the
        /// DispState entry, or of a new CommonMstData when that entry is missing.
        /// </summary>
        private ReqPlGenIRN.DispatchedDetails GenerateReqJSONForIRNDispDtls(Dictionary<string, object> headerDict)
        {
            ReqPlGenIRN.DispatchedDetails shipDtls = new ReqPlGenIRN.DispatchedDetails();
            shipDtls.Nm = GetPropertyValue(headerDict, Convert.ToString(EInvCols.DispNm));
            shipDtls.Addr1 = GetPropertyValue(headerDict, Convert.ToString(EInvCols.DispAdd1));
            shipDtls.Addr2 = GetPropertyValue(headerDict, Convert.ToString(EInvCols.DispAdd2));

            shipDtls.Loc = GetPropertyValue(headerDict, Convert.ToString(EInvCols.DispLoc));

            if (!string.IsNullOrEmpty(GetPropertyValue(headerDict, Convert.ToString(EInvCols.DispPin))))
            {
                shipDtls.Pin = Convert.ToInt32(GetPropertyValue(headerDict, Convert.ToString(EInvCols.DispPin)));
            }
            shipDtls.Stcd = GetPropertyValueOfCMD(headerDict, Convert.ToString(EInvCols.DispState)).Code.ToString();

            return shipDtls;
        }
        /// <summary>
        /// Mirrors the dispatch builder with the Ship keys; TrdNm takes the party account name.
        /// </summary>
        private ReqPlGenIRN.ShippedDetails GenerateReqJSONForIRNShippedDtls(Dictionary<string, object> headerDict)
        {
            ReqPlGenIRN.ShippedDetails shipDtls = new ReqPlGenIRN.ShippedDetails();
            shipDtls.Gstin = GetPropertyValue(headerDict, Convert.ToString(EInvCols.ShipGST));
            shipDtls.LglNm = GetPropertyValue(headerDict, Convert.ToString(EInvCols.ShipConsigneName));
            shipDtls.TrdNm = GetPropertyValue(headerDict, Convert.ToString(EInvCols.ShipPartyAccountName));

            shipDtls.Addr1 = GetPropertyValue(headerDict, Convert.ToString(EInvCols.ShipAdd1));
            shipDtls.Addr2 = GetPropertyValue(headerDict, Convert.ToString(EInvCols.ShipAdd2));
            shipDtls.Loc = GetPropertyValue(headerDict, Convert.ToString(EInvCols.ShipLoc));

            if (!string.IsNullOrEmpty(GetPropertyValue(headerDict, Convert.ToString(EInvCols.ShipPin))))
            {
                shipDtls.Pin = Convert.ToInt32(GetPropertyValue(headerDict, Convert.ToString(EInvCols.ShipPin)));
            }
            shipDtls.Stcd = GetPropertyValueOfCMD(headerDict, Convert.ToString(EInvCols.ShipState)).Code.ToString();

            return shipDtls;
        }

        /// <summary>
        /// Each field is set only when its source is present: text keys must be non-empty and
        /// master entries must have an Id above zero, so absent values keep their defaults.
        /// </summary>
        private ReqPlGenIRN.EwbDetails GenerateReqJSONForIRNEWBDtls(Dictionary<string, object> headerDict)
        {
            ReqPlGenIRN.EwbDetails valueEWB = new ReqPlGenIRN.EwbDetails();

            if (!string.IsNullOrEmpty(GetPropertyValue(headerDict, Convert.ToString(EInvCols.TransporterId))))
            {
                valueEWB.TransId = GetPropertyValue(headerDict, Convert.ToString(EInvCols.TransporterId));
            }

            if (GetPropertyValueOfCMD(headerDict, Convert.ToString(EInvCols.TransporterName)).Id > 0)
            {
                valueEWB.TransName = GetPropertyValueOfCMD(headerDict, Convert.ToString(EInvCols.TransporterName)).Name;
            }

            if (GetPropertyValueOfCMD(headerDict, Convert.ToString(EInvCols.TransporterMode)).Id > 0)
            {
                valueEWB.TransMode = GetPropertyValueOfCMD(headerDict, Convert.ToString(EInvCols.TransporterMode)).Code.ToString();
            }

            if (!string.IsNullOrEmpty(GetPropertyValue(headerDict, Convert.ToString(EInvCols.Transport_Dist))))
            {
                // Distance throws on non-integer text, and GenerateReqJSONForIRN catches that
                // throw.
                valueEWB.Distance = Convert.ToInt32(GetPropertyValue(headerDict, Convert.ToString(EInvCols.Transport_Dist)));
            }

            if (!string.IsNullOrEmpty(GetPropertyValue(headerDict, Convert.ToString(EInvCols.LR_RR_GR_No))))
            {
                valueEWB.TransDocNo = GetPropertyValue(headerDict, Convert.ToString(EInvCols.LR_RR_GR_No));
            }

            if (!string.IsNullOrEmpty(GetPropertyValue(headerDict, Convert.ToString(EInvCols.LR_RR_GR_Dt))))
            {
                // The date is parsed under the current culture and written out as dd/MM/yyyy with
                // the invariant culture, whatever the input format.
                valueEWB.TransDocDt = Convert.ToDateTime(GetPropertyValue(headerDict, Convert.ToString(EInvCols.LR_RR_GR_Dt))).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            }

            if (!string.IsNullOrEmpty(GetPropertyValue(headerDict, Convert.ToString(EInvCols.VehNum))))
            {
                valueEWB.VehNo = GetPropertyValue(headerDict, Convert.ToString(EInvCols.VehNum));
            }

            if (GetPropertyValueOfCMD(headerDict, Convert.ToString(EInvCols.VehType)).Id > 0)
            {
                valueEWB.VehType = GetPropertyValueOfCMD(headerDict, Convert.ToString(EInvCols.VehType)).Description;
            }

            return valueEWB;
        }



        #endregion
    }
}
