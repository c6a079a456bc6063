/*
 * Holds one fee structure reference with a description and per-row error label and tooltip text,
 * raising PropertyChanged from each setter.
 */
using System.ComponentModel;
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    public class FeeStructureData : INotifyPropertyChanged
    {
        private CommonMstData feeStructure = new CommonMstData();
        private string description = string.Empty;
        private string errorLabel = string.Empty;
        private string tooltip = string.Empty;

        public string Description
        {
            get { return description; }
            set { description = value; FirePropertyChanged("Description"); }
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

        public CommonMstData FeeStructure
            {
            get { return feeStructure; }
            set { feeStructure = value; FirePropertyChanged("FeeStructure"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When FeeStructure is set to null and a handler is attached, it is replaced by a new
        /// empty CommonMstData after the first event; the replacement raises a second FeeStructure
        /// event and ends there because the value is then non-null.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                if (propertyName == "FeeStructure" && FeeStructure == null)
                {
                    FeeStructure = new CommonMstData();
                }
            }
        }
    }
}
