using FI_TransDesigner.Loyalti;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// The points rule of the loyalty redemption window: what one bill may redeem and its value.
    /// </summary>
    public class LoyalityRedumptionTests
    {
        [Fact]
        public void Redeemable_points_are_capped_by_the_cards_maximum_and_valued_at_each_points_value()
        {
            var card = new LoyalityCardsDefinationData { MinRedimPoints = 100, MaxRedimPoints = 500, PointValue = 0.5m };

            Assert.Equal(500m, LoyalityRedumptionRules.MaxRedeemPoints(card, 800));
            Assert.Equal(300m, LoyalityRedumptionRules.MaxRedeemPoints(card, 300));
            card.MaxRedimPoints = 0;
            Assert.Equal(800m, LoyalityRedumptionRules.MaxRedeemPoints(card, 800));
            Assert.Equal(100m, LoyalityRedumptionRules.RedeemValue(card, 200));
        }
    }
}
