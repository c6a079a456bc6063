/*
 * Holds one earlier course of study (class, institute, board, academic year, marks and grade) as a
 * bindable object that raises PropertyChanged from every setter. Each setter stores the new value
 * and then calls FirePropertyChanged. That method notifies listeners and, for the two
 * CommonMstData properties, swaps a null for an empty instance. ErrorLabel and ToolTip carry text
 * shown alongside the row.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
   public class PreviousEducationInfoData : INotifyPropertyChanged
    {
        /// <summary>
        /// Class and AcademicYear start as empty CommonMstData rather than null, so their members
        /// can be read before the first assignment.
        /// </summary>
        private CommonMstData stdClass = new CommonMstData();
        private string institute = string.Empty;
        private string board = string.Empty;
        private CommonMstData academicYear = new CommonMstData();
        /// <summary>
        /// new decimal() is zero, and any decimal is stored as given, with no range check on marks.
        /// </summary>
        private decimal marks = new decimal();
        private string grade = string.Empty;
        private string errorLabel = string.Empty;
        private string tooltip = string.Empty;

        public string ErrorLabel
        {
            get => errorLabel;
            set
            {
                errorLabel = value;
                FirePropertyChanged("ErrorLabel");
            }
        }
        public string ToolTip
        {
            get => tooltip;
            set
            {
                tooltip = value;
                FirePropertyChanged("ToolTip");
            }
        }

        public CommonMstData Class
        {
            get => stdClass;
            set
            {
                stdClass = value;
                FirePropertyChanged("Class");
            }
        }
        public string Institute
        {
            get => institute;
            set
            {
                institute = value;
                FirePropertyChanged("Institute");
            }
        }
        public string Board
        {
            get => board;
            set
            {
                board = value;
                FirePropertyChanged("Board");
            }
        }
        public CommonMstData AcademicYear
        {
            get => academicYear;
            set
            {
                academicYear = value;
                FirePropertyChanged("AcademicYear");
            }
        }
        public decimal Marks
        {
            get => marks;
            set
            {
                marks = value;
                FirePropertyChanged("Marks");
            }
        }
        public string Grade
        {
            get => grade;
            set
            {
                grade = value;
                FirePropertyChanged("Grade");
            }
        }
        /// <summary>
        /// Runs after every setter. Nothing happens when no handler is attached, so the null
        /// replacement below only takes effect while something is listening.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                // Listeners are told first, so they briefly see a null Class or AcademicYear
                // before the replacement raises a second notification for the same name.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                if (propertyName == "Class")
                {
                    // Assigning through the property re-enters this method with a non-null value,
                    // so the recursion stops after one extra event.
                    if (Class == null)
                        Class = new CommonMstData();
                }

                if (propertyName == "AcademicYear")
                {
                    if (AcademicYear == null)
                        AcademicYear = new CommonMstData();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
