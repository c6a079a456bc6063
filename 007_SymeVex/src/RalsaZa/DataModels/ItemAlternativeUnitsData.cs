/*
 * Describes one alternative unit for an item: the unit reference, its conversion factor, a
 * barcode, transaction and master ids as ints, and error label and tooltip text. Every setter
 * raises PropertyChanged, and FirePropertyChanged replaces a null AlternativeUnit with an empty
 * CommonMstData.
 */
using System.ComponentModel;
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    public class ItemAlternativeUnitsData : INotifyPropertyChanged
    {
        private int transId;
        private int mstId;
        private CommonMstData alternativeUnit = new CommonMstData();
        /// <summary>
        /// Stored exactly as set; this class does no conversion with it.
        /// </summary>
        private decimal conversionFactor;
        private string errorLabel = string.Empty;
        private string toolTip = string.Empty;
        /// <summary>
        /// Starts empty rather than null, so readers can use it without a null check until
        /// something assigns null.
        /// </summary>
        private string barcode = string.Empty;

        public string ErrorLabel
        {
            get { return errorLabel; }
            set { errorLabel = value; FirePropertyChanged("ErrorLabel"); }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; FirePropertyChanged("ToolTip"); }
        }

        public int TransId
        {
            get
            {
                return transId;
            }
            set
            {
                transId = value;
                FirePropertyChanged("TransId");
            }
        }

        public int MstId
        {
            get
            {
                return mstId;
            }
            set
            {
                mstId = value;
                FirePropertyChanged("MstId");
            }
        }

        public CommonMstData AlternativeUnit
        {
            get
            {
                return alternativeUnit;
            }
            set
            {
                alternativeUnit = value;
                FirePropertyChanged("AlternativeUnit");
            }
        }

        public decimal ConversionFactor
        {
            get
            {
                return conversionFactor;
            }
            set
            {
                conversionFactor = value;
                FirePropertyChanged("ConversionFactor");
            }
        }

        /// <summary>
        /// Raises the event first, then replaces a null AlternativeUnit; that assignment calls back
        /// in with the same name, raising one more event before stopping on the non-null value.
        /// With no handler attached the whole body is skipped, so a null assignment stays null.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName == "AlternativeUnit" && AlternativeUnit == null)
                {
                    AlternativeUnit = new CommonMstData();
                }
            }
        }

        /// <summary>
        /// Unlike Barcode on DuplicateSMBarcodeData, this setter does raise PropertyChanged.
        /// </summary>
        public string Barcode
        {
            get { return barcode; }
            set
            {
                barcode = value;
                FirePropertyChanged("Barcode");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
