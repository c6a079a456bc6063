using System;

namespace FI_SessionLib.Constants
{
    /// <summary>
    /// One line of a discount structure master (LoginUserSession._discStructureMstDataList): the
    /// discount an item gets from a date on, by rate, by quantity or per quantity.
    /// </summary>
    public class DiscStructureMstData
    {
        public long MstId { get; set; }
        public long ItemId { get; set; }
        public DateTime EffectiveFrom { get; set; }
        public decimal DiscRate { get; set; }
        public decimal AddlDiscRate { get; set; }
        public decimal DiscPerQty { get; set; }
        public decimal Qty { get; set; }
        public int QtyBase { get; set; }
    }
}
