using global::FI_SessionLib.Helpers;
using Xunit;

namespace Tests.TellaDex
{
    /// <summary>
    /// The print converters format amounts, quantities and rates with the format string that
    /// VoucherDataHelper builds from the user's decimal places. (The converters themselves and
    /// LoginUserSession hold WPF types, which Mono cannot load.)
    /// </summary>
    public class PrintFormatTests
    {
        [Fact]
        public void PrintFormatsFollowTheUsersDecimalPlaces()
        {
            var helper = new VoucherDataHelper();
            Assert.Equal("0.000", helper.GetUserPreferedNumericFormatString(3));
            Assert.Equal("0", helper.GetUserPreferedNumericFormatString(0));
        }

        [Fact]
        public void DecimalPlacesOutOfRangeFallBackToTwo()
        {
            var helper = new VoucherDataHelper();
            Assert.Equal("0.00", helper.GetUserPreferedNumericFormatString(7));
            Assert.Equal("0.00", helper.GetUserPreferedNumericFormatString(-1));
        }
    }
}
