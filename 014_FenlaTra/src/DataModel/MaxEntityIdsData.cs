namespace FenlaTra.DataModel
{
    /// <summary>
    /// The last entity ids a sync has reached, per kind of record, so that the next sync starts
    /// after them.
    /// </summary>
    public class MaxEntityIdsData
    {
        public int MaxMstEntityId { get; set; }
        public int MaxUpdatedMstEntityId { get; set; }
        public int MaxEditedMstEntityId { get; set; }
        public int MaxTransEntityId { get; set; }
        public int MaxEditedTransEntityId { get; set; }
        public int MaxPendingEntityId { get; set; }
        public int MaxPendingSetoffEntityId { get; set; }
    }
}
