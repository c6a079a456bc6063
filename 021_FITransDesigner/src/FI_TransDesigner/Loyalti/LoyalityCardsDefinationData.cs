/*
 * Plain data holders for a loyalty card definition, with its point and redemption amounts and a
 * list of sale-value bands that each carry their own discount rate.
 */
using System;
using System.Collections.Generic;

namespace FI_TransDesigner.Loyalti
{
    public class LoyalityCardsDefinationData
    {
        /// <summary>
        /// Set to the local time at which the object is created.
        /// </summary>
        public DateTime EffectiveDate = DateTime.Now;
        public long LCardType;
        public int LByDiscRate;
        public decimal ForSaleValue;
        public decimal Points;
        public decimal PointValue;
        public decimal MinRedimPoints;
        public decimal MaxRedimPoints;
        public List<LoyalitySaleValuesByDiscRate> SaleValuesByDiscRateList;
    }
    public class LoyalitySaleValuesByDiscRate
    {
        public decimal FromSaleValue;
        public decimal ToSaleValue;
        public decimal LDiscRate;
    }
}
