/*
 * Holds one authorization record as a bindable object: machine and database identity, the issued
 * code with its date, time and release, customer contact details, LAN, online and mobile user
 * counts, sale and AMC amounts, and license status texts. Every property wraps a single field.
 * Each setter stores the value and then calls FirePropertyChanged with the property's own name, so
 * any PropertyChanged subscriber, such as a data-bound view, is told of each assignment. Nothing
 * here validates or converts values, and no property is computed from another. The only rule that
 * crosses properties is the null guard on Module inside FirePropertyChanged.
 */
using System;
using System.ComponentModel;
namespace InfinitySetup
{
    /// <summary>
    /// Setters do not compare the old and new values, so assigning the same value again still
    /// raises a notification.
    /// </summary>
    public class AuthorizedData : INotifyPropertyChanged
    {
        /// <summary>
        /// String fields start as string.Empty rather than null, so a freshly built record can be
        /// read and bound without null checks. A setter can still store null, because none of them
        /// guard their input.
        /// </summary>
        private string machineId = string.Empty;
        private string dbId = string.Empty;
        private string dbName = string.Empty;
        private string authCode = string.Empty;
        /// <summary>
        /// The format appears only in the name: nothing here parses or checks that this text holds
        /// a yyyyMMdd value, and AuthTime beside it is equally free-form text.
        /// </summary>
        private string authDateyyyyMMdd = string.Empty;
        private string authTime = string.Empty;
        private string releaseNo = string.Empty;
        private string companyName = string.Empty;
        private string contactPerson = string.Empty;
        private string mobileNo = string.Empty;
        private string altMobileNo = string.Empty;
        private string email = string.Empty;
        /// <summary>
        /// Module and FVersion start as empty EnumData instances (empty Name, Id zero), so bindings
        /// to their members work before a value is chosen.
        /// </summary>
        private EnumData module = new EnumData();
        /// <summary>
        /// Numeric fields keep their type defaults, which is zero for the counts, status and
        /// amounts, until a caller assigns them.
        /// </summary>
        private int status;
        private string remarks = string.Empty;
        private int lanUsers;
        private int onlineUsers;
        private string address = string.Empty;
        private string paymentDetails = string.Empty;
        /// <summary>
        /// ClientId is text, while clientId1 below is a long. They are separate values, and neither
        /// setter touches the other.
        /// </summary>
        private string clientId = string.Empty;
        private string reissueKey = string.Empty;
        private int mobileUsers;
        /// <summary>
        /// Amounts are decimal, so a value such as 1250.75 is held exactly rather than rounded as a
        /// binary fraction.
        /// </summary>
        private decimal saleValue;
        private decimal aMC;
        /// <summary>
        /// AmcDate, Date and IssuedDate each take the local clock time, including the time of day,
        /// at the moment the object is constructed. Two records created at different moments
        /// therefore start with different defaults.
        /// </summary>
        private DateTime amcDate = DateTime.Now;
        private string narration1 = string.Empty;
        private string narration2 = string.Empty;
        private string narration3 = string.Empty;
        private DateTime date = DateTime.Now;
        /// <summary>
        /// No lower bound is applied, so a negative grace count is stored as given.
        /// </summary>
        private int graceDays;
        private string licenseStatus = string.Empty;
        private string licenseUpgradeStatus = string.Empty;
        private string licenseReIssueStatus = string.Empty;
        private EnumData fVersion = new EnumData();
        /// <summary>
        /// These five texts sit beside Module, Status, LanUsers, OnlineUsers and MobileUsers but
        /// are stored independently. Setting the typed value does not refresh its string form, and
        /// setting the string does not update the typed value, so callers must assign both when
        /// both are shown.
        /// </summary>
        private string moduleString = string.Empty;
        private string statusString = string.Empty;
        private string lANUsersString = string.Empty;
        private string onlineUsersString = string.Empty;
        private string mobileUsersString = string.Empty;
        private DateTime issuedDate = DateTime.Now;
        /// <summary>
        /// Identifier fields default to zero, and the class does not tell that default apart from
        /// an assigned id of zero.
        /// </summary>
        private long branchId;
        private long mstId;
        private long executiveId;
        private long clientId1;
        private long category;
        private long salType;
        private int issueType;
        public string ModuleString
        {
            get
            {
                return this.moduleString;
            }
            set
            {
                this.moduleString = value;
                // Every setter follows this order, store first and then notify, so a handler that
                // reads the property during the event sees the new value.
                this.FirePropertyChanged("ModuleString");
            }
        }
        public string StatusString
        {
            get
            {
                return this.statusString;
            }
            set
            {
                this.statusString = value;
                this.FirePropertyChanged("StatusString");
            }
        }
        /// <summary>
        /// The notification name is "LANUsersString" to match this property, while the count
        /// property uses "LanUsers". A handler that filters by name must use each exact spelling.
        /// </summary>
        public string LANUsersString
        {
            get
            {
                return this.lANUsersString;
            }
            set
            {
                this.lANUsersString = value;
                this.FirePropertyChanged("LANUsersString");
            }
        }
        public string OnlineUsersString
        {
            get
            {
                return this.onlineUsersString;
            }
            set
            {
                this.onlineUsersString = value;
                this.FirePropertyChanged("OnlineUsersString");
            }
        }
        public string MobileUsersString
        {
            get
            {
                return this.mobileUsersString;
            }
            set
            {
                this.mobileUsersString = value;
                this.FirePropertyChanged("MobileUsersString");
            }
        }
        /// <summary>
        /// issueType is an int with no range check, so the meaning of each number is settled by
        /// callers, not here.
        /// </summary>
        public int IssueType
        {
            get
            {
                return this.issueType;
            }
            set
            {
                this.issueType = value;
                this.FirePropertyChanged("IssueType");
            }
        }
        public string LicenseReIssueStatus
        {
            get
            {
                return this.licenseReIssueStatus;
            }
            set
            {
                this.licenseReIssueStatus = value;
                this.FirePropertyChanged("LicenseReIssueStatus");
            }
        }
        public string LicenseUpgradeStatus
        {
            get
            {
                return this.licenseUpgradeStatus;
            }
            set
            {
                this.licenseUpgradeStatus = value;
                this.FirePropertyChanged("LicenseUpgradeStatus");
            }
        }
        public string LicenseStatus
        {
            get
            {
                return this.licenseStatus;
            }
            set
            {
                this.licenseStatus = value;
                this.FirePropertyChanged("LicenseStatus");
            }
        }
        public long ExecutiveId
        {
            get
            {
                return this.executiveId;
            }
            set
            {
                this.executiveId = value;
                this.FirePropertyChanged("ExecutiveId");
            }
        }
        public long ClientId1
        {
            get
            {
                return this.clientId1;
            }
            set
            {
                this.clientId1 = value;
                this.FirePropertyChanged("ClientId1");
            }
        }
        public long Category
        {
            get
            {
                return this.category;
            }
            set
            {
                this.category = value;
                this.FirePropertyChanged("Category");
            }
        }
        public long SalType
        {
            get
            {
                return this.salType;
            }
            set
            {
                this.salType = value;
                this.FirePropertyChanged("SalType");
            }
        }
        public DateTime IssuedDate
        {
            get
            {
                return this.issuedDate;
            }
            set
            {
                this.issuedDate = value;
                this.FirePropertyChanged("IssuedDate");
            }
        }
        public DateTime Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
                this.FirePropertyChanged("Date");
            }
        }
        public string Narration1
        {
            get
            {
                return this.narration1;
            }
            set
            {
                this.narration1 = value;
                this.FirePropertyChanged("Narration1");
            }
        }
        public string Narration2
        {
            get
            {
                return this.narration2;
            }
            set
            {
                this.narration2 = value;
                this.FirePropertyChanged("Narration2");
            }
        }
        public string Narration3
        {
            get
            {
                return this.narration3;
            }
            set
            {
                this.narration3 = value;
                this.FirePropertyChanged("Narration3");
            }
        }
        public DateTime AmcDate
        {
            get
            {
                return this.amcDate;
            }
            set
            {
                this.amcDate = value;
                this.FirePropertyChanged("AmcDate");
            }
        }
        public int GraceDays
        {
            get
            {
                return this.graceDays;
            }
            set
            {
                this.graceDays = value;
                this.FirePropertyChanged("GraceDays");
            }
        }
        public long BranchId
        {
            get
            {
                return this.branchId;
            }
            set
            {
                this.branchId = value;
                this.FirePropertyChanged("BranchId");
            }
        }
        public long MstId
        {
            get
            {
                return this.mstId;
            }
            set
            {
                this.mstId = value;
                this.FirePropertyChanged("MstId");
            }
        }
        public string ReissueKey
        {
            get
            {
                return this.reissueKey;
            }
            set
            {
                this.reissueKey = value;
                this.FirePropertyChanged("ReissueKey");
            }
        }
        public string ClientId
        {
            get
            {
                return this.clientId;
            }
            set
            {
                this.clientId = value;
                this.FirePropertyChanged("ClientId");
            }
        }
        public decimal SaleValue
        {
            get
            {
                return this.saleValue;
            }
            set
            {
                this.saleValue = value;
                this.FirePropertyChanged("SaleValue");
            }
        }
        /// <summary>
        /// Setting this amount leaves AmcDate unchanged, because the two are kept in separate
        /// fields.
        /// </summary>
        public decimal AMC
        {
            get
            {
                return this.aMC;
            }
            set
            {
                this.aMC = value;
                this.FirePropertyChanged("AMC");
            }
        }
        public string PaymentDetails
        {
            get
            {
                return this.paymentDetails;
            }
            set
            {
                this.paymentDetails = value;
                this.FirePropertyChanged("PaymentDetails");
            }
        }
        public string Address
        {
            get
            {
                return this.address;
            }
            set
            {
                this.address = value;
                this.FirePropertyChanged("Address");
            }
        }
        public int MobileUsers
        {
            get
            {
                return this.mobileUsers;
            }
            set
            {
                this.mobileUsers = value;
                this.FirePropertyChanged("MobileUsers");
            }
        }
        public string MachineId
        {
            get
            {
                return this.machineId;
            }
            set
            {
                this.machineId = value;
                this.FirePropertyChanged("MachineId");
            }
        }
        public string DBId
        {
            get
            {
                return this.dbId;
            }
            set
            {
                this.dbId = value;
                this.FirePropertyChanged("DBId");
            }
        }
        public string DBName
        {
            get
            {
                return this.dbName;
            }
            set
            {
                this.dbName = value;
                this.FirePropertyChanged("DBName");
            }
        }
        public string AuthCode
        {
            get
            {
                return this.authCode;
            }
            set
            {
                this.authCode = value;
                this.FirePropertyChanged("AuthCode");
            }
        }
        public string AuthDateyyyyMMdd
        {
            get
            {
                return this.authDateyyyyMMdd;
            }
            set
            {
                this.authDateyyyyMMdd = value;
                this.FirePropertyChanged("AuthDateyyyyMMdd");
            }
        }
        public string AuthTime
        {
            get
            {
                return this.authTime;
            }
            set
            {
                this.authTime = value;
                this.FirePropertyChanged("AuthTime");
            }
        }
        public string ReleaseNo
        {
            get
            {
                return this.releaseNo;
            }
            set
            {
                this.releaseNo = value;
                this.FirePropertyChanged("ReleaseNo");
            }
        }
        public int Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
                this.FirePropertyChanged("Status");
            }
        }
        public string CompanyName
        {
            get
            {
                return this.companyName;
            }
            set
            {
                this.companyName = value;
                this.FirePropertyChanged("CompanyName");
            }
        }
        public string ContactPerson
        {
            get
            {
                return this.contactPerson;
            }
            set
            {
                this.contactPerson = value;
                this.FirePropertyChanged("ContactPerson");
            }
        }
        public string MobileNo
        {
            get
            {
                return this.mobileNo;
            }
            set
            {
                this.mobileNo = value;
                this.FirePropertyChanged("MobileNo");
            }
        }
        public string AltMobileNo
        {
            get
            {
                return this.altMobileNo;
            }
            set
            {
                this.altMobileNo = value;
                this.FirePropertyChanged("AltMobileNo");
            }
        }
        public string Email
        {
            get
            {
                return this.email;
            }
            set
            {
                this.email = value;
                this.FirePropertyChanged("Email");
            }
        }
        /// <summary>
        /// Assigning null stores null and sends the notification with that null still in place.
        /// FirePropertyChanged then swaps in a fresh empty EnumData, but only when a subscriber is
        /// attached; with no handlers, the getter keeps returning null.
        /// </summary>
        public EnumData Module
        {
            get
            {
                return this.module;
            }
            set
            {
                this.module = value;
                this.FirePropertyChanged("Module");
            }
        }
        public int LanUsers
        {
            get
            {
                return this.lanUsers;
            }
            set
            {
                this.lanUsers = value;
                this.FirePropertyChanged("LanUsers");
            }
        }
        public int OnlineUsers
        {
            get
            {
                return this.onlineUsers;
            }
            set
            {
                this.onlineUsers = value;
                this.FirePropertyChanged("OnlineUsers");
            }
        }
        public string Remarks
        {
            get
            {
                return this.remarks;
            }
            set
            {
                this.remarks = value;
                this.FirePropertyChanged("Remarks");
            }
        }
        /// <summary>
        /// Unlike Module, a null assigned here is stored and returned as is, because
        /// FirePropertyChanged only replaces Module.
        /// </summary>
        public EnumData FVersion
        {
            get
            {
                return this.fVersion;
            }
            set
            {
                this.fVersion = value;
                this.FirePropertyChanged("FVersion");
            }
        }
        /// <summary>
        /// Handlers receive this record as sender and the property name in the event args. They run
        /// synchronously inside the setter, after the field has already been updated.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name only when at least one handler is attached and
        /// the name is non-empty. Otherwise it does nothing at all, which also skips the Module
        /// null replacement.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            // Calls with a null or empty name are dropped here, so every notification that reaches
            // handlers carries a property name.
            if (this.PropertyChanged != null && string.IsNullOrEmpty(propertyName) == false)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // This runs after the handlers, so they still observe the null. The replacement is
                // written straight to the field and raises no second notification, so a view that
                // read null is not told about the new empty instance.
                if (propertyName.Equals("Module") && this.Module == null)
                    this.module = new EnumData();
            }
        }
    }
}
