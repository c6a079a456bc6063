namespace CalveRel.MasterData
{
    /// <summary>
    /// The GroupId a product search sends in its GroupData filter: inventory products (1) or
    /// non-inventory products and services (0), as the IsInventory flag of an item.
    /// </summary>
    public enum ProductType
    {
        _NonInventory = 0,
        _Inventory = 1
    }
}
