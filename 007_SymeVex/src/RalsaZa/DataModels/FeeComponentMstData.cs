/*
 * Describes a fee component: its type, base and group master data, the financial account it maps
 * to, two int flags, and two child collections of route rows and late-fee rows. Scalar setters
 * raise PropertyChanged and, through FirePropertyChanged, replace a null Type, BaseData, GroupData
 * or FinancialAccount with a new empty instance. The collections report their own item changes,
 * but replacing a whole collection raises nothing.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    public class FeeComponentMstData : INotifyPropertyChanged
    {
        private CommonMstData type = new CommonMstData();
        private CommonMstData baseData = new CommonMstData();
        private MstType groupData = new MstType();
        private PartyMstData financialAccount = new PartyMstData();
        /// <summary>
        /// Plain int values starting at 0; this class attaches no meaning to them beyond storing
        /// and notifying.
        /// </summary>
        private int isExaminationFee = 0;
        private int transportationfee = 0;
        /// <summary>
        /// Public fields behind the collection properties, so callers can reach them directly as
        /// well; either route gives the same instance.
        /// </summary>
        public ObservableCollection<FeeComponentBodyData> feeComponentBodyDataSource = new ObservableCollection<FeeComponentBodyData>();
        public ObservableCollection<LateFeeStructureData> lateFeeStructureDataSource = new ObservableCollection<LateFeeStructureData>();

        public CommonMstData Type
        {
            get { return type; }
            set { type = value; FirePropertyChanged("Type"); }
        }

        public PartyMstData FinancialAccount
        {
            get { return financialAccount; }
            set { financialAccount = value; FirePropertyChanged("FinancialAccount"); }
        }

        public int TransportationFee
        {
            get { return transportationfee; }
            set { transportationfee = value; FirePropertyChanged("TransportationFee"); }
        }

       
        /// <summary>
        /// The setter swaps the whole collection without raising PropertyChanged, so a view bound
        /// to the old instance keeps showing it until it re-reads the property.
        /// </summary>
        public ObservableCollection<LateFeeStructureData> LateFeeStructureDataSource
        {
            get { return lateFeeStructureDataSource; }
            set { lateFeeStructureDataSource = value; }
        }
        
        public int IsExaminationFee
        {
            get { return isExaminationFee; }
            set { isExaminationFee = value; FirePropertyChanged("IsExaminationFee"); }
        }

      
        public CommonMstData BaseData
        {
            get { return baseData; }
            set { baseData = value; FirePropertyChanged("BaseData"); }
        }

        public MstType GroupData
        {
            get { return groupData; }
            set { groupData = value; FirePropertyChanged("GroupData"); }
        }

        public ObservableCollection<FeeComponentBodyData> FeeComponentBodyDataSource
        {
            get { return feeComponentBodyDataSource; }
            set { feeComponentBodyDataSource = value; }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The else-if chain checks only the property just set; each replacement assignment
        /// re-enters once with the same name, raises a second event, and finds the value non-null.
        /// Nothing happens unless a handler is attached.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                if (propertyName == "BaseData" && BaseData == null)
                {
                    BaseData = new CommonMstData();
                }
                else if (propertyName == "FinancialAccount" && FinancialAccount == null)
                {
                    FinancialAccount = new PartyMstData();
                }
                else if (propertyName == "GroupData" && GroupData == null)
                {
                    GroupData = new MstType();
                }
                else if (propertyName == "Type" && Type == null)
                {
                    Type = new CommonMstData();
                }
                
            }
        }
    }
}
