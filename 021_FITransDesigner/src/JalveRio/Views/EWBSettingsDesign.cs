/*
 * Builds the layout description for a settings screen by filling in a caller-supplied
 * FTransFeaturesData object. The description covers grid row and column sizes, a header label
 * width, a default view string and three header groups of field definitions.
 * GetSystemDefinedColumns is the entry point. It creates one HFD per group, gives each an address
 * taken from FTabs, and calls the private factory methods. Each factory method returns one
 * TransColumnPropertiesData with a column name from EWBEnums, a data type code from FDataTypes, a
 * caption, and read-only, required and width settings. A local counter restarts for each group, so
 * field positions begin again at 1 under every address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;


namespace JalveRio.Views
{
    public class EWBSettingsDesign
    {
        /// <summary>
        /// Holds the constructor argument cast to IFContextMenu; it stays null when the argument is
        /// null or of another type.
        /// </summary>
        private IFContextMenu _icontextMenu = null;
        public EWBSettingsDesign(object obj)
        {
            // The as cast yields null instead of throwing when obj is not an IFContextMenu.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Mutates configData in place and returns the same object. Every step appends to
        /// DesignList, HeaderColsList or HfdList without clearing them, so a second call on the
        /// same object adds each entry again. configData and those lists must already be non-null,
        /// or the first Add throws a NullReferenceException.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Each entry sets only one axis: row 0 gets height 20, row 1 gets height 75, and
            // columns 0 and 1 each get width 50.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 75});
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 50 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 50 });
            configData.HeaderLabelWidth = 130;

            configData.DefaultVS = "EWB";

            HFD hFD = new HFD();
            hFD.RequiredPopup = false;
            hFD.GBRequired = false;
            hFD.RowDefinitions = 0;
            // ColSpan 2 equals the number of column entries added to DesignList above.
            hFD.ColSpan = 2;
            hFD.address = FTabs.H0.ToString();
            // Positions are pre-incremented, so the first field gets 1. Here Save gets 1, Update
            // 2, Refresh 3 and Get AuthToken 4.
            int colPosition = 0;

            // All four fields in the H0 group use the BO data type.
            configData.HeaderColsList.Add(SaveSettings(++colPosition, hFD.address));
            configData.HeaderColsList.Add(EWBUpdate(++colPosition, hFD.address));
            configData.HeaderColsList.Add(EWBRefresh(++colPosition, hFD.address));
            configData.HeaderColsList.Add(GetAuthToken(++colPosition, hFD.address));

            // *** API Setting *** //
            HFD hfd1 = new HFD();
            hfd1.RequiredPopup = false;
            hfd1.GBName = "API Settings";
            hfd1.RowDefinitions = 1;
            hfd1.ColumnDefinitions = 0;
            // Fields share a group only by carrying the same address string, here H1; the screen
            // handles header columns by an address starting with H.
            hfd1.address = FTabs.H1.ToString();
            // Resetting the counter gives ClientId position 1 and BaseURL position 8 under H1.
            colPosition = 0;

            // All eight fields in this group are read-only; ASPUserId, ASPPassword and BaseURL are
            // also marked required.
            configData.HeaderColsList.Add(ClientId(++colPosition, hfd1.address));
            configData.HeaderColsList.Add(ClientSecret(++colPosition, hfd1.address));
            configData.HeaderColsList.Add(GSPUserId(++colPosition, hfd1.address));
            configData.HeaderColsList.Add(GSPName(++colPosition, hfd1.address));
            configData.HeaderColsList.Add(ASPUserId(++colPosition, hfd1.address));
            configData.HeaderColsList.Add(ASPPassword(++colPosition, hfd1.address));
            configData.HeaderColsList.Add(AuthURL(++colPosition, hfd1.address));
            configData.HeaderColsList.Add(BaseURL(++colPosition, hfd1.address));

            //***************************Start API login details************************//
            HFD hfd2 = new HFD();
            hfd2.RequiredPopup = false;
            hfd2.GBName = "API Login Details";
            hfd2.RowDefinitions = 1;
            hfd2.ColumnDefinitions = 0;
            hfd2.address = FTabs.H2.ToString();
            // This is the one group here that sets TOrientation, using the WPF Orientation enum
            // with the value Vertical.
            hfd2.TOrientation = System.Windows.Controls.Orientation.Vertical;
            // Reset again so the login fields take positions 1 to 4 under H2, independent of the
            // counts used by the earlier groups.
            colPosition = 0;

            // The first three login fields are editable, required and 150 wide; Status at position
            // 4 stays read-only.
            configData.HeaderColsList.Add(EWBGSTIN(++colPosition, hfd2.address));
            configData.HeaderColsList.Add(EWBUserId(++colPosition, hfd2.address));
            configData.HeaderColsList.Add(EWBPassword(++colPosition, hfd2.address));
            configData.HeaderColsList.Add(EWBStatus(++colPosition, hfd2.address));

            // Groups are appended after their fields, in the order H0 then H2.
            configData.HfdList.Add(hFD);
            configData.HfdList.Add(hfd2);

            return configData;
        }
        /// <summary>
        /// Reads the HfdList count through LINQ Count() and BfdList through its Count property,
        /// changes neither list, and returns the new list created below. configData and both lists
        /// must be non-null, or a NullReferenceException is thrown.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> ls = new List<ScreenLevelFunctionalityData>();


            var headerRowsCount = configData.HfdList.Count();
            var headerColsCount = configData.BfdList.Count;

            return ls;
        }

        /// <summary>
        /// Every factory method builds a fresh object per call, so callers never share an instance;
        /// position and address are passed through unchanged from the caller.
        /// </summary>
        private TransColumnPropertiesData ClientSecret(int position, string address)
        {
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.ClientSecret.ToString(), DataType = FDataTypes.CH.ToString(), Position = position, Address = address, Caption = "Client Secret", IsReadOnly = true };
        }
        private TransColumnPropertiesData ClientId(int position, string address)
        {
            // ClientId uses the NU data type, while ClientSecret uses CH.
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.ClientId.ToString(), DataType = FDataTypes.NU.ToString(), Position = position, Address = address, Caption = "Client Id", IsReadOnly = true };
        }
        private TransColumnPropertiesData GSPUserId(int position, string address)
        {
            // GSPUserId uses NU like ClientId, and GSPName uses CH.
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.GSPUserId.ToString(), DataType = FDataTypes.NU.ToString(), Position = position, Address = address, Caption = "GSP UserId", IsReadOnly = true };
        }
        private TransColumnPropertiesData GSPName(int position, string address)
        {
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.GSPName.ToString(), DataType = FDataTypes.CH.ToString(), Position = position, Address = address, Caption = "GSP Name", IsReadOnly = true };
        }
        private TransColumnPropertiesData ASPUserId(int position, string address)
        {
            // ASPUserId is both required and read-only, so it is marked required even though it
            // cannot be typed into here.
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.ASPUserId.ToString(), DataType = FDataTypes.NU.ToString(), Position = position, Address = address, Caption = "ASP UserId", IsRequired = true, IsReadOnly = true };
        }
        private TransColumnPropertiesData ASPPassword(int position, string address)
        {
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.ASPPassword.ToString(), DataType = FDataTypes.CH.ToString(), Position = position, Address = address, Caption = "ASP Password", IsRequired = true, IsReadOnly = true };
        }
        private TransColumnPropertiesData BaseURL(int position, string address)
        {
            // A width of 390 is the largest set among these factories.
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.BaseURL.ToString(), DataType = FDataTypes.CH.ToString(), Position = position, Address = address, Caption = "Base URL", IsReadOnly = true, IsRequired = true, Width = 390 };
        }
        private TransColumnPropertiesData EWBGSTIN(int position, string address)
        {
            // EWBGSTIN, EWBUserId and EWBPassword set IsReadOnly to false explicitly and share a
            // width of 150.
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.EWBGSTIN.ToString(), DataType = FDataTypes.CH.ToString(), Position = position, Address = address, Caption = "EWB GSTIN", IsReadOnly = false, IsRequired = true, Width = 150 };
        }
        private TransColumnPropertiesData EWBUserId(int position, string address)
        {
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.EWBUserId.ToString(), DataType = FDataTypes.CH.ToString(), Position = position, Address = address, Caption = "EWB UserId", IsReadOnly = false, IsRequired = true, Width = 150 };
        }
        private TransColumnPropertiesData EWBPassword(int position, string address)
        {
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.EWBPassword.ToString(), DataType = FDataTypes.CH.ToString(), Position = position, Address = address, Caption = "EWB Password", IsRequired = true, IsReadOnly = false, Width = 150 };
        }

        /// <summary>
        /// AppKey, AuthToken, TokenExp and SEK all share the same pattern: CH type, read-only,
        /// width 380.
        /// </summary>
        private TransColumnPropertiesData AppKey(int position, string address)
        {
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.AppKey.ToString(), DataType = FDataTypes.CH.ToString(), Position = position, Address = address, Caption = "App_Key", IsReadOnly = true, Width = 380 };
        }
        private TransColumnPropertiesData AuthToken(int position, string address)
        {
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.AuthToken.ToString(), DataType = FDataTypes.CH.ToString(), Position = position, Address = address, Caption = "AuthToken", IsReadOnly = true, Width = 380 };
        }
        private TransColumnPropertiesData TokenExp(int position, string address)
        {
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.TokenExp.ToString(), DataType = FDataTypes.CH.ToString(), Position = position, Address = address, Caption = "Token Exp", IsReadOnly = true, Width = 380 };
        }
        private TransColumnPropertiesData SEK(int position, string address)
        {
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.SEK.ToString(), DataType = FDataTypes.CH.ToString(), Position = position, Address = address, Caption = "SEK", IsReadOnly = true, Width = 380 };
        }
        private TransColumnPropertiesData SaveSettings(int position, string address)
        {
            // Save sets IsReadOnly to false explicitly, while Update, Refresh and Get AuthToken
            // leave it at the property's default.
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.SaveSettings.ToString(), DataType = FDataTypes.BO.ToString(), Position = position, Address = address, Caption = "Save", IsReadOnly = false };
        }
        private TransColumnPropertiesData EWBUpdate(int position, string address)
        {
            // The column name comes from EWBEnums.Update, not from a member with an EWB prefix,
            // even though the method is named EWBUpdate.
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.Update.ToString(), DataType = FDataTypes.BO.ToString(), Position = position, Address = address, Caption = "Update"};
        }
        private TransColumnPropertiesData EWBRefresh(int position, string address)
        {
            // Like EWBUpdate, the column name comes from the unprefixed EWBEnums.Refresh member.
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.Refresh.ToString(), DataType = FDataTypes.BO.ToString(), Position = position, Address = address, Caption = "Refresh"};
        }
        private TransColumnPropertiesData EWBStatus(int position, string address)
        {
            // The column name is EWBEnums.Status; this is the only read-only field in the editable
            // login group.
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.Status.ToString(), DataType = FDataTypes.CH.ToString(), Position = position, Address = address, Caption = "Status", IsReadOnly = true};
        }
        private TransColumnPropertiesData SaveLoginDetails(int position, string address)
        {
            // SaveLoginDetails, DefaultProduction and DefaultSandBoxSetting are BO fields with
            // IsReadOnly set to false explicitly.
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.SaveLoginDetails.ToString(), DataType = FDataTypes.BO.ToString(), Position = position, Address = address, Caption = "Save Login Details", IsReadOnly = false};
        }
        private TransColumnPropertiesData DefaultProduction(int position, string address)
        {
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.DefaultProduction.ToString(), DataType = FDataTypes.BO.ToString(), Position = position, Address = address, Caption = "Default Production", IsReadOnly = false};
        }
        private TransColumnPropertiesData DefaultSandBoxSetting(int position, string address)
        {
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.DefaultSandBoxSetting.ToString(), DataType = FDataTypes.BO.ToString(), Position = position, Address = address, Caption = "Default SandBox Setting", IsReadOnly = false};
        }
        private TransColumnPropertiesData GetAuthToken(int position, string address)
        {
            // This is the fourth BO field placed in the H0 group, after Save, Update and Refresh.
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.GetAuthToken.ToString(), DataType = FDataTypes.BO.ToString(), Position = position, Address = address, Caption = "Get AuthToken"};
        }
        private TransColumnPropertiesData GenerateDetails(int position, string address)
        {
            // GenerateDetails, UploadDetails and ModifyDetails follow the same editable BO
            // pattern, each with a one-word caption.
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.GenerateDetails.ToString(), DataType = FDataTypes.BO.ToString(), Position = position, Address = address, Caption = "Generate", IsReadOnly = false};
        }
        private TransColumnPropertiesData UploadDetails(int position, string address)
        {
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.UploadDetails.ToString(), DataType = FDataTypes.BO.ToString(), Position = position, Address = address, Caption = "Upload", IsReadOnly = false};
        }
        private TransColumnPropertiesData ModifyDetails(int position, string address)
        {
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.ModifyDetails.ToString(), DataType = FDataTypes.BO.ToString(), Position = position, Address = address, Caption = "Modify", IsReadOnly = false};
        }
        private TransColumnPropertiesData AuthURL(int position, string address)
        {
            // A width of 340 places AuthURL between the 150-wide login fields and the 390-wide
            // BaseURL.
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.AuthURL.ToString(), DataType = FDataTypes.CH.ToString(), Position = position, Address = address, Caption = "Auth URL", IsReadOnly = true, Width = 340};
        }
        private TransColumnPropertiesData IsSandBox(int position, string address)
        {
            // IsSandBox is the only field here with the LO data type, and it sets no read-only,
            // required or width value.
            return new TransColumnPropertiesData() { ColumnName = EWBEnums.IsSandBox.ToString(), DataType = FDataTypes.LO.ToString(), Position = position, Address = address, Caption = "IsSandBox"};
        }
    }
}
