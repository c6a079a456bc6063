namespace FI_CommonOprnsLib.Helpers
{
    /// <summary>
    /// Lets <c>using static FI_CommonOprnsLib.Helpers.FCommonOprnsHelper;</c> (018 BrasaVio) compile;
    /// its users name no member of it.
    /// </summary>
    public static class FCommonOprnsHelper
    {
    }
}
