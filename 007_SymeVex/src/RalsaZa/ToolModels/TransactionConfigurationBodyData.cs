/*
 * Describes one configurable column or field of a transaction screen: its identity and type,
 * caption, sizes and position, a default value, flags for hidden, read-only, required, label and
 * database checking, condition and colour settings, formula and type data held as XML element
 * lists, and several master-data lists for lookups and account-group selection. Only some
 * properties raise PropertyChanged; the identity, layout and flag properties are plain stored
 * values, so a view bound to them sees changes only when it rebinds. The notifier puts a new empty
 * object or list in place of a null for six properties: CommonMst, CommonMstList, GroupMst,
 * GroupMstList, BodyGroupMst and BodyGroupMstListProducts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CalveRel.Constants;
using System.Xml.Linq;
using RalsaZa.DataModels;

namespace RalsaZa.ToolModels
{
    public class TransactionConfigurationBodyData : INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// ColumnTypeId through DefaultValue store their values without any notification.
        /// </summary>
        int columnTypeId = 0;
        public int ColumnTypeId
        {
            get { return columnTypeId; }
            set { columnTypeId = value; }
        }

        string columnName = string.Empty;
        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; }
        }

        string columnType = string.Empty;
        public string ColumnType
        {
            get { return columnType; }
            set { columnType = value; }
        }

        int typeId = 0;
        public int TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }

        string caption = string.Empty;
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        /// <summary>
        /// Width and DesignWidth are independent stored integers, and nothing here derives one from
        /// the other. The same holds for Height and DesignHeight further down.
        /// </summary>
        int width = 0;
        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        int designWidth = 0;
        public int DesignWidth
        {
            get { return designWidth; }
            set { designWidth = value; }
        }

        int rNoPosition = 0;
        public int RNoPosition
        {
            get { return rNoPosition; }
            set { rNoPosition = value; }
        }

        string defaultValue = string.Empty;
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <summary>
        /// Starts as an empty object so bindings on its members have a target. If it is set to null
        /// while a handler is attached, the notifier puts a new empty object back.
        /// </summary>
        CommonMstData commonMst = new CommonMstData();
        public CommonMstData CommonMst
        {
            get { return commonMst; }
            set { commonMst = value; FirePropertyChanges("CommonMst"); }
        }

        /// <summary>
        /// Replacing the list raises "CommonMstList", but adding or removing items raises nothing,
        /// because List&lt;T&gt; does not report its own changes.
        /// </summary>
        List<CommonMstData> commonMstList = new List<CommonMstData>();
        public List<CommonMstData> CommonMstList
        {
            get { return commonMstList; }
            set { commonMstList = value; FirePropertyChanges("CommonMstList"); }
        }

        string parentName = string.Empty;
        public string ParentName
        {
            get { return parentName; }
            set { parentName = value; FirePropertyChanges("ParentName"); }
        }

        List<CommonMstData> groupMstList = new List<CommonMstData>();
        public List<CommonMstData> GroupMstList
        {
            get { return groupMstList; }
            set { groupMstList = value; FirePropertyChanges("GroupMstList"); }
        }

        CommonMstData groupMst = new CommonMstData();
        public CommonMstData GroupMst
        {
            get { return groupMst; }
            set { groupMst = value; FirePropertyChanges("GroupMst"); }
        }

        CommonMstData bodyGroupMst = new CommonMstData();
        public CommonMstData BodyGroupMst
        {
            get { return bodyGroupMst; }
            set { bodyGroupMst = value; FirePropertyChanges("BodyGroupMst"); }
        }

        /// <summary>
        /// Unlike BodyGroupMst and BodyGroupMstListProducts, BodyGroupMstList has no null fallback
        /// in the notifier, so a null set here stays null.
        /// </summary>
        List<CommonMstData> bodyGroupMstList = new List<CommonMstData>();
        public List<CommonMstData> BodyGroupMstList
        {
            get { return bodyGroupMstList; }
            set { bodyGroupMstList = value; FirePropertyChanges("BodyGroupMstList"); }
        }
        /// <summary>
        /// This is a public field, not a property, so replacing the list or changing its items
        /// raises no notification. FormulaXElementList and ColumnTypeXElementList below behave the
        /// same way.
        /// </summary>
        public List<XElement> ColorXElementList = new List<XElement>();
        /// <summary>
        /// IsHidden through ConfigTypeId are plain stored values with no notification.
        /// </summary>
        bool isHidden = false;
        public bool IsHidden
        {
            get { return isHidden; }
            set { isHidden = value; }
        }

        bool checkWithDB = false;
        public bool CheckWithDB
        {
            get { return checkWithDB; }
            set { checkWithDB = value; }
        }

        bool isReadOnly = false;
        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set { isReadOnly = value; }
        }

        bool isRequired = false;
        public bool IsRequired
        {
            get { return isRequired; }
            set { isRequired = value; }
        }

        bool isLable = false;
        public bool IsLable
        {
            get { return isLable; }
            set { isLable = value; }
        }

        int configTypeId = 0;
        public int ConfigTypeId
        {
            get { return configTypeId; }
            set { configTypeId = value; }
        }

        string bindingMember = string.Empty;
        public string BindingMember
        {
            get { return bindingMember; }
            set { bindingMember = value; FirePropertyChanges("BindingMember"); }
        }

        string cType = string.Empty;
        public string CType
        {
            get { return cType; }
            set { cType = value; FirePropertyChanges("CType"); }
        }

        /// <summary>
        /// The backing field carries a leading underscore because "operator" is a C# keyword.
        /// </summary>
        string _operator = string.Empty;
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; FirePropertyChanges("Operator"); }
        }

        /// <summary>
        /// Operator, Value1, Value2 and Color are strings that start empty and notify on every set.
        /// </summary>
        string value1 = string.Empty;
        public string Value1
        {
            get { return value1; }
            set { value1 = value; FirePropertyChanges("Value1"); }
        }

        string value2 = string.Empty;
        public string Value2
        {
            get { return value2; }
            set { value2 = value; FirePropertyChanges("Value2"); }
        }

        string color = string.Empty;
        public string Color
        {
            get { return color; }
            set { color = value; FirePropertyChanges("Color"); }
        }

        public List<XElement> FormulaXElementList = new List<XElement>();
        public List<XElement> ColumnTypeXElementList = new List<XElement>();

        int comboTypeId = 0;
        public int ComboTypeId
        {
            get { return comboTypeId; }
            set { comboTypeId = value; FirePropertyChanges("ComboTypeId"); }
        }

        /// <summary>
        /// The four account-group lists notify only when they are reassigned, not on item changes,
        /// and none of them has a null fallback.
        /// </summary>
        List<SectionSelectionCommonMstData> headerAccountGroupsList = new List<SectionSelectionCommonMstData>();
        public List<SectionSelectionCommonMstData> HeaderAccountGroupsList
        {
            get { return headerAccountGroupsList; }
            set { headerAccountGroupsList = value; FirePropertyChanges("HeaderAccountGroupsList"); }
        }

        List<SectionSelectionCommonMstData> headerSelectedAccountGroupsList = new List<SectionSelectionCommonMstData>();
        public List<SectionSelectionCommonMstData> HeaderSelectedAccountGroupsList
        {
            get { return headerSelectedAccountGroupsList; }
            set { headerSelectedAccountGroupsList = value; FirePropertyChanges("HeaderSelectedAccountGroupsList"); }
        }

        string gvSelected = string.Empty;
        /// <summary>The names of the selected groups, comma separated, as the group-value window shows them.</summary>
        public string GVSelected
        {
            get { return gvSelected; }
            set { gvSelected = value; FirePropertyChanges("GVSelected"); }
        }

        List<SectionSelectionCommonMstData> selectedAccountGroupsList = new List<SectionSelectionCommonMstData>();
        public List<SectionSelectionCommonMstData> SelectedAccountGroupsList
        {
            get { return selectedAccountGroupsList; }
            set { selectedAccountGroupsList = value; FirePropertyChanges("SelectedAccountGroupsList"); }
        }

        List<SectionSelectionCommonMstData> allAccountsGroupsList = new List<SectionSelectionCommonMstData>();
        public List<SectionSelectionCommonMstData> AllAccountsGroupsList
        {
            get { return allAccountsGroupsList; }
            set { allAccountsGroupsList = value; FirePropertyChanges("AllAccountsGroupsList"); }
        }

        /// <summary>
        /// This field backs BodyGroupMstListProducts. It is a separate list of item entries,
        /// distinct from bodyGroupMstList, which holds common entries.
        /// </summary>
        List<ItemMstData> bodyGroupMstList1 = new List<ItemMstData>();
        public List<ItemMstData> BodyGroupMstListProducts
        {
            get { return bodyGroupMstList1; }
            set { bodyGroupMstList1 = value; FirePropertyChanges("BodyGroupMstListProducts"); }
        }

        int height = 0;
        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        int designHeight = 0;
        public int DesignHeight
        {
            get { return designHeight; }
            set { designHeight = value; }
        }

        /// <summary>
        /// Unlike Height and DesignHeight just above, FP notifies on every set.
        /// </summary>
        int fP = 0;
        public int FP
        {
            get { return fP; }
            set { fP = value; FirePropertyChanges("FP"); }
        }

        #endregion

        #region Constructor

        public TransactionConfigurationBodyData()
        {

        }
        #endregion
        #region Property Changed

        /// <summary>
        /// Nothing is raised, and no fallback runs, unless a handler is attached and the name is
        /// non-empty.
        /// </summary>
        private void FirePropertyChanges(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // The branches are exclusive and keyed on the name just raised. For example,
                // setting GroupMst to null with a handler attached raises "GroupMst" with null,
                // then assigns a new empty object through the setter, which raises "GroupMst"
                // again. On that nested call the value is non-null, so nothing more happens.
                if (propertyName.Equals("CommonMst"))
                {
                    if (CommonMst == null)
                    {
                        CommonMst = new CommonMstData();
                    }
                }
                else if (propertyName.Equals("CommonMstList"))
                {
                    if (CommonMstList == null)
                    {
                        CommonMstList = new List<CommonMstData>();
                    }
                }
                else if (propertyName.Equals("GroupMstList"))
                {
                    if (GroupMstList == null)
                    {
                        GroupMstList = new List<CommonMstData>();
                    }
                }
                else if (propertyName.Equals("GroupMst"))
                {
                    if (GroupMst == null)
                    {
                        GroupMst = new CommonMstData();
                    }
                }
                else if (propertyName.Equals("BodyGroupMst"))
                {
                    if (BodyGroupMst == null)
                    {
                        BodyGroupMst = new CommonMstData();
                    }
                }
                else if (propertyName.Equals("BodyGroupMstListProducts"))
                {
                    // The products list is replaced with a new empty list of item entries,
                    // matching its element type.
                    if (BodyGroupMstListProducts == null)
                    {
                        BodyGroupMstListProducts = new List<ItemMstData>();
                    }
                }
            }
        }

        /// <summary>
        /// Declared after the method that raises it, since member order does not matter in C#.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

    }
}
