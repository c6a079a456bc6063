/*
 * Combines a BaseData reference, a GroupData type and a collection of
 * AdmissionTypeDocumentTypeData rows. The constructor without arguments creates an empty BaseData.
 * The two-argument constructor forwards id and name to CommonMstData's matching constructor.
 * GroupData is the only property restored from null when a handler is attached, so a null BaseData
 * stays null.
 */
using CalveRel.Constants;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class AdmissionTypesData : INotifyPropertyChanged
    {
        #region Public Properties

        /// <summary>
        /// Has no initialiser; each constructor sets it.
        /// </summary>
        CommonMstData baseData;
        public CommonMstData BaseData
        {
            get { return baseData; }
            set {
                baseData = value;
                FirePropertyChanged(nameof(BaseData));
            }
        }

        private MstType groupData = new MstType();
        public MstType GroupData
        {
            get { return groupData; }
            set {
                groupData = value;
                FirePropertyChanged(nameof(GroupData));
            }
        }

        /// <summary>
        /// The same collection is reachable through this public field and through the property
        /// below. Replacing it by either route raises no PropertyChanged, so a binding keeps the
        /// old collection. Changes inside the existing ObservableCollection are still announced
        /// through its own CollectionChanged event.
        /// </summary>
        public ObservableCollection<AdmissionTypeDocumentTypeData> documentTypeDataSource = new ObservableCollection<AdmissionTypeDocumentTypeData>();
        public ObservableCollection<AdmissionTypeDocumentTypeData> DocumentTypeDataSource
        {
            get
            {
                return documentTypeDataSource;
            }
            set {
                documentTypeDataSource = value;
            }
        }

        #endregion
        #region Constructor
        public AdmissionTypesData()
        {
            baseData = new CommonMstData();
        }
        /// <summary>
        /// Passes id and name straight to CommonMstData's two-argument constructor without checking
        /// them.
        /// </summary>
        public AdmissionTypesData(int id, string name)
        {
            baseData = new CommonMstData(id, name);
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // BaseData is deliberately absent from this switch, unlike in AreaMstData.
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
    }
}
