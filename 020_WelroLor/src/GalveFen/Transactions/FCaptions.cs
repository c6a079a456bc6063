/*
 * Each caption is a public const string, and the members are sorted by name without regard to
 * case. A const value is copied into every assembly that reads it when that assembly is compiled.
 * A changed caption therefore reaches other assemblies only after they are rebuilt.
 */
namespace GalveFen.Transactions
{
    /// <summary>
    /// Captions of the customer outstanding follow-up reports: the column headers, option labels and
    /// window titles their designs and screens show.
    /// </summary>
    public static class FCaptions
    {
        public const string Account = "Account";
        /// <summary>
        /// The three address captions differ only in their final digit, which the caption separates
        /// with a space.
        /// </summary>
        public const string Address1 = "Address 1";
        public const string Address2 = "Address 2";
        public const string Address3 = "Address 3";
        public const string AgeBasedonDate = "Age Based on Date";
        public const string Agent = "Agent";
        public const string AltEmail = "Alt. Email";
        public const string AltMobileNo = "Alt. Mobile No";
        public const string AsAtDate = "As At Date";
        public const string BillBalance = "Bill Balance";
        public const string BillValue = "Bill Value";
        public const string BillWiseDetailed = "Bill Wise Detailed";
        public const string Branch = "Branch";
        public const string CGST = "CGST";
        public const string CNValue = "CN Value";
        public const string CNVNo = "CN V.No";
        public const string Code = "Code";
        public const string CollectionPerson = "Collection Person";
        public const string CollectionType = "Collection Type";
        public const string Customer = "Customer";
        public const string Date = "Date";
        public const string Description = "Description";
        public const string DiscStructure = "Disc Structure";
        public const string Email = "Email";
        public const string Executive = "Executive";
        public const string FollowupMode = "Followup Mode";
        public const string FollowupOn = "Followup On";
        public const string FollowupResult = "Followup Result";
        public const string IGST = "IGST";
        public const string MobileNo = "Mobile No";
        /// <summary>
        /// The member is named MstGroup but its caption is plain "Group". A search for the caption
        /// text will not lead to this member name.
        /// </summary>
        public const string MstGroup = "Group";
        public const string NextFollowupDate = "Next Followup Date";
        public const string OutstandingHistory = "Outstanding History";
        public const string PriceList = "Price List";
        /// <summary>
        /// The two reference captions abbreviate "Ref." with a period, while RefBillNo's caption
        /// keeps "No" without one.
        /// </summary>
        public const string RefBillDate = "Ref. Bill Date";
        public const string RefBillNo = "Ref. Bill No";
        public const string Response = "Response";
        public const string SGST = "SGST";
        public const string TransId = "Trans Id";
        public const string User = "User";
        public const string UserName = "User Name";
        public const string VisitFrom = "Visit From";
        public const string VisitTo = "Visit To";
        public const string VoucherNo = "Voucher No";
        public const string VoucherType = "Voucher Type";
    }
}
