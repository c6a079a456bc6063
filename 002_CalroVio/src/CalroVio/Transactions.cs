namespace CalroVio
{
    /// <summary>
    /// Lets <c>using static CalroVio.Transactions;</c> compile; its users name no member of it.
    /// </summary>
    public static class Transactions
    {
    }
}
