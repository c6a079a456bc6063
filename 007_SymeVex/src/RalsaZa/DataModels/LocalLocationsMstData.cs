/*
 * Pairs a location's master record with the branch it belongs to. Both can be replaced, and each
 * replacement is announced through PropertyChanged.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// A location master: the master itself and the branch (a party master) it belongs to.
    /// </summary>
    public class LocalLocationsMstData : INotifyPropertyChanged
    {
        /// <summary>
        /// Has no initializer; each constructor assigns it, so BaseData is never null right after
        /// construction.
        /// </summary>
        private CommonMstData baseData;
        public CommonMstData BaseData
        {
            get { return baseData; }
            set
            {
                baseData = value;
                FirePropertyChanged("BaseData");
            }
        }

        /// <summary>
        /// A new location starts with an empty branch record rather than null.
        /// </summary>
        private PartyMstData branchData = new PartyMstData();
        public PartyMstData BranchData
        {
            get { return branchData; }
            set
            {
                branchData = value;
                FirePropertyChanged("BranchData");
            }
        }

        public LocalLocationsMstData()
        {
            baseData = new CommonMstData();
        }

        /// <summary>
        /// Only the base record takes the id and name; the branch stays empty.
        /// </summary>
        public LocalLocationsMstData(long id, string name)
        {
            baseData = new CommonMstData(id, name);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
