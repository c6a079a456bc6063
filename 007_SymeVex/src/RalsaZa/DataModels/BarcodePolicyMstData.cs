/*
 * Describes a barcode policy: BaseData and GroupData, three integer settings, two flags and a
 * collection of PolicyDetailData rows. Each setter except the collection's raises PropertyChanged.
 * The no-argument constructor creates an empty BaseData, and the other passes id and name to
 * CommonMstData. Only GroupData is restored from null when a handler is attached.
 */
using CalveRel.Constants;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class BarcodePolicyMstData : INotifyPropertyChanged
    {
        /// <summary>
        /// Has no initialiser; both constructors set it.
        /// </summary>
        private CommonMstData baseData;
        private MstType groupData = new MstType();
        /// <summary>
        /// These integers are stored exactly as assigned. No check keeps them non-negative or
        /// relates them to one another, such as IncrementalDigit or StartsWith against
        /// BarcodeLength.
        /// </summary>
        private int barcodeLength;
        private int incrementalDigit;
        private int startsWith;
        private bool isUnique;
        private bool doubleDesignPanel;
        private ObservableCollection<PolicyDetailData> policyDetailDataSource = new ObservableCollection<PolicyDetailData>();
        public CommonMstData BaseData
        {
            get { return baseData; }
            set {
                baseData = value;
                FirePropertyChanged(nameof(BaseData));
            }
        }
        public MstType GroupData
        {
            get { return groupData; }
            set {
                groupData = value;
                FirePropertyChanged(nameof(GroupData));
            }
        }
        public int BarcodeLength
        {
            get { return barcodeLength; }
            set {
                barcodeLength = value;
                FirePropertyChanged(nameof(BarcodeLength));
            }
        }
        public int IncrementalDigit
        {
            get { return incrementalDigit; }
            set {
                incrementalDigit = value;
                FirePropertyChanged(nameof(IncrementalDigit));
            }
        }
        public int StartsWith
        {
            get { return startsWith; }
            set
            {
                startsWith = value;
                FirePropertyChanged(nameof(StartsWith));
            }
        }
        public bool IsUnique
        {
            get { return isUnique; }
            set {
                isUnique = value;
                FirePropertyChanged(nameof(IsUnique));
            }
        }
        public bool DoubleDesignPanel
        {
            get { return doubleDesignPanel; }
            set
            {
                doubleDesignPanel = value;
                FirePropertyChanged(nameof(DoubleDesignPanel));
            }
        }
        /// <summary>
        /// Replacing the collection raises no PropertyChanged, so a binding keeps the old instance.
        /// Item changes in the current collection are still reported by its own CollectionChanged
        /// event.
        /// </summary>
        public ObservableCollection<PolicyDetailData> PolicyDetailDataSource
        {
            get { return policyDetailDataSource; }
            set { policyDetailDataSource = value; }
        }
        public BarcodePolicyMstData()
        {
            baseData = new CommonMstData();
        }
        /// <summary>
        /// Takes a long id, passed with name unchanged to CommonMstData's two-argument constructor.
        /// </summary>
        public BarcodePolicyMstData(long id, string name)
        {
            baseData = new CommonMstData(id, name);
        }

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // BaseData is not listed, so a null assigned to it stays null. GroupData gets a
                // second notification when it is restored.
                switch (propertyName)
                {
                    case nameof(GroupData):
                        {
                            if (GroupData == null)
                                GroupData = new MstType();
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Handlers run synchronously inside each setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
