using System.Collections.Generic;
using System.Linq;
using global::CalroVio.Enums;
using global::FI_TransDesigner.TransData;
using global::WelroLor.Transactions;
using Xunit;

namespace Tests.WelroLor
{
    /// <summary>
    /// What a CYRAREL return posts, from its design: the party's ledger and pendings from the first
    /// header group, the stock from the product grid.
    /// </summary>
    public class CYRARELReturnPostingsTests
    {
        private static FTransFeaturesData Screen(FTabs header, FTabs grid)
        {
            return new FTransFeaturesData
            {
                HfdList = new List<HFD> { new HFD { address = header.ToString() } },
                BfdList = new List<BFD> { new BFD { address = grid.ToString() } }
            };
        }

        [Fact]
        public void A_purchase_return_debits_the_party_raises_its_bills_and_takes_the_qty_out_of_stock()
        {
            var rules = new RGFPRDesign(new object()).Functionality(Screen(FTabs.H0, FTabs.B1));

            Assert.Equal(new[] { FTabs.H0.ToString(), FTabs.B1.ToString() }, rules.Select(x => x.address).ToArray());
            FTransLedgerData billValue = rules[0]._screenLevelLedgerList[0];
            Assert.Equal(FCols.BillValue.ToString(), billValue.Debit);
            Assert.Equal(FCols.ContraAccountId.ToString(), billValue.ContraAccountId);
            Assert.Equal(new[] { (int)PendingType.Bills, (int)PendingType.BalanceBills }, rules[0]._screenLevelPendingsList.Select(x => x.PendingType).ToArray());
            FTransStockLedgerData stock = Assert.Single(rules[1]._screenLevelStockLedgerList);
            Assert.Equal(FCols.MainUnitQty.ToString(), stock.OutputQty);
            Assert.Equal(StockLedgerTabIds.Debit.ToString(), stock.TabId);
        }
    }
}
