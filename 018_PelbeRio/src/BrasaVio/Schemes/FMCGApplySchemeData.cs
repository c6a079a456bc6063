/*
 * Plain data holders for scheme application: header fields with a date range and a list of body
 * rows carrying quantities and discounts, plus a quantity-range slab with a discount percentage.
 */
using System;
using System.Collections.Generic;

namespace BrasaVio.Schemes
{
    public class FMCGApplySchemeData
    {
        public string SchemeName, SchemeType, VNo, Branch;
        public DateTime FromDate, ToDate;
        public List<SchemeBodyData> _BodyList;
    }
    public class SchemeBodyData
    {
        public Int64 BuyProductId, BuyBrandId;
        public decimal Qty, Gross, DiscRate, Disc, FreeQty;
    }

    public class Slab
    {
        public int MinQuantity { get; set; }
        public int MaxQuantity { get; set; }
        public double DiscountPercentage { get; set; }
    }
}
