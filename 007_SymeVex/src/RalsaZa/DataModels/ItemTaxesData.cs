/*
 * Holds one tax entry for an item as a bindable object, where each settable property stores its
 * value and then raises PropertyChanged under its own name through FirePropertyChanged. The
 * effective date is also exposed as three read-only strings that are formatted again on every
 * read. TaxClass and TaxRates start as empty CommonMstData objects. While a listener is attached,
 * a null assigned to either of them is swapped back for a fresh empty object.
 */
using System;
using CalveRel.Constants;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RalsaZa.DataModels
{
    public class ItemTaxesData : INotifyPropertyChanged
    {

        private string errorLabel = string.Empty;
        public string ErrorLabel
        {
            get { return errorLabel; }
            set
            {
                errorLabel = value;
                FirePropertyChanged("ErrorLabel");
            }
        }

        private string toolTip = string.Empty;
        public string ToolTip
        {
            get { return toolTip; }
            set
            {
                toolTip = value;
                FirePropertyChanged("ToolTip");
            }
        }

        private int transId = 0;
        public int TransId
        {
            get { return transId; }
            set
            {
                transId = value;
                FirePropertyChanged("TransId");
            }
        }

        private int mstId = 0;
        public int MstId
        {
            get { return mstId; }
            set
            {
                mstId = value;
                FirePropertyChanged("MstId");
            }
        }

        /// <summary>
        /// Each new instance takes the local clock time at construction, including the time of day,
        /// so objects built at different moments start with different values.
        /// </summary>
        private DateTime effectiveFrom = DateTime.Now;
        public DateTime EffectiveFrom
        {
            get { return effectiveFrom; }
            set
            {
                effectiveFrom = value;
                FirePropertyChanged("EffectiveFrom");
            }
        }

        /// <summary>
        /// These three getters format effectiveFrom on every read and raise no change event of
        /// their own. The EffectiveFrom setter raises only the name "EffectiveFrom", so a binding
        /// to these strings shows a new date only when it reads them again.
        /// </summary>
        public string DateAsyyyyMMdd
        {
            get { return effectiveFrom.ToString("yyyy-MM-dd"); }
        }
        public string DateAsddMMyyyy
        {
            get { return effectiveFrom.ToString("dd-MM-yyyy"); }
        }
        /// <summary>
        /// Day-first and month-first differ only in order. With day 5 and month 3, the previous
        /// getter gives "05-03-" and this one gives "03-05-", each followed by the four-digit year,
        /// so any day up to 12 reads as a valid value in either format.
        /// </summary>
        public string DateAsMMddyyyy
        {
            get { return effectiveFrom.ToString("MM-dd-yyyy"); }
        }

        private CommonMstData taxClass = new CommonMstData();
        public CommonMstData TaxClass
        {
            get { return taxClass; }
            set
            {
                taxClass = value;
                FirePropertyChanged("TaxClass");
            }
        }

        private CommonMstData taxRates = new CommonMstData();
        public CommonMstData TaxRates
        {
            get { return taxRates; }
            set
            {
                taxRates = value;
                FirePropertyChanged("TaxRates");
            }
        }

        private void FirePropertyChanged(string propertyName)
        {
            // Nothing is raised, and no null replacement happens, when there is no subscriber or
            // the name is null or empty. With no handler attached, a null TaxClass or TaxRates
            // therefore stays null.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // This runs after listeners have already seen the null. Reassigning through the
                // property setter raises a second notification for the same name, and the
                // recursion stops there because the field is no longer null.
                if (propertyName == "TaxClass" && taxClass == null)
                    TaxClass = new CommonMstData();
                else if (propertyName == "TaxRates" && taxRates == null)
                    TaxRates = new CommonMstData();
            }
        }

        public ItemTaxesData()
        {
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
