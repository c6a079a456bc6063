/*
 * Serves as a tree node that carries seventeen education-management records. Each record sits in a
 * field that starts as a fresh empty instance, so every getter returns an object until null is
 * assigned. Each setter stores the value and then raises PropertyChanged with that property's
 * exact name, including the leading underscore on the last four. Those last four also have public
 * backing fields, and writing to such a field directly changes the value without any notification.
 */
using CalveRel.Constants;
using RalsaZa.DataModels;
using System;
using System.ComponentModel;

namespace SyveNix.ViewModels
{
    public class EducationManagementTreeViewItem : FusilMstTreeViewItem, INotifyPropertyChanged
    {
        /// <summary>
        /// The field is written before notifying, so handlers that read the property see the new
        /// value. A null value is stored and still notified.
        /// </summary>
        public LocalAcademicTermsData AcademicTermsMstData
        {
            get { return academicTermsMstData; }
            set { academicTermsMstData = value; FirePropertyChanged("AcademicTermsMstData"); }
        }

        /// <summary>
        /// Each property replaces the whole object. Changing a member inside the held object raises
        /// nothing from this node.
        /// </summary>
        public LocalAcademicYearData AcademicYearMstData
        {
            get { return academicYearMstData; }
            set { academicYearMstData = value; FirePropertyChanged("AcademicYearMstData"); }
        }

        public LocalExamsData ExamsMstData
        {
            get { return examsMstData; }
            set { examsMstData = value; FirePropertyChanged("ExamsMstData"); }
        }

        public LocalHolidaysListData HolidayListMstData
        {
            get { return holidayListMstData; }
            set { holidayListMstData = value; FirePropertyChanged("HolidayListMstData"); }
        }

        public LocalFeeStructureData FeeStructureMstData
        {
            get { return feeStructureMstData; }
            set { feeStructureMstData = value; FirePropertyChanged("FeeStructureMstData"); }
        }

        /// <summary>
        /// The raised name follows the property name, not the type name, so the string literal must
        /// be kept in step with the property when renaming.
        /// </summary>
        public LocalMarksGradeStructure MarksGradeStructureMstData
        {
            get { return marksGradeStructureMstData; }
            set { marksGradeStructureMstData = value; FirePropertyChanged("MarksGradeStructureMstData"); }
        }

        public LocalExtraCurricularActivities ExtraCurricularActivitiesMstData
        {
            get { return extraCurricularActivitiesMstData; }
            set { extraCurricularActivitiesMstData = value; FirePropertyChanged("ExtraCurricularActivitiesMstData"); }
        }

        public CityMstData CityMstData
        {
            get { return cityMstData; }
            set { cityMstData = value; FirePropertyChanged("CityMstData"); }
        }

        public AreaMstData AreaMstData
        {
            get { return areaMstData; }
            set { areaMstData = value; FirePropertyChanged("AreaMstData"); }
        }

        public AcademicPeriodsData AcademicPeriodsMstData
        {
            get { return academicPeriodsMstData; }
            set { academicPeriodsMstData = value; FirePropertyChanged("AcademicPeriodsMstData"); }
        }

        public FeeComponentMstData FeeComponentMstData
        {
            get { return feeComponentMstData; }
            set { feeComponentMstData = value; FirePropertyChanged("FeeComponentMstData"); }
        }

        public LocalSubjectsData SubjectsMstData
        {
            get { return subjectsMstData; }
            set { subjectsMstData = value; FirePropertyChanged("SubjectsMstData"); }
        }

        public LocalClassPeriodsData ClassPeriodsMstData
        {
            get { return classPeriodsMstData; }
            set { classPeriodsMstData = value; FirePropertyChanged("ClassPeriodsMstData"); }
        }

        /// <summary>
        /// The event name includes the underscore, so bindings must use "_studentMstData" as their
        /// path.
        /// </summary>
        public LocalStudentData _studentMstData
        {
            get { return studentMstData; }
            set { studentMstData = value; FirePropertyChanged("_studentMstData"); }
        }

        public LocalClassData _classMstData
        {
            get { return classMstData; }
            set { classMstData = value; FirePropertyChanged("_classMstData"); }
        }

        public AdmissionTypesData _admissionTypesMstData
        {
            get { return admissionTypesMstData; }
            set { admissionTypesMstData = value; FirePropertyChanged("_admissionTypesMstData"); }
        }

        public LocalTeachersData _teachersMstData
        {
            get { return teachersMstData; }
            set { teachersMstData = value; FirePropertyChanged("_teachersMstData"); }
        }

        /// <summary>
        /// These initializers run when each node is created, before any constructor body, so every
        /// node gets its own instances rather than shared ones.
        /// </summary>
        private LocalAcademicTermsData academicTermsMstData = new LocalAcademicTermsData();
        private LocalAcademicYearData academicYearMstData = new LocalAcademicYearData();
        private LocalExamsData examsMstData = new LocalExamsData();
        private LocalHolidaysListData holidayListMstData = new LocalHolidaysListData();
        private LocalFeeStructureData feeStructureMstData = new LocalFeeStructureData();
        private LocalMarksGradeStructure marksGradeStructureMstData = new LocalMarksGradeStructure();
        private LocalExtraCurricularActivities extraCurricularActivitiesMstData = new LocalExtraCurricularActivities();
        private CityMstData cityMstData = new CityMstData();
        private AreaMstData areaMstData = new AreaMstData();
        private AcademicPeriodsData academicPeriodsMstData = new AcademicPeriodsData();        
        private FeeComponentMstData feeComponentMstData = new FeeComponentMstData();
        private LocalSubjectsData subjectsMstData = new LocalSubjectsData();
        private LocalClassPeriodsData classPeriodsMstData = new LocalClassPeriodsData();
        /// <summary>
        /// This is a public field: code that assigns studentMstData instead of _studentMstData
        /// bypasses FirePropertyChanged, so bound views keep showing the old object.
        /// </summary>
        public LocalStudentData studentMstData = new LocalStudentData();
        public LocalClassData classMstData = new LocalClassData();
        public AdmissionTypesData admissionTypesMstData = new AdmissionTypesData();
        public LocalTeachersData teachersMstData = new LocalTeachersData();

        /// <summary>
        /// The constructor adds nothing, because all seventeen records already exist from the field
        /// initializers.
        /// </summary>
        public EducationManagementTreeViewItem()
        {
        }

        /// <summary>
        /// Declared on this class for INotifyPropertyChanged; subscribers attach here to hear every
        /// setter above.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Skips raising when no handler is attached or the name is null or empty. The sender is
        /// always this node.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !String.IsNullOrEmpty(propertyName))
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
