/*
 * Holds one exam type choice with a description and the error label and tooltip text shown for
 * that row, raising PropertyChanged from every setter so a bound view can refresh.
 */
using System.ComponentModel;
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    public class ExamsApplicableExamTypesData : INotifyPropertyChanged
    {
        private CommonMstData examType = new CommonMstData();
        private string description = string.Empty;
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

        public CommonMstData ExamType
        {
            get { return examType; }
            set { examType = value; FirePropertyChanged("ExamType"); }
        }

        public string Description
        {
            get { return description; }
            set { description = value; FirePropertyChanged("Description"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// After raising the event, a null ExamType is replaced by a fresh CommonMstData; that
        /// assignment re-enters this method with the same name, which raises a second event and
        /// then stops because the value is no longer null. The replacement happens only while some
        /// handler is attached.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                if (propertyName == "ExamType" && ExamType == null)
                {
                    ExamType = new CommonMstData();
                }
            }
        }
    }
}
