/*
 * Sends transaction data to the tax service and copies what comes back into the header. Each of
 * the four saving methods follows one path: check that a branch code is set, build a payload with
 * EFRIS_JSONHelper, and pass it with the transaction id to the matching EFRIS_Common_Helper call.
 * Success is reported only when that call returns a non-empty string. Failures show a message and
 * return false, and exceptions inside the try block are caught and shown the same way. The invoice
 * and return methods then read stored results back from the database into the header. Two small
 * helpers copy object properties into header data and double single quotes.
 */
using BelveLin.Helpers;
using FI_MessageLib.Helper;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Reflection;
using System.Windows;

namespace SyvoDex.Transactions
{

    /// <summary>
    /// Callers create a fresh instance per use with new EFRIS_SavingHelper(), as the login screen
    /// does.
    /// </summary>
    public struct EFRIS_SavingHelper : IDisposable
    {
        MSGHelper _msgh;
        /// <summary>Holds nothing to release; lets callers scope it in a using block.</summary>
        public void Dispose() { }
        public bool URASavingProcess(long transId, FTransFeaturesData configData, string transType)
        {
            // The branch code check runs before the try block, so a missing code gives the branch
            // code message and the service is never called.
            if (URAValidationProcess(configData._headerData))
            {
                try
                {

                    // An empty payload means nothing was prepared. The service is then skipped,
                    // and false is returned after the error message.
                    string sqlQuery = new EFRIS_JSONHelper().GoodsStockMaintainProcess(configData, transType);
                    if (!String.IsNullOrEmpty(sqlQuery))
                    {
                        string result = new EFRIS_Common_Helper().GoodsStockMaintain_T131(transId, sqlQuery);
                        // Only a non-empty reply counts as saved. Null and empty both give false
                        // without any message.
                        if (result != null && !string.IsNullOrEmpty(result))
                        {
                            return true;
                        }
                        else
                            return false;

                    }
                    else
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "JSon data not prepared.");
                    return false;
                }
                catch (Exception ex)
                {
                    // Exceptions from payload building or sending are shown with their message
                    // text and end as a failed save.
                    MessageBox.Show(ex.Message.ToString());
                    return false;
                }

            }
            else
            {
                // The message names only the branch code because that is the single check
                // URAValidationProcess makes.
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Branch code should not be empty.");
                return false;
            }
        }

        public bool URASavingProcessForStockTransfers(long transId, FTransFeaturesData configData)
        {
            if (URAValidationProcess(configData._headerData))
            {
                try
                {


                    // Same steps as URASavingProcess, but the payload comes from the stock
                    // transfer builder and goes to the T139 call.
                    string sqlQuery = new EFRIS_JSONHelper().GoodsStockTransfersProcess(configData);
                    if (!String.IsNullOrEmpty(sqlQuery))
                    {
                        string result = new EFRIS_Common_Helper().StockTransfersSavingProcess_T139(transId, sqlQuery);
                        if (result != null && !string.IsNullOrEmpty(result))
                        {
                            return true;
                        }
                        else
                            return false;

                    }
                    else
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "JSon data not prepared.");
                    return false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                    return false;
                }

            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Branch code should not be empty.");
                return false;
            }
        }

        public bool URASavingProcessForSalesInvoice(long transId, FTransFeaturesData configData, string vsNO, string transType)
        {
            if (URAValidationProcess(configData._headerData))
            {
                try
                {


                    string sqlQuery = new EFRIS_JSONHelper().PrepareSalesInvoiceJSON(configData, vsNO);
                    if (!String.IsNullOrEmpty(sqlQuery))
                    {
                        string result = new EFRIS_Common_Helper().SalesInvoiceSavingProcess_T109(transId, sqlQuery);
                        if (result != null && !string.IsNullOrEmpty(result))
                        {
                            // After a successful send, the invoice fields stored for this
                            // transaction are read back. With no row, the header is left unchanged
                            // and the method still returns true.
                            string query = "select AntifakeCode,InvoiceId,InvoiceNo,QRCode from  dbo.EFRIS_Trans_InvData where TransId = " + transId;
                            var dataTable = new GetDataBaseResultHelper().GetDataTableByQuery(query);

                            if (dataTable != null && dataTable.Rows.Count > 0)
                            {
                                // Only the first row is read, and each of the four columns is
                                // stored in the header under its own column name.
                                if (dataTable.Rows[0]["AntifakeCode"] != null)
                                {
                                    configData._headerData.AssignKeyValue("AntifakeCode", dataTable.Rows[0]["AntifakeCode"]);
                                }
                                if (dataTable.Rows[0]["InvoiceId"] != null)
                                {
                                    configData._headerData.AssignKeyValue("InvoiceId", dataTable.Rows[0]["InvoiceId"]);

                                }
                                if (dataTable.Rows[0]["InvoiceNo"] != null)
                                {
                                    configData._headerData.AssignKeyValue("InvoiceNo", dataTable.Rows[0]["InvoiceNo"]);
                                }
                                if (dataTable.Rows[0]["QRCode"] != null)
                                {
                                    configData._headerData.AssignKeyValue("QRCode", dataTable.Rows[0]["QRCode"]);
                                }
                            }
                            return true;
                        }
                        else
                            return false;

                    }
                    else
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "JSon data not prepared.");
                    return false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                    return false;
                }

            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Branch code should not be empty.");
                return false;
            }
        }

        //here sales invoice number send to transdata
        public bool URASavingProcessForSalesReturns(long transId, FTransFeaturesData configData, string vsNO, string transType)
        {
            if (URAValidationProcess(configData._headerData))
            {
                try
                {


                    string sqlQuery = new EFRIS_JSONHelper().PrepareSalesReturnsJSON(configData, vsNO);
                    if (!String.IsNullOrEmpty(sqlQuery))
                    {
                        string result = new EFRIS_Common_Helper().SalesReturnSavingProcess_T110(transId, sqlQuery);

                        if (result != null && !string.IsNullOrEmpty(result))
                        {
                            // When the header carries an InvoiceId, the stored invoice row of the
                            // original transaction (AgainstTransId) is set to Status 1 before the
                            // return's ReferenceNo is read back.
                            if (!String.IsNullOrEmpty(configData._headerData.GetStringTValue("InvoiceId")))
                            {
                                string UpdateQuery = "update dbo.EFRIS_Trans_InvData set Status = 1 where TransId = " + configData._headerData.GetLongTValue("AgainstTransId");
                                new GetDataBaseResultHelper().ExecuteQueryFromDB(UpdateQuery);
                            }
                            string query = "select ReferenceNo from  dbo.EFRIS_Trans_InvRetData where TransId = " + transId;
                            var dataTable = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                            // With no stored return row, the header keeps its current ReferenceNo
                            // and the method still returns true.
                            if (dataTable != null && dataTable.Rows.Count > 0)
                            {
                                if (dataTable.Rows[0]["ReferenceNo"] != null)
                                {
                                    configData._headerData.AssignKeyValue("ReferenceNo", dataTable.Rows[0]["ReferenceNo"]);
                                }
                            }
                            return true;
                        }
                        else
                            return false;

                    }
                    else
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "JSon data not prepared.");
                    return false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                    return false;
                }

            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Branch code should not be empty.");
                return false;
            }
        }

        private bool URAValidationProcess(FTransDynamicData headerData)
        {
            // Reads the Code of the branch code entry. Any non-empty code passes, including one
            // made only of spaces.
            if (!String.IsNullOrEmpty(headerData.GetCMDTValue(CalroVio.Enums.FCols.BranchCode.ToString()).Code))
            {
                return true;
            }
            else
                return false;
        }

        //Fill data from context data class to data dictionary
        public FTransDynamicData FillDataFromDataClassToDictinary(object obj, FTransDynamicData data)
        {
            // Reads public properties only, so public fields such as EFRISLoginData.device are not
            // copied. Each property name becomes a key, and the value is written as a string.
            PropertyInfo[] pinfo = obj.GetType().GetProperties();

            foreach (var item in pinfo)
            {
                // A null property value is written as an empty string; for example, a null
                // deviceNo is stored as an empty value under the key deviceNo.
                var value = obj.GetType()?.GetProperty(item.Name).GetValue(obj)?.ToString() ?? "";

                data.AssignKeyValue(item.Name, value);
            }
            return data;
        }
        /// <summary>
        /// This function is used to add single quote after single quote.. example : '80''433'... for Json format purpose
        /// </summary>
        public string AddSingleCoats(string data)
        {
            // Walks the input one character at a time and writes a second quote after each quote,
            // so x' becomes x''. An empty input returns empty, and a null input throws when the
            // loop starts.
            string result = string.Empty;
            string resultData = data;

            foreach (var item in resultData)
            {
                if (item.Equals('\''))
                {
                    result = result + item +'\'';
                }
                else
                {
                    result = result + item;
                }
            }
            return result;
        }
    }
}
