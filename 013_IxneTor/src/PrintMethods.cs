using System.ComponentModel;

namespace IxneTor
{
    /// <summary>
    /// How a format prints, saved as the PrintMethod attribute of the format by the description the
    /// design properties show; 0 is also what is saved when no description matches.
    /// </summary>
    public enum PrintMethods
    {
        [Description("Normal")]
        Normal = 0
    }
}
