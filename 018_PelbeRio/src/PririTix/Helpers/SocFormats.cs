using CalroVio.Enums;

namespace PririTix.Helpers
{
    /// <summary>
    /// Menu item ids of the share screens (as SocietiesERPMenuEnums numbers them).
    /// </summary>
    public enum SocFormats
    {
        ADDITIONAL_SHARES = (int)SocietiesERPMenuEnums.AdditionalShares,
        SHARE_Transfers = (int)SocietiesERPMenuEnums.ShareTransfers,
        SHARE_WITHDRAWAL = (int)SocietiesERPMenuEnums.ShareWithdrawals
    }
}
