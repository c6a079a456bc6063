/*
 * Describes one class period: a BaseData master entry, a GroupData type and an IsBreakPeriod flag,
 * each of which raises PropertyChanged when set.
 */
using CalveRel.Constants;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RalsaZa.DataModels
{
    public class LocalClassPeriodsData : INotifyPropertyChanged
    {
        private CommonMstData baseData = new CommonMstData();
        public CommonMstData BaseData
        {
            get { return baseData; }
            set
            {
                baseData = value;
                FirePropertyChanged("BaseData");
            }
        }

        private MstType groupData = new MstType();
        public MstType GroupData
        {
            get { return groupData; }
            set
            {
                groupData = value;
                FirePropertyChanged("GroupData");
            }
        }

        /// <summary>
        /// The flag is an int, not a bool, and the setter stores any value without a check.
        /// </summary>
        private int isBreakPeriod = 0;
        public int IsBreakPeriod
        {
            get { return isBreakPeriod; }
            set
            {
                isBreakPeriod = value;
                FirePropertyChanged("IsBreakPeriod");
            }
        }

        public LocalClassPeriodsData()
        {
        }
        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // BaseData is guarded here as well as GroupData. With a handler attached,
                // assigning null to either notifies once with null, then again with a new empty
                // object.
                if (propertyName == "BaseData" && baseData == null)
                    BaseData = new CommonMstData();
                else if (propertyName == "GroupData" && groupData == null)
                    GroupData = new MstType();
            }
        }
    }
}
