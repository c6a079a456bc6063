/*
 * Names three ways of rounding set prices to whole rupees, numbered from 1, so a default zero
 * matches none of them.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum RoundoffTypeForSetPrices
    {
        [Description("Nearest Rupee")]
        NearestRupee = 1,

        [Description("Nearest Next Rupee")]
        NearestNextRupee = 2,

        [Description("Lowest Rupee")]
        LowestRupee = 3
    }
}
