/*
 * Holds one qualification row for binding: text fields, a decimal mark, an academic-year object,
 * and error and tooltip strings. Every setter stores its value first and then calls
 * FirePropertyChanged, so a listener reading the property during the notification sees the new
 * value. When AcademicYear is set to null while a listener is attached, FirePropertyChanged puts a
 * new CommonMstData in its place, so subscribers get two notifications for that one assignment.
 */
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// In UI model for master teachers_mst table - qualification data
    /// </summary>
    public class TeachersMasterQualificationData : System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties
        private string qualification = string.Empty;
        public string Qualification
        {
            get
            {
                return qualification;
            }
            set
            {
                qualification = value;
                FirePropertyChanged("Qualification");
            }
        }
        private string institute = string.Empty;
        public string Institute
        {
            get
            {
                return institute;
            }
            set
            {
                institute = value;
                FirePropertyChanged("Institute");
            }
        }
        private string university = string.Empty;
        public string University
        {
            get
            {
                return university;
            }
            set
            {
                university = value;
                FirePropertyChanged("University");
            }
        }
        /// <summary>
        /// Starts as a new instance, so the object is non-null from construction; the null guard in
        /// FirePropertyChanged only acts on later assignments.
        /// </summary>
        private CalveRel.Constants.CommonMstData academicYear = new CalveRel.Constants.CommonMstData();
        public CalveRel.Constants.CommonMstData AcademicYear
        {
            get
            {
                return academicYear;
            }
            set
            {
                academicYear = value;
                FirePropertyChanged("AcademicYear");
            }
        }
        private decimal marks;
        public decimal Marks
        {
            get
            {
                return marks;
            }
            set
            {
                marks = value;
                FirePropertyChanged("Marks");
            }
        }

        /// <summary>
        /// The backing fields errorLabel and tooltip are declared further down, in the Local
        /// Variables region.
        /// </summary>
        public string ErrorLabel
        {
            get
            {
                return errorLabel;
            }

            set
            {
                errorLabel = value;
                FirePropertyChanged("ErrorLabel");
            }
        }

        public string ToolTip
        {
            get
            {
                return tooltip;
            }

            set
            {
                tooltip = value;
                FirePropertyChanged("ToolTip");
            }
        }
        #endregion Properties

        #region Local Variables
        private string errorLabel = string.Empty;
        private string tooltip = string.Empty;
        #endregion Local Variables


        #region Constructor
        public TeachersMasterQualificationData()
        {
            
        }
        #endregion Constructor

        #region IPropertyChanged events
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is attached or the name is null or empty. In that case the
        /// AcademicYear guard below is skipped as well, so with no subscribers, setting
        /// AcademicYear to null leaves it null.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                switch (propertyName)
                {
                    
                    // Runs after listeners have already been told about the null value. Assigning
                    // a new CommonMstData goes back through the setter, which calls this method
                    // again with a non-null value, so the re-entry stops after one level.
                    case "AcademicYear":
                        if (AcademicYear == null)
                        {
                            AcademicYear = new CommonMstData();
                        }
                        break;


                }

            }
        }
        #endregion IPropertyChanged events
    }
}
