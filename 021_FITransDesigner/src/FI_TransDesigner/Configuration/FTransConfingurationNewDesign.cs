/*
 * Builds the column and tab layout for the transaction designer's own configuration grids. It
 * fills an FTransFeaturesData supplied by the caller and returns that same object.
 * GetSystemDefinedColumns sets up the full designer: two layout rows, one header block of action
 * columns, and up to five body tabs, several of which depend on the session's version level, the
 * session's system code and the menu item id. The other three methods each add one header block
 * holding combo-style columns for group values, keys and values, or a default value. Every column
 * gets a position index and the address string of its block, and that address is what ties the
 * column to its header or tab definition.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace FI_TransDesigner.Configuration
{  
    /// <summary>
    /// Plain holder of display settings for one master column; it has public fields only, with no
    /// behaviour or validation.
    /// </summary>
    public class MstPropData
    {
        // Property data for dynaticlly Masters
        public string ColumnName;
        public string Caption;
        public string DataType;
        public double Width;
        /// <summary>
        /// Kept as an int rather than a bool, so any nonzero value is left for the reader of this
        /// data to interpret.
        /// </summary>
        public int IsHidden;
    }
    
    /// <summary>
    /// Produces the column definitions the designer shows. Each public method appends to the lists
    /// of the configData passed in and returns that same instance, so results accumulate if the
    /// same object is passed more than once.
    /// </summary>
    public class FTransConfingurationNewDesign
    {
        /// <summary>
        /// Holds whatever was passed to the constructor, seen through the IFContextMenu interface.
        /// </summary>
        Rules.IFContextMenu _icontextMenu;
        public FTransConfingurationNewDesign(object obj)
        {
            // The as cast leaves the field null, rather than throwing, when obj does not implement
            // IFContextMenu.
            this._icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
        }
        /// <summary>
        /// Lays out the whole designer screen in a fixed order: the header block first, then the
        /// body tabs B1, BF, BFP2, BFP and BFP3, each appended to BfdList in that order. menuitemid
        /// only decides whether the master-type-group column appears. The version and system-code
        /// checks are read from static session fields, so the result depends on who is logged in
        /// when this runs.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, bool isSubWindow, int menuitemid)
        {            
            #region Designer
            // Configure Rowdefintion for Header Property: As of now 2 rows only: Row1 : Header Coulmns, 2nd : Transaction Button (In Side Panel)
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 20 });
            // DesignList is appended to, so rows already present in configData stay ahead of these
            // two.
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 80 });
            #endregion Designer

            #region Header Properties
            // Every header column below is tagged with this block's address, and that address is
            // the only link between the columns and this HFD.
            HFD hfdDefn = new HFD(0);
            hfdDefn.address = FTabs.Header.ToString();
            hfdDefn.RequiredValidation = false;
            hfdDefn.RowDefinitions = 0;
            hfdDefn.RequiredPopup = false;
            // Each column's index is the list count at the moment it is created, so an empty list
            // gives FModule 0, FTransaction 1, and so on up to FBrowse at 16. A list that already
            // holds entries makes the numbering continue from its current count.
            configData.HeaderColsList.Add(new FModule(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            configData.HeaderColsList.Add(new FTransaction(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            configData.HeaderColsList.Add(new FUserRole(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);            
            configData.HeaderColsList.Add(new FGet(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            configData.HeaderColsList.Add(new FRestoreDefault(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            configData.HeaderColsList.Add(new FSave(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            configData.HeaderColsList.Add(new FSaveAs(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            // FApplyAll is the only header column created with an explicit isReadonly flag, set to
            // false here.
            configData.HeaderColsList.Add(new FApplyAll(configData.HeaderColsList.Count(), address: hfdDefn.address, isReadonly: false).colData);
            configData.HeaderColsList.Add(new FSMS(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            configData.HeaderColsList.Add(new FEmail(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            configData.HeaderColsList.Add(new FDPSMWPIS(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            configData.HeaderColsList.Add(new ValidateRowAddPanel(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            configData.HeaderColsList.Add(new FEmailBox(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            configData.HeaderColsList.Add(new FIHeaderLabelWidth(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            configData.HeaderColsList.Add(new FFormula(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            configData.HeaderColsList.Add(new FExport(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            configData.HeaderColsList.Add(new FBrowse(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            
            // The role check runs only when touch mode is off (_EnableTouch equals 0), and it runs
            // before the header block is registered in HfdList.
            if (LoginUserSession._EnableTouch == 0)
            {
                GetMstListHelper _getMstListHelper = new GetMstListHelper();
                _getMstListHelper.ValidateAdminUserRoleWithRoleType();
            }
            
            // The HFD is added after its columns; nothing in this method reads HfdList, so this
            // order does not affect the column indexes.
            configData.HfdList.Add(hfdDefn);
            #endregion Header Properties

            #region FDesign
            // "Header Configuration" tab: a body grid whose rows describe header fields, with the
            // filter row switched off.
            BFD fdesignConfig = new BFD(1);
            fdesignConfig.TabName = "Header Configuration";
            // This uses B1, not the Header value used for the header
            // properties above. The two addresses keep these columns apart from the header
            // buttons.
            fdesignConfig.address = FTabs.B1.ToString();
            fdesignConfig.RowDefinitions = 1;
            fdesignConfig.SetDonotShowFilterRow(donotShow: 1);
            // These columns also take their index from the running list count, so a column left
            // out later shifts the indexes of every column after it. For example, Hide is 7
            // normally but 6 when FHMstTypeGroup is skipped.
            fdesignConfig.bodyColsList.Add(new FHColumnName(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
            fdesignConfig.bodyColsList.Add(new FHAddress(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
            fdesignConfig.bodyColsList.Add(new FHPosition(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
            fdesignConfig.bodyColsList.Add(new FHCaption(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);         
            fdesignConfig.bodyColsList.Add(new FHGroupValue(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
            fdesignConfig.bodyColsList.Add(new FHDefaultValue(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);

            // For the Crm_Questions and Crm_Answers menu items the master-type-group column is
            // left out of this tab. The same check is repeated for the Body Configuration tab.
            if (!menuitemid.Equals(Convert.ToInt32(FOtherTabs.Crm_Questions)) && 
                !menuitemid.Equals(Convert.ToInt32(FOtherTabs.Crm_Answers)))
            {
                fdesignConfig.bodyColsList.Add(new FHMstTypeGroup(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
            }
            fdesignConfig.bodyColsList.Add(new FHHide(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
            fdesignConfig.bodyColsList.Add(new FHIsPopupColumn(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
            // To get the Columns only in the higher versions
            if (LoginUserSession._FVersion > Convert.ToInt32(FVersion.Base))
            {
                // These three are added only when the session version is above Base, placing
                // Required, ReadOnly and Height just before Width.
                fdesignConfig.bodyColsList.Add(new FHIsRequired(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
                fdesignConfig.bodyColsList.Add(new FHIsReadOnly(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
                fdesignConfig.bodyColsList.Add(new FHHeight(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
            }
            fdesignConfig.bodyColsList.Add(new FHWidth(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
            // A second version check follows Width, so on higher versions the order continues with
            // Unload, font settings, Foreground and ColumnType after Width.
            if (LoginUserSession._FVersion > Convert.ToInt32(FVersion.Base))
            {
                fdesignConfig.bodyColsList.Add(new FHUnload(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);                
                fdesignConfig.bodyColsList.Add(new FHFontSize(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
                fdesignConfig.bodyColsList.Add(new FHFontStyle(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
                fdesignConfig.bodyColsList.Add(new FHFontType(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
                fdesignConfig.bodyColsList.Add(new FHForeground(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
                fdesignConfig.bodyColsList.Add(new FHColumnType(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
            }
            // The table name and table column name columns are added only when the session's
            // system code equals one of the four listed strings. The comparison is exact and
            // case-sensitive, and the same list is checked again for the Body Configuration tab.
            if (LoginUserSessionForDataLib._SysCode == "0000BEFBF044" || LoginUserSessionForDataLib._SysCode == "0000BEFB598E" || LoginUserSessionForDataLib._SysCode == "LMQBBEFB8C0A" || LoginUserSessionForDataLib._SysCode == "b oTBEFBCE2A")
            {
                fdesignConfig.bodyColsList.Add(new FHTableName(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
                fdesignConfig.bodyColsList.Add(new FHTableColumnName(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
            }
            fdesignConfig.bodyColsList.Add(new FHCustomDataType(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
            fdesignConfig.bodyColsList.Add(new FHBackground(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
            fdesignConfig.bodyColsList.Add(new FReqKeyBoard(fdesignConfig.bodyColsList.Count(), address: fdesignConfig.address).colData);
            // Appended first, so on every version level this tab comes before Body Configuration
            // in BfdList.
            configData.BfdList.Add(fdesignConfig);
            #endregion FDesign

            #region BDesign
            // c is the index counter passed to most columns of the Body Configuration tab.
            int c = 0;
            BFD bdesignConfig = new BFD(1);
            bdesignConfig.TabName = "Body Configuration";
            // BF is used as this tab's address, which separates its columns from those of the B1
            // Header Configuration tab.
            bdesignConfig.address = FTabs.BF.ToString();
            bdesignConfig.RowDefinitions = 1;
            bdesignConfig.SetDonotShowFilterRow(donotShow: 1);
            bdesignConfig.bodyColsList.Add(new FHColumnName(c++, address: bdesignConfig.address).colData);
            bdesignConfig.bodyColsList.Add(new FHAddress(c++, address: bdesignConfig.address).colData);
            bdesignConfig.bodyColsList.Add(new FHPosition(c++, address: bdesignConfig.address).colData);
            bdesignConfig.bodyColsList.Add(new FHCaption(c++, address: bdesignConfig.address).colData); ;
            bdesignConfig.bodyColsList.Add(new FHGroupValue(c++, address: bdesignConfig.address).colData);
            // Same menu-item exclusion as in the Header Configuration tab, applied to this tab's
            // columns.
            if (!menuitemid.Equals(Convert.ToInt32(FOtherTabs.Crm_Questions)) && 
                !menuitemid.Equals(Convert.ToInt32(FOtherTabs.Crm_Answers)))
            {
                bdesignConfig.bodyColsList.Add(new FHMstTypeGroup(c++, address: bdesignConfig.address).colData);
            }
            bdesignConfig.bodyColsList.Add(new FHHide(bdesignConfig.bodyColsList.Count(), address: bdesignConfig.address).colData);                        
            bdesignConfig.bodyColsList.Add(new FHWidth(bdesignConfig.bodyColsList.Count(), address: bdesignConfig.address).colData);
            // On Base version these and the Unload and ColumnType columns are all skipped, leaving
            // the tab with name, address, position, caption, group value, the optional master type
            // group, Hide, Width, ReqKeyBoard, the optional table columns and CustomDataType.
            if (LoginUserSession._FVersion > Convert.ToInt32(FVersion.Base))
            {
                bdesignConfig.bodyColsList.Add(new FHIsRequired(c++, address: bdesignConfig.address).colData);
                bdesignConfig.bodyColsList.Add(new FHIsReadOnly(c++, address: bdesignConfig.address).colData);
                
            }
            if (LoginUserSession._FVersion > Convert.ToInt32(FVersion.Base))
            {                
                bdesignConfig.bodyColsList.Add(new FHUnload(c++, address: bdesignConfig.address).colData);
            }
            // ReqKeyBoard is placed between Unload and ColumnType here, whereas in the Header
            // Configuration tab it is the last column.
            bdesignConfig.bodyColsList.Add(new FReqKeyBoard(c++, address: bdesignConfig.address).colData);
            if (LoginUserSession._FVersion > Convert.ToInt32(FVersion.Base))
            {
                bdesignConfig.bodyColsList.Add(new FHColumnType(c++, address: bdesignConfig.address).colData);
            }
            // Same system-code list as the Header Configuration tab, controlling the same two
            // table-mapping columns.
            if (LoginUserSessionForDataLib._SysCode == "0000BEFBF044" || LoginUserSessionForDataLib._SysCode == "0000BEFB598E" || LoginUserSessionForDataLib._SysCode == "LMQBBEFB8C0A" || LoginUserSessionForDataLib._SysCode == "b oTBEFBCE2A") 
            {
                bdesignConfig.bodyColsList.Add(new FHTableName(c++, address: bdesignConfig.address).colData);
                bdesignConfig.bodyColsList.Add(new FHTableColumnName(c++, address: bdesignConfig.address).colData);
            }
            bdesignConfig.bodyColsList.Add(new FHCustomDataType(c++, address: bdesignConfig.address).colData);
            // This tab and the Header Configuration tab are the only ones added on every version
            // level; the remaining three exist only above Base.
            configData.BfdList.Add(bdesignConfig);
            #endregion BDesign

            #region BProperties
            // To get the Columns only in the higher versions
            if (LoginUserSession._FVersion > Convert.ToInt32(FVersion.Base))
            {
                // "Body Properties" tab, address BFP2, holding per-body flags such as hiding the
                // filter row, blocking row delete or modify, a default row and a summary view.
                BFD bPropDesignConfig = new BFD(1);
                bPropDesignConfig.TabName = "Body Properties";
                bPropDesignConfig.address = FTabs.BFP2.ToString();
                bPropDesignConfig.RowDefinitions = 1;
                // b is incremented on every add and never skipped, so the six columns get indexes
                // 0 through 5, matching their list positions.
                int b = 0;
                bPropDesignConfig.SetDonotShowFilterRow(donotShow: 1);
                bPropDesignConfig.bodyColsList.Add(new FHAddress(b++, address: bPropDesignConfig.address).colData);
                bPropDesignConfig.bodyColsList.Add(new FConfigDonotShowFilterRow(b++, address: bPropDesignConfig.address).colData);
                bPropDesignConfig.bodyColsList.Add(new FConfigDonotRequiredRowDetele(b++, address: bPropDesignConfig.address).colData);
                bPropDesignConfig.bodyColsList.Add(new FConfigDonotRequiredRowModify(b++, address: bPropDesignConfig.address).colData);
                bPropDesignConfig.bodyColsList.Add(new FConfigRequiredDefaultRow(b++, address: bPropDesignConfig.address).colData);
                bPropDesignConfig.bodyColsList.Add(new FConfigSummaryView(b++, address: bPropDesignConfig.address).colData);

                configData.BfdList.Add(bPropDesignConfig);
            }
            #endregion   

            #region TabDesign
            // To get the Columns only in the higher versions
            if (LoginUserSession._FVersion > Convert.ToInt32(FVersion.Base))
            {
                // "Design Properties" tab, address BFP, whose columns set tab name, group box
                // name, row and column definitions and spans, and popup requirement.
                BFD tabdesignConfig = new BFD(1);
                tabdesignConfig.TabName = "Design Properties";
                tabdesignConfig.address = FTabs.BFP.ToString();
                tabdesignConfig.RowDefinitions = 1;
                tabdesignConfig.SetDonotShowFilterRow(donotShow: 1);
                // Count-based indexes give these seven columns 0 through 6 in the order written.
                tabdesignConfig.bodyColsList.Add(new FConfigTabName(tabdesignConfig.bodyColsList.Count(), address: tabdesignConfig.address).colData);
                tabdesignConfig.bodyColsList.Add(new FConfigGBName(tabdesignConfig.bodyColsList.Count(), address: tabdesignConfig.address).colData);
                tabdesignConfig.bodyColsList.Add(new FConfigRowDefi(tabdesignConfig.bodyColsList.Count(), address: tabdesignConfig.address).colData);
                tabdesignConfig.bodyColsList.Add(new FConfigColDefi(tabdesignConfig.bodyColsList.Count(), address: tabdesignConfig.address).colData);
                tabdesignConfig.bodyColsList.Add(new FConfigRowSpan(tabdesignConfig.bodyColsList.Count(), address: tabdesignConfig.address).colData);
                tabdesignConfig.bodyColsList.Add(new FConfigColSpan(tabdesignConfig.bodyColsList.Count(), address: tabdesignConfig.address).colData);
                tabdesignConfig.bodyColsList.Add(new FConfigRequiredPopup(tabdesignConfig.bodyColsList.Count(), address: tabdesignConfig.address).colData);

                configData.BfdList.Add(tabdesignConfig);
            }
            #endregion TabDesign

            #region Window Configuration
            if (LoginUserSession._FVersion > Convert.ToInt32(FVersion.Base))
            {
                // Created with 2 instead of the 1 used by the other body tabs; this tab holds only
                // window height and width, at indexes 0 and 1.
                BFD windowConfig = new BFD(2);
                windowConfig.TabName = "Window Configuration";
                windowConfig.address = FTabs.BFP3.ToString();
                windowConfig.RowDefinitions = 1;
                windowConfig.SetDonotShowFilterRow(donotShow: 1);
                windowConfig.bodyColsList.Add(new FHWindowHeight(windowConfig.bodyColsList.Count(), address: windowConfig.address).colData);
                windowConfig.bodyColsList.Add(new FHWindowWidth(windowConfig.bodyColsList.Count(), address: windowConfig.address).colData);

                configData.BfdList.Add(windowConfig);
            }
            #endregion

            // Returns the same instance that was passed in, now holding the header block and up to
            // five body tabs.
            return configData;
        }
        /// <summary>
        /// Adds one header block with a single group-value combo check box. Its index is the
        /// current header column count, so 0 on an empty list.
        /// </summary>
        public FTransFeaturesData GetGroupValueCols(FTransFeaturesData configData)
        {
            #region Header Properties
            HFD hfdDefn = new HFD(0);
            hfdDefn.address = FTabs.Header.ToString();
            hfdDefn.RequiredValidation = false;            
            hfdDefn.RequiredPopup = false;
            // This column shares the Header address with any header columns already in the list,
            // so they all map to header blocks with that address.
            configData.HeaderColsList.Add(new FGroupValueComboCheckBox(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            configData.HfdList.Add(hfdDefn);
            #endregion
            return configData;
        }
        /// <summary>
        /// Adds one header block with a key combo and a values combo. On an empty list they get
        /// indexes 0 and 1, and each adds one more per entry already present.
        /// </summary>
        public FTransFeaturesData GetKeyValueCols(FTransFeaturesData configData)
        {
            #region Header Properties
            HFD hfdDefn = new HFD(0);
            hfdDefn.address = FTabs.Header.ToString();
            hfdDefn.RequiredValidation = false;
            hfdDefn.RequiredPopup = false;
            // Key is added before values; since indexes follow the list count, swapping these two
            // lines swaps their positions.
            configData.HeaderColsList.Add(new FKeyComboCheckBox(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            configData.HeaderColsList.Add(new FValuesComboCheckBox(configData.HeaderColsList.Count(), address: hfdDefn.address).colData);
            configData.HfdList.Add(hfdDefn);
            #endregion
            return configData;
        }
        /// <summary>
        /// Adds a header block with a default-value combo configured from the master type, column
        /// name and the group value ids string. These three values are passed through unchanged to
        /// FDefaultValueCombo.
        /// </summary>
        public FTransFeaturesData GetDefaultValueCols(FTransFeaturesData configData, int mstTypeId, string colName, string groupValueIdsStr)
        {
            #region Header Properties
            HFD hfdDefn = new HFD(0);
            hfdDefn.address = FTabs.Header.ToString();
            hfdDefn.RequiredValidation = false;
            hfdDefn.RequiredPopup = false;
            // A mstTypeId of 0 or less adds no column. The header block is still registered below,
            // so HfdList grows while HeaderColsList does not.
            if (mstTypeId > 0)
            {
                configData.HeaderColsList.Add(new FDefaultValueCombo(configData.HeaderColsList.Count(), address: hfdDefn.address, mstTypeId: mstTypeId, colName:colName, groupValueIdsStr: groupValueIdsStr).colData);
            }
            
            // Registered whether or not a column was added above, so callers always find one new
            // header entry in HfdList after this call.
            configData.HfdList.Add(hfdDefn);
            #endregion
            return configData;
        }
    }
}
