namespace CalroVio.Enums
{
    /// <summary>
    /// Lets <c>using static CalroVio.Enums.Enums;</c> compile. The enums themselves stay at namespace
    /// level in CalroVio.Enums (one type each, so values keep one identity); <c>Enums.X</c> in files
    /// outside this namespace reaches them through the project-wide alias <c>Enums</c> =
    /// namespace CalroVio.Enums (see the README).
    /// </summary>
    public static partial class Enums
    {
    }
}
