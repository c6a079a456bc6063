namespace CalveRel.Constants
{
    /// <summary>
    /// Attribute names shared by the master XML handed to the stored procedures: each constant is
    /// the name itself.
    /// </summary>
    public static class MasterCommonConstants
    {
        public const string MachineId = "MachineId";
    }
}
