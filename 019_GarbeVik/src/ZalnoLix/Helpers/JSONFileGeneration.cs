/*
 * Talks over TCP to a device whose address and port come from a TDSIPAddress.txt file, and records
 * each exchange. ContentUploadingProcess and StatusUploadingProcess frame the request as three
 * fixed bytes, a big-endian length, the ASCII payload and a 16-bit CalCRC checksum. Send or
 * SendStatus then sends the frame and reads one reply. SaveESDTransData trims and parses invoice
 * replies into the shared _data object and inserts them into dbo.ESDTransData. Requests and
 * replies also go to dbo.ESDMetaData and to text logs under ExportFiles. FillingHeaderAndBodyData
 * must set _data before Send runs, because Send's success test reads _data.FiscalCode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;

namespace ZalnoLix.Helpers
{
    public class JSONFileGeneration
    {
        /// <summary>
        /// Device settings for the current invoice, set by FillingHeaderAndBodyData and then
        /// updated in place by SaveESDTransData from the device reply; Send reads its FiscalCode to
        /// decide success.
        /// </summary>
        private CalveRel.Constants.ESDJSNData _data;
        /// <summary>
        /// Checksum of the last framed message; GetBytePtr writes it and the uploading methods read
        /// it right after, so it holds only the most recent frame's value.
        /// </summary>
        int bresult = 0;
        /// <summary>
        /// Sends a status request built from the POS fields of data and reports whether the device
        /// answered. lastVno is used only as the voucher label in the logs, and a failure while
        /// building or recording the request is written to the status log and gives false.
        /// </summary>
        public bool CheckFileStatus(string lastVno, CalveRel.Constants.ESDJSNData data)
        {
            try
            {
                // The JSON is built and recorded in dbo.ESDMetaData with transaction id 0 before
                // it is sent, so the request is kept even when the device never answers.
                string finalData = this.GetStatus(data);
                //Save MetaData
                this.SaveESDMetaData(CalroVio.Enums.ESDMetaDataCategory.STATUS, CalroVio.Enums.ESDMetaDataType.REQUEST, 0, finalData);

                //Status Uploading
                string readText = this.StatusUploadingProcess(finalData, 0, lastVno, data.IPAddress, data.PortNumber);
                // Only the "Inactive" string returned by SendStatus's catch means failure; an
                // empty or error reply still gives true.
                if (readText != "Inactive")
                {
                    return true;
                }
            }
            catch (Exception x)
            {
                this.WriteStatusResponseToFile("CheckFileStatus Error " + x.Message, lastVno);
            }
            return false;
        }
        /// <summary>
        /// Writes strValue to ExportFiles\&lt;lastVNO&gt;.txt, replacing any earlier file of that
        /// name, then records it in dbo.ESDMetaData as a FILE request under transId.
        /// fileBaseDirectory is joined to "ExportFiles" with no separator, so it must end with one.
        /// Any exception gives false with nothing logged; a failing metadata insert also gives
        /// false although the file was already written.
        /// </summary>
        public bool SavetheGivenStringData(string fileBaseDirectory, long transId, string lastVNO, string strValue)
        {
            try
            {
                string exportPath = fileBaseDirectory + "ExportFiles";
                DirectoryInfo logDirectory = new DirectoryInfo(exportPath);
                if (!logDirectory.Exists)
                {
                    logDirectory.Create();
                }

                string reportName = lastVNO + ".txt";

                StreamWriter sw = new StreamWriter(exportPath + "\\" + reportName);
                sw.Write(strValue);
                sw.Close();
                //Save MetaData
                this.SaveESDMetaData(CalroVio.Enums.ESDMetaDataCategory.FILE, CalroVio.Enums.ESDMetaDataType.REQUEST, transId, strValue);

                return true;
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Frames an invoice payload and passes it to Send. The frame is three fixed bytes, the
        /// payload length as four big-endian bytes, the ASCII payload, then a two-byte checksum of
        /// everything before it, high byte first. For a 300-character payload the length bytes are
        /// 00 00 01 2C and the frame is 3 + 4 + 300 + 2 = 309 bytes. Encoding.ASCII turns
        /// characters outside ASCII into '?'.
        /// </summary>
        public bool ContentUploadingProcess(string content, long transId, string voucherNo, string ipAddress, int port)
        {
            //Indicator
            byte startByte = 26;
            byte indicator = 93;
            byte indicator1 = 2;
            byte[] indicatorArray = new byte[3] { startByte, indicator, indicator1 };
            byte[] data = Encoding.ASCII.GetBytes(content);
            byte[] sizeArray = new byte[4];
            // BitConverter gives the length in host byte order (little-endian on x86 and x64), so
            // copying and then reversing the four bytes puts the most significant byte first.
            byte[] sizeData = BitConverter.GetBytes(data.Length);
            for (int i = 0; i < sizeData.Length; i++)
            {
                sizeArray[i] = sizeData[i];
            }
            Array.Reverse(sizeArray);

            var combinedData = new byte[indicatorArray.Length + sizeArray.Length + data.Length];
            Array.Copy(indicatorArray, 0, combinedData, 0, indicatorArray.Length);
            Array.Copy(sizeArray, 0, combinedData, indicatorArray.Length, sizeArray.Length);
            Array.Copy(data, 0, combinedData, indicatorArray.Length + sizeArray.Length, data.Length);
            // Must run before bresult is read below: it computes the checksum over indicator,
            // length and payload and stores it in bresult.
            this.GetBytePtr(combinedData);

            byte[] bytes = BitConverter.GetBytes(bresult);
            // Takes the low 16 bits of the checksum, high byte first, relying on the little-endian
            // layout from BitConverter; the upper two bytes of bresult are dropped.
            byte[] hexarray = new byte[] { bytes[1], bytes[0] };

            byte[] result1 = combinedData.Concat(hexarray).ToArray();
            return Send(result1, transId, voucherNo, ipAddress, port);
        }
        /// <summary>
        /// Pins the array so CalCRC can walk it by pointer, then stores the result in bresult; the
        /// short is sign-extended into the int field, which leaves the two low bytes used later
        /// unchanged.
        /// </summary>
        private unsafe void GetBytePtr(byte[] data)
        {
            fixed (byte* dataPointer = data)
            {
                bresult = CalCRC(dataPointer, data.Length);
            }
        }
        /// <summary>
        /// Computes a bitwise 16-bit checksum with the feedback value 0x18005, starting from 0. For
        /// each byte, bits are taken from most to least significant. The register is first shifted
        /// left one place and XORed with 0x18005 if its bit 15 was set before the shift. It is then
        /// XORed with 0x18005 again if the current data bit is 1. The cast to Int16 keeps the low
        /// 16 bits, and a zero length returns 0.
        /// </summary>
        private unsafe short CalCRC(byte* ptr, int len)
        {
            byte bitMask;
            uint crc = 0;
            while (len-- != 0)
            {
                // bitMask runs 0x80, 0x40 down to 0x01, eight passes per byte; halving 0x01 gives
                // 0 and ends the loop.
                for (bitMask = 0x80; bitMask != 0; bitMask = (byte)(bitMask / 2))
                {
                    if ((crc & 0x8000) != 0)
                    {
                        crc *= 2;
                        crc ^= 0x18005;
                    }
                    else
                    {
                        crc *= 2;
                    }
                    if ((*ptr & bitMask) != 0)
                    {
                        crc ^= 0x18005;
                    }
                }
                ptr++;
            }
            return (Int16)crc;
        }
        /// <summary>
        /// Sends one invoice frame and reads one reply. Success needs a fiscal code set on _data,
        /// which SaveESDTransData fills from the reply, and a reply that is not an error.
        /// </summary>
        private bool Send(byte[] hexData, long transId, string voucherNo, string ipAddress, int port)
        {
            byte[] hexString = hexData;
            string readText = null; bool isSuccess = false;
            TcpClient client = null;
            try
            {
                client = new TcpClient();
                client.Connect(ipAddress, port);
                NetworkStream stream = client.GetStream();
                stream.Write(hexString, 0, hexString.Length);
                // Only what this single Read returns, up to 100024 bytes, is taken as the reply;
                // if the device closes without sending, bytesRead is 0 and readText is an empty
                // string.
                byte[] inStream = new byte[100024];
                int bytesRead = stream.Read(inStream, 0, inStream.Length);
                readText = Encoding.ASCII.GetString(inStream, 0, bytesRead);
                // A reply counts as an error when it contains both "ErrorCode" and "Description";
                // its text is then shown to the user but still logged and passed to
                // SaveESDTransData.
                bool isErrorReply = readText != null && readText.Contains("ErrorCode") && readText.Contains("Description");
                if (readText == null)
                {
                    FI_MessageLib.Helper.MSGHelper msg = new FI_MessageLib.Helper.MSGHelper();
                    msg.MessageBox(CalroVio.Enums.MessageType.Information, "ESD not responding.");
                }
                else if (isErrorReply)
                {
                    FI_MessageLib.Helper.MSGHelper msg = new FI_MessageLib.Helper.MSGHelper();
                    msg.MessageBox(CalroVio.Enums.MessageType.Information, readText);
                }
                // The raw reply goes to its own file under ExportFiles before SaveESDTransData
                // trims and parses it, so the untouched text is kept.
                this.WriteSignResponseToFile(readText, transId.ToString());
                this.SaveESDTransData(transId, readText);

                // FiscalCode is read from _data, which must already be set; if it is null the
                // dereference throws and the catch below reports it. A FiscalCode present before
                // the reply, such as one loaded by GetDataFromFile, also passes this test.
                if (!string.IsNullOrEmpty(this._data.FiscalCode) && !isErrorReply)
                {
                    isSuccess = true;
                }
            }
            catch (Exception ex)
            {
                // Connection, write or read failures and a null _data land here; the error goes to
                // the response log and a message box, and the method returns false.
                this.WriteResponseToFile("Invoice Error " + ex.Message, transId.ToString());

                FI_MessageLib.Helper.MSGHelper msg = new FI_MessageLib.Helper.MSGHelper();
                msg.MessageBox(CalroVio.Enums.MessageType.Information, ex.Message);
            }
            finally
            {
                if (client != null)
                {
                    client.Close();
                }
            }
            return isSuccess;
        }
        /// <summary>
        /// Reads device settings from fileDirectory + "TDSIPAddress.txt", so fileDirectory must end
        /// with a path separator. Each non-empty line is trimmed and split on commas; lines with
        /// fewer than two fields are skipped, and only the second field of the others is used.
        /// Counted lines fill, in order, IPAddress, PortNumber, TerminalId, InvoiceCode,
        /// FiscalCode, PosSerialNumber, PosVendor, PosModel and PosSoftVersion, and a tenth counted
        /// line stops reading.
        /// </summary>
        public CalveRel.Constants.ESDJSNData GetDataFromFile(string fileDirectory)
        {
            CalveRel.Constants.ESDJSNData data = null;
            string path = fileDirectory + "TDSIPAddress.txt";
            if (File.Exists(path))
            {

                StreamReader sr = new StreamReader(path);
                using (sr)
                {
                    data = new CalveRel.Constants.ESDJSNData();
                    string line;
                    int idx = 0;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (!string.IsNullOrEmpty(line))
                        {
                            string[] spliting = line.Trim().Split(',');
                            if (spliting != null && spliting.Count() > 1)
                            {
                                // idx counts only lines that carry a value, so blank or
                                // single-field lines do not shift later settings; e.g. "Port,9000"
                                // as the second such line gives PortNumber 9000.
                                idx = idx + 1;
                                if (idx == 1)
                                {
                                    data.IPAddress = spliting[1];
                                }
                                else if (idx == 2)
                                {
                                    int num = 0;
                                    // A port that does not parse as an int is stored as 0.
                                    int.TryParse(spliting[1], out num);
                                    data.PortNumber = num;
                                }
                                else if (idx == 3)
                                {
                                    data.TerminalId = spliting[1];
                                }
                                else if (idx == 4)
                                {
                                    data.InvoiceCode = spliting[1];
                                }
                                else if (idx == 5)
                                {
                                    data.FiscalCode = spliting[1];
                                }
                                else if (idx == 6)
                                {
                                    data.PosSerialNumber = spliting[1];
                                }
                                else if (idx == 7)
                                {
                                    data.PosVendor = spliting[1];
                                }
                                else if (idx == 8)
                                {
                                    data.PosModel = spliting[1];
                                }
                                else if (idx == 9)
                                {
                                    data.PosSoftVersion = spliting[1];
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A missing file is only logged; the caller receives null and must check for it.
                this.WriteResponseToFile("TDSIPAddress.txt file not exists", "");
            }
            return data;
        }
        /// <summary>
        /// Trims a raw invoice reply, records it, parses it into key/value pairs and copies the
        /// fields it knows into _data. The first 7 characters are removed when the text is longer
        /// than 7, then the last 3 when what is left is longer than 3, so a 20-character reply
        /// keeps characters 8 to 17, 10 in all. A row goes into dbo.ESDTransData only when
        /// _data.FiscalCode ends up non-empty. Empty input does nothing, and every exception is
        /// swallowed.
        /// </summary>
        public void SaveESDTransData(long transId, string transData)
        {
            if (!string.IsNullOrEmpty(transData))
            {
                try
                {
                    if (transData.Length > 7)
                    {
                        transData = transData.Remove(0, 7);
                    }
                    if (transData.Length > 3)
                    {
                        transData = transData.Remove(transData.Length - 3, 3);
                    }

                    //Save MetaData
                    this.SaveESDMetaData(CalroVio.Enums.ESDMetaDataCategory.FILE, CalroVio.Enums.ESDMetaDataType.RESPONSE, transId, transData);

                    // Parsing happens after the trimmed text was stored as a FILE response above,
                    // so that record is kept even if the helper below throws.
                    Dictionary<string, object> response = new Dictionary<string, object>();
                    BelveLin.Helpers.JSONHelper jSON = new BelveLin.Helpers.JSONHelper();
                    response = jSON.SaveESDTransData(transData);

                    if (response != null && response.Count > 0)
                    {
                        string terminalId = string.Empty;
                        string verificationUrl = string.Empty;
                        foreach (var data in response)
                        {
                            // With _data null no field is copied, but the FiscalCode check after
                            // the loop then throws into the empty catch.
                            if (this._data != null)
                            {
                                // TerminalID and VerificationUrl are kept in locals for the insert
                                // only; the other keys overwrite fields of _data, so later readers
                                // such as Send see the reply's values.
                                if (data.Key == "ESDTime")
                                {
                                    this._data.InvoiceTime = data.Value.ToString();
                                }
                                if (data.Key == "TerminalID")
                                {
                                    terminalId = data.Value.ToString();
                                }
                                if (data.Key == "InvoiceCode")
                                {
                                    this._data.InvoiceCode = data.Value.ToString();
                                }
                                if (data.Key == "InvoiceNumber")
                                {

                                    this._data.InvoiceNumber = data.Value.ToString();
                                }
                                if (data.Key == "FiscalCode")
                                {
                                    this._data.FiscalCode = data.Value.ToString();
                                }
                                if (data.Key == "VerificationUrl")
                                {
                                    verificationUrl = data.Value.ToString();
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(this._data.FiscalCode))
                        {
                            // Without a column list, values follow the table's column order:
                            // transId, invoice time, terminal id, invoice code, invoice number,
                            // fiscal code, verification URL. EscapeSql doubles single quotes in
                            // each string and turns null into an empty string.
                            string qrCodeInfo = "Insert into dbo.ESDTransData Values(" + transId + ",'" + EscapeSql(this._data.InvoiceTime) + "','" + EscapeSql(terminalId) + "','" + EscapeSql(this._data.InvoiceCode) + "','" + EscapeSql(this._data.InvoiceNumber) + "','" + EscapeSql(this._data.FiscalCode) + "','" + EscapeSql(verificationUrl) + "')";
                            BelveLin.Helpers.GetDataBaseResultHelper dbS = new BelveLin.Helpers.GetDataBaseResultHelper();
                            dbS.GetResultFromDB(qrCodeInfo);
                        }
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Returns the value under binding as text, or an empty string when the key is absent or
        /// its value is null; TryGetValue sets value to null on a miss, replacing the initial "". A
        /// null dict throws.
        /// </summary>
        public string GetStringResultOfMember(Dictionary<string, object> dict, string binding)
        {
            object value = "";
            dict.TryGetValue(binding, out value);
            string data = string.Empty;
            if (value != null)
            {
                data = value.ToString();
            }
            return data;
        }
        /// <summary>
        /// Inserts one row into dbo.ESDMetaData: server time from GETDATE(), the category and type
        /// as their integer values, transId and the escaped text. Nothing is caught here, so a
        /// database failure reaches the caller, such as CheckFileStatus, SavetheGivenStringData or
        /// SendStatus, which handle it in their own catch blocks.
        /// </summary>
        public void SaveESDMetaData(CalroVio.Enums.ESDMetaDataCategory category, CalroVio.Enums.ESDMetaDataType type, long transId, string metaData)
        {
            string saveInfo = "Insert into dbo.ESDMetaData Values(GETDATE()," + Convert.ToInt32(category) + "," + Convert.ToInt32(type) + "," + transId + ",'" + EscapeSql(metaData) + "')";
            BelveLin.Helpers.GetDataBaseResultHelper dbS = new BelveLin.Helpers.GetDataBaseResultHelper();
            dbS.GetResultFromDB(saveInfo);
        }
        /// <summary>
        /// Doubles each single quote so the value fits inside a single-quoted SQL literal, e.g.
        /// it's becomes it''s; null becomes an empty string.
        /// </summary>
        private string EscapeSql(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return value.Replace("'", "''");
        }
        /// <summary>
        /// Appends one line per call to ExportFiles\TDSResponse&lt;ddMMyyyy&gt;.txt under the
        /// application base directory, formatted "dd-MM-yyyy,HH:mm:ss&lt;tab&gt;voucher:message",
        /// so each day gets its own file. The folder is not created here; if it is absent, or the
        /// write fails for any other reason, the line is dropped without error.
        /// </summary>
        public void WriteResponseToFile(string Message, string voucherNo)
        {
            try
            {
                string rootPath = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles";
                string createFilePath = "\\TDSResponse";
                using (StreamWriter w = File.AppendText(rootPath + createFilePath + DateTime.Now.ToString("ddMMyyyy") + ".txt"))
                {
                    w.WriteLine(DateTime.Now.ToString("dd-MM-yyyy") + "," + String.Format("{0:HH:mm:ss}", DateTime.Now) + "\t" + voucherNo + ":" + Message);
                }
            }

            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Writes the message to a new file named &lt;transId&gt;_&lt;ddMMyyyyHHmmss&gt;.txt in
        /// ExportFiles; a second call for the same transId within the same second replaces the
        /// first file. Failures, including a missing folder, are ignored.
        /// </summary>
        public void WriteSignResponseToFile(string Message, string transId)
        {
            try
            {
                string rootPath = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles";
                StreamWriter sw = new StreamWriter(rootPath + "\\" + transId + "_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".txt");
                using (sw)
                {
                    sw.Write(Message);
                    sw.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds the status request as a JSON object with four members taken from the POS fields
        /// of data. Values go through GetScript unescaped, and a value of exactly "True" or "False"
        /// becomes a JSON boolean.
        /// </summary>
        public string GetStatus(CalveRel.Constants.ESDJSNData data)
        {
            string finalData = string.Empty;

            finalData += "{" + Environment.NewLine +

           GetScript("PosSerialNumber", data.PosSerialNumber, false) + "," + Environment.NewLine +
           GetScript("PosVendor", data.PosVendor, false) + "," + Environment.NewLine +
           GetScript("PosModel", data.PosModel, false) + "," + Environment.NewLine +
           GetScript("PosSoftVersion", data.PosSoftVersion, false) + Environment.NewLine +
           "}";
            return finalData;
        }

        //FillingHeaderAndBodyData
        public string FillingHeaderAndBodyData(object viewModel, CalveRel.Constants.ESDJSNData jData, int userMenuItemData)
        {
            // Storing jData here is what lets Send and SaveESDTransData read and update the device
            // fields later, so this must be called before ContentUploadingProcess.
            this._data = jData;
            string finalData = string.Empty;
            int saleInfo = userMenuItemData;
            if (userMenuItemData > 0)
            {
                saleInfo = userMenuItemData;
            }
            // The menu value picks one of four builders; any other value returns an empty string.
            switch (saleInfo)
            {
                case (int)(CalroVio.Enums.UserMenuItemData.SI):
                    finalData = this.GetESDJSONScriptForSalesInvoice(viewModel, jData);
                    break;
                case (int)(CalroVio.Enums.UserMenuItemData.POS_SI):
                    finalData = this.GetESDJSONScriptForPOS(viewModel, jData);
                    break;
                case (int)(CalroVio.Enums.UserMenuItemData.SR):
                    finalData = this.GetESDJSONScriptForSalesReturn(viewModel, jData);
                    break;
                case (int)(CalroVio.Enums.UserMenuItemData.POS_SR):
                    finalData = this.GetESDJSONScriptForPOSReturn(viewModel, jData);
                    break;
            }
            return finalData;
        }
        private string GetESDJSONScriptForSalesInvoice(object viewModel, CalveRel.Constants.ESDJSNData jData)
        {
            return string.Empty;
        }
        private string GetESDJSONScriptForPOS(object viewModel, CalveRel.Constants.ESDJSNData jData)
        {
            return string.Empty;
        }
        private string GetESDJSONScriptForSalesReturn(object viewModel, CalveRel.Constants.ESDJSNData jData)
        {
            return string.Empty;
        }
        private string GetESDJSONScriptForPOSReturn(object viewModel, CalveRel.Constants.ESDJSNData jData)
        {
            return string.Empty;
        }
        /// <summary>
        /// Builds the opening part of an invoice JSON object: a brace, then header, buyer,
        /// original-invoice, currency and memo members, each followed by a comma and newline. No
        /// closing brace is added, so a caller must append further members and a "}". Date is
        /// written as yyyyMMddHHmmss, and Cashier comes from LoginUserSessionForDataLib._userName.
        /// </summary>
        private string GetHeaderScript(DateTime Date, string LastVno, string Customer, string PosVendor, string PosSerialNumber,
            string PosModel, string PosSoftVersion, string transactionType, string paymentMode, string saleType,
            string LocalPurchaseOrder, string BTPIN, string BTaxAccName, string BAddress,
            string MobileNo, string OriginalInvoiceCode, string OriginalInvoiceNumber,
            string Currency, string ConversionRate, string remarks)
        {
            string invoicetime = Date.ToString("yyyyMMddHHmmss");

            // TransactionType, PaymentMode, SaleType and Conversion-Rate are passed as numbers,
            // and all four are on GetScript's list of names kept as given, so e.g. a rate of "1.5"
            // stays 1.5 rather than 1.50.
            string Header = "{" + Environment.NewLine +

           GetScript("PosVendor", PosVendor, false) + "," + Environment.NewLine +
           GetScript("PosSerialNumber", PosSerialNumber, false) + "," + Environment.NewLine +
           GetScript("PosModel", PosModel, false) + "," + Environment.NewLine +
           GetScript("PosSoftVersion", PosSoftVersion, false) + "," + Environment.NewLine +
           GetScript("IssueTime", invoicetime, false) + "," + Environment.NewLine +

           GetScript("TransactionType", transactionType, true) + "," + Environment.NewLine +
           GetScript("PaymentMode", paymentMode, true) + "," + Environment.NewLine +
           GetScript("SaleType", saleType, true) + "," + Environment.NewLine +

           GetScript("LocalPurchaseOrder", LocalPurchaseOrder, false) + "," + Environment.NewLine +
           GetScript("Cashier", CalroVio.Enums.LoginUserSessionForDataLib._userName, false) + "," + Environment.NewLine +

           //Customer info

           GetScript("BuyerTPIN", BTPIN, false) + "," + Environment.NewLine +
           GetScript("BuyerName", Customer, false) + "," + Environment.NewLine +
           GetScript("BuyerTaxAccountName", BTaxAccName, false) + "," + Environment.NewLine +
           GetScript("BuyerAddress", BAddress, false) + "," + Environment.NewLine +
           GetScript("BuyerTel", MobileNo, false) + "," + Environment.NewLine +


           // Original invoice
           GetScript("OriginalInvoiceCode", OriginalInvoiceCode, false) + "," + Environment.NewLine +
           GetScript("OriginalInvoiceNumber", OriginalInvoiceNumber, false) + "," + Environment.NewLine +


           // Export
           GetScript("Currency-Type", Currency, false) + "," + Environment.NewLine +
           GetScript("Conversion-Rate", ConversionRate, true) + "," + Environment.NewLine +

           // Remarks
           GetScript("Memo", remarks, false) + "," + Environment.NewLine;

            return Header;
        }
        /// <summary>
        /// Formats one JSON member as "name":value. With isNum, a value that parses as decimal is
        /// written unquoted and reformatted to two decimals ("12.5" becomes 12.50), unless
        /// attribute is in the list below, which keeps the text as given. A value that does not
        /// parse is also written unquoted as is. Otherwise "True" and "False" become true and
        /// false, and anything else is quoted without escaping.
        /// </summary>
        private string GetScript(string attribute, string value, bool isNum)
        {
            if (isNum)
            {
                decimal numValue = 0;
                // decimal.TryParse and ToString("0.00") both use the current culture, so the
                // decimal separator follows the machine's settings.
                if (decimal.TryParse(value, out numValue))
                {
                    if (attribute == "TransactionType" || attribute == "SaleType" || attribute == "PaymentMode" ||
                        attribute == "ItemId" || attribute == "sale-type" || attribute == "no" || attribute == "invoicing-time" ||
                        attribute == "Conversion-Rate")
                    {
                        return "\"" + attribute + "\":" + value;
                    }
                    else
                    {
                        return "\"" + attribute + "\":" + numValue.ToString("0.00");
                    }
                }
                else
                {
                    return "\"" + attribute + "\":" + value;
                }

            }
            else if (value == "True")
            {
                value = "true";
                return "\"" + attribute + "\":" + value;
            }
            else if (value == "False")
            {
                value = "false";
                return "\"" + attribute + "\":" + value;
            }
            else
            {
                return "\"" + attribute + "\":\"" + value + "\"";
            }
        }
        /// <summary>
        /// Writes attribute as a JSON array holding the single quoted label, spread over three
        /// lines.
        /// </summary>
        private string ScriptForTaxLables(string attribute, string taxLable)
        {
            return "\"" + attribute + "\":[" + Environment.NewLine +
                  "\"" + taxLable + "\"" + Environment.NewLine + "]";
        }
        /// <summary>
        /// Frames a status request exactly as ContentUploadingProcess does (three fixed bytes,
        /// big-endian length, ASCII payload, two-byte checksum) but sends it through SendStatus and
        /// returns the reply text instead of a success flag.
        /// </summary>
        public string StatusUploadingProcess(string content, long transId, string voucherNo, string ipAddress, int port)
        {
            //Indicator
            byte startByte = 26;
            byte indicator = 93;
            byte indicator1 = 2;
            byte[] indicatorArray = new byte[3] { startByte, indicator, indicator1 };
            byte[] data = Encoding.ASCII.GetBytes(content);
            byte[] sizeArray = new byte[4];
            byte[] sizeData = BitConverter.GetBytes(data.Length);
            for (int i = 0; i < sizeData.Length; i++)
            {
                sizeArray[i] = sizeData[i];
            }
            Array.Reverse(sizeArray);

            var combinedData = new byte[indicatorArray.Length + sizeArray.Length + data.Length];
            Array.Copy(indicatorArray, 0, combinedData, 0, indicatorArray.Length);
            Array.Copy(sizeArray, 0, combinedData, indicatorArray.Length, sizeArray.Length);
            Array.Copy(data, 0, combinedData, indicatorArray.Length + sizeArray.Length, data.Length);
            this.GetBytePtr(combinedData);

            byte[] bytes = BitConverter.GetBytes(bresult);
            byte[] hexarray = new byte[] { bytes[1], bytes[0] };

            byte[] result1 = combinedData.Concat(hexarray).ToArray();
            return SendStatus(result1, transId, voucherNo, ipAddress, port);
        }

        /// <summary>
        /// Connects, writes the frame and returns the text of one Read of up to 100024 bytes, after
        /// storing it in dbo.ESDMetaData as a STATUS response and in the daily status log. Any
        /// exception, including a failing metadata insert, is logged, shown to the user and turned
        /// into "Inactive", which CheckFileStatus treats as no device. The client is closed in
        /// either case.
        /// </summary>
        private string SendStatus(byte[] hexData, long transId, string voucherNo, string ipAddress, int port)
        {
            byte[] hexString = hexData;
            string readText = null;
            TcpClient client = null;
            try
            {
                client = new TcpClient();
                client.Connect(ipAddress, port);
                NetworkStream stream = client.GetStream();
                stream.Write(hexString, 0, hexString.Length);
                byte[] inStream = new byte[100024];
                int bytesRead = stream.Read(inStream, 0, inStream.Length);
                readText = Encoding.ASCII.GetString(inStream, 0, bytesRead);
                // The stored text carries a "Response : " prefix and the log line a "Status"
                // prefix; the caller receives the reply without either.
                this.SaveESDMetaData(CalroVio.Enums.ESDMetaDataCategory.STATUS, CalroVio.Enums.ESDMetaDataType.RESPONSE, transId, "Response : " + readText);
                this.WriteStatusResponseToFile("Status" + readText, voucherNo);
            }
            catch (Exception ex)
            {
                this.WriteStatusResponseToFile("Status Error" + ex.Message, voucherNo);
                FI_MessageLib.Helper.MSGHelper msg = new FI_MessageLib.Helper.MSGHelper();
                msg.MessageBox(CalroVio.Enums.MessageType.Information, ex.Message);
                return "Inactive";
            }
            finally
            {
                if (client != null)
                {
                    client.Close();
                }
            }
            return readText;
        }
        /// <summary>
        /// Uses the same line format as WriteResponseToFile, appended to
        /// TDSStatusResponse&lt;ddMMyyyy&gt;.txt, but creates ExportFiles first when it is missing.
        /// Errors are ignored.
        /// </summary>
        public void WriteStatusResponseToFile(string Message, string voucherNo)
        {
            try
            {
                string rootPath = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles";
                DirectoryInfo logDirectory = new DirectoryInfo(rootPath);
                if (!logDirectory.Exists)
                {
                    logDirectory.Create();
                }
                string createFilePath = "\\TDSStatusResponse";
                using (StreamWriter w = File.AppendText(rootPath + createFilePath + DateTime.Now.ToString("ddMMyyyy") + ".txt"))
                {
                    w.WriteLine(DateTime.Now.ToString("dd-MM-yyyy") + "," + String.Format("{0:HH:mm:ss}", DateTime.Now) + "\t" + voucherNo + ":" + Message);
                }
            }

            catch (Exception)
            {
            }
        }
    }
}
