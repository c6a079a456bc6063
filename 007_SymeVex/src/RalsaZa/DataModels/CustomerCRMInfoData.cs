/*
 * Carries an account's CRM values for binding, and hands each date to storage as text through a
 * matching AsyyyyMMdd property. Setters store the value and raise PropertyChanged under the nameof
 * name. The text forms are computed on every read and raise no event of their own.
 */
using System;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// Customer relationship details of an account: family dates and marital status. The dates
    /// start at the moment of construction, which the account screen reads as "not entered".
    /// </summary>
    public class CustomerCRMInfoData : INotifyPropertyChanged
    {
        /// <summary>
        /// Stays 0 until a record's id is assigned.
        /// </summary>
        private long mstId;
        private DateTime dob = DateTime.Now;
        /// <summary>
        /// The text fields start empty rather than null.
        /// </summary>
        private string martialStatus = string.Empty;
        private DateTime marriageAnniversary = DateTime.Now;
        private string wifeOrHusband = string.Empty;
        private DateTime wifeOrHusbandDOB = DateTime.Now;
        private DateTime child1DOB = DateTime.Now;
        private DateTime child2DOB = DateTime.Now;

        public long MstId
        {
            get { return mstId; }
            // Every setter raises its event even when the new value equals the old one.
            set { mstId = value; FirePropertyChanged(nameof(MstId)); }
        }
        public DateTime DOB
        {
            get { return dob; }
            set { dob = value; FirePropertyChanged(nameof(DOB)); }
        }
        /// <summary>
        /// Built from dob on each read with the format yyyy-MM-dd, so it always mirrors the current
        /// date value. The other text forms follow the same pattern for their own field.
        /// </summary>
        public string DOBAsyyyyMMdd { get { return dob.ToString("yyyy-MM-dd"); } }
        /// <summary>
        /// The property and its event both use the name MartialStatus as written, so any code that
        /// listens for it by name must use that spelling.
        /// </summary>
        public string MartialStatus
        {
            get { return martialStatus; }
            set { martialStatus = value; FirePropertyChanged(nameof(MartialStatus)); }
        }
        public DateTime MarriageAnniversary
        {
            get { return marriageAnniversary; }
            set { marriageAnniversary = value; FirePropertyChanged(nameof(MarriageAnniversary)); }
        }
        public string MarriageAnniversaryAsyyyyMMdd { get { return marriageAnniversary.ToString("yyyy-MM-dd"); } }
        public string WifeOrHusband
        {
            get { return wifeOrHusband; }
            set { wifeOrHusband = value; FirePropertyChanged(nameof(WifeOrHusband)); }
        }
        public DateTime WifeOrHusbandDOB
        {
            get { return wifeOrHusbandDOB; }
            set { wifeOrHusbandDOB = value; FirePropertyChanged(nameof(WifeOrHusbandDOB)); }
        }
        public string WifeOrHusbandDOBAsyyyyMMdd { get { return wifeOrHusbandDOB.ToString("yyyy-MM-dd"); } }
        public DateTime Child1DOB
        {
            get { return child1DOB; }
            set { child1DOB = value; FirePropertyChanged(nameof(Child1DOB)); }
        }
        public string Child1DOBAsyyyyMMdd { get { return child1DOB.ToString("yyyy-MM-dd"); } }
        public DateTime Child2DOB
        {
            get { return child2DOB; }
            set { child2DOB = value; FirePropertyChanged(nameof(Child2DOB)); }
        }
        public string Child2DOBAsyyyyMMdd { get { return child2DOB.ToString("yyyy-MM-dd"); } }

        /// <summary>
        /// The ?. operator reads the handler once and skips the call when none is attached.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
