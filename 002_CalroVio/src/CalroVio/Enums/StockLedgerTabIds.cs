using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// Ids skip 2; a stored 2 matches no tab.
    /// </summary>
    public enum StockLedgerTabIds
    {
        /// <summary>
        /// The display text has no underscore, so it differs from the member name.
        /// </summary>
        [Description("ProductionHQty")]
        Production_HQty = 1,

        [Description("Exchange")]
        Exchange = 3,

        [Description("Qty")]
        Qty = 4,

        [Description("FQty")]
        FQty = 5,

        [Description("ASMSIProduct")]
        ASMSIProduct = 6,
    }
}
