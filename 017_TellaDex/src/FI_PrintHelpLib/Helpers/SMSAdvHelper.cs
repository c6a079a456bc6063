/*
 * Builds SMS texts from header and summary value dictionaries and sends each one as an HTTP GET to
 * a gateway URI template. There are two configuration paths. In the file path,
 * GetSMSFileWiseConfiguration reads the URI and an XML layout from the application folder, and
 * SendSMS then walks that layout. In the database path, SMSProcessForDB asks a stored procedure
 * for the sender rows of a menu item, and SendSMSForDB then expands marker-delimited text and
 * fetches the URI template by id. Both paths share the value lookup in AdvGetPropertyValue, the
 * numeric comparison in IsValidCondition, and SendSMSUsingUrl, which logs the request and then
 * calls the gateway.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace FI_PrintHelpLib.Helpers
{
    public struct SMSAdvHelper
    {
        /// <summary>
        /// Every user-facing notice and every caught error in this struct is reported through this
        /// helper; none of the methods rethrow to the caller.
        /// </summary>
        private MSGHelper _msgh;
        /// <summary>
        /// Returns null both when the URI file is missing or empty and when the XML file is
        /// missing, so callers must test the result before passing it to SendSMS. The out URI is
        /// always assigned, even when the result is null.
        /// </summary>
        public XElement GetSMSFileWiseConfiguration(out string smsUri)
        {
            // The URI is read first, and the XML is loaded only if a URI exists, so a missing URI
            // gives no notice at all.
            smsUri = GetSMSUri();
            if (!string.IsNullOrEmpty(smsUri))
            {
                var config = GetSMSConfigurationXElement("SMSConfiguration.xml");
                if (config != null)
                {
                    return config;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "There is no SMS Configuration file.");
                }
            }
            return null;
        }

        /// <summary>
        /// Looks for the file directly under the application base directory and returns null if it
        /// is absent. A file that is present but malformed makes XElement.Load throw.
        /// </summary>
        private XElement GetSMSConfigurationXElement(string fileName)
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + fileName;
            if (File.Exists(path))
            {
                return XElement.Load(path);
            }
            return null;
        }

        /// <summary>
        /// Only the first line of SMSUri.txt is used. An absent file gives an empty string, and an
        /// empty file gives null because ReadLine returns null; callers handle both with
        /// IsNullOrEmpty.
        /// </summary>
        private string GetSMSUri()
        {
            string url = string.Empty;
            string path = AppDomain.CurrentDomain.BaseDirectory + "SMSUri.txt";
            if (File.Exists(path))
            {
                StreamReader _streamReader = new StreamReader(path);
                url = _streamReader.ReadLine();
            }
            return url;
        }

        /// <summary>
        /// Each top-level element whose MenuItemId equals fmmenuItemId lists recipients, and each
        /// recipient child lists the message parts. One request is sent per recipient that passes
        /// its condition and has a non-empty number.
        /// </summary>
        public void SendSMS(string smsUri, XElement smsConfigurationXEle, int fmmenuItemId, Dictionary<string, object> headerDict, Dictionary<string, object> footerDict, bool validLenth)
        {
            foreach (XElement item in smsConfigurationXEle.Elements())
            {
                // MenuItemId is required on every top-level element: a missing attribute throws on
                // .Value, and a non-numeric one throws in Convert.ToInt32.
                if (Convert.ToInt32(item.Attribute("MenuItemId").Value).Equals(fmmenuItemId))
                {
                    foreach (XElement mobile in item.Elements())
                    {
                        bool isValid = true;
                        // A recipient is conditional only when Condition is exactly "1". Any other
                        // value, or no attribute, sends unconditionally.
                        if (mobile.Attribute("Condition") != null && mobile.Attribute("Condition").Value.Equals("1"))
                        {
                            isValid = IsCondtionalMsg(mobile, headerDict, footerDict, validLenth);
                        }
                        if (isValid)
                        {
                            string mobileNo = string.Empty;
                            if (mobile.Attribute("Type").Value == "Constant")
                            {
                                mobileNo = mobile.Attribute("Value").Value;
                            }
                            else
                            {
                                // A non-constant number is looked up in the header dictionary with
                                // zero decimal places, so a decimal value is printed unformatted.
                                mobileNo = AdvGetPropertyValue(headerDict, mobile.Attribute("Value").Value, 0, validLenth);
                            }

                            string messageData = string.Empty;
                            // Parts are joined with a leading space each and trimmed at the end.
                            // For example, the parts Constant "Bill", Variable "Amount;2" and
                            // Constant "due" give "Bill 150.00 due", assuming the user format
                            // prints two decimals.
                            foreach (XElement msg in mobile.Elements())
                            {
                                if (msg.Attribute("Type").Value == "Constant")
                                {
                                    messageData = messageData + " " + msg.Attribute("Value").Value;
                                }
                                else if (msg.Attribute("Type").Value == "Variable")
                                {
                                    string propName = msg.Attribute("Value").Value;
                                    string str = string.Empty;
                                    int noofDecimalPlaces = 0;
                                    if (!string.IsNullOrEmpty(propName))
                                    {
                                        // "Name;N" selects the key Name with N decimals. A bare
                                        // "Name" defaults to 2 decimals, and an unparsable N
                                        // leaves 0, which disables decimal formatting.
                                        string[] propArr = propName.Split(new char[] { ';' });
                                        if (propArr != null && propArr.Count() > 1)
                                        {
                                            str = propArr[0];
                                            int.TryParse(propArr[1], out noofDecimalPlaces);
                                        }
                                        else
                                        {
                                            str = propName;
                                            noofDecimalPlaces = 2;
                                        }
                                    }
                                    // Tab chooses the dictionary: "Header" or "Summary". Any other
                                    // value, or a null dictionary, adds nothing for this part.
                                    if (msg.Attribute("Tab").Value == "Header")
                                    {
                                        if (headerDict != null)
                                        {
                                            string valHeader = AdvGetPropertyValue(headerDict, str, noofDecimalPlaces, validLenth);
                                            messageData = messageData + " " + valHeader;
                                        }
                                    }
                                    else if (msg.Attribute("Tab").Value == "Summary")
                                    {
                                        if (footerDict != null)
                                        {
                                            string valSummary = AdvGetPropertyValue(footerDict, str, noofDecimalPlaces, validLenth);
                                            messageData = messageData + " " + valSummary;
                                        }
                                    }
                                }
                            }
                            messageData = messageData.Trim();

                            // The gateway URI template must contain the literal tokens for message
                            // and mobile. The values are URL-encoded before insertion.
                            string sms = smsUri;
                            // EscapeDataString turns spaces and reserved characters into percent
                            // escapes, so "Bill 100" is inserted as "Bill%20100". Every occurrence
                            // of each token is replaced.
                            sms = sms.Replace("xxxfusilmsgxxx", Uri.EscapeDataString(messageData));
                            sms = sms.Replace("xxxfusilmobilexxx", Uri.EscapeDataString(mobileNo));
                            if (!string.IsNullOrEmpty(mobileNo))
                            {
                                SendSMSUsingUrl(sms);
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Information, "Message not sent, because mobile no is empty.");
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds a left operand, an operator and a right constant from attributes, and returns
        /// true only when all three are non-empty and the numeric comparison holds. Anything
        /// missing counts as not met.
        /// </summary>
        private bool IsCondtionalMsg(XElement mobileXele, Dictionary<string, object> headerDict, Dictionary<string, object> footerDict, bool validLenth)
        {
            string conditionValue = string.Empty;
            string conditionOperator = string.Empty;
            string conditionConstantValue = string.Empty;

            // With ConditionType "Constant", ConditionValue is used literally. Otherwise
            // ConditionTab, when present, makes ConditionValue a "Name;N" key resolved from the
            // chosen dictionary, the same way as message parts.
            if (mobileXele.Attribute("ConditionType") != null && mobileXele.Attribute("ConditionType").Value.Equals("Constant"))
            {
                if (mobileXele.Attribute("ConditionValue") != null)
                {
                    conditionValue = mobileXele.Attribute("ConditionValue").Value;
                }
            }
            else if (mobileXele.Attribute("ConditionTab") != null)
            {
                // In the ConditionTab branch ConditionValue is required; a missing attribute
                // throws here.
                string propName = mobileXele.Attribute("ConditionValue").Value;
                string str = string.Empty;
                int noofDecimalPlaces = 0;
                if (!string.IsNullOrEmpty(propName))
                {
                    string[] propArr = propName.Split(new char[] { ';' });
                    if (propArr != null && propArr.Count() > 1)
                    {
                        str = propArr[0];
                        int.TryParse(propArr[1], out noofDecimalPlaces);
                    }
                    else
                    {
                        str = propName;
                        noofDecimalPlaces = 2;
                    }
                }
                if (mobileXele.Attribute("ConditionTab").Value == "Header")
                {
                    if (headerDict != null)
                    {
                        conditionValue = AdvGetPropertyValue(headerDict, str, noofDecimalPlaces, validLenth);
                    }
                }
                else if (mobileXele.Attribute("ConditionTab").Value == "Summary")
                {
                    if (footerDict != null)
                    {
                        conditionValue = AdvGetPropertyValue(footerDict, str, noofDecimalPlaces, validLenth);
                    }
                }
            }
            if (mobileXele.Attribute("ConditionOperator") != null)
            {
                conditionOperator = mobileXele.Attribute("ConditionOperator").Value;
            }
            if (mobileXele.Attribute("ConditionConstantValue") != null)
            {
                conditionConstantValue = mobileXele.Attribute("ConditionConstantValue").Value;
            }

            if (!string.IsNullOrEmpty(conditionValue) && !string.IsNullOrEmpty(conditionOperator) && !string.IsNullOrEmpty(conditionConstantValue))
            {
                if (IsValidCondition(conditionValue, conditionOperator, conditionConstantValue))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Sends the database-configured SMS for a menu item, but only for rows whose Authorisation
        /// value equals authType. Any exception, from the database call, parsing or sending, is
        /// shown as an error and not rethrown.
        /// </summary>
        public void SMSProcessForDB(int fmMenuItemId, Dictionary<string, object> headerDict, Dictionary<string, object> footerDict, bool validLenth, int authType)
        {
            try
            {
                // The request element carries only the menu item id, and TransType.TransID_49
                // selects the query inside the stored procedure.
                XElement xele = new XElement("smsData", new XAttribute("MenuItemId", fmMenuItemId));
                DataConnHelper helper = new DataConnHelper();
                string msg = helper.GetResultFromDataBase(SPName.UspSelecttbl_FMReportSenderType.ToString(), xele, TransType.TransID_49.ToString());
                if (!string.IsNullOrEmpty(msg))
                {
                    XElement rsp = XElement.Parse(msg);
                    // Sender rows are expected two levels below the response root, so direct
                    // children of the root are never inspected.
                    foreach (var item in rsp.Elements().Elements())
                    {
                        if (item.Attribute("MenuItemId") != null)
                        {
                            if (Convert.ToInt32(item.Attribute("MenuItemId").Value).Equals(fmMenuItemId))
                            {
                                if (item.Attribute("SMSURI") != null)
                                {
                                    string mobileUri = item.Attribute("SMSURI").Value;
                                    XElement mobileXele = item.Element("SMSMobileData");
                                    if (mobileXele != null)
                                    {
                                        // mobileType stays 0 when MobileNo is absent, so such a
                                        // row is sent only when authType is 0.
                                        int mobileType = 0;
                                        if (mobileXele.Attribute("MobileNo") != null)
                                        {
                                            mobileType = Convert.ToInt32(mobileXele.Attribute("Authorisation").Value);
                                        }
                                        if (mobileType.Equals(authType))
                                        {
                                            // The SMSURI attribute value is passed on as an id,
                                            // and SendSMSForDB resolves it to the real URI
                                            // template through SMSURI.
                                            SendSMSForDB(mobileUri, mobileXele, fmMenuItemId, headerDict, footerDict, validLenth);
                                        }
                                    }

                                }
                            }
                        }


                    }
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }
        /// <summary>
        /// Looks up the gateway URI template for an id through the same stored procedure, using the
        /// SelectSMSURIByCompID transaction. If several rows come back the last one wins, and no
        /// rows give an empty string.
        /// </summary>
        public string SMSURI(string smsuriId)
        {
            string smsurl = string.Empty;
            XElement xele = new XElement("smsData", new XAttribute("SMSURI", smsuriId));
            DataConnHelper helper = new DataConnHelper();
            string msg = helper.GetResultFromDataBase(SPName.UspSelecttbl_FMReportSenderType.ToString(), xele, TransType.SelectSMSURIByCompID.ToString());
            if (!string.IsNullOrEmpty(msg))
            {
                XElement rsp = XElement.Parse(msg);
                foreach (var item in rsp.Elements())
                {
                    smsurl = item.Attribute("SMSURI").Value;
                }
            }
            return smsurl;
        }
        /// <summary>
        /// The MobileNo, Message, Condition1, Condition2 and Operator attributes may contain header
        /// or summary markers, and these are expanded before use. An empty resolved number stops
        /// the send with a prompt before any condition is checked.
        /// </summary>
        public void SendSMSForDB(string smsUriId, XElement smsConfigurationXEle, int fmMenuItemId, Dictionary<string, object> headerDict, Dictionary<string, object> footerDict, bool validLenth)
        {
            string mobileNo = string.Empty;
            if (smsConfigurationXEle.Attribute("MobileNo") != null)
            {
                mobileNo = GetTheVariablevalue(smsConfigurationXEle.Attribute("MobileNo").Value, headerDict, footerDict, validLenth);
            }
            if (!string.IsNullOrEmpty(mobileNo))
            {
                bool isValid = true;
                // The condition is applied only when IsConditionBase is exactly "1".
                if (smsConfigurationXEle.Attribute("IsConditionBase") != null && smsConfigurationXEle.Attribute("IsConditionBase").Value.Equals("1"))
                {
                    isValid = IsCondtionalMsgForDB(smsConfigurationXEle, headerDict, footerDict, validLenth);
                }


                if (isValid)
                {
                    string msg = string.Empty;
                    if (smsConfigurationXEle.Attribute("Message") != null)
                    {
                        // The message is expanded line by line. Each line gets a CRLF, and Trim
                        // then removes the one after the last line.
                        msg = ReadTheTextFilestring(smsConfigurationXEle.Attribute("Message").Value, headerDict, footerDict, validLenth);
                    }
                    msg = msg.Trim();
                    //load sms url
                    string sms = SMSURI(smsUriId);

                    sms = sms.Replace("xxxfusilmsgxxx", Uri.EscapeDataString(msg));
                    sms = sms.Replace("xxxfusilmobilexxx", Uri.EscapeDataString(mobileNo));
                    if (!string.IsNullOrEmpty(mobileNo))
                    {
                        SendSMSUsingUrl(sms);
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Message not sent, because mobile no is empty.");
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Enter the Mobile.");
            }
        }
        /// <summary>
        /// Splits the text into lines, expands the markers in each line, and rejoins the lines with
        /// CRLF. Input "A\nB" therefore becomes "A\r\nB\r\n", and line breaks in the source are
        /// normalised to CRLF.
        /// </summary>
        public string ReadTheTextFilestring(string str, Dictionary<string, object> headerDict, Dictionary<string, object> footerDict, bool validLenth)
        {
            var fileReader = new StringReader(str);
            string strMsg = string.Empty;
            using (fileReader)
            {
                string stringLine;

                while ((stringLine = fileReader.ReadLine()) != null)
                {
                    if (stringLine.Contains("@##@"))
                    {
                        // ReplaceTheGivenVaraibleData already recurses over both marker kinds, so
                        // after this call the second check normally finds nothing left.
                        stringLine = ReplaceTheGivenVaraibleData("@##@", stringLine, headerDict, footerDict, validLenth);
                    }
                    if (stringLine.Contains("@#@#"))
                    {
                        stringLine = ReplaceTheGivenVaraibleData("@#@#", stringLine, headerDict, footerDict, validLenth);
                    }
                    strMsg = strMsg + stringLine + "\r\n";
                }
            }
            fileReader.Close();
            return strMsg;
        }
        /// <summary>
        /// Expands markers in a single value without splitting it into lines. Text without markers
        /// is returned unchanged, so literal numbers or operands also work.
        /// </summary>
        public string GetTheVariablevalue(string str, Dictionary<string, object> headerDict, Dictionary<string, object> footerDict, bool validLenth)
        {

            if (str.Contains("@##@"))
            {
                str = ReplaceTheGivenVaraibleData("@##@", str, headerDict, footerDict, validLenth);
            }
            if (str.Contains("@#@#"))
            {
                str = ReplaceTheGivenVaraibleData("@#@#", str, headerDict, footerDict, validLenth);
            }
            return str;
        }
        /// <summary>
        /// Both operands may be literal numbers or marker expressions. The message is allowed only
        /// when both resolve to non-empty strings, Operator is set and IsValidCondition holds.
        /// </summary>
        public bool IsCondtionalMsgForDB(XElement smsConfigurationXEle, Dictionary<string, object> headerDict, Dictionary<string, object> footerDict, bool validLenth)
        {

            string condition1 = string.Empty;
            string conditionOperator = string.Empty;
            string condition2 = string.Empty;

            if (smsConfigurationXEle.Attribute("Condition1") != null)
            {
                condition1 = GetTheVariablevalue(smsConfigurationXEle.Attribute("Condition1").Value, headerDict, footerDict, validLenth);
            }

            if (smsConfigurationXEle.Attribute("Condition2") != null)
            {
                condition2 = GetTheVariablevalue(smsConfigurationXEle.Attribute("Condition2").Value, headerDict, footerDict, validLenth);
            }

            if (smsConfigurationXEle.Attribute("Operator") != null)
            {
                conditionOperator = smsConfigurationXEle.Attribute("Operator").Value;
            }


            if (!string.IsNullOrEmpty(condition1) && !string.IsNullOrEmpty(conditionOperator) && !string.IsNullOrEmpty(condition2))
            {
                if (IsValidCondition(condition1, conditionOperator, condition2))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Replaces the first marker of the given kind, together with its "$$" terminator, by the
        /// looked-up value, then recurses until neither marker kind remains. "@##@" reads from the
        /// header dictionary and "@#@#" from the footer dictionary.
        /// </summary>
        public string ReplaceTheGivenVaraibleData(string str, string line, Dictionary<string, object> headerDict, Dictionary<string, object> footerDict, bool validLenth)
        {
            string updateduserString = string.Empty;
            try
            {
                // Takes the text between the marker and the next "$$". For "Due @##@Amount;2$$
                // now", data is "Amount;2". Without a "$$" after the marker, Remove gets -1 and
                // throws; the catch then reports the error and the method returns an empty string.
                string data = line.Substring(line.IndexOf(str) + (str).Length).Remove(line.Substring(line.IndexOf(str) + (str).Length).IndexOf("$$"));
                string propName = string.Empty;
                int noofDecimalPlaces = 0;

                if (!string.IsNullOrEmpty(data))
                {
                    string[] propArr = data.Split(new char[] { ';' });
                    if (propArr != null && propArr.Count() > 1)
                    {
                        propName = propArr[0];
                        int.TryParse(propArr[1], out noofDecimalPlaces);
                    }
                    else
                    {
                        propName = data;
                        noofDecimalPlaces = 2;
                    }
                }

                string propValue = string.Empty;

                if (str.Contains("@##@"))//Header
                {
                    propValue = AdvGetPropertyValue(headerDict, propName, noofDecimalPlaces, validLenth);
                }

                if (str.Contains("@#@#"))//Footer
                {
                    propValue = AdvGetPropertyValue(footerDict, propName, noofDecimalPlaces, validLenth);
                }
                // String.Replace changes every identical marker occurrence in the line at once, so
                // repeated keys are resolved in a single pass.
                updateduserString = line.Replace(str + data + "$$", propValue);
                if (updateduserString.Contains("@##@"))
                {
                    updateduserString = ReplaceTheGivenVaraibleData("@##@", updateduserString, headerDict, footerDict, validLenth);
                }
                if (updateduserString.Contains("@#@#"))
                {
                    updateduserString = ReplaceTheGivenVaraibleData("@#@#", updateduserString, headerDict, footerDict, validLenth);
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }

            return updateduserString;
        }
        /// <summary>
        /// Both strings must parse as decimal under the current culture. The supported operators
        /// are "&gt;", "&gt;=", "&lt;", "&lt;=" and "=="; an unparsable operand or any other
        /// operator returns false. For example, "1500.00", "&gt;" and "1000" returns true.
        /// </summary>
        private bool IsValidCondition(string conditionValue, string conditionOperator, string conditionConstantValue)
        {
            decimal value1 = 0;
            bool isValue1Contant = decimal.TryParse(conditionValue, out value1);
            decimal value2 = 0;
            bool isValue2Contant = decimal.TryParse(conditionConstantValue, out value2);
            if (isValue1Contant && isValue2Contant)
            {
                switch (conditionOperator)
                {
                    case ">":
                        if (value1 > value2)
                            return true;
                        break;
                    case ">=":
                        if (value1 >= value2)
                            return true;
                        break;
                    case "<":
                        if (value1 < value2)
                            return true;
                        break;
                    case "<=":
                        if (value1 <= value2)
                            return true;
                        break;
                    case "==":
                        if (value1 == value2)
                            return true;
                        break;
                }
            }
            return false;
        }
        /// <summary>
        /// Resolves a key to display text. The key "UserName" always returns the session user name,
        /// whatever the dictionary holds. A missing key or a null value gives an empty string.
        /// </summary>
        private string AdvGetPropertyValue(Dictionary<string, object> _Dict, string pname, int noofDecimalPlaces, bool validLenth)
        {
            string propVal = string.Empty;
            object o = "";
            // TryGetValue sets o to null when the key is absent, which overrides the ""
            // initialiser.
            _Dict.TryGetValue(pname, out o);
            if (pname == "UserName")
            {
                propVal = LoginUserSessionForDataLib._userName;
            }
            else if (o != null)
            {
                string type = string.Empty;
                Type _type = o.GetType();
                if (_type != null)
                {
                    type = _type.Name;
                }
                // Only values whose runtime type is Decimal get the user's numeric format, and
                // only with a positive decimal count. Other types, such as double, use plain
                // ToString.
                if (noofDecimalPlaces > 0 && type.ToLower().Equals("decimal"))
                {
                    decimal amt = Convert.ToDecimal(o.ToString());
                    var format = new VoucherDataHelper().GetUserPreferedNumericFormatString(noofDecimalPlaces);
                    propVal = amt.ToString(format);
                }
                else
                {
                    propVal = o.ToString();
                }
            }
            // When validLenth is set, values are cut to 30 characters. A 35-character name keeps
            // its first 30 characters.
            if (validLenth && propVal.Length > 30)
            {
                return propVal.Substring(0, 30);
            }
            return propVal;
        }
        /// <summary>
        /// Writes the log entry before calling, so a request is logged even when it later fails.
        /// The response body is read and discarded; any failure is shown to the user and returns
        /// false.
        /// </summary>
        public bool SendSMSUsingUrl(string smsUri)
        {
            try
            {
                WriteSMSLog(smsUri);
                // WebRequest.Create with an http URI makes a GET request by default, so the whole
                // payload travels in the query string built above.
                HttpWebRequest httpReq = (HttpWebRequest)WebRequest.Create(smsUri);
                HttpWebResponse httpRes = (HttpWebResponse)httpReq.GetResponse();
                StreamReader sr = new StreamReader(httpRes.GetResponseStream());
                sr.ReadToEnd();
                sr.Close();
                httpRes.Close();
                return true;
            }

            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Logging happens only when the session approval value is 99. The file name is built from
        /// the day, month and year plus hour.minute.second without zero padding, so each second
        /// gets its own file.
        /// </summary>
        private void WriteSMSLog(string smsUri)
        {
            if (LoginUserSession._approval == 99)
            {
                try
                {

                    string logFileName = "SMSLogFile" + DateTime.Now.Date.Day.ToString() + "-" + DateTime.Now.Date.Month.ToString() + "-" + DateTime.Now.Date.Year.ToString() + "(" + DateTime.Now.Hour.ToString() + "." + DateTime.Now.Minute.ToString() + "." + DateTime.Now.Second.ToString() + ")";
                    string logPath = AppDomain.CurrentDomain.BaseDirectory + "LOG" + "\\" + "SMSLog";
                    string logFilePath = logPath + "\\" + logFileName + ".txt";

                    // The LOG\SMSLog folder under the base directory is created on first use.
                    DirectoryInfo di = new DirectoryInfo(logPath);
                    if (!di.Exists)
                    {
                        di.Create();
                    }

                    // Append mode lets several sends within the same second share one file.
                    StreamWriter sw = new StreamWriter(logFilePath, true);
                    sw.WriteLine(DateTime.Now.ToString() + ":" + smsUri);
                    sw.Flush();
                    sw.Close();

                }
                catch
                {
                }

            }
        }
    }
}
