/*
 * Bindable settings grouping a button, an SPName, getting and filling queries, pending category,
 * type and setoff values, related tabs, a transaction with its module and submodule, column
 * display values (name, position, width, caption, hide, read-only, required) and a user role.
 * Every setter stores its value and calls OnPropertyChanged, which raises PropertyChanged. It then
 * replaces a null in eleven of the twelve object-typed properties and in three strings, always by
 * assigning through the setter again, so each replacement raises a second event.
 */
using System.ComponentModel;

namespace JalveRio {
    public class PopUpButtonActionDataUC : INotifyPropertyChanged {
        private string key = string.Empty;
        private string spName = string.Empty;
        /// <summary>
        /// DoNotFillTopOne, like the other int settings here, starts at 0 and is stored without
        /// range checking.
        /// </summary>
        private int doNotFillTopOne = 0;


        /// <summary>
        /// Object-typed backing fields start as fresh instances, so getters return non-null values
        /// until a caller assigns null.
        /// </summary>
        private CalveRel.Constants.CommonMstData pendingCategory = new CalveRel.Constants.CommonMstData();
        private FI_SessionLib.Constants.LandevelMenuItemData otherTabs = new FI_SessionLib.Constants.LandevelMenuItemData();
        /// <summary>
        /// Backs the Button property; the field and property names differ.
        /// </summary>
        private JalveRio.Models.FToolMstData buttonName = new JalveRio.Models.FToolMstData();
        private JalveRio.Models.FToolMstData fillingQueryId = new JalveRio.Models.FToolMstData();
        private JalveRio.Models.FToolMstData pendingSetoffPosting = new JalveRio.Models.FToolMstData();
        private JalveRio.Models.FToolMstData pendingType = new JalveRio.Models.FToolMstData();
        private JalveRio.Models.FToolMstData column = new JalveRio.Models.FToolMstData();
        /// <summary>
        /// UserColumnId and NonPostingColumn are plain ints defaulting to 0 and are separate from
        /// the Column object.
        /// </summary>
        private int userColumnId = 0;
        private int nonPostingColumn = 0;
        /// <summary>
        /// Both query strings start empty, and neither GettingQuery nor FillingQuery is normalised
        /// after a null assignment.
        /// </summary>
        private string gettingQuery = string.Empty;
        private string fillingQuery = string.Empty;
        private string fillingTabName = string.Empty;
        private string tabName = string.Empty;
        private string conditionValue = string.Empty;
        private string condition = string.Empty;
        private FI_SessionLib.Constants.LandevelMenuItemData transaction = new FI_SessionLib.Constants.LandevelMenuItemData();
        private CalveRel.Constants.MstType module = new CalveRel.Constants.MstType();
        private CalveRel.Constants.MstType subModule = new CalveRel.Constants.MstType();
        /// <summary>
        /// Holds an MstType object rather than a number; the PendingSetoffTabId property exposes it
        /// and gets a new MstType back after a null assignment.
        /// </summary>
        private CalveRel.Constants.MstType pendingsetoffTabId = new CalveRel.Constants.MstType();

        private string columnName = string.Empty;
        private int menuItemId = 0;
        private int position = 0;
        private int width = 0;
        private string caption = string.Empty;
        /// <summary>
        /// These three column settings are ints starting at 0, not bools, and any value is
        /// accepted.
        /// </summary>
        private int ishide = 0;
        private int isreadonly = 0;
        private int isrequired = 0;


        /// <summary>
        /// UserRole is left out of null replacement in OnPropertyChanged, so it can stay null after
        /// assignment.
        /// </summary>
        private CalveRel.Constants.CommonMstData userRole = new CalveRel.Constants.CommonMstData();

        /// <summary>
        /// Public field outside the notification scheme: writing it raises no PropertyChanged.
        /// </summary>
        public int EntityId;
        public string Key
        {
            get { return key; }
            set
            {
                key = value;
                OnPropertyChanged("Key");
            }
        }
        public string SPName
        {
            get { return spName; }
            set
            {
                spName = value;
                OnPropertyChanged("SPName");
            }
        }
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
        /// PendingCategory uses CommonMstData, while the other pending values use FToolMstData, so
        /// each branch must create the matching type.
        /// </summary>
        public CalveRel.Constants.CommonMstData PendingCategory
        {
            get { return pendingCategory; }
            set
            {
                pendingCategory = value;
                OnPropertyChanged("PendingCategory");
            }
        }
        public FI_SessionLib.Constants.LandevelMenuItemData OtherTabs
        {
            get { return otherTabs; }
            set
            {
                otherTabs = value;
                OnPropertyChanged("OtherTabs");
            }
        }
        /// <summary>
        /// Raises the name Button, not buttonName, and that is the string OnPropertyChanged matches
        /// on.
        /// </summary>
        public JalveRio.Models.FToolMstData Button
        {
            get { return buttonName; }
            set
            {
                buttonName = value;
                OnPropertyChanged("Button");
            }
        }
        public JalveRio.Models.FToolMstData FillingQueryId
        {
            get { return fillingQueryId; }
            set
            {
                fillingQueryId = value;
                OnPropertyChanged("FillingQueryId");
            }
        }
        public JalveRio.Models.FToolMstData PendingSetoffPosting
        {
            get { return pendingSetoffPosting; }
            set
            {
                pendingSetoffPosting = value;
                OnPropertyChanged("PendingSetoffPosting");
            }
        }
        public JalveRio.Models.FToolMstData PendingType
        {
            get { return pendingType; }
            set
            {
                pendingType = value;
                OnPropertyChanged("PendingType");
            }
        }
        public JalveRio.Models.FToolMstData Column
        {
            get { return column; }
            set
            {
                column = value;
                OnPropertyChanged("Column");
            }
        }
        public int UserColumnId
        {
            get { return userColumnId; }
            set
            {
                userColumnId = value;
                OnPropertyChanged("UserColumnId");
            }
        }
        public int NonPostingColumn
        {
            get { return nonPostingColumn; }
            set
            {
                nonPostingColumn = value;
                OnPropertyChanged("NonPostingColumn");
            }
        }
        public string GettingQuery
        {
            get { return gettingQuery; }
            set
            {
                gettingQuery = value;
                OnPropertyChanged("GettingQuery");
            }
        }
        public string FillingQuery
        {
            get { return fillingQuery; }
            set
            {
                fillingQuery = value;
                OnPropertyChanged("FillingQuery");
            }
        }
        public string FillingTabName {
            get { return fillingTabName; }
            set {
                fillingTabName = value;
                OnPropertyChanged("FillingTabName");
            }
        }
        public string TabName {
            get { return tabName; }
            set { tabName = value;
                OnPropertyChanged("TabName");
            }
        }
        public string ConditionValue {
            get { return conditionValue; }
            set { conditionValue = value;
                OnPropertyChanged("ConditionValue");
            }
        }

        /// <summary>
        /// Condition is normalised to string.Empty after a null assignment, whereas ConditionValue
        /// above keeps a null.
        /// </summary>
        public string Condition
        {
            get { return condition; }
            set
            {
                condition = value;
                OnPropertyChanged("Condition");
            }
        }

        public FI_SessionLib.Constants.LandevelMenuItemData Transaction {
            get { return transaction; }
            set {
                transaction = value;
                OnPropertyChanged("Transaction");
            }
        }
        /// <summary>
        /// Module, SubModule and Transaction have the same types, defaults and null replacement as
        /// in LandevelControlVisibilityDataUC.
        /// </summary>
        public CalveRel.Constants.MstType Module {
            get { return module; }
            set {
                module = value;
                OnPropertyChanged("Module");
            }
        }
        public CalveRel.Constants.MstType SubModule {
            get { return subModule; }
            set {
                subModule = value;
                OnPropertyChanged("SubModule");
            }
        }
        public CalveRel.Constants.MstType PendingSetoffTabId {
            get { return pendingsetoffTabId; }
            set {
                pendingsetoffTabId = value;
                OnPropertyChanged("PendingSetoffTabId");
            }
        }

        /// <summary>
        /// ColumnName and Caption are strings with no null replacement, unlike TabName and
        /// FillingTabName.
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
        /// Position and Width are plain ints with no bounds check; zero or negative values are
        /// stored as given.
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
        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                OnPropertyChanged("Width");
            }
        }
        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                OnPropertyChanged("Caption");
            }
        }
        public int IsHide
        {
            get { return ishide; }
            set
            {
                ishide = value;
                OnPropertyChanged("IsHide");
            }
        }
        public int IsReadOnly
        {
            get { return isreadonly; }
            set
            {
                isreadonly = value;
                OnPropertyChanged("IsReadOnly");
            }
        }
        public int IsRequired
        {
            get { return isrequired; }
            set
            {
                isrequired = value;
                OnPropertyChanged("IsRequired");
            }
        }
        public CalveRel.Constants.CommonMstData UserRole
        {
            get { return userRole; }
            set
            {
                userRole = value;
                OnPropertyChanged("UserRole");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Normalisation runs after the event and only while a handler is attached; with none,
        /// nulls are kept. Each listed property is restored through its setter, so a null
        /// assignment produces two events. For example, setting Column to null raises Column with
        /// null, then assigns a new FToolMstData, raises Column again and stops because the value
        /// is now non-null. The else-if chain compares exact, case-sensitive names, so these
        /// strings must match those the setters pass.
        /// </summary>
        private void OnPropertyChanged(string propertyName) {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Eleven object properties are covered in this chain, each getting a new instance
                // of its own type; UserRole is the only object property not listed.
                if (propertyName.Equals("Column")) {
                    if (Column == null) {
                        Column = new JalveRio.Models.FToolMstData();
                    }
                }

                else if (propertyName.Equals("Button")) {
                    if (Button == null) {
                        Button = new JalveRio.Models.FToolMstData();
                    }
                }
                else if (propertyName.Equals("PendingType")) {
                    if (PendingType == null) {
                        PendingType = new JalveRio.Models.FToolMstData();
                    }
                }
                else if (propertyName.Equals("Condition")) {
                    // Condition, TabName and FillingTabName are the only strings reset, to
                    // string.Empty; Key, SPName, both queries, ConditionValue, ColumnName and
                    // Caption keep a null.
                    if (Condition == null) {
                        Condition = string.Empty;
                    }
                }
                else if (propertyName.Equals("FillingQueryId")) {
                    if (FillingQueryId == null) {
                        FillingQueryId = new JalveRio.Models.FToolMstData();
                    }
                }
                else if (propertyName.Equals("PendingSetoffPosting")) {
                    if (PendingSetoffPosting == null) {
                        PendingSetoffPosting = new JalveRio.Models.FToolMstData();
                    }
                }
                else if (propertyName.Equals("PendingCategory")) {
                    if (PendingCategory == null) {
                        PendingCategory = new CalveRel.Constants.CommonMstData();
                    }
                }
                else if (propertyName.Equals("Module")) {
                    if (Module == null) {
                        Module = new CalveRel.Constants.MstType();
                    }
                }
                else if (propertyName.Equals("SubModule")) {
                    if (SubModule == null) {
                        SubModule = new CalveRel.Constants.MstType();
                    }
                }
                else if (propertyName.Equals("PendingSetoffTabId")) {
                    if (PendingSetoffTabId == null) {
                        PendingSetoffTabId = new CalveRel.Constants.MstType();
                    }
                }
                else if (propertyName.Equals("Transaction")) {
                    // Transaction and OtherTabs share the LandevelMenuItemData type, but each
                    // branch resets only its own property.
                    if (Transaction == null) {
                        Transaction = new FI_SessionLib.Constants.LandevelMenuItemData();
                    }
                }
                else if (propertyName.Equals("TabName")) {
                    if (TabName == null) {
                        TabName = string.Empty;
                    }
                }
                else if (propertyName.Equals("FillingTabName")) {
                    if (FillingTabName == null) {
                        FillingTabName = string.Empty;
                    }
                }
                else if (propertyName.Equals("OtherTabs")) {
                    if (OtherTabs == null) {
                        OtherTabs = new FI_SessionLib.Constants.LandevelMenuItemData();
                    }
                }
            }
        }
    }
}
