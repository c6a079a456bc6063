/*
 * An empty public class with only a parameterless constructor.
 */
namespace ReleaseUpdateLib.Helpers
{
    public class OtherReleaseInfoScriptHelper
    {
        public OtherReleaseInfoScriptHelper()
        {
        }
    }
}
