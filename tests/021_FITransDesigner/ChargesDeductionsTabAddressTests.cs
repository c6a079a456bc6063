using System.Collections.Generic;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using Xunit;
using static Tests.FITransDesigner.TransRows;
using static Tests.PelbeRio.TransRows;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// The charges and deductions window's ledger as the main screen's save posts it
    /// (ButtonsQueryPreparation): the window's configuration sits in the header under the screen's
    /// ChargesDeductions button, where the window's OK stores it. Mono can't build the window's
    /// grid (BFD builds a DevExpress grid), so its row is held under the design's column classes'
    /// names at the address its sales ledger rules read, and the taxes are the window's own
    /// calculation of that row.
    /// </summary>
    public class ChargesDeductionsTabAddressTests
    {
        [Fact]
        public void A_sales_invoice_save_posts_its_charges_row_and_taxes_to_the_ledger()
        {
            var charges = default(FTransFeaturesData) with { HeaderColsList = new List<TransColumnPropertiesData>(), HfdList = new List<HFD>(), BfdList = new List<BFD>(), _editTransDetails = new EditTransDetails() };
            charges.screenFunctionalityList = new FChargesDeductionsDesign(null).GetFunctionality(charges, 2);
            string address = charges.screenFunctionalityList[0].address;
            var columns = new List<TransColumnPropertiesData> { new CDAccount(0, address).colData, new CDLedgerContraAccount(1, address).colData, new CDLedgerCGSTAccount(2, address).colData, new CDLedgerSGSTAccount(3, address).colData, new CDCharges(4, address).colData, new CDDeductions(5, address).colData, new CharDedSum(6, address).colData, new CDAV(7, address).colData, new CDCGSTRate(8, address).colData, new CDCGST(9, address).colData, new CDSGSTRate(10, address).colData, new CDSGST(11, address).colData };
            var values = new object[] { new CommonMstData { Id = 31 }, new CommonMstData { Id = 40 }, new CommonMstData { Id = 61 }, new CommonMstData { Id = 62 }, 100m, 0m, 100m, 0m, 9m, 0m, 9m, 0m };
            var row = Data((FCols.RNo.ToString(), "Int", 1));
            for (int i = 0; i < columns.Count; i++)
            {
                row.AddMemberToDict(columns[i].ColumnName, columns[i].DataType, values[i]);
            }
            new LandevelTransHelper().CalculateChargesDeductionsTaxes(row, false, null);
            charges.BfdList.Add(Grid(address, columns, row));
            TransColumnPropertiesData button = new FIChargesDeductions(1, "H0").colData;
            var screen = default(FTransFeaturesData) with { _headerData = Data((button.ColumnName, button.DataType, new object())), HeaderColsList = new List<TransColumnPropertiesData> { button }, HfdList = new List<HFD>(), BfdList = new List<BFD>() };
            screen._headerData.AssignKeyValue(button.ColumnName, charges);

            string query = new LandevelQueryHelper().ButtonsQueryPreparation(screen, 15, screen._headerData, new LandevelMenuItemData(), false);

            // The charge credited to its account against the party, and each tax (9% of it, as the
            // window's calculation gives it) debited to the account against its tax ledger.
            Assert.Contains(LedgerInsert + "(15,0,31,62,62,9,0,99,'PRY'),(15,0,62,31,31,0,9,99,'REV')", query);
            Assert.Contains(LedgerInsert + "(15,0,31,61,61,9,0,", query);
            Assert.Contains(LedgerInsert + "(15,0,31,40,40,0,100,", query);
            // The window's body row in FChargesDeductions, its account and contra account (masters) as their Ids.
            Assert.Contains("Insert into dbo.FChargesDeductions(TransId,RNo,AccountId,ContraAccId,Charges,Deductions,AV,CGSTRate,SGSTRate) Values(15,1,31,40,100,0,", query);
        }
    }
}
