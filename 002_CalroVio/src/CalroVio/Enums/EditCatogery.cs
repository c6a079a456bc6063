namespace CalroVio.Enums
{
    /// <summary>
    /// Values 0 to 2; InventoryFinancial is its own value, not a combination of the other two.
    /// </summary>
    public enum EditCatogery
    {
        Financial = 0,
        Inventory = 1,
        InventoryFinancial = 2
    }
}
