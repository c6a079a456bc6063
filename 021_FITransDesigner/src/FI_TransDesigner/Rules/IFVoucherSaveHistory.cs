/*
 * Contract for recording a voucher save from query, transaction id, menu item id and voucher
 * method.
 */
namespace FI_TransDesigner.Rules
{
    public interface IFVoucherSaveHistory
    {
        void VoucherSaveHistory(string query, long transId, int menuItemId, string voucherMethod);
    }
}
