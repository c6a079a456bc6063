/*
 * Holds an account's registration numbers (PAN, TIN, GST, CST, licence, CE number and division,
 * Aadhaar), the DisableTCS integer and an id, as bindable values. Each setter stores its value and
 * raises PropertyChanged through FirePropertyChanged. Unlike the models that hold object
 * references, there is no null-replacement step: the strings start empty, but a null assigned
 * later stays null.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class AccountRegistrationInfoData : INotifyPropertyChanged
    {
        #region Public Properties
        public long MstId
        {
            get { return mstId; }
            set
            {
                mstId = value;
                FirePropertyChanged(nameof(MstId));
            }
        }
        /// <summary>
        /// No format, length or trimming check is applied to this or any of the string numbers
        /// below; the value is stored and announced as given.
        /// </summary>
        public string PAN
        {
            get { return pan; }
            set
            {
                pan = value;
                FirePropertyChanged(nameof(PAN));
            }
        }
        public string TIN
        {
            get { return tin; }
            set
            {
                tin = value;
                FirePropertyChanged(nameof(TIN));
            }
        }
        public string GST
        {
            get { return gst; }
            set
            {
                gst = value;
                FirePropertyChanged(nameof(GST));
            }
        }
        public string CST
        {
            get { return cst; }
            set
            {
                cst = value;
                FirePropertyChanged(nameof(CST));
            }
        }
        public string LicenceNo
        {
            get { return licenceNo; }
            set
            {
                licenceNo = value;
                FirePropertyChanged(nameof(LicenceNo));
            }
        }
        public string CENo
        {
            get { return ceNo; }
            set
            {
                ceNo = value;
                FirePropertyChanged(nameof(CENo));
            }
        }
        public string CEDivision
        {
            get { return ceDivision; }
            set
            {
                ceDivision = value;
                FirePropertyChanged(nameof(CEDivision));
            }
        }
        /// <summary>
        /// Any int is accepted, and the code here gives no meaning to particular values; it starts
        /// at 0.
        /// </summary>
        public int DisableTCS
        {
            get { return disabletcs; }
            set
            {
                disabletcs = value;
                FirePropertyChanged(nameof(DisableTCS));
            }
        }
        public string Aadhaar
        {
            get { return aadhaar; }
            set
            {
                aadhaar = value;
                FirePropertyChanged(nameof(Aadhaar));
            }
        }
        #endregion
        #region Members
        /// <summary>
        /// mstId starts at 0. Each string field starts as an empty string, so reading a property
        /// before it is assigned never returns null.
        /// </summary>
        private long mstId;

        private string pan = string.Empty;
        private string tin = string.Empty;
        private string gst = string.Empty;
        private string cst = string.Empty;
        private string licenceNo = string.Empty;
        private string ceNo = string.Empty;
        private string ceDivision = string.Empty;
        private int disabletcs;
        private string aadhaar = string.Empty;
        #endregion
        #region Constructor
        /// <summary>
        /// Does nothing; all defaults come from the field initialisers.
        /// </summary>
        public AccountRegistrationInfoData()
        {
        }
        #endregion
        /// <summary>
        /// Raises the event only when a handler is attached and the name is non-empty. Nothing else
        /// happens, so null strings are left as assigned.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region INodifyPropertyChange
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
