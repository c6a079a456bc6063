/*
 * Backs a settings screen for e-invoice API login details. The constructor builds the header form
 * from system-defined columns plus role-specific screen configuration, reads an authorised key and
 * the connected database name from the local database, then asks a client authorisation database
 * for a login record keyed by that authorised key. When a record comes back, its user name,
 * password, GSTIN and status fill the form, GSTIN is locked, and the Update button replaces
 * SaveSettings; otherwise SaveSettings stays visible. Header buttons route through ButtonProcess
 * to save or update, fetch an auth token, or reload. Saving writes the login to the client
 * authorisation database first and, only when that call returns nothing, replaces the local login
 * row; form values live in _configData._headerData under EInvoiceEnums keys.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using ZalnoLix;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace JalveRio.Views
{
    /// <summary>
    /// Screen control built on LandevelBaseTrans; it overrides the base load hook and button hook
    /// and keeps every form value in the inherited _configData.
    /// </summary>
    public class EInvoiceSettingsUC: LandevelBaseTrans
    {
        #region Variables

        #region Public

        public CustomGrid mainGrid;
        /// <summary>
        /// Holds the panel that Design builds from _configData; this panel, not mainGrid, becomes
        /// the control's Content.
        /// </summary>
        public CustomGrid mainGridPanel;
        /// <summary>
        /// Receives the shared screen-loading call when the control's Loaded event fires.
        /// </summary>
        public LandevelTransProcess _oth;

        #endregion

        #region Private

        /// <summary>
        /// Builds the header layout and finds a column's control by name, which the button
        /// visibility methods rely on.
        /// </summary>
        private LandevelTransDesigner _dh;
        /// <summary>
        /// Shared connection helper for the awaited client authorisation database calls;
        /// GetDataBaseName creates its own helper instead.
        /// </summary>
        private DataConnHelper _dch;
        internal FI_TransDesigner.Helpers.FTransViewModel _viewModel;
        /// <summary>
        /// First AuthorizedKey read from dbo.SecurityAuthorization, or null when that query returns
        /// nothing; it keys the remote login lookup and must be non-null before saving.
        /// </summary>
        private string _authkey;
        /// <summary>
        /// DataBaseName from the first row of the connected-company procedure, or null when no row
        /// comes back; it is sent as CompanyName when saving.
        /// </summary>
        private string _dbName;



        /// <summary>
        /// Shows the information messages for validation and save results.
        /// </summary>
        private MSGHelper _msgh;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here: columns are defined and role configuration applied before Design
        /// builds controls from them, and GetAuthKey must run before GetDataFromLandevel reads
        /// _authkey. GetDataFromLandevel is async void, so the constructor can return before its
        /// result reaches the form.
        /// </summary>
        public EInvoiceSettingsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _viewModel = new FI_TransDesigner.Helpers.FTransViewModel(FMData);
            mainGrid = new CustomGrid();
            _dh = new LandevelTransDesigner(this);
            _dch = new DataConnHelper();
            // Starts from an empty feature set with id 0; the next two steps reassign _configData
            // with their results.
            _configData = new FTransFeaturesData(0);

            _configData = new EinvoiceSettingsDesign(this).GetSystemDefinedColumns(_configData);

            // Overlays the saved screen configuration for this menu item and the logged-in user's
            // role onto the system-defined columns.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData.MenuItemId, LoginUserSession._userConfigRoleId, _configData);

            // Design must precede the lookups, because GetDataFromLandevel locks GSTIN and toggles
            // buttons through the controls built here.
            Design();

            GetAuthKey();

            GetDataBaseName();

            GetDataFromLandevel();
        }

        #endregion

        #region OnLoadEvent

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Hands the configuration, the edit transaction id it carries, viewClicked and this
            // control to the shared loading routine.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
        }

        #endregion

        #region Get Authorised Key

        /// <summary>
        /// Uses an inline query rather than a stored procedure; top(1) without an order by takes
        /// whichever row the server returns first when the table holds several.
        /// </summary>
        private void GetAuthKey()
        {
            string settingsQry = @"select top(1) AuthorizedKey from dbo.SecurityAuthorization ";

            var result = new GetDataBaseResultHelper().GetResultFromDB(settingsQry);

            // A null or empty result leaves _authkey null, which later blocks saving and makes
            // GetDataFromLandevel send an empty key.
            if (!string.IsNullOrEmpty(result))
            {
                _authkey = result;
            }
        }

        #endregion

        #region Get DataBase Name

        private void GetDataBaseName()
        {
            // The procedure takes an empty Data element; the transaction type alone selects the
            // company-name lookup.
            XElement databoseXele = new XElement("Data");

            var dt = new DataConnHelper().GetDataTableFromDataBase(SPName.FI_UspGetConnectedCompanyName.ToString(), databoseXele, TransType.GetMdfNameforCompany.ToString());

            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first row is read; with no rows, _dbName stays null.
                _dbName = dt.Rows[0]["DataBaseName"].ToString();
            }
        }

        #endregion

        #region GetDataFromLandevel

        /// <summary>
        /// Looks up the stored login for the current authorised key and decides the button state. A
        /// non-empty result whose root is not GSPData changes neither the form nor the buttons,
        /// while an empty result is treated as "no setup yet".
        /// </summary>
        private async void GetDataFromLandevel()
        {
            // A null key is sent as an empty attribute so the XML element can still be built.
            XElement gspData = new XElement("GSPData", new XAttribute("AuthorizedKey", _authkey ?? string.Empty));
            string result = await _dch.GetXMLResultFromClientAuthDB(SPName.FI_USPGetEInvDetails.ToString(), gspData, TransType.GetDetails.ToString());

            if (!string.IsNullOrEmpty(result))
            {
                XElement resultXE = XElement.Parse(result);
                if (resultXE.Name.ToString() == "GSPData")
                {
                    if (resultXE.Attribute("UserName").Value != null)
                    {
                        _configData._headerData.AssignKeyValue(EInvoiceEnums.UserName.ToString(), resultXE.Attribute("UserName").Value);
                    }
                    if (resultXE.Attribute("Password").Value != null)
                    {
                        _configData._headerData.AssignKeyValue(EInvoiceEnums.Password.ToString(), resultXE.Attribute("Password").Value);
                    }
                    if (resultXE.Attribute("GSTIN").Value != null)
                    {
                        _configData._headerData.AssignKeyValue(EInvoiceEnums.GSTIN.ToString(), resultXE.Attribute("GSTIN").Value);
                    }

                    if (resultXE.Attribute("Status").Value != null)
                    {
                        // Maps the stored flag to display text: "1" gives "Active", while "0" or
                        // any other value gives "In Active".
                        if (resultXE.Attribute("Status").Value == "1")
                        {
                            _configData._headerData.AssignKeyValue(EInvoiceEnums.Status.ToString(), "Active");
                        }
                        else
                        {
                            _configData._headerData.AssignKeyValue(EInvoiceEnums.Status.ToString(), "In Active");
                        }
                    }

                    // Once a stored record has loaded, GSTIN cannot be edited on the form.
                    ReadonlyColumn(EInvoiceEnums.GSTIN.ToString());

                    // A record exists, so Update replaces SaveSettings.
                    SaveAndUpdateBtnVisibleProcess();

                }
            }
            else
            {
                // No record exists, so SaveSettings is offered and Update is hidden.
                UpdateBtnCollapsedProcess();
            }
        }

        #endregion

        #region Save And Buttons Visible Process

        /// <summary>
        /// Lookups that find no control, or find a control that is not a Button, are skipped
        /// silently, so a configuration lacking either column does not fail.
        /// </summary>
        private void SaveAndUpdateBtnVisibleProcess()
        {
            var saveSettingsControl = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "SaveSettings") as UIElement;
            if (saveSettingsControl != null)
            {
                if (saveSettingsControl is Button)
                {
                    ((Button)saveSettingsControl).Visibility = Visibility.Collapsed;
                }
            }

            var updateControl = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Update") as UIElement;
            if (updateControl != null)
            {
                if (updateControl is Button)
                {
                    ((Button)updateControl).Visibility = Visibility.Visible;
                }
            }
        }

        #endregion

        #region Update Btn Collapsed Process

        /// <summary>
        /// Mirror of SaveAndUpdateBtnVisibleProcess for the no-record case: SaveSettings becomes
        /// visible and Update is collapsed.
        /// </summary>
        private void UpdateBtnCollapsedProcess()
        {
            var saveSettingsControl = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "SaveSettings") as UIElement;
            if (saveSettingsControl != null)
            {
                if (saveSettingsControl is Button)
                {
                    ((Button)saveSettingsControl).Visibility = Visibility.Visible;
                }
            }

            var updateControl = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Update") as UIElement;
            if (updateControl != null)
            {
                if (updateControl is Button)
                {
                    ((Button)updateControl).Visibility = Visibility.Collapsed;
                }
            }
        }

        #endregion

        #region ReAdonlyColumn

        /// <summary>
        /// Makes the control bound to a header column read-only; a column with no value data or no
        /// bound element is left as is.
        /// </summary>
        private void ReadonlyColumn(string colName)
        {
            FTransValuesData tData = _configData._headerData.GetValue(colName);
            if (tData != null && tData.Element != null)
            {
                FV2DesignerHelper fh = new FV2DesignerHelper();
                fh.GetUIElementAndSetReadOnly(tData.Element);
            }
        }

        #endregion

        #region Design

        /// <summary>
        /// Builds the header controls from the current _configData and shows them as this control's
        /// content.
        /// </summary>
        private void Design()
        {
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            this.Content = mainGridPanel;
        }

        #endregion

        #region Assign EInvoice Data

        /// <summary>
        /// Fills the form from two JSON files in the application base directory: the first holds
        /// gateway and endpoint settings, the second holds login and token values. A missing file
        /// or an absent key leaves the matching form value as it was.
        /// </summary>
        private void AssignDataFromFileLocation()
        {
            string dirLocation = AppDomain.CurrentDomain.BaseDirectory;

            string jsonFilePath = dirLocation + "E_InvoiceApiSetting.json";
            string loginJsonFilePath = dirLocation + "E_InvoiceApiLoginDetails.json";

            if (File.Exists(jsonFilePath))
            {
                var jsonData = new StreamReader(jsonFilePath).ReadToEnd();
                // Parses the file text into a JObject so each setting can be looked up by its JSON
                // key.
                JObject jo = new JSONHelper().GetJObjectByString(jsonData.ToString());

                if (jo["GSPName"] != null)
                {
                    _configData._headerData.AssignKeyValue(EInvoiceEnums.GSPName.ToString(), (string)jo["GSPName"]);
                }

                if (jo["AspUserId"] != null)
                {
                    _configData._headerData.AssignKeyValue(EInvoiceEnums.ASPUserId.ToString(), (string)jo["AspUserId"]);
                }

                if (jo["AspPassword"] != null)
                {
                    _configData._headerData.AssignKeyValue(EInvoiceEnums.ASPPassword.ToString(), (string)jo["AspPassword"]);
                }

                if (jo["client_id"] != null)
                {
                    _configData._headerData.AssignKeyValue(EInvoiceEnums.ClientId.ToString(), (string)jo["client_id"]);
                }

                if (jo["client_secret"] != null)
                {
                    _configData._headerData.AssignKeyValue(EInvoiceEnums.ClientSecret.ToString(), (string)jo["client_secret"]);
                }

                if (jo["AuthUrl"] != null)
                {
                    _configData._headerData.AssignKeyValue(EInvoiceEnums.AuthURL.ToString(), (string)jo["AuthUrl"]);
                }

                if (jo["BaseUrl"] != null)
                {
                    _configData._headerData.AssignKeyValue(EInvoiceEnums.BaseURL.ToString(), (string)jo["BaseUrl"]);
                }

                if (jo["EwbByIRN"] != null)
                {
                    // The JSON key EwbByIRN is stored under the EWBURL form key.
                    _configData._headerData.AssignKeyValue(EInvoiceEnums.EWBURL.ToString(), (string)jo["EwbByIRN"]);
                }

                if (jo["CancelEwbUrl"] != null)
                {
                    _configData._headerData.AssignKeyValue(EInvoiceEnums.CancelEWBURL.ToString(), (string)jo["CancelEwbUrl"]);
                }

            }

            // The login file is read after the settings file, so its values are the last written
            // for its keys.
            if (File.Exists(loginJsonFilePath))
            {
                var jsonData = new StreamReader(loginJsonFilePath).ReadToEnd();
                JObject jo = new JSONHelper().GetJObjectByString(jsonData.ToString());

                if (jo["UserName"] != null)
                {
                    _configData._headerData.AssignKeyValue(EInvoiceEnums.UserName.ToString(), (string)jo["UserName"]);
                }

                if (jo["Password"] != null)
                {
                    _configData._headerData.AssignKeyValue(EInvoiceEnums.Password.ToString(), (string)jo["Password"]);
                }

                if (jo["GSTIN"] != null)
                {
                    _configData._headerData.AssignKeyValue(EInvoiceEnums.GSTIN.ToString(), (string)jo["GSTIN"]);
                }

                if (jo["AppKey"] != null)
                {
                    _configData._headerData.AssignKeyValue(EInvoiceEnums.AppKey.ToString(), (string)jo["AppKey"]);
                }

                if (jo["AuthToken"] != null)
                {
                    _configData._headerData.AssignKeyValue(EInvoiceEnums.AuthToken.ToString(), (string)jo["AuthToken"]);
                }

                if (jo["Sek"] != null)
                {
                    _configData._headerData.AssignKeyValue(EInvoiceEnums.SEK.ToString(), (string)jo["Sek"]);
                }

                // The token expiry arrives as E_InvoiceTokenExp and is stored under TokenExp.
                if (jo["E_InvoiceTokenExp"] != null)
                {
                    _configData._headerData.AssignKeyValue(EInvoiceEnums.TokenExp.ToString(), (string)jo["E_InvoiceTokenExp"]);
                }
            }
        }

        #endregion

        #region Button Process

        /// <summary>
        /// Dispatches header buttons by column name. The async handlers continue their awaited work
        /// after this method returns, and the base ButtonProcess result is what is returned in
        /// every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only addresses starting with "H" are treated as header columns; other addresses skip
            // the dispatch and go straight to the base.
            if (columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "SaveSettings":
                        // Save and Update share one routine; the argument only picks the success
                        // message.
                        UploadButtonProcess("Save");
                        break;
                    case "GetAuthToken":
                        GetAuthTokenProcess();
                        break;
                    case "Update":
                        UploadButtonProcess("Update");
                        break;
                    case "Refresh":
                        // Refresh re-runs the same lookup as the constructor, including the button
                        // toggle and the GSTIN lock.
                        GetDataFromLandevel();
                        break;
                }
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        #endregion

        #region Generate Button Process

        /// <summary>
        /// Fills gateway, endpoint and login fields from the client authorisation database,
        /// choosing sandbox or live details by the IsSandBox form value.
        /// </summary>
        private async void GenerateButtonProcess()
        {
            if (_configData._headerData.GetBooleanTValue(EInvoiceEnums.IsSandBox.ToString()))
            {
                XElement gspData = new XElement("Data");
                // The sandbox query sends an empty Data element; the transaction type alone
                // selects the sandbox details.
                string result = await _dch.GetXMLResultFromClientAuthDB(SPName.FI_USPGetEInvDetails.ToString(), gspData, TransType.EInvSanboxDetailRunning.ToString());

                if (!string.IsNullOrEmpty(result))
                {
                    XElement resultXE = XElement.Parse(result);

                    // For sandbox, the endpoint and login attributes all arrive on a single root
                    // element named GSPData.
                    if (resultXE.Name.ToString() == "GSPData")
                    {
                        if (resultXE.Attribute("GSPName").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EInvoiceEnums.GSPName.ToString(), resultXE.Attribute("GSPName").Value);
                        }

                        if (resultXE.Attribute("AspUserId").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EInvoiceEnums.ASPUserId.ToString(), resultXE.Attribute("AspUserId").Value);
                        }

                        if (resultXE.Attribute("AspPassword").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EInvoiceEnums.ASPPassword.ToString(), resultXE.Attribute("AspPassword").Value);
                        }

                        if (resultXE.Attribute("AuthUrl").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EInvoiceEnums.AuthURL.ToString(), resultXE.Attribute("AuthUrl").Value);
                        }

                        if (resultXE.Attribute("BaseUrl").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EInvoiceEnums.BaseURL.ToString(), resultXE.Attribute("BaseUrl").Value);
                        }

                        if (resultXE.Attribute("EwbByIRN").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EInvoiceEnums.EWBURL.ToString(), resultXE.Attribute("EwbByIRN").Value);
                        }

                        if (resultXE.Attribute("CancelEwbUrl").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EInvoiceEnums.CancelEWBURL.ToString(), resultXE.Attribute("CancelEwbUrl").Value);
                        }

                        if (resultXE.Attribute("UserName").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EInvoiceEnums.UserName.ToString(), resultXE.Attribute("UserName").Value);
                        }

                        if (resultXE.Attribute("Password").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EInvoiceEnums.Password.ToString(), resultXE.Attribute("Password").Value);
                        }

                        if (resultXE.Attribute("GSTIN").Value != null)
                        {
                            _configData._headerData.AssignKeyValue(EInvoiceEnums.GSTIN.ToString(), resultXE.Attribute("GSTIN").Value);
                        }

                    }
                }
            }
            else
            {
                XElement gspData = new XElement("Data");
                string result = await _dch.GetXMLResultFromClientAuthDB(SPName.FI_USPGetEInvDetails.ToString(), gspData, TransType.EInvLiveDetailRunning.ToString());

                if (!string.IsNullOrEmpty(result))
                {
                    XElement resultXE = XElement.Parse(result);

                    // For live, endpoint details come as child elements named EInvoiceData; when
                    // several are present, each one overwrites the previous values, so the last
                    // one wins.
                    foreach (var rootEle in resultXE.Elements())
                    {
                        if (rootEle.Name.ToString() == "EInvoiceData")
                        {
                            if (rootEle.Attribute("GSPName").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EInvoiceEnums.GSPName.ToString(), rootEle.Attribute("GSPName").Value);
                            }

                            if (rootEle.Attribute("AspUserId").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EInvoiceEnums.ASPUserId.ToString(), rootEle.Attribute("AspUserId").Value);
                            }

                            if (rootEle.Attribute("AspPassword").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EInvoiceEnums.ASPPassword.ToString(), rootEle.Attribute("AspPassword").Value);
                            }

                            if (rootEle.Attribute("Client_Id").Value != null)
                            {
                                // Casting the attribute to string yields its value, the same text
                                // the other branches read through Value.
                                _configData._headerData.AssignKeyValue(EInvoiceEnums.ClientId.ToString(), (string)rootEle.Attribute("Client_Id"));
                            }

                            if (rootEle.Attribute("Client_Secret").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EInvoiceEnums.ClientSecret.ToString(), rootEle.Attribute("Client_Secret").Value);
                            }

                            if (rootEle.Attribute("AuthUrl").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EInvoiceEnums.AuthURL.ToString(), rootEle.Attribute("AuthUrl").Value);
                            }

                            if (rootEle.Attribute("BaseUrl").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EInvoiceEnums.BaseURL.ToString(), rootEle.Attribute("BaseUrl").Value);
                            }

                            if (rootEle.Attribute("EwbByIRN").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EInvoiceEnums.EWBURL.ToString(), rootEle.Attribute("EwbByIRN").Value);
                            }

                            if (rootEle.Attribute("CancelEwbUrl").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EInvoiceEnums.CancelEWBURL.ToString(), rootEle.Attribute("CancelEwbUrl").Value);
                            }

                        }
                    }

                    // The live login is looked up by machine and database id, not by the
                    // authorised key that GetDataFromLandevel uses.
                    XElement gspLiveData = new XElement("GSPData"
                        , new XAttribute("MachineId", LoginUserSession._serverMachineId)
                        , new XAttribute("DataBaseId", LoginUserSession._databaseId));
                    string gspLiveResult = await _dch.GetXMLResultFromClientAuthDB(SPName.FI_USPGetEInvDetails.ToString(), gspLiveData, TransType.GetDetails.ToString());

                    // The login fields are overwritten only when this second lookup returns a
                    // GSPData root; otherwise the live endpoint values stay with whatever login
                    // was already on the form.
                    if (!string.IsNullOrEmpty(gspLiveResult))
                    {
                        XElement resultGSPDetailXE = XElement.Parse(gspLiveResult);

                        if (resultGSPDetailXE.Name.ToString() == "GSPData")
                        {
                            if (resultGSPDetailXE.Attribute("UserName").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EInvoiceEnums.UserName.ToString(), resultGSPDetailXE.Attribute("UserName").Value);
                            }

                            if (resultGSPDetailXE.Attribute("Password").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EInvoiceEnums.Password.ToString(), resultGSPDetailXE.Attribute("Password").Value);
                            }

                            if (resultGSPDetailXE.Attribute("GSTIN").Value != null)
                            {
                                _configData._headerData.AssignKeyValue(EInvoiceEnums.GSTIN.ToString(), resultGSPDetailXE.Attribute("GSTIN").Value);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Upload Button Process

        /// <summary>
        /// Saves the form's login remotely and then locally. A remote call that returns text ends
        /// the method with no local write and no message, and so does a non-empty result from the
        /// local batch.
        /// </summary>
        private async void UploadButtonProcess(string type)
        {            
            // The condition uses OR, so a single filled field is enough to proceed; for example,
            // GSTIN alone with an empty user name and password passes this check.
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(EInvoiceEnums.UserName.ToString())) ||
                !string.IsNullOrEmpty(_configData._headerData.GetStringTValue(EInvoiceEnums.Password.ToString())) ||
                !string.IsNullOrEmpty(_configData._headerData.GetStringTValue(EInvoiceEnums.GSTIN.ToString())))
            {               

                // Both values come from the constructor lookups; either being null stops the save
                // before any XML is built.
                if (_dbName == null || _authkey == null)
                {
                    _msgh.MessageBox(MessageType.Information, "Company name or authorised key not found.");
                    return;
                }

                // Status is always sent as 0 on save.
                XElement clientXE = new XElement("GSPData"
                    , new XAttribute("CompanyName", _dbName)
                    , new XAttribute("AuthorizedKey", _authkey)
                    , new XAttribute("GSTIN", _configData._headerData.GetStringTValue(EInvoiceEnums.GSTIN.ToString()))
                    , new XAttribute("MachineId", LoginUserSession._serverMachineId)
                    , new XAttribute("UserName", _configData._headerData.GetStringTValue(EInvoiceEnums.UserName.ToString()))
                    , new XAttribute("Password", _configData._headerData.GetStringTValue(EInvoiceEnums.Password.ToString()))
                    , new XAttribute("Status", 0));



                // An empty reply from the remote write is what counts as success here, and only
                // then is the local table touched.
                if (string.IsNullOrEmpty(await _dch.GetXMLResultFromClientAuthDB(SPName.FI_USPGetEInvDetails.ToString(), clientXE, TransType.Update.ToString())))
                {

                    StringBuilder _savedQry = new StringBuilder();

                    // The delete removes every row before the insert, so the table is left holding
                    // exactly the one login just entered.
                    string deleteQry = "Delete from dbo.GSP_EInvoiceAPILoginDetails";

                    // Each value passes through EscapeSqlValue before concatenation; a null value
                    // comes through as an empty quoted string, because C# concatenation renders
                    // null as empty text.
                    string FromClientFormQry = "Insert Into dbo.GSP_EInvoiceAPILoginDetails(UserName,Password,GSTIN) Values('" + EscapeSqlValue(_configData._headerData.GetStringTValue(EInvoiceEnums.UserName.ToString())) + "','" + EscapeSqlValue(_configData._headerData.GetStringTValue(EInvoiceEnums.Password.ToString())) + "','" + EscapeSqlValue(_configData._headerData.GetStringTValue(EInvoiceEnums.GSTIN.ToString())) + "')";

                    _savedQry.AppendLine(deleteQry);
                    _savedQry.AppendLine(FromClientFormQry);


                    // The delete and insert go to the database together as one two-line batch, and
                    // an empty result is read as success.
                    var result = new GetDataBaseResultHelper().GetResultFromDB(_savedQry.ToString());

                    if (string.IsNullOrEmpty(result))
                    {
                        // Records the GSPData element that was sent remotely, under the
                        // EInvoiceAPISettings menu id.
                        new MstListHelper().SaveFScreenSaveHistory(Convert.ToInt32(Enums.MenuItemId.EInvoiceAPISettings), clientXE, "");

                        if (type == "Save")
                        {
                            _msgh.MessageBox(MessageType.Information, "Setup saved successfully.");
                        }
                        else if (type == "Update")
                        {
                            _msgh.MessageBox(MessageType.Information, "Setup updated successfully.");
                        } 
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Enter Valid Fields");
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// "A'B" becomes "A''B"; null is returned as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        #region Get Auth Token Process

        /// <summary>
        /// Asks the e-invoice helper for its status and then for an auth token, in that order. The
        /// token call runs only if the status call finishes without throwing.
        /// </summary>
        private async void GetAuthTokenProcess()
        {
            try
            {
                EInvHelper einv = new EInvHelper(string.Empty);

                await einv.GetEInvStatus(string.Empty);

                await einv.GetAuthToken();
            }
            catch
            {
            }
        }
        #endregion
    }
}
