using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BelveRel.ERPTransactions;
using CalroVio.Enums;
using CalroVio.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// What the ERP delivery note's and receipts from production's rows post, from their designs'
    /// rules, through the save's ERP stock builder and the body pending steps (Mono can't build the
    /// designs' WPF groups: the header and row hold the columns under their column classes' names,
    /// and the row its product under ProductId too, as the ERP Add puts it, the grid at the address
    /// the design gives it, B1).
    /// </summary>
    public class ERPRowPostingsTests
    {
        [Fact]
        public void A_delivery_row_goes_out_of_the_header_bin_and_stays_pending_for_the_party_by_its_product_and_quantity()
        {
            LoginUserSession._userWiseBranchPreferences = new UserWiseBranchPreferences();
            FTransDynamicData header = Row(Master(new global::TellaDex.Helpers.FIBranch(1, "H2").colData.ColumnName, 3), Master(new global::TellaDex.Helpers.FIAccount(2, "H2", true, 0).colData.ColumnName, 5),
                Master(new ERPStorageBin(3, "H2").colData.ColumnName, 9));
            FTransDynamicData row = Row(Master(new global::TellaDex.Helpers.FIProduct(1, "B1").colData.ColumnName, 11), Master(FCols.ProductId, 11), Master(new FIRackReadOnly(2, "B1", true, false).colData.ColumnName, 7),
                Amount(new global::TellaDex.Helpers.FIQty(3, "B1").colData.ColumnName, 4), Amount(new global::TellaDex.Helpers.FIRate(4, "B1").colData.ColumnName, 25));
            FTransFeaturesData screen = default(FTransFeaturesData);
            screen._headerData = header;
            screen.HfdList = new List<HFD>();
            screen.BfdList = new List<BFD> { Grid(FTabs.B1.ToString(), new List<TransColumnPropertiesData>(), row) };
            List<ScreenLevelFunctionalityData> rules = new ERPDLDesign(new object()).Functionality(screen);
            var fmData = new LandevelMenuItemData { Module = new EnumsDescHelper().GetEnumDescription(GALBEVIKModule.ERP) };
            var queries = new LandevelQueryHelper();

            // StockLedgerQueryPreparation hands an ERP screen's body rules (address "B...") with their
            // grid to a new ERPStockLederBarcodeQuery, whose first line seeds its barcode counters from
            // the database (Mono can't reach it, so they are seeded here, empty).
            ScreenLevelFunctionalityData body = Assert.Single(rules, x => x.address.StartsWith("B") && x._screenLevelStockLedgerList.Count > 0);
            var builder = new ERPStockLederBarcodeQuery();
            typeof(ERPStockLederBarcodeQuery).GetField("bsbnDict", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(builder, new Dictionary<string, string>());
            string stock = builder.CYRARELStockQueryPreparation(body._screenLevelStockLedgerList.Single(), 15, new LandevelDesignerHelper().GetBFD(body.address, screen), header, fmData);
            TransPendingsData pending = rules.SelectMany(x => x._screenLevelPendingsList).Single();

            Assert.Contains($"Values(15,0,0,0,11,0,4,{(int)StockLedgerTabIds.Default},9,7,25)", stock);
            Assert.True(queries.KeyCondition(pending.Key, header, row) && queries.CheckCondition(pending.Condition, pending.ConditionValue, row.GetDecimalTValue(pending.PendingValue)));
            Assert.EndsWith($"Values(15,1,0,40,{(int)PendingType.DCPending},3,5,11,4,0)", Pending(pending, row, header, 15, 40));
        }

        [Fact]
        public void A_receipt_from_production_moves_its_raw_materials_by_the_grids_product()
        {
            FTransDynamicData row = Row(Master(new global::TellaDex.Helpers.FIProduct(2, "B1").colData.ColumnName, 11));
            FTransFeaturesData screen = default(FTransFeaturesData);

            ScreenLevelFunctionalityData body = Assert.Single(new ReceiptsFromProductionDesignUC(new object()).Functionality(screen), x => x.address.StartsWith("B"));
            var queries = new LandevelQueryHelper();

            Assert.Equal(new[] { 11L, 11L, 11L, 11L }, body._screenLevelStockLedgerList.Select(x => queries.GetBarcodeId(x, Row(), row)));
        }
    }
}
