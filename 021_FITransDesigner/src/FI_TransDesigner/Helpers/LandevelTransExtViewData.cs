namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// One extra view tab of a transaction screen, as TransViewHelper.GetFusilTransExtViewData reads
    /// it from dbo.LandevelTransExtViewData: the tab, and the query or stored procedure that fills it.
    /// FusilTransExtViewData is another name of this class (GlobalAliases.cs).
    /// </summary>
    public class LandevelTransExtViewData
    {
        public int OtherTabId { get; set; }

        public string TabName { get; set; }

        public string Query { get; set; }

        public string SPName { get; set; }
    }
}
