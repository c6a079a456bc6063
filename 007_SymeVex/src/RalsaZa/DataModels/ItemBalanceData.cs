/*
 * Plain holder of one balance figure with its item, branch, location and storage bin ids, as
 * public fields with no change notification.
 */
namespace RalsaZa.DataModels
{
    public class ItemBalanceData
    {
        public long MstId;
        public long BranchId;
        public long LocationId;
        public long StorageBinId;
        public decimal Balance;
        public ItemBalanceData()
        {

        }
    }
}
