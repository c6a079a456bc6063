/*
 * Bundles extra-curricular activities: a BaseData master entry, a GroupData type and an
 * ObservableCollection of ExtraCirrcularActivitiesBody rows. BaseData and GroupData raise
 * PropertyChanged when set.
 */
using System.Collections.ObjectModel;
using CalveRel.Constants;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RalsaZa.DataModels
{
    public class LocalExtraCurricularActivities : INotifyPropertyChanged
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
        /// The public field extraCurricularDataSource and the property
        /// ExtraCurricularActivitiesDataSource have different names but share one collection.
        /// Writing either one replaces it without any change event.
        /// </summary>
        public ObservableCollection<ExtraCirrcularActivitiesBody> extraCurricularDataSource = new ObservableCollection<ExtraCirrcularActivitiesBody>();
        public ObservableCollection<ExtraCirrcularActivitiesBody> ExtraCurricularActivitiesDataSource
        {
            get { return extraCurricularDataSource; }
            set { extraCurricularDataSource = value; }
        }

        public LocalExtraCurricularActivities()
        {
            // baseData has no initializer, so BaseData is non-null at the start only because of
            // this assignment.
            baseData = new CommonMstData();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // With a handler attached, a null GroupData is swapped for a new MstType, which
                // raises the event a second time.
                if (propertyName == "GroupData" && groupData == null)
                    GroupData = new MstType();
            }
        }
    }
}
