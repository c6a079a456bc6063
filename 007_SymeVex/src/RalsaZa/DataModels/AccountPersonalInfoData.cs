using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// AccountPersonalInfoData model class. This class contains all the properties of AccountPersonalInfoData.
    /// </summary>
    public class AccountPersonalInfoData : INotifyPropertyChanged
    {
        private long mstId;

        /// <summary>
        /// This gets or sets the MstId of the Account.
        /// </summary>
        public long MstId
        {
            get { return mstId; }
            set { mstId = value; FirePropertyChanged(nameof(MstId)); }
        }

        /// <summary>
        /// Defaults to the moment of construction, time of day included, so an unset DOB reads as
        /// the current date rather than as a missing value. The yyyy-MM-dd string drops the time
        /// part.
        /// </summary>
        private DateTime dob = DateTime.Now;

        /// <summary>
        /// This gets or sets the DOB of the Account.
        /// </summary>
        public DateTime DOB
        {
            get { return dob; }
            set { dob = value; FirePropertyChanged(nameof(DOB)); }
        }

        /// <summary>
        /// This gets the DOB in yyyy-MM-dd format.
        /// </summary>
        public string DOBAsyyyyMMdd { get { return dob.ToString("yyyy-MM-dd"); } }

        /// <summary>
        /// DOM defaults the same way, so neither date has an empty state.
        /// </summary>
        private DateTime dom = DateTime.Now;

        /// <summary>
        /// This gets or sets the DOM of the Account.
        /// </summary>
        public DateTime DOM
        {
            get { return dom; }
            set { dom = value; FirePropertyChanged(nameof(DOM)); }
        }

        /// <summary>
        /// This gets the DOM in yyyy-MM-dd format.
        /// </summary>
        public string DOMAsyyyyMMdd { get { return dom.ToString("yyyy-MM-dd"); } }

        /// <summary>
        /// This method is used to raise the PropertyChanged event when the values of the properties change.
        /// </summary>
        /// <param name="propertyName">Property name which has been changed.</param>
        void FirePropertyChanged(string propertyName)
        {
            // No null replacement is needed here, since both dates are value types and cannot be
            // null.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// PropertyChanged event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
