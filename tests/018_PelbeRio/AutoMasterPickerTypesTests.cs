/*
 * Builds the configuration of the master screen for menu row 1942 through GetMastersColumns and
 * checks that its CustomerId and ColorId header columns carry master type groups 1003 and 1133.
 */
using System.Linq;
using global::FI_SessionLib.Constants;
using global::PelbeRio.Masters;
using global::ZenviRex.MastersData;
using Xunit;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The Vehicles master's (menu row 1942) pickers read the types their masters are saved under.
    /// </summary>
    public class AutoMasterPickerTypesTests
    {
        [Fact]
        public void The_vehicles_customer_picker_reads_the_customer_accounts_and_its_colour_picker_the_product_colours()
        {
            FMstFeaturesData config = new MstScreenConfigData().GetMastersColumns(new LandevelMenuItemData { MenuItemId = 1942 }, new FMstFeaturesData(0), null, 1942);

            // Single throws if the header has no CustomerId column or has more than one, so a
            // missing or duplicated column fails here as well as a wrong group.
            Assert.Equal(1003, config.HeaderColsList.Single(x => x.ColumnName == "CustomerId").MstTypeGroup.Id);
            Assert.Equal(1133, config.HeaderColsList.Single(x => x.ColumnName == "ColorId").MstTypeGroup.Id);
        }
    }
}
