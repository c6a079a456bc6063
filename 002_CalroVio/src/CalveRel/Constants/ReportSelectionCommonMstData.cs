namespace CalveRel.Constants
{
    /// <summary>
    /// A master offered for selection in a report filter; Selected marks the ticked rows.
    /// </summary>
    public class ReportSelectionCommonMstData : CommonMstData
    {
        public ReportSelectionCommonMstData()
        {
        }

        public ReportSelectionCommonMstData(long id, string name) : base(id, name)
        {
        }
    }
}
