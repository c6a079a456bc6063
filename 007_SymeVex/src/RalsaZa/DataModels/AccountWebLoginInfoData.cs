/*
 * Holds an account's web login name and password, plus an id, as bindable values. Each setter
 * raises PropertyChanged through FirePropertyChanged. The strings start empty, and no null
 * replacement is done.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class AccountWebLoginInfoData : INotifyPropertyChanged
    {
        #region Public Properties
        public long MstId
        {
            get { return mstId; }
            set
            {
                mstId = value;
                FirePropertyChanged(nameof(MstId));
            }
        }
        public string LoginName
        {
            get { return loginName; }
            set
            {
                loginName = value;
                FirePropertyChanged(nameof(LoginName));
            }
        }
        /// <summary>
        /// Stored as the exact string assigned, with no transformation, and announced like any
        /// other property.
        /// </summary>
        public string LoginPassword
        {
            get { return loginPassword; }
            set
            {
                loginPassword = value;
                FirePropertyChanged(nameof(LoginPassword));
            }
        }
        #endregion
        #region Members
        private long mstId;
        private string loginName = string.Empty;
        private string loginPassword = string.Empty;
        #endregion
        #region Constructor
        public AccountWebLoginInfoData()
        {
        }
        #endregion
        /// <summary>
        /// Without a handler attached, setters only write their field.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region INodifyPropertyChange
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
