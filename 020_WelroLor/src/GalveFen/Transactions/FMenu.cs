/*
 * Each constant is the int value of an enum member, taken with a cast. This lets code that holds a
 * plain int menu id use these names directly as switch case labels. Because they are const, the
 * values are fixed when this code is compiled. A renumbered enum member reaches users of these
 * constants only after they are recompiled. The value always follows the enum member named after
 * the equals sign, and several constant names do not match that member.
 */
using CalroVio.Enums;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Menu item ids the finance menu helper (FinMenuHelper, FinScreenConfigData) switches on. The
    /// screens are the FI Finance rows of the menu script (MenuItemId's FI... members), the
    /// statements and tax reports are their menu rows, and the three sub-window ids are the other-tab
    /// ids that the finance columns carry (bank allocations, document attachment, standing
    /// instructions).
    /// </summary>
    public static class FMenu
    {
        // Vouchers (FI Finance).
        public const int PartyReceipts01 = (int)MenuItemId.FIPartyReceipts;
        public const int PartyPayments01 = (int)MenuItemId.FIPartyPayments;
        public const int CashReceipts01 = (int)MenuItemId.FICashReceipts;
        public const int CashPayments01 = (int)MenuItemId.FICashPayments;
        public const int BankReceipts01 = (int)MenuItemId.FIBankReceipts;
        public const int BankPayments01 = (int)MenuItemId.FIBankPayments;
        public const int BookExpense01 = (int)MenuItemId.FIBookExpenses;
        public const int BookIncomes01 = (int)MenuItemId.FIBookIncomes;
        public const int JournalEntries01 = (int)MenuItemId.FIJournalEntries;
        public const int ContraEntries01 = (int)MenuItemId.FIContraEntries;
        /// <summary>
        /// DebitNote01 takes the supplier debit notes id and CreditNote01 takes the customer credit
        /// notes id. The other two note constants name their party in the constant itself.
        /// </summary>
        public const int DebitNote01 = (int)MenuItemId.FISupplierDebitNotes;
        public const int SupplierCreditNote01 = (int)MenuItemId.FISupplierCreditNotes;
        public const int CreditNote01 = (int)MenuItemId.FICustomerCreditNotes;
        public const int CustomerDebitNote01 = (int)MenuItemId.FICustomerDebitNotes;
        public const int OpeningBalances01 = (int)MenuItemId.FIOpeningBalances;
        public const int FIBankRecoTrans01 = (int)MenuItemId.FIBRS;
        public const int ExFluc01 = (int)MenuItemId.FIBookExchangeFluctuation;
        public const int ReceivablesPayables01 = (int)MenuItemId.FIReceivablesPayablesSetOff;
        /// <summary>
        /// This constant is cast from a member without the FI prefix and has no 01 suffix, unlike
        /// the other constants in this group.
        /// </summary>
        public const int GiftVouchersIssue = (int)MenuItemId.GiftVouchersIssue;

        // Statements.
        public const int TrialBalance = (int)MenuItemId.TrialBalances;
        public const int ProfitAndLoss = (int)MenuItemId.ProfitAndLoss;
        /// <summary>
        /// ProfitLossDetailed and BalanceSheetSummary both come from ...Std members. The words
        /// Detailed and Summary appear only in the constant names.
        /// </summary>
        public const int ProfitLossDetailed = (int)MenuItemId.ProfitAndLossStd;
        public const int TradingAndProfitAndLoss = (int)MenuItemId.TradingandProfitandLoss;
        public const int BalanceSheet = (int)MenuItemId.BalanceSheet;
        public const int BalanceSheetSummary = (int)MenuItemId.BalanceSheetStd;
        public const int CustomerOutstandingFollowup = (int)MenuItemId.Fin_CustomerOutstandingFollowupReport;

        // Tax reports.
        public const int CheckPartyReturnsFiling = (int)MenuItemId.PartyGSTReturnFilingDetails;
        public const int GSTR1UploadValidations = (int)MenuItemId.GSTR1Validations;
        public const int GSTR2UploadValidations = (int)MenuItemId.GSTR2Validations;
        public const int GSTR3B = (int)MenuItemId.GSTR3B;
        public const int GSTR1Report = (int)MenuItemId.GSTR1;
        public const int GSTR2Report = (int)MenuItemId.GSTR2;
        public const int GSTR9Report = (int)MenuItemId.GSTR9;

        // Authorization, general and device screens.
        public const int FIFinanceTransactionAuthorizationPending = (int)MenuItemId.AuthorizationPendings;
        /// <summary>
        /// FIFinanceTransactionAuthorizationPending and PendingsAuthorization come from two
        /// distinct members, AuthorizationPendings and PendingAuthorizations. They are separate ids
        /// unless the enum gives those members equal values.
        /// </summary>
        public const int PendingsAuthorization = (int)MenuItemId.PendingAuthorizations;
        public const int UnAuthorizeReport = (int)MenuItemId.UnAuthorizeReport;
        public const int FormVI7DashboardConfiguration = (int)MenuItemId.DashboardConfiguration;
        public const int FIAccountingMigration = (int)MenuItemId.FIAccountingMigration;
        /// <summary>
        /// The constant shares the Initilazation spelling with its enum member but not the prefix.
        /// Search by the member name as well to find every use of this id.
        /// </summary>
        public const int FVI7DeviceInitilazation = (int)MenuItemId.ZRADeviceInitilazation;
        public const int ESDRegistration = (int)MenuItemId.ESDRegistration;
        public const int VEFDConfiguration = (int)MenuItemId.VEFDConfiguration;
        public const int OptionsMenuItemId = (int)MenuItemId.Options;
        public const int FinanceFeatures = (int)MenuItemId.Features;
        /// <summary>
        /// The constant spells Definition, while the enum member it is cast from spells Defination.
        /// </summary>
        public const int LoyalityPointsDefinition = (int)MenuItemId.LoyalityPointsDefination;
        public const int SetPrices = (int)MenuItemId.SetPrices;

        // Sub-windows (other-tab ids of the finance columns).
        public const int BankAllocations = (int)FOtherTabs.BA;
        /// <summary>
        /// These three come from FOtherTabs rather than MenuItemId, so they follow a separate
        /// numbering. If one of them equals a menu id, a switch using both as case labels will not
        /// compile.
        /// </summary>
        public const int DocumentAttachment = (int)FOtherTabs.DocumentAttachment;
        public const int StandingInstructionsManager = (int)FOtherTabs.StandingInstruction;
    }
}
