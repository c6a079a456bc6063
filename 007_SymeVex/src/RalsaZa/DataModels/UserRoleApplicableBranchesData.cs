/*
 * Wraps one branch entry as a bindable object with error and tooltip text, raising PropertyChanged
 * from every setter. The constructor fills Branch, and FirePropertyChanged replaces it with a
 * fresh CommonMstData whenever it is set to null while a handler is attached.
 */
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// in UI model for master UserRoleApplicableBranchesData table
    /// </summary>
    public class UserRoleApplicableBranchesData : System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// Left unset here; the constructor assigns it instead.
        /// </summary>
        private CalveRel.Constants.CommonMstData branch;
        public CalveRel.Constants.CommonMstData Branch
        {
            get { return branch; }
            set
            {
                branch = value;
                FirePropertyChanged("Branch");
            }
        }
        #endregion Properties
        private string errorLabel = string.Empty;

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
        private string tooltip = string.Empty;
        public string ToolTip
        {
            get { return tooltip; }
            set
            {
                tooltip = value;
                FirePropertyChanged("ToolTip");
            }
        }

        #region Constructor
        public UserRoleApplicableBranchesData()
        {
            // Makes Branch non-null for every new instance before any listener can attach.
            branch = new CalveRel.Constants.CommonMstData();

        }
        #endregion Constructor

        #region IPropertyChanged events
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                switch (propertyName)
                {
                    
                    // Example: with one subscriber, Branch = null yields a Branch notification
                    // while the value is still null. The inner assignment then yields a second
                    // Branch notification carrying the new object.
                    case "Branch":
                        if (Branch == null)
                        {
                            Branch = new CommonMstData();
                        }
                        break;


                }

            }
        }
        #endregion IPropertyChanged events
    }
}
