using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Xml.Linq;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using DevExpress.XtraReports.UI;
using Newtonsoft.Json.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalroVio.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using IxneTor;
using Binding = System.Windows.Data.Binding;

namespace FI_PrintHelpLib.Helpers
{
    /// <summary>
    /// Instances carry per-request state: callers set the public send flags, recipient and voucher
    /// number before printing, and _emailVoucherNo is rewritten in place while printing runs.
    /// </summary>
    public class PrintProcessHelper
    {
        /// <summary>
        /// Keys the print-format query, the entries added to the static format list and the mail
        /// configuration lookup, and is passed to the WhatsApp helper.
        /// </summary>
        private int _menuItemId;
        /// <summary>
        /// Names the fallback design file under DefaultPrintFormats and becomes the centered title
        /// label in generated report headers.
        /// </summary>
        private string _menuItemName;

        /// <summary>
        /// Base name for every exported file. Before exporting, the print paths replace / " : * ?
        /// &lt; &gt; in this field with @@#, so a value like SI/12 is saved as SI@@#12. Repeating
        /// the replacement on a later run changes nothing, because @@# contains none of those
        /// characters.
        /// </summary>
        public string _emailVoucherNo = string.Empty;
        /// <summary>
        /// Read only after printing: when true, the collected documents are exported and mailed,
        /// unless the print variation is Collections.
        /// </summary>
        public bool sendEmail = false;
        /// <summary>
        /// Same gate as sendEmail, but for the WhatsApp send path; it is checked after printing
        /// with the same Collections exclusion.
        /// </summary>
        public bool sendWhatsappMessage = false;

        /// <summary>
        /// Default recipient list for SendingMailForTransactions. A ToMail entry in the menu's
        /// transaction configuration replaces it.
        /// </summary>
        public string _toMailId = string.Empty;
        /// <summary>
        /// GetDefaultPrintFormatSyntax sets this to 0 or 1 when the built-in template's orientation
        /// dialog is confirmed, and the grid print reads it to switch to landscape. It keeps its
        /// last value between calls, so a run that does not open that dialog reuses the previous
        /// orientation.
        /// </summary>
        private int advPrintMode;
        /// <summary>
        /// When true, export names get a date, a time and, if needed, a numeric suffix. When false,
        /// SaveDocumentInXpsFile uses the bare voucher name and the XPS-to-PDF export produces no
        /// file at all.
        /// </summary>
        public bool _enableDateExt = true;

        /// <summary>
        /// Stores only the menu identity; the flags and recipient are plain public fields set
        /// afterwards.
        /// </summary>
        public PrintProcessHelper(int menuItemId, string menuItemName)
        {
            _menuItemId = menuItemId;
            _menuItemName = menuItemName;
        }

        /// <summary>
        /// Entry point for grid reports. It passes print variation 0 together with the report
        /// columns, grid view and option list, so the older flow can fall back to printing the grid
        /// itself when no stored design exists.
        /// </summary>
        public bool PrintProcessForAll(object headerDataObj, IEnumerable<object> bodyDataObj, object footerDataObj, IEnumerable<object> columnsList, TableView tableview, IEnumerable<object> reportoptionsList)
        {
            return ReportPrintFormatProcess(headerDataObj, bodyDataObj, footerDataObj, columnsList, tableview, 0, reportoptionsList);
        }

        /// <summary>
        /// Entry point for transactions with a stored design. There is no grid fallback here, so a
        /// missing design only produces a message.
        /// </summary>
        public bool PrintProcessForAll(object headerDataObj, IEnumerable<object> bodyDataObj, object footerDataObj, int printVariation)
        {
            return ReportPrintFormatProcess(headerDataObj, bodyDataObj, footerDataObj, printVariation);
        }

        /// <summary>
        /// Loads this menu item's designs for the logged-in user, prints them silently or through
        /// PrintOptionsWindow, then exports the first copy of each design for email and WhatsApp.
        /// Returns true only when the design query produced a non-empty string, and returns it even
        /// if the user closes the dialog without choosing anything.
        /// </summary>
        private bool ReportPrintFormatProcess(object headerDataObj, IEnumerable<object> bodyDataObj, object footerDataObj, int printVariation)
        {

            // _printFormatProcess becomes the return value. printOptionsDataSource receives one
            // entry per format row of the design XML.
            bool _printFormatProcess = false; ObservableCollection<PrintOptionsData> printOptionsDataSource = new ObservableCollection<PrintOptionsData>();
            string b = string.Empty;
            if (StaticPrintSaveHelper.ExistingPrintFormatsList.Count > 0)
            {
                var existingRowList = StaticPrintSaveHelper.ExistingPrintFormatsList.Where(x => x.MenuItemId.Equals(_menuItemId) && x.UserId.Equals(LoginUserSessionForDataLib._userId)).ToList();
                if(existingRowList != null && existingRowList.Count > 0)
                {
                    var rowData = existingRowList[0];
                    var designData = rowData.DesignData;
                }
            }
            if(string.IsNullOrEmpty(b))
            {
                // Request XML for the print-format stored procedure, identifying the menu item and
                // the logged-in user.
                XElement xelesrchby = new XElement("PrintFormatData", new XElement("PrintFormat",
                          new XAttribute("MenuItemId", _menuItemId), new XAttribute("UserId", LoginUserSessionForDataLib._userId)));

                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    // The result is an XML string of format rows; GetPrintFormatsData and
                    // GetPrintFormatData describe the shape it must have.
                    b = new DataConnHelper().GetResultFromDataBase(SPName.UDSP_GetPrintFormatsByMenuItemNameUserNameForPrint.ToString(), xelesrchby, TransType.G.ToString());
                }
                else
                {
                    b = new DataConnHelper().GetResultFromDataBase(SPName.UDSP_GetPrintFormatsByMenuItemNameUserNameForPrint.ToString(), xelesrchby, TransType.G.ToString());

                }
                // Every fetched result, even an empty one, is appended to the shared static list
                // under this menu item and user, so the list can hold several entries for the same
                // pair.
                PFData tdata = new PFData();
                tdata.MenuItemId = _menuItemId;
                tdata.UserId = LoginUserSessionForDataLib._userId; tdata.DesignData = b;
                StaticPrintSaveHelper.ExistingPrintFormatsList.Add(tdata);

            }
            // An empty string means no design exists. A non-empty but malformed string makes
            // XElement.Parse throw out of this method.
            if (!string.IsNullOrEmpty(b))
            {
                XElement xele = XElement.Parse(b);
                // Adds one PrintOptionsData per child of the root and keeps a reference to each
                // row's XML, which the later fill and flag-reset calls read and modify.
                GetPrintFormatsData(xele, printOptionsDataSource);
                _printFormatProcess = true;
            }
            if (_printFormatProcess)
            {
                // The options window is built here but shown only in some branches below; its
                // selection lists are read afterwards on every path.
                var printPreView = new PrintOptionsWindow(printOptionsDataSource);
                if (printOptionsDataSource.Count > 0)
                {
                    // Silent path, taken only when every design has DoNotShowPromptWhilePrinting
                    // set to 1. For example, two designs flagged 1 and 1 print without a prompt,
                    // while flags 1 and 0 fall through to the checks below.
                    if (printOptionsDataSource.Where(x => x.DoNotShowPromptWhilePrinting.Equals(1)).ToList().Count == printOptionsDataSource.Count)
                    {
                        // These lists are shared across all designs, so a single email and a
                        // single message carry every design's first copy.
                        List<FixedDocument> printDocuments = new List<FixedDocument>();
                        List<XtraReport> advDocuments = new List<XtraReport>();
                        for (int d = 0; d < printOptionsDataSource.Count; d++)
                        {
                            // NoOfCopies is held as a string: a non-numeric value makes
                            // Convert.ToInt32 throw, and 0 skips the design entirely.
                            for (int i = 0; i < Convert.ToInt32(printOptionsDataSource[d].NoOfCopies); i++)
                            {


                                // A new worker is created per copy and receives the copy index i,
                                // so each copy is filled separately from the same header and body
                                // data.
                                PrintWorkerNewForGBPanels pw = new PrintWorkerNewForGBPanels(headerDataObj, bodyDataObj, printVariation, i);
                                // FillingProcess reads the design XML held by the option, which is
                                // the same element the IsPrinted reset below edits.
                                pw.FillingProcess(printOptionsDataSource[d]);

                                // Only copy 0's documents are collected, so attachments carry one
                                // set per design whatever NoOfCopies is. For example, designs with
                                // 3 and 2 copies run the worker 5 times but collect documents from
                                // only 2 of those runs.
                                if (i == 0)
                                {
                                    printDocuments.AddRange(pw.printDocList);
                                    advDocuments.AddRange(pw.advprintDocList);
                                }
                                // Clears IsPrinted flags in this design's XML so the next fill of
                                // it does not see values left at 1.
                                GetNoOfCopiesIsPrintedData(Convert.ToInt32(printOptionsDataSource[0].NoOfCopies), printOptionsDataSource[d].PrintFormatDataXEle, printOptionsDataSource.Count());
                            }
                        }

                        // Removes characters that Windows file names cannot contain, because the
                        // voucher number becomes the name of each exported file.
                        _emailVoucherNo = _emailVoucherNo.Replace("/", "@@#"); _emailVoucherNo = _emailVoucherNo.Replace("\"", "@@#");
                        _emailVoucherNo = _emailVoucherNo.Replace(":", "@@#"); _emailVoucherNo = _emailVoucherNo.Replace("*", "@@#");
                        _emailVoucherNo = _emailVoucherNo.Replace("?", "@@#");
                        _emailVoucherNo = _emailVoucherNo.Replace("<", "@@#");
                        _emailVoucherNo = _emailVoucherNo.Replace(">", "@@#");

                        // Both senders return at once for the Collections print variation or when
                        // their own flag is false.
                        EmailProcessForPrintDocuments(printDocuments, advDocuments, headerDataObj, footerDataObj, printVariation);
                        SendWhatsappMessageAfterPrint(printDocuments, advDocuments, headerDataObj, footerDataObj, printVariation);
                    }
                    else
                    {
                        // Mixed prompt flags with a single design: the user option chooses between
                        // the dialog and silent printing of that one design.
                        if (printOptionsDataSource.Count == 1)
                        {
                            if (!LoginUserOptions.DonotPromptWhilePrintingInRetail)
                            {
                                // ShowDialog blocks until the window closes; the selection it
                                // leaves behind is handled after this if/else chain.
                                printPreView.cwin.ShowDialog();
                            }
                            else
                            {
                                List<FixedDocument> printDocuments = new List<FixedDocument>();
                                List<XtraReport> advDocuments = new List<XtraReport>();
                                for (int i = 0; i < Convert.ToInt32(printOptionsDataSource[0].NoOfCopies); i++)
                                {


                                    PrintWorkerNewForGBPanels pw = new PrintWorkerNewForGBPanels(headerDataObj, bodyDataObj, printVariation, i);
                                    pw.FillingProcess(printOptionsDataSource[0]);
                                    GetNoOfCopiesIsPrintedData(Convert.ToInt32(printOptionsDataSource[0].NoOfCopies), printOptionsDataSource[0].PrintFormatDataXEle, printOptionsDataSource.Count());

                                    if (i == 0)
                                    {
                                        printDocuments.AddRange(pw.printDocList);
                                        advDocuments.AddRange(pw.advprintDocList);
                                    }
                                }
                                _emailVoucherNo = _emailVoucherNo.Replace("/", "@@#"); _emailVoucherNo = _emailVoucherNo.Replace("\"", "@@#");
                                _emailVoucherNo = _emailVoucherNo.Replace(":", "@@#"); _emailVoucherNo = _emailVoucherNo.Replace("*", "@@#");
                                _emailVoucherNo = _emailVoucherNo.Replace("?", "@@#");
                                _emailVoucherNo = _emailVoucherNo.Replace("<", "@@#");
                                _emailVoucherNo = _emailVoucherNo.Replace(">", "@@#");

                                EmailProcessForPrintDocuments(printDocuments, advDocuments, headerDataObj, footerDataObj, printVariation);
                                SendWhatsappMessageAfterPrint(printDocuments, advDocuments, headerDataObj, footerDataObj, printVariation);
                            }
                        }
                        else
                        {
                            // Two or more designs where at least one prompt flag is 0 always open
                            // the dialog.
                            printPreView.cwin.ShowDialog();
                        }
                    }
                }
                // Runs after every branch above, so designs chosen in the dialog are filled here,
                // using the copy count of each selected entry.
                if (printPreView.SelectedDesignNameList.Count > 0)
                {
                    // Documents from all selected designs are gathered into one pair of lists and
                    // sent together.
                    List<FixedDocument> advDocuments = new List<FixedDocument>();
                    List<XtraReport> eAdvDocuments = new List<XtraReport>();
                    foreach (var printFormatData in printPreView.SelectedDesignList)
                    {
                        for (int i = 0; i < Convert.ToInt32(printFormatData.NoOfCopies); i++)
                        {
                            int bodyDataObjCount = 0;

                            // Wraps raw body rows in a single PrintingDataObjects named Body1 the
                            // first time a non-wrapped item is seen. Reassigning bodyDataObj does
                            // not disturb this foreach, which keeps enumerating the original
                            // sequence. On later copies the items are already wrapped, so nothing
                            // changes.
                            foreach (var dataObj in bodyDataObj)
                            {
                                if (!(dataObj is PrintingDataObjects) && bodyDataObjCount == 0)
                                {
                                    bodyDataObjCount++;

                                    bodyDataObj = new List<PrintingDataObjects>()
                            {
                                new PrintingDataObjects { Name = "Body1",ObjList =bodyDataObj}
                            };

                                }
                            }

                            PrintWorkerNewForGBPanels pw = new PrintWorkerNewForGBPanels(headerDataObj, bodyDataObj, printVariation, i);
                            pw.FillingProcess(printFormatData);
                            // The design count passed here is that of the whole option list, not
                            // of the selection, so flags are cleared whenever the menu has several
                            // designs.
                            GetNoOfCopiesIsPrintedData(Convert.ToInt32(printFormatData.NoOfCopies), printFormatData.PrintFormatDataXEle, printOptionsDataSource.Count());
                            if (i == 0)
                            {
                                advDocuments.AddRange(pw.printDocList);
                                eAdvDocuments.AddRange(pw.advprintDocList);
                            }
                        }

                    }

                    _emailVoucherNo = _emailVoucherNo.Replace("/", "@@#"); _emailVoucherNo = _emailVoucherNo.Replace("\"", "@@#");
                    _emailVoucherNo = _emailVoucherNo.Replace(":", "@@#"); _emailVoucherNo = _emailVoucherNo.Replace("*", "@@#");
                    _emailVoucherNo = _emailVoucherNo.Replace("?", "@@#");
                    _emailVoucherNo = _emailVoucherNo.Replace("<", "@@#");
                    _emailVoucherNo = _emailVoucherNo.Replace(">", "@@#");
                    EmailProcessForPrintDocuments(advDocuments, eAdvDocuments, headerDataObj, footerDataObj, printVariation);
                    SendWhatsappMessageAfterPrint(advDocuments, eAdvDocuments, headerDataObj, footerDataObj, printVariation);
                }
            }
            else
            {
                // Reached only when the design query returned nothing; the method then returns
                // false.
                MessageBox.Show("There are No Print formats to Print Transaction.", MessageType.Information.ToString());
            }
            return _printFormatProcess;
        }
        /// <summary>
        /// Exports each FixedDocument through XPS to PDF and each XtraReport to PDF and XLS. It
        /// then passes every produced path, with the header object and menu id, to WhatsappHelper.
        /// Failed exports add no path, but the helper is still called, even with an empty list.
        /// </summary>
        private void SendWhatsappMessageAfterPrint(List<FixedDocument> docList, List<XtraReport> advReportList, object headerObj, object footerObj, int printVariation)
        {
            if (!printVariation.Equals((int)VoucherMethod.Collections))
            {
                if (sendWhatsappMessage)
                {
                    List<string> fileList = new List<string>();
                    for (int i = 0; i < docList.Count; i++)
                    {
                        fileList.AddRange(SaveDocumentInXpsFileAndConvertIntoPDFFile(docList[i]));
                    }
                    for (int i = 0; i < advReportList.Count; i++)
                    {
                        fileList.AddRange(SaveXtraReportAsXpsAndConvertToPdf(advReportList[i]));
                    }
                    WhatsappHelper wHelper = new WhatsappHelper();
                    wHelper.SendWhatsappMessage(headerObj, _menuItemId, fileList);
                }
            }
        }
        /// <summary>
        /// Builds the same file list as the WhatsApp path and mails it only when at least one file
        /// exists. The header must be a Dictionary&lt;string, object&gt;, used as is, or a
        /// Dictionary&lt;string, FTransValuesData&gt;, flattened by GettingTransctionsDict; any
        /// other header type sends nothing. The footer sent is always a new empty dictionary.
        /// </summary>
        private void EmailProcessForPrintDocuments(List<FixedDocument> docList, List<XtraReport> advDocList, object headerObj, object footerObj, int printVariation)
        {
            if (!printVariation.Equals((int)VoucherMethod.Collections))
            {
                if (sendEmail)
                {
                    string pdfPath = string.Empty;
                    List<string> fileList = new List<string>();

                    for (int i = 0; i < docList.Count; i++)
                    {
                        fileList.AddRange(SaveDocumentInXpsFileAndConvertIntoPDFFile(docList[i]));
                    }
                    for (int i = 0; i < advDocList.Count; i++)
                    {
                        fileList.AddRange(SaveXtraReportAsXpsAndConvertToPdf(advDocList[i]));
                    }
                    if (fileList.Count > 0)
                    {
                        if (headerObj is Dictionary<string, object>)
                        {
                            var header = headerObj as Dictionary<string, object>;
                            SendingMailForTransactions(fileList, _toMailId, _menuItemId, header, new Dictionary<string, object>());
                        }
                        else if (headerObj is Dictionary<string, FTransValuesData>)
                        {
                            var fdict = headerObj as Dictionary<string, FTransValuesData>;
                            var dict = GettingTransctionsDict(fdict);
                            SendingMailForTransactions(fileList, _toMailId, _menuItemId, dict, new Dictionary<string, object>());
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Flattens transaction header values into display values under the same keys. A
        /// CommonMstData becomes its Name, a DateTime-typed value becomes dd-MM-yyyy text, and
        /// anything else becomes its ToString. A null entry or null TValue becomes a bare new
        /// object(), so every key is kept.
        /// </summary>
        private Dictionary<string, object> GettingTransctionsDict(Dictionary<string, FTransValuesData> fdict)
        {
            Dictionary<string, object> newDict = new Dictionary<string, object>();
            // ElementAt(i) walks the dictionary from the start on each pass, so the result follows
            // the dictionary's enumeration order.
            for (int i = 0; i < fdict.Count; i++)
            {
                object obj = new object();
                var singleVal = fdict.ElementAt(i);
                var val = singleVal.Value;
                if (val != null && val.TValue != null)
                {
                    if (val.TValue is CommonMstData)
                    {
                        obj = (val.TValue as CommonMstData).Name;
                    }
                    else if (val.DataType == FDataTypes.DateTime.ToString())
                    {
                        // The value goes through ToString and then Convert.ToDateTime, so the text
                        // must parse under the current culture; text that does not parse throws.
                        obj = Convert.ToDateTime(val.TValue.ToString()).ToString("dd-MM-yyyy");
                    }
                    else
                    {
                        obj = val.TValue.ToString();
                    }
                }
                newDict.Add(singleVal.Key, obj);
            }
            return newDict;
        }

        /// <summary>
        /// Reads SMTP settings and a default subject and body from the company-info record. It then
        /// overrides recipients, subject and body from the menu's transaction configuration and
        /// sends filePathList as attachments. Any exception is shown as an information message, and
        /// the method returns false on every path.
        /// </summary>
        public bool SendingMailForTransactions(List<string> filePathList, string toMailId, int menuItemId, Dictionary<string, object> headerObj, Dictionary<string, object> footerObj)
        {
            try
            {
                string SMTP = string.Empty;
                int PortNo = 0;
                string FromMail = string.Empty;
                string Password = string.Empty;
                string ToMailIds = string.Empty;
                string cCMail = string.Empty;
                string bCCMail = string.Empty;
                string subject = string.Empty;
                string body = string.Empty;


                // The caller's recipient is the fallback when the configuration supplies no ToMail
                // entry.
                ToMailIds = toMailId;
                // Company info is requested under the CompanyInfo menu id. When the result is
                // empty, nothing is sent and no message is shown.
                XElement compinfo = new XElement("CompanyInfoData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.CompanyInfo)));
                string Dataresult = new
                DataConnHelper().GetResultFromDataBase(SPName.UDSP_GetCompanyInfoByMenuItemNameUserNameForPrint.ToString(), compinfo, OldTransTypes.P.ToString());
                if (!string.IsNullOrEmpty(Dataresult))
                {
                    // Each child element may carry any subset of the settings, and a later child
                    // overwrites values set by an earlier one. A non-numeric PortNo throws into
                    // the catch below.
                    foreach (var xele in XElement.Parse(Dataresult).Elements())
                    {
                        if (xele.Attribute("SMTP") != null)
                        {
                            SMTP = xele.Attribute("SMTP").Value;
                        }
                        if (xele.Attribute("PortNo") != null)
                        {
                            PortNo = Convert.ToInt32(xele.Attribute("PortNo").Value);
                        }
                        if (xele.Attribute("FromMail") != null)
                        {
                            FromMail = xele.Attribute("FromMail").Value;
                        }
                        if (xele.Attribute("Password") != null)
                        {
                            Password = xele.Attribute("Password").Value;
                        }
                        if (xele.Attribute("Subject") != null)
                        {
                            subject = xele.Attribute("Subject").Value;
                        }
                        if (xele.Attribute("Body") != null)
                        {
                            body = xele.Attribute("Body").Value;
                        }
                    }


                    // Selects the JSON configuration rows for this menu item and the user's
                    // configuration role, category 0. Both ids are integers formatted directly
                    // into the SQL text.
                    string sql = @" Select ConfigurationValues From dbo." + FTables.TransConfiguration.ToString() + @" Where MenuItemId In (" + menuItemId.ToString() + @")  And UserRoleId In (" + LoginUserSession._userConfigRoleId.ToString() + @") and Category = 0";

                    DBHelper helper = new DBHelper();
                    string configJson = helper.GetJSONResult(sql);
                    if (!string.IsNullOrEmpty(configJson))
                    {
                        // Every row and every ConfigurationValues property is processed, so when
                        // several rows match, the last one that supplies a key wins.
                        foreach (JToken obj in JArray.Parse(configJson))
                        {
                            foreach (JToken x in ((JObject)obj).Properties())
                            {


                                JProperty p = (JProperty)x;

                                if (p.Name.Equals("ConfigurationValues"))
                                {


                                    SMSAdvHelper sHelper = new SMSAdvHelper();
                                    JObject cOBJ = new JSONHelper().GetJObjectByString(p.Value.ToString());
                                    var emailObj = cOBJ["EmailProperties"];

                                    // Settings come from EmailProperties.EmailPropertiesData. Each
                                    // key that is present replaces the company or caller default,
                                    // even when its resolved text is empty.
                                    JToken emailToken = cOBJ.SelectToken("EmailProperties.EmailPropertiesData");


                                    if (emailObj != null && emailObj.Type == JTokenType.Object)
                                    {
                                        if (emailToken != null)
                                        {
                                            if (emailToken.Type == JTokenType.Object && emailToken["ToMail"] != null)
                                            {
                       
                                                // Recipient fields go through GetTheVariablevalue
                                                // with the header and footer dictionaries, while
                                                // subject and body go through ReadTheTextFilestring;
                                                // both helpers receive false as the last argument.
                                                ToMailIds = sHelper.GetTheVariablevalue(emailToken["ToMail"].ToString(), headerObj, footerObj,false);
                                            }
                                            if (emailToken.Type == JTokenType.Object && emailToken["CCMail"] != null)
                                            {
                                                cCMail = sHelper.GetTheVariablevalue(emailToken["CCMail"].ToString(), headerObj, footerObj, false);
                                            }
                                            if (emailToken.Type == JTokenType.Object && emailToken["BCCMail"] != null)
                                            {
                                                bCCMail = sHelper.GetTheVariablevalue(emailToken["BCCMail"].ToString(), headerObj, footerObj, false);
                                            }
                                            if (emailToken.Type == JTokenType.Object && emailToken["Subject"] != null)
                                            {
                                                subject = sHelper.ReadTheTextFilestring(emailToken["Subject"].ToString(), headerObj, footerObj, false);
                                            }
                                            if (emailToken.Type == JTokenType.Object && emailToken["Body"] != null)
                                            {
                                                body = sHelper.ReadTheTextFilestring(emailToken["Body"].ToString(), headerObj, footerObj, false);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    // If the recipient list is still empty after all overrides, nothing is sent
                    // and the user is asked for a ToMailId. Subject and body are trimmed before
                    // sending.
                    if (!string.IsNullOrEmpty(ToMailIds))
                    {
                        EmailHelper emailHelper = new EmailHelper();
                        emailHelper.SendingMail(SMTP, PortNo, FromMail, Password, ToMailIds, cCMail, bCCMail,
                            subject.Trim(), body.Trim(), filePathList);
                    }
                    else
                    {
                        MSGHelper msgHelper = new MSGHelper();
                        msgHelper.MessageBox(MessageType.Information, "Please Enter ToMailId");
                    }
                }

            }
            catch (Exception ex)
            {
                
                MSGHelper msgHelper = new MSGHelper();
                msgHelper.MessageBox(MessageType.Information, ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Writes one document as an XPS file in BaseDirectory\ExportFiles, creating the folder
        /// when needed, and returns a one-element list with its path. Names follow the pattern of
        /// the PDF export but use the current culture's short date format.
        /// </summary>
        private List<string> SaveDocumentInXpsFile(FixedDocument doc)
        {
            List<string> filelist = new List<string>();
            DirectoryInfo directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "ExportFiles");
            if (!directory.Exists)
            {
                directory.Create();
            }

            if (_enableDateExt)
            {
                // Hour, minute and second are not zero-padded, so 9:05:07 becomes 9.5.7.
                string time = DateTime.Now.Hour.ToString() + '.' + DateTime.Now.Minute.ToString() + '.' + DateTime.Now.Second.ToString();
                string path = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles\\" + _emailVoucherNo + "(" + DateTime.Now.ToShortDateString() + ")(" + time + ").xps";
                // Starts with the unsuffixed name; while a file with the current candidate name
                // exists, it tries the same name with 1, 2, 3 appended and stops at the first free
                // one.
                for (int c = 1; c > 0; c++)
                {

                    if (!File.Exists(path))
                    {
                        break;
                    }
                    path = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles\\" + _emailVoucherNo + "(" + DateTime.Now.ToShortDateString() + ")(" + time + ")" + c + ".xps";
                }

                System.Windows.Xps.Packaging.XpsDocument newXpsDocument = new System.Windows.Xps.Packaging.XpsDocument(path,
                                     System.IO.FileAccess.ReadWrite);
                if (newXpsDocument != null)
                {
                    System.Windows.Xps.XpsDocumentWriter xpsdw =
                    System.Windows.Xps.Packaging.XpsDocument.CreateXpsDocumentWriter(newXpsDocument);
                    if (xpsdw != null)
                    {
                        xpsdw.Write(doc.DocumentPaginator);
                    }
                    // Closing the package writes the XPS content to disk before the path is
                    // returned.
                    newXpsDocument.Close();
                    filelist.Add(path);
                }
            }
            else
            {
                // Without the date extension every export shares one name: the voucher number
                // followed by .xps.
                string path = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles\\" + _emailVoucherNo + ".xps";
                System.Windows.Xps.Packaging.XpsDocument newXpsDocument = new System.Windows.Xps.Packaging.XpsDocument(path,
                                     System.IO.FileAccess.ReadWrite);
                if (newXpsDocument != null)
                {
                    System.Windows.Xps.XpsDocumentWriter xpsdw =
                    System.Windows.Xps.Packaging.XpsDocument.CreateXpsDocumentWriter(newXpsDocument);
                    if (xpsdw != null)
                    {
                        xpsdw.Write(doc.DocumentPaginator);
                    }
                    newXpsDocument.Close();
                    filelist.Add(path);
                }
            }

            return filelist;
        }
        /// <summary>
        /// Writes the document as an XPS file and converts it with PdfSharp.Xps into a PDF beside
        /// it, returning a list with only the PDF path; the XPS file stays in ExportFiles. The list
        /// is empty when _enableDateExt is false or the conversion throws.
        /// </summary>
        private List<string> SaveDocumentInXpsFileAndConvertIntoPDFFile(FixedDocument doc)
        {
            List<string> filelist = new List<string>();
            DirectoryInfo directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "ExportFiles");
            if (!directory.Exists)
            {
                directory.Create();
            }

            if (_enableDateExt)
            {
                string time = DateTime.Now.Hour.ToString() + '.' + DateTime.Now.Minute.ToString() + '.' + DateTime.Now.Second.ToString();
                // The base path has no extension, so .xps and .pdf added later share one name. For
                // example, voucher INV1 exported at 14:03:09 gives INV1(<date as
                // dd-MM-yyyy>)(14.3.9).xps and the matching .pdf.
                string path = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles\\" + _emailVoucherNo + "(" + DateTime.Now.ToString("dd-MM-yyyy") + ")(" + time + ")";
                for (int c = 1; c > 0; c++)
                {

                    // Only the .xps name is checked for collisions; the .pdf is written under
                    // whichever base name was chosen.
                    if (!File.Exists(path + ".xps"))
                    {
                        break;
                    }
                    path = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles\\" + _emailVoucherNo + "(" + DateTime.Now.ToString("dd-MM-yyyy") + ")(" + time + ")" + c.ToString();
                }

                System.Windows.Xps.Packaging.XpsDocument newXpsDocument = new System.Windows.Xps.Packaging.XpsDocument(path + ".xps",
                                     System.IO.FileAccess.Write);
                if (newXpsDocument != null)
                {
                    System.Windows.Xps.XpsDocumentWriter xpsdw =
                    System.Windows.Xps.Packaging.XpsDocument.CreateXpsDocumentWriter(newXpsDocument);
                    if (xpsdw != null)
                    {
                        xpsdw.Write(doc.DocumentPaginator);
                    }
                    // The package must be closed before the converter opens the same file below.
                    newXpsDocument.Close();
                    try
                    {
                        // The converter reads the XPS file just closed above; the final argument
                        // is passed as 0.
                        PdfSharp.Xps.XpsModel.XpsDocument xpsdoc = PdfSharp.Xps.XpsModel.XpsDocument.Open(path + ".xps");

                        PdfSharp.Xps.XpsConverter.Convert(xpsdoc, path + ".pdf", 0);

                        xpsdoc.Close();
                        // The path is added only after Convert returns, so a failed conversion
                        // leaves no entry.
                        filelist.Add(path + ".pdf");
                    }
                    catch
                    {

                    }

                }
            }

            return filelist;
        }

        /// <summary>
        /// Exports an XtraReport straight to PDF and XLS in ExportFiles, named
        /// voucher_yyyyMMdd_HHmmss, and returns the paths that were written. Each path is added
        /// right after its own export, so if the XLS export throws, the PDF path is still returned.
        /// Exceptions are not reported.
        /// </summary>
        private List<string> SaveXtraReportAsXpsAndConvertToPdf(XtraReport report)
        {
            List<string> filelist = new List<string>();
            string FolderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExportFiles");


            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(FolderPath);

            string timestamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            string pathWithoutExt = Path.Combine(FolderPath, _emailVoucherNo + "_" + timestamp);

            string xlsPath = pathWithoutExt + ".xls";
            string pdfPath = pathWithoutExt + ".pdf";

            try
            {
                // CreateDocument builds the report pages before either export runs.
                report.CreateDocument();
                report.ExportToPdf(pdfPath);
                filelist.Add(pdfPath);

                report.ExportToXls(xlsPath);
                filelist.Add(xlsPath);
            }
            catch (Exception)
            {
            }
            return filelist;
        }

        #region old Method
        /// <summary>
        /// Grid-report flow. It works like the transaction flow, but when no stored design is found
        /// it builds one from a file or the built-in template and prints the grid itself. It sends
        /// WhatsApp messages only, not email, and returns true only when a stored design was found.
        /// </summary>
        private bool ReportPrintFormatProcess(object headerDataObj, IEnumerable<object> bodyDataObj, object footerDataObj, IEnumerable<object> columnsList, TableView tableview, int printVariation, IEnumerable<object> reportoptionsList)
        {
            bool _printFormatProcess = false; ObservableCollection<PrintOptionsData> printOptionsDataSource = new ObservableCollection<PrintOptionsData>();
            string b = string.Empty;

            XElement xelesrchby = new XElement("PrintFormatData", new XElement("PrintFormat",
                      new XAttribute("MenuItemId", _menuItemId), new XAttribute("UserId", LoginUserSessionForDataLib._userId)));

            // Same design query as the transaction flow, but the result is not added to the static
            // format list.
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                b = new DataConnHelper().GetResultFromDataBase(SPName.UDSP_GetPrintFormatsByMenuItemNameUserNameForPrint.ToString(), xelesrchby, TransType.G.ToString());
            }
            else
            {
                b = new DataConnHelper().GetResultFromDataBase(SPName.UDSP_GetPrintFormatsByMenuItemNameUserNameForPrint.ToString(), xelesrchby, TransType.G.ToString());

            }

            // A stored design sets _printFormatProcess. The fallback below fills
            // printOptionsDataSource but leaves the flag false, which sends control to the grid
            // print at the end.
            if (!string.IsNullOrEmpty(b))
            {
                XElement xele = XElement.Parse(b);
                GetPrintFormatsData(xele, printOptionsDataSource);
                _printFormatProcess = true;
            }
            else
            {
                // Header data must be a Dictionary<string, object> to feed the generated header.
                // Anything else is replaced by an empty dictionary, so option labels print with
                // blank values.
                Dictionary<string, object> reportHeaderData = headerDataObj as Dictionary<string, object>;
                if (reportHeaderData == null) { reportHeaderData = new Dictionary<string, object>(); }
                XElement xele = PrintProcessFromFileIfThereAreNoPrintDesignsForReports(columnsList, reportHeaderData, reportoptionsList);
                // An empty PrintFormatData element, for example after the orientation dialog was
                // cancelled, leaves the option list empty.
                if (xele.HasElements)
                {
                    GetPrintFormatsData(xele, printOptionsDataSource);
                }
            }
            if (_printFormatProcess)
            {
                var printPreView = new PrintOptionsWindow(printOptionsDataSource);
                if (printOptionsDataSource.Count > 0)
                {
                    // These lists are shared by the silent and single-design branches below.
                    List<FixedDocument> printDocuments = new List<FixedDocument>();
                    List<XtraReport> advDocuments = new List<XtraReport>();
                    if (printOptionsDataSource.Where(x => x.DoNotShowPromptWhilePrinting.Equals(1)).ToList().Count == printOptionsDataSource.Count)
                    {
                        for (int d = 0; d < printOptionsDataSource.Count; d++)
                        {
                            for (int i = 0; i < Convert.ToInt32(printOptionsDataSource[d].NoOfCopies); i++)
                            {
                                PrintWorkerNewForGBPanels pw = new PrintWorkerNewForGBPanels(headerDataObj, bodyDataObj, printVariation, i);
                                pw.FillingProcess(printOptionsDataSource[d]);
                                GetNoOfCopiesIsPrintedData(Convert.ToInt32(printOptionsDataSource[d].NoOfCopies), printOptionsDataSource[d].PrintFormatDataXEle, printOptionsDataSource.Count());
                                if (i == 0)
                                {
                                    printDocuments.AddRange(pw.printDocList);
                                    advDocuments.AddRange(pw.advprintDocList);
                                }
                            }
                        }
                        // Only WhatsApp is sent here; this flow has no email step.
                        SendWhatsappMessageAfterPrint(printDocuments, advDocuments, headerDataObj, footerDataObj, printVariation);
                    }
                    else
                    {
                        if (printOptionsDataSource.Count == 1)
                        {
                            if (!LoginUserOptions.DonotPromptWhilePrintingInRetail)
                            {
                                printPreView.cwin.ShowDialog();
                            }
                            else
                            {
                                for (int i = 0; i < Convert.ToInt32(printOptionsDataSource[0].NoOfCopies); i++)
                                {
                                    PrintWorkerNewForGBPanels pw = new PrintWorkerNewForGBPanels(headerDataObj, bodyDataObj, printVariation, i);
                                    pw.FillingProcess(printOptionsDataSource[0]);
                                    GetNoOfCopiesIsPrintedData(Convert.ToInt32(printOptionsDataSource[0].NoOfCopies), printOptionsDataSource[0].PrintFormatDataXEle, printOptionsDataSource.Count());

                                    if (i == 0)
                                    {
                                        printDocuments.AddRange(pw.printDocList);
                                        advDocuments.AddRange(pw.advprintDocList);
                                    }
                                }

                                SendWhatsappMessageAfterPrint(printDocuments, advDocuments, headerDataObj, footerDataObj, printVariation);
                            }
                        }
                        else
                        {
                            printPreView.cwin.ShowDialog();
                        }
                    }
                }
                // Selected designs are handled one at a time: each gets its own document lists and
                // its own WhatsApp send.
                if (printPreView.SelectedDesignNameList.Count > 0)
                {
                    foreach (var printFormatData in printPreView.SelectedDesignList)
                    {
                        List<FixedDocument> printDocuments = new List<FixedDocument>();
                        List<XtraReport> advDocuments = new List<XtraReport>();
                        for (int i = 0; i < Convert.ToInt32(printFormatData.NoOfCopies); i++)
                        {
                            int bodyDataObjCount = 0;
                            foreach (var dataObj in bodyDataObj)
                            {
                                if (!(dataObj is PrintingDataObjects) && bodyDataObjCount == 0)
                                {
                                    bodyDataObjCount++;
                                    bodyDataObj = new List<PrintingDataObjects>()
                            {
                                new PrintingDataObjects { Name = "Body1",ObjList =bodyDataObj}
                            };
                                }
                            }
                            PrintWorkerNewForGBPanels pw = new PrintWorkerNewForGBPanels(headerDataObj, bodyDataObj, printVariation, i);
                            pw.FillingProcess(printFormatData);
                            GetNoOfCopiesIsPrintedData(Convert.ToInt32(printFormatData.NoOfCopies), printFormatData.PrintFormatDataXEle, printOptionsDataSource.Count());
                            if (i == 0)
                            {
                                printDocuments.AddRange(pw.printDocList);
                                advDocuments.AddRange(pw.advprintDocList);
                            }
                        }
                        SendWhatsappMessageAfterPrint(printDocuments, advDocuments, headerDataObj, footerDataObj, printVariation);

                    }

                }

            }
            else
            {
                // Grid fallback: prints the TableView using the generated designs. With no report
                // columns it only shows the no-format message.
                if (columnsList.Count() > 0)
                {
                    AdvancedPrintProcessIfPrintOptionsDataSourceCountOnlyOne(tableview, printOptionsDataSource, headerDataObj);
                }
                else
                {
                    MessageBox.Show("There are No Print formats to Print Transaction.", MessageType.Information.ToString());

                }
            }
            return _printFormatProcess;
        }

        #endregion
        #region Advanced Print

        /// <summary>
        /// Prints a grid report without consulting stored designs. It always builds the design from
        /// the menu's XML file or the built-in template and, when there are report columns, opens
        /// the grid print preview. The result stays false on every path.
        /// </summary>
        public bool ReportAdvPrintProcess(object headerDataObj, IEnumerable<object> columnsList, TableView tableview, IEnumerable<object> reportoptionsList)
        {
            bool _reportPrintProcess = false;
            ObservableCollection<PrintOptionsData> printOptionsDataSource = new ObservableCollection<PrintOptionsData>();

            // A non-dictionary header is replaced by an empty one, so option labels show captions
            // with blank values.
            Dictionary<string, object> reportHeaderData = headerDataObj as Dictionary<string, object>;
            if (reportHeaderData == null) { reportHeaderData = new Dictionary<string, object>(); }
            XElement xele = PrintProcessFromFileIfThereAreNoPrintDesignsForReports(columnsList, reportHeaderData, reportoptionsList);
            if (xele.HasElements)
            {
                GetPrintFormatsData(xele, printOptionsDataSource);
            }
            // With an empty design list, the called method still fetches company info but opens no
            // preview.
            if (columnsList.Count() > 0)
            {
                AdvancedPrintProcessIfPrintOptionsDataSourceCountOnlyOne(tableview, printOptionsDataSource, headerDataObj);
            }
            return _reportPrintProcess;
        }

        /// <summary>
        /// Fetches company info once, then for each design builds a header DataTemplate from its
        /// Header section, prepares the grid's columns, and opens a modal DevExpress print preview
        /// of the TableView. Pages are A4 with 20-unit margins, in landscape when advPrintMode is
        /// 1. One preview opens per design; an exception while building or showing one is shown as
        /// a message and the loop continues.
        /// </summary>
        private void AdvancedPrintProcessIfPrintOptionsDataSourceCountOnlyOne(TableView tableView, ObservableCollection<PrintOptionsData> printOptionsDataSource, object headerDataObj)
        {
            XElement companyInfoDataXEle = new XElement("CompanyInfo");

            ModeHelper modeHelper = new ModeHelper();
            // Company info is fetched when ModeHelper.ModeValidation passes or a network is
            // available. Otherwise the empty CompanyInfo element gives CompanyInfo header fields
            // no value, and they are left out.
            if (modeHelper.ModeValidation() || NetworkInterface.GetIsNetworkAvailable())
            {
                companyInfoDataXEle = GetCompanyInfoDataXEle();
            }
            // Every design works on the same TableView, so column settings made for one design
            // remain for the next.
            foreach (var printformatData in printOptionsDataSource)
            {
                DataTemplate headerTemplate = CreateDataTemplate(printformatData.PrintFormatDataXEle, companyInfoDataXEle, headerDataObj);
                RemoveUnnecessaryColumnsFromTableView(tableView, printformatData.PrintFormatDataXEle);

                // The link prints the grid view itself, so the column changes made just above
                // appear in the output.
                PrintableControlLink link = new PrintableControlLink(tableView);
              
                if (link != null)
                {
                    try
                    {
                        if (advPrintMode == 1)
                        {

                            link.Landscape = true;
                        }
                        // Paper is always A4; only the orientation varies.
                        link.PaperKind = PaperKind.A4;
                        var margin = new System.Drawing.Printing.Margins();
                        margin.Left = 20;
                        margin.Right = 20;
                        margin.Top = 20;
                        margin.Bottom = 20;
                       
                        link.Margins = margin;
                        link.ReportHeaderTemplate = headerTemplate;
                        link.ReportHeaderData = headerDataObj;
                        // CreateDocument builds the pages before the modal preview, owned by the
                        // application's main window, opens.
                        link.CreateDocument();
                        Window win = Application.Current.MainWindow;
                        link.ShowPrintPreviewDialog(win);
                        
                    }
                    catch (Exception caughtException)
                    {
                        MessageBox.Show(caughtException.Message);
                    }
                }


            }
        }

        /// <summary>
        /// Replaces the grid's columns with colList in list order, setting VisibleIndex 0, 1, 2 and
        /// so on to match each insertion position. A null view leaves everything unchanged.
        /// </summary>
        private void ReassignTableViewColumns(TableView tableView, List<GridColumn> colList)
        {
            if (tableView != null)
            {
                tableView.Grid.Columns.Clear();
                int i = 0;
                foreach (GridColumn col in colList)
                {
                    col.VisibleIndex = i;
                    tableView.Grid.Columns.Insert(i, col);
                    i++;
                }
            }
        }
        /// <summary>
        /// Prepares the grid for printing: it makes sure an RNo column exists and is visible and
        /// renumbers VisibleIndex in collection order. Columns whose Tag exposes a DataType
        /// property get new edit settings: numeric kinds get right-aligned numeric masks with
        /// decimal places from the session, and other kinds wrap text. Columns without a Tag keep
        /// their settings.
        /// </summary>
        private void RemoveUnnecessaryColumnsFromTableView(TableView tableView,XElement printDesignXele)
        {
            List<GridColumn> removalList = new List<GridColumn>();
            List<string> columnNamesList = GetBodyCloumnsNamesList(printDesignXele);
            
            if (tableView != null)
            {
                int i = 0;
                // A missing RNo column is added. It is appended last, so the loop that follows
                // overwrites its VisibleIndex.
                var rNoList = tableView.Grid.Columns.Where(x => x.FieldName.Equals("RNo")).ToList();
                if (rNoList != null && rNoList.Count == 0)
                {
                    GridColumn gCol = new GridColumn();
                    gCol.FieldName = "RNo";
                    gCol.VisibleIndex = i++;
                    var col = gCol;
                    tableView.Grid.Columns.Add(col);
                }
                foreach (var col in tableView.Grid.Columns)
                {
                    if (col.FieldName.Equals("RNo"))
                    {
                        col.Visible = true;
                    }
                    // VisibleIndex is incremented before it is assigned, so numbering starts at 1,
                    // or at 2 when RNo was just added. For example, three existing columns plus a
                    // new RNo get 2, 3, 4 and 5.
                    i++;
                    col.VisibleIndex = i;
                    if (col.Tag != null)
                    {


                        var tag = col.Tag;
                        if(tag!=null)
                        {
                            TextEditSettings te = new TextEditSettings();
                            string dataType = string.Empty;
                            // DataType is read by reflection, so any Tag type with such a property
                            // works. A Tag without one leaves the type empty and takes the
                            // text-wrapping branch.
                            PropertyInfo prop = tag.GetType().GetProperty("DataType");
                            if (prop != null)
                            {
                                dataType = prop.GetValue(tag, null).ToString();
                            }
                            // Decimal, Qty, Amount and Rate share the numeric setup; plain Decimal
                            // borrows the Amount converter and decimal places.
                            if (dataType.Equals("Decimal") || dataType.Equals("Qty") || dataType.Equals("Amount")|| dataType.Equals("Rate"))
                            {


                                te.HorizontalContentAlignment = DevExpress.Xpf.Editors.Settings.EditSettingsHorizontalAlignment.Right;
                                te.MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;
                                te.MaskUseAsDisplayFormat = true;

                                if (dataType.Equals("Qty"))
                                {
                                    te.DisplayTextConverter = new PrintQtyConverter();
                                    // The mask is N plus the session's decimal places. For
                                    // example, 3 quantity places give N3, which shows 12.5 as
                                    // 12.500.
                                    te.Mask = "N" + LoginUserSessionForDataLib._qtyDecimalPlaces;
                                }
                                else if (dataType.Equals("Amount"))
                                {
                                    te.DisplayTextConverter = new PrintAmountConverter();
                                    te.Mask = "N" + LoginUserSessionForDataLib._amountDecimalPlaces;
                                }
                                else if (dataType.Equals("Rate"))
                                {
                                    te.DisplayTextConverter = new PrintRateConverter();
                                    te.Mask = "N" + LoginUserSessionForDataLib._rateDecimalPlaces;
                                }
                                else
                                {
                                    te.DisplayTextConverter = new PrintAmountConverter();
                                    te.Mask = "N" + LoginUserSessionForDataLib._amountDecimalPlaces;
                                }
                                // A CultureInfo created with the constructor has a writable
                                // NumberFormat, so clearing both group separators works. This
                                // removes thousands grouping from masked values: N2 shows
                                // 1234567.5 as 1234567.50.
                                System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("hi-IN"); // IN = india
                                System.Globalization.NumberFormatInfo numberFormat = cultureInfo.NumberFormat;
                                numberFormat.CurrencyGroupSeparator = ("");
                                numberFormat.NumberGroupSeparator = ("");

                                te.MaskCulture = cultureInfo;
                                te.MaskUseAsDisplayFormat = true;

                            }
                            else
                            {
                                te.TextWrapping = TextWrapping.Wrap;
                            }
                            // Each visit replaces the column's EditSettings with a fresh
                            // TextEditSettings.
                            col.EditSettings = te;
                        }
                     
                    }
                    
                    removalList.Add(col);
                }
            }
        }
        /// <summary>
        /// Removes each listed column from the grid, skipping a column whose FieldName is exactly
        /// Rno.
        /// </summary>
        private void RemoveCol(List<GridColumn> list, TableView tableView)
        {
            foreach (var col in list)
            {
                if (col.FieldName != "Rno")
                {
                    tableView.Grid.Columns.Remove(col);
                }
            }
        }
        #endregion
        /// <summary>
        /// Returns the Name attribute of each column definition inside Body1 sections. Sections lie
        /// three levels below the given format row (wrapper, design, section), and columns sit
        /// inside Body1's child containers such as Columns. Null or childless input gives an empty
        /// list.
        /// </summary>
        private List<string> GetBodyCloumnsNamesList(XElement printDesignXele)
        {
            List<string> list = new List<string>();
            if (printDesignXele != null && printDesignXele.HasElements)
            {
                foreach (var xele in printDesignXele.Elements().Elements().Elements())
                {

                    if (xele.Name.ToString() == "Body1")
                    {
                        foreach (var cXele in xele.Elements().Elements())
                        {
                            if (cXele.Attribute("Name") != null)
                            {
                                list.Add(cXele.Attribute("Name").Value);
                            }
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Builds the report header as a DataTemplate from the design's Header section. Fields are
        /// grouped into horizontal rows by Top, rows are stacked vertically in Top order, and each
        /// field becomes a TextEdit. CompanyInfo fields show the companyXele attribute named by
        /// Title, fields with a Value show that fixed text, and other fields with a Title bind to
        /// Content.&lt;Title&gt;. Header titles are first rewritten in place by
        /// GetModifedBindingsOfHeader.
        /// </summary>
        public DataTemplate CreateDataTemplate(XElement printDesignXele,XElement companyXele, object headerDataObj)
        {
            printDesignXele=GetModifedBindingsOfHeader(printDesignXele, headerDataObj);
            DataTemplate template = new DataTemplate();
            // The outer vertical panel stacks the rows and leaves a 10-unit gap below the header.
            FrameworkElementFactory outerPanel = new FrameworkElementFactory(typeof(StackPanel));
            outerPanel.SetValue(StackPanel.OrientationProperty, Orientation.Vertical);
            outerPanel.SetValue(StackPanel.MarginProperty, new Thickness(0, 0, 0, 10));

            double _topTemp = 0;
            // Sections lie three levels below the format row; only the Header section is used.
            foreach (var xele in printDesignXele.Elements().Elements().Elements())
            {

                if (xele.Name.ToString() == "Header")
                {
                    foreach (var hXele in xele.Elements())
                    {
                        // Distinct Top values of this header group's fields, sorted ascending
                        // below; each value becomes one horizontal row.
                        var topList = hXele.Elements().Where(x => x.Attribute("Top") != null).Select(x => Convert.ToInt32(x.Attribute("Top").Value)).Distinct().ToList();
                        if (topList != null && topList.Count > 0)
                        {
                            topList = topList.OrderBy(x => x).ToList();
                            foreach (int _top in topList)
                            {
                                // Fields on the row without a Left attribute are dropped; the rest
                                // are placed left to right.
                                var tList = hXele.Elements().Where(x => x.Attribute("Top") != null && Convert.ToInt32(x.Attribute("Top").Value).Equals(_top) && x.Attribute("Left")!=null).ToList();
                                tList = tList.OrderBy(x => Convert.ToInt32(x.Attribute("Left").Value)).ToList();
                                if (tList != null && tList.Count > 0)
                                {
                                    FrameworkElementFactory stackPanel = new FrameworkElementFactory(typeof(StackPanel));
                                    stackPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
                                    double _leftTemp = 0; 
                                    // Every field in tList shares the same Top, so the first one's
                                    // value is the row's top.
                                    double currentRowTop = tList.Select(x => Convert.ToDouble(x.Attribute("Top").Value)).ToList()[0];
                                    double bheight = 0;
                                    // The tallest field on the row decides how far below it the
                                    // next row must start.
                                    var bheightList = tList.Where(x => x.Attribute("Height") != null).Select(x => Convert.ToDouble(x.Attribute("Height").Value)).OrderByDescending(x => x).ToList();
                                    if (bheightList != null && bheightList.Count > 0)
                                    {
                                        bheight = bheightList[0];
                                    }
                                    foreach (var dataXele in tList)
                                    {

                                       
                                        if (dataXele.Attribute("Type") != null && dataXele.Attribute("Type").Value == "CompanyInfo"
                                            && dataXele.Attribute("Title")!=null)
                                        {
                                            // Reads the company attribute named by the field's
                                            // Title from the first company element that has it.
                                            // With no match the field is left out, and the
                                            // horizontal edge does not move.
                                            List<string> companyValue = companyXele.Elements().Where(x => x.Attribute(dataXele.Attribute("Title").Value) != null).Select(x => x.Attribute(dataXele.Attribute("Title").Value).Value).ToList();
                                            if(companyValue!=null && companyValue.Count > 0)
                                            {
                                                FrameworkElementFactory txtPanel = new FrameworkElementFactory(typeof(TextEdit));
                                                txtPanel.SetValue(TextEdit.EditValueProperty, companyValue[0]);
                                                txtPanel.SetValue(TextEdit.TextWrappingProperty, TextWrapping.Wrap);
                                                if (dataXele.Attribute("FontStyle") != null)
                                                {
                                                    if (dataXele.Attribute("FontStyle").Value == "Bold")
                                                    {
                                                        txtPanel.SetValue(TextEdit.FontWeightProperty, FontWeights.Bold);
                                                    }
                                                }
                                                if (dataXele.Attribute("FontSize") != null)
                                                {
                                                    txtPanel.SetValue(TextEdit.FontSizeProperty, Convert.ToDouble(dataXele.Attribute("FontSize").Value));

                                                }
                                                if (dataXele.Attribute("Width") != null)
                                                {
                                                    txtPanel.SetValue(TextEdit.WidthProperty, Convert.ToDouble(dataXele.Attribute("Width").Value));
                                                }
                                                if (dataXele.Attribute("Height") != null)
                                                {
                                                    txtPanel.SetValue(TextEdit.MinHeightProperty, Convert.ToDouble(dataXele.Attribute("Height").Value));
                                                }
                                                if (dataXele.Attribute("Left") != null)
                                                {
                                                    // Horizontal placement is relative: the margin is
                                                    // Left minus the right edge of the previous field.
                                                    // For example, a field at Left 30, Width 100 gets
                                                    // margin 30 and moves the edge to 130; a next field
                                                    // at Left 200 then gets margin 70. A positioned
                                                    // field must also have Width, since the edge is
                                                    // computed from it.
                                                    var _leftt = Convert.ToDouble(dataXele.Attribute("Left").Value) - _leftTemp;

                                                    txtPanel.SetValue(TextEdit.MarginProperty, new Thickness(_leftt, 0, 0, 0));

                                                    _leftTemp = Convert.ToDouble(dataXele.Attribute("Left").Value) + Convert.ToDouble(dataXele.Attribute("Width").Value);
                                                }

                                                stackPanel.AppendChild(txtPanel);
                                            }
                                        }
                                        else if (dataXele.Attribute("Value") != null && !string.IsNullOrEmpty(dataXele.Attribute("Value").Value))
                                        {
                                            FrameworkElementFactory txtPanel = new FrameworkElementFactory(typeof(TextEdit));


                                            txtPanel.SetValue(TextEdit.EditValueProperty, dataXele.Attribute("Value").Value);
                                            txtPanel.SetValue(TextEdit.TextWrappingProperty, TextWrapping.Wrap);
                                            if (dataXele.Attribute("DefaultPrinting") != null)
                                            {
                                                // DefaultPrinting=1 marks generated title lines such
                                                // as the menu name and company address. These are
                                                // centered within their width instead of being
                                                // offset by Left, and they leave the horizontal edge
                                                // unchanged.
                                                if (dataXele.Attribute("DefaultPrinting").Value == "1")
                                                {
                                                    txtPanel.SetValue(TextEdit.HorizontalContentAlignmentProperty, HorizontalAlignment.Center);
                                                }
                                                else if (dataXele.Attribute("Left") != null)
                                                {
                                                    var _leftt = Convert.ToDouble(dataXele.Attribute("Left").Value) - _leftTemp;

                                                    txtPanel.SetValue(TextEdit.MarginProperty, new Thickness(_leftt, 0, 0, 0));

                                                    _leftTemp = Convert.ToDouble(dataXele.Attribute("Left").Value) + Convert.ToDouble(dataXele.Attribute("Width").Value);
                                                }
                                                    
                                            }
                                            else if (dataXele.Attribute("Left") != null)
                                            {
                                                var _leftt = Convert.ToDouble(dataXele.Attribute("Left").Value) - _leftTemp;

                                                txtPanel.SetValue(TextEdit.MarginProperty, new Thickness(_leftt, 0, 0, 0));

                                                _leftTemp = Convert.ToDouble(dataXele.Attribute("Left").Value) + Convert.ToDouble(dataXele.Attribute("Width").Value);
                                            }
                                            if (dataXele.Attribute("FontStyle") != null)
                                            {
                                                if (dataXele.Attribute("FontStyle").Value == "Bold")
                                                {
                                                    txtPanel.SetValue(TextEdit.FontWeightProperty, FontWeights.Bold);
                                                }
                                            }
                                            if (dataXele.Attribute("FontSize") != null)
                                            {
                                                txtPanel.SetValue(TextEdit.FontSizeProperty, Convert.ToDouble(dataXele.Attribute("FontSize").Value));

                                            }
                                            if (dataXele.Attribute("Width") != null)
                                            {
                                                txtPanel.SetValue(TextEdit.WidthProperty, Convert.ToDouble(dataXele.Attribute("Width").Value));
                                            }
                                            if (dataXele.Attribute("Height") != null)
                                            {
                                                txtPanel.SetValue(TextEdit.MinHeightProperty, Convert.ToDouble(dataXele.Attribute("Height").Value));
                                            }
                                           

                                            stackPanel.AppendChild(txtPanel);
                                        }
                                        else if (dataXele.Attribute("Title") != null && !string.IsNullOrEmpty(dataXele.Attribute("Title").Value))
                                        {
                                            FrameworkElementFactory txtPanel = new FrameworkElementFactory(typeof(TextEdit));
                                            // The binding path is Content plus the rewritten
                                            // Title, for example Content.Party.BaseData.Name, read
                                            // one way from the template's data context.
                                            txtPanel.SetBinding(TextEdit.EditValueProperty, new Binding("Content." + dataXele.Attribute("Title").Value) { Mode = BindingMode.OneWay });
                                            txtPanel.SetValue(TextEdit.TextWrappingProperty, TextWrapping.Wrap);
                                            if (dataXele.Attribute("FontStyle") != null)
                                            {
                                                if (dataXele.Attribute("FontStyle").Value == "Bold")
                                                {
                                                    txtPanel.SetValue(TextEdit.FontWeightProperty, FontWeights.Bold);
                                                }
                                            }
                                            if (dataXele.Attribute("FontSize") != null)
                                            {
                                                txtPanel.SetValue(TextEdit.FontSizeProperty, Convert.ToDouble(dataXele.Attribute("FontSize").Value));

                                            }
                                            if (dataXele.Attribute("Width") != null)
                                            {
                                                txtPanel.SetValue(TextEdit.WidthProperty, Convert.ToDouble(dataXele.Attribute("Width").Value));
                                            }
                                            if (dataXele.Attribute("Height") != null)
                                            {
                                                txtPanel.SetValue(TextEdit.MinHeightProperty, Convert.ToDouble(dataXele.Attribute("Height").Value));
                                            }
                                            // Bound fields are offset only when they have both
                                            // Left and Top; otherwise they sit right after the
                                            // previous field.
                                            if (dataXele.Attribute("Left") != null && dataXele.Attribute("Top") != null)
                                            {
                                                var _leftt = Convert.ToDouble(dataXele.Attribute("Left").Value) - _leftTemp;

                                                txtPanel.SetValue(TextEdit.MarginProperty, new Thickness(_leftt, 0, 0, 0));

                                                _leftTemp = Convert.ToDouble(dataXele.Attribute("Left").Value) + Convert.ToDouble(dataXele.Attribute("Width").Value);
                                            }

                                            stackPanel.AppendChild(txtPanel);

                                        }
                                    }
                                    // Vertical spacing is also relative: the row's top minus the
                                    // lowest bottom seen so far. For example, a row at Top 0 whose
                                    // tallest field is 25 high sets the bottom to 25, so a row at
                                    // Top 30 then gets a top margin of 5. Overlapping rows produce
                                    // a negative margin.
                                    double diff = currentRowTop - _topTemp;
                                    
                                    stackPanel.SetValue(StackPanel.MarginProperty, new Thickness(0, diff, 0, 0));
                                    // The bottom only moves down, so a shorter later row cannot
                                    // pull it back up.
                                    if(currentRowTop + bheight > _topTemp)
                                    {
                                        _topTemp = currentRowTop + bheight;
                                    }
                                    outerPanel.AppendChild(stackPanel);
                                }
                            }
                        }
                    }
                }
            }

            template.VisualTree = outerPanel;
            return template;
        }
        /// <summary>
        /// Rewrites each non-empty Title of the header fields into a binding path through
        /// GetBindingMenmeder and returns the same element. The change is made in place on the
        /// design XML kept in PrintOptionsData. Applying it again leaves paths unchanged, because a
        /// dotted path is not a property name.
        /// </summary>
        private XElement GetModifedBindingsOfHeader(XElement printDesignXele, object headerDataObj)
        {
            foreach (var xele in printDesignXele.Elements().Elements().Elements())
            {

                if (xele.Name.ToString() == "Header")
                {
                    // Header fields are the grandchildren of the Header section, that is, the
                    // children of its group elements such as GBHeader.
                    foreach (var hXele in xele.Elements().Elements())
                    {
                        if (hXele.Attribute("Title") != null && !string.IsNullOrEmpty(hXele.Attribute("Title").Value))
                        {
                            hXele.SetAttributeValue("Title", GetBindingMenmeder(headerDataObj, hXele.Attribute("Title").Value));
                        }
                    }
                }
            }

            return printDesignXele;

        }
        /// <summary>
        /// Turns a header property name into a binding path based on the property's declared type:
        /// CommonMstData and MstType get .Name, and the listed master-data types get
        /// .BaseData.Name. Anything else, including names the object lacks, is returned unchanged.
        /// For example, a property Party of type PartyMstData gives Party.BaseData.Name.
        /// </summary>
        public string GetBindingMenmeder(object obj, string pname)
        {
            PropertyInfo prop = obj.GetType().GetProperty(pname);

            if (prop != null)
            {
                Type meder = prop.PropertyType;
                if (meder.Name == "CommonMstData" || meder.Name == "MstType")
                {
                    return pname + ".Name";
                }
                else if (meder.Name == "PartyMstData" || meder.Name == "ItemMstData"
                    || meder.Name == "SizeSetSizesData" || meder.Name == "HotelRoomTypesMstData" || meder.Name == "VehicleMstData" || meder.Name == "BarcodePolicyMstData")
                {
                    return pname + ".BaseData.Name";
                }
                else
                {
                    return pname;
                }
            }

            else
            {
                return pname;
            }
        }
        public void GetNoOfCopiesIsPrintedData(int noOfCopies, XElement designXEle, int printDesignsCount)
        {
            // Resets every IsPrinted attribute equal to 1 back to 0 in the Header and Footer
            // groups and their fields, and in the rows of Body and of every section whose name
            // contains Body. Nothing changes for a single copy of a single design, and the
            // attribute is never added where it is missing.
            if (noOfCopies > 1 || printDesignsCount > 1)
            {

                // Header and Footer groups are the children of those sections, and their fields
                // are the grandchildren.
                foreach (var xele in designXEle.Elements().Elements().Elements("Header").Elements())
                {
                    if (xele.Attribute("IsPrinted") != null)
                    {
                        if (xele.Attribute("IsPrinted").Value == "1")
                        {
                            xele.Attribute("IsPrinted").Value = "0";
                        }
                    }
                    foreach (XElement xele2 in xele.Elements())
                    {
                        if (xele2.Attribute("IsPrinted") != null)
                        {
                            if (xele2.Attribute("IsPrinted").Value == "1")
                            {
                                xele2.Attribute("IsPrinted").Value = "0";
                            }
                        }
                    }
                }

                // Sections named Body keep their row elements inside a Rows child.
                foreach (var xele in designXEle.Elements().Elements().Elements("Body").Elements("Rows").Elements())
                {
                    if (xele.Attribute("IsPrinted") != null)
                    {
                        if (xele.Attribute("IsPrinted").Value == "1")
                        {
                            xele.Attribute("IsPrinted").Value = "0";
                        }
                    }
                }
                // Matches every section whose name contains Body, such as Body1 and Body2.
                // Sections named plain Body are visited a second time, which leaves them
                // unchanged.
                var elementsXlist = designXEle.Elements().Elements().Elements().ToList();
                if (elementsXlist != null && elementsXlist.Count > 0)
                {
                    foreach (XElement xEle in elementsXlist)
                    {
                        if (xEle.Name.ToString().Contains("Body"))
                        {
                            string bodyName = xEle.Name.ToString();
                            foreach (var xele in designXEle.Elements().Elements().Elements(bodyName))
                            {
                                foreach (XElement xele2 in xele.Elements("Rows").Elements().ToList())
                                {
                                    if (xele2.Attribute("IsPrinted") != null)
                                    {
                                        if (xele2.Attribute("IsPrinted").Value == "1")
                                        {
                                            xele2.Attribute("IsPrinted").Value = "0";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                foreach (var xele in designXEle.Elements().Elements().Elements("Footer").Elements())
                {
                    if (xele.Attribute("IsPrinted") != null)
                    {
                        if (xele.Attribute("IsPrinted").Value == "1")
                        {
                            xele.Attribute("IsPrinted").Value = "0";
                        }
                    }
                    foreach (XElement xele2 in xele.Elements())
                    {
                        if (xele2.Attribute("IsPrinted") != null)
                        {
                            if (xele2.Attribute("IsPrinted").Value == "1")
                            {
                                xele2.Attribute("IsPrinted").Value = "0";
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Adds one PrintOptionsData for each child of the root, each being a format row, and
        /// stores that row element by reference. Later edits to the design XML are therefore seen
        /// through the option.
        /// </summary>
        public void GetPrintFormatsData(XElement printDataXEle, ObservableCollection<PrintOptionsData> printOptionsDataSource)
        {
            foreach (var dataxele in printDataXEle.Elements())
            {
                var optionsData = GetPrintFormatData(dataxele);
                optionsData.PrintFormatDataXEle = dataxele;
                printOptionsDataSource.Add(optionsData);
            }
        }
        /// <summary>
        /// Maps one format row. PrintFormatName and NoOfCopies must be present or .Value throws.
        /// PrintMode defaults to LaserPrint when missing or empty, and DefaultPrinter falls back to
        /// the system default printer. DoNotShowPromptWhilePrinting is read from the first design
        /// element under the row and is left at the PrintOptionsData default when absent.
        /// </summary>
        PrintOptionsData GetPrintFormatData(XElement dataXEle)
        {
           
            PrintOptionsData printOptionsData = new PrintOptionsData();
            printOptionsData.PrintFormatName = dataXEle.Attribute("PrintFormatName").Value;
            printOptionsData.NoOfCopies = dataXEle.Attribute("NoOfCopies").Value;
            if (dataXEle.Attribute("PrintMode") != null && !string.IsNullOrEmpty(dataXEle.Attribute("PrintMode").Value))
            {
                printOptionsData.PrintMode = dataXEle.Attribute("PrintMode").Value;
            }
            else
            {
                printOptionsData.PrintMode = FusilPrintMode.LaserPrint.ToString();
            }
            // The PrintDocument is created only to read the default printer name from its
            // settings.
            PrintDocument printDoc = new PrintDocument();
            if (dataXEle.Attribute("DefaultPrinter") != null)
            {
                if (!string.IsNullOrEmpty(dataXEle.Attribute("DefaultPrinter").Value))
                {
                    printOptionsData.DefaultPrinter = dataXEle.Attribute("DefaultPrinter").Value;
                }
                else
                {
                    string str = printDoc.PrinterSettings.PrinterName;
                    printOptionsData.DefaultPrinter = str;
                }
            }
            else
            {
                string str = printDoc.PrinterSettings.PrinterName;
                printOptionsData.DefaultPrinter = str;
            }
            var xeleList = dataXEle.Elements().Elements().ToList();
            if (xeleList != null && xeleList.Count > 0)
            {
                if (xeleList[0].Attribute("DoNotShowPromptWhilePrinting") != null)
                {
                    printOptionsData.DoNotShowPromptWhilePrinting = Convert.ToInt32(xeleList[0].Attribute("DoNotShowPromptWhilePrinting").Value);
                }
            }
            return printOptionsData;
        }

        #region Print Without Print Design

        /// <summary>
        /// Looks for BaseDirectory\DefaultPrintFormats\&lt;menu item name&gt;.xml and, when it
        /// exists, wraps its content as a single format row. If the folder or file is missing, a
        /// design is generated from the report columns, header data and options instead. A file
        /// that fails to parse or lacks a required attribute shows the error and leaves the empty
        /// PrintFormatData root, so no design is produced.
        /// </summary>
        private XElement PrintProcessFromFileIfThereAreNoPrintDesignsForReports(IEnumerable<object> visibileReportColumnsList, Dictionary<string, object> reportHeaderData, IEnumerable<object> reportoptionsList)
        {
            XElement reportFormatXEle = new XElement("PrintFormatData");
            string _defaultPrintDirectory = AppDomain.CurrentDomain.BaseDirectory + "DefaultPrintFormats";

            DirectoryInfo directry = new DirectoryInfo(_defaultPrintDirectory);
            if (directry.Exists)
            {
                string _defaultAccountCategoriesFilePath = _defaultPrintDirectory + "\\" + _menuItemName + ".xml";

                if (File.Exists(_defaultAccountCategoriesFilePath))
                {
                    FileInfo file = new FileInfo(_defaultAccountCategoriesFilePath);
                    // The whole file is read as text before it is parsed.
                    string a = file.OpenText().ReadToEnd();
                    try
                    {
                        XElement xele = XElement.Parse(a);
                        reportFormatXEle = GetPrintFormatXElementAsSQL(xele, reportFormatXEle);
                    }

                    catch (Exception ex) { MessageBox.Show(ex.Message, MessageType.Information.ToString()); }
                }
                else
                {
                    reportFormatXEle = GetPrintWithoutPrintDesign(visibileReportColumnsList, reportHeaderData, reportoptionsList);
                }
            }
            else
            {
                reportFormatXEle = GetPrintWithoutPrintDesign(visibileReportColumnsList, reportHeaderData, reportoptionsList); ;
            }
            return reportFormatXEle;
        }


        /// <summary>
        /// Rebuilds the database row shape around a design read from file. A PrintFomat element
        /// copies eight attributes from the design root and contains PrintFormat, which holds the
        /// design itself. Each of those eight attributes must exist on the file's root element.
        /// </summary>
        XElement GetPrintFormatXElementAsSQL(XElement printFormatXEle, XElement printFormatFinalXElement)
        {
            XElement columnNameXEle = new XElement("PrintFomat");
            columnNameXEle.Add(new XAttribute("MenuItemId", printFormatXEle.Attribute("MenuItemId").Value));
            columnNameXEle.Add(new XAttribute("MenuItemName", printFormatXEle.Attribute("MenuItemName").Value));
            columnNameXEle.Add(new XAttribute("PrintFormatName", printFormatXEle.Attribute("PrintFormatName").Value));
            columnNameXEle.Add(new XAttribute("PrintMode", printFormatXEle.Attribute("PrintMode").Value));
            columnNameXEle.Add(new XAttribute("DefaultPrinter", printFormatXEle.Attribute("DefaultPrinter").Value));
            columnNameXEle.Add(new XAttribute("NoOfCopies", printFormatXEle.Attribute("NoOfCopies").Value));
            columnNameXEle.Add(new XAttribute("IsDefault", printFormatXEle.Attribute("IsDefault").Value));
            columnNameXEle.Add(new XAttribute("UserId", printFormatXEle.Attribute("UserId").Value));
            // Passing the parsed element as content nests the whole design under the PrintFormat
            // wrapper.
            XElement _xelement = new XElement("PrintFormat", printFormatXEle);
            columnNameXEle.Add(_xelement);

            printFormatFinalXElement.Add(columnNameXEle);
            return printFormatFinalXElement;
        }

        /// <summary>
        /// Produces a complete design for a grid report. It takes the stored format for the
        /// CompanyInfo menu id, or the built-in template when that is empty, fills the body
        /// sections with the visible columns, and builds or extends the header with company lines,
        /// the menu name and the report option values. It then moves the body sections to start
        /// below the header.
        /// </summary>
        private XElement GetPrintWithoutPrintDesign(IEnumerable<object> visibileReportColumnsList, Dictionary<string, object> reportHeaderData, IEnumerable<object> reportoptionsList)
        {
            string Dataresult = string.Empty;
            XElement xele = new XElement("Data");

            // This lookup uses the CompanyInfo menu id, not the report's own menu id.
            XElement _printFormat = new XElement("PrintFormat", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.CompanyInfo)));
            Dataresult = new
            DataConnHelper().GetResultFromDataBase(SPName.UDSP_GetPrintFormatsByMenuItemNameUserNameForPrint.ToString(), _printFormat, TransType.P.ToString());
            if (!string.IsNullOrEmpty(Dataresult))
            {
                XElement xEle = XElement.Parse(Dataresult);
                if (xEle.HasElements)
                {
                    xele = xEle;
                }
                else
                {
                    // The built-in template opens an orientation dialog. Cancelling returns an
                    // empty string, which leaves the empty Data element.
                    string defaultStr = GetDefaultPrintFormatSyntax();
                    if (!string.IsNullOrEmpty(defaultStr))
                    {
                        xele = XElement.Parse(defaultStr);
                    }
                }
            }
            else
            {
                // No stored format: the built-in template dialog runs here too, and cancelling
                // returns the empty Data element unchanged.
                string xeleStr = GetDefaultPrintFormatSyntax();
                if (!string.IsNullOrEmpty(xeleStr))
                {
                    xele = XElement.Parse(xeleStr);
                }
            }
            // With no design at all, the empty Data element is returned and callers find no
            // formats.
            if (xele.HasElements)
            {
                int landScape = 0;
                // Landscape is read from the design element. The portrait template has no such
                // attribute, so the value stays 0.
                foreach (var xEle in xele.Elements().Elements().Elements())
                {
                    if (xEle.Name.ToString() == "PrintFormatData" && xEle.Attribute("Landscape") != null)
                    {
                        int.TryParse(xEle.Attribute("Landscape").Value, out landScape);
                    }
                }
                List<XElement> columnXeleList = GetColumnsXElementList(visibileReportColumnsList);
                // Sections named exactly Body get GenerateAutoFooter=1, and the column list is
                // appended to each of their children. LINQ to XML copies an element that already
                // has a parent when it is added again, so one column list can be added in several
                // places.
                foreach (var node in xele.Elements().Elements().Elements().Elements("Body"))
                {
                    node.Add(new XAttribute("GenerateAutoFooter", 1));
                    foreach (var xEle in node.Elements())
                    {
                        xEle.Add(columnXeleList);
                    }
                }
                int _bodyLineNo = 1;
                // The name argument is evaluated once when the loop starts, so this loop visits
                // Body1 sections; incrementing _bodyLineNo inside does not change the sequence.
                foreach (var node in xele.Elements().Elements().Elements().Elements("Body" + _bodyLineNo))
                {
                    node.Add(new XAttribute("GenerateAutoFooter", 1));
                    foreach (var xEle in node.Elements())
                    {
                        // If the section has no Columns child, one is created holding the column
                        // list and the current child is skipped; otherwise an existing empty
                        // Columns child is filled. The built-in template's empty <Columns/> is
                        // filled by the second case.
                        var columnxEleList = node.Elements().Where(x => x.Name.ToString().Equals("Columns")).ToList();
                        if (columnxEleList != null && columnxEleList.Count == 0)
                        {
                            XElement columnsXele = new XElement("Columns");
                            columnsXele.Add(columnXeleList);
                            node.Add(columnsXele);

                            continue;
                        }
                        if (xEle.Name.ToString().Equals("Columns"))
                        {
                            if (!xEle.HasElements)
                            {
                                xEle.Add(columnXeleList);
                            }
                        }
                    }
                    _bodyLineNo++;
                }

                // _top ends as the bottom of the generated header and becomes the start of the
                // body sections.
                double _top = 0;
                foreach (var node in xele.Elements().Elements().Elements().Elements("Header"))
                {
                    if (node.HasElements)
                    {
                        // For an existing header, options are appended below the lowest field of
                        // each GBHeader group, and no company lines are added.
                        foreach (var gbHeader in node.Elements())
                        {
                            if (gbHeader.Name.ToString().Equals("GBHeader"))
                            {
                                // Options start below the current lowest field, which GetMaxTop
                                // computes from Top and Height.
                                double mxTop = GetMaxTop(gbHeader);
                                _top = GetReportOptionsData(gbHeader, mxTop, reportHeaderData, reportoptionsList, landScape);
                            }
                        }
                    }
                    else
                    {
                        // An empty header gets a default group, followed in order by the company
                        // lines, the menu name and the option row. For example, with company name,
                        // Address1 and City present, lines sit at 30, 55 and 80, the menu name at
                        // 105, options at 130, and the body starts at 155.
                        XElement gbHeader = XElement.Parse("<GBHeader Left='30' Top='0' Height='300' Width='800' IsFooterTitle='0' BLLeft='0' BLTop='0' BLRight='0' BLBottom='0'/> ");
                        node.Add(gbHeader);
                        foreach (XElement item in node.Elements())
                        {
                            if (item.Name.ToString().Equals("GBHeader"))
                            {
                                double mxTop = GetMaxTop(item);

                                mxTop = AddCompanyProperties(item, mxTop, landScape);

                                _top = GetReportOptionsData(item, mxTop, reportHeaderData, reportoptionsList, landScape);
                            }
                        }
                    }
                }

                int _bodyLineNoForTop = 1;

                // As above, only the Body1 name is used; each such section with a Top attribute is
                // moved to the header bottom.
                foreach (var node in xele.Elements().Elements().Elements().Elements("Body" + _bodyLineNoForTop))
                {
                    if (node.Attribute("Top") != null)
                    {
                        node.Attribute("Top").Value = _top.ToString();
                    }
                    _bodyLineNoForTop++;
                }

                // Sections named Body are moved to the header bottom in the same way.
                foreach (var node in xele.Elements().Elements().Elements().Elements("Body"))
                {



                    if (node.Attribute("Top") != null)
                    {
                        node.Attribute("Top").Value = _top.ToString();
                    }
                    _bodyLineNoForTop++;
                }

            }
            return xele;
        }

        /// <summary>
        /// Turns the visible report columns into ColumnName definitions for a body section. A fixed
        /// RNo column, 35 wide, always comes first. Each column object supplies Total, Width,
        /// DataType, Caption and ColumnName by reflection. Caption falls back to the column name,
        /// AmountText columns never request a total, and report columns named RNo or Rno are
        /// skipped so the row number is not doubled.
        /// </summary>
        private List<XElement> GetColumnsXElementList(IEnumerable<object> visibileReportColumnsList)
        {
            List<XElement> columnXeleList = new List<XElement>();
            // RNo is defined with zero decimal places and a non-numeric type, unlike the 2 places
            // given to generated columns.
            XElement xeleCols = XElement.Parse(@"<ColumnName Title='RNo' Name='RNo' Caption='RNo' ColumnHeaderAlignment='Left' Alignment='Left' ColumnType='NonNumericColumn' DecimalPlaces='0' Width='35' FontSize='12' FontType='Tahoma' FontStyle='Regular' WordWrap='0' MultiLinePrint='0' PrintPageTotals='0' Hide='0' />");
            columnXeleList.Add(xeleCols);
            foreach (var colObj in visibileReportColumnsList)
            {

                XElement CreateXeleCols = XElement.Parse(@"<ColumnName Title='' Name='' Caption='' ColumnHeaderAlignment='Left' Alignment='Left' ColumnType='NonNumericColumn' DecimalPlaces='2' Width='100' FontSize='12' FontType='Tahoma' FontStyle='Regular' WordWrap='0' MultiLinePrint='0' PrintPageTotals='0' Hide='0' />");
                string total = string.Empty;
                PropertyInfo prop = colObj.GetType().GetProperty("Total");
                if (prop != null)
                {
                    total = prop.GetValue(colObj, null).ToString();
                }
                string width = string.Empty;
                PropertyInfo prop4 = colObj.GetType().GetProperty("Width");
                if (prop4 != null)
                {
                    width = prop4.GetValue(colObj, null).ToString();
                }
                string dataType = string.Empty;
                PropertyInfo prop1 = colObj.GetType().GetProperty("DataType");
                if (prop1 != null)
                {
                    dataType = prop1.GetValue(colObj, null).ToString();
                }
                string _caption = string.Empty;
                PropertyInfo prop2 = colObj.GetType().GetProperty("Caption");
                if (prop2 != null)
                {
                    _caption = (string)prop2.GetValue(colObj, null);
                }
                string fieldName = string.Empty;
                PropertyInfo prop3 = colObj.GetType().GetProperty("ColumnName");
                if (prop3 != null)
                {
                    fieldName = prop3.GetValue(colObj, null).ToString();
                }
                CreateXeleCols.Attribute("Name").Value = fieldName;
                CreateXeleCols.Attribute("Title").Value = fieldName;
                if (!string.IsNullOrEmpty(_caption))
                {
                    CreateXeleCols.Attribute("Caption").Value = _caption;
                }
                else
                {
                    CreateXeleCols.Attribute("Caption").Value = fieldName;
                }
                // Width is copied as text; a column object without Width sets it to the empty
                // string.
                CreateXeleCols.Attribute("Width").Value = width;


                if (dataType == "AmountText")
                {
                    CreateXeleCols.Add(new XAttribute("RequiredTotal", 0));
                }
                else
                {
                    // RequiredTotal carries the column's Total value as text.
                    CreateXeleCols.Add(new XAttribute("RequiredTotal", total));
                }

                CreateXeleCols.Add(new XAttribute("ColumnDataType", dataType));
                if (!fieldName.Equals("RNo") && !fieldName.Equals("Rno"))
                {
                    columnXeleList.Add(CreateXeleCols);
                }
            }
            return columnXeleList;
        }
        /// <summary>
        /// Shows a modal orientation dialog and returns one of two built-in single-design
        /// templates, with the machine's default printer on the format row. The two templates
        /// differ by the Landscape attribute and by swapped PageHeight and PageWidth, and
        /// advPrintMode records the choice. Cancel returns an empty string and leaves advPrintMode
        /// unchanged.
        /// </summary>
        private string GetDefaultPrintFormatSyntax()
        {
            string DefaultPrinter = string.Empty;
            PrintDocument pd = new PrintDocument();
            DefaultPrinter = pd.PrinterSettings.PrinterName;
            string r = string.Empty;
            PrintModeWindow win = new PrintModeWindow("OK", "Cancel", "Print Format");
            win.cwin.ShowDialog();
            if (win != null)
            {
                if ((win != null) && (win.cwin.OKClicked))
                {
                    // Landscape 0 picks the portrait template; any other value picks landscape.
                    if (win._data.Landscape == 0)
                    {

                        advPrintMode = 0;

                        r = " <PrintFormatData>  <PrintFomat EntityId='1' MenuItemId='2130' MenuItemName='2130' PrintFormatName='SI 1' PrintMode='LaserPrint' DefaultPrinter='" + DefaultPrinter + "' NoOfCopies='1' IsDefault='1' UserId='1'>  <PrintFormat>  <PrintFormatData MenuItemId='2516' MenuItemName='2516' PrintFormatName='design1' PrintMode='LaserPrint' DefaultPrinter='Microsoft XPS Document Writer' NoOfCopies='1' IsDefault='1' UserId='1' FixedBody='0' PrintTwoCopiesInTheSamePage='0' ShouldNotPrintHeaderOnEveryPage='0' FooterShouldPrintOnEveryPage='0' PrintFooterOnLastPageWhereFooterDesigned='0' PageHeight='1056' PageWidth='816' Left='0' Top='0' Right='0' Bottom='0' BLLeft='0' BLTop='0' BLRight='0' BLBottom='0'> <Header /><Body1 Left='30' Top='0' Height='200' FontSize='12' FontType='Tahoma' FontStyle='Regular' ColumnHeaderHeight='25' RowHeight='25' RowMargin='0' DoNotPrintBodyHeader='0' DoNotPrintHeaderBorderLines='0' DoNotPrintBodyBorderLines='0' PrintBorderLinesForEveryRow='0' GroupSimilarProducts='0' RequiredBandColumns='0' RequiredGroupTitles='0' SubTotal='0' GroupWiseSubTotals='0' PrintOnlySubTotals='0' BodyName='Body1'><Columns/></Body1> <Footer /></PrintFormatData>     </PrintFormat> </PrintFomat></PrintFormatData>";
                    }
                    else
                    {
                        advPrintMode = 1;
                        r = " <PrintFormatData>  <PrintFomat EntityId='1' MenuItemId='2130' MenuItemName='2130' PrintFormatName='SI 1' PrintMode='LaserPrint' DefaultPrinter='" + DefaultPrinter + "' NoOfCopies='1' IsDefault='1' UserId='1'>  <PrintFormat>  <PrintFormatData MenuItemId='2516' MenuItemName='2516' PrintFormatName='design1' PrintMode='LaserPrint' DefaultPrinter='Microsoft XPS Document Writer' NoOfCopies='1' IsDefault='1' UserId='1' FixedBody='0' PrintTwoCopiesInTheSamePage='0' ShouldNotPrintHeaderOnEveryPage='0' FooterShouldPrintOnEveryPage='0' PrintFooterOnLastPageWhereFooterDesigned='0' Landscape='1' PageHeight='816' PageWidth='1056' Left='0' Top='0' Right='0' Bottom='0' BLLeft='0' BLTop='0' BLRight='0' BLBottom='0'> <Header /><Body1 Left='30' Top='0' Height='200' FontSize='12' FontType='Tahoma' FontStyle='Regular' ColumnHeaderHeight='25' RowHeight='25' RowMargin='0' DoNotPrintBodyHeader='0' DoNotPrintHeaderBorderLines='0' DoNotPrintBodyBorderLines='0' PrintBorderLinesForEveryRow='0' GroupSimilarProducts='0' RequiredBandColumns='0' RequiredGroupTitles='0' SubTotal='0' GroupWiseSubTotals='0' PrintOnlySubTotals='0' BodyName='Body1'><Columns/></Body1> <Footer /></PrintFormatData>     </PrintFormat> </PrintFomat></PrintFormatData>";

                    }
                }
            }
            return r;
        }
        /// <summary>
        /// Returns the bottom of the lowest row in a header group: the largest Top plus the largest
        /// Height among fields at that Top, or 0 for an empty group. For example, Tops 0, 30 and 30
        /// with Heights 25, 25 and 40 give 30 + 40 = 70. Rows are matched by comparing the Top text
        /// with the number's ToString. Every field needs Top, and fields on the lowest row need
        /// Height.
        /// </summary>
        private double GetMaxTop(XElement gbHeaderDataXele)
        {
            double mxTop = 0;
            var list = gbHeaderDataXele.Elements().ToList();
            if (list != null && list.Count > 0)
            {
                double maximumTop = list.Select(x => Convert.ToDouble(x.Attribute("Top").Value)).Max();
                double maxHeight = 0;
                var heightList = list.Where(x => x.Attribute("Top").Value.Equals(maximumTop.ToString())).ToList();
                if (heightList != null && heightList.Count > 0)
                {
                    maxHeight = heightList.Select(x => Convert.ToDouble(x.Attribute("Height").Value)).Max();
                }
                mxTop = maximumTop + maxHeight;
            }
            return mxTop;
        }

        /// <summary>
        /// Appends centered company lines to a header group, each 25 high, starting at top 30
        /// whatever top was passed in: the name in bold 13, then Address1, Address2 and City in
        /// regular 12. Width is 750, or 1000 in landscape. Returns the top below the last line, for
        /// example 30 + 4 × 25 = 130 when all four are present, or 30 when there is no company
        /// info.
        /// </summary>
        private double AddCompanyProperties(XElement gbHeaderDataXele, double _top, int landscape)
        {
            try
            {


                double height = 25.0;

                _top = 30.0;
                XElement xele = GetCompanyInfoDataXEle();
                if (xele != null && xele.HasElements)
                {
                    double width = 750;
                    if (landscape == 1)
                    {
                        width = 1000;
                    }
                    foreach (var companyXele in xele.Elements())
                    {
                        if (companyXele.Name.ToString().Equals("CompanyInfoData"))
                        {
                            if (companyXele.Attribute("CompanyName") != null)
                            {
                                // The company value is escaped and pasted into XML text. The
                                // catch below reports any parse error and returns the top
                                // reached so far.
                                string xeleStr = @"<ColumnName Type='Label' Title='' Value='" +
                                    System.Security.SecurityElement.Escape(companyXele.Attribute("CompanyName").Value) + "' Left='0' Top='" + _top + "' Height='" + height + "' Width='" + width + "' FontSize='13' FontType='Tahoma' FontStyle='Bold' Alignment='Center' DecimalPlaces='' DateFormat='' IsFooterTitle='0' WordWrap='0' BLLeft='0' BLTop='0' BLRight='0' BLBottom='0' DefaultPrinting='1'/>";
                                _top = _top + height;
                                XElement companyNameXEle = XElement.Parse(xeleStr);
                                gbHeaderDataXele.Add(companyNameXEle);
                            }
                            if (companyXele.Attribute("Address1") != null)
                            {
                                string xeleStr = @"<ColumnName Type='Label' Title='' Value='" +
                                    System.Security.SecurityElement.Escape(companyXele.Attribute("Address1").Value) + "' Left='0' Top='" + _top + "' Height='" + height + "' Width='" + width + "' FontSize='12' FontType='Tahoma' FontStyle='Regular' Alignment='Center' DecimalPlaces='' DateFormat='' IsFooterTitle='0' WordWrap='0' BLLeft='0' BLTop='0' BLRight='0' BLBottom='0' DefaultPrinting='1'/>";
                                _top = _top + height;
                                XElement address1XEle = XElement.Parse(xeleStr);
                                gbHeaderDataXele.Add(address1XEle);
                            }
                            if (companyXele.Attribute("Address2") != null)
                            {
                                string xeleStr = @"<ColumnName Type='Label' Title='' Value='" +
                                    System.Security.SecurityElement.Escape(companyXele.Attribute("Address2").Value) + "' Left='0' Top='" + _top + "' Height='" + height + "' Width='" + width + "' FontSize='12' FontType='Tahoma' FontStyle='Regular' Alignment='Center' DecimalPlaces='' DateFormat='' IsFooterTitle='0' WordWrap='0' BLLeft='0' BLTop='0' BLRight='0' BLBottom='0' DefaultPrinting='1'/>";
                                _top = _top + height;
                                XElement address2XEle = XElement.Parse(xeleStr);
                                gbHeaderDataXele.Add(address2XEle);
                            }
                            if (companyXele.Attribute("City") != null)
                            {
                                string xeleStr = @"<ColumnName Type='Label' Title='' Value='" +
                                    System.Security.SecurityElement.Escape(companyXele.Attribute("City").Value) + "' Left='0' Top='" + _top + "' Height='" + height + "' Width='" + width + "' FontSize='12' FontType='Tahoma' FontStyle='Regular' Alignment='Center' DecimalPlaces='' DateFormat='' IsFooterTitle='0' WordWrap='0' BLLeft='0' BLTop='0' BLRight='0' BLBottom='0' DefaultPrinting='1'/>";
                                _top = _top + height;
                                XElement cityXEle = XElement.Parse(xeleStr);
                                gbHeaderDataXele.Add(cityXEle);
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure shows its message, and the top reached so far is still returned.
                MessageBox.Show(ex.Message, MessageType.Information.ToString());
            }
            return _top;
        }

        /// <summary>
        /// Adds the menu name as a full-width centered title at the given top. When header data and
        /// options exist, it then adds one row of 160-wide labels starting at left 30, each reading
        /// caption : value. Returns the top below the last row added: a top of 105 gives the title
        /// at 105, options at 130 and a result of 155.
        /// </summary>
        private double GetReportOptionsData(XElement gbHeaderDataXele, double _top, Dictionary<string, object> reportHeaderData, IEnumerable<object> reportOptionsList, int landscape)
        {
           
            double _height = 25.0;

            double left = 30.0;



            XElement menuItemName = GetOptionXElementForMenuItemName(_menuItemName, _top, _height, landscape);
            gbHeaderDataXele.Add(menuItemName);
            _top = _top + _height;

            if (reportHeaderData != null && reportOptionsList != null && reportOptionsList.Count() > 0)
            {
                string textBoxHeader = string.Empty;
                foreach (var reportOption in reportOptionsList)
                {

                    string dataType = string.Empty;
                    PropertyInfo prop1 = reportOption.GetType().GetProperty("DataType");
                    if (prop1 != null)
                    {
                        dataType = prop1.GetValue(reportOption, null).ToString();
                    }
                    string columnName = string.Empty;
                    PropertyInfo prop2 = reportOption.GetType().GetProperty("ColumnName");
                    if (prop2 != null)
                    {
                        columnName = prop2.GetValue(reportOption, null).ToString();
                    }
                    string caption = string.Empty;
                    PropertyInfo prop = reportOption.GetType().GetProperty("Caption");
                    if (prop != null)
                    {
                        caption = prop.GetValue(reportOption, null).ToString();
                    }
                    // The caption wins; an empty caption falls back to the column name.
                    if (!string.IsNullOrEmpty(caption))
                    {
                        textBoxHeader = caption;
                    }
                    else
                    {
                        textBoxHeader = columnName;
                    }
                    string value = GetValueByDataType(reportHeaderData, dataType, columnName);

                    XElement optionXEle = GetOptionXElement(textBoxHeader, value, left, _top, _height, 160, 12);
                    gbHeaderDataXele.Add(optionXEle);
                    // Each option moves the next label 160 to the right, giving lefts of 30, 190,
                    // 350 and so on.
                    left = left + 160;
                }
                // The row height is added once after the loop, because all options share one row.
                _top = _top + _height;
            }
            return _top;
        }
        /// <summary>
        /// Formats one header value for an option label according to its data type. DateTime gives
        /// dd-MM-yyyy, Date gives the stored text, combo and mobile types give the object's Name
        /// property, and numeric types go through decimal parsing. A missing key or any other type
        /// gives an empty string.
        /// </summary>
        private string GetValueByDataType(Dictionary<string, object> reportOptionsDict, string dataType, string columnName)
        {
            string _str = string.Empty;
            if (reportOptionsDict.ContainsKey(columnName))
            {
                if (dataType.Equals(FusilDataTypes.DateTime.ToString()))
                {
                    DateTime dateTimeTemp = DateTime.Now;
                    // When parsing fails, TryParse sets the value to DateTime.MinValue, so the
                    // label shows 01-01-0001.
                    DateTime.TryParse(reportOptionsDict[columnName].ToString(), out dateTimeTemp);
                    _str = dateTimeTemp.ToString("dd-MM-yyyy");
                }
                else if (dataType.Equals(FusilDataTypes.Date.ToString()))
                {
                    _str = reportOptionsDict[columnName].ToString();

                }
                else if (dataType.Equals(FusilDataTypes.CustomCombo.ToString()) || dataType.Equals(FusilDataTypes.MobileNo.ToString()) || dataType.Equals(FusilDataTypes.CustomComboWithClear.ToString()) || dataType.Equals("CustomCombo"))
                {
                    object obj = reportOptionsDict[columnName];
                    if (obj != null)
                    {
                        string _objName = string.Empty;
                        PropertyInfo prop = obj.GetType().GetProperty("Name");
                        if (prop != null)
                        {
                            _objName = prop.GetValue(obj, null).ToString();
                        }
                        // An unnamed cost centre selection is shown as the list of branches the
                        // user can access.
                        if (columnName.Equals(FCols.CostCentreId.ToString()) && string.IsNullOrEmpty(_objName))
                        {
                            _objName = GetBranchesList();
                        }

                        return _objName;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else if (dataType.Equals(FusilDataTypes.Int32.ToString()) || dataType.Equals(FusilDataTypes.Double.ToString()) ||
                 dataType.Equals(FusilDataTypes.Decimal.ToString()) || dataType.Equals(FusilDataTypes.Long.ToString()) || dataType.Equals("Decimal"))
                {
                    decimal _d = 0;
                    // Text that does not parse becomes 0. Valid text is reprinted by
                    // decimal.ToString, which keeps its scale, so 12.50 stays 12.50.
                    decimal.TryParse(reportOptionsDict[columnName].ToString(), out _d);
                    _str = _d.ToString();
                }
            }
            return _str;
        }
        /// <summary>
        /// Returns the names of the user's applicable branches as one comma-separated string. STUFF
        /// removes the leading comma, and ISNULL turns no branches into an empty string.
        /// </summary>
        private string GetBranchesList()
        {
            string sql = @"select ISNULL(STUFF((SELECT ',' + dbo.MstName(BranchId)
from GetApplicableBranches("+LoginUserSessionForDataLib._userId.ToString()+@")
FOR XML PATH ('') ),1,1,''),'') as Branches";

            GetDataBaseResultHelper getData = new GetDataBaseResultHelper();
            return getData.GetResultFromDB(sql);
        }
        /// <summary>
        /// Builds a bold centered label at the given position and size, whose text is the header, a
        /// space, a colon, a space and the value, for example Branch : Main.
        /// </summary>
        private XElement GetOptionXElement(string textBoxHeader, string value, double left, double _top, double height, int width, int fontSize)
        {
            return new XElement("ColumnName",
                             new XAttribute("Type", "Label"),
                             new XAttribute("Title", string.Empty),
                              new XAttribute("Value", textBoxHeader + " : " + value),
                             new XAttribute("Left", left),
                             new XAttribute("Top", _top),
                             new XAttribute("Height", height),
                             new XAttribute("Width", width),
                             new XAttribute("FontSize", fontSize),
                             new XAttribute("FontType", "Tahoma"),
                             new XAttribute("FontStyle", "Bold"),
                             new XAttribute("Alignment", "Center"),
                             new XAttribute("DecimalPlaces", string.Empty),
                             new XAttribute("DateFormat", string.Empty),
                             new XAttribute("IsFooterTitle", 0),
                             new XAttribute("WordWrap", 0),
                             new XAttribute("BLLeft", 0),
                             new XAttribute("BLTop", 0),
                             new XAttribute("BLRight", 0),
                             new XAttribute("BLBottom", 0));
        }
        /// <summary>
        /// Builds the centered title label for the menu name across the page width, 750 or 1000 in
        /// landscape. DefaultPrinting=1 makes CreateDataTemplate center it without a left offset.
        /// </summary>
        private XElement GetOptionXElementForMenuItemName(string menuItemName, double top, double height, int landscape)
        {
            double width = 750;
            if (landscape == 1)
            {
                width = 1000;
            }
            return new XElement("ColumnName",
                            new XAttribute("Type", "Label"),
                            new XAttribute("Title", string.Empty),
                             new XAttribute("Value", menuItemName),
                            new XAttribute("Left", 0),
                            new XAttribute("Top", top),
                            new XAttribute("Height", height),
                            new XAttribute("Width", width),
                            new XAttribute("FontSize", 13),
                            new XAttribute("FontType", "Tahoma"),
                            new XAttribute("FontStyle", "Bold"),
                            new XAttribute("Alignment", "Center"),
                            new XAttribute("DecimalPlaces", string.Empty),
                            new XAttribute("DateFormat", string.Empty),
                            new XAttribute("IsFooterTitle", 0),
                            new XAttribute("WordWrap", 0),
                            new XAttribute("BLLeft", 0),
                            new XAttribute("BLTop", 0),
                            new XAttribute("BLRight", 0),
                            new XAttribute("BLBottom", 0),
                              new XAttribute("DefaultPrinting", 1));
        }

        /// <summary>
        /// Fetches company info XML. An empty result leaves an empty CompanyInfo element, which
        /// adds no company lines or header values.
        /// </summary>
        public XElement GetCompanyInfoDataXEle()
        {
            XElement xele = new XElement("CompanyInfo");
            string Dataresult = new
            DataConnHelper().GetResultFromDataBase(SPName.UDSP_GetCompanyInfoByMenuItemNameUserNameForPrint.ToString(), xele, TransType.I.ToString());
            if (!string.IsNullOrEmpty(Dataresult))
            {
                // A non-empty but malformed result makes XElement.Parse throw to the caller.
                xele = XElement.Parse(Dataresult);
            }
            return xele;
        }

        #endregion


    }
}
