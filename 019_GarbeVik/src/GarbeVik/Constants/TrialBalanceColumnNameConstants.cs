using System.Xml.Linq;

namespace GarbeVik
{
    /// <summary>
    /// Attribute names of the rows the trial balance procedure returns (the names its readers in
    /// TrialBalanceReportViewModel and ProfitAndLossReportViewModel use as strings).
    /// </summary>
    public static class TrialBalanceColumnNameConstants
    {
        public static readonly XName AccountGroup = "AccountGroup";
        public static readonly XName TypeName = "TypeName";
        public static readonly XName AccountName = "Account";
        public static readonly XName AccountTypeId = "AccountTypeId";
        public static readonly XName Debit = "Debit";
        public static readonly XName Credit = "Credit";
        public static readonly XName DebitInCC = "DebitInCC";
        public static readonly XName CreditInCC = "CreditInCC";
        public static readonly XName Part = "Part";
    }
}
