/*
 * Represents one account-master node in a WPF tree view, carrying a PartyMstData payload and four
 * integer tree identifiers. Each property setter stores its value and then calls
 * FirePropertyChanged, so bound views refresh. Both constructors create a fresh PartyMstData and a
 * transparent background, and the named constructor also shows the name as the inherited Header.
 */
using RalsaZa.DataModels;
using System.ComponentModel;
using System.Windows.Media;

namespace SyveNix.ViewModels
{
    /// <summary>
    /// Description: AccountMstTreeViewItem is Tree View Item class which contains Account Masters
    /// </summary>
    public class AccountMstTreeViewItem : RalsaZa.DataModels.LandevelMstTreeViewItem, INotifyPropertyChanged
    {
        #region Fields
        public long HasChildrenMst;

        /// <summary>
        /// Backing fields for TreeId, TreeParentId, TreeTypeId and TreeParentTypeId; they start at
        /// zero until set.
        /// </summary>
        private int treeId;
        private int treeParentId;
        private int treeTypeId;
        private int treeParentTypeId;
        #endregion Fields

        #region PROPERTIES

        /// <summary>
        /// The field is public, so assigning it directly skips the PropertyChanged notification
        /// that the property setter raises.
        /// </summary>
        public PartyMstData partyMstData;
        public PartyMstData PartyMstData
        {
            get
            {
                return partyMstData;
            }
            set
            {
                partyMstData = value;
                this.FirePropertyChanged("PartyMstData");
            }
        }
        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="masterId"></param>
        /// <param name="masterName"></param>
        public AccountMstTreeViewItem(long masterId, string masterName)
        {
            // The constructor writes the field, not the property, so no change notification is
            // raised while the object is being built.
            this.partyMstData = new PartyMstData(masterId, masterName);
            this.Header = masterName;
            // Each node gets its own transparent brush, so nodes never share one background
            // instance.
            this.Background = new SolidColorBrush(Colors.Transparent);
        }

        /// <summary>
        /// Constructor without parameters
        /// </summary>
        public AccountMstTreeViewItem()
        {
            this.partyMstData = new PartyMstData();
            this.Background = new SolidColorBrush(Colors.Transparent);
        }

        public int TreeId
        {
            get
            {
                return treeId;
            }
            set
            {
                treeId = value;
                this.FirePropertyChanged("TreeId");
            }
        }
        public int TreeParentId
        {
            get
            {
                return treeParentId;
            }
            set
            {
                treeParentId = value;
                this.FirePropertyChanged("TreeParentId");
            }
        }
        public int TreeTypeId
        {
            get
            {
                return treeTypeId;
            }
            set
            {
                treeTypeId = value;
                this.FirePropertyChanged("TreeTypeId");
            }
        }
        public int TreeParentTypeId
        {
            get
            {
                return treeParentTypeId;
            }
            set
            {
                treeParentTypeId = value;
                this.FirePropertyChanged("TreeParentTypeId");
            }
        }

        /// <summary>
        /// Notifies whene property has been changed
        /// </summary>
        /// <param name="propertyName"></param>
        private void FirePropertyChanged(string propertyName)
        {
            // The event is null when nothing has subscribed, and names that are null or empty are
            // dropped, so the call then does nothing.
            if (null != this.PropertyChanged)
                if (!string.IsNullOrEmpty(propertyName))
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
