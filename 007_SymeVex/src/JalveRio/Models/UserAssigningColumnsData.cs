/*
 * Holds one user-defined column assignment as bindable state: texts, integer flags, a position and
 * width, and references to master, menu-item and type records. Each property setter stores its
 * value and then calls OnPropertyChanged, which raises PropertyChanged for listeners and, while at
 * least one handler is attached, puts a fresh empty object or string.Empty in place of a null
 * assigned to certain properties. That replacement goes through the same setter, so a null
 * assignment produces two notifications for the same property. With no handler attached nothing is
 * raised and a null assignment is kept as is. EntityId is a plain field and is outside this
 * notification path.
 */
using CalveRel.Constants;
using FI_SessionLib.Constants;

using System.ComponentModel;

namespace JalveRio.Models
{
    /// <summary>
    /// property changed implelmented class and underline properties
    /// </summary>
    public class UserAssigningColumnsData : INotifyPropertyChanged
    {
        /// <summary>
        /// Every string field starts as string.Empty and every reference field starts as a new
        /// instance, so a freshly built object has no nulls until a caller assigns one.
        /// </summary>
        private string key = string.Empty;
        private string spName = string.Empty;
        private int doNotPostBarcodewise = 0;
        private int doNotFillTopOne = 0;
        /// <summary>
        /// These object-valued fields are replaced by OnPropertyChanged when set to null, apart
        /// from userRole and blockName, which keep a null once assigned.
        /// </summary>
        private CommonMstData pendingCategory = new CommonMstData();
        private FusilMenuItemData otherTabs = new FusilMenuItemData();
        private FToolMstData fillingQueryId = new FToolMstData();
        private FToolMstData pendingSetoffPosting = new FToolMstData();
        private FToolMstData pendingType = new FToolMstData();
        private FToolMstData column = new FToolMstData();
        /// <summary>
        /// A public field, not a property: writing it raises no PropertyChanged, so bound listeners
        /// do not see changes to it.
        /// </summary>
        public int EntityId = 0;
        private int userColumnId = 0;
        private int nonPostingColumn = 0;
        private string gettingQuery = string.Empty;
        private string fillingQuery = string.Empty;
        private string fillingTabName = string.Empty;
        private string tabName = string.Empty;
        private string conditionValue = string.Empty;
        private string condition = string.Empty;
        private FusilMenuItemData transaction = new FusilMenuItemData();
        private MstType module = new MstType();
        private MstType subModule = new MstType();
        private MstType pendingsetoffTabId = new MstType();
        /// <summary>
        /// Stored separately from ishide further down; setting IsHidden leaves IsHide unchanged and
        /// the other way round.
        /// </summary>
        private int isHidden = 0;
        private int requiredSingleSelection = 0;
        private int doNotFillBody = 0;
        private string columnName = string.Empty;
        private int menuItemId = 0;
        private int position = 0;
        private int width = 0;
        private string caption = string.Empty;
        private int ishide = 0;
        private int isreadonly = 0;
        private int isrequired = 0;
        private CommonMstData userRole = new CommonMstData();
        private string name = string.Empty;
        private string component = string.Empty;
        private string block = string.Empty;
        private CommonMstData blockName = new CommonMstData();

        /// <summary>
        /// get or set Key
        /// </summary>
        public string Key
        {
            get { return key; }
            // Setters here and below do not compare the new value with the old one, so assigning
            // the same value again still raises PropertyChanged.
            set
            {
                key = value;
                // The literal passed here must match the property name exactly, because listeners
                // and the null checks in OnPropertyChanged compare it against nameof(...).
                OnPropertyChanged("Key");
            }
        }

        /// <summary>
        /// get or set SPName
        /// </summary>
        public string SPName
        {
            get { return spName; }
            set
            {
                spName = value;
                OnPropertyChanged("SPName");
            }
        }

        /// <summary>
        /// get or set DoNotPostBarcodewise
        /// </summary>
        public int DoNotPostBarcodewise
        {
            get { return doNotPostBarcodewise; }
            set
            {
                doNotPostBarcodewise = value;
                OnPropertyChanged("DoNotPostBarcodewise");
            }
        }

        /// <summary>
        /// get or set DoNotFillTopOne
        /// </summary>
        public int DoNotFillTopOne
        {
            get { return doNotFillTopOne; }
            set
            {
                doNotFillTopOne = value;
                OnPropertyChanged("DoNotFillTopOne");
            }
        }

        /// <summary>
        /// get or set PendingCategory
        /// </summary>
        public CommonMstData PendingCategory
        {
            get { return pendingCategory; }
            // A null assigned here, with a handler attached, is followed by a second assignment of
            // a new CommonMstData through this same setter.
            set
            {
                pendingCategory = value;
                OnPropertyChanged("PendingCategory");
            }
        }

        /// <summary>
        /// get or set Other tab Ids
        /// </summary>
        public FusilMenuItemData OtherTabs
        {
            get { return otherTabs; }
            set
            {
                otherTabs = value;
                OnPropertyChanged("OtherTabs");
            }
        }

        /// <summary>
        /// get or set FillingQueryId
        /// </summary>
        public FToolMstData FillingQueryId
        {
            get { return fillingQueryId; }
            set
            {
                fillingQueryId = value;
                OnPropertyChanged("FillingQueryId");
            }
        }

        /// <summary>
        /// get or set PendingSetoffPosting
        /// </summary>
        public FToolMstData PendingSetoffPosting
        {
            get { return pendingSetoffPosting; }
            set
            {
                pendingSetoffPosting = value;
                OnPropertyChanged("PendingSetoffPosting");
            }
        }

        /// <summary>
        /// get or set mapped the PendingType
        /// </summary>
        public FToolMstData PendingType
        {
            get { return pendingType; }
            set
            {
                pendingType = value;
                OnPropertyChanged("PendingType");
            }
        }

        /// <summary>
        /// get or set mapped the Column
        /// </summary>
        public FToolMstData Column
        {
            get { return column; }
            // Assigning null with a handler attached runs this setter twice: first with null, then
            // with a new FToolMstData from OnPropertyChanged.
            set
            {
                column = value;
                // If this string differed from nameof(Column), listeners would still be notified
                // but the null replacement for Column would no longer run.
                OnPropertyChanged("Column");
            }
        }

        /// <summary>
        /// get or set mapped the user defined column
        /// </summary>
        public int UserColumnId
        {
            get { return userColumnId; }
            set
            {
                userColumnId = value;
                OnPropertyChanged("UserColumnId");
            }
        }

        /// <summary>
        /// get or set the nonposting column
        /// </summary>
        public int NonPostingColumn
        {
            get { return nonPostingColumn; }
            set
            {
                nonPostingColumn = value;
                OnPropertyChanged("NonPostingColumn");
            }
        }

        /// <summary>
        /// get or set GettingQuery
        /// </summary>
        public string GettingQuery
        {
            get { return gettingQuery; }
            set
            {
                gettingQuery = value;
                OnPropertyChanged("GettingQuery");
            }
        }

        /// <summary>
        /// get or set FillingQuery
        /// </summary>
        public string FillingQuery
        {
            get { return fillingQuery; }
            set
            {
                fillingQuery = value;
                OnPropertyChanged("FillingQuery");
            }
        }

        /// <summary>
        /// get or set FillingTabName
        /// </summary>
        public string FillingTabName
        {
            get { return fillingTabName; }
            set
            {
                fillingTabName = value;
                OnPropertyChanged("FillingTabName");
            }
        }

        /// <summary>
        /// get or set TabName
        /// </summary>
        public string TabName
        {
            get { return tabName; }
            set
            {
                tabName = value;
                OnPropertyChanged("TabName");
            }
        }

        /// <summary>
        /// get or set ConditionValue
        /// </summary>
        public string ConditionValue
        {
            get { return conditionValue; }
            set
            {
                conditionValue = value;
                OnPropertyChanged("ConditionValue");
            }
        }

        /// <summary>
        /// get or set Condition
        /// </summary>
        public string Condition
        {
            get { return condition; }
            // A null assigned here is turned into string.Empty by OnPropertyChanged when a handler
            // is attached, so readers then get an empty string rather than null.
            set
            {
                condition = value;
                OnPropertyChanged("Condition");
            }
        }

        /// <summary>
        /// get or set mapped the Transaction
        /// </summary>
        public FusilMenuItemData Transaction
        {
            get { return transaction; }
            set
            {
                transaction = value;
                OnPropertyChanged("Transaction");
            }
        }

        /// <summary>
        /// get or set mapped the Module
        /// </summary>
        public MstType Module
        {
            get { return module; }
            set
            {
                module = value;
                OnPropertyChanged("Module");
            }
        }

        /// <summary>
        /// get or set mapped the SubModule
        /// </summary>
        public MstType SubModule
        {
            get { return subModule; }
            set
            {
                subModule = value;
                OnPropertyChanged("SubModule");
            }
        }

        /// <summary>
        /// PendingSetoffTabId
        /// </summary>
        public MstType PendingSetoffTabId
        {
            get { return pendingsetoffTabId; }
            // The backing field is named pendingsetoffTabId while the notified name is
            // "PendingSetoffTabId"; only the notified name has to match nameof for the null
            // replacement to apply.
            set
            {
                pendingsetoffTabId = value;
                OnPropertyChanged("PendingSetoffTabId");
            }
        }

        /// <summary>
        /// get or set the IsHidden
        /// </summary>
        public int IsHidden
        {
            get { return isHidden; }
            set
            {
                isHidden = value;
                OnPropertyChanged("IsHidden");
            }
        }

        /// <summary>
        /// get or set the RequiredSingleSelection
        /// </summary>
        public int RequiredSingleSelection
        {
            get { return requiredSingleSelection; }
            set
            {
                requiredSingleSelection = value;
                OnPropertyChanged("RequiredSingleSelection");
            }
        }

        /// <summary>
        /// get or set DoNotFillBody
        /// </summary>
        public int DoNotFillBody
        {
            get { return doNotFillBody; }
            set
            {
                doNotFillBody = value;
                OnPropertyChanged("DoNotFillBody");
            }
        }

        /// <summary>
        /// get or set columnName
        /// </summary>
        public string ColumnName
        {
            get { return columnName; }
            set
            {
                columnName = value;
                OnPropertyChanged("ColumnName");
            }
        }

        /// <summary>
        /// get or set MenuItemId
        /// </summary>
        public int MenuItemId
        {
            get { return menuItemId; }
            set
            {
                menuItemId = value;
                OnPropertyChanged("MenuItemId");
            }
        }

        /// <summary>
        /// get or set Position
        /// </summary>
        public int Position
        {
            get { return position; }
            set
            {
                position = value;
                OnPropertyChanged("Position");
            }
        }

        /// <summary>
        /// get or set Width
        /// </summary>
        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                OnPropertyChanged("Width");
            }
        }

        /// <summary>
        /// get or set Caption
        /// </summary>
        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                OnPropertyChanged("Caption");
            }
        }

        /// <summary>
        /// get or set IsHide
        /// </summary>
        public int IsHide
        {
            // Independent of IsHidden; both exist and hold their own values.
            get { return ishide; }
            set
            {
                ishide = value;
                OnPropertyChanged("IsHide");
            }
        }

        /// <summary>
        /// get or set IsReadOnly
        /// </summary>
        public int IsReadOnly
        {
            get { return isreadonly; }
            set
            {
                isreadonly = value;
                OnPropertyChanged("IsReadOnly");
            }
        }

        /// <summary>
        /// get or set IsRequired
        /// </summary>
        public int IsRequired
        {
            get { return isrequired; }
            set
            {
                isrequired = value;
                OnPropertyChanged("IsRequired");
            }
        }

        /// <summary>
        /// get or set UserRole
        /// </summary>
        public CommonMstData UserRole
        {
            get { return userRole; }
            // UserRole is not in the null checks of OnPropertyChanged, so a null assigned here
            // stays null and readers must allow for it.
            set
            {
                userRole = value;
                OnPropertyChanged("UserRole");
            }
        }

        /// <summary>
        /// get or set Name
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// get or set Component
        /// </summary>
        public string Component
        {
            get { return component; }
            set
            {
                component = value;
                OnPropertyChanged("Component");
            }
        }

        /// <summary>
        /// get or set Block
        /// </summary>
        public string Block
        {
            get { return block; }
            set
            {
                block = value;
                OnPropertyChanged("Block");
            }
        }

        /// <summary>
        /// get or set BlockName
        /// </summary>
        public CommonMstData BlockName
        {
            get { return blockName; }
            // Like UserRole, BlockName has no null replacement; after a null assignment the getter
            // returns null.
            set
            {
                blockName = value;
                OnPropertyChanged("BlockName");
            }
        }

        /// <summary>
        /// property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// invoking event notification propertychanged 
        /// </summary>
        /// <param name="propertyName">variable name</param>
        private void OnPropertyChanged(string propertyName)
        {
            // Both the event raise and the null replacement sit inside this check, so with no
            // subscriber, or with a null or empty name, the method does nothing at all.
            if (PropertyChanged != null
                && !string.IsNullOrEmpty(propertyName))
            {
                // Listeners are notified before any null replacement, so a handler reacting to a
                // null assignment sees the null value in the property at that moment.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // At most one branch matches, since each compares against a different property
                // name. Example: Column = null with a handler attached raises "Column" with Column
                // null, then sets Column to a new FToolMstData, which re-enters this method,
                // raises "Column" again and stops because Column is no longer null.
                if (propertyName.Equals(nameof(this.Column)) && this.Column == null)
                {
                    // Assigning through the property, not the field, is what raises the second
                    // notification so bound views pick up the new empty instance.
                    this.Column = new FToolMstData();
                }
                else if (propertyName.Equals(nameof(this.PendingType)) && this.PendingType == null)
                {
                    this.PendingType = new FToolMstData();
                }
                else if (propertyName.Equals(nameof(this.Condition)) && this.Condition == null)
                {
                    // Strings are reset to string.Empty instead of a new object; the nested call
                    // then finds a non-null value and does not loop.
                    this.Condition = string.Empty;
                }
                else if (propertyName.Equals(nameof(this.FillingQueryId)) && this.FillingQueryId == null)
                {
                    this.FillingQueryId = new FToolMstData();
                }
                else if (propertyName.Equals(nameof(this.PendingSetoffPosting)) && this.PendingSetoffPosting == null)
                {
                    this.PendingSetoffPosting = new FToolMstData();
                }
                else if (propertyName.Equals(nameof(this.PendingCategory)) && this.PendingCategory == null)
                {
                    this.PendingCategory = new CommonMstData();
                }
                else if (propertyName.Equals(nameof(this.Module)) && this.Module == null)
                {
                    // Module and SubModule are checked separately, so clearing one does not reset
                    // the other.
                    this.Module = new MstType();
                }
                else if (propertyName.Equals(nameof(this.SubModule)) && this.SubModule == null)
                {
                    this.SubModule = new MstType();
                }
                else if (propertyName.Equals(nameof(this.PendingSetoffTabId)) && this.PendingSetoffTabId == null)
                {
                    this.PendingSetoffTabId = new MstType();
                }
                else if (propertyName.Equals(nameof(this.Transaction)) && this.Transaction == null)
                {
                    this.Transaction = new FusilMenuItemData();
                }
                else if (propertyName.Equals(nameof(this.TabName)) && this.TabName == null)
                {
                    // TabName and FillingTabName get the same string.Empty replacement; the other
                    // string properties such as Key, Caption or ColumnName keep a null if one is
                    // assigned.
                    this.TabName = string.Empty;
                }
                else if (propertyName.Equals(nameof(this.FillingTabName)) && this.FillingTabName == null)
                {
                    this.FillingTabName = string.Empty;
                }
                else if (propertyName.Equals(nameof(this.OtherTabs)) && this.OtherTabs == null)
                {
                    // The chain covers thirteen properties; one not listed here, such as UserRole
                    // or BlockName, keeps whatever null it is given.
                    this.OtherTabs = new FusilMenuItemData();
                }
            }
        }
    }
}
