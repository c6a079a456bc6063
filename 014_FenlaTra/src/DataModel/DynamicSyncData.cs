namespace FenlaTra.DataModel
{
    /// <summary>
    /// One table of the tools sync list: its task id, order, name and number of rows.
    /// </summary>
    public class DynamicSyncData
    {
        public int TaskId { get; set; }
        public int RNo { get; set; }
        public string TableName { get; set; }
        public int NoOfRows { get; set; }
    }
}
