/*
 * Holds one tax assignment for a product: a tax class and a tax rate as CommonMstData references,
 * the date they take effect, and TransId and MstId keys. Setters store the value and call
 * FirePropertyChanged. That method notifies listeners and replaces a null TaxClass or TaxRate with
 * an empty instance. Three read-only strings render EffectiveFrom in different day, month and year
 * orders.
 */
using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class ProductTaxesData : INotifyPropertyChanged
    {
        private string errorLabel = string.Empty;
        private string toolTip = string.Empty;
        private long transId;
        private long mstId;
        /// <summary>
        /// EffectiveFrom defaults to the local time at construction, including the time of day.
        /// </summary>
        private DateTime effectiveFrom= DateTime.Now;
        private CommonMstData taxClass= new CommonMstData();
        private CommonMstData taxRate= new CommonMstData();
        /// <summary>
        /// With no access modifier, masterName is private like the other fields.
        /// </summary>
        string masterName = string.Empty;

        public string MasterName
        {
            get => masterName;
            set
            {
                masterName = value;
                FirePropertyChanged("MasterName");
            }
        }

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
            get => toolTip;
            set
            {
                toolTip = value;
                FirePropertyChanged("ToolTip");
            }
        }

        public long TransId
        {
            get => transId;
            set
            {
                transId = value;
                FirePropertyChanged("TransId");
            }
        }

        /// <summary>
        /// Mst Table Id for which sub data is associated with
        /// </summary>
        public long MstId
        {
            get => mstId;
            set
            {
                mstId = value;
                FirePropertyChanged("MstId");
            }
        }

        public DateTime EffectiveFrom
        {
            get => effectiveFrom;
            set
            {
                effectiveFrom = value;
                FirePropertyChanged("EffectiveFrom");
            }
        }
        /// <summary>
        /// Each string is computed from effectiveFrom on every read, with literal hyphens. Changing
        /// EffectiveFrom raises no notification for these three names.
        /// </summary>
        public string DateAsyyyyMMdd
        {
            get { return effectiveFrom.ToString("yyyy-MM-dd"); }
        }
        public string DateAsddMMyyyy
        {
            get { return effectiveFrom.ToString("dd-MM-yyyy"); }
        }
        public string DateAsMMddyyyy
        {
            get { return effectiveFrom.ToString("MM-dd-yyyy"); }
        }

        public CommonMstData TaxClass
        {
            get => taxClass;
            set
            {
                taxClass = value;
                FirePropertyChanged("TaxClass");
            }
        }
        public CommonMstData TaxRate
        {
            get => taxRate;
            set
            {
                taxRate = value;
                FirePropertyChanged("TaxRate");
            }
        }
        /// <summary>
        /// Only acts when a handler is attached. Without one, a null TaxClass or TaxRate stays
        /// null.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                if (propertyName == "TaxClass")
                {
                    // Assigning the empty instance re-enters this method, which raises a second
                    // TaxClass event and ends there because the value is no longer null.
                    if (TaxClass == null)
                        TaxClass = new CommonMstData();
                }
                if (propertyName == "TaxRate")
                {
                    if (TaxRate == null)
                        TaxRate = new CommonMstData();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
