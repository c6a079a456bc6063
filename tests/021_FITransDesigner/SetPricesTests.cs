/*
 * Runs Set Prices' Get Products button and two save helpers on a SetPricesUC built without its
 * constructor. Only the fields they read are set, by hand. The database is answered through
 * GetDataBaseResultHelper.Answer, a static hook that returns a table for the old price list's
 * query and null for anything else. Dispose resets that hook so it does not leak into other tests
 * of the collection. The order is: the button fills the grid, the test sets a new rate on the
 * single row, then BodyValidations and MstRatesSaveQuery read that row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Controls;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.SetPrices;
using FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// Set Prices (SetPricesUC, menu 1192): its Get Products button copies the old price list's
    /// latest rates onto the grid (SetPricesDesignUC's products grid, BodyTVC), whose rows the
    /// save's check (BodyValidations) and rates insert (MstRatesSaveQuery) read. Mono can't build
    /// the screen or its DevExpress grid, so only their fields are set; the grid's product and
    /// unit cells hold product 11 and unit 3 in their lists, where the designer finds an id before
    /// it asks dbo.Mst.
    /// </summary>
    [Collection("Cluster session")]
    public class SetPricesTests : IDisposable
    {
        public void Dispose()
        {
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = null;
        }

        [Fact]
        public void A_row_from_Get_Products_passes_the_check_and_its_rates_insert_gets_its_product_unit_and_new_rate()
        {
            // The body grid's address is the BodyTVC tab name, and every SP column below is
            // created at that address.
            string address = FTabs.BodyTVC.ToString();
            var columns = new List<TransColumnPropertiesData>
            {
                new SPFIProduct(0, address).colData, new SPBaseUnit(2, address).colData,
                new SPBCurrentUnitRate(3, address).colData, new SPBNewUnitRate(4, address).colData,
            };
            BFD grid = Grid(address, columns);
            // Each column's value holder carries its data type and master type group, keyed by
            // ColumnName.
            grid.dgBody._bodyDict = columns.ToDictionary(x => x.ColumnName, x => new FTransValuesData { DataType = x.DataType, MstTypeGroup = (int)x.MstTypeGroup.Id });
            grid.dgBody._bodyDict[columns[0].ColumnName].Element = new ComboBox { ItemsSource = new List<CommonMstData> { new CommonMstData { Id = 11, Name = "Soap" } } };
            grid.dgBody._bodyDict[columns[1].ColumnName].Element = new ComboBox { ItemsSource = new List<CommonMstData> { new CommonMstData { Id = 3, Name = "Nos" } } };
            // The footer is also a bare object, given an empty row so the screen has a footer to
            // read.
            grid.dgFooter = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            grid.dgFooter._footerData = Row();
            var screen = (SetPricesUC)FormatterServices.GetUninitializedObject(typeof(SetPricesUC));
            // Header: old price list 4, new price list 7 and the effective date; HeaderColsList
            // and the edit details are empty.
            screen._configData = default(FTransFeaturesData) with
            {
                _headerData = Row(Master(SetPricesCols.PriceListId, 4), Master(SetPricesCols.NewPriceListId, 7), (SetPricesCols.EffectiveDate.ToString(), "Date", new DateTime(2026, 3, 5))),
                HeaderColsList = new List<TransColumnPropertiesData>(), BfdList = new List<BFD> { grid }, _editTransDetails = new EditTransDetails(),
            };
            screen._viewModel = (FTransViewModel)FormatterServices.GetUninitializedObject(typeof(FTransViewModel));
            // This _transId, 15, is the TransId in the rates insert.
            screen._viewModel._transId = 15;
            var rates = new DataTable();
            // No type is given when the columns are added, so each is a string column.
            foreach (string column in new[] { "EffectiveFrom", "ProductId", "Unit", "BrandId", "CategoryId", "CurrentUnitRate", "CurrentMRP", "CurrentDicRate" })
            {
                rates.Columns.Add(column);
            }
            // One latest rate for product 11 in unit 3: current rate 100, MRP 120, no discount
            // rate.
            rates.Rows.Add(new DateTime(2026, 1, 1), 11, 3, 0, 0, 100, 120, 0);
            // Only a query containing 'set @PriceListId = 4' (the old price list) gets the table;
            // any other query gets null.
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = query => query.Contains("set @PriceListId = 4") ? rates : null;

            screen.ButtonProcess(null, new SPGetProducts(0, FTabs.H1.ToString()).colData, null);
            // Assert.Single shows Get Products added exactly one grid row for the one rate row.
            FTransDynamicData row = Assert.Single(new FIDevExpHelper().GetBodyDataSource(grid));
            // Sets the new unit rate to 110, as a user would in the grid.
            row.AssignKeyValue(SetPricesCols.NewUnitRate.ToString(), 110m);
            // Local helper that invokes a private instance method of SetPricesUC by name on the
            // same screen.
            object Run(string method, params object[] args) => typeof(SetPricesUC).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, args);

            Assert.True((bool)Run("BodyValidations"));
            // Traced: 1192 is the menu item passed in, 15 the transaction id, RNo 1 the first row,
            // 11 the product, 7 the new price list, then the header's effective date and the new
            // rate 110. MRP and DiscRate are 0 even though the table read an MRP of 120. The unit
            // is 3.
            Assert.Equal("Insert into dbo.MstRates (MenuItemId,TransId,RNo,MstId,PriceListId,EffectiveFrom,Rate,MRP,DiscRate, UnitId) Values ( 1192,15,1,11,7,'2026-03-05',110,0,0,3)",
                ((string)Run("MstRatesSaveQuery", 1192)).Trim());
        }
    }
}
