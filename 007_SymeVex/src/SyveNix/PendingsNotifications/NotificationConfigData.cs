/*
 * Holds a transaction entry and a user entry for binding, raising a change notification whenever
 * either is assigned. After notifying, a null assignment is replaced with a fresh empty instance.
 */
using System;
using System.ComponentModel;
using CalveRel.Constants;

namespace SyveNix.PendingsNotifications
{
    public class NotificationConfigData : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts with an empty instance, so the property is non-null before any assignment.
        /// </summary>
        CommonMstData transaction = new CommonMstData();
        public CommonMstData Transaction
        {
            get { return transaction; }
            set
            {
                transaction = value;
                FirePropertyChanges("Transaction");
            }
        }
        CommonMstData user = new CommonMstData();
        public CommonMstData User
        {
            get { return user; }
            set
            {
                user = value;
                FirePropertyChanges("User");
            }
        }


        public NotificationConfigData()
        {

        }
        private void FirePropertyChanges(string propertyName)
        {
            // The null replacement below happens only when a handler is subscribed. Without one,
            // assigning null leaves the property null.
            if (PropertyChanged != null && !String.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName == "Transaction")
                {
                    if (Transaction == null)
                    {
                        // Assigning through the setter re-enters this method. Listeners get a
                        // second notification carrying the new instance, and the recursion stops
                        // because the value is no longer null.
                        Transaction = new CommonMstData();
                    }
                }
                if (propertyName == "User")
                {
                    if (User == null)
                    {
                        User = new CommonMstData();
                    }
                }
            }
        }
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
