using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// AccountAddressData model class. This class contains all the properties of Account Address.
    /// </summary>
    public class AccountAddressData : INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults to zero until a value is assigned.
        /// </summary>
        private long mstId;

        /// <summary>
        /// This gets or sets the MstId of the Account Address.
        /// </summary>
        public long MstId
        {
            get { return mstId; }
            // nameof keeps the raised event name in step with the property if it is renamed. The
            // MstState check further down still compares against a literal.
            set { mstId = value; FirePropertyChanged(nameof(MstId)); }
        }

        /// <summary>
        /// All text fields start empty rather than null, but the setters store null as given. Only
        /// MstState is replaced when null.
        /// </summary>
        private string address1 = string.Empty;

        /// <summary>
        /// This gets or sets the Address1 of the Account Address.
        /// </summary>
        public string Address1
        {
            get { return address1; }
            set { address1 = value; FirePropertyChanged(nameof(Address1)); }
        }

        private string address2 = string.Empty;

        /// <summary>
        /// This gets or sets the Address2 of the Account Address.
        /// </summary>
        public string Address2
        {
            get { return address2; }
            set { address2 = value; FirePropertyChanged(nameof(Address2)); }
        }

        private string address3 = string.Empty;

        /// <summary>
        /// This gets or sets the Address3 of the Account Address.
        /// </summary>
        public string Address3
        {
            get { return address3; }
            set { address3 = value; FirePropertyChanged(nameof(Address3)); }
        }

        private string city = string.Empty;

        /// <summary>
        /// This gets or sets the City of the Account Address.
        /// </summary>
        public string City
        {
            get { return city; }
            set { city = value; FirePropertyChanged(nameof(City)); }
        }

        private string state = string.Empty;

        /// <summary>
        /// This gets or sets the State of the Account Address.
        /// </summary>
        public string State
        {
            get { return state; }
            set { state = value; FirePropertyChanged(nameof(State)); }
        }

        private string country = string.Empty;

        /// <summary>
        /// This gets or sets the Country of the Account Address.
        /// </summary>
        public string Country
        {
            get { return country; }
            set { country = value; FirePropertyChanged(nameof(Country)); }
        }

        private string pin = string.Empty;

        /// <summary>
        /// This gets or sets the PIN of the Account Address.
        /// </summary>
        public string PIN
        {
            get { return pin; }
            set { pin = value; FirePropertyChanged(nameof(PIN)); }
        }

        private string mobileNo = string.Empty;

        /// <summary>
        /// This gets or sets the Mobile no of the Account Address.
        /// </summary>
        public string MobileNo
        {
            get { return mobileNo; }
            set { mobileNo = value; FirePropertyChanged(nameof(MobileNo)); }
        }

        private string altMobileNo = string.Empty;

        /// <summary>
        /// This gets or sets the Alt Mobile no of the Account Address.
        /// </summary>
        public string AltMobileNo
        {
            get { return altMobileNo; }
            set { altMobileNo = value; FirePropertyChanged(nameof(AltMobileNo)); }
        }

        private string officeNo = string.Empty;

        /// <summary>
        /// This gets or sets the Office no of the Account Address.
        /// </summary>
        public string OfficeNo
        {
            get { return officeNo; }
            set { officeNo = value; FirePropertyChanged(nameof(OfficeNo)); }
        }

        private string residenceNo = string.Empty;

        /// <summary>
        /// This gets or sets the Residence no of the Account Address.
        /// </summary>
        public string ResidenceNo
        {
            get { return residenceNo; }
            set { residenceNo = value; FirePropertyChanged(nameof(ResidenceNo)); }
        }

        private string contactPerson = string.Empty;

        /// <summary>
        /// This gets or sets the ContactPerson of the Account Address.
        /// </summary>
        public string ContactPerson
        {
            get { return contactPerson; }
            set { contactPerson = value; FirePropertyChanged(nameof(ContactPerson)); }
        }

        private string email = string.Empty;

        /// <summary>
        /// This gets or sets the email of the Account Address.
        /// </summary>
        public string Email
        {
            get { return email; }
            set { email = value; FirePropertyChanged(nameof(Email)); }
        }

        private string altEmail = string.Empty;

        /// <summary>
        /// This gets or sets the Alt email of the Account Address.
        /// </summary>
        public string AltEmail
        {
            get { return altEmail; }
            set { altEmail = value; FirePropertyChanged(nameof(AltEmail)); }
        }

        /// <summary>
        /// Starts as an empty record, so bindings to its members have an object to read before a
        /// value is assigned.
        /// </summary>
        private CommonMstData mstState = new CommonMstData();

        /// <summary>
        /// This gets or sets the Account State of the Account Address.
        /// </summary>
        public CommonMstData MstState
        {
            get { return mstState; }
            set { mstState = value; FirePropertyChanged(nameof(MstState)); }
        }

        /// <summary>
        /// This method is used to raise the PropertyChanged event when the values of the properties change.
        /// </summary>
        /// <param name="propertyName">Property name which has been changed.</param>
        void FirePropertyChanged(string propertyName)
        {
            // Without a subscriber this block is skipped, so a null MstState is then kept.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Listeners see MstState as null first. Assigning the empty record raises a second
                // MstState event, and the recursion stops since the value is no longer null. This
                // literal must stay equal to the property name.
                if (propertyName.Equals("MstState"))
                {
                    if (MstState == null)
                    {
                        MstState = new CommonMstData();
                    }
                }
            }
        }

        /// <summary>
        /// PropertyChanged event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
