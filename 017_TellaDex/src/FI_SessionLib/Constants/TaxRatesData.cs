using System.Collections.Generic;
using CalveRel.Constants;

namespace FI_SessionLib.Constants
{
    /// <summary>
    /// One tax rate master as the login loads it (LoginUserSession.GetTaxRatesDataList): the rates,
    /// the purchase and sales posting accounts of each duty, and its GST slabs.
    /// </summary>
    public class TaxRatesData
    {
        public CommonMstData BaseData { get; set; } = new CommonMstData();
        public int TaxTypeId { get; set; }

        public decimal CustomsDutyRate { get; set; }
        public decimal BEDRate { get; set; }
        public decimal STRate { get; set; }
        public decimal EdCessRate { get; set; }
        public decimal CessPer1KQty { get; set; }
        public decimal SHEdCessRate { get; set; }
        public decimal AddlDutyRate { get; set; }
        public decimal VATRate { get; set; }
        public decimal CSTRate { get; set; }
        public bool OnMRP { get; set; }
        public bool DoesNotPostToPurchaseAccount { get; set; }
        public bool DoesNotPostToSalesAccount { get; set; }

        public long CustomsDutyAccountIdForPurchase { get; set; }
        public long CustomsDutyAccountIdForSales { get; set; }
        public long BEDAccountIdForPurchase { get; set; }
        public long BEDAccountIdForSales { get; set; }
        public long ServiceTaxAccountIdForPurchase { get; set; }
        public long ServiceTaxAccountIdForSales { get; set; }
        public long EdCessAccountIdForPurchase { get; set; }
        public long EdCessAccountIdForSales { get; set; }
        public long SHEdCessAccountIdForPurchase { get; set; }
        public long SHEdCessAccountIdForSales { get; set; }
        public long AddlDutyAccountIdForPurchase { get; set; }
        public long AddlDutyAccountIdForSales { get; set; }
        public long VATAccountIdForPurchase { get; set; }
        public long VATAccountIdForSales { get; set; }
        public long CSTAccountIdForPurchase { get; set; }
        public long CSTAccountIdForSales { get; set; }

        /// <summary>
        /// GST slabs of this rate, in the order the XML gives them.
        /// </summary>
        public List<TaxClassGstData> GSTList { get; set; } = new List<TaxClassGstData>();
    }

    /// <summary>
    /// One GST slab of a tax rate: the rates that apply from FromValue1 on; RNo is its 1-based place
    /// among the slabs of its rate.
    /// </summary>
    public class TaxClassGstData
    {
        public int RNo { get; set; }
        public decimal FromValue1 { get; set; }
        public decimal GSTRate { get; set; }
        public decimal CGSTRate { get; set; }
        public decimal IGSTRate { get; set; }
        public decimal CessRate { get; set; }
        public decimal CessPer1KQty { get; set; }
    }
}
