/*
 * Runs a configurable master-record entry screen built on ModifyMastersUC. It builds its layout
 * from screen configuration, limits what can be typed into phone and GST boxes, fills header
 * fields from GSTIN and EFRIS lookups and from the "same as address" checkbox, and validates and
 * saves the record. Most handlers read and write the same header dictionary,
 * baseMstUC._configData._headerData. The base class calls the overridden load, button, checkbox
 * and save hooks. On save, SaveMaster runs ValidateMaster, then CreateCustomerForZRA, and only
 * then executes the SQL batch it has built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using TellaDex.Helpers;

using ZenviRex.MastersData;
using CalroVio.Enums;
using ZenviRex.OtherViews;
using ZenviRex.Controls;
using ZenviRex.Views;
using BelveLin.Helpers;
using System.Data;
using ZenviRex.Enums;
using CalveRel.Constants;
using System.Net.Http;
using System.Threading.Tasks;
using FI_SessionLib.Constants;
using ZenviRex.Helpers;

namespace LanvaTo.Masters
{
    public class AgentsMstUC : ModifyMastersUC
    {
        /// <summary>
        /// Created in the constructor and used there to apply role-specific screen configuration
        /// and the base H0 configuration.
        /// </summary>
        FMstApplyScreenConfigHelper conHelp;
               
        /// <summary>
        /// Maximum digit count for the phone-style text boxes. It is read once in the constructor,
        /// and 10 is used when the helper returns 0.
        /// </summary>
        int mobileNoValidate;

        public AgentsMstUC(FI_SessionLib.Constants.LandevelMenuItemData fmData, bool systemDesign) : base(fmData, true)
        {
            FMstFeaturesData configDataMain;

            MstScreenConfigData mstcf = new MstScreenConfigData();
            // Loads the column and feature configuration for this master type. Everything created
            // below is built from it, so it must come first.
            configDataMain = mstcf.GetMastersColumns(fmData, new FMstFeaturesData(), this, MasterTypeId);
                        
            // baseMstUC wraps the same configuration, and its _configData._headerData is the
            // record that the validation, save and lookup handlers operate on.
            baseMstUC = new FIBaseMstUC(this.MasterTypeId, configDataMain, this);
                       
            conHelp = new FMstApplyScreenConfigHelper();
            conHelp.ApplyConfiguration(this.MasterTypeId, FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, configDataMain, this);

            List<FMstColumnPropertiesData> colsList = _fdh.GetPropertiesColsList(configDataMain);

            var systemDefinedColumns = new ModifyMasterDesign(this);
            // Adds the system-defined columns to _configData before the H0 configuration is merged
            // and before Design renders the layout. Building the grid earlier would leave those
            // columns out.
            systemDefinedColumns.GetSystemDefinedColumns(_configData, colsList, MasterTypeId);
            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);
            this.Design();

            // For example, a helper value of 12 allows 12 digits, while 0 falls back to 10 below.
            mobileNoValidate = new TellaDex.Helpers.CommonHelper().GetMobileNoDigits();
            if(mobileNoValidate == 0)
            {
                mobileNoValidate = 10;
            }
        }
        private void Design()
        {
            // The helper turns the final _configData into a grid, which replaces the whole content
            // of this control.
            CustomGrid cgrid = _dh.MstDesignProcess(_configData);
            cgrid.Margin = new Thickness(10);
            this.Content = cgrid;
        }
        private void MobileNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true swallows the keystroke. Any non-numeric character blocks the
            // input before the length rule is checked.
            e.Handled = !AreAllValidNumericChars(e.Text);
            if (!e.Handled)
            {
                e.Handled = ValidationOnMobileNoLength(sender as TextBox);
            }
        }
        private bool AreAllValidNumericChars(string str)
        {
            // Returns true when every character passes Char.IsNumber, and an empty string counts
            // as all numeric. IsNumber also accepts non-ASCII numeric characters, not just '0' to
            // '9'.
            foreach (char c in str)
            {
                if (!Char.IsNumber(c)) return false;
            }

            return true;
        }
        private bool ValidationOnMobileNoLength(TextBox txtb)
        {
            // Returns true (block) only when the box already holds mobileNoValidate or more
            // characters and nothing is selected. With a limit of 10, "98765" accepts another
            // digit, but a 10-character text does not, unless part of it is selected, because
            // typing then replaces the selection. A null sender also returns true.
            if (txtb != null)
            {
                if (txtb.Text.Length < mobileNoValidate)
                {
                    return false;
                }
                if (txtb.SelectedText.Length > 0)
                {
                    return false;
                }
            }

            return true;
        }
        private void GST_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // AreAllValidAlphaNumericChars returns true when the text is not purely ASCII letters
            // and digits, so a character such as '-' or a space is blocked here.
            e.Handled = AreAllValidAlphaNumericChars(e.Text);

            if (!e.Handled)
            {
                // Once the input is alphanumeric, the length rule blocks further typing after 15
                // characters unless text is selected.
                e.Handled = ValidationOnGSTNoLength(sender as TextBox);
            }
        }
        private bool AreAllValidAlphaNumericChars(string str)
        {
            // The pattern allows zero or more characters, so an empty input string matches and is
            // not blocked.
            Regex r = new Regex("^[a-zA-Z0-9]*$");

            if (!r.IsMatch(str))
            {
                return true;
            }

            return false;
        }
        private bool ValidationOnGSTNoLength(TextBox txtb)
        {
            if (txtb != null)
            {
                // Same rule as the phone check, with a fixed limit of 15 characters.
                if (txtb.Text.Length < 15)
                {
                    return false;
                }
                if (txtb.SelectedText.Length > 0)
                {
                    return false;
                }
            }

            return true;
        }       
        private bool GSTNumberValidation(FMstDynamicData headerData)
        {
            // A missing or empty GST passes. A GST that is not 15 characters long shows an error
            // and fails.
            if (headerData._MyDict.ContainsKey(FMstCols.GST.ToString()))
            {
                if (!string.IsNullOrEmpty(headerData.GetStringTValue(FMstCols.GST.ToString())))
                {
                    string kCode;
                    if (headerData.GetStringTValue(FMstCols.GST.ToString()).Length.Equals(15))
                    {
                        // With 15 characters, the selected State name must start with the first
                        // two GST characters. For example, GST "27AAAAA0000A1Z5" requires a state
                        // name starting "27". When there is no State column or no state is
                        // selected (Id not above 0), the GST is accepted.
                        if (headerData._MyDict.ContainsKey(FMstCols.State.ToString()))
                        {
                            if (headerData.GetCMDTValue(FMstCols.State.ToString()).Id > 0)
                            {
                                kCode = headerData.GetStringTValue(FMstCols.GST.ToString()).Substring(0, 2);
                                if (headerData.GetCMDTValue(FMstCols.State.ToString()).Name.StartsWith(kCode))
                                {
                                    return true;
                                }
                                else
                                {
                                    new FI_MessageLib.Helper.MSGHelper().MessageBox(CalroVio.Enums.MessageType.Error, "State not valid for given GST. \n Please select valid state for given GST.");
                                    return false;
                                }
                            }
                        }
                        return true;
                    }
                    else
                    {
                        new FI_MessageLib.Helper.MSGHelper().MessageBox(CalroVio.Enums.MessageType.Error, "GST length should be equal to 15 digits.");
                        return false;
                    }
                }
            }
            return true;
        }        
        public override bool ValidateMaster(FMstFeaturesData baseMstUCConfigData, FMstDynamicData baseMstucheaderData)
        {
            // The base validation and the GST/state check must both pass before the registration
            // type is set and the mobile number is checked. Because of &&, a failing base
            // validation skips the GST check and its message.
            if (base.ValidateMaster(baseMstUCConfigData, baseMstucheaderData) && GSTNumberValidation(baseMstucheaderData))
            {
                // Sets GSTRegTypeId in the header record before save, so the saved record carries
                // a registration type derived from the GST field.
                AssignRegTypeToCustomer(baseMstucheaderData);
                // The mobile number is read from the config's own _headerData rather than from the
                // second parameter. An empty number passes, and a non-empty one must pass
                // MobileNoValidation.
                string mobileNo = baseMstUCConfigData._headerData.GetStringTValue(FCols.MobileNo.ToString());
                if (!String.IsNullOrEmpty(mobileNo))
                {
                    if (new CommonHelper().MobileNoValidation(mobileNo))
                        return true;
                }
                else
                    return true;
            }
            return false;
        }
        public override int SaveMaster()
        {
            return SaveProcess();
        }       
        private int SaveProcess()
        {
            // Returns 1 only when validation passes, a positive master id is issued, the optional
            // ZRA step succeeds and the SQL batch runs without an error string. Every other path
            // returns 0.
            if (baseMstUC != null)
            {
                if (ValidateMaster(baseMstUC._configData, baseMstUC._configData._headerData))
                {                    
                    long masterId = new TellaDex.Helpers.MstListHelper().GetMasterId();
                    if (masterId > 0)
                    {
                        // The code-generation SQL is built from the header data before the main
                        // save query, and it is appended last so it runs after the insert in the
                        // same batch.
                        string mstCodeAutoGenerationQuery = new LanvaTo.Masters.Helpers.MstCodeHelper().GetMstCodeAutoGenerationQuery(baseMstUC._configData._headerData, FMData.MenuItemId);
                        string querycmd = _viewModel.GetMstSaveQuery(masterId, baseMstUC._configData, MasterTypeId);
                        if (MasterTypeId.Equals(Convert.ToInt32(MstTypeId._1101)))
                        {
                            querycmd = querycmd + Environment.NewLine;
                            // Adds a row to dbo.MstBranchId using the next id. If the table is
                            // empty the id is 11, and if the current maximum is 14 the new row
                            // gets 15. The fixed values 1101 and the new masterId complete the
                            // row.
                            querycmd = querycmd + "Insert into dbo.MstBranchId values(ISNULL((select Max(BranchId) +1 from dbo.MstBranchId),11),1101,1101," + masterId.ToString() + ")";
                        }
                        querycmd = querycmd + Environment.NewLine;
                        querycmd = querycmd + mstCodeAutoGenerationQuery;

                        // CreateCustomerForZRA runs first. If it returns false, && skips the
                        // database batch entirely. ExecuteQueryFromDB returning an empty string is
                        // treated as success.
                        if (CreateCustomerForZRA(masterId) && string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(querycmd)))                            
                        {
                            new FI_MessageLib.Helper.MSGHelper().MessageBox(CalroVio.Enums.MessageType.Error, "Master Created Successfully.");
                            // Clears the form after a successful save, so the next entry starts
                            // empty.
                            ClearMasterProcess();
                            return 1;
                        }
                    }
                }
            }
            return 0;
        }       
        public override int EditMaster(long mstId)
        {
            // Lets the base class load the record first, then may disable TIN for an existing id.
            // The method always returns 0 whatever the base returns.
            base.EditMaster(mstId);
            if (mstId > 0)
            {
                AccountIsTransact(mstId, FTabs.General.ToString());
            }

            return 0;
        }
        public override void HeaderPopupOtherFunctionality(long mstId, string address)
        {
            // Reuses the TIN lock logic when a header popup opens. Only a call for the General tab
            // can lock it.
            if (mstId > 0)
            {
                AccountIsTransact(mstId, address);
            }
        }
        private void AccountIsTransact(long mstId, string address)
        {
            // TIN is locked only when ZRA smart-invoice validation is on, the master is Parties or
            // FIAgents, and the address is the General tab.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                if ((this.MasterTypeId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.Parties)) || this.MasterTypeId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FIAgents))))
                {
                    if (address.Equals(FTabs.General.ToString()))
                    {
                        // The batch returns "1" when any FHeader row references this account id
                        // and "0" otherwise. mstId is inserted as a number through string.Format.
                        string sSql = string.Format("if exists(select AccountId From dbo.FHeader where AccountId = {0})\r\n" +
                                "Begin\r\n" +
                                "select 1;\r\n" +
                                "end\r\n" +
                                "else\r\n" +
                                "begin\r\n" +
                                "select 0;\r\n" +
                                "end", mstId);

                        string result = new GetDataBaseResultHelper().GetResultFromDB(sSql);

                        // A referenced account gets its TIN text box disabled, if that column
                        // exists and its element is a TextBox. Otherwise the box is left as it is.
                        if (result != null && result == "1")
                        {
                            List<FMstColumnPropertiesData> kgpColCollList = baseMstUC._configData.HeaderColsList.Where(x => x.ColumnName.Equals(MstColumns.MstColNames.TIN.ToString())).ToList();
                            if (kgpColCollList != null && kgpColCollList.Count > 0 && kgpColCollList[0].Element != null && kgpColCollList[0].Element is TextBox)
                            {
                                (kgpColCollList[0].Element as TextBox).IsEnabled = false;
                            }
                        }
                    }
                }
            }
        }
        private void AssignRegTypeToCustomer(FMstDynamicData headerData)
        {
            
            // Does nothing when the record has no GST column. An empty GST always sets
            // UnRegistered. A non-empty GST sets Registered only when no type has been chosen yet
            // (Id 0), so a type the user already picked is kept.
            if (headerData._MyDict.ContainsKey(FMstCols.GST.ToString()))
            {
                if (string.IsNullOrEmpty(headerData.GetStringTValue(FMstCols.GST.ToString())))
                {
                    CommonMstData kCommonMstData = new CommonMstData();
                    kCommonMstData.Id = Convert.ToInt64(MstIdsEnum.UnRegistered);
                    headerData.AssignKeyValue(MstColumns.MstColNames.GSTRegTypeId.ToString(), kCommonMstData);
                }
                else
                {
                    if (!string.IsNullOrEmpty(headerData.GetStringTValue(FMstCols.GST.ToString())))
                    {
                        if (headerData.GetCMDTValue(MstColumns.MstColNames.GSTRegTypeId.ToString()).Id == 0)
                        {
                            CommonMstData kCommonMstData = new CommonMstData();
                            kCommonMstData.Id = Convert.ToInt64(MstIdsEnum.Registered);
                            headerData.AssignKeyValue(MstColumns.MstColNames.GSTRegTypeId.ToString(), kCommonMstData);
                        }
                    }
                    
                }
            }
        }
        public override int HButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null && rowData != null)
            {
                // The row is cast with as, so a row that is not FMstDynamicData reaches
                // GSTValidateProcess as null.
                FMstDynamicData rowdata = rowData as FMstDynamicData;

                // Only the General tab's columns trigger the extra button handling; the base
                // handler always runs afterwards.
                if (columnData.Address == FTabs.FGeneralDetails.ToString())
                {
                    switch (columnData.ColumnName)
                    {                        
                        case nameof(MstColumns.MstColNames.EFRISSearch):
                            EFRISSearchButtonProcess();
                            break;
                        case nameof(MstColumns.MstColNames.GSTValidate):
                            // Validate and re-validate buttons run the same lookup.
                            // GSTValidateEnableDisableProcess decides which of the two buttons is
                            // visible.
                            GSTValidateProcess(rowdata);
                            break;
                        case nameof(MstColumns.MstColNames.GSTReValidate):
                            GSTValidateProcess(rowdata);
                            break;
                        default:
                            break;
                    }
                }
            }
            // The base handler still runs for every button, including those handled above, and its
            // return value is passed through.
            return base.HButtonProcess(sender, columnData, rowData, configData);
        }

        private void EFRISSearchButtonProcess()
        {
            // A fresh empty menu-item context is passed. Fields are copied only when the window
            // reports OKClicked.
            LanvaTo.Masters.EFRISHelper.EFRISTaxPayerDetailsWin win = new LanvaTo.Masters.EFRISHelper.EFRISTaxPayerDetailsWin(new FI_SessionLib.Constants.LandevelMenuItemData());
            if(win._win.OKClicked)
            {
                // The window's TIN, legalName, contactNumber and taxpayerType values overwrite
                // TIN, Name, MobileNo and TaxpayerType in the shared header record.
                baseMstUC._configData._headerData.AssignKeyValue(FMstCols.TIN.ToString(), win._configData._headerData.GetStringTValue("TIN"));
                baseMstUC._configData._headerData.AssignKeyValue(FMstCols.Name.ToString(), win._configData._headerData.GetStringTValue("legalName"));
                baseMstUC._configData._headerData.AssignKeyValue(FMstCols.MobileNo.ToString(), win._configData._headerData.GetStringTValue("contactNumber"));

                baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.TaxpayerType.ToString(), win._configData._headerData.GetStringTValue("taxpayerType"));
            }
        }

        private void GSTValidateProcess(FMstDynamicData rowData)
        {
            if(!string.IsNullOrEmpty(rowData.GetStringTValue(FMstCols.GST.ToString())))
            {
                // The task returned by SearchGSTIN is not awaited. This method returns once the
                // lookup reaches its first pending await, and the results are applied later on the
                // continuation.
                SearchGSTIN(rowData);
            }
            else
            {
                new FI_MessageLib.Helper.MSGHelper().MessageBox(CalroVio.Enums.MessageType.Error, "Please Enter GST.");
            }
        }

        public async Task<string> SearchGSTIN(FMstDynamicData rowData)
        {
            // The same empty and 15-character checks as GSTNumberValidation run here, each with
            // its own message, before any network call.
            if (!string.IsNullOrEmpty(rowData.GetStringTValue(FMstCols.GST.ToString())))
            {
                if (rowData.GetStringTValue(FMstCols.GST.ToString()).Length == 15)
                {
                    try
                    {

                        string getGst = rowData.GetStringTValue(FMstCols.GST.ToString());
                        string apiURL = "https://deprecatedgstapi.charteredinfo.com/commonapi/v1.1/";

                        string actionType = "TP";

                        // The request query string carries the session's ASP id and password, the
                        // action type, and the entered GSTIN as both Gstin and SearchGstin.
                        string ipAddress = apiURL + "search?aspid=" + LoginUserSession.TaxProASPId + "&password=" + LoginUserSession.TaxProASPPwd + "&Action=" + actionType + "&Gstin=" + getGst + "&SearchGstin=" + getGst;

                        // A new HttpClient is created per lookup and disposed when the block ends.
                        using (HttpClient client = new HttpClient())
                        {

                            var response = await client.GetAsync(ipAddress);

                            // A non-success HTTP status shows the status code. A successful but
                            // empty body does nothing.
                            if (response.IsSuccessStatusCode)
                            {
                                var result = await response.Content.ReadAsStringAsync();

                                if (!string.IsNullOrEmpty(result))
                                {
                                    // The raw response text is handed to SearchGSTINUC. Fields are
                                    // copied back only when the user confirms with OK.
                                    SearchGSTINUC win = new SearchGSTINUC(this, result);

                                    if (win.cwin.OKClicked)
                                    {
                                        rowData.AssignKeyValue(MstColumns.MstColNames.TradeName.ToString(), win._configData._headerData.GetStringTValue(MstColumns.MstColNames.TradeName.ToString()));
                                        rowData.AssignKeyValue(FMstCols.Name.ToString(), win._configData._headerData.GetStringTValue(MstColumns.MstColNames.LegalNameofBusiness.ToString()));
                                        // Trade name, legal name (into Name), GST, address lines,
                                        // city, PIN, state and registration type all come from the
                                        // confirmed window. Setting GSTValid to 1 later causes the
                                        // re-validate button to be shown instead of validate.
                                        rowData.AssignKeyValue(FMstCols.GST.ToString(), win._configData._headerData.GetStringTValue(MstColumns.MstColNames.GST.ToString()));
                                        rowData.AssignKeyValue(FMstCols.Address1.ToString(), win._configData._headerData.GetStringTValue(MstColumns.MstColNames.Address1.ToString()));
                                        rowData.AssignKeyValue(FMstCols.Address2.ToString(), win._configData._headerData.GetStringTValue(MstColumns.MstColNames.Address2.ToString()));
                                        rowData.AssignKeyValue(FMstCols.Address3.ToString(), win._configData._headerData.GetStringTValue(MstColumns.MstColNames.Address3.ToString()));
                                        rowData.AssignKeyValue(FMstCols.City.ToString(), win._configData._headerData.GetStringTValue(MstColumns.MstColNames.City.ToString()));
                                        rowData.AssignKeyValue(FMstCols.PIN.ToString(), win._configData._headerData.GetStringTValue(MstColumns.MstColNames.PIN.ToString()));
                                        rowData.AssignKeyValue(FMstCols.State.ToString(), win._configData._headerData.GetCMDTValue(MstColumns.MstColNames.State.ToString()));
                                        rowData.AssignKeyValue(MstColumns.MstColNames.GSTRegTypeId.ToString(), win._configData._headerData.GetCMDTValue(MstColumns.MstColNames.GSTRegTypeId.ToString()));
                                        rowData.AssignKeyValue(MstColumns.MstColNames.GSTValid.ToString(), 1);
                                    }
                                }
                            }
                            else
                            {
                                new FI_MessageLib.Helper.MSGHelper().MessageBox(CalroVio.Enums.MessageType.Error, string.Format("GSTIN invalid. Please enter valid GSTIN. \n \n {0}", response.StatusCode));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the request or from the lookup window is reported
                        // with the same connection message and its text.
                        new FI_MessageLib.Helper.MSGHelper().MessageBox(CalroVio.Enums.MessageType.Error, "Please check your internet connection. \n " + ex.Message.ToString());                        
                    }                    
                }
                else
                {
                    new FI_MessageLib.Helper.MSGHelper().MessageBox(CalroVio.Enums.MessageType.Error, "GSTIN length should be equal to 15 digits.");
                }
            }
            else
            {
                new FI_MessageLib.Helper.MSGHelper().MessageBox(CalroVio.Enums.MessageType.Error, "Please Enter GSTIN.");
            }

            // Every path returns an empty string. Results reach the form only through rowData.
            return string.Empty;
        }

        public override int HCheckBoxProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null && rowData != null)
            {
                FMstDynamicData rowdata = rowData as FMstDynamicData;
                // Only the SameAsAddress checkbox has extra handling here. The base handler runs
                // for every checkbox.
                if (columnData.ColumnName == MstColumns.MstColNames.SameAsAddress.ToString())
                {
                    SameAsButtonProcess(rowdata);
                }
            }
            return base.HCheckBoxProcess(sender, columnData, rowData, configData);
        }
        private void SameAsButtonProcess(FMstDynamicData headerData)
        {
            // Copies the address and contact fields of the passed record into the matching
            // DL-prefixed fields of the shared header record. State is copied as a master object,
            // not as text. Empty source values overwrite the DL fields too.
            baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.DLAddress1.ToString(), headerData.GetStringTValue(FMstCols.Address1.ToString()));
            baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.DLAddress2.ToString(), headerData.GetStringTValue(FMstCols.Address2.ToString()));
            baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.DLAddress3.ToString(), headerData.GetStringTValue(FMstCols.Address3.ToString()));
            baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.DLCity.ToString(), headerData.GetStringTValue(FMstCols.City.ToString()));
            baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.DLState.ToString(), headerData.GetCMDTValue(FMstCols.State.ToString()));
            baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.DLCountry.ToString(), headerData.GetStringTValue(FMstCols.Country.ToString()));
            baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.DLPIN.ToString(), headerData.GetStringTValue(FMstCols.PIN.ToString()));
            baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.DLMobileNo.ToString(), headerData.GetStringTValue(FMstCols.MobileNo.ToString()));
            baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.DLAltMobileNo.ToString(), headerData.GetStringTValue(FMstCols.AltMobileNo.ToString()));
            baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.DLOfficeNo.ToString(), headerData.GetStringTValue(FMstCols.OfficeNo.ToString()));
            baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.DLResidenceNo.ToString(), headerData.GetStringTValue(FMstCols.ResidenceNo.ToString()));
            baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.DLContactPerson.ToString(), headerData.GetStringTValue(FMstCols.ContactPerson.ToString()));
            baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.DLEmail.ToString(), headerData.GetStringTValue(FMstCols.Email.ToString()));
            baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.DLAltEmail.ToString(), headerData.GetStringTValue(FMstCols.AltEmail.ToString()));
        }

        /// <summary>
        /// Set when the Parties group default was filled from branch preferences. SaveConfiguration
        /// uses it to clear that default again before saving configuration.
        /// </summary>
        private bool partyGroupValueAssignedFromMaster;
        public override void ModifyMastersUC_Loaded1(object sender, RoutedEventArgs e)
        {
            // The branch group default is applied to the column list before the base load logic
            // runs.
            AssignBranchWisePartyGroups(baseMstUC._configData.HeaderColsList);
            base.ModifyMastersUC_Loaded1(sender, e);            
        }
        private void AssignBranchWisePartyGroups(List<FMstColumnPropertiesData> colsList)
        {
            if (this.MasterTypeId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.Parties)))
            {
                // Runs only for Parties and only when the user has exactly one required branch.
                // With two or more branches no default group is set.
                if (LoginUserSession._userRequiredBranchesList.Count == 1 && colsList != null && colsList.Count > 0)
                {
                    DataTable branchWiseAccountPreferencesdatatable = new TellaDex.Helpers.TransConfigHelper().GetBranchPreferencesInBranchSelectionChanged(LoginUserSession._userRequiredBranchesList[0].BranchId);
                    // The preference table must have at least one row and a SalesPartyGroupId
                    // column. The first row's value is used.
                    if (branchWiseAccountPreferencesdatatable != null && branchWiseAccountPreferencesdatatable.Rows.Count > 0 && branchWiseAccountPreferencesdatatable.Columns.Contains("SalesPartyGroupId") && branchWiseAccountPreferencesdatatable.Rows[0]["SalesPartyGroupId"] != null)
                    {
                        string sGroupId = branchWiseAccountPreferencesdatatable.Rows[0]["SalesPartyGroupId"].ToString();

                        FMstColumnPropertiesData kColPropData = colsList.Where(x => x.ColumnName.Equals(FMstCols.ParentId.ToString())).FirstOrDefault();
                        // An existing GroupValue is never overwritten, so repeated calls from both
                        // load hooks change nothing after the first one.
                        if (kColPropData != null && string.IsNullOrEmpty(kColPropData.GroupValue))
                        {
                            kColPropData.GroupValue = sGroupId;
                            partyGroupValueAssignedFromMaster = true;
                        }
                    }
                }
            }
        }
        public override void BaseMstUCLoadedEventProcess(ZenviRex.MastersData.FMstFeaturesData configData, MstDesignType mstDesignType)
        {
            AssignBranchWisePartyGroups(configData.HeaderColsList);            
            // Toggles the GST validate and re-validate buttons from the record's GSTValid value
            // before the input handlers are wired.
            GSTValidateEnableDisableProcess(configData);
            if (mstDesignType == MstDesignType.Modify)
            {
                // In Modify mode the SameAsAddress checkbox is disabled, so the copy can be
                // triggered only while creating a record.
                object controlBySameAsAddress = _dh.GetControlByColumnName(configData.HeaderColsList.ToArray(), MstColumns.MstColNames.SameAsAddress.ToString());
                if (controlBySameAsAddress != null)
                {
                    if (controlBySameAsAddress is CheckBox)
                    {
                        (controlBySameAsAddress as CheckBox).IsEnabled = false;
                    }
                }
            }
            // Six phone-style columns share the digit handler: MobileNo, AltMobileNo, DLMobileNo,
            // DLAltMobileNo, OfficeNo and DLOfficeNo. Each is wired only if its control exists and
            // is a TextBox.
            object controlByMobileNo = _dh.GetControlByColumnName(configData.HeaderColsList.ToArray(), MstColumns.MstColNames.MobileNo.ToString());
            if (controlByMobileNo != null)
            {
                if (controlByMobileNo is TextBox)
                {
                    (controlByMobileNo as TextBox).PreviewTextInput += MobileNo_PreviewTextInput;
                }
            }
            object controlByAltMI = _dh.GetControlByColumnName(configData.HeaderColsList.ToArray(), MstColumns.MstColNames.AltMobileNo.ToString());
            if (controlByAltMI != null)
            {
                if (controlByAltMI is TextBox)
                {
                    (controlByAltMI as TextBox).PreviewTextInput += MobileNo_PreviewTextInput;
                }
            }
            object controlByDlmobile = _dh.GetControlByColumnName(configData.HeaderColsList.ToArray(), MstColumns.MstColNames.DLMobileNo.ToString());
            if (controlByDlmobile != null)
            {
                if (controlByDlmobile is TextBox)
                {
                    (controlByDlmobile as TextBox).PreviewTextInput += MobileNo_PreviewTextInput;
                }
            }
            object controlByDLAltMI = _dh.GetControlByColumnName(configData.HeaderColsList.ToArray(), MstColumns.MstColNames.DLAltMobileNo.ToString());
            if (controlByDLAltMI != null)
            {
                if (controlByDLAltMI is TextBox)
                {
                    (controlByDLAltMI as TextBox).PreviewTextInput += MobileNo_PreviewTextInput;
                }
            }
            object controlByOfficeNo = _dh.GetControlByColumnName(configData.HeaderColsList.ToArray(), MstColumns.MstColNames.OfficeNo.ToString());
            if (controlByOfficeNo != null)
            {
                if (controlByOfficeNo is TextBox)
                {
                    (controlByOfficeNo as TextBox).PreviewTextInput += MobileNo_PreviewTextInput;
                }
            }
            object controlByDLOfficeNo = _dh.GetControlByColumnName(configData.HeaderColsList.ToArray(), MstColumns.MstColNames.DLOfficeNo.ToString());
            if (controlByDLOfficeNo != null)
            {
                if (controlByDLOfficeNo is TextBox)
                {
                    (controlByDLOfficeNo as TextBox).PreviewTextInput += MobileNo_PreviewTextInput;
                }
            }
            // The GST box gets the alphanumeric, 15-character handler instead of the digit
            // handler.
            object controlByGst = _dh.GetControlByColumnName(configData.HeaderColsList.ToArray(), MstColumns.MstColNames.GST.ToString());
            if (controlByGst != null)
            {
                if (controlByGst is TextBox)
                {
                    (controlByGst as TextBox).PreviewTextInput += GST_PreviewTextInput;
                }
            }
            // The base load processing runs last, after the handlers are attached and the controls
            // are enabled or disabled.
            base.BaseMstUCLoadedEventProcess(configData, mstDesignType);
        }

        private void GSTValidateEnableDisableProcess(FMstFeaturesData configData)
        {
            if (configData != null)
            {
                // Does nothing when the record has no GSTValid column. The value comes from the
                // passed configData, but the buttons are looked up in baseMstUC's column list.
                if (configData._headerData._MyDict.ContainsKey(MstColumns.MstColNames.GSTValid.ToString()))
                {
                    int sIsProceed = configData._headerData.GetIntTValue(MstColumns.MstColNames.GSTValid.ToString());

                    object btnGSTValidate = _dh.GetControlByColumnName(baseMstUC._configData.HeaderColsList.ToArray(),MstColumns.MstColNames.GSTValidate.ToString());
                    object btnGSTReValidate = _dh.GetControlByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.GSTReValidate.ToString());

                    // GSTValid 1 hides validate and shows re-validate. Any other value, including
                    // 0, shows validate and hides re-validate.
                    if (sIsProceed == 1)
                    {
                        if (btnGSTValidate != null)
                        {
                            if (btnGSTValidate is Button)
                            {
                                (btnGSTValidate as Button).Visibility = Visibility.Collapsed;
                            }
                        }
                        if (btnGSTReValidate != null)
                        {
                            if (btnGSTReValidate is Button)
                            {
                                (btnGSTReValidate as Button).Visibility = Visibility.Visible;

                            }
                        }
                    }
                    else
                    {
                        if (btnGSTValidate != null)
                        {
                            if (btnGSTValidate is Button)
                            {
                                (btnGSTValidate as Button).Visibility = Visibility.Visible;
                            }
                        }
                        if (btnGSTReValidate != null)
                        {
                            if (btnGSTReValidate is Button)
                            {
                                (btnGSTReValidate as Button).Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                }

            }
        }
        public override bool SaveConfiguration()
        {
            // Clears the ParentId group default that came from branch preferences, so that
            // branch-derived value is not saved as part of the screen configuration. A group value
            // set some other way is left in place.
            if (this.MasterTypeId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.Parties)) && partyGroupValueAssignedFromMaster)
            {
                FMstColumnPropertiesData kColPropData = baseMstUC._configData.HeaderColsList.Where(x => x.ColumnName.Equals(FMstCols.ParentId.ToString())).FirstOrDefault();
                if(kColPropData != null)
                {
                    kColPropData.GroupValue = string.Empty;
                }
            }
            return base.SaveConfiguration();
        }
        /// <summary>
        /// Configuration Screen (Change Context Menu View)
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            // Reloads the column configuration exactly as the constructor does, giving the
            // configuration screen the current stored settings.
            MstScreenConfigData mstcf = new MstScreenConfigData();
            return mstcf.GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);

        }
        /// <summary>
        /// Configuration Screen (Restore Default Context Menu View)
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            MstScreenConfigData mstcf = new MstScreenConfigData();
            // Uses the same load as the configuration button. Both return a newly built
            // FMstFeaturesData.
            return mstcf.GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);
        }

        #region ZRA_VSDC Saving (Create Customer)
        private bool CreateCustomerForZRA(long maxMstId)
        {
            // Only SupplierAccounts and CustomerAccounts with ZRA smart-invoice validation turned
            // on are affected. Every other case returns true so the database save goes ahead.
            if ((this.MasterTypeId.Equals((int)MstTypeId.SupplierAccounts)|| this.MasterTypeId.Equals((int)MstTypeId.CustomerAccounts)))
            {
                if (new ZRAHelper().ZRASmartInvoiceValidation())
                {
                    // Answering "No" skips the VSDC call and returns true, so the record is still
                    // saved locally.
                    if (_msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Are you sure want to save customer in VSDC ?", "Yes", "No"))
                    {
                        // After "Yes", the result of the VSDC save decides the outcome. A false
                        // result stops SaveProcess from running its SQL batch.
                        if (new ZRA_MstSavingHelper().SaveCustomerForZRA(maxMstId, baseMstUC._configData))
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                        return true;
                }
            }
            return true;
        }
        #endregion
    }
}
