namespace CalroVio.Enums
{
    /// <summary>
    /// Lets <c>using static CalroVio.Enums.ErrorStatement;</c> compile; its users name no member of it.
    /// </summary>
    public static class ErrorStatement
    {
    }
}
