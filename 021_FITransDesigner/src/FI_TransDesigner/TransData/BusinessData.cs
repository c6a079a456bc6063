/*
 * Declares two field-only classes: one carries ids and flags for editing, reprinting or viewing a
 * transaction, the other a GST flag and a transaction type.
 */
namespace FI_TransDesigner.TransData
{
    public class EditTransDetails
    {
        public long _EditTransId;
        public long _ReprintTransId;
        public long _ViewTransId;
        public string EditCatogery;        
        public bool IsEinv;
        public long _AuthUserId;
        public long _DelAuthUserId;
        public bool MobAppNotifications;

    }
    public class GSTTransDetails
    {
        public bool _IsGSTTrans;
        public int _TransType;
    }

}
