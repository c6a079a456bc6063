/*
 * Bundles an academic year: a BaseData master entry, a GroupData type, an AcademicPeriodsData
 * header and an ObservableCollection of AcademicYearTermsData rows. The BaseData and GroupData
 * setters raise PropertyChanged, while the header and collection setters only store the reference.
 */
using System.Collections.ObjectModel;
using CalveRel.Constants;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RalsaZa.DataModels
{
    public class LocalAcademicYearData : INotifyPropertyChanged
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
        /// Assigning a new header raises no change event, so a view bound to AcademicYearHeaderData
        /// is not told of the swap. A null assigned here is also kept.
        /// </summary>
        private AcademicPeriodsData academicYearHeaderData = new AcademicPeriodsData();
        public AcademicPeriodsData AcademicYearHeaderData
        {
            get { return academicYearHeaderData; }
            set { academicYearHeaderData = value; }
        }

        private ObservableCollection<AcademicYearTermsData> academicYearTermsDataSource = new ObservableCollection<AcademicYearTermsData>();
        public ObservableCollection<AcademicYearTermsData> AcademicYearTermsDataSource
        {
            get { return academicYearTermsDataSource; }
            set { academicYearTermsDataSource = value; }
        }

        public LocalAcademicYearData()
        {
            // baseData has no initializer, so this constructor is what makes BaseData non-null at
            // the start.
            baseData = new CommonMstData();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // After listeners are told, a null GroupData is replaced by a new MstType through
                // the setter, which raises GroupData once more. BaseData gets no such guard.
                if (propertyName == "GroupData" && groupData == null)
                    GroupData = new MstType();
            }
        }
    }
}
