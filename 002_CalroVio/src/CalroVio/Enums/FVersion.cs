/*
 * Gives members fixed numbers, with several names sharing one value: V3 and Version3 equal
 * Ultimate at 3, V5 and Version5 equal InfinityERP at 5, and Version1 equals Standared at 1. Each
 * of these carries the same Description as the member it equals.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum FVersion
    {
        [Description("Standared")]
        Standared = 1,

        [Description("Ultimate")]
        Ultimate = 3,

        [Description("InfinityERP")]
        InfinityERP = 5,

        // Named by the setup and release-update parts.
        VersionE,
        /// <summary>
        /// VersionE follows InfinityERP and so is 6, and this member is 7; the explicit values from
        /// Accounting run 8 to 30, above them. Version2, 2, has no Description.
        /// </summary>
        Professional_Cloud_Classic,
        [Description("Ultimate")]
        V3 = 3,
        [Description("InfinityERP")]
        V5 = 5,
        [Description("Standared")]
        Version1 = 1,
        Version2 = 2,
        [Description("Ultimate")]
        Version3 = 3,
        [Description("InfinityERP")]
        Version5 = 5,
        // Named by callers in the other parts.
        Accounting = 8,
        Base = 9,
        FMulti = 10,
        GALBEVIK = 11,
        LightVersion = 12,
        Lite = 13,
        Loyalty = 14,
        mStocks = 15,
        Old = 16,
        One = 17,
        Rev_17_3 = 18,
        RMS = 19,
        Starter = 20,
        Three = 21,
        Two = 22,
        V1_0_0_1 = 23,
        V2020 = 24,
        Version2_0 = 25,
        Version3_0 = 26,
        Version_2 = 27,
        _1 = 28,
        StoreVersion = 29,
        FV2 = 30
    }
}
