/*
 * Builds an FMstFeaturesData by hand and inspects the SQL text that FMstViewModel.GetMstSaveQuery
 * returns for new master id 500 and type 1001. The header values are keyed by column name, and the
 * HeaderColsList entries map some columns to another table. The first test checks the values of
 * the main insert and that a mapped column reaches its table. The second checks that columns
 * linked under other header columns are written as well.
 */
using CalveRel.Constants;
using System.Collections.Generic;
using Xunit;
using ZenviRex.Helpers;
using ZenviRex.MastersData;

namespace Tests.ZenviRex
{
    /// <summary>
    /// The query by which a master screen saves a new master (ModifyMastersUC.SaveMaster runs
    /// FMstViewModel.GetMstSaveQuery on its form's values).
    /// </summary>
    public class MstSaveTests
    {
        [Fact]
        public void SaveQueryInsertsTheMasterAndItsMappedHeaderValues()
        {
            FMstFeaturesData config = new FMstFeaturesData();
            config._headerData = new FMstDynamicData(new Dictionary<string, FMstValuesData>
            {
                ["Name"] = new FMstValuesData { DataType = "String", TValue = " Cash's " },
                ["ParentId"] = new FMstValuesData { DataType = "Combo", TValue = new CommonMstData { Id = 5 } },
                ["Code"] = new FMstValuesData { DataType = "String", TValue = "C1" },
                ["Description"] = new FMstValuesData { DataType = "String", TValue = "D" },
                ["City"] = new FMstValuesData { DataType = "String", TValue = "Pune" },
            });
            // Only City is mapped to a table column, MstAddress.City. Name, ParentId, Code and
            // Description have no column entry.
            config.HeaderColsList.Add(new FMstColumnPropertiesData { ColumnName = "City", TableName = "MstAddress", TableColumnName = "City" });

            // In the expected insert, 500 is the first value and 1001 comes after the escaped
            // name. The 5 that follows is taken from the Combo's CommonMstData Id.
            string query = new FMstViewModel().GetMstSaveQuery(500, config, 1001);

            // The name is trimmed and its quote doubled; types below 1100 take the common role 101.
            Assert.Contains("Insert into dbo.Mst values(500,N'Cash''s',1001,5,N'C1',N'D',0,0,101,", query);
            // Only the table name and the value are searched for, so the exact form of the
            // MstAddress statement is not fixed.
            Assert.Contains("MstAddress", query);
            Assert.Contains("Pune", query);
        }

        [Fact]
        public void SaveQueryTakesTheLinkedColumnsOfEveryHeaderColumn()
        {
            FMstFeaturesData config = new FMstFeaturesData();
            config._headerData = new FMstDynamicData(new Dictionary<string, FMstValuesData>
            {
                ["Name"] = new FMstValuesData { DataType = "String", TValue = "Cash" },
                ["ParentId"] = new FMstValuesData { DataType = "Combo", TValue = new CommonMstData { Id = 5 } },
                ["City"] = new FMstValuesData { DataType = "String", TValue = "Pune" },
                ["Area"] = new FMstValuesData { DataType = "String", TValue = "Kothrud" },
                ["Pin"] = new FMstValuesData { DataType = "String", TValue = "411038" },
            });
            config.HeaderColsList.Add(new FMstColumnPropertiesData { ColumnName = "City", TableName = "MstAddress", TableColumnName = "City" });
            // Name and Code get no table of their own, and each carries one linked column bound
            // for MstAddress.
            FMstColumnPropertiesData name = new FMstColumnPropertiesData { ColumnName = "Name", TableName = string.Empty };
            name.LinkedColumnsList.Add(new FMstColumnPropertiesData { ColumnName = "Area", TableName = "MstAddress", TableColumnName = "Area" });
            config.HeaderColsList.Add(name);
            FMstColumnPropertiesData code = new FMstColumnPropertiesData { ColumnName = "Code", TableName = string.Empty };
            code.LinkedColumnsList.Add(new FMstColumnPropertiesData { ColumnName = "Pin", TableName = "MstAddress", TableColumnName = "Pin" });
            config.HeaderColsList.Add(code);

            string query = new FMstViewModel().GetMstSaveQuery(500, config, 1001);

            // Area hangs under Name and Pin hangs under Code, and both values have to appear.
            Assert.Contains("Kothrud", query);
            Assert.Contains("411038", query);
        }
    }
}
