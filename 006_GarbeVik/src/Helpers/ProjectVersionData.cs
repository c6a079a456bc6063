namespace GarbeVik.Helpers
{
    /// <summary>
    /// One library of a release as listed in LibraryReleases: the application it belongs to, the
    /// library's name and its release, minor release and database release numbers.
    /// </summary>
    public class ProjectVersionData
    {
        public string AppId { get; set; }
        public string ProjectName { get; set; }
        public string Version { get; set; }
        public string SubRelease { get; set; }
        public string DBRelNo { get; set; }
    }
}
