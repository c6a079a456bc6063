/*
 * Shows the license menu of the setup tool and checks a client's license before it allows an
 * upgrade. Each button swaps the main window's grid content for another view, passing on the
 * stored connection string and the encryption flag. The upgrade path first runs a license check,
 * then the maintenance-date check in GetClientInfo. The license check reads an authorization row
 * as XML and rebuilds a code from this machine's system code, the database id and the licensed
 * counts. It compares that code with the stored key, and on a mismatch it writes Status 9 back to
 * the table.
 */
using License;
using ReleaseUpdateLib;
using ReleaseUpdateLib.Models;
using ReleaseUpdateLib.SetupDataLibProject;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace InfinitySetup
{
    /// <summary>
    /// Interaction logic for LicensesUC.xaml
    /// </summary>
    public partial class LicensesUC : UserControl
    {
        #region Public Members

        /// <summary>
        /// Public static value that starts at 0; nothing in this class reads or changes it.
        /// </summary>
        public static int _status = 0;

        #endregion Public Members

        #region Private Members

        private MainWindow _mainwindow;
        /// <summary>
        /// Chooses which authorization table and which validation path ClientLicenseValidation and
        /// the child views use.
        /// </summary>
        bool isEncryption = false;
        
        #endregion Private Members

        #region Constructor

        /// <summary>
        /// The window reference and encryption flag are not stored by the time the constructor
        /// returns, because ConstructorProcess is not awaited.
        /// </summary>
        public LicensesUC(MainWindow mainwindow, bool isEncrypt)
        {
            InitializeComponent();
            ConstructorProcess(mainwindow, isEncrypt);
        }

        #endregion Constructor

        #region Constructor Process

        /// <summary>
        /// Both fields are set only after GetDataBaseName completes. A button handler that runs
        /// before then sees a null window and a false encryption flag.
        /// </summary>
        private async void ConstructorProcess(MainWindow mainwindow, bool isEncrypt)
        {
            await new SetupHelper().GetDataBaseName();

            isEncryption = isEncrypt;

            _mainwindow = mainwindow;
        }

        #endregion Constructor Process

        #region Methods

        /// <summary>
        /// Returns true only when the server's current date is on or before the stored maintenance
        /// date. Dates are compared without time, so the last day itself still counts as valid.
        /// </summary>
        public bool GetClientInfo()
        {
            bool isAMCValid = false;
            // FOR XML RAW turns the row into a single ClientData element with one attribute per
            // column. A null LDate goes through ISNULL to an empty string, which SQL Server
            // converts to 1900-01-01, so it always reads as expired.
            string sqlCommand = " Select " + System.Environment.NewLine +
                                " CONVERT (DATE, GETDATE()) as ServerDate," + System.Environment.NewLine +
                                " CONVERT (DATE,ISNULL(l.LDate,'')) as AMCDate" + System.Environment.NewLine +
                                " from dbo.LConfig l " + System.Environment.NewLine +
                                " For XML RAW('ClientData')";

            // An empty result (no row) skips the parse, and the method returns false. More than
            // one row gives several root elements, which XElement.Parse rejects with an exception
            // that the calling button handler catches.
            string result = new SetupHelper().GetResult(FISetupSession._ConnectionString, sqlCommand);

            if (!string.IsNullOrEmpty(result))
            {
                XElement validateXml = XElement.Parse(result);

                if (validateXml != null)
                {
                    // Both dates default to the local time when an attribute is missing, so only
                    // the attributes actually returned decide the outcome.
                    DateTime amcDate = DateTime.Now;
                    DateTime serverDate = DateTime.Now;

                    if (validateXml.Attribute("AMCDate") != null)
                    {
                        amcDate = Convert.ToDateTime(validateXml.Attribute("AMCDate").Value);
                    }
                    if(validateXml.Attribute("ServerDate") != null)
                    {
                        serverDate = Convert.ToDateTime(validateXml.Attribute("ServerDate").Value);
                    }

                    // For example, a server date of 2 March against a stored date of 1 March
                    // returns false, while equal dates fall through to true.
                    if (serverDate > amcDate)
                    {
                        return false;
                    }


                    isAMCValid = true;
                }
            }
            return isAMCValid;
        }

        /// <summary>
        /// Picks the table and format to check: encrypted columns in ECRSecurityAuthorization, or
        /// plain columns in SecurityAuthorization.
        /// </summary>
        public bool ClientLicenseValidation(bool isEncrypt)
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
        /// Validates against the plain table, reading only rows whose Status is 1. If there is no
        /// such row, or the key attribute is missing, it returns false without changing anything.
        /// </summary>
        public bool LicenseActivationValidationWithOutEncryption()
        {
            // The machine's system code is part of the rebuilt code, so the same row fails
            // validation on a different computer.
            string systemId = new LicenseGenerator().GetSystemCode();
            string dataBaseId = string.Empty;
            int module = 0;
            int lanUsers = 0;
            int onlineUsers = 0;
            int mobileUsers = 0;
            
            // DB_ID() adds the current database's numeric id, which ties the key to this database
            // as well as this machine.
            string sqlCommand =@" Select DB_ID() as DataBaseId,AuthorizedKey,Module,LANUsers,OnlineUsers,MobileUsers from dbo.SecurityAuthorization where Status=1 " + Environment.NewLine +
                                " For XML RAW('ClientData')";
            string result = new SetupHelper().GetResult(FISetupSession._ConnectionString, sqlCommand);

            if (!string.IsNullOrEmpty(result))
            {
                XElement validateXml = XElement.Parse(result);
                               
                if (validateXml != null)
                {
                    if (validateXml.Attribute("DataBaseId") !=null)
                    {
                        dataBaseId = validateXml.Attribute("DataBaseId").Value;
                    }

                    if (validateXml.Attribute("Module") != null)
                    {
                        // Convert.ToInt32 throws on non-numeric text, and the button handler turns
                        // that exception into an error message.
                        module= Convert.ToInt32(validateXml.Attribute("Module").Value);
                    }

                    if (validateXml.Attribute("LANUsers") != null)
                    {
                        lanUsers = Convert.ToInt32(validateXml.Attribute("LANUsers").Value);
                    }

                    if (validateXml.Attribute("OnlineUsers") != null)
                    {
                        onlineUsers = Convert.ToInt32(validateXml.Attribute("OnlineUsers").Value);
                    }

                    if (validateXml.Attribute("MobileUsers") != null)
                    {
                        mobileUsers= Convert.ToInt32(validateXml.Attribute("MobileUsers").Value);
                    }
                    
                    

                    if (validateXml.Attribute("AuthorizedKey") != null)
                    {
                        // The rebuilt code is encrypted and compared as text with the stored
                        // AuthorizedKey. Only an exact match is accepted.
                        string combinationCode = GetCombinationSystemCode(systemId, dataBaseId, module, lanUsers, onlineUsers, mobileUsers);
                        string encriptedCode = new TripleDESCryptorHelper().Encrypt(combinationCode, true);
                        if (encriptedCode== validateXml.Attribute("AuthorizedKey").Value)
                        {
                            return true;
                        }
                        // On a mismatch, every row in the table gets Status 9. Later plain checks
                        // then find no Status 1 row and fail early.
                        string sqlCommand1 = @" update dbo.SecurityAuthorization set Status=9";
                        new SetupHelper().GetResult(FISetupSession._ConnectionString, sqlCommand1);

                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Validates against the encrypted table. Status, the counts and the key are stored
        /// encrypted and are decrypted before use, while DataBaseId comes straight from DB_ID().
        /// </summary>
        public bool LicenseActivationValidationWithEncryption()
        {
            string systemId = new LicenseGenerator().GetSystemCode();
            string dataBaseId = string.Empty;
            int module = 0;
            int lanUsers = 0;
            int onlineUsers = 0;
            int mobileUsers = 0;
            // This query has no Status filter. The decrypted Status attribute decides instead, and
            // anything other than "1" returns false.
            string sqlCommand = @" Select DB_ID() as DataBaseId,AuthorizedKey,Module,LANUsers,OnlineUsers,MobileUsers,Status from dbo.ECRSecurityAuthorization  " + Environment.NewLine +
                                " For XML RAW('ClientData')";
            string result = new SetupHelper().GetResult(FISetupSession._ConnectionString, sqlCommand);
            
            
            if (!string.IsNullOrEmpty(result))
            {
                XElement validateXml = XElement.Parse(result);
                if (validateXml != null && validateXml.Attribute("Status") != null)
                {
                    string decriptedstatus= new TripleDESCryptorHelper().Decrypt(validateXml.Attribute("Status").Value);
                    if (decriptedstatus == "1")
                    {

                        if (validateXml.Attribute("DataBaseId") != null)
                        {
                            dataBaseId = validateXml.Attribute("DataBaseId").Value;
                        }

                        if (validateXml.Attribute("Module") != null)
                        {
                            // Each count is decrypted and then parsed. A value that does not
                            // decrypt to digits makes Convert.ToInt32 throw.
                            string decriptedModule = new TripleDESCryptorHelper().Decrypt(validateXml.Attribute("Module").Value);
                            module = Convert.ToInt32(decriptedModule);
                        }

                        if (validateXml.Attribute("LANUsers") != null)
                        {
                            string decriptedLanUsers = new TripleDESCryptorHelper().Decrypt(validateXml.Attribute("LANUsers").Value);
                            lanUsers = Convert.ToInt32(decriptedLanUsers);
                        }

                        if (validateXml.Attribute("OnlineUsers") != null)
                        {
                            string decriptedOnlineUsers = new TripleDESCryptorHelper().Decrypt(validateXml.Attribute("OnlineUsers").Value);
                            onlineUsers = Convert.ToInt32(decriptedOnlineUsers);
                        }

                        if (validateXml.Attribute("MobileUsers") != null)
                        {
                            string decriptedmobileUsers = new TripleDESCryptorHelper().Decrypt(validateXml.Attribute("MobileUsers").Value);

                            mobileUsers = Convert.ToInt32(decriptedmobileUsers);

                        }



                        if (validateXml.Attribute("AuthorizedKey") != null)
                        {
                            string decriptedKey = new TripleDESCryptorHelper().Decrypt(validateXml.Attribute("AuthorizedKey").Value);

                            // An empty decrypted key skips both the comparison and the status
                            // update, and the method ends with false.
                            if (!string.IsNullOrEmpty(decriptedKey))
                            {

                                string combinationCode = GetCombinationSystemCode(systemId, dataBaseId, module, lanUsers, onlineUsers, mobileUsers);
                                // The decrypted stored key is compared with the freshly encrypted
                                // combination code; equal strings pass.
                                string encriptedCode = new TripleDESCryptorHelper().Encrypt(combinationCode, true);
                                if (decriptedKey == encriptedCode)
                                {
                                    return true;
                                }
                                // The replacement status is encrypted so it keeps the same format
                                // as the stored Status column. Every row is overwritten.
                                string encriptedStatus = new TripleDESCryptorHelper().Encrypt("9");
                                string sqlCommand1 = @" update dbo.ECRSecurityAuthorization set Status='" + encriptedStatus + "'";
                                new SetupHelper().GetResult(FISetupSession._ConnectionString, sqlCommand1);

                                return false;
                            }
                        }

                    }
                    else return false;


                }
            }
            return false;
        }

        /// <summary>
        /// Joins the parts with no separators in a fixed order: machine, database, module, LAN,
        /// online, mobile. For example, "ABC", "7", 3, 5, 0, 2 gives "ABC73502". Both validation
        /// paths rely on this exact order.
        /// </summary>
        public string GetCombinationSystemCode(string MachineId, string DBId, int ModuleId,int LanUsers,int OnlineUsers,int MobileUsers)
        {
            string CombinationCode = string.Empty;

            CombinationCode = MachineId + DBId + ModuleId.ToString() + LanUsers.ToString() + OnlineUsers.ToString() + MobileUsers.ToString();

            return CombinationCode;
        }

        #endregion Methods

        #region Events
        
        #region Button Events

        /// <summary>
        /// Opens the license issue view without any prior checks. Clearing the grid first means
        /// only one view is shown at a time.
        /// </summary>
        private void btnIssue_Click(object sender, RoutedEventArgs e)
        {
            try
            {
               
                LicenseIssueUC licenseIssue = new LicenseIssueUC(_mainwindow, FISetupSession._ConnectionString,isEncryption);
                _mainwindow.mainGrid.Children.Clear();
                _mainwindow.mainGrid.Children.Add(licenseIssue);
            }
            catch (Exception ex)
            {
                new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Error,ex.Message);
            }
        }

        private void btnReIssueUpgradation_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The license check runs before the maintenance-date check. A failed license shows
                // the registration message and never reaches the date query.
                if (ClientLicenseValidation(isEncryption))
                {
                    //To get AMC validation
                    if (GetClientInfo())
                    {
                        // The upgrade view receives the same connection string and encryption
                        // flag, so it works against the same table this check used.
                        LicenseUpgradationUC licenseUpgradation = new LicenseUpgradationUC(_mainwindow, FISetupSession._ConnectionString,isEncryption);
                        _mainwindow.mainGrid.Children.Clear();
                        _mainwindow.mainGrid.Children.Add(licenseUpgradation);
                    }
                    else
                    {
                        new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Error, "AMC Expired. Please Contact Northwind Systems");
                    }
                }
                else
                {
                    new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Error, "License Is Not Registered. Please Contact Northwind Systems");
                }
            }
            catch (Exception ex)
            {
                new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Opens the reissue view directly, like the issue button, with no license or date check
        /// first.
        /// </summary>
        private void btnReIssue_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LicenseReIssueUC licenseReIssue = new LicenseReIssueUC(_mainwindow,FISetupSession._ConnectionString,isEncryption);
                _mainwindow.mainGrid.Children.Clear();
                _mainwindow.mainGrid.Children.Add(licenseReIssue);
            }
            catch (Exception ex)
            {
                new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Only shows a message and changes nothing.
        /// </summary>
        private void btnProfileUpdation_Click(object sender, RoutedEventArgs e)
        {
            new MessageHelper().MessageBox(CalroVio.Enums.MessageType.Error, "Work In Progress.");
        }

        /// <summary>
        /// Returns to the releases view. Unlike the other navigation handlers it has no try/catch,
        /// so a failure here is not turned into a message box.
        /// </summary>
        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            _mainwindow.mainGrid.Children.Clear();
            _mainwindow.mainGrid.Children.Add(new ReleasesUC(_mainwindow));
        }

        #endregion Button Events
        #endregion Events
    }
}
