using CalroVio.Enums;

namespace PririTix.Helpers
{
    /// <summary>
    /// The society screens' menu item ids (as SocietiesERPMenuEnums numbers them) that choose a
    /// screen's default columns, and the two other tabs (charges and deductions, document
    /// attachments) under their FOtherTabs ids.
    /// </summary>
    public enum TRANS
    {
        SOC_LOANS = (int)SocietiesERPMenuEnums.LoanApplication,
        SOC_LOAN_PAYMENT = (int)SocietiesERPMenuEnums.BankPayments,
        SOC_CASH_PAYMENT = (int)SocietiesERPMenuEnums.CashPayments,
        SOC_LOAN_INTEREST_CALC = (int)SocietiesERPMenuEnums.LoanInterestCalculations,
        SOC_LOAN_RECEIPT = (int)SocietiesERPMenuEnums.LoanBearingReceipts,
        SOC_CASH_PAYMENT_AUTH = (int)SocietiesERPMenuEnums.BankReceipts,
        SOC_CASH_RECEIPT = (int)SocietiesERPMenuEnums.CashReceipts,
        SOC_TRANSFERS = (int)SocietiesERPMenuEnums.Transfers,
        SOC_LOAN_TOPUP = (int)SocietiesERPMenuEnums.SanctionSchedule,
        SOC_NOTICES = (int)SocietiesERPMenuEnums.Notices,
        SOC_DEPOSITS = (int)SocietiesERPMenuEnums.Deposits,
        SOC_INTEREST_CALCULATIONS = (int)SocietiesERPMenuEnums.DepositInterestCalculations,
        SOC_AC_CLOSING = (int)SocietiesERPMenuEnums.DepositAccountClosing,
        SOC_SHARE_DIVIDEND = (int)SocietiesERPMenuEnums.ShareDividendTransfers,
        CHARGE_AMTS = (int)FOtherTabs.ChargesDeductions,
        CCAV_INFO = (int)FOtherTabs.DocAttachments
    }
}
