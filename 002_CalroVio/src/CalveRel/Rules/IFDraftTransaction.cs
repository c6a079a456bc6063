/*
 * Declares the draft save, print and list operations; save and print each take a voucher method.
 */
namespace CalveRel.Rules
{
    public interface IFDraftTransaction
    {
        int DraftSaveTransaction(int voucherMethod);
        bool DraftPrintTransaction(int voucherMethod);
        int ShowDraftsTransaction();
    }
}
