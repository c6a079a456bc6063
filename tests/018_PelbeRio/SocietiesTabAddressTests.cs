using System.Collections.Generic;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PririTix.Helpers;
using PririTix.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// What the societies' cash receipt (menus 6109, 6110) posts, from its design's ledger rules,
    /// read the way the save's ledger builder reads them: body rules by an address starting with
    /// "B", their grid by that address. Mono can't build the design's WPF groups and grid, so the
    /// screen holds the grid at the address its design gives it (Body, which the receipts screen
    /// reads).
    /// </summary>
    public class SocietiesTabAddressTests
    {
        [Fact]
        public void A_cash_receipt_row_is_posted_as_a_debit_of_its_amount_against_its_contra_account()
        {
            FTransDynamicData header = Row(Master(new FinAcc(1, FTabs.H_Row1.ToString(), 0, "Cash A/C").colData.ColumnName, 12));
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD>(), BfdList = new List<BFD> { Grid(FTabs.Body.ToString(), null, Row(Amount(SocERPCols.Amount, 500), Master(SocERPCols.ContraAccountId, 71))) } };
            var menu = new LandevelMenuItemData();

            List<ScreenLevelFunctionalityData> rules = new Soc_CashReceiptsDesignUC(null, menu).Functionality(screen);
            string query = new LandevelQueryHelper().LedgerQueryPreparation(15, screen, header, menu, rules);

            Assert.Equal(LedgerInsert +
                "(15,0,12,71,71,500,0,159,'PRY'),(15,0,71,12,12,0,500,159,'REV')", query.Trim());
        }
    }
}
