using ZenviRex.Helpers;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Controls = ZenviRex.Controls;

namespace ZenviRex.MastersData
{
    /// <summary>
    /// Aggregate state for one configurable master screen: header values, header and body tab
    /// layouts, column definitions, edit details and design placements. The constructor fills every
    /// collection, so none of them start null.
    /// </summary>
    public class FMstFeaturesData
    {
        //CLASS BEGIN: MASTERDATA

        //SECTION BEGIN: MASTER BUILDER FIELDS

        public FMstDynamicData _headerData;

        // Header Data Structure List
        public List<MstHFD> HfdList;

        // Body Data Structure List
        public List<MstBFD> BfdList;


        public List<FMstColumnPropertiesData> HeaderColsList; //list of all header columns with datatypes and other info

        public EditMstDetails _editMstDetails;

        public List<MstConfigDesignData> DesignList;

        public string configJSONFormat = string.Empty;

        public int Category;






        //SECTION END: MASTER BUILDER FIELDS





        public FMstFeaturesData(int test = 0)
        {
            DesignList = new List<MstConfigDesignData>();
            // Header values start as an empty dictionary wrapped in FMstDynamicData, keyed by
            // name.
            _headerData = new FMstDynamicData(new Dictionary<string, FMstValuesData>());
            HfdList = new List<MstHFD>(); // this is a list
            BfdList = new List<MstBFD>(); // this is a list
            HeaderColsList = new List<FMstColumnPropertiesData>(); // this is just a list
            _editMstDetails = new EditMstDetails();
            configJSONFormat = string.Empty;
        }
    }

    /// <summary>
    /// Placement of one element in the design grid. Tab, Row and Col default to -1, which is
    /// outside any zero-based index, so an unplaced entry can be told apart from cell 0.
    /// </summary>
    public class MstConfigDesignData
    {
        public int Tab = -1;
        public int Row = -1;
        public int Col = -1;

        public int RowHeight;
        public int ColWidth;

    }

    /// <summary>
    /// Layout description for one header tab. Being a struct, it is copied on assignment and when
    /// read from a List, so a change to an element must be written back to the list to take effect.
    /// </summary>
    public struct MstHFD
    {
        public string address;
        public string TabItemName;
        public string TabCaption;

        public string GBName;
        public double GridLength;

        public double MaxHeaderHeight;
        public string HorizontalScrollBarVisibility, VerticalScrollBarVisibility; // Applicable for Header
        public bool RequiredValidation;
        public int ColumnDefinitions;
        public int RowDefinitions;
        public bool IsDevExpDesign;

        
        public Orientation WPOrientation;
        public Thickness SPMargin;
        public int RowSpan;
        public int ColSpan;
        public int Tab;
        public bool IsHidden;

        public bool IsRowModified;

        /// <summary>
        /// Only the value 1 turns on IsDevExpDesign; 0, 2 or any other value leaves it false.
        /// </summary>
        public MstHFD(int isDevExpDesign)
        {
            address = string.Empty;
            TabCaption = string.Empty;
            TabItemName = string.Empty;
            GBName = string.Empty;
            GridLength = 0;

            MaxHeaderHeight = 0;
            // These strings are stored as text, not as the WPF ScrollBarVisibility enum, so they
            // only work if they match its member names, such as "Disabled" and "Auto".
            HorizontalScrollBarVisibility = "Disabled";
            VerticalScrollBarVisibility = "Auto";
            // Header tabs are validated by default, while body tabs default to no validation.
            RequiredValidation = true;
            ColumnDefinitions = 0;
            RowDefinitions = 0;

            if (isDevExpDesign == 1)
            {
                IsDevExpDesign = true;
            }
            else
            {
                IsDevExpDesign = false;
            }

            WPOrientation = Orientation.Horizontal;
            SPMargin = new Thickness(2);
            // Span and Tab use -1 as "not set", unlike the definition counts, which start at 0.
            RowSpan = -1;
            ColSpan = -1;
            IsHidden = false;
            IsRowModified = false;
            Tab = -1;
        }
    }

    /// <summary>
    /// Layout description for one body tab holding a grid. It is a struct, but its list, tab item
    /// and grid fields are references, so copies of it share the same grid control and column list.
    /// </summary>
    public struct MstBFD
    {
        public string address;
        public string TabName;
        public string TabCaption;

        public List<FMstColumnPropertiesData> bodyColsList; // All the columns will be recorded with relevant datatypes and other info.
        public int RequiredFooter;
        public double HeaderMaxHeight;
        public Controls.CustomTabItem tabItem;
        public List<CustomSettings> _customMenuItemsList;
        /// <summary>
        /// Per the existing note, all three must be filled before the latest data can be fetched
        /// again; they start empty.
        /// </summary>
        public string Key, Condition, ConditionValue; // Key, Condition & ConditionValue are mandatory values to refetch the latest data
        /// <summary>
        /// Typed as object and built through FIMstDevExpHelper, so callers depend on the helper for
        /// the actual grid type.
        /// </summary>
        public object DevExpGC;
        public bool EnableCopyPasteRows;
        public int RowDefinitions, ColumnDefinitions;
        public int RowSpan, ColSpan;
        public int RequiredDefaultRow;
        public bool RequiredValidation;
        public bool IsHeaderDesign;
        public int Tab;
        public bool IsHidden;
        public bool ShowGroupPanel;
        public bool IsRowModified;

        /// <summary>
        /// new MstBFD() creates its lists, grid control and tab item too.
        /// </summary>
        public MstBFD() : this(0)
        {
        }

        /// <summary>
        /// isDevExpGrid is never read; every instance gets a new grid control and tab item, so
        /// creating one is not cheap.
        /// </summary>
        public MstBFD(int isDevExpGrid)
        {
            HeaderMaxHeight = 0;
            Tab = -1;

            address = string.Empty;
            TabName = string.Empty;
            TabCaption = string.Empty;
            bodyColsList = new List<FMstColumnPropertiesData>();
            RequiredFooter = 0;
            tabItem = new Controls.CustomTabItem();
            RequiredValidation = false;
            DevExpGC = new FIMstDevExpHelper().GetMstDataTableDevExpGridControl();
            _customMenuItemsList = new List<CustomSettings>();
            Key = string.Empty;
            Condition = string.Empty;
            ConditionValue = string.Empty;
            EnableCopyPasteRows = false;
            RowDefinitions = 0;
            ColumnDefinitions = 0;
            RowSpan = -1;
            ColSpan = -1;
            RequiredDefaultRow = 0;

            IsHeaderDesign = false;
            IsHidden = false;
            ShowGroupPanel = false;
            IsRowModified = false;
        }

        /// <summary>
        /// Runs on the grid this copy refers to; because DevExpGC is a reference, copies of the
        /// struct see the change too.
        /// </summary>
        public void SetGCMinHeight(double minDevExpGridHeight)
        {
            new FIMstDevExpHelper().SetMstDataTableGCMinGridHeight(this.DevExpGC, minDevExpGridHeight);
        }

        /// <summary>
        /// The flag is an int, not a bool, and is passed to the helper unchanged.
        /// </summary>
        public void SetShowFilterRow(int showfilterRow)
        {
            new FIMstDevExpHelper().SetDataTableGCShowFilterRow(this.DevExpGC, showfilterRow);
        }
    }

    /// <summary>
    /// One custom context-menu entry for a body grid: its header text, icon and menu control.
    /// </summary>
    public class CustomSettings
    {
        public string Header;

        public ImageSource imgSrc;

        public Controls.IFContextMenu _ifContextmenu;
    }

    /// <summary>
    /// Identifies the record being edited, by id and category.
    /// </summary>
    public class EditMstDetails
    {
        public long _EditMstId;
        public string EditCatogery;
    }

    /// <summary>
    /// Value and metadata for one header field: the current value, the edit value and the previous
    /// value, the bound control and the inbound function settings.
    /// </summary>
    public class FMstValuesData
    {
        public object TValue, TEditValue;
        public string DataType;
        public CommonMstData CommonMst;
        public Object Element;
        public int MstTypeGroup; //useful for Tag with Combobox while telling tag value by getting tag text, it is better to define this. But not required
        public string InboundColFunName;
        public string InboundColFunCode;
        public string[] InboundColFunParameters;
        public bool isRequired;
        public object OldTValue;
        public object IFControls; // Necessary 
        /// <summary>
        /// TabName is kept here only so a field can be grouped under its tab; per the existing
        /// note, writing it to the DFV table fails with "Column not Found".
        /// </summary>
        public string TabName; //Mst tabname should not be added as a field into DFV table. It will return 'Column not Found' while updating in DFV table



        /// <summary>
        /// The values, OldTValue, Element, IFControls, TabName and InboundColFunParameters are left
        /// null, so callers must check them before use.
        /// </summary>
        public FMstValuesData()
        {
            DataType = string.Empty;
            CommonMst = new CommonMstData();
            MstTypeGroup = 0;
            InboundColFunName = string.Empty;
            isRequired = false;
        }
    }
}
