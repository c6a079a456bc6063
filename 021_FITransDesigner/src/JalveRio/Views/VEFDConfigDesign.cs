/*
 * Builds the layout description for a screen that edits VEFD connection settings. The screen has a
 * strip of action buttons, a panel of entry fields and a grid of saved entries.
 * GetSystemDefinedColumns fills the caller's FTransFeaturesData in place: first row and column
 * sizes and the default VS string, then two HFD header panels and one BFD grid, each given its
 * columns by the private factory methods below. Every factory returns a new
 * TransColumnPropertiesData carrying the position and address it is handed, so the caller decides
 * ordering and which panel a column belongs to. The context menu handler passed to the constructor
 * is attached to the grid's Delete item, and Functionality returns a new, empty list of
 * screen-level entries.
 */
using FI_TransDesigner.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using FI_TransDesigner.TransData;
using CalveRel.Constants;
using FI_TransDesigner.Rules;

namespace JalveRio.Views
{
    /// <summary>
    /// Holds only the context menu handler; every layout object it produces is built fresh on each
    /// call, so one instance can lay out the screen more than once.
    /// </summary>
    public class VEFDConfigDesign
    {
        /// <summary>
        /// Context menu receiver handed to the grid's Delete menu item in GetSystemDefinedColumns;
        /// it is null when the constructor argument is not an IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;

        public VEFDConfigDesign(object obj)
        {
            // The as cast yields null instead of throwing when obj is null or of another type, so
            // construction never fails here, and the Delete item is then created with a null
            // handler.
            _icontextMenu = obj as IFContextMenu;
        }

        #region Configuration Screens


        /// <summary>
        /// this method gets system defined columns
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Three row entries with heights 15, 35 and 50 for rows 0, 1 and 2; the RowDefinitions
            // values 0, 1 and 2 given to the button panel, the parameter panel and the grid below
            // line up with these rows.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            // Two column width entries, 40 and 60, follow the row entries in the same DesignList.
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 40 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 60 });
           
            configData.DefaultVS = "VEFD";
             
            #region HFD
            // The button strip panel; its RowDefinitions of 0 places it against the first row
            // entry above, the 15 high one.
            HFD hfdVEFDControls = new HFD(0);
            hfdVEFDControls.RowDefinitions = 0;
            hfdVEFDControls.ColumnDefinitions = 0;
            hfdVEFDControls.GBRequired = false;
            hfdVEFDControls.RequiredPopup = false;
            // The button panel is addressed H0 and the parameter panel below Header, the addresses
            // the screen handles and clears. The same string is stamped on every column in each panel.
            hfdVEFDControls.address = FTabs.H0.ToString();
            // The counter starts at 0 and is pre-incremented inside each argument, so Save gets
            // position 1, Clear 2 and Get 3; the order of these calls alone decides the positions.
            int hfdVEFDControlsPos = 0;
            // Both header panels put their columns into the one HeaderColsList, so a column's
            // panel is known only from the Address stamped on it, not from which list holds it.
            configData.HeaderColsList.Add(VEFDSave(hfdVEFDControlsPos += 1, hfdVEFDControls.address));
            configData.HeaderColsList.Add(VEFDClear(hfdVEFDControlsPos += 1, hfdVEFDControls.address));
            configData.HeaderColsList.Add(VEFDGet(hfdVEFDControlsPos += 1, hfdVEFDControls.address));

            // The parameter panel sits on row 1, the 35 high row entry, and spans two columns.
            HFD hfdVEFDConfigurationParameter = new HFD(0);
            hfdVEFDConfigurationParameter.RowDefinitions = 1;
            hfdVEFDConfigurationParameter.ColSpan = 2;
            hfdVEFDConfigurationParameter.GBRequired = false;
            hfdVEFDConfigurationParameter.RequiredPopup = false;
            // All parameter fields share this address, so they all belong to the parameter panel.
            hfdVEFDConfigurationParameter.address = FTabs.Header.ToString();
            // A separate counter restarts at 0, so the parameter fields are numbered on their own:
            // base URL 1, additional URL 2, and so on through content type 9, with the Add button
            // at 10.
            int hfdVEFDConfigurationParameterPos = 0;
            configData.HeaderColsList.Add(HVEFDBaseURL(hfdVEFDConfigurationParameterPos += 1, hfdVEFDConfigurationParameter.address));
            configData.HeaderColsList.Add(HVEFDAdditionalURL(hfdVEFDConfigurationParameterPos += 1, hfdVEFDConfigurationParameter.address));
            configData.HeaderColsList.Add(HEmail(hfdVEFDConfigurationParameterPos += 1, hfdVEFDConfigurationParameter.address));
            configData.HeaderColsList.Add(HPassword(hfdVEFDConfigurationParameterPos += 1, hfdVEFDConfigurationParameter.address));
            configData.HeaderColsList.Add(HX_Api_Key(hfdVEFDConfigurationParameterPos += 1, hfdVEFDConfigurationParameter.address));
            configData.HeaderColsList.Add(HTerminal_Id(hfdVEFDConfigurationParameterPos += 1, hfdVEFDConfigurationParameter.address));
            configData.HeaderColsList.Add(HPosSerial_Number(hfdVEFDConfigurationParameterPos += 1, hfdVEFDConfigurationParameter.address));
            configData.HeaderColsList.Add(HPosVendor(hfdVEFDConfigurationParameterPos += 1, hfdVEFDConfigurationParameter.address));
            configData.HeaderColsList.Add(HContent_Type(hfdVEFDConfigurationParameterPos += 1, hfdVEFDConfigurationParameter.address));
            // The Add button lives in the parameter panel rather than the button strip, so it
            // takes position 10 after the nine text fields and carries the Header address.
            configData.HeaderColsList.Add(Add(hfdVEFDConfigurationParameterPos += 1, hfdVEFDConfigurationParameter.address));

            // The panels are added after their columns, button strip first and parameter panel
            // second, giving them indexes 0 and 1 in HfdList when the list starts empty.
            configData.HfdList.Add(hfdVEFDControls);
            configData.HfdList.Add(hfdVEFDConfigurationParameter);
            #endregion


            
            #region BFD
            // The grid panel takes row 2, the 50 high row entry, spans two columns, and is shown
            // under the tab name set here.
            BFD vefdDetails = new BFD(1);
            vefdDetails.TabName = "VEFD Data";
            vefdDetails.RowDefinitions = 2;
            vefdDetails.ColSpan = 2;
            vefdDetails.RequiredFooter = 1;
            vefdDetails.address = FTabs.B1.ToString();
            vefdDetails.SetGCMinHeight(320);
            vefdDetails.RequiredDefaultRow = 0;
            // A one-slot menu array; its Delete item gets the constructor's handler and the grid's
            // B1 address, the same value stamped on every grid column below.
            CustomMenuItem[] BVEFDGridMenu = new CustomMenuItem[1];
            CustomMenuItem BVEFDGridMenuDelete = new CustomMenuItem(_icontextMenu, "Delete");
            BVEFDGridMenuDelete.address = vefdDetails.address;
            
           
            BVEFDGridMenu[0] = BVEFDGridMenuDelete;
            vefdDetails._menuItemsList = BVEFDGridMenu;
            // Each grid position is the column count before the Add, so numbering starts at 0
            // here, unlike the header panels: VEFDId 0, base URL 1, additional URL 2, through
            // Content_Type 9 and VEFDStatus 10. Inserting or moving a line renumbers the columns
            // after it.
            vefdDetails.bodyColsList.Add(VEFDId(vefdDetails.bodyColsList.Count(), vefdDetails.address));
            vefdDetails.bodyColsList.Add(VEFDBaseURL(vefdDetails.bodyColsList.Count(), vefdDetails.address));
            vefdDetails.bodyColsList.Add(VEFDAdditionalURL(vefdDetails.bodyColsList.Count(), vefdDetails.address));
            vefdDetails.bodyColsList.Add(Email(vefdDetails.bodyColsList.Count(), vefdDetails.address));
            vefdDetails.bodyColsList.Add(Password(vefdDetails.bodyColsList.Count(), vefdDetails.address));
            vefdDetails.bodyColsList.Add(X_Api_Key(vefdDetails.bodyColsList.Count(), vefdDetails.address));
            vefdDetails.bodyColsList.Add(Terminal_Id(vefdDetails.bodyColsList.Count(), vefdDetails.address));
            vefdDetails.bodyColsList.Add(PosSerial_Number(vefdDetails.bodyColsList.Count(), vefdDetails.address));
            vefdDetails.bodyColsList.Add(PosVendor(vefdDetails.bodyColsList.Count(), vefdDetails.address));
            vefdDetails.bodyColsList.Add(Content_Type(vefdDetails.bodyColsList.Count(), vefdDetails.address));
            
            // The status column is added last, so it takes position 10 and appears after all the
            // editable fields.
            vefdDetails.bodyColsList.Add(VEFDStatus(vefdDetails.bodyColsList.Count(), vefdDetails.address));
            configData.BfdList.Add(vefdDetails);
            #endregion

            // The same instance passed in is returned with its lists appended to; calling this
            // twice on one object adds every design entry, column and panel a second time.
            return configData;
        }
        /// <summary>
        /// this method sets up a VEFDSave button in system defined columns
        /// </summary>
        private TransColumnPropertiesData VEFDSave(int position, string address)
        {
            // The three buttons differ only in ColumnName and Caption; each is 100 wide and takes
            // the position and address it is given.
            return new TransColumnPropertiesData
            {

                ColumnName = "VEFDSave",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Save"
            };
        }
        /// <summary>
        /// this method sets up a VEFDClear button in system defined columns
        /// </summary>
        private TransColumnPropertiesData VEFDClear(int position, string address)
        {
            return new TransColumnPropertiesData
            {

                ColumnName = "VEFDClear",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Clear"
            };
        }
        /// <summary>
        /// this method sets up a VEFDGet button in system defined columns
        /// </summary>
        private TransColumnPropertiesData VEFDGet(int position, string address)
        {
            return new TransColumnPropertiesData
            {

                ColumnName = "VEFDGet",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Get"
            };
        }
        /// <summary>
        /// this method sets up a HVEFDBaseURL textbox in system defined columns
        /// </summary>
        private TransColumnPropertiesData HVEFDBaseURL(int position, string address)
        {
            // Header text fields share a label width of 150 and a field width of 300, so labels
            // and inputs line up down the parameter panel.
            return new TransColumnPropertiesData
            {
                ColumnName = "HVEFDBaseURL",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                LabelWidth = 150,
                Width = 300,
                Caption = "VEFD Base URL",
                IsRequired = true,
            };
        }
        /// <summary>
        /// this method sets up a HVEFDAdditionalURL textbox in system defined columns
        /// </summary>
        private TransColumnPropertiesData HVEFDAdditionalURL(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "HVEFDAdditionalURL",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                LabelWidth = 150,
                Width = 300,
                Caption = "VEFD Additional URL",
                IsRequired = true,
            };
        }
        /// <summary>
        /// this method sets up a HEmail textbox in system defined columns
        /// </summary>
        private TransColumnPropertiesData HEmail(int position, string address)
        {
            // IsRequired is not set for Email or Password, so these two header fields keep the
            // type's default while the other seven text fields are marked required.
            return new TransColumnPropertiesData
            {
                ColumnName = "HEmail",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Email",
                LabelWidth = 150,
                Width = 300,

            };
        }
        /// <summary>
        /// this method sets up a HPassword textbox in system defined columns
        /// </summary>
        private TransColumnPropertiesData HPassword(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "HPassword",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Password",
                LabelWidth = 150,
                Width = 300
            };
        }
        /// <summary>
        /// this method sets up a HX_Api_Key textbox in system defined columns
        /// </summary>
        private TransColumnPropertiesData HX_Api_Key(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "HX_Api_Key",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "X_Api_Key",
                LabelWidth = 150,
                Width = 300,
                IsRequired = true,
            };
        }
        /// <summary>
        /// this method sets up a HTerminal_Id textbox in system defined columns
        /// </summary>
        private TransColumnPropertiesData HTerminal_Id(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "HTerminal_Id",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Terminal_Id",
                LabelWidth = 150,
                Width = 300,
                IsRequired = true,
            };
        }
        /// <summary>
        /// this method sets up a HPosSerial_Number textbox in system defined columns
        /// </summary>
        private TransColumnPropertiesData HPosSerial_Number(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "HPosSerial_Number",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "PosSerial_Number",
                LabelWidth = 150,
                Width = 300,
                IsRequired = true,
            };
        }
        /// <summary>
        /// this method sets up a HPosVendor textbox in system defined columns
        /// </summary>
        private TransColumnPropertiesData HPosVendor(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "HPosVendor",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Pos Vendor",
                LabelWidth = 150,
                Width = 300,
                IsRequired = true,
            };
        }
        /// <summary>
        /// this method sets up a HContent_Type textbox in system defined columns
        /// </summary>
        private TransColumnPropertiesData HContent_Type(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "HContent_Type",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Content_Type",
                LabelWidth = 150,
                Width = 300,
                IsRequired = true,
            };
        }
        /// <summary>
        /// this method sets up a Cookie textbox in system defined columns
        /// </summary>
        private TransColumnPropertiesData Cookie(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Cookie",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Cookie",
                LabelWidth = 150,
                Width = 300,
                IsRequired = true,
            };
        }
        /// <summary>
        /// this method sets up a VEFDBaseURL textbox in BFD grid 
        /// </summary>
        private TransColumnPropertiesData VEFDBaseURL(int position, string address)
        {
            // The grid's base URL column sets the same 150 label and 300 field widths as its
            // header counterpart; the other grid text columns set no widths and keep the type's
            // defaults.
            return new TransColumnPropertiesData
            {
                ColumnName = "VEFDBaseURL",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                LabelWidth = 150,
                Width = 300,
                Caption = "VEFD Base URL",
                IsRequired = true,
            };
        }
        /// <summary>
        /// this method sets up a VEFDAdditionalURL textbox in BFD grid 
        /// </summary>
        private TransColumnPropertiesData VEFDAdditionalURL(int position, string address)
        {
            // Required like its header counterpart, with no width settings.
            return new TransColumnPropertiesData
            {
                ColumnName = "VEFDAdditionalURL",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "VEFD Additional URL",
                IsRequired = true,
            };
        }
        /// <summary>
        /// this method sets up a Email textbox in BFD grid 
        /// </summary>
        private TransColumnPropertiesData Email(int position, string address)
        {
            // Email and Password in the grid set neither IsRequired nor any width, matching the
            // header fields in leaving IsRequired unset.
            return new TransColumnPropertiesData
            {
                ColumnName = "Email",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Email"
            };
        }
        /// <summary>
        /// this method sets up a Password textbox in BFD grid 
        /// </summary>
        private TransColumnPropertiesData Password(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Password",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Password"
            };
        }
        /// <summary>
        /// this method sets up a X_Api_Key textbox in BFD grid 
        /// </summary>
        private TransColumnPropertiesData X_Api_Key(int position, string address)
        {
            // The API key, terminal, serial number, vendor and content type grid columns use the
            // same captions as the header fields and are all marked required.
            return new TransColumnPropertiesData
            {
                ColumnName = "X_Api_Key",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "X_Api_Key",
                IsRequired = true,
            };
        }
        /// <summary>
        /// this method sets up a Terminal_Id textbox in BFD grid 
        /// </summary>
        private TransColumnPropertiesData Terminal_Id(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Terminal_Id",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Terminal_Id",
                IsRequired = true,
            };
        }
        /// <summary>
        /// this method sets up a PosSerial_Number textbox in BFD grid 
        /// </summary>
        private TransColumnPropertiesData PosSerial_Number(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "PosSerial_Number",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "PosSerial_Number",
                IsRequired = true,
            };
        }
        /// <summary>
        /// this method sets up a PosVendor textbox in BFD grid 
        /// </summary>
        private TransColumnPropertiesData PosVendor(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "PosVendor",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Pos Vendor",
                IsRequired = true,
            };
        }
        /// <summary>
        /// this method sets up a Content_Type textbox in BFD grid 
        /// </summary>
        private TransColumnPropertiesData Content_Type(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Content_Type",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Content_Type",
                IsRequired = true,
            };
        }
        /// <summary>
        /// this method sets up a VEFDStatus textblock in BFD grid 
        /// </summary>
        private TransColumnPropertiesData VEFDStatus(int position, string address)
        {
            // A TextBlock rather than a TextBox, with a fixed width of 120; it is the one grid
            // column with a set width other than base URL.
            return new TransColumnPropertiesData
            {
                ColumnName = "VEFDStatus",
                DataType = FDataTypes.TextBlock.ToString(),
                Width = 120,
                Position = position,
                Address = address,
                Caption = "Status",
            };
        }
        /// <summary>
        /// this method sets up a VEFDId textbox in BFD grid 
        /// </summary>
        private TransColumnPropertiesData VEFDId(int position, string address)
        {
            // Grid position 0; hidden and read-only, so it is carried with each row without being
            // shown or edited, and it has no matching field in the header panel.
            return new TransColumnPropertiesData
            {
                ColumnName = "VEFDId",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                IsHidden=true,
                IsReadOnly=true,
                Caption = "VEFD Id"
            };
        }
        /// <summary>
        /// this method sets up a Add Button in system defined columns
        /// </summary>
        private TransColumnPropertiesData Add(int position, string address)
        {
            // ColumnName comes from the FCols.Add enum value instead of a literal string;
            // otherwise it matches the other buttons with width 100.
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.Add.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Add"
            };
        }
        #endregion

        #region Functionalities

        /// <summary>
        /// this method is designed to control this screen
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // A new list is created on every call, so callers never share one result.
            List<ScreenLevelFunctionalityData> ViewDataRowsList = new List<ScreenLevelFunctionalityData>();


            // With configData filled by one call of GetSystemDefinedColumns on empty lists,
            // hfdCount is 2 and bfdCount is 1.
            var hfdCount = configData.HfdList.Count();
            var bfdCount = configData.BfdList.Count;
           
            // Nothing is added before the return, so the caller always gets an empty list.
            return ViewDataRowsList;
        }
        #endregion
    }

}
