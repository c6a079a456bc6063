using CalroVio.Enums;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Sub-windows an ERP transaction opens from a button column (the column's OtherTabId), by the
    /// FOtherTabs numbers the other screens and the windows themselves use.
    /// </summary>
    public enum FOtherWindowMenuItems
    {
        PaymentsWindow = (int)FOtherTabs.Payments,
        ChargesDeductionsWindow = (int)FOtherTabs.ChargesDeductions,
        BankingWindow = (int)FOtherTabs.BankAccounts,
        CustomerCreationWindow = (int)FOtherTabs.CustomerCreation,
        CustomerSearchWindow = (int)FOtherTabs.CustomerSearch,
        ImportCostsWindow = (int)FOtherTabs.ImportCosts,
        DocumentAttachmentAndURLSWindow = (int)FOtherTabs.DocAttachments,
        CreditVoucher = (int)FOtherTabs.CreditVoucher,
        HSNTaxWindow = (int)FOtherTabs.HSNTaxSummary
    }
}
