namespace CalroVio.Enums
{
    /// <summary>
    /// Comparison operators with explicit values from 0 to 3.
    /// </summary>
    public enum FConditions
    {
        GreaterThan = 0,
        LessThan = 1,
        Equal = 2,
        NotEqual = 3
    }
}
