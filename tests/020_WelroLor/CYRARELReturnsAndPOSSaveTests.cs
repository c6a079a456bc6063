using System.Collections.Generic;
using System.Linq;
using global::CalroVio.Enums;
using global::FI_TransDesigner.TransData;
using global::WelroLor.Transactions;
using global::WelroLor.Transactions.CYRARELHelpers;
using Xunit;

namespace Tests.WelroLor
{
    /// <summary>
    /// What a CYRAREL return posts, from its design: the party's ledger and pendings from the first
    /// header group, the stock from the product grid. And the queries the sales invoice and POS save
    /// sends beside the voucher: the CYRAREL current stock update, and on an update the reversal of
    /// the stored voucher's stock first.
    /// </summary>
    public class CYRARELReturnsAndPOSSaveTests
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
            var rules = new RGFPRDesign(new object()).Functionality(Screen(FTabs.Left, FTabs.Bottom));

            Assert.Equal(new[] { FTabs.Left.ToString(), FTabs.Bottom.ToString() }, rules.Select(x => x.address).ToArray());
            FTransLedgerData billValue = rules[0]._screenLevelLedgerList[0];
            Assert.Equal(FCols.FBillValue.ToString(), billValue.Debit);
            Assert.Equal(FCols.FProductContraAcc.ToString(), billValue.ContraAccountId);
            Assert.Equal(new[] { (int)PendingType.Bills, (int)PendingType.BalanceBills }, rules[0]._screenLevelPendingsList.Select(x => x.PendingType).ToArray());
            FTransStockLedgerData stock = Assert.Single(rules[1]._screenLevelStockLedgerList);
            Assert.Equal(FCols.FQty.ToString(), stock.OutputQty);
            Assert.Equal(StockLedgerTabIds.Debit.ToString(), stock.TabId);
        }

        [Fact]
        public void The_sale_is_saved_with_the_CYRAREL_stock_update_and_an_update_reverses_the_stored_stock()
        {
            var stock = new CYRARELCurrentStockHelper();

            Assert.Equal("exec " + SPName.RGFFCStockUpdation + " 42", stock.RGFFCurrentStockUpdationQuery(42));
            Assert.Equal("exec " + SPName.CYRARELUpdateFCurrentStockInDelete + " 42", stock.CYRARELUpdateFcurrentStockQueryInDelete(42));
            string ledger = stock.DeletedAllRowsFromStockLedgerQuery(42);
            foreach (FTables table in new[] { FTables.Trans_SyncCurrentStock, FTables.Trans_SyncBarcodes, FTables.Trans_SyncStockLedger })
            {
                Assert.Contains("Delete from dbo." + table + " where TransId = 42", ledger);
            }
        }
    }
}
