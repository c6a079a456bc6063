/*
 * Tests JSONHelper, which shapes dictionaries and objects into the JSON sent to the database. The
 * tests cover quoting of text values, the edata/vdata and hdata/mdata/bdata layouts, and reading a
 * JSON object back into a dictionary. Each test makes its own helper and checks only the returned
 * values.
 */
using BelveLin.Helpers;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests.FIDataLib
{
    /// <summary>JSON shaping of the voucher data the screens send to the database.</summary>
    public class JSONHelperTests
    {
        [Fact]
        public void GetDictList_DoublesQuotesInTextValuesForSql()
        {
            var dict = new Dictionary<string, object> { { "Name", "O'Brien's" }, { "Qty", 5 } };

            var result = new JSONHelper().GetDictList(dict);

            // Each single quote in text is doubled, so "O'Brien's" becomes "O''Brien''s", while
            // the integer 5 comes back unchanged.
            Assert.Equal("O''Brien''s", result["Name"]);
            Assert.Equal(5, result["Qty"]);
        }

        [Fact]
        public void GetDictList_KeepsAnEmptyValueBesideQuotedText()
        {
            var dict = new Dictionary<string, object> { { "ColumnName", "Narration" }, { "Value", null }, { "TabName", "B'1" } };

            var result = new JSONHelper().GetDictList(dict);

            // A null value stays null and does not stop the next text value from being quoted.
            Assert.Null(result["Value"]);
            Assert.Equal("B''1", result["TabName"]);
        }

        [Fact]
        public void MergeWithMainQuery_PutsHeaderUnderEdataAndRowsUnderVdata()
        {
            var json = new JSONHelper();
            JObject main = json.GetMainRootJSON(new Dictionary<string, object> { { "TransId", 12 } });
            var rows = new List<Dictionary<string, object>>
            {
                new Dictionary<string, object> { { "Product", "A" } },
                new Dictionary<string, object> { { "Product", "B" } },
            };

            JObject merged = JObject.Parse(json.MergeWithMainQuery(rows, main));

            // The header dictionary sits under edata, and the row list becomes the vdata array in
            // list order.
            Assert.Equal(12, (int)merged["edata"]["TransId"]);
            Assert.Equal(new[] { "A", "B" }, ((JArray)merged["vdata"]).Select(x => (string)x["Product"]));
        }

        [Fact]
        public void SaveESDTransData_ReadsEveryTopLevelProperty_AndNothingFromNull()
        {
            var json = new JSONHelper();

            var data = json.SaveESDTransData("{\"InvoiceNo\":\"INV1\",\"Total\":10.5}");

            // Keys follow the order of the top-level properties, and values come back as JSON
            // tokens; a JSON null gives an empty dictionary.
            Assert.Equal(new[] { "InvoiceNo", "Total" }, data.Keys);
            Assert.Equal("INV1", (string)(JToken)data["InvoiceNo"]);
            Assert.Empty(json.SaveESDTransData("null"));
        }

        [Fact]
        public void MergeJObjects_JoinsHeaderAndBodyBesideEmptyMdata()
        {
            var json = new JSONHelper();
            object header = json.GetJObject(new { hdata = new { BranchId = 3 } });
            object body = json.GetJObject(new { bdata = new[] { new { Qty = 2 } } });

            var merged = (JObject)json.MergeJObjects(header, body);

            // The merged object holds an empty mdata beside the hdata and bdata properties of the
            // two inputs.
            Assert.Empty((JObject)merged["mdata"]);
            Assert.Equal(3, (int)merged["hdata"]["BranchId"]);
            Assert.Equal(2, (int)merged["bdata"][0]["Qty"]);
        }
    }
}
