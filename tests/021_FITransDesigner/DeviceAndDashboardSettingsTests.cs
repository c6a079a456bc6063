/*
 * Checks two static helpers of ZRADeviceInitilazation against JSON answers written in place.
 * InitialisedData turns the answer's data.info object into one XElement row. CodeRows flattens the
 * dtlList of every class in data.clsList into rows, each tagged with its class code.
 */
using System.Linq;
using System.Xml.Linq;
using global::JalveRio.Views;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// The ZRA device initialisation keeps the device's answer as its initialised row and lists its
    /// codes one per row.
    /// </summary>
    public class DeviceAndDashboardSettingsTests
    {
        [Fact]
        public void The_device_answer_becomes_the_initialised_row_with_missing_fields_empty()
        {
            XElement row = ZRADeviceInitilazation.InitialisedData(JObject.Parse("{\"resultCd\":\"000\",\"data\":{\"info\":{\"tin\":\"1002\",\"bhfId\":\"00\",\"sdcId\":\"SDC1\"}}}"));

            Assert.Equal("1002", (string)row.Attribute("tin"));
            Assert.Equal("00", (string)row.Attribute("bhfId"));
            Assert.Equal("SDC1", (string)row.Attribute("sdcId"));
            // mrcNo is absent from the answer, yet the row still has the attribute with an empty
            // value. The count check below shows every name in InitialisedColumns becomes an
            // attribute whether the answer holds it or not.
            Assert.Equal(string.Empty, (string)row.Attribute("mrcNo"));
            Assert.Equal(ZRADeviceInitilazation.InitialisedColumns.Length, row.Attributes().Count());
        }

        [Fact]
        public void Each_standard_code_is_a_row_carrying_its_class()
        {
            var rows = ZRADeviceInitilazation.CodeRows(JObject.Parse("{\"data\":{\"clsList\":[{\"cdCls\":\"04\",\"cdClsNm\":\"Taxation Type\",\"dtlList\":[{\"cd\":\"A\",\"cdNm\":\"Standard\"},{\"cd\":\"B\",\"cdNm\":\"Zero\"}]}]}}")).ToList();

            Assert.Equal(new[] { "A", "B" }, rows.Select(x => (string)x["cd"]).ToArray());
            // Both details sit under the one class 04, so each row carries that cdCls beside its
            // own cd.
            Assert.All(rows, x => Assert.Equal("04", (string)x["cdCls"]));
        }
    }
}
