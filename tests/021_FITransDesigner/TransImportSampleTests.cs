/*
 * Round-trips an import configuration through a temporary workbook on disk. LandevelImportHelper
 * reads the configuration JSON against the screen's columns. GenerateSampleFileHelper writes the
 * sample sheets. ReadExcelFile then reads sheet B1 back, and the test compares its column names.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using global::CalveRel.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.Rules;
using global::FI_TransDesigner.TransData;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// A transaction screen's import sample file is the sheet the import reads (B1), with the
    /// columns of the screen's import configuration on its first row.
    /// </summary>
    public class TransImportSampleTests
    {
        private static TransColumnPropertiesData Column(string name) => new TransColumnPropertiesData { ColumnName = name };

        [Fact]
        public void The_import_reads_the_configured_columns_from_the_sample_file()
        {
            var configData = default(FTransFeaturesData) with
            {
                HeaderColsList = new List<TransColumnPropertiesData> { Column("Date"), Column("AccountId"), Column("Narration") },
                BfdList = new List<BFD> { default(BFD) with { address = "B1", bodyColsList = new List<TransColumnPropertiesData> { Column("Product"), Column("Qty") } } },
            };
            // Narration has neither IsHeader nor IsBody, and it is left out of the sheet. Date
            // (IsHeader) and AccountId (IsBody) both reach it, as do the two selected body
            // columns.
            ImportFeaturesData ifd = new LandevelImportHelper().GetImportFeaturesData(
                "{\"header\":[{\"ColumnName\":\"Date\",\"IsHeader\":true},{\"ColumnName\":\"AccountId\",\"IsBody\":true},{\"ColumnName\":\"Narration\"}]," +
                "\"body\":[{\"ColumnName\":\"Product\",\"Select\":true},{\"ColumnName\":\"Qty\",\"Select\":true}]}", configData);
            // A random file name in the temp folder keeps parallel runs apart.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            try
            {
                GenerateSampleFileHelper.WriteSampleWorkbook(file, GenerateSampleFileHelper.ImportSampleSheets(ifd));

                DataTable sheet = new LandevelImportHelper().ReadExcelFile("B1", file);

                // Header columns come first, then the body columns, each group in configuration
                // order.
                Assert.Equal(new[] { "Date", "AccountId", "Product", "Qty" }, sheet.Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToArray());
            }
            finally
            {
                // The workbook is deleted even when an assertion fails.
                File.Delete(file);
            }
        }
    }
}
