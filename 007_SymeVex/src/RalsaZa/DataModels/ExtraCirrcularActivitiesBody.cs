/*
 * Pairs an applicable subject with an applicable exam, both CommonMstData instances created empty
 * at construction, and raises PropertyChanged from each setter.
 */
using System.ComponentModel;
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    public class ExtraCirrcularActivitiesBody : INotifyPropertyChanged
    {
        private CommonMstData applicableSubjects = new CommonMstData();
        private CommonMstData applicableExams = new CommonMstData();

        public CommonMstData ApplicableSubjects
        {
            get
            {
                return applicableSubjects;
            }
            set
            {
                applicableSubjects = value;
                FirePropertyChanged("ApplicableSubjects");
            }
        }

        public CommonMstData ApplicableExams
        {
            get
            {
                return applicableExams;
            }
            set
            {
                applicableExams = value;
                FirePropertyChanged("ApplicableExams");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Unlike the sibling models, this one puts no replacement in place when a property is set
        /// to null, so ApplicableSubjects or ApplicableExams can stay null after such a set and
        /// readers must allow for it.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
