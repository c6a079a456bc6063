/*
 * Talks to the fiscal device over TCP and records every step. The status and invoice paths share
 * one framing: three header bytes, a four-byte big-endian body length, the ASCII JSON body, and a
 * two-byte checksum of all preceding bytes. A status poll does one read, and any exception turns
 * into the "Inactive" marker. An invoice upload reads until the whole reply frame is in, then
 * parses it. The parsed fiscal fields are written into the ESDJSNData object passed in, which also
 * feeds the ESDTransData insert. Requests and replies go to the ESDMetaData table and to text
 * files under ExportFiles. Most failures are swallowed and logged instead of thrown.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace FI_TransDesigner.Helpers
{
    public class ESDRequestHelper
    {
        /// <summary>
        /// Set at the start of each ContentUploadingProcess call, then read by Send and
        /// SaveESDTransData. The reply therefore fills the caller's own object.
        /// </summary>
        private ESDJSNData _data;
        /// <summary>
        /// Holds the checksum from the latest GetBytePtr call. Each framing method reads it right
        /// after computing it.
        /// </summary>
        private int bresult;

        /// <summary>
        /// Logs the status request, then treats any reply except "Inactive" as active, even an
        /// empty one. A null `data` or a database error lands in the catch and gives false.
        /// </summary>
        public bool CheckFileStatus(string lastVno, ESDJSNData data)
        {
            try
            {
                string jscriptFinal;
                ESDJSONPrepHelper jsonFile_helper = new ESDJSONPrepHelper();
                jscriptFinal = jsonFile_helper.GetStatus(data);
               
                SaveESDMetaData(ESDMetaDataCategory.ESDStatusParameter, ESDMetaDataType.Request, 0, jscriptFinal);
                if (StatusUploadingProcess(jscriptFinal, 0, lastVno, data.IPAddress,data.PortNumber) != "Inactive")
                    return true;
            }
            catch (Exception ex)
            {
                WriteStatusResponseToFile("CheckFileStatus Error " + ex.Message, lastVno);
            }
            return false;
        }

        /// <summary>
        /// Frames the status JSON and sends it. Returns the device's reply text, or "Inactive" if
        /// the connection or read throws.
        /// </summary>
        public string StatusUploadingProcess(string content, long transId, string voucherNo, string ipAddress, int port)
        {
            byte headerProtocol1 = 0x1a;
            byte headerProtocol2 = 0x5d;
            byte headerProtocol3 = 0x02;
            byte[] headerLine = new byte[]
            {
                headerProtocol1,headerProtocol2,headerProtocol3,
            };

            // ASCII encoding turns non-ASCII characters into '?', so the declared length counts
            // bytes, which here equals characters.
            byte[] bytes = Encoding.ASCII.GetBytes(content);
            byte[] length = new byte[4];
            byte[] lenBytes = BitConverter.GetBytes(bytes.Length);
            for (int i = 0; i < lenBytes.Length; i++)
            {
                length[i] = lenBytes[i];
            }
            // On little-endian hosts GetBytes(300) yields 2C 01 00 00, and the reversal makes it
            // 00 00 01 2C. A 300-byte body then gives a 3+4+300+2 = 309-byte frame.
            Array.Reverse(length);

            byte[] data = new byte[headerLine.Length + length.Length + bytes.Length];
            Array.Copy(headerLine, 0, data, 0, headerLine.Length);
            Array.Copy(length, 0, data, headerLine.Length, length.Length);
            Array.Copy(bytes, 0, data, headerLine.Length + length.Length, bytes.Length);

            // The checksum covers the header, the length and the body, but not itself.
            GetBytePtr(data);
            byte[] crcValue = BitConverter.GetBytes(bresult);
            // The two low bytes are sent high byte first; for example, on a little-endian host a
            // checksum of 0x1234 goes out as 12 34.
            byte[] endValue = new byte[]
            {
                crcValue[1],crcValue[0],
            };

            var finalvalue = Enumerable.Concat(data, endValue).ToArray();

            return SendStatus(finalvalue,transId,voucherNo, ipAddress, port);
        }

        /// <summary>
        /// Opens a new connection for each call and always closes it in finally. Success returns
        /// the raw reply text, including its frame bytes.
        /// </summary>
        private string SendStatus(byte[] hexData, long transId, string voucherNo, string ipAddress, int port)
        {
            Byte[] send_bytes = hexData;
            String data_printed = null;
            TcpClient client = null;
            try
            {
                client = new TcpClient();
                client.Connect(ipAddress, port);
                NetworkStream stream = client.GetStream();

                // Send the message to the connected TcpServer
                stream.Write(send_bytes, 0, send_bytes.Length);

                //Data receiving//
                // Buffer to store the response bytes
                Byte[] receive_bytes = new Byte[100024];

                // Read the first batch of the TcpServer response bytes
                Int32 bytes = stream.Read(receive_bytes, 0, receive_bytes.Length);
                // A single Read is taken, so a reply split across packets is cut short here; Send
                // loops instead.
                data_printed = Encoding.ASCII.GetString(receive_bytes, 0, bytes);
                // Status replies are stored with the transId passed in, which is 0 when called
                // from CheckFileStatus.
                SaveESDMetaData(ESDMetaDataCategory.ESDStatusParameter, ESDMetaDataType.Response, transId, "Response : " + data_printed);
                WriteStatusResponseToFile("Status" + data_printed, voucherNo);

            }
            catch (Exception ex)
            {
                WriteStatusResponseToFile("Status Error" + ex.Message, voucherNo);
                MSGHelper msgHandler = new MSGHelper();
                msgHandler.MessageBox(CalroVio.Enums.MessageType.Warning, ex.Message);
                // This marker is the only value CheckFileStatus treats as inactive.
                return "Inactive";
            }
            finally
            {
                if (client != null)
                {
                    client.Close();
                }
            }
            return data_printed;
        }

        /// <summary>
        /// Appends a timestamped line to a daily file, e.g. TDSStatusResponse05032024.txt, creating
        /// ExportFiles if needed. Write errors are ignored so logging never stops the caller.
        /// </summary>
        public void WriteStatusResponseToFile(string Message,string voucherNo)
        {
            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles";
                string name = @"\TDSStatusResponse";
                DirectoryInfo exportDirectory = new DirectoryInfo(path);
                if (!exportDirectory.Exists)
                {
                    exportDirectory.Create();
                }
                using (StreamWriter sw = File.AppendText(path + name + DateTime.Now.ToString("ddMMyyyy") + ".txt"))
                {
                    sw.WriteLine(DateTime.Now.ToString("dd-MM-yyyy") + "," + string.Format("{0:HH:mm:ss}", DateTime.Now) + "\t" + voucherNo + ":" + Message);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true only if both the file write and the metadata insert succeed. Any exception,
        /// including a database error, gives false.
        /// </summary>
        public bool SavetheGivenStringData(string fileBaseDirectory, long transId, string lastVNO, string strValue)
        {
            try
            {
                string path = fileBaseDirectory + "ExportFiles";
                DirectoryInfo exportDirectory = new DirectoryInfo(path);
                if (!exportDirectory.Exists)
                {
                    exportDirectory.Create();
                }
                string fN = lastVNO + ".txt";
                // The target is ExportFiles\<lastVNO>.txt, so resending for the same name
                // overwrites the earlier file.
                StreamWriter sw = new StreamWriter(path + "\\" + fN);
                sw.Write(strValue);
                sw.Close();
                SaveESDMetaData(ESDMetaDataCategory.ESDInvoiceParameter, ESDMetaDataType.Request, transId, strValue);

                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Builds the same frame as StatusUploadingProcess and returns whether Send obtained a
        /// fiscal code. Storing jData first is required, because Send and SaveESDTransData write
        /// the reply into it.
        /// </summary>
        public bool ContentUploadingProcess(ESDJSNData jData, string content, long transId, string voucherNo, string ipAddress, int port)
        {
            _data = jData;
            byte headerProtocol1 = 0x1a;
            byte headerProtocol2 = 0x5d;
            byte headerProtocol3 = 0x02;
            byte[] headerLine = new byte[]
            {
                headerProtocol1,headerProtocol2,headerProtocol3,
            };

            byte[] bytes = Encoding.ASCII.GetBytes(content);
            byte[] length = new byte[4];
            byte[] lenBytes = BitConverter.GetBytes(bytes.Length);
            for (int i = 0; i < lenBytes.Length; i++)
            {
                length[i] = lenBytes[i];
            }
            Array.Reverse(length);

            byte[] data = new byte[headerLine.Length + length.Length + bytes.Length];
            Array.Copy(headerLine, 0, data, 0, headerLine.Length);
            Array.Copy(length, 0, data, headerLine.Length, length.Length);
            Array.Copy(bytes, 0, data, headerLine.Length + length.Length, bytes.Length);

            GetBytePtr(data);
            byte[] crcValue = BitConverter.GetBytes(bresult);
            byte[] endValue = new byte[]
            {
                crcValue[1],crcValue[0],
            };

            var finalvalue = Enumerable.Concat(data, endValue).ToArray();

            return Send(finalvalue, transId, voucherNo, ipAddress, port);
        }

        /// <summary>
        /// `fixed` pins the array so CalCRC can walk it by pointer without the garbage collector
        /// moving it.
        /// </summary>
        unsafe private void GetBytePtr(byte[] data)
        {
            fixed (byte* x = data)
            {
                bresult = CalCRC(x, data.Length);
            }
        }

        /// <summary>
        /// Processes each byte from its most significant bit down. For every bit, the register is
        /// shifted left, XORed with 98309 if bit 15 was set beforehand, and XORed with 98309 again
        /// if the data bit is set.
        /// </summary>
        unsafe private short CalCRC(byte* ptr, int len)
        {
            byte j;
            uint crcval = 0;
            while (len-- != 0)
            {
                for (j = 0x80; j != 0; j /= 2)
                {
                    // Bits above 15 are never masked off, but shifts and XORs only move bits
                    // upward, so they never change the low 16 bits that are kept.
                    if ((crcval & 32768) != 0)
                    {
                        crcval *= 2;
                        crcval ^= 98309;
                    }
                    else
                    {
                        crcval *= 2;
                    }
                    // For a single byte 0x80, the first step gives 0 then 98309, and the next
                    // seven steps start from there.
                    if ((*ptr & j) != 0)
                    {
                        crcval ^= 98309;
                    }
                }
                ptr++;
            }
            // The cast keeps the low 16 bits. The result is then widened to int in bresult, and
            // only its two low bytes are sent.
            return (short)crcval;
        }

        /// <summary>
        /// Unlike SendStatus, this waits for the full reply frame. Success depends solely on
        /// whether SaveESDTransData set a fiscal code on _data, not on the reply text itself.
        /// </summary>
        private bool Send(byte[] hexData, long transId, string voucherNo, string ipAddress, int port)
        {
            Byte[] send_bytes = hexData;
            String data_printed = null;
            bool res = false;
            TcpClient client = null;
            try
            {
                client = new TcpClient();
                client.Connect(ipAddress, port);               
                NetworkStream stream = client.GetStream();

                // Send the message to the connected TcpServer
                stream.Write(send_bytes, 0, send_bytes.Length);

                //Data receiving//
                // Buffer to store the response bytes
                Byte[] receive_bytes = new Byte[100024];

                // Read the first batch of the TcpServer response bytes
                Int32 bytes = stream.Read(receive_bytes, 0, receive_bytes.Length);
                // Keep reading until the 7-byte header, the declared body and the 2 CRC bytes are in.
                while (bytes > 0 && bytes < receive_bytes.Length && (bytes < 7 || bytes < 7 + FrameBodyLength(receive_bytes) + 2))
                {
                    // A reply that declares a 300-byte body is read until 309 bytes arrive, the
                    // peer closes the connection, or the buffer fills.
                    int read = stream.Read(receive_bytes, bytes, receive_bytes.Length - bytes);
                    if (read == 0)
                        break;
                    bytes += read;
                }
                data_printed = Encoding.ASCII.GetString(receive_bytes, 0, bytes);

                if (data_printed == null)
                {
                    MSGHelper msgHandler = new MSGHelper();
                    msgHandler.MessageBox(CalroVio.Enums.MessageType.Warning, "ESD not responding.");
                }
                else if (data_printed != null && data_printed.Contains("ErrorCode") && data_printed.Contains("Description"))
                {
                    MSGHelper msgHandler = new MSGHelper();
                    msgHandler.MessageBox(CalroVio.Enums.MessageType.Warning, data_printed);
                }

                // Every reply is written to its own file and then parsed, whatever its content.
                WriteSignResponseToFile(data_printed, transId.ToString());
                SaveESDTransData(transId, data_printed);

                // FiscalCode is filled only by the parse above, so a reply without it returns
                // false.
                if (!string.IsNullOrEmpty(_data.FiscalCode))
                    res = true;

            }
            catch (Exception ex)
            {
                WriteResponseToFile("Invoice Error " + ex.Message, transId.ToString());
                MSGHelper msgHandler = new MSGHelper();
                msgHandler.MessageBox(CalroVio.Enums.MessageType.Warning, ex.Message);

            }
            finally
            {
                if (client != null)
                {
                    client.Close();
                }
            }
            return res;
        }

        /// <summary>
        /// Maps the first active registration row to an ESDJSNData, or returns null when there is
        /// none.
        /// </summary>
        public ESDJSNData GetDataFromDatabase()
        {
            ESDJSNData data = null;
            var query = "select top(1) * from dbo.ESDRegistrationInfo where status = 1";
            var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);

            if (dt != null && dt.Rows.Count > 0)
            {
                // If a column is missing or PortNo is not numeric, the object is still returned,
                // holding only the fields assigned before the failure.
                try
                {
                    data = new ESDJSNData();
                    data.IPAddress = dt.Rows[0]["IPAdress"].ToString();
                    data.PortNumber = Convert.ToInt32(dt.Rows[0]["PortNo"].ToString());
                    data.TerminalId = dt.Rows[0]["TerminalId"].ToString();
                    data.PosVendor = dt.Rows[0]["POSVender"].ToString();
                    data.PosModel = dt.Rows[0]["POSModel"].ToString();
                    data.PosSoftVersion = dt.Rows[0]["POSSoftVersion"].ToString();
                    data.PosSerialNumber = dt.Rows[0]["POSSerialNo"].ToString();
                }
                catch (Exception)
                {
                }
            }

            return data;
        }

        /// <summary>
        /// Strips the frame bytes from the reply, logs it, and parses the rest as JSON. It copies
        /// the fiscal fields into _data and inserts an ESDTransData row when a fiscal code is
        /// present. All errors are swallowed.
        /// </summary>
        public void SaveESDTransData(long transId, string transData)
        {
            if (!string.IsNullOrEmpty(transData))
            {
                try
                {
                    // The first 7 characters are the header and the length prefix. The last 3
                    // characters are cut as well, leaving the JSON text.
                    if (transData.Length > 7)
                    {
                        transData = transData.Remove(0, 7);
                    }

                    if (transData.Length > 3)
                    {
                        transData = transData.Remove(transData.Length - 3, 3);
                    }

                    SaveESDMetaData(ESDMetaDataCategory.ESDInvoiceParameter, ESDMetaDataType.Response, transId, "" + transData + "");

                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    dict = new JSONHelper().SaveESDTransData(transData);

                    if (dict != null && dict.Count > 0)
                    {
                        string qrCode = string.Empty;
                        string verfURL = string.Empty;

                        foreach (var item in dict)
                        {
                            if (_data != null)
                            {
                                if (item.Key == "ESDTime")
                                    _data.InvoiceTime = item.Value.ToString();
                                // The TerminalID value is what goes into the second text column of
                                // the insert below.
                                if (item.Key == "TerminalID")
                                    qrCode = item.Value.ToString();
                                if (item.Key == "InvoiceCode")
                                    _data.InvoiceCode = item.Value.ToString();
                                if (item.Key == "InvoiceNumber")
                                    _data.InvoiceNumber = item.Value.ToString();
                                if (item.Key == "FiscalCode")
                                    _data.FiscalCode = item.Value.ToString();
                                if (item.Key == "VerificationUrl")
                                    verfURL = item.Value.ToString();
                            }
                        }

                        // Fields missing from the reply keep their earlier values on _data, and
                        // are saved as empty text if null.
                        if (!string.IsNullOrEmpty(_data.FiscalCode))
                        {
                            var query = "Insert into dbo.ESDTransData Values(" + transId.ToString() + ",'"
                                 + EscapeSqlValue(_data.InvoiceTime) + "','" + EscapeSqlValue(qrCode) + "','" + EscapeSqlValue(_data.InvoiceCode) + "','"
                                 + EscapeSqlValue(_data.InvoiceNumber) + "','" + EscapeSqlValue(_data.FiscalCode) + "','" + EscapeSqlValue(verfURL) + "')";

                            new GetDataBaseResultHelper().GetResultFromDB(query);
                        }
                    }


                }
                catch (Exception)
                {
                }


            }
        }

        /// <summary>
        /// Returns the member's text, or an empty string when the key is missing or its value is
        /// null.
        /// </summary>
        public string GetStringResultOfMember(Dictionary<string, object> dict, string binding)
        {
            object item = "";
            dict.TryGetValue(binding, out item);
            string strValue = string.Empty;
            if (item != null)
                strValue = item.ToString();
            return strValue;
        }

        /// <summary>
        /// Inserts positionally: server time, category number, type number, transaction id, then
        /// the quote-escaped text. Exceptions reach the caller.
        /// </summary>
        public void SaveESDMetaData(ESDMetaDataCategory category, ESDMetaDataType type, long transId, string metaData)
        {
            var query = "Insert into dbo.ESDMetaData Values(GETDATE()," + Convert.ToInt32(category).ToString() + ","
                + Convert.ToInt32(type).ToString() + "," + transId.ToString() + ",'" + EscapeSqlValue(metaData) + "')";

            new GetDataBaseResultHelper().GetResultFromDB(query);
        }

        /// <summary>
        /// For example, header bytes 00 00 01 2C give 300.
        /// </summary>
        private static int FrameBodyLength(byte[] frame)
        {
            // Big-endian body length stored after the 3 header bytes.
            return (frame[3] << 24) | (frame[4] << 16) | (frame[5] << 8) | frame[6];
        }

        /// <summary>
        /// Doubles single quotes, so O'Neil becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Same daily append format as the status log, but to TDSResponse. It does not create
        /// ExportFiles, so any failure to write is silently ignored.
        /// </summary>
        public void WriteResponseToFile(string Message, string voucherNo)
        {
            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles";
                string name = @"\TDSResponse";
                using (StreamWriter sw = File.AppendText(path + name + DateTime.Now.ToString("ddMMyyyy") + ".txt"))
                {
                    sw.WriteLine(DateTime.Now.ToString("dd-MM-yyyy") + "," + string.Format("{0:HH:mm:ss}", DateTime.Now) + "\t" + voucherNo + ":" + Message);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes each reply to its own file, named after the transaction plus the time to the
        /// second, e.g. 42_05032024140709.txt. Errors are ignored.
        /// </summary>
        public void WriteSignResponseToFile(string Message, string transId)
        {
            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles";
                StreamWriter sw = new StreamWriter(path + "\\" + transId + "_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".txt");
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
    }
}
