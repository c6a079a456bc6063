/*
 * Bundles a fee structure: a BaseData master entry, a GroupData type and an ObservableCollection
 * of FeeStructureFeeComponentData components. BaseData and GroupData notify on set.
 */
using System.Collections.ObjectModel;
using CalveRel.Constants;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RalsaZa.DataModels
{
    public class LocalFeeStructureData : INotifyPropertyChanged
    {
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
        /// The backing field is public, so code can bypass the property. Swapping the collection
        /// either way raises no PropertyChanged.
        /// </summary>
        public ObservableCollection<FeeStructureFeeComponentData> feeComponentsDataSource = new ObservableCollection<FeeStructureFeeComponentData>();
        public ObservableCollection<FeeStructureFeeComponentData> FeeComponentsDataSource
        {
            get { return feeComponentsDataSource; }
            set { feeComponentsDataSource = value; }
        }

        public LocalFeeStructureData()
        {
            // Gives BaseData its starting empty CommonMstData, since the field is declared without
            // one.
            baseData = new CommonMstData();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Only GroupData is guarded. After the first notice, a null is replaced through
                // the setter, which notifies again with the new MstType.
                if (propertyName == "GroupData" && groupData == null)
                    GroupData = new MstType();
            }
        }
    }
}
