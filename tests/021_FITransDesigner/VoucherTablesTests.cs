using System.Collections.Generic;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// The tables a voucher's cancel clears, as the scripts create them (the cancel deletes from
    /// each table of its list by TransId).
    /// </summary>
    public class VoucherTablesTests
    {
        [Fact]
        public void A_cancel_of_a_screen_with_pending_and_set_off_rules_clears_Pending_and_PendingSetoff()
        {
            var rules = new ScreenLevelFunctionalityData(0) { address = FTabs.B1.ToString() };
            rules._screenLevelPendingsList.Add(new TransPendingsData(0));
            rules._screenLevelPendingsSetoffList.Add(new TransPendingsSettoffData(0));
            var screen = default(FTransFeaturesData) with { HeaderColsList = new List<TransColumnPropertiesData>(), BfdList = new List<BFD>() };

            string[] tables = new FTransCancelHelper().TablesList(screen, new List<ScreenLevelFunctionalityData> { rules });

            Assert.Equal(new[] { FTables.Pending.ToString(), FTables.PendingSetoff.ToString() }, tables);
        }
    }
}
