/*
 * Fills a per-menu message template with record and company values, then passes the result, a
 * phone number and a list of file paths to an external sender program. A send starts in one of the
 * two SendWhatsappMessage overloads. Each is gated on the session's Whatsapp flag, reads the first
 * configuration row for the menu item, replaces each @@#Name@@# placeholder in the message, the
 * image-path list and the mobile-number template, and launches the sender. Values come from a
 * dictionary through GetValueForWhatappMsg or from DataTable rows through GetDataFromDataTable.
 * Company details from AssignCompanyDetailsToDict are used when a record value is empty. The
 * Get...Value and Get...ResultOfMember helpers turn loosely typed values into dates, numbers and
 * flags, giving defaults instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Application = System.Windows.Application;

using System.IO;
using System.Diagnostics;
using System.Data;
using DevExpress.Xpf.Grid;
using System.Text.RegularExpressions;

using System.Printing;
using FI_PrintHelpLib.Helpers;

using DevExpress.XtraReports.UI;

namespace FI_PrintHelpLib.Helpers
{
    public struct WhatsappHelper
    {
        private FI_MessageLib.Helper.MSGHelper _msgh;

        /// <summary>
        /// Turns one value from a Dictionary&lt;string, object&gt; into text. It matches on the
        /// runtime type's short name only, so a class with the same name from another namespace
        /// takes the same branch. Null gives an empty string.
        /// </summary>
        private string GetValueOfDict(object obj)// we have added this method for only List which contain Model classes along with names
        {
            // name starts empty, so any branch that finds nothing returns an empty string. That
            // includes a failed CommonMstData or MstType cast and a ReportCMD whose reflection
            // throws.
            string name = string.Empty;
            if (obj == null)
            {
                return name;
            }
            var ttype = obj.GetType();

            if (ttype.Name.ToString().Equals("String"))
            {
                name = obj.ToString();
                return name;
            }
            else if (ttype.Name.ToString().Equals("CommonMstData"))
            {
                CalveRel.Constants.CommonMstData data = obj as CalveRel.Constants.CommonMstData;
                if (data != null)
                {
                    name = data.Name;
                }
                return name;
            }
            else if (ttype.Name.ToString().Equals("ReportCMD"))
            {
                try
                {
                    // Keeps the value of the public property called Name whose type name contains
                    // "string". With no such property the result stays empty. An exception here is
                    // caught, and flow reaches the final return of the empty name.
                    foreach (var item in obj.GetType().GetProperties())
                    {
                        if (item.PropertyType.Name.ToLower().Contains("string") && item.Name.Equals("Name"))
                        {
                            name = (string)obj.GetType().GetProperty(item.Name).GetValue(obj, null);
                        }
                    }
                    return name;
                }
                catch (Exception)
                {
                }
            }
            else if (ttype.Name.ToString().Equals("Decimal"))
            {
                decimal result;
                result = 0;

                // Round-trips the decimal through its text and formats it with four decimals, e.g.
                // 2.5m gives "2.5000" and 1.23456m gives "1.2346".
                if (decimal.TryParse(obj.ToString(), out result))
                {
                    return result.ToString("0.0000");
                }
            }
            else if (ttype.Name.ToString().Equals("MstType"))
            {
                var typeData = obj as CalveRel.Constants.MstType;
                if (typeData != null)
                {
                    return typeData.Name;
                }
            }
            else
            {
                // Any other runtime type, such as int, bool or DateTime, uses its own ToString, so
                // dates come out in the current culture's format.
                return obj.ToString();
            }
            return name;
        }

        /// <summary>
        /// Returns the value for one placeholder name. With a Dictionary&lt;string,
        /// FTransValuesData&gt; the entry's DataType picks the conversion. With a
        /// Dictionary&lt;string, object&gt; the value goes through GetValueOfDict. A missing key,
        /// an unknown DataType or any other kind of headerobj gives string.Empty, which the send
        /// methods treat as "no value" and answer with the company-details lookup. Return types
        /// vary (string, DateTime, bool, int, long, the raw value or null), and callers only use
        /// ToString on them.
        /// </summary>
        public object GetValueForWhatappMsg(string colName, object headerobj)
        {
            // Dictionary of string and FTransvalues

            var dictObj = headerobj as Dictionary<String, CalveRel.Constants.FTransValuesData>;
            if (dictObj != null)
            {
                if (dictObj.ContainsKey(colName))
                {
                    CalveRel.Constants.FTransValuesData transValue = dictObj[colName];
                    // A DataType not listed below leaves the switch and reaches the final return
                    // of string.Empty.
                    switch (transValue.DataType)
                    {
                        // LookUpCombo has no body of its own and falls through to the combo group.
                        case "LookUpCombo":

                        case "Combo":
                        case "CustomCombo":
                        case "ComboString":
                        case "ComboCheckBox":
                            // GetCMDValue returns a new CommonMstData when TValue is not one, so
                            // Name here is read from that fresh instance instead of throwing.
                            return GetCMDValue(transValue.TValue).Name;

                        case "ImportString":
                            if (transValue.TValue != null)
                            {
                                var resData = transValue.TValue as CalveRel.Constants.CommonMstData;
                                if (resData != null)
                                {
                                    return resData.Name;
                                }
                            }
                            return string.Empty;

                        case "String":
                            if (transValue.TValue != null)
                            {
                                return transValue.TValue.ToString();
                            }
                            return string.Empty;

                        case "Date":
                            // Returns a DateTime, which the caller turns into text with ToString
                            // in the current culture. A null TValue yields the current time (see
                            // GetDateTimeValue).
                            return GetDateTimeValue(transValue.TValue);

                        case "CheckBox":
                        case "ValidationColumn":

                            // Convert.ToString gives an empty string for null, so a null TValue
                            // fails both tests and is returned as null. The send methods then
                            // leave that placeholder in the text and skip the company fallback,
                            // since only an empty string triggers it.
                            if (Convert.ToString(transValue.TValue).Equals("1"))
                            {
                                return true;
                            }
                            else if (Convert.ToString(transValue.TValue).Equals("0"))
                            {
                                return false;
                            }
                            return transValue.TValue;

                        case "Qty":
                        case "Amount":
                        case "Rate":
                        case "Decimal":
                            {
                                // The value is parsed and rounded to six places first, then shown
                                // with two. For example, "12.3456" gives "12.35" and an unparsable
                                // value gives "0.00".
                                decimal result = GetDecimalResultOfMember(transValue.TValue);
                                return result.ToString("0.00");
                            }

                        case "Int":
                            // Returned as an int, so text such as "12.5" or "abc" becomes 0.
                            return GetIntResultOfMember(transValue.TValue);

                        case "Object":
                            return transValue.TValue;

                        case "Long":
                            // A CommonMstData gives its Id here, not its name.
                            return GetLongValue(transValue.TValue);
                    }
                }
            }
            else // if colvalues are dictionary of string and object
            {
                // A headerobj of any other type, or null, matches neither branch and gets
                // string.Empty.
                var objDic = headerobj as Dictionary<String, object>;
                if (objDic != null && objDic.ContainsKey(colName))
                {
                    var objData = objDic[colName];
                    return GetValueOfDict(objData);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Null gives 0 and a CommonMstData gives its Id. Anything else is parsed from its text,
        /// and long.TryParse leaves 0 on failure, e.g. "42" gives 42 and "4.2" gives 0.
        /// </summary>
        public long GetLongValue(object value)
        {
            long tresult = 0;
            if (value != null)
            {
                var resData = value as CalveRel.Constants.CommonMstData;
                if (resData != null)
                {
                    return resData.Id;
                }
                else
                {
                    long.TryParse(value.ToString(), out tresult);
                }
            }
            return tresult;
        }

        /// <summary>
        /// Returns the value itself when it is a CommonMstData, otherwise a new instance, so
        /// callers can read its members without a null check.
        /// </summary>
        public CalveRel.Constants.CommonMstData GetCMDValue(object value)
        {
            CalveRel.Constants.CommonMstData result = new CalveRel.Constants.CommonMstData();

            if (value != null && value is CalveRel.Constants.CommonMstData)
            {
                return (value as CalveRel.Constants.CommonMstData);
            }
            return result;
        }

        /// <summary>
        /// Null or an empty string gives DateTime.Now, and a DateTime is returned as it is. Other
        /// text goes through DateTime.TryParse in the current culture, which sets result to
        /// DateTime.MinValue on failure, so "not a date" gives MinValue rather than the current
        /// time.
        /// </summary>
        public DateTime GetDateTimeValue(object value)
        {
            DateTime result = DateTime.Now;
            if (value != null)
            {
                if (value is DateTime)
                {
                    return (DateTime)value;
                }
                else if (!string.IsNullOrEmpty(value.ToString()))
                {
                    DateTime.TryParse(value.ToString(), out result);
                }
                else
                {
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// decimal.TryParse sets the out value to 0 on failure, so null or "abc" gives 0. Parsed
        /// values are rounded to six places with decimal.Round's default to-even rule, e.g.
        /// 1.2345675 gives 1.234568 and 1.2345665 gives 1.234566.
        /// </summary>
        public decimal GetDecimalResultOfMember(Object value)
        {
            decimal tresult;
            tresult = 0;
            if (value != null && decimal.TryParse(value.ToString(), out tresult))
            {
                tresult = decimal.Round(tresult, 6);
            }
            return tresult;
        }
        /// <summary>
        /// int.TryParse on the text: null, decimal text such as "3.0" and out-of-range numbers all
        /// give 0.
        /// </summary>
        public int GetIntResultOfMember(object value)
        {
            int tresult = 0;
            if (value != null)
            {
                int.TryParse(value.ToString(), out tresult);
            }
            return tresult;
        }

        /// <summary>
        /// A value without a backslash is read as hexadecimal text, two characters per byte, e.g.
        /// "0A1B" gives the bytes 0x0A and 0x1B. A value containing a backslash is taken as a file
        /// path and returned unchanged. Odd-length or non-hex text makes Substring or
        /// Convert.ToByte throw, which is caught and becomes an empty string.
        /// </summary>
        private object GetImageResultOfMember(object value, CalveRel.Constants.FTransValuesData data)
        {
            try
            {
                if (value != null && !value.ToString().Contains(@"\"))
                {
                    String hexNumber = value.ToString();
                    int NumberChars = hexNumber.Length;
                    byte[] bytes = new byte[NumberChars / 2];
                    for (int i = 0; i < NumberChars; i += 2)
                        bytes[i / 2] = Convert.ToByte(hexNumber.Substring(i, 2), 16);
                    return bytes;
                }
                else
                {
                    return value;
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// "1" and "0" are tested first, then bool.TryParse, which accepts "True" or "false" in any
        /// casing. Null and anything else give false.
        /// </summary>
        public bool GetBooleanResultOfMember(object value)
        {
            bool tresult = false;
            if (value != null)
            {
                if (value.ToString().Equals("1"))
                {
                    return true;
                }
                else if (value.ToString().Equals("0"))
                {
                    return false;
                }
                else
                {
                    bool returnval = false;
                    bool.TryParse(value.ToString(), out returnval);
                    return returnval;
                }
            }
            return tresult;
        }

        public void SendWhatsappMessage(object headerobj, int menuItemId, List<string> printdocList)
        {
            // With the session flag off the whole send is skipped and no error is raised.
            if (FI_SessionLib.Constants.LoginUserSession.WhatsappStatus)
            {
                string strQry = "select * from WhatappConfiguration where MenuItemId = " + menuItemId.ToString();
                // Only Rows[0] of the result is read, so further configuration rows for the same
                // menu item have no effect.
                var dataTable = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(strQry);
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    // Queried before checking for placeholders, so every send reads CompanyDetails
                    // once.
                    var companyHeaderdict = AssignCompanyDetailsToDict();
                    string whatsappMessage = dataTable.Rows[0]["Message"].ToString();
                    if (whatsappMessage.Contains("@@#"))
                    {
                        string[] columns = Regex.Split(whatsappMessage, @"@@#");
                        if (columns != null && columns.Count() > 0)
                        {
                            foreach (var item in columns)
                            {
                                // Split also yields the text between placeholders, so this check
                                // against the current message filters out non-names. For "Dear
                                // @@#CustName@@# total @@#Amount@@#" the pieces are "Dear ",
                                // "CustName", " total ", "Amount" and "". "Dear " fails the check.
                                // Once CustName is replaced its markers are gone, so " total " no
                                // longer sits between two markers and is skipped, and Amount is
                                // filled next.
                                if (whatsappMessage.Contains("@@#" + item + "@@#"))
                                {
                                    var colvalue = GetValueForWhatappMsg(item, headerobj);
                                    // Only an empty string triggers the company lookup. A null
                                    // from the record skips both the fallback and the replacement,
                                    // so the placeholder stays in the message.
                                    if (colvalue != null && string.IsNullOrEmpty(colvalue.ToString()))
                                    {
                                        colvalue = GetValueForWhatappMsg(item, companyHeaderdict);
                                    }
                                    if (colvalue != null)
                                    {
                                        // if CustName is in the message and has no value, the posting account value is used instead
                                        if (item.Equals("CustName") && string.IsNullOrEmpty(colvalue.ToString()))
                                        {
                                            // A missing PostingAccount comes back as string.Empty,
                                            // not null, so the placeholder is then replaced with
                                            // nothing.
                                            var posingRes = GetValueForWhatappMsg(CalroVio.Enums.FCols.PostingAccount.ToString(), headerobj);
                                            if (posingRes != null)
                                            {
                                                colvalue = posingRes;
                                            }
                                        }
                                        // Replace fills every occurrence of this placeholder at
                                        // once, and Trim then strips whitespace from both ends of
                                        // the whole message.
                                        whatsappMessage = whatsappMessage.Replace("@@#" + item + "@@#", colvalue.ToString()).Trim();
                                    }
                                }
                            }
                        }
                    }
                    // ImagePath is a comma-separated list. The print documents passed in come
                    // first, then each non-empty entry in order, untrimmed. For example,
                    // "logo.png,,@@#BillNo@@#.pdf" with BillNo "17" adds "logo.png" and "17.pdf".
                    var imagePath = dataTable.Rows[0]["ImagePath"].ToString();

                    List<string> filePath = new List<string>();
                    filePath.AddRange(printdocList);

                    // A lambda inside a struct cannot use this, so the placeholder lookups go
                    // through a copy. The struct holds no state that a lookup changes.
                    WhatsappHelper self = this;
                    var array = imagePath.Split(',');
                    if (array != null && array.Count() > 0)
                    {
                        for (int i = 0; i < array.Count(); i++)
                        {
                            if (array[i].Contains(@"@@#"))
                            {
                                // All placeholders in one entry are filled into the same path, so
                                // each entry adds exactly one path.
                                var u = FillPlaceholders(array[i], item => self.GetValueForWhatappMsg(item, headerobj));
                                if (!string.IsNullOrEmpty(u))
                                {
                                    filePath.Add(u);
                                }
                            }
                            else
                            {
                                // Empty entries from doubled or trailing commas are skipped.
                                if(!string.IsNullOrEmpty(array[i]))
                                {
                                    filePath.Add(array[i]);
                                }
                            }
                        }
                    }

                    // ToMobileNo may be a literal number or a template filled from the record. A
                    // placeholder whose value is null stays in the number.
                    var phoneNumber = dataTable.Rows[0]["ToMobileNo"].ToString();
                    if (phoneNumber.Contains("@@#"))
                    {
                        phoneNumber = FillPlaceholders(phoneNumber, item => self.GetValueForWhatappMsg(item, headerobj));
                    }
                    // if phone number is empty then check config party mobile has any value in header data
                    if (string.IsNullOrEmpty(phoneNumber))
                    {
                        // The lookup gives string.Empty, not null, when PartyMobile is missing, so
                        // the number stays empty and the send below is skipped.
                        var mobileValue = GetValueForWhatappMsg("PartyMobile", headerobj);
                        if (mobileValue != null)
                        {
                            phoneNumber = mobileValue.ToString();
                        }
                    }

                    // Both a number and a message are needed; otherwise nothing is launched and
                    // nothing is reported.
                    if (!string.IsNullOrEmpty(phoneNumber) && !string.IsNullOrEmpty(whatsappMessage))
                    {
                        try
                        {
                            // The length test ignores spaces but StartsWith does not. For example,
                            // "98765 43210" becomes "919876543210", and "919876543210" is left as
                            // it is. A ten-digit number that itself starts with 91 still gets the
                            // prefix.
                            if (!phoneNumber.StartsWith("91") || phoneNumber.Replace(" ", "").Length == 10)
                            {
                                phoneNumber = "91" + phoneNumber;
                            }
                            phoneNumber = phoneNumber.Replace(" ", "");
                            // The sender is started and not awaited, so this overload returns
                            // right after the launch.
                            SendWhatsappMsg(phoneNumber, whatsappMessage, filePath);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        // for dataTable Values

        public void SendWhatsappMessage(DataTable dtt, int menuItemId, List<string> printdocList)
        {
            // Sends one message per row of dtt with the same template, each row filling its own
            // placeholders, image paths and number. It needs the configuration row and at least
            // one data row, so a null or empty dtt sends nothing.
            if (FI_SessionLib.Constants.LoginUserSession.WhatsappStatus)
            {
                string strQry = "select * from WhatappConfiguration where MenuItemId = " + menuItemId.ToString();
                var dataTable = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(strQry);
                if (dataTable != null && dataTable.Rows.Count > 0 && dtt != null && dtt.Rows.Count > 0)
                {
                    for (int i = 0; i < dtt.Rows.Count; i++)
                    {


                        // Both are re-read for each row: n rows run n CompanyDetails queries, and
                        // each row starts again from the unfilled template.
                        var companyHeaderdict = AssignCompanyDetailsToDict();
                        string whatsappMessage = dataTable.Rows[0]["Message"].ToString();
                        if (whatsappMessage.Contains("@@#"))
                        {
                            string[] columns = Regex.Split(whatsappMessage, @"@@#");
                            if (columns != null && columns.Count() > 0)
                            {
                                foreach (var item in columns)
                                {
                                    if (whatsappMessage.Contains("@@#" + item + "@@#"))
                                    {
                                        // GetDataFromDataTable returns a string and never null, so
                                        // a missing column or a DBNull cell always leads to the
                                        // company lookup.
                                        object colvalue = GetDataFromDataTable(dtt.Rows[i], item);
                                        if (colvalue != null && string.IsNullOrEmpty(colvalue.ToString()))
                                        {
                                            colvalue = GetValueForWhatappMsg(item, companyHeaderdict);
                                        }
                                        if (colvalue != null)
                                        {
                                            // if CustName is in the message and has no value, the posting account value is used instead
                                            if (item.Equals("CustName") && string.IsNullOrEmpty(colvalue.ToString()))
                                            {
                                                // A missing PostingAccount column also yields an
                                                // empty string, so the placeholder is replaced with
                                                // nothing.
                                                var posingRes = GetDataFromDataTable(dtt.Rows[i], CalroVio.Enums.FCols.PostingAccount.ToString());
                                                if (posingRes != null)
                                                {
                                                    colvalue = posingRes;
                                                }
                                            }
                                            whatsappMessage = whatsappMessage.Replace("@@#" + item + "@@#", colvalue.ToString()).Trim();
                                        }
                                    }
                                }
                            }
                        }
                        var imagePath = dataTable.Rows[0]["ImagePath"].ToString();

                        List<string> filePath = new List<string>();
                        filePath.AddRange(printdocList);

                        var array = imagePath.Split(',');
                        if (array != null && array.Count() > 0)
                        {
                            for (int x = 0; x < array.Count(); x++)
                            {
                                if (array[x].Contains(@"@@#"))
                                {
                                    // The lambda uses only locals and a static method, so unlike
                                    // the dictionary overload it needs no copy of the struct. It
                                    // runs inside FillPlaceholders while i still holds the current
                                    // row.
                                    var u = FillPlaceholders(array[x], item => GetDataFromDataTable(dtt.Rows[i], item));
                                    if (!string.IsNullOrEmpty(u))
                                    {
                                        filePath.Add(u);
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(array[x]))
                                    {
                                        filePath.Add(array[x]);
                                    }
                                }
                            }
                        }

                        var phoneNumber = dataTable.Rows[0]["ToMobileNo"].ToString();
                        if (phoneNumber.Contains("@@#"))
                        {
                            phoneNumber = FillPlaceholders(phoneNumber, item => GetDataFromDataTable(dtt.Rows[i], item));
                        }
                        // if phone number is empty then check config party mobile has any value in header data
                        if (string.IsNullOrEmpty(phoneNumber))
                        {
                            // PartyMobile is read from the current row. A missing column gives an
                            // empty string, and that row's send is skipped.
                            var mobileValue = GetDataFromDataTable(dtt.Rows[i],"PartyMobile");
                            if (mobileValue != null)
                            {
                                phoneNumber = mobileValue.ToString();
                            }
                        }

                        if (!string.IsNullOrEmpty(phoneNumber) && !string.IsNullOrEmpty(whatsappMessage))
                        {
                            try
                            {
                                if (!phoneNumber.StartsWith("91") || phoneNumber.Replace(" ", "").Length == 10)
                                {
                                    phoneNumber = "91" + phoneNumber;
                                }
                                phoneNumber = phoneNumber.Replace(" ", "");
                                // Each row's send holds the calling thread for 30 seconds after
                                // the launch, so 4 rows take at least two minutes.
                                this.SendWhatsappMsgForReports(phoneNumber, whatsappMessage, filePath);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
        }

        #region Methods
        /// <summary>
        /// True when the App Paths registry key for chrome.exe exists under HKEY_LOCAL_MACHINE; the
        /// key's values are not read.
        /// </summary>
        public bool IsChromeInstalled()
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\chrome.exe"))
            {
                return key != null;
            }
        }

        /// <summary>
        /// Builds String-typed entries from the first CompanyDetails row, keyed by the SQL aliases.
        /// Placeholders such as @@#CompanyCity@@# then resolve through the "String" case of
        /// GetValueForWhatappMsg. With no row the dictionary is empty, and every lookup in it gives
        /// string.Empty.
        /// </summary>
        private Dictionary<String, CalveRel.Constants.FTransValuesData> AssignCompanyDetailsToDict()
        {
            var dict = new Dictionary<String, CalveRel.Constants.FTransValuesData>();

            // ISNULL turns a missing value into '', except CompanyState, which is the result of
            // dbo.MstCode and becomes 0 when missing, so it shows as "0".
            string query = @" select ISNULL(CompanyName,'') as CompanyName,ISNULL(GST,'') as CompanyGST,ISNULL(Address1,'') as CompanyAddress1,ISNULL(Address2,'') as CompanyAddress2, ISNULL(City, '') as CompanyCity,ISNULL(PIN, '') as CompanyPIN,ISNULL(dbo.MstCode(State), 0) as CompanyState,ISNULL(MobileNo, '') as CompanyMobileNo,ISNULL(Email, '') as CompanyEmail,ISNULL(TIN, '') as CompanyTIN,ISNULL(dbo.MstName(CompanyCurrencyId),'') as CompanyCurrency,ISNULL(WebSite, '') as CompanyWebSite from dbo.CompanyDetails";
            DataTable dat = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);

            if (dat != null && dat.Rows.Count > 0)
            {
                if (dat.Rows[0]["CompanyName"] != null)
                {
                    // Each field is stored as its text with DataType String, and the
                    // add-or-replace pattern keeps one entry per name.
                    if (!dict.ContainsKey("CompanyName"))
                    {
                        dict.Add("CompanyName", new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyName"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() });
                    }
                    else
                    {
                        dict["CompanyName"] = new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyName"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() };
                    }
                }
                if (dat.Rows[0]["CompanyGST"] != null)
                {
                    if (!dict.ContainsKey("CompanyGST"))
                    {
                        dict.Add("CompanyGST", new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyGST"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() });
                    }
                    else
                    {
                        dict["CompanyGST"] = new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyGST"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() };
                    }
                }
                if (dat.Rows[0]["CompanyAddress1"] != null)
                {
                    if (!dict.ContainsKey("CompanyAddress1"))
                    {
                        dict.Add("CompanyAddress1", new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyAddress1"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() });
                    }
                    else
                    {
                        dict["CompanyAddress1"] = new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyAddress1"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() };
                    }
                }
                if (dat.Rows[0]["CompanyAddress2"] != null)
                {
                    if (!dict.ContainsKey("CompanyAddress2"))
                    {
                        dict.Add("CompanyAddress2", new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyAddress2"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() });
                    }
                    else
                    {
                        dict["CompanyAddress2"] = new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyAddress2"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() };
                    }
                }
                if (dat.Rows[0]["CompanyCity"] != null)
                {
                    if (!dict.ContainsKey("CompanyCity"))
                    {
                        dict.Add("CompanyCity", new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyCity"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() });
                    }
                    else
                    {
                        dict["CompanyCity"] = new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyCity"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() };
                    }
                }
                if (dat.Rows[0]["CompanyPIN"] != null)
                {
                    if (!dict.ContainsKey("CompanyPIN"))
                    {
                        dict.Add("CompanyPIN", new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyPIN"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() });
                    }
                    else
                    {
                        dict["CompanyPIN"] = new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyPIN"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() };
                    }
                }
                if (dat.Rows[0]["CompanyState"] != null)
                {
                    if (!dict.ContainsKey("CompanyState"))
                    {
                        dict.Add("CompanyState", new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyState"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() });
                    }
                    else
                    {
                        dict["CompanyState"] = new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyState"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() };
                    }
                }
                if (dat.Rows[0]["CompanyMobileNo"] != null)
                {
                    if (!dict.ContainsKey("CompanyMobileNo"))
                    {
                        dict.Add("CompanyMobileNo", new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyMobileNo"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() });
                    }
                    else
                    {
                        dict["CompanyMobileNo"] = new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyMobileNo"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() };
                    }
                }
                if (dat.Rows[0]["CompanyEmail"] != null)
                {
                    if (!dict.ContainsKey("CompanyEmail"))
                    {
                        dict.Add("CompanyEmail", new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyEmail"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() });
                    }
                    else
                    {
                        dict["CompanyEmail"] = new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyEmail"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() };
                    }
                }
                if (dat.Rows[0]["CompanyTIN"] != null)
                {
                    if (!dict.ContainsKey("CompanyTIN"))
                    {
                        dict.Add("CompanyTIN", new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyTIN"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() });
                    }
                    else
                    {
                        dict["CompanyTIN"] = new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyTIN"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() };
                    }
                }
                if (dat.Rows[0]["CompanyCurrency"] != null)
                {
                    if (!dict.ContainsKey("CompanyCurrency"))
                    {
                        dict.Add("CompanyCurrency", new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyCurrency"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() });
                    }
                    else
                    {
                        dict["CompanyCurrency"] = new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyCurrency"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() };
                    }
                }
                if (dat.Rows[0]["CompanyWebSite"] != null)
                {
                    if (!dict.ContainsKey("CompanyWebSite"))
                    {
                        dict.Add("CompanyWebSite", new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyWebSite"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() });
                    }
                    else
                    {
                        dict["CompanyWebSite"] = new CalveRel.Constants.FTransValuesData() { TValue = dat.Rows[0]["CompanyWebSite"].ToString(), DataType = CalroVio.Enums.FDataTypes.String.ToString() };
                    }
                }
            }
            return dict;
        }

        /// <summary>
        /// Looks for any folder whose name starts with "5." under
        /// dotnet\shared\Microsoft.NETCore.App in Program Files, and returns on the first match.
        /// </summary>
        public bool IsDotNetCore5Installed()
        {
            bool value = false;
            var programFilesDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            string DotNet5Path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "dotnet",
                       "shared", "Microsoft.NETCore.App");

            if (Directory.Exists(DotNet5Path))
            {
                foreach (var folders in Directory.GetDirectories(DotNet5Path))
                {
                    DirectoryInfo directory = new DirectoryInfo(folders);

                    if (directory.Name.StartsWith("5."))
                    {
                        return true;
                    }
                }
            }
            if (!value)
            {
                // When the Program Files path ends in ")", its last six characters are cut, e.g.
                // "C:\Program Files (x86)" becomes "C:\Program Files". The same folder search then
                // runs there, which covers a 32-bit process whose Program Files folder points to
                // the x86 one.
                if (programFilesDirectory[programFilesDirectory.Length - 1].Equals(')'))
                {
                    programFilesDirectory = programFilesDirectory.Substring(0, programFilesDirectory.Length - 6);
                    DotNet5Path = Path.Combine(programFilesDirectory, "dotnet",
                       "shared", "Microsoft.NETCore.App");

                    if (Directory.Exists(DotNet5Path))
                    {
                        foreach (var folders in Directory.GetDirectories(DotNet5Path))
                        {
                            DirectoryInfo directory = new DirectoryInfo(folders);

                            if (directory.Name.StartsWith("5."))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Launches WhatsappSender.exe from the LandevelWhatsapp folder under the application base
        /// directory, and only when that file exists; otherwise it returns without sending. The
        /// arguments are the number, then the message, then each path, separated by spaces.
        /// </summary>
        private void SendWhatsappMsg(string toPhoneNumber, string message, List<string> filePath)
        {
            string whatsappPath = AppDomain.CurrentDomain.BaseDirectory + @"LandevelWhatsapp\WhatsappSender.exe";
            if (System.IO.File.Exists(whatsappPath))
            {
                string param = "";
                // EscapeDataString percent-encodes spaces and reserved characters, e.g. "Total 10"
                // becomes "Total%2010". Each argument therefore stays one token on the command
                // line and reaches the sender still encoded.
                param = toPhoneNumber + " " + System.Uri.EscapeDataString(message);
                for (int i = 0; i < filePath.Count; i++)
                {
                    param = param + " " + System.Uri.EscapeDataString(filePath[i]);
                }
                try
                {
                    // The window is hidden and the process is not waited on. A failure to start is
                    // caught and ignored, so callers get no signal.
                    Process proc = new Process { StartInfo = { FileName = whatsappPath, Arguments = param, WindowStyle = ProcessWindowStyle.Hidden } };
                    proc.Start();
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Builds the same arguments as SendWhatsappMsg, then pauses after starting the process.
        /// </summary>
        private void SendWhatsappMsgForReports(string toPhoneNumber, string message, List<string> filePath)
        {
            string whatsappPath = AppDomain.CurrentDomain.BaseDirectory + @"LandevelWhatsapp\WhatsappSender.exe";
            if (System.IO.File.Exists(whatsappPath))
            {
                string param = "";
                param = toPhoneNumber + " " + System.Uri.EscapeDataString(message);
                for (int i = 0; i < filePath.Count; i++)
                {
                    param = param + " " + System.Uri.EscapeDataString(filePath[i]);
                }
                try
                {
                    Process proc = new Process { StartInfo = { FileName = whatsappPath, Arguments = param, WindowStyle = ProcessWindowStyle.Hidden } };
                    proc.Start();
                    // Holds the calling thread for 30 seconds after each launch, so successive
                    // per-row sends are at least that far apart. A caller on the UI thread is
                    // unresponsive for that time.
                    System.Threading.Thread.Sleep(30000);
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        /// <summary>
        /// Replaces each @@#Name@@# in text with getValue(Name), trimming after each replacement.
        /// A placeholder whose value is null stays as it is.
        /// </summary>
        private static string FillPlaceholders(string text, Func<string, object> getValue)
        {
            string[] columns = Regex.Split(text, @"@@#");
            if (columns != null && columns.Count() > 0)
            {
                foreach (var item in columns)
                {
                    // Checked against the current text, so once a placeholder is filled, the text
                    // between it and the next placeholder no longer lies between two markers and
                    // is not looked up.
                    if (text.Contains("@@#" + item + "@@#"))
                    {
                        var colvalue = getValue(item);
                        if (colvalue != null)
                        {
                            text = text.Replace("@@#" + item + "@@#", colvalue.ToString()).Trim();
                        }
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Returns the cell's text for this row, or string.Empty when the table lacks the column or
        /// the cell is DBNull; it never returns null.
        /// </summary>
        private static string GetDataFromDataTable(DataRow dr, string colName)
        {
            string colvalue = string.Empty;
            if (dr.Table.Columns.Contains(colName) && dr[colName] != DBNull.Value)
            {
                colvalue = dr[colName].ToString();
            }
            return colvalue;
        }
    }
}
