using System.Linq;
using System.Xml.Linq;
using FI_TransDesigner.OtherWindows;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// A voucher saved as a draft: its insert statements turned into the XML the draft keeps
    /// (DraftsHelper.ConvertInsertQueryToXElement), one element a row and one attribute a column.
    /// </summary>
    public class DraftsTests
    {
        [Fact]
        public void A_text_value_holding_a_parenthesis_keeps_its_row_whole()
        {
            XElement body = new DraftsHelper().ConvertInsertQueryToXElement(
                "Insert into dbo.FBody (Remarks,Qty) Values(N'Bag (large)',2),(N'Box',3)", "BodyData");

            Assert.NotNull(body);
            XElement[] rows = body.Element("FBody").Elements("FBodyData").ToArray();
            Assert.Equal(2, rows.Length);
            Assert.Equal("N'Bag (large)'", (string)rows[0].Attribute("Remarks"));
            Assert.Equal("2", (string)rows[0].Attribute("Qty"));
            Assert.Equal("3", (string)rows[1].Attribute("Qty"));
        }
    }
}
