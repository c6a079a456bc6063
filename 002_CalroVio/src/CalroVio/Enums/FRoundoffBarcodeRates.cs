/*
 * Numbers five choices 1 to 5, and None is 5, not 0, so the default value zero matches no member.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum FRoundoffBarcodeRates
    {
        [Description("Nearest Ten")]
        NearestTen = 1,

        [Description("Nearest Five")]
        NearestFive = 2,

        [Description("Nearest Nine")]
        NearestNine = 3,

        [Description("Nearest Rupee")]
        NearestRupee = 4,

        [Description("None")]
        None = 5
    }
}
