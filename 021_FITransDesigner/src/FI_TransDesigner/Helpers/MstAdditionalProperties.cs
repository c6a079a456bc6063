namespace CalveRel.Constants
{
    /// <summary>
    /// Data type names of a master's additional properties that the designer converts
    /// (FIDevExpHelper.GetMstPropDataType); the master columns name an integer "Int".
    /// </summary>
    public static class MstAdditionalProperties
    {
        public const string Int = "Int";
    }
}
