namespace PelbeRio.Transactions
{
    /// <summary>
    /// Addresses of the body grids on the job card screens; the member names are the addresses
    /// (through ToString).
    /// </summary>
    public enum BTabs
    {
        Products, Labour
    }
}
