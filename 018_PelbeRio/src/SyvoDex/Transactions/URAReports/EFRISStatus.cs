/*
 * Pending is 0, so a default or unset value reads as Pending.
 */
namespace SyvoDex.Transactions.URAReports
{
    public enum EFRISStatus
    {
        Pending = 0,

        Uploaded = 1,
    }
}
