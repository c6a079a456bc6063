/*
 * Transaction kinds with explicit ids 0 to 8; only the first three carry display text.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum TransactionType
    {
        /// <summary>
        /// Normal is 0, so it is the default value.
        /// </summary>
        [Description("Normal")]
        Normal = 0,
        [Description("Credit Note")]
        CreditNote = 1,
        [Description("Debit Note")]
        DebitNote = 2,

        // Named by callers in the other parts.
        BillToBillS = 3,
        Sale = 4,
        Sales = 5,
        SalesInvoice = 6,
        SalesReturn = 7,
        SalesVoucher = 8
    }
}
