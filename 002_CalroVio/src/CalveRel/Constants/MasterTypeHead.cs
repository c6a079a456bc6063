namespace CalveRel.Constants
{
    /// <summary>
    /// Master type heads that the account reports treat apart. The sources give no type id for the
    /// journal head, so Journal is a placeholder that matches no master type (see README, Menu ids).
    /// </summary>
    public static class MasterTypeHead
    {
        public const int Journal = int.MinValue;
    }
}
