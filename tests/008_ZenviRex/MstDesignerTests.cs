using CalveRel.Constants;
using LanvaTo.Masters;
using System.Collections.Generic;
using Xunit;
using ZenviRex.Helpers;
using ZenviRex.MastersData;

namespace Tests.ZenviRex
{
    /// <summary>
    /// A master's column whose design names its data type under another name is saved in the form
    /// of the member the name means (ModifyMastersUC.SaveMaster runs FMstViewModel.GetMstSaveQuery).
    /// </summary>
    public class MstDesignerTests
    {
        [Fact]
        public void A_masters_column_named_under_another_name_is_saved_as_the_member_it_means()
        {
            // Entry (the party's price list) means Combo: the chosen price list's Id is saved.
            FMstColumnPropertiesData priceList = new MstPriceList(1, "H1").colData;
            FMstFeaturesData config = new FMstFeaturesData();
            config._headerData = new FMstDynamicData(new Dictionary<string, FMstValuesData>
            {
                ["Name"] = new FMstValuesData { DataType = "String", TValue = "Party" },
                ["ParentId"] = new FMstValuesData { DataType = "Combo", TValue = new CommonMstData { Id = 5 } },
                [priceList.ColumnName] = new FMstValuesData { DataType = priceList.DataType, TValue = new CommonMstData { Id = 42, Name = "Retail" } },
            });
            config.HeaderColsList.Add(priceList);

            string query = new FMstViewModel().GetMstSaveQuery(500, config, 1001);

            Assert.Contains("Insert into dbo.MstPartyPreferences(MstId,PriceListId) Values(500,42)", query);
        }
    }
}
