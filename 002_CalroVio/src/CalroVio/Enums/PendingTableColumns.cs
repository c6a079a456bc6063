/*
 * Names pending-table columns with implicit values, PendingId at 0 through PendingToBranch at 13.
 * PendingBase through PendingToBranch take 10 to 13.
 */
namespace CalroVio.Enums
{
    public enum PendingTableColumns
    {
        PendingId,
        RNo,
        MenuItemId,
        TransId,
        PendingTypeId,
        PendingBranchId,
        PendingBaseId,
        PendingItemId,
        PendingValue,
        PendingToBranchId,

        // Named by callers in the other parts.
        PendingBase,
        PendingBranch,
        PendingItem,
        PendingToBranch
    }
}
