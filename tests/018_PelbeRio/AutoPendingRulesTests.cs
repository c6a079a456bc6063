using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PelbeRio.ShowRoom;
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.Transactions;
using TellaDex.Helpers;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The pendings the vehicle booking's and the vehicle purchase voucher's rules post, prepared by
    /// the save's pending builder from a header and a grid row that hold the design's own columns
    /// under their names: the booking's through the builder's per-pending insert (PreparePendingQuery),
    /// with the value read as the save's entry reads it, the voucher's through that entry
    /// (PendingQueryPreparation).
    /// </summary>
    public class AutoPendingRulesTests
    {
        [Fact]
        public void A_vehicle_booking_posts_its_bill_and_vehicle_pendings_in_its_branch_for_its_party()
        {
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD> { default(HFD) with { address = "H0" } }, BfdList = new List<BFD> { default(BFD) with { address = FTabs.Body.ToString() } } };
            FTransDynamicData header = Row(
                Master(new AutoSR_BranchId(1, "H0").colData.ColumnName, 2),
                Master(new FIAccount(2, "H0", true, 0).colData.ColumnName, 5),
                Amount(new AutoSr_Balance(3, "H0").colData.ColumnName, 100));
            FTransDynamicData row = Row(
                Master(new AutoSR_VehicleModelId(1, "Body", false).colData.ColumnName, 9),
                Amount(new AutoSR_BQty(2, "Body", false).colData.ColumnName, 3));

            var rules = new AutoSR_VBDesignUC(new object(), new LandevelMenuItemData()).Functionality(screen);
            string[] Posted(TransPendingsData rule, FTransDynamicData source) =>
                Pending(rule, source, header, 1, 1)
                .Split('(').Last().TrimEnd(')').Split(',').Skip(5).Take(4).Select(x => x.Trim(' ', '\'')).ToArray();

            Assert.Equal(new[] { "2", "5", "0", "100" }, Posted(rules.Single(x => x.address.StartsWith("H"))._screenLevelPendingsList.Single(), header));
            Assert.Equal(new[] { "2", "5", "9", "3" }, Posted(rules.Single(x => x.address.StartsWith("B"))._screenLevelPendingsList.Single(), row));
        }

        [Fact]
        public void A_vehicle_purchase_voucher_with_a_balance_posts_it_pending_in_its_branch_for_its_party()
        {
            FTransDynamicData header = Row(
                Master(new AutoSR_BranchId(1, "H0", true).colData.ColumnName, 2),
                Master(new FIAccount(2, "H0", true, 0).colData.ColumnName, 5),
                Amount(new FIBalance(3, "H1").colData.ColumnName, 100));
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD> { default(HFD) with { address = "H0" } }, BfdList = new List<BFD>() };

            // Its rules are made with new TransPendingsData(); the save reads their edit pending id.
            List<ScreenLevelFunctionalityData> rules = new AutoSR_VehiclePVDesignUC(new object(), new LandevelMenuItemData()).Functionality(screen);

            // The first rule's value is 0, so only the second posts.
            Assert.EndsWith($"Values(15,1,0,40,{(int)PendingType.VPVPending},2,5,0,100,0)", Assert.Single(Pendings(screen, rules, 15, 39)));
        }

        [Fact]
        public void A_vehicle_delivery_return_gives_its_sales_order_and_outstanding_order_pendings_as_a_header_rule()
        {
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD> { default(HFD) with { address = "HSecond" } }, BfdList = new List<BFD>() };

            List<ScreenLevelFunctionalityData> rules = new AutoSR_VDRDesignUC(new object(), new LandevelMenuItemData()).Functionality(screen);

            Assert.Equal(new[] { (int)PendingType.SalesOrder, (int)PendingType.OSOrder },
                rules.Single(x => x.address == "HSecond")._screenLevelPendingsList.Select(x => x.PendingType));
        }
    }
}
