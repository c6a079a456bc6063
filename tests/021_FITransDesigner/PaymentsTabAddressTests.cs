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
    /// The payments window's ledger as the main screen's save posts it (ButtonsQueryPreparation):
    /// the window's configuration sits in the header under the screen's Pay button column (FIPay,
    /// as the ERP sales invoice has it), where the window's OK stores it. Mono can't build the
    /// window's WPF grid, so its rows are held at the address its sales ledger rule reads.
    /// </summary>
    public class PaymentsTabAddressTests
    {
        [Fact]
        public void A_sales_invoice_save_posts_its_payment_rows_to_the_ledger()
        {
            var payments = default(FTransFeaturesData) with { HeaderColsList = new List<TransColumnPropertiesData>(), HfdList = new List<HFD>(), BfdList = new List<BFD>(), _editTransDetails = new EditTransDetails() };
            payments.screenFunctionalityList = new FPaymentsDesign(null).GetFunctionality(payments, 2);
            string address = payments.screenFunctionalityList[0].address;
            var columns = new List<TransColumnPropertiesData> { new PayAccount(0, address).colData, new PayAmount(1, address).colData, new PayInstrumentType(2, address).colData };
            payments.BfdList.Add(Grid(address, columns, Data((FCols.RNo.ToString(), "Int", 1), (columns[0].ColumnName, "Combo", new CommonMstData { Id = 31 }), (columns[1].ColumnName, "Amount", 250m), (columns[2].ColumnName, "Combo", new CommonMstData { Id = 52 }))));
            TransColumnPropertiesData pay = new FIPay(1, "H0").colData;
            var screen = default(FTransFeaturesData) with { _headerData = Data((pay.ColumnName, pay.DataType, new object())), HeaderColsList = new List<TransColumnPropertiesData> { pay }, HfdList = new List<HFD>(), BfdList = new List<BFD>() };
            screen._headerData.AssignKeyValue(pay.ColumnName, payments);

            string query = new LandevelQueryHelper().ButtonsQueryPreparation(screen, 15, screen._headerData, new LandevelMenuItemData(), false);

            // The row's amount credited to its pay account against its instrument type, as the sales rule says.
            Assert.Contains(LedgerInsert + "(15,0,31,52,52,0,250,191,'PRY'),(15,0,52,31,31,250,0,191,'REV')", query);
        }
    }
}
