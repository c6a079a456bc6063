using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using SyvoDex.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// Static barcode printing (8153, AccStaticBarcodePrintingUC) on its own design
    /// (AccStaticBarcodePrintingDesign), whose grid the designer's grid builder fills
    /// (FIAdvGridControl.GetDevExpTransGridControl). The screen is compiled into the tests against
    /// ERPSalesInvoiceAddTests' BelveLin GetDataBaseResultHelper, and is taken without its
    /// constructor: that subscribes WPF key events, reads the shortcuts through the real database
    /// helper (WPF's wait cursor) and lays the design out in WPF, none of which Mono has; the
    /// constructor's own design is set as it sets it. The header holds the design's header columns
    /// as the designer keeps them.
    /// </summary>
    [Collection("Cluster session")]
    public class AccStaticBarcodePrintingTests : IDisposable
    {
        public void Dispose()
        {
            global::BelveLin.Helpers.GetDataBaseResultHelper.LastQuery = null;
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = null;
        }

        /// <summary>
        /// Picking product 11 in the header fills its barcode and unit; with quantity 2 and rate 50
        /// then entered, Add puts the header's product, unit, quantity, rate and barcode on one grid
        /// row, with the product's variant (the database answers the product's barcode 8901, unit 7
        /// and attributes).
        /// </summary>
        [Fact]
        public void Picking_product_11_and_Add_put_one_row_of_it_at_quantity_2_and_rate_50_with_its_barcode_and_unit_in_the_grid()
        {
            var (screen, grid) = OnItsDesign();
            TransColumnPropertiesData Header(TransColumnPropertiesData column) => screen._configData.HeaderColsList.Single(x => x.ColumnName == column.ColumnName);
            TransColumnPropertiesData product = Header(new AccStactProduct(0, null).colData), qty = Header(new global::TellaDex.Helpers.FHQty(0, null).colData),
                rate = Header(new global::TellaDex.Helpers.FHeaderRate(0, null).colData), barcode = Header(new AccStaticBarcode(0, null).colData), unit = Header(new AccUnitId(0, null).colData);
            FTransDynamicData header = Row((product.ColumnName, product.DataType, new CommonMstData { Id = 11 }), (qty.ColumnName, qty.DataType, 1m),
                (rate.ColumnName, rate.DataType, 0m), (barcode.ColumnName, barcode.DataType, string.Empty), (unit.ColumnName, unit.DataType, new CommonMstData()));
            screen._configData._headerData = header;
            // The header's unit combo as it stands once loaded, holding unit 7: the fill's id becomes that item (an id outside
            // the list is named through the real database helper, which Mono cannot run).
            header.GetValue(unit.ColumnName).Element = new System.Windows.Controls.ComboBox { Tag = unit, ItemsSource = new System.Collections.Generic.List<CommonMstData> { new CommonMstData { Id = 7, Name = "Pcs" } } };
            var product11 = new DataTable();
            foreach (string column in new[] { barcode.ColumnName, "Unit", "BrandId", "CategoryId", "SubCategoryId", "TypeId", "ProductVariant" })
            {
                product11.Columns.Add(column, typeof(string));
            }
            product11.Rows.Add("8901", "7", "Acme", "Shirts", "Formal", "Cotton", "Slim");
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = query => product11;

            screen.LostKeyboardFocus(null, product, header);
            header.AssignKeyValue(qty.ColumnName, 2m);
            header.AssignKeyValue(rate.ColumnName, 50m);
            screen.ButtonProcess(null, Header(new AccAddBtn(0, null).colData), header);

            FTransDynamicData row = Assert.Single(new FIDevExpHelper().GetBodyDataSource(grid));
            Assert.Equal(11L, row.GetLongTValue(new global::TellaDex.Helpers.FIProduct(0, null).colData.ColumnName));
            Assert.Equal((2m, 50m), (row.GetDecimalTValue(new AccFIQty(0, null).colData.ColumnName), row.GetDecimalTValue(new AccRate(0, null).colData.ColumnName)));
            Assert.Equal(("8901", "Slim"), (row.GetStringTValue(new AccBBarcode(0, null).colData.ColumnName), row.GetStringTValue(new AccVariant(0, null).colData.ColumnName)));
            Assert.Equal(7L, row.GetCMDTValue("Unit").Id);
        }

        /// <summary>
        /// A rate of 50 typed in the header stays 50 when the field is left, though the header's
        /// Rate shares its name with the grid's rate column, whose totals leaving a field carries to
        /// the header (LandevelBaseTrans.LostKeyboardFocus, CarryForwardBodyTotalsToHeader); Add
        /// then puts it on the label row.
        /// </summary>
        [Fact]
        public void A_rate_of_50_typed_in_the_header_stays_50_when_the_field_is_left_and_Add_puts_it_on_the_label_row()
        {
            var (screen, grid) = OnItsDesign();
            TransColumnPropertiesData Header(TransColumnPropertiesData column) => screen._configData.HeaderColsList.Single(x => x.ColumnName == column.ColumnName);
            TransColumnPropertiesData product = Header(new AccStactProduct(0, null).colData), qty = Header(new global::TellaDex.Helpers.FHQty(0, null).colData),
                rate = Header(new global::TellaDex.Helpers.FHeaderRate(0, null).colData);
            FTransDynamicData header = Row((product.ColumnName, product.DataType, new CommonMstData { Id = 11 }), (qty.ColumnName, qty.DataType, 2m), (rate.ColumnName, rate.DataType, 50m));
            screen._configData._headerData = header;

            screen.LostKeyboardFocus(null, rate, header);
            screen.ButtonProcess(null, Header(new AccAddBtn(0, null).colData), header);

            Assert.Equal(50m, Assert.Single(new FIDevExpHelper().GetBodyDataSource(grid)).GetDecimalTValue(new AccRate(0, null).colData.ColumnName));
        }

        /// <summary>The screen with its own design, whose grid the designer's grid builder has filled.</summary>
        private static (AccStaticBarcodePrintingUC screen, BFD grid) OnItsDesign()
        {
            var screen = (AccStaticBarcodePrintingUC)FormatterServices.GetUninitializedObject(typeof(AccStaticBarcodePrintingUC));
            screen._configData = new AccStaticBarcodePrintingDesign().GetSystemDefinedColumns(1);
            BFD grid = screen._configData.BfdList.Single();
            new FIAdvGridControl(screen).GetDevExpTransGridControl(grid, (TransDevExpGridControl)grid.DevExpGC, screen);
            return (screen, grid);
        }
    }
}
