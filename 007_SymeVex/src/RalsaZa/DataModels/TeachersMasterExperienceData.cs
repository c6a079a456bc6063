/*
 * Holds one bindable entry of a teacher's work history: a workplace string, a designation, a
 * decimal experience figure, and ErrorLabel and ToolTip display strings. Only ErrorLabel and
 * ToolTip raise PropertyChanged; the other three setters store their value silently.
 */
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class TeachersMasterExperienceData : INotifyPropertyChanged
    {
        private string workedAt = string.Empty;
        private string designation = string.Empty;
        private string errorLabel = string.Empty;
        private string tooltip = string.Empty;
        private decimal experience;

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
        /// The notification uses "ToolTip", the property's casing, not the field name.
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
        /// This setter and those of Designation and Experience raise no notification, so a view
        /// bound to them does not pick up changes made from code.
        /// </summary>
        public string WorkedAt
        {
            get
            {
                return workedAt;
            }

            set
            {
                workedAt = value;
            }
        }

        public string Designation
        {
            get
            {
                return designation;
            }

            set
            {
                designation = value;
            }
        }

        /// <summary>
        /// A decimal with no range check; the unit is not fixed in this class.
        /// </summary>
        public decimal Experience
        {
            get
            {
                return experience;
            }

            set
            {
                experience = value;
            }
        }

        public TeachersMasterExperienceData()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises only when a handler is attached and the name is non-empty; only ErrorLabel and
        /// ToolTip call this method.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
