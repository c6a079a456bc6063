using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PelbeRio.ShowRoom;
using PelbeRio.ShowRoom.SRHelper;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// What a vehicle sales invoice's vehicle row posts to stock, past the save's chassis check
    /// (AutoSR_CurrentStockHelper.ChassisNosValidation), from its design's stock rule, through the
    /// save's showroom stock builder (ASMStockLederChassisNoQuery, which
    /// StockLedgerQueryPreparation hands the Auto Showroom module's body rules): its row step, the
    /// rule's key and condition (LandevelQueryHelper.ConditionCheckProcess), then the row's lines
    /// (the builder's first line reads the chassis counter from the database, which Mono can't
    /// reach). The row holds its columns under the column classes' names, its chassis under
    /// ChassisNo as the chassis window leaves them, in its grid at Body, where the builder reads
    /// them (GetChassisNosList). A vehicle purchase opened from the estimation list posts only
    /// stock valuation, from its design's valuation rule, through ASMStockValuationChassisNoQuery.
    /// </summary>
    public class ShowRoomVehicleStockTests
    {
        [Fact]
        public void A_vehicle_sale_takes_its_chassis_out_of_the_headers_bin()
        {
            FTransFeaturesData screen = VehicleRowOnBin9(out FTransDynamicData row,
                Row((ChassisNoCols.ChassisNoId.ToString(), FDataTypes.Long.ToString(), 31L), Amount(ChassisNoCols.Qty, 1)));

            Assert.True(new AutoSR_CurrentStockHelper().ChassisNosValidation(screen));
            FTransStockLedgerData vehicle = new AutoSR_VehicleSIDesignUC(new object(), new LandevelMenuItemData()).Functionality(screen)
                .Single(x => x.address == FTabs.Body.ToString() && x._screenLevelStockLedgerList.Count > 0)._screenLevelStockLedgerList.Single();
            Assert.True(row.GetDecimalTValue(vehicle.Key) != 0 && new LandevelQueryHelper().ConditionCheckProcess(vehicle, row));
            string stock = new ASMStockLederChassisNoQuery().GetStockLedgerQueryWithChassisNoGeneration(7, vehicle, 1, row, screen, false);

            Assert.Contains($"Insert into dbo.FI_Trans_ASM_StockLedger(TransId,RNo,PRNo,ChassisNoId,InputQty,OutputQty,TabId,BinId) Values(7,1,1,31,0,1,{(int)StockLedgerTabIds.SIVPUCT},9)", stock);
        }

        [Fact]
        public void A_chassis_of_no_quantity_leaves_the_next_chassis_its_own_quantity()
        {
            FTransFeaturesData screen = VehicleRowOnBin9(out FTransDynamicData row,
                Row((ChassisNoCols.ChassisNoId.ToString(), FDataTypes.Long.ToString(), 31L), Amount(ChassisNoCols.Qty, 0)),
                Row((ChassisNoCols.ChassisNoId.ToString(), FDataTypes.Long.ToString(), 32L), Amount(ChassisNoCols.Qty, 1)));

            FTransStockLedgerData vehicle = new AutoSR_VehicleSIDesignUC(new object(), new LandevelMenuItemData()).Functionality(screen)
                .Single(x => x.address == FTabs.Body.ToString() && x._screenLevelStockLedgerList.Count > 0)._screenLevelStockLedgerList.Single();
            string stock = new ASMStockLederChassisNoQuery().GetStockLedgerQueryWithChassisNoGeneration(7, vehicle, 1, row, screen, false);

            Assert.Contains($"Insert into dbo.FI_Trans_ASM_StockLedger(TransId,RNo,PRNo,ChassisNoId,InputQty,OutputQty,TabId,BinId) Values(7,1,2,32,0,1,{(int)StockLedgerTabIds.SIVPUCT},9)", stock);
            Assert.Contains($"Insert into dbo.FI_Trans_ASM_StockValuation(TransId,RNo,PRNo,ChassisNoId,InputQty,OutputQty,TabId,BinId,Rate) Values(7,1,2,32,0,1,{(int)StockLedgerTabIds.SIVPUCT},9,500000)", stock);
        }

        [Fact]
        public void A_chassis_of_no_quantity_leaves_the_next_purchased_chassis_its_own_valuation_quantity()
        {
            FTransFeaturesData screen = VehicleRowOnBin9(out FTransDynamicData row,
                Row((ChassisNoCols.ChassisNoId.ToString(), FDataTypes.Long.ToString(), 31L), Amount(ChassisNoCols.Qty, 0)),
                Row((ChassisNoCols.ChassisNoId.ToString(), FDataTypes.Long.ToString(), 32L), Amount(ChassisNoCols.Qty, 1)));

            FTransStockLedgerData vehicle = new AutoSR_VehiclePVDesignUC(new object(), new LandevelMenuItemData { MenuItemId = (int)MenuItemId.ESTIMATIONLIST }).Functionality(screen)
                .Single(x => x._screenLevelStockValuationList.Count > 0)._screenLevelStockValuationList.Single();
            string valuation = new ASMStockValuationChassisNoQuery().GetStockLedgerQueryWithChassisNoGeneration(7, vehicle, 1, row, screen, false);

            Assert.Contains($"Insert into dbo.FI_Trans_ASM_StockValuation(TransId,RNo,PRNo,ChassisNoId,InputQty,OutputQty,TabId,BinId,Rate) Values(7,1,2,32,1,0,{(int)StockLedgerTabIds.SLTId5},9,500000)", valuation);
        }

        /// <summary>
        /// A vehicle row of quantity 1 and rate 500000 on a header of bin 9, whose chassis window
        /// holds the given chassis rows.
        /// </summary>
        private static FTransFeaturesData VehicleRowOnBin9(out FTransDynamicData row, params FTransDynamicData[] chassisRows)
        {
            BFD chassis = Grid(FTabs.Body.ToString(), null, chassisRows);
            TransColumnPropertiesData chassisNo = new AutoSR_PChassisNo(5, "Body").colData;
            row = Row((FCols.RNo.ToString(), "Number", 1),
                Master(new AutoSR_VehicleModelId(1, "Body", false).colData.ColumnName, 21), Master(new AutoSR_ColorId(2, "Body", false).colData.ColumnName, 4),
                Amount(new AutoSR_BQty(3, "Body", false).colData.ColumnName, 1), Amount(new AutoSR_Rate(4, "Body", false).colData.ColumnName, 500000),
                (chassisNo.ColumnName, FDataTypes.AddColumn.ToString(), default(FTransFeaturesData) with { BfdList = new List<BFD> { chassis } }));
            FTransDynamicData header = Row(Master(new AutoSR_BinId(1, "Header").colData.ColumnName, 9));
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD> { default(HFD) with { address = FTabs.H0.ToString() } },
                BfdList = new List<BFD> { Grid(FTabs.Body.ToString(), new List<TransColumnPropertiesData> { chassisNo }, row) }, _editTransDetails = new EditTransDetails() };
            return screen;
        }
    }
}
