namespace FI_TransDesigner.OtherWindows
{
    /// <summary>
    /// Which ledger set the charges/deductions and payments tabs of a purchase screen use, handed
    /// to them as their transactionType: the purchase set (1, as FTransType.Purchase) and the
    /// reversed set of its notes (2, as FTransType.Sales).
    /// </summary>
    public enum FChargesDeductions
    {
        ChargesDeductions = 1,
        ChargesDeductionsDup = 2
    }
}
