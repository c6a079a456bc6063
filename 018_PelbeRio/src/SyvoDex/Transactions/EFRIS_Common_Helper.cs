/*
 * Sends requests through Int_Helper.AllInterfaceCode, with one public wrapper per InterfaceCodes
 * member. Wrappers that send no body call the private pass-through and return the raw reply
 * unchecked. Wrappers that take a JSON string go through URAHittingProcessbyJSonData, which logs
 * each step under the interface code, checks the reply's return state, and turns any failure into
 * an error box and a null result. Wrappers that take a transId forward it, and all others send 0.
 */
using FI_URALib.Constants;
using FI_URALib.DataModel;
using FI_MessageLib;
using FI_URALib.Helpers;
using CalroVio.Enums;
using System;
using System.IO;
using System.Windows;
using FI_MessageLib.Helper;

namespace SyvoDex.Transactions
{
    public class EFRIS_Common_Helper
    {
        /// <summary>
        /// Builds a new Int_Helper for each call and returns its reply as is, with no logging and
        /// no return-state check.
        /// </summary>
        private string AllInterfaceCode(long transId, string reqJson, string int_Code)
        {
            return new Int_Helper().AllInterfaceCode(transId, reqJson, int_Code);
        }

        public string GetServerTIme_T101()
        {
            return AllInterfaceCode(0, string.Empty, InterfaceCodes.T101.ToString());
        }

        public string LoginProcessProcess_T103()
        {
            return AllInterfaceCode(0, string.Empty, InterfaceCodes.T103.ToString());
        }
        public string GetSystemDictionaryUpdate_T115()
        {
            return AllInterfaceCode(0, string.Empty, InterfaceCodes.T115.ToString());
        }

        public string GetTaxpayerInfoByTIN_T119(string reqJsonStr)
        {
            // Unlike the no-body wrappers, this goes through the checked path, so it returns null
            // unless the reply reports success.
            return URAHittingProcessbyJSonData(0, reqJsonStr, InterfaceCodes.T119.ToString());
        }

        public string GetAllBranchesProcess_T138()
        {
            return AllInterfaceCode(0, string.Empty, InterfaceCodes.T138.ToString());
        }

        public string ExciseDutyProcess_T125()
        {
            return AllInterfaceCode(0, string.Empty, InterfaceCodes.T125.ToString());
        }

        public string GetAllExchangeRates_T126()
        {
            return AllInterfaceCode(0, string.Empty, InterfaceCodes.T126.ToString());
        }

        public string GetStockQtyByGoodsIdProcess_T128(string reqJsonStr)
        {
            return URAHittingProcessbyJSonData(0, reqJsonStr, InterfaceCodes.T128.ToString());
        }

        public string CheckTypeOfTaxPayer(string reqJsonStr)
        {
            return URAHittingProcessbyJSonData(0, reqJsonStr, InterfaceCodes.T137.ToString());
        }

        public string GetGoodsInquiryByGoodsCodeProcess_T144(long transId, string reqJsonStr)
        {
            return URAHittingProcessbyJSonData(transId, reqJsonStr, InterfaceCodes.T144.ToString());
        }
        public string GetGoodsDataByGoodsIdProcess_T127(string reqJsonStr)
        {
            return URAHittingProcessbyJSonData(0, reqJsonStr, InterfaceCodes.T127.ToString());
        }

        public string GoodsStockMaintain_T131(long transId, string reqJsonStr)
        {
            return URAHittingProcessbyJSonData(transId, reqJsonStr, InterfaceCodes.T131.ToString());
        }

        public string StockTransfersSavingProcess_T139(long transId, string reqJsonStr)
        {
            return URAHittingProcessbyJSonData(transId, reqJsonStr, InterfaceCodes.T139.ToString());
        }

        public string SalesInvoiceSavingProcess_T109(long transId, string reqJsonStr)
        {
            return URAHittingProcessbyJSonData(transId, reqJsonStr, InterfaceCodes.T109.ToString());
        }
        public string SalesReturnSavingProcess_T110(long transId, string reqJsonStr)
        {
            return URAHittingProcessbyJSonData(transId, reqJsonStr, InterfaceCodes.T110.ToString());
        }

        public string UploadGoods_T130(long transId, string reqJsonStr)
        {
            return URAHittingProcessbyJSonData(transId, reqJsonStr, InterfaceCodes.T130.ToString());
        }

        /// <summary>
        /// Logs a prepared line, sends the request, logs the raw reply, and then logs the return
        /// code and message when response data exists. The raw reply is returned only on success.
        /// Every other outcome returns null, so callers must treat null as failure.
        /// </summary>
        public string URAHittingProcessbyJSonData(long transId, string jData, string int_Code)
        {
            string strResult = string.Empty;
            URAJSONCreateLogProcess(int_Code, "JSON File Prepared Sucessfully.");

            try
            {
                string returnCodeMessag = string.Empty;

                // A fresh instance is used, so the _resBaseData read below is the one left by this
                // instance's call.
                Int_Helper IntHelper = new Int_Helper();
                strResult = IntHelper.AllInterfaceCode(transId, jData, int_Code);
                URAJSONCreateLogProcess(int_Code, strResult);

                if (IntHelper._resBaseData != null)
                {
                    returnCodeMessag = " Return Code : " + IntHelper._resBaseData.returnStateInfo.returnCode + Environment.NewLine + " Return Message : " + IntHelper._resBaseData.returnStateInfo.returnMessage;
                    URAJSONCreateLogProcess(int_Code, returnCodeMessag);
                }
                // Success needs both return code "00" and a message equal to "success" ignoring
                // case. For example, "00" with "SUCCESS" passes, while "00" with any other message
                // fails.
                if (IntHelper._resBaseData != null && IntHelper._resBaseData.returnStateInfo.returnCode == "00" && IntHelper._resBaseData.returnStateInfo.returnMessage.ToLower() == "success")
                {
                    return strResult;
                }
                else
                {
                    // A non-success reply is shown to the user and reported to the caller as null
                    // instead of the reply text.
                    new MSGHelper().MessageBox(MessageType.Error, returnCodeMessag);
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, whether from the request or from reading the return state, end in a
                // message box and fall through to return null.
                MessageBox.Show(ex.Message.ToString());
            }
            return null;
        }

        /// <summary>
        /// Each log line is written under its interface code through
        /// PrintLogStatus.WriteStatusToFile.
        /// </summary>
        public void URAJSONCreateLogProcess(string int_Code, string text)
        {
            PrintLogStatus.WriteStatusToFile(int_Code, text);
        }
    }
}
