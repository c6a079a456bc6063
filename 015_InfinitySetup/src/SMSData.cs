/*
 * Holds a mobile number, an SMS URI and an integer status as bindable properties. Each setter
 * stores the value, then raises PropertyChanged with that property's name, even when the value is
 * unchanged.
 */
using System.ComponentModel;

namespace InfinitySetup
{
    public class SMSData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        //mobile number
        string mobileNo = string.Empty;
        public string MobileNo
        {
            get { return mobileNo; }
            set { mobileNo = value; FirePropertyChanged("MobileNo"); }
        }

        string sMSURI = string.Empty;
        public string SMSURI
        {
            get { return sMSURI; }
            set { sMSURI = value; FirePropertyChanged("SMSURI"); }
        }

        /// <summary>
        /// Status starts at zero until assigned.
        /// </summary>
        int status = 0;
        public int Status
        {
            get { return status; }
            set { status = value; FirePropertyChanged("Status"); }
        }

        /// <summary>
        /// Raises nothing when there are no subscribers or the name is empty.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            // Take a copy to prevent thread issues
            PropertyChangedEventHandler handler = PropertyChanged;
            if ((handler != null) && (!string.IsNullOrEmpty(propertyName)))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
