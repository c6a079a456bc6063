/*
 * Links a fee component to a due date, amount and description, with error label and tooltip text
 * for the row; setters raise PropertyChanged and a null FeeComponent is replaced with an empty
 * one.
 */
using System;
using System.ComponentModel;
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    public class FeeStructureFeeComponentData : INotifyPropertyChanged
    {
        private CommonMstData feeComponent = new CommonMstData();
        /// <summary>
        /// Defaults to the moment of construction, time of day included, so rows created at
        /// different times start with different values even if no date was chosen.
        /// </summary>
        private DateTime dueDate = DateTime.Now;
        private string description = string.Empty;
        private string errorLabel = string.Empty;
        private string tooltip = string.Empty;
        private decimal amount = 0;

        public DateTime DueDate
        {
            get { return dueDate; }
            set { dueDate = value; FirePropertyChanged("DueDate"); }
        }
        
        /// <summary>
        /// Recomputed from dueDate on each read and not announced when DueDate changes.
        /// DueDateAsyyyyMMdd and DueDateAsString give identical text; for 9 July 2024 the four give
        /// 2024-07-09, 09-07-2024, 07-09-2024 and 2024-07-09, dropping the time part.
        /// </summary>
        public string DueDateAsyyyyMMdd => dueDate.ToString("yyyy-MM-dd");
        public string DueDateAsddMMyyyy => dueDate.ToString("dd-MM-yyyy");
        public string DueDateAsMMddyyyy => dueDate.ToString("MM-dd-yyyy");
        public string DueDateAsString => dueDate.ToString("yyyy-MM-dd");
        
        public decimal Amount
        {
            get { return amount; }
            set { amount = value; FirePropertyChanged("Amount"); }
        }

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

        public CommonMstData FeeComponent
        {
            get { return feeComponent; }
            set { feeComponent = value; FirePropertyChanged("FeeComponent"); }
        }
        public string Description
        {
            get { return description; }
            set { description = value; FirePropertyChanged("Description"); }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A null FeeComponent becomes a new CommonMstData after the event, causing one extra
        /// FeeComponent event, but only when a handler exists.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                if (propertyName == "FeeComponent" && FeeComponent == null)
                {
                    FeeComponent = new CommonMstData();
                }
            }
        }
    }
}
