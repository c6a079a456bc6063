/*
 * Holds a branch, its numeric code id, a system code, a status integer and a value named LK. Each
 * setter raises PropertyChanged with the property's name. When Branch is set to null while a
 * handler is attached, the notifier replaces it with a new empty branch.
 */
using System.ComponentModel;
using RalsaZa.DataModels;

namespace RalsaZa.ToolModels
{
    public class SetBranchStatusData : INotifyPropertyChanged
    {
        #region PRoperties Region

        /// <summary>
        /// Starts as an empty branch object rather than null.
        /// </summary>
        PartyMstData branch = new PartyMstData();
        public PartyMstData Branch
        {
            get { return branch; }
            set { branch = value; FireProperyChanged("Branch"); }
        }

        int branchCodeId = 0;
        public int BranchCodeId
        {
            get { return branchCodeId; }
            set { branchCodeId = value; FireProperyChanged("BranchCodeId"); }
        }

        string lk = string.Empty;
        public string LK
        {
            get { return lk; }
            set { lk = value; FireProperyChanged("LK"); }
        }

        string systemCode = string.Empty;
        public string SystemCode
        {
            get { return systemCode; }
            set { systemCode = value; FireProperyChanged("SystemCode"); }
        }

        int status = 0;
        public int Status
        {
            get { return status; }
            set { status = value; FireProperyChanged("Status"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void FireProperyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // This runs only inside the subscriber check, so with no handler a null Branch
                // stays null. With a handler attached, handlers see the null first and then a
                // second "Branch" notification for the new object.
                if (propertyName == "Branch")
                {
                    if (Branch == null)
                    {
                        Branch = new PartyMstData();
                    }
                }
            }
        }

        #endregion

    }
}
