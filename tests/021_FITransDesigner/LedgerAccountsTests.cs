using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// The ledger builder's accounts of a rule (GetLedgerAccount and GetLedgerContraAccount): the
    /// cell's master id, else its value read as a number, else 0.
    /// </summary>
    public class LedgerAccountsTests
    {
        [Fact]
        public void A_grid_row_whose_account_cells_are_still_empty_gives_account_0()
        {
            var rule = default(FTransLedgerData) with { AccountId = "AccountId", AccountIdTabName = "B1", ContraAccountId = "ContraAccountId", ContraAccountIdTabName = "B1" };
            FTransDynamicData row = TransRows.Data(("AccountId", "Combo", null), ("ContraAccountId", "Combo", null));
            var queries = new LandevelQueryHelper();

            Assert.Equal(new[] { 0L, 0L }, new[] { queries.GetLedgerAccount(rule, TransRows.Data(), row), queries.GetLedgerContraAccount(rule, TransRows.Data(), row) });
        }
    }
}
