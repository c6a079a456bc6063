/*
 * Describes one grade band: a grade reference, the aggregate-mark range from FromAggregateMarks to
 * ToAggregateMarks, a grade point and remarks, with error label and tooltip text for the row.
 * Setters raise PropertyChanged and a null MarksGrade is swapped for an empty one.
 */
using System.ComponentModel;
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    public class GradeStructureData : INotifyPropertyChanged
    {
        private CommonMstData marksGrade = new CommonMstData();
        /// <summary>
        /// The range bounds and grade point start at 0 and are stored as given; this class does not
        /// check that the lower bound stays at or below the upper one or that bands stay apart.
        /// </summary>
        private decimal fromAggregateMarks = 0;
        private decimal toAggregateMarks = 0;
        private decimal gradePoint = 0;
        private string remarks = string.Empty;
        private string errorLabel = string.Empty;
        private string tooltip = string.Empty;

        public string ErrorLabel
        {
            get { return errorLabel; }
            set { errorLabel = value; FirePropertyChanged("ErrorLabel"); }
        }

        public string ToolTip
        {
            get { return tooltip; }
            set { tooltip = value; FirePropertyChanged("ToolTip"); }
        }

        public CommonMstData MarksGrade
        {
            get { return marksGrade; }
            set { marksGrade = value; FirePropertyChanged("MarksGrade"); }
        }

        public decimal FromAggregateMarks
        {
            get { return fromAggregateMarks; }
            set { fromAggregateMarks = value; FirePropertyChanged("FromAggregateMarks"); }
        }

        public decimal ToAggregateMarks
        {
            get { return toAggregateMarks; }
            set { toAggregateMarks = value; FirePropertyChanged("ToAggregateMarks"); }
        }

        public decimal GradePoint
        {
            get { return gradePoint; }
            set { gradePoint = value; FirePropertyChanged("GradePoint"); }
        }

        public string Remarks
        {
            get { return remarks; }
            set { remarks = value; FirePropertyChanged("Remarks"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event, then, for MarksGrade only, replaces a null value, which re-enters once
        /// and raises a second MarksGrade event; skipped entirely without a handler.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                if (propertyName == "MarksGrade" && MarksGrade == null)
                {
                    MarksGrade = new CommonMstData();
                }
            }
        }
    }
}
