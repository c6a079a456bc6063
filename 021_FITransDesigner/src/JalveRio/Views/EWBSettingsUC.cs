/*
 * Shows a settings form for EWB credentials, loads the stored record and saves edits back to two
 * stores. The constructor builds the column configuration first, then the UI from it, then reads
 * the authorized key and database name, and last starts an async fetch of stored credentials. All
 * field values pass through `_configData._headerData`, a key-value store that every method reads
 * or writes by enum-derived keys. The fetch result picks which of the SaveSettings and Update
 * buttons is shown. Header button clicks reach `ButtonProcess`, which routes Save and Update to
 * one upload path, GetAuthToken to the token helper and Refresh back to the fetch.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using ZalnoLix;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using GarbeVik.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Xml.XPath;
using CalveRel.Constants;

namespace JalveRio.Views
{
    /// <summary>
    /// Screen class whose behaviour comes from overriding the base transaction hooks for load,
    /// checkbox and button events, all filtered to header-level columns.
    /// </summary>
    public class EWBSettingsUC : LandevelBaseTrans
    {
        public CustomGrid mainGrid;
        /// <summary>
        /// Holds the header grid built by `Design` from the configured columns, which then becomes
        /// the control's whole `Content`.
        /// </summary>
        public CustomGrid mainGridPanel;
        /// <summary>
        /// Used only when the screen is loaded, to run the shared screen loading process with this
        /// screen's configuration.
        /// </summary>
        public LandevelTransProcess _oth;
        /// <summary>
        /// Builds the header UI and later finds the generated buttons again by column name so their
        /// visibility can be switched.
        /// </summary>
        LandevelTransDesigner _dh;

        /// <summary>
        /// Shared by every client-auth stored procedure call made from this screen.
        /// </summary>
        DataConnHelper _dch;

        readonly internal FTransViewModel _viewModel;
        /// <summary>
        /// Stays null until `GetAuthKey` finds a non-empty key, and `UploadButtonProcess` refuses
        /// to save while it is null.
        /// </summary>
        String _authkey;
        /// <summary>
        /// Filled from the first row of the company select result; while it is null, saving stops
        /// with an information message.
        /// </summary>
        String _dbName;
        /// <summary>
        /// Shows the information and success messages for the upload and settings-saving paths.
        /// </summary>
        MSGHelper _msgh;

        /// <summary>
        /// The order matters: the column configuration must be complete before `Design` creates
        /// elements from it. The key must be read before `GetDataFromLandevel`, which sends it. The
        /// fetch is async void, so the constructor returns before any stored values arrive.
        /// </summary>
        public EWBSettingsUC(FI_SessionLib.Constants.LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _viewModel = new FTransViewModel(FMData);
            mainGrid = new CustomGrid();
            _dh = new LandevelTransDesigner(this);
            _dch = new DataConnHelper();
            // Starts from an empty feature set; the next two steps first add the system-defined
            // columns and then overlay the configuration for this menu item and the user's role.
            _configData = new FTransFeaturesData(0);
            _configData = new EWBSettingsDesign(this).GetSystemDefinedColumns(_configData);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData.MenuItemId, LoginUserSession._userConfigRoleId, _configData);
            // Must come after the configuration steps, because elements exist only for the columns
            // known at this point, and `ReadonlyColumn` later depends on those elements.
            Design();
            GetAuthKey();
            GetDataBaseName();
            GetDataFromLandevel();
        }
        #region AuthAndCompanyNameProcess
        /// <summary>
        /// Takes the key from the first row of the security table. An empty or missing result
        /// leaves `_authkey` unchanged, which is null on a first load.
        /// </summary>
        void GetAuthKey()
        {
            string _AuthKeyQry = @"select top(1) AuthorizedKey from dbo.SecurityAuthorization ";
            String _AuthKey = new GetDataBaseResultHelper().GetResultFromDB(_AuthKeyQry);
            if (!string.IsNullOrEmpty(_AuthKey))
            {
                _authkey = _AuthKey;
            }
        }
        /// <summary>
        /// Calls the masters procedure with an empty Data element and the CompanySelect transaction
        /// type, and keeps the DataBaseName of the first row. The returned string is always empty,
        /// and the constructor ignores it.
        /// </summary>
        String GetDataBaseName()
        {

            String msg = string.Empty;

            XElement xEle = new XElement("Data");

            DataTable dt = new DataConnHelper().GetDataTableFromDataBase(CalroVio.Enums.SPName.FPL_Masters.ToString(), xEle, CalroVio.Enums.TransType.CompanySelect.ToString());
            if (dt !=null && dt.Rows.Count >0)
            {
                _dbName = dt.Rows[0]["DataBaseName"].ToString();
            }
            return msg;
        }
        #endregion
        #region GetSettingsDataFromLandevel

        /// <summary>
        /// Async void, so callers don't wait for it. A result rooted at GSPData fills the EWB user
        /// id, password, GSTIN and status, locks GSTIN and switches to update mode. An empty result
        /// switches to save mode. A non-empty result with another root name changes neither the
        /// fields nor the buttons.
        /// </summary>
        private async void GetDataFromLandevel()
        {
            // A null key is sent as an empty string, because constructing an XAttribute with a
            // null value throws.
            XElement val = new XElement("GSPData", new XAttribute("AuthorizedKey", _authkey ?? string.Empty));
            string result = await _dch.GetXMLResultFromClientAuthDB(SPName.FGSP.ToString(), val, TransType.GspGetEinvoiceSettings.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                XElement _xEle = XElement.Parse(result);
                if (_xEle.Name.ToString() == "GSPData")
                {
                    if (_xEle.Attribute("EwbUserID").Value != null) {
                        _configData._headerData.AssignKeyValue(EWBEnums.EWBUserId.ToString(), _xEle.Attribute("EwbUserID").Value);
                    }
                    if (_xEle.Attribute("EwbPassword").Value != null) {
                        _configData._headerData.AssignKeyValue(EWBEnums.EWBPassword.ToString(), _xEle.Attribute("EwbPassword").Value);
                    }
                    if (_xEle.Attribute("EwbGSTIN").Value != null)
                    {
                        _configData._headerData.AssignKeyValue(EWBEnums.EWBGSTIN.ToString(), _xEle.Attribute("EwbGSTIN").Value);
                    }
                    // Only the exact text "1" maps to Active; any other stored value, such as "0",
                    // shows as In Active.
                    if (_xEle.Attribute("Status").Value != null)
                    {
                        if (_xEle.Attribute("Status").Value == "1")
                        {
                            _configData._headerData.AssignKeyValue(EWBEnums.Status.ToString(), "Active");
                        }
                        else
                        {
                            _configData._headerData.AssignKeyValue(EWBEnums.Status.ToString(), "In Active");
                        }
                    }
                    // Once a stored record has loaded, the GSTIN field can no longer be edited in
                    // the form.
                    ReadonlyColumn(EWBEnums.EWBGSTIN.ToString());
                    // A stored record exists, so Update is shown in place of SaveSettings.
                    SaveAndUpdateBtnVisibleProcess();
                }
            }
            else
            {
                // No stored record, so the form starts in first-save mode.
                UpdateBtnCollapsedProcess();
            }
        }

        /// <summary>
        /// Looks up the column's value entry and locks its UI element. Nothing happens if the
        /// column is not configured or its element has not been created yet.
        /// </summary>
        void ReadonlyColumn( String colName)
        {            
            FTransValuesData _tD = _configData._headerData.GetValue(colName);
            if (_tD != null && _tD.Element != null)
            {
                new FV2DesignerHelper().GetUIElementAndSetReadOnly(_tD.Element);
            }            
        }
        /// <summary>
        /// Update mode: hides SaveSettings and shows Update. A control that is missing or is not a
        /// Button is left alone.
        /// </summary>
        void SaveAndUpdateBtnVisibleProcess()
        {
            //SaveSettings
            UIElement saveSettingsBtn = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "SaveSettings") as UIElement;
            if (saveSettingsBtn != null && saveSettingsBtn is Button)
            {
                ((Button)saveSettingsBtn).Visibility = Visibility.Collapsed;
            }
            //Update
            UIElement updateBtn = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Update") as UIElement;
            if (updateBtn != null && updateBtn is Button)
            {
                ((Button)updateBtn).Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// First-save mode, the mirror of `SaveAndUpdateBtnVisibleProcess`: shows SaveSettings and
        /// hides Update.
        /// </summary>
        void UpdateBtnCollapsedProcess()
        {
            //SaveSettings
            UIElement saveSettingsBtn = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "SaveSettings") as UIElement;
            if (saveSettingsBtn != null && saveSettingsBtn is Button)
            {
                ((Button)saveSettingsBtn).Visibility = Visibility.Visible;
            }
            //Update
            UIElement updateBtn = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Update") as UIElement;
            if (updateBtn != null && updateBtn is Button)
            {
                ((Button)updateBtn).Visibility = Visibility.Collapsed;
            }
        }
        #endregion
        #region ScreenLoadingProcess
        /// <summary>
        /// Hands the configuration, the edit transaction id, the view flag and the menu data to the
        /// shared loading process when the control loads.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
        }
        #endregion
        #region Design
        /// <summary>
        /// Builds the header grid from `_configData` and replaces whatever the control displayed
        /// before.
        /// </summary>
        void Design()
        {
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            Content = mainGridPanel;
        }
        #endregion
        #region GEt Values From Json File
        /// <summary>
        /// Fills header fields from two JSON files in the application base directory, the same
        /// files and keys that `SettingsSavingProcess` writes. A missing file is skipped, and so is
        /// each missing key, which keeps the field's current value.
        /// </summary>
        void AssignDataFromFileLocation()
        {
            String path = AppDomain.CurrentDomain.BaseDirectory;

            String apiSettingsPath = path + "EwbApiSetting.json";
            String loginDetailsPath = path + "EwbApiLoginDetails.json";
            if (File.Exists(apiSettingsPath))
            {
                String _ewbSettings = new StreamReader(apiSettingsPath).ReadToEnd();
                JObject _settings = new JSONHelper().GetJObjectByString(_ewbSettings.ToString());
                if (_settings["GSPName"] != null)
                {
                    _configData._headerData.AssignKeyValue(EWBEnums.GSPName.ToString(), (string)_settings["GSPName"]);
                }
                if (_settings["AspUserId"] != null)
                {
                    // Read with an int cast because `SettingsSavingProcess` writes AspUserId
                    // through `GetIntTValue`, that is, as a number.
                    _configData._headerData.AssignKeyValue(EWBEnums.ASPUserId.ToString(), (int)_settings["AspUserId"]);
                }
                if (_settings["AspPassword"] != null)
                {
                    _configData._headerData.AssignKeyValue(EWBEnums.ASPPassword.ToString(), (string)_settings["AspPassword"]);
                }
                if (_settings["EWBClientId"] != null)
                {
                    _configData._headerData.AssignKeyValue(EWBEnums.ClientId.ToString(), (string)_settings["EWBClientId"]);
                }
                if (_settings["EWBClientSecret"] != null)
                {
                    _configData._headerData.AssignKeyValue(EWBEnums.ClientSecret.ToString(), (string)_settings["EWBClientSecret"]);
                }
                if (_settings["EWBGSPUserID"] != null)
                {
                    _configData._headerData.AssignKeyValue(EWBEnums.GSPUserId.ToString(), (string)_settings["EWBGSPUserID"]);
                }
                if (_settings["AuthUrl"] != null)
                {
                    _configData._headerData.AssignKeyValue(EWBEnums.AuthURL.ToString(),(string)_settings["AuthUrl"]);
                }
                if (_settings["BaseUrl"] != null)
                {
                    _configData._headerData.AssignKeyValue(EWBEnums.BaseURL.ToString(),(string)_settings["BaseUrl"]);
                }
            }
            // The second file holds the login and token values, including the app key, token,
            // expiry and SEK.
            if (File.Exists(loginDetailsPath))
            {
                String _eUserLogin = new StreamReader(loginDetailsPath).ReadToEnd();
                JObject _eulogin = new JSONHelper().GetJObjectByString(_eUserLogin.ToString());
                if (_eulogin["EwbGstin"] != null)
                {
                    _configData._headerData.AssignKeyValue(EWBEnums.EWBGSTIN.ToString(), (string)_eulogin["EwbGstin"]);
                }
                if (_eulogin["EwbUserID"] != null)
                {
                    _configData._headerData.AssignKeyValue(EWBEnums.EWBUserId.ToString(), (string)_eulogin["EwbUserID"]);
                }
                if (_eulogin["EwbPassword"] != null)
                {
                    _configData._headerData.AssignKeyValue(EWBEnums.EWBPassword.ToString(), (string)_eulogin["EwbPassword"]);
                }
                if (_eulogin["EwbAppKey"] != null)
                {
                    _configData._headerData.AssignKeyValue(EWBEnums.AppKey.ToString(), (string)_eulogin["EwbAppKey"]);
                }
                if (_eulogin["EwbAuthToken"] != null)
                {
                    _configData._headerData.AssignKeyValue(EWBEnums.AuthToken.ToString(), (string)_eulogin["EwbAuthToken"]);
                }
                if (_eulogin["EwbTokenExp"] != null)
                {
                    _configData._headerData.AssignKeyValue(EWBEnums.TokenExp.ToString(), (string)_eulogin["EwbTokenExp"]);
                }
                if (_eulogin["EwbSEK"] != null)
                {
                    _configData._headerData.AssignKeyValue(EWBEnums.SEK.ToString(), (string)_eulogin["EwbSEK"]);
                }
            }
        }
        #endregion
        #region CheckBoxProcess
        /// <summary>
        /// Acts only on header columns (address starting with "H"). Any click on IsSandBox, whether
        /// it ticks or clears the box, sets IsProduction to 0. The base handling always runs
        /// afterwards and supplies the return value.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                if(columnData.ColumnName == "IsSandBox")
                {
                    SandBoxCheckBoxProcess();
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }        
        /// <summary>
        /// The counterpart for the production box: it sets IsSandBox to 0 in the header values.
        /// </summary>
        void ProductionCheckBoxProcess()
        {
            _configData._headerData.AssignKeyValue(EInvoiceEnums.IsSandBox.ToString(), 0);
        }
        /// <summary>
        /// Keeps the two mode flags from both staying set when IsSandBox is clicked, by clearing
        /// IsProduction.
        /// </summary>
        void SandBoxCheckBoxProcess()
        {
            _configData._headerData.AssignKeyValue(EInvoiceEnums.IsProduction.ToString(), 0);
        }
        #endregion
        #region ButtonProcess
        /// <summary>
        /// Routes header button clicks by column name; unknown names do nothing here. The handlers
        /// are async void, so the base `ButtonProcess` runs and returns before their database calls
        /// finish.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "SaveSettings":
                        // Save and Update share the upload path; the type string only chooses the
                        // success message.
                        UploadButtonProcess("Save");
                        break;
                    case "GetAuthToken":
                        GetAuthTokenProcess();
                        break;
                    case "Update":
                        UploadButtonProcess("Update");
                        break;
                    case "Refresh":
                        // Re-reads the stored record, which also resets which of the Save and
                        // Update buttons is visible.
                        GetDataFromLandevel();
                        break;
                }
            }
            
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Fills the API fields from the client-auth procedure, using the sandbox flag in the
        /// header values to choose the source. In sandbox mode, one GSPData element supplies the
        /// API values and the EWB user name, password and GSTIN. In production mode, the API values
        /// come from EWBData children, and a second call then loads the stored EWB credentials.
        /// </summary>
        async Task GenerateButtonProcess()
        {
            if(_configData._headerData.GetBooleanTValue(EWBEnums.IsSandBox.ToString()))
            {
                XElement xEle = new XElement("Data");                
                // The sandbox request sends an empty Data element; only the transaction type
                // separates it from the production request.
                string sandBoxResult = await _dch.GetXMLResultFromClientAuthDB(SPName.FGSP.ToString(), xEle, TransType.GspGetGspApiDataForSandBox.ToString());
                if(!string.IsNullOrEmpty(sandBoxResult))
                {
                    XElement _xEle = XElement.Parse(sandBoxResult);
                    if(_xEle.Name.ToString() == "GSPData")
                    {
                        if (_xEle.Attribute("GSPName").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EWBEnums.GSPName.ToString(), _xEle.Attribute("GSPName").Value);
                        }
                        if (_xEle.Attribute("AspUserId").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EWBEnums.ASPUserId.ToString(), _xEle.Attribute("AspUserId").Value);
                        }
                        if (_xEle.Attribute("AspPassword").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EWBEnums.ASPPassword.ToString(), _xEle.Attribute("AspPassword").Value);
                        }
                        if (_xEle.Attribute("AuthUrl").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EWBEnums.AuthURL.ToString(), _xEle.Attribute("AuthUrl").Value);
                        }
                        if (_xEle.Attribute("EwbBaseUrl").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EWBEnums.BaseURL.ToString(), _xEle.Attribute("EwbBaseUrl").Value);
                        }
                        // The sandbox result uses UserName, Password and GSTIN, and these are
                        // written into the EWB credential fields.
                        if (_xEle.Attribute("UserName").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EWBEnums.EWBUserId.ToString(), _xEle.Attribute("UserName").Value);
                        }
                        if (_xEle.Attribute("Password").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EWBEnums.EWBPassword.ToString(), _xEle.Attribute("Password").Value);
                        }
                        if(_xEle.Attribute("GSTIN").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EWBEnums.EWBGSTIN.ToString(), _xEle.Attribute("GSTIN").Value);
                        }
                    }
                }
            }
            else
            {
                XElement xEle = new XElement("Data");
                string result = await _dch.GetXMLResultFromClientAuthDB(SPName.FGSP.ToString(), xEle, TransType.GspGetGspApiDataForProduction.ToString());
                if (!string.IsNullOrEmpty(result))
                {
                    // Every EWBData child is applied in order, so when there are several, the last
                    // one's values remain.
                    foreach (XElement xEleResult in XElement.Parse(result).Elements())
                    {
                        if (xEleResult.Name.ToString() == "EWBData")
                        {
                            if (xEleResult.Attribute("GSPName").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EWBEnums.GSPName.ToString(), xEleResult.Attribute("GSPName").Value);
                            }
                            if (xEleResult.Attribute("AspUserId").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EWBEnums.ASPUserId.ToString(), xEleResult.Attribute("AspUserId").Value);
                            }
                            if (xEleResult.Attribute("AspPassword").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EWBEnums.ASPPassword.ToString(), xEleResult.Attribute("AspPassword").Value);
                            }
                            if (xEleResult.Attribute("EWBClientId").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EWBEnums.ClientId.ToString(), (string)xEleResult.Attribute("EWBClientId"));
                            }
                            if (xEleResult.Attribute("EWBClientSecret").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EWBEnums.ClientSecret.ToString(), xEleResult.Attribute("EWBClientSecret").Value);
                            }
                            if (xEleResult.Attribute("EWBGSPUserID").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EWBEnums.GSPUserId.ToString(), xEleResult.Attribute("EWBGSPUserID").Value);
                            }
                            if (xEleResult.Attribute("AuthUrl").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EWBEnums.AuthURL.ToString(), xEleResult.Attribute("AuthUrl").Value);
                            }
                            if (xEleResult.Attribute("BaseUrl").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EWBEnums.BaseURL.ToString(), xEleResult.Attribute("BaseUrl").Value);
                            }                            
                        }
                    }
                    // The stored credentials are looked up by server machine id and database id
                    // here, while `GetDataFromLandevel` looks them up by authorized key. This
                    // second call runs only when the first production result was non-empty.
                    XElement xEle1 = new XElement("GSPData", new XAttribute("MachineId", LoginUserSession._serverMachineId), new XAttribute("DataBaseId", LoginUserSession._databaseId));
                    string result1 = await _dch.GetXMLResultFromClientAuthDB(SPName.FGSP.ToString(), xEle1, TransType.GspGetEinvoiceSettings.ToString());
                    if(!string.IsNullOrEmpty(result1))
                    {
                        XElement _xEle1 = XElement.Parse(result1);
                        if (_xEle1.Name.ToString() == "GSPData")
                        {
                            if (_xEle1.Attribute("EwbUserID").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EWBEnums.EWBUserId.ToString(), _xEle1.Attribute("EwbUserID").Value);
                            }
                            if (_xEle1.Attribute("EwbPassword").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EWBEnums.EWBPassword.ToString(), _xEle1.Attribute("EwbPassword").Value);
                            }
                            if (_xEle1.Attribute("EwbGSTIN").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EWBEnums.EWBGSTIN.ToString(), _xEle1.Attribute("EwbGSTIN").Value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Needs non-empty EWB user id, password and GSTIN, plus a known database name and
        /// authorized key. It first saves through the client-auth procedure, and an empty result
        /// there counts as success. Only then does it replace the local login row and record save
        /// history. A non-empty result from either step ends the method without any message.
        /// </summary>
        async void UploadButtonProcess(String type)
        {
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(EWBEnums.EWBUserId.ToString()))
            && !string.IsNullOrEmpty(_configData._headerData.GetStringTValue(EWBEnums.EWBPassword.ToString()))
            && !string.IsNullOrEmpty(_configData._headerData.GetStringTValue(EWBEnums.EWBGSTIN.ToString())))
            {
                if (_dbName == null || _authkey == null)
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Company name or authorised key not found.");
                    return;
                }
                #region ClientXML
                // Status is always sent as 0, whatever the form shows, alongside the company name,
                // key, machine id and the three credential values.
                XElement clientXE = new XElement("GSPData",
                                      new XAttribute("CompanyName", _dbName),
                                      new XAttribute("AuthorizedKey", _authkey),
                                      new XAttribute("MachineId", LoginUserSession._serverMachineId),
                    new XAttribute("EwbGSTIN", _configData._headerData.GetStringTValue(EWBEnums.EWBGSTIN.ToString())),
                    new XAttribute("EwbUserID", _configData._headerData.GetStringTValue(EWBEnums.EWBUserId.ToString())),
                    new XAttribute("EwbPassword", _configData._headerData.GetStringTValue(EWBEnums.EWBPassword.ToString())),
                    new XAttribute("Status", 0)
                    );
                // The procedure signals success by returning an empty string; any returned text
                // skips the local write.
                if (string.IsNullOrEmpty(await _dch.GetXMLResultFromClientAuthDB(SPName.FGSP.ToString(), clientXE, TransType.GspSaveEinvoiceSettings.ToString())))
                {
                    #region Server
                    StringBuilder serverQry = new StringBuilder();
                    // Deleting every row before the insert leaves the local login table with
                    // exactly one row, holding the current values.
                    String firstQ = @"Delete from dbo.GSP_EwbAPILoginDetails";
                    // Single quotes are doubled before the values go into the string literals, so
                    // a password such as ab'c is written as 'ab''c' and stays one value.
                    String secondQ = @"Insert Into dbo.GSP_EwbAPILoginDetails(EwbGSTIN,EwbUserId,EwbPassword) Values('"
                        + _configData._headerData.GetStringTValue(EWBEnums.EWBGSTIN.ToString()).Replace("'", "''") + "','"
                        + _configData._headerData.GetStringTValue(EWBEnums.EWBUserId.ToString()).Replace("'", "''") + "','"
                        + _configData._headerData.GetStringTValue(EWBEnums.EWBPassword.ToString()).Replace("'", "''") + "')";
                    serverQry.AppendLine(firstQ);
                    serverQry.AppendLine(secondQ);
                    // Both statements go to the database as one text batch, with the delete first,
                    // and an empty result is treated as success.
                    string serverResult = new GetDataBaseResultHelper().GetResultFromDB(serverQry.ToString());
                    if (string.IsNullOrEmpty(serverResult))
                    {
                        // Save history is recorded under the EWB API settings menu id, with the
                        // same XML that was sent to the client-auth procedure.
                        new MstListHelper().SaveFScreenSaveHistory(Convert.ToInt32(Enums.MenuItemId.EWBAPISettings), clientXE, "");
                        if (type == "Save")
                        {
                            _msgh.MessageBox(CalroVio.Enums.MessageType.Success, "Setup saved successfully.");
                        }
                        else if (type == "Update")
                        {
                            _msgh.MessageBox(CalroVio.Enums.MessageType.Success, "Setup updated successfully.");
                        }
                    }
                    #endregion
                }
                #endregion
            }
            else
            {
                // Shown when any of the three credential fields is empty; no database call is
                // made.
                _msgh.MessageBox(CalroVio.Enums.MessageType.Success, "Please Enter Valid Fields");
            }
        }
        /// <summary>
        /// Writes the API settings and the login/token values to two JSON files in the base
        /// directory, overwriting any existing files. It then replaces this menu item's row in the
        /// GSP type table with the sandbox flag. Any exception is swallowed, so a failure at any
        /// step shows no message and leaves the later steps undone.
        /// </summary>
        void SettingsSavingProcess()
        {
            try
            {
                // The dictionary is serialized and parsed back into a JObject; writing that
                // JObject outputs its JSON text. ID is always 0, and AspUserId and EWBClientId are
                // read as integers.
                JObject appJsonSettings = JObject.Parse(JsonConvert.SerializeObject(new Dictionary<string, dynamic>()
            {
                {"ID",0 },
                {"GSPName",_configData._headerData.GetStringTValue(EWBEnums.GSPName.ToString())},
                {"AspUserId",_configData._headerData.GetIntTValue(EWBEnums.ASPUserId.ToString())},
                {"AspPassword",_configData._headerData.GetStringTValue(EWBEnums.ASPPassword.ToString())},
                {"EWBClientId",_configData._headerData.GetIntTValue(EWBEnums.ClientId.ToString())},
                {"EWBClientSecret",_configData._headerData.GetStringTValue(EWBEnums.ClientSecret.ToString())},
                {"EWBGSPUserID",_configData._headerData.GetStringTValue(EWBEnums.GSPUserId.ToString())},
                {"AuthUrl",_configData._headerData.GetStringTValue(EWBEnums.AuthURL.ToString())},
                {"BaseUrl",_configData._headerData.GetStringTValue(EWBEnums.BaseURL.ToString())},
                {"AspUrl",_configData._headerData.GetStringTValue(EWBEnums.AspUrl.ToString())}
            }));
                String lastSlashString = AppDomain.CurrentDomain.BaseDirectory;
                DirectoryInfo directory = new DirectoryInfo(lastSlashString);                
                var filepath1 = lastSlashString;
                // The base directory is created if it is missing, before the file is opened for
                // writing.
                if (!directory.Exists)
                {
                    directory.Create();
                }
                var filename1 = "EwbApiSetting.json";
                // The file name is joined with a backslash, and `StreamWriter` replaces any
                // existing file of that name.
                StreamWriter writer1 = new StreamWriter(filepath1 + "\\" + filename1);
                writer1.Write(appJsonSettings);
                writer1.Close();

                // These keys match the ones `AssignDataFromFileLocation` reads back into the
                // header fields.
                JObject ewbUserLogin = JObject.Parse(JsonConvert.SerializeObject(new Dictionary<string, dynamic>()
            {
                {"EwbGstin",_configData._headerData.GetStringTValue(EWBEnums.EWBGSTIN.ToString())},
                {"EwbUserID",_configData._headerData.GetStringTValue(EWBEnums.EWBUserId.ToString())},
                {"EwbPassword",_configData._headerData.GetStringTValue(EWBEnums.EWBPassword.ToString())},
                {"EwbAppKey",_configData._headerData.GetStringTValue(EWBEnums.AppKey.ToString())},
                {"EwbAuthToken",_configData._headerData.GetStringTValue(EWBEnums.AuthToken.ToString())},
                {"EwbTokenExp",_configData._headerData.GetStringTValue(EWBEnums.TokenExp.ToString())},
                {"EwbSEK",_configData._headerData.GetStringTValue(EWBEnums.SEK.ToString())},
            }));
                String currentLSString = AppDomain.CurrentDomain.BaseDirectory;
                DirectoryInfo directory1 = new DirectoryInfo(currentLSString);
                var filepath2 = currentLSString;
                if (!directory1.Exists)
                {
                    directory1.Create();
                }
                var filename11 = "EwbApiLoginDetails.json";
                StreamWriter writerEwbUserLogin = new StreamWriter(filepath2 + "\\" + filename11);
                writerEwbUserLogin.Write(ewbUserLogin);
                writerEwbUserLogin.Close();
                #region Server
                StringBuilder serverQry = new StringBuilder();
                // The delete and insert together keep one GSP type row per menu item.
                serverQry.AppendLine("Delete from dbo.GSP_GSPType where MenuItemId = " + FMData.MenuItemId.ToString() + "");
                // The sandbox flag becomes 0 or 1 through `Convert.ToInt32`; for example, menu
                // item 5 with sandbox ticked inserts Values(5,1).
                serverQry.AppendLine("Insert Into dbo.GSP_GSPType Values(" + FMData.MenuItemId.ToString() + "," + Convert.ToInt32(_configData._headerData.GetBooleanTValue(EInvoiceEnums.IsSandBox.ToString())).ToString() + ")");
                string serverResult = new GetDataBaseResultHelper().GetResultFromDB(serverQry.ToString());

                #endregion
                // This message is shown even when the server query returns text, because that
                // result is never checked.
                _msgh.MessageBox(CalroVio.Enums.MessageType.Success, "Settins saved successfully. \n Please Click On Get Auth Toke Button For Update TokenData.");
            }
            catch
            {

            }
        }
        /// <summary>
        /// Creates the cancel helper with an empty string, calls `GetEwbStatus` with an empty
        /// string, and then requests the token. Any exception from these calls is swallowed, so a
        /// failure shows nothing to the user.
        /// </summary>
        async void GetAuthTokenProcess()
        {
            try
            {
                EWBCancelHelper ewbh = new EWBCancelHelper(string.Empty);
                await ewbh.GetEwbStatus(string.Empty);
                var tokenResult = await ewbh.GetAuthToken();
            }
            catch
            {

            }
        }
        #endregion
    }
}
