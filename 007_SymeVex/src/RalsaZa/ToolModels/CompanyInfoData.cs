/*
 * Holds a company's profile for editing: name, accounting-year dates, address and contact strings,
 * tax and licence numbers, storage locations and several linked lookup entries, each raising
 * PropertyChanged when set. Two read-only properties render the accounting-year dates as
 * yyyy-MM-dd text. FirePropertyChanged sends the notification first. Then, for the five
 * object-typed lookups, it replaces a null value with a new empty instance, which re-enters the
 * setter and notifies again. That repair only runs while at least one handler is attached.
 */
using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace RalsaZa.ToolModels
{
    public class CompanyInfoData : INotifyPropertyChanged
    {
        string companyName = string.Empty;
        /// <summary>
        /// Both dates start at the moment of construction, time of day included, so an unedited
        /// instance reports the same from and to date. The text forms DateAsyyyyMMdd and
        /// AccDateAsyyyyMMdd are built from these fields on each read with the current culture,
        /// since no format provider is passed. Setting either date raises no notification for its
        /// text form, so a view bound to the text won't refresh by itself.
        /// </summary>
        DateTime accYearFromDate = DateTime.Now;
        DateTime accYearToDate = DateTime.Now;
        string companyCode = string.Empty;
        string address1 = string.Empty;
        string address2 = string.Empty;
        string city = string.Empty;
        string pin = string.Empty;
        string mobileNo = string.Empty;
        string officeNo = string.Empty;
        string residenceNo = string.Empty;
        string contactPerson = string.Empty;
        string email = string.Empty;
        string pan = string.Empty;
        string tin = string.Empty;
        string gst = string.Empty;
        string cst = string.Empty;
        string licenceNo = string.Empty;
        string ceNo = string.Empty;
        string ceDivision = string.Empty;
        /// <summary>
        /// Object-typed fields start as new instances so bound paths into them resolve on a fresh
        /// record; the same holds for the MstType and CommonMstData fields below.
        /// </summary>
        CommonMstData companyCurrency = new CommonMstData();
        string imagePath = string.Empty;
        MstType stkValuation = new MstType();
        string releaseLocation = string.Empty;
        string documentLocation = string.Empty;
        string backupLocation = string.Empty;
        CommonMstData mstState = new CommonMstData();
        MstType voucherCharacter = new MstType();
        CommonMstData financialYear = new CommonMstData();
        /// <summary>
        /// Kept as an int like the other flags here; the class does not limit it to 0 or 1.
        /// </summary>
        int iszra;
        string webSite = string.Empty;

        /// <summary>
        /// Integer flag with its own notification; the class attaches no rule to its value.
        /// </summary>
        int mobileNoValidate;
        public int MobileNoValidate
        {
            get { return mobileNoValidate; }
            set
            {
                mobileNoValidate = value;
                FirePropertyChanged("MobileNoValidate");
            }
        }

        /// <summary>
        /// Assigning null here is undone by FirePropertyChanged when a handler is attached; the
        /// same holds for VoucherCharacter, MstState, StkValuation and CompanyCurrency.
        /// </summary>
        public CommonMstData FinancialYear { get { return financialYear; } set { financialYear = value; FirePropertyChanged("FinancialYear"); } }

        public int IsZRA { get { return iszra; } set { iszra = value; FirePropertyChanged("IsZRA"); } }

        public MstType VoucherCharacter { get { return voucherCharacter; } set { voucherCharacter = value; FirePropertyChanged("VoucherCharacter"); } }

        public CommonMstData MstState { get { return mstState; } set { mstState = value; FirePropertyChanged("MstState"); } }

        /// <summary>
        /// Location strings are stored exactly as given, with no path checking or trimming here,
        /// and null is accepted.
        /// </summary>
        public string ReleaseLocation { get { return releaseLocation; } set { releaseLocation = value; FirePropertyChanged("ReleaseLocation"); } }

        public string DocumentLocation { get { return documentLocation; } set { documentLocation = value; FirePropertyChanged("DocumentLocation"); } }

        public string BackupLocation { get { return backupLocation; } set { backupLocation = value; FirePropertyChanged("BackupLocation"); } }

        public MstType StkValuation { get { return stkValuation; } set { stkValuation = value; FirePropertyChanged("StkValuation"); } }

        public string ImagePath { get { return imagePath; } set { imagePath = value; FirePropertyChanged("ImagePath"); } }

        public CommonMstData CompanyCurrency { get { return companyCurrency; } set { companyCurrency = value; FirePropertyChanged("CompanyCurrency"); } }

        /// <summary>
        /// Gets or sets company name
        /// </summary>
        public string CompanyName { get { return companyName; } set { companyName = value; FirePropertyChanged("CompanyName"); } }

        /// <summary>
        /// Gets or sets accYearFromDate
        /// </summary>
        public DateTime AccountingYearFromDate { get { return accYearFromDate; } set { accYearFromDate = value; FirePropertyChanged("AccountingYearFromDate"); } }

        /// <summary>
        /// Gets or sets accYearFromDate as yyyy-MM-dd format
        /// </summary>
        public string DateAsyyyyMMdd { get { return accYearFromDate.ToString("yyyy-MM-dd"); } }

        /// <summary>
        /// Gets or sets accYearToDate
        /// </summary>
        public DateTime AccountingYearToDate { get { return accYearToDate; } set { accYearToDate = value; FirePropertyChanged("AccountingYearToDate"); } }

        /// <summary>
        /// Gets or sets accYearToDate as yyyy-MM-dd format
        /// </summary>
        public string AccDateAsyyyyMMdd { get { return accYearToDate.ToString("yyyy-MM-dd"); } }

        /// <summary>
        /// Gets or sets company code
        /// </summary>
        public string CompanyCode { get { return companyCode; } set { companyCode = value; FirePropertyChanged("CompanyCode"); } }

        /// <summary>
        /// Gets or sets address1
        /// </summary>
        public string Address1 { get { return address1; } set { address1 = value; FirePropertyChanged("Address1"); } }

        /// <summary>
        /// Gets or sets address2
        /// </summary>
        public string Address2 { get { return address2; } set { address2 = value; FirePropertyChanged("Address2"); } }

        /// <summary>
        /// Gets or sets city
        /// </summary>
        public string City { get { return city; } set { city = value; FirePropertyChanged("City"); } }

        /// <summary>
        /// Gets or sets pin
        /// </summary>
        public string PIN { get { return pin; } set { pin = value; FirePropertyChanged("PIN"); } }

        /// <summary>
        /// Gets or sets mobile no
        /// </summary>
        public string MobileNo { get { return mobileNo; } set { mobileNo = value; FirePropertyChanged("MobileNo"); } }

        /// <summary>
        /// Gets or sets office no
        /// </summary>
        public string OfficeNo { get { return officeNo; } set { officeNo = value; FirePropertyChanged("OfficeNo"); } }

        /// <summary>
        /// Gets or sets residence no
        /// </summary>
        public string ResidenceNo { get { return residenceNo; } set { residenceNo = value; FirePropertyChanged("ResidenceNo"); } }

        /// <summary>
        /// Gets or sets contact person
        /// </summary>
        public string ContactPerson { get { return contactPerson; } set { contactPerson = value; FirePropertyChanged("ContactPerson"); } }

        /// <summary>
        /// Gets or sets email
        /// </summary>
        public string Email { get { return email; } set { email = value; FirePropertyChanged("Email"); } }

        /// <summary>
        /// Gets or sets pan
        /// </summary>
        public string PAN { get { return pan; } set { pan = value; FirePropertyChanged("PAN"); } }

        /// <summary>
        /// Gets or sets tin
        /// </summary>
        public string TIN { get { return tin; } set { tin = value; FirePropertyChanged("TIN"); } }

        /// <summary>
        /// Gets or sets gst
        /// </summary>
        public string GST { get { return gst; } set { gst = value; FirePropertyChanged("GST"); } }

        /// <summary>
        /// Gets or sets cst
        /// </summary>
        public string CST { get { return cst; } set { cst = value; FirePropertyChanged("CST"); } }

        /// <summary>
        /// Gets or sets licence no
        /// </summary>
        public string LicenceNo { get { return licenceNo; } set { licenceNo = value; FirePropertyChanged("LicenceNo"); } }

        /// <summary>
        /// Gets or sets CE Number
        /// </summary>
        public string CENo { get { return ceNo; } set { ceNo = value; FirePropertyChanged("CENo"); } }

        /// <summary>
        /// Gets or sets Website
        /// </summary>
        public string WebSite { get { return webSite; } set { webSite = value; FirePropertyChanged("WebSite"); } }

        /// <summary>
        /// Gets or sets CE Division
        /// </summary>
        public string CEDivision { get { return ceDivision; } set { ceDivision = value; FirePropertyChanged("CEDivision"); } }

        /// <summary>
        /// Raises nothing when no handler is attached or the name is null or empty, so setting a
        /// lookup to null on an unobserved instance leaves it null. Otherwise the event goes out
        /// first with the raw value. A null lookup is then replaced, the setter re-enters this
        /// method with a non-null value, and a second notification follows. Example: MstState =
        /// null yields a MstState notification carrying null, then one carrying the new
        /// CommonMstData. The else-if chain checks only the property just named.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName.Equals("StkValuation"))
                {
                    if (StkValuation == null) { StkValuation = new MstType(); }
                }
                else if (propertyName.Equals("CompanyCurrency"))
                {
                    if (CompanyCurrency == null) { CompanyCurrency = new CommonMstData(); }
                }
                else if (propertyName.Equals("FinancialYear"))
                {
                    if (FinancialYear == null) { FinancialYear = new CommonMstData(); }
                }
                else if (propertyName.Equals("MstState"))
                {
                    if (MstState == null) { MstState = new CommonMstData(); }
                }
                else if (propertyName.Equals("VoucherCharacter"))
                {
                    if (VoucherCharacter == null) { VoucherCharacter = new MstType(); }
                }
            }
        }

        /// <summary>
        /// Subscribing here also turns on the null repair above, since that code sits inside the
        /// handler check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
