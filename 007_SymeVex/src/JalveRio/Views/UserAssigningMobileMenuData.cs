/*
 * Holds one row of menu and column assignment settings as a bindable object, so that a view bound
 * to it is told each time a value changes. Each property setter stores its value and then calls
 * OnPropertyChanged with the property's name, which raises PropertyChanged and, for a fixed set of
 * reference-typed properties, swaps a null value for a fresh default. That swap assigns through
 * the same setter, so a null assignment leads to a second notification. The swap only runs while
 * at least one handler is attached to PropertyChanged.
 */
using CalveRel.Constants;
using FI_SessionLib.Constants;
using JalveRio.Models;
using System;
using System.ComponentModel;


namespace JalveRio.Views
{
    /// <summary>
    /// Every property repeats one pattern: the private field starts at a non-null default (an empty
    /// string or a new instance), and the setter always notifies, even when the new value equals
    /// the old one.
    /// </summary>
    public class UserAssigningMobileMenuData : INotifyPropertyChanged
    {
        private string key = string.Empty;
        public string Key
        {
            get { return key; }
            set
            {
                key = value;
                OnPropertyChanged("Key");
            }
        }

        private string spName = string.Empty;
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
        /// Integer settings start at zero. Their setters accept any int with no range check.
        /// </summary>
        private int doNotFillTopOne;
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
        /// The default instance is created per object, so two UserAssigningMobileMenuData objects
        /// never share one PendingCategory at construction.
        /// </summary>
        private CommonMstData pendingCategory = new CommonMstData();
        public CommonMstData PendingCategory
        {
            get { return pendingCategory; }
            set
            {
                pendingCategory = value;
                OnPropertyChanged("PendingCategory");
            }
        }

        /// <summary>
        /// OtherTabs and Transaction are both LandevelMenuItemData. Both are restored to a new
        /// instance if set to null while the event has subscribers.
        /// </summary>
        private LandevelMenuItemData otherTabs = new LandevelMenuItemData();
        public LandevelMenuItemData OtherTabs
        {
            get { return otherTabs; }
            set
            {
                otherTabs = value;
                OnPropertyChanged("OtherTabs");
            }
        }

        private FToolMstData fillingQueryId = new FToolMstData();
        public FToolMstData FillingQueryId
        {
            get { return fillingQueryId; }
            set
            {
                fillingQueryId = value;
                OnPropertyChanged("FillingQueryId");
            }
        }

        private FToolMstData pendingSetoffPosting = new FToolMstData();
        public FToolMstData PendingSetoffPosting
        {
            get { return pendingSetoffPosting; }
            set
            {
                pendingSetoffPosting = value;
                OnPropertyChanged("PendingSetoffPosting");
            }
        }

        private FToolMstData pendingType = new FToolMstData();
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
        /// UserColumnId is a plain int stored next to the Column object. The setter does not tie
        /// the two together, so callers must keep them consistent.
        /// </summary>
        private int userColumnId;
        public int UserColumnId
        {
            get { return userColumnId; }
            set
            {
                userColumnId = value;
                OnPropertyChanged("UserColumnId");
            }
        }

        private FToolMstData column = new FToolMstData();
        public FToolMstData Column
        {
            get { return column; }
            set
            {
                column = value;
                OnPropertyChanged("Column");
            }
        }

        /// <summary>
        /// The setter stores any int and notifies. No other property is touched when it changes.
        /// </summary>
        private int nonPostingColumn;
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
        /// GettingQuery and FillingQuery are not in the null-restoring list in OnPropertyChanged,
        /// so assigning null to either leaves null in place.
        /// </summary>
        private string gettingQuery = string.Empty;
        public string GettingQuery
        {
            get { return gettingQuery; }
            set
            {
                gettingQuery = value;
                OnPropertyChanged("GettingQuery");
            }
        }

        private string fillingQuery = string.Empty;
        public string FillingQuery
        {
            get { return fillingQuery; }
            set
            {
                fillingQuery = value;
                OnPropertyChanged("FillingQuery");
            }
        }

        private string fillingTabName = string.Empty;
        public string FillingTabName
        {
            get { return fillingTabName; }
            set
            {
                fillingTabName = value;
                OnPropertyChanged("FillingTabName");
            }
        }

        private string tabName = string.Empty;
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
        /// ConditionValue may end up null if assigned null. Condition, declared next, is reset to
        /// string.Empty when a handler is attached.
        /// </summary>
        private string conditionValue = string.Empty;
        public string ConditionValue
        {
            get { return conditionValue; }
            set
            {
                conditionValue = value;
                OnPropertyChanged("ConditionValue");
            }
        }

        private string condition = string.Empty;
        public string Condition
        {
            get { return condition; }
            set
            {
                condition = value;
                OnPropertyChanged("Condition");
            }
        }

        private LandevelMenuItemData transaction = new LandevelMenuItemData();
        public LandevelMenuItemData Transaction
        {
            get { return transaction; }
            set
            {
                transaction = value;
                OnPropertyChanged("Transaction");
            }
        }

        /// <summary>
        /// Module, SubModule and PendingSetoffTabId share the MstType type, and each gets its own
        /// new MstType in place of null.
        /// </summary>
        private MstType module = new MstType();
        public MstType Module
        {
            get { return module; }
            set
            {
                module = value;
                OnPropertyChanged("Module");
            }
        }

        private MstType subModule = new MstType();
        public MstType SubModule
        {
            get { return subModule; }
            set
            {
                subModule = value;
                OnPropertyChanged("SubModule");
            }
        }

        private MstType pendingsetoffTabId = new MstType();
        public MstType PendingSetoffTabId
        {
            get { return pendingsetoffTabId; }
            set
            {
                pendingsetoffTabId = value;
                OnPropertyChanged("PendingSetoffTabId");
            }
        }

        /// <summary>
        /// ColumnName is separate from the Column object, and no code here syncs one with the
        /// other.
        /// </summary>
        private string columnName = string.Empty;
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
        /// EntityId is a public field, not a property, so changing it raises no PropertyChanged and
        /// bound views are not told.
        /// </summary>
        public int EntityId;

        private int menuItemId;
        public int MenuItemId
        {
            get { return menuItemId; }
            set
            {
                menuItemId = value;
                OnPropertyChanged("MenuItemId");
            }
        }

        private int position;
        public int Position
        {
            get { return position; }
            set
            {
                position = value;
                OnPropertyChanged("Position");
            }
        }

        private int width;
        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                OnPropertyChanged("Width");
            }
        }

        private string caption = string.Empty;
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
        /// IsHide, IsReadOnly and IsRequired are stored as int rather than bool, and their setters
        /// pass any value through unchanged.
        /// </summary>
        private int ishide;
        public int IsHide
        {
            get { return ishide; }
            set
            {
                ishide = value;
                OnPropertyChanged("IsHide");
            }
        }

        private int isreadonly;
        public int IsReadOnly
        {
            get { return isreadonly; }
            set
            {
                isreadonly = value;
                OnPropertyChanged("IsReadOnly");
            }
        }

        private int isrequired;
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
        /// UserRole starts as a new CommonMstData but is not in the null-restoring list, so a null
        /// assignment stays null.
        /// </summary>
        private CommonMstData userRole = new CommonMstData();
        public CommonMstData UserRole
        {
            get { return userRole; }
            set
            {
                userRole = value;
                OnPropertyChanged("UserRole");
            }
        }

        /// <summary>
        /// Handlers attached here also switch on the null-to-default repair in OnPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the named property, then repairs nulls for selected
        /// properties. The name is matched by exact, case-sensitive string equality against the
        /// literals used in the setters.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the method returns at once, so nulls assigned to any property
            // are kept. For example, setting Column to null before any handler is attached leaves
            // Column null.
            if (this.PropertyChanged != null)
            {
                // A null or empty name skips both the event and the repair. Every setter here
                // passes a non-empty literal.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    // The event fires before the repair below, so handlers first see the property
                    // holding the raw assigned value, which may be null.
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    // Trace for Column = null with a handler attached: the setter stores null and
                    // notifies "Column", handlers see null, this branch assigns a new
                    // FToolMstData, and that setter notifies "Column" again. The value is now
                    // non-null, so the recursion stops after one extra event.
                    if (propertyName.Equals("Column"))
                    {
                        if (this.Column == null)
                        {
                            Column = new FToolMstData();
                        }
                    }
                    if (propertyName.Equals("PendingType"))
                    {
                        if (this.PendingType == null)
                        {
                            PendingType = new FToolMstData();
                        }
                    }
                    // String properties in this list are restored to string.Empty rather than a
                    // new object, so bound text shows blank instead of null.
                    if (propertyName.Equals("Condition"))
                    {
                        if (this.Condition == null)
                        {
                            Condition = string.Empty;
                        }
                    }
                    if (propertyName.Equals("FillingQueryId"))
                    {
                        if (this.FillingQueryId == null)
                        {
                            FillingQueryId = new FToolMstData();
                        }
                    }
                    if (propertyName.Equals("PendingSetoffPosting"))
                    {
                        if (this.PendingSetoffPosting == null)
                        {
                            PendingSetoffPosting = new FToolMstData();
                        }
                    }
                    if (propertyName.Equals("PendingCategory"))
                    {
                        if (this.PendingCategory == null)
                        {
                            PendingCategory = new CommonMstData();
                        }
                    }
                    // Assigning Module through the property re-enters this method with the same
                    // name. The null check keeps that re-entry from looping.
                    if (propertyName.Equals("Module"))
                    {
                        if (this.Module == null)
                        {
                            Module = new MstType();
                        }
                    }
                    if (propertyName.Equals("SubModule"))
                    {
                        if (this.SubModule == null)
                        {
                            SubModule = new MstType();
                        }
                    }
                    if (propertyName.Equals("PendingSetoffTabId"))
                    {
                        if (this.PendingSetoffTabId == null)
                        {
                            PendingSetoffTabId = new MstType();
                        }
                    }
                    // The replacement is a new LandevelMenuItemData, so any reference the caller
                    // kept to the earlier instance no longer points to the current Transaction.
                    if (propertyName.Equals("Transaction"))
                    {
                        if (this.Transaction == null)
                        {
                            Transaction = new LandevelMenuItemData();
                        }
                    }
                    // TabName and FillingTabName are repaired separately. Setting one to null has
                    // no effect on the other.
                    if (propertyName.Equals("TabName"))
                    {
                        if (this.TabName == null)
                        {
                            TabName = string.Empty;
                        }
                    }
                    if (propertyName.Equals("FillingTabName"))
                    {
                        if (this.FillingTabName == null)
                        {
                            FillingTabName = string.Empty;
                        }
                    }
                    // OtherTabs is the last property in the list. Properties not named in any of
                    // these checks keep whatever value, null included, the caller assigned.
                    if (propertyName.Equals("OtherTabs"))
                    {
                        if (this.OtherTabs == null)
                        {
                            OtherTabs = new LandevelMenuItemData();
                        }
                    }
                }
            }
        }
    }
}
