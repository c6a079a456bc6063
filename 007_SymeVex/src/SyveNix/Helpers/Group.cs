namespace SyveNix.Helpers
{
    /// <summary>
    /// The GroupId a product search sends in its GroupData filter: products (inventory, 1) or
    /// services (non-inventory, 0), the same values as CalveRel.MasterData.ProductType.
    /// </summary>
    public enum Group
    {
        only_Services = 0,
        only_Products = 1
    }
}
