using CalroVio.Enums;

namespace EvnoVel.Transactions
{
    /// <summary>
    /// Payroll screens that PayrollTransHelper opens, by the dbo.Menu rows WelneTor's MenuScript
    /// inserts for them (the visible payroll transaction rows). Leave details is the sub-window
    /// the leave columns open (their OtherTabId).
    /// </summary>
    public enum PayrollSubMenuID
    {
        Payroll_LeaveOpenings = 2702,
        AssignSalary = 2707,
        Payroll_LeaveApplication = 2716,
        Payroll_AssignLossOfPay = 2725,
        GenerateBulkPaySlip = 2727,
        AdhocEarningsAndDeductions = 2730,
        Payroll_LeaveDetails = (int)FOtherTabs.LeaveDetails
    }

    /// <summary>
    /// Sub-windows a payroll transaction opens from a button column (the column's OtherTabId), by
    /// the FOtherTabs numbers the other screens use for the same windows.
    /// </summary>
    public enum AppSubMenuID
    {
        VAT_PAYMENTS = (int)FOtherTabs.Payments,
        CHARGES_DEDUCTIONS = (int)FOtherTabs.ChargesDeductions,
        BANK_ADVANCE = (int)FOtherTabs.BankAccounts,
        CREATE_CUSTOMER = (int)FOtherTabs.CustomerCreation,
        CUST_SEACRH = (int)FOtherTabs.CustomerSearch,
        IMPORT_COSTS = (int)FOtherTabs.ImportCosts,
        ATTACHMENTS = (int)FOtherTabs.DocAttachments,
        // No column opens a stock enquiry window; the value only keeps the case apart.
        STOCK_ENQUIRY = -1
    }

    /// <summary>
    /// The pay component sub-windows: the absolute (incremental) window and the pay components
    /// window, by the FOtherTabs numbers their windows configure themselves with.
    /// </summary>
    public enum MenuItemID
    {
        AbsolutePayCompenentIncremetnal = (int)FOtherTabs.Payroll,
        AbsolutePayCompenent = (int)FOtherTabs.PayComponents
    }

    /// <summary>
    /// Back-office windows that keep their own layout. No column opens them by these ids; the
    /// values only keep the cases apart.
    /// </summary>
    public enum LandevelBackMenuID
    {
        SavedTransSearch = -2,
        TransLog = -3
    }
}
