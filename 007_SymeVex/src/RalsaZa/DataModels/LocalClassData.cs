/*
 * Gathers the data edited for a class: a BaseData master entry, a GroupData type, a text Sequence,
 * PreviousClass and HolidayList references, and collections of applicable branches, sections,
 * subjects, exam types and fee structures. The scalar and reference setters raise PropertyChanged
 * by name, while the collection setters only swap the reference. While a listener is attached,
 * FirePropertyChanged replaces a null GroupData, PreviousClass or HolidayList with a fresh empty
 * object after notifying.
 */
using System.Collections.ObjectModel;
using CalveRel.Constants;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RalsaZa.DataModels
{
    public class LocalClassData : INotifyPropertyChanged
    {
        /// <summary>
        /// This field has no initializer, but each of the two constructors assigns it. A later null
        /// assignment through BaseData is kept, because FirePropertyChanged has no case for it.
        /// </summary>
        private CommonMstData baseData;

        /// <summary>
        /// Like the other collections in this class, replacing this one raises no PropertyChanged.
        /// </summary>
        private ObservableCollection<UserRoleApplicableBranchesData> applicableBranchesDataSource = new ObservableCollection<UserRoleApplicableBranchesData>();
        public ObservableCollection<UserRoleApplicableBranchesData> ApplicableBranchesDataSource
        {
            get { return applicableBranchesDataSource; }
            set { applicableBranchesDataSource = value; }
        }

        /// <summary>
        /// Sequence is stored as a string with no format or check, so a plain string comparison
        /// would put "10" before "9".
        /// </summary>
        private string sequence = string.Empty;

        private CommonMstData previousClass = new CommonMstData();
        public CommonMstData PreviousClass
        {
            get { return previousClass; }
            set
            {
                previousClass = value;
                FirePropertyChanged("PreviousClass");
            }
        }
        private CommonMstData holidayList = new CommonMstData();
        public CommonMstData HolidayList
        {
            get { return holidayList; }
            set
            {
                holidayList = value;
                FirePropertyChanged("HolidayList");
            }
        }
        public string Sequence
        {
            get { return sequence; }
            set
            {
                sequence = value;
                FirePropertyChanged("Sequence");
            }
        }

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
        /// Sections are held as ClassMasterFeeStructureData items, a different type from the
        /// FeeStructureData collection below. This class does not link the two.
        /// </summary>
        private ObservableCollection<ClassMasterFeeStructureData> sectionDataSource = new ObservableCollection<ClassMasterFeeStructureData>();
        public ObservableCollection<ClassMasterFeeStructureData> SectionDataSource
        {
            get { return sectionDataSource; }
            set { sectionDataSource = value; }
        }

        private ObservableCollection<SubjectData> subjectDataSource = new ObservableCollection<SubjectData>();
        public ObservableCollection<SubjectData> SubjectDataSource
        {
            get { return subjectDataSource; }
            set { subjectDataSource = value; }
        }

        private ObservableCollection<ClassMasterExamTypesData> examsDataSource = new ObservableCollection<ClassMasterExamTypesData>();
        public ObservableCollection<ClassMasterExamTypesData> ExamsDataSource
        {
            get { return examsDataSource; }
            set { examsDataSource = value; }
        }

        private ObservableCollection<FeeStructureData> feeStructureDataSource = new ObservableCollection<FeeStructureData>();
        public ObservableCollection<FeeStructureData> FeeStructureDataSource
        {
            get { return feeStructureDataSource; }
            set { feeStructureDataSource = value; }
        }

        public LocalClassData()
        {
            baseData = new CommonMstData();
        }

        /// <summary>
        /// Builds BaseData from the given id and name through CommonMstData's two-argument
        /// constructor. Every other member keeps its field initializer.
        /// </summary>
        public LocalClassData(int id, string name)
        {
            this.baseData = new CommonMstData(id, name);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // The checks form an else-if chain on the name, so one call handles at most one
                // property. The setter it calls raises a second notification and then stops,
                // because the field is no longer null.
                if (propertyName == "GroupData" && groupData == null)
                    GroupData = new MstType();
                else if (propertyName == "PreviousClass" && previousClass == null)
                    PreviousClass = new CommonMstData();
                else if (propertyName == "HolidayList" && holidayList == null)
                    HolidayList = new CommonMstData();
            }
        }
    }
}
