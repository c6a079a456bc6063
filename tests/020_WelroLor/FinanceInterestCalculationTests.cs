/*
 * Checks the rules an interest calculation voucher design gives. The screen is built from nothing
 * but grid addresses, and the rules are read back field by field: the ledger entry that posts each
 * row's interest, and the pending entry that records it as a receivable.
 */
using System;
using System.Collections.Generic;
using global::CalroVio.Enums;
using global::FI_TransDesigner.TransData;
using global::GalveFen.Transactions;
using global::WelroLor.GalveFen.Transactions;
using Xunit;

namespace Tests.WelroLor
{
    /// <summary>
    /// What an interest calculation voucher posts: each row's interest debited to the party
    /// against the interest account, and raised as a receivable only when it is above zero.
    /// </summary>
    public class FinanceInterestCalculationTests
    {
        /// <summary>
        /// Builds a screen with no header list and one grid entry for each address passed in, then
        /// returns the design's rules for it.
        /// </summary>
        private static List<ScreenLevelFunctionalityData> Rules(params FTabs[] grids)
        {
            var screen = default(FTransFeaturesData) with { BfdList = new List<BFD>() };
            foreach (FTabs grid in grids)
                screen.BfdList.Add(default(BFD) with { address = grid.ToString() });
            return default(FinERPInterestCalculationDisign).Functionality(screen);
        }

        [Fact]
        public void Interest_is_debited_to_the_party_against_the_interest_account()
        {
            // The design yields exactly one rule, and only for the Body grid.
            ScreenLevelFunctionalityData rule = Assert.Single(Rules(FTabs.Body));
            Assert.Equal(FTabs.Body.ToString(), rule.address);

            // Only a debit column is named and the credit is left empty, so the party is debited
            // with the interest and never credited by this rule.
            FTransLedgerData ledger = Assert.Single(rule._screenLevelLedgerList);
            Assert.Equal(FinColNames.InterestAmount.ToString(), ledger.Debit);
            Assert.True(string.IsNullOrEmpty(ledger.Credit));
            Assert.Equal(FinColNames.AccountId.ToString(), ledger.AccountId);
            Assert.Equal(FinColNames.InterestAccId.ToString(), ledger.ContraAccountId);
            // The tab id is InterestNotPosting, not a plain interest tab.
            Assert.Equal(LedgerTabIds.InterestNotPosting.ToString(), ledger.TabId);
        }

        [Fact]
        public void Only_interest_above_zero_becomes_a_receivable_of_the_party()
        {
            // The Body rule carries exactly one pending entry.
            TransPendingsData pending = Assert.Single(Assert.Single(Rules(FTabs.Body))._screenLevelPendingsList);
            Assert.Equal(Convert.ToInt32(PendingType.AccountReceivables), pending.PendingType);
            // The condition is "Greater" against the string "0", so a row with zero or negative
            // interest raises no receivable.
            Assert.Equal(FConditions.Greater.ToString(), pending.Condition);
            Assert.Equal("0", pending.ConditionValue);
            // The receivable is keyed on the party's AccountId, and its amount is the row's
            // InterestAmount.
            Assert.Equal(FinColNames.AccountId.ToString(), pending.PendingBase);
            Assert.Equal(FinColNames.InterestAmount.ToString(), pending.PendingValue);
        }

        [Fact]
        public void A_voucher_without_a_grid_posts_nothing()
        {
            // With no grid addresses the design returns no rules at all, not a rule with empty
            // lists.
            Assert.Empty(Rules());
        }
    }
}
