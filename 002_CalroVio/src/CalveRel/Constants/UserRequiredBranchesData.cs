/*
 * Holds a branch id (a long) and a branch code id (an int) for data binding. Each setter stores
 * its value and raises PropertyChanged with the property's name.
 */
using System.ComponentModel;

namespace CalveRel.Constants
{
    public class UserRequiredBranchesData : INotifyPropertyChanged
    {
        public UserRequiredBranchesData()
        {
        }
        private long branchId;
        private int branchCodeId;
        public int BranchCodeId
        {
            get { return branchCodeId; }
            set
            {
                branchCodeId = value;
                FireProperyChanged("BranchCodeId");
            }
        }
        public long BranchId
        {
            get { return branchId; }
            set { branchId = value;
                FireProperyChanged("BranchId");
            }
        }
        /// <summary>
        /// This event has no default handler, so it stays null until someone subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises nothing while no one has subscribed, or when the name is null or empty.
        /// </summary>
        private void FireProperyChanged(string propertyName)
        {

            if (PropertyChanged != null)
            {
                if (!string.IsNullOrEmpty(propertyName))
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
}
