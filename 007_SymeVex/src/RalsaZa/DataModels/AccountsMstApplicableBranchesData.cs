/*
 * Represents one branch entry for an account: a Branch reference plus two display strings,
 * ErrorLabel and ToolTip. Each setter raises PropertyChanged. While a handler is attached, a null
 * Branch is replaced with a new empty CommonMstData, but the strings are not guarded.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class AccountsMstApplicableBranchesData : INotifyPropertyChanged
    {
        #region Public Properties
        public CommonMstData Branch {
            get { return branch; }
            set
            {
                branch = value;
                FirePropertyChanged(nameof(Branch));
            }
        }
        /// <summary>
        /// Accepts null; only Branch is restored by FirePropertyChanged, so this and ToolTip keep
        /// whatever is assigned.
        /// </summary>
        public string ErrorLabel {
            get { return errorLabel; }
            set {
                errorLabel = value;
                FirePropertyChanged(nameof(ErrorLabel));
            }
        }
        public string ToolTip
        {
            get { return tooltip; }
            set
            {
                tooltip = value;
                FirePropertyChanged(nameof(ToolTip));
            }
        }
        #endregion
        #region Members
        private CommonMstData branch;
        private string errorLabel = string.Empty;
        private string tooltip = string.Empty;
        #endregion
        #region Constructor
        public AccountsMstApplicableBranchesData()
        {
            // Assigns the field directly, so Branch is non-null from the start without raising an
            // event.
            branch = new CommonMstData();
        }
        #endregion

        #region INodifyPropertyChange
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // Setting Branch to null with a handler attached raises "Branch" twice: once for
                // the null and once, through the re-entered setter, for the new instance. The
                // recursion then stops.
                switch (propertyName)
                {
                    case nameof(Branch):
                        {
                            if (Branch == null)
                                Branch = new CommonMstData();
                        }
                        break;
                    default:
                        break;
                }

            }
        }
    }
}
