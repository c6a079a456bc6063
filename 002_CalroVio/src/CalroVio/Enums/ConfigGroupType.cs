namespace CalroVio.Enums
{
    /// <summary>
    /// Kinds of master configuration (a configuration row's ConfigTypeId) whose group values can
    /// be seen but not changed in the group-value window; 0 is none of them.
    /// </summary>
    public enum ConfigGroupType
    {
        FilterHeaderConfiguration = 1,
        MastersGridConfiguration,
        QuickGridInputs,
        QuickGridInputsV1
    }
}
