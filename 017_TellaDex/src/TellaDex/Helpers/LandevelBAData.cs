namespace TellaDex.Helpers
{
    /// <summary>
    /// The bill adjustment settings row (dbo.LandevelBA): the query whose columns lay out the
    /// bill adjustment window, and whether it runs over several branches.
    /// </summary>
    public class LandevelBAData
    {
        public string Query { get; set; } = string.Empty;
        public int MultiBranch { get; set; }
    }
}
