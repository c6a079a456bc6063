using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_PrintHelpLib.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;
using TH = TellaDex.Helpers;
using static Tests.PelbeRio.TransRows;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// A saved voucher's print (LandevelTransPrintProcess.PrintTransactionProcess, as the ERP sales
    /// invoice's Print calls it): the data sets it hands the print helper, whose worker fills the
    /// layout's default body from the set named "Body1". Mono can't build the invoice design
    /// (ERPSIDesign) or its grid, so the design's product grid (B1) holds the rows. The bulk
    /// payslip's print (PrintTransactionProcessForBulkPaySlip, as GenerateBulkPaySlipUC calls it)
    /// hands the print helper one payslip a body row.
    /// </summary>
    public class VoucherPrintTests
    {
        [Fact]
        public void A_voucher_whose_grid_is_B1_is_printed_with_its_rows_as_Body1()
        {
            FTransDynamicData[] rows = { Row(Master(FCols.ProductName, 11), Amount(FCols.Qty, 2)), Row(Master(FCols.ProductName, 12), Amount(FCols.Qty, 1)) };
            BFD grid = Grid(FTabs.B1.ToString(), new List<TransColumnPropertiesData> { new TH.FIProduct(1, "B1").colData, new TH.FIQty(2, "B1").colData }, rows);
            var voucher = default(FTransFeaturesData) with { _headerData = Row(), HeaderColsList = new List<TransColumnPropertiesData>(), BfdList = new List<BFD> { grid } };

            new LandevelTransPrintProcess().PrintTransactionProcess(new LandevelMenuItemData { MenuItemId = 8625 }, voucher);

            Assert.Equal(rows, PrintProcessHelper.Printed.OfType<PrintingDataObjects>().Single(x => x.Name == "Body1").ObjList);
        }

        [Fact]
        public void A_bulk_payslip_is_printed_for_every_employee_row_and_another_tab_with_its_own_rows_less_its_default_row()
        {
            FTransDynamicData[] rows = { Row(Amount(FCols.Qty, 1)), Row(Amount(FCols.Qty, 2)), Row(Amount(FCols.Qty, 3)), Row(Amount(FCols.Qty, 0)) };
            FTransDynamicData[] tabRows = { Row(Amount(FCols.Qty, 5)), Row(Amount(FCols.Qty, 6)), Row(Amount(FCols.Qty, 0)) };
            BFD body = Grid(FTabs.Body.ToString(), new List<TransColumnPropertiesData> { new TH.FIQty(1, "Body").colData }, rows) with { RequiredDefaultRow = 1 };
            BFD tab = Grid(FTabs.B2.ToString(), new List<TransColumnPropertiesData> { new TH.FIQty(1, "B2").colData }, tabRows) with { RequiredDefaultRow = 1, TabName = "Deductions" };
            var payslips = default(FTransFeaturesData) with { _headerData = Row(), HeaderColsList = new List<TransColumnPropertiesData>(), BfdList = new List<BFD> { body, tab }, _editTransDetails = new EditTransDetails() };
            PrintProcessHelper.PrintCount = 0;

            new LandevelTransPrintProcess().PrintTransactionProcessForBulkPaySlip(new LandevelMenuItemData { MenuItemId = 8625 }, payslips, 0);

            Assert.Equal(3, PrintProcessHelper.PrintCount);
            Assert.Equal(tabRows.Take(2), PrintProcessHelper.Printed.OfType<PrintingDataObjects>().Single(x => x.Name == "Deductions").ObjList);
        }
    }
}

namespace FI_PrintHelpLib.Helpers
{
    /// <summary>
    /// Stand-in of 017's print helper for LandevelTransPrintProcess compiled into the tests: it
    /// keeps the data sets handed to the print (the real one reads the print formats from SQL
    /// Server, which is not here, and prints through WPF windows).
    /// </summary>
    public class PrintProcessHelper
    {
        public static IEnumerable<object> Printed;
        public static int PrintCount;
        public string _emailVoucherNo, _toMailId;
        public bool sendEmail, sendWhatsappMessage;
        public PrintProcessHelper(int menuItemId, string menuItemName) { }
        public bool PrintProcessForAll(object headerDataObj, IEnumerable<object> bodyDataObj, object footerDataObj, int printVariation) { Printed = bodyDataObj; PrintCount++; return true; }
    }
}
