using System.Collections.Generic;
using System.Linq;
using BelveRel.ERPTransactions;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The ERP purchase and sales orders' pending rules read their branch, party, product and
    /// quantity under the names their header's and grid's columns give them, so the pending builder
    /// posts an order line the invoice against it can find (Mono can't build the designs' groups:
    /// the header and row hold the columns under their column classes' names, the row's product
    /// under ProductId, where the ERP screens put it).
    /// </summary>
    public class ERPPendingRulesTests
    {
        [Fact]
        public void An_ERP_order_line_is_posted_pending_in_its_branch_for_its_party_and_product()
        {
            var screen = new FTransFeaturesData { HfdList = new List<HFD>(), BfdList = new List<BFD> { new BFD { address = FTabs.B1.ToString() } } };
            FTransDynamicData header = Row(Master(new global::TellaDex.Helpers.FIBranch(1, "H0").colData.ColumnName, 3), Master(new global::TellaDex.Helpers.FIAccount(2, "H0", true, 0).colData.ColumnName, 5));
            FTransDynamicData row = Row(Master(FCols.ProductId, 11), Amount(new global::TellaDex.Helpers.FIQty(1, "B1").colData.ColumnName, 4), Amount(new global::TellaDex.Helpers.FPendingQty(2, "B1").colData.ColumnName, 6));

            TransPendingsData order = new ERPSODesign(null).Functionality(screen).Single()._screenLevelPendingsList.Single();
            TransPendingsData purchaseOrder = new ERPPODesignUC(null).Functionality(screen).Single()._screenLevelPendingsList.Single();

            Assert.EndsWith($"Values(15,1,0,40,{(int)PendingType.ByPendingQty},3,5,11,4,0)", Pending(order, row, header, 15, 40));
            Assert.EndsWith($"Values(15,1,0,40,{(int)PendingType.PendingTran},3,0,11,6,0)", Pending(purchaseOrder, row, header, 15, 40));
        }
    }
}
