/*
 * Drives a WPF screen that re-issues or re-authorizes a software licence for the machine and
 * database behind a connection string. On load it prepares the local security-authorization table,
 * reads client and company details from the local database, asks a remote client-authorization
 * service for the licence status, and checks whether the locally stored key still matches this
 * machine. The Authorize and Re-Issue buttons send XML built from one shared AuthorizedData record
 * to that service, then write the returned licence back into the local database. The isEncryption
 * flag decides throughout whether the plain SecurityAuthorization table or the
 * ECRSecurityAuthorization table, with encrypted columns, is used.
 */
namespace InfinitySetup
{
    using CalroVio.Enums;
    using License;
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

    /// <summary>
    /// Interaction logic for LicenseReIssueUC.xaml
    /// </summary>
    public partial class LicenseReIssueUC : UserControl
    {
        /// <summary>
        /// Host window; navigation replaces the children of its mainGrid with a ReleasesUC
        /// instance.
        /// </summary>
        MainWindow _mainwindow;
        LicenseGenerator lg;
        /// <summary>
        /// Used both to decrypt stored columns and to produce the encrypted combination key that
        /// stored keys are compared against, so every activation check depends on it.
        /// </summary>
        TripleDESCryptorHelper alg;
        /// <summary>
        /// Supplies the module and version lists, the status descriptions used in every status
        /// comparison, table scripts, server date and time, and the remote status calls.
        /// </summary>
        AuthorizationHelper ah;
        /// <summary>
        /// The single record that every method reads and fills; it is also the DataContext of
        /// wpAuth, so the values shown on screen come from it.
        /// </summary>
        AuthorizedData _authorizedData;
        string encryptedValue = string.Empty;
        string decryptedValue = string.Empty;
        string connectionString = string.Empty;

        /// <summary>
        /// Lookup lists used to turn numeric Module and FVersion ids from the database or the
        /// service into EnumData entries; an id with no match leaves the current value unchanged.
        /// </summary>
        List<EnumData> moduleList;
        List<EnumData> versionList;
        /// <summary>
        /// Fixed at construction; chooses the encrypted or the plain table, query and script in
        /// every local database step.
        /// </summary>
        bool isEncryption;
        #region Constructor

        /// <summary>
        /// ConstructorProcess is started without being awaited, so the control is shown first and
        /// the loaded data and DataContext arrive when its awaits finish.
        /// </summary>
        public LicenseReIssueUC(MainWindow mainwindow,string _connectionString,bool _isEncrypt)
        {
            InitializeComponent();
            ConstructorProcess(mainwindow, _connectionString,_isEncrypt);
        }

        /// <summary>
        /// Loads the screen in a fixed order, because each step uses fields set by the previous
        /// ones: machine id, local table, local client info, remote status, remote client data,
        /// then the local activation check.
        /// </summary>
        private async Task ConstructorProcess(MainWindow mainwindow,string _connectionString,bool _isEncrypt)
        {
            _mainwindow = mainwindow;
            lg = new LicenseGenerator();
            alg = new TripleDESCryptorHelper();
            ah = new AuthorizationHelper();
            _authorizedData = new AuthorizedData();
            // MachineId must be set first, since every remote request and the combination key
            // include it.
            _authorizedData.MachineId = lg.GetSystemCode();
            connectionString = _connectionString;
            moduleList = ah.GetFIModuleList();
            versionList = ah.GetModuleVersionList();
            isEncryption = _isEncrypt;
            // Runs the table script before GetClientInfo, whose query joins that table.
            CreateSecurityAuthorizationTable(isEncryption);
            GetClientInfo(isEncryption);
            // Passing true selects the call that does not show a message when the result is empty,
            // as this runs on load rather than from a click.
            await GetLicenseStatus(true);
            // Remote client details are fetched only when the status is not LicenseToBeGenerate;
            // for that status the values read from the local database stay in place.
            if (_authorizedData.LicenseReIssueStatus != ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseToBeGenerate))
            {
                await GetAuthorizationDataNew();
            }
            // A false result means the stored key matches this machine, so the status shown is
            // forced to LicenseActivated and the input panels are disabled, overriding whatever
            // the service returned.
            if(!LicenseActivationValidation(isEncryption))
            {
                _authorizedData.LicenseReIssueStatus = ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated);
                DisablingFields();
            }
            // Assigned last so that the bindings pick up the fully filled record.
            wpAuth.DataContext = _authorizedData;
        }

        /// <summary>
        /// Gets the table script for the current mode from the helper and executes it on the local
        /// database; any result is ignored.
        /// </summary>
        private void CreateSecurityAuthorizationTable(bool isEncrypt)
        {
            string strQuery = string.Empty;
            if (isEncrypt)
            {
                strQuery = ah.GetSecurityAuthorizationTableCreationScriptWithEncryption();
            }
            else
            {
                strQuery = ah.GetSecurityAuthorizationTableCreationScript();
            }
            SetupHelper setupHelper = new SetupHelper();
            setupHelper.GetResult(connectionString, strQuery);
        }

        /// <summary>
        /// Queries the local database for the database id, company name and ClientId, and in plain
        /// mode also FVersion, then copies each returned attribute into _authorizedData. The query
        /// result is parsed as one XML element whose attributes are the selected columns.
        /// </summary>
        public void GetClientInfo(bool isEncrypt)
        {
            string strQuery = string.Empty;
            if (isEncrypt)
            {
                // Encrypted mode reads ECRSecurityAuthorization and returns no FVersion, so the
                // FVersion block below only runs in plain mode. ClientId is the LModule value of
                // the newest LConfig row whose LVersion is above zero, or empty if there is none.
                strQuery = " Select " + Environment.NewLine +
                           " DB_ID() as DataBaseId," + Environment.NewLine +
                           " CompanyName as CompanyName," + Environment.NewLine+
                           " ISNULL(sa.MachineId,'') as MachineId," + Environment.NewLine+
                           "ISNULL((select top(1) LModule from dbo.LConfig l where l.LVersion > 0 order by EntityId desc),'') as ClientId" + Environment.NewLine +
                           " from dbo.CompanyDetails cd " + Environment.NewLine +
                           " LEFT JOIN dbo.ECRSecurityAuthorization sa On sa.MachineId != ''" + Environment.NewLine +
                           " For XML RAW('ClientData')";
            }
            else
            {
                // When CompanyDetails has no rows, the else branch still returns DataBaseId and
                // ClientId, so a new database yields an element without CompanyName and the
                // company name stays as it was.
                strQuery = " if exists (select * from dbo.CompanyDetails)" + Environment.NewLine +
                           " begin" + Environment.NewLine +
                           " Select " + Environment.NewLine +
                           " DB_ID() as DataBaseId," + Environment.NewLine +
                           " CompanyName as CompanyName," + Environment.NewLine +
                           " ISNULL(sa.MachineId,'') as MachineId,ISNULL(sa.FVersion,0) as FVersion," + Environment.NewLine +
                           " ISNULL((select top(1) LModule from dbo.LConfig l where l.LVersion > 0 order by EntityId desc),'') as ClientId" + Environment.NewLine +
                           " from dbo.CompanyDetails cd " + Environment.NewLine +
                           " LEFT JOIN dbo.SecurityAuthorization sa On sa.MachineId != ''" + Environment.NewLine +
                           " For XML RAW('ClientData')" + Environment.NewLine +
                           " end" + Environment.NewLine +
                           " else" + Environment.NewLine +
                           " begin" + Environment.NewLine +
                           " select" + Environment.NewLine +
                           " DB_ID() as DataBaseId," + Environment.NewLine +
                           " ISNULL((select top(1) LModule from dbo.LConfig l where l.LVersion > 0 order by EntityId desc),'') as ClientId" + Environment.NewLine +
                           " For XML RAW('ClientData')" + Environment.NewLine +
                          " end" ;
            }
            string result = new SetupHelper().GetResult(connectionString, strQuery);
            // An empty result leaves _authorizedData unchanged.
            if (!string.IsNullOrEmpty(result))
            {
                XElement xeleData = XElement.Parse(result);
                if (xeleData != null)
                {
                    if (xeleData.Attribute("DataBaseId") != null)
                    {
                        _authorizedData.DBId = xeleData.Attribute("DataBaseId").Value;
                    }
                    if (xeleData.Attribute("CompanyName") != null)
                    {
                        _authorizedData.CompanyName = xeleData.Attribute("CompanyName").Value;
                    }
                    if (xeleData.Attribute("ClientId") != null)
                    {

                        string clientIdString = xeleData.Attribute("ClientId").Value;
                        long clientId = 0;
                        // ClientId1 is overwritten only by a positive number: "42" sets 42, while
                        // "", "0" or "abc" leave the previous value.
                        if (long.TryParse(clientIdString, out clientId))
                        {
                            if (clientId > 0)
                            {
                                _authorizedData.ClientId1 = clientId;
                            }
                        }
                    }
                    if (xeleData.Attribute("FVersion") != null)
                    {
                        // Convert.ToInt32 throws if FVersion is not numeric; a number missing from
                        // versionList leaves FVersion unchanged.
                        List<EnumData> enumDevModelList = versionList.Where(x => x.Id.Equals(Convert.ToInt32(xeleData.Attribute("FVersion").Value))).ToList();
                        if (enumDevModelList != null && enumDevModelList.Count > 0)
                        {
                            _authorizedData.FVersion = enumDevModelList[0];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks the remote service (GetClientDetails) for the details it holds for this machine,
        /// database and client, and copies them into _authorizedData. A parse failure is swallowed,
        /// so the screen keeps the locally read values.
        /// </summary>
        private async Task GetAuthorizationDataNew()
        {
            GetResultFromLandevelAPI getResultFromLandevelAPI = new GetResultFromLandevelAPI();
            // MachineId, DataBaseId and ClientId are the key that every remote request in this
            // class uses.
            XElement values = new XElement("Client", new XAttribute("MachineId", _authorizedData.MachineId), new XAttribute("DataBaseId", _authorizedData.DBId), new XAttribute("ClientId", _authorizedData.ClientId1));
            string result = await getResultFromLandevelAPI.GetXMLResultFromClientAuthDB(SPName.USP_LicenseReIssueHelper.ToString(),
                values, TransType.GetClientDetails.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                try
                {
                    XElement xeleData = XElement.Parse(result);
                    if (xeleData != null)
                    {
                        // Each child element is applied in turn, so when several rows come back
                        // the last one that carries an attribute decides that field.
                        foreach (XElement xeleValue in xeleData.Elements())
                        {
                            if (xeleValue.Attribute("DataBaseId") != null)
                            {
                                _authorizedData.DBId = xeleValue.Attribute("DataBaseId").Value;
                            }
                            if (xeleValue.Attribute("CompanyName") != null)
                            {
                                _authorizedData.CompanyName = xeleValue.Attribute("CompanyName").Value;
                            }
                            if (xeleValue.Attribute("Remarks") != null)
                            {
                                _authorizedData.Remarks = xeleValue.Attribute("Remarks").Value;
                            }
                            if (xeleValue.Attribute("ClientId") != null)
                            {
                                string clientIdString = xeleValue.Attribute("ClientId").Value;
                                long clientId = 0;
                                if (long.TryParse(clientIdString, out clientId))
                                {
                                    if (clientId > 0)
                                    {
                                        _authorizedData.ClientId1 = clientId;
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }
        #endregion

        #region Event

        /// <summary>
        /// Authorize button; runs the re-authorization path in the mode chosen at construction.
        /// </summary>
        private async void btnAuth_Click(object sender, RoutedEventArgs e)
        {
            await Authoraization(isEncryption);
        }

        /// <summary>
        /// Refreshes the status with messages enabled, and re-authorizes only when the status is
        /// not empty, is not LicenseActivated, and the local key does not match this machine. With
        /// an empty status nothing further happens and no message comes from this method.
        /// </summary>
        private async Task Authoraization(bool isEncrypt)
        {
            await GetLicenseStatus(false);
            if (!string.IsNullOrEmpty(_authorizedData.LicenseReIssueStatus))
            {
                if (_authorizedData.LicenseReIssueStatus != ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated))
                {
                    // A false result means the stored key is already valid for this machine, so no
                    // remote call is made.
                    if (LicenseActivationValidation(isEncrypt))
                    {
                        await ReAuthoRizeProcessNew(isEncrypt);
                    }
                    else
                    {
                        new MessageHelper().MessageBox(MessageType.Information, "License Already Activated.");
                    }
                }
                else
                {
                    new MessageHelper().MessageBox(MessageType.Information, "License Already Activated.");
                }
            }
        }
        #endregion

        #region Event

        /// <summary>
        /// Re-Issue button; raises a re-issue request in the current mode.
        /// </summary>
        private async void btnReIssue_Click(object sender, RoutedEventArgs e)
        {
            await Reissue(isEncryption);
        }

        /// <summary>
        /// Checks the gates in this order: the local key is not valid here, the remote status is
        /// LicenseToBeGenerate or LicensePending, the fields are filled, and the service accepts
        /// the re-issue. Only then is the request inserted, an SMS sent and the screen reloaded.
        /// </summary>
        private async Task Reissue(bool isEncrypt)
        {
            // The local check runs before the status refresh, and on a mismatch it also sets the
            // stored Status to 9.
            if (LicenseActivationValidation(isEncrypt))
            {
                await GetLicenseStatus(false);
                if (!string.IsNullOrEmpty(_authorizedData.LicenseReIssueStatus))
                {
                    if (_authorizedData.LicenseReIssueStatus != ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated))
                    {
                        // Every other non-activated status, such as LicenseIssued or
                        // LicenseDeactivated, falls to the "License Already ReIssued." message.
                        if (_authorizedData.LicenseReIssueStatus == ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseToBeGenerate) ||
                            _authorizedData.LicenseReIssueStatus == ah.GetEnumDescriptionForLicense(LicenseStatus.LicensePending))
                        {
                            // Needs a positive ClientId1 or a company name, plus remarks. For
                            // example, ClientId1 0 with an empty name and "x" as remarks fails and
                            // shows only the client-name message.
                            if ((_authorizedData.ClientId1 > 0 || !string.IsNullOrEmpty(_authorizedData.CompanyName)) && !string.IsNullOrEmpty(_authorizedData.Remarks))
                            {
                                // The service replies "1" to allow, "0" when already re-issued;
                                // any other reply, including an empty one, shows the database
                                // message.
                                string validateResult = await ReIssueValidation();
                                if (validateResult == "1")
                                {
                                    // The SMS and the success message follow only when the insert
                                    // call returns an empty string.
                                    if (await InsertClientDetailsNew())
                                    {
                                        ah.SendSMSProcess(MessagePreparation());
                                        new MessageHelper().MessageBox(MessageType.Information, "License ReIssued Successfully.");
                                        await ClearProcess();
                                    }
                                }
                                else if (validateResult == "0")
                                {
                                    new MessageHelper().MessageBox(MessageType.Information, "License Already ReIssued.");
                                }
                                else
                                {
                                    new MessageHelper().MessageBox(MessageType.Information, "Database Already Exists.");
                                }
                            }
                            else
                            {
                                // Both checks run, so an empty name together with empty remarks
                                // shows two message boxes one after the other.
                                if (string.IsNullOrEmpty(_authorizedData.CompanyName))
                                {
                                    new MessageHelper().MessageBox(MessageType.Information, "Please Enter Client Name.");
                                }
                                if (string.IsNullOrEmpty(_authorizedData.Remarks))
                                {
                                    new MessageHelper().MessageBox(MessageType.Information, "Please Enter Remarks.");
                                }
                            }
                        }
                        else
                        {
                            new MessageHelper().MessageBox(MessageType.Information, "License Already ReIssued.");
                        }
                    }
                    else
                    {
                        new MessageHelper().MessageBox(MessageType.Information, "License Already Activated.");
                    }
                }
            }
            else
            {
                new MessageHelper().MessageBox(MessageType.Information, "License Already Activated.");
            }
        }

        /// <summary>
        /// Builds the re-issue request and sends it with InsertClientDetails; an empty response
        /// counts as success and any text returned as failure.
        /// </summary>
        public async Task<bool> InsertClientDetailsNew()
        {
            XElement clientInfo = await ClientXelementDataPreparationNew();
            GetResultFromLandevelAPI getResultFromLandevelAPI = new GetResultFromLandevelAPI();
            string result = await getResultFromLandevelAPI.GetXMLResultFromClientAuthDB(SPName.USP_LicenseReIssueHelper.ToString(),
                clientInfo, TransType.InsertClientDetails.ToString());
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills AuthDateyyyyMMdd, AuthTime and ReleaseNo on the shared record before building the
        /// XML, so these values persist on _authorizedData after the call.
        /// </summary>
        public async Task<XElement> ClientXelementDataPreparationNew()
        {
            // The date and time come from the server rather than the local clock; the date is
            // stored as text such as "2024-03-09".
            DateTime serverDate = await ah.GetServerDate();
            _authorizedData.AuthDateyyyyMMdd = serverDate.ToString("yyyy-MM-dd");

            _authorizedData.AuthTime = await ah.GetServerTime();

            #region Version
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            _authorizedData.ReleaseNo =
                      version.Major.ToString() +
                      "." +
                      version.Minor.ToString();
            #endregion

            // Module.Id is read directly, so Module must not be null here; Status is sent as the
            // integer value of ReIssueRequest.
            return new XElement("Client", new XElement("ClientData",
                                              new XAttribute("BranchId", _authorizedData.BranchId),
                                              new XAttribute("ClientId", _authorizedData.ClientId1),
                                              new XAttribute("MachineId", _authorizedData.MachineId),
                                              new XAttribute("DataBaseId", _authorizedData.DBId),
                                              new XAttribute("Module", _authorizedData.Module.Id),
                                              new XAttribute("LANUsers", _authorizedData.LanUsers),
                                              new XAttribute("OnlineUsers", _authorizedData.OnlineUsers),
                                              new XAttribute("MobileUsers", _authorizedData.MobileUsers),
                                              new XAttribute("ReqDate", _authorizedData.AuthDateyyyyMMdd),
                                              new XAttribute("ReqTime", _authorizedData.AuthTime),
                                              new XAttribute("ReleaseNo", _authorizedData.ReleaseNo),
                                              new XAttribute("Status", Convert.ToInt32(LicenseRequestStatus.ReIssueRequest)),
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
                                              new XAttribute("Narration3", _authorizedData.Narration3)));
        }

        /// <summary>
        /// Text passed to the SMS step; with company name "Acme" it reads "Client Name : Acme
        /// License ReIssue Request Raised.".
        /// </summary>
        public string MessagePreparation()
        {
            return "Client Name : " + _authorizedData.CompanyName + " License ReIssue Request Raised.";
        }
        #endregion

        #region Event

        /// <summary>
        /// Returns to the releases screen by replacing the whole content of the host grid.
        /// </summary>
        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            _mainwindow.mainGrid.Children.Clear();
            _mainwindow.mainGrid.Children.Add(new ReleasesUC(_mainwindow));
        }
        #endregion

        #region Methods

        #region Reissue

        /// <summary>
        /// Asks the service whether a re-issue is allowed for this machine, database and client; an
        /// empty reply is passed on as string.Empty.
        /// </summary>
        private async Task<string> ReIssueValidation()
        {
            XElement values = new XElement("Client", new XAttribute("MachineId", _authorizedData.MachineId),
                                                     new XAttribute("DataBaseId", _authorizedData.DBId),
                                                     new XAttribute("ClientId", _authorizedData.ClientId1));
            GetResultFromLandevelAPI getResultFromLandevelAPI = new GetResultFromLandevelAPI();
            string result = await getResultFromLandevelAPI.GetXMLResultFromClientAuthDB(SPName.USP_LicenseReIssueHelper.ToString(), values, TransType.ReIssueValidate.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }
            return string.Empty;
        }

        /// <summary>
        /// Requires the same fields as Reissue, then asks the service to verify the client. Only
        /// reply "3" continues, to fetching the issued licence and writing it locally; every other
        /// reply shows a message and stops.
        /// </summary>
        private async Task ReAuthoRizeProcessNew(bool isEncrypt)
        {
            if ((_authorizedData.ClientId1 > 0 || !string.IsNullOrEmpty(_authorizedData.CompanyName)) && !string.IsNullOrEmpty(_authorizedData.Remarks))
            {
                string verifyResult = await VerifyClientDetailsNew();
                // Reply codes handled: "3" proceed, "4" already registered, "6" deactivated, "7"
                // pending, "2" issue pending, "0" invalid. Anything else, including an empty
                // reply, gets the general contact message.
                if (verifyResult == "3")
                {
                    // The local write happens only when GetClientDetailsNew has received data, and
                    // navigation happens only when both the local write and the server update
                    // succeed.
                    if (await GetClientDetailsNew())
                    {
                        if (await InsertClientDetailsInClientSystemNew(isEncrypt))
                        {
                            new MessageHelper().MessageBox(MessageType.Information, "Authorised Successfully.");
                            _mainwindow.mainGrid.Children.Clear();
                            _mainwindow.mainGrid.Children.Add(new ReleasesUC(_mainwindow));
                        }
                    }
                }
                else if (verifyResult == "4")
                {
                    new MessageHelper().MessageBox(MessageType.Information, "Already License Registered for this Company('" + _authorizedData.CompanyName + "').");
                }
                else if (verifyResult == "6")
                {
                    new MessageHelper().MessageBox(MessageType.Information, ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseDeactivated));
                }
                else if (verifyResult == "7")
                {
                    new MessageHelper().MessageBox(MessageType.Information, ah.GetEnumDescriptionForLicense(LicenseStatus.LicensePending));
                }
                else if (verifyResult == "2")
                {
                    new MessageHelper().MessageBox(MessageType.Information, "License Issue Pending Please Contact Landevel Solutions.");
                }
                else if (verifyResult == "0")
                {
                    new MessageHelper().MessageBox(MessageType.Information, "Invalid License Please Contact Landevel Solutions.");
                }
                else
                {
                    new MessageHelper().MessageBox(MessageType.Information, "Please Contact Landevel Solutions.");
                }
            }
            else
            {
                new MessageHelper().MessageBox(MessageType.Information, " Please Enter Valid Fields.");
            }
        }
        #endregion

        #region ReAuthorization
        /// <summary>
        /// Sends the machine, database and client key with VerifyClientDetails and returns the raw
        /// reply, or string.Empty when there is none.
        /// </summary>
        public async Task<string> VerifyClientDetailsNew()
        {
            XElement values = new XElement("Client", new XAttribute("MachineId", _authorizedData.MachineId),
                                                     new XAttribute("DataBaseId", _authorizedData.DBId),
                                                     new XAttribute("ClientId", _authorizedData.ClientId1));
            GetResultFromLandevelAPI getResultFromLandevelAPI = new GetResultFromLandevelAPI();
            string result = await getResultFromLandevelAPI.GetXMLResultFromClientAuthDB(SPName.USP_LicenseReIssueHelper.ToString(),
                    values, TransType.VerifyClientDetails.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }
            return string.Empty;
        }

        /// <summary>
        /// Fetches the issued licence record (GetClientData) and copies every attribute present
        /// into _authorizedData, including the licence key into AuthCode and the server date and
        /// time. It returns true whenever a non-empty reply parses, even if no attributes matched.
        /// </summary>
        public async Task<bool> GetClientDetailsNew()
        {
            XElement values = new XElement("Client", new XAttribute("MachineId", _authorizedData.MachineId),
                                                     new XAttribute("DataBaseId", _authorizedData.DBId),
                                                     new XAttribute("ClientId", _authorizedData.ClientId1));
            GetResultFromLandevelAPI getResultFromLandevelAPI = new GetResultFromLandevelAPI();
            string result = await getResultFromLandevelAPI.GetXMLResultFromClientAuthDB(SPName.USP_LicenseReIssueHelper.ToString(), values, TransType.GetClientData.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                XElement xeleData = XElement.Parse(result);
                if (xeleData != null)
                {
                    if (xeleData.Attribute("Date") != null)
                    {
                        // Convert.ToDateTime follows the current culture, and every Convert call
                        // in this method throws on a malformed value; there is no catch here.
                        _authorizedData.Date = Convert.ToDateTime(xeleData.Attribute("Date").Value);
                    }
                    if (xeleData.Attribute("MachineId") != null)
                    {
                        _authorizedData.MachineId = xeleData.Attribute("MachineId").Value;
                    }
                    // As on load, ClientId1 changes only for a positive parsed value.
                    if (xeleData.Attribute("ClientId") != null)
                    {
                        string clientIdString = xeleData.Attribute("ClientId").Value;
                        long clientId = 0;
                        if (long.TryParse(clientIdString, out clientId))
                        {
                            if (clientId > 0)
                            {
                                _authorizedData.ClientId1 = clientId;
                            }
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
                        // A Module id that is not in moduleList leaves the existing Module in
                        // place.
                        List<EnumData> enumDevModelList = moduleList.Where(x => x.Id.Equals(Convert.ToInt32(xeleData.Attribute("Module").Value))).ToList();
                        if (enumDevModelList != null && enumDevModelList.Count > 0)
                        {
                            _authorizedData.Module = enumDevModelList[0];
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
                        long mstId = Convert.ToInt64(xeleData.Attribute("MstId").Value);
                        _authorizedData.MstId = mstId;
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
                    if (xeleData.Attribute("ServerDate") != null)
                    {
                        // These server values become the RegDate and RegTime that
                        // updateClientDetailsInServer sends later.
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
        /// Writes the fetched licence into the local database, then reports registration to the
        /// server. It returns true only if the local script returns an empty result and the server
        /// update also succeeds.
        /// </summary>
        public async Task<bool> InsertClientDetailsInClientSystemNew(bool isEncrypt)
        {
            string strQuery = string.Empty;
            // Encrypted mode builds its XML through the helper using alg, while plain mode uses
            // the builder below and also passes FVersion.Id, so FVersion must be set in plain
            // mode.
            if (isEncrypt)
            {
                XElement clientInfo = ah.ClientXelementDataPreparationForClientWithEncryption(_authorizedData, alg);
                strQuery = new SetupHelper().ScriptToInsertClientDetailsInClientSystemWithEncryption(clientInfo);
            }
            else
            {
                XElement clientInfo = ClientXelementDataPreparationForClient();
                strQuery = new SetupHelper().ScriptToInsertClientDetailsInClientSystem(clientInfo, _authorizedData.FVersion.Id);
            }
            // The && short-circuits: if the local script returns any text, the server is not
            // updated.
            if (string.IsNullOrEmpty(new SetupHelper().GetResult(connectionString, strQuery)) &&
                await updateClientDetailsInServer())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the XML for the plain local insert from _authorizedData. AuthorizedDate and
        /// AuthorizedTime are the server values, IssuedDate uses the local clock, and MstId is
        /// filled from ClientId1.
        /// </summary>
        public XElement ClientXelementDataPreparationForClient()
        {
            return new XElement("Client",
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
                            new XAttribute("MstId", _authorizedData.ClientId1)));
        }

        /// <summary>
        /// Same shape as the plain builder, but MachineId, the key, date, time, release number,
        /// status, module and user counts pass through alg.Encrypt; names, contact details and
        /// amounts stay plain.
        /// </summary>
        public XElement ClientXelementDataPreparationForClientWithEncryption()
        {
            return new XElement("Client",
                    new XElement("ClientData",
                            new XAttribute("MachineId", alg.Encrypt(_authorizedData.MachineId)),
                            new XAttribute("DataBaseId", _authorizedData.DBId),
                            new XAttribute("DataBaseName", _authorizedData.DBName),
                            new XAttribute("AuthorizedKey", alg.Encrypt(_authorizedData.AuthCode)),
                            new XAttribute("AuthorizedDate", alg.Encrypt(_authorizedData.AuthDateyyyyMMdd)),
                            new XAttribute("AuthorizedTime", alg.Encrypt(_authorizedData.AuthTime)),
                            new XAttribute("ReleaseNo", alg.Encrypt(_authorizedData.ReleaseNo)),
                            new XAttribute("Status", alg.Encrypt(Convert.ToString(_authorizedData.Status))),
                            new XAttribute("CompanyName", _authorizedData.CompanyName),
                            new XAttribute("ContactPerson", _authorizedData.ContactPerson),
                            new XAttribute("MobileNo", _authorizedData.MobileNo),
                            new XAttribute("Email", _authorizedData.Email),
                            new XAttribute("Module", alg.Encrypt(Convert.ToString(_authorizedData.Module.Id))),
                            new XAttribute("LANUsers", alg.Encrypt(Convert.ToString(_authorizedData.LanUsers))),
                            new XAttribute("OnlineUsers", alg.Encrypt(Convert.ToString(_authorizedData.OnlineUsers))),
                            new XAttribute("MobileUsers", alg.Encrypt(Convert.ToString(_authorizedData.MobileUsers))),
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
                            new XAttribute("MstId", _authorizedData.ClientId1)));
        }

        /// <summary>
        /// Reports the completed registration to the server through USP_LicenseUpgradationHelper
        /// with UpdateType 7 and RegStatus 1, echoing the fetched record. An empty reply counts as
        /// success.
        /// </summary>
        public async Task<bool> updateClientDetailsInServer()
        {
            // Dates are formatted as yyyy-MM-dd; Date, IssuedDate and AmcDate come from
            // GetClientDetailsNew, and Module must be non-null.
            XElement values = new XElement("Client",
                    new XElement("ClientData",
                            new XAttribute("UpdateType", 7),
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
                            new XAttribute("Narration3", _authorizedData.Narration3)));
            GetResultFromLandevelAPI getResultFromLandevelAPI = new GetResultFromLandevelAPI();
            string result = await getResultFromLandevelAPI.GetXMLResultFromClientAuthDB(SPName.USP_LicenseUpgradationHelper.ToString(), values, TransType.UpdateClientDetails.ToString());
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Concatenates machine id, database id, module id and the three user counts with no
        /// separators. For example, "ABC", "5", 2, 10, 0, 3 gives "ABC521003", which the activation
        /// checks encrypt and compare with the stored key.
        /// </summary>
        public string GetCombinationSystemCode()
        {
            string systemCombinationCode = string.Empty;
            systemCombinationCode = _authorizedData.MachineId
                                    + _authorizedData.DBId
                                    + _authorizedData.Module.Id
                                    + _authorizedData.LanUsers
                                    + _authorizedData.OnlineUsers
                                    + _authorizedData.MobileUsers;
            return systemCombinationCode;
        }

        #endregion

        #endregion

        #region Clear

        /// <summary>
        /// Clear button; resets the entered fields and reloads the screen state.
        /// </summary>
        private async void btnClear_Click(object sender, RoutedEventArgs e)
        {
            await ClearProcess();
        }

        /// <summary>
        /// Blanks the name, remarks and status, then repeats the load sequence of
        /// ConstructorProcess (local info, remote status, remote details, local key check) without
        /// recreating the table or resetting DataContext.
        /// </summary>
        public async Task ClearProcess()
        {
            _authorizedData.CompanyName = string.Empty;
            _authorizedData.Remarks = string.Empty;
            // The status is emptied first so a stale status cannot persist if the service returns
            // nothing.
            _authorizedData.LicenseReIssueStatus = string.Empty;
            GetClientInfo(isEncryption);
            await GetLicenseStatus(true);
            if (_authorizedData.LicenseReIssueStatus != ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseToBeGenerate))
            {
                await GetAuthorizationDataNew();
            }
            if(!LicenseActivationValidation(isEncryption))
            {
                _authorizedData.LicenseReIssueStatus = ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated);
                DisablingFields();
            }
        }

        #endregion

        #region License Status
        /// <summary>
        /// Asks the service for the licence status code and maps it onto a status description in
        /// _authorizedData.LicenseReIssueStatus. For codes 0, 2, 3 and 4 it also disables the name
        /// and remarks inputs.
        /// </summary>
        public async Task GetLicenseStatus(bool IsLoaded)
        {
            string result = string.Empty;
            XElement values = new XElement("Client", new XAttribute("MachineId", _authorizedData.MachineId), new XAttribute("DataBaseId", _authorizedData.DBId), new XAttribute("ClientId", _authorizedData.ClientId1));
            // IsLoaded selects between the helper's WithMsg and WithOutMsg calls, and below it
            // also decides whether an empty reply triggers EmptyResultMessage.
            if (!IsLoaded)
            {
                result = await ah.GetResultWithMsg(SPName.USP_LicenseReIssueHelper.ToString(), values, TransType.GetLicenseStatus.ToString());
            }
            else
            {
                result = await ah.GetResultWithOutMsg(SPName.USP_LicenseReIssueHelper.ToString(), values, TransType.GetLicenseStatus.ToString());

            }
            if (!string.IsNullOrEmpty(result))
            {
                // Codes 1, 6 and 7 leave the inputs enabled; any code not listed, such as "5",
                // leaves the previous status untouched.
                if (result == "0")
                {
                    _authorizedData.LicenseReIssueStatus = ah.GetEnumDescriptionForLicense(LicenseStatus.InvalidLicense);
                    DisablingFields();
                }
                else if (result == "1")
                {
                    _authorizedData.LicenseReIssueStatus = ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseToBeGenerate);
                }
                else if (result == "2")
                {
                    _authorizedData.LicenseReIssueStatus = ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseIssuePending);
                    DisablingFields();
                }
                else if (result == "3")
                {
                    _authorizedData.LicenseReIssueStatus = ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseIssued);
                    DisablingFields();
                }
                else if (result == "4")
                {
                    _authorizedData.LicenseReIssueStatus = ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated);
                    DisablingFields();
                }
                else if (result == "6")
                {
                    _authorizedData.LicenseReIssueStatus = ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseDeactivated);
                }
                else if (result == "7")
                {
                    _authorizedData.LicenseReIssueStatus = ah.GetEnumDescriptionForLicense(LicenseStatus.LicensePending);
                }
            }
            else
            {
                // On load an empty reply is silent; from a button it raises the helper's
                // empty-result message.
                if (!IsLoaded)
                {
                    ah.EmptyResultMessage();
                }
            }
        }

        /// <summary>
        /// Disables the client-name and remarks panels; no method in this class enables them again.
        /// </summary>
        public void DisablingFields()
        {
            spClientName.IsEnabled = false;
            spRemarks.IsEnabled = false;
        }
        #endregion

        #region ActivationValidation
        /// <summary>
        /// Returns false when the locally stored key matches this machine's combination code,
        /// meaning the licence is already active, and true otherwise. Callers therefore go ahead
        /// with authorize or re-issue only on true.
        /// </summary>
        public bool LicenseActivationValidation(bool isEncrypt)
        {
            if (isEncrypt)
            {
                return LicenseActivationValidationWithEncryption();
            }
            else
            {
                return LicenseActivationValidationWithOutEncryption();
            }
        }

        /// <summary>
        /// Reads the active row (Status=1) from SecurityAuthorization and loads its database id,
        /// module and user counts into _authorizedData before building the combination code, so the
        /// comparison uses the stored values. No row, or no key, returns true.
        /// </summary>
        public bool LicenseActivationValidationWithOutEncryption()
        {
            string strQuery = " Select DB_ID() as DataBaseId,AuthorizedKey,Module,LANUsers,OnlineUsers,MobileUsers from dbo.SecurityAuthorization where Status=1 " + Environment.NewLine +
                                " For XML RAW('ClientData')";
            string result = new SetupHelper().GetResult(connectionString, strQuery);
            if (!string.IsNullOrEmpty(result))
            {
                XElement xeleData = XElement.Parse(result);
                if (xeleData != null)
                {
                    if (xeleData.Attribute("DataBaseId") != null)
                    {
                        _authorizedData.DBId = xeleData.Attribute("DataBaseId").Value;
                    }
                    if (xeleData.Attribute("Module") != null)
                    {
                        List<EnumData> enumDevModelList = moduleList.Where(x => x.Id.Equals(Convert.ToInt32(xeleData.Attribute("Module").Value))).ToList();
                        if (enumDevModelList != null && enumDevModelList.Count > 0)
                        {
                            _authorizedData.Module = enumDevModelList[0];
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
                    if (xeleData.Attribute("AuthorizedKey") != null)
                    {
                        string systemCombinationCode = GetCombinationSystemCode();
                        // The stored key is compared with alg.Encrypt(code, true). A match returns
                        // false, meaning activated; any mismatch marks every row with Status 9 and
                        // returns true.
                        if (xeleData.Attribute("AuthorizedKey").Value == alg.Encrypt(systemCombinationCode, true))
                        {
                            return false;
                        }
                        else
                        {
                            // This update has no WHERE clause, so it changes every row in the
                            // table.
                            strQuery = " update dbo.SecurityAuthorization set Status=9";
                            new SetupHelper().GetResult(connectionString, strQuery);
                            return true;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same check for the encrypted table, where each column is stored encrypted and must be
        /// decrypted before use. Status must decrypt to "1" for the key to be compared at all.
        /// </summary>
        public bool LicenseActivationValidationWithEncryption()
        {
            // Unlike the plain query, no Status filter is applied in SQL, because the stored
            // Status is encrypted and is checked after decryption below.
            string strQuery = " Select DB_ID() as DataBaseId,AuthorizedKey,Module,LANUsers,OnlineUsers,MobileUsers,Status from dbo.ECRSecurityAuthorization  " + Environment.NewLine +
                              " For XML RAW('ClientData')";
            string result = new SetupHelper().GetResult(connectionString, strQuery);
            if (!string.IsNullOrEmpty(result))
            {
                XElement xeleData = XElement.Parse(result);
                if(xeleData!=null)
                {
                    if (xeleData.Attribute("Status") != null)
                    {
                        if (alg.Decrypt(xeleData.Attribute("Status").Value) == "1")
                        {
                            if (xeleData.Attribute("DataBaseId") != null)
                            {
                                _authorizedData.DBId = xeleData.Attribute("DataBaseId").Value;
                            }
                            if (xeleData.Attribute("Module") != null)
                            {
                                _authorizedData.ModuleString = alg.Decrypt(xeleData.Attribute("Module").Value);
                                if (!string.IsNullOrEmpty(_authorizedData.ModuleString))
                                {
                                    // Module.Id is set on the current Module object before the
                                    // lookup, so if the id is missing from moduleList that object
                                    // keeps the new id.
                                    _authorizedData.Module.Id = Convert.ToInt32(_authorizedData.ModuleString);
                                    List<EnumData> moduleList = this.moduleList.Where(x => x.Id == _authorizedData.Module.Id).ToList();
                                    if (moduleList != null && moduleList.Count > 0)
                                    {
                                        _authorizedData.Module = moduleList[0];
                                    }
                                }
                            }
                            if (xeleData.Attribute("LANUsers") != null)
                            {
                                _authorizedData.LANUsersString = alg.Decrypt(xeleData.Attribute("LANUsers").Value);
                                if (!string.IsNullOrEmpty(_authorizedData.LANUsersString))
                                {
                                    _authorizedData.LanUsers = Convert.ToInt32(_authorizedData.LANUsersString);
                                }
                            }
                            if (xeleData.Attribute("OnlineUsers") != null)
                            {
                                _authorizedData.OnlineUsersString = alg.Decrypt(xeleData.Attribute("OnlineUsers").Value);
                                if (!string.IsNullOrEmpty(_authorizedData.OnlineUsersString))
                                {
                                    _authorizedData.OnlineUsers = Convert.ToInt32(_authorizedData.OnlineUsersString);
                                }
                            }
                            if (xeleData.Attribute("MobileUsers") != null)
                            {
                                _authorizedData.MobileUsersString = alg.Decrypt(xeleData.Attribute("MobileUsers").Value);
                                if (!string.IsNullOrEmpty(_authorizedData.MobileUsersString))
                                {
                                    _authorizedData.MobileUsers = Convert.ToInt32(_authorizedData.MobileUsersString);
                                }
                            }
                            if (xeleData.Attribute("AuthorizedKey") != null)
                            {
                                string authorizedData = alg.Decrypt(xeleData.Attribute("AuthorizedKey").Value);
                                if (!string.IsNullOrEmpty(authorizedData))
                                {
                                    string systemCombinationCode = GetCombinationSystemCode();
                                    // The decrypted stored key is compared with the encrypted
                                    // combination code, and a match means activated.
                                    if (authorizedData == alg.Encrypt(systemCombinationCode, true))
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        // The replacement Status is written encrypted, so later
                                        // reads that decrypt it get "9" and fail the "1" test.
                                        string strQueryStatus = alg.Encrypt("9");
                                        strQuery = " update dbo.ECRSecurityAuthorization set Status='" + strQueryStatus + "'";
                                        new SetupHelper().GetResult(connectionString, strQuery);
                                        return true;
                                    }
                                }
                            }
                            // Reached when Status is "1" but the key is missing or decrypts to
                            // empty; that case returns false, the same as a valid activation.
                            return false;
                        }
                        // A Status that does not decrypt to "1" counts as not activated.
                        return true;
                    }
                }
            }
            // An empty result, or a row with no Status attribute, returns true, so a database
            // without an authorization row is treated as not yet activated.
            return true;
        }
        #endregion

    }
}
