/*
 * Drives the license registration screen of the setup program: it loads the client's company and
 * license details from the local database, lets the user request, re-request or enter an
 * authorization code, and writes the authorized record back locally. Every code is the TripleDES
 * encryption of one string built from the machine code, database id, module id and user counts, so
 * generating a code and checking an entered one come down to the same value. Requests go to a
 * remote client-authorization store through GetResultFromLandevelAPI, and local changes run as SQL
 * through SetupHelper.GetResult on the session connection string. All methods share one
 * AuthorizedData instance that is bound to the form, plus the encryptedValue field, so each step
 * reads what earlier steps left there.
 */
using CalroVio.Enums;
using InfinitySetup;
using License;
using ReleaseUpdateLib;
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

namespace InfinitySetup
{
    public partial class LicenseRegistrationUC : UserControl
    {
        /// <summary>
        /// Host window whose mainGrid this control is swapped out of when the user goes back to
        /// ReleasesUC.
        /// </summary>
        MainWindow _mainwindow;
      
        /// <summary>
        /// Supplies the machine code stored in _authorizedData.MachineId.
        /// </summary>
        License.LicenseGenerator lg;
        /// <summary>
        /// Encrypts the combination string into a license code and decrypts entered codes for
        /// comparison.
        /// </summary>
        TripleDESCryptorHelper alg;
        /// <summary>
        /// Supplies the module list, the SecurityAuthorization table script and the SMS send used
        /// after Generate.
        /// </summary>
        AuthorizationHelper ah;
        /// <summary>
        /// Single data object bound to wpAuth; every handler reads and writes the form values
        /// through it, so changes here show in the UI and the other way round.
        /// </summary>
        AuthorizedData _authorizedData;

        /// <summary>
        /// Code produced by the last Generate or Re-Generate; MessagePreparation,
        /// EmailBodyPreparation and ClientXelementDataPreparation (when isAuthCode is false) send
        /// this value, so it must be set before they run.
        /// </summary>
        string encryptedValue = string.Empty;
        /// <summary>
        /// Plain text of the code the user entered, kept from the last Authorise attempt.
        /// </summary>
        string decryptedValue = string.Empty;
        /// <summary>
        /// Copied from FISetupSession after GetDataBaseName completes; every local SQL call in this
        /// control uses it.
        /// </summary>
        string connectionString = string.Empty;
        string serverName = string.Empty;
        /// <summary>
        /// Database name used to look up database_id in sys.databases and stored as DataBaseName in
        /// the client XML.
        /// </summary>
        string databaseName = string.Empty;
        /// <summary>
        /// Module choices shown in comboModule; lookups by id pick entries from this same list, so
        /// matching modules are the same object instances.
        /// </summary>
        List<EnumData> moduleList;

        /// <summary>
        /// Builds the UI and then starts the asynchronous setup; the constructor returns before
        /// that setup has finished.
        /// </summary>
        public LicenseRegistrationUC(MainWindow mainwindow)
        {
            InitializeComponent();

            ConstructorProcess(mainwindow);
        }

        /// <summary>
        /// The order matters here: the session values are read only after GetDataBaseName is
        /// awaited, the module list is loaded before GetClientInfo maps a module id onto it, and
        /// the SecurityAuthorization table is created before GetClientInfo queries it.
        /// </summary>
        private async void ConstructorProcess(MainWindow mainwindow) 
        {
            _mainwindow = mainwindow;          
            lg = new License.LicenseGenerator();
            alg = new TripleDESCryptorHelper();
            ah = new AuthorizationHelper();
            _authorizedData = new AuthorizedData();

            // The machine code is filled in first, because every code combination and remote
            // request starts with it.
            _authorizedData.MachineId = lg.GetSystemCode();

            // Fills the static FISetupSession fields that the next three lines read.
            await new ReleaseUpdateLib.Models.SetupHelper().GetDataBaseName();

            connectionString = ReleaseUpdateLib.SetupDataLibProject.FISetupSession._ConnectionString;
            serverName = ReleaseUpdateLib.SetupDataLibProject.FISetupSession.ServerName;
            databaseName = ReleaseUpdateLib.SetupDataLibProject.FISetupSession.DataBaseName;

            moduleList = ah.GetFIModuleList();
            comboModule.ItemsSource = moduleList;
            // Makes sure the local SecurityAuthorization table exists before it is read, deleted
            // or inserted into.
            CreateSecurityAuthorizationTable();
            GetClientInfo();
            // Binding happens after GetClientInfo, so the form opens showing the values loaded
            // from the database.
            wpAuth.DataContext = _authorizedData;
            this.Loaded += LicenseRegistrationUC_Loaded;
            // Click expects a void handler, so each async lambda wraps a Task-returning method;
            // handlers are attached only after the setup above has run.
            btnGet.Click += async (s, e) => await btnGet_Click(s, e);
            btnGenerate.Click += async (s, e) => await btnGenerate_Click(s, e);
            btnReGenerate.Click += async (s, e) => await btnReGenerate_Click(s, e);
            btnAuth.Click += async (s, e) => await btnAuth_Click(s, e);
            btnLandevelReg.Click += async (s, e) => await btnLandevelReg_Click(s, e);
            btnClear.Click += btnClear_Click;
            btnHome.Click += btnHome_Click;
        }

        /// <summary>
        /// Puts the cursor on the company name when the control is shown.
        /// </summary>
        private void LicenseRegistrationUC_Loaded(object sender, RoutedEventArgs e)
        {
            txtCompanyName.Focus();
        }

        private async Task btnGenerate_Click(object sender, RoutedEventArgs e) 
        {
            await GenerateButtonClickProcess();
        }
        private async Task btnReGenerate_Click(object sender, RoutedEventArgs e) 
        {
            await ReGenerateButtonCLickProcess();
        }

        private async Task btnAuth_Click(object sender, RoutedEventArgs e) 
        {
            await AuthorizedButtonCLickProcess();
        }
        private async Task btnLandevelReg_Click(object sender, RoutedEventArgs e) 
        {
            await LandevelRegButtonCLickProcess();
        }

        private void btnClear_Click(object sender, RoutedEventArgs e) 
        {
            ClearProcess();
        }

        /// <summary>
        /// Replaces this screen with a new ReleasesUC in the host window's grid.
        /// </summary>
        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            _mainwindow.mainGrid.Children.Clear();
            _mainwindow.mainGrid.Children.Add(new ReleasesUC(_mainwindow));
        }

        /// <summary>
        /// Generate flow: check the fields, ask the remote store whether this client is known, and
        /// only for a new client ("0") encrypt the combination, insert a pending remote record and
        /// send the company name and code by SMS.
        /// </summary>
        private async Task GenerateButtonClickProcess() 
        {
            if (ValidationForAuthorizedCodeGeneration())
            {
                // The remote store answers "0", "1" or "2"; any other value, including the empty
                // string returned on no response, falls through to the contact message.
                string isValidClient = await VerifyClientDetails();

                if (isValidClient == "0") 
                {
                    string combinationData = GetCombinationSystemCode();

                    // The code is stored in encryptedValue before InsertClientDetails runs,
                    // because the XML built there takes AuthorizedKey from this field.
                    encryptedValue = alg.Encrypt(combinationData, true);

                    if (!string.IsNullOrEmpty(encryptedValue))
                    {
                        // false marks the remote record as pending; InsertClientDetails reports
                        // success when the remote call returns an empty result.
                        bool isInserted = await InsertClientDetails(false);
              
                        if (isInserted)
                        {
                            // The SMS text holds the company name and the new code, for example
                            // "Client Name : Acme Authorize Code : <code>".
                            var message = MessagePreparation();

                            ah.SendSMSProcess(message);

                            new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Info, "License Code Generated Successfully.");
                        }
                    }
                }
                else if (isValidClient == "1")
                {
                    // "1" means a code already exists for this client, so the user is sent to
                    // Re-Generate.
                    new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Info, "License Code Already Generated for this Company('" + _authorizedData.CompanyName + "'), Please click on Re-Generated.");
                }
                else if (isValidClient == "2")
                {                   
                    // "2" means this client is already registered; Generate does nothing more.
                    new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Info, "Already License Registered for this Company('" + _authorizedData.CompanyName + "').");
                }
                else 
                {   
                    new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Info, "Please Contact LANDEVEL.");
                }
            }
            else 
            {
                new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Info, "Please enter valid fields.");
            }
        }
        /// <summary>
        /// Re-Generate flow: encrypt the current combination, and only for a known client ("1" or
        /// "2") update the remote record, clearing the local authorization and sending the new code
        /// by SMS.
        /// </summary>
        private async Task ReGenerateButtonCLickProcess()
        {
            if (ValidationForAuthorizedCodeGeneration())
            {
                string combinationData = GetCombinationSystemCode();

                // Encryption happens before the remote check so that encryptedValue already holds
                // the new code when UpdateProcess builds its XML and message.
                encryptedValue = alg.Encrypt(combinationData, true);

                if (!string.IsNullOrEmpty(encryptedValue))
                {
                    string isValid = await VerifyClientDetails();

                    // Any other answer, including an empty one, leaves the screen unchanged with
                    // no message, except "0", which is handled below.
                    if (isValid == "1" || isValid == "2")
                    {
                        // Returns true only when the remote record's database id, machine code,
                        // module and user counts all equal the current values.
                        bool isValidationNotNeeded = await ValidationOnUpdate();

                        // When nothing relevant changed, the user must confirm before a new code
                        // replaces the old one; when something changed, the update runs without
                        // asking.
                        if (isValidationNotNeeded)
                        {
                            // The MessageHelper overload with "Yes" and "No" returns true for Yes;
                            // it stays false if neither branch below runs.
                            bool cc = false;

                            if (isValid == "1")
                            {
                                cc = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Info, "License Code Already Generated for this Company('" + _authorizedData.CompanyName + "'), Do you want to Re-Generate again?", "Yes", "No");
                            }
                            else if (isValid == "2")
                            {
                                cc = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Info, "Already License Registered for this Company('" + _authorizedData.CompanyName + "'), Do you want to Re-Generate again?", "Yes", "No");
                            }

                            if (cc)
                            {
                                UpdateProcess();
                            }
                        }
                        else
                        {
                            // Values differ from the stored record, so the update proceeds
                            // directly.
                            UpdateProcess();
                        }
                    }
                    else if (isValid == "0")
                    {
                        // "0" means no record exists yet, so Generate must be used first.
                        new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Info, "Please click on Generate.");
                    }
                }
            }
            else
            {
                new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Info, "Please enter valid fields.");
            }
        }
        /// <summary>
        /// Writes the new pending record remotely and, only if that returns an empty (success)
        /// result, removes the local authorization so the client must authorise again with the new
        /// code.
        /// </summary>
        private async void UpdateProcess()
        {
            bool isUpdated = await UpdateClientDetails(false);

            if (isUpdated)
            {
                // Clearing dbo.SecurityAuthorization here leaves the local install without an
                // authorization until the new code is entered.
                DeleteClientDetailsInClient();

                var message = MessagePreparation();

                // Sent through SMSHelper and awaited, unlike the Generate path, which calls
                // ah.SendSMSProcess.
                await new SMSHelper().SendSMSProcess(message);

                new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Info, "License Code Re-Generated Successfully.");
            }
        }

        /// <summary>
        /// Authorise flow: the entered code is decrypted and must equal the combination built from
        /// the current form values; then the remote record is marked authorized and the same data
        /// is written into the local database.
        /// </summary>
        private async Task AuthorizedButtonCLickProcess()
        {
            if (ValidationForAuthorizedCode())
            {
                // Any change to module or user counts after the code was issued makes this string
                // differ, so the entered code is rejected.
                string combinationData = GetCombinationSystemCode();

                decryptedValue = alg.Decrypt(_authorizedData.AuthCode, true);

                // Example: MachineId "M1", DBId "7", module 3, LAN 5, online 2 and no mobile users
                // give "M17352"; the entered code must decrypt to exactly that string.
                if (combinationData.Equals(decryptedValue))
                {
                    // true sets Status to Authorized, and the XML takes AuthorizedKey from the
                    // entered AuthCode rather than encryptedValue.
                    bool isInserted = await StatusUpdateClientDetails(true);
                    
                    if (isInserted)
                    {
                        // Replaces the local SecurityAuthorization row and refreshes
                        // CompanyDetails; its return value is not checked.
                        InsertClientDetailsInClientSystem(true);

                        new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Info, "License Authorised Successfully.");
                        // After success the screen goes back to the releases list.
                        _mainwindow.mainGrid.Children.Clear();
                        _mainwindow.mainGrid.Children.Add(new ReleasesUC(_mainwindow));
                    }
                }
                else
                {
                    new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Info, "Invalid License Code, Please enter valid Code.");
                }
            }
            else
            {
                new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Info, "Please enter valid fields.");
            }
        }
        /// <summary>
        /// Registration path that needs no remote record: once the machine passes
        /// ValidateLandevelSystems, the code is computed locally and written straight into the
        /// local database as authorized.
        /// </summary>
        private async Task LandevelRegButtonCLickProcess()
        {
            if (ValidationForAuthorizedCodeGeneration())
            {
                bool isValidSystem = await ValidateLandevelSystems();

                if (isValidSystem)
                {
                    string combinationData = GetCombinationSystemCode();

                    // The code is stored in AuthCode because InsertClientDetailsInClientSystem
                    // builds its XML with isAuthCode true, which reads AuthorizedKey from
                    // AuthCode.
                    _authorizedData.AuthCode = alg.Encrypt(combinationData, true);

                    InsertClientDetailsInClientSystem(true);

                    new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Info, "License Authorised Successfully.");
                    // The same navigation back to ReleasesUC as after a normal Authorise.
                    _mainwindow.mainGrid.Children.Clear();
                    _mainwindow.mainGrid.Children.Add(new ReleasesUC(_mainwindow));
                }
                else
                {
                    new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Info, "Invalid system, Please Contact landevel.");
                }
            }
            else
            {
                new ReleaseUpdateLib.SetupDataLibProject.MessageHelper().MessageBox(CalroVio.Enums.MessageType.Info, "Please enter valid fields.");
            }
        }

        /// <summary>
        /// Sends the machine, database, module and user counts to the remote store and returns its
        /// raw answer, which callers read as "0", "1" or "2"; empty when there is no answer.
        /// </summary>
        public async Task<string> VerifyClientDetails()
        {
            // Module.Id is read here, so a null Module throws before any request is sent.
            XElement _input = new XElement("Client",
                                    new XAttribute("MachineId", _authorizedData.MachineId),
                                    new XAttribute("DataBaseId", _authorizedData.DBId),
                                    new XAttribute("Module", _authorizedData.Module.Id),
                                    new XAttribute("LANUsers", _authorizedData.LanUsers),
                                    new XAttribute("OnlineUsers", _authorizedData.OnlineUsers)
                                    );

           string xmlResult = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_GSTUpgradationHelper.ToString(), _input, TransType.VerifyClientDetails.ToString());

            if (!string.IsNullOrEmpty(xmlResult))
            {
                return xmlResult;
            }

            return string.Empty;
        }

        /// <summary>
        /// SMS text built from the company name and encryptedValue; it carries the last generated
        /// code, not the entered AuthCode.
        /// </summary>
        public string MessagePreparation()
        {
            return @"Client Name : " + _authorizedData.CompanyName + @" Authorize Code : " + encryptedValue;
        }
        /// <summary>
        /// Multi-line summary of the client and license fields; each field is followed by "\n" and
        /// then Environment.NewLine.
        /// </summary>
        public string EmailBodyPreparation()
        {
            return " Client Information \n" + Environment.NewLine + " Client Name : " + _authorizedData.CompanyName + "\n" + Environment.NewLine + " Contact Person : " + _authorizedData.ContactPerson + "\n" + Environment.NewLine + " Mobile No : " + _authorizedData.MobileNo + "\n" + Environment.NewLine + " Email : " + _authorizedData.Email + "\n" + Environment.NewLine + " System Code : " + _authorizedData.MachineId + "\n" + Environment.NewLine + " DataBase Id : " + _authorizedData.DBId + "\n" + Environment.NewLine + " Module : " + _authorizedData.Module.Name + "-" + _authorizedData.Module.Id.ToString() + "\n" + Environment.NewLine + " No of LAN User : " + _authorizedData.LanUsers.ToString() + "\n" + Environment.NewLine + " No of Online Users : " + _authorizedData.OnlineUsers.ToString() + "\n" + Environment.NewLine + " Remarks : " + _authorizedData.Remarks + "\n" + Environment.NewLine + " Authorize Code : " + encryptedValue;
        }

        /// <summary>
        /// Creates the remote record; success is an empty result string, and any returned text
        /// counts as failure.
        /// </summary>
        public async Task<bool> InsertClientDetails(bool isAuthorized)
        {
            // isAuthCode false makes AuthorizedKey come from encryptedValue.
            XElement _input = ClientXelementDataPreparation(isAuthorized,false);

            string xmlResult = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_GSTUpgradationHelper.ToString(), _input, TransType.InsertClientDetails.ToString());

            if (string.IsNullOrEmpty(xmlResult))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Replaces the local authorization with the given data and copies the contact fields into
        /// CompanyDetails, all in one SQL batch; an empty result counts as success.
        /// </summary>
        public bool InsertClientDetailsInClientSystem(bool isAuthorized)
        {
            // isAuthCode true makes AuthorizedKey come from _authorizedData.AuthCode.
            XElement _input = ClientXelementDataPreparation(isAuthorized, true);

            // The XML is embedded as a string literal with single quotes doubled by
            // EscapeSqlLiteral, so a name like O'Brien does not end the literal. OPENXML with
            // dbo.SecurityAuthorization maps the ClientData attributes onto that table's columns
            // by name, and the delete before the insert leaves exactly one row.
            string _sqlQuery = @" Declare @input as XML "+Environment.NewLine+@" Set @input='"+ EscapeSqlLiteral(_input == null ? null : _input.ToString()) + @"'" + Environment.NewLine + @" Begin " + Environment.NewLine + @" Declare @xmlCount int  " + Environment.NewLine + @" exec sp_xml_preparedocument @xmlCount output, @input  " +
                                Environment.NewLine + @" Delete from dbo.SecurityAuthorization" + Environment.NewLine + @" Insert Into dbo.SecurityAuthorization  " + Environment.NewLine +
                                @" Select * From Openxml (@xmlCount,'/Client/ClientData' ) With dbo.SecurityAuthorization  " + Environment.NewLine +
                                @" Update CompanyDetails  " + Environment.NewLine + @" Set CompanyName=(Select C.value('@CompanyName','nvarchar(250)') From @input.nodes('/Client/ClientData') T(C)), "+ Environment.NewLine + @" ContactPerson=(Select C.value('@ContactPerson','nvarchar(250)') From @input.nodes('/Client/ClientData') T(C)), "+ Environment.NewLine +
                                @" MobileNo=(Select C.value('@MobileNo','nvarchar(250)') From @input.nodes('/Client/ClientData') T(C)), "+ Environment.NewLine +
                                @" Email=(Select C.value('@Email','nvarchar(250)') From @input.nodes('/Client/ClientData') T(C))  " + Environment.NewLine + @" End";
            var xmlResult = new SetupHelper().GetResult(connectionString, _sqlQuery);
            
            if (string.IsNullOrEmpty(xmlResult))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Removes every local authorization row; an empty result counts as success.
        /// </summary>
        public bool DeleteClientDetailsInClient()
        {
            string sb = " Delete from dbo.SecurityAuthorization";

            var xmlResult = new SetupHelper().GetResult(connectionString, sb);

            if (string.IsNullOrEmpty(xmlResult))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Overwrites the remote record with the current values and encryptedValue as the key;
        /// success is an empty result.
        /// </summary>
        public async Task<bool> UpdateClientDetails(bool isAuthorized) 
        {
            XElement _input = ClientXelementDataPreparation(isAuthorized, false);

            string xmlResult = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_GSTUpgradationHelper.ToString(), _input, TransType.UpdateClientDetails.ToString());

            if (string.IsNullOrEmpty(xmlResult))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Changes the remote record's status, here with the key taken from AuthCode; success is an
        /// empty result.
        /// </summary>
        public async Task<bool> StatusUpdateClientDetails(bool isAuthorized) 
        {
            XElement _input = ClientXelementDataPreparation(isAuthorized, true);

            string xmlResult = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_GSTUpgradationHelper.ToString(), _input, TransType.StatusUpdateClientDetails.ToString());

            if (string.IsNullOrEmpty(xmlResult))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Loads the company details, the current database id and any stored license values from
        /// the local database into _authorizedData.
        /// </summary>
        public void GetClientInfo()
        {
            // FOR XML RAW leaves out attributes whose value is NULL, so the license columns are
            // wrapped in ISNULL(...,0) to keep them present for the Convert.ToInt32 calls below.
            string _sqlQuery = @" Select "+Environment.NewLine+ @" (Select database_id from sys.databases Where name like '"+ EscapeSqlLiteral(databaseName) + @"') as DataBaseId,"+Environment.NewLine+
                                @" CompanyName,ContactPerson,MobileNo,Email,ISNULL(sa.Module,0) as Module,"+Environment.NewLine+
                                @" ISNULL(sa.LANUsers,0) as LANUsers,ISNULL(sa.OnlineUsers,0) as OnlineUsers,ISNULL(sa.MobileUsers,0) as MobileUsers"+Environment.NewLine+
                                @" from dbo.CompanyDetails cd "+Environment.NewLine+
                                @" LEFT JOIN dbo.SecurityAuthorization sa On sa.MachineId != ''"+Environment.NewLine+
                                @" For XML RAW('ClientData')";

            var xmlResult = new SetupHelper().GetResult(connectionString, _sqlQuery);

            if (!string.IsNullOrEmpty(xmlResult))
            {
                // The query result is parsed as one ClientData element, and its attributes are
                // read directly.
                XElement xeleData = XElement.Parse(xmlResult);

                if (xeleData != null)
                {
                    _authorizedData.DBId = xeleData.Attribute("DataBaseId").Value;
                    _authorizedData.CompanyName = xeleData.Attribute("CompanyName").Value;
                    _authorizedData.ContactPerson = xeleData.Attribute("ContactPerson").Value;
                    _authorizedData.Email = xeleData.Attribute("Email").Value;
                    _authorizedData.MobileNo = xeleData.Attribute("MobileNo").Value;

                    // The stored module id is mapped onto the same EnumData instance held by
                    // moduleList, so comboModule shows it as selected; an id with no match leaves
                    // Module unchanged.
                    List<EnumData> list = moduleList.Where(x => x.Id.Equals(Convert.ToInt32(xeleData.Attribute("Module").Value))).ToList();

                    if (list != null && list.Count > 0)
                    {
                        _authorizedData.Module = list[0];
                    }
                    _authorizedData.LanUsers = Convert.ToInt32(xeleData.Attribute("LANUsers").Value);
                    _authorizedData.OnlineUsers = Convert.ToInt32(xeleData.Attribute("OnlineUsers").Value);

                    // MobileUsers is read only when the attribute exists.
                    if (xeleData.Attribute("MobileUsers") != null)
                    {
                        _authorizedData.MobileUsers = Convert.ToInt32(xeleData.Attribute("MobileUsers").Value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the local database's database_id as the raw result text, or an empty string when
        /// none comes back.
        /// </summary>
        public string GetDataBaseId()
        {
            // LIKE with the escaped name also treats % and _ in the name as wildcards.
            string _sqlQuery = @" Select database_id from sys.databases Where name like '"+ EscapeSqlLiteral(databaseName) + @"'";

            var xmlResult = new SetupHelper().GetResult(connectionString, _sqlQuery);

            if (!string.IsNullOrEmpty(xmlResult))
            {
                return xmlResult;
            }

            return string.Empty;
        }

        /// <summary>
        /// True for the three machine codes listed, or when the remote store answers exactly "1"
        /// for this machine code; false for any other answer, including none.
        /// </summary>
        public async Task<bool> ValidateLandevelSystems() 
        {
            if (_authorizedData.MachineId.Equals("0000BEFBD20E") || _authorizedData.MachineId.Equals("J0D/BEFB9220") || _authorizedData.MachineId.Equals("0000BEFB598E"))
            {
                return true;
            }

            // Only the machine code is sent for this check.
            XElement _input = new XElement("SystemData",new XAttribute("MachineId", _authorizedData.MachineId));

            string xmlResult = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_GSTUpgradationHelper.ToString(), _input, TransType.ValidSystem.ToString());

            if (!string.IsNullOrEmpty(xmlResult) && xmlResult == "1")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the plain text that is encrypted into a license code and compared during
        /// Authorise.
        /// </summary>
        public string GetCombinationSystemCode() 
        {
            string combinationData = string.Empty;

            // Fields are joined with no separator, for example "M1" + "7" + "3" + "5" + "2" gives
            // "M17352".
            combinationData = _authorizedData.MachineId + _authorizedData.DBId + _authorizedData.Module.Id.ToString() + _authorizedData.LanUsers.ToString() + _authorizedData.OnlineUsers.ToString();  

            // Mobile users are added only when above zero, so with 4 mobile users the example
            // becomes "M173524", and with 0 the string stays "M17352".
            if (_authorizedData.MobileUsers > 0)
            {
                combinationData = combinationData + _authorizedData.MobileUsers.ToString();
            } 

            return combinationData;
        }

        /// <summary>
        /// Stamps the current date, time, database name, status and release number onto
        /// _authorizedData and returns a Client/ClientData element holding every field; the remote
        /// calls and the local OPENXML insert all use this shape.
        /// </summary>
        public XElement ClientXelementDataPreparation(bool isAuthorized, bool isAuthCode)
        {
            // The date is written as yyyy-MM-dd and the time as HH:mm:ss in 24-hour form, both
            // from local time.
            _authorizedData.AuthDateyyyyMMdd = DateTime.Now.ToString("yyyy-MM-dd");
            _authorizedData.AuthTime = string.Format("{0:HH:mm:ss}", DateTime.Now);
            _authorizedData.DBName = databaseName;

            string key = string.Empty;

            // isAuthorized picks the Authorized or Pending value of the Status enum.
            if (isAuthorized)
            {
                _authorizedData.Status = Convert.ToInt32( Status.Authorized);
            }
            else
            {
                _authorizedData.Status = Convert.ToInt32(Status.Pending);
            }

            // isAuthCode picks the entered or locally computed AuthCode; otherwise the last
            // generated encryptedValue is used.
            if (isAuthCode)
            {
                key = _authorizedData.AuthCode;
            }
            else
            {
                key = encryptedValue;
            }

            // ReleaseNo comes from the running assembly's version, keeping only major and minor,
            // for example 3.1.
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;

            _authorizedData.ReleaseNo = ver.Major.ToString() + "." + ver.Minor.ToString();

            // Attribute names must match the dbo.SecurityAuthorization column names, because the
            // local insert maps them by name through OPENXML.
            XElement xeleData = new XElement("Client",
                                 new XElement("ClientData", new XAttribute("MachineId", _authorizedData.MachineId),
                                 new XAttribute("DataBaseId", _authorizedData.DBId),
                                 new XAttribute("DataBaseName", _authorizedData.DBName),
                                 new XAttribute("AuthorizedKey", key),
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
                                 new XAttribute("AMC", _authorizedData.AMC)));
            return xeleData;
        }

        /// <summary>
        /// All text fields must be non-empty, the module id above zero, and SaleValue and AMC above
        /// zero; LAN and online user counts are not checked, so zero passes.
        /// </summary>
        public bool ValidationForAuthorizedCodeGeneration()
        {
            // Module.Id is read here, so a null Module throws instead of returning false.
            if (!string.IsNullOrEmpty(_authorizedData.DBId) && !string.IsNullOrEmpty(_authorizedData.CompanyName) && !string.IsNullOrEmpty(_authorizedData.ContactPerson) &&
                 !string.IsNullOrEmpty(_authorizedData.MobileNo) && !string.IsNullOrEmpty(_authorizedData.Email) && _authorizedData.Module.Id > 0 && 
                 !string.IsNullOrEmpty(_authorizedData.Remarks) && !string.IsNullOrEmpty(_authorizedData.Address) && !string.IsNullOrEmpty(_authorizedData.PaymentDetails) && _authorizedData.SaleValue > 0 && _authorizedData.AMC > 0)
            { 
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same checks as for generation, plus a non-empty entered code.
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
        /// Resets every editable field and then reloads the company and stored license values from
        /// the local database; MachineId is kept.
        /// </summary>
        public void ClearProcess()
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
            _authorizedData.Email = string.Empty;
            _authorizedData.Module = null;
            _authorizedData.LanUsers = 0;
            _authorizedData.OnlineUsers = 0;
            _authorizedData.MobileUsers = 0;
            _authorizedData.Remarks = string.Empty;
            _authorizedData.Address = string.Empty;
            _authorizedData.PaymentDetails = string.Empty;
            _authorizedData.SaleValue = 0;
            _authorizedData.AMC = 0;

            // Only the fields GetClientInfo reads come back; Remarks, Address, PaymentDetails,
            // SaleValue and AMC stay empty or zero.
            GetClientInfo();           
        }

        /// <summary>
        /// Runs the table script from AuthorizationHelper on the local database; the result is not
        /// checked.
        /// </summary>
        private void CreateSecurityAuthorizationTable()
        {
            string sb = ah.GetSecurityAuthorizationTableCreationScript();

            var xmlResult = new SetupHelper().GetResult(connectionString, sb);
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a SQL string literal; null passes
        /// through as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        #region GetClientData
        private async Task btnGet_Click(object sender, RoutedEventArgs e)
        {
            await GetAuthorizationData();
        }
        /// <summary>
        /// Fetches the remote record for this machine and database and copies its contact, module,
        /// user count and commercial fields into the form.
        /// </summary>
        private async Task GetAuthorizationData()
        {
            XElement _input = new XElement("Client",
                                    new XAttribute("MachineId", _authorizedData.MachineId),
                                    new XAttribute("DataBaseId", _authorizedData.DBId)
                                    );

            // The same GetClientDetails request that ValidationOnUpdate uses.
            string xmlResult = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_GSTUpgradationHelper.ToString(), _input, TransType.GetClientDetails.ToString());

            if (!string.IsNullOrEmpty(xmlResult))
            {
                // Parse or conversion errors are swallowed, so any fields copied before the error
                // stay, and the rest keep their old values.
                try
                {
                    XElement xele = XElement.Parse(xmlResult);
                    if (xele != null)
                    {
                        // Each child element is applied in turn, so when several records come back
                        // the last one wins for each attribute it carries.
                        foreach (XElement xeleData in xele.Elements())
                        {
                            // Only attributes present in the response overwrite the form; missing
                            // ones leave the current values alone.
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
                            // A module id that is not in moduleList leaves the current module in
                            // place.
                            if (xeleData.Attribute("Module") != null)
                            {
                                List<EnumData> list = new List<EnumData>();
                                list = moduleList.Where(x => x.Id.Equals(Convert.ToInt32(xeleData.Attribute("Module").Value))).ToList();

                                if (list != null && list.Count > 0)
                                {
                                    _authorizedData.Module = list[0];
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
                            if (xeleData.Attribute("Address") != null)
                            {
                                _authorizedData.Address = xeleData.Attribute("Address").Value;
                            }
                            if (xeleData.Attribute("PaymentDetails") != null)
                            {
                                _authorizedData.PaymentDetails = xeleData.Attribute("PaymentDetails").Value;
                            }
                            if (xeleData.Attribute("Remarks") != null)
                            {
                                _authorizedData.Remarks = xeleData.Attribute("Remarks").Value;
                            }
                            // SaleValue and AMC are read as decimals, matching the checks that
                            // they are above zero.
                            if (xeleData.Attribute("SaleValue") != null)
                            {
                                _authorizedData.SaleValue = Convert.ToDecimal(xeleData.Attribute("SaleValue").Value);
                            }
                            if (xeleData.Attribute("AMC") != null)
                            {
                                _authorizedData.AMC = Convert.ToDecimal(xeleData.Attribute("AMC").Value);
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


        /// <summary>
        /// Tells Re-Generate whether the license-relevant values still match the remote record:
        /// true only when they all match, false when any differ, when nothing comes back, or when
        /// the response cannot be read.
        /// </summary>
        private async Task<bool> ValidationOnUpdate()
        {
            XElement _input = new XElement("Client",
                                   new XAttribute("MachineId", _authorizedData.MachineId),
                                   new XAttribute("DataBaseId", _authorizedData.DBId)
                                   );

            // Reads the same remote record that GetAuthorizationData reads, but into a separate
            // object so the form values are not overwritten.
            string xmlResult = await new GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_GSTUpgradationHelper.ToString(), _input, TransType.GetClientDetails.ToString());

            if (!string.IsNullOrEmpty(xmlResult))
            {
                AuthorizedData _oldAuthorizedData = new AuthorizedData();

                try
                {
                    XElement xele = XElement.Parse(xmlResult);

                    if (xele != null)
                    {
                        // As in GetAuthorizationData, later elements override earlier ones.
                        foreach (XElement xeleData in xele.Elements())
                        {
                            if (xeleData.Attribute("MachineId") != null)
                            {
                                _oldAuthorizedData.MachineId = xeleData.Attribute("MachineId").Value;
                            }
                            if (xeleData.Attribute("DataBaseId") != null)
                            {
                                _oldAuthorizedData.DBId = xeleData.Attribute("DataBaseId").Value;
                            }
                            if (xeleData.Attribute("Module") != null)
                            {
                                List<EnumData> list = moduleList.Where(x => x.Id.Equals(Convert.ToInt32(xeleData.Attribute("Module").Value))).ToList();

                                if (list != null && list.Count > 0)
                                {
                                    _oldAuthorizedData.Module = list[0];
                                }
                            }
                            if (xeleData.Attribute("LANUsers") != null)
                            {
                                _oldAuthorizedData.LanUsers = Convert.ToInt32(xeleData.Attribute("LANUsers").Value);
                            }
                            if (xeleData.Attribute("OnlineUsers") != null)
                            {
                                _oldAuthorizedData.OnlineUsers = Convert.ToInt32(xeleData.Attribute("OnlineUsers").Value);
                            }
                            if (xeleData.Attribute("MobileUsers") != null)
                            {
                                _oldAuthorizedData.MobileUsers = Convert.ToInt32(xeleData.Attribute("MobileUsers").Value);
                            }
                        }
                    }

                    // The module is compared by reference; this works because both sides are taken
                    // from the same moduleList, so an equal id gives the same instance.
                    if (_authorizedData.DBId == _oldAuthorizedData.DBId && _authorizedData.MachineId == _oldAuthorizedData.MachineId && (object)_authorizedData.Module == (object)_oldAuthorizedData.Module && _authorizedData.LanUsers == _oldAuthorizedData.LanUsers && _authorizedData.OnlineUsers == _oldAuthorizedData.OnlineUsers && _authorizedData.MobileUsers == _oldAuthorizedData.MobileUsers)
                    {
                        return true;
                    }
                }
                catch
                {

                }
            }

            // Reached on an empty response, an exception, or any difference in the compared
            // fields.
            return false;
        }
    }
}
