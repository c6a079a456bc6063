namespace BrasaVio.General
{
    /// <summary>
    /// Lets <c>using static BrasaVio.General.FMCGFunctions;</c> (the FMCG designs) compile; its users
    /// name no member of it.
    /// </summary>
    public static class FMCGFunctions
    {
    }
}
