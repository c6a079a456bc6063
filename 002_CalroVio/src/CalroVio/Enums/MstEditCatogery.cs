/*
 * Declares a three-value enum whose members default to underlying values 0, 1 and 2.
 */
namespace CalroVio.Enums
{
    public enum MstEditCatogery
    {
        Financial,
        Inventory,
        InventoryFinancial
    }
}
