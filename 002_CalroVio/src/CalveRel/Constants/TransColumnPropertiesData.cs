/*
 * Holds the settings of one configurable column: caption, sizes, fonts and colours, table and
 * column binding, dependency queries and linked master data. About half the members are notifying
 * properties; the rest are public fields that raise nothing when written. Every property setter
 * routes through OnPropertyChanged, which raises the event first. For certain names it then swaps
 * a null for an empty string or a new object by assigning the property again, which raises a
 * second notification. For MstTypeGroup it also looks up the Description attribute of the matching
 * MstTypeGroups member and writes it into the group's Name.
 */
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CalveRel.Constants
{
    public class TransColumnPropertiesData : INotifyPropertyChanged
    {
        public TransColumnPropertiesData()
        {

        }
        /// <summary>
        /// Starts null, unlike LinkedColumnsList and DefaultGroupValuesList, which start as empty
        /// lists, so readers must check it before use.
        /// </summary>
        public List<DRMastersMetaDataClassTrans> selectedMstPropertiesList = null;
        private int otherTabId;
        public int OtherTabId
        {
            get
            {
                return otherTabId;
            }
            set
            {
                otherTabId = value;
                OnPropertyChanged("OtherTabId");
            }
        }
        /// <summary>
        /// Public fields like this one raise no PropertyChanged, so a bound view does not see
        /// changes made to them.
        /// </summary>
        public string BaseOnColumnName = string.Empty;
        /// <summary>
        /// Starts as the literal "System_Column" rather than empty, so a new instance already
        /// carries that type until it is overwritten.
        /// </summary>
        public string TransColumnType = "System_Column";
        private string toolTip = string.Empty;
        public string ToolTip
        {
            get
            {
                return toolTip;
            }
            set
            {
                toolTip = value;
                OnPropertyChanged("ToolTip");
            }
        }

        public bool MstPropCol = false;
        /// <summary>
        /// Holds further instances of this same type, and it starts empty rather than null.
        /// </summary>
        public List<TransColumnPropertiesData> LinkedColumnsList = new List<TransColumnPropertiesData>();
        private string editCatogery = string.Empty;
        /// <summary>
        /// OnPropertyChanged turns a null assigned here into an empty string.
        /// </summary>
        public string EditCatogery
        {
            get
            {
                return editCatogery;
            }
            set
            {
                editCatogery = value;
                OnPropertyChanged("EditCatogery");
            }
        }
        public bool WordWrap = false;
        public bool NotRequiredAll = false;
        public string FormulaNew = string.Empty;
        public bool IsTouchColumn = false;
        public string ComboLoadingQuery = string.Empty;
        public bool SystemInCCCol = false;
        public bool IsPopupColumn = false;
        /// <summary>
        /// Backing fields that have no case in OnPropertyChanged, such as this one, keep whatever
        /// is assigned, including a default or a null.
        /// </summary>
        private bool showInHeader;
        public bool ShowInHeader
        {
            get
            {
                return showInHeader;
            }
            set
            {
                showInHeader = value;
                OnPropertyChanged("ShowInHeader");
            }
        }
        private int fontSize;
        public int FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;
                OnPropertyChanged("FontSize");
            }
        }
        public string CustomDataType = string.Empty;
        private string fontWeight = string.Empty;
        public string FontWeight
        {
            get
            {
                return fontWeight;
            }
            set
            {
                fontWeight = value;
                OnPropertyChanged("FontWeight");
            }
        }
        private string fontFamily = string.Empty;
        public string FontFamily
        {
            get
            {
                return fontFamily;
            }
            set
            {
                fontFamily = value;
                OnPropertyChanged("FontFamily");
            }
        }
        private string eventType = string.Empty;
        public string EventType
        {
            get
            {
                return eventType;
            }
            set
            {
                eventType = value;
                OnPropertyChanged("EventType");
            }
        }
        public bool dontRecallLostFocus = false;
        private string tables = string.Empty;
        public string Tables
        {
            get
            {
                return tables;
            }
            set
            {
                tables = value;
                OnPropertyChanged("Tables");
            }
        }
        public bool IsRowModified = false;
        private int existingTable;
        public int ExistingTable
        {
            get
            {
                return existingTable;
            }
            set
            {
                existingTable = value;
                OnPropertyChanged("ExistingTable");
            }
        }
        private long columnId;
        public long ColumnId
        {
            get
            {
                return columnId;
            }
            set
            {
                columnId = value;
                OnPropertyChanged("ColumnId");
            }
        }
        /// <summary>
        /// Starts as a new CommonMstData. If null is assigned, OnPropertyChanged replaces it with a
        /// fresh instance, so the getter does not return null after a set.
        /// </summary>
        private CommonMstData button = new CommonMstData();
        public CommonMstData Button
        {
            get
            {
                return button;
            }
            set
            {
                button = value;
                OnPropertyChanged("Button");
            }
        }
        /// <summary>
        /// Starts as a new FunctionData, and a null assigned later is replaced by a new instance in
        /// OnPropertyChanged.
        /// </summary>
        private FunctionData function = new FunctionData();
        public FunctionData Function
        {
            get
            {
                return function;
            }
            set
            {
                function = value;
                OnPropertyChanged("Function");
            }
        }
        /// <summary>
        /// Starts as a new CommonMstData, and a null assigned later is replaced by a new instance
        /// in OnPropertyChanged.
        /// </summary>
        private CommonMstData transaction = new CommonMstData();
        public CommonMstData Transaction
        {
            get
            {
                return transaction;
            }
            set
            {
                transaction = value;
                OnPropertyChanged("Transaction");
            }
        }
        /// <summary>
        /// Starts as a new MstType. Unlike MstTypeGroup, a null assigned later is kept, because
        /// OnPropertyChanged has no case for Module.
        /// </summary>
        private MstType module = new MstType();
        public MstType Module
        {
            get
            {
                return module;
            }
            set
            {
                module = value;
                OnPropertyChanged("Module");
            }
        }
        /// <summary>
        /// Starts as a new MstType, and like Module a null assigned later is kept as null.
        /// </summary>
        private MstType subModule = new MstType();
        public MstType SubModule
        {
            get
            {
                return subModule;
            }
            set
            {
                subModule = value;
                OnPropertyChanged("SubModule");
            }
        }
        private bool isLable;
        public bool IsLable
        {
            get
            {
                return isLable;
            }
            set
            {
                isLable = value;
                OnPropertyChanged("IsLable");
            }
        }
        public bool DoestRequiredLable;
        public string GBName = string.Empty;
        /// <summary>
        /// The designer gives the screen's header label width to the header columns whose grouping
        /// type is the month interval.
        /// </summary>
        public string GroupingType = string.Empty;
        /// <summary>
        /// Assigning MstTypeGroup can rewrite the assigned object's Name through OnPropertyChanged,
        /// so the caller's own MstType instance is changed.
        /// </summary>
        private MstType mstTypeGroup = new MstType();
        public MstType MstTypeGroup
        {
            get
            {
                return mstTypeGroup;
            }
            set
            {
                mstTypeGroup = value;
                OnPropertyChanged("MstTypeGroup");
            }
        }
        /// <summary>
        /// Starts as an empty list, and it is a plain field with no notification.
        /// </summary>
        public List<ReportSelectionCommonMstData> DefaultGroupValuesList = new List<ReportSelectionCommonMstData>();
        /// <summary>
        /// Height defaults to 25 while Width and LabelWidth default to 0.
        /// </summary>
        private double height = 25d;
        public double Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
                OnPropertyChanged("Height");
            }
        }
        private string groupValue = string.Empty;
        public string GroupValue
        {
            get
            {
                return groupValue;
            }
            set
            {
                groupValue = value;
                OnPropertyChanged("GroupValue");
            }
        }
        private string property = string.Empty;
        public string Property
        {
            get
            {
                return property;
            }
            set
            {
                property = value;
                OnPropertyChanged("Property");
            }
        }
        private string parentColumnName = string.Empty;
        public string ParentColumnName
        {
            get
            {
                return parentColumnName;
            }
            set
            {
                parentColumnName = value;
                OnPropertyChanged("ParentColumnName");
            }
        }
        /// <summary>
        /// A plain double kept separately from Width. Writing it raises no notification and does
        /// not affect Width.
        /// </summary>
        public double GridLength;
        private double width;
        public double Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
                OnPropertyChanged("Width");
            }
        }
        private double labelWidth;
        public double LabelWidth
        {
            get
            {
                return labelWidth;
            }
            set
            {
                labelWidth = value;
                OnPropertyChanged("LabelWidth");
            }
        }
        private CommonMstData commonMst = new CommonMstData();
        public CommonMstData CommonMst
        {
            get
            {
                return commonMst;
            }
            set
            {
                commonMst = value;
                OnPropertyChanged("CommonMst");
            }
        }
        private int configTypeId;
        public int ConfigTypeId
        {
            get
            {
                return configTypeId;
            }
            set
            {
                configTypeId = value;
                OnPropertyChanged("ConfigTypeId");
            }
        }
        private int rNo;
        public int RNo
        {
            get
            {
                return rNo;
            }
            set
            {
                rNo = value;
                OnPropertyChanged("RNo");
            }
        }
        public int ColIndex;
        private bool isHidden;
        public bool IsHidden
        {
            get
            {
                return isHidden;
            }
            set
            {
                isHidden = value;
                OnPropertyChanged("IsHidden");
            }
        }
        private string caption = string.Empty;
        public string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = value;
                OnPropertyChanged("Caption");
            }
        }
        private bool isReadOnly;
        public bool IsReadOnly
        {
            get
            {
                return isReadOnly;
            }
            set
            {
                isReadOnly = value;
                OnPropertyChanged("IsReadOnly");
            }
        }
        private bool isRequired;
        public bool IsRequired
        {
            get
            {
                return isRequired;
            }
            set
            {
                isRequired = value;
                OnPropertyChanged("IsRequired");
            }
        }

        /// <summary>
        /// No null replacement exists for ColumnName, so a null assigned here stays null.
        /// </summary>
        private string columnName = string.Empty;
        public string ColumnName
        {
            get
            {
                return columnName;
            }
            set
            {
                columnName = value;
                OnPropertyChanged("ColumnName");
            }
        }

        public string InCCColName = string.Empty;
        /// <summary>
        /// Element and ParentElement are typed as object, so callers must cast them to whatever
        /// they stored.
        /// </summary>
        public object Element;
        public object ParentElement;
        private string groupNames = string.Empty;
        public string GroupNames
        {
            get
            {
                return groupNames;
            }
            set
            {
                groupNames = value;
                OnPropertyChanged("GroupNames");
            }
        }
        private int nonPostingColumn;
        public int NonPostingColumn
        {
            get
            {
                return nonPostingColumn;
            }
            set
            {
                nonPostingColumn = value;
                OnPropertyChanged("NonPostingColumn");
            }
        }
        private string columnType = string.Empty;
        public string ColumnType
        {
            get
            {
                return columnType;
            }
            set
            {
                columnType = value;
                OnPropertyChanged("ColumnType");
            }
        }
        /// <summary>
        /// OnPropertyChanged turns a null DataType into an empty string.
        /// </summary>
        private string dataType = string.Empty;
        public string DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                dataType = value;
                OnPropertyChanged("DataType");
            }
        }
        public string BindingMember = string.Empty;
        public bool DisableEnterKey = false;
        private int position;
        public int Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
                OnPropertyChanged("Position");
            }
        }
        private string address = string.Empty;
        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
                OnPropertyChanged("Address");
            }
        }
        /// <summary>
        /// The backing field is spelled mastertype, but the event name raised is the property's
        /// name, MasterType.
        /// </summary>
        private string mastertype = string.Empty;
        public string MasterType
        {
            get
            {
                return mastertype;
            }
            set
            {
                mastertype = value;
                OnPropertyChanged("MasterType");
            }
        }
        public string DisplayMemberPath = string.Empty;
        public string InboundColCode = string.Empty;
        public string InboundColFunName = string.Empty;
        private string tableName = string.Empty;
        public string TableName
        {
            get
            {
                return tableName;
            }
            set
            {
                tableName = value;
                OnPropertyChanged("TableName");
            }
        }

        private string tableColumnName = string.Empty;
        public string TableColumnName
        {
            get
            {
                return tableColumnName;
            }
            set
            {
                tableColumnName = value;
                OnPropertyChanged("TableColumnName");
            }
        }
        private string foreground = string.Empty;
        public string Foreground
        {
            get
            {
                return foreground;
            }
            set
            {
                foreground = value;
                OnPropertyChanged("Foreground");
            }
        }
        private string background = string.Empty;
        public string Background
        {
            get
            {
                return background;
            }
            set
            {
                background = value;
                OnPropertyChanged("Background");
            }
        }
        public string ImageName = string.Empty;
        public string HorizontalContentAlignment = string.Empty;
        public string VerticalContentAlignment = string.Empty;
        public string Style = string.Empty;
        public string URIString = string.Empty;
        /// <summary>
        /// The dependency fields have no initializer, so the strings and the array start null
        /// rather than empty.
        /// </summary>
        public string DependencyColumnName;
        public string DependencyQuery;
        public string DependenctyDependent;
        public int DependencyDonotFillTopOne;
        /// <summary>
        /// Starts null and is never allocated in this type.
        /// </summary>
        public string[] funParametersArray;
        private bool unload;
        public bool Unload
        {
            get
            {
                return unload;
            }
            set
            {
                unload = value;
                OnPropertyChanged("Unload");
            }
        }
        private bool reqKeyboard;
        public bool ReqKeyboard
        {
            get
            {
                return reqKeyboard;
            }
            set
            {
                reqKeyboard = value;
                OnPropertyChanged("ReqKeyboard");
            }
        }
        public int RequiredFooter;
        public bool IsRowAddBtn = false;
        public bool DoNotEnableHeaderCheckBox = false;
        /// <summary>
        /// isFormulaCol is a plain field with no link to FormulaNew, and setting one does not
        /// change the other.
        /// </summary>
        public bool isFormulaCol = false;
        public string[] InboundColParameters;
        public bool RequiredContextMenu = false;
        public object Tag;
        private int version;
        public int Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
                OnPropertyChanged("Version");
            }
        }
        /// <summary>
        /// The event starts with an empty handler, so it already has a subscriber from construction
        /// and raising it needs no outside listener.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (x, y) => { };

        /// <summary>
        /// Raises the change and then normalises the property named. A null string becomes
        /// string.Empty, and a null Transaction, Function, CommonMst, Button or MstTypeGroup
        /// becomes a new instance. The replacement goes through the setter, which calls this method
        /// again. For example, DataType = null raises "DataType" with the value null; the second
        /// call then sets it to "" and raises "DataType" again, and because the value is no longer
        /// null the chain stops there.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {

            if (PropertyChanged != null)
            {
                if (!string.IsNullOrEmpty(propertyName))
                {
                    // The event fires before the null check, so the first listeners for a null
                    // assignment still see null, and only the second notification carries the
                    // replacement.
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    if (propertyName.Equals("DataType"))
                    {
                        if (DataType == null)
                        {
                            DataType = string.Empty;
                        }
                    }
                    else if (propertyName.Equals("EditCatogery"))
                    {
                        if (EditCatogery == null)
                        {
                            EditCatogery = string.Empty;
                        }
                    }
                    else if (propertyName.Equals(nameof(MstTypeGroup)))
                    {
                        // If the group is null, the nested setter call handles the new object
                        // first. This call then continues and checks the Id of that same new
                        // object.
                        if (mstTypeGroup == null)
                        {
                            MstTypeGroup = new MstType();
                        }
                        // Only a positive Id triggers the lookup, and the Id is converted to int
                        // before it is passed on. A zero or negative Id leaves Name untouched.
                        if (mstTypeGroup.Id > 0)
                        {
                            // This local module holds the description text and hides the module
                            // field inside this block.
                            string module = GetModuleEnumDescriptionByGivenId(Convert.ToInt32(mstTypeGroup.Id));
                            if (!string.IsNullOrEmpty(module))
                            {
                                // Name is written on the existing object directly, so no further
                                // PropertyChanged is raised for MstTypeGroup.
                                MstTypeGroup.Name = module;
                            }
                            else
                            {
                                // Assigns the name the group already has, so when no description
                                // is found the Name stays as it was.
                                MstTypeGroup.Name = mstTypeGroup.Name;
                            }
                        }
                    }
                    else if (propertyName.Equals("Transaction"))
                    {
                        if (Transaction == null)
                        {
                            Transaction = new CommonMstData();
                        }
                    }
                    else if (propertyName.Equals("ColumnType"))
                    {
                        if (ColumnType == null)
                        {
                            ColumnType = string.Empty;
                        }
                    }
                    else if (propertyName.Equals("Foreground"))
                    {
                        if (Foreground == null)
                        {
                            Foreground = string.Empty;
                        }
                    }
                    else if (propertyName.Equals("Background"))
                    {
                        if (Background == null)
                        {
                            Background = string.Empty;
                        }
                    }
                    else if (propertyName.Equals("FontWeight"))
                    {
                        if (FontWeight == null)
                        {
                            FontWeight = string.Empty;
                        }
                    }
                    else if (propertyName.Equals("FontFamily"))
                    {
                        if (FontFamily == null)
                        {
                            FontFamily = string.Empty;
                        }
                    }
                    else if (propertyName.Equals("Function"))
                    {
                        if (Function == null)
                        {
                            Function = new FunctionData();
                        }
                    }
                    else if (propertyName.Equals("TableName"))
                    {
                        if (TableName == null)
                        {
                            TableName = string.Empty;
                        }
                    }
                    else if (propertyName.Equals("CommonMst"))
                    {
                        if (CommonMst == null)
                        {
                            CommonMst = new CommonMstData();
                        }
                    }
                    else if (propertyName.Equals("Button"))
                    {
                        if (Button == null)
                        {
                            Button = new CommonMstData();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the Description attribute text of the MstTypeGroups member whose value is the
        /// given int, or an empty string. Enum.ToObject accepts any int, even one with no named
        /// member. For such a value Enum.GetName returns null and GetField(null) throws; the catch
        /// swallows this and the method returns "". A named member without a Description attribute
        /// also gives "". Every exception inside the lookup ends in "".
        /// </summary>
        public string GetModuleEnumDescriptionByGivenId(int value)
        {
            try
            {
                var enumValue = Enum.ToObject(typeof(MstTypeGroups), value);
                if (enumValue != null)
                {
                    // GetType on the boxed value gives the MstTypeGroups type, whose public static
                    // field of the member's name carries the attributes.
                    var fieldInfo = Enum.ToObject(typeof(MstTypeGroups), value).GetType()
                        .GetField(Enum.GetName(typeof(MstTypeGroups), enumValue));
                    if (fieldInfo != null)
                    {
                        // Inherited attributes are not searched. If several Description attributes
                        // are present, only the first one's text is returned.
                        var attributes = (System.ComponentModel.DescriptionAttribute[])fieldInfo
                            .GetCustomAttributes(
                                typeof(System.ComponentModel.DescriptionAttribute), false);
                        if (attributes != null && attributes.Length > 0)
                        {
                            return attributes[0].Description;
                        }
                    }
                }
            }
            catch
            {

            }
            // This is reached both when no description is found and after any exception.
            return string.Empty;
        }
    }
}
