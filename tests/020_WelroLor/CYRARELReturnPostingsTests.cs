/*
 * Checks what the purchase return design posts over a minimal screen. The Screen helper builds
 * features data with one header group and one grid, and the design's Functionality turns it into
 * rule groups. The test reads the header group's ledger and pending rules and the grid group's
 * stock rule, then feeds the pending rules to the pending builder with a filled header.
 */
using System.Collections.Generic;
using System.Linq;
using global::CalroVio.Enums;
using global::FI_TransDesigner.TransData;
using global::TellaDex.Helpers;
using global::WelroLor.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// What a CYRAREL return posts, from its design: the party's ledger and pendings from the first
    /// header group, the stock from the product grid.
    /// </summary>
    public class CYRARELReturnPostingsTests
    {
        /// <summary>
        /// Only the addresses are set and everything else stays default, so the design sees exactly
        /// one header group and one grid.
        /// </summary>
        private static FTransFeaturesData Screen(FTabs header, FTabs grid)
        {
            return default(FTransFeaturesData) with
            {
                HfdList = new List<HFD> { default(HFD) with { address = header.ToString() } },
                BfdList = new List<BFD> { default(BFD) with { address = grid.ToString() } }
            };
        }

        [Fact]
        public void A_purchase_return_debits_the_party_raises_its_bills_and_takes_the_qty_out_of_stock()
        {
            // The group order matters: rules[0] must be the header's group and rules[1] the
            // grid's, as the address check asserts.
            var rules = new RGFPRDesign(new object()).Functionality(Screen(FTabs.H0, FTabs.B1));

            Assert.Equal(new[] { FTabs.H0.ToString(), FTabs.B1.ToString() }, rules.Select(x => x.address).ToArray());
            // Ledger rules hold column names, not amounts: the debit is whatever the bill value
            // column holds.
            FTransLedgerData billValue = rules[0]._screenLevelLedgerList[0];
            Assert.Equal(FCols.BillValue.ToString(), billValue.Debit);
            Assert.Equal(FCols.ContraAccountId.ToString(), billValue.ContraAccountId);
            Assert.Equal(new[] { (int)PendingType.Bills, (int)PendingType.BalanceBills }, rules[0]._screenLevelPendingsList.Select(x => x.PendingType).ToArray());
            // The pending builder raises the party's balance as a bill; a balance above 0 is no balance bill.
            string h0 = FTabs.H0.ToString();
            // Branch 3, party 5 and balance 250 become the tuple's branch, base and value; given
            // 40, the builder writes pending id 41.
            FTransDynamicData header = Row(Master(new FIBranch(0, h0).colData.ColumnName, 3), Master(new FIAccount(1, h0, true, 0).colData.ColumnName, 5), Amount(new FIBalance(2, h0).colData.ColumnName, 250m));
            Assert.EndsWith($"Values(7,1,0,41,{(int)PendingType.Bills},3,5,0,250,0)", Assert.Single(Pendings(Screen(FTabs.H0, FTabs.B1) with { _headerData = header }, rules, 7, 40)));
            // The single stock rule takes the main unit quantity out under the Debit tab.
            FTransStockLedgerData stock = Assert.Single(rules[1]._screenLevelStockLedgerList);
            Assert.Equal(FCols.MainUnitQty.ToString(), stock.OutputQty);
            Assert.Equal(StockLedgerTabIds.Debit.ToString(), stock.TabId);
        }
    }
}
