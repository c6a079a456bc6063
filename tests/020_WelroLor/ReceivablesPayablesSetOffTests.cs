/*
 * Checks the receivables payables set-off in two parts. The first part checks how PendingTotal and
 * Distribute spread one amount over each side's bills. The second checks which setoff tab each
 * grid's rule uses and which columns it reads.
 */
using System.Collections.Generic;
using System.Linq;
using global::CalroVio.Enums;
using global::FI_TransDesigner.TransData;
using global::GalveFen.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// The receivables payables set-off: Auto Adjust sets off as much as both sides allow, oldest
    /// bills first, and each grid's adjusted amounts settle its bills' pendings.
    /// </summary>
    public class ReceivablesPayablesSetOffTests
    {
        /// <summary>
        /// A bill starts with its pending balance and nothing adjusted.
        /// </summary>
        private static FTransDynamicData Bill(decimal pendingBalance) =>
            Row(Amount(FinColNames.PendingBalance, pendingBalance), Amount(FinColNames.AmountAdjust, 0m));

        /// <summary>
        /// Reads each bill's AmountAdjust back in list order.
        /// </summary>
        private static decimal[] Adjusted(List<FTransDynamicData> bills) =>
            bills.Select(x => x.GetDecimalTValue(FinColNames.AmountAdjust.ToString())).ToArray();

        [Fact]
        public void Auto_adjust_sets_off_the_smaller_side_oldest_bills_first()
        {
            // Receivables total 150 and payables total 120.
            var receivables = new List<FTransDynamicData> { Bill(100m), Bill(50m) };
            var payables = new List<FTransDynamicData> { Bill(120m) };
            // The amount to set off is the smaller total, min(150, 120) = 120, so neither side is
            // asked for more than it holds.
            decimal amount = System.Math.Min(FinERPReceivablesPayablesSetOffUC.PendingTotal(receivables), FinERPReceivablesPayablesSetOffUC.PendingTotal(payables));

            // Distribute fills bills in list order, each up to its pending balance. The first
            // receivable takes 100, the second takes the remaining 20, and the only payable takes
            // all 120.
            FinERPReceivablesPayablesSetOffUC.Distribute(receivables, amount);
            FinERPReceivablesPayablesSetOffUC.Distribute(payables, amount);

            Assert.Equal(new[] { 100m, 20m }, Adjusted(receivables));
            Assert.Equal(new[] { 120m }, Adjusted(payables));
        }

        [Fact]
        public void Receivables_settle_debit_pendings_and_payables_credit_pendings()
        {
            // Grids B2 and B3 are the receivables and payables grids, listed in that order.
            var screen = default(FTransFeaturesData) with { BfdList = new List<BFD> { default(BFD) with { address = FTabs.B2.ToString() }, default(BFD) with { address = FTabs.B3.ToString() } } };
            var rules = default(FinERPReceivablesPayablesSetOffDesign).Functionality(screen);

            // There is one rule per grid, in the same order as the grids.
            Assert.Equal(new[] { FTabs.B2.ToString(), FTabs.B3.ToString() }, rules.Select(x => x.address).ToArray());
            // B2 settles Dr and B3 settles Cr; each rule holds exactly one setoff entry.
            Assert.Equal(new[] { PendingSetoffTabIds.Dr.ToString(), PendingSetoffTabIds.Cr.ToString() }, rules.Select(x => Assert.Single(x._screenLevelPendingsSetoffList).TabId).ToArray());
            // Both entries settle their pending by Id, using the grid's AmountAdjust as the
            // amount.
            Assert.All(rules.Select(x => x._screenLevelPendingsSetoffList[0]), ps =>
            {
                Assert.Equal(FinColNames.AmountAdjust.ToString(), ps.PendingSetoffValue);
                Assert.Equal(FinColNames.Id.ToString(), ps.PendingId);
            });
        }
    }
}
