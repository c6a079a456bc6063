namespace ReleaseUpdateLib.Models
{
    /// <summary>
    /// Name and Id pair for the module and version lists of the release update.
    /// </summary>
    public class EnumData
    {
        public string Name { get; set; } = string.Empty;
        public int Id { get; set; }
    }
}
