/*
 * Stores VEFD request and response text. It writes text files under an ExportFiles folder and
 * inserts rows into the ESDMetaData and ESDTransData tables through GetDataBaseResultHelper. Each
 * INSERT is built as a string, with single quotes doubled by EscapeSqlText. SavetheGivenStringData
 * logs a request and SaveVEFDTransData logs a response through SaveVEFDMetaData. SaveVEFDTransData
 * also copies the fiscal fields of the parsed response into the given data object and stores them.
 * The save and write methods catch and drop every exception, while SaveVEFDMetaData lets them
 * through.
 */
using BelveLin.Helpers;
using System;
using System.IO;
using CalroVio.Enums;
using System.Collections.Generic;
using CalveRel.Constants;
using FI_TransDesigner.TransData;

namespace FI_TransDesigner.VEFD
{
    public class VEFD_Req_Res_Helper
    { 
            /// <summary>
            /// fileBaseDirectory is joined to ExportFiles with no separator, so it must end in one.
            /// The file lastVNO.txt is overwritten on each call. Returns true only after both the
            /// file and the metadata row are written, and false on any exception.
            /// </summary>
            public bool SavetheGivenStringData(string fileBaseDirectory, long transId, string lastVNO, string strValue)
            {
                try
                {
                    string exportDirPath = fileBaseDirectory + "ExportFiles";
                    DirectoryInfo dirInfo = new DirectoryInfo(exportDirPath);
                    if (!dirInfo.Exists)
                    {
                        dirInfo.Create();
                    }

                    string fileName = lastVNO + ".txt";
                    // Write the string to a file.
                    StreamWriter sw = new StreamWriter(exportDirPath + "\\" + fileName);
                    sw.Write(strValue);
                    sw.Close();
                    SaveVEFDMetaData(ESDMetaDataCategory.VEFD, ESDMetaDataType.Request, transId, strValue);
                    return true;
                }
                catch
                {
                }
                return false;
            }

            public void SaveVEFDMetaData(ESDMetaDataCategory category, ESDMetaDataType type, long transId, string metaData)
            {
                // Values are positional: insert time from GETDATE(), category and type as
                // integers, the transaction id, then the quoted text.
                String strQry = "Insert into dbo.ESDMetaData Values(GETDATE()," + Convert.ToInt32(category).ToString() + "," + Convert.ToInt32(type).ToString() + "," + transId.ToString() + ",'" + EscapeSqlText(metaData) + "')";
                new GetDataBaseResultHelper().GetResultFromDB(strQry);
            }

            public void WriteSignResponseToFile(string Message, string transId)
            {
                try
                {
                    string exportDirPath = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles";
                    // The folder is not created here, so a missing ExportFiles folder makes the
                    // StreamWriter throw and the catch drops the message. The name is stamped to
                    // the second, so two calls for the same id within one second write the same
                    // file, and the second replaces the first.
                    StreamWriter w = new StreamWriter(exportDirPath + '\\' + transId + "_" + System.DateTime.Now.ToString("ddMMyyyyHHmmss") + ".txt");

                    using (w)
                    {
                        w.Write(Message);
                        w.Close();
                    }
                }
                catch (Exception)
                {
                }
            }


            public void SaveVEFDTransData(long transId, VEFDResponseData data)
            {
                if (!string.IsNullOrEmpty(data.InvResponse))
                {
                    try
                    {
                        var rtnvoice = data.InvResponse;
                        // The raw response is logged before parsing, so it is stored even if
                        // parsing then fails.
                        SaveVEFDMetaData(ESDMetaDataCategory.VEFD, ESDMetaDataType.Response, transId, string.Empty + rtnvoice + string.Empty);
                        Dictionary<string, object> SalesResponsJsonlst = new Dictionary<string, object>();
                        SalesResponsJsonlst = new JSONHelper().SaveESDTransData(rtnvoice);
                        if (SalesResponsJsonlst != null && SalesResponsJsonlst.Count > 0)
                        {
                            string verificationURL = string.Empty;
                            // Only these six keys are read and others are ignored; verificationUrl
                            // goes into a local, not into data.
                            foreach (var jsonItem in SalesResponsJsonlst)
                            {
                                if (data != null)
                                {
                                    if (jsonItem.Key == "vefdtime")
                                        data.InvoiceTime = jsonItem.Value.ToString();

                                    if (jsonItem.Key == "terminalID")
                                        data.TerminalId = jsonItem.Value.ToString();

                                    if (jsonItem.Key == "invoiceCode")
                                        data.InvoiceCode = jsonItem.Value.ToString();

                                    if (jsonItem.Key == "invoiceNumber")
                                        data.InvoiceNumber = jsonItem.Value.ToString();

                                    if (jsonItem.Key == "fiscalCode")
                                        data.FiscalCode = jsonItem.Value.ToString();


                                    if (jsonItem.Key == "verificationUrl")
                                    {
                                        verificationURL = jsonItem.Value.ToString();
                                    }
                                }
                            }

                            // The ESDTransData row is written only when the response held a
                            // non-empty fiscalCode.
                            if (!string.IsNullOrEmpty(data.FiscalCode))
                            {
                                var esdQry = "Insert into dbo.ESDTransData Values(" + transId.ToString() + ",'" + EscapeSqlText(data.InvoiceTime) + "','" + EscapeSqlText(data.TerminalId)
                                   + "','" + EscapeSqlText(data.InvoiceCode) + "','" + EscapeSqlText(data.InvoiceNumber) + "','" + EscapeSqlText(data.FiscalCode) + "','" + EscapeSqlText(verificationURL) + "')";
                                new GetDataBaseResultHelper().GetResultFromDB(esdQry);
                            }
                        }
                    }
                    catch
                    {

                    }

                }
            }

            /// <summary>
            /// Doubles each single quote so the text cannot end its SQL literal, e.g. it's becomes
            /// it''s; null stays null, which the string concatenation turns into an empty literal
            /// ''.
            /// </summary>
            private static string EscapeSqlText(string value)
            {
                return value == null ? null : value.Replace("'", "''");
            }
    }
}
