namespace CalroVio.TypeEnums
{
    /// <summary>
    /// The ConfigTypeId of an entry grid column. A read-only column is not configurable: it takes
    /// 3, the value EntryDataGridReadOnlyTextColumn sets.
    /// </summary>
    public enum EnumConfigTypes
    {
        NoConfig = 3
    }
}
