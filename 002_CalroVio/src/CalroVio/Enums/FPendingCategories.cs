/*
 * Fixes six values from 1 to 6, with Description text on only the first three; zero, the default
 * value, matches none of them.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum FPendingCategories
    {
        [Description("Financial Pendings")]
        FinancialPendings = 1,

        [Description("Inventory Pendings")]
        InventoryPendings = 2,

        [Description("Inventory Financial")]
        InventoryFinancial = 3,

        // Named by callers in the other parts.
        Due = 4,
        Overdue = 5,
        QuotationOverdue = 6
    }
}
