namespace LanvaTo.Masters.Helpers
{
    /// <summary>
    /// The menu items whose masters get automatic codes (MstCodeHelper), with the ids that the
    /// menu scripts insert for them.
    /// </summary>
    public enum MenuItems
    {
        Customers = 1003,
        Suppliers = 1004,
        Products = 1119
    }
}
