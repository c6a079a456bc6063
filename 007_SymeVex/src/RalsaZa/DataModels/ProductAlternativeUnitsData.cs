/*
 * Represents one alternative unit for a product: a CommonMstData unit, a decimal conversion factor
 * and a barcode, keyed by TransId and MstId. Every setter stores the value and calls
 * FirePropertyChanged. That method notifies bound listeners and turns a null AlternativeUnit back
 * into an empty instance. AlternativeUnitList is a plain list property that raises no
 * notifications.
 */
using CalveRel.Constants;
using System.Collections.Generic;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class ProductAlternativeUnitsData : INotifyPropertyChanged
    {
        private string errorLabel = string.Empty;
        private string toolTip = string.Empty;
        private int transId;
        private long mstId;
        /// <summary>
        /// Starts as an empty instance, so the unit is not null until a caller assigns null.
        /// </summary>
        private CommonMstData alternativeUnit = new CommonMstData();
        /// <summary>
        /// Defaults to zero, and nothing here checks that the factor is non-zero or positive.
        /// </summary>
        private decimal conversionFactor;
        private string barcode = string.Empty;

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

        public int TransId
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
        public CommonMstData AlternativeUnit
        {
            get => alternativeUnit;
            set
            {
                alternativeUnit = value;
                FirePropertyChanged("AlternativeUnit");
            }
        }
        public decimal ConversionFactor
        {
            get => conversionFactor;
            set
            {
                conversionFactor = value;
                FirePropertyChanged("ConversionFactor");
            }
        }
        public string Barcode
        {
            get => barcode;
            set
            {
                barcode = value;
                FirePropertyChanged("Barcode");
            }
        }

        /// <summary>
        /// Auto-property with no change notification, and null until assigned.
        /// </summary>
        public List<CommonMstData> AlternativeUnitList { get; set; }

        /// <summary>
        /// Returns at once when there is no subscriber, so a null AlternativeUnit is only replaced
        /// while something is listening.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                if (propertyName == "AlternativeUnit")
                {
                    // The assignment re-enters this method with a non-null value, which gives
                    // listeners a second AlternativeUnit notification and ends the recursion.
                    if (AlternativeUnit == null)
                        AlternativeUnit = new CommonMstData();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
