/*
 * Checks that the ledger rows built for ERP sales invoices, sales returns and POS returns take
 * their account ids and amounts from the header columns named after the column classes. Each test
 * keys a header row by those classes' ColumnName values and puts it in a screen that has one
 * header group and no grid groups. It then passes the rules from the design's Functionality to
 * LandevelQueryHelper.LedgerQueryPreparation. Each expected Values tuple is checked as a substring
 * of the returned text, so other rows may appear around it.
 */
using System.Collections.Generic;
using BelveRel.ERPTransactions;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The ERP sales invoice's, sales return's and POS return's ledger rules read their accounts and
    /// amounts under the names their header's account and total columns give them (Mono can't build the design's groups: the
    /// header holds the columns under their column classes' names, as the design adds them).
    /// </summary>
    public class ERPLedgerAccountsTests
    {
        /// <summary>
        /// Builds a combo cell of (column name, "Combo", CommonMstData with the given Id); the Id
        /// is what shows up in the ledger tuples, e.g. party 5 and contra 50.
        /// </summary>
        private static (string, string, object) Master(TransColumnPropertiesData column, long id) => (column.ColumnName, "Combo", new CommonMstData { Id = id });

        /// <summary>
        /// Keys the amount under the column class's own name, so a rule that reads by that name
        /// finds it.
        /// </summary>
        private static (string, string, object) Amount(TransColumnPropertiesData column, decimal value) => TransRows.Amount(column.ColumnName, value);

        [Fact]
        public void An_ERP_sales_invoice_posts_its_sales_GST_and_round_off_ledgers_against_the_accounts_of_its_header()
        {
            // Ids are party 5, contra 50, CGST/SGST/IGST out 21/22/23 and round-off 24; amounts
            // are assessable 100, taxes 6/7/8 and round-off 1, and each assertion below pairs one
            // id with one amount.
            FTransDynamicData header = Row(Master(new global::TellaDex.Helpers.FIAccount(1, "H2", true, 0).colData, 5), Master(new global::TellaDex.Helpers.FIContraAccount(2, "H2", true, "Sales A/C", 0).colData, 50),
                Master(new global::TellaDex.Helpers.FICGSTOutAccount(3, "H2").colData, 21), Master(new global::TellaDex.Helpers.FISGSTOutAccount(4, "H2").colData, 22),
                Master(new global::TellaDex.Helpers.FIIGSTOutAccount(5, "H2").colData, 23), Master(new global::TellaDex.Helpers.FIRoundoffAccount(6, "H2").colData, 24),
                Amount(new global::TellaDex.Helpers.FINPAV(7, "H3").colData, 100), Amount(new global::TellaDex.Helpers.FINPCGST(8, "H3").colData, 6),
                Amount(new global::TellaDex.Helpers.FINPSGST(9, "H3").colData, 7), Amount(new global::TellaDex.Helpers.FINPIGST(10, "H3").colData, 8), Amount(new global::TellaDex.Helpers.FIRoundoff(11, "H3").colData, 1));
            // The empty BfdList gives the design no grid groups to build rules from.
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD> { default(HFD) with { address = "H1" } }, BfdList = new List<BFD>() };
            var rules = new ERPSIDesign(null, new LandevelMenuItemData()).Functionality(screen);

            // The 15 passed here is the first value of every expected tuple.
            string ledgers = new LandevelQueryHelper().LedgerQueryPreparation(15, screen, header, new LandevelMenuItemData(), rules);

            // The invoice rows keep party 5 and contra 50 in every tuple, vary only the third id,
            // and put the amount in the first amount slot followed by 0.
            Assert.Contains($"Values(15,0,5,50,50,100,0,{(int)LedgerTabIds.TaxLedger},'PRY')", ledgers);
            Assert.Contains($"Values(15,0,5,21,50,6,0,{(int)LedgerTabIds.CGSTLedger},'PRY')", ledgers);
            Assert.Contains($"Values(15,0,5,22,50,7,0,{(int)LedgerTabIds.SGSTLedger},'PRY')", ledgers);
            Assert.Contains($"Values(15,0,5,23,50,8,0,{(int)LedgerTabIds.IGSTLedger},'PRY')", ledgers);
            Assert.Contains($"Values(15,0,5,24,50,1,0,{(int)LedgerTabIds.TradingArc},'PRY')", ledgers);
        }

        [Fact]
        public void ERP_sales_and_POS_returns_credit_the_party_the_GST_and_round_off_totals_of_their_header()
        {
            // Same ids as the invoice but with the GST In account classes and no FINPAV column, so
            // no assessable-value row is asserted.
            FTransDynamicData header = Row(Master(new global::TellaDex.Helpers.FIAccount(1, "H2", true, 0).colData, 5), Master(new global::TellaDex.Helpers.FIContraAccount(2, "H2", true, "Sales A/C", 0).colData, 50),
                Master(new global::TellaDex.Helpers.FICGSTInAccount(3, "H2").colData, 21), Master(new global::TellaDex.Helpers.FISGSTInAccount(4, "H2").colData, 22),
                Master(new global::TellaDex.Helpers.FIIGSTInAccount(5, "H2").colData, 23), Master(new global::TellaDex.Helpers.FIRoundoffAccount(6, "H2").colData, 24),
                Amount(new global::TellaDex.Helpers.FINPCGST(7, "H3").colData, 6), Amount(new global::TellaDex.Helpers.FINPSGST(8, "H3").colData, 7),
                Amount(new global::TellaDex.Helpers.FINPIGST(9, "H3").colData, 8), Amount(new global::TellaDex.Helpers.FIRoundoff(10, "H3").colData, 1));
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD> { default(HFD) with { address = "H3" } }, BfdList = new List<BFD>() };
            var queries = new LandevelQueryHelper();

            // One helper instance serves both designs over the same screen and header, so any
            // difference in output comes from the rules alone.
            string salesReturn = queries.LedgerQueryPreparation(15, screen, header, new LandevelMenuItemData(), new ERPSRDesign(null).Functionality(screen));
            string posReturn = queries.LedgerQueryPreparation(15, screen, header, new LandevelMenuItemData(), new ERPPOSReturnsAgainstPOSDesign(null).Functionality(screen));

            // Pairs each return's text with its expected tab ids; only the round-off row differs,
            // RoundoffAmt for the sales return and BillBasic for the POS return.
            Assert.All(new[] { (salesReturn, LedgerTabIds.CGST, LedgerTabIds.SGST, LedgerTabIds.IGST, LedgerTabIds.RoundoffAmt), (posReturn, LedgerTabIds.CGST, LedgerTabIds.SGST, LedgerTabIds.IGST, LedgerTabIds.BillBasic) }, x =>
            {
                // The amount now sits after the 0, the reverse of the invoice tuples, for each of
                // the tax and round-off rows.
                Assert.Contains($"Values(15,0,5,21,50,0,6,{(int)x.Item2},'PRY')", x.Item1);
                Assert.Contains($"Values(15,0,5,22,50,0,7,{(int)x.Item3},'PRY')", x.Item1);
                Assert.Contains($"Values(15,0,5,23,50,0,8,{(int)x.Item4},'PRY')", x.Item1);
                Assert.Contains($"Values(15,0,5,24,50,0,1,{(int)x.Item5},'PRY')", x.Item1);
            });
        }
    }
}
