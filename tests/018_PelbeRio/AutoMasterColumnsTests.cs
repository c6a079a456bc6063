using System.Collections.Generic;
using System.Linq;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::PelbeRio.Masters;
using global::ZenviRex.Helpers;
using global::ZenviRex.MastersData;
using Xunit;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The automobile masters' columns by menu row (MstScreenConfigData, as each automobile master
    /// screen asks for its design).
    /// </summary>
    public class AutoMasterColumnsTests
    {
        [Fact]
        public void The_service_executives_row_takes_the_service_executives_columns()
        {
            FMstFeaturesData config = new MstScreenConfigData().GetMastersColumns(new LandevelMenuItemData { MenuItemId = 1958 }, new FMstFeaturesData(0), null, 1958);

            Assert.Equal(new[] { "Name", "ParentId", "Code", "Description", "CommissionPercentage" }, config.HeaderColsList.Select(x => x.ColumnName));
            Assert.Equal(1958, config.HeaderColsList[1].MstTypeGroup.Id);
        }

        /// <summary>
        /// The vehicle master's insurance policy number (MstCRMInfo.InsurancePolicyNo, nvarchar) is saved
        /// as the text entered, letters and dashes included, by the save query of the master screen.
        /// </summary>
        [Fact]
        public void The_vehicle_master_saves_the_insurance_policy_number_as_entered()
        {
            int vehicle = (int)MstTypeId.Vehicle;
            FMstFeaturesData config = new MstScreenConfigData().GetMastersColumns(new LandevelMenuItemData { MenuItemId = vehicle }, new FMstFeaturesData(0), null, vehicle);
            FMstColumnPropertiesData policy = config.HeaderColsList.Single(x => x.ColumnName == "InsurancePolicyNo");
            config._headerData = new FMstDynamicData(new Dictionary<string, FMstValuesData>
            {
                ["Name"] = new FMstValuesData { DataType = "String", TValue = "KA01AB1234" },
                ["ParentId"] = new FMstValuesData { DataType = "Combo", TValue = new CommonMstData { Id = 5 } },
                [policy.ColumnName] = new FMstValuesData { DataType = policy.DataType, TValue = "PN-778/23" },
            });

            string query = new FMstViewModel().GetMstSaveQuery(500, config, vehicle);

            Assert.Contains("N'PN-778/23'", query);
        }
    }
}
