/*
 * Groups an academic-terms record: a BaseData master entry, a GroupData type and an
 * ObservableCollection of AcademicTermsData rows. BaseData and GroupData notify when set, but the
 * collection property does not.
 */
using System.Collections.ObjectModel;
using CalveRel.Constants;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RalsaZa.DataModels
{
    public class LocalAcademicTermsData : INotifyPropertyChanged
    {
        /// <summary>
        /// The declaration leaves this null and the constructor fills it, so an instance starts
        /// with an empty CommonMstData.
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
        /// The backing field is public, so callers can replace the collection without going through
        /// the property. Either way no PropertyChanged is raised when the collection is swapped.
        /// </summary>
        public ObservableCollection<AcademicTermsData> academicTermsDataSource = new ObservableCollection<AcademicTermsData>();
        public ObservableCollection<AcademicTermsData> AcademicTermsDataSource
        {
            get { return academicTermsDataSource; }
            set { academicTermsDataSource = value; }
        }

        public LocalAcademicTermsData()
        {
            baseData = new CommonMstData();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Only GroupData is restored to a new MstType after a null assignment, and only
                // while a handler is attached. A null BaseData is kept.
                if (propertyName == "GroupData" && groupData == null)
                    GroupData = new MstType();
            }
        }
    }
}
