/*
 * Holds the settings for one column: its caption, binding, size, font and colour strings, table
 * mapping, flags and linked objects. Properties backed by private fields raise PropertyChanged
 * through one private method. After notifying, that method replaces a null assigned to certain
 * strings with an empty string, and a null assigned to certain object properties with a new
 * instance. It also fills the group's Name from the Description attribute of the MstTypeGroups
 * member whose value equals the group's Id. The public fields hold the same kind of data but raise
 * no notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Windows.Markup;
using System.Windows.Controls;
using CalroVio.Enums;
using System.Windows;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System.Reflection;


namespace ZenviRex.MastersData
{
    // Purpose  : This is column properties data declaration info class.
    public class FMstColumnPropertiesData : INotifyPropertyChanged
    {
        #region :: Properties/Attributes Declarations ::

        /// <summary>
        /// Public fields such as this one are plain storage: assigning them raises no
        /// PropertyChanged, so a bound view only sees a new value when it reads again.
        /// </summary>
        public string TabItemName = string.Empty;
        public bool ShowGroups;
        public string EditCatogery = string.Empty;
        public string BindingMember = string.Empty;
        public string DisplayMemberPath = string.Empty;
        /// <summary>
        /// Backed by fontSize, which is declared further down; like every notifying property here,
        /// its setter raises PropertyChanged on each set, even when the value is unchanged.
        /// </summary>
        public int FontSize
        {
            get { return fontSize; }
            set { fontSize = value; OnPropertyChanged("FontSize"); }
        }
        public string InboundColCode = string.Empty;
        public string InboundColFunName = string.Empty;
        /// <summary>
        /// Unlike most string fields here, this one and the Dependency fields start as null rather
        /// than empty, so readers must allow for null.
        /// </summary>
        public string BaseOnColumnName;
        public string ImageName = string.Empty;
        public string HorizontalContentAlignment = string.Empty;
        public string VerticalContentAlignment = string.Empty;
        public string Style = string.Empty;
        public int IsTabRequired;
        public bool dontRecallLostFocus;
        string fontWeight = string.Empty;
        /// <summary>
        /// One of the string properties that OnPropertyChanged normalizes, so after any set through
        /// this property it reads as empty rather than null.
        /// </summary>
        public string FontWeight
        {
            get { return fontWeight; }
            set { fontWeight = value; OnPropertyChanged("FontWeight"); }
        }
        public bool IsRowModified;
        string fontFamily = string.Empty;
        public string FontFamily
        {
            get { return fontFamily; }
            set { fontFamily = value; OnPropertyChanged("FontFamily"); }
        }
        public string DependencyColumnName;
        public string DependencyQuery;
        public string DependenctyDependent;
        public int DependencyDonotFillTopOne;
        public string URIString = string.Empty;
        string toolTip = string.Empty;
        /// <summary>
        /// ToolTip is not in the normalized set: assigning null leaves it null.
        /// </summary>
        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; OnPropertyChanged("ToolTip"); }
        }
        string formula = string.Empty;
        public string Formula
        {
            get { return formula; }
            set { formula = value; OnPropertyChanged("Formula"); }
        }
        string eventType = string.Empty;
        public string EventType
        {
            get { return eventType; }
            set { eventType = value; OnPropertyChanged("EventType"); }
        }
        string tables = string.Empty;
        public string Tables
        {
            get { return tables; }
            set { tables = value; OnPropertyChanged("Tables"); }
        }
        public int ExistingTable
        {
            get { return existingTable; }
            set { existingTable = value; OnPropertyChanged("ExistingTable"); }
        }
        public long ColumnId
        {
            get { return columnId; }
            set { columnId = value; OnPropertyChanged("ColumnId"); }
        }
        public string[] InboundColParameters;
        /// <summary>
        /// Starts as an empty list so items can be added without a null check; it holds other
        /// instances of this same class.
        /// </summary>
        public List<FMstColumnPropertiesData> LinkedColumnsList = new List<FMstColumnPropertiesData>();
        public object Tag;
        public bool DisableEnterKey;
        public int OtherTabId;
        public bool IsRowAddBtn;
        public bool DoNotEnableHeaderCheckBox;


        /// <summary>
        /// Starts as a new instance and is replaced by another new CommonMstData when set to null,
        /// so the setter never leaves Button null.
        /// </summary>
        CommonMstData button = new CommonMstData();
        public CommonMstData Button
        {
            get { return button; }
            set { button = value; OnPropertyChanged("Button"); }
        }

        FunctionData function = new FunctionData();
        public FunctionData Function
        {
            get { return function; }
            set { function = value; OnPropertyChanged("Function"); }
        }

        LandevelMenuItemData transaction = new LandevelMenuItemData();
        public LandevelMenuItemData Transaction
        {
            get { return transaction; }
            set { transaction = value; OnPropertyChanged("Transaction"); }
        }

        /// <summary>
        /// Module and SubModule start non-null but have no null replacement, unlike Button or
        /// Function: assigning null leaves them null.
        /// </summary>
        MstType module = new MstType();
        public MstType Module
        {
            get { return module; }
            set { module = value; OnPropertyChanged("Module"); }
        }

        MstType subModule = new MstType();
        public MstType SubModule
        {
            get { return subModule; }
            set { subModule = value; OnPropertyChanged("SubModule"); }
        }

        public string GBName = string.Empty;

        bool isLable;
        public bool IsLable
        {
            get { return isLable; }
            set
            {
                isLable = value;
                OnPropertyChanged("IsLable");
            }
        }
        public bool DuplicateValidation;

        /// <summary>
        /// Setting this property also fills its Name from the matching MstTypeGroups Description
        /// when Id is above zero; changing Id on the held object afterwards does not redo that
        /// lookup, because only the setter triggers it.
        /// </summary>
        MstType mstTypeGroup = new MstType();
        public MstType MstTypeGroup
        {
            get { return mstTypeGroup; }
            set
            {
                mstTypeGroup = value;
                OnPropertyChanged("MstTypeGroup");
            }
        }

        /// <summary>
        /// Starts as an empty list, ready for items without a null check.
        /// </summary>
        public List<ReportSelectionCommonMstData> DefaultGroupValuesList = new List<ReportSelectionCommonMstData>();

        /// <summary>
        /// Backing fields for ExistingTable, ColumnId and FontSize; they start at zero.
        /// </summary>
        private int existingTable;
        private long columnId;
        private int fontSize;

        /// <summary>
        /// Height starts at 25 until set, while Width starts at 0; GridLength is a plain field with
        /// no notification.
        /// </summary>
        double height = 25;
        public double GridLength;
        public double Height
        {
            get { return height; }
            set
            {
                height = value;
                OnPropertyChanged("Height");
            }
        }

        string groupValue = string.Empty;
        public string GroupValue
        {
            get { return groupValue; }
            set
            {
                groupValue = value;
                OnPropertyChanged("GroupValue");
            }
        }
        string property = string.Empty;
        public string Property
        {
            get { return property; }
            set
            {
                property = value;
                OnPropertyChanged("Property");
            }
        }

        public int ColIndex;
        string parentColumnName = string.Empty;
        public string ParentColumnName
        {
            get { return parentColumnName; }
            set
            {
                parentColumnName = value;
                OnPropertyChanged("ParentColumnName");
            }
        }
        double width;
        public bool DoestRequiredLable;
        public double Width
        {
            get { return width; }
            set
            {
                width = value;
                OnPropertyChanged("Width");
            }
        }

        CommonMstData commonMst = new CommonMstData();
        public CommonMstData CommonMst
        {
            get { return commonMst; }
            set
            {
                commonMst = value;
                OnPropertyChanged("CommonMst");
            }
        }
        int configTypeId;
        public int ConfigTypeId
        {
            get { return configTypeId; }
            set
            {
                configTypeId = value;
                OnPropertyChanged("ConfigTypeId");
            }
        }
        int rNo;
        public int RNo
        {
            get { return rNo; }
            set
            {
                rNo = value;
                OnPropertyChanged("RNo");
            }
        }
        bool isHidden;
        public bool IsHidden
        {
            get { return isHidden; }
            set
            {
                isHidden = value;
                OnPropertyChanged("IsHidden");
            }
        }
        bool showInReport;
        public bool ShowInReport
        {
            get { return showInReport; }
            set
            {
                showInReport = value;
                OnPropertyChanged("ShowInReport");
            }
        }

        string caption = string.Empty;
        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                OnPropertyChanged("Caption");
            }
        }
        bool isReadOnly;
        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set
            {
                isReadOnly = value;
                OnPropertyChanged("IsReadOnly");
            }
        }
        bool isRequired;
        public bool IsRequired
        {
            get { return isRequired; }
            set
            {
                isRequired = value;
                OnPropertyChanged("IsRequired");
            }
        }
        string columnName = string.Empty;
        public string ColumnName
        {
            get { return columnName; }
            set
            {
                columnName = value;
                OnPropertyChanged("ColumnName");
            }
        }
        string groupNames = string.Empty;
        public string GroupNames
        {
            get { return groupNames; }
            set
            {
                groupNames = value;
                OnPropertyChanged("GroupNames");
            }
        }

        /// <summary>
        /// Element and ParentElement are untyped references that nothing in this class reads or
        /// sets.
        /// </summary>
        public object Element;
        public object ParentElement;
        int nonPostingColumn;
        public int NonPostingColumn
        {
            get { return nonPostingColumn; }
            set
            {
                nonPostingColumn = value;
                OnPropertyChanged("NonPostingColumn");
            }
        }

        #region :: Generic Grid ::

        // These funParameters declares to send parameters
        public string[] funParametersArray = null;
        #endregion

        /// <summary>
        /// Normalized like DataType: a null assignment ends as an empty string.
        /// </summary>
        string columnType = string.Empty;
        public string ColumnType
        {
            get { return columnType; }
            set
            {
                columnType = value;
                OnPropertyChanged("ColumnType");
            }
        }

        string dataType = string.Empty;
        /// <summary>
        /// Setting null first raises PropertyChanged("DataType") carrying null; OnPropertyChanged
        /// then sets DataType to empty, which re-enters this setter, raises a second notification
        /// and stops there because the value is no longer null. Listeners see two changes for one
        /// null assignment.
        /// </summary>
        public string DataType
        {
            get { return dataType; }
            set
            {
                dataType = value;
                OnPropertyChanged("DataType");
            }
        }
        int position;
        public int Position
        {
            get { return position; }
            set
            {
                position = value;
                OnPropertyChanged("Position");
            }
        }
        string address = string.Empty;
        public string Address
        {
            get { return address; }
            set
            {
                address = value;
                OnPropertyChanged("Address");
            }
        }

        string mastertype = string.Empty;
        public string MasterType
        {
            get { return mastertype; }
            set
            {
                mastertype = value;
                OnPropertyChanged("MasterType");
            }
        }

        /// <summary>
        /// Normalized to an empty string when set to null, with the same double notification as
        /// DataType.
        /// </summary>
        string tableName = string.Empty;
        public string TableName
        {
            get { return tableName; }
            set
            {
                tableName = value;
                OnPropertyChanged("TableName");
            }
        }

        string tableColumnName = string.Empty;
        public string TableColumnName
        {
            get { return tableColumnName; }
            set
            {
                tableColumnName = value;
                OnPropertyChanged("TableColumnName");
            }
        }
        bool isSecondaryTable;
        public bool IsSecondaryTable
        {
            get { return isSecondaryTable; }
            set
            {
                isSecondaryTable = value;
                OnPropertyChanged("IsSecondaryTable");
            }
        }
        string foreground = string.Empty;
        public string Foreground
        {
            get { return foreground; }
            set
            {
                foreground = value;
                OnPropertyChanged("Foreground");
            }
        }

        string background = string.Empty;
        public string Background
        {
            get { return background; }
            set
            {
                background = value;
                OnPropertyChanged("Background");
            }
        }

        /// <summary>
        /// Like every notifying setter here, Unload's setter notifies without comparing old and new
        /// values.
        /// </summary>
        bool unload = false;
        public bool Unload
        {
            get { return unload; }
            set
            {
                unload = value;
                OnPropertyChanged("Unload");
            }
        }
        #endregion

        #region :: PropertyChanged Events ::

        /// <summary>
        /// Starts with an empty handler, so raising the event works with no subscribers, and the
        /// null check in OnPropertyChanged is met on every call.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// This method is used to property changed event based on changed property
        /// </summary>
        /// <param name="propertyName">propertyName</param>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                // A null or empty name raises nothing and skips all normalization below.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    // Listeners are notified before any repair, so they can receive the raw value,
                    // including null, before a replacement fires a second notification.
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                    // Only the named property is checked, and each branch repairs just that
                    // property. Branches that call a setter re-enter this method, and the
                    // recursion ends because the new value no longer passes the null test.
                    if (propertyName.Equals("DataType"))
                    {
                        if (this.DataType == null)
                        {
                            this.DataType = string.Empty;
                        }
                    }
                    else if (propertyName.Equals("MstTypeGroup"))
                    {
                        // A null group is replaced through the setter, which runs this branch
                        // again for the new instance before the outer call continues with the
                        // check below.
                        if (this.mstTypeGroup == null)
                        {
                            this.MstTypeGroup = new MstType();
                        }
                        // An Id of zero or below leaves Name untouched; a positive Id is looked up
                        // as an MstTypeGroups value.
                        if (this.mstTypeGroup.Id > 0)
                        {
                            var tmp = GetModuleEnumDescriptionByGivenId(Convert.ToInt32(this.mstTypeGroup.Id));
                            // An empty result means the Id matches no enum member, or the member
                            // has no Description, so the existing Name is kept.
                            if (!string.IsNullOrEmpty(tmp))
                            {
                                this.MstTypeGroup.Name = tmp;
                            }
                            else
                            {
                                this.MstTypeGroup.Name = this.mstTypeGroup.Name;
                            }
                        }
                    }
                    else if (propertyName.Equals("Transaction"))
                    {
                        // Transaction, Function, CommonMst and Button get a fresh default object
                        // when set to null, so reading their members through these properties
                        // never meets a null from this class.
                        if (this.Transaction == null)
                        {
                            this.Transaction = new LandevelMenuItemData();
                        }
                    }
                    else if (propertyName.Equals("ColumnType"))
                    {
                        if (this.ColumnType == null)
                        {
                            this.ColumnType = string.Empty;
                        }
                    }
                    else if (propertyName.Equals("Foreground"))
                    {
                        if (this.Foreground == null)
                        {
                            this.Foreground = string.Empty;
                        }
                    }
                    else if (propertyName.Equals("Background"))
                    {
                        if (this.Background == null)
                        {
                            this.Background = string.Empty;
                        }
                    }
                    else if (propertyName.Equals("FontWeight"))
                    {
                        if (this.FontWeight == null)
                        {
                            this.FontWeight = string.Empty;
                        }
                    }
                    else if (propertyName.Equals("FontFamily"))
                    {
                        if (this.FontFamily == null)
                        {
                            this.FontFamily = string.Empty;
                        }
                    }
                    else if (propertyName.Equals("Function"))
                    {
                        if (this.Function == null)
                        {
                            this.Function = new FunctionData();
                        }
                    }
                    else if (propertyName.Equals("TableName"))
                    {
                        if (this.TableName == null)
                        {
                            this.TableName = string.Empty;
                        }
                    }
                    else if (propertyName.Equals("CommonMst"))
                    {
                        if (this.CommonMst == null)
                        {
                            this.CommonMst = new CommonMstData();
                        }
                    }
                    else if (propertyName.Equals("Button"))
                    {
                        if (this.Button == null)
                        {
                            this.Button = new CommonMstData();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns the text of the DescriptionAttribute on the MstTypeGroups member whose value
        /// equals the argument. For example, a member with value 4 declared with
        /// [Description("Text")] gives "Text" for an argument of 4. It returns an empty string when
        /// no member matches, when the member has no Description, or when any step throws.
        /// </summary>
        public string GetModuleEnumDescriptionByGivenId(int value)
        {
            try
            {
                // Enum.ToObject boxes any int as MstTypeGroups, even one that names no member, so
                // this not-null test passes; undefined values are dealt with on the next step.
                var enumValue = System.Enum.ToObject(typeof(MstTypeGroups), value);
                if (enumValue != null)
                {
                    // For an undefined value, Enum.GetName returns null and GetField(null) throws,
                    // and the catch below turns that into the empty result.
                    FieldInfo fieldInfo = System.Enum.ToObject(typeof(MstTypeGroups), value).
                    GetType().GetField(System.Enum.GetName(typeof(MstTypeGroups), enumValue));
                    if (fieldInfo != null)
                    {
                        // Only the first DescriptionAttribute found on the member is returned.
                        var attribs = (System.ComponentModel.DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                        if (attribs != null && attribs.Length > 0)
                        {
                            return attribs[0].Description;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // Reached for a member without a Description and after any caught exception.
            return string.Empty;
        }
        #endregion
    }
}
