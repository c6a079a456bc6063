using CalroVio.Enums;

namespace LanvaTo.Masters
{
    /// <summary>
    /// The master types whose layouts differ in the agents' design: customers, suppliers and
    /// salesmen.
    /// </summary>
    public enum MasterModels
    {
        FCustomer = MstTypeId.CustomerAccounts,
        FSupplier = MstTypeId.SupplierAccounts,
        FSalesMan = MstTypeId.SalesMan
    }
}
