/*
 * Loads the login credentials and API settings for the e-way bill and e-invoice services, fills a
 * caller-supplied session object with them, and returns an integer status that ValidateStatus
 * turns into a yes/no plus a warning. Each loader picks one of three sources by login options: a
 * sandbox lookup, a lookup by branch GSTIN, or the first row of a local table followed by a
 * settings lookup. The lookups all go through DataConnHelper.GetXMLResultFromClientAuthDB and
 * return one XML element whose attributes are copied field by field. Call a loader first and then
 * pass its result to ValidateStatus before using the session.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace ZalnoLix.Helpers
{
    /// <summary>
    /// Keeps no state of its own; every call builds fresh helper and detail objects, so instances
    /// can be created and dropped freely.
    /// </summary>
    public class EInvEwbAPIHelper
    {
        /// <summary>
        /// Fills EwbSession from whichever source the login options select and returns 1 or the
        /// lookup's Status value when the service is active, or 0 when nothing usable came back.
        /// The session's login details and settings are replaced even when every lookup fails, so
        /// earlier values on the session are lost.
        /// </summary>
        public async Task<int> GetEwbSessionDetails(TaxProEWB.API.EWBSession EwbSession, string branchGST)
        {
            // Stays 0 unless a branch below sets it, so an empty lookup result or an empty local
            // table reads as inactive in ValidateStatus.
            int status = 0;
            // Both objects start empty and gain only the fields whose attributes or columns are
            // present; absent ones keep their defaults.
            TaxProEWB.API.EWBAPILoginDetails EwbApiLoginDetails = new TaxProEWB.API.EWBAPILoginDetails();
            TaxProEWB.API.EWBAPISetting EwbApiSetting = new TaxProEWB.API.EWBAPISetting();
            // The sandbox option is tested first, so it wins even when branch-wise multi-company
            // mode is also switched on.
            if (FI_SessionLib.Constants.LoginUserOptions.TestSandBoxEInvoiceandEWayBill)
            {

                    // The request element carries only the branch GSTIN, under the attribute name
                    // EwbGstin.
                    var APILoginData = new XElement("GSPData",
                         new XAttribute("EwbGstin", branchGST));

                    // The sandbox lookup uses the sandbox e-way bill transaction type and returns
                    // the credentials as attributes of one element, or an empty string when there
                    // is nothing to return.
                    string result = await new DataConnHelper().GetXMLResultFromClientAuthDB(SPName.FI_F_FillEwayApiSession.ToString(), APILoginData, TransType.SANDBOX_EWB.ToString());//connection

                    if (!string.IsNullOrEmpty(result))
                    {
                        // XElement.Parse throws an XmlException on malformed text instead of
                        // returning null, so a bad reply ends the method with that exception.
                        XElement xmlele = XElement.Parse(result);

                        if (xmlele != null)
                        {
                            if (xmlele.Attribute("UserName") != null)
                            {
                                EwbApiLoginDetails.EwbUserID = xmlele.Attribute("UserName").Value;
                            }
                            if (xmlele.Attribute("Password") != null)
                            {
                                EwbApiLoginDetails.EwbPassword = xmlele.Attribute("Password").Value;
                            }
                            if (xmlele.Attribute("GSTIN") != null)
                            {
                                EwbApiLoginDetails.EwbGstin = xmlele.Attribute("GSTIN").Value;
                            }
                            if (xmlele.Attribute("EwbAppKey") != null)
                            {
                                EwbApiLoginDetails.EwbAppKey = xmlele.Attribute("EwbAppKey").Value;
                            }
                            if (xmlele.Attribute("EwbAuthToken") != null)
                            {
                                EwbApiLoginDetails.EwbAuthToken = xmlele.Attribute("EwbAuthToken").Value;
                            }
                            if (xmlele.Attribute("EwbSEK") != null)
                            {
                                EwbApiLoginDetails.EwbSEK = xmlele.Attribute("EwbSEK").Value;
                            }
                            // An empty expiry attribute is treated as expiring now; a non-empty
                            // one is parsed with Convert.ToDateTime under the current culture and
                            // throws FormatException if it cannot be read.
                            if (xmlele.Attribute("EwbTokenExp") != null)
                            {
                                if (!string.IsNullOrEmpty(xmlele.Attribute("EwbTokenExp").Value))
                                {
                                    EwbApiLoginDetails.EwbTokenExp = Convert.ToDateTime(xmlele.Attribute("EwbTokenExp").Value);
                                }
                                else
                                {
                                    EwbApiLoginDetails.EwbTokenExp = DateTime.Now;
                                }
                            }
                            // In the sandbox case the ID is set to 0 whenever the attribute is
                            // present; the attribute's own value is not read here.
                            if (xmlele.Attribute("ID") != null)
                            {
                                EwbApiSetting.ID = 0;
                            }
                            if (xmlele.Attribute("AspUserId") != null)
                            {
                                EwbApiSetting.AspUserId = xmlele.Attribute("AspUserId").Value;
                            }
                            if (xmlele.Attribute("AspPassword") != null)
                            {
                                EwbApiSetting.AspPassword = xmlele.Attribute("AspPassword").Value;
                            }
                            // The sandbox reply is not read for client id, client secret or GSP
                            // user id; they are set to empty strings.
                            EwbApiSetting.EWBClientId = "";
                            EwbApiSetting.EWBClientSecret = "";
                            if (xmlele.Attribute("AuthUrl") != null)
                            {
                                EwbApiSetting.AuthUrl = xmlele.Attribute("AuthUrl").Value;
                            }
                            // The sandbox reply names its base URL EwbBaseUrl, while the other two
                            // paths read BaseUrl; renaming either side breaks only that path.
                            if (xmlele.Attribute("EwbBaseUrl") != null)
                            {
                                EwbApiSetting.BaseUrl = xmlele.Attribute("EwbBaseUrl").Value;
                            }
                            EwbApiSetting.EWBGSPUserID = "";
                            if (xmlele.Attribute("GSPName") != null)
                            {
                                EwbApiSetting.GSPName = xmlele.Attribute("GSPName").Value;
                            }

                            // Sandbox mode has no Status attribute to read, so any parsed reply
                            // counts as active.
                            status = 1;
                        }

                        // The sandbox warning appears once per call whenever the lookup returned
                        // text, before the caller sees the status.
                        new MSGHelper().MessageBox(MessageType.Warning, new MSGHelper().LandevelContactsNo("Transaction data not uploading in portal. \n This is sandbox transaction."));
                    }

                

            }
            else if(FI_SessionLib.Constants.LoginUserOptions.EnableBranchWiseMultiCompanyEInvoiceandEWayBill)
            {
                // Branch-wise mode looks the credentials up by the GSTIN of the branch passed in,
                // so each branch can use its own login.
                var APILoginData = new XElement("GSPData",
                         new XAttribute("EwbGstin", branchGST));

                // Uses a different stored procedure and the e-way bill settings transaction type;
                // the reply here names its fields EwbUserId, EwbPassword and EwbGSTIN rather than
                // UserName, Password and GSTIN.
                string result = await new DataConnHelper().GetXMLResultFromClientAuthDB(SPName.F_AutoFillApiLoginDetailsByASPUserId.ToString(), APILoginData, TransType.EWAYAPISETTING.ToString());//connection

                if (!string.IsNullOrEmpty(result))
                {
                    XElement xmlele = XElement.Parse(result);

                    if (xmlele != null)
                    {

                        if (xmlele.Attribute("EwbUserId") != null)
                        {
                            EwbApiLoginDetails.EwbUserID = xmlele.Attribute("EwbUserId").Value;
                        }
                        if (xmlele.Attribute("EwbPassword") != null)
                        {
                            EwbApiLoginDetails.EwbPassword = xmlele.Attribute("EwbPassword").Value;
                        }
                        if (xmlele.Attribute("EwbGSTIN") != null)
                        {
                            EwbApiLoginDetails.EwbGstin = xmlele.Attribute("EwbGSTIN").Value;
                        }
                        if (xmlele.Attribute("EwbAppKey") != null)
                        {
                            EwbApiLoginDetails.EwbAppKey = xmlele.Attribute("EwbAppKey").Value;
                        }
                        if (xmlele.Attribute("EwbAuthToken") != null)
                        {
                            EwbApiLoginDetails.EwbAuthToken = xmlele.Attribute("EwbAuthToken").Value;
                        }
                        if (xmlele.Attribute("EwbSEK") != null)
                        {
                            EwbApiLoginDetails.EwbSEK = xmlele.Attribute("EwbSEK").Value;
                        }
                        if (xmlele.Attribute("EwbTokenExp") != null)
                        {
                            if (!string.IsNullOrEmpty(xmlele.Attribute("EwbTokenExp").Value))
                            {
                                EwbApiLoginDetails.EwbTokenExp = Convert.ToDateTime(xmlele.Attribute("EwbTokenExp").Value);
                            }
                            else
                            {
                                EwbApiLoginDetails.EwbTokenExp = DateTime.Now;
                            }
                        }
                        // Convert.ToInt32 throws FormatException if the ID text is not numeric,
                        // which ends the method before the session is assigned.
                        if (xmlele.Attribute("ID") != null)
                        {
                            EwbApiSetting.ID = Convert.ToInt32(xmlele.Attribute("ID").Value);
                        }
                        if (xmlele.Attribute("AspUserId") != null)
                        {
                            EwbApiSetting.AspUserId = xmlele.Attribute("AspUserId").Value;
                        }
                        if (xmlele.Attribute("AspPassword") != null)
                        {
                            EwbApiSetting.AspPassword = xmlele.Attribute("AspPassword").Value;
                        }
                        if (xmlele.Attribute("EWBClientId") != null)
                        {
                            EwbApiSetting.EWBClientId = xmlele.Attribute("EWBClientId").Value;
                        }
                        if (xmlele.Attribute("EWBClientSecret") != null)
                        {
                            EwbApiSetting.EWBClientSecret = xmlele.Attribute("EWBClientSecret").Value;
                        }
                        if (xmlele.Attribute("AuthUrl") != null)
                        {
                            EwbApiSetting.AuthUrl = xmlele.Attribute("AuthUrl").Value;
                        }
                        if (xmlele.Attribute("BaseUrl") != null)
                        {
                            EwbApiSetting.BaseUrl = xmlele.Attribute("BaseUrl").Value;
                        }
                        if (xmlele.Attribute("AspUserId") != null)
                        {
                            EwbApiSetting.AspUserId = xmlele.Attribute("AspUserId").Value;
                        }
                        if (xmlele.Attribute("EWBGSPUserID") != null)
                        {
                            EwbApiSetting.EWBGSPUserID = xmlele.Attribute("EWBGSPUserID").Value;
                        }
                        if (xmlele.Attribute("GSPName") != null)
                        {
                            EwbApiSetting.GSPName = xmlele.Attribute("GSPName").Value;
                        }

                        // Status comes from the reply itself; for example Status="1" yields 1 and
                        // passes ValidateStatus, while Status="0" or a missing attribute leaves
                        // the service inactive.
                        if (xmlele.Attribute("Status") != null)
                        {
                            status = Convert.ToInt32(xmlele.Attribute("Status").Value);
                        }
                    }

                }

            }
            else
            {
                // Default mode reads the first row of the local e-way bill login table; without an
                // ORDER BY, which row comes first is up to the database.
                string strSql = "select Top(1) * from dbo.GSP_EwbAPILoginDetails";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(strSql);

                // With no rows nothing is filled, no settings lookup is made, and the method
                // returns 0.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // DataRow column values are converted with ToString, and a database NULL
                    // (DBNull) becomes an empty string, so these fields end up empty rather than
                    // null.
                    if (dt.Rows[0]["EwbUserId"].ToString() != null)
                    {
                        EwbApiLoginDetails.EwbUserID = dt.Rows[0]["EwbUserId"].ToString();
                    }
                    if (dt.Rows[0]["EwbPassword"].ToString() != null)
                    {
                        EwbApiLoginDetails.EwbPassword = dt.Rows[0]["EwbPassword"].ToString();
                    }
                    if (dt.Rows[0]["EwbGSTIN"].ToString() != null)
                    {
                        EwbApiLoginDetails.EwbGstin = dt.Rows[0]["EwbGSTIN"].ToString();
                    }
                    if (dt.Rows[0]["EwbAppKey"].ToString() != null)
                    {
                        EwbApiLoginDetails.EwbAppKey = dt.Rows[0]["EwbAppKey"].ToString();
                    }
                    if (dt.Rows[0]["EwbAuthToken"].ToString() != null)
                    {
                        EwbApiLoginDetails.EwbAuthToken = dt.Rows[0]["EwbAuthToken"].ToString();
                    }
                    if (dt.Rows[0]["EwbSEK"].ToString() != null)
                    {
                        EwbApiLoginDetails.EwbSEK = dt.Rows[0]["EwbSEK"].ToString();
                    }
                    // A NULL expiry column turns into an empty string and so sets the expiry to
                    // the current time; a non-empty value is parsed with Convert.ToDateTime.
                    if (dt.Rows[0]["EwbTokenExp"].ToString() != null)
                    {
                        if (!string.IsNullOrEmpty(dt.Rows[0]["EwbTokenExp"].ToString()))
                        {
                            EwbApiLoginDetails.EwbTokenExp = Convert.ToDateTime(dt.Rows[0]["EwbTokenExp"].ToString());
                        }
                        else
                        {
                            EwbApiLoginDetails.EwbTokenExp = DateTime.Now;
                        }
                    }

                    // The settings lookup is keyed by the GSTIN, user id and password just read
                    // from the local row, so it must come after those assignments.
                    var APIData = new XElement("GSPData",
                        new XAttribute("EwbGstin", EwbApiLoginDetails.EwbGstin),
                        new XAttribute("EwbUserID", EwbApiLoginDetails.EwbUserID),
                        new XAttribute("EwbPassword", EwbApiLoginDetails.EwbPassword)
                        );

                    // Default mode looks up e-way bill settings through the stored procedure whose
                    // name marks it for e-invoice, with the e-way bill settings transaction type.
                    string result = await new DataConnHelper().GetXMLResultFromClientAuthDB(SPName.FI_F_FillApiLoginDetailsByAppkey_EInvoice.ToString(), APIData, TransType.EWAYAPISETTING.ToString());//connection

                    if (!string.IsNullOrEmpty(result))
                    {
                        XElement xmlele = XElement.Parse(result);

                        if (xmlele != null)
                        {
                            // Only the settings object is filled from this reply; the login
                            // details keep the values from the local row.
                            if (xmlele.Attribute("ID") != null)
                            {
                                EwbApiSetting.ID = Convert.ToInt32(xmlele.Attribute("ID").Value);
                            }
                            if (xmlele.Attribute("AspUserId") != null)
                            {
                                EwbApiSetting.AspUserId = xmlele.Attribute("AspUserId").Value;
                            }
                            if (xmlele.Attribute("AspPassword") != null)
                            {
                                EwbApiSetting.AspPassword = xmlele.Attribute("AspPassword").Value;
                            }
                            if (xmlele.Attribute("EWBClientId") != null)
                            {
                                EwbApiSetting.EWBClientId = xmlele.Attribute("EWBClientId").Value;
                            }
                            if (xmlele.Attribute("EWBClientSecret") != null)
                            {
                                EwbApiSetting.EWBClientSecret = xmlele.Attribute("EWBClientSecret").Value;
                            }
                            if (xmlele.Attribute("AuthUrl") != null)
                            {
                                EwbApiSetting.AuthUrl = xmlele.Attribute("AuthUrl").Value;
                            }
                            if (xmlele.Attribute("BaseUrl") != null)
                            {
                                EwbApiSetting.BaseUrl = xmlele.Attribute("BaseUrl").Value;
                            }
                            if (xmlele.Attribute("AspUserId") != null)
                            {
                                EwbApiSetting.AspUserId = xmlele.Attribute("AspUserId").Value;
                            }
                            if (xmlele.Attribute("EWBGSPUserID") != null)
                            {
                                EwbApiSetting.EWBGSPUserID = xmlele.Attribute("EWBGSPUserID").Value;
                            }
                            if (xmlele.Attribute("GSPName") != null)
                            {
                                EwbApiSetting.GSPName = xmlele.Attribute("GSPName").Value;
                            }
                            // Without a Status attribute the status stays 0 even though settings
                            // were filled.
                            if (xmlele.Attribute("Status") != null)
                            {
                                status= Convert.ToInt32(xmlele.Attribute("Status").Value);
                            }
                        }

                    }
                }
                
            }

            // Assigning at the end means a thrown parse or conversion error leaves the session's
            // previous details untouched.
            EwbSession.EwbApiLoginDetails = EwbApiLoginDetails;
            EwbSession.EwbApiSetting = EwbApiSetting;

            // Callers are expected to pass this to ValidateStatus with type "EWB".
            return status;
        }

        /// <summary>
        /// Builds the e-invoice session the same way as the e-way bill loader, with the same three
        /// sources and the same status rules, but with e-invoice field names and extra URLs for
        /// e-way bills by IRN and for cancellation.
        /// </summary>
        public async Task<int> GetEInvSessionDetails(TaxProEInvoice.API.eInvoiceSession eInvSession, string branchGST)
        {
            int status = 0;
            TaxProEInvoice.API.eInvoiceAPILoginDetails eInvApiLoginDetails = new TaxProEInvoice.API.eInvoiceAPILoginDetails();
            TaxProEInvoice.API.eInvoiceAPISetting eInvApiSetting = new TaxProEInvoice.API.eInvoiceAPISetting();

            // The sandbox option takes precedence here as well, ahead of branch-wise mode.
            if (FI_SessionLib.Constants.LoginUserOptions.TestSandBoxEInvoiceandEWayBill)
            {
                // The e-invoice request names the branch GSTIN attribute GSTIN, where the e-way
                // bill loader uses EwbGstin.
                var APILoginData = new XElement("GSPData",
                         new XAttribute("GSTIN", branchGST));

                // The sandbox e-invoice lookup calls the same stored procedure with the same
                // sandbox e-way bill transaction type as the e-way bill loader; only the request
                // attribute name differs.
                string result = await new DataConnHelper().GetXMLResultFromClientAuthDB(SPName.FI_F_FillEwayApiSession.ToString(), APILoginData, TransType.SANDBOX_EWB.ToString());//connection

                if (!string.IsNullOrEmpty(result))
                {
                    XElement xmlele = XElement.Parse(result);

                    if (xmlele != null)
                    {
                        if (xmlele.Attribute("UserName") != null)
                        {
                            eInvApiLoginDetails.UserName = xmlele.Attribute("UserName").Value;
                        }
                        if (xmlele.Attribute("Password") != null)
                        {
                            eInvApiLoginDetails.Password = xmlele.Attribute("Password").Value;
                        }
                        if (xmlele.Attribute("GSTIN") != null)
                        {
                            eInvApiLoginDetails.GSTIN = xmlele.Attribute("GSTIN").Value;
                        }
                        if (xmlele.Attribute("AppKey") != null)
                        {
                            eInvApiLoginDetails.AppKey = xmlele.Attribute("AppKey").Value;
                        }
                        if (xmlele.Attribute("AuthToken") != null)
                        {
                            eInvApiLoginDetails.AuthToken = xmlele.Attribute("AuthToken").Value;
                        }
                        if (xmlele.Attribute("Sek") != null)
                        {
                            eInvApiLoginDetails.Sek = xmlele.Attribute("Sek").Value;
                        }
                        if (xmlele.Attribute("E_InvoiceTokenExp") != null)
                        {
                            if (!string.IsNullOrEmpty(xmlele.Attribute("E_InvoiceTokenExp").Value))
                            {
                                eInvApiLoginDetails.E_InvoiceTokenExp = Convert.ToDateTime(xmlele.Attribute("E_InvoiceTokenExp").Value);
                            }
                            else
                            {
                                eInvApiLoginDetails.E_InvoiceTokenExp = DateTime.Now;
                            }
                        }
                        if (xmlele.Attribute("AspUserId") != null)
                        {
                            eInvApiSetting.AspUserId = xmlele.Attribute("AspUserId").Value;
                        }
                        if (xmlele.Attribute("AspPassword") != null)
                        {
                            eInvApiSetting.AspPassword = xmlele.Attribute("AspPassword").Value;
                        }
                        // Client id is always blanked in sandbox mode, and client secret is
                        // blanked only when the reply carries a Client_Secret attribute, so its
                        // value from the reply is never used here.
                        eInvApiSetting.client_id = "";
                        if (xmlele.Attribute("Client_Secret") != null)
                        {
                            eInvApiSetting.client_secret = "";
                        }
                        if (xmlele.Attribute("AuthUrl") != null)
                        {
                            eInvApiSetting.AuthUrl = xmlele.Attribute("AuthUrl").Value;
                        }
                        if (xmlele.Attribute("BaseUrl") != null)
                        {
                            eInvApiSetting.BaseUrl = xmlele.Attribute("BaseUrl").Value;
                        }
                        if (xmlele.Attribute("EwbByIRN") != null)
                        {
                            eInvApiSetting.EwbByIRN = xmlele.Attribute("EwbByIRN").Value;
                        }
                        if (xmlele.Attribute("CancelEwbUrl") != null)
                        {
                            eInvApiSetting.CancelEwbUrl = xmlele.Attribute("CancelEwbUrl").Value;
                        }
                        if (xmlele.Attribute("GSPName") != null)
                        {
                            eInvApiSetting.GSPName = xmlele.Attribute("GSPName").Value;
                        }

                        // As in the e-way bill loader, any parsed sandbox reply counts as active.
                        status = 1;
                    }

                    // The same sandbox warning is shown, so a flow that loads both sessions in
                    // sandbox mode shows it twice.
                    new MSGHelper().MessageBox(MessageType.Warning, new MSGHelper().LandevelContactsNo("Transaction data not uploading in portal. \n This is sandbox transaction."));
                }
            }
            else if (FI_SessionLib.Constants.LoginUserOptions.EnableBranchWiseMultiCompanyEInvoiceandEWayBill)
            {
                // Branch-wise e-invoice lookup is keyed by the branch GSTIN under the attribute
                // name GSTIN.
                var APILoginData = new XElement("GSPData",
                         new XAttribute("GSTIN", branchGST));

                // Same stored procedure as the branch-wise e-way bill lookup, told apart only by
                // the e-invoice settings transaction type.
                string result = await new DataConnHelper().GetXMLResultFromClientAuthDB(SPName.F_AutoFillApiLoginDetailsByASPUserId.ToString(), APILoginData, TransType.EINVAPISETTING.ToString());//connection

                if (!string.IsNullOrEmpty(result))
                {
                    XElement xmlele = XElement.Parse(result);

                    if (xmlele != null)
                    {

                        // The e-invoice reply uses plain names such as UserName, AppKey, AuthToken
                        // and Sek, without the Ewb prefix.
                        if (xmlele.Attribute("UserName") != null)
                        {
                            eInvApiLoginDetails.UserName = xmlele.Attribute("UserName").Value;
                        }
                        if (xmlele.Attribute("Password") != null)
                        {
                            eInvApiLoginDetails.Password = xmlele.Attribute("Password").Value;
                        }
                        if (xmlele.Attribute("GSTIN") != null)
                        {
                            eInvApiLoginDetails.GSTIN = xmlele.Attribute("GSTIN").Value;
                        }
                        if (xmlele.Attribute("AppKey") != null)
                        {
                            eInvApiLoginDetails.AppKey = xmlele.Attribute("AppKey").Value;
                        }
                        if (xmlele.Attribute("AuthToken") != null)
                        {
                            eInvApiLoginDetails.AuthToken = xmlele.Attribute("AuthToken").Value;
                        }
                        if (xmlele.Attribute("Sek") != null)
                        {
                            eInvApiLoginDetails.Sek = xmlele.Attribute("Sek").Value;
                        }
                        if (xmlele.Attribute("E_InvoiceTokenExp") != null)
                        {
                            if (!string.IsNullOrEmpty(xmlele.Attribute("E_InvoiceTokenExp").Value))
                            {
                                eInvApiLoginDetails.E_InvoiceTokenExp = Convert.ToDateTime(xmlele.Attribute("E_InvoiceTokenExp").Value);
                            }
                            else
                            {
                                eInvApiLoginDetails.E_InvoiceTokenExp = DateTime.Now;
                            }
                        }
                        if (xmlele.Attribute("AspUserId") != null)
                        {
                            eInvApiSetting.AspUserId = xmlele.Attribute("AspUserId").Value;
                        }
                        if (xmlele.Attribute("AspPassword") != null)
                        {
                            eInvApiSetting.AspPassword = xmlele.Attribute("AspPassword").Value;
                        }
                        // The reply spells these Client_Id and Client_Secret, while the settings
                        // properties are lower-case client_id and client_secret.
                        if (xmlele.Attribute("Client_Id") != null)
                        {
                            eInvApiSetting.client_id = xmlele.Attribute("Client_Id").Value;
                        }
                        if (xmlele.Attribute("Client_Secret") != null)
                        {
                            eInvApiSetting.client_secret = xmlele.Attribute("Client_Secret").Value;
                        }
                        if (xmlele.Attribute("AuthUrl") != null)
                        {
                            eInvApiSetting.AuthUrl = xmlele.Attribute("AuthUrl").Value;
                        }
                        if (xmlele.Attribute("BaseUrl") != null)
                        {
                            eInvApiSetting.BaseUrl = xmlele.Attribute("BaseUrl").Value;
                        }
                        if (xmlele.Attribute("EwbByIRN") != null)
                        {
                            eInvApiSetting.EwbByIRN = xmlele.Attribute("EwbByIRN").Value;
                        }
                        if (xmlele.Attribute("CancelEwbUrl") != null)
                        {
                            eInvApiSetting.CancelEwbUrl = xmlele.Attribute("CancelEwbUrl").Value;
                        }
                        if (xmlele.Attribute("GSPName") != null)
                        {
                            eInvApiSetting.GSPName = xmlele.Attribute("GSPName").Value;
                        }
                        // A missing Status leaves 0, so the caller treats the branch as not
                        // enabled for e-invoice.
                        if (xmlele.Attribute("Status") != null)
                        {
                            status = Convert.ToInt32(xmlele.Attribute("Status").Value);
                        }
                    }

                }

            }
            else
            {
                // Default mode takes the first row of the local e-invoice login table, with the
                // same row-order and DBNull-to-empty behaviour as the e-way bill table.
                string strSql = "select Top(1) * from dbo.GSP_EInvoiceAPILoginDetails";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(strSql);

                if (dt != null && dt.Rows.Count > 0)
                {
                    // Column names match the property names one to one, so a renamed column shows
                    // up as an ArgumentException from the DataRow indexer.
                    if (dt.Rows[0]["UserName"].ToString() != null)
                    {
                        eInvApiLoginDetails.UserName = dt.Rows[0]["UserName"].ToString();
                    }
                    if (dt.Rows[0]["Password"].ToString() != null)
                    {
                        eInvApiLoginDetails.Password = dt.Rows[0]["Password"].ToString();
                    }
                    if (dt.Rows[0]["GSTIN"].ToString() != null)
                    {
                        eInvApiLoginDetails.GSTIN = dt.Rows[0]["GSTIN"].ToString();
                    }
                    if (dt.Rows[0]["AppKey"].ToString() != null)
                    {
                        eInvApiLoginDetails.AppKey = dt.Rows[0]["AppKey"].ToString();
                    }
                    if (dt.Rows[0]["AuthToken"].ToString() != null)
                    {
                        eInvApiLoginDetails.AuthToken = dt.Rows[0]["AuthToken"].ToString();
                    }
                    if (dt.Rows[0]["Sek"].ToString() != null)
                    {
                        eInvApiLoginDetails.Sek = dt.Rows[0]["Sek"].ToString();
                    }
                    if (dt.Rows[0]["E_InvoiceTokenExp"].ToString() != null)
                    {
                        if (!string.IsNullOrEmpty(dt.Rows[0]["E_InvoiceTokenExp"].ToString()))
                        {
                            eInvApiLoginDetails.E_InvoiceTokenExp = Convert.ToDateTime(dt.Rows[0]["E_InvoiceTokenExp"].ToString());
                        }
                        else
                        {
                            eInvApiLoginDetails.E_InvoiceTokenExp = DateTime.Now;
                        }
                    }

                    // The settings lookup sends the GSTIN, user name and password from the local
                    // row, so those fields must be read first.
                    var APIData = new XElement("GSPData",
                        new XAttribute("GSTIN", eInvApiLoginDetails.GSTIN),
                        new XAttribute("UserName", eInvApiLoginDetails.UserName),
                        new XAttribute("Password", eInvApiLoginDetails.Password)
                        );

                    // Uses the e-invoice settings transaction type with the same stored procedure
                    // the e-way bill default path uses.
                    string result = await new DataConnHelper().GetXMLResultFromClientAuthDB(SPName.FI_F_FillApiLoginDetailsByAppkey_EInvoice.ToString(), APIData, TransType.EINVAPISETTING.ToString());//connection

                    if (!string.IsNullOrEmpty(result))
                    {
                        XElement xmlele = XElement.Parse(result);

                        if (xmlele != null)
                        {
                            // Unlike the e-way bill default path, no ID is read into the e-invoice
                            // settings.
                            if (xmlele.Attribute("AspUserId") != null)
                            {
                                eInvApiSetting.AspUserId = xmlele.Attribute("AspUserId").Value;
                            }
                            if (xmlele.Attribute("AspPassword") != null)
                            {
                                eInvApiSetting.AspPassword = xmlele.Attribute("AspPassword").Value;
                            }
                            if (xmlele.Attribute("Client_Id") != null)
                            {
                                eInvApiSetting.client_id = xmlele.Attribute("Client_Id").Value;
                            }
                            if (xmlele.Attribute("Client_Secret") != null)
                            {
                                eInvApiSetting.client_secret = xmlele.Attribute("Client_Secret").Value;
                            }
                            if (xmlele.Attribute("AuthUrl") != null)
                            {
                                eInvApiSetting.AuthUrl = xmlele.Attribute("AuthUrl").Value;
                            }
                            if (xmlele.Attribute("BaseUrl") != null)
                            {
                                eInvApiSetting.BaseUrl = xmlele.Attribute("BaseUrl").Value;
                            }
                            if (xmlele.Attribute("EwbByIRN") != null)
                            {
                                eInvApiSetting.EwbByIRN = xmlele.Attribute("EwbByIRN").Value;
                            }
                            if (xmlele.Attribute("CancelEwbUrl") != null)
                            {
                                eInvApiSetting.CancelEwbUrl = xmlele.Attribute("CancelEwbUrl").Value;
                            }
                            if (xmlele.Attribute("GSPName") != null)
                            {
                                eInvApiSetting.GSPName = xmlele.Attribute("GSPName").Value;
                            }
                            if (xmlele.Attribute("Status") != null)
                            {
                                status = Convert.ToInt32(xmlele.Attribute("Status").Value);
                            }
                        }

                    }
                }
            }

            // As in the e-way bill loader, the fresh objects replace the session's previous ones
            // only when no exception was thrown.
            eInvSession.eInvApiLoginDetails = eInvApiLoginDetails;
            eInvSession.eInvApiSetting = eInvApiSetting;

            return status;
        }
        /// <summary>
        /// Turns a loader's status into a yes/no: only 1 counts as active; any other value gives
        /// false, with a warning for type "EInv" or "EWB". For example, status 0 with type "EWB"
        /// shows the e-way bill warning and returns false, while any other type string returns
        /// false silently.
        /// </summary>
        public bool ValidateStatus(int status, string type)
        {

            // Status 1 returns true at once whatever the type, so no message is shown for an
            // active service.
            if (status == 1)
            {
                return true;
            }
            else if (type == "EInv")
            {
                // The warning text goes through LandevelContactsNo before display, and the caller
                // still has to act on the false result.
                new MSGHelper().MessageBox(MessageType.Warning, new MSGHelper().LandevelContactsNo(" EInvoice is not in active status."));
                return false;
            }
            else if (type == "EWB")
            {
                // Type matching is exact and case-sensitive, so "ewb" falls through to the silent
                // false branch.
                new MSGHelper().MessageBox(MessageType.Warning, new MSGHelper().LandevelContactsNo(" Ewaybill is not in active status."));
                return false;
            }else
                return false;

        }
        /// <summary>
        /// Sends the session's e-invoice GSTIN, user name and password to the settings lookup; it
        /// reads eInvSession.eInvApiLoginDetails, so it needs GetEInvSessionDetails to have filled
        /// the session first. Being async void, callers cannot await it and an exception thrown
        /// after the await is not returned to them.
        /// </summary>
        private async void ValidateCompanyEInvEwbIsEnable(TaxProEInvoice.API.eInvoiceSession eInvSession)
        {
            // A null GSTIN, user name or password makes the XAttribute constructor throw
            // ArgumentNullException before any lookup is made.
            var APIData = new XElement("GSPData",
                new XAttribute("GSTIN", eInvSession.eInvApiLoginDetails.GSTIN),
                new XAttribute("UserName", eInvSession.eInvApiLoginDetails.UserName),
                new XAttribute("Password", eInvSession.eInvApiLoginDetails.Password)
                );

            // The lookup's reply is awaited but not parsed or stored, so the session and status
            // are left unchanged.
            await new DataConnHelper().GetXMLResultFromClientAuthDB(SPName.FI_F_FillApiLoginDetailsByAppkey_EInvoice.ToString(), APIData, TransType.EINVAPISETTING.ToString());//connection
        }
    }
}
