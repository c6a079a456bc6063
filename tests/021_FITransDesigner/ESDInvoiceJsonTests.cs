using FI_TransDesigner.Helpers;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// The item lines of the invoice JSON sent to the fiscal device (ESDJSONPrepHelper), which
    /// FATrnManager wraps in braces, one item an object.
    /// </summary>
    public class ESDInvoiceJsonTests
    {
        [Fact]
        public void A_product_name_with_a_quote_stays_in_its_field()
        {
            string item = "{" + new ESDJSONPrepHelper().PrepareBodyScript(1, "Pipe 1/2\" PVC", "8901", 2, 50, 100, "A", 0, false, 0, 1) + "}";

            JObject parsed = JObject.Parse(item);

            Assert.Equal("Pipe 1/2\" PVC", (string)parsed["Description"]);
            Assert.Equal("8901", (string)parsed["Barcode"]);
        }
    }
}
