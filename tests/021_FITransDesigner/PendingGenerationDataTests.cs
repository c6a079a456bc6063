using System.Data;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// A user transaction's pending setup read from its stored generation JSON
    /// (UserTransHelper.GetCustomPendingGenerationData, as FApplyScreenConfigHelper reads each row).
    /// </summary>
    public class PendingGenerationDataTests
    {
        [Fact]
        public void Pending_columns_are_read_when_the_json_has_no_main_root()
        {
            var table = new DataTable();
            table.Columns.Add("GenerationData");
            table.Rows.Add("{\"PendingsData\":[{\"ColumnName\":\"PendingValue\",\"Value\":\"Amount\",\"TabName\":\"B1\"}]}");

            TransPendingsData data = new UserTransHelper().GetCustomPendingGenerationData(table.Rows[0], new TransPendingsData(0));

            Assert.Equal("Amount", data.PendingValue);
            Assert.Equal("B1", data.PendingValueAddress);
        }
    }
}
