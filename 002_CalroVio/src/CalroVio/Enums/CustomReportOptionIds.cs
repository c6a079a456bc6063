/*
 * Identifies custom report options; each Description holds a short key text, while the integer
 * value is the option's id.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum CustomReportOptionIds
    {
        /// <summary>
        /// Values start at 1, so a default-initialized value of 0 matches no member.
        /// </summary>
        [Description("SocDepNos")]
        Soc_DepositNo = 1,
        [Description("SocLoanNos")]
        Soc_LoansNo = 2,
        [Description("ProductionPlanningIds")]
        Production_ProductionPlanningIds = 3,
        [Description("ProductsByProductClass")]
        Production_ProductsByProductClass = 4,
        [Description("SocDepAccs")]
        Soc_SocDepAccs = 5,
        [Description("SocAllLoanAccs")]
        Soc_SocAllLoanAccs = 6,
        [Description("SocAllDepAccs")]
        Soc_SocAllDepAccs = 7,
        /// <summary>
        /// The CYRAREL entries 8 and 9 repeat 3 and 4 under a separate id.
        /// </summary>
        [Description("CYRARELProductionPlanningIds")]
        CYRARELProduction_ProductionPlanningIds = 8,
        [Description("CYRARELProductsByProductClass")]
        CYRARELProduction_ProductsByProductClass = 9,

        // Named by the setup and release-update parts.
        AllDepositAccount,
        /// <summary>
        /// Members without an explicit value count on from the one before, so AllDepositAccount is
        /// 10, this one is 11 and LoanReceiptNumbers is 14. None of these five has a Description.
        /// </summary>
        AllLoanAccounts,
        DepositReceiptNumbers,
        EditDepositAccounts,
        LoanReceiptNumbers
    }
}
