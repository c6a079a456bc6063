/*
 * Bindable view properties: a tab name and tab item, a key, a condition and its value, an address,
 * grid row, column and span values, and four integer settings for header design, default row,
 * filter row and footer. Each setter stores the value and calls OnPropertyChanged, which raises
 * PropertyChanged and afterwards turns a null Address, Condition or TabItem into string.Empty.
 */
using System.ComponentModel;

namespace JalveRio {
    public class LandevelPopViewPropetiesDataUC : INotifyPropertyChanged {
        private string tabName = string.Empty;
        private int rowDefinition = 0;
        private int colDefinition = 0;
        /// <summary>
        /// Spans start at -1, while every other int in this class starts at 0.
        /// </summary>
        private int rowSpan = -1;
        private int colSpan = -1;
        private string bodyKey = string.Empty;
        private string conditionValue = string.Empty;
        private string bodyAddress = string.Empty;
        private string condition = string.Empty;
        /// <summary>
        /// These four settings are ints, not bools, each starting at 0; the setters accept any int
        /// with no range check.
        /// </summary>
        private int isHeaderDesign = 0;
        private int requiredDefaultRow = 0;
        private int showFilterRow = 0;
        private int reqFooter = 0;
        private string tabItem = string.Empty;

        public string TabName {
            get { return tabName; }
            set {
                tabName = value;
                OnPropertyChanged("TabName");
            }
        }

        public int RequiredDefaultRow
        {
            get { return requiredDefaultRow; }
            set { requiredDefaultRow = value; OnPropertyChanged("RequiredDefaultRow"); }
        }

        /// <summary>
        /// Key is backed by bodyKey and Address by bodyAddress, so the public names differ from the
        /// fields they read and write.
        /// </summary>
        public string Key
        {
            get { return bodyKey; }
            set {
                bodyKey = value;
                OnPropertyChanged("Key");
            }
        }
        public string ConditionValue
        {
            get { return conditionValue; }
            set {
                conditionValue = value;
                OnPropertyChanged("ConditionValue");
            }
        }
        public int ShowFilterRow
        {
            get { return showFilterRow; }
            set {
                showFilterRow = value;
                OnPropertyChanged("ShowFilterRow");
            }
        }
        public int RequiredFooter
        {
            get { return reqFooter; }
            set {
                reqFooter = value;
                OnPropertyChanged("RequiredFooter");
            }
        }
        public string Address
        {
            get { return bodyAddress; }
            set
            {
                bodyAddress = value;
                OnPropertyChanged("Address");
            }
        }
        public string Condition
        {
            get { return condition; }
            set {
                condition = value;
                OnPropertyChanged("Condition");
            }
        }
        public int RowDefinition
        {
            get { return rowDefinition; }
            set {
                rowDefinition = value;
                OnPropertyChanged("RowDefinition");
            }
        }
        public int ColumnDefinition
        {
            get { return colDefinition; }
            set {
                colDefinition = value;
                OnPropertyChanged("ColumnDefinition");
            }
        }
        public int RowSpan
        {
            get { return rowSpan; }
            set
            {
                rowSpan = value;
                OnPropertyChanged("RowSpan");
            }
        }
        public int ColSpan
        {
            get { return colSpan; }
            set
            {
                colSpan = value;
                OnPropertyChanged("ColSpan");
            }
        }
        public int IsHeaderDesign
        {
            get { return isHeaderDesign; }
            set
            {
                isHeaderDesign = value;
                OnPropertyChanged("IsHeaderDesign");
            }
        }
        public string TabItem {
            get { return tabItem; }
            set {
                tabItem = value;
                OnPropertyChanged("TabItem");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Normalisation happens only after the event is raised and only while a handler is
        /// attached. Address and Condition are cleared on the field, so listeners get one event
        /// carrying null and the property then reads as empty. TabItem goes through its setter
        /// instead: assigning null raises TabItem with null, then sets string.Empty, raising
        /// TabItem again, and the second pass stops because the value is no longer null. TabName,
        /// Key and ConditionValue can keep a null.
        /// </summary>
        private void OnPropertyChanged(string propertyName) {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName.Equals("Address")) {
                    if(bodyAddress == null) {
                        bodyAddress = string.Empty;
                    }
                }

                else if (propertyName.Equals("Condition")) {
                    if (condition == null) {
                        condition = string.Empty;
                    }
                }
                else if (propertyName.Equals("TabItem")) {
                    if (TabItem == null) {
                        TabItem = string.Empty;
                    }
                }
            }
        }
    }
}
