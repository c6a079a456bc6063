/*
 * Holds a company's details for printing as properties that raise PropertyChanged when set. These
 * cover name and code, contact and address strings, registration numbers, a logo string, the
 * accounting-year dates and up to three bank accounts. Every setter stores its value and calls a
 * private FirePropertyChanged, which raises the event only when a handler is attached and the name
 * is not empty. No setter here changes any other property. The two ...AsyyyyMMdd properties are
 * read-only views of the dates and raise no change event of their own.
 */
using System;
using System.ComponentModel;

namespace IxneTor
{
    public class PrintableCompanyIntoData : INotifyPropertyChanged
    {
        /// <summary>
        /// Strings start empty so that bound text shows nothing rather than null, but nothing stops
        /// a null from being stored later.
        /// </summary>
        string companyName = string.Empty;
        /// <summary>
        /// Both accounting-year dates are set from the local clock at construction, time of day
        /// included. They start equal or a few ticks apart until real dates are assigned.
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
        /// <summary>
        /// PAN, TIN, GST and CST, like the licence and CE fields below, are kept as free strings
        /// with no format check in this class.
        /// </summary>
        string pan = string.Empty;
        string tin = string.Empty;
        string gst = string.Empty;
        string cst = string.Empty;
        string licenceNo = string.Empty;
        string ceNo = string.Empty;
        string ceDivision = string.Empty;

        /// <summary>
        /// First of three bank-account slots. Each slot has the same seven strings, told apart only
        /// by the trailing 1, 2 or 3.
        /// </summary>
        string accountNo1 = string.Empty;
        string accountName1 = string.Empty;
        string bankName1 = string.Empty;
        string bankBranch1 = string.Empty;
        string ifscCode1 = string.Empty;
        string micrCode1 = string.Empty;
        string branchDetails1 = string.Empty;

        /// <summary>
        /// The second slot mirrors the first field for field; its notifications use the same names
        /// with the suffix 2.
        /// </summary>
        string accountNo2 = string.Empty;
        string accountName2 = string.Empty;
        string bankName2 = string.Empty;
        string bankBranch2 = string.Empty;
        string ifscCode2 = string.Empty;
        string micrCode2 = string.Empty;
        string branchDetails2 = string.Empty;

        /// <summary>
        /// The third slot is independent of the others, so it can be filled while slot 1 or 2 stays
        /// empty.
        /// </summary>
        string accountNo3 = string.Empty;
        string accountName3 = string.Empty;
        string bankName3 = string.Empty;
        string bankBranch3 = string.Empty;
        string ifscCode3 = string.Empty;
        string micrCode3 = string.Empty;
        string branchDetails3 = string.Empty;
        /// <summary>
        /// The logo is held as a string; this class neither loads nor checks it.
        /// </summary>
        private string companyLogo = string.Empty;

        public string CompanyLogo
        {
            get { return companyLogo; }

            set
            {
                companyLogo = value;
                FirePropertyChanged("CompanyLogo");
            }
        }
        /// <summary>
        /// AccountName1 comes before AccountNo1 here while the fields list them the other way
        /// round; the order has no effect.
        /// </summary>
        public string AccountName1
        {
            get { return accountName1; }

            set
            {
                accountName1 = value;
                FirePropertyChanged("AccountName1");
            }
        }

        public string AccountNo1
        {
            get { return accountNo1; }

            set
            {
                accountNo1 = value;
                FirePropertyChanged("AccountNo1");
            }
        }

        public string BankName1
        {
            get { return bankName1; }

            set
            {
                bankName1 = value;
                FirePropertyChanged("BankName1");
            }
        }

        public string BankBranch1
        {
            get { return bankBranch1; }

            set
            {
                bankBranch1 = value;
                FirePropertyChanged("BankBranch1");
            }
        }

        public string IFSCCode1
        {
            get { return ifscCode1; }

            set
            {
                ifscCode1 = value;
                FirePropertyChanged("IFSCCode1");
            }
        }

        public string MICRCode1
        {
            get { return micrCode1; }

            set
            {
                micrCode1 = value;
                FirePropertyChanged("MICRCode1");
            }
        }

        public string BranchDetails1
        {
            get { return branchDetails1; }

            set
            {
                branchDetails1 = value;
                FirePropertyChanged("BranchDetails1");
            }
        }

        public string AccountNo2
        {
            get { return accountNo2; }

            set
            {
                accountNo2 = value;
                FirePropertyChanged("AccountNo2");
            }
        }

        public string AccountName2
        {
            get { return accountName2; }

            set
            {
                accountName2 = value;
                FirePropertyChanged("AccountName2");
            }
        }

        public string BankName2
        {
            get { return bankName2; }

            set
            {
                bankName2 = value;
                FirePropertyChanged("BankName2");
            }
        }

        public string BankBranch2
        {
            get { return bankBranch2; }

            set
            {
                bankBranch2 = value;
                FirePropertyChanged("BankBranch2");
            }
        }

        public string IFSCCode2
        {
            get { return ifscCode2; }

            set
            {
                ifscCode2 = value;
                FirePropertyChanged("IFSCCode2");
            }
        }

        public string MICRCode2
        {
            get { return micrCode2; }

            set
            {
                micrCode2 = value;
                FirePropertyChanged("MICRCode2");
            }
        }

        public string BranchDetails2
        {
            get { return branchDetails2; }

            set
            {
                branchDetails2 = value;
                FirePropertyChanged("BranchDetails2");
            }
        }


        public string AccountNo3
        {
            get { return accountNo3; }

            set
            {
                accountNo3 = value;
                FirePropertyChanged("AccountNo3");
            }
        }

        public string AccountName3
        {
            get { return accountName3; }

            set
            {
                accountName3 = value;
                FirePropertyChanged("AccountName3");
            }
        }

        public string BankName3
        {
            get { return bankName3; }

            set
            {
                bankName3 = value;
                FirePropertyChanged("BankName3");
            }
        }

        public string BankBranch3
        {
            get { return bankBranch3; }

            set
            {
                bankBranch3 = value;
                FirePropertyChanged("BankBranch3");
            }
        }

        public string IFSCCode3
        {
            get { return ifscCode3; }

            set
            {
                ifscCode3 = value;
                FirePropertyChanged("IFSCCode3");
            }
        }

        public string MICRCode3
        {
            get { return micrCode3; }

            set
            {
                micrCode3 = value;
                FirePropertyChanged("MICRCode3");
            }
        }

        public string BranchDetails3
        {
            get { return branchDetails3; }

            set
            {
                branchDetails3 = value;
                FirePropertyChanged("BranchDetails3");
            }
        }

        /// <summary>
        /// CompanyName and CompanyCode are stored as given, and nothing here checks that they are
        /// set or unique.
        /// </summary>
        public string CompanyName
        {
            get { return companyName; }

            set
            {
                companyName = value;
                FirePropertyChanged("CompanyName");
            }
        }

        /// <summary>
        /// The property name differs from the backing field accYearFromDate, and the event carries
        /// "AccountingYearFromDate".
        /// </summary>
        public DateTime AccountingYearFromDate
        {
            get { return accYearFromDate; }
            set
            {
                accYearFromDate = value;
                FirePropertyChanged("AccountingYearFromDate");
            }
        }
        /// <summary>
        /// Computed on each read from the from-date as a four-digit year, two-digit month and
        /// two-digit day joined by hyphens, with the time of day dropped. It has no setter, and
        /// AccountingYearFromDate raises only its own name. A binding to this property is therefore
        /// not refreshed when the date changes.
        /// </summary>
        public string DateAsyyyyMMdd
        {
            get { return accYearFromDate.ToString("yyyy-MM-dd"); }
        }

       
        /// <summary>
        /// Backed by accYearToDate; the event carries "AccountingYearToDate".
        /// </summary>
        public DateTime AccountingYearToDate
        {
            get { return accYearToDate; }

            set
            {
                accYearToDate = value;
                FirePropertyChanged("AccountingYearToDate");
            }
        }
        /// <summary>
        /// Uses the same format as DateAsyyyyMMdd, taken from the to-date, and is likewise not
        /// refreshed when that date changes.
        /// </summary>
        public string AccDateAsyyyyMMdd
        {
            get { return accYearToDate.ToString("yyyy-MM-dd"); }
        }

        public string CompanyCode
        {
            get { return companyCode; }

            set
            {
                companyCode = value;
                FirePropertyChanged("CompanyCode");
            }
        }

        public string Address1
        {
            get { return address1; }

            set
            {
                address1 = value;
                FirePropertyChanged("Address1");
            }
        }

        public string Address2
        {
            get { return address2; }

            set
            {
                address2 = value;
                FirePropertyChanged("Address2");
            }
        }

        public string City
        {
            get { return city; }

            set
            {
                city = value;
                FirePropertyChanged("City");
            }
        }

        /// <summary>
        /// PIN and the phone numbers are strings, so leading zeros and separators are kept exactly
        /// as typed.
        /// </summary>
        public string PIN
        {
            get { return pin; }

            set
            {
                pin = value;
                FirePropertyChanged("PIN");
            }
        }

        public string MobileNo
        {
            get { return mobileNo; }

            set
            {
                mobileNo = value;
                FirePropertyChanged("MobileNo");
            }
        }

        public string OfficeNo
        {
            get { return officeNo; }

            set
            {
                officeNo = value;
                FirePropertyChanged("OfficeNo");
            }
        }

        public string ResidenceNo
        {
            get { return residenceNo; }

            set
            {
                residenceNo = value;
                FirePropertyChanged("ResidenceNo");
            }
        }

        public string ContactPerson
        {
            get { return contactPerson; }

            set
            {
                contactPerson = value;
                FirePropertyChanged("ContactPerson");
            }
        }

        /// <summary>
        /// Email is a free string, and no address format is checked here.
        /// </summary>
        public string Email
        {
            get { return email; }

            set
            {
                email = value;
                FirePropertyChanged("Email");
            }
        }

        public string PAN
        {
            get { return pan; }

            set
            {
                pan = value;
                FirePropertyChanged("PAN");
            }
        }

        public string TIN
        {
            get { return tin; }

            set
            {
                tin = value;
                FirePropertyChanged("TIN");
            }
        }

        public string GST
        {
            get { return gst; }

            set
            {
                gst = value;
                FirePropertyChanged("GST");
            }
        }

        public string CST
        {
            get { return cst; }

            set
            {
                cst = value;
                FirePropertyChanged("CST");
            }
        }

        public string LicenceNo
        {
            get { return licenceNo; }

            set
            {
                licenceNo = value;
                FirePropertyChanged("LicenceNo");
            }
        }

        public string CENo
        {
            get { return ceNo; }

            set
            {
                ceNo = value;
                FirePropertyChanged("CENo");
            }
        }

        public string CEDivision
        {
            get { return ceDivision; }

            set
            {
                ceDivision = value;
                FirePropertyChanged("CEDivision");
            }
        }
        /// <summary>
        /// Null until something subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Private, so only this class's setters can raise the event; other classes cannot announce
        /// a change on its behalf.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            // With no handler, or for a null or empty name, the setter still stores its value but
            // no event goes out.
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
