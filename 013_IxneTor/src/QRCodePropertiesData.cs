namespace IxneTor
{
    /// <summary>
    /// This class holds the data related to Image controls dynamic properties 
    /// </summary>
    public class QRCodePropertiesData : System.ComponentModel.INotifyPropertyChanged
    {

        /// <summary>
        /// Data and Member start empty. This notifier does not replace null, so unlike the barcode
        /// data a null assignment stays null.
        /// </summary>
        private string data = string.Empty;
        public string Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
                FirePropertyChanged("Data");
            }
        }

        private string member = string.Empty;
        public string Member
        {
            get { return member; }
            set
            {
               member = value;
               FirePropertyChanged("Member");
            }
        }

        /// <summary>
        /// Defaults to 200 by 50, the same as the barcode size; values are not clamped.
        /// </summary>
        int qrWidth = 200;
        public int QRWidth
        {
            get
            {
                return qrWidth;
            }
            set
            {
                qrWidth = value;
                FirePropertyChanged("BarcodeWidth");
            }
        }
        int qrHeight = 50;
        public int QRHeight
        {
            get
            {
                return qrHeight;
            }
            set
            {
                qrHeight = value;
                FirePropertyChanged("BarcodeHeight");
            }
        }
        /// <summary>
        /// A plain int starting at 0; no range is enforced here.
        /// </summary>
        int errorCorrectionLevel = 0;
        public int ErrorCorrectionLevel
        {
            get
            {
                return errorCorrectionLevel;
            }
            set
            {
                errorCorrectionLevel = value;
                FirePropertyChanged("ErrorCorrectionLevel");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises only when someone is subscribed and the name is non-empty; no value is adjusted.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));                
            }
        }

    }
}
