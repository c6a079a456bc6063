namespace InfinitySetup
{
    /// <summary>
    /// One project of the other releases list: its Project id and name, and the script that
    /// brings its tables to the release.
    /// </summary>
    public class ProjectData
    {
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Script { get; set; } = string.Empty;
    }
}
