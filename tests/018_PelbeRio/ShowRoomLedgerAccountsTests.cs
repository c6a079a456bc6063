using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PelbeRio.ShowRoom;
using TellaDex.Helpers;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The accounts the vehicle sales invoice's ledger rules post against, read by the ledger
    /// builder from a header that holds the design's own account columns under their names.
    /// </summary>
    public class ShowRoomLedgerAccountsTests
    {
        private static (string, string, object) Master(string column, long id) => (column, "Combo", new CommonMstData { Id = id });

        [Fact]
        public void A_vehicle_sales_invoice_posts_its_bill_and_GST_against_the_sales_and_CGST_accounts_of_its_header()
        {
            var screen = new FTransFeaturesData { HfdList = new List<HFD> { new HFD { address = "H0" } }, BfdList = new List<BFD>() };
            FTransDynamicData header = Row(
                Master(new FIAccount(1, "H0", true, 0).colData.ColumnName, 5),
                Master(new FIContraAccount(2, "H0", true, "Sales A/C", 0).colData.ColumnName, 7),
                Master(new FICGSTOutAccount(3, "H0").colData.ColumnName, 8));

            var ledgers = new AutoSR_VehicleSIDesignUC(new object(), new LandevelMenuItemData()).Functionality(screen).SelectMany(x => x._screenLevelLedgerList).ToList();
            var queries = new LandevelQueryHelper();
            FTransLedgerData bill = ledgers.Single(x => x.TabId == ((int)LedgerTabIds.MonthlySales).ToString());
            FTransLedgerData cgst = ledgers.Single(x => x.TabId == ((int)LedgerTabIds.CGST).ToString());

            Assert.Equal(new[] { 5L, 7L, 7L }, new[] { queries.GetLedgerAccount(bill, header, null), queries.GetLedgerContraAccount(bill, header, null), queries.GetLedgerPryContraAccount(bill, header, null) });
            Assert.Equal(new[] { 8L, 7L }, new[] { queries.GetLedgerContraAccount(cgst, header, null), queries.GetLedgerPryContraAccount(cgst, header, null) });
        }
    }
}
