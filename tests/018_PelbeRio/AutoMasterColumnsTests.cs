using System.Linq;
using global::FI_SessionLib.Constants;
using global::PelbeRio.Masters;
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
    }
}
