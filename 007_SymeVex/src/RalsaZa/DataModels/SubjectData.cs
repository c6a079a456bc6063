/*
 * Holds one bindable subject entry that pairs a CommonMstData with a description, a subject type
 * string and two display strings, ErrorLabel and ToolTip. Each setter raises PropertyChanged under
 * its property name. A null Subject is replaced with an empty CommonMstData after its
 * notification, but only while a handler is attached.
 */
using System.ComponentModel;
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    public class SubjectData : INotifyPropertyChanged
    {
        private CommonMstData subject = new CommonMstData();
        private string description = string.Empty;
        /// <summary>
        /// Plain strings with no link to the other fields; the class itself never sets them.
        /// </summary>
        private string errorLabel = string.Empty;
        private string tooltip = string.Empty;
        private string subjectType = string.Empty;

        public string SubjectType
        {
            get
            {
                return subjectType;
            }

            set
            {
                subjectType = value;
                FirePropertyChanged("SubjectType");
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
                FirePropertyChanged("Description");
            }
        }

        public string ErrorLabel
        {
            get
            {
                return errorLabel;
            }

            set
            {
                errorLabel = value;
                FirePropertyChanged("ErrorLabel");
            }
        }

        /// <summary>
        /// The notification uses "ToolTip", the property's casing rather than the field name, and
        /// bindings match on that string.
        /// </summary>
        public string ToolTip
        {
            get
            {
                return tooltip;
            }

            set
            {
                this.tooltip = value;
                FirePropertyChanged("ToolTip");
            }
        }

        /// <summary>
        /// Starts as an empty CommonMstData, so reads return an object until a caller assigns null.
        /// </summary>
        public CommonMstData Subject
        {
            get
            {
                return subject;
            }

            set
            {
                subject = value;
                FirePropertyChanged("Subject");
            }
        }

        /// <summary>
        /// All fields keep their declared defaults.
        /// </summary>
        public SubjectData()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // Reassigning through Subject re-enters FirePropertyChanged once. The second pass
                // sees a non-null value and stops, so listeners see "Subject" twice: first with
                // null, then with the replacement.
                if (propertyName == "Subject")
                {
                    if (this.Subject == null)
                        this.Subject = new CommonMstData();
                }
            }
        }
    }
}
