namespace CalveRel.Constants
{
    /// <summary>
    /// Element and attribute names of the voucher XML handed to the stored procedures: each
    /// constant is the name itself.
    /// </summary>
    public static class VoucherDataConstants
    {
        public const string CreatedDate = "CreatedDate";
        public const string CreatedTime = "CreatedTime";
        public const string ManualVoucher = "ManualVoucher";
        public const string Status = "Status";
        public const string VN = "VN";
        public const string Voucher = "Voucher";
        public const string VoucherData = "VoucherData";
        public const string VS = "VS";
    }
}
