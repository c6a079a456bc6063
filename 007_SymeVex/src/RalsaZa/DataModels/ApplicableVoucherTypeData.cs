/*
 * Represents one applicable voucher type row: a VoucherType reference plus ErrorLabel and ToolTip
 * strings. Each setter raises PropertyChanged. While a handler is attached, a null VoucherType is
 * replaced with a new empty instance.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class ApplicableVoucherTypeData : INotifyPropertyChanged
    {
        public string ErrorLabel
        {
            get { return errorLabel; }
            set {
                errorLabel = value;
                // This literal matches the property name today, but unlike nameof it will not
                // follow a rename, so it must be updated by hand; the same applies to "ToolTip".
                FirePropertyChanged("ErrorLabel");
            }
        }
        public string ToolTip
        {
            get { return toolTip; }
            set
            {
                toolTip = value;
                FirePropertyChanged("ToolTip");
            }
        }
        /// <summary>
        /// Initialised at declaration, so it is non-null even though the constructor is empty.
        /// </summary>
        private CommonMstData voucherType = new CommonMstData();
        public CommonMstData VoucherType
        {
            get { return voucherType; }
            set {
                voucherType = value;
                FirePropertyChanged(nameof(VoucherType));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
              
                // Only VoucherType is restored; the strings fall through to default.
                switch (propertyName)
                {
                    case nameof(VoucherType):
                        {
                            if (VoucherType == null)
                                VoucherType = new CommonMstData();
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        private string errorLabel = string.Empty;
        private string toolTip = string.Empty;
        /// <summary>
        /// Empty; all defaults come from the field initialisers.
        /// </summary>
        public ApplicableVoucherTypeData()
        {

        }
    }
}
