/*
 * Fills a transaction-designer configuration for a settings screen and returns the configData it
 * was given. It adds two design rows, two design columns and three header groups: buttons at H0,
 * API settings at H1 and login details at H2. Every column comes from a private factory that
 * creates a fresh TransColumnPropertiesData holding a column name from EInvoiceEnums, a data type,
 * caption, position and address, and optionally read-only, required and width flags. Unlike
 * ESDRegistrationDesign, positions restart at 1 for each group and no body grid is added.
 * Functionality returns an empty list.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;

namespace JalveRio.Views
{
    public class EinvoiceSettingsDesign
    {
        /// <summary>
        /// Context-menu handler taken from the constructor's `as` cast. It is null if the argument
        /// is not an IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public EinvoiceSettingsDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to DesignList, HeaderColsList and HfdList, then returns the same configData,
        /// leaving BfdList untouched. A second call on the same object adds every entry again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            //Constructing BO Structure 
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 20 });
            // Only two row heights are declared here, 20 and 75, where ESDRegistrationDesign
            // declares three.
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 75 });

            // Col entries are added separately from the Row entries above: two columns of width 50
            // each. The H0 group's ColSpan below is 2, the number of columns declared here.
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 50 });

            // HeaderLabelWidth is set on the configuration as a whole, not on any one group.
            // DefaultVS here is EWB, where ESDRegistrationDesign uses ESD.
            configData.HeaderLabelWidth = 130;
            configData.DefaultVS = "EWB";

            // The H0 group has no group box (GBRequired false) and RowDefinitions 0. The two named
            // groups further down each set a GBName and RowDefinitions 1.
            HFD headerFooterData = new HFD(0);
            headerFooterData.address = FTabs.H0.ToString();
            headerFooterData.GBRequired = false;
            headerFooterData.RequiredPopup = false;
            headerFooterData.RowDefinitions = 0;
            headerFooterData.ColSpan = 2;

            // position is pre-incremented inside each call, so the four H0 buttons get 1 to 4:
            // Save 1, Update 2, Refresh 3, Get AuthToken 4. This holds no matter how many columns
            // HeaderColsList already holds.
            int position = 0;
            configData.HeaderColsList.Add(SaveSettings(++position, headerFooterData.address));
            configData.HeaderColsList.Add(Update(++position, headerFooterData.address));
            configData.HeaderColsList.Add(Refresh(++position, headerFooterData.address));
            configData.HeaderColsList.Add(GetAuthToken(++position, headerFooterData.address));

            // API settings group, addressed H1.
            HFD hfData2 = new HFD(0);
            headerFooterData.RequiredPopup = false;
            hfData2.GBName = "API Settings";
            hfData2.RowDefinitions = 1;
            hfData2.ColumnDefinitions = 0;
            hfData2.address = FTabs.H1.ToString();

            // A fresh counter restarts numbering for the H1 group, so GSPName is 1 and
            // CancelEWBURL is 9. Columns in different groups can therefore share a position and
            // differ only in Address.
            int position2 = 0;
            configData.HeaderColsList.Add(GSPName(++position2, hfData2.address));
            configData.HeaderColsList.Add(ASPUserId(++position2, hfData2.address));
            configData.HeaderColsList.Add(ASPPassword(++position2, hfData2.address));
            configData.HeaderColsList.Add(ClientId(++position2, hfData2.address));
            configData.HeaderColsList.Add(ClientSecret(++position2, hfData2.address));
            configData.HeaderColsList.Add(AuthURL(++position2, hfData2.address));
            configData.HeaderColsList.Add(BaseURL(++position2, hfData2.address));
            configData.HeaderColsList.Add(EWBURL(++position2, hfData2.address));
            configData.HeaderColsList.Add(CancelEWBURL(++position2, hfData2.address));

            // The login group is its own HFD with address H2 and vertical TOrientation. Its fields
            // are the only non-button columns in this method with IsReadOnly false.
            HFD hfData3 = new HFD(0);
            hfData3.RequiredPopup = false;
            hfData3.RowDefinitions = 1;
            hfData3.ColumnDefinitions = 0;
            hfData3.GBName = "API Login Details";
            hfData3.address = FTabs.H2.ToString();
            hfData3.TOrientation = System.Windows.Controls.Orientation.Vertical;

            // A third counter, again starting from 1, gives UserName 1, Password 2, GSTIN 3 and
            // Status 4. The first three are required entries, and Status is read-only.
            int position3 = 0;
            configData.HeaderColsList.Add(UserName(++position3, hfData3.address));
            configData.HeaderColsList.Add(Password(++position3, hfData3.address));
            configData.HeaderColsList.Add(GSTIN(++position3, hfData3.address));
            configData.HeaderColsList.Add(Status(++position3, hfData3.address));
            

            // Only the main and login HFDs are added to HfdList. The API Settings fields still go
            // into HeaderColsList under the H1 address, but hfData2 itself is not
            // registered.
            configData.HfdList.Add(headerFooterData);
            // HfdList ends up ordered with H0 first, then H2.
            configData.HfdList.Add(hfData3);
            return configData;
        }
        /// <summary>
        /// Creates a new list, adds nothing and returns it, so callers always get an empty list. A
        /// null configData throws at the HfdList access.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> ScreenLevelFunctionality = new List<ScreenLevelFunctionalityData>();

            int hcnt = configData.HfdList.Count();
            int bcnt = configData.BfdList.Count;
            return ScreenLevelFunctionality;
        }

        /// <summary>
        /// Each factory builds a new object on every call, so no column instance is shared between
        /// groups or calls. ClientSecret is a read-only string column in the H1 group.
        /// </summary>
        private TransColumnPropertiesData ClientSecret(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.ClientSecret.ToString(),
                DataType = FDataTypes.TypeString.ToString(),
                Position = position,
                Address = address,
                Caption = "Client Secret",
                IsReadOnly = true,
            };
            return colData;
        }
        /// <summary>
        /// Client Id is typed TypeLong rather than TypeString, so it carries a numeric data type
        /// while ClientSecret beside it is a string.
        /// </summary>
        private TransColumnPropertiesData ClientId(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.ClientId.ToString(),
                DataType = FDataTypes.TypeLong.ToString(),
                Position = position,
                Address = address,
                Caption = "Client Id",
                IsReadOnly = true,
            };
            return colData;
        }
        private TransColumnPropertiesData GSPName(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.GSPName.ToString(),
                DataType = FDataTypes.TypeString.ToString(),
                Position = position,
                Address = address,
                Caption = "GSP Name",
                IsReadOnly = true,
            };
            return colData;
        }                                                                                                           
        /// <summary>
        /// ASPUserId is the other TypeLong column in H1, alongside ClientId. The remaining H1
        /// settings are TypeString.
        /// </summary>
        private TransColumnPropertiesData ASPUserId(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.ASPUserId.ToString(),
                DataType = FDataTypes.TypeLong.ToString(),
                Position = position,
                Address = address,
                Caption = "ASP UserId",
                IsReadOnly = true,
            };
            return colData;
        }
        /// <summary>
        /// Sets IsRequired and IsReadOnly both to true. It is the only H1 column marked required.
        /// </summary>
        private TransColumnPropertiesData ASPPassword(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.ASPPassword.ToString(),
                DataType = FDataTypes.TypeString.ToString(),
                Position = position,
                Address = address,
                Caption = "ASP Password",
                IsRequired = true,
                IsReadOnly = true,
            };
            return colData;
        }
        /// <summary>
        /// The four URL columns (Auth, Base, EWB and Cancel EWB) share a Width of 340, wider than
        /// the 150 of the login fields. The other H1 columns set no Width.
        /// </summary>
        private TransColumnPropertiesData AuthURL(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.AuthURL.ToString(),
                DataType = FDataTypes.TypeString.ToString(),
                Position = position,
                Address = address,
                Caption = "Auth URL",
                IsReadOnly=true,
                Width = 340
            };
            return colData;
        }
        private TransColumnPropertiesData BaseURL(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.BaseURL.ToString(),
                DataType = FDataTypes.TypeString.ToString(),
                Position = position,
                Address = address,
                Caption = "Base URL",
                IsReadOnly=true,
                Width = 340
            };
            return colData;
        }
        private TransColumnPropertiesData EWBURL(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.EWBURL.ToString(),
                DataType = FDataTypes.TypeString.ToString(),
                Position = position,
                Address = address,
                Caption = "EWB URL",
                IsReadOnly=true,
                Width = 340
            };
            return colData;
        }
        private TransColumnPropertiesData CancelEWBURL(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.CancelEWBURL.ToString(),
                DataType = FDataTypes.TypeString.ToString(),
                Position = position,
                Address = address,
                Caption = "Cancel EWB URL",
                IsReadOnly=true,
                Width = 340
            };
            return colData;
        }
        /// <summary>
        /// GSTIN is one of the three login-group columns with IsReadOnly false, IsRequired true and
        /// width 150.
        /// </summary>
        private TransColumnPropertiesData GSTIN(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.GSTIN.ToString(),
                DataType = FDataTypes.TypeString.ToString(),
                Position = position,
                Address = address,
                Caption = "GSTIN",
                IsReadOnly=false,
                IsRequired=true,
                Width=150
            };
            return colData;
        }
        /// <summary>
        /// Status shares the login group and its width of 150. Unlike its neighbours, it is marked
        /// read-only and does not set IsRequired.
        /// </summary>
        private TransColumnPropertiesData Status(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.Status.ToString(),
                DataType = FDataTypes.TypeString.ToString(),
                Position = position,
                Address = address,
                Caption = "Status",
                IsReadOnly = true,
                Width=150
            };
            return colData;
        }
        /// <summary>
        /// Listed first in the login group, so it receives position 1 from the H2 counter. Its
        /// caption differs from the enum name UserName.
        /// </summary>
        private TransColumnPropertiesData UserName(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.UserName.ToString(),
                DataType = FDataTypes.TypeString.ToString(),
                Position = position,
                Address = address,
                Caption = "GST Portal UserName",
                IsReadOnly = false,
                Width=150,
                IsRequired=true
            };
            return colData;
        }
        private TransColumnPropertiesData Password(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.Password.ToString(),
                DataType = FDataTypes.TypeString.ToString(),
                Position = position,
                Address = address,
                Caption = "GST Portal Password",
                IsReadOnly= false,
                Width=150,
                IsRequired=true,
            };
            return colData;
        }
        /// <summary>
        /// AppKey, AuthToken, TokenExp and SEK are all read-only strings of width 380, the widest
        /// Width set in this class.
        /// </summary>
        private TransColumnPropertiesData AppKey(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.AppKey.ToString(),
                DataType = FDataTypes.TypeString.ToString(),
                Position = position,
                Address = address,
                Caption = "App Key",
                IsReadOnly =true,
                Width=380
            };
            return colData;
        }
        /// <summary>
        /// Same shape as AppKey. Its caption runs the words together as AuthToken.
        /// </summary>
        private TransColumnPropertiesData AuthToken(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.AuthToken.ToString(),
                DataType = FDataTypes.TypeString.ToString(),
                Position = position,
                Address = address,
                Caption = "AuthToken",
                IsReadOnly=true,
                Width=380,
            };
            return colData;
        }
        private TransColumnPropertiesData TokenExp(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.TokenExp.ToString(),
                DataType = FDataTypes.TypeString.ToString(),
                Position = position,
                Address = address,
                Caption = "Token Exp",
                IsReadOnly=true,
                Width=380
            };
            return colData;
        }
        private TransColumnPropertiesData SEK(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.SEK.ToString(),
                DataType = FDataTypes.TypeString.ToString(),
                Position = position,
                Address = address,
                Caption = "SEK",
                IsReadOnly=true,
                Width=380
            };
            return colData;
        }
        /// <summary>
        /// Button factories use FDataTypes.TypeButton with IsReadOnly false. The ColumnName from
        /// EInvoiceEnums.SaveSettings differs from the shown caption Save.
        /// </summary>
        private TransColumnPropertiesData SaveSettings(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.SaveSettings.ToString(),
                DataType = FDataTypes.TypeButton.ToString(),
                Position = position,
                Address = address,
                Caption = "Save",
                IsReadOnly=false
            };
            return colData;
        }
        private TransColumnPropertiesData Update(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.Update.ToString(),
                DataType = FDataTypes.TypeButton.ToString(),
                Position = position,
                Address = address,
                Caption = "Update",
                 IsReadOnly=false
            };
            return colData;
        }
        private TransColumnPropertiesData Refresh(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.Refresh.ToString(),
                DataType = FDataTypes.TypeButton.ToString(),
                Position = position,
                Address = address,
                Caption = "Refresh",
                 IsReadOnly=false
            };
            return colData;
        }
        /// <summary>
        /// Builds a button captioned Save Login Details with the same button settings as Save. Like
        /// every factory, it takes its position and address from the caller.
        /// </summary>
        private TransColumnPropertiesData SaveLoginDetails(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.SaveLoginDetails.ToString(),
                DataType = FDataTypes.TypeButton.ToString(),
                Position = position,
                Address = address,
                Caption = "Save Login Details",
                IsReadOnly=false,
            };
            return colData;
        }
        private TransColumnPropertiesData DefaultProduction(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.DefaultProduction.ToString(),
                DataType = FDataTypes.TypeButton.ToString(),
                Position = position,
                Address = address,
                Caption = "Default Production",
                IsReadOnly = false
            };
            return colData;
        }
        private TransColumnPropertiesData DefaultSandBoxSetting(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.DefaultSandBoxSetting.ToString(),
                DataType = FDataTypes.TypeButton.ToString(),
                Position = position,
                Address = address,
                Caption = "Default SandBox Setting",
                IsReadOnly = false
            };
            return colData;
        }
        /// <summary>
        /// Sets no IsReadOnly, so that property keeps whatever default TransColumnPropertiesData
        /// gives it. The other buttons set it to false explicitly.
        /// </summary>
        private TransColumnPropertiesData GetAuthToken(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.GetAuthToken.ToString(),
                DataType = FDataTypes.TypeButton.ToString(),
                Position = position,
                Address = address,
                Caption = "Get AuthToken",
            };
            return colData;
        }
        private TransColumnPropertiesData GenerateDetails(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.GenerateDetails.ToString(),
                DataType = FDataTypes.TypeButton.ToString(),
                Position = position,
                Address = address,
                Caption = "Generate",
                IsReadOnly = false
            };
            return colData;
        }

        /// <summary>
        /// Upload shares the common button settings, and its caption is shorter than its enum name
        /// UploadDetails.
        /// </summary>
        private TransColumnPropertiesData UploadDetails(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.UploadDetails.ToString(),
                DataType = FDataTypes.TypeButton.ToString(),
                Position = position,
                Address = address,
                Caption = "Upload",
                 IsReadOnly=false
            };
            return colData;
        }

        private TransColumnPropertiesData ModifyDetails(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData
            {
                ColumnName = EInvoiceEnums.ModifyDetails.ToString(),
                DataType = FDataTypes.TypeButton.ToString(),
                Position = position,
                Address = address,
                Caption = "Modify",
                 IsReadOnly=false
            };
            return colData;
        }
        /// <summary>
        /// IsProduction and IsSandBox use TypeCheckBox and set only name, type, position, address
        /// and caption. The initializer with () builds the object the same way as the brace-only
        /// form used elsewhere.
        /// </summary>
        private TransColumnPropertiesData IsProduction(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            {
                ColumnName = EInvoiceEnums.IsProduction.ToString(),
                DataType = FDataTypes.TypeCheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "IsProduction"
            };
            return colData;
        }
        private TransColumnPropertiesData IsSandBox(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            {
                ColumnName = EInvoiceEnums.IsSandBox.ToString(),
                DataType = FDataTypes.TypeCheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "IsSandBox"
            };
            return colData;
        }
    }
}
