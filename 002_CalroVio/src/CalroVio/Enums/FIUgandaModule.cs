/*
 * Gives six members fixed, widely gapped numbers with display text in Description attributes;
 * zero, the type's default value, matches no member.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum FIUgandaModule
    {
        [Description("FI Accounting")]
        FIAccounting = 10,

        [Description("CYRAREL")]
        CYRAREL = 19,

        [Description("CYRAREL + FI Finance")]
        FENLATROFinance = 20,

        [Description("FI Jewellery")]
        FIJewellery = 96,

        [Description("FI Jewellery + FI Accounting")]
        FIJewelleryFIAccounting = 97,

        [Description("FI Finance")]
        FIFinance = 99
    }
}
