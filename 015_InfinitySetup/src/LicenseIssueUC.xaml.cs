/*
 * Drives a WPF screen that requests, authorizes and registers a software license for the client
 * database named by ConnectionString. One AuthorizedData record, bound to wpAuth, carries all
 * state: local SQL queries, remote calls through ah and GetResultFromLandevelAPI, and user edits
 * all write into it, and each button reads it back. Every action first runs
 * LicenseActivationValidation, whose false result means the local key already matches this
 * machine's data. Generate sends a request, Authorise pulls the issued record into the local table
 * and reports back, and registration writes a locally built key. isEncryption picks the plain or
 * the encrypted authorization table.
 */
using CalroVio.Enums;
using ReleaseUpdateLib.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using static InfinitySetup.SetupHelper;

namespace InfinitySetup
{
    /// <summary>
    /// Interaction logic for LicenseIssueUC.xaml
    /// </summary>
    public partial class LicenseIssueUC : UserControl
    {
        /// <summary>
        /// Owner window whose mainGrid is replaced with a new ReleasesUC when the user goes home or
        /// after a successful authorization or registration.
        /// </summary>
        MainWindow _mainwindow;
        /// <summary>
        /// Supplies the machine id through GetSystemCode; that id goes into every remote lookup and
        /// into the local key combination.
        /// </summary>
        License.LicenseGenerator lg;
        /// <summary>
        /// Encrypts the key combination and, in encrypted mode, decrypts and encrypts the
        /// ECRSecurityAuthorization column values.
        /// </summary>
        TripleDESCryptorHelper alg;
        AuthorizationHelper ah;
        /// <summary>
        /// The single shared record for the whole screen. It becomes the DataContext of wpAuth, so
        /// each loader that writes into it changes what the form shows, and each button reads the
        /// user's edits from it.
        /// </summary>
        AuthorizedData _authorizedData;
        /// <summary>
        /// Module choices for comboModule. Ids read from SQL or remote XML are matched against this
        /// list, so Module ends up pointing at one of these instances, which the combo binding can
        /// select.
        /// </summary>
        List<EnumData> moduleList;
        /// <summary>
        /// Set once from the constructor. True selects the ECRSecurityAuthorization table with
        /// encrypted column values; false selects the plain SecurityAuthorization table.
        /// </summary>
        bool isEncryption = false;

        string encryptedValue = string.Empty;
        string decryptedValue = string.Empty;

        /// <summary>
        /// Connection string of the local client database, used by every SetupHelper.GetResult call
        /// in this control.
        /// </summary>
        string ConnectionString = string.Empty;
        /// <summary>
        /// Version choices for comboVersion, matched by id in the same way as moduleList when
        /// GetClientInfoWithOutEncryption reads FVersion.
        /// </summary>
        List<EnumData> versionList;
        public LicenseIssueUC(MainWindow mainwindow, string _connectionString, bool _isEncrypt)
        {
            this.InitializeComponent();
            // ConstructorProcess is not awaited. The constructor returns at its first await, and
            // the rest of the set-up continues later on the UI thread, so wpAuth gets its
            // DataContext only after the status calls finish.
            this.ConstructorProcess(mainwindow, _connectionString, _isEncrypt);
        }

        /// <summary>
        /// Creates the helpers, fills the combo lists and then runs the load sequence. The order
        /// matters: MachineId must be set before GetLicenseStatus sends it, and
        /// CreateSecurityAuthorizationTable runs before GetClientInfo and
        /// LicenseActivationValidation query that table.
        /// </summary>
        private async Task ConstructorProcess(MainWindow mainwindow, string _connectionString, bool _isEncrypt)
        {
            this._mainwindow = mainwindow;
            this.lg = new License.LicenseGenerator();
            this.alg = new TripleDESCryptorHelper();
            this.ah = new AuthorizationHelper();
            this._authorizedData = new AuthorizedData();
            // MachineId is filled first because GetLicenseStatus, GetAuthorizationDataNew and
            // GetCombinationSystemCode all read it.
            this._authorizedData.MachineId = this.lg.GetSystemCode();
            this.ConnectionString = _connectionString;
            this.moduleList = this.ah.GetFIModuleList();
            this.comboModule.ItemsSource = this.moduleList;
            this.versionList = this.ah.GetModuleVersionList();
            this.comboVersion.ItemsSource = this.versionList;

            this.isEncryption = _isEncrypt;
            // The creation script comes from ah and its reply is ignored. It runs before the
            // queries below read the authorization table.
            CreateSecurityAuthorizationTable(this.isEncryption);
            // Fills DBId, the contact fields, the module and the user counts from the local
            // database. DBId is needed by the remote status call that follows.
            this.GetClientInfo(this.isEncryption);

            // True selects the quiet variant, which shows no message box when the remote side
            // returns nothing.
            await this.GetLicenseStatus(true);

            // Statuses other than to-be-generated and activated load the pending request details
            // from the remote side. Activated loads the activated record. To-be-generated loads
            // nothing, so the user fills in the form.
            if (this._authorizedData.LicenseStatus != this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseToBeGenerate) && this._authorizedData.LicenseStatus != this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated))
            {
                await this.GetAuthorizationDataNew(false);
            }
            else if (this._authorizedData.LicenseStatus == this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated))
            {
                await this.GetAuthorizationDataNew(true);
            }

            // False from LicenseActivationValidation means the stored key matches this machine and
            // data. The status is then forced to activated, whatever the remote side said, and the
            // inputs are locked.
            if (!this.LicenseActivationValidation(this.isEncryption))
            {
                this._authorizedData.LicenseStatus = this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated);
                this.DisablingFields();
            }

            // Last override: when ah.ValidateLandevelSystemsForCons accepts the record, the
            // displayed status becomes the LandevelSystem description.
            if (await this.ah.ValidateLandevelSystemsForCons(_authorizedData))
            {
                this._authorizedData.LicenseStatus = this.ah.GetEnumDescriptionForLicense(LicenseStatus.LandevelSystem);
            }

            // The DataContext is assigned only now, so the bound fields show the data gathered by
            // all the steps above at once.
            this.wpAuth.DataContext = this._authorizedData;

            this.Loaded += LicenseIssueUC_Loaded;
        }

        private void LicenseIssueUC_Loaded(object sender, RoutedEventArgs e)
        {
            // Puts the cursor in the company name box when the control is shown.
            this.txtCompanyName.Focus();
        }

        private async void btnGenerate_Click(object sender, RoutedEventArgs e)
        {
            await this.Generate();
        }

        /// <summary>
        /// Request path. It runs only when the local key check says the license is not yet active
        /// (LicenseActivationValidation returns true). It then asks the remote side for the status
        /// with messages enabled. LicenseStatus keeps its earlier value if that call returns
        /// nothing or an unlisted code. Only to-be-generated or pending statuses may send a
        /// request; any other non-activated status is reported as already generated.
        /// </summary>
        private async Task Generate()
        {
            // Besides the check, this call reloads DBId, the module and the user counts from the
            // local table. If a stored key does not match, it also marks the local rows
            // deactivated before returning true.
            if (this.LicenseActivationValidation(this.isEncryption))
            {
                await this.GetLicenseStatus(false);
               
                // If no status is known even after the refresh, the method ends here silently.
                // GetLicenseStatus has already called ah.EmptyResultMessage when the reply was
                // empty.
                if (!string.IsNullOrEmpty(this._authorizedData.LicenseStatus))
                {
                    if (this._authorizedData.LicenseStatus != this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated))
                    {
                        if (this._authorizedData.LicenseStatus == this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseToBeGenerate) || this._authorizedData.LicenseStatus == this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicensePending))
                        {
                            await this.GenerateButtonClickProcess();
                        }
                        else
                        {
                            ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                            mh.MessageBox(MessageType.Information, "License Already Generated.");
                        }
                    }
                    else
                    {
                        ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                        mh.MessageBox(MessageType.Information, "License Already Activated.");
                    }
                }
            }
            else
            {
                ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                mh.MessageBox(MessageType.Information, "License Already Activated.");
            }
        }

        private async void btnAuth_Click(object sender, RoutedEventArgs e)
        {
            await this.Authoraization();
        }

        /// <summary>
        /// Authorise path. It uses the same local check and status refresh as Generate, but any
        /// non-activated status goes on. The remote verification in AuthorizedButtonCLickProcess
        /// then decides whether an issued license exists.
        /// </summary>
        private async Task Authoraization()
        {
            if (this.LicenseActivationValidation(this.isEncryption))
            {
                await this.GetLicenseStatus(false);

                if (!string.IsNullOrEmpty(this._authorizedData.LicenseStatus))
                {
                    if (this._authorizedData.LicenseStatus != this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated))
                    {
                        await this.AuthorizedButtonCLickProcess(this.isEncryption);// Proceeds to update then activates the license in client db and authorization database
                    }
                    else
                    {
                        ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                        mh.MessageBox(MessageType.Information, "License Already Activated.");
                    }
                }
            }
            else
            {
                ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                mh.MessageBox(MessageType.Information, "License Already Activated.");
            }
        }

        private async void btnLandevelReg_Click(object sender, RoutedEventArgs e)
        {
            await this.landevelRegistration();
        }

        /// <summary>
        /// Registration path for systems accepted by ValidateLandevelSystems. Here the status
        /// refresh is quiet, and an empty status is reported as an invalid system rather than
        /// ignored.
        /// </summary>
        private async Task landevelRegistration()
        {
            if (this.LicenseActivationValidation(this.isEncryption))
            {
                // Passing true means no message box on an empty reply; that case is handled by the
                // else branch just below.
                await this.GetLicenseStatus(true);
                if (!string.IsNullOrEmpty(this._authorizedData.LicenseStatus))
                {
                    if (this._authorizedData.LicenseStatus != this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated))
                    {
                        await this.LandevelRegButtonCLickProcess();
                    }
                    else
                    {
                        ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                        mh.MessageBox(MessageType.Information, "License Already Activated.");
                    }
                }
                else
                {
                    ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                    // Reached when no status is known even after the quiet refresh above.
                    mh.MessageBox(MessageType.Information, "Invalid system, Please Contact Landevel Solutions");
                }
            }
            else
            {
                ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                mh.MessageBox(MessageType.Information, "License Already Activated.");
            }
        }

        private async void btnClear_Click(object sender, RoutedEventArgs e)
        {
            await this.ClearProcess();
        }

        /// <summary>
        /// Leaves this screen by replacing every child of the main grid with a new ReleasesUC; this
        /// control and its state are dropped with it.
        /// </summary>
        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            this._mainwindow.mainGrid.Children.Clear();
            this._mainwindow.mainGrid.Children.Add(new ReleasesUC(this._mainwindow));
        }

        /// <summary>
        /// Sends a license request. The form is validated first, then the request record is
        /// inserted remotely. InsertClientDetailsNew returns true only on an empty reply, and only
        /// then does this method send the SMS text, show success and reload the form through
        /// ClearProcess. A failed insert ends without a message.
        /// </summary>
        private async Task GenerateButtonClickProcess()
        {
            if (this.ValidationForAuthorizedCodeGeneration())
            {
                if (await this.InsertClientDetailsNew())
                {
                    // The SMS body comes from MessagePreparation, so it must be built here, while
                    // CompanyName is still set and before ClearProcess empties it.
                    this.ah.SendSMSProcess(this.MessagePreparation());
                    ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                    mh.MessageBox(MessageType.Information, "License Code Generated Successfully.");
                    // Reloads from the local database and the remote side, so the displayed status
                    // is fetched again after the request.
                    await this.ClearProcess();
                }
            }
            else
            {
                ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                mh.MessageBox(MessageType.Information, "Please enter valid fields.");
            }
        }

        /// <summary>
        /// Pulls an issued license into the local database. VerifyClientDetailsNew returns a code
        /// string. Code 3 lets GetClientDetailsNew load the full remote record and
        /// InsertClientDetailsInClientSystemNew write it locally and report it back, after which
        /// the screen returns to ReleasesUC. Codes 4, 6, 7, 2 and 0 each give their own message.
        /// </summary>
        private async Task AuthorizedButtonCLickProcess(bool isEncrypt)
        {
            if (this.ValidationForAuthorizedCodeGeneration())
            {
                string result = await this.VerifyClientDetailsNew();

                // If GetClientDetailsNew or the local insert fails, this branch ends without any
                // message and the screen stays as it is.
                if (result == "3")
                {
                    if (await this.GetClientDetailsNew())
                    {
                        if (await this.InsertClientDetailsInClientSystemNew(isEncrypt))
                        {
                            ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                            mh.MessageBox(MessageType.Information, "License Authorised Successfully.");
                            this._mainwindow.mainGrid.Children.Clear();
                            this._mainwindow.mainGrid.Children.Add(new ReleasesUC(this._mainwindow));
                        }

                    }
                }
                else if (result == "4")
                {
                    ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                    mh.MessageBox(MessageType.Information, "Already License Registered for this Company('" + this._authorizedData.CompanyName + "').");
                }
                else if (result == "6")
                {
                    ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                    // The message text is the enum description itself, the same text
                    // GetLicenseStatus shows as the status for code 6.
                    mh.MessageBox(MessageType.Information, this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseDeactivated));
                }
                else if (result == "7")
                {
                    ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                    mh.MessageBox(MessageType.Information, this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicensePending));
                }
                else if (result == "2")
                {
                    ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                    mh.MessageBox(MessageType.Information, "License Issue Pending Please Contact Landevel Solutions.");
                }
                else if (result == "0")
                {
                    ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                    mh.MessageBox(MessageType.Information, "Invalid License Please Contact Landevel Solutions.");
                }
                else
                {
                    // Also reached when VerifyClientDetailsNew returns an empty string because the
                    // remote reply was empty.
                    ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                    mh.MessageBox(MessageType.Information, "Please Contact Landevel Solutions.");
                }
            }
            else
            {
                ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                mh.MessageBox(MessageType.Information, "Please enter valid fields.");
            }
        }

        /// <summary>
        /// Registers without a remote request. After form validation and ValidateLandevelSystems,
        /// the key is built locally from GetCombinationSystemCode and written with
        /// InsertClientDetailsInClientSystem. The screen then returns to ReleasesUC.
        /// </summary>
        private async Task LandevelRegButtonCLickProcess()
        {
            if (this.ValidationForAuthorizedCodeGeneration())
            {
                if (await this.ValidateLandevelSystems())
                {
                    // Example: machine id M, DBId 7, module 2 and users 5, 1 and 0 give M72510
                    // before encryption.
                    string decryptedvalue = this.GetCombinationSystemCode(this._authorizedData.MachineId);
                    // Encrypt(..., true) produces the same form that LicenseActivationValidation
                    // compares the stored AuthorizedKey against on later loads.
                    this._authorizedData.AuthCode = alg.Encrypt(decryptedvalue, true);
                    this.InsertClientDetailsInClientSystem(this.isEncryption);
                    ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                    mh.MessageBox(MessageType.Information, "License Authorised Successfully.");
                    this._mainwindow.mainGrid.Children.Clear();
                    this._mainwindow.mainGrid.Children.Add(new ReleasesUC(this._mainwindow));
                }
                else
                {
                    ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                    mh.MessageBox(MessageType.Information, "Invalid system, Please Contact Landevel Solutions");
                }
            }
            else
            {
                ReleaseUpdateLib.SetupDataLibProject.MessageHelper mh = new ReleaseUpdateLib.SetupDataLibProject.MessageHelper();
                mh.MessageBox(MessageType.Information, "Please enter valid fields.");
            }
        }

        /// <summary>
        /// Returns false when this database already holds a key matching the current machine and
        /// data, meaning the license is treated as activated, and true otherwise. The encryption
        /// mode picks which table is read.
        /// </summary>
        public bool LicenseActivationValidation(bool isEncrypt)
        {
            if (isEncrypt)
            {
                return this.LicenseActivationValidationWithEncryption();
            }
            else
            {
                return this.LicenseActivationValidationWithOutEncryption();
            }
        }

        /// <summary>
        /// Plain mode reads the active row (Status=1) of SecurityAuthorization as one FOR XML RAW
        /// element. It copies the DB id, module and user counts into _authorizedData and then
        /// compares the stored key. No row, or a row without a key, returns true. XElement.Parse
        /// needs a single root, so the query is expected to yield at most one active row.
        /// </summary>
        public bool LicenseActivationValidationWithOutEncryption()
        {
            string query = @" Select DB_ID() as DataBaseId,AuthorizedKey,Module,LANUsers,OnlineUsers,MobileUsers from dbo.SecurityAuthorization where Status=1 " + Environment.NewLine +
                            @" For XML RAW('ClientData')";
            string strResult = new SetupHelper().GetResult(this.ConnectionString, query);

            if (!string.IsNullOrEmpty(strResult))
            {
                XElement xeleData = XElement.Parse(strResult);
                if (xeleData != null)
                {
                    if (xeleData.Attribute("DataBaseId") != null)
                    {
                        this._authorizedData.DBId = xeleData.Attribute("DataBaseId").Value;
                    }

                    if (xeleData.Attribute("Module") != null)
                    {
                        // Convert.ToInt32 throws on a non-numeric value. An id not found in
                        // moduleList leaves Module unchanged.
                        var moduleType = this.moduleList.Where(x => x.Id.Equals(Convert.ToInt32(xeleData.Attribute("Module").Value))).ToList();
                        if (moduleType != null && moduleType.Count > 0)
                        {
                            this._authorizedData.Module = moduleType[0];
                        }
                    }
                    if (xeleData.Attribute("LANUsers") != null)
                    {
                        this._authorizedData.LanUsers = Convert.ToInt32(xeleData.Attribute("LANUsers").Value);
                    }
                    if (xeleData.Attribute("OnlineUsers") != null)
                    {
                        this._authorizedData.OnlineUsers = Convert.ToInt32(xeleData.Attribute("OnlineUsers").Value);
                    }

                    if (xeleData.Attribute("MobileUsers") != null)
                    {
                        this._authorizedData.MobileUsers = Convert.ToInt32(xeleData.Attribute("MobileUsers").Value);
                    }

                    if (xeleData.Attribute("AuthorizedKey") != null)
                    {
                        // The counts copied just above go into the combination, so the comparison
                        // uses the stored module and users, not what the user typed.
                        string combinationvalue = this.GetCombinationSystemCode(this._authorizedData.MachineId);
                        if (xeleData.Attribute("AuthorizedKey").Value == alg.Encrypt(combinationvalue, true))
                        {
                            // Match: the license is in force for this machine, database, module
                            // and user counts.
                            return false;
                        }
                        else
                        {
                            // Mismatch, for example another machine id or a changed user count:
                            // every row of the table is set to Status 9 and the method reports
                            // that activation is needed.
                            string deactivateQuery = @" update dbo.SecurityAuthorization set Status=9";
                            string result = new SetupHelper().GetResult(this.ConnectionString, deactivateQuery);
                            return true;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Encrypted mode reads the ECRSecurityAuthorization row without a status filter, and every
        /// value is a Triple DES string, so Status is decrypted first. Only a decrypted status of 1
        /// goes on. Any other status returns true, and so does an empty result or a missing Status
        /// attribute.
        /// </summary>
        public bool LicenseActivationValidationWithEncryption()
        {
            string query = @" Select DB_ID() as DataBaseId,AuthorizedKey,Module,LANUsers,OnlineUsers,MobileUsers,Status from dbo.ECRSecurityAuthorization  " + Environment.NewLine +
                        @" For XML RAW('ClientData')";
            string strResult = new SetupHelper().GetResult(this.ConnectionString, query);

            if (!string.IsNullOrEmpty(strResult))
            {
                XElement xeleData = XElement.Parse(strResult);

                if (xeleData != null && xeleData.Attribute("Status") != null)
                {
                    string strStatus = alg.Decrypt(xeleData.Attribute("Status").Value);
                    if (strStatus == "1")
                    {
                        if (xeleData.Attribute("DataBaseId") != null)
                        {
                            this._authorizedData.DBId = xeleData.Attribute("DataBaseId").Value;
                        }

                        if (xeleData.Attribute("Module") != null)
                        {
                            this._authorizedData.ModuleString = alg.Decrypt(xeleData.Attribute("Module").Value);

                            if (!string.IsNullOrEmpty(this._authorizedData.ModuleString))
                            {
                                // The decrypted id is written onto the current Module object
                                // before the lookup, so this needs Module to be an existing
                                // object. If the id is not in moduleList, that object keeps the
                                // decrypted id.
                                this._authorizedData.Module.Id = Convert.ToInt32(this._authorizedData.ModuleString);
                                var moduleType = this.moduleList.Where(x => x.Id == this._authorizedData.Module.Id).ToList();
                                if (moduleType != null && moduleType.Count > 0)
                                {
                                    this._authorizedData.Module = moduleType[0];
                                }
                            }
                        }
                        if (xeleData.Attribute("LANUsers") != null)
                        {
                            this._authorizedData.LANUsersString = alg.Decrypt(xeleData.Attribute("LANUsers").Value);

                            if (!string.IsNullOrEmpty(this._authorizedData.LANUsersString))
                            {
                                this._authorizedData.LanUsers = Convert.ToInt32(this._authorizedData.LANUsersString);
                            }
                        }
                        if (xeleData.Attribute("OnlineUsers") != null)
                        {
                            this._authorizedData.OnlineUsersString = alg.Decrypt(xeleData.Attribute("OnlineUsers").Value);

                            if (!string.IsNullOrEmpty(this._authorizedData.OnlineUsersString))
                            {
                                this._authorizedData.OnlineUsers = Convert.ToInt32(this._authorizedData.OnlineUsersString);
                            }
                        }

                        if (xeleData.Attribute("MobileUsers") != null)
                        {
                            this._authorizedData.MobileUsersString = alg.Decrypt(xeleData.Attribute("MobileUsers").Value);

                            if (!string.IsNullOrEmpty(this._authorizedData.MobileUsersString))
                            {
                                this._authorizedData.MobileUsers = Convert.ToInt32(this._authorizedData.MobileUsersString);
                            }
                        }

                        if (xeleData.Attribute("AuthorizedKey") != null)
                        {
                            // The column is decrypted once and then compared with
                            // Encrypt(combination, true). The check holds when the decrypted
                            // column equals that encrypted combination.
                            string strAuthKey = alg.Decrypt(xeleData.Attribute("AuthorizedKey").Value);
                            if (!string.IsNullOrEmpty(strAuthKey))
                            {
                                string combinationvalue = this.GetCombinationSystemCode(this._authorizedData.MachineId);
                                if (strAuthKey == alg.Encrypt(combinationvalue, true))
                                {
                                    return false;
                                }
                                else
                                {
                                    // The deactivation marker is written encrypted like every
                                    // other column of this table and, as in plain mode, every row
                                    // is updated.
                                    string encryptedVal = alg.Encrypt("9");
                                    string deactivateQuery = @" update dbo.ECRSecurityAuthorization set Status='" + encryptedVal + @"'";
                                    string result = new SetupHelper().GetResult(this.ConnectionString, deactivateQuery);
                                    return true;
                                }
                            }
                        }

                        // An active row with no key, or with an empty decrypted key, returns
                        // false, the same result as a matching key.
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Sets AmcDate to one year after the date reported by the remote server, not the local
        /// clock. An empty reply, or a reply without ServerDate, leaves AmcDate as it was.
        /// Convert.ToDateTime parses ServerDate using the current culture.
        /// </summary>
        public async Task UpdateAMCDateInClientDetails()
        {
            XElement xeleGetServerDate = new XElement("Data");

            string strServerDateResult = await new ReleaseUpdateLib.Models.GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_LicenseIssueHelper.ToString(), xeleGetServerDate, TransType.GetServerDate.ToString());

            if (!string.IsNullOrEmpty(strServerDateResult))
            {
                XElement xeleDate = XElement.Parse(strServerDateResult);
                DateTime LocalDateTime = DateTime.Now;
                if (xeleDate.Attribute("ServerDate") != null)
                {
                    DateTime serverDate = Convert.ToDateTime(xeleDate.Attribute("ServerDate").Value);
                    this._authorizedData.AmcDate = serverDate.AddYears(1);
                }
            }
        }

        /// <summary>
        /// Asks the remote side for a verification code, keyed by machine id and DBId. The raw
        /// reply is returned as it is, and AuthorizedButtonCLickProcess interprets 3, 4, 6, 7, 2
        /// and 0. An empty reply becomes an empty string.
        /// </summary>
        public async Task<string> VerifyClientDetailsNew()
        {
            XElement xeleClientValidation = new XElement("Client",
                                         new XAttribute("MachineId", this._authorizedData.MachineId),
                                         new XAttribute("DataBaseId", this._authorizedData.DBId)
                                         );

            string strResult = await new ReleaseUpdateLib.Models.GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_LicenseIssueHelper.ToString(), xeleClientValidation, TransType.VerifyClientDetails.ToString());


            if (!string.IsNullOrEmpty(strResult))
            {
                return strResult;
            }

            return string.Empty;
        }

        /// <summary>
        /// Loads the full issued record for this machine and DBId from the remote side into
        /// _authorizedData, returning true whenever a reply was parsed. Each attribute is copied
        /// only when present, so absent ones keep their current values. Numeric and date attributes
        /// use Convert, which throws on malformed text. This record is what the local insert writes
        /// and what updateClientDetailsInServer sends back.
        /// </summary>
        public async Task<bool> GetClientDetailsNew()
        {
            XElement xeleGetClientInfo = new XElement("Client",
                                         new XAttribute("MachineId", this._authorizedData.MachineId),
                                         new XAttribute("DataBaseId", this._authorizedData.DBId)
                                         );

            string strResult = await new ReleaseUpdateLib.Models.GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_LicenseIssueHelper.ToString(), xeleGetClientInfo, TransType.GetClientData.ToString());

            if (!string.IsNullOrEmpty(strResult))
            {
                XElement xeleData = XElement.Parse(strResult);

                if (xeleData != null)
                {
                    if (xeleData.Attribute("Date") != null)
                    {
                        this._authorizedData.Date = Convert.ToDateTime(xeleData.Attribute("Date").Value);
                    }

                    if (xeleData.Attribute("MachineId") != null)
                    {
                        // MachineId and DBId are overwritten with the server's values, which then
                        // go into the local insert and the report back.
                        this._authorizedData.MachineId = xeleData.Attribute("MachineId").Value;
                    }

                    if (xeleData.Attribute("ClientId") != null)
                    {
                        // ClientId is taken only when it parses as a positive long. Zero, negative
                        // or malformed values leave ClientId1 unchanged, unlike the other numeric
                        // fields, which use Convert.
                        long clientId = 0;
                        bool isParsedsuccessfully = long.TryParse(xeleData.Attribute("ClientId").Value, out clientId);
                        if (isParsedsuccessfully && clientId > 0)
                        {
                            this._authorizedData.ClientId1 = clientId;
                        }
                    }

                    if (xeleData.Attribute("BranchId") != null)
                    {
                        this._authorizedData.BranchId = Convert.ToInt64(xeleData.Attribute("BranchId").Value);
                    }

                    if (xeleData.Attribute("DataBaseId") != null)
                    {
                        this._authorizedData.DBId = xeleData.Attribute("DataBaseId").Value;
                    }

                    if (xeleData.Attribute("Module") != null)
                    {
                        var moduleType = this.moduleList.Where(x => x.Id.Equals(Convert.ToInt32(xeleData.Attribute("Module").Value))).ToList();
                        if (moduleType != null && moduleType.Count > 0)
                        {
                            this._authorizedData.Module = moduleType[0];
                        }
                    }

                    if (xeleData.Attribute("LANUsers") != null)
                    {
                        this._authorizedData.LanUsers = Convert.ToInt32(xeleData.Attribute("LANUsers").Value);
                    }

                    if (xeleData.Attribute("OnlineUsers") != null)
                    {
                        this._authorizedData.OnlineUsers = Convert.ToInt32(xeleData.Attribute("OnlineUsers").Value);
                    }

                    if (xeleData.Attribute("MobileUsers") != null)
                    {
                        this._authorizedData.MobileUsers = Convert.ToInt32(xeleData.Attribute("MobileUsers").Value);
                    }

                    if (xeleData.Attribute("LicenseKey") != null)
                    {
                        this._authorizedData.AuthCode = xeleData.Attribute("LicenseKey").Value;
                    }

                    if (xeleData.Attribute("Category") != null)
                    {
                        this._authorizedData.Category = Convert.ToInt64(xeleData.Attribute("Category").Value);
                    }

                    if (xeleData.Attribute("SalType") != null)
                    {
                        this._authorizedData.SalType = Convert.ToInt64(xeleData.Attribute("SalType").Value);
                    }

                    if (xeleData.Attribute("Status") != null)
                    {
                        this._authorizedData.Status = Convert.ToInt32(xeleData.Attribute("Status").Value);
                    }

                    if (xeleData.Attribute("IssueType") != null)
                    {
                        this._authorizedData.IssueType = Convert.ToInt32(xeleData.Attribute("IssueType").Value);
                    }

                    if (xeleData.Attribute("IssuedDate") != null)
                    {
                        this._authorizedData.IssuedDate = Convert.ToDateTime(xeleData.Attribute("IssuedDate").Value);
                    }

                    if (xeleData.Attribute("ReleaseNo") != null)
                    {
                        this._authorizedData.ReleaseNo = xeleData.Attribute("ReleaseNo").Value;
                    }

                    if (xeleData.Attribute("AMCDate") != null)
                    {
                        this._authorizedData.AmcDate = Convert.ToDateTime(xeleData.Attribute("AMCDate").Value);
                    }

                    if (xeleData.Attribute("GraceDays") != null)
                    {
                        this._authorizedData.GraceDays = Convert.ToInt32(xeleData.Attribute("GraceDays").Value);
                    }

                    if (xeleData.Attribute("ExecutiveId") != null)
                    {
                        this._authorizedData.ExecutiveId = Convert.ToInt64(xeleData.Attribute("ExecutiveId").Value);
                    }

                    if (xeleData.Attribute("MstId") != null)
                    {
                        long MstId = Convert.ToInt64(xeleData.Attribute("MstId").Value);
                        this._authorizedData.MstId = MstId;
                    }

                    if (xeleData.Attribute("CompanyName") != null)
                    {
                        this._authorizedData.CompanyName = xeleData.Attribute("CompanyName").Value;
                    }

                    if (xeleData.Attribute("ContactPerson") != null)
                    {
                        this._authorizedData.ContactPerson = xeleData.Attribute("ContactPerson").Value;
                    }

                    if (xeleData.Attribute("MobileNo") != null)
                    {
                        this._authorizedData.MobileNo = xeleData.Attribute("MobileNo").Value;
                    }

                    if (xeleData.Attribute("AltMobileNo") != null)
                    {
                        this._authorizedData.AltMobileNo = xeleData.Attribute("AltMobileNo").Value;
                    }

                    if (xeleData.Attribute("Email") != null)
                    {
                        this._authorizedData.Email = xeleData.Attribute("Email").Value;
                    }

                    if (xeleData.Attribute("Address") != null)
                    {
                        this._authorizedData.Address = xeleData.Attribute("Address").Value;
                    }

                    // The server's date and time become the authorization date and time written
                    // locally, and they are sent back as RegDate and RegTime.
                    if (xeleData.Attribute("ServerDate") != null)
                    {
                        this._authorizedData.AuthDateyyyyMMdd = xeleData.Attribute("ServerDate").Value;
                    }

                    if (xeleData.Attribute("ServerTime") != null)
                    {
                        this._authorizedData.AuthTime = xeleData.Attribute("ServerTime").Value;
                    }

                    if (xeleData.Attribute("SaleValue") != null)
                    {
                        this._authorizedData.SaleValue = Convert.ToDecimal(xeleData.Attribute("SaleValue").Value);
                    }

                    if (xeleData.Attribute("AMCAmount") != null)
                    {
                        this._authorizedData.AMC = Convert.ToDecimal(xeleData.Attribute("AMCAmount").Value);
                    }

                    if (xeleData.Attribute("PaymentDetails") != null)
                    {
                        this._authorizedData.PaymentDetails = xeleData.Attribute("PaymentDetails").Value;
                    }

                    if (xeleData.Attribute("Remarks") != null)
                    {
                        this._authorizedData.Remarks = xeleData.Attribute("Remarks").Value;
                    }

                    if (xeleData.Attribute("Narration1") != null)
                    {
                        this._authorizedData.Narration1 = xeleData.Attribute("Narration1").Value;
                    }

                    if (xeleData.Attribute("Narration2") != null)
                    {
                        this._authorizedData.Narration2 = xeleData.Attribute("Narration2").Value;
                    }

                    if (xeleData.Attribute("Narration3") != null)
                    {
                        this._authorizedData.Narration3 = xeleData.Attribute("Narration3").Value;
                    }

                    return true;
                }
            }


            return false;
        }

        /// <summary>
        /// Example: CompanyName X gives "Client Name : X License Issue Request Raised."
        /// </summary>
        public string MessagePreparation()
        {
            string strMessage = "Client Name : " + this._authorizedData.CompanyName + " License Issue Request Raised.";
            return strMessage;
        }

        /// <summary>
        /// Builds the request record, which also fetches the server date and time, and inserts it
        /// remotely. An empty reply counts as success; any text counts as failure.
        /// </summary>
        public async Task<bool> InsertClientDetailsNew()
        {
            XElement xeleClient = await this.ClientXelementDataPreparationNew();

            string strResult = await new ReleaseUpdateLib.Models.GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_LicenseIssueHelper.ToString(), xeleClient, TransType.InsertClientDetails.ToString());

            if (string.IsNullOrEmpty(strResult))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the locally derived license into the client database; the registration path uses
        /// this. Encrypted mode builds the XML through ah with alg; plain mode uses
        /// ClientXelementDataPreparation and passes the FVersion id to the script. An empty
        /// GetResult reply counts as success.
        /// </summary>
        public bool InsertClientDetailsInClientSystem(bool isEncrypt)
        {
            string query = string.Empty;
            if (isEncrypt)
            {
                XElement client = this.ah.ClientXelementDataPreparationWithEncryption(this._authorizedData, alg);
                query = new SetupHelper().ScriptToInsertClientDetailsInClientSystemWithEncryption(client);
            }
            else
            {
                XElement client = this.ClientXelementDataPreparation();
                // FVersion.Id is read here, so FVersion must hold a version by this point.
                query = new SetupHelper().ScriptToInsertClientDetailsInClientSystem(client, this._authorizedData.FVersion.Id);
            }

            string strResult = new SetupHelper().GetResult(this.ConnectionString, query);
            if (string.IsNullOrEmpty(strResult))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Does the same local write as InsertClientDetailsInClientSystem, but from the remote
        /// record loaded by GetClientDetailsNew. On local success, the record is reported back with
        /// updateClientDetailsInServer. Returns true only when both the local insert and the remote
        /// update reply empty; if only the remote update fails, the local row is already written.
        /// </summary>
        public async Task<bool> InsertClientDetailsInClientSystemNew(bool isEncrypt)
        {
            string query = string.Empty;
            if (isEncrypt)
            {
                XElement client = this.ah.ClientXelementDataPreparationForClientWithEncryption(this._authorizedData, alg);
                query = new SetupHelper().ScriptToInsertClientDetailsInClientSystemWithEncryption(client);
            }
            else
            {
                XElement client = this.ClientXelementDataPreparationForClient();
                query = new SetupHelper().ScriptToInsertClientDetailsInClientSystem(client, this._authorizedData.FVersion.Id);
            }

            string strResult = new SetupHelper().GetResult(this.ConnectionString, query);
            if (string.IsNullOrEmpty(strResult))
            {
                bool updClientDetails = await this.updateClientDetailsInServer();
                if (updClientDetails)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Sends the whole record back to the remote side as UpdateType 5 with RegStatus 1, using
        /// the server's date and time as RegDate and RegTime. Dates go out as yyyy-MM-dd; other
        /// values use their default string form. XAttribute throws on a null value, so every string
        /// field read here must be non-null. An empty reply means success.
        /// </summary>
        public async Task<bool> updateClientDetailsInServer()
        {
            XElement xeleClient = new XElement("Client",
                                 new XElement("ClientData",
                                 new XAttribute("UpdateType", 5),
                                 new XAttribute("Date", this._authorizedData.Date.ToString("yyyy-MM-dd")),
                                     new XAttribute("BranchId", this._authorizedData.BranchId),
                                     new XAttribute("ClientId", this._authorizedData.ClientId1),
                                     new XAttribute("MachineId", this._authorizedData.MachineId),
                                     new XAttribute("DataBaseId", this._authorizedData.DBId),
                                     new XAttribute("Module", this._authorizedData.Module.Id),
                                     new XAttribute("LANUsers", this._authorizedData.LanUsers),
                                     new XAttribute("OnlineUsers", this._authorizedData.OnlineUsers),
                                     new XAttribute("MobileUsers", this._authorizedData.MobileUsers),
                                     new XAttribute("LicenseKey", this._authorizedData.AuthCode),
                                     new XAttribute("Category", this._authorizedData.Category),
                                     new XAttribute("SalType", this._authorizedData.SalType),
                                     new XAttribute("Status", this._authorizedData.Status),
                                     new XAttribute("IssueType", this._authorizedData.IssueType),
                                     new XAttribute("IssuedDate", this._authorizedData.IssuedDate.ToString("yyyy-MM-dd")),
                                     new XAttribute("ReleaseNo", this._authorizedData.ReleaseNo),
                                     new XAttribute("AMCDate", this._authorizedData.AmcDate.ToString("yyyy-MM-dd")),
                                     new XAttribute("GraceDays", this._authorizedData.GraceDays),
                                     new XAttribute("ExecutiveId", this._authorizedData.ExecutiveId),
                                     new XAttribute("RegStatus", 1),
                                     new XAttribute("RegDate", this._authorizedData.AuthDateyyyyMMdd),
                                     new XAttribute("RegTime", this._authorizedData.AuthTime),
                                     new XAttribute("CompanyName", this._authorizedData.CompanyName),
                                     new XAttribute("ContactPerson", this._authorizedData.ContactPerson),
                                     new XAttribute("MobileNo", this._authorizedData.MobileNo),
                                     new XAttribute("AltMobileNo", this._authorizedData.AltMobileNo),
                                     new XAttribute("Email", this._authorizedData.Email),
                                     new XAttribute("Address", this._authorizedData.Address),
                                     new XAttribute("SaleValue", this._authorizedData.SaleValue),
                                     new XAttribute("AMCAmount", this._authorizedData.AMC),
                                     new XAttribute("PaymentDetails", this._authorizedData.PaymentDetails),
                                     new XAttribute("Remarks", this._authorizedData.Remarks),
                                     new XAttribute("Narration1", this._authorizedData.Narration1),
                                     new XAttribute("Narration2", this._authorizedData.Narration2),
                                     new XAttribute("Narration3", this._authorizedData.Narration3)
                          ));

            string strResult = await new ReleaseUpdateLib.Models.GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_LicenseIssueHelper.ToString(), xeleClient, TransType.UpdateClientDetails.ToString());
            if (string.IsNullOrEmpty(strResult))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Loads the client's company and license data from the local database in the chosen mode.
        /// The DBId set here is what later remote calls send as DataBaseId.
        /// </summary>
        public void GetClientInfo(bool isEncrypt)
        {
            if (isEncrypt)
            {
                this.GetClientInfoWithEncryption();
            }
            else
            {
                this.GetClientInfoWithOutEncryption();
            }
        }

        /// <summary>
        /// When CompanyDetails has rows, the query returns the company fields joined with any
        /// SecurityAuthorization row whose module is non-zero, and ISNULL turns missing license
        /// values into 0. Otherwise only DB_ID() comes back, so only DBId is set. A module or
        /// version found in the lists also has its panel disabled, since it already exists in the
        /// database.
        /// </summary>
        public void GetClientInfoWithOutEncryption()
        {
            string query =
                 @"if exists (select * from dbo.CompanyDetails)" + Environment.NewLine +
                 @"begin" + Environment.NewLine +
                 @"Select " + Environment.NewLine +
                 @"DB_ID() as DataBaseId," + Environment.NewLine +
                 @"CompanyName,ContactPerson,MobileNo,Email,ISNULL(sa.Module,0) as Module," + Environment.NewLine +
                 @"ISNULL(sa.LANUsers,0) as LANUsers,ISNULL(sa.OnlineUsers,0) as OnlineUsers,ISNULL(sa.MobileUsers,0) as MobileUsers,ISNULL(sa.FVersion,0) as FVersion" + Environment.NewLine +
                 @"from dbo.CompanyDetails cd " + Environment.NewLine +
                 @"LEFT JOIN dbo.SecurityAuthorization sa On sa.Module != 0" + Environment.NewLine +
                 @"For XML RAW('ClientData')" + Environment.NewLine +
                 @"end" + Environment.NewLine +
                 @"else" + Environment.NewLine +
                 @"begin" + Environment.NewLine +
                 @"select" + Environment.NewLine +
                 @"DB_ID() as DataBaseId" + Environment.NewLine +
                 @"For XML RAW('ClientData')" + Environment.NewLine +
                 @"end";
            string strResult = new SetupHelper().GetResult(this.ConnectionString, query);

            if (!string.IsNullOrEmpty(strResult))
            {
                // XElement.Parse needs exactly one root element, so the join is expected to yield
                // a single row.
                XElement xeleData = XElement.Parse(strResult);

                if (xeleData != null)
                {
                    if (xeleData.Attribute("DataBaseId") != null)
                    {
                        this._authorizedData.DBId = xeleData.Attribute("DataBaseId").Value;
                    }

                    if (xeleData.Attribute("CompanyName") != null)
                    {
                        this._authorizedData.CompanyName = xeleData.Attribute("CompanyName").Value;
                    }

                    if (xeleData.Attribute("ContactPerson") != null)
                    {
                        this._authorizedData.ContactPerson = xeleData.Attribute("ContactPerson").Value;
                    }

                    if (xeleData.Attribute("Email") != null)
                    {
                        this._authorizedData.Email = xeleData.Attribute("Email").Value;
                    }

                    if (xeleData.Attribute("MobileNo") != null)
                    {
                        this._authorizedData.MobileNo = xeleData.Attribute("MobileNo").Value;
                    }


                    if (xeleData.Attribute("Module") != null)
                    {
                        // Because of ISNULL, the Module attribute is present even without an
                        // authorization row and then holds 0. The panel is locked only if that id
                        // is in moduleList.
                        var moduleType = this.moduleList.Where(x => x.Id.Equals(Convert.ToInt32(xeleData.Attribute("Module").Value))).ToList();
                        if (moduleType != null && moduleType.Count > 0)
                        {
                            this._authorizedData.Module = moduleType[0];
                            this.spModule.IsEnabled = false;
                        }
                    }

                    if (xeleData.Attribute("FVersion") != null)
                    {
                        var versionType = this.versionList.Where(x => x.Id.Equals(Convert.ToInt32(xeleData.Attribute("FVersion").Value))).ToList();
                        if (versionType != null && versionType.Count > 0)
                        {
                            this._authorizedData.FVersion = versionType[0];
                            this.spVersion.IsEnabled = false;
                        }
                    }

                    if (xeleData.Attribute("LANUsers") != null)
                    {
                        this._authorizedData.LanUsers = Convert.ToInt32(xeleData.Attribute("LANUsers").Value);
                    }

                    if (xeleData.Attribute("OnlineUsers") != null)
                    {
                        this._authorizedData.OnlineUsers = Convert.ToInt32(xeleData.Attribute("OnlineUsers").Value);
                    }

                    if (xeleData.Attribute("MobileUsers") != null)
                    {
                        this._authorizedData.MobileUsers = Convert.ToInt32(xeleData.Attribute("MobileUsers").Value);
                    }
                }
            }
        }

        /// <summary>
        /// Encrypted mode reads CompanyDetails joined with ECRSecurityAuthorization rows that have
        /// a machine id, and ISNULL turns missing license columns into empty strings. The company
        /// fields are read without null checks, so their attributes must be in the reply. Module
        /// and user counts are decrypted, and a decrypted count is converted only when it is
        /// non-empty.
        /// </summary>
        public void GetClientInfoWithEncryption()
        {
            string query =
                       @" Select " + Environment.NewLine +
                       @" DB_ID() as DataBaseId," + Environment.NewLine +
                       @" CompanyName,ContactPerson,MobileNo,Email,ISNULL(sa.Module,'') as Module," + Environment.NewLine +
                       @" ISNULL(sa.LANUsers,'') as LANUsers,ISNULL(sa.OnlineUsers,'') as OnlineUsers,ISNULL(sa.MobileUsers,'') as MobileUsers" + Environment.NewLine +
                       @" from dbo.CompanyDetails cd " + Environment.NewLine +
                       @" LEFT JOIN dbo.ECRSecurityAuthorization sa On sa.MachineId != ''" + Environment.NewLine +
                       @" For XML RAW('ClientData')";
            string strResult = new SetupHelper().GetResult(this.ConnectionString, query);

            if (!string.IsNullOrEmpty(strResult))
            {
                XElement xeleData = XElement.Parse(strResult);

                if (xeleData != null)
                {
                    this._authorizedData.DBId = xeleData.Attribute("DataBaseId").Value;
                    this._authorizedData.CompanyName = xeleData.Attribute("CompanyName").Value;
                    this._authorizedData.ContactPerson = xeleData.Attribute("ContactPerson").Value;
                    this._authorizedData.Email = xeleData.Attribute("Email").Value;
                    this._authorizedData.MobileNo = xeleData.Attribute("MobileNo").Value;

                    this._authorizedData.ModuleString = alg.Decrypt(xeleData.Attribute("Module").Value);
                    if (!string.IsNullOrEmpty(this._authorizedData.ModuleString))
                    {
                        // Needs an existing Module object. An id missing from moduleList stays on
                        // that object.
                        this._authorizedData.Module.Id = Convert.ToInt32(this._authorizedData.ModuleString);
                        var moduleType = this.moduleList.Where(x => x.Id == this._authorizedData.Module.Id).ToList();
                        if (moduleType != null && moduleType.Count > 0)
                        {
                            this._authorizedData.Module = moduleType[0];
                        }
                    }
                    this._authorizedData.LANUsersString = alg.Decrypt(xeleData.Attribute("LANUsers").Value);
                    if (!string.IsNullOrEmpty(this._authorizedData.LANUsersString))
                    {
                        this._authorizedData.LanUsers = Convert.ToInt32(this._authorizedData.LANUsersString);
                    }
                    this._authorizedData.OnlineUsersString = alg.Decrypt(xeleData.Attribute("OnlineUsers").Value);
                    if (!string.IsNullOrEmpty(this._authorizedData.OnlineUsersString))
                    {
                        this._authorizedData.OnlineUsers = Convert.ToInt32(this._authorizedData.OnlineUsersString);
                    }

                    if (xeleData.Attribute("MobileUsers") != null)
                    {
                        this._authorizedData.MobileUsersString = alg.Decrypt(xeleData.Attribute("MobileUsers").Value);
                        if (!string.IsNullOrEmpty(this._authorizedData.MobileUsersString))
                        {
                            this._authorizedData.MobileUsers = Convert.ToInt32(this._authorizedData.MobileUsersString);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether this machine may use the registration path. Three fixed machine ids are
        /// accepted without any remote call and get an AMC date one year after the local clock. Any
        /// other id goes to the ValidSystem transaction; only a reply of exactly 1 accepts it, and
        /// then the AMC date comes from the server date plus one year.
        /// </summary>
        public async Task<bool> ValidateLandevelSystems()
        {
            if (this._authorizedData.MachineId.Equals("0000BEFBD20E") || this._authorizedData.MachineId.Equals("J0D/BEFB9220") || this._authorizedData.MachineId.Equals("0000BEFB598E"))
            {
                DateTime LocalDateTime = DateTime.Now;
                this._authorizedData.AmcDate = LocalDateTime.AddYears(1);
                return true;
            }
            else
            {
                XElement xeleData = new XElement("SystemData",
                                 new XAttribute("MachineId", this._authorizedData.MachineId)
                                 );

                // This check goes through the USP_GSTUpgradationHelper procedure, not the license
                // helper procedure used by the other remote calls.
                string strResult = await new ReleaseUpdateLib.Models.GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_GSTUpgradationHelper.ToString(), xeleData, TransType.ValidSystem.ToString());

                if (!string.IsNullOrEmpty(strResult))
                {
                    if (strResult == "1")
                    {
                        await this.UpdateAMCDateInClientDetails();
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Builds the plain text that is encrypted into the license key by joining, with no
        /// separators and in this fixed order, the machine id, DBId, module id, LAN, online and
        /// mobile users. Example: M, 7, 2, 5, 1 and 0 give M72510. Changing any of these values or
        /// the order changes the key, and LicenseActivationValidation then treats the stored key as
        /// a mismatch.
        /// </summary>
        public string GetCombinationSystemCode(string machineId)
        {
            string combinationvalue = string.Empty;
            combinationvalue = machineId + this._authorizedData.DBId + this._authorizedData.Module.Id.ToString() + this._authorizedData.LanUsers.ToString()
                                    + this._authorizedData.OnlineUsers.ToString() +
                                       this._authorizedData.MobileUsers.ToString();

            return combinationvalue;
        }

        public XElement ClientXelementDataPreparation()
        {
            this._authorizedData.AuthDateyyyyMMdd = DateTime.Now.ToString("yyyy-MM-dd");
            this._authorizedData.AuthTime = string.Format("{0:HH:mm:ss}", DateTime.Now);
            this._authorizedData.Status = Convert.ToInt32(Status.Authorized);

            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            this._authorizedData.ReleaseNo = (version.Major).ToString() + "." + (version.Minor).ToString();

            XElement xeleClient = new XElement("Client",
                                                new XElement("ClientData",
                                                              new XAttribute("MachineId", this._authorizedData.MachineId),
                                                              new XAttribute("DataBaseId", this._authorizedData.DBId),
                                                              new XAttribute("DataBaseName", this._authorizedData.DBName),
                                                              new XAttribute("AuthorizedKey", this._authorizedData.AuthCode),
                                                              new XAttribute("AuthorizedDate", this._authorizedData.AuthDateyyyyMMdd),
                                                              new XAttribute("AuthorizedTime", this._authorizedData.AuthTime),
                                                              new XAttribute("ReleaseNo", this._authorizedData.ReleaseNo),
                                                              new XAttribute("Status", this._authorizedData.Status),
                                                              new XAttribute("CompanyName", this._authorizedData.CompanyName),
                                                              new XAttribute("ContactPerson", this._authorizedData.ContactPerson),
                                                              new XAttribute("MobileNo", this._authorizedData.MobileNo),
                                                              new XAttribute("Email", this._authorizedData.Email),
                                                              new XAttribute("Module", this._authorizedData.Module.Id),
                                                              new XAttribute("LANUsers", this._authorizedData.LanUsers),
                                                              new XAttribute("OnlineUsers", this._authorizedData.OnlineUsers),
                                                              new XAttribute("MobileUsers", this._authorizedData.MobileUsers),
                                                              new XAttribute("Remarks", this._authorizedData.Remarks),
                                                              new XAttribute("Address", this._authorizedData.Address),
                                                              new XAttribute("PaymentDetails", this._authorizedData.PaymentDetails),
                                                              new XAttribute("SaleValue", this._authorizedData.SaleValue),
                                                              new XAttribute("AMC", this._authorizedData.AMC),
                                                              new XAttribute("Executive", string.Empty),
                                                              new XAttribute("IssuedDate", DateTime.Now.ToString("yyyy-MM-dd")),
                                                              new XAttribute("AMCDate", this._authorizedData.AmcDate.ToString("yyyy-MM-dd")),
                                                              new XAttribute("GraceDays", this._authorizedData.GraceDays),
                                                              new XAttribute("BranchId", this._authorizedData.BranchId),
                                                              new XAttribute("MstId", this._authorizedData.MstId)
                                                  ));

            return xeleClient;

        }

        /// <summary>
        /// Builds the same ClientData shape from the record loaded by GetClientDetailsNew without
        /// stamping anything. Date, time, status and ReleaseNo are the server's values, and the
        /// MstId attribute is filled from ClientId1.
        /// </summary>
        public XElement ClientXelementDataPreparationForClient()
        {
            XElement xeleClient = new XElement("Client",
                                                new XElement("ClientData",
                                                              new XAttribute("MachineId", this._authorizedData.MachineId),
                                                              new XAttribute("DataBaseId", this._authorizedData.DBId),
                                                              new XAttribute("DataBaseName", this._authorizedData.DBName),
                                                              new XAttribute("AuthorizedKey", this._authorizedData.AuthCode),
                                                              new XAttribute("AuthorizedDate", this._authorizedData.AuthDateyyyyMMdd),
                                                              new XAttribute("AuthorizedTime", this._authorizedData.AuthTime),
                                                              new XAttribute("ReleaseNo", this._authorizedData.ReleaseNo),
                                                              new XAttribute("Status", this._authorizedData.Status),
                                                              new XAttribute("CompanyName", this._authorizedData.CompanyName),
                                                              new XAttribute("ContactPerson", this._authorizedData.ContactPerson),
                                                              new XAttribute("MobileNo", this._authorizedData.MobileNo),
                                                              new XAttribute("Email", this._authorizedData.Email),
                                                              new XAttribute("Module", this._authorizedData.Module.Id),
                                                              new XAttribute("LANUsers", this._authorizedData.LanUsers),
                                                              new XAttribute("OnlineUsers", this._authorizedData.OnlineUsers),
                                                              new XAttribute("MobileUsers", this._authorizedData.MobileUsers),
                                                              new XAttribute("Remarks", this._authorizedData.Remarks),
                                                              new XAttribute("Address", this._authorizedData.Address),
                                                              new XAttribute("PaymentDetails", this._authorizedData.PaymentDetails),
                                                              new XAttribute("SaleValue", this._authorizedData.SaleValue),
                                                              new XAttribute("AMC", this._authorizedData.AMC),
                                                              new XAttribute("Executive", string.Empty),
                                                              new XAttribute("IssuedDate", DateTime.Now.ToString("yyyy-MM-dd")),
                                                              new XAttribute("AMCDate", this._authorizedData.AmcDate.ToString("yyyy-MM-dd")),
                                                              new XAttribute("GraceDays", this._authorizedData.GraceDays),
                                                              new XAttribute("BranchId", this._authorizedData.BranchId),
                                                              new XAttribute("MstId", this._authorizedData.ClientId1)
                                                  ));

            return xeleClient;

        }

        /// <summary>
        /// Builds the license request that Generate sends. Date and time come from the server
        /// through ah, ReleaseNo is the assembly's Major.Minor, and Status is
        /// LicenseRequestStatus.Request. It sends ClientId, whereas the authorization records use
        /// ClientId1.
        /// </summary>
        public async Task<XElement> ClientXelementDataPreparationNew()
        {
            DateTime serverDate = await this.ah.GetServerDate();
            this._authorizedData.AuthDateyyyyMMdd = serverDate.ToString("yyyy-MM-dd");
            string serverTime = await this.ah.GetServerTime();
            this._authorizedData.AuthTime = serverTime;

            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            this._authorizedData.ReleaseNo = (version.Major).ToString() + "." + (version.Minor).ToString();

            XElement xeleClient = new XElement("Client",
                                                new XElement("ClientData",
                                                              new XAttribute("BranchId", this._authorizedData.BranchId),
                                                              new XAttribute("ClientId", this._authorizedData.ClientId),
                                                              new XAttribute("MachineId", this._authorizedData.MachineId),
                                                              new XAttribute("DataBaseId", this._authorizedData.DBId),
                                                              new XAttribute("Module", this._authorizedData.Module.Id),
                                                              new XAttribute("LANUsers", this._authorizedData.LanUsers),
                                                              new XAttribute("OnlineUsers", this._authorizedData.OnlineUsers),
                                                              new XAttribute("MobileUsers", this._authorizedData.MobileUsers),
                                                              new XAttribute("ReqDate", this._authorizedData.AuthDateyyyyMMdd),
                                                              new XAttribute("ReqTime", this._authorizedData.AuthTime),
                                                              new XAttribute("ReleaseNo", this._authorizedData.ReleaseNo),
                                                              new XAttribute("Status", Convert.ToInt32(LicenseRequestStatus.Request)),
                                                              new XAttribute("CompanyName", this._authorizedData.CompanyName),
                                                              new XAttribute("ContactPerson", this._authorizedData.ContactPerson),
                                                              new XAttribute("MobileNo", this._authorizedData.MobileNo),
                                                              new XAttribute("AltMobileNo", this._authorizedData.AltMobileNo),
                                                              new XAttribute("Email", this._authorizedData.Email),
                                                              new XAttribute("Address", this._authorizedData.Address),
                                                              new XAttribute("SaleValue", this._authorizedData.SaleValue),
                                                              new XAttribute("AMCAmount", this._authorizedData.AMC),
                                                              new XAttribute("PaymentDetails", this._authorizedData.PaymentDetails),
                                                              new XAttribute("Remarks", this._authorizedData.Remarks),
                                                              new XAttribute("Narration1", this._authorizedData.Narration1),
                                                              new XAttribute("Narration2", this._authorizedData.Narration2),
                                                              new XAttribute("Narration3", this._authorizedData.Narration3)
                                                  ));

            return xeleClient;
        }

        /// <summary>
        /// All the listed text fields must be non-empty, and the module id, sale value and AMC must
        /// be above zero. Module must be an object because its Id is read. AltMobileNo and the
        /// narrations are not required.
        /// </summary>
        public bool ValidationForAuthorizedCodeGeneration()
        {
            if (!string.IsNullOrEmpty(this._authorizedData.DBId)  &&
                !string.IsNullOrEmpty(this._authorizedData.CompanyName) &&
                !string.IsNullOrEmpty(this._authorizedData.ContactPerson) &&
                !string.IsNullOrEmpty(this._authorizedData.MobileNo) &&
                !string.IsNullOrEmpty(this._authorizedData.Email) &&
                this._authorizedData.Module.Id >0 &&
                !string.IsNullOrEmpty(this._authorizedData.Remarks) &&
                !string.IsNullOrEmpty(this._authorizedData.Address) &&
                !string.IsNullOrEmpty(this._authorizedData.PaymentDetails) &&
                this._authorizedData.SaleValue > 0 &&
                this._authorizedData.AMC > 0
                )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Resets every editable and status field, then repeats the constructor's load sequence
        /// without table creation and without reassigning the DataContext, so the bound form shows
        /// the reloaded data. Unlike the constructor, it uses ValidateLandevelSystems, which for
        /// the fixed machine ids or an accepted system also resets AmcDate.
        /// </summary>
        public async Task ClearProcess()
        {
            this._authorizedData.DBId = string.Empty;
            this._authorizedData.DBName = string.Empty;
            this._authorizedData.AuthCode = string.Empty;
            this._authorizedData.AuthDateyyyyMMdd = string.Empty;
            this._authorizedData.AuthTime = string.Empty;
            this._authorizedData.ReleaseNo = string.Empty;
            this._authorizedData.Status = 0;
            this._authorizedData.CompanyName = string.Empty;
            this._authorizedData.ContactPerson = string.Empty;
            this._authorizedData.MobileNo = string.Empty;
            this._authorizedData.AltMobileNo = string.Empty;
            this._authorizedData.Email = string.Empty;
            // Module stays null until a loader below assigns a module from moduleList.
            this._authorizedData.Module = null;
            this._authorizedData.LanUsers = 0;
            this._authorizedData.OnlineUsers = 0;
            this._authorizedData.MobileUsers = 0;
            this._authorizedData.Remarks = string.Empty;
            this._authorizedData.Address = string.Empty;
            this._authorizedData.PaymentDetails = string.Empty;
            this._authorizedData.SaleValue = 0;
            this._authorizedData.AMC = 0;
            this._authorizedData.Narration1 = string.Empty;
            this._authorizedData.Narration2 = string.Empty;
            this._authorizedData.Narration3 = string.Empty;

            // LicenseStatus is cleared so that the status shown afterwards comes only from the
            // calls below.
            this._authorizedData.LicenseStatus = string.Empty;
            this._authorizedData.StatusString = string.Empty;
            this._authorizedData.ModuleString = string.Empty;
            this._authorizedData.LANUsersString = string.Empty;
            this._authorizedData.OnlineUsersString = string.Empty;
            this._authorizedData.MobileUsersString = string.Empty;

            this.GetClientInfo(this.isEncryption);

            await this.GetLicenseStatus(true);

            if (this._authorizedData.LicenseStatus != this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseToBeGenerate) && this._authorizedData.LicenseStatus != this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated))
            {
                await this.GetAuthorizationDataNew(false);
            }
            else if (this._authorizedData.LicenseStatus == this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated))
            {
                await this.GetAuthorizationDataNew(true);
            }

            if (!this.LicenseActivationValidation(this.isEncryption))
            {
                this._authorizedData.LicenseStatus = this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated);
                this.DisablingFields();
            }

            if (await this.ValidateLandevelSystems())
            {
                this._authorizedData.LicenseStatus = this.ah.GetEnumDescriptionForLicense(LicenseStatus.LandevelSystem);
            }
        }

        /// <summary>
        /// Runs the table creation script for the chosen mode against the client database; the
        /// reply is discarded.
        /// </summary>
        private void CreateSecurityAuthorizationTable(bool isEncrypt)
        {
            string query = string.Empty;
            if (isEncrypt)
            {
                query = this.ah.GetSecurityAuthorizationTableCreationScriptWithEncryption();
            }
            else
            {
                query = this.ah.GetSecurityAuthorizationTableCreationScript();
            }

            new SetupHelper().GetResult(this.ConnectionString, query);
        }

        /// <summary>
        /// Refreshes the status with messages enabled and, when a status is known, reloads the
        /// remote details the same way the constructor does. The local key check is not repeated
        /// here.
        /// </summary>
        private async void btnGet_Click(object sender, RoutedEventArgs e)
        {

            await this.GetLicenseStatus(false);

            if (!string.IsNullOrEmpty(this._authorizedData.LicenseStatus))
            {
                if (this._authorizedData.LicenseStatus != this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseToBeGenerate) && this._authorizedData.LicenseStatus != this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated))
                {
                    await this.GetAuthorizationDataNew(false);
                }
                else if (this._authorizedData.LicenseStatus == this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated))
                {
                    await this.GetAuthorizationDataNew(true);
                }

                if (await this.ValidateLandevelSystems())
                {
                    this._authorizedData.LicenseStatus = this.ah.GetEnumDescriptionForLicense(LicenseStatus.LandevelSystem);
                }
            }
        }

        /// <summary>
        /// Loads the remote record for this machine and DBId: the activated record when isActivated
        /// is true, the request details otherwise. Each child of the reply's root is applied in
        /// turn, so with several children the last one's attributes win. Any parse or conversion
        /// error is swallowed, and the fields set so far stay in place.
        /// </summary>
        private async Task GetAuthorizationDataNew(bool isActivated)
        {
            string strResult = string.Empty;
            XElement xeleClient = new XElement("Client",
                                               new XAttribute("MachineId", this._authorizedData.MachineId),
                                               new XAttribute("DataBaseId", this._authorizedData.DBId)
                                               );
            if (isActivated)
            {
                strResult = await new ReleaseUpdateLib.Models.GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_LicenseIssueHelper.ToString(), xeleClient, TransType.GetActivatedClientDetails.ToString());
            }
            else
            {
                strResult = await new ReleaseUpdateLib.Models.GetResultFromLandevelAPI().GetXMLResultFromClientAuthDB(SPName.USP_LicenseIssueHelper.ToString(), xeleClient, TransType.GetClientDetails.ToString());
            }

            // An empty reply leaves every field unchanged.
            if (!string.IsNullOrEmpty(strResult))
            {
                try
                {
                    XElement xeleResult = XElement.Parse(strResult);

                    if (xeleResult != null)
                    {
                        foreach (var xeleData in xeleResult.Elements().ToList())
                        {
                            if (xeleData.Attribute("CompanyName") != null)
                            {
                                this._authorizedData.CompanyName = xeleData.Attribute("CompanyName").Value;
                            }

                            if (xeleData.Attribute("ContactPerson") != null)
                            {
                                this._authorizedData.ContactPerson = xeleData.Attribute("ContactPerson").Value;
                            }

                            if (xeleData.Attribute("Email") != null)
                            {
                                this._authorizedData.Email = xeleData.Attribute("Email").Value;
                            }

                            if (xeleData.Attribute("MobileNo") != null)
                            {
                                this._authorizedData.MobileNo = xeleData.Attribute("MobileNo").Value;
                            }

                            if (xeleData.Attribute("AltMobileNo") != null)
                            {
                                this._authorizedData.AltMobileNo = xeleData.Attribute("AltMobileNo").Value;
                            }

                            if (xeleData.Attribute("Module") != null)
                            {
                                List<EnumData> lstModule = new List<EnumData>();
                                 lstModule = this.moduleList.Where(x => x.Id.Equals(Convert.ToInt32(xeleData.Attribute("Module").Value))).ToList();
                                if (lstModule != null && lstModule.Count > 0)
                                {
                                    this._authorizedData.Module = lstModule[0];
                                }
                            }

                            if (xeleData.Attribute("LANUsers") != null)
                            {
                                this._authorizedData.LanUsers = Convert.ToInt32(xeleData.Attribute("LANUsers").Value);
                            }

                            if (xeleData.Attribute("OnlineUsers") != null)
                            {
                                this._authorizedData.OnlineUsers = Convert.ToInt32(xeleData.Attribute("OnlineUsers").Value);
                            }

                            if (xeleData.Attribute("MobileUsers") != null)
                            {
                                this._authorizedData.MobileUsers = Convert.ToInt32(xeleData.Attribute("MobileUsers").Value);
                            }

                            if (xeleData.Attribute("Address") != null)
                            {
                                this._authorizedData.Address = xeleData.Attribute("Address").Value;
                            }

                            if (xeleData.Attribute("PaymentDetails") != null)
                            {
                                this._authorizedData.PaymentDetails = xeleData.Attribute("PaymentDetails").Value;
                            }

                            if (xeleData.Attribute("Remarks") != null)
                            {
                                this._authorizedData.Remarks = xeleData.Attribute("Remarks").Value;
                            }

                            if (xeleData.Attribute("SaleValue") != null)
                            {
                                this._authorizedData.SaleValue = Convert.ToDecimal(xeleData.Attribute("SaleValue").Value);
                            }

                            if (xeleData.Attribute("AMCAmount") != null)
                            {
                                this._authorizedData.AMC = Convert.ToDecimal(xeleData.Attribute("AMCAmount").Value);
                            }

                            if (xeleData.Attribute("Narration1") != null)
                            {
                                this._authorizedData.Narration1 = xeleData.Attribute("Narration1").Value;
                            }

                            if (xeleData.Attribute("Narration2") != null)
                            {
                                this._authorizedData.Narration2 = xeleData.Attribute("Narration2").Value;
                            }

                            if (xeleData.Attribute("Narration3") != null)
                            {
                                this._authorizedData.Narration3 = xeleData.Attribute("Narration3").Value;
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
        /// Maps the remote status code to a LicenseStatus description: 0 invalid, 1 to be
        /// generated, 2 issue pending, 3 issued, 4 activated, 6 deactivated, 7 pending. Codes 0, 2,
        /// 3 and 4 also lock the form, and any other non-empty code leaves LicenseStatus as it was.
        /// With isLoaded true the helper call shows no messages; with false it shows them, and an
        /// empty reply also triggers ah.EmptyResultMessage.
        /// </summary>
        public async Task GetLicenseStatus(bool isLoaded)
        {
            string strResult = string.Empty;
            XElement xeleClient = new XElement("Client",
                                                     new XAttribute("MachineId", this._authorizedData.MachineId),
                                                     new XAttribute("DataBaseId", this._authorizedData.DBId)
                                                     );
            if (!isLoaded)
            {
                strResult = await this.ah.GetResultWithMsg(SPName.USP_LicenseIssueHelper.ToString(), xeleClient, TransType.GetLicenseStatus.ToString());
            }
            else
            {
                strResult = await this.ah.GetResultWithOutMsg(SPName.USP_LicenseIssueHelper.ToString(), xeleClient, TransType.GetLicenseStatus.ToString());
            }

            if (!string.IsNullOrEmpty(strResult))
            {
               
                if (strResult == "0")
                {
                    this._authorizedData.LicenseStatus = this.ah.GetEnumDescriptionForLicense(LicenseStatus.InvalidLicense);
                    this.DisablingFields();
                }
                else if (strResult == "1")
                {
                    this._authorizedData.LicenseStatus = this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseToBeGenerate);
                }
                else if (strResult == "2")
                {
                    this._authorizedData.LicenseStatus = this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseIssuePending);
                    this.DisablingFields();
                }
                else if (strResult == "3")
                {
                    this._authorizedData.LicenseStatus = this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseIssued);
                    this.DisablingFields();
                }
                else if (strResult == "4")
                {
                    this._authorizedData.LicenseStatus = this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseActivated);
                    this.DisablingFields();
                }
                else if (strResult == "6")
                {
                    this._authorizedData.LicenseStatus = this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicenseDeactivated);
                }
                else if (strResult == "7")
                {
                    this._authorizedData.LicenseStatus = this.ah.GetEnumDescriptionForLicense(LicenseStatus.LicensePending);
                }
            }
            else
            {
                if (!isLoaded)
                {
                    this.ah.EmptyResultMessage();
                }
            }
        }

        /// <summary>
        /// Locks the company, contact, module, users, value, payment and remarks panels so the
        /// shown data cannot be edited. The version panel is not touched here.
        /// </summary>
        public void DisablingFields()
        {
            this.spCompanyName.IsEnabled = false;
            this.spContactPerson.IsEnabled = false;
            this.spMobileNo.IsEnabled = false;
            this.spAltMobileNo.IsEnabled = false;
            this.spEmail.IsEnabled = false;
            this.spAddress.IsEnabled = false;
            this.spModule.IsEnabled = false;
            this.spUsers.IsEnabled = false;
            this.spValue.IsEnabled = false;
            this.spPayment.IsEnabled = false;
            this.spRemarks.IsEnabled = false;
        }
    }
}
