/*
 * Holds a file's path and its name as two public fields.
 */
namespace GarbeVik.Helpers
{
    public class FilepathData
    {
        public string FilePath;
        public string FileName;
    }
}
