namespace WelroLor.Transactions
{
    /// <summary>
    /// Default voucher series of a screen: a design sets configData.DefaultVS to the member's name
    /// (ToString()), and the screen's voucher series falls back to it. The designs of these parts
    /// also write it as VoucherSub, VocSegments, VS, ValueSets, VoucherSource, FTransVoucherNames,
    /// AccERPVoucherSeries, AutoSR_VoucherSeries, VchSubType, VSEnum, VerticalSplitter, FVisualStates
    /// and Procurements (aliases in GlobalAliases.cs).
    /// </summary>
    public enum FTVoucherSubType
    {
        CS,
        PVWI,
        FYE,
        BIC,
        SA,
        ST,
        TR,
        Ex,
        SO,
        DLR,
        SC,
        VBC,
        STB,
        TP,
        SRB,
        PIAC,
        PQ,
    }
}
