/*
 * Signs an invoice with a fiscal device when the session flags call for it. When the ZRA flag is
 * off, signing is skipped and the result is success. When the VEFD flag is on, the work goes to
 * VEFDHelper. Otherwise the active device registration is loaded into `data` and the device is
 * polled for status. The invoice JSON is then built from that same `data` and sent. The device
 * reply fills `data`, which is copied into the transaction header.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.VEFD;
using System;

namespace FI_TransDesigner.Helpers
{
    public class ESDHelper
    {
        /// <summary>
        /// Does the file saving, the TCP exchange and the logging. It keeps the `data` object it is
        /// given during an upload and writes the device reply into it.
        /// </summary>
        ESDRequestHelper jsonFG;
        /// <summary>
        /// Set by IsESDDeviceActive. It is null when there is no active registration row, and every
        /// later step reads it.
        /// </summary>
        public ESDJSNData data;

        public ESDHelper()
        {
            jsonFG = new ESDRequestHelper();
        }

        /// <summary>
        /// Returns true when no signing is required or signing succeeded, and false when the device
        /// is inactive or the upload fails.
        /// </summary>
        public bool ESDInvoiceSigningProcess(int transactionType, LandevelMenuItemData fmData, TransData.FTransFeaturesData configData, long transId)
        {
            // When the ZRA flag is anything other than 1, the invoice passes without a device
            // call.
            if (LoginUserSession.IsZRA.Equals(1))
            {
                if (LoginUserSession.IsVEFD.Equals(1))
                {
                    if (new VEFDHelper().VEFDinvoiceSignProcess(transactionType, configData, fmData, transId))
                        return true;
                    else
                        return false;
                }
                else
                {
                    // This check must run first: it reloads `data`, which the JSON builder and the
                    // upload below both read.
                    if (IsESDDeviceActive())
                    {
                        CheckESDStatus chkESDSts = new CheckESDStatus();
                        string jsonContent = chkESDSts.PrepareInvoiceSignInJSONData(transactionType, data, configData);

                        // The upload passes transId as the file name, so the saved request is
                        // named after the transaction and not after LastVoucherNo.
                        if (ESDInvoiceUploadProcess(transId, fmData.LastVoucherNo.ToString(), jsonContent))
                        {
                            // Reached only when the reply carried a fiscal code, so `data` now
                            // holds the invoice code, number, time and fiscal code.
                            chkESDSts.FillESDResponseData(data, configData._headerData);
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
            }
            else
                return true;
        }

        /// <summary>
        /// Active means a registration row was found and the status request got any reply other
        /// than the "Inactive" marker.
        /// </summary>
        public bool IsESDDeviceActive()
        {
            data = jsonFG.GetDataFromDatabase();

            if (data != null && jsonFG.CheckFileStatus("", data))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Saves the JSON to ExportFiles, then sends it to the registered IP and port. Returns
        /// false if `data` is null, the JSON is empty, the save fails, the address is missing, or
        /// the reply has no fiscal code.
        /// </summary>
        public bool ESDInvoiceUploadProcess(long transId, string lastVNO, string invoiceJSONData)
        {
            bool result = false;
            if (data != null)
            {
                try
                {
                    if (!string.IsNullOrEmpty(invoiceJSONData))
                    {
                        var fileBaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                        if (jsonFG.SavetheGivenStringData(fileBaseDirectory, transId, transId.ToString(), invoiceJSONData))
                        {
                            if (!string.IsNullOrEmpty(data.IPAddress) && data.PortNumber > 0)
                            {
                                result = jsonFG.ContentUploadingProcess(data, invoiceJSONData, transId, transId.ToString(), data.IPAddress, data.PortNumber);
                            }
                            else
                            {
                                jsonFG.WriteResponseToFile("IP Address Or Port No. Are Empty.", transId.ToString());
                                MSGHelper msgHandler = new MSGHelper();
                                msgHandler.MessageBox(CalroVio.Enums.MessageType.Error, "IP Address Or Port No. Are Empty.");
                            }
                        }
                    }
                   
                }
                catch (Exception ex)
                {
                    // Exceptions are logged under lastVNO, while the success path logs under
                    // transId.
                    jsonFG.WriteResponseToFile(ex.Message, lastVNO);

                    MSGHelper msgHandler = new MSGHelper();
                    msgHandler.MessageBox(CalroVio.Enums.MessageType.Error, ex.Message);
                }
            }
            return result;
        }

    }
}
