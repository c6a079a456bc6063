/*
 * Stores the eight strings of a function column: Data and Member, a Condition with its
 * ConditionValue, a SubMember with SubCondition and SubConditionValue, and PrintableValue. Each
 * setter stores the string and raises PropertyChanged with the property name when a handler is
 * attached. All eight start as empty strings. No null replacement is done, so a null assigned
 * stays null.
 */
namespace IxneTor
{
    /// <summary>
    /// This class holds the data related to function columen dyanmic properties 
    /// </summary>
    public class FunctionColumnData : System.ComponentModel.INotifyPropertyChanged
    {
        private string data = string.Empty;
        public string Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
                FirePropertyChanged("Data");
            }
        }

        private string member = string.Empty;
        public string Member
        {
            get { return member; }
            set
            {
                member = value;
                FirePropertyChanged("Member");
            }
        }
        /// <summary>
        /// Condition and ConditionValue are kept as raw text; this class neither parses nor
        /// evaluates them.
        /// </summary>
        private string condition = string.Empty;
        public string Condition
        {
            get { return condition; }
            set
            {
                condition = value;
                FirePropertyChanged("Condition");
            }
        }
        private string conditionValue = string.Empty;
        public string ConditionValue
        {
            get { return conditionValue; }
            set
            {
                conditionValue = value;
                FirePropertyChanged("ConditionValue");
            }
        }
        /// <summary>
        /// The Sub properties sit alongside Member, Condition and ConditionValue and are stored
        /// independently; setting one never changes its counterpart.
        /// </summary>
        private string subMember = string.Empty;
        public string SubMember
        {
            get { return subMember; }
            set
            {
                subMember = value;
                FirePropertyChanged("SubMember");
            }
        }

        private string subCondition = string.Empty;
        public string SubCondition
        {
            get { return subCondition; }
            set
            {
                subCondition = value;
                FirePropertyChanged("SubCondition");
            }
        }
        private string subConditionValue = string.Empty;
        public string SubConditionValue
        {
            get { return subConditionValue; }
            set
            {
                subConditionValue = value;
                FirePropertyChanged("SubConditionValue");
            }
        }
        private string printableValue = string.Empty;
        public string PrintableValue
        {
            get { return printableValue; }
            set
            {
                printableValue = value;
                FirePropertyChanged("PrintableValue");
            }
        }



        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only with a handler attached and a non-empty name; unlike some sibling
        /// classes, it repairs no values afterwards.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }


    }
}
