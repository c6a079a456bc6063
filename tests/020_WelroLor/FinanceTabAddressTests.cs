using System.Collections.Generic;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::GalveFen.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// What a party receipt (8002) posts from its grid, read the way the save's ledger builder reads
    /// it: body rules by an address starting with "B", their rows from the grid at that address.
    /// Mono can't build the receipt design (its grid and menu items are WPF and DevExpress controls),
    /// so the screen holds the grid at the address the design's own rules give it.
    /// </summary>
    public class FinanceTabAddressTests
    {
        [Fact]
        public void A_party_receipt_row_credits_the_party_with_its_amount_against_the_row_account_from_the_grid_the_finance_screen_reads()
        {
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD>(), BfdList = new List<BFD> { default(BFD) } };
            List<ScreenLevelFunctionalityData> rules = default(FinERPPartyReceiptsDesign).Functionality(screen);
            BFD body = Grid(Assert.Single(rules).address, null, Row(Master(FinColNames.ContraAccountId, 21), Amount(FinColNames.Amount, 500m)));
            FTransEntryDataGrid grid = body.dgBody;
            screen.BfdList = new List<BFD> { body };

            string ledgers = new LandevelQueryHelper().LedgerQueryPreparation(7, screen, Row(Master(FinColNames.AccountId, 9)), new LandevelMenuItemData(), rules);

            // The party (header, 9) is credited 500 against the row's account (21), and the row's account debited.
            Assert.Equal($"{LedgerInsert}(7,0,9,21,21,0,500,{(int)LedgerTabIds.Cr},'PRY'),(7,0,21,9,9,500,0,{(int)LedgerTabIds.Cr},'REV')", ledgers.Trim());
            Assert.Same(grid, new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), screen).dgBody);
        }
    }
}
