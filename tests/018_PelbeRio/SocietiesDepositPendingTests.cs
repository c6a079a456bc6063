using System.Collections.Generic;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using PririTix.Helpers;
using PririTix.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// A societies deposit's pendings, as the save's pending builder takes its header rules (key
    /// check, condition on MonthlyInstallments, value not 0): a recurring deposit is pending by its
    /// monthly instalment, any other by its amount.
    /// </summary>
    public class SocietiesDepositPendingTests
    {
        [Fact]
        public void A_recurring_deposit_is_pending_by_its_instalment_and_another_deposit_by_its_amount()
        {
            string h0 = FTabs.H0.ToString();
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD> { default(HFD) with { address = h0 } }, BfdList = new List<BFD>() };
            List<ScreenLevelFunctionalityData> rules = new Soc_DepositsDesignUC(null, new LandevelMenuItemData()).Functionality(screen);
            FTransDynamicData Deposit(decimal instalment) => Row(Master(new Soc_Branch(0, h0).colData.ColumnName, 3), Master(new Soc_DepositAccIdInDeposits(1, h0).colData.ColumnName, 9),
                Amount(new Soc_MonthlyInstallments(2, h0).colData.ColumnName, instalment), Amount(new Soc_Amount(3, h0).colData.ColumnName, 6000m));
            string insert = $"Insert into dbo.Pending(TransId,RNo,MenuItemId,PendingId,PendingTypeId,PendingBranchId,PendingBaseId,PendingItemId,PendingValue,PendingToBranchId) Values(7,1,0,41,{(int)PendingType.Javak},3,9,0,";

            Assert.Equal(new[] { insert + "500,0)" }, Pendings(screen with { _headerData = Deposit(500m) }, rules, 7, 40));

            Assert.Equal(new[] { insert + "6000,0)" }, Pendings(screen with { _headerData = Deposit(0m) }, rules, 7, 40));
        }
    }
}
