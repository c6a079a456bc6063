using System.Collections.Generic;
using System.Linq;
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
    /// The ERP sales invoice's ledger rules read their accounts under the names its header's
    /// account columns give them (Mono can't build the design's groups: the header holds the
    /// columns under their column classes' names, as the design adds them).
    /// </summary>
    public class ERPLedgerAccountsTests
    {
        private static (string, string, object) Master(TransColumnPropertiesData column, long id) => (column.ColumnName, "Combo", new CommonMstData { Id = id });

        [Fact]
        public void An_ERP_sales_invoice_posts_its_sales_and_GST_ledgers_against_the_accounts_of_its_header()
        {
            FTransDynamicData header = Row(Master(new global::TellaDex.Helpers.FIContraAccount(1, "H2", true, "Sales A/C", 0).colData, 50),
                Master(new global::TellaDex.Helpers.FICGSTOutAccount(2, "H2").colData, 21), Master(new global::TellaDex.Helpers.FISGSTOutAccount(3, "H2").colData, 22),
                Master(new global::TellaDex.Helpers.FIIGSTOutAccount(4, "H2").colData, 23), Master(new global::TellaDex.Helpers.FIRoundoffAccount(5, "H2").colData, 24));
            var screen = new FTransFeaturesData { _headerData = header, HfdList = new List<HFD> { new HFD { address = "H1" } }, BfdList = new List<BFD>() };
            var ledgers = new ERPSIDesign(null, new LandevelMenuItemData()).Functionality(screen).SelectMany(x => x._screenLevelLedgerList).ToList();
            var queries = new LandevelQueryHelper();
            long Contra(FCols key) => queries.GetLedgerContraAccount(ledgers.Single(x => x.Key == key.ToString()), header, null);

            Assert.Equal(new long[] { 50, 21, 22, 23, 24 }, new[] { FCols.AV, FCols.CGST, FCols.SGST, FCols.IGST, FCols.RoundoffAmt }.Select(Contra));
            Assert.All(ledgers.Where(x => x.Key != ERPTransCols.CashAmt.ToString() && x.Key != ERPTransCols.CardAmt.ToString() && x.Key != ERPTransCols.UPI.ToString() && x.Key != ERPTransCols.Refund.ToString()),
                x => Assert.Equal(50, queries.GetLedgerPryContraAccount(x, header, null)));
        }
    }
}
