using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::WelroLor.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// The CYRAREL sales invoice's barcode scan (SIBarcodeAddingProcess.BodyRowsAddingProcess), on
    /// a grid that already holds lines of the scanned product and barcode. SIBarcodeAddingProcess is
    /// compiled into the tests against ERPSalesInvoiceAddTests' GetDataBaseResultHelper, which
    /// answers nothing here.
    /// </summary>
    [Collection("Cluster session")]
    public class CYRARELBarcodeScanTests
    {
        /// <summary>
        /// Two lines of 1 each of product 11 with barcode X (as "do not add quantity with scan"
        /// leaves them); a scan of 1 with that option off raises the first line from its own 1 to
        /// 2, so the grid holds 3 (it was set to both lines' 2 plus 1, so the grid held 4).
        /// </summary>
        [Fact]
        public void A_repeat_scan_raises_the_first_of_two_matching_lines_by_the_scanned_quantity_only()
        {
            var columns = new List<TransColumnPropertiesData>
            {
                new FENLATROProduct(0, "B1").colData, new FENLATROQty(1, "B1").colData,
            };
            FTransDynamicData Line() => Row(Master(FCols.Product, 11), Amount(FCols.Qty, 1), (FCols.Barcodes.ToString(), "TextBox", "X"),
                Master(CYRARELColNames.BBinId, 0), Flag(CYRARELColNames.IsScheme, false), (FCols.RNo.ToString(), "Integer", 1));
            BFD grid = Grid(FTabs.B1.ToString(), columns, Line(), Line());
            grid.dgFooter = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            grid.dgFooter._footerData = Row();
            FTransDynamicData header = Row(Master(CYRARELColNames.HBinId, 0), Flag(CYRARELColNames.DNAQWS, false));
            var screen = default(FTransFeaturesData) with { _headerData = header, HeaderColsList = new List<TransColumnPropertiesData>(), BfdList = new List<BFD> { grid } };
            var scanned = new DataTable();
            foreach (string column in new[] { "IsSerialNoProduct", "ProductId", "UnitId", "Barcodes", "BId", "BalQty", "Qty" })
            {
                scanned.Columns.Add(column);
            }
            scanned.Rows.Add(0, 11, "", "X", 5, 10, 1);

            new SIBarcodeAddingProcess().BodyRowsAddingProcess(scanned, screen, "X", new LandevelMenuItemData(), true);

            decimal[] quantities = grid.dgBody._bodyDataSource.Select(x => x.GetDecimalTValue(FCols.Qty.ToString())).ToArray();
            Assert.Equal(new[] { 2m, 1m }, quantities);
        }
    }
}
