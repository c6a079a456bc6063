/*
 * Checks the SQL that LandevelQueryHelper builds when a barcode is generated. There is a master
 * insert with the barcode's attributes taken from a header row, a series insert holding the prefix
 * and the serial number, and a master update for a barcode line. Each statement is compared as
 * text, by exact match or by a fragment.
 */
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// A barcode the stock builder generates: its master row and its series row (prefix and
    /// serial), which the next generation's GetMaxBN reads back as MAX(BN) where BS is the prefix.
    /// </summary>
    public class BarcodeGenerationTests
    {
        /// <summary>
        /// Barcode id 7 and product 5 are the first values of the master insert, and the same id 7
        /// keys the series row.
        /// </summary>
        [Fact]
        public void A_generated_barcode_writes_its_master_attributes_and_its_series_under_the_tables_columns()
        {
            var queries = new LandevelQueryHelper();
            // Only the brand, the pattern, the style number and the design number are given. Every
            // other attribute has to fall back to its default.
            FTransDynamicData row = TransRows.Data(("HBrandId", "Combo", new CommonMstData { Id = 8 }), ("HPatternId", "Combo", new CommonMstData { Id = 4 }),
                ("HStyleNo", "String", "ST-1"), ("HDesignNo", "String", "D-9"));

            // The date is written quoted in year-month-day form, and the creation time that
            // follows it is not asserted.
            string master = queries.LandevelBarcodeMstInsertForH(7, "CHE-SHI-42", 5, new System.DateTime(2026, 3, 5), row);
            string series = queries.InsertLandevelBarcodeSeries(7, "CHE-SHI-", "42");

            Assert.Contains("Insert into dbo.FBarcodeMst(BarcodeId,Barcode,ProductId,CreatedDateTime,CreatedTime,CreatedUserId,BrandId,CategoryId,SubCategoryId,TypeId,ColourId,SizeId,SubTypeId,FitId,FashionId,PatternId,PartNo,StyleNo,DesignNo,ExpiryDate) Values(7,'CHE-SHI-42',5,'2026-03-05',", master);
            // Combos that were not given become 0 and the missing PartNo becomes ''. The brand 8
            // and pattern 4 come from the combos' Ids. With no expiry date in the row, a fixed
            // fallback value is written.
            Assert.Contains(",8,0,0,0,0,0,0,0,0,4,'','ST-1','D-9','1800-01-01')", master);
            // The prefix is quoted as BS and the serial is written unquoted as the number BN.
            Assert.Equal("Insert into dbo.FBarcodeSeries(BarcodeId,BS,BN) Values(7,'CHE-SHI-',42)", series);
        }

        [Fact]
        public void A_barcode_line_without_an_expiry_date_updates_its_master_under_ExpiryDate()
        {
            // The row is empty, so the expiry date is missing and the fallback value is written.
            string query = new LandevelQueryHelper().LandevelBarcodeMstInsertForB(7, "CHE-SHI-42", 5, new System.DateTime(2026, 3, 5), TransRows.Data());

            // This statement is an update keyed by BarcodeId, not an insert, even though the
            // method's name says Insert.
            Assert.Contains(",ExpiryDate='1800-01-01'  Where BarcodeId =7", query);
        }
    }
}
