/*
 * Supports licence authorization in the setup program. It swaps the main window's content for the
 * licence screen. It asks the client-auth database, through GetResultFromLandevelAPI, for the
 * server date and time and for whether a machine may be validated. It also turns an AuthorizedData
 * record into a Client/ClientData XML element, with the licence fields passed through a
 * TripleDESCryptorHelper. Each database call names a stored procedure and a transaction type by
 * enum name, sends an XElement, and gets back a string that is either XML or a bare value. AmcDate
 * is set on the validation path and read by the XML builders, so validation has to run first for
 * the new AMC date to be written.
 */
using CalroVio.Enums;
using ReleaseUpdateLib;
using ReleaseUpdateLib.Models;
using ReleaseUpdateLib.SetupDataLibProject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace InfinitySetup
{
    /// <summary>
    /// Has the same simple name as its base class in ReleaseUpdateLib.Models, so inside the
    /// InfinitySetup namespace the unqualified name resolves to this derived type.
    /// </summary>
    public class AuthorizationHelper : ReleaseUpdateLib.Models.AuthorizationHelper
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, and AuthWindow then throws a
        /// NullReferenceException; only the MainWindow constructor makes AuthWindow usable.
        /// </summary>
        private MainWindow _mainWindow;
        public AuthorizationHelper() { }
        public AuthorizationHelper(MainWindow mainWindow) { _mainWindow = mainWindow; }

        #region Authorization Window
        /// <summary>
        /// Clears every child of mainGrid before adding the licence control, so the licence screen
        /// is the only content shown; isEncrypt is passed on to LicensesUC unchanged.
        /// </summary>
        public void AuthWindow(bool isEncrypt) { _mainWindow.mainGrid.Children.Clear(); _mainWindow.mainGrid.Children.Add(new LicensesUC(_mainWindow, isEncrypt)); }
        #endregion
        #region Directly added License data
        /// <summary>
        /// Declared async void, so callers cannot await the SMS send or catch its exceptions; the
        /// work is handed to a new SMSHelper on each call.
        /// </summary>
        public async void SendSMSProcess(string MessagePreparation)
        {
            SMSHelper smsHelper = new SMSHelper();
            await smsHelper.SendSMSProcess(MessagePreparation);
        }
        /// <summary>
        /// Falls back to the local clock whenever the database gives no usable answer, so callers
        /// always get a date even when offline or on an empty reply.
        /// </summary>
        public async Task<DateTime> GetServerDate()
        {
            DateTime serverDate = DateTime.Now;
            XElement xElement = new XElement("ServerDate");
            // The XElement sent carries no data; the TransType value alone selects the server-date
            // branch of USP_LicenseIssueHelper.
            string xmlResult = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_LicenseIssueHelper.ToString(), xElement, TransType.GetServerDate.ToString());
            if (!string.IsNullOrEmpty(xmlResult))
            {
                XElement resultEle = XElement.Parse(xmlResult);
                if (resultEle.Attribute("ServerDate") != null)
                {
                    // The reply is parsed as XML and only its ServerDate attribute is read;
                    // Convert.ToDateTime uses the current culture, and a reply that is not valid
                    // XML makes XElement.Parse throw to the caller.
                    serverDate = Convert.ToDateTime(resultEle.Attribute("ServerDate").Value);
                }
            }
            return serverDate;
        }
        public async Task<string> GetServerTime()
        {
            // Default is the local time formatted as 24-hour HH:mm:ss, so 2:05:09 PM becomes
            // "14:05:09".
            string servertime = string.Format("{0:HH:mm:ss}", DateTime.Now);
            XElement xElement = new XElement("ServerDate");
            string xmlResult = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_LicenseIssueHelper.ToString(), xElement, TransType.GetServerTime.ToString());
            if (!string.IsNullOrEmpty(xmlResult))
            {
                // Unlike GetServerDate, the reply is treated as a bare date-time string, not XML,
                // and is reformatted to HH:mm:ss; a reply that is not a date throws a
                // FormatException.
                servertime = string.Format("{0:HH:mm:ss}", Convert.ToDateTime(xmlResult));
            }
            return servertime;
        }
        /// <summary>
        /// Reads the DescriptionAttribute of the enum member through reflection and falls back to
        /// the member name when there is none.
        /// </summary>
        public string GetEnumDescriptionForLicense(Enum value)
        {
            // Looks up the field by the value's ToString text, so a value with no single named
            // member (for example a number such as "7", or a combined "A, B" flags value) finds no
            // field and falls through to ToString.
            FieldInfo fi = value.GetType().GetField(value.ToString());

            if (fi != null)
            {
                // Only the first DescriptionAttribute is used; inherited attributes are not
                // searched.
                DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attributes != null && attributes.Length > 0)
                    return attributes[0].Description;
            }
            return value.ToString();
        }
        public XElement InsertXelement()
        {
            return null;
        }
        #endregion
        #region EnumDescription
        /// <summary>
        /// Static copy of the same lookup, callable without an instance; the list builders below
        /// use it to fill each entry's Name.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());

            if (fi != null)
            {
                DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attributes != null && attributes.Length > 0)
                    return attributes[0].Description;
            }
            return value.ToString();
        }
        #endregion
        #region EnumData List
        /// <summary>
        /// Builds one EnumData per member of GALBEVIKModule, in the order Enum.GetValues returns
        /// them, for use as a pick-list.
        /// </summary>
        public List<EnumData> GetFIModuleList()
        {
            List<EnumData> enumdatalist = new List<EnumData>();
            foreach (CalroVio.Enums.GALBEVIKModule gender in Enum.GetValues(typeof(CalroVio.Enums.GALBEVIKModule)))
            {
                // Id holds the member's integer value and Name its description, so selecting a
                // list entry gives back the numeric module code.
                int key = Convert.ToInt32(gender);
                EnumData edata = new EnumData();
                edata.Name = GetEnumDescription(gender);
                edata.Id = key;
                enumdatalist.Add(edata);
            }
            return enumdatalist;
        }
        /// <summary>
        /// Same construction as GetFIModuleList, applied to ModuleVersion.
        /// </summary>
        public List<EnumData> GetModuleVersionList()
        {
            List<EnumData> enumdatalist = new List<EnumData>();
            foreach (ModuleVersion gender in Enum.GetValues(typeof(ModuleVersion)))
            {
                int key = Convert.ToInt32(gender);
                EnumData edata = new EnumData();
                edata.Name = GetEnumDescription(gender);
                edata.Id = key;
                enumdatalist.Add(edata);
            }
            return enumdatalist;
        }
        #endregion
        #region Security Authorization Table Creation Process
        /// <summary>
        /// Returns T-SQL that creates ECRSecurityAuthorization only if no table of that name exists
        /// in sys.tables, so running it again is harmless.
        /// </summary>
        public string GetSecurityAuthorizationTableCreationScriptWithEncryption()
        {
            // Every column except AuthorizedTime is nvarchar(Max) NOT NULL with an empty-string
            // default; AuthorizedTime has no default, so every insert must supply it. The column
            // names match the attributes that the builders below encrypt.
            return "If NOT Exists(Select * from sys.tables Where name='ECRSecurityAuthorization')" + Environment.NewLine +
                " Begin" + Environment.NewLine +
                "CREATE TABLE [dbo].[ECRSecurityAuthorization](" + Environment.NewLine +
                "[EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
                "[MachineId] [nvarchar](Max) DEFAULT ('') NOT NULL," + Environment.NewLine +
                "[AuthorizedKey] [nvarchar](Max) DEFAULT ('') NOT NULL," + Environment.NewLine +
                "[AuthorizedDate] [nvarchar](Max) DEFAULT ('') NOT NULL," + Environment.NewLine +
                "[AuthorizedTime] [nvarchar](250) NOT NULL," + Environment.NewLine +
                "[ReleaseNo] [nvarchar](Max) DEFAULT ('') NOT NULL," + Environment.NewLine +
                "[Status] [nvarchar](Max) DEFAULT ('') NOT NULL," + Environment.NewLine +
                "[Module] [nvarchar](Max) DEFAULT ('') NOT NULL," + Environment.NewLine +
                "[LANUsers] [nvarchar](Max) DEFAULT ('') NOT NULL," + Environment.NewLine +
                "[OnlineUsers] [nvarchar](Max) DEFAULT ('') NOT NULL," + Environment.NewLine +
               "[MobileUsers] [nvarchar](Max) DEFAULT ('') NOT NULL" + Environment.NewLine +
                ") ON [PRIMARY]" + Environment.NewLine +
            "End";
        }
        /// <summary>
        /// Forwards the stored-procedure name, payload and transaction type to the API and returns
        /// the raw reply string unchanged.
        /// </summary>
        public async Task<string> GetResultWithOutMsg(string spName, XElement xele, string TransType)
        {
            string resultmsg = string.Empty;
            string result = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(spName, xele, TransType);
            return result;
        }
        /// <summary>
        /// Behaves exactly like GetResultWithOutMsg; no message is shown on either path.
        /// </summary>
        public async Task<string> GetResultWithMsg(string spName, XElement xele, string TransType)
        {
            string resultmsg = string.Empty;
            
            string result= await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(spName, xele, TransType);
            
            return result;
        }
        /// <summary>
        /// Returns true either for a machine in the fixed list below or when the server confirms
        /// the machine; on success AmcDate is set one year ahead.
        /// </summary>
        public async Task<bool> ValidateLandevelSystemsForCons(AuthorizedData _authorizedData)
        {
            // MachineId must be non-null, or Equals throws before any check runs; the comparison
            // is exact and case-sensitive.
            if (_authorizedData.MachineId.Equals("0000BEFBD20E") || _authorizedData.MachineId.Equals("J0D/BEFB9220")
                || _authorizedData.MachineId.Equals("0000BEFB598E"))
            {
                // For these machines the year is counted from the local clock, not from the server
                // date.
                var AMCDate = DateTime.Now;
                _authorizedData.AmcDate = AMCDate.AddYears(1);
                return true; // These systems need no validation
            }
            else
            {
                // Sends only the machine id; USP_GSTUpgradationHelper with TransType ValidSystem
                // answers "1" for an accepted machine.
                XElement xele = new XElement("SystemData", new XAttribute("MachineId", _authorizedData.MachineId));
                string result = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_GSTUpgradationHelper.ToString(), xele, TransType.ValidSystem.ToString());
                // Only the exact string "1" counts as accepted; an empty reply or any other text
                // falls through to false.
                if (!string.IsNullOrEmpty(result) && result == "1")
                {
                    // Awaited before returning true, so AmcDate already holds the server-based
                    // value when the caller goes on to build the client XML.
                    await UpdateAMCDateInClientDetailsForCons(_authorizedData);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Sets AmcDate to the server date plus one year; AddYears keeps the same day next year and
        /// moves a 29 February to 28 February.
        /// </summary>
        public async Task UpdateAMCDateInClientDetailsForCons(AuthorizedData _authorizedData)
        {
            XElement xElement = new XElement("Data");
            // Sends the same GetServerDate transaction as GetServerDate, only with a "Data" root
            // element.
            string xmlResult = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_LicenseIssueHelper.ToString(), xElement, TransType.GetServerDate.ToString());
            if (!string.IsNullOrEmpty(xmlResult))
            {
                XElement resultEle = XElement.Parse(xmlResult);
                DateTime serverdate = DateTime.Now;
                // If the reply is empty or has no ServerDate attribute, AmcDate is left as it was
                // and no error is raised.
                if (resultEle.Attribute("ServerDate") != null)
                {
                    DateTime ServerDateTime = Convert.ToDateTime(resultEle.Attribute("ServerDate").Value);
                    _authorizedData.AmcDate = ServerDateTime.AddYears(1);
                }
            }
        }
        /// <summary>
        /// Builds a Client element around one ClientData element and uses the AuthorizedData values
        /// exactly as they are: date, time, status and release number are not stamped here, unlike
        /// ClientXelementDataPreparationWithEncryption.
        /// </summary>
        public XElement ClientXelementDataPreparationForClientWithEncryption(AuthorizedData _authorizedData, TripleDESCryptorHelper alg)
        {
            XElement xEleClient = new XElement("Client");
            // Licence fields are encrypted with alg and contact and sales fields go in as plain
            // text; XAttribute rejects a null value, so every plain field must be non-null, and
            // Module must be set because its Id is read. MstId is taken from ClientId1.
            XElement xEleLoginData = new XElement("ClientData",
            new XAttribute("MachineId", (alg.Encrypt(_authorizedData.MachineId))),
            new XAttribute("DataBaseId", _authorizedData.DBId),
            new XAttribute("DataBaseName", _authorizedData.DBName),
            new XAttribute("AuthorizedKey", (alg.Encrypt(_authorizedData.AuthCode))),
            new XAttribute("AuthorizedDate", (alg.Encrypt(_authorizedData.AuthDateyyyyMMdd))),
            new XAttribute("AuthorizedTime", (alg.Encrypt(_authorizedData.AuthTime))),
            new XAttribute("ReleaseNo", (alg.Encrypt(_authorizedData.ReleaseNo))),
            new XAttribute("Status", (alg.Encrypt(Convert.ToString(_authorizedData.Status)))),
            new XAttribute("CompanyName", _authorizedData.CompanyName),
            new XAttribute("ContactPerson", _authorizedData.ContactPerson),
            new XAttribute("MobileNo", _authorizedData.MobileNo),
            new XAttribute("Email", _authorizedData.Email),
            new XAttribute("Module", (alg.Encrypt(Convert.ToString(_authorizedData.Module.Id)))),
            new XAttribute("LANUsers", (alg.Encrypt(Convert.ToString(_authorizedData.LanUsers)))),
            new XAttribute("OnlineUsers", (alg.Encrypt(Convert.ToString(_authorizedData.OnlineUsers)))),
            new XAttribute("MobileUsers", (alg.Encrypt(Convert.ToString(_authorizedData.MobileUsers)))),
            new XAttribute("Remarks", _authorizedData.Remarks),
            new XAttribute("Address", _authorizedData.Address),
            new XAttribute("PaymentDetails", _authorizedData.PaymentDetails),
            new XAttribute("SaleValue", _authorizedData.SaleValue),
            new XAttribute("AMC", _authorizedData.AMC),
            new XAttribute("Executive", string.Empty),
            new XAttribute("IssuedDate", DateTime.Now.ToString("yyyy-MM-dd")),
            new XAttribute("AMCDate", _authorizedData.AmcDate.ToString("yyyy-MM-dd")),
            new XAttribute("GraceDays", _authorizedData.GraceDays),
            new XAttribute("BranchId", _authorizedData.BranchId),
            new XAttribute("MstId", _authorizedData.ClientId1));
            // The outer Client element holds exactly one ClientData child.
            xEleClient.Add(xEleLoginData);
            return xEleClient;
        }
        /// <summary>
        /// Stamps the authorization details onto _authorizedData before encrypting them; the
        /// changes stay on the caller's object after the call.
        /// </summary>
        public XElement ClientXelementDataPreparationWithEncryption(AuthorizedData _authorizedData, TripleDESCryptorHelper alg)
        {
            // These stamps must come before the XML is built, because the attributes below read
            // these same fields; date and time come from the local clock.
            _authorizedData.AuthDateyyyyMMdd = DateTime.Now.ToString("yyyy-MM-dd");
            _authorizedData.AuthTime = string.Format("{0:HH:mm:ss}", DateTime.Now);
            string resultsubmsg = string.Empty;
            // Status is always overwritten with Authorized, whatever value it had before.
            _authorizedData.Status = Convert.ToInt32(Status.Authorized);
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            _authorizedData.ReleaseNo = version.Major.ToString() + "." + version.Minor.ToString();

            XElement xEleClient = new XElement("Client");
            // Same attribute set as the ForClient builder, except that MstId comes from MstId
            // instead of ClientId1.
            XElement xEleLoginData = new XElement("ClientData",
            new XAttribute("MachineId", (alg.Encrypt(_authorizedData.MachineId))),
            new XAttribute("DataBaseId", _authorizedData.DBId),
            new XAttribute("DataBaseName", _authorizedData.DBName),
            new XAttribute("AuthorizedKey", (alg.Encrypt(_authorizedData.AuthCode))),
            new XAttribute("AuthorizedDate", (alg.Encrypt(_authorizedData.AuthDateyyyyMMdd))),
            new XAttribute("AuthorizedTime", (alg.Encrypt(_authorizedData.AuthTime))),
            new XAttribute("ReleaseNo", (alg.Encrypt(_authorizedData.ReleaseNo))),
            new XAttribute("Status", (alg.Encrypt(Convert.ToString(_authorizedData.Status)))),
            new XAttribute("CompanyName", _authorizedData.CompanyName),
            new XAttribute("ContactPerson", _authorizedData.ContactPerson),
            new XAttribute("MobileNo", _authorizedData.MobileNo),
            new XAttribute("Email", _authorizedData.Email),
            new XAttribute("Module", (alg.Encrypt(Convert.ToString(_authorizedData.Module.Id)))),
            new XAttribute("LANUsers", (alg.Encrypt(Convert.ToString(_authorizedData.LanUsers)))),
            new XAttribute("OnlineUsers", (alg.Encrypt(Convert.ToString(_authorizedData.OnlineUsers)))),
            new XAttribute("MobileUsers", (alg.Encrypt(Convert.ToString(_authorizedData.MobileUsers)))),
            new XAttribute("Remarks", _authorizedData.Remarks),
            new XAttribute("Address", _authorizedData.Address),
            new XAttribute("PaymentDetails", _authorizedData.PaymentDetails),
            new XAttribute("SaleValue", _authorizedData.SaleValue),
            new XAttribute("AMC", _authorizedData.AMC),
            new XAttribute("Executive", string.Empty),
            new XAttribute("IssuedDate", DateTime.Now.ToString("yyyy-MM-dd")),
            new XAttribute("AMCDate", _authorizedData.AmcDate.ToString("yyyy-MM-dd")),
            new XAttribute("GraceDays", _authorizedData.GraceDays),
            new XAttribute("BranchId", _authorizedData.BranchId),
            new XAttribute("MstId", _authorizedData.MstId));

            xEleClient.Add(xEleLoginData);
            return xEleClient;
        }
        #endregion
        #region Common Methods
        /// <summary>
        /// Shows a validation message box saying the result is empty.
        /// </summary>
        public void EmptyResultMessage()
        {
            MessageHelper messageHelper = new MessageHelper();
            messageHelper.MessageBox(MessageType.Validation, "The Result is Empty.");
        }
        #endregion
    }
}
