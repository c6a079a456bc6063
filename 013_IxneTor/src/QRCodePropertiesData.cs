namespace IxneTor
{
    /// <summary>
    /// This class holds the data related to Image controls dynamic properties 
    /// (Data, Member, the change notice and the QR code look are in QRCodePropertiesData.DataAndLook.cs)
    /// </summary>
    public partial class QRCodePropertiesData : System.ComponentModel.INotifyPropertyChanged
    {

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
    }
}
