using System.Collections.Generic;
using System.Linq;
using global::CalveRel.Constants;
using global::FI_TransDesigner.TransData;
using global::GalveFen.Transactions.Reports;
using Xunit;

namespace Tests.WelroLor
{
    /// <summary>
    /// The invalid tax data grids of the GSTR-1 and GSTR-2 checks (GSTR1ValidateDesign,
    /// GSTR2ValidateDesign), whose rows the upload validation screens fill under "Qty" and "AV".
    /// </summary>
    public class GSTRValidateColumnsTests
    {
        [Fact]
        public void The_invalid_tax_data_grids_show_the_assessable_value_apart_from_the_quantity()
        {
            foreach (FTransFeaturesData design in new[]
            {
                new GSTR1ValidateDesign(null).GetSystemDefinedColumns(new FTransFeaturesData()),
                new GSTR2ValidateDesign(null).GetSystemDefinedColumns(new FTransFeaturesData()),
            })
            {
                List<TransColumnPropertiesData> columns = design.BfdList.Single(x => x.bodyColsList.Any(c => c.Caption == "AV")).bodyColsList;

                Assert.Equal("Qty", columns.Single(c => c.Caption == "Qty").ColumnName);
                Assert.Equal("AV", columns.Single(c => c.Caption == "AV").ColumnName);
            }
        }
    }
}
