/*
 * Checks that the gold loan screen's non-public CalLoanSan sets the header's LoanSanctioner from
 * the header's RatePerGram and the NetWeight of every row in the B3 grid. Screen<T> gives a screen
 * with only its configuration data set, and the test calls the method by reflection and then reads
 * the header back.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using global::CalroVio.Enums;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::PririTix;
using global::PririTix.Helpers;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The transaction screens as their menus open them, with the helpers they declare without
    /// new (SocERPCalculationHelper). Mono can't build the screens, so only their fields are set.
    /// </summary>
    public class TransScreenHelpersTests
    {
        private static T Screen<T>(FTransFeaturesData configData) where T : LandevelBaseTrans
        {
            // GetUninitializedObject runs no constructor, so every field but _configData keeps its
            // default, and the method under test can use only that data.
            var screen = (T)FormatterServices.GetUninitializedObject(typeof(T));
            screen._configData = configData;
            return screen;
        }

        [Fact]
        public void A_gold_loan_is_sanctioned_on_the_net_weight_of_all_its_ornaments()
        {
            var screen = Screen<Soc_LoansUC>(default(FTransFeaturesData) with
            {
                _headerData = Row(Amount(SocERPCols.RatePerGram, 4500), Amount(SocERPCols.LoanSanctioner, 0)),
                BfdList = new List<BFD> { Grid(FTabs.B3.ToString(), null, Row(Amount(SocERPCols.NetWeight, 12.5m)), Row(Amount(SocERPCols.NetWeight, 7.5m))) },
            });

            typeof(Soc_LoansUC).GetMethod("CalLoanSan", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, null);

            // (12.5 + 7.5) × 4500 = 90000, which also shows that the zero placed in LoanSanctioner
            // is overwritten.
            Assert.Equal(90000m, screen._configData._headerData.GetDecimalTValue(SocERPCols.LoanSanctioner.ToString()));
        }
    }
}
