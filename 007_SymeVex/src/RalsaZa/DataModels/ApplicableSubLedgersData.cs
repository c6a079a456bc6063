/*
 * Represents one applicable sub-ledger row: a SubLedger reference plus ErrorLabel and ToolTip
 * display strings. Each setter raises PropertyChanged. While a handler is attached, a null
 * SubLedger is replaced with a new empty CommonMstData.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class ApplicableSubLedgersData : INotifyPropertyChanged
    {
        /// <summary>
        /// Has no initialiser; the constructor assigns it, so it is non-null from the start.
        /// </summary>
        private CommonMstData subLedger;

        public CommonMstData SubLedger
        {
            get
            {
                return subLedger;
            }
            set {
                subLedger = value;
                FirePropertyChanged(nameof(SubLedger));
            }
        }

        public string ErrorLabel
        {
            get { return errorLabel; }
            set {
                errorLabel = value;
                FirePropertyChanged(nameof(ErrorLabel));
            }
        }

        public string ToolTip
        {
            get { return tooltip; }
            set
            {
                tooltip = value;
                FirePropertyChanged(nameof(ToolTip));
            }
        }

        /// <summary>
        /// These are declared after the properties that use them; C# field order does not matter
        /// here. Both start empty.
        /// </summary>
        private string errorLabel = string.Empty;
        private string tooltip = string.Empty;

        public ApplicableSubLedgersData()
        {
            subLedger = new CommonMstData();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // A null SubLedger triggers a second "SubLedger" notification through the setter,
                // after which the non-null check ends the recursion.
                switch (propertyName)
                {
                    case nameof(SubLedger):
                        {
                            if (SubLedger == null)
                                SubLedger = new CommonMstData();
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
