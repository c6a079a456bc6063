/*
 * Numbers five members 0 to 4 implicitly, and each carries the same Description text, Feature, so
 * only the name tells them apart.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum FeatureNames
    {
        [Description("Feature")]
        EnableWSP,

        [Description("Feature")]
        EnableToken,

        [Description("Feature")]
        EnableExpiryDate,

        [Description("Feature")]
        EnableOSP,

        [Description("Feature")]
        EnablePartyWiseBarcodePriceType
    }
}
