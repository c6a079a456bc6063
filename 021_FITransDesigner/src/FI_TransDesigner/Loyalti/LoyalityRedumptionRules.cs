using System;
using System.Linq;

namespace FI_TransDesigner.Loyalti
{
    /// <summary>
    /// The rules of a redemption, apart from the window so that they run without WPF.
    /// </summary>
    public struct LoyalityRedumptionRules
    {
        /// <summary>
        /// The most points one bill may redeem: the available points, capped by the card's
        /// MaxRedimPoints where it sets one.
        /// </summary>
        public static decimal MaxRedeemPoints(LoyalityCardsDefinationData loyalityDefination, decimal availablePoints)
        {
            return loyalityDefination.MaxRedimPoints > 0 ? Math.Min(availablePoints, loyalityDefination.MaxRedimPoints) : availablePoints;
        }

        public static decimal RedeemValue(LoyalityCardsDefinationData loyalityDefination, decimal points)
        {
            return points * loyalityDefination.PointValue;
        }

        /// <summary>
        /// The rate of the first band holding the sale value, both bounds included, as the sales
        /// screen applies it; 0 when no band holds it.
        /// </summary>
        public static decimal DiscRate(LoyalityCardsDefinationData loyalityDefination, decimal saleValue)
        {
            var band = loyalityDefination.SaleValuesByDiscRateList?.FirstOrDefault(x => x.FromSaleValue <= saleValue && x.ToSaleValue >= saleValue);
            return band != null ? band.LDiscRate : 0;
        }
    }
}
