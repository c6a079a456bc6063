
/*
 * A WPF user control that lets an operator request, authorize or register a license upgrade for
 * the local database and machine. The constructor creates the helpers, reads the machine code,
 * fills the module and version combo boxes, makes sure the authorization table exists, then loads
 * client details from the local database and license status from the remote service.
 * _authorizedData is the one model that every method reads and writes, and it is bound to wpAuth,
 * so each step works on whatever earlier steps left there. MachineId and DBId key every remote
 * request, so they must be filled before any status or detail call. The buttons then drive three
 * flows: sending an upgrade request, pulling an issued license into the local database, and
 * encrypting a locally built code for recognized systems.
 */
using ReleaseUpdateLib.Models;

using ReleaseUpdateLib.SetupDataLibProject;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

using ControlFactory;

using CalroVio.Enums;

using License;

using ReleaseUpdateLib.Models;
using System.Windows.Threading;

namespace InfinitySetup
{
    public partial class LicenseUpgradationUC : UserControl
    {

        /// <summary>
        /// Owning window. After a successful authorization or registration, or on Home, its
        /// mainGrid content is replaced with a fresh ReleasesUC.
        /// </summary>
        private MainWindow _mainwindow;
        /// <summary>
        /// Supplies the machine code that becomes _authorizedData.MachineId, which every remote
        /// request and the combination code depend on.
        /// </summary>
        private License.LicenseGenerator lg;
        /// <summary>
        /// Cipher shared by both directions: Decrypt reads the encrypted columns of the ECR table,
        /// and Encrypt builds AuthCode in the registration flow.
        /// </summary>
        private TripleDESCryptorHelper alg;
        /// <summary>
        /// Shared helper for the enum lists, status descriptions, remote calls with or without user
        /// messages, SMS sending, and the encrypted XML builders.
        /// </summary>
        private AuthorizationHelper ah;
        string encryptedValue = string.Empty;
        string decryptedValue = string.Empty;
        /// <summary>
        /// The single bound model. Local loads, remote fetches and ClearProcess all write into this
        /// same instance and never replace it, so the DataContext stays valid for the life of the
        /// control.
        /// </summary>
        private AuthorizedData _authorizedData;
        /// <summary>
        /// Lookup list for module ids that come from the database or the service; an id with no
        /// match leaves the current Module untouched.
        /// </summary>
        private List<EnumData> moduleList;
        /// <summary>
        /// Lookup list for FVersion ids; only the plain (non-encrypted) local path reads or writes
        /// FVersion.
        /// </summary>
        private List<EnumData> versionList;
        /// <summary>
        /// Connection string for the local client database, passed to every SetupHelper.GetResult
        /// call.
        /// </summary>
        private string connectionString = string.Empty;
        /// <summary>
        /// Fixed at construction. It chooses between the ECRSecurityAuthorization and
        /// SecurityAuthorization tables and between the encrypted and plain XML builders, and
        /// ClearProcess and all three buttons reuse it.
        /// </summary>
        private bool isEncryption;

        /// <summary>
        /// InitializeComponent must run first, because ConstructorProcess sets ItemsSource on the
        /// combo boxes and DataContext on wpAuth, and those controls exist only after it.
        /// ConstructorProcess runs synchronously up to its first await that does not complete at
        /// once; the rest resumes later on the UI thread.
        /// </summary>
        public LicenseUpgradationUC(MainWindow mainwindow, string _connectionString, bool _isEncrypt)
        {
            InitializeComponent();
            ConstructorProcess(mainwindow, _connectionString, _isEncrypt);
        }

        /// <summary>
        /// The order matters. The table is created before the local query that joins it,
        /// GetClientInfo fills DBId before the status request that sends it, and remote details are
        /// fetched only when the status is not "activated". ValidateLandevelSystemsForCons can then
        /// overwrite that status, and the DataContext is assigned only after every field has been
        /// filled.
        /// </summary>
        private async Task ConstructorProcess(MainWindow mainwindow, string _connectionString, bool _isEncrypt)
        {
            _mainwindow = mainwindow;
            lg = new License.LicenseGenerator();
            alg = new TripleDESCryptorHelper();
            ah = new AuthorizationHelper();
            _authorizedData = new AuthorizedData();
            // The machine code is set before any remote call, because every request element
            // carries MachineId.
            _authorizedData.MachineId = lg.GetSystemCode();
            connectionString = _connectionString;
            moduleList = ah.GetFIModuleList();
            comboModule.ItemsSource = moduleList;
            versionList = ah.GetModuleVersionList();
            comboVersion.ItemsSource = versionList;
            isEncryption = _isEncrypt;
            // Creates the authorization table if needed. This must run before GetClientInfo, whose
            // query LEFT JOINs this table.
            CreateSecurityAuthorizationTable(isEncryption);
            GetClientInfo(isEncryption);
            // true selects the quiet variant, so an empty result at load shows no message.
            await GetLicenseStatus(true);
            // The comparison is between description strings, so an empty or unrecognised status
            // also counts as "not activated" and triggers the remote fetch of client details.
            if (_authorizedData.LicenseUpgradeStatus != ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated))
            {
                await GetAuthorizationDataNew();
            }

            // When the helper accepts this machine, its status text replaces whatever
            // GetLicenseStatus set.
            if (await ah.ValidateLandevelSystemsForCons(_authorizedData))
            {
                _authorizedData.LicenseUpgradeStatus = ah.GetEnumDescriptionForLicense(LicenseStatus.LandevelSystem);
            }

            // Binding is attached last, so the panel first shows the fully populated model.
            wpAuth.DataContext = _authorizedData;
        }

        /// <summary>
        /// Picks the encrypted or plain creation script to match the table that GetClientInfo will
        /// query. The script's returned text is ignored.
        /// </summary>
        private void CreateSecurityAuthorizationTable(bool isEncrypt)
        {
            string query = string.Empty;
            if (isEncrypt)
            {
                query = ah.GetSecurityAuthorizationTableCreationScriptWithEncryption();
            }
            else
            {
                query = ah.GetSecurityAuthorizationTableCreationScript();
            }
            new SetupHelper().GetResult(connectionString, query);
        }
        /// <summary>
        /// Sends the load to the reader that matches the table variant created in the constructor.
        /// </summary>
        public void GetClientInfo(bool isEncrypt)
        {
            if (isEncrypt)
            {
                GetClientInfoWithEncryption();
            }
            else
            {
                GetClientInfoWithOutEncryption();
            }
        }

        /// <summary>
        /// Plain path. When CompanyDetails has rows, it returns company contact fields plus license
        /// counts from SecurityAuthorization; otherwise it returns only DB_ID(). The join condition
        /// MachineId != '' matches any row with a non-empty MachineId, and ISNULL turns a missing
        /// join into 0. FOR XML RAW wraps the row in a ClientData element whose attributes are the
        /// columns, and SQL Server omits attributes for NULL columns.
        /// </summary>
        public void GetClientInfoWithOutEncryption()
        {
            // AMCDate comes from the LConfig row with the highest EntityId among those with
            // LVersion > 0, falling back to ISNULL's empty default when there is none.
            string query = @" if exists (select * from dbo.CompanyDetails)" + Environment.NewLine +
                            @" begin" + Environment.NewLine +
                            @" Select " + Environment.NewLine +
                            @" DB_ID() as DataBaseId," + Environment.NewLine +
                            @" CompanyName,ContactPerson,MobileNo,Email,ISNULL(sa.Module,0) as Module," + Environment.NewLine +
                            @" ISNULL(sa.LANUsers,0) as LANUsers,ISNULL(sa.OnlineUsers,0) as OnlineUsers,ISNULL(sa.MobileUsers,0) as MobileUsers,ISNULL(sa.FVersion,0) as FVersion," + Environment.NewLine +
                            @" ISNULL((select top(1) LDate from dbo.LConfig l where l.LVersion > 0 order by EntityId desc),'') as AMCDate" + Environment.NewLine +
                            @" from dbo.CompanyDetails cd " + Environment.NewLine +
                            @" LEFT JOIN dbo.SecurityAuthorization sa On sa.MachineId != ''" + Environment.NewLine +
                            @" For XML RAW('ClientData')" + Environment.NewLine +
                            @" end" + Environment.NewLine +
                            @" else" + Environment.NewLine +
                            @" begin" + Environment.NewLine +
                            @" select" + Environment.NewLine +
                            @" DB_ID() as DataBaseId" + Environment.NewLine +
                            @" For XML RAW('ClientData')" + Environment.NewLine +
                            @" end";
            // GetResult returns the XML text, and an empty string skips all assignments, leaving
            // the model as it was.
            string result = new SetupHelper().GetResult(connectionString, query);
            if (!string.IsNullOrEmpty(result))
            {
                XElement xeleData = XElement.Parse(result);
                if (xeleData != null)
                {
                    // Every attribute is guarded, because the else branch of the query yields only
                    // DataBaseId and NULL columns produce no attribute.
                    if (xeleData.Attribute("DataBaseId") != null)
                    {
                        _authorizedData.DBId = xeleData.Attribute("DataBaseId").Value;
                    }
                    if (xeleData.Attribute("CompanyName") != null)
                    {
                        _authorizedData.CompanyName = xeleData.Attribute("CompanyName").Value;
                    }
                    if (xeleData.Attribute("ContactPerson") != null)
                    {
                        _authorizedData.ContactPerson = xeleData.Attribute("ContactPerson").Value;
                    }
                    if (xeleData.Attribute("Email") != null)
                    {
                        _authorizedData.Email = xeleData.Attribute("Email").Value;
                    }
                    if (xeleData.Attribute("MobileNo") != null)
                    {
                        _authorizedData.MobileNo = xeleData.Attribute("MobileNo").Value;
                    }
                    if (xeleData.Attribute("Module") != null)
                    {
                        // The stored module id picks the first matching lookup entry. For example,
                        // Module="3" selects the entry whose Id is 3, and an id missing from
                        // moduleList keeps the previous Module.
                        List<EnumData> li = moduleList.Where(x => x.Id.Equals(Convert.ToInt32(xeleData.Attribute("Module").Value))).ToList<EnumData>();
                        if (li != null && li.Count > 0)
                        {
                            _authorizedData.Module = li[0];
                        }
                    }
                    if (xeleData.Attribute("FVersion") != null)
                    {
                        // FVersion is read only in this plain path. The value it selects is later
                        // passed as FVersion.Id to ScriptToInsertClientDetailsInClientSystem.
                        List<EnumData> li = versionList.Where(x => x.Id.Equals(Convert.ToInt32(xeleData.Attribute("FVersion").Value))).ToList<EnumData>();
                        if (li != null && li.Count > 0)
                        {
                            _authorizedData.FVersion = li[0];
                        }
                    }
                    // The counts are plain integers here, and ISNULL gives 0 when no authorization
                    // row joined.
                    if (xeleData.Attribute("LANUsers") != null)
                    {
                        _authorizedData.LanUsers = Convert.ToInt32(xeleData.Attribute("LANUsers").Value);
                    }
                    if (xeleData.Attribute("OnlineUsers") != null)
                    {
                        _authorizedData.OnlineUsers = Convert.ToInt32(xeleData.Attribute("OnlineUsers").Value);
                    }
                    if (xeleData.Attribute("MobileUsers") != null)
                    {
                        _authorizedData.MobileUsers = Convert.ToInt32(xeleData.Attribute("MobileUsers").Value);
                    }
                    if (xeleData.Attribute("AMCDate") != null)
                    {
                        // Convert.ToDateTime parses the text of the attribute with the current
                        // culture settings.
                        _authorizedData.AmcDate = Convert.ToDateTime(xeleData.Attribute("AMCDate").Value);
                    }
                }
            }
        }

        /// <summary>
        /// Encrypted path. It uses the same query shape against ECRSecurityAuthorization, with no
        /// CompanyDetails existence check and no FVersion column. The module and user counts are
        /// stored as cipher text, so each is decrypted into its *String property first, and the
        /// numeric property is set only when the decrypted text is non-empty.
        /// </summary>
        public void GetClientInfoWithEncryption()
        {
            string query = @" Select " + Environment.NewLine +
                            @" DB_ID() as DataBaseId," + Environment.NewLine +
                            @" CompanyName,ContactPerson,MobileNo,Email,ISNULL(sa.Module,0) as Module," + Environment.NewLine +
                            @" ISNULL(sa.LANUsers,0) as LANUsers,ISNULL(sa.OnlineUsers,0) as OnlineUsers,ISNULL(sa.MobileUsers,0) as MobileUsers," + Environment.NewLine +
                            @" ISNULL((select top(1) LDate from dbo.LConfig l where l.LVersion > 0 order by EntityId desc),'') as AMCDate" + Environment.NewLine +
                            @" from dbo.CompanyDetails cd " + Environment.NewLine +
                            @" LEFT JOIN dbo.ECRSecurityAuthorization sa On sa.MachineId != ''" + Environment.NewLine +
                            @" For XML RAW('ClientData')";
            string result = new SetupHelper().GetResult(connectionString, query);
            if (!string.IsNullOrEmpty(result))
            {
                XElement xeleData = XElement.Parse(result);
                if (xeleData != null)
                {
                    // Unlike the plain path, these contact attributes are read without null
                    // checks, so the query must return them.
                    _authorizedData.DBId = xeleData.Attribute("DataBaseId").Value;
                    _authorizedData.CompanyName = xeleData.Attribute("CompanyName").Value;
                    _authorizedData.ContactPerson = xeleData.Attribute("ContactPerson").Value;
                    _authorizedData.Email = xeleData.Attribute("Email").Value;
                    _authorizedData.MobileNo = xeleData.Attribute("MobileNo").Value;
                    // Decrypted text is kept in ModuleString alongside the parsed id, and
                    // ClearProcess resets both.
                    _authorizedData.ModuleString = alg.Decrypt(xeleData.Attribute("Module").Value);
                    if (!string.IsNullOrEmpty(_authorizedData.ModuleString))
                    {
                        // The decrypted id is written onto the current Module object before the
                        // lookup. When moduleList has no entry with that id, the current object is
                        // left carrying the new id.
                        _authorizedData.Module.Id = Convert.ToInt32(_authorizedData.ModuleString);
                        List<EnumData> li = moduleList.Where(x => x.Id == _authorizedData.Module.Id).ToList<EnumData>();
                        if (li != null && li.Count > 0)
                        {
                            _authorizedData.Module = li[0];
                        }
                    }
                    // The LAN and online counts follow the same decrypt-then-parse pattern, so
                    // empty decrypted text leaves the previous count.
                    _authorizedData.LANUsersString = alg.Decrypt(xeleData.Attribute("LANUsers").Value);
                    if (!string.IsNullOrEmpty(_authorizedData.LANUsersString))
                    {
                        _authorizedData.LanUsers = Convert.ToInt32(_authorizedData.LANUsersString);
                    }
                    _authorizedData.OnlineUsersString = alg.Decrypt(xeleData.Attribute("OnlineUsers").Value);
                    if (!string.IsNullOrEmpty(_authorizedData.OnlineUsersString))
                    {
                        _authorizedData.OnlineUsers = Convert.ToInt32(_authorizedData.OnlineUsersString);
                    }
                    // MobileUsers alone is guarded for absence before decrypting, so a missing
                    // attribute leaves the count as it was.
                    if (xeleData.Attribute("MobileUsers") != null)
                    {
                        _authorizedData.MobileUsersString = alg.Decrypt(xeleData.Attribute("MobileUsers").Value);
                        if (!string.IsNullOrEmpty(_authorizedData.MobileUsersString))
                        {
                            _authorizedData.MobileUsers = Convert.ToInt32(_authorizedData.MobileUsersString);
                        }
                    }
                    if (xeleData.Attribute("AMCDate") != null)
                    {
                        _authorizedData.AmcDate = Convert.ToDateTime(xeleData.Attribute("AMCDate").Value);
                    }
                }
            }
        }

        /// <summary>
        /// Asks the issue service (USP_LicenseIssueHelper, GetClientDetails) for the client record
        /// keyed by MachineId and DBId. The constructor and ClearProcess call it only when the
        /// license is not yet activated, so server-side contact, sale and AMC values replace the
        /// local ones.
        /// </summary>
        private async Task GetAuthorizationDataNew()
        {
            XElement condata = new XElement("Client",
                                    new XAttribute("MachineId", _authorizedData.MachineId),
                                    new XAttribute("DataBaseId", _authorizedData.DBId)
                                    );
            string result = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_LicenseIssueHelper.ToString(), condata, TransType.GetClientDetails.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                try
                {
                    // The result is a root element with one child per record. Parse or conversion
                    // failures land in the empty catch, keeping any fields already assigned before
                    // the failure.
                    XElement xeleRecords = XElement.Parse(result);
                    if (xeleRecords != null)
                    {
                        // Each child overwrites the same fields, so when two records come back the
                        // second one's values are the ones kept.
                        foreach (XElement xeleData in xeleRecords.Elements())
                        {
                            if (xeleData.Attribute("DataBaseId") != null)
                            {
                                _authorizedData.DBId = xeleData.Attribute("DataBaseId").Value;
                            }
                            if (xeleData.Attribute("CompanyName") != null)
                            {
                                _authorizedData.CompanyName = xeleData.Attribute("CompanyName").Value;
                            }
                            if (xeleData.Attribute("ContactPerson") != null)
                            {
                                _authorizedData.ContactPerson = xeleData.Attribute("ContactPerson").Value;
                            }
                            if (xeleData.Attribute("Email") != null)
                            {
                                _authorizedData.Email = xeleData.Attribute("Email").Value;
                            }
                            if (xeleData.Attribute("MobileNo") != null)
                            {
                                _authorizedData.MobileNo = xeleData.Attribute("MobileNo").Value;
                            }
                            // AltMobileNo and the sale, payment and remarks fields exist only in
                            // the server record, not in the local query.
                            if (xeleData.Attribute("AltMobileNo") != null)
                            {
                                _authorizedData.AltMobileNo = xeleData.Attribute("AltMobileNo").Value;
                            }
                            if (xeleData.Attribute("Module") != null)
                            {
                                List<EnumData> li = new List<EnumData>();
                                li = moduleList.Where(x => x.Id.Equals(Convert.ToInt32(xeleData.Attribute("Module").Value))).ToList<EnumData>();
                                if (li != null && li.Count > 0)
                                {
                                    _authorizedData.Module = li[0];
                                }
                            }
                            if (xeleData.Attribute("LANUsers") != null)
                            {
                                _authorizedData.LanUsers = Convert.ToInt32(xeleData.Attribute("LANUsers").Value);
                            }
                            if (xeleData.Attribute("OnlineUsers") != null)
                            {
                                _authorizedData.OnlineUsers = Convert.ToInt32(xeleData.Attribute("OnlineUsers").Value);
                            }
                            if (xeleData.Attribute("MobileUsers") != null)
                            {
                                _authorizedData.MobileUsers = Convert.ToInt32(xeleData.Attribute("MobileUsers").Value);
                            }
                            // SaleValue and AMCAmount are parsed as decimals; AMCAmount goes into
                            // the AMC property.
                            if (xeleData.Attribute("SaleValue") != null)
                            {
                                _authorizedData.SaleValue = Convert.ToDecimal(xeleData.Attribute("SaleValue").Value);
                            }
                            if (xeleData.Attribute("AMCAmount") != null)
                            {
                                _authorizedData.AMC = Convert.ToDecimal(xeleData.Attribute("AMCAmount").Value);
                            }
                            if (xeleData.Attribute("PaymentDetails") != null)
                            {
                                _authorizedData.PaymentDetails = xeleData.Attribute("PaymentDetails").Value;
                            }
                            if (xeleData.Attribute("Remarks") != null)
                            {
                                _authorizedData.Remarks = xeleData.Attribute("Remarks").Value;
                            }
                            if (xeleData.Attribute("AMCDate") != null)
                            {
                                _authorizedData.AmcDate = Convert.ToDateTime(xeleData.Attribute("AMCDate").Value);
                            }
                        }
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Refreshes the status with user messages enabled, so an empty reply already shows the
        /// helper's empty-result message and the click then does nothing else. A new upgrade
        /// request is allowed only from the "activated" or "pending" states; any other known status
        /// shows the already-generated message.
        /// </summary>
        private async void btnGenerate_Click(object sender, RoutedEventArgs e)
        {
            // A reply other than 2, 3, 4, 6 or 7 leaves the previous status text, so the decision
            // below uses the last known status.
            await GetLicenseStatus(false);
            if (!string.IsNullOrEmpty(_authorizedData.LicenseUpgradeStatus))
            {
                if (_authorizedData.LicenseUpgradeStatus == ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated) || _authorizedData.LicenseUpgradeStatus == ah.GetEnumDescriptionForLicense(LicenseStatus.LicensePending))
                {
                    await GenerateButtonClickProcessNew();
                }
                else
                {
                    new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Success, "License Already Generated.");
                }
            }
        }
        
        private async void btnAuth_Click(object sender, RoutedEventArgs e)
        {
            // Runs the authorization flow using the table variant chosen at construction.
            await AuthorizedButtonCLickProcessNew(isEncryption);
        }

        private async void btnLandevelReg_Click(object sender, RoutedEventArgs e)
        {
            // Runs the registration flow that builds an encrypted code locally instead of asking
            // the server.
            await LandevelRegButtonCLickProcess(isEncryption);
        }
        private async void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Resets the model and reloads it from the local database and the service.
            await ClearProcess();
        }
        /// <summary>
        /// Returns to the releases screen by replacing the whole content of mainGrid with a new
        /// ReleasesUC.
        /// </summary>
        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            _mainwindow.mainGrid.Children.Clear();
            _mainwindow.mainGrid.Children.Add(new ReleasesUC(_mainwindow));
        }        
        /// <summary>
        /// The upgrade request is sent only when the required fields pass validation. After the
        /// server accepts it, an SMS built by MessagePreparation is sent, a confirmation is shown,
        /// and the form is reloaded by ClearProcess. If the insert fails, nothing is shown here.
        /// </summary>
        private async Task GenerateButtonClickProcessNew()
        {
            if (ValidationForAuthorizedCodeGeneration())
            {
                if (await InsertClientDetailsNew())
                {
                    ah.SendSMSProcess(MessagePreparation());
                    new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Success, "License Code Generated Successfully.");
                    await ClearProcess();
                }
            }
            else
            {
                new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Success, "Please enter valid fields.");
            }
        }
        
        /// <summary>
        /// Server-driven authorization. The verification code decides the path: "3" fetches the
        /// issued license details, writes them into the local database and reports back to the
        /// server, and only when all three succeed does the view go back to releases. Codes 4, 6,
        /// 7, 2 and 0 each map to their own message, and anything else, including an empty reply,
        /// gets the generic contact message.
        /// </summary>
        private async Task AuthorizedButtonCLickProcessNew(bool isEncrypt)
        {
            if (ValidationForAuthorizedCodeNew())
            {
                string result = await VerifyClientDetailsNew();
                // The codes match GetLicenseStatus, where 3 is LicenseIssued, so only an issued
                // license moves on to the local write.
                if (result == "3")
                {
                    // This step fills AuthCode, the server date and time, status, ids and the AMC
                    // data that the local insert and the server update both send.
                    if (await GetClientDetailsNew())
                    {
                        if (await InsertClientDetailsInClientSystemNew(isEncrypt))
                        {
                            new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Success, "License Upgraded Successfully.");
                            _mainwindow.mainGrid.Children.Clear();
                            _mainwindow.mainGrid.Children.Add(new ReleasesUC(_mainwindow));
                        }
                    }
                }
                else if (result == "4")
                {
                    new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Success, "Already License Registered for this Company('" + _authorizedData.CompanyName + "').");
                }
                else if (result == "6")
                {
                    new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Success, ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseDeactivated));
                }
                else if (result == "7")
                {
                    new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Success, ah.GetEnumDescriptionForLicense(LicenseStatus.LicensePending));
                }
                else if (result == "2")
                {
                    new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Success, "License Issue Pending Please Contact Landevel Solutions.");
                }               
                else if (result == "0")
                {
                    new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Success, "Invalid License Please Contact Landevel Solutions.");
                }
                else
                {
                    new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Success, "Please Contact Landevel Solutions.");
                }
            }
            else
            {
                new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Success, "Please enter valid fields.");
            }
        }


        #region Own Code -- New Process
        /// <summary>
        /// Fetches the issued license record (USP_LicenseUpgradationHelper, GetClientData) and
        /// copies each present attribute into the model. It returns true whenever a non-empty
        /// result parses, even if it carries no attributes, and false for an empty reply.
        /// </summary>
        public async Task<bool> GetClientDetailsNew()
        {
            XElement condata = new XElement("Client",
                                       new XAttribute("MachineId", _authorizedData.MachineId),
                                       new XAttribute("DataBaseId", _authorizedData.DBId)
                                       );
            string result = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_LicenseUpgradationHelper.ToString(), condata, TransType.GetClientData.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                XElement xeleData = XElement.Parse(result);
                if (xeleData != null)
                {
                    if (xeleData.Attribute("Date") != null)
                    {
                        _authorizedData.Date = Convert.ToDateTime(xeleData.Attribute("Date").Value);
                    }
                    if (xeleData.Attribute("MachineId") != null)
                    {
                        _authorizedData.MachineId = xeleData.Attribute("MachineId").Value;
                    }
                    if (xeleData.Attribute("ClientId") != null)
                    {
                        string ClientId = xeleData.Attribute("ClientId").Value;
                        // TryParse leaves Id at 0 on bad text, so for example "abc" or "0" keeps
                        // the earlier ClientId1 rather than clearing it.
                        long.TryParse(ClientId, out long Id);
                        if (Id > 0)
                        {
                            _authorizedData.ClientId1 = Id;
                        }
                    }
                    if (xeleData.Attribute("BranchId") != null)
                    {
                        _authorizedData.BranchId = Convert.ToInt64(xeleData.Attribute("BranchId").Value);
                    }
                    if (xeleData.Attribute("DataBaseId") != null)
                    {
                        _authorizedData.DBId = xeleData.Attribute("DataBaseId").Value;
                    }
                    if (xeleData.Attribute("Module") != null)
                    {
                        List<EnumData> li = moduleList.Where(x => x.Id.Equals(Convert.ToInt32(xeleData.Attribute("Module").Value))).ToList<EnumData>();
                        if (li != null && li.Count > 0)
                        {
                            _authorizedData.Module = li[0];
                        }
                    }
                    if (xeleData.Attribute("LANUsers") != null)
                    {
                        _authorizedData.LanUsers = Convert.ToInt32(xeleData.Attribute("LANUsers").Value);
                    }
                    if (xeleData.Attribute("OnlineUsers") != null)
                    {
                        _authorizedData.OnlineUsers = Convert.ToInt32(xeleData.Attribute("OnlineUsers").Value);
                    }
                    if (xeleData.Attribute("MobileUsers") != null)
                    {
                        _authorizedData.MobileUsers = Convert.ToInt32(xeleData.Attribute("MobileUsers").Value);
                    }
                    // The server's LicenseKey becomes AuthCode, which the local insert writes as
                    // AuthorizedKey.
                    if (xeleData.Attribute("LicenseKey") != null)
                    {
                        _authorizedData.AuthCode = xeleData.Attribute("LicenseKey").Value;
                    }
                    if (xeleData.Attribute("Category") != null)
                    {
                        _authorizedData.Category = Convert.ToInt64(xeleData.Attribute("Category").Value);
                    }
                    if (xeleData.Attribute("SalType") != null)
                    {
                        _authorizedData.SalType = Convert.ToInt64(xeleData.Attribute("SalType").Value);
                    }
                    if (xeleData.Attribute("Status") != null)
                    {
                        _authorizedData.Status = Convert.ToInt32(xeleData.Attribute("Status").Value);
                    }
                    if (xeleData.Attribute("IssueType") != null)
                    {
                        _authorizedData.IssueType = Convert.ToInt32(xeleData.Attribute("IssueType").Value);
                    }
                    if (xeleData.Attribute("IssuedDate") != null)
                    {
                        _authorizedData.IssuedDate = Convert.ToDateTime(xeleData.Attribute("IssuedDate").Value);
                    }
                    if (xeleData.Attribute("ReleaseNo") != null)
                    {
                        _authorizedData.ReleaseNo = xeleData.Attribute("ReleaseNo").Value;
                    }
                    if (xeleData.Attribute("AMCDate") != null)
                    {
                        _authorizedData.AmcDate = Convert.ToDateTime(xeleData.Attribute("AMCDate").Value);
                    }
                    if (xeleData.Attribute("GraceDays") != null)
                    {
                        _authorizedData.GraceDays = Convert.ToInt32(xeleData.Attribute("GraceDays").Value);
                    }
                    if (xeleData.Attribute("ExecutiveId") != null)
                    {
                        _authorizedData.ExecutiveId = Convert.ToInt64(xeleData.Attribute("ExecutiveId").Value);
                    }
                    if (xeleData.Attribute("MstId") != null)
                    {
                        long MstId = Convert.ToInt64(xeleData.Attribute("MstId").Value);
                        _authorizedData.MstId = MstId;
                    }
                    if (xeleData.Attribute("CompanyName") != null)
                    {
                        _authorizedData.CompanyName = xeleData.Attribute("CompanyName").Value;
                    }
                    if (xeleData.Attribute("ContactPerson") != null)
                    {
                        _authorizedData.ContactPerson = xeleData.Attribute("ContactPerson").Value;
                    }
                    if (xeleData.Attribute("MobileNo") != null)
                    {
                        _authorizedData.MobileNo = xeleData.Attribute("MobileNo").Value;
                    }
                    if (xeleData.Attribute("AltMobileNo") != null)
                    {
                        _authorizedData.AltMobileNo = xeleData.Attribute("AltMobileNo").Value;
                    }
                    if (xeleData.Attribute("Email") != null)
                    {
                        _authorizedData.Email = xeleData.Attribute("Email").Value;
                    }
                    if (xeleData.Attribute("Address") != null)
                    {
                        _authorizedData.Address = xeleData.Attribute("Address").Value;
                    }
                    // The server's date and time strings are stored unchanged. They are later
                    // written locally as AuthorizedDate/AuthorizedTime and sent back to the server
                    // as RegDate/RegTime.
                    if (xeleData.Attribute("ServerDate") != null)
                    {
                        _authorizedData.AuthDateyyyyMMdd = xeleData.Attribute("ServerDate").Value;
                    }
                    if (xeleData.Attribute("ServerTime") != null)
                    {
                        _authorizedData.AuthTime = xeleData.Attribute("ServerTime").Value;
                    }
                    if (xeleData.Attribute("SaleValue") != null)
                    {
                        _authorizedData.SaleValue = Convert.ToDecimal(xeleData.Attribute("SaleValue").Value);
                    }
                    if (xeleData.Attribute("AMCAmount") != null)
                    {
                        _authorizedData.AMC = Convert.ToDecimal(xeleData.Attribute("AMCAmount").Value);
                    }
                    if (xeleData.Attribute("PaymentDetails") != null)
                    {
                        _authorizedData.PaymentDetails = xeleData.Attribute("PaymentDetails").Value;
                    }
                    if (xeleData.Attribute("Remarks") != null)
                    {
                        _authorizedData.Remarks = xeleData.Attribute("Remarks").Value;
                    }
                    if (xeleData.Attribute("Narration1") != null)
                    {
                        _authorizedData.Narration1 = xeleData.Attribute("Narration1").Value;
                    }
                    if (xeleData.Attribute("Narration2") != null)
                    {
                        _authorizedData.Narration2 = xeleData.Attribute("Narration2").Value;
                    }
                    if (xeleData.Attribute("Narration3") != null)
                    {
                        _authorizedData.Narration3 = xeleData.Attribute("Narration3").Value;
                    }
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Writes the fetched license into the local database, then tells the server. An empty
        /// script result counts as local success, and true is returned only when the server update
        /// also succeeds, so a local write followed by a failed update still returns false.
        /// </summary>
        public async Task<bool> InsertClientDetailsInClientSystemNew(bool isEncrypt)
        {
            string script = string.Empty;
            if (isEncrypt)
            {
                // The encrypted variant delegates XML building to the helper and passes it the
                // shared cipher.
                XElement xeleData = ah.ClientXelementDataPreparationForClientWithEncryption(_authorizedData, alg);
                script = new SetupHelper().ScriptToInsertClientDetailsInClientSystemWithEncryption(xeleData);
            }
            else
            {
                XElement xeleData = ClientXelementDataPreparationForClient();
                // The plain variant also passes the FVersion id, which the script needs in
                // addition to the XML.
                script = new SetupHelper().ScriptToInsertClientDetailsInClientSystem(xeleData,_authorizedData.FVersion.Id);
            }
            string result = new SetupHelper().GetResult(connectionString,script);
            if (string.IsNullOrEmpty(result))
            {
                if (await updateClientDetailsInServer())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Builds the local insert payload from values already fetched from the server. IssuedDate
        /// is today's local date, Executive is always empty, and MstId is taken from ClientId1.
        /// Dates are written as yyyy-MM-dd text.
        /// </summary>
        public XElement ClientXelementDataPreparationForClient()
        {
            XElement condata = new XElement("Client",
                                new XElement("ClientData",
                                new XAttribute("MachineId", _authorizedData.MachineId),
                                new XAttribute("DataBaseId", _authorizedData.DBId),
                                new XAttribute("DataBaseName", _authorizedData.DBName),
                                new XAttribute("AuthorizedKey", _authorizedData.AuthCode),
                                new XAttribute("AuthorizedDate", _authorizedData.AuthDateyyyyMMdd),
                                new XAttribute("AuthorizedTime", _authorizedData.AuthTime),
                                new XAttribute("ReleaseNo", _authorizedData.ReleaseNo),
                                new XAttribute("Status", _authorizedData.Status),
                                new XAttribute("CompanyName", _authorizedData.CompanyName),
                                new XAttribute("ContactPerson", _authorizedData.ContactPerson),
                                new XAttribute("MobileNo", _authorizedData.MobileNo),
                                new XAttribute("Email", _authorizedData.Email),
                                new XAttribute("Module", _authorizedData.Module.Id),
                                new XAttribute("LANUsers", _authorizedData.LanUsers),
                                new XAttribute("OnlineUsers", _authorizedData.OnlineUsers),
                                new XAttribute("MobileUsers", _authorizedData.MobileUsers),
                                new XAttribute("Remarks", _authorizedData.Remarks),
                                new XAttribute("Address", _authorizedData.Address),
                                new XAttribute("PaymentDetails", _authorizedData.PaymentDetails),
                                new XAttribute("SaleValue", _authorizedData.SaleValue),
                                new XAttribute("AMC", _authorizedData.AMC),
                                new XAttribute("Executive", string.Empty),
                                new XAttribute("IssuedDate", DateTime.Now.ToString("yyyy-MM-dd")),
                                new XAttribute("AMCDate",_authorizedData.AmcDate.ToString("yyyy-MM-dd")),
                                new XAttribute("GraceDays", _authorizedData.GraceDays),
                                new XAttribute("BranchId", _authorizedData.BranchId),
                                new XAttribute("MstId", _authorizedData.ClientId1)
                                ));
            return condata;
        }
        /// <summary>
        /// Reports the completed registration back to the server with the fixed values UpdateType 6
        /// and RegStatus 1, echoing the fetched license fields. An empty reply means success.
        /// </summary>
        public async Task<bool> updateClientDetailsInServer()
        {
            XElement xeleData = new XElement("Client",
                   new XElement("ClientData",
                   new XAttribute("UpdateType", 6),
                   new XAttribute("Date", _authorizedData.Date.ToString("yyyy-MM-dd")),
                   new XAttribute("BranchId", _authorizedData.BranchId),
                   new XAttribute("ClientId", _authorizedData.ClientId1),
                   new XAttribute("MachineId", _authorizedData.MachineId),
                   new XAttribute("DataBaseId", _authorizedData.DBId),                   
                   new XAttribute("Module", _authorizedData.Module.Id),
                   new XAttribute("LANUsers", _authorizedData.LanUsers),
                   new XAttribute("OnlineUsers", _authorizedData.OnlineUsers),
                   new XAttribute("MobileUsers", _authorizedData.MobileUsers),
                   new XAttribute("LicenseKey", _authorizedData.AuthCode),
                   new XAttribute("Category", _authorizedData.Category),
                   new XAttribute("SalType", _authorizedData.SalType),
                   new XAttribute("Status", _authorizedData.Status),
                   new XAttribute("IssueType", _authorizedData.IssueType),
                   new XAttribute("IssuedDate", _authorizedData.IssuedDate.ToString("yyyy-MM-dd")),
                   new XAttribute("ReleaseNo", _authorizedData.ReleaseNo),
                   new XAttribute("AMCDate", _authorizedData.AmcDate.ToString("yyyy-MM-dd")),
                   new XAttribute("GraceDays", _authorizedData.GraceDays),
                   new XAttribute("ExecutiveId", _authorizedData.ExecutiveId),
                   new XAttribute("RegStatus", 1),
                   new XAttribute("RegDate", _authorizedData.AuthDateyyyyMMdd),
                   new XAttribute("RegTime", _authorizedData.AuthTime),
                   new XAttribute("CompanyName", _authorizedData.CompanyName),
                   new XAttribute("ContactPerson", _authorizedData.ContactPerson),
                   new XAttribute("MobileNo", _authorizedData.MobileNo),
                   new XAttribute("AltMobileNo", _authorizedData.AltMobileNo),
                   new XAttribute("Email", _authorizedData.Email),
                   new XAttribute("Address", _authorizedData.Address),
                   new XAttribute("SaleValue", _authorizedData.SaleValue),
                   new XAttribute("AMCAmount", _authorizedData.AMC),
                   new XAttribute("PaymentDetails", _authorizedData.PaymentDetails),
                   new XAttribute("Remarks", _authorizedData.Remarks),
                   new XAttribute("Narration1", _authorizedData.Narration1),
                   new XAttribute("Narration2", _authorizedData.Narration2),
                   new XAttribute("Narration3", _authorizedData.Narration3)
               ));
            string result = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_LicenseUpgradationHelper.ToString(), xeleData, TransType.UpdateClientDetails.ToString());
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Registration without a server-issued key. Once the fields are valid and the machine is
        /// recognised, AuthCode is the encrypted combination code, and it is written locally
        /// through the older insert path. ValidateLandevelSystems also sets AmcDate before the
        /// insert reads it.
        /// </summary>
        private async Task LandevelRegButtonCLickProcess(bool isEncrypt)
        {
            if (ValidationForAuthorizedCodeGeneration())
            {
                if (await ValidateLandevelSystems())
                {
                    string combination = GetCombinationSystemCode();
                    // The second argument passed to Encrypt comes from the helper's signature, and
                    // the resulting cipher text is stored as the key.
                    _authorizedData.AuthCode = alg.Encrypt(combination, true);
                    InsertClientDetailsInClientSystem(isEncrypt);
                    new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Success, "License Authorised Successfully.");
                    _mainwindow.mainGrid.Children.Clear();
                    _mainwindow.mainGrid.Children.Add(new ReleasesUC(_mainwindow));
                }
                else
                {
                    new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Success, "Invalid system, Please Contact Landevel Solutions.");
                }
            }
            else
            {
                new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Success, "Please enter valid fields.");
            }
        }
        
        /// <summary>
        /// Sets AmcDate to one year after the server's date (GetServerDate on
        /// USP_LicenseIssueHelper). An empty reply or a missing ServerDate leaves AmcDate
        /// unchanged. AddYears maps a leap-day date to the 28th of February.
        /// </summary>
        public async Task UpdateAMCDateInClientDetails()
        {
            XElement xeleData = new XElement("Data");
            string result = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_LicenseIssueHelper.ToString(), xeleData, TransType.GetServerDate.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                XElement xeleData1 = XElement.Parse(result);
                DateTime _systemDate = DateTime.Now;
                if (xeleData1.Attribute("ServerDate") != null)
                {
                    DateTime date = Convert.ToDateTime(xeleData1.Attribute("ServerDate").Value);
                    _authorizedData.AmcDate = date.AddYears(1);
                }
            }
        }

        /// <summary>
        /// Returns the raw verification code text from the server, or an empty string.
        /// AuthorizedButtonCLickProcessNew reads these codes.
        /// </summary>
        public async Task<string> VerifyClientDetailsNew()
        {
            XElement condata = new XElement("Client",
                                   new XAttribute("MachineId", _authorizedData.MachineId),
                                   new XAttribute("DataBaseId", _authorizedData.DBId));
            string result = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_LicenseUpgradationHelper.ToString(), condata, TransType.VerifyClientDetails.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }
            return string.Empty;
        }

        /// <summary>
        /// SMS text for the upgrade request, naming the company from the model.
        /// </summary>
        public string MessagePreparation()
        {
            string msg = "Client Name : " + _authorizedData.CompanyName + " License Upgradation Request Raised.";
            return msg;
        }
        /// <summary>
        /// Sends the upgrade request built by ClientXelementDataPreparationNew
        /// (InsertClientDetails); an empty reply means the server accepted it.
        /// </summary>
        public async Task<bool> InsertClientDetailsNew()
        {
            XElement condata = await ClientXelementDataPreparationNew();
            string result = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_LicenseUpgradationHelper.ToString(), condata, TransType.InsertClientDetails.ToString());
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return false;
        }
        #endregion


        #region Own Code - old process
        /// <summary>
        /// Older local insert used by the registration flow. The encrypted variant uses the
        /// helper's builder, the plain one uses UpadateServerXelementDataPreparation, and an empty
        /// script result means success.
        /// </summary>
        public bool InsertClientDetailsInClientSystem(bool isEncrypt)
        {
            string script = string.Empty;
            if (isEncrypt)
            {
                XElement xeleData = ah.ClientXelementDataPreparationWithEncryption(_authorizedData, alg);
                script = new SetupHelper().ScriptToInsertClientDetailsInClientSystemWithEncryption(xeleData);
            }
            else
            {
                XElement xeleData = UpadateServerXelementDataPreparation();
                script = new SetupHelper().ScriptToInsertClientDetailsInClientSystem(xeleData,_authorizedData.FVersion.Id);
            }
            string result = new SetupHelper().GetResult(connectionString, script);
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stamps the model before building the payload: local date and 24-hour time, Status set to
        /// Authorized, and ReleaseNo set to the assembly's Major.Minor with Build and Revision
        /// dropped. Unlike the new path it sends MstId rather than ClientId1.
        /// </summary>
        public XElement UpadateServerXelementDataPreparation()
        {
            _authorizedData.AuthDateyyyyMMdd = DateTime.Now.ToString("yyyy-MM-dd");
            // The HH:mm:ss format gives 24-hour time, so an afternoon time is written as 15:04:05
            // rather than with AM/PM.
            _authorizedData.AuthTime = string.Format("{0:HH:mm:ss}", DateTime.Now);
            _authorizedData.Status = Convert.ToInt32(Status.Authorized);
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            _authorizedData.ReleaseNo = version.Major.ToString() + "." + version.Minor.ToString();
            XElement condata = new XElement("Client",
                                     new XElement("ClientData",
                                     new XAttribute("MachineId", _authorizedData.MachineId),
                                     new XAttribute("DataBaseId", _authorizedData.DBId),
                                     new XAttribute("DataBaseName", _authorizedData.DBName),
                                     new XAttribute("AuthorizedKey", _authorizedData.AuthCode),
                                     new XAttribute("AuthorizedDate", _authorizedData.AuthDateyyyyMMdd),
                                     new XAttribute("AuthorizedTime", _authorizedData.AuthTime),
                                     new XAttribute("ReleaseNo", _authorizedData.ReleaseNo),
                                     new XAttribute("Status", _authorizedData.Status),
                                     new XAttribute("CompanyName", _authorizedData.CompanyName),
                                     new XAttribute("ContactPerson", _authorizedData.ContactPerson),
                                     new XAttribute("MobileNo", _authorizedData.MobileNo),
                                     new XAttribute("Email", _authorizedData.Email),
                                     new XAttribute("Module", _authorizedData.Module.Id),
                                     new XAttribute("LANUsers", _authorizedData.LanUsers),
                                     new XAttribute("OnlineUsers", _authorizedData.OnlineUsers),
                                     new XAttribute("MobileUsers", _authorizedData.MobileUsers),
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
                                     new XAttribute("MstId", _authorizedData.MstId)
                                     ));
            return condata;
        }

        /// <summary>
        /// Builds the upgrade request. The request date and time come from the server through the
        /// helper rather than the local clock, Status is UpgradeRequest, and the request carries
        /// ClientId rather than ClientId1. The stamped date, time and ReleaseNo remain in the model
        /// afterwards.
        /// </summary>
        public async Task<XElement> ClientXelementDataPreparationNew()
        {
            DateTime serverDate = await ah.GetServerDate();
            _authorizedData.AuthDateyyyyMMdd = serverDate.ToString("yyyy-MM-dd");
            _authorizedData.AuthTime = await ah.GetServerTime();
            // ReleaseNo is the running assembly's Major and Minor joined by a dot.
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            _authorizedData.ReleaseNo = version.Major.ToString() + "." + version.Minor.ToString();
            XElement condata = new XElement("Client",
                                     new XElement("ClientData",
                                     new XAttribute("BranchId", _authorizedData.BranchId),
                                     new XAttribute("ClientId", _authorizedData.ClientId),
                                     new XAttribute("MachineId", _authorizedData.MachineId),
                                     new XAttribute("DataBaseId", _authorizedData.DBId),
                                     new XAttribute("Module", _authorizedData.Module.Id),
                                     new XAttribute("LANUsers", _authorizedData.LanUsers),
                                     new XAttribute("OnlineUsers", _authorizedData.OnlineUsers),
                                     new XAttribute("MobileUsers", _authorizedData.MobileUsers),
                                     new XAttribute("ReqDate", _authorizedData.AuthDateyyyyMMdd),
                                     new XAttribute("ReqTime", _authorizedData.AuthTime),
                                     new XAttribute("ReleaseNo", _authorizedData.ReleaseNo),
                                     new XAttribute("Status", Convert.ToInt32(LicenseRequestStatus.UpgradeRequest)),
                                     new XAttribute("CompanyName", _authorizedData.CompanyName),
                                     new XAttribute("ContactPerson", _authorizedData.ContactPerson),
                                     new XAttribute("MobileNo", _authorizedData.MobileNo),
                                     new XAttribute("AltMobileNo", _authorizedData.AltMobileNo),
                                     new XAttribute("Email", _authorizedData.Email),
                                     new XAttribute("Address", _authorizedData.Address), 
                                     new XAttribute("SaleValue", _authorizedData.SaleValue), 
                                     new XAttribute("AMCAmount", _authorizedData.AMC),
                                     new XAttribute("PaymentDetails", _authorizedData.PaymentDetails),
                                     new XAttribute("Remarks", _authorizedData.Remarks),
                                     new XAttribute("Narration1", _authorizedData.Narration1),
                                     new XAttribute("Narration2", _authorizedData.Narration2),
                                     new XAttribute("Narration3", _authorizedData.Narration3)
                                     ));
            return condata;
        }

        /// <summary>
        /// Shared gate for every flow. It requires DBId, MachineId, a module with a positive id,
        /// and non-empty Remarks, so Remarks is mandatory even for authorization.
        /// </summary>
        public bool ValidationForAuthorizedCodeGeneration()
        {
            if (!string.IsNullOrEmpty(_authorizedData.DBId) && !string.IsNullOrEmpty(_authorizedData.MachineId) && _authorizedData.Module.Id > 0 && !string.IsNullOrEmpty(_authorizedData.Remarks))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stricter variant that also requires AuthCode to be present.
        /// </summary>
        public bool ValidationForAuthorizedCode()
        {
            if (ValidationForAuthorizedCodeGeneration() && !string.IsNullOrEmpty(_authorizedData.AuthCode))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same check as ValidationForAuthorizedCodeGeneration; the authorization flow uses it
        /// because AuthCode is fetched from the server only after validation.
        /// </summary>
        public bool ValidationForAuthorizedCodeNew()
        {
            if (ValidationForAuthorizedCodeGeneration())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resets the editable and derived fields, then reloads the same way the constructor does.
        /// MachineId, FVersion, the ids and the AMC and grace values are not cleared, so the reload
        /// requests use the same machine. It uses ValidateLandevelSystems, which can also set
        /// AmcDate, instead of the helper's variant, and it does not recreate the table.
        /// </summary>
        public async Task ClearProcess()
        {
            _authorizedData.DBId = string.Empty;
            _authorizedData.DBName = string.Empty;
            _authorizedData.AuthCode = string.Empty;
            _authorizedData.AuthDateyyyyMMdd = string.Empty;
            _authorizedData.AuthTime = string.Empty;
            _authorizedData.ReleaseNo = string.Empty;
            _authorizedData.Status = 0;
            _authorizedData.CompanyName = string.Empty;
            _authorizedData.ContactPerson = string.Empty;
            _authorizedData.MobileNo = string.Empty;
            _authorizedData.AltMobileNo = string.Empty;
            _authorizedData.Email = string.Empty;
            // Module is set to null rather than to a default entry, so it is filled again only
            // when GetClientInfo or the remote fetch finds a matching id.
            _authorizedData.Module = null;
            _authorizedData.LanUsers = 0;
            _authorizedData.OnlineUsers = 0;
            _authorizedData.MobileUsers = 0;
            _authorizedData.Remarks = string.Empty;
            _authorizedData.Address = string.Empty;
            _authorizedData.PaymentDetails = string.Empty;
            _authorizedData.SaleValue = decimal.Zero;
            _authorizedData.AMC = decimal.Zero;
            _authorizedData.Narration1 = string.Empty;
            _authorizedData.Narration2 = string.Empty;
            _authorizedData.Narration3 = string.Empty;
            _authorizedData.LicenseUpgradeStatus = string.Empty;
            _authorizedData.StatusString = string.Empty;
            _authorizedData.ModuleString = string.Empty;
            _authorizedData.LANUsersString = string.Empty;
            _authorizedData.OnlineUsersString = string.Empty;
            _authorizedData.MobileUsersString = string.Empty;
            GetClientInfo(isEncryption);
            // Status is reloaded quietly, as at construction, before deciding whether to pull
            // server details.
            await GetLicenseStatus(true);
            if (_authorizedData.LicenseUpgradeStatus != ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated))
            {
                await GetAuthorizationDataNew();
            }
            if (await ValidateLandevelSystems())
            {
                _authorizedData.LicenseUpgradeStatus = ah.GetEnumDescriptionForLicense(LicenseStatus.LandevelSystem);
            }
        }

        /// <summary>
        /// Three fixed machine ids are accepted at once without a remote call, with AmcDate set to
        /// one year after the local clock. Any other machine is checked remotely
        /// (USP_GSTUpgradationHelper, ValidSystem), and only the exact reply "1" passes and sets
        /// AmcDate from the server date plus one year.
        /// </summary>
        public async Task<bool> ValidateLandevelSystems()
        {
            if (_authorizedData.MachineId.Equals("0000BEFBD20E") || _authorizedData.MachineId.Equals("J0D/BEFB9220") || _authorizedData.MachineId.Equals("0000BEFB598E"))
            {
                DateTime _systemDate = DateTime.Now;
                _authorizedData.AmcDate = _systemDate.AddYears(1);
                return true;
            }
            XElement condata = new XElement("SystemData",
                        new XAttribute("MachineId", _authorizedData.MachineId)
                        );
            var result = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_GSTUpgradationHelper.ToString(), condata, TransType.ValidSystem.ToString());
            if (!string.IsNullOrEmpty(result) && result == "1")
            {
                await UpdateAMCDateInClientDetails();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Concatenates the identifiers and counts with no separators. For example, MachineId "M1",
        /// DBId "7", module 2 and users 5, 0 and 1 give "M172501". This text is what gets encrypted
        /// into AuthCode.
        /// </summary>
        public string GetCombinationSystemCode()
        {
            string backDate = string.Empty;
            string combination = _authorizedData.MachineId + _authorizedData.DBId + _authorizedData.Module.Id.ToString() + _authorizedData.LanUsers.ToString() + _authorizedData.OnlineUsers.ToString() + _authorizedData.MobileUsers.ToString();
            return combination;
        }

        /// <summary>
        /// Requests the license status code keyed by MachineId and DBId. isLoaded picks the quiet
        /// helper call at load and the message-showing call on clicks. Codes 2 (issue pending) and
        /// 3 (issued) also lock the edit panels; 4, 6 and 7 only set the text. An empty reply shows
        /// the helper's message only when isLoaded is false.
        /// </summary>
        public async Task GetLicenseStatus(bool isLoaded)
        {
            string result = string.Empty;
            XElement condata = new XElement("Client",
                                       new XAttribute("MachineId", _authorizedData.MachineId),
                                       new XAttribute("DataBaseId", _authorizedData.DBId)
                                       );
            if(!isLoaded)
            {
                result = await ah.GetResultWithMsg(SPName.USP_LicenseUpgradationHelper.ToString(), condata, TransType.GetLicenseStatus.ToString());
            }
            else
            {
                result = await ah.GetResultWithOutMsg(SPName.USP_LicenseUpgradationHelper.ToString(), condata, TransType.GetLicenseStatus.ToString());
            }
            if (!string.IsNullOrEmpty(result))
            {
                if (result == "2")
                {
                    _authorizedData.LicenseUpgradeStatus = ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseIssuePending);
                    DisablingFields();
                }
                else if (result == "3")
                {
                    _authorizedData.LicenseUpgradeStatus = ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseIssued);
                    DisablingFields();
                }
                else if (result == "4")
                {
                    _authorizedData.LicenseUpgradeStatus = ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated);
                }
                else if (result == "6")
                {
                    _authorizedData.LicenseUpgradeStatus = ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseDeactivated);
                }
                else if (result == "7")
                {
                    _authorizedData.LicenseUpgradeStatus = ah.GetEnumDescriptionForLicense(LicenseStatus.LicensePending);
                }
            }
            else
            {
                if (!isLoaded)
                {
                    ah.EmptyResultMessage();
                }
            }
        }
        /// <summary>
        /// Locks the module, users, value, payment and remarks panels, so the request fields cannot
        /// be edited while an issue is pending or already issued.
        /// </summary>
        public void DisablingFields()
        {
            spModule.IsEnabled = false;
            spUsers.IsEnabled = false;
            spValue.IsEnabled = false;
            spPayment.IsEnabled = false;
            spRemarks.IsEnabled = false;
        }
        #endregion
    }
}
