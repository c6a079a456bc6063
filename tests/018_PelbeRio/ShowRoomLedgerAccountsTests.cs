/*
 * Checks the vehicle showroom designs' ledger rules. One test picks the bill and CGST rules out of
 * the sales invoice's rules and asks the query helper which party, contra and primary contra
 * account each one reads from the header. The other tests run the full ledger query through
 * Ledgers and look for the expected value tuple for each tab id. Ledgers builds a screen with one
 * H0 group and no grids, and uses 15 as the builder's first argument.
 */
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PelbeRio.ShowRoom;
using PelbeRio.ShowRoom.SRHelper;
using TellaDex.Helpers;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The accounts the vehicle sales invoice's ledger rules post against, read by the ledger
    /// builder from a header that holds the design's own account columns under their names; and
    /// the amounts the vehicle sales invoice, sales return and purchase voucher post, prepared by
    /// the save's ledger builder (LedgerQueryPreparation) from a header that holds the design's
    /// account and summary columns under their column classes' names (FIRoundoff's Roundoff,
    /// FINPAV's AV, FINPCGST's CGST, AutoSR_HCess's ASECess ...).
    /// </summary>
    public class ShowRoomLedgerAccountsTests
    {
        [Fact]
        public void A_vehicle_sales_invoice_posts_its_bill_and_GST_against_the_sales_and_CGST_accounts_of_its_header()
        {
            // The screen is used only to build the rules; the header below is passed straight to
            // the account lookups.
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD> { default(HFD) with { address = "H0" } }, BfdList = new List<BFD>() };
            FTransDynamicData header = Row(
                Master(new FIAccount(1, "H0", true, 0).colData.ColumnName, 5),
                Master(new FIContraAccount(2, "H0", true, "Sales A/C", 0).colData.ColumnName, 7),
                Master(new FICGSTOutAccount(3, "H0").colData.ColumnName, 8));

            // Flattens all the ledger rules of every functionality entry. Single then fails if a
            // tab id matches no rule or more than one.
            var ledgers = new AutoSR_VehicleSIDesignUC(new object(), new LandevelMenuItemData()).Functionality(screen).SelectMany(x => x._screenLevelLedgerList).ToList();
            var queries = new LandevelQueryHelper();
            FTransLedgerData bill = ledgers.Single(x => x.TabId == ((int)LedgerTabIds.MonthlySales).ToString());
            FTransLedgerData cgst = ledgers.Single(x => x.TabId == ((int)LedgerTabIds.CGST).ToString());

            // The bill rule reads party 5 and sales account 7 for both contra lookups. The CGST
            // rule's contra is CGST account 8, while its primary contra stays 7.
            Assert.Equal(new[] { 5L, 7L, 7L }, new[] { queries.GetLedgerAccount(bill, header, null), queries.GetLedgerContraAccount(bill, header, null), queries.GetLedgerPryContraAccount(bill, header, null) });
            Assert.Equal(new[] { 8L, 7L }, new[] { queries.GetLedgerContraAccount(cgst, header, null), queries.GetLedgerPryContraAccount(cgst, header, null) });
        }

        /// <summary>
        /// Shared by the amount tests. The functionality delegate gets the same screen that is then
        /// passed to the ledger builder, and the screen carries the header as _headerData.
        /// </summary>
        private static string Ledgers(FTransDynamicData header, System.Func<FTransFeaturesData, List<ScreenLevelFunctionalityData>> functionality)
        {
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD> { default(HFD) with { address = "H0" } }, BfdList = new List<BFD>() };
            return new LandevelQueryHelper().LedgerQueryPreparation(15, screen, header, new LandevelMenuItemData(), functionality(screen));
        }

        [Fact]
        public void A_vehicle_sales_invoice_debits_its_summary_value_and_GST_against_the_sales_and_CGST_accounts()
        {
            FTransDynamicData header = Row(
                Master(new FIAccount(1, "H0", true, 0).colData.ColumnName, 5),
                Master(new FIContraAccount(2, "H0", true, "Sales A/C", 0).colData.ColumnName, 7),
                Master(new FICGSTOutAccount(3, "H0").colData.ColumnName, 8),
                Amount(new FINPAV(4, "H1").colData.ColumnName, 100),
                Amount(new FINPCGST(5, "H1").colData.ColumnName, 6));

            string ledgers = Ledgers(header, new AutoSR_VehicleSIDesignUC(new object(), new LandevelMenuItemData()).Functionality);

            // Assessable value 100 is debited to party 5 against sales account 7. CGST 6 pairs
            // party 5 with account 8, with 7 in the next place.
            Assert.Contains($"Values(15,0,5,7,7,100,0,{(int)LedgerTabIds.NPAV},'PRY')", ledgers);
            Assert.Contains($"Values(15,0,5,8,7,6,0,{(int)LedgerTabIds.NPCGST},'PRY')", ledgers);
        }

        [Fact]
        public void A_vehicle_sales_return_credits_its_round_off_and_GST_totals_against_the_round_off_and_CGST_accounts()
        {
            FTransDynamicData header = Row(
                Master(new FIAccount(1, "H1", true, 0).colData.ColumnName, 5),
                Master(new FIContraAccount(2, "H1", true, "Sales A/C", 0).colData.ColumnName, 7),
                Master(new FICGSTInAccount(3, "H1").colData.ColumnName, 8),
                Master(new FIRoundoffAccount(4, "H1").colData.ColumnName, 9),
                Amount(new FIRoundoff(5, "H2").colData.ColumnName, 1),
                Amount(new FINPCGST(6, "H2").colData.ColumnName, 6));

            string ledgers = Ledgers(header, new AutoSR_VSRDesignUC(new object(), new LandevelMenuItemData()).Functionality);

            // The return puts round-off 1 against account 9 and CGST 6 against account 8, both in
            // the credit place (the seventh value).
            Assert.Contains($"Values(15,0,5,9,7,0,1,{(int)LedgerTabIds.RoundoffAmt},'PRY')", ledgers);
            Assert.Contains($"Values(15,0,5,8,7,0,6,{(int)LedgerTabIds.CGST},'PRY')", ledgers);
        }

        [Fact]
        public void A_vehicle_purchase_voucher_credits_its_party_with_the_assessable_value_and_cess_against_the_purchase_and_cess_accounts()
        {
            FTransDynamicData header = Row(
                Master(new FIAccount(1, "H1", true, 0).colData.ColumnName, 5),
                Master(new FIContraAccount(2, "H1", true, "Purchase A/C", 0).colData.ColumnName, 7),
                Master(new FICessInAccount(3, "H1").colData.ColumnName, 8),
                Amount(new FINPAV(4, "H2").colData.ColumnName, 100),
                Amount(new AutoSR_HCess(5, "H2").colData.ColumnName, 2));

            string ledgers = Ledgers(header, new AutoSR_VehiclePVDesignUC(new object(), new LandevelMenuItemData()).Functionality);

            // The purchase credits party 5 with 100 against purchase account 7, and with cess 2
            // against cess account 8, where both contra places hold 8.
            Assert.Contains($"Values(15,0,5,7,7,0,100,{(int)LedgerTabIds.LTId6},'PRY')", ledgers);
            Assert.Contains($"Values(15,0,5,8,8,0,2,{(int)LedgerTabIds.LTId44},'PRY')", ledgers);
        }
    }
}
