/*
 * Declares one EFRIS viewing operation that returns a bool and takes a menu item id and a
 * transaction id.
 */
namespace CalveRel.Rules
{
    public interface ITransEFRIS
    {
        bool ViewTransactionEFRIS(int menuItemId, string transId, string vs, int vn);
    }
}
